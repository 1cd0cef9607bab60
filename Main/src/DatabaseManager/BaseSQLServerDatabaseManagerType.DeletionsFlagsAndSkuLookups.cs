/*
 * Database routines for eBay sales data: they copy consignor fields onto transactions, delete
 * products, listings and listing templates along with their dependent rows, and set or query
 * listing flags. They also spread order-level money amounts across the order's transactions, save
 * shipping discount profiles taken from an eBay response, and look up listings by SKU or item ID.
 * Each statement is built from TableNamesEnum table names and positional @p1..@pN parameters from
 * GetDbParameters, then run through ExecuteSQL, ExecuteSelectSQL or ExecuteCountSQL. Methods that
 * take a DbConnection and DbTransaction pass them on, so they can run inside a caller's
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
using Common;
using eBayAPIManager;
using Main.DataObject;
using Main.ViewModel;
using System.Windows.Threading;
using System.Windows.Controls;
using Main.Helper;
using eBaySvc = eBayAPIManager.ebaySvc;


namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Copies ConsignorID from each listing to its transactions, matching Transactions.ItemID
        /// to Listing.eBayItemID with T-SQL UPDATE…FROM. Only transactions whose ConsignorID is
        /// NULL or 0 are touched, and only from listings with a positive ID, so a value already set
        /// on a transaction is never overwritten.
        /// </summary>
        internal void UpdateTransactionConsignorIDFromListing()
        {
            string strSQL = "UPDATE t" +
                            " SET ConsignorID = l.ConsignorID" +
                            " FROM Listing l" +
                            " INNER JOIN Transactions t ON t.ItemID = l.eBayItemID" +
                            " WHERE l.ConsignorID > 0" +
                            " AND (t.ConsignorID IS NULL OR t.ConsignorID = 0)";
            ExecuteSQL(strSQL);
        }

        /// <summary>
        /// Same join and rules as the ConsignorID copy, applied to ConsignorPolicyID: only empty
        /// (NULL or 0) transaction values are filled, and only from listings whose policy ID is
        /// positive.
        /// </summary>
        internal void UpdateTransactionConsignorPolicyIDFromListing()
        {
            string strSQL = "UPDATE t" +
                            " SET ConsignorPolicyID = l.ConsignorPolicyID" +
                            " FROM Listing l" +
                            " INNER JOIN Transactions t ON t.ItemID = l.eBayItemID" +
                            " WHERE l.ConsignorPolicyID > 0" +
                            " AND (t.ConsignorPolicyID IS NULL OR t.ConsignorPolicyID = 0)";
            ExecuteSQL(strSQL);
        }

        /// <summary>
        /// Removes a product in dependency order: description rows, picture rows, then its folder
        /// entries (ContentType PR), and last the Products row. Dependent rows keyed by ProductID
        /// go before the row they refer to.
        /// </summary>
        private void DeleteProductAndAssociatedDataByID(long productID)
        {
            DataTable dtProduct = GetProductByID(productID);

            DeleteProducDescriptionByID(productID);
            DeleteProducPicturesByID(productID);

            // FolderContents holds several kinds of content keyed by ContentID, so ContentType
            // must also match. Without it, a listing or template sharing the same numeric ID would
            // lose its folder entry.
            string strSQL = "DELETE FROM " + TableNamesEnum.FolderContents +
                            " WHERE ContentID = @p1 AND ContentType = @p2";
            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = productID;
            parameters[1].Value = ContentTypeEnum.PR.ToString();

            ExecuteSQL(strSQL, parameters);

            strSQL = "DELETE FROM " + TableNamesEnum.Products +
                            " WHERE ProductID = @p1";
            parameters = GetDbParameters(1);
            parameters[0].Value = productID;

            ExecuteSQL(strSQL, parameters);
        }

        private void DeleteProducDescriptionByID(long productID)
        {
            string strSQL = "DELETE FROM " + TableNamesEnum.ProductsDescription +
                            " WHERE ProductID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = productID;

            ExecuteSQL(strSQL, parameters);
        }

        private void DeleteProducPicturesByID(long productID)
        {
            string strSQL = "DELETE FROM " + TableNamesEnum.ProductPictures +
                            " WHERE ProductID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = productID;

            ExecuteSQL(strSQL, parameters);
        }

        /// <summary>
        /// Records which earlier item a listing was relisted from. The listing is found by its own
        /// eBayItemID, and nothing changes if no listing has that ID.
        /// </summary>
        internal void UpdateListingRelistFromItemID(string eBayItemID, string relistFromeBayItemID)
        {
            string strSQL = "UPDATE " + TableNamesEnum.Listing + " SET RelistFromeBayItemID = @p1 WHERE eBayItemID = @p2";

            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = relistFromeBayItemID;
            parameters[1].Value = eBayItemID;

            ExecuteSQL(strSQL,parameters);
        }

        /// <summary>
        /// Deletes a listing and everything hanging off it. Best offers are matched by eBayItemID
        /// and every other dependent table by ListingID. The Listing row itself is removed last,
        /// because the product check further down reads the listing's ProductID from it.
        /// </summary>
        internal void DeleteAllListingRelatedDataForItemID(long listingID, string eBayItemID)
        {
            string strSQL = "DELETE FROM " + TableNamesEnum.ListingBestOffers +
                            " WHERE eBayItemID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = eBayItemID;

            ExecuteSQL(strSQL, parameters);

            strSQL = "DELETE FROM " + TableNamesEnum.ListingBRD +
                            " WHERE ListingID = @p1";
            parameters = GetDbParameters(1);
            parameters[0].Value = listingID;

            ExecuteSQL(strSQL, parameters);
            
            strSQL = "DELETE FROM " + TableNamesEnum.ListingCompatibilities +
                            " WHERE ListingID = @p1";
            parameters = GetDbParameters(1);
            parameters[0].Value = listingID;

            ExecuteSQL(strSQL, parameters);
            
            strSQL = "DELETE FROM " + TableNamesEnum.ListingItemSpecifics +
                            " WHERE ListingID = @p1";
            parameters = GetDbParameters(1);
            parameters[0].Value = listingID;

            ExecuteSQL(strSQL, parameters);
            
            strSQL = "DELETE FROM " + TableNamesEnum.ListingRules +
                            " WHERE ListingID = @p1";
            parameters = GetDbParameters(1);
            parameters[0].Value = listingID;

            ExecuteSQL(strSQL, parameters);
            
            strSQL = "DELETE FROM " + TableNamesEnum.ListingsPosted +
                            " WHERE ListingID = @p1";
            parameters = GetDbParameters(1);
            parameters[0].Value = listingID;

            ExecuteSQL(strSQL, parameters);
            
            strSQL = "DELETE FROM " + TableNamesEnum.ListingsTweeted +
                            " WHERE ListingID = @p1";
            parameters = GetDbParameters(1);
            parameters[0].Value = listingID;

            ExecuteSQL(strSQL, parameters);
            
            strSQL = "DELETE FROM " + TableNamesEnum.ListingVariationPictures +
                            " WHERE ListingID = @p1";
            parameters = GetDbParameters(1);
            parameters[0].Value = listingID;

            ExecuteSQL(strSQL, parameters);
            
            strSQL = "DELETE FROM " + TableNamesEnum.ListingVariations +
                            " WHERE ListingID = @p1";
            parameters = GetDbParameters(1);
            parameters[0].Value = listingID;

            ExecuteSQL(strSQL, parameters);
            
            // LI marks listing entries in FolderContents, so product (PR) and template (LT)
            // entries with the same numeric ID stay in place.
            strSQL = "DELETE FROM " + TableNamesEnum.FolderContents +
                            " WHERE ContentID = @p1 AND ContentType = @p2";
            parameters = GetDbParameters(2);
            parameters[0].Value = listingID;
            parameters[1].Value = ContentTypeEnum.LI.ToString();

            ExecuteSQL(strSQL, parameters);
            
            // The listing row still exists here, so the listing count for its product includes
            // this listing. A count of 1 or less together with no templates means nothing else
            // uses the product, and the product is deleted too. Example: one listing and zero
            // templates gives 1 <= 1 and 0 == 0, so the product goes. A second listing or any
            // template keeps it.
            DataTable dtListing = GetListingByListingID(listingID);
            if (dtListing != null)
            {
                long productID = System.Convert.ToInt64(dtListing.Rows[0]["ProductID"]);
                if (GetCountOfListingsForProduct(productID) <= 1 &&
                    GetCountOfListingTemplatesForProduct(productID) == 0)
                {
                    DeleteProduct(productID);
                }
            }
            
            strSQL = "DELETE FROM " + TableNamesEnum.Listing +
                            " WHERE ListingID = @p1";
            parameters = GetDbParameters(1);
            parameters[0].Value = listingID;

            ExecuteSQL(strSQL, parameters);
        }

        /// <summary>
        /// Template counterpart of the listing delete. Dependent tables are cleared by
        /// ListingTemplateID, then its LT folder entries. The product is dropped only when no
        /// listing uses it and this template is the only one. The ListingTemplates row goes last,
        /// after its ProductID has been read.
        /// </summary>
        internal void DeleteAllListingTemplateRelatedData(long listingTemplateID)
        {
            string strSQL = "DELETE FROM " + TableNamesEnum.ListingTemplateCompatibilities +
                            " WHERE ListingTemplateID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = listingTemplateID;

            ExecuteSQL(strSQL,parameters);
            
            strSQL = "DELETE FROM " + TableNamesEnum.ListingTemplateItemSpecifics +
                            " WHERE ListingTemplateID = @p1";
            parameters = GetDbParameters(1);
            parameters[0].Value = listingTemplateID;

            ExecuteSQL(strSQL,parameters);
            
            strSQL = "DELETE FROM " + TableNamesEnum.ListingTemplatesWithAutoListRule +
                            " WHERE ListingTemplateID = @p1";
            parameters = GetDbParameters(1);
            parameters[0].Value = listingTemplateID;

            ExecuteSQL(strSQL,parameters);
            
            strSQL = "DELETE FROM " + TableNamesEnum.ListingTemplateVariationPictures +
                            " WHERE ListingTemplateID = @p1";
            parameters = GetDbParameters(1);
            parameters[0].Value = listingTemplateID;

            ExecuteSQL(strSQL,parameters);
            
            strSQL = "DELETE FROM " + TableNamesEnum.ListingTemplateVariations +
                            " WHERE ListingTemplateID = @p1";
            parameters = GetDbParameters(1);
            parameters[0].Value = listingTemplateID;

            ExecuteSQL(strSQL,parameters);
            
            strSQL = "DELETE FROM " + TableNamesEnum.FolderContents +
                            " WHERE ContentID = @p1 AND ContentType = @p2";
            parameters = GetDbParameters(2);
            parameters[0].Value = listingTemplateID;
            parameters[1].Value = ContentTypeEnum.LT.ToString();

            ExecuteSQL(strSQL, parameters);
            
            DataTable dtListingTemplate = GetListingTemplateByListingTemplateID(listingTemplateID);
            if (dtListingTemplate != null)
            {
                long productID = Convert.ToInt64(dtListingTemplate.Rows[0]["ProductID"]);
                // The limits are the mirror of the listing case. Listings must number 0, and
                // templates may number 1 because this template has not been deleted yet.
                if (GetCountOfListingsForProduct(productID) == 0 &&
                    GetCountOfListingTemplatesForProduct(productID) <= 1)
                {
                    DeleteProduct(productID);
                }
            }

            strSQL = "DELETE FROM " + TableNamesEnum.ListingTemplates +
                            " WHERE ListingTemplateID = @p1";
            parameters = GetDbParameters(1);
            parameters[0].Value = listingTemplateID;

            ExecuteSQL(strSQL,parameters);
        }

        /// <summary>
        /// Returns order IDs that are out of step between the two tables: orders with no
        /// transaction rows, plus order IDs that transactions point to but that have no Orders row.
        /// UNION removes duplicates, and the combined list is sorted by OrderID.
        /// </summary>
        internal DataTable GetOrderIDsForOrdersWithNoTransaction()
        {
            string strSQL = "SELECT o.OrderID FROM " + TableNamesEnum.Orders +
                            " o LEFT OUTER JOIN " + TableNamesEnum.Transactions +
                            " t ON t.OrderID = o.OrderID" +
                            " WHERE t.OrderID IS NULL" +
                            " UNION" +
                            " SELECT DISTINCT t.OrderID FROM " + TableNamesEnum.Transactions +
                            " t LEFT OUTER JOIN " + TableNamesEnum.Orders +
                            " o ON o.OrderID = t.OrderID" +
                            " WHERE o.OrderID IS NULL" +
                            " ORDER BY OrderID";
            return ExecuteSelectSQL(strSQL);
        }

        /// <summary>
        /// All products for one inventory record, newest ProductID first. The result table is named
        /// after the Products table.
        /// </summary>
        internal DataTable GetAllProductsByInventoryID(long inventoryID)
        {
            string strSQL = "SELECT * FROM " + TableNamesEnum.Products + " WHERE InventoryID = @p1 ORDER BY ProductID DESC";

            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = inventoryID;

            DataTable dtProducts = ExecuteSelectSQL(strSQL, parameters);
            dtProducts.TableName = TableNamesEnum.Products.ToString();

            return dtProducts;
        }

        /// <summary>
        /// Picks up to maxListingsToFetch unflagged Active listings whose current UTC time lies
        /// strictly between StartTime and EndTime. The count is written into the SQL text as
        /// TOP(n), and by default only one listing comes back per call.
        /// </summary>
        internal DataTable GetActiveListingsYetToFlag(long maxListingsToFetch = 1)
        {
            string strSQL = "SELECT TOP(" + maxListingsToFetch + ") * FROM " + TableNamesEnum.Listing + " WHERE IsFlagged = @p1 AND ListingStatus = @p2 AND StartTime < @p3 AND EndTime > @p4";

            DbParameter[] parameters = GetDbParameters(4);
            parameters[0].Value = false;
            parameters[1].Value = eBaySvc.ListingStatusCodeType.Active.ToString();
            parameters[2].Value = DateTime.UtcNow;
            parameters[3].Value = DateTime.UtcNow;

            return ExecuteSelectSQL(strSQL,parameters);
        }

        /// <summary>
        /// Sets IsFlagged for one listing by its ListingID. The optional connection and transaction
        /// let the update join a caller's transaction. When they are null, they are passed on to
        /// ExecuteSQL as null.
        /// </summary>
        internal void UpdateListingFlaggedStatus(long listingID, bool flaggedStatus, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string strSQL = "UPDATE " + TableNamesEnum.Listing + " SET IsFlagged = @p1 WHERE ListingID = @p2";

            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = flaggedStatus;
            parameters[1].Value = listingID;

            ExecuteSQL(strSQL,parameters, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Same flag update keyed by eBayItemID, so every Listing row carrying that item ID is
        /// changed.
        /// </summary>
        internal void UpdateListingFlaggedStatus(string eBayItemID, bool flaggedStatus, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string strSQL = "UPDATE " + TableNamesEnum.Listing + " SET IsFlagged = @p1 WHERE eBayItemID = @p2";

            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = flaggedStatus;
            parameters[1].Value = eBayItemID;

            ExecuteSQL(strSQL,parameters, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Sets the flag (true by default) and stamps DateLastRefreshed with the current UTC time
        /// in one statement.
        /// </summary>
        internal void UpdateListingFlaggedStatusAndDateLastRefreshed(long listingID, bool flaggedStatus = true)
        {
            string strSQL = "UPDATE " + TableNamesEnum.Listing + " SET IsFlagged = @p1, DateLastRefreshed = @p2 WHERE ListingID = @p3";

            DbParameter[] parameters = GetDbParameters(3);
            parameters[0].Value = flaggedStatus;
            parameters[1].Value = DateTime.UtcNow;
            parameters[2].Value = listingID;

            ExecuteSQL(strSQL,parameters);
        }

        /// <summary>
        /// Recomputes computed fields for every order that contains the item. The order IDs are
        /// collected into a set first, so an order with several transactions for the item is
        /// processed once. Each order pass recomputes all of that order's transactions, not only
        /// the ones for this item.
        /// </summary>
        public void UpdateAllComputedFieldsForTransactionsOfItem(string eBayItemID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            DataTable dtTransactions = GetAllTransactionsForItem(eBayItemID, dbConnection, dbTransaction);

            HashSet<string> orderIDSet = new HashSet<string>();
            foreach (DataRow dr in dtTransactions.Rows)
            {
                string orderID = dr["OrderID"] as string;
                if (!orderIDSet.Contains(orderID))
                {
                    orderIDSet.Add(orderID);
                }
            }

            foreach (string orderID in orderIDSet)
            {
                // The shutdown flag is checked between orders. Orders not yet reached are skipped,
                // while orders already done stay saved.
                if (MainWindowViewModel.ShutdownInitiated)
                {
                    break;
                }

                UpdateAllComputedFieldsForTransactionsOfOrder(orderID, dbConnection, dbTransaction);
            }
        }

        /// <summary>
        /// Loads the order and its transactions, returning early if either is missing or empty. It
        /// fills the CMP_ fields on each transaction row in memory, then writes them all back with
        /// a single SaveChanges. A save failure is logged and swallowed, so callers get no
        /// exception and the rows stay as they were in the database.
        /// </summary>
        public void UpdateAllComputedFieldsForTransactionsOfOrder(string orderID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            #region Get Data

            DataTable dtOrder = GetOrderByID(orderID,dbConnection, dbTransaction);
            if (dtOrder == null || dtOrder.Rows.Count == 0)
            {
                return;
            }

            DataTable dtTransactions = GetAllTransactionsForOrder(orderID, dbConnection, dbTransaction);
            if (dtTransactions == null || dtTransactions.Rows.Count == 0)
            {
                return;
            }

            foreach (DataRow drTransaction in dtTransactions.Rows)
            {
                UpdateAllComputedFieldsForTransactionsOfOrder(dtOrder.Rows[0], drTransaction, dbConnection, dbTransaction);
            }

            try
            {
                SaveChanges(dtTransactions, TableNamesEnum.Transactions.ToString(), dbConnection, dbTransaction);
            }
            catch (System.Exception ex)
            {
                LogManagerType.LogException(LogManager, ex);
            }
            #endregion
        }

        /// <summary>
        /// Spreads order-level and item-level money amounts onto one transaction and writes them
        /// into its CMP_ fields. Most order amounts are shared out in proportion to this line's
        /// price over the order SubTotal. Account entries for the item are split three ways:
        /// item-level fees, label charges after the first sale, and charges tied to this order
        /// line.
        /// </summary>
        private void UpdateAllComputedFieldsForTransactionsOfOrder(DataRow drOrder, DataRow drTransaction, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            #region Calculation
            string orderLineItemID = drTransaction["OrderLineItemID"] as string;
            string eBayItemID = drTransaction["ItemID"] as string;

            DateTime? dateOfFirstSale = null;

            DataTable dtAccounts = GetAllAccountEntriesForItem(eBayItemID, null, dbConnection, dbTransaction);
            DataTable dtListing = GetListingByeBayItemID(eBayItemID);

            double ebayTotalFees = 0;
            double totalFinalValueFee = 0;
            double transactionFinalValueFee = 0;
            double totalOtherFees = 0;

            // Other fees are the order's payment fee-or-credit amount minus its refund
            // fee-or-credit amount, with a missing refund counted as 0. Example: a payment fee of
            // 3.20 and a refund of 0.50 give 2.70. When the payment amount is NULL, the value
            // stays 0 even if a refund exists.
            if (drOrder["PaymentTotals_FeeOrCreditAmount"] != DBNull.Value)
            {
                totalOtherFees += (Convert.ToDouble(drOrder["PaymentTotals_FeeOrCreditAmount"]) - (drOrder["RefundTotals_FeeOrCreditAmount"] != DBNull.Value ? Convert.ToDouble(drOrder["RefundTotals_FeeOrCreditAmount"]) : 0));
            }

            foreach (DataRow drAccountEntry in dtAccounts.Rows)
            {
                if (drAccountEntry["NetDetailAmount"] == DBNull.Value)
                {
                    continue;
                }

                double netAmount = 0;

                // Amounts with a conversion rate are divided by it. Example: a NetDetailAmount of
                // 12 with a ConversionRate of 1.2 counts as 10.
                if (drAccountEntry["ConversionRate"] != DBNull.Value)
                {
                    netAmount += Convert.ToDouble(drAccountEntry["NetDetailAmount"]) / Convert.ToDouble(drAccountEntry["ConversionRate"]);
                }
                else
                {
                    netAmount += Convert.ToDouble(drAccountEntry["NetDetailAmount"]);
                }

                DateTime dateOfAction = Convert.ToDateTime(drAccountEntry["Date"]);
                DateTime.SpecifyKind(dateOfAction, DateTimeKind.Utc);

                string entryType = (drAccountEntry["EntryType"] as string);

                // Entries not tied to an order line are label charges or general item fees. Label
                // charges count only from the item's first sale onward, and the first-sale date is
                // fetched once, on the first label entry that needs it. These label amounts feed
                // the seller's shipping cost, not CMP_FinalValueFee.
                if (drAccountEntry["OrderLineItemID"] == DBNull.Value)
                {
                    if (entryType.Contains("Label"))
                    {
                        if (!dateOfFirstSale.HasValue)
                        {
                            dateOfFirstSale = GetDateOfFirstSaleFromItem(eBayItemID, dbConnection, dbTransaction);
                        }

                        if (dateOfAction >= dateOfFirstSale)
                        {
                            totalFinalValueFee += netAmount;
                        }
                    }
                    else
                    {
                        ebayTotalFees += netAmount;
                    }
                }
                else
                {
                    // Entries tied to an order line count only when they belong to this
                    // transaction's line. Their sum becomes CMP_FinalValueFee.
                    if ((drAccountEntry["OrderLineItemID"] as string).Equals(orderLineItemID))
                    {
                        transactionFinalValueFee += netAmount;
                    }
                }
            }

            double transactionPrice = Convert.ToDouble(drTransaction["TransactionPrice"]) * Convert.ToInt32(drTransaction["QuantityPurchased"]);
            double transactionShippingCost = Convert.ToDouble(drOrder["ShippingServiceCost"]) / Convert.ToDouble(drOrder["SubTotal"]) * transactionPrice;
            double transactionAdjustmentAmount = Convert.ToDouble(drOrder["AdjustmentAmount"]) / Convert.ToDouble(drOrder["SubTotal"]) * transactionPrice;
            double transactionSalesTaxAmount = this.ComputeSalesTaxForTransactionsOfOrder(drOrder, drTransaction, dbConnection, dbTransaction);
            double transactionOtherAdjustmentAmount = Convert.ToDouble(drTransaction["AdjustmentAmount"]);

            // The total combines line price, shipping share, tax share and the transaction's own
            // AdjustmentAmount.
            double transactionTotalAmount = transactionPrice + transactionShippingCost + transactionSalesTaxAmount + transactionOtherAdjustmentAmount;

            double transactionEBayFees = 0;
            // Item-level fees are spread per listed unit, then multiplied by the units bought.
            // Example: fees of 5, listing Quantity 10 and 3 purchased give 5 / 10 × 3 = 1.5.
            // Without a listing row this stays 0.
            if (dtListing.Rows.Count > 0)
            {
                transactionEBayFees = ebayTotalFees / Convert.ToInt32(dtListing.Rows[0]["Quantity"]) * Convert.ToInt32(drTransaction["QuantityPurchased"]);
            }

            double transactionOtherFees = 0;
            // These three shares are computed only when the order Total is positive, and otherwise
            // stay 0. Each uses the same price ratio, for example 2.70 other fees × 60 / 100 =
            // 1.62.
            if (Convert.ToDouble(drOrder["Total"]) > 0)
            {
                transactionOtherFees = totalOtherFees / Convert.ToDouble(drOrder["SubTotal"]) * transactionPrice;
            }

            double transactionHandlingCost = 0;
            if (Convert.ToDouble(drOrder["Total"]) > 0)
            {
                transactionHandlingCost = Convert.ToDouble(drOrder["ActualHandlingCost"]) / Convert.ToDouble(drOrder["SubTotal"]) * transactionPrice;
            }

            double transactionShippingCostToSeller = 0;
            if (Convert.ToDouble(drOrder["Total"]) > 0)
            {
                // The seller's shipping cost combines the post-sale label charges with the order's
                // ActualShippingCost before sharing it by price. Example: labels 4 plus actual
                // shipping 8 on a SubTotal of 100, for a line of 60, gives 12 × 0.6 = 7.2.
                transactionShippingCostToSeller = (totalFinalValueFee + Convert.ToDouble(drOrder["ActualShippingCost"])) / Convert.ToDouble(drOrder["SubTotal"]) * transactionPrice;
            }
            #endregion

            #region Set Fields

            // Each value is rounded to 2 decimals on the row, and nothing is saved until the
            // caller's SaveChanges. CMP_PaypalFees receives the prorated other-fees amount, and
            // CMP_AdjustmentAmount receives the order-level adjustment share rather than the
            // transaction's own adjustment.
            SetFieldValue(drTransaction, "CMP_ShippingServiceCost", Math.Round(transactionShippingCost, 2));
            SetFieldValue(drTransaction, "CMP_AdjustmentAmount", Math.Round(transactionAdjustmentAmount, 2));
            SetFieldValue(drTransaction, "CMP_SalesTaxAmount", Math.Round(transactionSalesTaxAmount, 2));
            SetFieldValue(drTransaction, "CMP_TotaleBayFees", Math.Round(transactionEBayFees, 2));
            SetFieldValue(drTransaction, "CMP_FinalValueFee", Math.Round(transactionFinalValueFee, 2));
            SetFieldValue(drTransaction, "CMP_PaypalFees", Math.Round(transactionOtherFees, 2));
            SetFieldValue(drTransaction, "CMP_HandlingCostToSeller", Math.Round(transactionHandlingCost, 2));
            SetFieldValue(drTransaction, "CMP_ShippingCostToSeller", Math.Round(transactionShippingCostToSeller, 2));
            #endregion
        }

        /// <summary>
        /// Gives this transaction a share of the order's SalesTaxAmount (0 when NULL) in proportion
        /// to its line price over the sum of all line prices in the order. Example: tax of 8 with
        /// lines of 60 and 40 gives 8 × 60 / 100 = 4.80. The order's transactions are queried again
        /// on every call, and lines with a NULL TransactionPrice are left out of the sum.
        /// </summary>
        internal double ComputeSalesTaxForTransactionsOfOrder(DataRow drOrder, DataRow drTransaction, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            double total = 0;
            if (drOrder["SalesTaxAmount"] != DBNull.Value)
            {
                total = Convert.ToDouble(drOrder["SalesTaxAmount"]);
            }

            DataTable dtTransactions = GetAllTransactionsForOrder(drOrder["OrderID"] as string, dbConnection, dbTransaction);

            double ordersTransactionPrice = 0;
            foreach (DataRow drOrderTransaction in dtTransactions.Rows)
            {
                if (drOrderTransaction["TransactionPrice"] == DBNull.Value)
                {
                    continue;
                }

                ordersTransactionPrice += Convert.ToDouble(drOrderTransaction["TransactionPrice"]) * Convert.ToInt32(drOrderTransaction["QuantityPurchased"]);
            }

            double transactionTransactionPrice = Convert.ToDouble(drTransaction["TransactionPrice"]) * Convert.ToInt32(drTransaction["QuantityPurchased"]);

            return Math.Round(total * (transactionTransactionPrice / ordersTransactionPrice), 2);
        }

        /// <summary>
        /// Stores the discount profiles from an eBay GetShippingDiscountProfiles response, flat
        /// ones first and then calculated ones. A null response, or a section with no profile list,
        /// is skipped. Each profile is inserted or updated and saved on its own, so profiles
        /// already handled stay saved if a later one fails.
        /// </summary>
        internal void SaveShippingDiscountProfiles(string eBayUserID, eBaySvc.SiteCodeType siteCode, eBaySvc.GetShippingDiscountProfilesResponseType getShippingDiscountProfilesResponse)
        {
            if (getShippingDiscountProfilesResponse == null)
            {
                return;
            }

            if (getShippingDiscountProfilesResponse.FlatShippingDiscount != null && 
                getShippingDiscountProfilesResponse.FlatShippingDiscount.DiscountProfile != null)
            {
                string discountName = getShippingDiscountProfilesResponse.FlatShippingDiscount.DiscountName.ToString();
                bool isFlatShippingDiscount = true;

                foreach (eBaySvc.DiscountProfileType discountProfile in getShippingDiscountProfilesResponse.FlatShippingDiscount.DiscountProfile)
                {
                    string discountProfileID = discountProfile.DiscountProfileID;

                    // Rows are matched on user, profile ID, discount name and flat flag. A new row
                    // gets these key fields plus SiteID. An existing row keeps its stored SiteID
                    // and has only its DiscountProfileName refreshed.
                    DataTable dtShippingDiscountProfile = GetShippingDiscountProfileByID(eBayUserID, discountProfileID, discountName, isFlatShippingDiscount);
                    DataRow drShippingDiscountProfile = null;
                    if (dtShippingDiscountProfile.Rows.Count == 0)
                    {
                        drShippingDiscountProfile = dtShippingDiscountProfile.NewRow();

                        drShippingDiscountProfile["eBayUserID"] = eBayUserID;
                        drShippingDiscountProfile["SiteID"] = siteCode;
                        drShippingDiscountProfile["DiscountProfileID"] = discountProfileID;
                        drShippingDiscountProfile["DiscountName"] = discountName;
                        drShippingDiscountProfile["IsFlatShippingDiscount"] = isFlatShippingDiscount;

                        dtShippingDiscountProfile.Rows.Add(drShippingDiscountProfile);
                    }
                    else
                    {
                        drShippingDiscountProfile = dtShippingDiscountProfile.Rows[0];
                    }

                    SetFieldValue(drShippingDiscountProfile, "DiscountProfileName", discountProfile.DiscountProfileName);

                    SaveChanges(dtShippingDiscountProfile, TableNamesEnum.eBayShippingDiscountProfiles.ToString());
                }
            }

            if (getShippingDiscountProfilesResponse.CalculatedShippingDiscount != null && 
                getShippingDiscountProfilesResponse.CalculatedShippingDiscount.DiscountProfile != null)
            {
                string discountName = getShippingDiscountProfilesResponse.CalculatedShippingDiscount.DiscountName.ToString();
                bool isFlatShippingDiscount = false;

                foreach (eBaySvc.DiscountProfileType discountProfile in getShippingDiscountProfilesResponse.CalculatedShippingDiscount.DiscountProfile)
                {
                    string discountProfileID = discountProfile.DiscountProfileID;

                    DataTable dtShippingDiscountProfile = GetShippingDiscountProfileByID(eBayUserID, discountProfileID, discountName, isFlatShippingDiscount);
                    DataRow drShippingDiscountProfile = null;
                    if (dtShippingDiscountProfile.Rows.Count == 0)
                    {
                        drShippingDiscountProfile = dtShippingDiscountProfile.NewRow();

                        drShippingDiscountProfile["eBayUserID"] = eBayUserID;
                        drShippingDiscountProfile["SiteID"] = siteCode;
                        drShippingDiscountProfile["DiscountProfileID"] = discountProfileID;
                        drShippingDiscountProfile["DiscountName"] = discountName;
                        drShippingDiscountProfile["IsFlatShippingDiscount"] = isFlatShippingDiscount;

                        dtShippingDiscountProfile.Rows.Add(drShippingDiscountProfile);
                    }
                    else
                    {
                        drShippingDiscountProfile = dtShippingDiscountProfile.Rows[0];
                    }

                    SetFieldValue(drShippingDiscountProfile, "DiscountProfileName", discountProfile.DiscountProfileName);

                    SaveChanges(dtShippingDiscountProfile, TableNamesEnum.eBayShippingDiscountProfiles.ToString());
                }
            }
        }

        /// <summary>
        /// Looks up one stored profile by its four matching fields. SiteID is not part of the
        /// match, so the same profile seen for another site finds the existing row.
        /// </summary>
        private DataTable GetShippingDiscountProfileByID(string eBayUserID, string discountProfileID, string discountName, bool isFlatShippingDiscount)
        {
            string strSQL = "SELECT * FROM " + TableNamesEnum.eBayShippingDiscountProfiles + 
                            " WHERE eBayUserID = @p1 AND DiscountProfileID = @p2 AND DiscountName = @p3 AND IsFlatShippingDiscount = @p4";
            DbParameter[] parameters = GetDbParameters(4);
            parameters[0].Value = eBayUserID;
            parameters[1].Value = discountProfileID;
            parameters[2].Value = discountName;
            parameters[3].Value = isFlatShippingDiscount;

            return ExecuteSelectSQL(strSQL, parameters);
        }

        /// <summary>
        /// Lists a user's stored discount profiles for one site, with the site code compared as its
        /// enum name.
        /// </summary>
        internal DataTable GetAllShippingDiscountProfilesForUser(string eBayUserID, eBaySvc.SiteCodeType siteCode)
        {
            string strSQL = "SELECT * FROM " + TableNamesEnum.eBayShippingDiscountProfiles +
                            " WHERE eBayUserID = @p1 AND SiteID = @p2";
            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = eBayUserID;
            parameters[1].Value = siteCode.ToString();

            return ExecuteSelectSQL(strSQL, parameters);
        }

        /// <summary>
        /// Active listings whose product SKU matches, with active listings whose variation SKU
        /// matches merged into the same table. If either query returns null, the whole result is
        /// null rather than a partial list.
        /// </summary>
        internal DataTable FindAllActiveListingsBySKU(string sku)
        {
            DataTable dtListingsWithMatchingProductSKU = FindAllActiveListingsByProductSKU(sku);
            if (dtListingsWithMatchingProductSKU == null)
            {
                return null;
            }

            DataTable dtListingsWithMatchingVariationsSKU = FindAllActiveListingsByVariationSKU(sku);
            if (dtListingsWithMatchingVariationsSKU == null)
            {
                return null;
            }

            dtListingsWithMatchingProductSKU.Merge(dtListingsWithMatchingVariationsSKU);           

            return dtListingsWithMatchingProductSKU;
        }

        internal DataTable FindAllActiveListingsByProductSKU(string sku)
        {
            string strSQL = "SELECT l.* FROM " + TableNamesEnum.Listing + " l" +
                " INNER JOIN " + TableNamesEnum.Products + " p ON p.ProductID = l.ProductID" +
                " WHERE p.SKU = @p1 AND l.ListingStatus = @p2";

            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = sku;
            parameters[1].Value = eBaySvc.ListingStatusCodeType.Active.ToString();

            return ExecuteSelectSQL(strSQL, parameters);
        }

        /// <summary>
        /// Matches on product SKU like the active-only lookup, but also includes listings whose
        /// ListingStatus is NULL. It runs on the caller's connection and transaction.
        /// </summary>
        internal DataTable FindAllActiveOrSavedListingsByProductSKU(string sku, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string strSQL = "SELECT l.* FROM " + TableNamesEnum.Listing + " l" +
                " INNER JOIN " + TableNamesEnum.Products + " p ON p.ProductID = l.ProductID" +
                " WHERE p.SKU = @p1 AND (l.ListingStatus IS NULL OR l.ListingStatus = @p2)";

            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = sku;
            parameters[1].Value = eBaySvc.ListingStatusCodeType.Active.ToString();

            return ExecuteSelectSQL(strSQL, parameters, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Finds active listings through ListingVariations, matching the SKU of any variation row
        /// of the listing.
        /// </summary>
        internal DataTable FindAllActiveListingsByVariationSKU(string sku)
        {
            string strSQL = "SELECT l.* FROM " + TableNamesEnum.Listing + " l" +
                " INNER JOIN " + TableNamesEnum.ListingVariations + " lv ON lv.ListingID = l.ListingID" +
                " WHERE lv.SKU = @p1 AND l.ListingStatus = @p2";

            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = sku;
            parameters[1].Value = eBaySvc.ListingStatusCodeType.Active.ToString();

            return ExecuteSelectSQL(strSQL, parameters);
        }

        internal DataTable FindAllActiveListingsByeBayItemID(string eBayItemID)
        {
            string strSQL = "SELECT l.* FROM " + TableNamesEnum.Listing + " l" +
                " WHERE l.eBayItemID = @p1 AND l.ListingStatus = @p2";

            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = eBayItemID;
            parameters[1].Value = eBaySvc.ListingStatusCodeType.Active.ToString();

            return ExecuteSelectSQL(strSQL, parameters);
        }

        /// <summary>
        /// Returns the one non-archived Ended or Completed listing with the latest EndTime for the
        /// SKU. The product SKU is checked first, and variation SKUs only when that finds nothing.
        /// The second result is returned even if empty, so callers get an empty table when neither
        /// matches and null only when a query returns null.
        /// </summary>
        internal DataTable GetLatestEndedNotArchivedListingBySKU(string sku)
        {
            // IsArchived is compared with the string 'false', which SQL Server converts to bit 0.
            string strSQL = "SELECT TOP (1) l.* FROM " + TableNamesEnum.Listing + " l" +
                " INNER JOIN " + TableNamesEnum.Products + " p ON p.ProductID = l.ProductID" +
                " WHERE l.IsArchived = 'false' AND p.SKU = @p1 AND (l.ListingStatus = @p2 OR l.ListingStatus = @p3) ORDER BY l.EndTime DESC";

            DbParameter[] parameters = GetDbParameters(3);
            parameters[0].Value = sku;
            parameters[1].Value = eBaySvc.ListingStatusCodeType.Ended.ToString();
            parameters[2].Value = eBaySvc.ListingStatusCodeType.Completed.ToString();

            DataTable dt = ExecuteSelectSQL(strSQL, parameters);
            if (dt == null)
            {
                return null;
            }

            if (dt.Rows.Count > 0)
            {
                return dt;
            }

            strSQL = "SELECT TOP (1) l.* FROM " + TableNamesEnum.Listing + " l" +
                                " INNER JOIN " + TableNamesEnum.ListingVariations + " lv ON lv.ListingID = l.ListingID" +
                                " WHERE l.IsArchived = 'false' AND lv.SKU = @p1 AND (l.ListingStatus = @p2 OR l.ListingStatus = @p3) ORDER BY l.EndTime DESC";

            parameters = GetDbParameters(3);
            parameters[0].Value = sku;
            parameters[1].Value = eBaySvc.ListingStatusCodeType.Ended.ToString();
            parameters[2].Value = eBaySvc.ListingStatusCodeType.Completed.ToString();

            DataTable dtVariations = ExecuteSelectSQL(strSQL, parameters);
            if (dtVariations == null)
            {
                return null;
            }

            return dtVariations;
        }

        /// <summary>
        /// A listing counts as a variations listing when it has at least one ListingVariations row.
        /// </summary>
        internal bool IsVariationsListing(long listingID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string strSQL = "SELECT COUNT(*) FROM " + TableNamesEnum.ListingVariations + " WHERE ListingID = @p1";

            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = listingID;

            return ExecuteCountSQL(strSQL, parameters, dbConnection, dbTransaction) > 0;
        }

        /// <summary>
        /// Deletes every picture row for the product while keeping the product and its other data.
        /// </summary>
        internal void DeleteAllProductPicturesForProductID(long productID)
        {
            string strSQL = "DELETE FROM " + TableNamesEnum.ProductPictures +
                            " WHERE ProductID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = productID;

            ExecuteSQL(strSQL, parameters);            
        }
    }
}
