/*
 * Creates the SQL Server tables that hold one customer's data and copies local DataTables into
 * them. CreateAllTables walks every TableNamesEnum name, optionally dropping each table first. The
 * string and enum CreateTable overloads dispatch to one CreateTable_ method per table; each
 * returns at once if the name is already in the snapshot it is given, and otherwise runs CREATE
 * TABLE and then its index statements. Most tables put CustomerID first in their primary key,
 * while the names in eBaySiteSpecificTables get no added CustomerID column, are never deleted per
 * customer, and are counted per site. SaveTableInCloud deletes the current customer's rows, sends
 * the new rows in batches of BATCH_SIZE through SaveChanges, and reports progress on a
 * SelectedTableRecord.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Common;
using Main.DatabaseManager;
using Main.ViewModel;

namespace Main.AzureDbManager
{
    /// <summary>
    /// Builds on SQLServerDatabaseManagerType and calls its GetConnection, DoesTableExist,
    /// GetListOfTableNames, DropTable, SaveChanges, ExecuteSQL, ExecuteCountSQL and
    /// GetDbParameters. This type adds the table definitions, the batched upload and the customer
    /// and site counts. Instances are stateful only through eBaySiteSpecificTables and the progress
    /// lock.
    /// </summary>
    public class AzureDbManagerType : SQLServerDatabaseManagerType
    {
        /// <summary>
        /// Names of tables that get special handling in three places. On upload no CustomerID
        /// column is added to their rows. DeleteCustomerDataFromTable refuses to delete from them.
        /// They are counted per site instead of per customer. HashSet&lt;string&gt; uses
        /// case-sensitive ordinal comparison by default, so a caller's name must match the enum
        /// spelling exactly. The set is public and mutable, so adding or removing a name later
        /// changes all three behaviours for that table.
        /// </summary>
        public HashSet<string> eBaySiteSpecificTables = new HashSet<string>();

        /// <summary>
        /// Number of rows sent per SaveChanges call in SaveTableInCloudInBatchMode. For example, 60
        /// rows go out as 25, 25 and a final 10. Exactly 50 rows go out as 25, 25 and a final call
        /// holding zero rows.
        /// </summary>
        private static int BATCH_SIZE = 25;

        /// <summary>
        /// Name of the long column appended to the upload copy of every non-site table. It has to
        /// match the CustomerID column that the CreateTable_ methods declare, because the delete
        /// and count queries filter on that name.
        /// </summary>
        private static string CUSTOMER_ID = "CustomerID";

        /// <summary>
        /// Passes every connection setting to the base constructor unchanged, then registers the 17
        /// site-specific table names. Nothing here opens a connection or touches the database.
        /// </summary>
        public AzureDbManagerType(string serverName, string instanceName, string databaseName = null,
            bool isNTAuthentication = false, string userName = null, string password = null)
            : base(serverName, instanceName, databaseName, isNTAuthentication, userName, password)
        {
            // Each entry is the enum member's ToString(). That is the same form the CreateTable_
            // methods and the upload code use for table names, so lookups in the set compare like
            // with like.
            eBaySiteSpecificTables.Add(TableNamesEnum.eBayCategories.ToString());
            eBaySiteSpecificTables.Add(TableNamesEnum.eBayCategoryFeatures.ToString());
            eBaySiteSpecificTables.Add(TableNamesEnum.eBayCategoryMappings.ToString());
            eBaySiteSpecificTables.Add(TableNamesEnum.eBayCategorySpecificsNames.ToString());
            eBaySiteSpecificTables.Add(TableNamesEnum.eBayCategorySpecificsValues.ToString());
            eBaySiteSpecificTables.Add(TableNamesEnum.eBayCharities.ToString());
            eBaySiteSpecificTables.Add(TableNamesEnum.eBayCompatibilitySearchDataVersion.ToString());
            eBaySiteSpecificTables.Add(TableNamesEnum.eBayCompatibilitySearchNames.ToString());
            eBaySiteSpecificTables.Add(TableNamesEnum.eBayCompatibilitySearchValues.ToString());
            eBaySiteSpecificTables.Add(TableNamesEnum.eBayDescTemplateGroups.ToString());
            eBaySiteSpecificTables.Add(TableNamesEnum.eBayDescTemplates.ToString());
            eBaySiteSpecificTables.Add(TableNamesEnum.eBayDetails.ToString());
            eBaySiteSpecificTables.Add(TableNamesEnum.eBayListingDurations.ToString());
            eBaySiteSpecificTables.Add(TableNamesEnum.eBayReturnPolicies.ToString());
            eBaySiteSpecificTables.Add(TableNamesEnum.eBayShippingService.ToString());
            eBaySiteSpecificTables.Add(TableNamesEnum.eBaySiteProperties.ToString());
            eBaySiteSpecificTables.Add(TableNamesEnum.ShippingServiceOptions.ToString());
        }

        #region CreateAllTables

        /// <summary>
        /// Enum.GetNames returns names sorted by their underlying values, so tables are created in
        /// that order and not by dependency. None of the CREATE TABLE statements here declares a
        /// foreign key, so order does not affect them. When dropTableBeforeCreating is false, a
        /// table that already exists keeps its current columns and indexes, because the
        /// CreateTable_ methods only return early for it.
        /// </summary>
        public override void CreateAllTables(bool dropTableBeforeCreating = false)
        {
            // One snapshot of existing table names is shared by every CreateTable_ call in the
            // loop. It is refreshed after each drop, not after a table is created.
            var tableNames = GetListOfTableNames();
            foreach (var tableName in Enum.GetNames(typeof (TableNamesEnum)))
            {
                // Parsing a name that GetNames has just returned cannot fail. This round trip only
                // turns the string back into the enum member for the typed overload.
                var tableNameEnum = (TableNamesEnum) Enum.Parse(typeof (TableNamesEnum), tableName);
                if (dropTableBeforeCreating)
                {
                    DropTable(tableNameEnum.ToString());
                    tableNames = GetListOfTableNames();
                }
                // The shared snapshot is enough without a refresh after each create, because each
                // enum name occurs once in the loop. No table is checked again after the loop has
                // built it.
                var result = CreateTable(tableNameEnum, tableNames);
                // A false result, such as the switch's default branch gives for an enum member
                // without a case, is passed to Ensure.IsTrue along with a message naming the
                // table.
                Ensure.IsTrue(result, "Table: " + tableName + " could not be created");
            }
        }

        #endregion

        #region CreateTable

        /// <summary>
        /// Enum.Parse with this overload is case-sensitive. It throws ArgumentException for a name
        /// that is not a TableNamesEnum member, and ArgumentNullException for null, so an unknown
        /// name never reaches the switch and never yields false.
        /// </summary>
        public bool CreateTable(string tableName, string[] tableNames)
        {
            var tableNameEnum = (TableNamesEnum) Enum.Parse(typeof (TableNamesEnum), tableName);
            return CreateTable(tableNameEnum, tableNames);
        }

        /// <summary>
        /// Chooses the CreateTable_ method for the member and returns its result. tableNames is the
        /// caller's snapshot of existing tables and is only read. To add a table, a maintainer
        /// needs both a new enum member and a case here; without the case the member falls to
        /// default and returns false.
        /// </summary>
        public bool CreateTable(TableNamesEnum tableNameEnum, string[] tableNames)
        {
            var result = false;
            switch (tableNameEnum)
            {
                case TableNamesEnum.AccountEntries:
                    result = CreateTable_AccountEntries(tableNames);
                    break;
                case TableNamesEnum.Addresses:
                    result = CreateTable_Addresses(tableNames);
                    break;
                case TableNamesEnum.AdTemplates:
                    result = CreateTable_AdTemplates(tableNames);
                    break;
                case TableNamesEnum.AdTemplateTags:
                    result = CreateTable_AdTemplateTags(tableNames);
                    break;
                case TableNamesEnum.CharityProfiles:
                    result = CreateTable_CharityProfiles(tableNames);
                    break;
                case TableNamesEnum.CISNamesAndValues:
                    result = CreateTable_CISNamesAndValues(tableNames);
                    break;
                case TableNamesEnum.ClientComputerSessions:
                    result = CreateTable_ClientComputerSessions(tableNames);
                    break;
                case TableNamesEnum.Consignors:
                    result = CreateTable_Consignors(tableNames);
                    break;
                case TableNamesEnum.ConsignorPolicies:
                    result = CreateTable_ConsignorPolicies(tableNames);
                    break;
                case TableNamesEnum.ConsignorPolicyRates:
                    result = CreateTable_ConsignorPolicyRates(tableNames);
                    break;
                case TableNamesEnum.CustomFields:
                    result = CreateTable_CustomFields(tableNames);
                    break;
                case TableNamesEnum.DashboardCounts:
                    result = CreateTable_DashboardCounts(tableNames);
                    break;
                case TableNamesEnum.DisputeMessages:
                    result = CreateTable_DisputeMessages(tableNames);
                    break;
                case TableNamesEnum.Disputes:
                    result = CreateTable_Disputes(tableNames);
                    break;
                case TableNamesEnum.DisputeSummary:
                    result = CreateTable_DisputeSummary(tableNames);
                    break;
                case TableNamesEnum.eBayCategories:
                    result = CreateTable_eBayCategories(tableNames);
                    break;
                case TableNamesEnum.eBayCategoryFeatures:
                    result = CreateTable_eBayCategoryFeatures(tableNames);
                    break;
                case TableNamesEnum.eBayCategorySpecificsNames:
                    result = CreateTable_eBayCategorySpecificsNames(tableNames);
                    break;
                case TableNamesEnum.eBayCategorySpecificsValues:
                    result = CreateTable_eBayCategorySpecificsValues(tableNames);
                    break;
                case TableNamesEnum.eBayCategoryMappings:
                    result = CreateTable_eBayCategoryMappings(tableNames);
                    break;
                case TableNamesEnum.eBayCharities:
                    result = CreateTable_eBayCharities(tableNames);
                    break;
                case TableNamesEnum.eBayCompatibilitySearchDataVersion:
                    result = CreateTable_eBayCompatibilitySearchDataVersion(tableNames);
                    break;
                case TableNamesEnum.eBayCompatibilitySearchNames:
                    result = CreateTable_eBayCompatibilitySearchNames(tableNames);
                    break;
                case TableNamesEnum.eBayCompatibilitySearchValues:
                    result = CreateTable_eBayCompatibilitySearchValues(tableNames);
                    break;
                case TableNamesEnum.eBayDescTemplateGroups:
                    result = CreateTable_eBayDescTemplateGroups(tableNames);
                    break;
                case TableNamesEnum.eBayDescTemplates:
                    result = CreateTable_eBayDescTemplates(tableNames);
                    break;
                case TableNamesEnum.eBayDetails:
                    result = CreateTable_eBayDetails(tableNames);
                    break;
                case TableNamesEnum.FacebookAccounts:
                    result = CreateTable_FacebookAccounts(tableNames);
                    break;
                case TableNamesEnum.Folders:
                    result = CreateTable_Folders(tableNames);
                    break;
                case TableNamesEnum.FolderContents:
                    result = CreateTable_FolderContents(tableNames);
                    break;
                case TableNamesEnum.Listing:
                    result = CreateTable_Listing(tableNames);
                    break;
                case TableNamesEnum.ListingTemplates:
                    result = CreateTable_ListingTemplates(tableNames);
                    break;
                case TableNamesEnum.ListingAutomationRules:
                    result = CreateTable_ListingAutomationRules(tableNames);
                    break;
                case TableNamesEnum.ListingRules:
                    result = CreateTable_ListingRules(tableNames);
                    break;
                case TableNamesEnum.ListingsPosted:
                    result = CreateTable_ListingsPosted(tableNames);
                    break;
                case TableNamesEnum.ListingsTweeted:
                    result = CreateTable_ListingsTweeted(tableNames);
                    break;
                case TableNamesEnum.ListingBestOffers:
                    result = CreateTable_ListingBestOffers(tableNames);
                    break;
                case TableNamesEnum.ListingBRD:
                    result = CreateTable_ListingBRD(tableNames);
                    break;
                case TableNamesEnum.ListingCompatibilities:
                    result = CreateTable_ListingCompatibilities(tableNames);
                    break;
                case TableNamesEnum.ListingShippingCostOverride:
                    result = CreateTable_ListingShippingCostOverride(tableNames);
                    break;
                case TableNamesEnum.ListingTemplateCompatibilities:
                    result = CreateTable_ListingTemplateCompatibilities(tableNames);
                    break;
                case TableNamesEnum.ListingTemplateShippingCostOverride:
                    result = CreateTable_ListingTemplateShippingCostOverride(tableNames);
                    break;
                case TableNamesEnum.ListingItemSpecifics:
                    result = CreateTable_ListingItemSpecifics(tableNames);
                    break;
                case TableNamesEnum.ListingTemplateItemSpecifics:
                    result = CreateTable_ListingTemplateItemSpecifics(tableNames);
                    break;
                case TableNamesEnum.ListingVariationPictures:
                    result = CreateTable_ListingVariationPictures(tableNames);
                    break;
                case TableNamesEnum.ListingTemplateVariationPictures:
                    result = CreateTable_ListingTemplateVariationPictures(tableNames);
                    break;
                case TableNamesEnum.ListingVariations:
                    result = CreateTable_ListingVariations(tableNames);
                    break;
                case TableNamesEnum.ListingTemplateVariations:
                    result = CreateTable_ListingTemplateVariations(tableNames);
                    break;
                case TableNamesEnum.eBayListingDurations:
                    result = CreateTable_eBayListingDurations(tableNames);
                    break;
                case TableNamesEnum.eBayMessages:
                    result = CreateTable_eBayMessages(tableNames);
                    break;
                case TableNamesEnum.eBayOffers:
                    result = CreateTable_eBayOffers(tableNames);
                    break;
                case TableNamesEnum.eBayPaymentProfiles:
                    result = CreateTable_eBayPaymentProfiles(tableNames);
                    break;
                case TableNamesEnum.Purchases:
                    result = CreateTable_Purchases(tableNames);
                    break;
                case TableNamesEnum.PurchaseTransactions:
                    result = CreateTable_PurchaseTransactions(tableNames);
                    break;
                case TableNamesEnum.eBayReturnPolicies:
                    result = CreateTable_eBayReturnPolicies(tableNames);
                    break;
                case TableNamesEnum.eBayReturnPolicyProfiles:
                    result = CreateTable_eBayReturnPolicyProfiles(tableNames);
                    break;
                case TableNamesEnum.eBaySellerAccounts:
                    result = CreateTable_eBaySellerAccounts(tableNames);
                    break;
                case TableNamesEnum.eBayShippingService:
                    result = CreateTable_eBayShippingService(tableNames);
                    break;
                case TableNamesEnum.eBaySiteProperties:
                    result = CreateTable_eBaySiteProperties(tableNames);
                    break;
                case TableNamesEnum.StorageLocations:
                    result = CreateTable_StorageLocations(tableNames);
                    break;
                case TableNamesEnum.StoreCategories:
                    result = CreateTable_StoreCategories(tableNames);
                    break;
                case TableNamesEnum.Suppliers:
                    result = CreateTable_Suppliers(tableNames);
                    break;
                case TableNamesEnum.Transactions:
                    result = CreateTable_Transactions(tableNames);
                    break;
                case TableNamesEnum.Pictures:
                    result = CreateTable_Pictures(tableNames);
                    break;
                case TableNamesEnum.ProductPictures:
                    result = CreateTable_ProductPictures(tableNames);
                    break;
                case TableNamesEnum.Inventory:
                    result = CreateTable_Inventory(tableNames);
                    break;
                case TableNamesEnum.InvoiceTemplates:
                    result = CreateTable_InvoiceTemplates(tableNames);
                    break;
                case TableNamesEnum.InvoiceTemplateTags:
                    result = CreateTable_InvoiceTemplateTags(tableNames);
                    break;
                case TableNamesEnum.Jobs:
                    result = CreateTable_Jobs(tableNames);
                    break;
                case TableNamesEnum.Products:
                    result = CreateTable_Products(tableNames);
                    break;
                case TableNamesEnum.ProductsDescription:
                    result = CreateTable_ProductsDescription(tableNames);
                    break;
                case TableNamesEnum.Queue:
                    result = CreateTable_Queue(tableNames);
                    break;
                case TableNamesEnum.Messages:
                    result = CreateTable_Messages(tableNames);
                    break;
                case TableNamesEnum.Orders:
                    result = CreateTable_Orders(tableNames);
                    break;
                case TableNamesEnum.PerformanceData:
                    result = CreateTable_PerformanceData(tableNames);
                    break;
                case TableNamesEnum.Settings:
                    result = CreateTable_Settings(tableNames);
                    break;
                case TableNamesEnum.eBayShippingProfiles:
                    result = CreateTable_eBayShippingProfiles(tableNames);
                    break;
                case TableNamesEnum.eBayShippingPolicyInfoService:
                    result = CreateTable_eBayShippingPolicyInfoService(tableNames);
                    break;
                case TableNamesEnum.eBayShippingDiscountProfiles:
                    result = CreateTable_eBayShippingDiscountProfiles(tableNames);
                    break;
                case TableNamesEnum.ShippingServiceOptions:
                    result = CreateTable_ShippingServiceOptions(tableNames);
                    break;
                case TableNamesEnum.TwitterAccounts:
                    result = CreateTable_TwitterAccounts(tableNames);
                    break;
                case TableNamesEnum.PromotedListings:
                    result = CreateTable_PromotedListings(tableNames);
                    break;
                case TableNamesEnum.Promotions:
                    result = CreateTable_Promotions(tableNames);
                    break;
                case TableNamesEnum.PropertyNameAndValueGroups:
                    result = CreateTable_PropertyNameAndValueGroups(tableNames);
                    break;
                case TableNamesEnum.PropertyNamesAndValues:
                    result = CreateTable_PropertyNamesAndValues(tableNames);
                    break;
                case TableNamesEnum.Users:
                    result = CreateTable_Users(tableNames);
                    break;
                case TableNamesEnum.Views:
                    result = CreateTable_Views(tableNames);
                    break;
                case TableNamesEnum.ViewColumns:
                    result = CreateTable_ViewColumns(tableNames);
                    break;
                // Reached only for members that have no case above. result stays false, nothing is
                // created and no exception is raised here.
                default:
                    break;
            }
            // Returns whatever the chosen method returned. The CreateTable_ methods in this class
            // return true both when they create the table and when it already exists, so true does
            // not mean the table is new.
            return result;
        }

        /// <summary>
        /// Shows the pattern every CreateTable_ method below follows. It returns true at once if
        /// DoesTableExist finds the name in the snapshot. Otherwise it builds the statement from
        /// column clauses that each end in a comma, with the constraint clause last. It runs that
        /// statement, then any index statements, on one connection. A SqlException from
        /// ExecuteNonQuery propagates to the caller instead of turning into false. Here the
        /// six-column key makes a row unique per customer, date, entry type, item, reference and
        /// memo.
        /// </summary>
        public bool CreateTable_AccountEntries(string[] tableNames)
        {
            // An existing table returns before any index statement runs, so indexes are created
            // only together with a new table. If an index statement throws after the table was
            // created, the table stays, and later calls return at this check without retrying the
            // index.
            if (DoesTableExist(TableNamesEnum.AccountEntries.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.AccountEntries;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "Date DATETIME NOT NULL,";
            command += "EntryType NVARCHAR(50) NOT NULL,";
            command += "ItemID NVARCHAR(25) NOT NULL,";
            command += "RefNumber NVARCHAR(100) NOT NULL,";
            command += "Memo NVARCHAR(255) NOT NULL,";
            command += "TransactionID NVARCHAR(25) NULL,";
            command += "OrderLineItemID NVARCHAR(75) NULL,";
            command += "GrossDetailAmount DECIMAL(15,2) NULL,";
            command += "NetDetailAmount DECIMAL(15,2) NULL,";
            command += "VATPercent DECIMAL(15,2) NULL,";
            command += "Balance DECIMAL(15,2) NULL,";
            command += "ConversionRate DECIMAL(15,2) NULL,";
            command += "Description NVARCHAR(MAX) NULL,";
            command += "ReceivedTopRatedDiscount BIT NULL,";
            command += "Processed BIT NULL,";
            // All six key columns are declared NOT NULL above, which SQL Server requires for
            // primary key columns. Making one of them nullable would make this statement fail.
            command += "CONSTRAINT PK_AccountEntries PRIMARY KEY (CustomerID, Date, EntryType, ItemID, RefNumber, Memo)";
            command += ")";

            // ExecuteNonQuery needs an open connection and the code never calls Open, so
            // GetConnection has to return an open SqlConnection. The cast throws
            // InvalidCastException if it returns a different DbConnection type. The using block
            // disposes the connection after the table and index statements have run.
            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();

                // This index statement writes the table name as a literal instead of using
                // TableNamesEnum.AccountEntries, so renaming the enum member would not change it.
                // The index is non-unique and lets a customer have several entries for one ItemID.
                command = "CREATE INDEX IDX_AccountEntries_ItemID ON [AccountEntries] (CustomerID, ItemID)";
                myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Addresses are keyed by CustomerID and a numeric AddressID. Every descriptive column is
        /// optional, so a row can be inserted with only the key. BTAddressID is a separate,
        /// nullable BIGINT that is not part of the key.
        /// </summary>
        public bool CreateTable_Addresses(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.Addresses.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.Addresses;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "AddressID BIGINT NOT NULL,";
            // eBayAddressID has neither NULL nor NOT NULL, so its nullability follows the
            // connection's default setting at creation time, unlike the other columns that state
            // it explicitly.
            command += "eBayAddressID NVARCHAR(50),";
            command += "AddressOwner NVARCHAR(15) NULL,";
            command += "AddressUsage  NVARCHAR(25) NULL,";

            command += "CityName NVARCHAR(100) NULL,";
            command += "CompanyName NVARCHAR(100) NULL,";
            command += "Country NVARCHAR(2) NULL,";
            command += "CountryName NVARCHAR(100) NULL,";
            command += "County NVARCHAR(100) NULL,";
            command += "ExternalAddressID NVARCHAR(50) NULL,";
            command += "FirstName NVARCHAR(50) NULL,";
            command += "LastName NVARCHAR(50) NULL,";
            command += "Name NVARCHAR(100) NULL,";
            command += "InternationalName NVARCHAR(50) NULL,";
            command += "InternationalStateAndCity NVARCHAR(50) NULL,";
            command += "InternationalStreet NVARCHAR(50) NULL,";
            command += "Phone NVARCHAR(50) NULL,";
            command += "PhoneAreaOrCityCode NVARCHAR(10) NULL,";
            command += "PhoneCountryCode NVARCHAR(2) NULL,";
            command += "PhoneCountryPrefix NVARCHAR(10) NULL,";
            command += "PhoneLocalNumber NVARCHAR(25) NULL,";
            command += "Phone2 NVARCHAR(50) NULL,";
            command += "Phone2AreaOrCityCode NVARCHAR(10) NULL,";
            command += "Phone2CountryCode NVARCHAR(2) NULL,";
            command += "Phone2CountryPrefix NVARCHAR(10) NULL,";
            command += "Phone2LocalNumber NVARCHAR(25) NULL,";
            command += "PostalCode NVARCHAR(25) NULL,";
            command += "ReferenceID NVARCHAR(25) NULL,";
            command += "StateOrProvince NVARCHAR(100) NULL,";
            command += "Street NVARCHAR(255) NULL,";
            command += "Street1 NVARCHAR(255) NULL,";
            command += "Street2 NVARCHAR(255) NULL,";
            command += "BTAddressID BIGINT NULL,";
            command += "CONSTRAINT PK_Addresses PRIMARY KEY (CustomerID, AddressID)";
            command += ")";

            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();

                // This index on (CustomerID, eBayAddressID) is not unique, so several rows of one
                // customer may share an eBay address id, or all have it empty.
                command = "CREATE INDEX IDX_Addresses_eBayAddressID ON [" + TableNamesEnum.Addresses +
                          "] (CustomerID, eBayAddressID)";
                myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// One row per customer and TemplateID. Title is required with no default, while the HTML
        /// body and BTTemplateID may be NULL. No secondary index is created, so the key is the only
        /// index.
        /// </summary>
        public bool CreateTable_AdTemplates(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.AdTemplates.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.AdTemplates;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "TemplateID BIGINT NOT NULL,";
            command += "Title NVARCHAR(100) NOT NULL,";
            command += "HTMLContent NVARCHAR(MAX) NULL,";
            command += "BTTemplateID BIGINT NULL,";
            command += "CONSTRAINT PK_AdTemplates PRIMARY KEY (CustomerID, TemplateID)";
            command += ")";

            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Tags are keyed by TagName within a customer, so the same tag name can exist once for
        /// each customer. Description and IsSystem are NOT NULL with no default, so every insert
        /// must supply them.
        /// </summary>
        public bool CreateTable_AdTemplateTags(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.AdTemplateTags.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.AdTemplateTags;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "TagName NVARCHAR(100) NOT NULL,";
            command += "Description NVARCHAR(250) NOT NULL,";
            command += "HTMLContent NVARCHAR(MAX) NULL,";
            command += "IsSystem BIT NOT NULL,";
            command += "CONSTRAINT PK_AdTemplateTags PRIMARY KEY (CustomerID, TagName)";
            command += ")";

            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Keyed by customer and CharityProfileID, with CharityID as a required string.
        /// DonationPercent DECIMAL(5,2) holds values from -999.99 to 999.99 with two decimals; a
        /// larger value causes an arithmetic overflow error on insert.
        /// </summary>
        public bool CreateTable_CharityProfiles(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.CharityProfiles.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.CharityProfiles;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "CharityProfileID BIGINT NOT NULL,";
            command += "CharityID NVARCHAR(255) NOT NULL,";
            command += "CharityName NVARCHAR(255) NULL,";
            command += "CharityNumber INT NULL,";
            command += "DonationPercent DECIMAL(5,2) NULL,";
            command += "LogoURL NVARCHAR(255) NULL,";
            command += "Status NVARCHAR(255) NULL,";
            command += "CONSTRAINT PK_CharityProfiles PRIMARY KEY (CustomerID, CharityProfileID)";
            command += ")";

            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// The primary key covers all three columns, so the table stores each distinct name and
        /// value pair once per customer and holds no other data. Inserting the same pair twice
        /// violates the key.
        /// </summary>
        public bool CreateTable_CISNamesAndValues(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.CISNamesAndValues.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.CISNamesAndValues;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "CISName NVARCHAR(50) NOT NULL,";
            command += "CISValue NVARCHAR(100) NOT NULL,";
            command += "CONSTRAINT PK_CISNamesAndValues PRIMARY KEY (CustomerID, CISName, CISValue)";
            command += ")";

            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// One row per customer and SessionID. DateAdded and IsQueueProcessor have no default and
        /// must be given. The three Last... timestamps may stay NULL, for example when a session
        /// has never logged out.
        /// </summary>
        public bool CreateTable_ClientComputerSessions(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.ClientComputerSessions.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.ClientComputerSessions;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "SessionID NVARCHAR(255) NOT NULL,";
            command += "ComputerName NVARCHAR(255) NOT NULL,";
            command += "DateAdded DATETIME NOT NULL,";
            command += "LastLoginAt DATETIME NULL,";
            command += "LastLogoutAt DATETIME NULL,";
            command += "LastPingAt DATETIME NULL,";
            command += "IsQueueProcessor BIT NOT NULL,";
            command += "CONSTRAINT PK_ClientComputerSessions PRIMARY KEY (CustomerID, SessionID)";
            command += ")";

            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Consignor policies are keyed by customer and ConsignorPolicyID. PolicyName and
        /// DateCreated are required, and DateLastUpdated stays NULL until something sets it.
        /// </summary>
        public bool CreateTable_ConsignorPolicies(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.ConsignorPolicies.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.ConsignorPolicies;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "ConsignorPolicyID BIGINT NOT NULL,";
            command += "PolicyName NVARCHAR(100) NOT NULL,";
            command += "DateCreated DATETIME NOT NULL,";
            command += "DateLastUpdated DATETIME NULL,";
            command += "CONSTRAINT PK_ConsignorPolicies PRIMARY KEY (CustomerID, ConsignorPolicyID)";
            command += ")";

            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// The key is (ConsignorPolicyID, LineID) without CustomerID, so a policy id and line pair
        /// can exist only once across all customers. CustomerID is still stored NOT NULL, and the
        /// customer delete and count queries rely on it. PercentOrAmount is required, while
        /// EndingSaleAmount may be NULL.
        /// </summary>
        public bool CreateTable_ConsignorPolicyRates(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.ConsignorPolicyRates.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.ConsignorPolicyRates;
            command += "(";
            command += "ConsignorPolicyID BIGINT NOT NULL,";
            command += "LineID BIGINT NOT NULL,";
            command += "CustomerID BIGINT NOT NULL,";
            command += "PolicyType NVARCHAR(50) NOT NULL,";
            command += "PercentOrAmount DECIMAL(15,2) NOT NULL,";
            command += "EndingSaleAmount DECIMAL(15,2) NULL,";
            // Both flags carry defaults, so an INSERT that leaves them out stores 1 for
            // SaleAmountIncludesBuyerPaidShipping and 0 for ExcludeShippingIncurredFromExpenses.
            command += "SaleAmountIncludesBuyerPaidShipping BIT NOT NULL DEFAULT 1,";
            command += "ExcludeShippingIncurredFromExpenses BIT NOT NULL DEFAULT 0,";
            command += "CONSTRAINT PK_ConsignorPolicyRates PRIMARY KEY (ConsignorPolicyID, LineID)";
            command += ")";

            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Keyed by customer and ConsignorID. Only ConsignorName is required besides the key.
        /// CFNamesAndValues and Notes are NVARCHAR(MAX), so their contents and format are set by
        /// the code that writes them, not by the schema.
        /// </summary>
        public bool CreateTable_Consignors(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.Consignors.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.Consignors;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "ConsignorID BIGINT NOT NULL,";
            command += "ConsignorName NVARCHAR(100) NOT NULL,";
            command += "AddressLine1 NVARCHAR(100) NULL,";
            command += "AddressLine2 NVARCHAR(100) NULL,";
            command += "AddressLine3 NVARCHAR(100) NULL,";
            command += "City NVARCHAR(100) NULL,";
            command += "State NVARCHAR(100) NULL,";
            command += "ZipCode NVARCHAR(100) NULL,";
            command += "Country NVARCHAR(100) NULL,";
            command += "Tel01 NVARCHAR(100) NULL,";
            command += "Tel02 NVARCHAR(100) NULL,";
            command += "Email01 NVARCHAR(100) NULL,";
            command += "Email02 NVARCHAR(100) NULL,";
            command += "WebPage NVARCHAR(100) NULL,";
            command += "BTConsignorID BIGINT NULL,";
            command += "Notes NVARCHAR(MAX) NULL,";
            command += "CFNamesAndValues NVARCHAR(MAX) NULL,";
            command += "CONSTRAINT PK_Consignors PRIMARY KEY (CustomerID, ConsignorID)";
            command += ")";

            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// A custom field is identified by CFType and CFName within a customer, so the same name
        /// may exist under different types. DateCreated is required with no default.
        /// </summary>
        public bool CreateTable_CustomFields(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.CustomFields.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.CustomFields;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "CFType NVARCHAR(50) NOT NULL,";
            command += "CFName NVARCHAR(255) NOT NULL,";
            command += "CFDisplayName NVARCHAR(255) NULL,";
            command += "DateCreated DATETIME NOT NULL,";
            command += "DateLastUpdated DATETIME NULL,";
            command += "DefaultValue NVARCHAR(MAX) NULL,";
            command += "CONSTRAINT PK_CustomFields PRIMARY KEY (CustomerID, CFType, CFName)";
            command += ")";

            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// One counter per customer, count id and site. Count defaults to 0, but LastUpdatedOn is
        /// NOT NULL with no default, so inserts must still give a timestamp.
        /// </summary>
        public bool CreateTable_DashboardCounts(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.DashboardCounts.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.DashboardCounts;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "CountID NVARCHAR(50) NOT NULL,";
            command += "SiteID NVARCHAR(15) NOT NULL,";
            command += "Count BIGINT NOT NULL DEFAULT 0,";
            command += "LastUpdatedOn DATETIME NOT NULL,";
            command += "CONSTRAINT PK_DashboardCounts PRIMARY KEY (CustomerID, CountID, SiteID)";
            command += ")";

            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();

                // A non-unique index on (CustomerID, SiteID) covers queries for all counters of
                // one site, which the primary key alone does not lead with.
                command = "CREATE INDEX IDX_DashboardCounts_SiteID ON [" + TableNamesEnum.DashboardCounts +
                          "] (CustomerID, SiteID)";
                myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// Messages are numbered by an INT MessageID within a dispute. The key repeats the Disputes
        /// key (CustomerID, SiteID, DisputeID) and adds MessageID, so numbering restarts for each
        /// dispute.
        /// </summary>
        public bool CreateTable_DisputeMessages(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.DisputeMessages.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.DisputeMessages;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "SiteID NVARCHAR(15) NOT NULL,";
            command += "DisputeID NVARCHAR(20) NOT NULL,";
            command += "MessageID INT NOT NULL,";
            command += "MessageSource NVARCHAR(50) NULL,";
            command += "MessageCreationTime DATETIME NULL,";
            command += "MessageText NVARCHAR(MAX) NULL,";

            command += "CONSTRAINT PK_DisputeMessages PRIMARY KEY (CustomerID, SiteID, DisputeID, MessageID)";
            command += ")";

            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// The key is (CustomerID, SiteID, DisputeID), so one dispute id may appear on several
        /// sites for the same customer. Every other column is nullable, and DisputeResolutionTypes
        /// is NVARCHAR(MAX) for a value whose format the schema does not constrain.
        /// </summary>
        public bool CreateTable_Disputes(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.Disputes.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.Disputes;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "SiteID NVARCHAR(15) NOT NULL,";
            command += "DisputeID NVARCHAR(20) NOT NULL,";
            command += "eBayUserID NVARCHAR(50) NULL,";
            command += "DisputeRecordType NVARCHAR(50) NULL,";
            command += "DisputeState NVARCHAR(50) NULL,";
            command += "DisputeStatus NVARCHAR(50) NULL,";
            command += "OtherPartyRole NVARCHAR(10) NULL,";
            command += "OtherPartyName NVARCHAR(255) NULL,";
            command += "OrderLineItemID NVARCHAR(50) NULL,";
            command += "ItemID NVARCHAR(25) NULL,";
            command += "TransactionID NVARCHAR(25) NULL,";
            command += "DisputeReason NVARCHAR(50) NULL,";
            command += "DisputeExplanation NVARCHAR(50) NULL,";
            command += "DisputeCreditEligibility NVARCHAR(50) NULL,";
            command += "DisputeCreatedTime DATETIME NULL,";
            command += "DisputeModifiedTime DATETIME NULL,";
            command += "DisputeResolutionTypes NVARCHAR(MAX) NULL,";            
            command += "CONSTRAINT PK_Disputes PRIMARY KEY (CustomerID, SiteID, DisputeID)";
            command += ")";

            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// One summary row per customer, site and eBay user. Every count column is NOT NULL with a
        /// default of 0, so an INSERT can supply just the three key columns.
        /// </summary>
        public bool CreateTable_DisputeSummary(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.DisputeSummary.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.DisputeSummary;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "SiteID NVARCHAR(15) NOT NULL,";
            command += "eBayUserID NVARCHAR(50) NOT NULL,";
            command += "AllInvolvedDisputesCount INT NOT NULL DEFAULT 0,";
            command += "DisputesAwaitingMyResponseCount INT NOT NULL DEFAULT 0,";
            command += "DisputesAwaitingOtherPartyResponseCount INT NOT NULL DEFAULT 0,";
            command += "AllInvolvedClosedDisputesCount INT NOT NULL DEFAULT 0,";
            command += "EligibleForCreditCount INT NOT NULL DEFAULT 0,";
            command += "UnpaidItemDisputesCount INT NOT NULL DEFAULT 0,";
            command += "ItemNotReceivedDisputesCount INT NOT NULL DEFAULT 0,";
            command += "CONSTRAINT PK_DisputeSummary PRIMARY KEY (CustomerID, SiteID, eBayUserID)";
            command += ")";

            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// One message per customer and MessageID string, which is up to 255 characters. SiteID is
        /// NOT NULL with no default and must be supplied, while the five flag columns default to 0.
        /// </summary>
        public bool CreateTable_eBayMessages(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayMessages.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.eBayMessages;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "MessageID NVARCHAR(255) NOT NULL,";
            command += "Sender NVARCHAR(50) NULL,";
            command += "RecipientUserID NVARCHAR(50) NULL,";
            command += "Subject NVARCHAR(MAX) NULL,";
            command += "Content NVARCHAR(MAX) NULL,";
            command += "Flagged BIT NOT NULL DEFAULT 0,";
            // READ is a reserved word in T-SQL, so the column name is bracketed here and must be
            // bracketed in any query that refers to it.
            command += "[Read] BIT NOT NULL DEFAULT 0,";
            command += "ReceiveDate DATETIME NULL,";
            command += "ExpirationDate DATETIME NULL,";
            command += "ResponseEnabled BIT NOT NULL DEFAULT 0,";
            command += "FolderID BIGINT NULL,";
            command += "Replied BIT NOT NULL DEFAULT 0,";
            command += "HighPriority  BIT NOT NULL DEFAULT 0,";
            command += "ItemID NVARCHAR(50) NULL,";
            command += "ItemTitle NVARCHAR(255) NULL,";
            command += "ItemEndTime DATETIME NULL,";
            command += "ListingStatus NVARCHAR(20) NULL,";
            command += "MessageText NVARCHAR(MAX) NULL,";
            command += "SiteID NVARCHAR(15) NOT NULL,";
            command += "CONSTRAINT PK_eBayMessages PRIMARY KEY (CustomerID, MessageID)";
            command += ")";

            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>
        /// One offer per customer, item and bidding UserID, so a second bid by the same user on the
        /// same item has to update the row instead of inserting one. The space before the comma in
        /// the UserID clause does not affect the SQL.
        /// </summary>
        public bool CreateTable_eBayOffers(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayOffers.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.eBayOffers;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "ItemID NVARCHAR(20) NOT NULL,";
            command += "UserID NVARCHAR(50) NOT NULL ,";
            command += "Action NVARCHAR(25) NULL,";
            command += "Currency NVARCHAR(25) NULL,";
            command += "MaxBid DECIMAL(15,2) NULL,";
            command += "Quantity INT NULL,";
            // SQL Server converts the string 'false' to 0 for a BIT default, so this is the same
            // as DEFAULT 0. The same form, in either letter case, is used for many BIT defaults
            // below.
            command += "SecondChanceEnabled BIT NOT NULL DEFAULT 'false',";
            command += "TimeBid DATETIME NULL,";
            command += "HighestBid DECIMAL(15,2) NULL,";
            command += "ConvertedPrice DECIMAL(15,2) NULL,";
            command += "CONSTRAINT PK_eBayOffers PRIMARY KEY (CustomerID, ItemID, UserID)";
            command += ")";

            using (var conn = (SqlConnection) GetConnection())
            {
                var myCommand = new SqlCommand(command, conn);
                myCommand.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Payment profiles are keyed by customer, eBay user, site and ProfileID, so the same
        /// ProfileID can be stored separately for each user and site. ImmediatePay and GivenName
        /// are NOT NULL with no default. CategoryGroupNamesAsCSV allows only 25 characters for its
        /// comma-separated list.
        /// </summary>
        public bool CreateTable_eBayPaymentProfiles(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayPaymentProfiles.ToString(), tableNames)) return true;

            var command = "CREATE TABLE " + TableNamesEnum.eBayPaymentProfiles;
            command += "(";
            command += "CustomerID BIGINT NOT NULL,";
            command += "eBayUserID NVARCHAR(50) NOT NULL,";
            command += "SiteID NVARCHAR(15) NOT NULL,";
            command += "ProfileID BIGINT NOT NULL,";
            command += "ProfileName NVARCHAR(100) NOT NULL,";
            command += "ProfileVersion NVARCHAR(25) NULL,";
            command += "ProfileDesc NVARCHAR(255) NULL,";
            command += "DeletedDate DATETIME NULL,";
            command += "CategoryGroupNamesAsCSV NVARCHAR(25) NULL,";
command += "DefaultCategoryGroupName NVARCHAR(25) NULL,";
command += "AcceptedPaymentMethodsAsCSV NVARCHAR(500) NULL,";
command += "ImmediatePay BIT NOT NULL,";
command += "PaymentInstructions NVARCHAR(MAX) NULL,";
command += "PaypalEmailAddress NVARCHAR(255) NULL,";
command += "HoursToDeposit INT NULL,";
// DECIMAL(10,0) has scale 0, so deposit amounts are stored as whole numbers. For example, 12.75 is
// rounded to 13 when it is converted to this type.
command += "DepositAmount DECIMAL(10,0) NULL,";
command += "DaysToFullPayment INT NULL,";
command += "GivenName NVARCHAR(100) NOT NULL,";
command += "CONSTRAINT PK_eBayPaymentProfiles PRIMARY KEY (CustomerID, eBayUserID, SiteID, ProfileID)";
command += ")";

using (var conn = (SqlConnection)GetConnection())
        {
            var myCommand = new SqlCommand(command, conn);
            myCommand.ExecuteNonQuery();
        }

        return true;
    }

    /// <summary>
    /// Uses the same key layout as the payment and shipping profiles, so one ProfileID is unique
    /// per customer, user and site. ExtendedHolidayReturns and GivenName must be supplied, and the
    /// option columns store the chosen values as text of up to 255 characters.
    /// </summary>
    public bool CreateTable_eBayReturnPolicyProfiles(string[] tableNames)
    {
        if (DoesTableExist(TableNamesEnum.eBayReturnPolicyProfiles.ToString(), tableNames)) return true;

        var command = "CREATE TABLE " + TableNamesEnum.eBayReturnPolicyProfiles;
command += "(";
        command += "CustomerID BIGINT NOT NULL,";
        command += "eBayUserID NVARCHAR(50) NOT NULL,";
        command += "SiteID NVARCHAR(15) NOT NULL,";
        command += "ProfileID BIGINT NOT NULL,";
        command += "ProfileName NVARCHAR(100) NOT NULL,";
        command += "ProfileVersion NVARCHAR(25) NULL,";
        command += "ProfileDesc NVARCHAR(255) NULL,";
        command += "DeletedDate DATETIME NULL,";
        command += "CategoryGroupNamesAsCSV NVARCHAR(25) NULL,";
command += "DefaultCategoryGroupName NVARCHAR(25) NULL,";
command += "Description NVARCHAR(MAX) NULL,";
command += "ReturnsAcceptedOption NVARCHAR(255) NULL,";
command += "RefundOption NVARCHAR(255) NULL,";
command += "ReturnsWithinOption NVARCHAR(255) NULL,";
command += "ShippingCostPaidByOption NVARCHAR(255) NULL,";
command += "RestockingFeeValueOption NVARCHAR(255) NULL,";
command += "WarrantyOfferedOption NVARCHAR(255) NULL,";
command += "WarrantyDurationOption NVARCHAR(255) NULL,";
command += "WarrantyTypeOption NVARCHAR(255) NULL,";
command += "EAN NVARCHAR(50) NULL,";
command += "ExtendedHolidayReturns BIT NOT NULL,";
command += "GivenName NVARCHAR(100) NOT NULL,";
// The constraint is named PK_eBayReturnProfiles, not PK_ followed by the table name as elsewhere.
// Any script that finds or drops the key by that naming pattern must use this name.
command += "CONSTRAINT PK_eBayReturnProfiles PRIMARY KEY (CustomerID, eBayUserID, SiteID, ProfileID)";

command += ")";

        using (var conn = (SqlConnection) GetConnection())
        {
            var myCommand = new SqlCommand(command, conn);
            myCommand.ExecuteNonQuery();
        }

        return true;
    }

    /// <summary>
    /// One row per customer and seller UserID. Site is required. All BIT columns default to
    /// 'FALSE', which SQL Server stores as 0, so an insert needs only the key, the token and the
    /// site.
    /// </summary>
    public bool CreateTable_eBaySellerAccounts(string[] tableNames)
    {
        if (DoesTableExist(TableNamesEnum.eBaySellerAccounts.ToString(), tableNames)) return true;

        var command = "CREATE TABLE " + TableNamesEnum.eBaySellerAccounts;
        command += "(";
        command += "CustomerID BIGINT NOT NULL,";
        command += "UserID NVARCHAR(50) NOT NULL,";
        // The token column allows up to 4000 characters, the largest fixed NVARCHAR length before
        // MAX. It is NOT NULL with no default, so an account row cannot exist without a token.
        command += "eBayAuthToken NVARCHAR(4000) NOT NULL,";
        command += "Site NVARCHAR(15) NOT NULL,";
        command += "HardExpirationTime DATETIME NULL,";
        command += "LastUpdatedOn DATETIME NULL,";
        command += "BillingEmail NVARCHAR(255) NULL,";
        command += "Email NVARCHAR(255) NULL,";
        command += "RegistrationDate DATETIME NULL,";
        command += "FeedbackRatingStar NVARCHAR(25) NULL,";
        command += "FeedbackScore INT NULL,";
        command += "MotorsDealer BIT NOT NULL DEFAULT 'FALSE',";
        command += "PayPalAccountLevel NVARCHAR(25) NULL,";
        command += "PayPalAccountStatus NVARCHAR(25) NULL,";
        command += "PayPalAccountType NVARCHAR(25) NULL,";
        command += "DomesticRateTable BIT NOT NULL DEFAULT 'FALSE',";
        command += "QualifiedForAuctionOneDayDuration BIT NOT NULL DEFAULT 'FALSE',";
        command += "QualifiesForBuyItNow BIT NOT NULL DEFAULT 'FALSE',";
        command += "QualifiesForBuyItNowMultiple BIT NOT NULL DEFAULT 'FALSE',";
        command += "QualifiesForVariations BIT NOT NULL DEFAULT 'FALSE',";
        command += "StoreOwner BIT NOT NULL DEFAULT 'FALSE',";
        command += "StoreSite NVARCHAR(25) NULL,";
        command += "StoreURL NVARCHAR(255) NULL,";
        command += "TopRatedSeller BIT NOT NULL DEFAULT 'FALSE',";
        command += "SkypeID NVARCHAR(MAX) NULL,";
        command += "UserSubscription NVARCHAR(MAX) NULL,";
        command += "SellerProfileOptedIn BIT NOT NULL DEFAULT 'FALSE',";
        command += "OfferGlobalShippingProgramPreference BIT NOT NULL DEFAULT 'FALSE',";
        command += "NewUserID NVARCHAR(50) NULL,";
        command += "DateCreated DATETIME NULL,";
        command += "BusinessName NVARCHAR(250) NULL,";
        command += "CityName NVARCHAR(100) NULL,";
        command += "Country NVARCHAR(2) NULL,";
        command += "CountryName NVARCHAR(100) NULL,";
        command += "Name NVARCHAR(100) NULL,";
        command += "Phone NVARCHAR(50) NULL,";
        command += "PostalCode NVARCHAR(25) NULL,";
        command += "StateOrProvince NVARCHAR(100) NULL,";
        command += "Street NVARCHAR(100) NULL,";
        command += "Street1 NVARCHAR(100) NULL,";
        command += "Street2 NVARCHAR(100) NULL,";
        command += "CONSTRAINT PK_eBaySellerAccounts PRIMARY KEY (CustomerID, UserID)";
        command += ")";

        using (var conn = (SqlConnection) GetConnection())
        {
            var myCommand = new SqlCommand(command, conn);
            myCommand.ExecuteNonQuery();
        }
        return true;
    }

    /// <summary>
    /// The key has six columns, including DiscountName and IsFlatShippingDiscount. One
    /// DiscountProfileID can therefore hold several named discounts for a user and site, and the
    /// same name can appear once as flat and once as not flat.
    /// </summary>
    public bool CreateTable_eBayShippingDiscountProfiles(string[] tableNames)
    {
        if (DoesTableExist(TableNamesEnum.eBayShippingDiscountProfiles.ToString(), tableNames)) return true;

        var command = "CREATE TABLE " + TableNamesEnum.eBayShippingDiscountProfiles;
        command += "(";
        command += "CustomerID BIGINT NOT NULL,";
        command += "eBayUserID NVARCHAR(50) NOT NULL,";
        command += "SiteID NVARCHAR(15) NOT NULL,";
        command += "DiscountProfileID NVARCHAR(50) NOT NULL,";
        command += "DiscountProfileName NVARCHAR(255) NULL,";
        command += "DiscountName NVARCHAR(50) NOT NULL,";
        command += "IsFlatShippingDiscount BIT NOT NULL,";

        // SQL Server counts a BIT column like IsFlatShippingDiscount as a normal key column, so
        // each combination of its 0 and 1 with the other five key values is a distinct row.
        command += "CONSTRAINT PK_eBayShippingDiscountProfiles PRIMARY KEY (CustomerID, eBayUserID, SiteID, DiscountProfileID, DiscountName, IsFlatShippingDiscount)";
        command += ")";

        using (var conn = (SqlConnection) GetConnection())
        {
            var myCommand = new SqlCommand(command, conn);
            myCommand.ExecuteNonQuery();
        }

        return true;
    }

    /// <summary>
    /// Each row is one shipping service of a profile. The key adds IsDomestic and SortOrderID to
    /// the profile key, so domestic and international services are ordered separately. For example,
    /// SortOrderID 1 may exist once with IsDomestic 1 and once with 0.
    /// </summary>
    public bool CreateTable_eBayShippingPolicyInfoService(string[] tableNames)
    {
        if (DoesTableExist(TableNamesEnum.eBayShippingPolicyInfoService.ToString(), tableNames)) return true;

        var command = "CREATE TABLE " + TableNamesEnum.eBayShippingPolicyInfoService;
command += "(";
        command += "CustomerID BIGINT NOT NULL,";
        command += "eBayUserID NVARCHAR(50) NOT NULL,";
        command += "SiteID NVARCHAR(15) NOT NULL,";
        command += "ProfileID BIGINT NOT NULL,";
        command += "IsDomestic BIT NOT NULL,";
        command += "SortOrderID INT NOT NULL,";
        command += "ShippingService NVARCHAR(255) NULL,";
        command += "ShippingServiceCost DECIMAL(15,2) NOT NULL,";
        command += "ShippingServiceAdditionalCost DECIMAL(15,2) NOT NULL,";
        command += "ShippingSurcharge DECIMAL(15,2) NOT NULL,";
        command += "CODFee DECIMAL(15,2) NOT NULL,";
        command += "FreeShipping BIT NOT NULL,";
        command += "FastShipping BIT NOT NULL,";
        command += "BuyerResponsibleForShipping BIT NOT NULL,";
        command += "BuyerResponsibleForPickup BIT NOT NULL,";
        command += "ShipToLocationsAsCSV NVARCHAR(255) NULL,";
        // The four cost columns above are NOT NULL without defaults, so an insert must pass
        // explicit zeros for services that have no such cost.
        command += "CONSTRAINT PK_eBayShippingPolicyInfoService PRIMARY KEY (CustomerID, eBayUserID, SiteID, ProfileID, IsDomestic, SortOrderID)";

        command += ")";

        using (var conn = (SqlConnection) GetConnection())
        {
            var myCommand = new SqlCommand(command, conn);
            myCommand.ExecuteNonQuery();
        }

        return true;
    }

    /// <summary>
    /// Shipping profiles are keyed like the payment and return profiles. The domestic and
    /// international settings sit side by side in one row. Both CSV location columns are
    /// NVARCHAR(MAX), unlike the 255-character ShipToLocationsAsCSV in
    /// eBayShippingPolicyInfoService.
    /// </summary>
    public bool CreateTable_eBayShippingProfiles(string[] tableNames)
    {
        if (DoesTableExist(TableNamesEnum.eBayShippingProfiles.ToString(), tableNames)) return true;

        var command = "CREATE TABLE " + TableNamesEnum.eBayShippingProfiles;
command += "(";
        command += "CustomerID BIGINT NOT NULL,";
        command += "eBayUserID NVARCHAR(50) NOT NULL,";
        command += "SiteID NVARCHAR(15) NOT NULL,";
        command += "ProfileID BIGINT NOT NULL,";
        command += "ProfileName NVARCHAR(100) NOT NULL,";
        command += "ProfileVersion NVARCHAR(25) NULL,";
        command += "ProfileDesc NVARCHAR(255) NULL,";
        command += "DeletedDate DATETIME NULL,";
        command += "CategoryGroupNamesAsCSV NVARCHAR(25) NULL,";
command += "DefaultCategoryGroupName NVARCHAR(25) NULL,";
command += "DispatchTimeMax INT NULL,";
command += "DispatchTimeReason NVARCHAR(255) NULL,";
command += "ShippingOption NVARCHAR(10) NULL,";
command += "ExcludeShipToLocationsAsCSV NVARCHAR(MAX) NULL,";
command += "ShipToLocationsAsCSV NVARCHAR(MAX) NULL,";
command += "DomesticShippingType NVARCHAR(25) NULL,";
command += "DomesticPackagingHandlingCosts DECIMAL(15,2) NULL,";
command += "DomesticRateTable NVARCHAR(255) NULL,";
command += "ApplyDomesticPromoShippingProfile BIT NULL,";
command += "DomesticShippingDiscountProfileID NVARCHAR(20) NULL,";
command += "InternationalShippingType NVARCHAR(25) NULL,";
command += "InternationalPackagingHandlingCosts DECIMAL(15,2) NULL,";
command += "InternationalRateTable NVARCHAR(255) NULL,";
command += "ApplyInternationalPromoShippingProfile BIT NULL,";
command += "InternationalShippingDiscountProfileID NVARCHAR(20) NULL,";
command += "CurrencyID NVARCHAR(10) NULL,";
command += "GlobalShipping BIT NULL,";
command += "GivenName NVARCHAR(100) NOT NULL,";
command += "CONSTRAINT PK_eBayShippingProfiles PRIMARY KEY (CustomerID, eBayUserID, SiteID, ProfileID)";

command += ")";

        using (var conn = (SqlConnection) GetConnection())
        {
            var myCommand = new SqlCommand(command, conn);
            myCommand.ExecuteNonQuery();
        }

        return true;
    }

    /// <summary>
    /// Stores one access token per customer and account name, with a required expiry time. The type
    /// is written in mixed case as DateTime, which SQL Server accepts the same as DATETIME.
    /// </summary>
    public bool CreateTable_FacebookAccounts(string[] tableNames)
    {
        if (DoesTableExist(TableNamesEnum.FacebookAccounts.ToString(), tableNames)) return true;

        var command = "CREATE TABLE " + TableNamesEnum.FacebookAccounts;
        command += "(";
        command += "CustomerID BIGINT NOT NULL,";
        command += "AccountName NVARCHAR(50) NOT NULL,";
        command += "AccessToken NVARCHAR(4000) NOT NULL,";
        command += "Expires DateTime NOT NULL,";
        command += "CONSTRAINT PK_FacebookAccounts PRIMARY KEY (CustomerID, AccountName)";
        command += ")";

        using (var conn = (SqlConnection) GetConnection())
        {
            var myCommand = new SqlCommand(command, conn);
            myCommand.ExecuteNonQuery();
        }
        return true;
    }

    /// <summary>
    /// The key is (FolderID, ContentID, ContentType) without CustomerID, so a folder cannot hold
    /// the same content id and type twice. ContentID is text, so numeric ids of other tables are
    /// stored in string form.
    /// </summary>
    public bool CreateTable_FolderContents(string[] tableNames)
    {
        if (DoesTableExist(TableNamesEnum.FolderContents.ToString(), tableNames)) return true;

        var command = "CREATE TABLE " + TableNamesEnum.FolderContents;
        command += "(";
        command += "FolderID BIGINT NOT NULL,";
        command += "ContentID NVARCHAR(50) NOT NULL,";
        command += "ContentType NVARCHAR(50) NOT NULL,";
        command += "CustomerID BIGINT NOT NULL,";
        // CustomerID is not in the key but is NOT NULL, so every row carries it for the
        // per-customer delete and count.
        command += "CONSTRAINT PK_FolderContents PRIMARY KEY (FolderID, ContentID, ContentType)";
        command += ")";

        using (var conn = (SqlConnection) GetConnection())
        {
            var myCommand = new SqlCommand(command, conn);
            myCommand.ExecuteNonQuery();
        }

        return true;
    }

    /// <summary>
    /// Folders are keyed by customer and FolderID. ParentFolderID being nullable lets a folder sit
    /// at the top level. SQLStatement and CountSQLStatement are NVARCHAR(MAX) text columns that the
    /// schema does not check.
    /// </summary>
    public bool CreateTable_Folders(string[] tableNames)
    {
        if (DoesTableExist(TableNamesEnum.Folders.ToString(), tableNames)) return true;

        var command = "CREATE TABLE " + TableNamesEnum.Folders;
        command += "(";
        command += "CustomerID BIGINT NOT NULL,";
        command += "FolderID BIGINT NOT NULL,";
        command += "Title NVARCHAR(100) NOT NULL,";
        command += "FolderType NVARCHAR(50) NOT NULL,";
        command += "ParentFolderID BIGINT NULL,";
        command += "IsSystem BIT NOT NULL,";
        command += "IsRuleBased BIT NOT NULL,";
        command += "DisplayOrder INT NOT NULL,";
        command += "SQLStatement NVARCHAR(MAX) NULL,";
        command += "CountSQLStatement NVARCHAR(MAX) NULL,";
        command += "DateCreated DATETIME NOT NULL,";
        command += "BTFolderID BIGINT NULL,";

        command += "CONSTRAINT PK_Folders PRIMARY KEY (CustomerID, FolderID)";
        command += ")";

        using (var conn = (SqlConnection) GetConnection())
        {
            var myCommand = new SqlCommand(command, conn);
            myCommand.ExecuteNonQuery();

            // This unique index makes titles unique per customer and FolderType, regardless of
            // ParentFolderID. Two folders of one type with the same title cannot exist even under
            // different parents.
            command = "CREATE UNIQUE INDEX UIDX_Folders_Title ON [" + TableNamesEnum.Folders +
                      "] (CustomerID, FolderType, Title)";
            myCommand = new SqlCommand(command, conn);
            myCommand.ExecuteNonQuery();
        }
        return true;
    }

    /// <summary>
    /// One row of running quantity totals per customer and InventoryID. Every quantity and
    /// NumListings default to 0, so a newly inserted row starts with all counts at zero.
    /// </summary>
    public bool CreateTable_Inventory(string[] tableNames)
    {
        if (DoesTableExist(TableNamesEnum.Inventory.ToString(), tableNames)) return true;

        var command = "CREATE TABLE " + TableNamesEnum.Inventory;
        command += "(";
        command += "CustomerID BIGINT NOT NULL,";
        // InventoryID is part of the key but has a default of 0. A row inserted without it gets id
        // 0, and a second such row for the same customer violates the key.
        command += "InventoryID BIGINT NOT NULL DEFAULT 0,";
        command += "QtyOpening INT NOT NULL DEFAULT 0,";
        command += "QtyInwards INT NOT NULL DEFAULT 0,";
        command += "QtySold INT NOT NULL DEFAULT 0,";
        command += "QtySoldAndShipped INT NOT NULL DEFAULT 0,";
        command += "QtyShippedReturned INT NOT NULL DEFAULT 0,";
        command += "QtyInStock INT NOT NULL DEFAULT 0,";
        command += "QtyScheduled INT NOT NULL DEFAULT 0,";
        command += "QtyActive INT NOT NULL DEFAULT 0,";
        command += "QtyToShip INT NOT NULL DEFAULT 0,";
        command += "QtyAvailableToList INT NOT NULL DEFAULT 0,";
        command += "NumListings INT NOT NULL DEFAULT 0,";
        command += "UpdatedOn DATETIME NULL,";
        command += "CONSTRAINT PK_Inventory PRIMARY KEY (CustomerID, InventoryID)";
        command += ")";

        using (var conn = (SqlConnection)GetConnection())
        {
            var myCommand = new SqlCommand(command, conn);
            myCommand.ExecuteNonQuery();
        }

        return true;
    }

    /// <summary>
    /// Invoice templates are keyed by customer and TemplateID. IsSystem and IsDefault default to 0,
    /// and nothing in the schema limits a customer to one template with IsDefault set.
    /// </summary>
    public bool CreateTable_InvoiceTemplates(string[] tableNames)
    {
        if (DoesTableExist(TableNamesEnum.InvoiceTemplates.ToString(), tableNames)) return true;

        var command = "CREATE TABLE " + TableNamesEnum.InvoiceTemplates;
        command += "(";
        command += "CustomerID BIGINT NOT NULL,";
        command += "TemplateID BIGINT NOT NULL,";
        command += "Title NVARCHAR(100) NOT NULL,";
        command += "HTMLContent NVARCHAR(MAX) NULL,";
        // The string default 'false' becomes 0 when stored in the BIT column.
        command += "IsSystem BIT NOT NULL DEFAULT 'false',";
        command += "IsDefault BIT NOT NULL DEFAULT 'false',";
        command += "DateCreated DATETIME NOT NULL,";
        command += "CONSTRAINT PK_InvoiceTemplates PRIMARY KEY (CustomerID, TemplateID)";
        command += ")";

        using (var conn = (SqlConnection)GetConnection())
        {
            var myCommand = new SqlCommand(command, conn);
            myCommand.ExecuteNonQuery();
        }

        return true;
    }

    /// <summary>
    /// Same shape as AdTemplateTags: a tag name is unique per customer, and Description and
    /// IsSystem must be supplied.
    /// </summary>
    public bool CreateTable_InvoiceTemplateTags(string[] tableNames)
    {
        if (DoesTableExist(TableNamesEnum.InvoiceTemplateTags.ToString(), tableNames)) return true;

        var command = "CREATE TABLE " + TableNamesEnum.InvoiceTemplateTags;
        command += "(";
        command += "CustomerID BIGINT NOT NULL,";
        command += "TagName NVARCHAR(100) NOT NULL,";
        command += "Description NVARCHAR(250) NOT NULL,";
        command += "HTMLContent NVARCHAR(MAX) NULL,";
        command += "IsSystem BIT NOT NULL,";
        command += "CONSTRAINT PK_InvoiceTemplateTags PRIMARY KEY (CustomerID, TagName)";
        command += ")";

        using (var conn = (SqlConnection)GetConnection())
        {
            var myCommand = new SqlCommand(command, conn);
            myCommand.ExecuteNonQuery();
        }

        return true;
    }

    /// <summary>
    /// The key adds InputFileReferenceId to JobID, so one job id can have several rows that differ
    /// by input file. JobType, JobStatus, CreationTime and eBayUserID are required; the timing and
    /// progress columns start NULL.
    /// </summary>
    public bool CreateTable_Jobs(string[] tableNames)
    {
        if (DoesTableExist(TableNamesEnum.Jobs.ToString(), tableNames)) return true;

        var command = "CREATE TABLE " + TableNamesEnum.Jobs;
        command += "(";
        command += "CustomerID BIGINT NOT NULL,";
        command += "JobID NVARCHAR(100) NOT NULL,";
        command += "InputFileReferenceId NVARCHAR(100) NOT NULL,";
        command += "eBayUserID NVARCHAR(50) NOT NULL,";
        command += "MaxFileSize BIGINT NULL,";
        command += "UUID NVARCHAR(100) NULL,";
        command += "JobType NVARCHAR(50) NOT NULL,";
        command += "JobStatus NVARCHAR(50) NOT NULL,";
        command += "CreationTime DATETIME NOT NULL,";
        command += "StartTime DATETIME NULL,";
        command += "CompletionTime DATETIME NULL,";
        command += "ErrorCount INT NULL,";
        command += "PercentComplete DECIMAL(5,2) NULL,";
        command += "FileReferenceId NVARCHAR(100) NULL,";
        // The two file-name columns are VARCHAR, non-Unicode, unlike the NVARCHAR columns
        // elsewhere in the table. Characters outside the column's code page are not kept exactly
        // when stored.
        command += "ResponseFileName VARCHAR(4096) NULL,";
        command += "ResponseFileDownloadedAt DATETIME NULL,";
        command += "ResponseFileProcessingStartTime DATETIME NULL,";
        command += "ResponseFileProcessingEndTime DATETIME NULL,";
        command += "InputCSVFileName VARCHAR(4096) NULL,";
        command += "NbrOfRowsInInputCSVFile BIGINT NULL,";
        command += "CONSTRAINT PK_Jobs PRIMARY KEY (CustomerID, JobID, InputFileReferenceId)";
        command += ")";

        using (var conn = (SqlConnection) GetConnection())
        {
            var myCommand = new SqlCommand(command, conn);
            myCommand.ExecuteNonQuery();
        }
        return true;
    }

    /// <summary>
    /// The widest table: one row per customer and ListingID, with eBayItemID nullable. Three
    /// non-unique indexes pair CustomerID with eBayItemID, ProductID and ConsignorID for lookups by
    /// those columns.
    /// </summary>
    public bool CreateTable_Listing(string[] tableNames)
    {
        if (DoesTableExist(TableNamesEnum.Listing.ToString(), tableNames)) return true;

        var command = "CREATE TABLE " + TableNamesEnum.Listing;
        command += "(";
        command += "CustomerID BIGINT NOT NULL,";
        command += "ListingID BIGINT NOT NULL,";
        command += "eBayItemID NVARCHAR(20) NULL,";
        command += "Title NVARCHAR(100) NOT NULL,";
        command += "ListingStatus NVARCHAR(255) NULL,";
        command += "Site NVARCHAR(15) NULL,";
        command += "PrimaryCategoryID NVARCHAR(15) NULL,";
        command += "SecondaryCategory_CategoryID NVARCHAR(15) NULL,";
        command += "FreeAddedCategory_CategoryID NVARCHAR(15) NULL,";
        command += "ListingType NVARCHAR(255) NULL,";
        command += "ListingDuration NVARCHAR(10) NULL,";
        command += "Quantity INT NULL DEFAULT 0,";
        command += "QuantitySold INT NULL DEFAULT 0,";
        command += "QuantityAvailable INT NULL DEFAULT 0,";
        command += "Country NVARCHAR(255) NULL,";
        command += "Currency NVARCHAR(25) NULL,";
        command += "StartPrice DECIMAL(15,2) NULL,";
        command += "CurrentPrice DECIMAL(15,2) NULL,";
        command += "ConvertedCurrentPrice DECIMAL(15,2) NULL,";
        command += "BuyItNowPrice DECIMAL(15,2) NULL,";
        command += "ReservePrice DECIMAL(15,2) NULL,";
        command += "BestOfferAmount DECIMAL(15,2) NULL,";
        command += "TotaleBayFees DECIMAL(15,2) NULL,";
        command += "MaxBid DECIMAL(15,2) NULL,";
        command += "BestOfferAutoAcceptPrice DECIMAL(15,2) NULL,";
        command += "MinimumBestOfferPrice DECIMAL(15,2) NULL,";
        command += "BestOfferCount INT NULL,";
        command += "BestOfferStatus NVARCHAR(255) NULL,";
        command += "TotalQuestionCount BIGINT NULL,";
        command += "WatchCount BIGINT NULL,";
        command += "ScheduleTime DATETIME NULL,";
        command += "StartTime DATETIME NULL,";
        command += "EndTime DATETIME NULL,";
        // This column and the BIT columns after it up to SecondChanceEligible, as well as
        // SoldOffeBay and SoldOneBay, are NOT NULL without defaults. Every insert must supply
        // them, while the columns with DEFAULT 'false' may be left out.
        command += "AdminEnded BIT NOT NULL,";
        command += "ApplyShippingDiscount BIT NOT NULL,";
        command += "AutoPay BIT NOT NULL,";
        command += "BestOfferEnabled BIT NOT NULL,";
        command += "BuyerResponsibleForShipping BIT NOT NULL,";
        command += "CategoryBasedAttributesPrefill BIT NOT NULL,";
        command += "CategoryMappingAllowed BIT NOT NULL,";
        command += "DisableBuyerRequirements BIT NOT NULL,";
        command += "GetItFast BIT NOT NULL,";
        command += "IntegratedMerchantCreditCardEnabled BIT NOT NULL,";
        command += "ListingDesigner_OptimalPictureSize BIT NOT NULL,";
        command += "PrivateListing BIT NOT NULL,";
        command += "ThirdPartyCheckoutIntegration BIT NOT NULL,";
        command += "Adult BIT NOT NULL,";
        command += "BindingAuction BIT NOT NULL,";
        command += "CheckoutEnabled BIT NOT NULL,";
        command += "HasPublicMessages BIT NOT NULL,";
        command += "HasReservePrice BIT NOT NULL,";
        command += "HasUnansweredQuestions BIT NOT NULL,";
        command += "PayPerLeadEnabled BIT NOT NULL,";
        command += "ReserveMet BIT NOT NULL,";
        command += "SecondChanceEligible BIT NOT NULL,";
        command += "DispatchTimeMax INT NULL,";
        command += "Location NVARCHAR(255) NULL,";
        command += "PaymentMethods NVARCHAR(255) NULL,";
        command += "PayPalEmailAddress NVARCHAR(255) NULL,";
        command += "PostalCode NVARCHAR(25) NULL,";
        command += "ShipToLocations NVARCHAR(MAX) NULL,";
        command += "ExcludeShipToLocations NVARCHAR(MAX) NULL,";
        command += "ConditionDisplayName NVARCHAR(255) NULL,";
        command += "ConditionID NVARCHAR(15) NULL,";
        command += "ApplicationData NVARCHAR(255) NULL,";
        command += "GiftIcon INT NULL,";
        command += "HitCount BIGINT NULL,";
        command += "HitCounter NVARCHAR(255) NULL,";
        command += "ItemPolicyViolation_PolicyID BIGINT NULL,";
        command += "ItemPolicyViolation_PolicyText NVARCHAR(MAX) NULL,";
        command += "ListingCheckoutRedirectPreference_ProStoresStoreName NVARCHAR(255) NULL,";
        command += "ListingCheckoutRedirectPreference_SellerThirdPartyUsername NVARCHAR(255) NULL,";
        command += "ListingDesigner_LayoutID INT NULL,";
        command += "ListingDesigner_ThemeID INT NULL,";
        command += "ListingEnhancement NVARCHAR(255) NULL,";
        command += "ListingSubtype2 NVARCHAR(255) NULL,";
        command += "GalleryDuration NVARCHAR(255) NULL,";
        command += "GalleryType NVARCHAR(255) NULL,";
        command += "GalleryURL NVARCHAR(255) NULL,";
        command += "PhotoDisplay NVARCHAR(255) NULL,";
        command += "PictureSource NVARCHAR(255) NULL,";
        command += "Storefront_StoreCategory2ID BIGINT NULL,";
        command += "Storefront_StoreCategoryID BIGINT NULL,";
        command += "Storefront_StoreURL NVARCHAR(255) NULL,";
        command += "PictureVariationSpecificName NVARCHAR(255) NULL,";
        command += "PictureDetails_GalleryErrorInfo NVARCHAR(MAX) NULL,";
        command += "PictureDetails_GalleryStatus NVARCHAR(25) NULL,";
        command += "RelistedItemID NVARCHAR(20) NULL,";
        command += "ViewItemURL NVARCHAR(255) NULL,";
        command += "BidCount INT NULL,";
        command += "LeadCount INT NULL,";
        command += "MinimumToBid DECIMAL(15,2) NULL,";
        command += "BTListingID BIGINT NULL,";
        command += "eBayUserID NVARCHAR(50) NULL,";
        command += "ProductID BIGINT NULL,";
        command += "CharityID NVARCHAR(15) NULL,";
        command += "DonationPercent DECIMAL(6,2) NULL,";
        command += "PaymentProfileID BIGINT NULL,";
        command += "ReturnProfileID BIGINT NULL,";
        command += "ShippingProfileID BIGINT NULL,";
        command += "WLSchedulingError NVARCHAR(MAX) NULL,";
        command += "WLScheduleProcessedOn DATETIME NULL,";
        // StorageLocationID is NOT NULL with a default of 0, so a listing that leaves it out gets
        // 0 instead of NULL. The nullable ConsignorID and ConsignorPolicyID columns that follow
        // behave differently and stay NULL.
        command += "StorageLocationID BIGINT NOT NULL DEFAULT 0,";
        command += "ConsignorID BIGINT NULL,";
        command += "ConsignorPolicyID BIGINT NULL,";
        command += "SecondChanceOriginalItemID NVARCHAR(20) NULL,";
        command += "HideFromSearch BIT NOT NULL DEFAULT 'false',";
        command += "ReasonHideFromSearch NVARCHAR(25) NULL,";
        command += "IsArchived BIT NOT NULL DEFAULT 'false',";
        command += "FolderID BIGINT NULL,";
        command += "FeeXML NVARCHAR(MAX) NULL,";
        command += "CFNamesAndValues NVARCHAR(MAX) NULL,";
        command += "Notes NVARCHAR(MAX) NULL,";
        command += "eBayNotes NVARCHAR(MAX) NULL,";
        command += "SentToTwitter BIT NOT NULL DEFAULT 'false',";
        command += "SentToFacebook BIT NOT NULL DEFAULT 'false',";
        command += "RelistFromeBayItemID NVARCHAR(20) NULL,";
        command += "IsFlagged BIT NOT NULL DEFAULT 'false',";
        command += "OutOfStock BIT NOT NULL DEFAULT 'false',";
        command += "IsInventoryTrackingMethodSKU BIT NOT NULL DEFAULT 'false',";
        command += "DateLastModifiedByWL DATETIME NULL,";
        command += "DateLastRefreshed DATETIME NULL,";
command += "CrossBorderTrade NVARCHAR(100) NULL,";
command += "DateCreated DATETIME NULL,";
command += "MadeForOutletComparisonPrice DECIMAL(15,2) NULL,";
command += "MinimumAdvertisedPrice DECIMAL(15,2) NULL,";
command += "MinimumAdvertisedPriceExposure NVARCHAR(25) NULL,";
command += "OriginalRetailPrice DECIMAL(15,2) NULL,";
command += "PricingTreatment NVARCHAR(25) NULL,";
command += "SoldOffeBay BIT NOT NULL,";
command += "SoldOneBay BIT NOT NULL,";
command += "OriginalPrice DECIMAL(15,2) NULL,";
command += "CONSTRAINT PK_Listing PRIMARY KEY (CustomerID, ListingID)";

command += ")";

using (var conn = (SqlConnection)GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

    // Each index leads with CustomerID, so all lookups stay within one customer's rows. All three
    // are non-unique, which lets several listings share an eBayItemID, for example while it is
    // still NULL.
    command = "CREATE INDEX IDX_Listing_eBayItemID ON [" + TableNamesEnum.Listing + "] (CustomerID, eBayItemID)";
    myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

    command = "CREATE INDEX IDX_Listing_ProductID ON [" + TableNamesEnum.Listing + "] (CustomerID, ProductID)";
    myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

    command = "CREATE INDEX IDX_Listing_ConsignorID ON [" + TableNamesEnum.Listing + "] (CustomerID, ConsignorID)";
    myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Rules are keyed by customer and RuleID. The BIT columns except IsDisabled have no default and
/// must be given, and Hours and Minutes may be NULL.
/// </summary>
public bool CreateTable_ListingAutomationRules(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingAutomationRules.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingAutomationRules;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "RuleID BIGINT NOT NULL,";
command += "RuleName NVARCHAR(100) NOT NULL,";
command += "ExecuteOnlyIfUnsold BIT NOT NULL,";
command += "OriginalQuantity BIT NOT NULL,";
command += "OriginalPrice BIT NOT NULL,";
command += "NewPricePercentage DECIMAL(6,2) NULL,";
command += "Immediately BIT NOT NULL,";
command += "Hours INT NULL,";
command += "Minutes INT NULL,";
command += "WillBorrow BIT NOT NULL,";
command += "IsDisabled BIT NOT NULL DEFAULT 'False',";
command += "CreatedOn DATETIME NOT NULL,";
command += "CONSTRAINT PK_ListingAutomationRules PRIMARY KEY (CustomerID, RuleID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

        // The unique index on (CustomerID, RuleName) means two rules of the same customer cannot
        // share a name, even though RuleID is the key.
        command = "CREATE UNIQUE INDEX UIDX_LAR_RN ON [" + TableNamesEnum.ListingAutomationRules + "] (CustomerID, RuleName)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery(); 
}
return true;
}

/// <summary>
/// Best offers are keyed by customer and BestOfferID alone. eBayItemID is required but not indexed,
/// so the key is the only index.
/// </summary>
public bool CreateTable_ListingBestOffers(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingBestOffers.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingBestOffers;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "BestOfferID NVARCHAR(20) NOT NULL,";
command += "eBayItemID NVARCHAR(20) NOT NULL,";
command += "ExpirationTime DATETIME NULL,";
command += "BuyerUserID NVARCHAR(50) NULL,";
command += "Price DECIMAL(15,2) NULL,";
command += "Status NVARCHAR(50) NULL,";
command += "Quantity INT NULL,";
command += "BuyerMessage NVARCHAR(MAX) NULL,";
command += "BestOfferCodeType NVARCHAR(50) NULL,";
command += "CONSTRAINT PK_ListingBestOffers PRIMARY KEY (CustomerID, BestOfferID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// The key is (CustomerID, ListingID), the same as Listing's, so each listing has at most one row
/// of these requirements. Every requirement column is nullable.
/// </summary>
public bool CreateTable_ListingBRD(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingBRD.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingBRD;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "ListingID BIGINT NOT NULL,";
command += "LinkedPayPalAccount BIT NULL,";
command += "MaximumBuyerPolicyViolationsCount INT NULL,";
command += "MaximumBuyerPolicyViolationsPeriod NVARCHAR(255) NULL,";
command += "MaximumItemRequirements_ItemCount INT NULL,";
command += "MaximumItemRequirements_MinFeedbackScore INT NULL,";
command += "MaximumUnpaidItemStrikes_Count INT NULL,";
command += "MaximumUnpaidItemStrikes_Period NVARCHAR(255) NULL,";
command += "MinimumFeedbackScore INT NULL,";
command += "ShipToRegistrationCountry BIT NULL,";
command += "VerifiedUserRequirements_MinimumFeedbackScore INT NULL,";
command += "VerifiedUserRequirements_VerifiedUser BIT NULL,";
command += "ZeroFeedbackScore BIT NULL,";
command += "CONSTRAINT PK_ListingBRD PRIMARY KEY (CustomerID, ListingID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// CompatibilityID identifies a row within a customer, so one listing can hold many compatibility
/// rows. CompatibilityNotes allows 512 characters, while the template table allows 255.
/// </summary>
public bool CreateTable_ListingCompatibilities(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingCompatibilities.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingCompatibilities;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "CompatibilityID BIGINT NOT NULL,";
command += "ListingID BIGINT NOT NULL,";
command += "CompatibilityNamesAndValues NVARCHAR(MAX) NULL,";
command += "CompatibilityNotes NVARCHAR(512) NULL,";
command += "CONSTRAINT PK_ListingCompatibilities PRIMARY KEY (CustomerID, CompatibilityID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

        // A non-unique index on (CustomerID, ListingID) covers fetching all compatibility rows of
        // one listing, which the key does not lead with.
        command = "CREATE INDEX IDX_ListingCompatibilities_ListingID ON [" + TableNamesEnum.ListingCompatibilities +
                  "] (CustomerID, ListingID)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery(); 
}
return true;
}

/// <summary>
/// The key includes Value, so one Name may carry several values on the same listing, but the same
/// name and value pair only once. Name is limited to 50 characters and Value to 255.
/// </summary>
public bool CreateTable_ListingItemSpecifics(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingItemSpecifics.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingItemSpecifics;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "ListingID BIGINT NOT NULL,";
command += "Name NVARCHAR(50) NOT NULL,";
command += "Value NVARCHAR(255) NOT NULL,";
command += "Source NVARCHAR(255) NULL,";
command += "IsUsedByVariations BIT NULL,";
command += "CONSTRAINT PK_ListingItemSpecifics PRIMARY KEY (CustomerID, ListingID, Name, Value)";

command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Keyed by (CustomerID, ListingID), so a listing can be tied to only one rule at a time. Assigning
/// another rule to the same listing has to update the row.
/// </summary>
public bool CreateTable_ListingRules(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingRules.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingRules;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "ListingID BIGINT NOT NULL,";
command += "RuleID BIGINT NOT NULL,";
command += "ExecutionTime DATETIME NULL,";
command += "eBayItemID NVARCHAR(20) NULL,";
command += "ExecutionStatus NVARCHAR(MAX) NULL,";
command += "CONSTRAINT PK_ListingRules PRIMARY KEY (CustomerID, ListingID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

        // A non-unique index on (CustomerID, RuleID) covers finding all listings that use one
        // rule.
        command = "CREATE INDEX IDX_ListingRules_RuleID ON [" + TableNamesEnum.ListingRules + "] (CustomerID, RuleID)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery(); 
}
return true;
}

/// <summary>
/// Overrides are keyed per listing, service type and priority, so each priority slot of each
/// service type holds one override. All three cost columns may be NULL here.
/// </summary>
public bool CreateTable_ListingShippingCostOverride(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingShippingCostOverride.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingShippingCostOverride;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "ListingID BIGINT NOT NULL,";
command += "ShippingServiceType NVARCHAR(15) NOT NULL,";
command += "ShippingServicePriority BIGINT NOT NULL,";
command += "ShippingServiceCost DECIMAL(15,2) NULL,";
command += "ShippingServiceAdditionalCost DECIMAL(15,2) NULL,";
command += "ShippingSurcharge DECIMAL(15,2) NULL,";
command += "CONSTRAINT PK_ListingShippingCostOverride PRIMARY KEY (CustomerID, ListingID, ShippingServiceType, ShippingServicePriority)";
command += ")";

using (var conn = (SqlConnection)GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}

return true;
}

/// <summary>
/// One post per listing and account, so posting the same listing to the same account again needs an
/// update of DatePosted and PostID instead of a new row. PostID is required and allows 250
/// characters.
/// </summary>
public bool CreateTable_ListingsPosted(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingsPosted.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingsPosted;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "ListingID BIGINT NOT NULL,";
command += "AccountName NVARCHAR(50) NOT NULL,";
command += "DatePosted DATETIME NOT NULL,";
command += "PostID NVARCHAR(250) NOT NULL,";
command += "CONSTRAINT PK_ListingsPosted PRIMARY KEY (CustomerID, ListingID, AccountName)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Mirrors ListingsPosted: one tweet per listing and account, with the date and TweetID both
/// required.
/// </summary>
public bool CreateTable_ListingsTweeted(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingsTweeted.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingsTweeted;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "ListingID BIGINT NOT NULL,";
command += "AccountName NVARCHAR(50) NOT NULL,";
command += "DateTweeted DATETIME NOT NULL,";
command += "TweetID NVARCHAR(250) NOT NULL,";
command += "CONSTRAINT PK_ListingsTweeted PRIMARY KEY (CustomerID, ListingID, AccountName)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Same layout as ListingCompatibilities, keyed by customer and CompatibilityID, but linked to a
/// ListingTemplateID, and the notes are limited to 255 characters.
/// </summary>
public bool CreateTable_ListingTemplateCompatibilities(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingTemplateCompatibilities.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingTemplateCompatibilities;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "CompatibilityID BIGINT NOT NULL,";
command += "ListingTemplateID BIGINT NOT NULL,";
command += "CompatibilityNamesAndValues NVARCHAR(MAX) NULL,";
command += "CompatibilityNotes NVARCHAR(255) NULL,";
command += "CONSTRAINT PK_ListingTemplateCompatibilities PRIMARY KEY (CustomerID, CompatibilityID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

        command = "CREATE INDEX IDX_ListingTemplateCompatibilities_ListingTemplateID ON [" +
                  TableNamesEnum.ListingTemplateCompatibilities + "] (CustomerID, ListingTemplateID)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery(); 
}
return true;
}

/// <summary>
/// Template copy of ListingItemSpecifics. The key (CustomerID, ListingTemplateID, Name, Value)
/// allows several values per name on one template.
/// </summary>
public bool CreateTable_ListingTemplateItemSpecifics(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingTemplateItemSpecifics.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingTemplateItemSpecifics;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "ListingTemplateID BIGINT NOT NULL,";
command += "Name NVARCHAR(50) NOT NULL,";
command += "Value NVARCHAR(255) NOT NULL,";
command += "Source NVARCHAR(255) NULL,";
command += "IsUsedByVariations BIT NULL,";
command += "CONSTRAINT PK_ListingTemplateItemSpecifics PRIMARY KEY (CustomerID, ListingTemplateID, Name, Value)";

command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Keyed by customer and ListingTemplateID, holding the listing fields a template can prefill. The
/// NOT NULL BIT columns without defaults (BestOfferEnabled through CheckoutEnabled) must be
/// supplied on insert.
/// </summary>
public bool CreateTable_ListingTemplates(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingTemplates.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingTemplates;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "ListingTemplateID BIGINT NOT NULL,";
command += "Title NVARCHAR(100) NOT NULL,";
command += "Site NVARCHAR(15) NULL,";
command += "PrimaryCategoryID NVARCHAR(15) NULL,";
command += "SecondaryCategory_CategoryID NVARCHAR(15) NULL,";
command += "ListingType NVARCHAR(255) NULL,";
command += "ListingDuration NVARCHAR(10) NULL,";
command += "Quantity INT NULL DEFAULT 0,";
command += "Country NVARCHAR(255) NULL,";
command += "Currency NVARCHAR(25) NULL,";
command += "StartPrice DECIMAL(15,2) NULL,";
command += "BuyItNowPrice DECIMAL(15,2) NULL,";
command += "ReservePrice DECIMAL(15,2) NULL,";
command += "BestOfferAutoAcceptPrice DECIMAL(15,2) NULL,";
command += "MinimumBestOfferPrice DECIMAL(15,2) NULL,";
command += "BestOfferEnabled BIT NOT NULL,";
command += "PrivateListing BIT NOT NULL,";
command += "Adult BIT NOT NULL,";
command += "BindingAuction BIT NOT NULL,";
command += "CheckoutEnabled BIT NOT NULL,";
command += "ConditionDisplayName NVARCHAR(255) NULL,";
command += "ConditionID NVARCHAR(15) NULL,";
command += "HitCounter NVARCHAR(255) NULL,";
command += "ListingDesigner_LayoutID INT NULL,";
command += "ListingDesigner_ThemeID INT NULL,";
command += "PhotoDisplay NVARCHAR(255) NULL,";
command += "PictureSource NVARCHAR(255) NULL,";
command += "Storefront_StoreCategory2ID BIGINT NULL,";
command += "Storefront_StoreCategoryID BIGINT NULL,";
command += "PictureVariationSpecificName NVARCHAR(255) NULL,";
command += "BTItemID BIGINT NULL,";
command += "eBayUserID NVARCHAR(50) NULL,";
command += "ProductID BIGINT NULL,";
command += "CharityID NVARCHAR(15) NULL,";
command += "DonationPercent DECIMAL(6,2) NULL,";
command += "PaymentProfileID BIGINT NULL,";
command += "ReturnProfileID BIGINT NULL,";
command += "ShippingProfileID BIGINT NULL,";
command += "StorageLocationID BIGINT NOT NULL DEFAULT 0,";
command += "ConsignorID BIGINT NULL,";
command += "ConsignorPolicyID BIGINT NULL,";
command += "IsArchived BIT NOT NULL DEFAULT 'false',";
command += "FolderID BIGINT NULL,";
command += "CFNamesAndValues NVARCHAR(MAX) NULL,";
command += "Notes NVARCHAR(MAX) NULL,";
command += "OutOfStock BIT NOT NULL DEFAULT 'false',";
command += "IsInventoryTrackingMethodSKU BIT NOT NULL DEFAULT 'false',";
command += "DateLastModified DATETIME NULL,";
command += "DateLastListingCreated DATETIME NULL,";
command += "CrossBorderTrade NVARCHAR(100) NULL,";
command += "SubmissionError NVARCHAR(MAX) NULL,";
command += "CONSTRAINT PK_ListingTemplates PRIMARY KEY (CustomerID, ListingTemplateID)";

command += ")";
using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

        // Two non-unique indexes lead with CustomerID and then ProductID or ConsignorID, matching
        // the two indexes Listing has on the same columns.
        command = "CREATE INDEX IDX_ListingTemplates_ProductID ON [" + TableNamesEnum.ListingTemplates +
                  "] (CustomerID, ProductID)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery();

        command = "CREATE INDEX IDX_ListingTemplates_ConsignorID ON [" + TableNamesEnum.ListingTemplates +
                  "] (CustomerID, ConsignorID)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery(); 
}
return true;
}

/// <summary>
/// Template copy of ListingShippingCostOverride with the same four-column key. ShippingServiceCost
/// is NOT NULL here, so a template override must always give a cost, unlike the listing table.
/// </summary>
public bool CreateTable_ListingTemplateShippingCostOverride(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingTemplateShippingCostOverride.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingTemplateShippingCostOverride;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "ListingTemplateID BIGINT NOT NULL,";
command += "ShippingServiceType NVARCHAR(15) NOT NULL,";
command += "ShippingServicePriority BIGINT NOT NULL,";
command += "ShippingServiceCost DECIMAL(15,2) NOT NULL,";
command += "ShippingServiceAdditionalCost DECIMAL(15,2) NULL,";
command += "ShippingSurcharge DECIMAL(15,2) NULL,";

command += "CONSTRAINT PK_ListingTemplateShippingCostOverride PRIMARY KEY (CustomerID, ListingTemplateID, ShippingServiceType, ShippingServicePriority)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}

return true;
}

/// <summary>
/// Links pictures to variation values of a template. All four columns form the key, so the table
/// only records which PictureID belongs to which value and stores no other data.
/// </summary>
public bool CreateTable_ListingTemplateVariationPictures(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingTemplateVariationPictures.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingTemplateVariationPictures;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "ListingTemplateID BIGINT NOT NULL,";
command += "VariationSpecificValue NVARCHAR(255) NOT NULL,";
command += "PictureID BIGINT NOT NULL,";
command += "CONSTRAINT PK_ListingTemplateVariationPictures PRIMARY KEY (CustomerID, ListingTemplateID, VariationSpecificValue, PictureID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Variations are keyed by customer and VariationID alone. The template they belong to is a
/// separate column, reached through the index below.
/// </summary>
public bool CreateTable_ListingTemplateVariations(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingTemplateVariations.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingTemplateVariations;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "VariationID BIGINT NOT NULL,";
command += "ListingTemplateID NVARCHAR(20) NOT NULL,";
command += "SKU NVARCHAR(255) NULL,";
command += "StartPrice DECIMAL(15,2) NULL,";
command += "Quantity INT NULL,";
command += "VariationSpecifics NVARCHAR(MAX) NULL,";
command += "UnitCost DECIMAL(15,2) NULL,";
command += "UnitsAvailable INT NULL,";
command += "UPC NVARCHAR(15) NULL,";
command += "ISBN NVARCHAR(15) NULL,";
command += "EAN NVARCHAR(50) NULL,";
command += "CONSTRAINT PK_ListingTemplateVariations PRIMARY KEY (CustomerID, VariationID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

        // Two non-unique indexes lead with CustomerID, one on ListingTemplateID and one on SKU.
        // SKU is nullable and not unique, so several variations may share a SKU or have none.
        command = "CREATE INDEX IDX_ListingTemplateVariations_ListingTemplateID ON [" + TableNamesEnum.ListingTemplateVariations + "] (CustomerID, ListingTemplateID)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery();

        command = "CREATE INDEX IDX_ListingTemplateVariations_SKU ON [" + TableNamesEnum.ListingTemplateVariations + "] (CustomerID, SKU)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery(); 
}
return true;
}

/// <summary>
/// Listing counterpart of ListingTemplateVariationPictures, with the four-column key built on
/// ListingID.
/// </summary>
public bool CreateTable_ListingVariationPictures(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingVariationPictures.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingVariationPictures;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "ListingID BIGINT NOT NULL,";
command += "VariationSpecificValue NVARCHAR(255) NOT NULL,";
command += "PictureID BIGINT NOT NULL,";
command += "CONSTRAINT PK_ListingVariationPictures PRIMARY KEY (CustomerID, ListingID, VariationSpecificValue, PictureID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}

return true;
}

/// <summary>
/// Listing counterpart of ListingTemplateVariations, with an extra QuantitySold column that
/// defaults to 0 and allows NULL.
/// </summary>
public bool CreateTable_ListingVariations(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ListingVariations.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ListingVariations;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "VariationID BIGINT NOT NULL,";
command += "ListingID NVARCHAR(20) NOT NULL,";
command += "SKU NVARCHAR(255) NULL,";
command += "StartPrice DECIMAL(15,2) NULL,";
command += "Quantity INT NULL,";
command += "VariationSpecifics NVARCHAR(MAX) NULL,";
command += "QuantitySold INT NULL DEFAULT 0,";
command += "UnitCost DECIMAL(15,2) NULL,";
command += "UnitsAvailable INT NULL,";
command += "UPC NVARCHAR(15) NULL,";
command += "ISBN NVARCHAR(15) NULL,";
command += "EAN NVARCHAR(50) NULL,";
command += "CONSTRAINT PK_ListingVariations PRIMARY KEY (CustomerID, VariationID)";

command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

        command = "CREATE INDEX IDX_ListingVariations_ListingID ON [" + TableNamesEnum.ListingVariations + "] (CustomerID, ListingID)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery();

        command = "CREATE INDEX IDX_ListingVariations_SKU ON [" + TableNamesEnum.ListingVariations + "] (CustomerID, SKU)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Keyed by customer and MessageID. MessageText is required and limited to 255 characters, while
/// TechMessage and InputData are NVARCHAR(MAX) for longer detail.
/// </summary>
public bool CreateTable_Messages(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.Messages.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.Messages;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "MessageID BIGINT NOT NULL,";
command += "MessageType NVARCHAR(15) NOT NULL,";
command += "MessageText NVARCHAR(255) NOT NULL,";
command += "MessageSource NVARCHAR(25) NULL,";
command += "TechMessage NVARCHAR(MAX) NULL,";
command += "InputData NVARCHAR(MAX) NULL,";
command += "CreationDate DATETIME NOT NULL,";
command += "CONSTRAINT PK_Messages PRIMARY KEY (CustomerID, MessageID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}

return true;
}

/// <summary>
/// Orders are keyed by customer and the text OrderID. Every money column is NOT NULL DEFAULT 0, so
/// an omitted amount is stored as 0 and not NULL. SellerUserID and SiteID are required.
/// </summary>
public bool CreateTable_Orders(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.Orders.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.Orders;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "OrderID NVARCHAR(50) NOT NULL,";
command += "SellerUserID NVARCHAR(50) NOT NULL,";
command += "SiteID NVARCHAR(15) NOT NULL,";
command += "ActualHandlingCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "ActualShippingCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "AdjustmentAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "AmountPaid DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "AmountSaved DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "BuyerCheckoutMessage NVARCHAR(MAX) NULL,";
command += "BuyerUserID NVARCHAR(50) NULL,";
command += "CheckoutStatus_eBayPaymentStatus NVARCHAR(50) NULL,";
command += "CheckoutStatus_IntegratedMerchantCreditCardEnabled BIT NULL,";
command += "CheckoutStatus_LastModifiedTime DATETIME NULL,";
command += "CheckoutStatus_PaymentMethod NVARCHAR(50) NULL,";
command += "CheckoutStatus_Status NVARCHAR(25) NULL,";
command += "CreatedTime DATETIME NULL,";
command += "CreatingUserRole NVARCHAR(25) NULL,";
command += "IntegratedMerchantCreditCardEnabled BIT NULL,";
command += "IsMultiLegShipping BIT NULL,";
command += "ML_ShippingService NVARCHAR(50) NULL,";
command += "ML_TotalShippingCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "ML_ShippingTimeMax INT NULL,";
command += "ML_ShippingTimeMin INT NULL,";
command += "ML_ShipToAddressID NVARCHAR(50) NULL,";
command += "OrderStatus NVARCHAR(25) NULL,";
command += "PaidTime DATETIME NULL,";
command += "PaymentHoldDetails_ExpectedReleaseDate DATETIME NULL,";
command += "PaymentHoldDetails_NumOfReqSellerActions INT NULL,";
command += "PaymentHoldDetails_RequiredSellerActions NVARCHAR(MAX) NULL,";
command += "PaymentHoldStatus NVARCHAR(50) NULL,";
command += "PaymentMethods NVARCHAR(MAX) NULL,";
command += "RefundAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "RefundStatus NVARCHAR(50) NULL,";
command += "ShippedTime DATETIME NULL,";
command += "ShippingAddressID BIGINT NULL,";
command += "BillingAddressID BIGINT NULL,";
command += "ShippingServiceSelected NVARCHAR(255) NULL,";
command += "ShippingServiceCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "Subtotal DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "Total DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "SalesTaxPercent DECIMAL(5,2) NOT NULL DEFAULT 0,";
command += "SalesTaxState NVARCHAR(25) NULL,";
command += "ShippingIncludedInTax BIT NOT NULL DEFAULT 'false',";
command += "SalesTaxAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "PaymentTotals_Amount DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "PaymentTotals_FeeOrCreditAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "RefundTotals_Amount DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "RefundTotals_FeeOrCreditAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "Currency NVARCHAR(25) NULL,";
command += "IsPureBTImported BIT NOT NULL DEFAULT 'false',";

command += "IsPaid BIT NOT NULL DEFAULT 'false',";
command += "IsShipped BIT NOT NULL DEFAULT 'false',";
command += "IsArchived BIT NOT NULL DEFAULT 'false',";
command += "IsReimbursed BIT NOT NULL DEFAULT 'false',";
command += "ListingSiteID NVARCHAR(15) NULL,";
command += "ExternalTransactionIDs NVARCHAR(255) NULL,";
command += "DateLastRefreshed DATETIME NULL,";
command += "CancelStatus NVARCHAR(50) NULL,";
command += "CONSTRAINT PK_Orders PRIMARY KEY (CustomerID, OrderID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Each row records timing for one entity, keyed by customer and PerformanceDataID. ReferenceID,
/// EntityType, EntityName, TotalNumInvocations and StartTime must all be given.
/// </summary>
public bool CreateTable_PerformanceData(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.PerformanceData.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.PerformanceData;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "PerformanceDataID BIGINT NOT NULL,";
command += "ReferenceID NVARCHAR(64) NOT NULL,";
command += "EntityType NVARCHAR(25) NOT NULL,";
command += "EntityName NVARCHAR(50) NOT NULL,";
command += "TotalNumInvocations INT NOT NULL,";
// DECIMAL(19) has precision 19 and scale 0, so the total is stored as a whole number of
// milliseconds and any fraction is rounded away.
command += "TotalExecutionTimeInMS DECIMAL(19) NOT NULL,";
command += "StartTime DATETIME NOT NULL,";
command += "Input NVARCHAR(MAX) NULL,";
command += "CONSTRAINT PK_PerformanceData PRIMARY KEY (CustomerID, PerformanceDataID)";

command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Pictures are keyed by customer and PictureID. UploadedPath allows 4000 characters.
/// ReUploadNeeded defaults to 0, and the size, timing and error columns stay NULL until they are
/// set.
/// </summary>
public bool CreateTable_Pictures(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.Pictures.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.Pictures;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "PictureID BIGINT NOT NULL,";
command += "LocalComputerName NVARCHAR(255) NULL,";
command += "LocalPath NVARCHAR(255) NULL,";
command += "UploadedPath NVARCHAR(4000) NULL,";
command += "PictureSource NVARCHAR(255) NULL,";
command += "UseByDate DATETIME NULL,";
command += "DateUploaded DATETIME NULL,";
command += "CreationDate DATETIME NULL,";
command += "LastModificationDate DATETIME NULL,";
command += "Title NVARCHAR(255) NULL,";
command += "ReUploadNeeded BIT NOT NULL DEFAULT 'false',";
command += "LocalImageWidth INT NULL,";
command += "LocalImageHeight INT NULL,";
command += "PictureLastModifiedOn DATETIME NULL,";
command += "UploadTimeInSecs DECIMAL(6,2) NULL,";
command += "UploadErrorMessage NVARCHAR(MAX) NULL,";
command += "CONSTRAINT PK_Pictures PRIMARY KEY (CustomerID, PictureID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

        // A non-unique index on (CustomerID, UploadedPath) covers lookups of a picture by its
        // uploaded path.
        command = "CREATE INDEX IDX_Pictures_UP ON [" + TableNamesEnum.Pictures + "] (CustomerID, UploadedPath)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery(); 
}
return true;
}

/// <summary>
/// Links products to pictures. The key (CustomerID, ProductID, PictureID) keeps a picture from
/// being attached twice to the same product.
/// </summary>
public bool CreateTable_ProductPictures(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ProductPictures.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ProductPictures;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "ProductID BIGINT NOT NULL,";
command += "PictureID BIGINT NOT NULL,";
command += "Sno BIGINT NOT NULL DEFAULT 0,";
command += "CONSTRAINT PK_ProductPictures PRIMARY KEY (CustomerID, ProductID, PictureID)";

command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

        // The unique index on (CustomerID, ProductID, Sno) makes Sno a per-product position.
        // Because Sno defaults to 0, a second picture added to the same product without an Sno
        // violates this index.
        command = "CREATE UNIQUE INDEX UIDX_PP_PIDSNO ON [" + TableNamesEnum.ProductPictures + "] (CustomerID, ProductID, Sno)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery(); 
}
return true;
}

/// <summary>
/// Products are keyed by customer and ProductID. Only Title is required among the descriptive
/// columns. The inventory totals are NOT NULL DEFAULT 0, so a new product starts with all totals at
/// zero.
/// </summary>
public bool CreateTable_Products(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.Products.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.Products;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "ProductID BIGINT NOT NULL,";
command += "RevisedIntoProductID BIGINT NULL,";
command += "RevisedFromProductID BIGINT NULL,";
command += "MergedIntoProductID BIGINT NULL,";
command += "Title NVARCHAR(255) NOT NULL,";
command += "SubTitle NVARCHAR(255) NULL,";
command += "ConditionDescription NVARCHAR(MAX) NULL,";
command += "LotSize INT NULL,";
command += "MeasurementSystem NVARCHAR(10) NULL,";
command += "PackageLength DECIMAL(15,2) NULL,";
command += "PackageWidth DECIMAL(15,2) NULL,";
command += "PackageHeight DECIMAL(15,2) NULL,";
command += "WeightMajor DECIMAL(15,2) NULL,";
command += "WeightMinor DECIMAL(15,2) NULL,";
command += "MetricPackageLength DECIMAL(15,2) NULL,";
command += "MetricPackageWidth DECIMAL(15,2) NULL,";
command += "MetricPackageHeight DECIMAL(15,2) NULL,";
command += "MetricWeightMajor DECIMAL(15,2) NULL,";
command += "MetricWeightMinor DECIMAL(15,2) NULL,";
command += "UPC NVARCHAR(15) NULL,";
command += "ISBN NVARCHAR(15) NULL,";
command += "ISBN_13 NVARCHAR(15) NULL,";
command += "EAN NVARCHAR(50) NULL,";
command += "Brand NVARCHAR(50) NULL,";
command += "MPN NVARCHAR(50) NULL,";
command += "eBayProductReferenceID NVARCHAR(50) NULL,";
command += "eBayProductID NVARCHAR(255) NULL,";
command += "eBayProductDetailsURL NVARCHAR(255) NULL,";
command += "TrackInventory BIT NOT NULL DEFAULT 'false',";
command += "SKU NVARCHAR(50) NULL,";
command += "OpeningQty INT NOT NULL DEFAULT 0,";
command += "AverageUnitCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "TotalQtyInwards DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "TotalQtySold DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "TotalQtySoldAndShipped DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "TotalQtyShippedReturned DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "TotalQtyInStock DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "TotalQtyScheduled DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "TotalQtyActive DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "TotalQtyToShip DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "TotalQtyAvailableToList DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "NumListings INT NOT NULL DEFAULT 0,";
command += "InventoryCountsUpdatedOn DATETIME NULL,";
command += "IsObsolete BIT NOT NULL DEFAULT 'false',";
command += "ConsignorID BIGINT NULL,";
command += "ConsignorPolicyID BIGINT NULL,";
command += "FolderID BIGINT NULL,";
command += "AdTemplateID BIGINT NULL,";
command += "CISNameValueGroupID BIGINT NULL,";
command += "CFNamesAndValues NVARCHAR(MAX) NULL,";
command += "StorageLocationBin NVARCHAR(25) NULL,";
// InventoryID defaults to 0 and is indexed without uniqueness, so many products can share one
// InventoryID, including the default 0.
command += "InventoryID BIGINT NOT NULL DEFAULT 0,";

command += "CONSTRAINT PK_Products PRIMARY KEY (CustomerID, ProductID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

    command = "CREATE INDEX IDX_Products_InventoryID ON [" + TableNamesEnum.Products +
              "] (CustomerID, InventoryID)";
    myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

    command = "CREATE INDEX IDX_Products_Title ON [" + TableNamesEnum.Products + "] (CustomerID, Title)";
    myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

    command = "CREATE INDEX IDX_Products_SKU ON [" + TableNamesEnum.Products + "] (CustomerID, SKU)";
    myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery(); 
}
return true;
}

/// <summary>
/// Holds at most one description per product under the same key as Products, which keeps the
/// NVARCHAR(MAX) text in its own table.
/// </summary>
public bool CreateTable_ProductsDescription(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ProductsDescription.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ProductsDescription;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "ProductID BIGINT NOT NULL,";
command += "Description NVARCHAR(MAX) NULL,";
command += "CONSTRAINT PK_ProductsDescription PRIMARY KEY (CustomerID, ProductID)";

command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
        return true;
}

/// <summary>
/// All four columns form the key, so the table only records which eBay items take part in which
/// sale for each user, with no other data.
/// </summary>
public bool CreateTable_PromotedListings(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.PromotedListings.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.PromotedListings;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "eBayUserID NVARCHAR(50) NOT NULL,";
command += "PromotionalSaleID BIGINT NOT NULL,";
command += "eBayItemID NVARCHAR(20) NOT NULL,";
command += "CONSTRAINT PK_PromotedListings PRIMARY KEY (CustomerID, eBayUserID, PromotionalSaleID, eBayItemID)";

command += ")";
using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Promotions are keyed by customer, eBay user and PromotionalSaleID, which matches the first three
/// key columns of PromotedListings.
/// </summary>
public bool CreateTable_Promotions(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.Promotions.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.Promotions;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "eBayUserID NVARCHAR(50) NOT NULL,";
command += "PromotionalSaleID BIGINT NOT NULL,";
command += "PromotionalSaleName NVARCHAR(255) NULL,";
command += "PromotionalSaleStartTime DATETIME NULL,";
command += "PromotionalSaleEndTime DATETIME NULL,";
command += "PromotionalSaleType NVARCHAR(50) NULL,";
command += "Status NVARCHAR(50) NULL,";
command += "DiscountType NVARCHAR(50) NULL,";
command += "DiscountValue DECIMAL(15,2) NULL,";

command += "CONSTRAINT PK_Promotions PRIMARY KEY (CustomerID, eBayUserID, PromotionalSaleID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Groups are keyed by customer and NameValueGroupID. GroupTitle and GroupType are required, and
/// BTCISPresetID is an optional INT.
/// </summary>
public bool CreateTable_PropertyNameAndValueGroups(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.PropertyNameAndValueGroups.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.PropertyNameAndValueGroups;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "NameValueGroupID BIGINT NOT NULL,";
command += "GroupTitle NVARCHAR(255) NOT NULL,";
command += "GroupType NVARCHAR(15) NOT NULL,";
command += "BTCISPresetID INT NULL,";
command += "CONSTRAINT PK_PropertyNameAndValueGroups PRIMARY KEY (CustomerID, NameValueGroupID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

        // The unique index on (CustomerID, GroupType, GroupTitle) lets a title repeat across types
        // but not within one type for the same customer.
        command = "CREATE UNIQUE INDEX UIDX_PNVG_GT_GT ON [" + TableNamesEnum.PropertyNameAndValueGroups + "] (CustomerID, GroupType, GroupTitle)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery(); 
}
return true;
}

/// <summary>
/// Rows are keyed by customer and NameValueID, and each row belongs to a group through
/// NameValueGroupID. All descriptive columns are required.
/// </summary>
public bool CreateTable_PropertyNamesAndValues(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.PropertyNamesAndValues.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.PropertyNamesAndValues;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "NameValueID BIGINT NOT NULL,";
command += "NameValueGroupID BIGINT NOT NULL,";
command += "PropertyName NVARCHAR(255) NOT NULL,";
command += "PropertyValue NVARCHAR(255) NOT NULL,";
command += "Title NVARCHAR(255) NOT NULL,";
command += "DataType NVARCHAR(15) NOT NULL,";
command += "CONSTRAINT PK_PropertyNamesAndValues PRIMARY KEY (CustomerID, NameValueID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

        // The unique index on (CustomerID, NameValueGroupID, PropertyName) allows one value per
        // property name inside a group.
        command = "CREATE UNIQUE INDEX UIDX_PNV_GID_Name ON [" + TableNamesEnum.PropertyNamesAndValues + "] (CustomerID, NameValueGroupID, PropertyName)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery(); 
}
return true;
}

/// <summary>
/// One purchase per customer and PurchaseID, with supplier, date and total required. InvoiceNbr is
/// VARCHAR, non-Unicode, and limited to 25 characters.
/// </summary>
public bool CreateTable_Purchases(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.Purchases.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.Purchases;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "PurchaseID BIGINT NOT NULL,";
command += "SupplierID BIGINT NOT NULL,";
command += "PurchaseDate DATETIME NOT NULL,";
command += "TotalAmount DECIMAL(15,2) NOT NULL,";
command += "InvoiceNbr VARCHAR(25) NULL,";
command += "CONSTRAINT PK_Purchases PRIMARY KEY (CustomerID, PurchaseID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
        return true;
}

/// <summary>
/// Purchase lines are numbered by Sno within a purchase, so the key (CustomerID, PurchaseID, Sno)
/// allows the same product to appear on several lines of one purchase.
/// </summary>
public bool CreateTable_PurchaseTransactions(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.PurchaseTransactions.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.PurchaseTransactions;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "PurchaseID BIGINT NOT NULL,";
command += "Sno INT NOT NULL,";
command += "ProductID BIGINT NOT NULL,";
command += "Quantity INT NOT NULL,";
command += "SubTotal DECIMAL(15,2) NOT NULL,";
command += "CONSTRAINT PK_PurchaseTransactions PRIMARY KEY (CustomerID, PurchaseID, Sno)";

command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Queue entries are keyed by customer and EntryID, with RequestCode required. IsOneTimeOnly
/// defaults to 0 and RetryCount to 0. The two start and end date pairs are generic nullable
/// parameters whose meaning is set by RequestCode.
/// </summary>
public bool CreateTable_Queue(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.Queue.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.Queue;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "EntryID BIGINT NOT NULL,";
command += "RequestCode NVARCHAR(50) NOT NULL,";
command += "Priority NVARCHAR(50) NULL,";
command += "CreationTime DATETIME NULL,";
command += "IsOneTimeOnly BIT NOT NULL DEFAULT 'FALSE',";
command += "CurrentStatus NVARCHAR(50) NULL,";
command += "CompletionStatus NVARCHAR(50) NULL,";
command += "CompletionMessage NVARCHAR(MAX) NULL,";
command += "ScheduledTime DATETIME NULL,";
command += "StartTime DATETIME NULL,";
command += "EndTime DATETIME NULL,";
command += "IsUserCreated BIT NULL,";
command += "ClientComputerName NVARCHAR(255) NULL,";
command += "ServerComputerName NVARCHAR(255) NULL,";
command += "RetryCount INT NULL DEFAULT 0,";
command += "SiteID NVARCHAR(15) NULL,";
command += "eBayUserID NVARCHAR(50) NULL,";
command += "CategoryID NVARCHAR(10) NULL,";
command += "eBayItemID NVARCHAR(20) NULL,";
command += "TransactionID NVARCHAR(20) NULL,";
command += "OrderLineItemID NVARCHAR(50) NULL,";
command += "OrderID NVARCHAR(50) NULL,";
command += "ItemID BIGINT NULL,";
command += "RuleID BIGINT NULL,";
command += "ProductID BIGINT NULL,";
command += "StartDate_01 DATETIME NULL,";
command += "EndDate_01 DATETIME NULL,";
command += "StartDate_02 DATETIME NULL,";
command += "EndDate_02 DATETIME NULL,";
command += "CONSTRAINT PK_Queue PRIMARY KEY (CustomerID, EntryID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Settings are keyed by customer and a numeric SettingID. SettingValue is NOT NULL, so an empty
/// setting has to be stored as an empty string and not NULL.
/// </summary>
public bool CreateTable_Settings(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.Settings.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.Settings;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "SettingID INT NOT NULL,";
command += "SettingName NVARCHAR(100) NOT NULL,";
command += "SettingValue NVARCHAR(MAX) NOT NULL,";
command += "SiteID NVARCHAR(15) NULL,";
command += "CONSTRAINT PK_Settings PRIMARY KEY (CustomerID, SettingID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}

        // The unique index runs on its own connection, opened after the table's connection is
        // disposed. SiteID is nullable, and a SQL Server unique index treats NULLs as equal, so
        // each customer can have only one row per SettingName with a NULL SiteID.
        command = "CREATE UNIQUE INDEX UIDX_Settings_1 ON [" + TableNamesEnum.Settings +"] (CustomerID, SettingName, SiteID)";
        using (var conn2 = (SqlConnection)GetConnection())
        {
            var myCommand2 = new SqlCommand(command, conn2);
            myCommand2.ExecuteNonQuery();
        }
    return true;
}

/// <summary>
/// Storage locations are keyed by customer and LocationID. LocationName and Country are required,
/// while PostalCode and Location may be NULL.
/// </summary>
public bool CreateTable_StorageLocations(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.StorageLocations.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.StorageLocations;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "LocationID BIGINT NOT NULL,";
command += "LocationName NVARCHAR(255) NOT NULL,";
command += "Country NVARCHAR(25) NOT NULL,";
command += "PostalCode NVARCHAR(25) NULL,";
command += "Location NVARCHAR(100) NULL,";
command += "CONSTRAINT PK_StorageLocations PRIMARY KEY (CustomerID, LocationID)";

command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

    // This unique index keeps location names unique within one customer.
    command = "CREATE UNIQUE INDEX UIDX_SL_LocationName ON [" + TableNamesEnum.StorageLocations +
              "] (CustomerID, LocationName)";
    myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

    // A second unique index keeps country, postal code and location unique per customer. Because
    // unique indexes treat NULLs as equal, two rows with the same country and both PostalCode and
    // Location NULL cannot coexist.
    command = "CREATE UNIQUE INDEX UIDX_SL_Country_PC_Loation ON [" + TableNamesEnum.StorageLocations +
              "] (CustomerID, Country, PostalCode, Location)";
    myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Store categories are keyed by customer, eBay user and CategoryID. ParentCategoryID being
/// nullable lets a category sit at the top level.
/// </summary>
public bool CreateTable_StoreCategories(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.StoreCategories.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.StoreCategories;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "eBayUserID NVARCHAR(50) NOT NULL,";
command += "CategoryID BIGINT NOT NULL,";
command += "Name NVARCHAR(255) NULL,";
// ORDER is a reserved word in T-SQL, so the column is bracketed here and must be bracketed in
// queries.
command += "[Order] INT NULL,";
command += "ParentCategoryID BIGINT NULL,";
command += "CONSTRAINT PK_StoreCategories PRIMARY KEY (CustomerID, eBayUserID, CategoryID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Same column layout as Consignors with a ContactName added. Only SupplierName is required besides
/// the key.
/// </summary>
public bool CreateTable_Suppliers(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.Suppliers.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.Suppliers;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "SupplierID BIGINT NOT NULL,";
command += "SupplierName NVARCHAR(100) NOT NULL,";
command += "ContactName NVARCHAR(100) NULL,";
command += "AddressLine1 NVARCHAR(100) NULL,";
command += "AddressLine2 NVARCHAR(100) NULL,";
command += "AddressLine3 NVARCHAR(100) NULL,";
command += "City NVARCHAR(100) NULL,";
command += "State NVARCHAR(100) NULL,";
command += "ZipCode NVARCHAR(100) NULL,";
command += "Country NVARCHAR(100) NULL,";
command += "Tel01 NVARCHAR(100) NULL,";
command += "Tel02 NVARCHAR(100) NULL,";
command += "Email01 NVARCHAR(100) NULL,";
command += "Email02 NVARCHAR(100) NULL,";
command += "WebPage NVARCHAR(100) NULL,";
command += "BTSupplierID BIGINT NULL,";
command += "Notes NVARCHAR(MAX) NULL,";
command += "CFNamesAndValues NVARCHAR(MAX) NULL,";
command += "CONSTRAINT PK_Suppliers PRIMARY KEY (CustomerID, SupplierID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
        return true;
}

/// <summary>
/// Sale lines are keyed by customer and OrderLineItemID. Most money columns are NOT NULL DEFAULT 0,
/// and the CMP_ amounts follow the same rule. ItemID and TransactionID are required because the
/// unique index below covers them.
/// </summary>
public bool CreateTable_Transactions(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.Transactions.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.Transactions;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "OrderLineItemID NVARCHAR(50) NOT NULL,";
command += "ItemID NVARCHAR(25) NOT NULL,";
command += "TransactionID NVARCHAR(25) NOT NULL,";
command += "OrderID NVARCHAR(50) NULL,";
command += "ActualHandlingCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "ActualShippingCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "AdjustmentAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "AmountPaid DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "BestOfferSale BIT NULL,";
command += "BuyerCheckoutMessage NVARCHAR(MAX) NULL,";
command += "BuyerGuaranteePrice DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "BuyerPaidStatus NVARCHAR(50) NULL,";
command += "ConvertedAdjustmentAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "ConvertedAmountPaid DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "ConvertedTransactionPrice DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "CreatedDate DATETIME NULL,";
command += "DepositType NVARCHAR(50) NULL,";
command += "FeedbackLeft BIT NOT NULL DEFAULT 'false',";
command += "FeedbackLeft_CommentText NVARCHAR(MAX) NULL,";
command += "FeedbackLeft_CommentType NVARCHAR(50) NULL,";
command += "FeedbackReceived BIT NOT NULL DEFAULT 'false',";
command += "FeedbackReceived_CommentText NVARCHAR(MAX) NULL,";
command += "FeedbackReceived_CommentType NVARCHAR(50) NULL,";
command += "TotaleBayFees DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "FinalValueFee DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "IntangibleItem BIT NULL,";
command += "InvoiceSentTime DATETIME NULL,";
command += "IsMultiLegShipping BIT NULL,";
command += "LCRP_ProStoresStoreName NVARCHAR(255) NULL,";
command += "LCRP_SellerThirdPartyUsername NVARCHAR(255) NULL,";
command += "PaisaPayID NVARCHAR(50) NULL,";
command += "PayPalEmailAddress NVARCHAR(255) NULL,";
command += "Platform NVARCHAR(50) NULL,";
command += "QuantityPurchased INT NULL,";
command += "RefundAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "SellerContactBuyerByEmail BIT NULL,";
command += "SellerPaidStatus NVARCHAR(50) NULL,";
command += "ShipmentTrackingDetails NVARCHAR(1024) NULL,";
command += "Status_BuyerSelectedShipping BIT NULL,";
command += "Status_CheckoutStatus NVARCHAR(50) NULL,";
command += "Status_CompleteStatus NVARCHAR(50) NULL,";
command += "Status_eBayPaymentStatus NVARCHAR(50) NULL,";
command += "Status_IntegratedMerchantCreditCardEnabled BIT NULL,";
command += "Status_LastTimeModified DATETIME NULL,";
command += "Status_PaymentHoldStatus NVARCHAR(50) NULL,";
command += "Status_PaymentMethodUsed NVARCHAR(50) NULL,";
command += "Taxes_TotalTaxAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "TotalPrice DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "TotalTransactionPrice DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "TransactionPrice DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "TransactionSiteID NVARCHAR(15) NULL,";
command += "UnpaidItem_Status NVARCHAR(50) NULL,";
command += "UnpaidItem_Type NVARCHAR(50) NULL,";
command += "Variation_Quantity INT NULL,";
command += "Variation_SKU NVARCHAR(255) NULL,";
command += "Variation_StartPrice DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "Variation_UnitCost DECIMAL(15,2) NULL,";
command += "Variation_UnitsAvailable INT NULL,";
command += "BTSaleID BIGINT NULL,";
command += "BuyerEmailAddress NVARCHAR(255) NULL,";
command += "ConsignorID BIGINT NULL,";
command += "ConsignorPolicyID BIGINT NULL,";
command += "ConsignorCommission DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "AmountPayableToConsignor DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "DisputeID NVARCHAR(25) NULL,";
command += "IsConsignorPaid BIT NULL,";
command += "Notes NVARCHAR(MAX) NULL,";
command += "InsuranceCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "InsuranceValue DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "ItemCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "ShippingCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "PaypalFees DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "AdjustmentCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
// Both exchange rates are FLOAT, not DECIMAL, and default to 1, the neutral factor, when an insert
// leaves them out.
command += "ExchangeRate FLOAT NOT NULL DEFAULT 1,";
command += "ExchangeRate2 FLOAT NOT NULL DEFAULT 1,";
command += "SaleStatus NVARCHAR(50) NULL,";
command += "FolderID BIGINT NULL,";
command += "CFNamesAndValues NVARCHAR(MAX) NULL,";
command += "ListingSiteID NVARCHAR(15) NULL,";
command += "CMP_ShippingServiceCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "CMP_AdjustmentAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "CMP_SalesTaxAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "CMP_TotaleBayFees DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "CMP_FinalValueFee DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "CMP_PaypalFees DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "CMP_HandlingCostToSeller DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "CMP_ShippingCostToSeller DECIMAL(15,2) NOT NULL DEFAULT 0,";
command += "CONSTRAINT PK_Transactions PRIMARY KEY (CustomerID, OrderLineItemID)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();

        // The unique index on (CustomerID, ItemID, TransactionID) gives a second identity for each
        // row. A line can be found either by its OrderLineItemID or by the item and transaction
        // pair, but never duplicated by either. The other two indexes are non-unique.
        command = "CREATE UNIQUE INDEX UIDX_Transactions_ItemID_TransID ON [" + TableNamesEnum.Transactions
                  + "] (CustomerID, ItemID, TransactionID)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery();

        command = "CREATE INDEX IDX_Transactions_OrderID ON [" + TableNamesEnum.Transactions
                  + "] (CustomerID, OrderID)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery();

        command = "CREATE INDEX IDX_Transactions_ConsignorID ON [" + TableNamesEnum.Transactions
                  + "] (CustomerID, ConsignorID)";
        myCommand = new SqlCommand(command, conn);
        myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// One row per customer and account name. Both the token and its secret are required, and each may
/// be up to 4000 characters.
/// </summary>
public bool CreateTable_TwitterAccounts(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.TwitterAccounts.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.TwitterAccounts;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "AccountName NVARCHAR(50) NOT NULL,";
command += "AccessToken NVARCHAR(4000) NOT NULL,";
command += "AccessTokenSecret NVARCHAR(4000) NOT NULL,";
command += "CONSTRAINT PK_TwitterAccounts PRIMARY KEY (CustomerID, AccountName)";
command += ")";

using (var conn = (SqlConnection)GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Users are keyed by customer and UserName, which is limited to 12 characters. Permissions is a
/// BIGINT that defaults to 0, and IsAdmin and IsDisabled must be supplied.
/// </summary>
public bool CreateTable_Users(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.Users.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.Users;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "UserName NVARCHAR(12) NOT NULL,";
command += "Password NVARCHAR(20) NOT NULL,";
command += "EmailAddress NVARCHAR(255) NULL,";
command += "IsAdmin BIT NOT NULL,";
command += "IsDisabled BIT NOT NULL,";
command += "Permissions BIGINT NOT NULL DEFAULT 0,";
command += "DefaultSiteID NVARCHAR(15) NULL,";
command += "CreationDateTime DATETIME NULL,";
command += "LastLoginDateTime DATETIME NULL,";
command += "CONSTRAINT PK_Users PRIMARY KEY (CustomerID, UserName)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Column layout for each view: the five-column key allows one entry per column name of a table
/// within one view. The three flags default to 0, and DisplayIndex may be NULL.
/// </summary>
public bool CreateTable_ViewColumns(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.ViewColumns.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.ViewColumns;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "ViewType NVARCHAR(50) NOT NULL,";
command += "ViewName NVARCHAR(100) NOT NULL,";
command += "TableName NVARCHAR(100) NOT NULL,";
command += "ColumnName NVARCHAR(100) NOT NULL,";
command += "DisplayIndex INT NULL,";
command += "ExportAsColumnName NVARCHAR(100) NULL,";
command += "IsCustomField BIT NOT NULL DEFAULT 'false',";
command += "IsHidden BIT NOT NULL DEFAULT 'false',";
command += "IsEditableInGrid BIT NOT NULL DEFAULT 'false',";
command += "CONSTRAINT PK_ViewColumns PRIMARY KEY (CustomerID, ViewType, ViewName, TableName, ColumnName)";

command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
return true;
}

/// <summary>
/// Views are keyed by customer, ViewType and ViewName, the first three key columns of ViewColumns.
/// CreatedBy is NVARCHAR(12), the same length as Users.UserName.
/// </summary>
public bool CreateTable_Views(string[] tableNames)
{
if (DoesTableExist(TableNamesEnum.Views.ToString(), tableNames)) return true;

var command = "CREATE TABLE " + TableNamesEnum.Views;
command += "(";
command += "CustomerID BIGINT NOT NULL,";
command += "ViewType NVARCHAR(50) NOT NULL,";
command += "ViewName NVARCHAR(100) NOT NULL,";
command += "IsSystem BIT NOT NULL,";
command += "IsPublic BIT NOT NULL,";
command += "CreatedBy NVARCHAR(12) NULL,";
command += "CONSTRAINT PK_Views PRIMARY KEY (CustomerID, ViewType, ViewName)";
command += ")";

using (var conn = (SqlConnection) GetConnection())
{
    var myCommand = new SqlCommand(command, conn);
    myCommand.ExecuteNonQuery();
}
        return true;
}

#endregion

#region SaveTableInCloud

/// <summary>
/// Entry point for an upload of dt into tableName. progressRowView may be null, and every use of it
/// below is guarded.
/// </summary>
internal void SaveTableInCloud(string tableName, DataTable dt, bool useBatchMode,
SelectedTableRecord progressRowView)
{
// Batch mode hands the whole job to SaveTableInCloudInBatchMode.
if (useBatchMode)
{
    SaveTableInCloudInBatchMode(tableName, dt, progressRowView);
}
else
{
}
}

/// <summary>
/// Per-instance lock around the updates of the progress counters. Only those assignments are
/// guarded: ProgressMessage writes, the row copying and the SaveChanges calls run outside it.
/// </summary>
private object locker = new object();

/// <summary>
/// Replaces the current customer's rows in tableName with dt's rows. It deletes first, then sends
/// copies of the rows to SaveChanges BATCH_SIZE at a time, and sends the rest after the loop. The
/// delete is not undone if a later batch fails, so a failed run can leave only some of the rows in
/// the table.
/// </summary>
private void SaveTableInCloudInBatchMode(string tableName, DataTable dt, SelectedTableRecord progressRowView)
{
// For a site-specific table no rows are removed; the call only sets a message on progressRowView,
// which the next message then replaces.
DeleteCustomerDataFromTable(tableName, progressRowView);

var nbrOfRows = dt.Rows.Count;
var nbrSaved = 0;
var apiCallCount = 0;
string saveError = null;

// startTime is taken after the delete, so elapsed time and rate cover only the row upload.
var startTime = DateTime.Now;
double elapsedTime = 0;
double rate = 0;
double timeRemaining = 0;

if (progressRowView != null)
{
    progressRowView.ProgressMessage = "In progress...";
}

// Don't add CustomerID Column
var addCustomerIDColumn = true;
// Membership is checked by exact table name, so the tableName passed in must match the enum
// spelling for a site-specific table to be recognised.
if (eBaySiteSpecificTables.Contains(tableName))
{
    addCustomerIDColumn = false;
}

// Sets the starting progress values: total rows, zero saved, zero elapsed and zero remaining. An
// exception from these assignments is written to the console and does not stop the upload.
lock (locker)
{
    try
    {
        if (progressRowView != null)
        {
            progressRowView.NbrExistingInLocal = nbrOfRows;
            progressRowView.NbrSaved = nbrSaved;
            progressRowView.StartTime = DateTime.Now;
            progressRowView.ElapsedTime = Convert.ToInt32(elapsedTime);
            progressRowView.TimeRemaining = Convert.ToInt32(timeRemaining);
            progressRowView.APICallCount = apiCallCount;
        }
    }
    catch (Exception ex)
    {
        Console.WriteLine(ex.Message);
    }
}

// Clone copies dt's columns and constraints but none of its rows, so tempDt holds one batch at a
// time. The CustomerID column is added after all of dt's columns, which keeps positions 0 to n-1
// the same as in dt.
var tempDt = dt.Clone();
// Add CustomerID Column
if (addCustomerIDColumn)
{
    // If dt already has a column named CustomerID, Columns.Add throws DuplicateNameException
    // before any row is sent. The delete has already run at that point.
    var customerIdColumn = new DataColumn(CUSTOMER_ID, typeof (long));
    tempDt.Columns.Add(customerIdColumn);
}

// Rows are processed in dt's order, and each goes into the current batch before the size check.
foreach (DataRow dr in dt.Rows)
{
    // Counts rows queued so far, including the current one, less rows of batches that failed.
    nbrSaved++;
    // Timing starts with the second row. For example, at nbrSaved 11 after 5 seconds, rate is 10 /
    // 5 = 2 rows per second, and with 100 rows in total the remaining time is (100 - 10) / 2 = 45
    // seconds. If no measurable time has passed, rate is infinite and the remaining time works out
    // to 0.
    if (nbrSaved > 1)
    {
        elapsedTime = (DateTime.Now - startTime).TotalSeconds;
        rate = (nbrSaved - 1)/elapsedTime;
        timeRemaining = (nbrOfRows - (nbrSaved - 1))/rate;

        lock (locker)
        {
            try
            {
                if (progressRowView != null)
                {
                    progressRowView.NbrSaved = nbrSaved;
                    progressRowView.ElapsedTime = Convert.ToInt32(elapsedTime);
                    progressRowView.TimeRemaining = Convert.ToInt32(timeRemaining);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }

    // Values are copied by position, which relies on tempDt starting with dt's columns in the same
    // order. When the CustomerID column is added, dr.ItemArray is one column shorter than
    // targetDr, so that column is left for the next step.
    var targetDr = tempDt.NewRow();
        for (int x = 0; x < dr.ItemArray.Length; x++)
        {
            targetDr[x] = dr[x];
        }
        
        // Only non-site tables get the column, so for site-specific tables the copied row already
        // matches dt's columns exactly.
        if (addCustomerIDColumn)
    {
        targetDr[CUSTOMER_ID] = MainWindowViewModel.CustomerId;
    }

    tempDt.Rows.Add(targetDr);
    
    // Checked after each row is added, so a batch is sent when it holds exactly BATCH_SIZE rows
    // and tempDt never grows beyond that.
    if (tempDt.Rows.Count == BATCH_SIZE)
    {
        try
        {
            // The destination is tableName. The other three arguments are fixed as null, null and
            // an empty string for every batch, including the final one.
            SaveChanges(tempDt, tableName, null, null, "");
        }
        catch (Exception ex)
        {
            // A failed batch takes its rows back out of nbrSaved and keeps only the latest error
            // text. The loop goes on, so batches after a failure can still be saved.
            nbrSaved -= tempDt.Rows.Count;
            saveError = ex.Message;
            Console.WriteLine(ex.Message);
        }
        // The batch is cleared after both success and failure, so rows of a failed batch are not
        // retried.
        tempDt.Rows.Clear();
    }
}

// Sends the last partial batch. When the row count is a multiple of BATCH_SIZE, or dt has no rows,
// tempDt is empty here and SaveChanges receives zero rows.
try
{
    SaveChanges(tempDt, tableName, null, null, "");
}
catch (Exception ex)
{
    nbrSaved -= tempDt.Rows.Count;
    saveError = ex.Message;
    Console.WriteLine(ex.Message);
}

// Measures the whole upload from startTime, covering the batches and the final call, but not the
// delete.
elapsedTime = (DateTime.Now - startTime).TotalSeconds;

// Writes the final counters and forces the remaining time to 0, whatever the last estimate was.
lock (locker)
{
    try
    {
        if (progressRowView != null)
        {
            progressRowView.NbrSaved = nbrSaved;
            progressRowView.ElapsedTime = Convert.ToInt32(elapsedTime);
            progressRowView.TimeRemaining = 0;
            progressRowView.APICallCount = apiCallCount;
        }
    }
    catch (Exception ex)
    {
        Console.WriteLine(ex.Message);
    }
}

// The message reads "Saved" only if no batch failed. Otherwise it shows the last error, even when
// earlier batches succeeded and some rows were stored.
if (progressRowView != null)
{
    progressRowView.ProgressMessage = saveError == null ? "Saved" : "Failed: " + saveError;
}
}

/// <summary>
/// Removes every row of tableName whose CustomerID equals MainWindowViewModel.CustomerId, and
/// reports progress on progressRowView when one is given. Site-specific tables are left alone and
/// only get a message.
/// </summary>
internal void DeleteCustomerDataFromTable(string tableName, SelectedTableRecord progressRowView)
{
// Exact-name membership decides the branch, so a differently cased name for a site-specific table
// goes to the delete branch.
if (eBaySiteSpecificTables.Contains(tableName))
{
    if (progressRowView != null)
    {
        progressRowView.ProgressMessage = "Cannot delete data from this table";
    }
}
else
{
    if (progressRowView != null)
    {
        progressRowView.ProgressMessage = "Deleteing data...";
    }

    // The table name is joined into the statement text while the customer id is passed as a
    // parameter. tableName therefore has to be an actual table name with a CustomerID column. The
    // query relies on element 0 of GetDbParameters(1) binding to @p1.
    string deleteQuery = "DELETE FROM " + tableName + " WHERE CustomerID = @p1";
    var dbParameters = GetDbParameters(1);
    dbParameters[0].Value = MainWindowViewModel.CustomerId;
    ExecuteSQL(deleteQuery, dbParameters, null, null, true);

    if (progressRowView != null)
    {
        progressRowView.ProgressMessage = "All data deleted";
    }
}
}

#endregion

#region Count

/// <summary>
/// Counts the current customer's rows in tableName, using the same CustomerID filter as
/// DeleteCustomerDataFromTable.
/// </summary>
public int GetCountOfItemsInTableForCustomer(string tableName)
{
// Site-specific tables return 0 without running a query, so callers cannot tell them apart from an
// empty customer table by this value.
if (eBaySiteSpecificTables.Contains(tableName))
{
    return 0;
}
// As in the delete, the table name goes into the text and the customer id into @p1, bound through
// element 0 of the parameter array.
string query = "SELECT COUNT(*) FROM " + tableName + " WHERE CustomerID = @p1";
var dbParameters = GetDbParameters(1);
dbParameters[0].Value = MainWindowViewModel.CustomerId;

return ExecuteCountSQL(query, dbParameters, null, null, true);
}

public int GetCountOfItemsInTableForSite(string tableName, string siteIDColumnName, string siteCode,
string categoryIDColumnName, string categoryID)
{
if (eBaySiteSpecificTables.Contains(tableName))
{
    DbParameter[] dbParameters = null;
    var query = "SELECT COUNT(*) FROM " + tableName + " WHERE " + siteIDColumnName + " = @p1";

    // A null, empty or whitespace categoryIDColumnName drops the category filter, and categoryID
    // is then ignored even if given. For example, "SiteID" with no category column gives "SELECT
    // COUNT(*) FROM table WHERE SiteID = @p1".
    if (!string.IsNullOrWhiteSpace(categoryIDColumnName))
    {
        query += " AND " + categoryIDColumnName + " = @p2";

        dbParameters = GetDbParameters(2);
        dbParameters[0].Value = siteCode;
        dbParameters[1].Value = categoryID;
    }
    else
    {
        dbParameters = GetDbParameters(1);
        dbParameters[0].Value = siteCode;
    }
    
    // The parameter array is sized to match the query, two with the category filter and one
    // without, so @p1 and @p2 line up with elements 0 and 1.
    return ExecuteCountSQL(query, dbParameters, null, null, true);
}
// Non-site tables reach this line and report 0. GetCountOfItemsInTableForCustomer is the method
// that counts them.
return 0;
}

#endregion
}
}
