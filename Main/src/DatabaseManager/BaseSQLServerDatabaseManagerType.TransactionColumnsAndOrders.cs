/*
 * Builds the column catalogue for a transactions grid view and handles order persistence: deleting
 * an order and its lines, listing buyer IDs, composing a join query for unpaid and unshipped
 * orders, and saving a batch of ebaySvc orders. The catalogue reads column structures for the
 * Transactions, Orders, Listing, Products and Addresses tables in that order. It then appends
 * picture, folder and sales custom field columns, numbering DisplayIndex with one counter across
 * all of them. Saving runs SaveAddress, SaveTransactions, SaveOrder and
 * UpdateAllComputedFieldsForTransactionsOfOrder for each order over one shared connection. Methods
 * with optional DbConnection/DbTransaction parameters either use the caller's connection or, as
 * DeleteOrder does, open their own.
 */
namespace Main.DatabaseManager
{
    using Common;
    using Common.DataObject;
    using Main.DataObject;
    using Main.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using ebaySvc = eBayAPIManager.ebaySvc;

    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Returns one ViewColumnDO per schema column of five tables, followed by a fixed set of
        /// extra columns and one entry per sales custom field. Each entry carries its TableName, so
        /// the same column name in two tables yields two separate entries. For example,
        /// ListingSiteID appears once for Transactions and once for Orders. A column is hidden only
        /// if its lowercased name is in that table's hidden list, and it is editable only if it is
        /// in the current editable list and not hidden.
        /// </summary>
        public List<ViewColumnDO> GetListOfAvailableColumnsForTransactionsView(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            List<ViewColumnDO> retViewColumns = new List<ViewColumnDO>();
            ViewColumnDO tempView = null;

            // Shared display counter for every section, incremented once per added entry. If
            // Transactions has 60 columns, they get indices 0 to 59 and the first Orders column
            // gets 60, so indices stay unique and follow insertion order.
            int i = 0;
            string whereClause = string.Empty;

            //Get all columns in the Transactions table
            whereClause = "OrderLineItemID IS NULL";
            // Only the Columns collection of the returned table is read below; no rows are used,
            // so the filter only shapes the query.
            DataTable dtTransaction = GetEmptyDataTable(TableNamesEnum.Transactions, whereClause, dbConnection, dbTransaction);
            string transactionTablePrefix = GetTablePrefix(TableNamesEnum.Transactions);

            // Names are stored lowercased and compared with the lowercased column name, so the
            // match ignores case: a schema column "ItemCost" or "ITEMCOST" matches the entry
            // "itemcost".
            List<string> hiddenVarcharColumnsInTransactionTable = new List<string>();
            hiddenVarcharColumnsInTransactionTable.Add("ActualHandlingCost".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("ActualShippingCost".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("AdjustmentAmount".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("AmountPaid".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("BuyerCheckoutMessage".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("BuyerGuaranteePrice".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("BuyerPaidStatus".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("ConvertedAdjustmentAmount".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("ConvertedAmountPaid".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("CreatedDate".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("DepositType".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("FeedbackLeft_CommentText".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("FeedbackLeft_CommentType".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("TotaleBayFees".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("IntangibleItem".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("InvoiceSentTime".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("IsMultiLegShipping".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("LCRP_ProStoresStoreName".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("LCRP_SellerThirdPartyUsername".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("SellerContactBuyerByEmail".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("Status_IntegratedMerchantCreditCardEnabled".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("TransactionSiteID".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("UnpaidItem_Status".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("UnpaidItem_Type".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("BTSaleID".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("DisputeID".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("InsuranceCost".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("InsuranceValue".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("ExchangeRate".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("ExchangeRate2".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("SaleStatus".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("FolderID".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("CFNamesAndValues".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("ListingSiteID".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("CMP_ShippingServiceCost".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("CMP_AdjustmentAmount".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("CMP_SalesTaxAmount".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("CMP_TotaleBayFees".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("CMP_FinalValueFee".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("CMP_PaypalFees".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("CMP_HandlingCostToSeller".ToLower());
            hiddenVarcharColumnsInTransactionTable.Add("CMP_ShippingCostToSeller".ToLower());

            // This list is reused for every later table. It is cleared and refilled for Orders,
            // and cleared with no additions for the remaining tables.
            List<string> editableVarcharColumnsInTransactionTable = new List<string>();
            editableVarcharColumnsInTransactionTable.Add("ItemCost".ToLower());
            editableVarcharColumnsInTransactionTable.Add("IsConsignorPaid".ToLower());

            foreach (DataColumn dataColumn in dtTransaction.Columns)
            {
                // The entry starts as not editable and is added to the result first. The hidden or
                // editable flag is then set from the name lookups below.
                tempView = new ViewColumnDO();
                tempView.TableName = TableNamesEnum.Transactions;
                tempView.ColumnName = dataColumn.ColumnName;
                tempView.DisplayIndex = i++;
                tempView.IsEditableInGrid = false;
                retViewColumns.Add(tempView);

                string dataColumnName = dataColumn.ColumnName.ToLower();
                // The hidden check runs before the editable check, so a name listed in both ends
                // up hidden and not editable.
                if (hiddenVarcharColumnsInTransactionTable.Contains(dataColumnName.ToLower()))
                {
                    tempView.IsHidden = true;
                }
                else if (editableVarcharColumnsInTransactionTable.Contains(dataColumnName.ToLower()))
                {
                    tempView.IsEditableInGrid = true;
                }
                else
                {
                }
            }

            //Get all columns in the orders table
            whereClause = "OrderID IS NULL";
            // Same schema-only read as for Transactions, here for the Orders table. Its entries
            // continue the display numbering where the Transactions entries stopped.
            DataTable dtOrders = GetEmptyDataTable(TableNamesEnum.Orders, whereClause, dbConnection, dbTransaction);
            string orderTablePrefix = GetTablePrefix(TableNamesEnum.Orders);

            List<string> hiddenVarcharColumnsInOrdersTable = new List<string>();
            hiddenVarcharColumnsInOrdersTable.Add("OrderID".ToLower());
            hiddenVarcharColumnsInOrdersTable.Add("CheckoutStatus_IntegratedMerchantCreditCardEnabled".ToLower());
            hiddenVarcharColumnsInOrdersTable.Add("IntegratedMerchantCreditCardEnabled".ToLower());
            hiddenVarcharColumnsInOrdersTable.Add("PaymentMethods".ToLower());
            hiddenVarcharColumnsInOrdersTable.Add("IsPureBTImported".ToLower());
            hiddenVarcharColumnsInOrdersTable.Add("ListingSiteID".ToLower());
            hiddenVarcharColumnsInOrdersTable.Add("SiteID".ToLower());

            // For Orders, only ActualHandlingCost and ActualShippingCost become editable. The same
            // two names are in the Transactions hidden list, so the Transactions copies stay
            // hidden while the Orders copies show as editable.
            editableVarcharColumnsInTransactionTable.Clear();
            editableVarcharColumnsInTransactionTable.Add("ActualHandlingCost".ToLower());
            editableVarcharColumnsInTransactionTable.Add("ActualShippingCost".ToLower());

            // Orders columns are matched against the Orders hidden list and the refilled editable
            // list. Any name in neither list stays visible and read-only.
            foreach (DataColumn dataColumn in dtOrders.Columns)
            {
                tempView = new ViewColumnDO();
                tempView.TableName = TableNamesEnum.Orders;
                tempView.ColumnName = dataColumn.ColumnName;
                tempView.DisplayIndex = i++;
                tempView.IsEditableInGrid = false;
                retViewColumns.Add(tempView);

                string dataColumnName = dataColumn.ColumnName.ToLower();
                if (hiddenVarcharColumnsInOrdersTable.Contains(dataColumnName.ToLower()))
                {
                    tempView.IsHidden = true;
                }
                else if (editableVarcharColumnsInTransactionTable.Contains(dataColumnName.ToLower()))
                {
                    tempView.IsEditableInGrid = true;
                }
                else
                {
                }
            }

            //Get all columns in the Listing table
            whereClause = "ListingID = -1";
            // Listing columns are read with a ListingID filter rather than a null check. As
            // before, only the column structure is used.
            DataTable dtListing = GetEmptyDataTable(TableNamesEnum.Listing, whereClause, dbConnection, dbTransaction);
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);

            List<string> hiddenVarcharColumnsInListingTable = new List<string>();
            hiddenVarcharColumnsInListingTable.Add("ApplicationData".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ApplyShippingDiscount".ToLower());
            hiddenVarcharColumnsInListingTable.Add("AutoPay".ToLower());
            hiddenVarcharColumnsInListingTable.Add("BTListingID".ToLower());
            hiddenVarcharColumnsInListingTable.Add("BuyerResponsibleForShipping".ToLower());
            hiddenVarcharColumnsInListingTable.Add("CategoryBasedAttributesPrefill".ToLower());
            hiddenVarcharColumnsInListingTable.Add("CategoryMappingAllowed".ToLower());
            hiddenVarcharColumnsInListingTable.Add("CFNamesAndValues".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ConsignorID".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ConsignorPolicyID".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ConvertedCurrentPrice".ToLower());
            hiddenVarcharColumnsInListingTable.Add("Currency".ToLower());
            hiddenVarcharColumnsInListingTable.Add("DateLastModifiedByWL".ToLower());
            hiddenVarcharColumnsInListingTable.Add("DisableBuyerRequirements".ToLower());
            hiddenVarcharColumnsInListingTable.Add("DispatchTimeMax".ToLower());
            hiddenVarcharColumnsInListingTable.Add("eBayNotes".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ExcludeShipToLocations".ToLower());
            hiddenVarcharColumnsInListingTable.Add("FeeXML".ToLower());
            hiddenVarcharColumnsInListingTable.Add("FolderID".ToLower());
            hiddenVarcharColumnsInListingTable.Add("FreeAddedCategory_CategoryID".ToLower());
            hiddenVarcharColumnsInListingTable.Add("GalleryDuration".ToLower());
            hiddenVarcharColumnsInListingTable.Add("GalleryType".ToLower());
            hiddenVarcharColumnsInListingTable.Add("GalleryURL".ToLower());
            hiddenVarcharColumnsInListingTable.Add("GetItFast".ToLower());
            hiddenVarcharColumnsInListingTable.Add("IntegratedMerchantCreditCardEnabled".ToLower());
            hiddenVarcharColumnsInListingTable.Add("IsArchived".ToLower());
            hiddenVarcharColumnsInListingTable.Add("IsFlagged".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ItemPolicyViolation_PolicyID".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ItemPolicyViolation_PolicyText".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ListingCheckoutRedirectPreference_ProStoresStoreName".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ListingCheckoutRedirectPreference_SellerThirdPartyUsername".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ListingDesigner_LayoutID".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ListingDesigner_ThemeID".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ListingDesigner_OptimalPictureSize".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ListingEnhancement".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ListingSubtype2".ToLower());
            hiddenVarcharColumnsInListingTable.Add("OutOfStock".ToLower());
            hiddenVarcharColumnsInListingTable.Add("PaymentMethods".ToLower());
            hiddenVarcharColumnsInListingTable.Add("PayPalEmailAddress".ToLower());
            hiddenVarcharColumnsInListingTable.Add("PictureDetails_GalleryErrorInfo".ToLower());
            hiddenVarcharColumnsInListingTable.Add("PictureDetails_GalleryStatus".ToLower());
            hiddenVarcharColumnsInListingTable.Add("PrimaryCategoryID".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ProductID".ToLower());
            hiddenVarcharColumnsInListingTable.Add("QuantitySold".ToLower());
            hiddenVarcharColumnsInListingTable.Add("RelistFromeBayItemID".ToLower());
            hiddenVarcharColumnsInListingTable.Add("SecondaryCategory_CategoryID".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ShipToLocations".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ThirdPartyCheckoutIntegration".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ViewItemURL".ToLower());
            hiddenVarcharColumnsInListingTable.Add("PaymentProfileID".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ShippingProfileID".ToLower());
            hiddenVarcharColumnsInListingTable.Add("ReturnProfileID".ToLower());
            // Cleared with nothing added, so no Listing column can take the editable branch. Every
            // Listing entry is therefore either hidden or visible and read-only.
            editableVarcharColumnsInTransactionTable.Clear();

            foreach (DataColumn dataColumn in dtListing.Columns)
            {
                tempView = new ViewColumnDO();
                tempView.TableName = TableNamesEnum.Listing;
                tempView.ColumnName = dataColumn.ColumnName;
                tempView.DisplayIndex = i++;
                tempView.IsEditableInGrid = false;
                retViewColumns.Add(tempView);

                string dataColumnName = dataColumn.ColumnName.ToLower();
                if (hiddenVarcharColumnsInListingTable.Contains(dataColumnName.ToLower()))
                {
                    tempView.IsHidden = true;
                }
                else if (editableVarcharColumnsInTransactionTable.Contains(dataColumnName.ToLower()))
                {
                    tempView.IsEditableInGrid = true;
                }
                else
                {
                }
            }

            //Get all columns in the products table
            whereClause = "ProductID = -1";
            // Products columns follow the same pattern. ProductID and Title are in the hidden list
            // below, so they get entries but are hidden.
            DataTable dtProduct = GetEmptyDataTable(TableNamesEnum.Products, whereClause, dbConnection, dbTransaction);
            string productTablePrefix = GetTablePrefix(TableNamesEnum.Products);

            List<string> hiddenVarcharColumnsInProductTable = new List<string>();
            hiddenVarcharColumnsInProductTable.Add("CFNamesAndValues".ToLower());
            hiddenVarcharColumnsInProductTable.Add("CISNameValueGroupID".ToLower());
            hiddenVarcharColumnsInProductTable.Add("ConsignorID".ToLower());
            hiddenVarcharColumnsInProductTable.Add("ConsignorPolicyID".ToLower());
            hiddenVarcharColumnsInProductTable.Add("eBayProductDetailsURL".ToLower());
            hiddenVarcharColumnsInProductTable.Add("eBayProductID".ToLower());
            hiddenVarcharColumnsInProductTable.Add("eBayProductReferenceID".ToLower());
            hiddenVarcharColumnsInProductTable.Add("FolderID".ToLower());
            hiddenVarcharColumnsInProductTable.Add("InventoryCountsUpdatedOn".ToLower());
            hiddenVarcharColumnsInProductTable.Add("MergedIntoProductID".ToLower());
            hiddenVarcharColumnsInProductTable.Add("MetricPackageHeight".ToLower());
            hiddenVarcharColumnsInProductTable.Add("MetricPackageLength".ToLower());
            hiddenVarcharColumnsInProductTable.Add("MetricPackageWidth".ToLower());
            hiddenVarcharColumnsInProductTable.Add("MetricWeightMajor".ToLower());
            hiddenVarcharColumnsInProductTable.Add("MetricWeightMinor".ToLower());
            hiddenVarcharColumnsInProductTable.Add("NumListings".ToLower());
            hiddenVarcharColumnsInProductTable.Add("OpeningQty".ToLower());
            hiddenVarcharColumnsInProductTable.Add("PackageHeight".ToLower());
            hiddenVarcharColumnsInProductTable.Add("PackageLength".ToLower());
            hiddenVarcharColumnsInProductTable.Add("PackageWidth".ToLower());
            hiddenVarcharColumnsInProductTable.Add("ProductID".ToLower());
            hiddenVarcharColumnsInProductTable.Add("RevisedFromProductID".ToLower());
            hiddenVarcharColumnsInProductTable.Add("RevisedIntoProductID".ToLower());
            hiddenVarcharColumnsInProductTable.Add("Title".ToLower());
            hiddenVarcharColumnsInProductTable.Add("TotalQtyActive".ToLower());
            hiddenVarcharColumnsInProductTable.Add("TotalQtyAvailableToList".ToLower());
            hiddenVarcharColumnsInProductTable.Add("TotalQtyInStock".ToLower());
            hiddenVarcharColumnsInProductTable.Add("TotalQtyInwards".ToLower());
            hiddenVarcharColumnsInProductTable.Add("TotalQtyScheduled".ToLower());
            hiddenVarcharColumnsInProductTable.Add("TotalQtyShippedReturned".ToLower());
            hiddenVarcharColumnsInProductTable.Add("TotalQtySold".ToLower());
            hiddenVarcharColumnsInProductTable.Add("TotalQtySoldAndShipped".ToLower());
            hiddenVarcharColumnsInProductTable.Add("TotalQtyToShip".ToLower());
            // Emptied again, so no Products column is editable.
            editableVarcharColumnsInTransactionTable.Clear();

            foreach (DataColumn dataColumn in dtProduct.Columns)
            {
                tempView = new ViewColumnDO();
                tempView.TableName = TableNamesEnum.Products;
                tempView.ColumnName = dataColumn.ColumnName;
                tempView.DisplayIndex = i++;
                tempView.IsEditableInGrid = false;
                retViewColumns.Add(tempView);

                string dataColumnName = dataColumn.ColumnName.ToLower();
                if (hiddenVarcharColumnsInProductTable.Contains(dataColumnName.ToLower()))
                {
                    tempView.IsHidden = true;
                }
                else if (editableVarcharColumnsInTransactionTable.Contains(dataColumnName.ToLower()))
                {
                    tempView.IsEditableInGrid = true;
                }
                else
                {
                }
            }

            //Get all columns in the Address table
            whereClause = "AddressID IS NULL";
            // Addresses columns are read with an AddressID null filter. Name, phone and country
            // parts are in the hidden list that follows.
            DataTable dtAddresses = GetEmptyDataTable(TableNamesEnum.Addresses, whereClause, dbConnection, dbTransaction);
            string addressTablePrefix = GetTablePrefix(TableNamesEnum.Addresses);

            List<string> hiddenVarcharColumnsInAddressesTable = new List<string>();
            hiddenVarcharColumnsInAddressesTable.Add("AddressID".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("eBayAddressID".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("AddressOwner".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("AddressUsage".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("CompanyName".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("Country".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("ExternalAddressID".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("FirstName".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("LastName".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("InternationalName".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("InternationalStateAndCity".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("InternationalStreet".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("PhoneAreaOrCityCode".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("PhoneCountryCode".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("PhoneCountryPrefix".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("PhoneLocalNumber".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("Phone2".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("Phone2AreaOrCityCode".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("Phone2CountryCode".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("Phone2CountryPrefix".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("Phone2LocalNumber".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("ReferenceID".ToLower());
            hiddenVarcharColumnsInAddressesTable.Add("BTAddressID".ToLower());
            // Emptied again, so no Addresses column is editable either.
            editableVarcharColumnsInTransactionTable.Clear();

            foreach (DataColumn dataColumn in dtAddresses.Columns)
            {
                tempView = new ViewColumnDO();
                tempView.TableName = TableNamesEnum.Addresses;
                tempView.ColumnName = dataColumn.ColumnName;
                tempView.DisplayIndex = i++;
                tempView.IsEditableInGrid = false;
                retViewColumns.Add(tempView);

                string dataColumnName = dataColumn.ColumnName.ToLower();
                if (hiddenVarcharColumnsInAddressesTable.Contains(dataColumnName.ToLower()))
                {
                    tempView.IsHidden = true;
                }
                else if (editableVarcharColumnsInTransactionTable.Contains(dataColumnName.ToLower()))
                {
                    tempView.IsEditableInGrid = true;
                }
                else
                {
                }
            }

            //Add the thumbnail column
            tempView = new ViewColumnDO();
            // The two thumbnail entries do not come from any table schema read here. Their
            // IsEditableInGrid and IsHidden flags are left at whatever ViewColumnDO sets by
            // default.
            tempView.TableName = TableNamesEnum.Pictures;
            tempView.ColumnName = "Thumbnail";
            tempView.DisplayIndex = i++;
            retViewColumns.Add(tempView);

            //Add the thumbnail column
            tempView = new ViewColumnDO();
            tempView.TableName = TableNamesEnum.Pictures;
            tempView.ColumnName = "Thumbnail_From_LocalPath";
            tempView.DisplayIndex = i++;
            retViewColumns.Add(tempView);

            //Add the Folder IDs column
            tempView = new ViewColumnDO();
            // Folder IDs and Folder Names are listed under the Transactions table even though they
            // were not among its schema columns read above. Both are explicitly read-only.
            tempView.TableName = TableNamesEnum.Transactions;
            tempView.ColumnName = "Folder IDs";
            tempView.DisplayIndex = i++;
            tempView.IsEditableInGrid = false;
            retViewColumns.Add(tempView);

            //Add the Folder Names column
            tempView = new ViewColumnDO();
            tempView.TableName = TableNamesEnum.Transactions;
            tempView.ColumnName = "Folder Names";
            tempView.DisplayIndex = i++;
            tempView.IsEditableInGrid = false;
            retViewColumns.Add(tempView);

            //Add the picture url columns
            for (int j = 0; j < 12; j++)
            {
                // Adds twelve picture location entries: j = 0 gives PictureLoc1 and j = 11 gives
                // PictureLoc12, each taking the next display index.
                tempView = new ViewColumnDO();
                tempView.TableName = TableNamesEnum.Pictures;
                tempView.ColumnName = "PictureLoc" + (j + 1);
                tempView.DisplayIndex = i++;
                retViewColumns.Add(tempView);
            }

            //Get all sales custom fields
            DataTable dtSalesCustomFields = GetAllCustomFieldsOfType(CustomFieldTypeEnum.Sales, dbConnection, dbTransaction);

            //Add the sales custom field columns
            foreach (DataRow dataRow in dtSalesCustomFields.Rows)
            {
                tempView = new ViewColumnDO();
                tempView.TableName = TableNamesEnum.CustomFields;
                // The column name comes from the row's CFName value. The "as string" cast yields
                // null when that value is DBNull or not a string.
                tempView.ColumnName = dataRow["CFName"] as string;
                tempView.DisplayIndex = i++;
                // Custom field entries are flagged so they can be told apart from schema columns.
                // They are added in the row order of the custom field table.
                tempView.IsCustomField = true;
                retViewColumns.Add(tempView);
            }
            // The total count is the sum of the five tables' column counts plus 16 fixed extras (2
            // thumbnail, 2 folder, 12 picture) plus one per sales custom field. With no custom
            // fields and 200 schema columns, 216 entries are returned.
            return retViewColumns;
        }

        /// <summary>
        /// Deletes every line of the order and then the order row, returning the row count reported
        /// for the order DELETE. With a caller-supplied connection, committing or rolling back is
        /// left to the caller.
        /// </summary>
        public int DeleteOrder(string orderID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // With no connection passed in, the method opens its own and starts a transaction, so
            // both deletes commit or roll back together. With a passed connection, dbTransaction
            // is used exactly as given, even when null.
            bool ownsConnection = dbConnection == null;
            if (ownsConnection)
            {
                dbConnection = GetConnection(true);
                dbTransaction = dbConnection.BeginTransaction();
            }

            // Stays 0 unless the order DELETE finishes, so a failure before that point returns 0.
            int numRowsAffected = 0;
            try
            {
                try
                {
                    // Lines are removed before the order row, on the same connection and
                    // transaction as the order DELETE.
                    DeleteAllTransactionsForOrder(orderID, dbConnection, dbTransaction);

                    // The order ID is bound to @p1 through the first parameter slot that
                    // GetDbParameters(1) creates. Omitting FROM after DELETE is valid in SQL
                    // Server.
                    string sql = "DELETE " + TableNamesEnum.Orders + " WHERE OrderID = @p1";
                    DbParameter[] dbParameters = GetDbParameters(1);
                    dbParameters[0].Value = orderID;
                    numRowsAffected = ExecuteSQL(sql, dbParameters, dbConnection, dbTransaction, true, null, -1, null);

                    if (ownsConnection)
                    {
                        dbTransaction.Commit();
                    }
                }
                catch (Exception)
                {
                    // Exceptions are caught here and not rethrown. With an owned connection the
                    // transaction is rolled back, and the method returns the count assigned before
                    // the failure.
                    if (ownsConnection)
                    {
                        dbTransaction.Rollback();
                    }
                }
            }
            finally
            {
                if (ownsConnection)
                {
                    // Runs after success or failure, but only for a connection this method opened.
                    // A caller's connection is never closed here.
                    dbConnection.Close();
                }
            }
            return numRowsAffected;
        }

        /// <summary>
        /// Lists every distinct buyer across all orders and sellers, sorted by ID. A NULL
        /// BuyerUserID, if present, forms one row and sorts first in SQL Server.
        /// </summary>
        public DataTable GetAllUniqueBuyerIDs(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "SELECT DISTINCT BuyerUserID FROM " + TableNamesEnum.Orders + " ORDER BY BuyerUserID";
            return ExecuteSelectSQL(sql, null, dbConnection, dbTransaction, true, null);
        }

        /// <summary>
        /// Returns one row per buyer with at least one order for this seller that has neither a
        /// PaidTime nor a ShippedTime. GROUP BY collapses repeat buyers into a single row.
        /// </summary>
        public DataTable GetAllUniqueBuyerIDsThatHasUnpaidUnshippedOrders(string sellerUserID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "SELECT BuyerUserID FROM " + TableNamesEnum.Orders + " WHERE PaidTime IS NULL AND ShippedTime IS NULL AND SellerUserID = @p1 GROUP BY BuyerUserID";
            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = sellerUserID;
            return ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction, true, null);
        }

        public string GetAllUnpaidUnshippedOrdersForBuyerWhereClause(ebaySvc.SiteCodeType siteCode, string sellerUserID, string buyerUserID)
        {
            string orderTablePrefix = GetTablePrefix(TableNamesEnum.Orders);
            string transactionTablePrefix = GetTablePrefix(TableNamesEnum.Transactions);
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);

            // Seller accounts come from BLManager for the given seller. They are turned into CSV
            // text that goes straight into the IN list, so the list grows with the number of
            // accounts instead of using parameters.
            List<string> sellerAccounts = BLManager.GetAllSellerAccountsOldOrNew(sellerUserID);
            string sellerAccountsCSV = UtilsType.StringCollectionToCSV(sellerAccounts, true);

            // Joins each order to its lines on OrderID, and each line to its listing where the
            // listing's eBayItemID equals the line's ItemID. The WHERE clause then keeps only
            // lines whose OrderLineItemID equals the order's OrderID. The aliases come from
            // GetTablePrefix, and all columns of the three tables are selected.
            string sql = "SELECT " + transactionTablePrefix + ".*, " + orderTablePrefix + ".*, " + listingTablePrefix + ".* FROM "
                + TableNamesEnum.Orders + " " + orderTablePrefix
                + " INNER JOIN " + TableNamesEnum.Transactions + " " + transactionTablePrefix
                + " ON " + transactionTablePrefix + ".OrderID = " + orderTablePrefix + ".OrderID"
                + " INNER JOIN " + TableNamesEnum.Listing + " " + listingTablePrefix
                + " ON " + listingTablePrefix + ".eBayItemID = " + transactionTablePrefix + ".ItemID"
                + " WHERE " + orderTablePrefix + ".OrderID = " + transactionTablePrefix + ".OrderLineItemID"
                + " AND " + orderTablePrefix + ".SiteID = @p1"
                + " AND " + orderTablePrefix + ".PaidTime IS NULL"
                + " AND " + orderTablePrefix + ".ShippedTime IS NULL"
                + " AND " + orderTablePrefix + ".SellerUserID IN (" + sellerAccountsCSV + ")"
                + " AND " + orderTablePrefix + ".BuyerUserID = @p2";
            return sql;
        }

        /// <summary>
        /// Saves each order in the batch: addresses first, then its lines, then the order row, then
        /// recomputed line fields. Per-order failures are merged into mySqlResponse and logged, and
        /// the loop moves on to the next order. The returned bool is the local success value, which
        /// starts as true.
        /// </summary>
        public bool SaveOrders(out MySqlResponseType mySqlResponse, ebaySvc.OrderType[] orders, DateTime dateLastRefreshed, ebaySvc.SiteCodeType siteCode, string sellerUserID)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.Orders;
            // Records the batch size as a performance input, using "0" when orders is null.
            mySqlResponse.PerformanceDataObject.AddInput("Number of Orders", orders != null ? orders.Length.ToString() : "0");
            DateTime startTime = DateTime.UtcNow;

            bool success = true;
            // A single connection serves the whole batch. dbTransaction stays null and is passed
            // unchanged to every save call below.
            DbConnection dbConnection = GetConnection(true);
            DbTransaction dbTransaction = null;
            // The using block disposes the connection on every exit path, including the early
            // return for an empty batch.
            using (dbConnection)
            {
                try
                {
                    try
                    {
                        // A null or empty batch returns true right away. The finally block below
                        // still runs, so performance data is recorded even then.
                        if (orders == null || orders.Length == 0)
                        {
                            return true;
                        }

                        foreach (ebaySvc.OrderType order in orders)
                        {
                            // Checked before each order, so a shutdown stops the batch between
                            // orders. Orders already saved remain saved, and the rest are skipped
                            // without an error.
                            if (MainWindowViewModel.ShutdownInitiated)
                            {
                                break;
                            }

                            // Each order has its own try, so an exception in one order is logged
                            // and the loop continues with the next.
                            try
                            {
                                // Both address IDs stay 0 when the matching address is missing or
                                // has a blank AddressID. SaveOrder then receives 0 for that
                                // address.
                                long shippingAddressID = 0;
                                long logisticsProviderAddressID = 0;

                                if (order.ShippingAddress != null && !string.IsNullOrWhiteSpace(order.ShippingAddress.AddressID))
                                {
                                    shippingAddressID = SaveAddress(order.ShippingAddress, 0, dbConnection, dbTransaction);
                                }

                                // Each level of the multi-leg shipping path is null-checked before
                                // the logistics provider address is saved.
                                if (order.MultiLegShippingDetails != null
                                    && order.MultiLegShippingDetails.SellerShipmentToLogisticsProvider != null
                                    && order.MultiLegShippingDetails.SellerShipmentToLogisticsProvider.ShipToAddress != null
                                    && !string.IsNullOrWhiteSpace(order.MultiLegShippingDetails.SellerShipmentToLogisticsProvider.ShipToAddress.AddressID))
                                {
                                    logisticsProviderAddressID = SaveAddress(order.MultiLegShippingDetails.SellerShipmentToLogisticsProvider.ShipToAddress, 0, dbConnection, dbTransaction);
                                }

                                MySqlResponseType transactionsResponse;
                                // Sale lines are saved before the order row. The order row is
                                // skipped when its own lines' save reports a failure; an earlier
                                // order's failure does not skip this one.
                                SaveTransactions(out transactionsResponse, order, siteCode, dbConnection, dbTransaction);
                                // Only a failed lines response is merged into the batch response.
                                // The order is then logged and skipped, so its order row and
                                // computed fields are not written.
                                if (!transactionsResponse.IsSuccessful())
                                {
                                    mySqlResponse.MergeResponse(transactionsResponse);
                                }
                                if (!transactionsResponse.IsSuccessful())
                                {
                                    LogManagerType.LogError(LogManager, "Failed to save transactions for order: " + order.OrderID);
                                    continue;
                                }

                                MySqlResponseType orderResponse;
                                // The order row is written with the address IDs saved just above,
                                // or 0 where no address was saved.
                                SaveOrder(out orderResponse, order, dateLastRefreshed, siteCode, shippingAddressID, logisticsProviderAddressID, dbConnection, dbTransaction);
                                if (!orderResponse.IsSuccessful())
                                {
                                    // A failed order response is merged into the batch response.
                                    // The order is logged and skipped, so its computed fields are
                                    // not updated.
                                    mySqlResponse.MergeResponse(orderResponse);
                                }
                                if (!orderResponse.IsSuccessful())
                                {
                                    LogManagerType.LogError(LogManager, "Failed to save order: " + order.OrderID);
                                    continue;
                                }

                                // Runs only after both the lines and the order row report success,
                                // so the computed fields are based on data from this save.
                                UpdateAllComputedFieldsForTransactionsOfOrder(order.OrderID, dbConnection, dbTransaction);
                            }
                            catch (Exception ex)
                            {
                                LogManagerType.LogError(LogManager, "Exception while trying to save the order: " + order.OrderID);
                                LogManagerType.LogException(LogManager, ex);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches exceptions thrown outside the per-order handler and passes them
                        // to HandleException instead of rethrowing.
                        HandleException(ex);
                    }
                }
                finally
                {
                    // Elapsed wall time in milliseconds: a batch that takes 2.5 seconds records
                    // 2500.
                    mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
                    // Performance data is saved with null connection and transaction arguments,
                    // not with the batch connection.
                    SavePerformanceData(mySqlResponse.PerformanceDataObject, null, null);
                }
            }
            return success;
        }
    }
}
