/*
 * Builds the SQL Server schema for listings, listing templates, variations, pictures, messages,
 * orders, timing data, products and purchases, with one method per table. Each method first asks
 * DoesTableExist about its own name and the caller's tableNames, and returns true without touching
 * the database when that call returns true, so the methods can be run again against an existing
 * schema. Otherwise it joins a CREATE TABLE statement and runs it on a SqlConnection from
 * GetConnection(true). For some tables it then runs CREATE INDEX statements on the same
 * connection. No foreign keys are declared, so the tables can be created in any order.
 */
using System.Data.SqlClient;

namespace Main.DatabaseManager
{
    public partial class SQLServerDatabaseManagerType : BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Creates the table that links a listing template to a RuleID and records the last listing
        /// created, the last run and the last error. The primary key is ListingTemplateID alone, so
        /// a template has at most one row here. Inserting a second row for template 5 with a
        /// different RuleID fails on PK_ListingTemplatesWithAutoListRule instead of adding a second
        /// rule.
        /// </summary>
        public bool CreateTable_ListingTemplatesWithAutoListRule(string[] tableNames)
        {
            string query = null;
            // When DoesTableExist returns true for this name and the caller's tableNames, the
            // method returns true at once and runs no SQL. The index creation further down is
            // skipped as well, so the index is only built on the run that creates the table.
            if (DoesTableExist(TableNamesEnum.ListingTemplatesWithAutoListRule.ToString(), tableNames) == true)
                return true;

            // The enum member's ToString gives the member name. The bracketed name in the CREATE
            // INDEX below is a literal, so it has to equal that name for the index to land on this
            // table.
            query = "CREATE TABLE " + TableNamesEnum.ListingTemplatesWithAutoListRule.ToString() + "(";
            query = query + "ListingTemplateID BIGINT NOT NULL,";
            query = query + "RuleID BIGINT NOT NULL,";
            // These three columns and LastSubmissionError are nullable with no default, so an
            // insert that omits them stores NULL. DateCreated also has no default but is NOT NULL,
            // so every insert must supply it.
            query = query + "LastSuccessfulListingIDCreated BIGINT NULL,";
            query = query + "LastSuccessfulListingIDCreatedOn DATETIME NULL,";
            query = query + "LastDateOfExecution DATETIME NULL,";
			query = query + "LastSubmissionError NVARCHAR(MAX) NULL,";
            query = query + "DateCreated DATETIME NOT NULL,";
            query = query + "CONSTRAINT PK_ListingTemplatesWithAutoListRule PRIMARY KEY (ListingTemplateID)";
            query = query + ")";

            // The using block disposes the connection when it ends, including when ExecuteNonQuery
            // throws. The exception then reaches the caller instead of a false return, so true
            // here only means nothing threw.
            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
				SqlCommand cmd = new SqlCommand(query, conn);
				// The table statement must run before the index statement, because CREATE INDEX
				// needs the table. If the index statement throws, the table stays, and later calls
				// skip this method, so the index is not added afterwards.
				cmd.ExecuteNonQuery();

                // This index on RuleID is not unique, so many templates may share one rule while
                // lookups by rule avoid a full scan.
                query = "CREATE INDEX IDX_ListingTemplatesWithAutoListRule_RuleID ON [ListingTemplatesWithAutoListRule] (RuleID)";
                cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates a table with one row per listing and account, holding the post date and PostID.
        /// The composite key (ListingID, AccountName) lets listing 42 appear once for each of two
        /// accounts but rejects a second row for the same listing and account.
        /// </summary>
        public bool CreateTable_ListingsPosted(string[] tableNames)
        {
            string query = null;
            if (DoesTableExist(TableNamesEnum.ListingsPosted.ToString(), tableNames) == true)
                return true;

            query = "CREATE TABLE " + TableNamesEnum.ListingsPosted.ToString() + "(";
            query = query + "ListingID BIGINT NOT NULL,";
            query = query + "AccountName NVARCHAR(50) NOT NULL,";
            query = query + "DatePosted DATETIME NOT NULL,";
            // No index is created on PostID or DatePosted, so filters on those columns cannot use
            // the key's index.
            query = query + "PostID NVARCHAR(250) NOT NULL,";
            query = query + "CONSTRAINT PK_ListingsPosted PRIMARY KEY (ListingID, AccountName)";
            query = query + ")";

            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Same shape as the ListingsPosted table, with DateTweeted and TweetID in place of
        /// DatePosted and PostID. It is keyed on (ListingID, AccountName), so each listing is
        /// stored at most once per account.
        /// </summary>
        public bool CreateTable_ListingsTweeted(string[] tableNames)
        {
            string query = null;
            if (DoesTableExist(TableNamesEnum.ListingsTweeted.ToString(), tableNames) == true)
                return true;

            query = "CREATE TABLE " + TableNamesEnum.ListingsTweeted.ToString() + "(";
            query = query + "ListingID BIGINT NOT NULL,";
            query = query + "AccountName NVARCHAR(50) NOT NULL,";
            query = query + "DateTweeted DATETIME NOT NULL,";
            query = query + "TweetID NVARCHAR(250) NOT NULL,";
            query = query + "CONSTRAINT PK_ListingsTweeted PRIMARY KEY (ListingID, AccountName)";
            query = query + ")";

            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates a join table from a listing's variation value to picture IDs. The three-column
        /// key lets one value map to several pictures and one picture serve several values. The
        /// exact same triple, such as listing 3, value 'Red' and picture 9, can only be stored
        /// once.
        /// </summary>
        public bool CreateTable_ListingVariationPictures(string[] tableNames)
        {
            string query = null;
            if (DoesTableExist(TableNamesEnum.ListingVariationPictures.ToString(), tableNames) == true)
                return true;

            query = "CREATE TABLE " + TableNamesEnum.ListingVariationPictures.ToString() + "(";
            query = query + "ListingID BIGINT NOT NULL,";
            // The variation value is stored as text of up to 255 characters and is part of the
            // key. No separate index exists on PictureID, so lookups by picture alone cannot seek
            // on the key, whose leading column is ListingID.
            query = query + "VariationSpecificValue NVARCHAR(255) NOT NULL,";
            query = query + "PictureID BIGINT NOT NULL,";
            query = query + "CONSTRAINT PK_ListingVariationPictures PRIMARY KEY (ListingID, VariationSpecificValue, PictureID)";
            query = query + ")";

            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Mirrors the listing variation pictures table but is keyed on ListingTemplateID. Template
        /// mappings and listing mappings therefore live in separate tables with the same key rules.
        /// </summary>
        public bool CreateTable_ListingTemplateVariationPictures(string[] tableNames)
        {
            string query = null;
            if (DoesTableExist(TableNamesEnum.ListingTemplateVariationPictures.ToString(), tableNames) == true)
                return true;

            query = "CREATE TABLE " + TableNamesEnum.ListingTemplateVariationPictures.ToString() + "(";
            query = query + "ListingTemplateID BIGINT NOT NULL,";
            query = query + "VariationSpecificValue NVARCHAR(255) NOT NULL,";
            query = query + "PictureID BIGINT NOT NULL,";
            query = query + "CONSTRAINT PK_ListingTemplateVariationPictures PRIMARY KEY (ListingTemplateID, VariationSpecificValue, PictureID)";
            query = query + ")";

            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates the per-listing variation table. SQL Server generates VariationID as an IDENTITY
        /// value, so inserts leave it out. ListingID is not unique, so one listing can own many
        /// variation rows.
        /// </summary>
        public bool CreateTable_ListingVariations(string[] tableNames)
        {
            string query = null;
            if (DoesTableExist(TableNamesEnum.ListingVariations.ToString(), tableNames) == true)
                return true;

            query = "CREATE TABLE " + TableNamesEnum.ListingVariations.ToString() + "(";
            query = query + "VariationID BIGINT NOT NULL IDENTITY,";
            query = query + "ListingID BIGINT NOT NULL,";
            query = query + "SKU NVARCHAR(255) NULL,";
            // DECIMAL(15,2) keeps two digits after the point and up to 13 before it. For example,
            // 12.345 is stored rounded to 12.35, and the largest value is 9999999999999.99.
            query = query + "StartPrice DECIMAL(15,2) NULL,";
            query = query + "Quantity INT NULL,";
            query = query + "VariationSpecifics NVARCHAR(MAX) NULL,";
            // QuantitySold is nullable yet defaults to 0. An insert that omits it stores 0, while
            // an insert that passes NULL explicitly stores NULL.
            query = query + "QuantitySold INT NULL DEFAULT 0,";
            query = query + "UnitCost DECIMAL(15,2) NULL,";
            query = query + "UnitsAvailable INT NULL,";
            query = query + "UPC NVARCHAR(15) NULL,";
            query = query + "ISBN NVARCHAR(15) NULL,";
            query = query + "EAN NVARCHAR(50) NULL,";
            query = query + "CONSTRAINT PK_ListingVariations PRIMARY KEY (VariationID)";
            query = query + ")";

            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();

                // Two non-unique indexes follow the table: one on ListingID for fetching a
                // listing's variations, and one on SKU. SKU is nullable and not unique, so several
                // variations may share a SKU or have none.
                query = "CREATE INDEX IDX_ListingVariations_ListingID ON [ListingVariations] (ListingID)";
                cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();

                query = "CREATE INDEX IDX_ListingVariations_SKU ON [ListingVariations] (SKU)";
                cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Template counterpart of the listing variations table, with the same types and indexes
        /// but no QuantitySold column. A row copied from a listing variation therefore has no place
        /// for its sold count here.
        /// </summary>
        public bool CreateTable_ListingTemplateVariations(string[] tableNames)
        {
            string query = null;
            if (DoesTableExist(TableNamesEnum.ListingTemplateVariations.ToString(), tableNames) == true)
                return true;

            query = "CREATE TABLE " + TableNamesEnum.ListingTemplateVariations.ToString() + "(";
            query = query + "VariationID BIGINT NOT NULL IDENTITY,";
            query = query + "ListingTemplateID BIGINT NOT NULL,";
            query = query + "SKU NVARCHAR(255) NULL,";
            query = query + "StartPrice DECIMAL(15,2) NULL,";
            query = query + "Quantity INT NULL,";
            query = query + "VariationSpecifics NVARCHAR(MAX) NULL,";
            query = query + "UnitCost DECIMAL(15,2) NULL,";
            query = query + "UnitsAvailable INT NULL,";
            query = query + "UPC NVARCHAR(15) NULL,";
            query = query + "ISBN NVARCHAR(15) NULL,";
            query = query + "EAN NVARCHAR(50) NULL,";
            query = query + "CONSTRAINT PK_ListingTemplateVariations PRIMARY KEY (VariationID)";
            query = query + ")";

            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();

                // CREATE INDEX fails if an index with the same name already exists on the table.
                // That cannot happen on this path, because the table was created just above.
                query = "CREATE INDEX IDX_ListingTemplateVariations_ListingTemplateID ON [ListingTemplateVariations] (ListingTemplateID)";
                cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();

                query = "CREATE INDEX IDX_ListingTemplateVariations_SKU ON [ListingTemplateVariations] (SKU)";
                cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates the message table with a generated MessageID. MessageType and MessageText are
        /// required and short, at 15 and 255 characters, while TechMessage and InputData are
        /// NVARCHAR(MAX). Under SQL Server's default settings, text longer than 255 characters in
        /// MessageText makes the insert fail rather than being cut.
        /// </summary>
        public bool CreateTable_Messages(string[] tableNames)
        {
            string query = null;
            if (DoesTableExist(TableNamesEnum.Messages.ToString(), tableNames) == true)
                return true;

            query = "CREATE TABLE " + TableNamesEnum.Messages.ToString() + "(";
            query = query + "MessageID BIGINT NOT NULL IDENTITY,";
            query = query + "MessageType NVARCHAR(15) NOT NULL,";
            query = query + "MessageText NVARCHAR(255) NOT NULL,";
            query = query + "MessageSource NVARCHAR(25) NULL,";
            query = query + "TechMessage NVARCHAR(MAX) NULL,";
            query = query + "InputData NVARCHAR(MAX) NULL,";
            // CreationDate has no default, so the inserting code must give it. No index exists on
            // it or on MessageType, so filters by date or type scan the table.
            query = query + "CreationDate DATETIME NOT NULL,";
            query = query + "CONSTRAINT PK_Messages PRIMARY KEY (MessageID)";
            query = query + ")";

            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates the order table, keyed on OrderID as text of up to 50 characters rather than a
        /// generated number. The caller supplies the key, and a second insert with the same OrderID
        /// fails on PK_Orders.
        /// </summary>
        public bool CreateTable_Orders(string[] tableNames)
        {
            string query = null;
            if (DoesTableExist(TableNamesEnum.Orders.ToString(), tableNames) == true)
                return true;

            query = "CREATE TABLE " + TableNamesEnum.Orders.ToString() + "(";
            query = query + "OrderID NVARCHAR(50) NOT NULL,";
            query = query + "SellerUserID NVARCHAR(50) NOT NULL,";
            query = query + "SiteID NVARCHAR(15) NOT NULL,";
            // Money columns are NOT NULL DEFAULT 0. An insert that omits ActualHandlingCost stores
            // 0.00, while one that passes NULL is rejected. ML_TotalShippingCost,
            // ShippingServiceCost, Subtotal, Total and the payment and refund totals follow the
            // same rule.
            query = query + "ActualHandlingCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "ActualShippingCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "AdjustmentAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "AmountPaid DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "AmountSaved DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "BuyerCheckoutMessage NVARCHAR(MAX) NULL,";
            query = query + "BuyerUserID NVARCHAR(50) NULL,";
            // Columns named Prefix_Name are grouped only by their names. SQL Server keeps no
            // constraint linking, for example, CheckoutStatus_Status to
            // CheckoutStatus_LastModifiedTime.
            query = query + "CheckoutStatus_eBayPaymentStatus NVARCHAR(50) NULL,";
            query = query + "CheckoutStatus_IntegratedMerchantCreditCardEnabled BIT NULL,";
            query = query + "CheckoutStatus_LastModifiedTime DATETIME NULL,";
            query = query + "CheckoutStatus_PaymentMethod NVARCHAR(50) NULL,";
            query = query + "CheckoutStatus_Status NVARCHAR(25) NULL,";
            query = query + "CreatedTime DATETIME NULL,";
            query = query + "CreatingUserRole NVARCHAR(25) NULL,";
            query = query + "IntegratedMerchantCreditCardEnabled BIT NULL,";
            query = query + "IsMultiLegShipping BIT NULL,";
            query = query + "ML_ShippingService NVARCHAR(50) NULL,";
            query = query + "ML_TotalShippingCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "ML_ShippingTimeMax INT NULL,";
            query = query + "ML_ShippingTimeMin INT NULL,";
            query = query + "ML_ShipToAddressID NVARCHAR(50) NULL,";
            query = query + "OrderStatus NVARCHAR(25) NULL,";
            query = query + "PaidTime DATETIME NULL,";
            query = query + "PaymentHoldDetails_ExpectedReleaseDate DATETIME NULL,";
            query = query + "PaymentHoldDetails_NumOfReqSellerActions INT NULL,";
            // PaymentHoldDetails_RequiredSellerActions and PaymentMethods are single NVARCHAR(MAX)
            // columns, so any list of values kept here has to be packed into one string by the
            // writing code.
            query = query + "PaymentHoldDetails_RequiredSellerActions NVARCHAR(MAX) NULL,";
            query = query + "PaymentHoldStatus NVARCHAR(50) NULL,";
            query = query + "PaymentMethods NVARCHAR(MAX) NULL,";
            query = query + "RefundAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "RefundStatus NVARCHAR(50) NULL,";
            query = query + "ShippedTime DATETIME NULL,";
            // ShippingAddressID and BillingAddressID are nullable BIGINT with no foreign key, so
            // the database does not check that the address rows they name exist.
            query = query + "ShippingAddressID BIGINT NULL,";
            query = query + "BillingAddressID BIGINT NULL,";
            query = query + "ShippingServiceSelected NVARCHAR(255) NULL,";
            query = query + "ShippingServiceCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "Subtotal DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "Total DECIMAL(15,2) NOT NULL DEFAULT 0,";
            // SalesTaxPercent is DECIMAL(5,2), holding up to 999.99. For example, 8.25 is stored
            // exactly, while 8.125 is rounded to 8.13.
            query = query + "SalesTaxPercent DECIMAL(5,2) NOT NULL DEFAULT 0,";
            query = query + "SalesTaxState NVARCHAR(25) NULL,";
            // SQL Server converts the string 'false' to the bit 0, so this default stores 0. The
            // Is* flags below use the same form.
            query = query + "ShippingIncludedInTax BIT NOT NULL DEFAULT 'false',";
            query = query + "SalesTaxAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "PaymentTotals_Amount DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "PaymentTotals_FeeOrCreditAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "RefundTotals_Amount DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "RefundTotals_FeeOrCreditAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "Currency NVARCHAR(25) NULL,";
            // The five Is* flags are NOT NULL with default 0, so each reads as false on an
            // inserted order until it is set.
            query = query + "IsPureBTImported BIT NOT NULL DEFAULT 'false',";
            query = query + "IsPaid BIT NOT NULL DEFAULT 'false',";
            query = query + "IsShipped BIT NOT NULL DEFAULT 'false',";
            query = query + "IsArchived BIT NOT NULL DEFAULT 'false',";
            query = query + "IsReimbursed BIT NOT NULL DEFAULT 'false',";
            query = query + "ListingSiteID NVARCHAR(15) NULL,";
            query = query + "ExternalTransactionIDs NVARCHAR(255) NULL,";
            query = query + "DateLastRefreshed DATETIME NULL,";
            query = query + "CancelStatus NVARCHAR(50) NULL,";
            query = query + "CONSTRAINT PK_Orders PRIMARY KEY (OrderID)";
            query = query + ")";

            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                // Orders gets no secondary index, so queries by BuyerUserID, OrderStatus or any
                // date column scan the table.
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates a table of timing rows keyed by a generated PerformanceDataID. ReferenceID,
        /// EntityType and EntityName are required, but nothing makes their combination unique, so
        /// repeated samples for the same entity become separate rows.
        /// </summary>
        public bool CreateTable_PerformanceData(string[] tableNames)
        {
            string query = null;
            if (DoesTableExist(TableNamesEnum.PerformanceData.ToString(), tableNames) == true)
                return true;

            query = "CREATE TABLE " + TableNamesEnum.PerformanceData.ToString() + "(";
            query = query + "PerformanceDataID BIGINT NOT NULL IDENTITY,";
            query = query + "ReferenceID NVARCHAR(64) NOT NULL,";
            query = query + "EntityType NVARCHAR(25) NOT NULL,";
            query = query + "EntityName NVARCHAR(50) NOT NULL,";
            query = query + "TotalNumInvocations INT NOT NULL,";
            // DECIMAL(19) has scale 0, so the total is a whole number of milliseconds with up to
            // 19 digits; for example, 12.7 would be stored as 13.
            query = query + "TotalExecutionTimeInMS DECIMAL(19) NOT NULL,";
            query = query + "StartTime DATETIME NOT NULL,";
            query = query + "Input NVARCHAR(MAX) NULL,";
            query = query + "CONSTRAINT PK_PerformanceData PRIMARY KEY (PerformanceDataID)";
            query = query + ")";

            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates the picture table. Every column except the generated PictureID and
        /// ReUploadNeeded is nullable, so a row can be inserted before any path, date or size is
        /// known.
        /// </summary>
        public bool CreateTable_Pictures(string[] tableNames)
        {
            string query = null;
            if (DoesTableExist(TableNamesEnum.Pictures.ToString(), tableNames) == true)
                return true;

            query = "CREATE TABLE " + TableNamesEnum.Pictures.ToString() + "(";
            query = query + "PictureID BIGINT NOT NULL IDENTITY,";
            query = query + "LocalComputerName NVARCHAR(255) NULL,";
            query = query + "LocalPath NVARCHAR(255) NULL,";
            // UploadedPath allows 4000 characters, far wider than LocalPath at 255, and it is the
            // only column indexed below.
            query = query + "UploadedPath NVARCHAR(4000) NULL,";
            query = query + "PictureSource NVARCHAR(255) NULL,";
            query = query + "UseByDate DATETIME NULL,";
            query = query + "DateUploaded DATETIME NULL,";
            query = query + "CreationDate DATETIME NULL,";
            query = query + "LastModificationDate DATETIME NULL,";
            query = query + "Title NVARCHAR(255) NULL,";
            query = query + "ReUploadNeeded BIT NOT NULL DEFAULT 'false',";
            query = query + "LocalImageWidth INT NULL,";
            query = query + "LocalImageHeight INT NULL,";
            query = query + "PictureLastModifiedOn DATETIME NULL,";
            // DECIMAL(6,2) holds upload times up to 9999.99 seconds with two decimals. A larger
            // value makes the insert fail with an arithmetic overflow.
            query = query + "UploadTimeInSecs DECIMAL(6,2) NULL,";
            query = query + "UploadErrorMessage NVARCHAR(MAX) NULL,";
            query = query + "CONSTRAINT PK_Pictures PRIMARY KEY (PictureID)";
            query = query + ")";

            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();

                // The index on UploadedPath is not unique, so two picture rows may hold the same
                // path, and a lookup by path can return more than one PictureID.
                query = "CREATE INDEX IDX_Pictures_UP ON [Pictures] (UploadedPath)";
                cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates the join table from products to pictures. The key (ProductID, PictureID) stops a
        /// picture from being attached twice to one product. The unique index added below lets each
        /// Sno appear only once per product.
        /// </summary>
        public bool CreateTable_ProductPictures(string[] tableNames)
        {
            string query = null;
            if (DoesTableExist(TableNamesEnum.ProductPictures.ToString(), tableNames) == true)
                return true;

            query = "CREATE TABLE " + TableNamesEnum.ProductPictures.ToString() + "(";
            query = query + "ProductID BIGINT NOT NULL,";
            query = query + "PictureID BIGINT NOT NULL,";
            // Sno defaults to 0. For product 7, a first insert of picture 10 without Sno succeeds
            // with Sno 0, but a second insert of picture 11 without Sno collides on
            // UIDX_PP_PIDSNO. Adding more than one picture per product therefore needs distinct
            // Sno values.
            query = query + "Sno BIGINT NOT NULL DEFAULT 0,";
            query = query + "CONSTRAINT PK_ProductPictures PRIMARY KEY (ProductID, PictureID)";
            query = query + ")";

            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();

                // Here the index's table name comes from the same enum call as the CREATE TABLE,
                // so the two names match in this method.
                query = "CREATE UNIQUE INDEX UIDX_PP_PIDSNO ON [" + TableNamesEnum.ProductPictures.ToString() + "] (ProductID, Sno)";
                cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates the main product table with a generated ProductID. RevisedIntoProductID,
        /// RevisedFromProductID and MergedIntoProductID hold other ProductIDs with no foreign key,
        /// so the database accepts IDs that name no row. The indexes below let lookups on these
        /// columns avoid a full scan.
        /// </summary>
        public bool CreateTable_Products(string[] tableNames)
        {
            string query = null;
            if (DoesTableExist(TableNamesEnum.Products.ToString(), tableNames) == true)
                return true;

            query = "CREATE TABLE " + TableNamesEnum.Products.ToString() + "(";
            query = query + "ProductID BIGINT NOT NULL IDENTITY,";
            query = query + "RevisedIntoProductID BIGINT NULL,";
            query = query + "RevisedFromProductID BIGINT NULL,";
            query = query + "MergedIntoProductID BIGINT NULL,";
            // Title is the only required text column and is indexed below. At NVARCHAR(255), it
            // takes at most 510 bytes, which fits within SQL Server's index key size.
            query = query + "Title NVARCHAR(255) NOT NULL,";
            query = query + "SubTitle NVARCHAR(255) NULL,";
            query = query + "ConditionDescription NVARCHAR(MAX) NULL,";
            query = query + "LotSize INT NULL,";
            query = query + "MeasurementSystem NVARCHAR(10) NULL,";
            // Package sizes and weights are stored twice, as plain columns and as Metric-prefixed
            // columns, all independent DECIMAL(15,2). Nothing in the table keeps the two sets in
            // step.
            query = query + "PackageLength DECIMAL(15,2) NULL,";
            query = query + "PackageWidth DECIMAL(15,2) NULL,";
            query = query + "PackageHeight DECIMAL(15,2) NULL,";
            query = query + "WeightMajor DECIMAL(15,2) NULL,";
            query = query + "WeightMinor DECIMAL(15,2) NULL,";
            query = query + "MetricPackageLength DECIMAL(15,2) NULL,";
            query = query + "MetricPackageWidth DECIMAL(15,2) NULL,";
            query = query + "MetricPackageHeight DECIMAL(15,2) NULL,";
            query = query + "MetricWeightMajor DECIMAL(15,2) NULL,";
            query = query + "MetricWeightMinor DECIMAL(15,2) NULL,";
            query = query + "UPC NVARCHAR(30) NULL,";
            query = query + "ISBN NVARCHAR(15) NULL,";
            query = query + "ISBN_13 NVARCHAR(15) NULL,";
            query = query + "EAN NVARCHAR(50) NULL,";
            query = query + "Brand NVARCHAR(50) NULL,";
            query = query + "MPN NVARCHAR(255) NULL,";
            query = query + "eBayProductReferenceID NVARCHAR(50) NULL,";
            query = query + "eBayProductID NVARCHAR(255) NULL,";
            query = query + "eBayProductDetailsURL NVARCHAR(255) NULL,";
            query = query + "TrackInventory BIT NOT NULL DEFAULT 'false',";
            query = query + "SKU NVARCHAR(50) NULL,";
            // OpeningQty is INT, while the Total* quantity counters below are DECIMAL(15,2), so
            // those counters can hold fractional amounts. All of them default to 0 and reject
            // NULL.
            query = query + "OpeningQty INT NOT NULL DEFAULT 0,";
            query = query + "AverageUnitCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "TotalQtyInwards DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "TotalQtySold DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "TotalQtySoldAndShipped DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "TotalQtyShippedReturned DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "TotalQtyInStock DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "TotalQtyScheduled DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "TotalQtyActive DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "TotalQtyToShip DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "TotalQtyAvailableToList DECIMAL(15,2) NOT NULL DEFAULT 0,";
            query = query + "NumListings INT NOT NULL DEFAULT 0,";
            query = query + "InventoryCountsUpdatedOn DATETIME NULL,";
            query = query + "IsObsolete BIT NOT NULL DEFAULT 'false',";
            query = query + "ConsignorID BIGINT NULL,";
            query = query + "ConsignorPolicyID BIGINT NULL,";
            query = query + "FolderID BIGINT NULL,";
            query = query + "AdTemplateID BIGINT NULL,";
            query = query + "CISNameValueGroupID BIGINT NULL,";
            query = query + "CFNamesAndValues NVARCHAR(MAX) NULL,";
            query = query + "StorageLocationBin NVARCHAR(25) NULL,";
            // InventoryID is NOT NULL DEFAULT 0 and indexed below. Rows inserted without it all
            // share 0 under that non-unique index.
            query = query + "InventoryID BIGINT NOT NULL DEFAULT 0,";
            query = query + "ASIN NVARCHAR(25) NULL,";
            query = query + "Mfg NVARCHAR(100) NULL,";
            query = query + "AmznTitle NVARCHAR(255) NULL,";
            query = query + "AmznDescription NVARCHAR(2000) NULL,";
            // The numbered Bullet, Platinum and Keyword columns are fixed slots of 100 characters
            // each. A sixth value has no column, and under default settings longer text in a slot
            // makes the insert fail.
            query = query + "Bullet1 NVARCHAR(100) NULL,";
            query = query + "Bullet2 NVARCHAR(100) NULL,";
            query = query + "Bullet3 NVARCHAR(100) NULL,";
            query = query + "Bullet4 NVARCHAR(100) NULL,";
            query = query + "Bullet5 NVARCHAR(100) NULL,";
            query = query + "Platinum1 NVARCHAR(100) NULL,";
            query = query + "Platinum2 NVARCHAR(100) NULL,";
            query = query + "Platinum3 NVARCHAR(100) NULL,";
            query = query + "Platinum4 NVARCHAR(100) NULL,";
            query = query + "Platinum5 NVARCHAR(100) NULL,";
            query = query + "Keyword1 NVARCHAR(100) NULL,";
            query = query + "Keyword2 NVARCHAR(100) NULL,";
            query = query + "Keyword3 NVARCHAR(100) NULL,";
            query = query + "Keyword4 NVARCHAR(100) NULL,";
            query = query + "Keyword5 NVARCHAR(100) NULL,";
            query = query + "GenericKeywords NVARCHAR(1000) NULL,";
            query = query + "CONSTRAINT PK_Products PRIMARY KEY (ProductID)";
            query = query + ")";

            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();

                // Six non-unique indexes are created one after another on the same connection. If
                // one throws, those after it are not created, and a rerun skips the method because
                // the table now exists.
                query = "CREATE INDEX IDX_Products_RevisedIntoProductID ON [Products] (RevisedIntoProductID)";
                cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();

                query = "CREATE INDEX IDX_Products_RevisedFromProductID ON [Products] (RevisedFromProductID)";
                cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();

                query = "CREATE INDEX IDX_Products_MergedIntoProductID ON [Products] (MergedIntoProductID)";
                cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();

                query = "CREATE INDEX IDX_Products_InventoryID ON [Products] (InventoryID)";
                cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();

                query = "CREATE INDEX IDX_Products_Title ON [Products] (Title)";
                cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();

                query = "CREATE INDEX IDX_Products_SKU ON [Products] (SKU)";
                cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates a side table holding each product's description. It is keyed on ProductID, so a
        /// product has at most one row here. No foreign key ties it to Products, so removing a
        /// product leaves this row in place.
        /// </summary>
        public bool CreateTable_ProductsDescription(string[] tableNames)
        {
            string query = null;
            if (DoesTableExist(TableNamesEnum.ProductsDescription.ToString(), tableNames) == true)
                return true;

            query = "CREATE TABLE " + TableNamesEnum.ProductsDescription.ToString() + "(";
            query = query + "ProductID BIGINT NOT NULL,";
            query = query + "Description NVARCHAR(MAX) NULL,";
            query = query + "CONSTRAINT PK_ProductsDescription PRIMARY KEY (ProductID)";
            query = query + ")";

            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates the purchase header table with a generated PurchaseID. SupplierID, PurchaseDate
        /// and TotalAmount are required and have no defaults, so every insert must give them.
        /// </summary>
        public bool CreateTable_Purchases(string[] tableNames)
        {
            string query = null;
            if (DoesTableExist(TableNamesEnum.Purchases.ToString(), tableNames) == true)
                return true;

            query = "CREATE TABLE " + TableNamesEnum.Purchases.ToString() + "(";
            query = query + "PurchaseID BIGINT IDENTITY NOT NULL,";
            query = query + "SupplierID BIGINT NOT NULL,";
            query = query + "PurchaseDate DATETIME NOT NULL,";
            query = query + "TotalAmount DECIMAL(15,2) NOT NULL,";
            // InvoiceNbr is VARCHAR, unlike the NVARCHAR text columns elsewhere in this file, so
            // it stores non-Unicode text of up to 25 characters.
            query = query + "InvoiceNbr VARCHAR(25) NULL,";
            query = query + "CONSTRAINT PK_Purchases PRIMARY KEY (PurchaseID)";
            query = query + ")";

            using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
                SqlCommand cmd = new SqlCommand(query, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        public bool CreateTable_PurchaseTransactions(string[] tableNames)
        {
            string query = null;
            if (DoesTableExist(TableNamesEnum.PurchaseTransactions.ToString(), tableNames) == true)
                return true;

            query = "CREATE TABLE " + TableNamesEnum.PurchaseTransactions.ToString() + "(";
            query = query + "PurchaseID BIGINT NOT NULL,";
            query = query + "Sno INT NOT NULL,";
            query = query + "ProductID BIGINT NOT NULL,";
            query = query + "Quantity INT NOT NULL,";
            // SubTotal is stored per line, and nothing in the table checks it against Quantity or
            // against the purchase's TotalAmount.
            query = query + "SubTotal DECIMAL(15,2) NOT NULL,";
            query = query + "CONSTRAINT PK_PurchaseTransactions PRIMARY KEY (PurchaseID, Sno)";
            query = query + ")";

	// As in the other methods, the using block disposes the connection even when ExecuteNonQuery
	// throws, and the exception then reaches the caller.
	using (SqlConnection conn = (SqlConnection)GetConnection(true))
            {
		SqlCommand cmd = new SqlCommand(query, conn);
		cmd.ExecuteNonQuery();
            }

            return true;
        }
    }
}
