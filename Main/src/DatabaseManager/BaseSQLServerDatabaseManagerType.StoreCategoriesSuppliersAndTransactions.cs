/*
 * Reads and writes store categories, suppliers and sales transactions for the SQL Server manager,
 * using the shared ExecuteSelectSQL, GetDbParameters, SetFieldValue and SaveChanges helpers. Store
 * categories are loaded flattened, so each leaf carries its full slash-joined path. They are saved
 * by merging a nested category tree into the user's existing rows in two passes: top-level first,
 * then children recursively, because each child looks up its parent's row. Transactions are
 * converted one by one into data objects, given consignor and site data from the listing and
 * product tables, then inserted or updated in one batch keyed by OrderLineItemID. The save methods
 * time themselves into a MySqlResponseType and pass exceptions raised inside their try blocks to
 * HandleException.
 */
using Common.DataObject;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        #region StoreCategories

        /// <summary>
        /// Returns the store categories of one user, or of all users when eBayUserID is blank,
        /// keeping only leaf categories, each named with its full path from the root. The extra ID
        /// column joins user and category ID, e.g. user U with category 42 gives "U:42", so rows
        /// stay unique across users.
        /// </summary>
        public DataTable GetStoreCategories(string eBayUserID, bool prependeBayUserID = false, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "SELECT (eBayUserID + ':' + CONVERT(NVARCHAR(100), CategoryID)) AS 'ID', * FROM " + TableNamesEnum.StoreCategories + " WHERE 1 = 1";
            DbParameter[] parameters = null;

            // A blank user ID leaves parameters null, and the WHERE 1 = 1 clause then matches
            // every row, so the categories of all users come back.
            if (!string.IsNullOrWhiteSpace(eBayUserID))
            {
                sql += " AND eBayUserID = @p1";
                parameters = GetDbParameters(1);
                parameters[0].Value = eBayUserID;
            }

            DataTable _storeCategories = ExecuteSelectSQL(sql, parameters, dbConnection, dbTransaction);
            _storeCategories.TableName = TableNamesEnum.StoreCategories.ToString();

            // Ancestors are collected here and removed after the loop, because removing rows from
            // Rows while the foreach enumerates it would break the enumeration; the set lists an
            // ancestor shared by several leaves only once.
            HashSet<DataRow> rowsToRemove = new HashSet<DataRow>();
            foreach (DataRow row in _storeCategories.Rows)
            {
                string ebayUserID = row["eBayUserID"] as string;
                long id = (row["CategoryID"] as long?).Value;

                // A row that is some other row's parent is not a leaf and is skipped. Its Name
                // therefore stays unprefixed, which the path building below relies on when it
                // reads parent names.
                DataRow[] rows = _storeCategories.Select(string.Format("eBayUserID = '{0}' AND ParentCategoryID = {1}", ebayUserID, id));
                if (rows != null && rows.Length != 0)
                {
                    continue;
                }

                // Walks up from the leaf, prepending each ancestor's name. Example: Shoes (no
                // parent) > Men (parent Shoes) > Boots (parent Men); for Boots the name becomes
                // Men/Boots, then Shoes/Men/Boots, and Men and Shoes are queued for removal. The
                // walk stops at the row whose ParentCategoryID is DBNull.
                DataRow temp = row;
                while (temp["ParentCategoryID"] != DBNull.Value)
                {
                    long parentid = (temp["ParentCategoryID"] as long?).Value;
                    // The parent is matched on both eBayUserID and CategoryID, so a path never
                    // crosses into another user's categories when all users were loaded.
                    DataRow parent = _storeCategories.Select(string.Format("eBayUserID = '{0}' AND CategoryID = {1}", ebayUserID, parentid))[0];
                    row["Name"] = parent["Name"] + "/" + row["Name"];

                    if (!rowsToRemove.Contains(parent))
                    {
                        rowsToRemove.Add(parent);
                    }

                    temp = parent;
                }
                
                // Prefixes the full path with the owning user, e.g. "[U] -> Shoes/Men/Boots",
                // which tells categories apart when all users were loaded.
                if (prependeBayUserID)
                {
                    row["Name"] = "[" + ebayUserID+ "] -> " + row["Name"];
                }
            }

            // Every queued ancestor is dropped, so the returned table holds only leaf rows
            // carrying path names.
            foreach (DataRow row in rowsToRemove)
            {
                _storeCategories.Rows.Remove(row);
            }

            return _storeCategories;
        }

        /// <summary>
        /// Merges the given category tree into the stored categories of eBayUserID and writes the
        /// changes with SaveChanges. Returns the SaveChanges result, or false when an exception was
        /// caught and passed to HandleException. storeCategories must not be null, since its Length
        /// is read before the try block.
        /// </summary>
        public bool SaveStoreCategories(out MySqlResponseType mySqlResponse, string eBayUserID, StoreCustomCategoryType[] storeCategories, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.StoreCategories;
            mySqlResponse.PerformanceDataObject.AddInput("eBayUserID", eBayUserID);
            mySqlResponse.PerformanceDataObject.AddInput("Number of Categories to save", storeCategories.Length.ToString());
            DateTime beginDateTime = DateTime.UtcNow;
            bool result = false;

            try
            {
                string sql = "SELECT * FROM " + TableNamesEnum.StoreCategories +
                                   " WHERE eBayUserID = @p1";
                DbParameter[] parameters = GetDbParameters(1);
                parameters[0].Value = eBayUserID;

                // Loads every stored category of this user, so the Select calls below can match by
                // CategoryID alone within one user's rows.
                DataTable dataTable = ExecuteSelectSQL(sql, parameters, dbConnection, dbTransaction);
                // The temporary deleted column is added to the loaded rows. Categories found in
                // the input set it to false below, while rows never reached keep the value
                // AddDeletedColumnToTable gave them.
                DataColumn deletedColumn = AddDeletedColumnToTable(dataTable);

                foreach (StoreCustomCategoryType storeCategory in storeCategories)
                {
                    DataRow[] rows = dataTable.Select(string.Format("CategoryID = {0}", storeCategory.CategoryID));

                    DataRow dataRow;
                    bool newRow = false;
                    if (rows != null && rows.Length != 0)
                    {
                        dataRow = rows[0];
                    }
                    else
                    {
                        dataRow = dataTable.NewRow();
                        newRow = true;
                    }

                    // Marks the category as still present. For an existing row, AcceptChanges then
                    // resets its RowState to Unchanged, so the flag change alone does not produce
                    // an update; only field changes made afterwards by SetFieldValue count.
                    dataRow[deletedColumn] = false;
                    if (!newRow)
                    {
                        dataRow.AcceptChanges();
                    }

                    // Every top-level category is written with a null ParentCategoryID; child
                    // links are set in the second pass.
                    SetFieldValue(dataRow, "eBayUserID", eBayUserID);
                    SetFieldValue(dataRow, "CategoryID", (long?)storeCategory.CategoryID);
                    SetFieldValue(dataRow, "Name", storeCategory.Name);
                    SetFieldValue(dataRow, "Order", storeCategory.OrderSpecified ? (int?)storeCategory.Order : (int?)null);
                    SetFieldValue(dataRow, "ParentCategoryID", (long?)null);

                    // A new row is added only after all its fields are set, so it enters the table
                    // complete.
                    if (newRow)
                    {
                        dataTable.Rows.Add(dataRow);
                    }
                }

                // Children are handled in a second pass, after every top-level row is in the
                // table, because ProcessStoreChildCategories takes the parent's row with
                // Select(...)[0] and needs it to exist.
                foreach (StoreCustomCategoryType storeCategory in storeCategories)
                {
                    if (storeCategory.ChildCategory == null)
                    {
                        continue;
                    }
                    ProcessStoreChildCategories(dataTable, storeCategory.CategoryID, storeCategory.ChildCategory);
                }

                // The deleted column is removed before saving, so it is not part of the table
                // passed to SaveChanges.
                RemoveDeletedColumnFromTable(dataTable, deletedColumn);
                result = SaveChanges(dataTable, TableNamesEnum.StoreCategories.ToString(), dbConnection, dbTransaction);
            }
            catch (Exception e)
            {
                HandleException(e);
            }
            finally
            {
                // Execution time is recorded in finally, so it is set whether the save succeeded,
                // failed or threw inside the try.
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - beginDateTime).TotalMilliseconds;
            }

            return result;
        }
        /// <summary>
        /// Recursively merges one level of child categories under parentCategoryID, then each
        /// child's own children. A new child row takes eBayUserID from its parent's row. For an
        /// existing one only Name and ParentCategoryID are rewritten, so its Order keeps its stored
        /// value. The parent's row must already be in dataTable.
        /// </summary>
        private void ProcessStoreChildCategories(DataTable dataTable, long parentCategoryID, StoreCustomCategoryType[] storeChildCategories)
        {
            DataRow parentRow = dataTable.Select(string.Format("CategoryID = {0}", parentCategoryID))[0];

            foreach (StoreCustomCategoryType storeCategory in storeChildCategories)
            {
                DataRow[] rows = dataTable.Select(string.Format("CategoryID = {0}", storeCategory.CategoryID));

                DataRow dataRow;
                bool newRow = false;

                if (rows == null || rows.Length == 0)
                {
                    dataRow = dataTable.NewRow();
                    dataRow["eBayUserID"] = parentRow["eBayUserID"];
                    dataRow["CategoryID"] = storeCategory.CategoryID;
                    dataRow["Name"] = storeCategory.Name;
                    if (storeCategory.OrderSpecified)
                    {
                        dataRow["Order"] = storeCategory.Order;
                    }
                    else
                    {
                        dataRow["Order"] = DBNull.Value;
                    }

                    newRow = true;
                }
                else
                {
                    dataRow = rows[0];
                }

                // Same keep-flag and AcceptChanges step as at the top level, but here the column
                // is addressed by the name "IsDeleted".
                dataRow["IsDeleted"] = false;
                if (!newRow)
                {
                    dataRow.AcceptChanges();
                }

                SetFieldValue(dataRow, "Name", storeCategory.Name);
                SetFieldValue(dataRow, "ParentCategoryID", (long?)parentCategoryID);

                // The row is added before recursing, because the recursive call looks this
                // category up as its parent's row.
                if (newRow)
                {
                    dataTable.Rows.Add(dataRow);
                }

                if (storeCategory.ChildCategory != null)
                {
                    ProcessStoreChildCategories(dataTable, storeCategory.CategoryID, storeCategory.ChildCategory);
                }
            }
        }

        #endregion // StoreCategories

        #region Suppliers

        /// <summary>
        /// Returns every supplier row, sorted by SupplierName.
        /// </summary>
        public DataTable GetAllSuppliers(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.Suppliers + " ORDER BY SupplierName";
            return ExecuteSelectSQL(sql, null, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Returns the supplier rows with this SupplierID through a parameterized query; an unknown
        /// ID gives an empty table.
        /// </summary>
        public DataTable GetSupplierByID(long supplierID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.Suppliers +
                               " WHERE SupplierID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = supplierID;
            return ExecuteSelectSQL(sql, parameters, dbConnection, dbTransaction);
        }

        #endregion // Suppliers

        #region Transactions

        /// <summary>
        /// Returns the total QuantityPurchased over all transactions of one item, e.g. two
        /// transactions of 2 and 3 give 5. SUM returns a single row holding NULL when no
        /// transaction matches, which gives 0; -1 comes back only when no table or no row is
        /// returned at all.
        /// </summary>
        public int GetQuantitySoldForItem(string eBayItemID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "SELECT SUM(QuantityPurchased)" +
                               " FROM " + TableNamesEnum.Transactions +
                               " WHERE ItemID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = eBayItemID;
            DataTable dataTable = ExecuteSelectSQL(sql, parameters, dbConnection, dbTransaction);

            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return -1;
            }
            else if (dataTable.Rows[0][0] != DBNull.Value)
            {
                // Convert.ToInt32 accepts whatever numeric type the SUM column comes back as.
                return Convert.ToInt32(dataTable.Rows[0][0]);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Copies one API transaction into a TransactionDOType, field by field. Reference fields
        /// are copied only when non-null, and value fields only when their Specified flag is set,
        /// so absent data leaves the data object's defaults in place. BuyerPaidStatus, Platform and
        /// TransactionSiteID are copied without such a check. Consignor IDs and a missing listing
        /// site are then filled in from the stored listing and product rows.
        /// </summary>
        private TransactionDOType CreateTransactionDOFromResponse(TransactionType transaction)
        {
            TransactionDOType dataObject = new TransactionDOType();

            if (transaction.OrderLineItemID != null)
            {
                dataObject.OrderLineItemID = transaction.OrderLineItemID;
            }
            if (transaction.Item != null)
            {
                dataObject.ItemID = transaction.Item.ItemID;
            }
            if (transaction.TransactionID != null)
            {
                dataObject.TransactionID = transaction.TransactionID;
            }
            if (transaction.ContainingOrder != null)
            {
                dataObject.OrderID = transaction.ContainingOrder.OrderID;
            }
            if (transaction.ActualHandlingCost != null)
            {
                dataObject.ActualHandlingCost = transaction.ActualHandlingCost.Value;
            }
            if (transaction.ActualShippingCost != null)
            {
                dataObject.ActualShippingCost = transaction.ActualShippingCost.Value;
            }
            if (transaction.AdjustmentAmount != null)
            {
                dataObject.AdjustmentAmount = transaction.AdjustmentAmount.Value;
            }
            if (transaction.AmountPaid != null)
            {
                dataObject.AmountPaid = transaction.AmountPaid.Value;
            }
            if (transaction.BestOfferSaleSpecified)
            {
                dataObject.BestOfferSale = transaction.BestOfferSale;
            }
            if (transaction.BuyerCheckoutMessage != null)
            {
                dataObject.BuyerCheckoutMessage = transaction.BuyerCheckoutMessage;
            }
            if (transaction.BuyerGuaranteePrice != null)
            {
                dataObject.BuyerGuaranteePrice = transaction.BuyerGuaranteePrice.Value;
            }
            dataObject.BuyerPaidStatus = transaction.BuyerPaidStatus.ToString();
            if (transaction.ConvertedAdjustmentAmount != null)
            {
                dataObject.ConvertedAdjustmentAmount = transaction.ConvertedAdjustmentAmount.Value;
            }
            if (transaction.ConvertedAmountPaid != null)
            {
                dataObject.ConvertedAmountPaid = transaction.ConvertedAmountPaid.Value;
            }
            if (transaction.ConvertedTransactionPrice != null)
            {
                dataObject.ConvertedTransactionPrice = transaction.ConvertedTransactionPrice.Value;
            }
            if (transaction.CreatedDateSpecified)
            {
                dataObject.CreatedDate = transaction.CreatedDate;
            }
            if (transaction.DepositTypeSpecified)
            {
                dataObject.DepositType = transaction.DepositType.ToString();
            }
            // A non-null feedback object sets the flag to true even when it has no comment text or
            // type.
            if (transaction.FeedbackLeft != null)
            {
                dataObject.FeedbackLeft = true;
                dataObject.FeedbackLeft_CommentText = transaction.FeedbackLeft.CommentText;
                if (transaction.FeedbackLeft.CommentTypeSpecified)
                {
                    dataObject.FeedbackLeft_CommentType = transaction.FeedbackLeft.CommentType.ToString();
                }
            }
            if (transaction.FeedbackReceived != null)
            {
                dataObject.FeedbackReceived = true;
                dataObject.FeedbackReceived_CommentText = transaction.FeedbackReceived.CommentText;
                if (transaction.FeedbackReceived.CommentTypeSpecified)
                {
                    dataObject.FeedbackReceived_CommentType = transaction.FeedbackReceived.CommentType.ToString();
                }
            }
            // A fee of zero or less is not copied, which leaves FinalValueFee at its default.
            if (transaction.FinalValueFee != null && transaction.FinalValueFee.Value > 0)
            {
                dataObject.FinalValueFee = transaction.FinalValueFee.Value;
            }
            if (transaction.IntangibleItemSpecified)
            {
                dataObject.IntangibleItem = transaction.IntangibleItem;
            }
            if (transaction.InvoiceSentTimeSpecified)
            {
                dataObject.InvoiceSentTime = transaction.InvoiceSentTime;
            }
            if (transaction.IsMultiLegShippingSpecified)
            {
                dataObject.IsMultiLegShipping = transaction.IsMultiLegShipping;
            }
            if (transaction.ListingCheckoutRedirectPreference != null)
            {
                dataObject.LCRP_ProStoresStoreName = transaction.ListingCheckoutRedirectPreference.ProStoresStoreName;
                dataObject.LCRP_SellerThirdPartyUsername = transaction.ListingCheckoutRedirectPreference.SellerThirdPartyUsername;
            }
            if (transaction.PaisaPayID != null)
            {
                dataObject.PaisaPayID = transaction.PaisaPayID;
            }
            if (transaction.PayPalEmailAddress != null)
            {
                dataObject.PayPalEmailAddress = transaction.PayPalEmailAddress;
            }
            dataObject.Platform = transaction.Platform.ToString();
            if (transaction.QuantityPurchasedSpecified)
            {
                dataObject.QuantityPurchased = transaction.QuantityPurchased;
            }
            if (transaction.RefundAmount != null)
            {
                dataObject.RefundAmount = transaction.RefundAmount.Value;
            }
            if (transaction.SellerContactBuyerByEmailSpecified)
            {
                dataObject.SellerContactBuyerByEmail = transaction.SellerContactBuyerByEmail;
            }
            if (transaction.SellerPaidStatusSpecified)
            {
                dataObject.SellerPaidStatus = transaction.SellerPaidStatus.ToString();
            }

            // Tracking entries are flattened into one string, with fields separated by ";|;" and
            // entries by "?|?". Example: two entries give
            // "ShipmentTrackingNumber=A;|;ShippingCarrierUsed=X?|?ShipmentTrackingNumber=B;|;ShippingCarrierUsed=Y".
            // An empty array gives an empty string.
            if (transaction.ShippingDetails != null && transaction.ShippingDetails.ShipmentTrackingDetails != null)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (ShipmentTrackingDetailsType shipmentTrackingDetail in transaction.ShippingDetails.ShipmentTrackingDetails)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append("?|?");
                    }
                    sb.Append("ShipmentTrackingNumber=" + shipmentTrackingDetail.ShipmentTrackingNumber);
                    sb.Append(";|;");
                    sb.Append("ShippingCarrierUsed=" + shipmentTrackingDetail.ShippingCarrierUsed);
                }

                dataObject.ShipmentTrackingDetails = sb.ToString();
            }

            if (transaction.Status != null)
            {
                if (transaction.Status.BuyerSelectedShippingSpecified)
                {
                    dataObject.Status_BuyerSelectedShipping = transaction.Status.BuyerSelectedShipping;
                }
                if (transaction.Status.CheckoutStatusSpecified)
                {
                    dataObject.Status_CheckoutStatus = transaction.Status.CheckoutStatus.ToString();
                }
                if (transaction.Status.CompleteStatusSpecified)
                {
                    dataObject.Status_CompleteStatus = transaction.Status.CompleteStatus.ToString();
                }
                if (transaction.Status.eBayPaymentStatusSpecified)
                {
                    dataObject.Status_eBayPaymentStatus = transaction.Status.eBayPaymentStatus.ToString();
                }
                // Unlike the neighbouring fields, this one has no Specified flag. The value itself
                // is tested, so it is copied only when true.
                if (transaction.Status.IntegratedMerchantCreditCardEnabled)
                {
                    dataObject.Status_IntegratedMerchantCreditCardEnabled = transaction.Status.IntegratedMerchantCreditCardEnabled;
                }
                if (transaction.Status.LastTimeModifiedSpecified)
                {
                    dataObject.Status_LastTimeModified = transaction.Status.LastTimeModified;
                }
                if (transaction.Status.PaymentHoldStatusSpecified)
                {
                    dataObject.Status_PaymentHoldStatus = transaction.Status.PaymentHoldStatus.ToString();
                }
                if (transaction.Status.PaymentMethodUsedSpecified)
                {
                    dataObject.Status_PaymentMethodUsed = transaction.Status.PaymentMethodUsed.ToString();
                }
            }
            if (transaction.Taxes != null && transaction.Taxes.TotalTaxAmount != null)
            {
                dataObject.Taxes_TotalTaxAmount = transaction.Taxes.TotalTaxAmount.Value;
            }
            if (transaction.TotalPrice != null)
            {
                dataObject.TotalPrice = transaction.TotalPrice.Value;
            }
            if (transaction.TransactionPrice != null)
            {
                dataObject.TransactionPrice = transaction.TransactionPrice.Value;
            }
            dataObject.TransactionSiteID = transaction.TransactionSiteID;
            if (transaction.UnpaidItem != null)
            {
                if (transaction.UnpaidItem.StatusSpecified)
                {
                    dataObject.UnpaidItem_Status = transaction.UnpaidItem.Status.ToString();
                }
                if (transaction.UnpaidItem.TypeSpecified)
                {
                    dataObject.UnpaidItem_Type = transaction.UnpaidItem.Type.ToString();
                }
            }
            if (transaction.Variation != null)
            {
                if (transaction.Variation.QuantitySpecified)
                {
                    dataObject.Variation_Quantity = transaction.Variation.Quantity;
                }
                if (transaction.Variation.SKU != null)
                {
                    dataObject.Variation_SKU = transaction.Variation.SKU;
                }
                if (transaction.Variation.StartPrice != null)
                {
                    dataObject.Variation_StartPrice = transaction.Variation.StartPrice.Value;
                }
                if (transaction.Variation.UnitCost != null)
                {
                    dataObject.Variation_UnitCost = transaction.Variation.UnitCost.Value;
                }
                if (transaction.Variation.UnitsAvailableSpecified)
                {
                    dataObject.Variation_UnitsAvailable = transaction.Variation.UnitsAvailable;
                }
            }
            // The buyer email is kept only when it is non-blank and is not the literal text
            // "Invalid Request", compared case-insensitively.
            if (transaction.Buyer != null && !string.IsNullOrWhiteSpace(transaction.Buyer.Email) &&
                !transaction.Buyer.Email.Equals("Invalid Request", StringComparison.InvariantCultureIgnoreCase))
            {
                dataObject.BuyerEmailAddress = transaction.Buyer.Email;
            }

            // Looks up the stored listing for this item. Its first row supplies the consignor
            // fields and, further below, the fallback site.
            DataTable _listingTable2 = GetListingByeBayItemID(dataObject.ItemID);
            if (_listingTable2 != null && _listingTable2.Rows.Count > 0)
            {
                if (_listingTable2.Rows[0]["ConsignorID"] != DBNull.Value)
                {
                    dataObject.ConsignorID = _listingTable2.Rows[0]["ConsignorID"] as long?;
                }
                if (_listingTable2.Rows[0]["ConsignorPolicyID"] != DBNull.Value)
                {
                    dataObject.ConsignorPolicyID = _listingTable2.Rows[0]["ConsignorPolicyID"] as long?;
                }

                // Whichever consignor field the listing left null is taken from the listing's
                // product row. A field already set from the listing is not overwritten.
                if (dataObject.ConsignorID == null || dataObject.ConsignorPolicyID == null)
                {
                    long productID = Convert.ToInt64(_listingTable2.Rows[0]["ProductID"]);
                    DataTable productDataTable = GetProductByID(productID);
                    if (productDataTable != null && productDataTable.Rows.Count > 0)
                    {
                        if (dataObject.ConsignorID == null && productDataTable.Rows[0]["ConsignorID"] != DBNull.Value)
                        {
                            dataObject.ConsignorID = productDataTable.Rows[0]["ConsignorID"] as long?;
                        }
                        if (dataObject.ConsignorPolicyID == null && productDataTable.Rows[0]["ConsignorPolicyID"] != DBNull.Value)
                        {
                            dataObject.ConsignorPolicyID = productDataTable.Rows[0]["ConsignorPolicyID"] as long?;
                        }
                    }
                }
            }

            // The listing site comes from the API item when Site is specified. Otherwise it comes
            // from the stored listing's Site text, which Enum.Parse must find as a SiteCodeType
            // name or it throws. With no item or no listing row, ListingSiteID is left unset.
            if (transaction.Item != null)
            {
                if (transaction.Item.SiteSpecified)
                {
                    dataObject.ListingSiteID = transaction.Item.Site;
                }
                else
                {
                    if (_listingTable2 != null && _listingTable2.Rows.Count > 0)
                    {
                        string site = _listingTable2.Rows[0]["Site"] as string;
                        dataObject.ListingSiteID = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), site);
                    }
                }
            }

            return dataObject;
        }

        /// <summary>
        /// Saves the transactions of one order by passing its OrderID and TransactionArray on to
        /// the main overload.
        /// </summary>
        public void SaveTransactions(out MySqlResponseType mySqlResponse, OrderType order, SiteCodeType siteCode, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            SaveTransactions(out mySqlResponse, order.OrderID, order.TransactionArray, siteCode, dbConnection, dbTransaction);
        }
        /// <summary>
        /// Converts each transaction to a data object and saves each buyer shipping address that
        /// has an AddressID. It then inserts or updates all converted transactions in one batch
        /// keyed by OrderLineItemID. Failures in the try blocks are recorded in mySqlResponse and
        /// passed to HandleException rather than thrown to the caller.
        /// </summary>
        public void SaveTransactions(out MySqlResponseType mySqlResponse, 
                                     string orderID, 
                                     TransactionType[] transactions, 
                                     SiteCodeType siteCode, 
                                     DbConnection dbConnection, 
                                     DbTransaction dbTransaction)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.Transactions;
            mySqlResponse.PerformanceDataObject.AddInput("Number of transactions", transactions != null ? transactions.Length.ToString() : "0");
            DateTime beginDateTime = DateTime.UtcNow;
            List<TransactionDOType> transactionsDOList = new List<TransactionDOType>();

            if (transactions != null)
            {
                try
                {
                    foreach (TransactionType transaction in transactions)
                    {
                        if (transaction.Item == null || string.IsNullOrWhiteSpace(transaction.Item.ItemID))
                        {
                            // This is probably a gift card transaction
                            // We skip the rest because it'd throw exception if we didn't (b/c it relies on Item not being null)
                            if(transaction.Item == null)
                            {
                                transaction.Item = new ItemType();
                            }
                            // Without an OrderLineItemID there is nothing to derive the item ID
                            // from, so the transaction is skipped.
                            if(string.IsNullOrWhiteSpace(transaction.OrderLineItemID))
                            {
                                continue;
                            }
                            // The item ID is taken as the text of OrderLineItemID before its first
                            // hyphen, e.g. "1234-5678" gives "1234". This writes into the caller's
                            // transaction object. An ID with no hyphen makes IndexOf return -1 and
                            // Remove throw; the outer catch handles this, which ends the loop for
                            // the remaining transactions.
                            transaction.Item.ItemID = transaction.OrderLineItemID.Remove(transaction.OrderLineItemID.IndexOf("-"));
                        }

                        TransactionDOType transactionDO = CreateTransactionDOFromResponse(transaction);

                        // A non-blank orderID argument overrides the order ID copied from
                        // ContainingOrder. Otherwise ContainingOrder must be non-null at this
                        // point.
                        if (!string.IsNullOrWhiteSpace(orderID))
                        {
                            transactionDO.OrderID = orderID;
                        }
                        else
                        {
                            transactionDO.OrderID = transaction.ContainingOrder.OrderID;
                        }
                        transactionsDOList.Add(transactionDO);

                        // The address save has its own try, so a failing address is recorded and
                        // processing moves on to the next transaction.
                        try
                        {
                            if (transaction.Buyer != null && transaction.Buyer.BuyerInfo != null &&
                            transaction.Buyer.BuyerInfo.ShippingAddress != null && !string.IsNullOrWhiteSpace(transaction.Buyer.BuyerInfo.ShippingAddress.AddressID))
                            {
                                SaveAddress(transaction.Buyer.BuyerInfo.ShippingAddress, 0, dbConnection, dbTransaction);
                            }
                        }
                        catch (Exception e)
                        {
                            mySqlResponse.AddExceptionMessage(e);
                            HandleException(e);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any other failure stops the loop, but the data objects built so far stay in
                    // the list and are still saved below.
                    mySqlResponse.AddExceptionMessage(e);
                    HandleException(e);
                }
            }


            try
            {
                // An empty list skips the query and the save entirely.
                if (transactionsDOList.Count > 0)
                {
                    // Builds one parameter per data object for the IN list, e.g. three
                    // transactions give "@p1, @p2, @p3". A null OrderLineItemID becomes DBNull,
                    // which matches no row.
                    DbParameter[] parameters = GetDbParameters(transactionsDOList.Count);
                    List<string> placeholders = new List<string>(transactionsDOList.Count);
                    for (int i = 0; i < transactionsDOList.Count; i++)
                    {
                        placeholders.Add("@p" + (i + 1));
                        parameters[i].Value = (object)transactionsDOList[i].OrderLineItemID ?? DBNull.Value;
                    }
                    string ids = string.Join(", ", placeholders);
                    string sql = "SELECT * FROM " + TableNamesEnum.Transactions + 
                                       " WHERE OrderLineItemID IN (" + ids + ")";
                    
                    DataTable dataTable = ExecuteSelectSQL(sql, parameters, dbConnection, dbTransaction);
                    // OrderLineItemID becomes the table's primary key, so the table can look rows
                    // up by that ID while each data object is merged. Setting the key throws if
                    // two loaded rows share an ID.
                    DataColumn[] keyColumns = new DataColumn[1];
                    keyColumns[0] = dataTable.Columns["OrderLineItemID"];
                    dataTable.PrimaryKey = keyColumns;

                    foreach (TransactionDOType transactionDO in transactionsDOList)
                    {
                        UpdateTransactionData(dataTable, transactionDO);
                    }
                    // SaveChanges writes the new and changed rows; its return value is not used
                    // here.
                    SaveChanges(dataTable, TableNamesEnum.Transactions.ToString(), dbConnection, dbTransaction);
                }
            }
            catch (Exception e)
            {
                // The exception's Source is replaced with MessageSource.Method before the
                // exception is recorded.
                e.Source = MessageSource.Method.ToString();
                mySqlResponse.AddExceptionMessage(e);
                HandleException(e);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - beginDateTime).TotalMilliseconds;
            }
        }

        #endregion "Transactions"
    }
}
