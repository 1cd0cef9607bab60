/*
 * Builds the SQL Server schema for this application table by table. CreateAllTables runs the group
 * walked by CreateAllEbayTables and then the Shopify group. CreateAllEbayTables visits
 * TableNamesEnum members in declaration order and can drop each table first. CreateTable maps each
 * member to a CreateTable_ method. Each CreateTable_ method here checks a shared array of existing
 * table names and returns true at once when its table is listed; otherwise it builds a CREATE
 * TABLE statement, runs it and any index statements on a connection from GetConnection(true), and
 * returns true. The names array is the only state passed between these steps, and SQL failures
 * surface as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.OleDb;
using Common;
using Microsoft.SqlServer.Management.Smo;
using MySql.Data.MySqlClient;

namespace Main.DatabaseManager
{
    public partial class SQLServerDatabaseManagerType : BaseSQLServerDatabaseManagerType
    {
        private string _serverName;
        private string _instanceName;
        private string _databaseName;
        private bool _isNTAuthentication;
        private string _userName;
        private string _password;
        private string _connectionString;
        /// <summary>
        /// The name of SQL Server's master system database, which exists on every instance.
        /// </summary>
        private const string MASTER = "master";

        /// <summary>
        /// Creates the tables missing from the database. With dropTableBeforeCreating set, the drop
        /// flag is passed on to both groups below.
        /// </summary>
        public override void CreateAllTables(bool dropTableBeforeCreating = false)
        {
            // eBay tables are created before Shopify tables.
            CreateAllEbayTables(dropTableBeforeCreating);
            // This line is reached only if the eBay group finished without throwing. An exception
            // from any creator or from Ensure.IsTrue there stops the run before any Shopify table
            // is created.
            CreateAllShopifyTables(dropTableBeforeCreating);
        }

        /// <summary>
        /// Despite its name, this walks every member of TableNamesEnum, so the Amzn, Facebook and
        /// Twitter tables are created here as well.
        /// </summary>
        private void CreateAllEbayTables(bool dropTableBeforeCreating = false)
        {
            // Table names are read before anything is dropped or created, and read again after
            // each drop. The current array is handed to every creator, which checks its own name
            // against it instead of querying the server again.
            string[] tableNames = GetListOfTableNames();
            // Enum.GetNames returns members in declaration order, so the order of TableNamesEnum
            // is the order in which tables are created.
            foreach (string tableName in Enum.GetNames(typeof(TableNamesEnum)))
            {
                // The name comes from Enum.GetNames on the same type, so this Parse always
                // succeeds.
                TableNamesEnum tableNamesEnum = (TableNamesEnum)Enum.Parse(typeof(TableNamesEnum), tableName);
                // The drop runs only when the caller asks for it, and always before the creation
                // step for the same table.
                if (dropTableBeforeCreating == true)
                {
                    // The drop uses the enum member's name, which is also the name each creator
                    // puts into its CREATE TABLE, so the drop and the later creation target the
                    // same table.
                    DropTable(tableNamesEnum.ToString());
                    // Without this re-read the array would still list the dropped table,
                    // DoesTableExist would report it present, and the creator would return true
                    // without building it. For example, if AccountEntries exists, the first read
                    // lists it, DropTable removes it, and only this fresh array lets
                    // CreateTable_AccountEntries run its CREATE TABLE.
                    tableNames = GetListOfTableNames();
                }
                // When no drop is requested, tables created earlier in this loop are never added
                // to the array. Each enum name is visited only once, so no creator needs to see a
                // table created in the same pass.
                bool success = CreateTable(tableNamesEnum, tableNames);
                // The creators below return true both when their table already exists and after
                // their statements run. SQL errors surface as exceptions from ExecuteNonQuery, not
                // as a false result. A false value here comes from an enum member with no case in
                // CreateTable.
                Ensure.IsTrue(success, "Table: " + tableName + " could not be created");
            }
        }

        /// <summary>
        /// Dispatches one enum member to its creator. A member without a case falls through the
        /// switch and returns the initial false.
        /// </summary>
        private bool CreateTable(TableNamesEnum tableNameEnum, string[] tableNames)
        {
            // create statement is as defined in this class. see below
            #region Different CreateTable Types
            bool retValue = false;
            // The order of these cases has no effect on creation order, which comes from the
            // caller's walk over TableNamesEnum. Each case passes the caller's array on unchanged
            // and stores the creator's result in retValue.
            switch (tableNameEnum)
            {
                // Adding a table takes both a new enum member and a case here that calls its
                // creator. Each case calls the CreateTable_ method whose suffix matches the member
                // name.
                case TableNamesEnum.AccountEntries:
                    retValue = CreateTable_AccountEntries(tableNames);
                    break;
                case TableNamesEnum.Addresses:
                    retValue = CreateTable_Addresses(tableNames);
                    break;
                case TableNamesEnum.AdTemplates:
                    retValue = CreateTable_AdTemplates(tableNames);
                    break;
                case TableNamesEnum.AdTemplateTags:
                    retValue = CreateTable_AdTemplateTags(tableNames);
                    break;
                case TableNamesEnum.AutoListRule:
                    retValue = CreateTable_AutoListRule(tableNames);
                    break;
                case TableNamesEnum.CharityProfiles:
                    retValue = CreateTable_CharityProfiles(tableNames);
                    break;
                case TableNamesEnum.CISNamesAndValues:
                    retValue = CreateTable_CISNamesAndValues(tableNames);
                    break;
                case TableNamesEnum.ClientComputerSessions:
                    retValue = CreateTable_ClientComputerSessions(tableNames);
                    break;
                case TableNamesEnum.Consignors:
                    retValue = CreateTable_Consignors(tableNames);
                    break;
                case TableNamesEnum.ConsignorPolicies:
                    retValue = CreateTable_ConsignorPolicies(tableNames);
                    break;
                case TableNamesEnum.ConsignorPolicyRates:
                    retValue = CreateTable_ConsignorPolicyRates(tableNames);
                    break;
                case TableNamesEnum.CustomFields:
                    retValue = CreateTable_CustomFields(tableNames);
                    break;
                case TableNamesEnum.DashboardCounts:
                    retValue = CreateTable_DashboardCounts(tableNames);
                    break;
                case TableNamesEnum.DisputeMessages:
                    retValue = CreateTable_DisputeMessages(tableNames);
                    break;
                case TableNamesEnum.Disputes:
                    retValue = CreateTable_Disputes(tableNames);
                    break;
                case TableNamesEnum.DisputeSummary:
                    retValue = CreateTable_DisputeSummary(tableNames);
                    break;
                // From here to eBayDetails, the shown creators build site-scoped eBay reference
                // tables. Each of them keys on a site column plus one or more eBay identifiers.
                case TableNamesEnum.eBayCategories:
                    retValue = CreateTable_eBayCategories(tableNames);
                    break;
                case TableNamesEnum.eBayCategoryFeatures:
                    retValue = CreateTable_eBayCategoryFeatures(tableNames);
                    break;
                case TableNamesEnum.eBayCategorySpecificsNames:
                    retValue = CreateTable_eBayCategorySpecificsNames(tableNames);
                    break;
                case TableNamesEnum.eBayCategorySpecificsValues:
                    retValue = CreateTable_eBayCategorySpecificsValues(tableNames);
                    break;
                case TableNamesEnum.eBayCategoryMappings:
                    retValue = CreateTable_eBayCategoryMappings(tableNames);
                    break;
                case TableNamesEnum.eBayCharities:
                    retValue = CreateTable_eBayCharities(tableNames);
                    break;
                case TableNamesEnum.eBayCompatibilitySearchDataVersion:
                    retValue = CreateTable_eBayCompatibilitySearchDataVersion(tableNames);
                    break;
                case TableNamesEnum.eBayCompatibilitySearchNames:
                    retValue = CreateTable_eBayCompatibilitySearchNames(tableNames);
                    break;
                case TableNamesEnum.eBayCompatibilitySearchValues:
                    retValue = CreateTable_eBayCompatibilitySearchValues(tableNames);
                    break;
                case TableNamesEnum.eBayDescTemplateGroups:
                    retValue = CreateTable_eBayDescTemplateGroups(tableNames);
                    break;
                case TableNamesEnum.eBayDescTemplates:
                    retValue = CreateTable_eBayDescTemplates(tableNames);
                    break;
                case TableNamesEnum.eBayDetails:
                    retValue = CreateTable_eBayDetails(tableNames);
                    break;
                case TableNamesEnum.FacebookAccounts:
                    retValue = CreateTable_FacebookAccounts(tableNames);
                    break;
                case TableNamesEnum.Folders:
                    retValue = CreateTable_Folders(tableNames);
                    break;
                case TableNamesEnum.FolderContents:
                    retValue = CreateTable_FolderContents(tableNames);
                    break;
                case TableNamesEnum.Listing:
                    retValue = CreateTable_Listing(tableNames);
                    break;
                case TableNamesEnum.ListingTemplates:
                    retValue = CreateTable_ListingTemplates(tableNames);
                    break;
                case TableNamesEnum.ListingAutomationRules:
                    retValue = CreateTable_ListingAutomationRules(tableNames);
                    break;
                case TableNamesEnum.ListingRules:
                    retValue = CreateTable_ListingRules(tableNames);
                    break;
                case TableNamesEnum.ListingTemplatesWithAutoListRule:
                    retValue = CreateTable_ListingTemplatesWithAutoListRule(tableNames);
                    break;
                case TableNamesEnum.ListingsPosted:
                    retValue = CreateTable_ListingsPosted(tableNames);
                    break;
                case TableNamesEnum.ListingsTweeted:
                    retValue = CreateTable_ListingsTweeted(tableNames);
                    break;
                case TableNamesEnum.ListingBestOffers:
                    retValue = CreateTable_ListingBestOffers(tableNames);
                    break;
                case TableNamesEnum.ListingBRD:
                    retValue = CreateTable_ListingBRD(tableNames);
                    break;
                case TableNamesEnum.ListingCompatibilities:
                    retValue = CreateTable_ListingCompatibilities(tableNames);
                    break;
                case TableNamesEnum.ListingShippingCostOverride:
                    retValue = CreateTable_ListingShippingCostOverride(tableNames);
                    break;
                case TableNamesEnum.ListingTemplateCompatibilities:
                    retValue = CreateTable_ListingTemplateCompatibilities(tableNames);
                    break;
                case TableNamesEnum.ListingTemplateShippingCostOverride:
                    retValue = CreateTable_ListingTemplateShippingCostOverride(tableNames);
                    break;
                case TableNamesEnum.ListingItemSpecifics:
                    retValue = CreateTable_ListingItemSpecifics(tableNames);
                    break;
                case TableNamesEnum.ListingTemplateItemSpecifics:
                    retValue = CreateTable_ListingTemplateItemSpecifics(tableNames);
                    break;
                case TableNamesEnum.ListingVariationPictures:
                    retValue = CreateTable_ListingVariationPictures(tableNames);
                    break;
                case TableNamesEnum.ListingTemplateVariationPictures:
                    retValue = CreateTable_ListingTemplateVariationPictures(tableNames);
                    break;
                case TableNamesEnum.ListingVariations:
                    retValue = CreateTable_ListingVariations(tableNames);
                    break;
                case TableNamesEnum.ListingTemplateVariations:
                    retValue = CreateTable_ListingTemplateVariations(tableNames);
                    break;
                case TableNamesEnum.eBayListingDurations:
                    retValue = CreateTable_eBayListingDurations(tableNames);
                    break;
                case TableNamesEnum.eBayMessages:
                    retValue = CreateTable_eBayMessages(tableNames);
                    break;
                case TableNamesEnum.eBayOffers:
                    retValue = CreateTable_eBayOffers(tableNames);
                    break;
                case TableNamesEnum.eBayPaymentProfiles:
                    retValue = CreateTable_eBayPaymentProfiles(tableNames);
                    break;
                case TableNamesEnum.Purchases:
                    retValue = CreateTable_Purchases(tableNames);
                    break;
                case TableNamesEnum.PurchaseTransactions:
                    retValue = CreateTable_PurchaseTransactions(tableNames);
                    break;
                case TableNamesEnum.eBayReturnPolicies:
                    retValue = CreateTable_eBayReturnPolicies(tableNames);
                    break;
                case TableNamesEnum.eBayReturnPolicyProfiles:
                    retValue = CreateTable_eBayReturnPolicyProfiles(tableNames);
                    break;
                case TableNamesEnum.eBaySellerAccounts:
                    retValue = CreateTable_eBaySellerAccounts(tableNames);
                    break;
                case TableNamesEnum.eBayShippingService:
                    retValue = CreateTable_eBayShippingService(tableNames);
                    break;
                case TableNamesEnum.eBaySiteProperties:
                    retValue = CreateTable_eBaySiteProperties(tableNames);
                    break;
                case TableNamesEnum.StorageLocations:
                    retValue = CreateTable_StorageLocations(tableNames);
                    break;
                case TableNamesEnum.StoreCategories:
                    retValue = CreateTable_StoreCategories(tableNames);
                    break;
                case TableNamesEnum.Suppliers:
                    retValue = CreateTable_Suppliers(tableNames);
                    break;
                case TableNamesEnum.Transactions:
                    retValue = CreateTable_Transactions(tableNames);
                    break;
                case TableNamesEnum.Pictures:
                    retValue = CreateTable_Pictures(tableNames);
                    break;
                case TableNamesEnum.ProductPictures:
                    retValue = CreateTable_ProductPictures(tableNames);
                    break;
                case TableNamesEnum.Inventory:
                    retValue = CreateTable_Inventory(tableNames);
                    break;
                case TableNamesEnum.InvoiceTemplates:
                    retValue = CreateTable_InvoiceTemplates(tableNames);
                    break;
                case TableNamesEnum.InvoiceTemplateTags:
                    retValue = CreateTable_InvoiceTemplateTags(tableNames);
                    break;
                case TableNamesEnum.Jobs:
                    retValue = CreateTable_Jobs(tableNames);
                    break;
                case TableNamesEnum.Products:
                    retValue = CreateTable_Products(tableNames);
                    break;
                case TableNamesEnum.ProductsDescription:
                    retValue = CreateTable_ProductsDescription(tableNames);
                    break;
                case TableNamesEnum.Queue:
                    retValue = CreateTable_Queue(tableNames);
                    break;
                case TableNamesEnum.Messages:
                    retValue = CreateTable_Messages(tableNames);
                    break;
                case TableNamesEnum.Orders:
                    retValue = CreateTable_Orders(tableNames);
                    break;
                case TableNamesEnum.PerformanceData:
                    retValue = CreateTable_PerformanceData(tableNames);
                    break;
                case TableNamesEnum.Settings:
                    retValue = CreateTable_Settings(tableNames);
                    break;
                case TableNamesEnum.eBayShippingProfiles:
                    retValue = CreateTable_eBayShippingProfiles(tableNames);
                    break;
                case TableNamesEnum.eBayShippingPolicyInfoService:
                    retValue = CreateTable_eBayShippingPolicyInfoService(tableNames);
                    break;
                case TableNamesEnum.eBayShippingDiscountProfiles:
                    retValue = CreateTable_eBayShippingDiscountProfiles(tableNames);
                    break;
                case TableNamesEnum.ShippingServiceOptions:
                    retValue = CreateTable_ShippingServiceOptions(tableNames);
                    break;
                case TableNamesEnum.TwitterAccounts:
                    retValue = CreateTable_TwitterAccounts(tableNames);
                    break;
                case TableNamesEnum.PromotedListings:
                    retValue = CreateTable_PromotedListings(tableNames);
                    break;
                case TableNamesEnum.Promotions:
                    retValue = CreateTable_Promotions(tableNames);
                    break;
                case TableNamesEnum.PropertyNameAndValueGroups:
                    retValue = CreateTable_PropertyNameAndValueGroups(tableNames);
                    break;
                case TableNamesEnum.PropertyNamesAndValues:
                    retValue = CreateTable_PropertyNamesAndValues(tableNames);
                    break;
                case TableNamesEnum.Users:
                    retValue = CreateTable_Users(tableNames);
                    break;
                case TableNamesEnum.Views:
                    retValue = CreateTable_Views(tableNames);
                    break;
                case TableNamesEnum.ViewColumns:
                    retValue = CreateTable_ViewColumns(tableNames);
                    break;
                case TableNamesEnum.AmznCategories:
                    retValue = CreateTable_AmznCategories(tableNames);
                    break;
                case TableNamesEnum.AmznInventory:
                    retValue = CreateTable_AmznInventory(tableNames);
                    break;
                case TableNamesEnum.AmznListing:
                    retValue = CreateTable_AmznListing(tableNames);
                    break;
                case TableNamesEnum.AmznOrder:
                    retValue = CreateTable_AmznOrder(tableNames);
                    break;
                case TableNamesEnum.AmznOrderItem:
                    retValue = CreateTable_AmznOrderItem(tableNames);
                    break;
                case TableNamesEnum.AmznProducts:
                    retValue = CreateTable_AmznProducts(tableNames);
                    break;
                case TableNamesEnum.AmznReportRequests:
                    retValue = CreateTable_AmznReportRequests(tableNames);
                    break;
                case TableNamesEnum.AmznReportsSchedule:
                    retValue = CreateTable_AmznReportsSchedule(tableNames);
                    break;
                case TableNamesEnum.AmznSellerAccounts:
                    retValue = CreateTable_AmznSellerAccounts(tableNames);
                    break;
                case TableNamesEnum.AmznSellerMarketplaces:
                    retValue = CreateTable_AmznSellerMarketplaces(tableNames);
                    break;
            }
            #endregion
            // The result is returned unchanged. The caller passes false to Ensure.IsTrue with a
            // message naming the table.
            return retValue;
        }

        #region Different CreateTable Methods
        /// <summary>
        /// Creates the account-entry table, whose rows are identified by their content rather than
        /// by a generated ID. The method is public, so it can be called outside the loop. If it is
        /// given an array that lacks AccountEntries while the table exists on the server, CREATE
        /// TABLE fails with a SqlException because the name is already taken.
        /// </summary>
        public bool CreateTable_AccountEntries(string[] tableNames)
        {
            // An existing table is left exactly as it is, with no column added or altered, and
            // counts as success. Changing a definition below therefore affects only databases
            // where the table is created anew.
            if (DoesTableExist(TableNamesEnum.AccountEntries.ToString(), tableNames)) return true;
            // The enum member is concatenated without brackets, so its ToString name becomes the
            // table name as written. It has to be a valid unquoted identifier, and the table is
            // created in the connection user's default schema.
            string commandText = "CREATE TABLE " + TableNamesEnum.AccountEntries;
            commandText += "(";
            commandText += "Date DATETIME NOT NULL,";
            // The NOT NULL on the four text columns is required in any case, because SQL Server
            // rejects NULL in every primary key column.
            commandText += "EntryType NVARCHAR(50) NOT NULL,";
            commandText += "ItemID NVARCHAR(25) NOT NULL,";
            commandText += "RefNumber NVARCHAR(100) NOT NULL,";
            // Memo is part of the key and has a fixed width. With SQL Server's default ANSI
            // warnings, a memo longer than 255 characters is rejected on insert rather than
            // shortened.
            commandText += "Memo NVARCHAR(255) NOT NULL,";
            // TransactionID and OrderLineItemID are outside the key and may be NULL, so several
            // entries can share a value or have none.
            commandText += "TransactionID NVARCHAR(25) NULL,";
            commandText += "OrderLineItemID NVARCHAR(75) NULL,";
            // DECIMAL(15,2) keeps two decimal places and up to 13 digits before the point. SQL
            // Server rounds extra decimals on insert, so 1.2345 is stored as 1.23. The same
            // applies to every DECIMAL(15,2) column in these tables.
            commandText += "GrossDetailAmount DECIMAL(15,2) NULL,";
            commandText += "NetDetailAmount DECIMAL(15,2) NULL,";
            // VATPercent uses the same two-decimal scale, so a rate of 20 is stored as 20.00 and
            // 17.125 is rounded to 17.13.
            commandText += "VATPercent DECIMAL(15,2) NULL,";
            commandText += "Balance DECIMAL(15,2) NULL,";
            // ConversionRate also keeps only two decimals, so a rate of 1.2745 is stored as 1.27.
            commandText += "ConversionRate DECIMAL(15,2) NULL,";
            // An NVARCHAR(MAX) column cannot be a key column of an index, so long text such as
            // Description can only sit outside the primary key.
            commandText += "Description NVARCHAR(MAX) NULL,";
            // A nullable BIT holds three states: 1, 0 or NULL.
            commandText += "ReceivedTopRatedDiscount BIT NULL,";
            commandText += "Processed BIT NULL,";
            // The primary key spans five columns, so there is one row per combination of date,
            // entry type, item, reference and memo. A second entry equal on all five is rejected.
            // The key width is 8 bytes for DATETIME plus 2 bytes per NVARCHAR character: 8 + (50 +
            // 25 + 100 + 255) × 2 = 868 bytes. That is just under SQL Server's 900-byte limit for
            // a clustered key, so widening any of these columns lets maximum-length keys exceed
            // it, and rows with such keys are rejected.
            commandText += "CONSTRAINT " + "PK_AccountEntries PRIMARY KEY " + "(" + "Date,EntryType,ItemID,RefNumber,Memo" + ")";
            // This closes the column list. The constraint fragment has no trailing comma, so a new
            // column has to go before the CONSTRAINT fragment and end in a comma of its own.
            commandText += ")";
            // The result of GetConnection is cast to SqlConnection, so any other connection type
            // throws InvalidCastException here. The using block disposes the connection after the
            // statements run, including when one of them throws.
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                // ExecuteNonQuery needs an open connection, and nothing here calls Open.
                // GetConnection(true) therefore has to return a connection that is already open.
                SqlCommand command = new SqlCommand(commandText, connection);
                // The return value is ignored; for a CREATE TABLE statement it is -1. A
                // SqlException, for example when the name already exists, propagates out of the
                // method.
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Addresses use a surrogate identity key. The eBay and BT identifiers are kept as plain
        /// indexed columns, not as keys, so they may be NULL or repeat.
        /// </summary>
        public bool CreateTable_Addresses(string[] tableNames)
        {
            // Only the table's presence is checked, not its two indexes. A table that exists
            // without them is reported as success, and the indexes are not added.
            if (DoesTableExist(TableNamesEnum.Addresses.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.Addresses;
            commandText += "(";
            // IDENTITY makes SQL Server assign AddressID, starting at 1 with step 1 by default, so
            // inserts leave this column out.
            commandText += "AddressID BIGINT NOT NULL IDENTITY,";
            // No NULL or NOT NULL is given, so the nullability of this column follows the
            // session's ANSI null default setting rather than this statement.
            commandText += "eBayAddressID NVARCHAR(50),";
            // AddressOwner and AddressUsage are short free-text labels of at most 15 and 25
            // characters. The table does not restrict their values.
            commandText += "AddressOwner NVARCHAR(15) NULL,";
            // The doubled space before the type is ignored by the SQL parser.
            commandText += "AddressUsage  NVARCHAR(25) NULL,";
            commandText += "CityName NVARCHAR(100) NULL,";
            commandText += "CompanyName NVARCHAR(100) NULL,";
            // Only two characters fit, so a longer value is rejected with a truncation error on
            // insert. PhoneCountryCode and Phone2CountryCode have the same limit.
            commandText += "Country NVARCHAR(2) NULL,";
            commandText += "CountryName NVARCHAR(100) NULL,";
            commandText += "County NVARCHAR(100) NULL,";
            // ExternalAddressID and ReferenceID are plain nullable text. Of the identifier
            // columns, only eBayAddressID and BTAddressID get indexes below.
            commandText += "ExternalAddressID NVARCHAR(50) NULL,";
            commandText += "FirstName NVARCHAR(50) NULL,";
            commandText += "LastName NVARCHAR(50) NULL,";
            commandText += "Name NVARCHAR(100) NULL,";
            commandText += "InternationalName NVARCHAR(50) NULL,";
            commandText += "InternationalStateAndCity NVARCHAR(50) NULL,";
            commandText += "InternationalStreet NVARCHAR(50) NULL,";
            commandText += "Phone NVARCHAR(50) NULL,";
            commandText += "PhoneAreaOrCityCode NVARCHAR(10) NULL,";
            commandText += "PhoneCountryCode NVARCHAR(2) NULL,";
            commandText += "PhoneCountryPrefix NVARCHAR(10) NULL,";
            // Each phone is stored both whole (Phone, Phone2) and split into area code, country
            // code, prefix and local number. The table does not check that the parts match the
            // whole.
            commandText += "PhoneLocalNumber NVARCHAR(25) NULL,";
            commandText += "Phone2 NVARCHAR(50) NULL,";
            commandText += "Phone2AreaOrCityCode NVARCHAR(10) NULL,";
            commandText += "Phone2CountryCode NVARCHAR(2) NULL,";
            commandText += "Phone2CountryPrefix NVARCHAR(10) NULL,";
            commandText += "Phone2LocalNumber NVARCHAR(25) NULL,";
            commandText += "PostalCode NVARCHAR(25) NULL,";
            commandText += "ReferenceID NVARCHAR(25) NULL,";
            commandText += "StateOrProvince NVARCHAR(100) NULL,";
            // Street, Street1 and Street2 each allow 255 characters and are independent nullable
            // columns.
            commandText += "Street NVARCHAR(255) NULL,";
            commandText += "Street1 NVARCHAR(255) NULL,";
            commandText += "Street2 NVARCHAR(255) NULL,";
            // BTAddressID is a BIGINT like the key but has no IDENTITY and no uniqueness, so the
            // caller sets it and it may repeat. The non-unique index below speeds up lookups by
            // it.
            commandText += "BTAddressID BIGINT NULL,";
            // A PRIMARY KEY without NONCLUSTERED creates a clustered index on AddressID. Rows are
            // therefore stored in identity order, and new rows go at the end.
            commandText += "CONSTRAINT " + "PK_Addresses PRIMARY KEY " + "(" + "AddressID" + ")";
            commandText += ")";


            // All three statements share this connection and run in order without a transaction.
            // If an index statement throws, the table stays created without that index, and a
            // later run returns at the existence check.
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
                // The index needs the table, so it is created only after the CREATE TABLE above
                // has run on the same connection. The bracketed name is a literal and has to match
                // TableNamesEnum.Addresses if that member is renamed.
                commandText = "CREATE INDEX IDX_Addresses_BTAddressID ON [Addresses] (BTAddressID)";
                command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
                // The index is non-unique, so several rows may share an eBayAddressID, and NULL
                // values are allowed.
                commandText = "CREATE INDEX IDX_Addresses_eBayAddressID ON [" + TableNamesEnum.Addresses + "] (eBayAddressID)";
                // The brackets quote the identifier, so this refers to the same table as the
                // unbracketed name used in the CREATE TABLE above.
                command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Creates a template table with a generated TemplateID, a required title and an optional
        /// HTML body. Title has no unique constraint, so two templates may share one.
        /// </summary>
        public bool CreateTable_AdTemplates(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.AdTemplates.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.AdTemplates;
            commandText += "(";
            // The server generates TemplateID. An insert that supplies a value for it fails unless
            // IDENTITY_INSERT is turned on for this table.
            commandText += "TemplateID BIGINT NOT NULL IDENTITY,";
            commandText += "Title NVARCHAR(100) NOT NULL,";
            // HTMLContent is unbounded text and may be NULL, so a template can exist with only a
            // title.
            commandText += "HTMLContent NVARCHAR(MAX) NULL,";
            // BTTemplateID is a nullable number with no index or uniqueness in this table.
            commandText += "BTTemplateID BIGINT NULL,";
            commandText += "CONSTRAINT " + "PK_AdTemplates PRIMARY KEY " + "(" + "TemplateID" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        public bool CreateTable_AdTemplateTags(string[] tableNames)
        {
            // Nothing is created when the table is already present. A changed column list below
            // reaches only new databases.
            if (DoesTableExist(TableNamesEnum.AdTemplateTags.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.AdTemplateTags;
            commandText += "(";
            // TagName is both required and the key. Under a case-insensitive collation, two tag
            // names that differ only in case collide.
            commandText += "TagName NVARCHAR(100) NOT NULL,";
            // A description is required, up to 250 characters, so an insert with no description is
            // rejected.
            commandText += "Description NVARCHAR(250) NOT NULL,";
            commandText += "HTMLContent NVARCHAR(MAX) NULL,";
            // IsSystem is NOT NULL with no DEFAULT, so every insert has to supply it.
            commandText += "IsSystem BIT NOT NULL,";
            // TagName alone is the key, so each tag name exists once. Its width is 100 × 2 = 200
            // bytes.
            commandText += "CONSTRAINT " + "PK_AdTemplateTags PRIMARY KEY " + "(" + "TagName" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Each rule stores its own schedule in the row: a start time, an optional end time, an
        /// interval in days and the next run time.
        /// </summary>
        public bool CreateTable_AutoListRule(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.AutoListRule.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.AutoListRule;
            commandText += "(";
            // RuleID is generated by the server and is the clustered key. RuleName uniqueness
            // comes from the separate index created below.
            commandText += "RuleID BIGINT NOT NULL IDENTITY,";
            commandText += "RuleName NVARCHAR(100) NOT NULL,";
            // StartTime, NextExecutionTime and the two date columns are NOT NULL with no default
            // and must be supplied on insert. EndTime may stay NULL.
            commandText += "StartTime DATETIME NOT NULL,";
            commandText += "EndTime DATETIME NULL,";
            // ExecutionIntervalInDays is a BIGINT with no CHECK constraint, so the table accepts
            // any integer the caller supplies.
            commandText += "ExecutionIntervalInDays BIGINT NOT NULL,";
            // SQL Server converts the string 'false' to BIT 0, so a rule inserted without
            // IsDisabled is enabled.
            commandText += "IsDisabled BIT NOT NULL DEFAULT 'false',";
            // NextExecutionTime is stored as given. The table does not derive it from StartTime
            // and the interval.
            commandText += "NextExecutionTime DATETIME NOT NULL,";
            // DateCreated and DateLastUpdated are both required, so the caller sets both, even for
            // a new rule.
            commandText += "DateCreated DATETIME NOT NULL,";
            commandText += "DateLastUpdated DATETIME NOT NULL,";
            commandText += "CONSTRAINT " + "PK_AutoListRule PRIMARY KEY " + "(" + "RuleID" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
                // A second rule with an existing RuleName is rejected. Names are compared under
                // the column's collation, so under a case-insensitive collation "Daily" and
                // "daily" collide. The index is created after the table on the same connection,
                // since it needs the table.
                commandText = "CREATE UNIQUE INDEX " + "UIDX_AutoListRule_RN_ ON " + "[" + TableNamesEnum.AutoListRule + "]" + " (RuleName)";
                command = new SqlCommand(commandText, connection);
                // If this statement throws, AutoListRule stays created without its unique index,
                // and a later run skips the table because it already exists.
                command.ExecuteNonQuery();

            }
            return true;
        }

        public bool CreateTable_CharityProfiles(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.CharityProfiles.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.CharityProfiles;
            commandText += "(";
            // CharityProfileID is generated by the server and is the only key column.
            commandText += "CharityProfileID BIGINT NOT NULL IDENTITY,";
            // CharityID is required but is neither a key nor unique, so several profiles may refer
            // to the same charity.
            commandText += "CharityID NVARCHAR(255) NOT NULL,";
            commandText += "CharityName NVARCHAR(255) NULL,";
            // CharityNumber is an INT, so values must fall between -2,147,483,648 and
            // 2,147,483,647.
            commandText += "CharityNumber INT NULL,";
            // DECIMAL(5,2) holds three digits before the point and two after, so values range from
            // -999.99 to 999.99. For example, 12.5 is stored as 12.50.
            commandText += "DonationPercent DECIMAL(5,2) NULL,";
            // LogoURL allows 255 characters. A longer URL is rejected on insert, unlike the
            // unbounded LogoURL column in eBayCharities.
            commandText += "LogoURL NVARCHAR(255) NULL,";
            commandText += "Status NVARCHAR(255) NULL,";
            commandText += "CONSTRAINT " + "PK_CharityProfiles PRIMARY KEY " + "(" + "CharityProfileID" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// The table holds only name-value pairs. Both parts are required, and a name may have many
        /// values.
        /// </summary>
        public bool CreateTable_CISNamesAndValues(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.CISNamesAndValues.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.CISNamesAndValues;
            commandText += "(";
            commandText += "CISName NVARCHAR(50) NOT NULL,";
            commandText += "CISValue NVARCHAR(100) NOT NULL,";
            // Both columns form the key, so a name may appear with many values, but each
            // name-value pair appears only once. The key width is (50 + 100) × 2 = 300 bytes.
            commandText += "CONSTRAINT " + "PK_CISNamesAndValues PRIMARY KEY " + "(" + "CISName,CISValue" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        public bool CreateTable_ClientComputerSessions(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.ClientComputerSessions.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.ClientComputerSessions;
            commandText += "(";
            // A session is identified by this string alone. The key width is 255 × 2 = 510 bytes.
            commandText += "SessionID NVARCHAR(255) NOT NULL,";
            // ComputerName is required but not unique, so one computer may have several session
            // rows.
            commandText += "ComputerName NVARCHAR(255) NOT NULL,";
            // DateAdded is required with no default. The login, logout and ping times below stay
            // NULL until written.
            commandText += "DateAdded DATETIME NOT NULL,";
            commandText += "LastLoginAt DATETIME NULL,";
            commandText += "LastLogoutAt DATETIME NULL,";
            commandText += "LastPingAt DATETIME NULL,";
            // IsQueueProcessor is NOT NULL with no DEFAULT, so every insert has to supply it.
            commandText += "IsQueueProcessor BIT NOT NULL,";
            commandText += "CONSTRAINT " + "PK_ClientComputerSessions PRIMARY KEY " + "(" + "SessionID" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }
        /// <summary>
        /// Creates the policy table with a generated ConsignorPolicyID. ConsignorPolicyRates rows
        /// carry the same column as the first part of their key.
        /// </summary>
        public bool CreateTable_ConsignorPolicies(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.ConsignorPolicies.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.ConsignorPolicies;
            commandText += "(";
            // "IDENTITY NOT NULL" defines the same column as the "NOT NULL IDENTITY" used
            // elsewhere, because the order of column attributes does not matter.
            commandText += "ConsignorPolicyID BIGINT IDENTITY NOT NULL,";
            // PolicyName is required but has no unique index, so two policies may share a name.
            commandText += "PolicyName NVARCHAR(100) NOT NULL,";
            // AmountToChargeForEachListing may be NULL, and like the other DECIMAL(15,2) columns
            // it keeps two decimal places.
            commandText += "AmountToChargeForEachListing DECIMAL(15,2) NULL,";
            commandText += "DateCreated DATETIME NOT NULL,";
            // DateCreated must be supplied, while DateLastUpdated may stay NULL.
            commandText += "DateLastUpdated DATETIME NULL,";
            commandText += "CONSTRAINT " + "PK_ConsignorPolicies PRIMARY KEY " + "(" + "ConsignorPolicyID" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        public bool CreateTable_ConsignorPolicyRates(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.ConsignorPolicyRates.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.ConsignorPolicyRates;
            commandText += "(";
            // ConsignorPolicyID and LineID are both required BIGINTs, so each rate row belongs to
            // exactly one policy value and one line number.
            commandText += "ConsignorPolicyID BIGINT NOT NULL,";
            commandText += "LineID BIGINT NOT NULL,";
            commandText += "PolicyType NVARCHAR(50) NOT NULL,";
            // PercentOrAmount is required and shares the two-decimal scale, so 7.5 is stored as
            // 7.50.
            commandText += "PercentOrAmount DECIMAL(15,2) NOT NULL,";
            commandText += "AdditionalAmountToChargeForPercentBasedSlabRate DECIMAL(15,2) NULL,";
            commandText += "EndingSaleAmount DECIMAL(15,2) NULL,";
            // These defaults, 1 here and 0 on the next column, apply only when an insert omits the
            // column.
            commandText += "SaleAmountIncludesBuyerPaidShipping BIT NOT NULL DEFAULT 1,";
            commandText += "ExcludeShippingIncurredFromExpenses BIT NOT NULL DEFAULT 0,";
            // Rates are keyed per policy by LineID. LineID is not IDENTITY, so the caller assigns
            // it, and the same LineID may repeat under different policies. No FOREIGN KEY is
            // declared, so the database does not check that ConsignorPolicyID exists in
            // ConsignorPolicies.
            commandText += "CONSTRAINT " + "PK_ConsignorPolicyRates PRIMARY KEY " + "(" + "ConsignorPolicyID,LineID" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }
        /// <summary>
        /// Creates the custom-field definitions, with one row per field name within each CFType.
        /// </summary>
        public bool CreateTable_CustomFields(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.CustomFields.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.CustomFields;
            commandText += "(";
            commandText += "CFType NVARCHAR(50) NOT NULL,";
            commandText += "CFName NVARCHAR(255) NOT NULL,";
            commandText += "CFDisplayName NVARCHAR(255) NULL,";
            // DateCreated is required, while DateLastUpdated may stay NULL.
            commandText += "DateCreated DATETIME NOT NULL,";
            commandText += "DateLastUpdated DATETIME NULL,";
            // DefaultValue is unbounded text, so any default is stored as a string whatever kind
            // of value the field holds.
            commandText += "DefaultValue NVARCHAR(MAX) NULL,";
            // Field names are unique per CFType, not across types. The key width is (50 + 255) × 2
            // = 610 bytes.
            commandText += "CONSTRAINT " + "PK_CustomFields PRIMARY KEY " + "(" + "CFType,CFName" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        public bool CreateTable_Consignors(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.Consignors.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.Consignors;
            commandText += "(";
            // ConsignorID is generated by the server and is the clustered key.
            commandText += "ConsignorID BIGINT IDENTITY NOT NULL,";
            // ConsignorName is required but not unique, so two consignors may share a name.
            commandText += "ConsignorName NVARCHAR(100) NOT NULL,";
            commandText += "AddressLine1 NVARCHAR(100) NULL,";
            commandText += "AddressLine2 NVARCHAR(100) NULL,";
            commandText += "AddressLine3 NVARCHAR(100) NULL,";
            commandText += "City NVARCHAR(100) NULL,";
            commandText += "State NVARCHAR(100) NULL,";
            // ZipCode and the other address, phone, email and web columns each allow up to 100
            // characters and may be NULL.
            commandText += "ZipCode NVARCHAR(100) NULL,";
            commandText += "Country NVARCHAR(100) NULL,";
            commandText += "Tel01 NVARCHAR(100) NULL,";
            commandText += "Tel02 NVARCHAR(100) NULL,";
            commandText += "Email01 NVARCHAR(100) NULL,";
            commandText += "Email02 NVARCHAR(100) NULL,";
            commandText += "WebPage NVARCHAR(100) NULL,";
            // BTConsignorID is a nullable number with no index here. Addresses, by contrast,
            // indexes its BTAddressID.
            commandText += "BTConsignorID BIGINT NULL,";
            commandText += "Notes NVARCHAR(MAX) NULL,";
            // CFNamesAndValues is one unbounded text column, so the database imposes no format on
            // the custom-field data kept in it.
            commandText += "CFNamesAndValues NVARCHAR(MAX) NULL,";
            commandText += "CONSTRAINT " + "PK_Consignors PRIMARY KEY " + "(" + "ConsignorID" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        public bool CreateTable_DashboardCounts(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.DashboardCounts.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.DashboardCounts;
            commandText += "(";
            // The key is (50 + 15) × 2 = 130 bytes wide, so each CountID appears once per site.
            commandText += "CountID NVARCHAR(50) NOT NULL,";
            commandText += "SiteID NVARCHAR(15) NOT NULL,";
            // Count starts at 0 when an insert omits it.
            commandText += "Count BIGINT NOT NULL DEFAULT 0,";
            // LastUpdatedOn is required with no default, so every insert has to supply it even
            // when Count uses its default.
            commandText += "LastUpdatedOn DATETIME NOT NULL,";
            // There is one counter row per pair of CountID and SiteID.
            commandText += "CONSTRAINT " + "PK_DashboardCounts PRIMARY KEY " + "(" + "CountID,SiteID" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
                // SiteID is the second column of the composite key, so the primary key index
                // cannot seek on SiteID alone. This separate index serves lookups by site.
                commandText = "CREATE INDEX IDX_DashboardCounts_SiteID ON [DashboardCounts] (SiteID)";
                command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Categories of a site as eBay sends them; a refresh deletes those eBay no longer sends.
        /// </summary>
        public bool CreateTable_eBayCategories(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayCategories.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.eBayCategories;
            commandText += "(";
            // SiteID and CategoryID are strings, so they compare as text: '10' and '010' are
            // different categories.
            commandText += "SiteID NVARCHAR(50) NOT NULL,";
            commandText += "CategoryID NVARCHAR(50) NOT NULL,";
            commandText += "AutoPayEnabled BIT NULL,";
            commandText += "B2BVATEnabled BIT NULL,";
            commandText += "BestOfferEnabled BIT NULL,";
            // CategoryLevel and the parent ID are stored as given. The table does not check that
            // they form a consistent tree.
            commandText += "CategoryLevel INT NULL,";
            commandText += "CategoryName NVARCHAR(100) NULL,";
            // CategoryParentID has no foreign key, so a row may name a parent that is absent from
            // the table.
            commandText += "CategoryParentID NVARCHAR(50) NULL,";
            commandText += "CatalogEnabled BIT NULL,";
            commandText += "Expired BIT NULL,";
            commandText += "IntlAutosFixedCat BIT NULL,";
            commandText += "LeafCategory BIT NULL,";
            commandText += "LSD BIT NULL,";
            commandText += "ORPA BIT NULL,";
            commandText += "ORRA BIT NULL,";
            commandText += "SellerGuaranteeEligible BIT NULL,";
            commandText += "Virtual BIT NULL,";
            // The key is (50 + 50) × 2 = 200 bytes wide. A category ID may repeat across sites but
            // appears only once per site.
            commandText += "CONSTRAINT " + "PK_eBayCategories PRIMARY KEY " + "(" + "SiteID,CategoryID" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// The features eBay allows in each category of a site.
        /// </summary>
        public bool CreateTable_eBayCategoryFeatures(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayCategoryFeatures.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.eBayCategoryFeatures;
            commandText += "(";
            commandText += "SiteID NVARCHAR(50) NOT NULL,";
            commandText += "CategoryID NVARCHAR(50) NOT NULL,";
            // The features mix BIT flags, INT counts, FLOAT amounts and unbounded text. Every
            // feature column is nullable, so a row can be saved with only its key.
            commandText += "AdFormatEnabled NVARCHAR(MAX) NULL,";
            commandText += "AttributeConversionEnabled NVARCHAR(MAX) NULL,";
            commandText += "BestOfferAutoAcceptEnabled BIT NULL,";
            commandText += "BestOfferAutoDeclineEnabled BIT NULL,";
            commandText += "BestOfferCounterEnabled BIT NULL,";
            commandText += "BestOfferEnabled BIT NULL,";
            commandText += "BuyerGuaranteeEnabled BIT NULL,";
            commandText += "ClassifiedAdAutoAcceptEnabled BIT NULL,";
            commandText += "ClassifiedAdAutoDeclineEnabled BIT NULL,";
            commandText += "ClassifiedAdBestOfferEnabled NVARCHAR(MAX) NULL,";
            commandText += "ClassifiedAdCompanyNameEnabled BIT NULL,";
            commandText += "ClassifiedAdContactByAddressEnabled BIT NULL,";
            commandText += "ClassifiedAdContactByEmailEnabled BIT NULL,";
            commandText += "ClassifiedAdContactByPhoneEnabled BIT NULL,";
            commandText += "ClassifiedAdCounterOfferEnabled BIT NULL,";
            commandText += "ClassifiedAdPaymentMethodEnabled NVARCHAR(MAX) NULL,";
            commandText += "ClassifiedAdPayPerLeadEnabled BIT NULL,";
            commandText += "ClassifiedAdPhoneCount INT NULL,";
            commandText += "ClassifiedAdShippingMethodEnabled BIT NULL,";
            commandText += "ClassifiedAdStreetCount INT NULL,";
            commandText += "CombinedFixedPriceTreatmentEnabled BIT NULL,";
            commandText += "CompatibleVehicleType NVARCHAR(50) NULL,";
            commandText += "ConditionEnabled NVARCHAR(MAX) NULL,";
            commandText += "ConditionValues NVARCHAR(MAX) NULL,";
            commandText += "CrossBorderTradeAustraliaEnabled BIT NULL,";
            commandText += "CrossBorderTradeGBEnabled BIT NULL,";
            commandText += "CrossBorderTradeNorthAmericaEnabled BIT NULL,";
            commandText += "DepositSupported BIT NULL,";
            commandText += "DutchBINEnabled BIT NULL,";
            commandText += "eBayMotorsProAdFormatEnabled NVARCHAR(MAX) NULL,";
            commandText += "eBayMotorsProAutoAcceptEnabled BIT NULL,";
            commandText += "eBayMotorsProAutoDeclineEnabled BIT NULL,";
            commandText += "eBayMotorsProBestOfferEnabled NVARCHAR(MAX) NULL,";
            commandText += "eBayMotorsProCompanyNameEnabled BIT NULL,";
            commandText += "eBayMotorsProContactByAddressEnabled BIT NULL,";
            commandText += "eBayMotorsProContactByEmailEnabled BIT NULL,";
            commandText += "eBayMotorsProContactByPhoneEnabled BIT NULL,";
            commandText += "eBayMotorsProCounterOfferEnabled BIT NULL,";
            commandText += "eBayMotorsProPaymentMethodCheckOutEnabled NVARCHAR(MAX) NULL,";
            commandText += "eBayMotorsProPhoneCount INT NULL,";
            commandText += "eBayMotorsProSellerContactDetailsEnabled BIT NULL,";
            commandText += "eBayMotorsProShippingMethodEnabled BIT NULL,";
            commandText += "eBayMotorsProStreetCount INT NULL,";
            commandText += "ExpressConditionRequired BIT NULL,";
            commandText += "ExpressEnabled BIT NULL,";
            commandText += "ExpressPicturesRequired BIT NULL,";
            commandText += "FreeGalleryPlusEnabled BIT NULL,";
            commandText += "FreePicturePackEnabled BIT NULL,";
            commandText += "GalleryFeaturedDurations NVARCHAR(MAX) NULL,";
            commandText += "GlobalShippingEnabled BIT NULL,";
            // FLOAT is approximate binary, unlike the DECIMAL amounts in other tables. A value
            // such as 0.1 is not stored exactly, so equality tests on these shipping costs can
            // fail.
            commandText += "Group1MaxFlatShippingCost FLOAT NULL,";
            // Each currency is kept in its own text column next to its amount. The table does not
            // check that the two columns are set together.
            commandText += "Group1MaxFlatShippingCostCurrency NVARCHAR(MAX) NULL,";
            commandText += "Group2MaxFlatShippingCost FLOAT NULL,";
            commandText += "Group2MaxFlatShippingCostCurrency NVARCHAR(MAX) NULL,";
            commandText += "Group3MaxFlatShippingCost FLOAT NULL,";
            commandText += "Group3MaxFlatShippingCostCurrency NVARCHAR(MAX) NULL,";
            commandText += "HandlingTimeEnabled BIT NULL,";
            commandText += "HomePageFeaturedEnabled BIT NULL,";
            commandText += "INEscrowWorkflowTimeline NVARCHAR(MAX) NULL,";
            commandText += "ItemCompatibilityEnabled NVARCHAR(MAX) NULL,";
            commandText += "ItemSpecificsEnabled NVARCHAR(MAX) NULL,";
            commandText += "ListingDuration NVARCHAR(MAX) NULL,";
            commandText += "LocalMarketAdFormatEnabled NVARCHAR(MAX) NULL,";
            commandText += "LocalMarketAutoAcceptEnabled BIT NULL,";
            commandText += "LocalMarketAutoDeclineEnabled BIT NULL,";
            commandText += "LocalMarketBestOfferEnabled NVARCHAR(MAX) NULL,";
            commandText += "LocalMarketCompanyNameEnabled BIT NULL,";
            commandText += "LocalMarketContactByAddressEnabled BIT NULL,";
            commandText += "LocalMarketContactByEmailEnabled BIT NULL,";
            commandText += "LocalMarketContactByPhoneEnabled BIT NULL,";
            commandText += "LocalMarketCounterOfferEnabled BIT NULL,";
            commandText += "LocalMarketNonSubscription BIT NULL,";
            commandText += "LocalMarketPaymentMethodCheckOutEnabled NVARCHAR(MAX) NULL,";
            commandText += "LocalMarketPhoneCount INT NULL,";
            commandText += "LocalMarketPremiumSubscription BIT NULL,";
            commandText += "LocalMarketRegularSubscription BIT NULL,";
            commandText += "LocalMarketSellerContactDetailsEnabled BIT NULL,";
            commandText += "LocalMarketShippingMethodEnabled BIT NULL,";
            commandText += "LocalMarketSpecialitySubscription BIT NULL,";
            commandText += "LocalMarketStreetCount INT NULL,";
            commandText += "MaxFlatShippingCost FLOAT NULL,";
            commandText += "MaxFlatShippingCostCurrency NVARCHAR(MAX) NULL,";
            // The compatibility counts are INT columns, so they have no two-decimal rounding and
            // are limited to the INT range.
            commandText += "MaxGranularFitmentCount INT NULL,";
            commandText += "MaxItemCompatibility INT NULL,";
            commandText += "MinimumReservePrice FLOAT NULL,";
            commandText += "MinItemCompatibility INT NULL,";
            commandText += "NonSubscription NVARCHAR(MAX) NULL,";
            commandText += "PaisaPayFullEscrowEnabled BIT NULL,";
            commandText += "PaymentMethod NVARCHAR(MAX) NULL,";
            commandText += "PaymentOptionsGroup NVARCHAR(MAX) NULL,";
            commandText += "PaymentProfileCategoryGroup NVARCHAR(MAX) NULL,";
            commandText += "PayPalBuyerProtectionEnabled BIT NULL,";
            commandText += "PayPalRequired BIT NULL,";
            commandText += "PayPalRequiredForStoreOwner BIT NULL,";
            commandText += "PremiumSubscription NVARCHAR(MAX) NULL,";
            commandText += "ProductCreationEnabled NVARCHAR(MAX) NULL,";
            commandText += "ProPackEnabled BIT NULL,";
            commandText += "ProPackPlusEnabled BIT NULL,";
            commandText += "RegularSubscription NVARCHAR(MAX) NULL,";
            commandText += "ReturnPolicyEnabled BIT NULL,";
            commandText += "ReturnPolicyProfileCategoryGroup NVARCHAR(MAX) NULL,";
            commandText += "RevisePriceAllowed BIT NULL,";
            commandText += "ReviseQuantityAllowed BIT NULL,";
            commandText += "SafePaymentRequired BIT NULL,";
            commandText += "SellerContactDetailsEnabled BIT NULL,";
            commandText += "ShippingProfileCategoryGroup NVARCHAR(MAX) NULL,";
            commandText += "ShippingTermsRequired BIT NULL,";
            commandText += "SkypeMeNonTransactionalEnabled BIT NULL,";
            commandText += "SkypeMeTransactionalEnabled BIT NULL,";
            commandText += "SpecialitySubscription NVARCHAR(MAX) NULL,";
            commandText += "StoreInventoryEnabled BIT NULL,";
            commandText += "StoreOwnerExtendedListingDurations NVARCHAR(MAX) NULL,";
            commandText += "TransactionConfirmationRequestEnabled BIT NULL,";
            commandText += "UserConsentRequired BIT NULL,";
            commandText += "ValueCategory BIT NULL,";
            commandText += "VariationsEnabled BIT NULL,";
            commandText += "VINSupported BIT NULL,";
            commandText += "VRMSupported BIT NULL,";
            commandText += "ValuePackEnabled BIT NULL,";
            commandText += "AdditionalCompatibilityEnabled BIT NULL,";
            commandText += "BrandMPNIdentifierEnabled BIT NULL,";
            commandText += "EANEnabled NVARCHAR(MAX) NULL,";
            commandText += "ISBNEnabled NVARCHAR(MAX) NULL,";
            commandText += "PickupDropOffEnabled BIT NULL,";
            commandText += "SellerProvidedTitleSupported BIT NULL,";
            commandText += "StoreOwnerExtendedListingDurationsEnabled BIT NULL,";
            commandText += "UPCEnabled NVARCHAR(MAX) NULL,";
            // The key is (50 + 50) × 2 = 200 bytes wide, so each category of a site has one
            // feature row.
            commandText += "CONSTRAINT " + "PK_eBayCategoryFeatures PRIMARY KEY " + "(" + "SiteID,CategoryID" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Old category IDs of a site and the categories that replaced them.
        /// </summary>
        public bool CreateTable_eBayCategoryMappings(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayCategoryMappings.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.eBayCategoryMappings;
            commandText += "(";
            commandText += "SiteID NVARCHAR(50) NOT NULL,";
            commandText += "OldCategoryID NVARCHAR(50) NOT NULL,";
            // NewCategoryID is outside the key. Each old ID maps to one new ID per site, and
            // several old IDs may map to the same new ID.
            commandText += "NewCategoryID NVARCHAR(50) NOT NULL,";
            // The key is (50 + 50) × 2 = 200 bytes wide, and there is no foreign key to
            // eBayCategories.
            commandText += "CONSTRAINT " + "PK_eBayCategoryMappings PRIMARY KEY " + "(" + "SiteID,OldCategoryID" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// The item specifics eBay recommends for each category, with their rules. ParentNames and
        /// ChildrenNames hold names separated by ";|;".
        /// </summary>
        public bool CreateTable_eBayCategorySpecificsNames(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayCategorySpecificsNames.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.eBayCategorySpecificsNames;
            commandText += "(";
            commandText += "SiteID NVARCHAR(50) NOT NULL,";
            commandText += "CategoryID NVARCHAR(50) NOT NULL,";
            // Name is the third key column and allows 100 characters. Its width matches the Name
            // and ParentName columns of the values table.
            commandText += "Name NVARCHAR(100) NOT NULL,";
            commandText += "HelpText NVARCHAR(MAX) NULL,";
            commandText += "HelpURL NVARCHAR(MAX) NULL,";
            commandText += "MinValues INT NULL,";
            commandText += "MaxValues INT NULL,";
            commandText += "SelectionMode NVARCHAR(50) NULL,";
            commandText += "ValueType NVARCHAR(50) NULL,";
            commandText += "ValueFormat NVARCHAR(50) NULL,";
            commandText += "VariationPicture NVARCHAR(50) NULL,";
            commandText += "VariationSpecifics NVARCHAR(50) NULL,";
            commandText += "ParentNames NVARCHAR(MAX) NULL,";
            commandText += "ChildrenNames NVARCHAR(MAX) NULL,";
            commandText += "LastUpdatedTime DATETIME NULL,";
            // IsUserCreated is NOT NULL with no DEFAULT, so every insert has to supply it.
            commandText += "IsUserCreated BIT NOT NULL,";
            // The key is (50 + 50 + 100) × 2 = 400 bytes wide, so each name appears once per
            // category and site.
            commandText += "CONSTRAINT " + "PK_eBayCategorySpecificsNames PRIMARY KEY " + "(" + "SiteID,CategoryID,Name" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// The values eBay recommends for each item specific of a category.
        /// </summary>
        public bool CreateTable_eBayCategorySpecificsValues(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayCategorySpecificsValues.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.eBayCategorySpecificsValues;
            commandText += "(";
            commandText += "SiteID NVARCHAR(50) NOT NULL,";
            commandText += "CategoryID NVARCHAR(50) NOT NULL,";
            commandText += "Name NVARCHAR(100) NOT NULL,";
            // Value is the fourth key column and allows 200 characters. ParentValue has the same
            // width.
            commandText += "Value NVARCHAR(200) NOT NULL,";
            commandText += "ParentName NVARCHAR(100) NULL,";
            commandText += "ParentValue NVARCHAR(200) NULL,";
            // IsUserCreated is NOT NULL with no DEFAULT, as in the names table.
            commandText += "IsUserCreated BIT NOT NULL,";
            // The key is (50 + 50 + 100 + 200) × 2 = 800 bytes wide. That leaves 100 bytes below
            // the 900-byte limit, so the key columns together can widen by at most 50 characters.
            commandText += "CONSTRAINT " + "PK_eBayCategorySpecificsValues PRIMARY KEY " + "(" + "SiteID,CategoryID,Name,Value" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// The charities registered with eBay for a site.
        /// </summary>
        public bool CreateTable_eBayCharities(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayCharities.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.eBayCharities;
            commandText += "(";
            commandText += "SiteID NVARCHAR(50) NOT NULL,";
            // CharityID allows 50 characters here but 255 in CharityProfiles. An ID longer than 50
            // characters fits CharityProfiles but is rejected by this table.
            commandText += "CharityID NVARCHAR(50) NOT NULL,";
            // The domain and region columns are nullable INTs stored as given.
            commandText += "CharityDomain1 INT NULL,";
            commandText += "CharityDomain2 INT NULL,";
            commandText += "CharityDomain3 INT NULL,";
            commandText += "CharityRegion INT NULL,";
            commandText += "Description NVARCHAR(MAX) NULL,";
            commandText += "ExternalID NVARCHAR(50) NULL,";
            commandText += "LogoURL NVARCHAR(MAX) NULL,";
            commandText += "LogoURLSelling NVARCHAR(MAX) NULL,";
            commandText += "Mission NVARCHAR(MAX) NULL,";
            commandText += "Name NVARCHAR(200) NULL,";
            commandText += "ShowMultipleDonationAmountInCheckout BIT NULL,";
            commandText += "PopularityIndex INT NULL,";
            commandText += "EIN NVARCHAR(50) NULL,";
            // LastUpdatedOn may be NULL here, unlike in DashboardCounts, where it is required.
            commandText += "LastUpdatedOn DATETIME NULL,";
            // The key is (50 + 50) × 2 = 200 bytes wide, so each charity appears once per site.
            commandText += "CONSTRAINT " + "PK_eBayCharities PRIMARY KEY " + "(" + "SiteID,CharityID" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// The versions of the compatibility search names and values last saved for a vehicle type.
        /// </summary>
        public bool CreateTable_eBayCompatibilitySearchDataVersion(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayCompatibilitySearchDataVersion.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.eBayCompatibilitySearchDataVersion;
            commandText += "(";
            commandText += "SiteID NVARCHAR(50) NOT NULL,";
            commandText += "CompatibleVehicleType NVARCHAR(50) NOT NULL,";
            // The versions are strings, so they compare as text: '10' sorts before '9'.
            commandText += "NamesVersion NVARCHAR(50) NULL,";
            commandText += "ValuesVersion NVARCHAR(50) NULL,";
            // The key is (50 + 50) × 2 = 200 bytes wide, so there is one version row per vehicle
            // type and site.
            commandText += "CONSTRAINT " + "PK_eBayCompatibilitySearchDataVersion PRIMARY KEY " + "(" + "SiteID,CompatibleVehicleType" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// The property names by which compatible vehicles are searched, with display name and order.
        /// </summary>
        public bool CreateTable_eBayCompatibilitySearchNames(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayCompatibilitySearchNames.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.eBayCompatibilitySearchNames;
            commandText += "(";
            commandText += "SiteID NVARCHAR(50) NOT NULL,";
            commandText += "CompatibleVehicleType NVARCHAR(50) NOT NULL,";
            commandText += "Name NVARCHAR(100) NOT NULL,";
            commandText += "DisplayName NVARCHAR(100) NULL,";
            // DisplaySequence is nullable. In an ascending sort, SQL Server puts NULLs first.
            commandText += "DisplaySequence INT NULL,";
            // The key is (50 + 50 + 100) × 2 = 400 bytes wide, so each name appears once per
            // vehicle type and site.
            commandText += "CONSTRAINT " + "PK_eBayCompatibilitySearchNames PRIMARY KEY " + "(" + "SiteID,CompatibleVehicleType,Name" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// The compatible vehicles of a type: PropertyValues holds all names and values, PropertyValue1
        /// to PropertyValue7 the values one by one (the UK, AU and DE cars' fitments have seven).
        /// </summary>
        public bool CreateTable_eBayCompatibilitySearchValues(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayCompatibilitySearchValues.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.eBayCompatibilitySearchValues;
            commandText += "(";
            commandText += "SiteID NVARCHAR(50) NOT NULL,";
            commandText += "CompatibleVehicleType NVARCHAR(50) NOT NULL,";
            // The seven single-value columns are nullable and outside the key, so a row may fill
            // fewer than seven of them.
            commandText += "PropertyValue1 NVARCHAR(100) NULL,";
            commandText += "PropertyValue2 NVARCHAR(100) NULL,";
            commandText += "PropertyValue3 NVARCHAR(100) NULL,";
            commandText += "PropertyValue4 NVARCHAR(100) NULL,";
            commandText += "PropertyValue5 NVARCHAR(100) NULL,";
            commandText += "PropertyValue6 NVARCHAR(100) NULL,";
            commandText += "PropertyValue7 NVARCHAR(100) NULL,";
            // PropertyValues is the required key column that makes each vehicle row distinct, so
            // two rows with the same combined text collide even if their single-value columns
            // differ.
            commandText += "PropertyValues NVARCHAR(300) NOT NULL,";
            // The key is (50 + 50 + 300) × 2 = 800 bytes wide. Widening PropertyValues beyond 350
            // characters would let maximum-length keys pass the 900-byte limit.
            commandText += "CONSTRAINT " + "PK_eBayCompatibilitySearchValues PRIMARY KEY " + "(" + "SiteID,CompatibleVehicleType,PropertyValues" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// The theme groups of eBay's description templates for a site.
        /// </summary>
        public bool CreateTable_eBayDescTemplateGroups(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayDescTemplateGroups.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.eBayDescTemplateGroups;
            commandText += "(";
            // The column is spelled SiteId here, unlike SiteID in most tables. Queries must match
            // that spelling where the database collation is case-sensitive.
            commandText += "SiteId NVARCHAR(50) NOT NULL,";
            // GroupId is an INT supplied by the caller, not an IDENTITY.
            commandText += "GroupId INT NOT NULL,";
            commandText += "GroupName NVARCHAR(200) NULL,";
            // The key is 50 × 2 + 4 = 104 bytes wide, so each group ID appears once per site.
            commandText += "CONSTRAINT " + "PK_eBayDescTemplateGroups PRIMARY KEY " + "(" + "SiteId,GroupId" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// eBay's description templates (themes and layouts) for a site.
        /// </summary>
        public bool CreateTable_eBayDescTemplates(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayDescTemplates.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.eBayDescTemplates;
            commandText += "(";
            commandText += "SiteId NVARCHAR(50) NOT NULL,";
            // Id is an INT supplied by the caller, not an IDENTITY.
            commandText += "Id INT NOT NULL,";
            // GroupId may be NULL and has no foreign key to eBayDescTemplateGroups, so a template
            // may name a group that is absent.
            commandText += "GroupId INT NULL,";
            commandText += "ImageURL NVARCHAR(MAX) NULL,";
            commandText += "Name NVARCHAR(200) NULL,";
            commandText += "TemplateXML NVARCHAR(MAX) NULL,";
            commandText += "Type NVARCHAR(50) NULL,";
            // The key is 50 × 2 + 4 = 104 bytes wide, so each template ID appears once per site.
            commandText += "CONSTRAINT " + "PK_eBayDescTemplates PRIMARY KEY " + "(" + "SiteId,Id" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// The eBay details of a site, one row per entry of each detail type.
        /// </summary>
        public bool CreateTable_eBayDetails(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayDetails.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.eBayDetails;
            commandText += "(";
            commandText += "SiteID NVARCHAR(50) NOT NULL,";
            commandText += "DetailType NVARCHAR(100) NOT NULL,";
            // DetailType and DetailID are required strings of up to 100 characters, so many
            // entries may share a type.
            commandText += "DetailID NVARCHAR(100) NOT NULL,";
            commandText += "Description NVARCHAR(MAX) NULL,";
            commandText += "ExtraInfo NVARCHAR(MAX) NULL,";
            // Version is text, not a number, so versions compare as strings.
            commandText += "Version NVARCHAR(50) NULL,";
            commandText += "UpdateTime DATETIME NULL,";
            // The key is (50 + 100 + 100) × 2 = 500 bytes wide, so each DetailID appears once per
            // type and site.
            commandText += "CONSTRAINT " + "PK_eBayDetails PRIMARY KEY " + "(" + "SiteID,DetailType,DetailID" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// The listing durations of each duration set of a site.
        /// </summary>
        public bool CreateTable_eBayListingDurations(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayListingDurations.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.eBayListingDurations;
            commandText += "(";
            commandText += "SiteID NVARCHAR(50) NOT NULL,";
            commandText += "DurationSetID INT NOT NULL,";
            // Duration is a string key column, so each duration appears once per set and site but
            // may appear in many sets.
            commandText += "Duration NVARCHAR(50) NOT NULL,";
            // The key is (50 + 50) × 2 + 4 = 204 bytes wide.
            commandText += "CONSTRAINT " + "PK_eBayListingDurations PRIMARY KEY " + "(" + "SiteID,DurationSetID,Duration" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Messages within a dispute; MessageID is unique inside its site and dispute.
        /// </summary>
        public bool CreateTable_DisputeMessages(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.DisputeMessages.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.DisputeMessages;
            commandText += "(";
            // SiteID allows 15 characters here but 50 in the eBay reference tables. A site value
            // longer than 15 characters fits those tables but is rejected here.
            commandText += "SiteID NVARCHAR(15) NOT NULL,";
            commandText += "DisputeID NVARCHAR(20) NOT NULL,";
            // MessageID is an INT supplied by the caller, not an IDENTITY.
            commandText += "MessageID INT NOT NULL,";
            commandText += "MessageSource NVARCHAR(50) NULL,";
            commandText += "MessageCreationTime DATETIME NULL,";
            commandText += "MessageText NVARCHAR(MAX) NULL,";
            // The key is (15 + 20) × 2 + 4 = 74 bytes wide. No foreign key to Disputes is
            // declared, so messages may exist for a dispute that has no row.
            commandText += "CONSTRAINT " + "PK_DisputeMessages PRIMARY KEY " + "(" + "SiteID,DisputeID,MessageID" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Disputes, keyed per site.
        /// </summary>
        public bool CreateTable_Disputes(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.Disputes.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.Disputes;
            commandText += "(";
            commandText += "SiteID NVARCHAR(15) NOT NULL,";
            // DisputeID allows 20 characters, the same width as in DisputeMessages.
            commandText += "DisputeID NVARCHAR(20) NOT NULL,";
            commandText += "eBayUserID NVARCHAR(50) NULL,";
            commandText += "DisputeRecordType NVARCHAR(50) NULL,";
            commandText += "DisputeState NVARCHAR(50) NULL,";
            commandText += "DisputeStatus NVARCHAR(50) NULL,";
            // OtherPartyRole allows only 10 characters. A longer value is rejected on insert.
            commandText += "OtherPartyRole NVARCHAR(10) NULL,";
            commandText += "OtherPartyName NVARCHAR(255) NULL,";
            commandText += "OrderLineItemID NVARCHAR(50) NULL,";
            commandText += "ItemID NVARCHAR(25) NULL,";
            commandText += "TransactionID NVARCHAR(25) NULL,";
            commandText += "DisputeReason NVARCHAR(50) NULL,";
            // DisputeExplanation allows 50 characters, the same width as DisputeReason.
            commandText += "DisputeExplanation NVARCHAR(50) NULL,";
            commandText += "DisputeCreditEligibility NVARCHAR(50) NULL,";
            commandText += "DisputeCreatedTime DATETIME NULL,";
            commandText += "DisputeModifiedTime DATETIME NULL,";
            // DisputeResolutionTypes is unbounded text, so the database imposes no format on the
            // values it holds.
            commandText += "DisputeResolutionTypes NVARCHAR(MAX) NULL,";
            // The key is (15 + 20) × 2 = 70 bytes wide, so each dispute appears once per site.
            commandText += "CONSTRAINT " + "PK_Disputes PRIMARY KEY " + "(" + "SiteID,DisputeID" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// One summary row per site and eBay user; every counter defaults to 0.
        /// </summary>
        public bool CreateTable_DisputeSummary(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.DisputeSummary.ToString(), tableNames)) return true;
            string commandText = "CREATE TABLE " + TableNamesEnum.DisputeSummary;
            commandText += "(";
            commandText += "SiteID NVARCHAR(15) NOT NULL,";
            // eBayUserID is required and part of the key, so there is one summary row per user and
            // site.
            commandText += "eBayUserID NVARCHAR(50) NOT NULL,";
            // A DEFAULT applies only when an insert omits the column. An insert that names only
            // SiteID and eBayUserID gets a row of zeros, while an explicit NULL is still rejected
            // by NOT NULL.
            commandText += "AllInvolvedDisputesCount INT NOT NULL DEFAULT 0,";
            commandText += "DisputesAwaitingMyResponseCount INT NOT NULL DEFAULT 0,";
            commandText += "DisputesAwaitingOtherPartyResponseCount INT NOT NULL DEFAULT 0,";
            commandText += "AllInvolvedClosedDisputesCount INT NOT NULL DEFAULT 0,";
            commandText += "EligibleForCreditCount INT NOT NULL DEFAULT 0,";
            commandText += "UnpaidItemDisputesCount INT NOT NULL DEFAULT 0,";
            commandText += "ItemNotReceivedDisputesCount INT NOT NULL DEFAULT 0,";
            // The key is (15 + 50) × 2 = 130 bytes wide.
            commandText += "CONSTRAINT " + "PK_DisputeSummary PRIMARY KEY " + "(" + "SiteID,eBayUserID" + ")";
            commandText += ")";
            using (SqlConnection connection = (SqlConnection)GetConnection(true))
            {
                SqlCommand command = new SqlCommand(commandText, connection);
                command.ExecuteNonQuery();
            }
            return true;
        }
    }
}
