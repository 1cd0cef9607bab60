/*
 * Builds and runs the T-SQL that creates a group of SQL Server tables, from the Queue table
 * through Settings, Transactions, Users, Views and ViewColumns to AmznCategories, plus the indexes
 * that go with some of them. Each public method follows the same path: it asks DoesTableExist
 * whether its table is already among the caller's tableNames and returns true at once if so.
 * Otherwise it appends column definitions to one CREATE TABLE string and runs it with
 * ExecuteNonQuery on a connection from GetConnection(true). Some methods then run CREATE INDEX
 * statements. The methods share no fields and can run in any order, since no table declares a
 * foreign key to another.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Common;
using System.Windows;

namespace Main
{
    namespace DatabaseManager
    {
        public partial class SQLServerDatabaseManagerType : BaseSQLServerDatabaseManagerType
        {
            /// <summary>
            /// Returns true straight away when the Queue table is already reported present, so
            /// repeated calls never re-run CREATE TABLE. Every path that returns gives true; a
            /// failure in GetConnection, the cast or ExecuteNonQuery surfaces as an exception to
            /// the caller instead of a false result.
            /// </summary>
            public Boolean CreateTable_Queue(String[] tableNames)
            {
                if (DoesTableExist(TableNamesEnum.Queue.ToString(), tableNames) == true) { return true; }

                // Concatenating the enum member calls its ToString, which yields the member name,
                // so the statement begins "CREATE TABLE Queue(" and the table is named after the
                // enum member.
                String command = "CREATE TABLE " + TableNamesEnum.Queue + "(";
                {
                    // The bare braces around the column list only group these lines. Each
                    // definition ends with a comma because the CONSTRAINT clause comes last and
                    // closes the list without one. IDENTITY with no arguments starts at 1 and
                    // steps by 1, so EntryID values are 1, 2, 3 and so on in insertion order.
                    command = command + "EntryID BIGINT NOT NULL IDENTITY,";

                    command = command + "RequestCode NVARCHAR(50) NOT NULL,";
                    command = command + "Priority NVARCHAR(50) NULL,";

                    command = command + "CreationTime DATETIME NULL,";
                    // SQL Server converts the string 'FALSE' to the BIT value 0, so a row inserted
                    // without IsOneTimeOnly stores 0, and NOT NULL rejects an explicit NULL.
                    command = command + "IsOneTimeOnly BIT NOT NULL DEFAULT 'FALSE',";
                    command = command + "CurrentStatus NVARCHAR(50) NULL,";
                    command = command + "CompletionStatus NVARCHAR(50) NULL,";
                    command = command + "CompletionMessage NVARCHAR(MAX) NULL,";

                    command = command + "ScheduledTime DATETIME NULL,";
                    command = command + "StartTime DATETIME NULL,";
                    command = command + "EndTime DATETIME NULL,";

                    // IsUserCreated is nullable with no default, so a row can hold 1, 0 or NULL,
                    // and readers must allow for all three.
                    command = command + "IsUserCreated BIT NULL,";

                    command = command + "ClientComputerName NVARCHAR(255) NULL,";
                    command = command + "ServerComputerName NVARCHAR(255) NULL,";

                    // The default of 0 applies only when an INSERT leaves RetryCount out; because
                    // the column is NULL-able, an INSERT that passes NULL explicitly stores NULL
                    // rather than 0.
                    command = command + "RetryCount INT NULL DEFAULT 0,";

                    command = command + "SiteID NVARCHAR(15) NULL,";
                    command = command + "eBayUserID NVARCHAR(50) NULL,";
                    command = command + "CategoryID NVARCHAR(10) NULL,";
                    command = command + "eBayItemID NVARCHAR(20) NULL,";
                    command = command + "TransactionID NVARCHAR(20) NULL,";
                    command = command + "OrderLineItemID NVARCHAR(50) NULL,";
                    command = command + "OrderID NVARCHAR(50) NULL,";
                    command = command + "ItemID BIGINT NULL,";
                    command = command + "RuleID BIGINT NULL,";
                    command = command + "ProductID BIGINT NULL,";

                    // The two start and end date pairs are plain nullable DATETIME columns with no
                    // CHECK constraint, so nothing in the table enforces that a start date comes
                    // before its end date.
                    command = command + "StartDate_01 DATETIME NULL,";
                    command = command + "EndDate_01 DATETIME NULL,";

                    command = command + "StartDate_02 DATETIME NULL,";
                    command = command + "EndDate_02 DATETIME NULL,";

                    // The primary key on the identity column makes EntryID the only uniqueness
                    // rule here; two queue rows may carry identical RequestCode and item fields.
                    command = command + "CONSTRAINT PK_Queue PRIMARY KEY (EntryID)";
                }
                command = command + ")";

                // The connection is cast to SqlConnection, so a GetConnection result of any other
                // type throws InvalidCastException before the command runs. The using block
                // disposes the connection even when ExecuteNonQuery throws.
                using (SqlConnection connection = (SqlConnection)GetConnection(true))
                {
                    SqlCommand sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();
                    return true;
                }
            }

            /// <summary>
            /// Creates Settings and then a unique index over it, and returns true. If Settings
            /// already exists, the method returns before either step, so the index is not created
            /// by this call either.
            /// </summary>
            public Boolean CreateTable_Settings(String[] tableNames)
            {
                if (DoesTableExist(TableNamesEnum.Settings.ToString(), tableNames) == true) { return true; }

                String command = "CREATE TABLE " + TableNamesEnum.Settings + "(";
                {
                    command = command + "SettingID INT NOT NULL IDENTITY,";
                    command = command + "SettingName NVARCHAR(100) NOT NULL,";
                    command = command + "SettingValue NVARCHAR(MAX) NOT NULL,";
                    // SiteID is nullable, and that matters for the unique index below. A setting
                    // stored with a NULL SiteID is treated as equal to any other row with NULL
                    // SiteID.
                    command = command + "SiteID NVARCHAR(15) NULL,";
                    command = command + "CONSTRAINT PK_Settings PRIMARY KEY (SettingID)";
                }
                command = command + ")";

                // The table is created on one connection, which is disposed before the index
                // statement opens a second one. If the index statement fails, the table remains
                // without its index, and a later call returns early at the existence check without
                // trying the index again.
                using (SqlConnection connection = (SqlConnection)GetConnection(true))
                {
                    SqlCommand sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();
                }

                {                    
                    // A SQL Server unique index treats NULLs as equal. For example, rows ("Theme",
                    // NULL) and ("Theme", NULL) collide, while ("Theme", NULL) and ("Theme", "3")
                    // do not. So each SettingName can appear once per SiteID, and once with no
                    // site. Inserting a duplicate pair raises an error instead of creating a
                    // second row.
                    command = "CREATE UNIQUE INDEX UIDX_Settings_1 ON [" + TableNamesEnum.Settings + "] (SettingName, SiteID)";

                    using (SqlConnection connection = (SqlConnection)GetConnection(true))
                    {
                        SqlCommand sqlCmd = new SqlCommand(command, connection);
                        sqlCmd.ExecuteNonQuery();
                        return true;
                    }
                }
            }            

            /// <summary>
            /// Creates the ShippingServiceOptions table in a single statement, with no secondary
            /// index, and returns true.
            /// </summary>
            public Boolean CreateTable_ShippingServiceOptions(String[] tableNames)
            {
                if (DoesTableExist(TableNamesEnum.ShippingServiceOptions.ToString(), tableNames) == true) { return true; }

                String command = "CREATE TABLE " + TableNamesEnum.ShippingServiceOptions + "(";
                {
                    command = command + "ShippingServiceOptionID BIGINT NOT NULL IDENTITY,";

                    command = command + "IsDomestic BIT NULL,";
                    command = command + "ExpeditedService BIT NULL,";
                    command = command + "FreeShipping BIT NULL,";
                    // DECIMAL(15,2) keeps 13 digits before the point and 2 after, so SQL Server
                    // rounds a cost written as 4.567 to 4.57 and rejects values of 10^13 or more
                    // with an overflow error.
                    command = command + "ShippingInsuranceCost DECIMAL(15,2) NULL,";
                    command = command + "ShippingService NVARCHAR(255) NULL,";
                    command = command + "ShippingServiceAdditionalCost DECIMAL(15,2) NULL,";
                    command = command + "ShippingServiceCost DECIMAL(15,2) NULL,";
                    // Every column except the identity key is nullable and has no default, so rows
                    // can be inserted with only the key generated and everything else NULL.
                    command = command + "ShippingServicePriority INT NULL,";
                    command = command + "ShippingSurcharge DECIMAL(15,2) NULL,";
                    command = command + "ShippingTimeMax INT NULL,";
                    command = command + "ShippingTimeMin INT NULL,";
                    command = command + "ShipToLocation NVARCHAR(255) NULL,";

                    command = command + "CONSTRAINT PK_ShippingServiceOptions PRIMARY KEY (ShippingServiceOptionID)";
                }
                command = command + ")";

                using (SqlConnection connection = (SqlConnection)GetConnection(true))
                {
                    SqlCommand sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();
                    return true;
                }
            }

            /// <summary>
            /// Creates StorageLocations and two unique indexes on the same open connection. The
            /// index statements run only after CREATE TABLE succeeds, because ExecuteNonQuery
            /// throws on failure and stops the method.
            /// </summary>
            public Boolean CreateTable_StorageLocations(String[] tableNames)
            {
                if (DoesTableExist(TableNamesEnum.StorageLocations.ToString(), tableNames) == true) { return true; }

                String command = "CREATE TABLE " + TableNamesEnum.StorageLocations + "(";
                {
                    command = command + "LocationID BIGINT NOT NULL IDENTITY,";
                    // LocationName and Country are the only NOT NULL data columns, so a location
                    // needs at least a name and a country.
                    command = command + "LocationName NVARCHAR(255) NOT NULL,";
                    command = command + "Country NVARCHAR(25) NOT NULL,";
                    command = command + "PostalCode NVARCHAR(25) NULL,";
                    command = command + "Location NVARCHAR(100) NULL,";

                    command = command + "CONSTRAINT PK_StorageLocations PRIMARY KEY (LocationID)";
                }
                command = command + ")";

                using (SqlConnection connection = (SqlConnection)GetConnection(true))
                {
                    SqlCommand sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();

                    // The unique index on LocationName means no two storage locations can share a
                    // name, even when their country and postal code differ.
                    command = "CREATE UNIQUE INDEX UIDX_SL_LocationName ON [" + TableNamesEnum.StorageLocations + "] (LocationName)";
                    sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();

                    // NULLs count as equal in this unique index as well. Two rows in the same
                    // Country that both leave PostalCode and Location NULL therefore collide,
                    // while rows differing in any one of the three values are accepted.
                    command = "CREATE UNIQUE INDEX UIDX_SL_Country_PC_Loation ON [" + TableNamesEnum.StorageLocations + "] (Country, PostalCode, Location)";
                    sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();
                    return true;
                }
            }

            /// <summary>
            /// Creates StoreCategories with a composite key and returns true. There is no identity
            /// column, so callers must supply both key values.
            /// </summary>
            public Boolean CreateTable_StoreCategories(String[] tableNames)
            {
                if (DoesTableExist(TableNamesEnum.StoreCategories.ToString(), tableNames) == true) { return true; }

                String command = "CREATE TABLE " + TableNamesEnum.StoreCategories + "(";
                {
                    command = command + "eBayUserID NVARCHAR(50) NOT NULL,";
                    command = command + "CategoryID BIGINT NOT NULL,";
                    command = command + "Name NVARCHAR(255) NULL,";
                    // Order is a reserved word in T-SQL, so the column name is bracketed here. Any
                    // query that names this column must bracket it the same way.
                    command = command + "[Order] INT NULL,";
                    // ParentCategoryID has no foreign key back to CategoryID, so the database does
                    // not check that a parent category exists or belongs to the same eBayUserID.
                    command = command + "ParentCategoryID BIGINT NULL,";

                    // The key pairs eBayUserID with CategoryID, so the same CategoryID may be
                    // stored once for each user; a second row with the same pair is rejected.
                    command = command + "CONSTRAINT PK_StoreCategories PRIMARY KEY (eBayUserID, CategoryID)";
                }
                command = command + ")";

                using (SqlConnection connection = (SqlConnection)GetConnection(true))
                {
                    SqlCommand sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();
                    return true;
                }
            }
            
            /// <summary>
            /// Creates the Suppliers table in one statement and returns true. Only SupplierName is
            /// required besides the generated key.
            /// </summary>
            public Boolean CreateTable_Suppliers(String[] tableNames)
            {
                if (DoesTableExist(TableNamesEnum.Suppliers.ToString(), tableNames) == true) { return true; }

                String command = "CREATE TABLE " + TableNamesEnum.Suppliers + "(";
                {
                    // IDENTITY and NOT NULL may appear in either order in a T-SQL column
                    // definition; this column behaves like the identity keys in the other tables.
                    command = command + "SupplierID BIGINT IDENTITY NOT NULL,";
                    command = command + "SupplierName NVARCHAR(100) NOT NULL,";
                    command = command + "ContactName NVARCHAR(100) NULL,";

                    command = command + "AddressLine1 NVARCHAR(100) NULL,";
                    command = command + "AddressLine2 NVARCHAR(100) NULL,";
                    command = command + "AddressLine3 NVARCHAR(100) NULL,";
                    command = command + "City NVARCHAR(100) NULL,";
                    command = command + "State NVARCHAR(100) NULL,";
                    command = command + "ZipCode NVARCHAR(100) NULL,";
                    command = command + "Country NVARCHAR(100) NULL,";

                    command = command + "Tel01 NVARCHAR(100) NULL,";
                    command = command + "Tel02 NVARCHAR(100) NULL,";
                    command = command + "Email01 NVARCHAR(100) NULL,";
                    command = command + "Email02 NVARCHAR(100) NULL,";
                    command = command + "WebPage NVARCHAR(100) NULL,";
                    command = command + "BTSupplierID BIGINT NULL,";
                    command = command + "Notes NVARCHAR(MAX) NULL,";

                    // CFNamesAndValues is an unbounded NVARCHAR(MAX) text column. The database
                    // imposes no structure on it, so its format rests entirely on the code that
                    // reads and writes it.
                    command = command + "CFNamesAndValues NVARCHAR(MAX) NULL,";

                    command = command + "CONSTRAINT PK_Suppliers PRIMARY KEY (SupplierID)";
                }
                command = command + ")";

                using (SqlConnection connection = (SqlConnection)GetConnection(true))
                {
                    SqlCommand sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();
                    return true;
                }
            }

            /// <summary>
            /// Creates the Transactions table, then one unique and three non-unique indexes, all on
            /// the same connection and in that order. Every index statement needs the table to
            /// exist first, so the order cannot be swapped.
            /// </summary>
            public Boolean CreateTable_Transactions(String[] tableNames)
            {
                if (DoesTableExist(TableNamesEnum.Transactions.ToString(), tableNames) == true) { return true; }

                String command = "CREATE TABLE " + TableNamesEnum.Transactions + "(";
                {
                    // OrderLineItemID, ItemID and TransactionID are all NOT NULL: the first is the
                    // primary key, and the other two feed the unique index created below.
                    command = command + "OrderLineItemID NVARCHAR(50) NOT NULL,";
                    command = command + "ItemID NVARCHAR(25) NOT NULL,";
                    command = command + "TransactionID NVARCHAR(25) NOT NULL,";
                    command = command + "OrderID NVARCHAR(50) NULL,";
                    // Money columns declared NOT NULL DEFAULT 0 read as 0 rather than NULL when an
                    // INSERT omits them. Sums over them therefore need no NULL handling, but an
                    // explicit NULL in an INSERT is rejected.
                    command = command + "ActualHandlingCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "ActualShippingCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "AdjustmentAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "AmountPaid DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "BestOfferSale BIT NULL,";
                    command = command + "BuyerCheckoutMessage NVARCHAR(MAX) NULL,";
                    command = command + "BuyerGuaranteePrice DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "BuyerPaidStatus NVARCHAR(50) NULL,";
                    command = command + "ConvertedAdjustmentAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "ConvertedAmountPaid DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "ConvertedTransactionPrice DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "CreatedDate DATETIME NULL,";
                    command = command + "DepositType NVARCHAR(50) NULL,";
                    // The string default 'false' converts to BIT 0, so FeedbackLeft and
                    // FeedbackReceived are always 0 or 1, never NULL.
                    command = command + "FeedbackLeft BIT NOT NULL DEFAULT 'false',";
                    command = command + "FeedbackLeft_CommentText NVARCHAR(MAX) NULL,";
                    command = command + "FeedbackLeft_CommentType NVARCHAR(50) NULL,";
                    command = command + "FeedbackReceived BIT NOT NULL DEFAULT 'false',";
                    command = command + "FeedbackReceived_CommentText NVARCHAR(MAX) NULL,";
                    command = command + "FeedbackReceived_CommentType NVARCHAR(50) NULL,";
                    command = command + "TotaleBayFees DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "FinalValueFee DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "IntangibleItem BIT NULL,";
                    command = command + "InvoiceSentTime DATETIME NULL,";
                    command = command + "IsMultiLegShipping BIT NULL,";
                    command = command + "LCRP_ProStoresStoreName NVARCHAR(255) NULL,";
                    command = command + "LCRP_SellerThirdPartyUsername NVARCHAR(255) NULL,";
                    command = command + "PaisaPayID NVARCHAR(50) NULL,";
                    command = command + "PayPalEmailAddress NVARCHAR(255) NULL,";
                    command = command + "Platform NVARCHAR(50) NULL,";
                    command = command + "QuantityPurchased INT NULL,";
                    command = command + "RefundAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "SellerContactBuyerByEmail BIT NULL,";
                    command = command + "SellerPaidStatus NVARCHAR(50) NULL,";
                    command = command + "ShipmentTrackingDetails NVARCHAR(1024) NULL,";
                    command = command + "Status_BuyerSelectedShipping BIT NULL,";
                    command = command + "Status_CheckoutStatus NVARCHAR(50) NULL,";
                    command = command + "Status_CompleteStatus NVARCHAR(50) NULL,";
                    command = command + "Status_eBayPaymentStatus NVARCHAR(50) NULL,";
                    command = command + "Status_IntegratedMerchantCreditCardEnabled BIT NULL,";
                    command = command + "Status_LastTimeModified DATETIME NULL,";
                    command = command + "Status_PaymentHoldStatus NVARCHAR(50) NULL,";
                    command = command + "Status_PaymentMethodUsed NVARCHAR(50) NULL,";
                    command = command + "Taxes_TotalTaxAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "TotalPrice DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "TotalTransactionPrice DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "TransactionPrice DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "TransactionSiteID NVARCHAR(15) NULL,";
                    command = command + "UnpaidItem_Status NVARCHAR(50) NULL,";
                    command = command + "UnpaidItem_Type NVARCHAR(50) NULL,";
                    command = command + "Variation_Quantity INT NULL,";
                    command = command + "Variation_SKU NVARCHAR(255) NULL,";
                    command = command + "Variation_StartPrice DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    // Variation_UnitCost is one of the few DECIMAL columns here left nullable with
                    // no default, so unlike Variation_StartPrice above it can read as NULL.
                    command = command + "Variation_UnitCost DECIMAL(15,2) NULL,";
                    command = command + "Variation_UnitsAvailable INT NULL,";
                    command = command + "BTSaleID BIGINT NULL,";
                    command = command + "BuyerEmailAddress NVARCHAR(255) NULL,";
                    command = command + "ConsignorID BIGINT NULL,";
                    command = command + "ConsignorPolicyID BIGINT NULL,";
                    command = command + "ConsignorCommission DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "AmountPayableToConsignor DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "DisputeID NVARCHAR(25) NULL,";
                    command = command + "IsConsignorPaid BIT NULL,";
                    command = command + "Notes NVARCHAR(MAX) NULL,";
                    command = command + "InsuranceCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "InsuranceValue DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "ItemCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "ShippingCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "PaypalFees DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "AdjustmentCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    // FLOAT columns default to 1, the multiplicative identity. A row that never
                    // sets either exchange rate leaves any amount multiplied by it unchanged, for
                    // example 25.00 times 1 stays 25.00.
                    command = command + "ExchangeRate FLOAT NOT NULL DEFAULT 1,";
                    command = command + "ExchangeRate2 FLOAT NOT NULL DEFAULT 1,";
                    command = command + "SaleStatus NVARCHAR(50) NULL,";
                    command = command + "FolderID BIGINT NULL,";
                    command = command + "CFNamesAndValues NVARCHAR(MAX) NULL,";
                    command = command + "ListingSiteID NVARCHAR(15) NULL,";
                    // The CMP_ columns use the same NOT NULL DEFAULT 0 pattern as the main money
                    // columns, so they read as 0 until set.
                    command = command + "CMP_ShippingServiceCost DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "CMP_AdjustmentAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "CMP_SalesTaxAmount DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "CMP_TotaleBayFees DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "CMP_FinalValueFee DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "CMP_PaypalFees DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "CMP_HandlingCostToSeller DECIMAL(15,2) NOT NULL DEFAULT 0,";
                    command = command + "CMP_ShippingCostToSeller DECIMAL(15,2) NOT NULL DEFAULT 0,";

                    // The primary key makes OrderLineItemID unique across all rows. Inserting the
                    // same value twice raises a key violation.
                    command = command + "CONSTRAINT PK_Transactions PRIMARY KEY (OrderLineItemID)";
                }
                command = command + ")";

                using (SqlConnection connection = (SqlConnection)GetConnection(true))
                {
                    SqlCommand sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();

                    // A second uniqueness rule: the pair (ItemID, TransactionID) may appear only
                    // once. A row can be rejected here even when its OrderLineItemID is new.
                    command = "CREATE UNIQUE INDEX UIDX_Transactions_ItemID_TransID ON [" + TableNamesEnum.Transactions + "] (ItemID, TransactionID)";
                    sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();                    

                    // The BTSaleID, OrderID and ConsignorID indexes are non-unique and those
                    // columns are nullable, so many rows may share a value or hold NULL.
                    command = "CREATE INDEX IDX_Transactions_BTSaleID ON [" + TableNamesEnum.Transactions + "] (BTSaleID)";
                    sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();

                    command = "CREATE INDEX IDX_Transactions_OrderID ON [" + TableNamesEnum.Transactions + "] (OrderID)";
                    sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();

                    command = "CREATE INDEX IDX_Transactions_ConsignorID ON [" + TableNamesEnum.Transactions + "] (ConsignorID)";
                    sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();

                    // This return runs only after all five statements have succeeded; an exception
                    // from any index leaves the table in place with only the indexes created
                    // before it.
                    return true;
                }
            }

            /// <summary>
            /// Creates TwitterAccounts keyed by AccountName and returns true. The return type is
            /// written bool rather than Boolean, but the two are the same type.
            /// </summary>
            public bool CreateTable_TwitterAccounts(String[] tableNames)
            {
                if (DoesTableExist(TableNamesEnum.TwitterAccounts.ToString(), tableNames) == true) { return true; }

                String command = "CREATE TABLE " + TableNamesEnum.TwitterAccounts + "(";
                {
                    command = command + "AccountName NVARCHAR(50) NOT NULL,";
                    // NVARCHAR(4000) is the largest length NVARCHAR takes short of MAX, and both
                    // token columns are required.
                    command = command + "AccessToken NVARCHAR(4000) NOT NULL,";
                    command = command + "AccessTokenSecret NVARCHAR(4000) NOT NULL,";

                    // AccountName is the key, so each account name can be stored only once.
                    command = command + "CONSTRAINT PK_TwitterAccounts PRIMARY KEY (AccountName)";
                }
                command = command + ")";

                using (SqlConnection connection = (SqlConnection)GetConnection(true))
                {
                    SqlCommand sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();
                    return true;
                }
            }

            /// <summary>
            /// Creates Promotions with a composite key of seller and sale id, and returns true.
            /// </summary>
            public Boolean CreateTable_Promotions(String[] tableNames)
            {
                if (DoesTableExist(TableNamesEnum.Promotions.ToString(), tableNames) == true) { return true; }

                String command = "CREATE TABLE " + TableNamesEnum.Promotions + "(";
                {
                    command = command + "eBayUserID NVARCHAR(50) NOT NULL,";
                    command = command + "PromotionalSaleID BIGINT NOT NULL,";
                    command = command + "PromotionalSaleName NVARCHAR(255) NULL,";
                    command = command + "PromotionalSaleStartTime DATETIME NULL,";
                    command = command + "PromotionalSaleEndTime DATETIME NULL,";
                    command = command + "PromotionalSaleType NVARCHAR(50) NULL,";
                    command = command + "Status NVARCHAR(50) NULL,";
                    command = command + "DiscountType NVARCHAR(50) NULL,";
                    // DiscountValue is a nullable DECIMAL(15,2), so a discount of 12.345 is stored
                    // as 12.35. Nothing in the table ties its meaning to DiscountType.
                    command = command + "DiscountValue DECIMAL(15,2) NULL,";

                    // The same PromotionalSaleID may appear under different eBayUserID values, but
                    // only once for each user.
                    command = command + "CONSTRAINT PK_Promotions PRIMARY KEY (eBayUserID, PromotionalSaleID)";
                }
                command = command + ")";

                using (SqlConnection connection = (SqlConnection)GetConnection(true))
                {
                    SqlCommand sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();
                    return true;
                }
            }

            /// <summary>
            /// Creates PromotedListings, a table made only of key columns and with no foreign key
            /// to Promotions, and returns true.
            /// </summary>
            public Boolean CreateTable_PromotedListings(String[] tableNames)
            {
                if (DoesTableExist(TableNamesEnum.PromotedListings.ToString(), tableNames) == true) { return true; }

                String command = "CREATE TABLE " + TableNamesEnum.PromotedListings + "(";
                {
                    command = command + "eBayUserID NVARCHAR(50) NOT NULL,";
                    command = command + "PromotionalSaleID BIGINT NOT NULL,";
                    command = command + "eBayItemID NVARCHAR(20) NOT NULL,";

                    // All three columns form the key, so a given item is recorded at most once per
                    // user and sale, but may belong to several sales.
                    command = command + "CONSTRAINT PK_PromotedListings PRIMARY KEY (eBayUserID, PromotionalSaleID, eBayItemID)";
                }
                command = command + ")";

                using (SqlConnection connection = (SqlConnection)GetConnection(true))
                {
                    SqlCommand sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();
                    return true;
                }
            }

            /// <summary>
            /// Creates PropertyNameAndValueGroups and a unique index on the same connection, and
            /// returns true after both succeed.
            /// </summary>
            public Boolean CreateTable_PropertyNameAndValueGroups(String[] tableNames)
            {
                if (DoesTableExist(TableNamesEnum.PropertyNameAndValueGroups.ToString(), tableNames) == true) { return true; }

                String command = "CREATE TABLE " + TableNamesEnum.PropertyNameAndValueGroups + "(";
                {
                    command = command + "NameValueGroupID BIGINT NOT NULL IDENTITY,";
                    command = command + "GroupTitle NVARCHAR(255) NOT NULL,";
                    command = command + "GroupType NVARCHAR(15) NOT NULL,";
                    command = command + "BTCISPresetID INT NULL,";

                    command = command + "CONSTRAINT PK_PropertyNameAndValueGroups PRIMARY KEY (NameValueGroupID)";
                }
                command = command + ")";

                using (SqlConnection connection = (SqlConnection)GetConnection(true))
                {
                    SqlCommand sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();

                    // The unique (GroupType, GroupTitle) index rejects a second group with the
                    // same title and type. A title can still be reused under a different
                    // GroupType.
                    command = "CREATE UNIQUE INDEX UIDX_PNVG_GT_GT ON [" + TableNamesEnum.PropertyNameAndValueGroups + "] (GroupType, GroupTitle)";
                    sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();
                    return true;
                }
            }

            /// <summary>
            /// Creates PropertyNamesAndValues and its unique index. NameValueGroupID is required
            /// but declares no foreign key, so the database does not check that the group row
            /// exists.
            /// </summary>
            public Boolean CreateTable_PropertyNamesAndValues(String[] tableNames)
            {
                if (DoesTableExist(TableNamesEnum.PropertyNamesAndValues.ToString(), tableNames) == true) { return true; }

                String command = "CREATE TABLE " + TableNamesEnum.PropertyNamesAndValues + "(";
                {
                    command = command + "NameValueID BIGINT NOT NULL IDENTITY,";
                    command = command + "NameValueGroupID BIGINT NOT NULL,";
                    command = command + "PropertyName NVARCHAR(255) NOT NULL,";
                    command = command + "PropertyValue NVARCHAR(255) NOT NULL,";
                    command = command + "Title NVARCHAR(255) NOT NULL,";
                    command = command + "DataType NVARCHAR(15) NOT NULL,";

                    command = command + "CONSTRAINT PK_PropertyNamesAndValues PRIMARY KEY (NameValueID)";
                }
                command = command + ")";

                using (SqlConnection connection = (SqlConnection)GetConnection(true))
                {
                    SqlCommand sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();

                    // Within one group, each PropertyName appears once. The same name under two
                    // different NameValueGroupID values is allowed.
                    command = "CREATE UNIQUE INDEX UIDX_PNV_GID_Name ON [" + TableNamesEnum.PropertyNamesAndValues + "] (NameValueGroupID, PropertyName)";
                    sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();
                    return true;
                }
            }

            /// <summary>
            /// Creates the Users table keyed by UserName, with no secondary index, and returns
            /// true.
            /// </summary>
            public Boolean CreateTable_Users(String[] tableNames)
            {
                if (DoesTableExist(TableNamesEnum.Users.ToString(), tableNames) == true) { return true; }

                String command = "CREATE TABLE " + TableNamesEnum.Users + "(";
                {
                    // UserName is NVARCHAR(12); an INSERT of a longer name fails with a truncation
                    // error instead of storing a shortened value. Views.CreatedBy uses the same
                    // width.
                    command = command + "UserName NVARCHAR(12) NOT NULL,";
                    command = command + "Password NVARCHAR(20) NOT NULL,";
                    command = command + "EmailAddress NVARCHAR(255) NULL,";
                    // IsAdmin and IsDisabled are NOT NULL with no default, so every INSERT must
                    // supply both, unlike Permissions, which falls back to 0.
                    command = command + "IsAdmin BIT NOT NULL,";
                    command = command + "IsDisabled BIT NOT NULL,";
                    command = command + "Permissions BIGINT NOT NULL DEFAULT 0,";
                    command = command + "DefaultSiteID NVARCHAR(15) NULL,";
                    command = command + "CreationDateTime DATETIME NULL,";
                    command = command + "LastLoginDateTime DATETIME NULL,";

                    command = command + "CONSTRAINT PK_Users PRIMARY KEY (UserName)";
                }
                command = command + ")";

                using (SqlConnection connection = (SqlConnection)GetConnection(true))
                {
                    SqlCommand sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();
                    return true;
                }
            }

            /// <summary>
            /// Creates ViewColumns, keyed on four columns, and returns true. ViewType and ViewName
            /// have the same widths as the Views key, but no foreign key links the two tables.
            /// </summary>
            public Boolean CreateTable_ViewColumns(String[] tableNames)
            {
                if (DoesTableExist(TableNamesEnum.ViewColumns.ToString(), tableNames) == true) { return true; }

                String command = "CREATE TABLE " + TableNamesEnum.ViewColumns + "(";
                {
                    command = command + "ViewType NVARCHAR(50) NOT NULL,";
                    command = command + "ViewName NVARCHAR(100) NOT NULL,";
                    command = command + "TableName NVARCHAR(100) NOT NULL,";
                    command = command + "ColumnName NVARCHAR(100) NOT NULL,";
                    command = command + "DisplayIndex INT NULL,";
                    command = command + "ExportAsColumnName NVARCHAR(100) NULL,";
                    // The three flags default to 'false', stored as 0, so an INSERT that names
                    // only the key columns and DisplayIndex yields a visible, non-custom,
                    // non-editable column.
                    command = command + "IsCustomField BIT NOT NULL DEFAULT 'false',";
                    command = command + "IsHidden BIT NOT NULL DEFAULT 'false',";
                    command = command + "IsEditableInGrid BIT NOT NULL DEFAULT 'false',";

                    // The four-column key lets the same ColumnName appear once per table within
                    // each view, and again in any other view.
                    command = command + "CONSTRAINT PK_ViewColumns PRIMARY KEY (ViewType, ViewName, TableName, ColumnName)";
                }
                command = command + ")";

                using (SqlConnection connection = (SqlConnection)GetConnection(true))
                {
                    SqlCommand sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();
                    return true;
                }
            }

            /// <summary>
            /// Creates the Views table and returns true. The (ViewType, ViewName) key allows the
            /// same name once per view type.
            /// </summary>
            public Boolean CreateTable_Views(String[] tableNames)
            {
                if (DoesTableExist(TableNamesEnum.Views.ToString(), tableNames) == true) { return true; }

                String command = "CREATE TABLE " + TableNamesEnum.Views + "(";
                {
                    command = command + "ViewType NVARCHAR(50) NOT NULL,";
                    command = command + "ViewName NVARCHAR(100) NOT NULL,";
                    command = command + "IsSystem BIT NOT NULL,";
                    command = command + "IsPublic BIT NOT NULL,";
                    command = command + "CreatedBy NVARCHAR(12) NULL,";
                    // NumOfFrozenColumns defaults to 0 when an INSERT omits it, while IsSystem and
                    // IsPublic have no default and must be supplied.
                    command = command + "NumOfFrozenColumns INT NOT NULL DEFAULT 0,";

                    command = command + "CONSTRAINT PK_Views PRIMARY KEY (ViewType, ViewName)";
                }
                command = command + ")";

                using (SqlConnection connection = (SqlConnection)GetConnection(true))
                {
                    SqlCommand sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();
                    return true;
                }
            }

            /// <summary>
            /// Creates AmznCategories keyed by marketplace and node, and returns true. Like the
            /// other methods, it does nothing when the table is already reported present.
            /// </summary>
            public Boolean CreateTable_AmznCategories(String[] tableNames)
            {
                if (DoesTableExist(TableNamesEnum.AmznCategories.ToString(), tableNames) == true) { return true; }

                String command = "CREATE TABLE " + TableNamesEnum.AmznCategories + "(";
                {
                    command = command + "MarketplaceId NVARCHAR(50) NOT NULL,";
                    command = command + "NodeId NVARCHAR(50) NOT NULL,";
                    command = command + "NodeName NVARCHAR(255) NOT NULL,";

                    command = command + "NodeStoreContextName NVARCHAR(255) NULL,";
                    // PathById is capped at 500 characters while PathByName is unbounded, so a
                    // node whose id path exceeds 500 characters fails on INSERT.
                    command = command + "PathById NVARCHAR(500) NULL,";
                    command = command + "PathByName NVARCHAR(MAX) NULL,";
                    command = command + "ProductTypeDefinitions NVARCHAR(MAX) NULL,";
                    command = command + "ChildNodeIdsAsCSV NVARCHAR(MAX) NULL,";
                    command = command + "AttributesAsCSV NVARCHAR(MAX) NULL,";
                    command = command + "RefinementsInformationAsCSV NVARCHAR(MAX) NULL,";

                    // The composite key allows one row per NodeId within each MarketplaceId. The
                    // same NodeId may be stored once for each marketplace.
                    command = command + "CONSTRAINT PK_AmznCategories PRIMARY KEY (MarketplaceId, NodeId)";
                }
                command = command + ")";

                using (SqlConnection connection = (SqlConnection)GetConnection(true))
                {
                    SqlCommand sqlCmd = new SqlCommand(command, connection);
                    sqlCmd.ExecuteNonQuery();
                    return true;
                }
            }
        }
    }
}
