/*
 * Builds and runs SQL Server statements that create the Amazon and Shopify tables, one method per
 * table. Each CreateTable_ method first passes the caller's list of table names to DoesTableExist
 * and returns early when its table is reported present. Otherwise it joins fixed column fragments
 * into one CREATE TABLE statement, gets a connection from GetConnection(true), and runs that
 * statement and any CREATE INDEX statements on that same connection. The table methods shown
 * return true on both paths, so errors reach the caller only as exceptions. CreateAllShopifyTables
 * steps through the Shopify enum in order, optionally dropping each table before creating it.
 */
using System;
using System.Data.SqlClient;
using Common;

namespace Main.DatabaseManager
{
    public partial class SQLServerDatabaseManagerType : BaseSQLServerDatabaseManagerType
    {
        #region Customize_for_defining_tables_in_SQL_Server
        
        #region Amazon Tables
        
        /// <summary>
        /// Creates the inventory table keyed by seller, marketplace and SKU. It returns true both
        /// when the table already exists and after creating it; an SQL error comes back as an
        /// exception from ExecuteNonQuery, not as a false result.
        /// </summary>
        public bool CreateTable_AmznInventory(string[] tableNames)
        {
            // The caller's tableNames array is handed to the check; when the table is reported
            // present, the method returns without running any SQL.
            if (DoesTableExist(TableNamesEnum.AmznInventory.ToString(), tableNames)) return true;
            
            string sql;
            // Concatenating the enum value calls its ToString, so the statement begins 'CREATE
            // TABLE AmznInventory('. Every column fragment ends with a comma and the constraint
            // fragment does not, so a new column must go above the CONSTRAINT line with its own
            // trailing comma.
            sql = "CREATE TABLE " + TableNamesEnum.AmznInventory + "(";
            sql += "SellerId NVARCHAR(20) NOT NULL,";
            sql += "MarketplaceId NVARCHAR(50) NOT NULL,";
            sql += "SKU NVARCHAR(50) NOT NULL,";
            sql += "ASIN NVARCHAR(10) NOT NULL,";
            // DECIMAL(15,2) holds 15 digits with 2 after the point, so the largest price is
            // 9999999999999.99. DECIMAL(10) has scale 0 and holds whole numbers up to 9999999999,
            // so a quantity of 2.5 would not keep its fraction.
            sql += "Price DECIMAL(15,2) NULL,";
            sql += "Quantity DECIMAL(10) NULL,";
            sql += "BusinessPrice DECIMAL(15,2) NULL,";
            sql += "QuantityPriceType NVARCHAR(50) NULL,";
            // The numbered lower-bound and price pairs give columns for up to five quantity tiers.
            // Each one is nullable, so a row with fewer tiers leaves the later pairs NULL.
            sql += "QuantityLowerBound1 DECIMAL(10) NULL,";
            sql += "QuantityPrice1 DECIMAL(15,2) NULL,";
            sql += "QuantityLowerBound2 DECIMAL(10) NULL,";
            sql += "QuantityPrice2 DECIMAL(15,2) NULL,";
            sql += "QuantityLowerBound3 DECIMAL(10) NULL,";
            sql += "QuantityPrice3 DECIMAL(15,2) NULL,";
            sql += "QuantityLowerBound4 DECIMAL(10) NULL,";
            sql += "QuantityPrice4 DECIMAL(15,2) NULL,";
            sql += "QuantityLowerBound5 DECIMAL(10) NULL,";
            sql += "QuantityPrice5 DECIMAL(15,2) NULL,";
            // With this composite key the same SKU can appear once per seller and marketplace.
            // (S1, M1, 'ABC') and (S1, M2, 'ABC') can both exist, but a second (S1, M1, 'ABC')
            // insert fails with a key violation.
            sql += "CONSTRAINT PK_AmznInventory PRIMARY KEY (SellerId, MarketplaceId, SKU)";

            sql += ")";
            
            // The cast needs GetConnection to return a SqlConnection, or InvalidCastException is
            // thrown. ExecuteNonQuery also needs an open connection, so the returned connection
            // must already be open. The using block disposes it after the statements, even when
            // one of them throws.
            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }
        
        /// <summary>
        /// Creates the listing table keyed by seller, marketplace and listing id. It has the same
        /// price-tier columns as AmznInventory, plus listing detail and shipping columns.
        /// </summary>
        public bool CreateTable_AmznListing(string[] tableNames)
        {
			if (DoesTableExist(TableNamesEnum.AmznListing.ToString(), tableNames)) return true;
			
            string sql;
            sql = "CREATE TABLE " + TableNamesEnum.AmznListing + "(";
            sql += "SellerId NVARCHAR(20) NOT NULL,";
            sql += "MarketplaceId NVARCHAR(50) NOT NULL,";
            sql += "ListingId NVARCHAR(30) NOT NULL,";
            sql += "ItemName NVARCHAR(200) NULL,";
            sql += "ItemDescription NVARCHAR(2000) NULL,";
            sql += "SellerSKU NVARCHAR(50) NULL,";
            sql += "Price DECIMAL(15,2) NULL,";
            sql += "Quantity DECIMAL(10) NULL,";
            sql += "OpenDate DATETIME NULL,";
            sql += "ImageURL NVARCHAR(500) NULL,";
            sql += "ItemIsMarketplace NVARCHAR(10) NULL,";
            sql += "ProductIdType NVARCHAR(10) NULL,";
            sql += "ZShopShippingFee DECIMAL(15,2) NULL,";
            sql += "ItemNote NVARCHAR(500) NULL,";
            sql += "ItemCondition NVARCHAR(500) NULL,";
            sql += "ZShopCategory1 NVARCHAR(500) NULL,";
            sql += "ZShopBrowsePath NVARCHAR(500) NULL,";
            sql += "ZShopStoreFrontFeature NVARCHAR(500) NULL,";
            sql += "ASIN1 NVARCHAR(10) NULL,";
            sql += "ASIN2 NVARCHAR(10) NULL,";
            sql += "ASIN3 NVARCHAR(10) NULL,";
            // A VARCHAR(1) flag holds exactly one character; a longer inserted value is rejected
            // with a truncation error by default rather than stored.
            sql += "WillShipInternationally VARCHAR(1) NULL,";
            sql += "ExpeditedShipping VARCHAR(1) NULL,";
            sql += "ZShopBoldface VARCHAR(1) NULL,";
            sql += "ProductId VARCHAR(15) NULL,";
            sql += "BidForFeaturedPlacement VARCHAR(15) NULL,";
            sql += "AddDelete VARCHAR(15) NULL,";
            sql += "PendingQuantity DECIMAL(10) NULL,";
            sql += "FulfilmentChannel NVARCHAR(25) NULL,";
            sql += "BusinessPrice DECIMAL(15,2) NULL,";
            sql += "QuantityPriceType NVARCHAR(50) NULL,";
            sql += "QuantityLowerBound1 DECIMAL(10) NULL,";
            sql += "QuantityPrice1 DECIMAL(15,2) NULL,";
            sql += "QuantityLowerBound2 DECIMAL(10) NULL,";
            sql += "QuantityPrice2 DECIMAL(15,2) NULL,";
            sql += "QuantityLowerBound3 DECIMAL(10) NULL,";
            sql += "QuantityPrice3 DECIMAL(15,2) NULL,";
            sql += "QuantityLowerBound4 DECIMAL(10) NULL,";
            sql += "QuantityPrice4 DECIMAL(15,2) NULL,";
            sql += "QuantityLowerBound5 DECIMAL(10) NULL,";
            sql += "QuantityPrice5 DECIMAL(15,2) NULL,";
            sql += "MerchantShippingGroup NVARCHAR(255) NULL,";
            // Here SellerSKU is a nullable column outside the key, so the database allows several
            // listings with the same SKU under one seller and marketplace.
            sql += "CONSTRAINT PK_AmznListing PRIMARY KEY (SellerId, MarketplaceId, ListingId)";

            sql += ")";
            
            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }
        
        /// <summary>
        /// Creates the order table. Orders are keyed by AmazonOrderId alone, so one order id cannot
        /// be stored twice, even under different sellers.
        /// </summary>
        public bool CreateTable_AmznOrder(string[] tableNames)
        {
			if (DoesTableExist(TableNamesEnum.AmznOrder.ToString(), tableNames)) return true;
			
            string sql;
            sql = "CREATE TABLE " + TableNamesEnum.AmznOrder + "(";
            sql += "AmazonOrderId NVARCHAR(20) NOT NULL,";
            sql += "SellerOrderId NVARCHAR(100) NULL,";
            sql += "SellerId NVARCHAR(20) NOT NULL,";
            sql += "PurchaseDate DATETIME NULL,";
            sql += "LastUpdateDate DATETIME NULL,";
            sql += "OrderStatus NVARCHAR(25) NULL,";
            sql += "FulfillmentChannel NVARCHAR(3) NULL,";
            sql += "SalesChannel NVARCHAR(100) NULL,";
            sql += "OrderChannel NVARCHAR(100) NULL,";
            sql += "ShipServiceLevel NVARCHAR(100) NULL,";
            sql += "OrderTotal_CurrencyCode NVARCHAR(3) NULL,";
            // Money values appear three ways: a currency code, a text form of up to 15 characters,
            // and a DECIMAL(15,2) amount. These are separate columns, so nothing in the table
            // keeps the text and numeric forms in agreement.
            sql += "OrderTotal_AmountAsString NVARCHAR(15) NULL,";
            sql += "OrderTotal_Amount DECIMAL(15,2) NULL,";
            sql += "NumberOfItemsShipped DECIMAL(10) NULL,";
            sql += "NumberOfItemsUnshipped DECIMAL(10) NULL,";
            sql += "PaymentMethod NVARCHAR(5) NULL,";
            sql += "MarketplaceId NVARCHAR(50) NULL,";
            sql += "BuyerEmail NVARCHAR(255) NULL,";
            sql += "BuyerName NVARCHAR(255) NULL,";
            sql += "ShipmentServiceLevelCategory NVARCHAR(15) NULL,";
            sql += "ShippedByAmazonTFM BIT NULL,";
            sql += "TFMShipmentStatus NVARCHAR(25) NULL,";
            sql += "CbaDisplayableShippingLabel NVARCHAR(25) NULL,";
            sql += "OrderType NVARCHAR(25) NULL,";
            sql += "EarliestShipDate DATETIME NULL,";
            sql += "LatestShipDate DATETIME NULL,";
            sql += "EarliestDeliveryDate DATETIME NULL,";
            sql += "LatestDeliveryDate DATETIME NULL,";
            sql += "IsBusinessOrder BIT NULL,";
            sql += "PurchaseOrderNumber NVARCHAR(25) NULL,";
            sql += "IsPrime BIT NULL,";
            sql += "IsPremiumOrder BIT NULL,";
            sql += "Name NVARCHAR(100) NULL,";
            sql += "AddressLine1 NVARCHAR(100) NULL,";
            sql += "AddressLine2 NVARCHAR(100) NULL,";
            sql += "AddressLine3 NVARCHAR(100) NULL,";
            sql += "City NVARCHAR(100) NULL,";
            sql += "County NVARCHAR(100) NULL,";
            sql += "District NVARCHAR(100) NULL,";
            sql += "StateOrRegion NVARCHAR(100) NULL,";
            sql += "PostalCode NVARCHAR(100) NULL,";
            sql += "CountryCode NVARCHAR(100) NULL,";
            sql += "Phone NVARCHAR(100) NULL,";
            // The string 'false' converts to bit 0, so an insert that omits IsArchived stores 0.
            // Apart from this column, only AmazonOrderId and SellerId are NOT NULL, so those two
            // are the only values an insert must supply.
            sql += "IsArchived BIT NOT NULL DEFAULT 'false',";
            sql += "CONSTRAINT PK_AmznOrder PRIMARY KEY (AmazonOrderId)";

            sql += ")";
            
            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }
        
        /// <summary>
        /// Creates the order-item table with one row per item in an order. The key (AmazonOrderId,
        /// AmznOrderItemId) lets the same item id appear again under a different order.
        /// </summary>
        public bool CreateTable_AmznOrderItem(string[] tableNames)
        {
			if (DoesTableExist(TableNamesEnum.AmznOrderItem.ToString(), tableNames)) return true;
			
            string sql;
            sql = "CREATE TABLE " + TableNamesEnum.AmznOrderItem + "(";
            sql += "AmazonOrderId NVARCHAR(20) NOT NULL,";
            sql += "AmznOrderItemId NVARCHAR(20) NOT NULL,";
            sql += "ASIN NVARCHAR(100) NULL,";
            sql += "SellerSKU NVARCHAR(50) NULL,";
            sql += "BuyerCustomizedInfo_CustomizedURL NVARCHAR(1000) NULL,";
            sql += "Title NVARCHAR(255) NULL,";
            // These quantities are INT, unlike the DECIMAL(10) quantities in the inventory and
            // listing tables, so they cannot exceed 2147483647.
            sql += "QuantityOrdered INT NULL,";
            sql += "QuantityShipped INT NULL,";
            sql += "PointsGranted_PointsNumber INT NULL,";
            sql += "PointsGranted_PointsMonetaryValue_CurrencyCode NVARCHAR(3) NULL,";
            sql += "PointsGranted_PointsMonetaryValue_AmountAsString NVARCHAR(15) NULL,";
            sql += "PointsGranted_PointsMonetaryValue_Amount DECIMAL(15,2) NULL,";
            sql += "ItemPrice_CurrencyCode NVARCHAR(3) NULL,";
            sql += "ItemPrice_AmountAsString NVARCHAR(15) NULL,";
            sql += "ItemPrice_Amount DECIMAL(15,2) NULL,";
            sql += "ShippingPrice_CurrencyCode NVARCHAR(3) NULL,";
            sql += "ShippingPrice_AmountAsString NVARCHAR(15) NULL,";
            sql += "ShippingPrice_Amount DECIMAL(15,2) NULL,";
            sql += "GiftWrapPrice_CurrencyCode NVARCHAR(3) NULL,";
            sql += "GiftWrapPrice_AmountAsString NVARCHAR(15) NULL,";
            sql += "GiftWrapPrice_Amount DECIMAL(15,2) NULL,";
            sql += "ItemTax_CurrencyCode NVARCHAR(3) NULL,";
            sql += "ItemTax_AmountAsString NVARCHAR(15) NULL,";
            sql += "ItemTax_Amount DECIMAL(15,2) NULL,";
            sql += "ShippingTax_CurrencyCode NVARCHAR(3) NULL,";
            sql += "ShippingTax_AmountAsString NVARCHAR(15) NULL,";
            sql += "ShippingTax_Amount DECIMAL(15,2) NULL,";
            sql += "GiftWrapTax_CurrencyCode NVARCHAR(3) NULL,";
            sql += "GiftWrapTax_AmountAsString NVARCHAR(15) NULL,";
            sql += "GiftWrapTax_Amount DECIMAL(15,2) NULL,";
            sql += "ShippingDiscount_CurrencyCode NVARCHAR(3) NULL,";
            sql += "ShippingDiscount_AmountAsString NVARCHAR(15) NULL,";
            sql += "ShippingDiscount_Amount DECIMAL(15,2) NULL,";
            sql += "PromotionDiscount_CurrencyCode NVARCHAR(3) NULL,";
            sql += "PromotionDiscount_AmountAsString NVARCHAR(15) NULL,";
            sql += "PromotionDiscount_Amount DECIMAL(15,2) NULL,";
            // All promotion ids for an item share this one column, so their combined text must fit
            // in 500 characters.
            sql += "PromotionIdsAsCSV NVARCHAR(500) NULL,";
            sql += "CODFee_CurrencyCode NVARCHAR(3) NULL,";
            sql += "CODFee_AmountAsString NVARCHAR(15) NULL,";
            sql += "CODFee_Amount DECIMAL(15,2) NULL,";
            sql += "CODFeeDiscount_CurrencyCode NVARCHAR(3) NULL,";
            sql += "CODFeeDiscount_AmountAsString NVARCHAR(15) NULL,";
            sql += "CODFeeDiscount_Amount DECIMAL(15,2) NULL,";
            sql += "GiftMessageText NVARCHAR(4000) NULL,";
            sql += "GiftWrapLevel NVARCHAR(4000) NULL,";
            sql += "InvoiceData_InvoiceRequirement NVARCHAR(50) NULL,";
            sql += "InvoiceData_BuyerSelectedInvoiceCategory NVARCHAR(50) NULL,";
            sql += "InvoiceData_InvoiceTitle NVARCHAR(500) NULL,";
            sql += "InvoiceData_InvoiceInformation NVARCHAR(50) NULL,";
            sql += "ConditionNote NVARCHAR(4000) NULL,";
            sql += "ConditionId NVARCHAR(15) NULL,";
            sql += "ConditionSubtypeId NVARCHAR(25) NULL,";
            sql += "ScheduledDeliveryStartDate DATETIME NULL,";
            sql += "ScheduledDeliveryEndDate DATETIME NULL,";
            sql += "PriceDesignation NVARCHAR(50) NULL,";
            sql += "ConsignorID BIGINT NULL,";
            sql += "ConsignorPolicyID BIGINT NULL,";
            // The two consignor money columns are NOT NULL with default 0, so an insert that omits
            // them stores 0.00 rather than NULL. IsConsignorPaid has no default and stays NULL
            // when omitted.
            sql += "ConsignorCommission DECIMAL(15,2) NOT NULL DEFAULT 0,";
            sql += "AmountPayableToConsignor DECIMAL(15,2) NOT NULL DEFAULT 0,";
            sql += "IsConsignorPaid BIT NULL,";
            sql += "CONSTRAINT PK_AmznOrderItem PRIMARY KEY (AmazonOrderId, AmznOrderItemId)";

            sql += ")";
            
            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }
        
        /// <summary>
        /// Creates the product table with a database-generated ProductID, then adds a title index
        /// and a unique SKU index on the same connection. If the table already exists, the index
        /// statements are skipped along with the CREATE TABLE.
        /// </summary>
        public bool CreateTable_AmznProducts(string[] tableNames)
        {
			if (DoesTableExist(TableNamesEnum.AmznProducts.ToString(), tableNames)) return true;
			
            string sql;
            sql = "CREATE TABLE " + TableNamesEnum.AmznProducts + "(";
            // IDENTITY with no arguments starts at 1 and steps by 1, so the first rows get
            // ProductID 1, 2 and 3. Inserts must not supply this column unless IDENTITY_INSERT is
            // switched on.
            sql += "ProductID BIGINT NOT NULL IDENTITY,";
            sql += "SKU NVARCHAR(50) NOT NULL,";
            sql += "Title NVARCHAR(255) NOT NULL,";
            sql += "Description NVARCHAR(2000) NULL,";
            sql += "Bullet1 NVARCHAR(100) NULL,";
            sql += "Bullet2 NVARCHAR(100) NULL,";
            sql += "Bullet3 NVARCHAR(100) NULL,";
            sql += "Bullet4 NVARCHAR(100) NULL,";
            sql += "Bullet5 NVARCHAR(100) NULL,";
            sql += "Platinum1 NVARCHAR(100) NULL,";
            sql += "Platinum2 NVARCHAR(100) NULL,";
            sql += "Platinum3 NVARCHAR(100) NULL,";
            sql += "Platinum4 NVARCHAR(100) NULL,";
            sql += "Platinum5 NVARCHAR(100) NULL,";
            sql += "Keyword1 NVARCHAR(100) NULL,";
            sql += "Keyword2 NVARCHAR(100) NULL,";
            sql += "Keyword3 NVARCHAR(100) NULL,";
            sql += "Keyword4 NVARCHAR(100) NULL,";
            sql += "Keyword5 NVARCHAR(100) NULL,";
            sql += "GenericKeywords NVARCHAR(1000) NULL,";
            sql += "MeasurementSystem NVARCHAR(10) NULL,";
            sql += "PackageLength DECIMAL(15,2) NULL,";
            sql += "PackageWidth DECIMAL(15,2) NULL,";
            sql += "PackageHeight DECIMAL(15,2) NULL,";
            sql += "WeightMajor DECIMAL(15,2) NULL,";
            sql += "WeightMinor DECIMAL(15,2) NULL,";
            sql += "ASIN NVARCHAR(25) NULL,";
            sql += "UPC NVARCHAR(30) NULL,";
            sql += "ISBN NVARCHAR(10) NULL,";
            sql += "ISBN_13 NVARCHAR(13) NULL,";
            sql += "EAN NVARCHAR(50) NULL,";
            sql += "Brand NVARCHAR(50) NULL,";
            sql += "MPN NVARCHAR(50) NULL,";
            sql += "Mfg NVARCHAR(100) NULL,";
            sql += "StorageLocationBin NVARCHAR(25) NULL,";
            // The two path counters default to 0. CreatedAt, LastUpdatedAt and IsImported have no
            // default, so every insert must give those three values explicitly, along with SKU and
            // Title.
            sql += "NumOfLocalPaths INT NOT NULL DEFAULT 0,";
            sql += "NumOfUploadedPaths INT NOT NULL DEFAULT 0,";
            // NVARCHAR(MAX) columns are not capped like the other text columns; each value can
            // grow up to SQL Server's 2 GB large-value limit.
            sql += "LocalPaths NVARCHAR(MAX) NULL,";
            sql += "UploadedPaths NVARCHAR(MAX) NULL,";
            sql += "CFNamesAndValues NVARCHAR(MAX) NULL,";
            sql += "CreatedAt DATETIME NOT NULL,";
            sql += "LastUpdatedAt DATETIME NOT NULL,";
            sql += "IsImported BIT NOT NULL,";
            sql += "CONSTRAINT PK_AmznProducts PRIMARY KEY (ProductID)";

            sql += ")";
            
            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();

				// This statement names the table as the literal [AmznProducts] rather than through
				// the enum, so the bracketed name has to match the CREATE TABLE name above for the
				// index to be built on the new table.
				sql = "CREATE INDEX IDX_AmznProducts_Title ON [AmznProducts] (Title)";
				cmd = new SqlCommand(sql, conn);
				cmd.ExecuteNonQuery();
				
				// The unique index makes a second row with an existing SKU fail on insert or
				// update. Because SKU is NOT NULL, every row takes part in the check.
				sql = "CREATE UNIQUE INDEX IDX_AmznProducts_SKU ON [AmznProducts] (SKU)";
				cmd = new SqlCommand(sql, conn);
				cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates the report-request table keyed by marketplace, seller and request id, so the
        /// same request id can appear again under a different seller and marketplace pair.
        /// </summary>
        public bool CreateTable_AmznReportRequests(string[] tableNames)
        {
			if (DoesTableExist(TableNamesEnum.AmznReportRequests.ToString(), tableNames)) return true;
			
            string sql;
            sql = "CREATE TABLE " + TableNamesEnum.AmznReportRequests + "(";
            sql += "MarketplaceId NVARCHAR(30) NOT NULL,";
            sql += "SellerId NVARCHAR(30) NOT NULL,";
            sql += "ReportRequestId NVARCHAR(100) NOT NULL,";
            sql += "ReportType NVARCHAR(100) NOT NULL,";
            sql += "StartDate DATETIME NULL,";
            sql += "EndDate DATETIME NULL,";
            // Scheduled defaults to bit 0 through the 'false' string. The remaining date and
            // status columns are nullable and stay NULL when omitted.
            sql += "Scheduled BIT NOT NULL DEFAULT 'false',";
            sql += "SubmittedDate DATETIME NULL,";
            sql += "ReportProcessingStatus NVARCHAR(50) NULL,";
            sql += "GeneratedReportId NVARCHAR(100) NULL,";
            sql += "StartedProcessingDate DATETIME NULL,";
            sql += "CompletedDate DATETIME NULL,";
            sql += "CONSTRAINT PK_AmznReportRequests PRIMARY KEY (MarketplaceId, SellerId, ReportRequestId)";

            sql += ")";
            
            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates the report schedule table, with one row per marketplace, seller and report type.
        /// All five columns are NOT NULL, so every insert must supply each of them.
        /// </summary>
        public bool CreateTable_AmznReportsSchedule(string[] tableNames)
        {
			if (DoesTableExist(TableNamesEnum.AmznReportsSchedule.ToString(), tableNames)) return true;
			
            string sql;
            sql = "CREATE TABLE " + TableNamesEnum.AmznReportsSchedule + "(";
            sql += "MarketplaceId NVARCHAR(50) NOT NULL,";
            sql += "SellerId NVARCHAR(20) NOT NULL,";
            sql += "ReportType NVARCHAR(100) NOT NULL,";
            sql += "Schedule NVARCHAR(25) NOT NULL,";
            sql += "ScheduledDate DATETIME NOT NULL,";
            sql += "CONSTRAINT PK_AmznAmznReportsSchedule PRIMARY KEY (MarketplaceId, SellerId, ReportType)";

            sql += ")";
            
            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }
        
        /// <summary>
        /// Creates the seller account table keyed by SellerId, then adds a unique index on
        /// AccountName, so two rows cannot share an AccountName either.
        /// </summary>
        public bool CreateTable_AmznSellerAccounts(string[] tableNames)
        {
			if (DoesTableExist(TableNamesEnum.AmznSellerAccounts.ToString(), tableNames)) return true;
			
            string sql;
            sql = "CREATE TABLE " + TableNamesEnum.AmznSellerAccounts + "(";
            sql += "SellerId NVARCHAR(20) NOT NULL,";
            sql += "AccessKey NVARCHAR(255) NOT NULL,";
            sql += "SecretKey NVARCHAR(255) NOT NULL,";
            sql += "MWSEnabledOn NVARCHAR(2) NOT NULL,";
            // All eleven IsAuthorizedToSellOn flags are NOT NULL with no default, so an insert
            // must give a value for each of them.
            sql += "IsAuthorizedToSellOnCA BIT NOT NULL,";
            sql += "IsAuthorizedToSellOnUS BIT NOT NULL,";
            sql += "IsAuthorizedToSellOnMX BIT NOT NULL,";
            sql += "IsAuthorizedToSellOnDE BIT NOT NULL,";
            sql += "IsAuthorizedToSellOnES BIT NOT NULL,";
            sql += "IsAuthorizedToSellOnFR BIT NOT NULL,";
            sql += "IsAuthorizedToSellOnIN BIT NOT NULL,";
            sql += "IsAuthorizedToSellOnIT BIT NOT NULL,";
            sql += "IsAuthorizedToSellOnUK BIT NOT NULL,";
            sql += "IsAuthorizedToSellOnJP BIT NOT NULL,";
            sql += "IsAuthorizedToSellOnCN BIT NOT NULL,";
            sql += "AccountName NVARCHAR(100) NOT NULL,";
            sql += "CONSTRAINT PK_AmznSellerAccounts PRIMARY KEY (SellerId)";

            sql += ")";
            
            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();
                
				// This statement builds the bracketed table name from the enum value, giving
				// 'CREATE UNIQUE INDEX UIDX_ASA_AN ON [AmznSellerAccounts] (AccountName)'.
				sql = "CREATE UNIQUE INDEX UIDX_ASA_AN ON [" + TableNamesEnum.AmznSellerAccounts + "] (AccountName)";
				cmd = new SqlCommand(sql, conn);
				cmd.ExecuteNonQuery();
            }

            return true;
        }
        
        /// <summary>
        /// Creates the seller-marketplace table keyed by (SellerId, MarketplaceId), so each pair
        /// can be stored once. All descriptive columns are nullable.
        /// </summary>
        public bool CreateTable_AmznSellerMarketplaces(string[] tableNames)
        {
			if (DoesTableExist(TableNamesEnum.AmznSellerMarketplaces.ToString(), tableNames)) return true;
			
            string sql;
            sql = "CREATE TABLE " + TableNamesEnum.AmznSellerMarketplaces + "(";
            sql += "SellerId NVARCHAR(20) NOT NULL,";
            sql += "MarketplaceId NVARCHAR(50) NOT NULL,";
            sql += "Name NVARCHAR(255) NULL,";
            sql += "DefaultCountryCode NVARCHAR(255) NULL,";
            sql += "DefaultCurrencyCode NVARCHAR(255) NULL,";
            sql += "DefaultLanguageCode NVARCHAR(255) NULL,";
            sql += "DomainName NVARCHAR(255) NULL,";
            sql += "CONSTRAINT PK_AmznSellerMarketplaces PRIMARY KEY (SellerId, MarketplaceId)";
            sql += ")";
            
            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        #endregion Amazon Tables
        
        #region Shopify Tables
        
        /// <summary>
        /// Creates each Shopify table in turn, optionally dropping it first. Each create result is
        /// passed to Ensure.IsTrue with a message that names the table.
        /// </summary>
        public void CreateAllShopifyTables(bool dropTableBeforeCreating = false)
        {
            /* Order in which the shopify tables are defined and created matters since there are 
               dependencies between them, don't alter it. 
            */
            string[] tblNames = GetListOfTableNames();
            // Enum.GetNames returns member names ordered by their underlying values, so creation
            // follows the enum's value order; with default numbering, that is declaration order.
            // Without dropping, the name list read above is reused for every table.
            string[] allTableNamesEnums = Enum.GetNames(typeof(ShopifyTableNamesEnum));
            foreach (string tblNameEnumAsString in allTableNamesEnums)
            {
                // Enum.Parse cannot fail here, because each string came from Enum.GetNames on the
                // same enum type.
                ShopifyTableNamesEnum tblEnum = (ShopifyTableNamesEnum)
                    Enum.Parse(typeof(ShopifyTableNamesEnum), tblNameEnumAsString);

                if (dropTableBeforeCreating)
                {
                    DropTable(tblEnum.ToString());
                    // The list is re-read after each drop so that the array handed to
                    // CreateShopifyTable no longer contains the dropped name. A list read before
                    // the drop would still contain it, and the create method's early return would
                    // then skip recreating the table.
                    tblNames = GetListOfTableNames();
                }

                bool createSuccessful = CreateShopifyTable(tblEnum, tblNames);
                Ensure.IsTrue(createSuccessful, "Table: " + tblNameEnumAsString + " could not be created", true, null);
            }

        }
        
        /// <summary>
        /// Creates the Shopify product table with a generated SysId key, and indexes the separate
        /// nullable Id column for lookups.
        /// </summary>
        private bool CreateTable_ShopifyProduct(string[] tableNames)
        {
			if (DoesTableExist(ShopifyTableNamesEnum.ShopifyProduct.ToString(), tableNames)) return true;
			
            string sql;
            sql = "CREATE TABLE " + ShopifyTableNamesEnum.ShopifyProduct + "(";
            // SysId is the IDENTITY key, starting at 1 and stepping by 1. Id is nullable and
            // outside the key, so a row can be stored with Id NULL and still receive a SysId.
            sql += "SysId BIGINT NOT NULL IDENTITY,";
            sql += "Id BIGINT NULL,";
            sql += "Title NVARCHAR(255) NOT NULL,";
            sql += "BodyHtml NVARCHAR(4000) NULL,";
            sql += "CreatedAt DATETIME NULL,";
            // GiftCard and Published default to bit 0 through the 'false' string. CreationSource,
            // DateCreated and DateLastUpdated have no default and must be supplied along with
            // Title.
            sql += "GiftCard BIT NOT NULL DEFAULT 'false',";
            sql += "Handle NVARCHAR(100) NULL,";
            sql += "MetafieldsGlobalTitleTag NVARCHAR(100) NULL,";
            sql += "MetafieldsGlobalDescriptionTag NVARCHAR(500) NULL,";
            sql += "ProductType NVARCHAR(100) NULL,";
            sql += "Published BIT NOT NULL DEFAULT 'false',";
            sql += "PublishedAt DATETIME NULL,";
            sql += "PublishedScope NVARCHAR(25) NULL,";
            sql += "Tags NVARCHAR(500) NULL,";
            sql += "TemplateSuffix NVARCHAR(50) NULL,";
            sql += "UpdatedAt DATETIME NULL,";
            sql += "Vendor NVARCHAR(100) NULL,";
            sql += "CreationSource NVARCHAR(50) NOT NULL,";
            sql += "DateCreated DATETIME NOT NULL,";
            sql += "DateLastUpdated DATETIME NOT NULL,";
            sql += "CONSTRAINT PK_ShopifyProduct PRIMARY KEY (SysId)";
            sql += ")";
            
            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();
                
				// The index is created without UNIQUE, so several rows may share an Id value and
				// any number may have Id NULL.
				sql = "CREATE INDEX UIDX_ShopifyProduct_Id ON " + ShopifyTableNamesEnum.ShopifyProduct + " (Id)";
				cmd = new SqlCommand(sql, conn);
				cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates the product option table, with one row per option position under each SP_SysId
        /// value.
        /// </summary>
        private bool CreateTable_Shopify_ProductOption(string[] tableNames)
        {
			if (DoesTableExist(ShopifyTableNamesEnum.ShopifyProductOption.ToString(), tableNames)) return true;
			
            string sql;
            sql = "CREATE TABLE " + ShopifyTableNamesEnum.ShopifyProductOption + "(";
            sql += "SP_SysId BIGINT NOT NULL,"; 
            sql += "Position INT NOT NULL,";
            sql += "Id BIGINT NULL,";
            sql += "ProductId BIGINT NULL,";
            sql += "Name NVARCHAR(255) NOT NULL,";
            // Values is bracketed because VALUES is a reserved word in T-SQL; queries that name
            // this column need the brackets too.
            sql += "[Values] NVARCHAR(4000) NOT NULL,";
            sql += "DateCreated DATETIME NOT NULL,";
            sql += "DateLastUpdated DATETIME NOT NULL,";
            // The key allows one option per position per SP_SysId: (7, 1) and (7, 2) can coexist,
            // but a second (7, 1) fails.
            sql += "CONSTRAINT PK_ShopifyProductOption PRIMARY KEY (SP_SysId, Position)";
            sql += ")";
            
            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();
                
				// This unique index also lets an option Name appear only once per SP_SysId. So (7,
				// 1, 'Size') and (7, 2, 'Size') cannot both be stored, even though their positions
				// differ.
				sql = "CREATE UNIQUE INDEX UIDX_ShopifyProductOption_SP_SysId_Name ON " + ShopifyTableNamesEnum.ShopifyProductOption + " (SP_SysId, Name)";
				cmd = new SqlCommand(sql, conn);
				cmd.ExecuteNonQuery();

                // The non-unique indexes on Id and ProductId serve lookups by those values; both
                // columns may repeat or be NULL.
                sql = "CREATE INDEX UIDX_ShopifyProductOption_Id ON " + ShopifyTableNamesEnum.ShopifyProductOption + " (Id)";
                cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();

                sql = "CREATE INDEX IDX_ShopifyProductOption_ProductId ON " + ShopifyTableNamesEnum.ShopifyProductOption + " (ProductId)";
                cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        #endregion Shopify Tables
        #endregion
    }
}
