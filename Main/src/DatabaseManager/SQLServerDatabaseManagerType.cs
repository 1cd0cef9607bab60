/*
 * Builds the SQL Server schema one table at a time. Each CreateTable_ method passes its
 * TableNamesEnum name and the caller's tableNames array to DoesTableExist. If the table is
 * missing, the method builds a CREATE TABLE statement by string concatenation and runs it on a
 * SqlConnection from GetConnection(true). The methods keep no state of their own, so they can be
 * called in any order. The Folders method also builds two indexes after its table. Every path
 * returns true, so a failed statement shows up only as an exception from ExecuteNonQuery.
 */
using System;
using System.Data.SqlClient;


namespace Main.DatabaseManager
{
    public partial class SQLServerDatabaseManagerType : BaseSQLServerDatabaseManagerType
    {
        // creates the eBayMessages table if it doesnt exist
        // returns true if successful
        public bool CreateTable_eBayMessages(string[] tableNames)
        {
            // The existence check only decides whether to skip the work. An existing table is left
            // exactly as it is, with no columns compared or added, so a table that is already
            // present with a different column list keeps that shape.
            if (DoesTableExist(TableNamesEnum.eBayMessages.ToString(), tableNames))
            {
                // Returning true here means "the table is there", whether or not this call created
                // it.
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.eBayMessages + "(";
                // Concatenating the enum value inserts its member name, the same text given to
                // DoesTableExist through ToString(). The statement therefore starts "CREATE TABLE
                // eBayMessages(MessageID NVARCHAR(255) NOT NULL," with no space before the
                // parenthesis, which T-SQL accepts. Each column fragment must end in a comma, and
                // only the constraint fragment lacks one before the closing parenthesis. Adding a
                // column after the constraint without moving the comma would produce invalid SQL.
                SQLStatement = SQLStatement + "MessageID NVARCHAR(255) NOT NULL,";
                SQLStatement = SQLStatement + "Sender NVARCHAR(50) NULL,";
                SQLStatement = SQLStatement + "RecipientUserID NVARCHAR(50) NULL,";
                // Under SQL Server's default ANSI_WARNINGS setting, inserting a string longer than
                // a declared NVARCHAR length fails with a truncation error rather than being cut
                // short. NVARCHAR(MAX) columns such as this one have no such practical limit.
                SQLStatement = SQLStatement + "Subject NVARCHAR(MAX) NULL,";

                SQLStatement = SQLStatement + "Content NVARCHAR(MAX) NULL,";
                // NOT NULL with DEFAULT 0 means an INSERT that leaves out these BIT columns stores
                // 0. An INSERT that explicitly passes NULL still fails.
                SQLStatement = SQLStatement + "Flagged BIT NOT NULL DEFAULT 0,";
                // Read is bracketed because READ is a reserved word in T-SQL. Queries against this
                // column need the same brackets.
                SQLStatement = SQLStatement + "[Read] BIT NOT NULL DEFAULT 0,";
                SQLStatement = SQLStatement + "ReceiveDate DATETIME NULL,";
                SQLStatement = SQLStatement + "ExpirationDate DATETIME NULL,";
                SQLStatement = SQLStatement + "ResponseEnabled BIT NOT NULL DEFAULT 0,";

                // FolderID is a plain nullable BIGINT with no foreign key declared, so the
                // database does not check it against the Folders table.
                SQLStatement = SQLStatement + "FolderID BIGINT NULL,";
                SQLStatement = SQLStatement + "Replied BIT NOT NULL DEFAULT 0,";
                SQLStatement = SQLStatement + "HighPriority  BIT NOT NULL DEFAULT 0,";
                SQLStatement = SQLStatement + "ItemID NVARCHAR(50) NULL,";
                SQLStatement = SQLStatement + "ItemTitle NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "ItemEndTime DATETIME NULL,";
                SQLStatement = SQLStatement + "ListingStatus NVARCHAR(20) NULL,";
                SQLStatement = SQLStatement + "MessageText NVARCHAR(MAX) NULL,";
                // SiteID is NOT NULL with no default, so every INSERT into eBayMessages must
                // supply it.
                SQLStatement = SQLStatement + "SiteID NVARCHAR(15) NOT NULL,";
                // The primary key makes MessageID unique. Inserting a second row with the same
                // MessageID fails with a key violation rather than replacing the first row.
                SQLStatement = SQLStatement + "CONSTRAINT PK_eBayMessages PRIMARY KEY (MessageID)";
                SQLStatement = SQLStatement + ")";

                // The using block disposes the connection when the block ends, including when
                // ExecuteNonQuery throws. The explicit cast throws InvalidCastException if
                // GetConnection returns a connection of another type.
                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    // ExecuteNonQuery sends the whole CREATE TABLE as one batch. If the table
                    // already exists under a name DoesTableExist did not match, SQL Server rejects
                    // it and a SqlException propagates out of this method.
                    myCommand.ExecuteNonQuery();
                }

                // This line is reached only if ExecuteNonQuery did not throw.
                return true;
            }
        }

        // creates the eBayOffers table if it doesnt exist
        // returns true if successful
        public bool CreateTable_eBayOffers(string[] tableNames)
        {
            // Same flow as the messages table: skip if the check says present, otherwise build and
            // run the statement.
            if (DoesTableExist(TableNamesEnum.eBayOffers.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.eBayOffers + "(";
                // ItemID and UserID are both NOT NULL because they form the composite primary key
                // declared below.
                SQLStatement = SQLStatement + "ItemID NVARCHAR(20) NOT NULL,";
                SQLStatement = SQLStatement + "UserID NVARCHAR(50) NOT NULL ,";
                SQLStatement = SQLStatement + "Action NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "Currency NVARCHAR(25) NULL,";
                // DECIMAL(15,2) holds up to 13 digits before the point and 2 after, so the largest
                // value is 9999999999999.99. A value such as 12.345 is stored with two decimal
                // places.
                SQLStatement = SQLStatement + "MaxBid DECIMAL(15,2) NULL,";
                SQLStatement = SQLStatement + "Quantity INT NULL,";
                // SQL Server converts the string 'false' to 0 for a BIT column, so this default
                // behaves like DEFAULT 0. The upper-case 'FALSE' used in other tables behaves the
                // same way.
                SQLStatement = SQLStatement + "SecondChanceEnabled BIT NOT NULL DEFAULT 'false',";
                SQLStatement = SQLStatement + "TimeBid DATETIME NULL,";
                SQLStatement = SQLStatement + "HighestBid DECIMAL(15,2) NULL,";
                SQLStatement = SQLStatement + "ConvertedPrice DECIMAL(15,2) NULL,";
                // The composite key allows one row per item and user. For example, the pairs (A,
                // u1) and (A, u2) can coexist, but a second (A, u1) is rejected.
                SQLStatement = SQLStatement + "CONSTRAINT PK_eBayOffers PRIMARY KEY (ItemID, UserID)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
        }

        // creates the eBayPaymentProfiles table if it doesnt exist
        // returns true if successful
        public bool CreateTable_eBayPaymentProfiles(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayPaymentProfiles.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.eBayPaymentProfiles + "(";
                // eBayUserID, SiteID and ProfileID together form the primary key. The same
                // ProfileID can therefore appear once for each user and site combination.
                SQLStatement = SQLStatement + "eBayUserID NVARCHAR(50) NOT NULL,";
                SQLStatement = SQLStatement + "SiteID NVARCHAR(15) NOT NULL,";
                SQLStatement = SQLStatement + "ProfileID BIGINT NOT NULL,";
                SQLStatement = SQLStatement + "ProfileName NVARCHAR(100) NOT NULL,";
                SQLStatement = SQLStatement + "ProfileVersion NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "ProfileDesc NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "DeletedDate DATETIME NULL,";
                // The whole comma-separated list must fit in 25 characters. A longer value fails
                // on insert under default settings.
                SQLStatement = SQLStatement + "CategoryGroupNamesAsCSV NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "DefaultCategoryGroupName NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "AcceptedPaymentMethodsAsCSV NVARCHAR(500) NULL,";
                // ImmediatePay is NOT NULL with no default, so every INSERT must give it a value,
                // unlike the defaulted BIT columns elsewhere in this file.
                SQLStatement = SQLStatement + "ImmediatePay BIT NOT NULL,";
                SQLStatement = SQLStatement + "PaymentInstructions NVARCHAR(MAX) NULL,";
                SQLStatement = SQLStatement + "PaypalEmailAddress NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "HoursToDeposit INT NULL,";
                // DECIMAL(10,0) has scale 0, so DepositAmount holds whole numbers only and keeps
                // no fractional part.
                SQLStatement = SQLStatement + "DepositAmount DECIMAL(10,0) NULL,";
                SQLStatement = SQLStatement + "DaysToFullPayment INT NULL,";
                // GivenName is required for every row.
                SQLStatement = SQLStatement + "GivenName NVARCHAR(100) NOT NULL,";
                // IDENTITY makes SQL Server fill WLProfileID on insert, starting at 1 and rising
                // by 1 by default. INSERT statements must leave the column out unless
                // IDENTITY_INSERT is switched on. Although unique in practice, it is not part of
                // the primary key.
                SQLStatement = SQLStatement + "WLProfileID BIGINT NOT NULL IDENTITY,";
                // This three-part key matches the one used by the return-policy-profile and
                // shipping-profile tables.
                SQLStatement = SQLStatement + "CONSTRAINT PK_eBayPaymentProfiles PRIMARY KEY (eBayUserID, SiteID, ProfileID)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
        }

        // creates the eBayReturnPolicies table if it doesnt exist
        // returns true if successful
        public bool CreateTable_eBayReturnPolicies(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayReturnPolicies.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.eBayReturnPolicies + "(";
                // SiteID alone is the key here, so this table holds at most one row per site.
                SQLStatement = SQLStatement + "SiteID NVARCHAR(15) NOT NULL,";
                SQLStatement = SQLStatement + "RefundDetails NVARCHAR(500) NULL,";
                SQLStatement = SQLStatement + "ReturnsWithinDetails NVARCHAR(500) NULL,";
                SQLStatement = SQLStatement + "ReturnsAcceptedDetails NVARCHAR(500) NULL,";
                SQLStatement = SQLStatement + "Description NVARCHAR(100) NULL,";
                SQLStatement = SQLStatement + "WarrantyOfferedDetails NVARCHAR(500) NULL,";
                SQLStatement = SQLStatement + "WarrantyTypeDetails NVARCHAR(500) NULL,";
                SQLStatement = SQLStatement + "WarrantyDurationDetails NVARCHAR(500) NULL,";
                // EAN is a nullable BIT in this table, holding 0, 1 or NULL. The return policy
                // profile table stores EAN as NVARCHAR(50) instead.
                SQLStatement = SQLStatement + "EAN BIT NULL,";
                SQLStatement = SQLStatement + "ShippingCostPaidByDetails NVARCHAR(500) NULL,";
                SQLStatement = SQLStatement + "RestockingFeeValueDetails NVARCHAR(500) NULL,";
                // A second insert for an existing SiteID fails, so a changed policy for a site has
                // to be written as an update.
                SQLStatement = SQLStatement + "CONSTRAINT PK_eBayReturnPolicies PRIMARY KEY (SiteID)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
        }

        // creates the eBayReturnPolicyProfiles table if it doesnt exist
        // returns true if successful
        public bool CreateTable_eBayReturnPolicyProfiles(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayReturnPolicyProfiles.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.eBayReturnPolicyProfiles + "(";
                // The key columns come first and, together with ProfileID, match the payment and
                // shipping profile tables.
                SQLStatement = SQLStatement + "eBayUserID NVARCHAR(50) NOT NULL,";
                SQLStatement = SQLStatement + "SiteID NVARCHAR(15) NOT NULL,";
                SQLStatement = SQLStatement + "ProfileID BIGINT NOT NULL,";
                SQLStatement = SQLStatement + "ProfileName NVARCHAR(100) NOT NULL,";
                SQLStatement = SQLStatement + "ProfileVersion NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "ProfileDesc NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "DeletedDate DATETIME NULL,";
                SQLStatement = SQLStatement + "CategoryGroupNamesAsCSV NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "DefaultCategoryGroupName NVARCHAR(25) NULL,";
                // Description is NVARCHAR(MAX) here, while eBayReturnPolicies caps its Description
                // at 100 characters.
                SQLStatement = SQLStatement + "Description NVARCHAR(MAX) NULL,";
                SQLStatement = SQLStatement + "ReturnsAcceptedOption NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "RefundOption NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "ReturnsWithinOption NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "ShippingCostPaidByOption NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "RestockingFeeValueOption NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "WarrantyOfferedOption NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "WarrantyDurationOption NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "WarrantyTypeOption NVARCHAR(255) NULL,";
                // EAN here is text of up to 50 characters, not the BIT used in eBayReturnPolicies.
                SQLStatement = SQLStatement + "EAN NVARCHAR(50) NULL,";
                // ExtendedHolidayReturns is NOT NULL with no default, so inserts must set it
                // explicitly.
                SQLStatement = SQLStatement + "ExtendedHolidayReturns BIT NOT NULL,";
                SQLStatement = SQLStatement + "GivenName NVARCHAR(100) NOT NULL,";
                // WLProfileID is again an IDENTITY column outside the primary key, generated by
                // the server on insert.
                SQLStatement = SQLStatement + "WLProfileID BIGINT NOT NULL IDENTITY,";
                // The constraint name PK_eBayReturnProfiles differs from the table name.
                // Constraint names must be unique within the schema, and this one does not clash
                // with the other PK_ names in this file.
                SQLStatement = SQLStatement + "CONSTRAINT PK_eBayReturnProfiles PRIMARY KEY (eBayUserID, SiteID, ProfileID)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
        }

        // creates the eBaySellerAccounts table if it doesnt exist
        // returns true if successful
        public bool CreateTable_eBaySellerAccounts(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBaySellerAccounts.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.eBaySellerAccounts + "(";
                // UserID is the whole primary key, so one seller account row exists per user
                // regardless of the Site value.
                SQLStatement = SQLStatement + "UserID NVARCHAR(50) NOT NULL,";
                // NVARCHAR(4000) is the largest fixed NVARCHAR length before MAX. A token longer
                // than 4000 characters fails on insert.
                SQLStatement = SQLStatement + "eBayAuthToken NVARCHAR(4000) NOT NULL,";
                SQLStatement = SQLStatement + "Site NVARCHAR(15) NOT NULL,";
                SQLStatement = SQLStatement + "HardExpirationTime DATETIME NULL,";
                SQLStatement = SQLStatement + "LastUpdatedOn DATETIME NULL,";
                SQLStatement = SQLStatement + "BillingEmail NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "Email NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "RegistrationDate DATETIME NULL,";
                SQLStatement = SQLStatement + "FeedbackRatingStar NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "FeedbackScore INT NULL,";
                // The 'FALSE' defaults are converted to 0, so every flag column left out of an
                // INSERT starts as 0.
                SQLStatement = SQLStatement + "MotorsDealer BIT NOT NULL DEFAULT 'FALSE',";
                SQLStatement = SQLStatement + "PayPalAccountLevel NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "PayPalAccountStatus NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "PayPalAccountType NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "DomesticRateTable BIT NOT NULL DEFAULT 'FALSE',";
                SQLStatement = SQLStatement + "QualifiedForAuctionOneDayDuration BIT NOT NULL DEFAULT 'FALSE',";
                SQLStatement = SQLStatement + "QualifiesForBuyItNow BIT NOT NULL DEFAULT 'FALSE',";
                SQLStatement = SQLStatement + "QualifiesForBuyItNowMultiple BIT NOT NULL DEFAULT 'FALSE',";
                SQLStatement = SQLStatement + "QualifiesForVariations BIT NOT NULL DEFAULT 'FALSE',";
                SQLStatement = SQLStatement + "StoreOwner BIT NOT NULL DEFAULT 'FALSE',";
                SQLStatement = SQLStatement + "StoreSite NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "StoreURL NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "TopRatedSeller BIT NOT NULL DEFAULT 'FALSE',";
                // SkypeID and UserSubscription are NVARCHAR(MAX), so they have no practical length
                // limit.
                SQLStatement = SQLStatement + "SkypeID NVARCHAR(MAX) NULL,";
                SQLStatement = SQLStatement + "UserSubscription NVARCHAR(MAX) NULL,";
                SQLStatement = SQLStatement + "SellerProfileOptedIn BIT NOT NULL DEFAULT 'FALSE',";
                SQLStatement = SQLStatement + "OfferGlobalShippingProgramPreference BIT NOT NULL DEFAULT 'FALSE',";
                SQLStatement = SQLStatement + "NewUserID NVARCHAR(50) NULL,";
                SQLStatement = SQLStatement + "DateCreated DATETIME NULL,";
                SQLStatement = SQLStatement + "BusinessName NVARCHAR(250) NULL,";
                SQLStatement = SQLStatement + "CityName NVARCHAR(100) NULL,";
                // Country allows at most two characters. For example, "US" fits, but a full
                // country name belongs in CountryName.
                SQLStatement = SQLStatement + "Country NVARCHAR(2) NULL,";
                SQLStatement = SQLStatement + "CountryName NVARCHAR(100) NULL,";
                SQLStatement = SQLStatement + "Name NVARCHAR(100) NULL,";
                SQLStatement = SQLStatement + "Phone NVARCHAR(50) NULL,";
                SQLStatement = SQLStatement + "PostalCode NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "StateOrProvince NVARCHAR(100) NULL,";
                SQLStatement = SQLStatement + "Street NVARCHAR(500) NULL,";
                SQLStatement = SQLStatement + "Street1 NVARCHAR(500) NULL,";
                SQLStatement = SQLStatement + "Street2 NVARCHAR(500) NULL,";
                // Because the key is only UserID, adding a row for the same UserID on another site
                // fails.
                SQLStatement = SQLStatement + "CONSTRAINT PK_eBaySellerAccounts PRIMARY KEY (UserID)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
        }

        // creates the eBayShippingPolicyInfoService table if it doesnt exist
        // returns true if successful
        public bool CreateTable_eBayShippingPolicyInfoService(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayShippingPolicyInfoService.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.eBayShippingPolicyInfoService + "(";
                // The first three columns repeat the profile key of eBayShippingProfiles. Nothing
                // in this statement declares a foreign key, so the link between the tables is not
                // enforced by the database.
                SQLStatement = SQLStatement + "eBayUserID NVARCHAR(50) NOT NULL,";
                SQLStatement = SQLStatement + "SiteID NVARCHAR(15) NOT NULL,";
                SQLStatement = SQLStatement + "ProfileID BIGINT NOT NULL,";
                // IsDomestic and SortOrderID extend the profile key, so one profile can hold
                // several service rows on each side.
                SQLStatement = SQLStatement + "IsDomestic BIT NOT NULL,";
                SQLStatement = SQLStatement + "SortOrderID INT NOT NULL,";
                SQLStatement = SQLStatement + "ShippingService NVARCHAR(255) NULL,";
                // The cost columns are NOT NULL with no default, so an INSERT must give all four
                // amounts, using 0 where there is no charge.
                SQLStatement = SQLStatement + "ShippingServiceCost DECIMAL(15,2) NOT NULL,";
                SQLStatement = SQLStatement + "ShippingServiceAdditionalCost DECIMAL(15,2) NOT NULL,";
                SQLStatement = SQLStatement + "ShippingSurcharge DECIMAL(15,2) NOT NULL,";
                SQLStatement = SQLStatement + "CODFee DECIMAL(15,2) NOT NULL,";
                SQLStatement = SQLStatement + "FreeShipping BIT NOT NULL,";
                SQLStatement = SQLStatement + "FastShipping BIT NOT NULL,";
                SQLStatement = SQLStatement + "BuyerResponsibleForShipping BIT NOT NULL,";
                SQLStatement = SQLStatement + "BuyerResponsibleForPickup BIT NOT NULL,";
                // The location list is stored as one comma-separated string of up to 255
                // characters, not as separate rows.
                SQLStatement = SQLStatement + "ShipToLocationsAsCSV NVARCHAR(255) NULL,";
                // Unlike the profile tables, WLProfileID here is an ordinary nullable BIGINT, not
                // an IDENTITY. Any value must be written by the caller.
                SQLStatement = SQLStatement + "WLProfileID BIGINT NULL,";
                // Example keys: (u1, S, 5, 1, 0) and (u1, S, 5, 0, 0) can both exist, because one
                // is domestic and one is not. A second (u1, S, 5, 1, 0) is rejected.
                SQLStatement = SQLStatement + "CONSTRAINT PK_eBayShippingPolicyInfoService PRIMARY KEY (eBayUserID, SiteID, ProfileID, IsDomestic, SortOrderID)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
        }

        // creates the eBayShippingDiscountProfiles table if it doesnt exist
        // returns true if successful
        public bool CreateTable_eBayShippingDiscountProfiles(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayShippingDiscountProfiles.ToString(), tableNames))
            {
                return true;
            }
            else
            {

                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.eBayShippingDiscountProfiles + "(";
                SQLStatement = SQLStatement + "eBayUserID NVARCHAR(50) NOT NULL,";
                SQLStatement = SQLStatement + "SiteID NVARCHAR(15) NOT NULL,";
                // DiscountProfileID is text here (NVARCHAR(50)), while ProfileID in the other
                // profile tables is BIGINT.
                SQLStatement = SQLStatement + "DiscountProfileID NVARCHAR(50) NOT NULL,";
                SQLStatement = SQLStatement + "DiscountProfileName NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "DiscountName NVARCHAR(50) NOT NULL,";
                SQLStatement = SQLStatement + "IsFlatShippingDiscount BIT NOT NULL,";
                // All five columns form the key. The same DiscountName can therefore appear once
                // as a flat discount and once as a non-flat discount within one profile.
                SQLStatement = SQLStatement + "CONSTRAINT PK_eBayShippingDiscountProfiles PRIMARY KEY (eBayUserID, SiteID, DiscountProfileID, DiscountName, IsFlatShippingDiscount)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
        }

        // creates the eBayShippingProfiles table if it doesnt exist
        // returns true if successful
        public bool CreateTable_eBayShippingProfiles(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayShippingProfiles.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.eBayShippingProfiles + "(";
                SQLStatement = SQLStatement + "eBayUserID NVARCHAR(50) NOT NULL,";
                SQLStatement = SQLStatement + "SiteID NVARCHAR(15) NOT NULL,";
                SQLStatement = SQLStatement + "ProfileID BIGINT NOT NULL,";
                SQLStatement = SQLStatement + "ProfileName NVARCHAR(100) NOT NULL,";
                SQLStatement = SQLStatement + "ProfileVersion NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "ProfileDesc NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "DeletedDate DATETIME NULL,";
                SQLStatement = SQLStatement + "CategoryGroupNamesAsCSV NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "DefaultCategoryGroupName NVARCHAR(25) NULL,";
                // DispatchTimeMax is a nullable INT, so NULL is distinct from 0.
                SQLStatement = SQLStatement + "DispatchTimeMax INT NULL,";
                SQLStatement = SQLStatement + "DispatchTimeReason NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "ShippingOption NVARCHAR(10) NULL,";
                // Both location lists are NVARCHAR(MAX) here, unlike the 255-character
                // ShipToLocationsAsCSV in eBayShippingPolicyInfoService.
                SQLStatement = SQLStatement + "ExcludeShipToLocationsAsCSV NVARCHAR(MAX) NULL,";
                SQLStatement = SQLStatement + "ShipToLocationsAsCSV NVARCHAR(MAX) NULL,";
                SQLStatement = SQLStatement + "DomesticShippingType NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "DomesticPackagingHandlingCosts DECIMAL(15,2) NULL,";
                SQLStatement = SQLStatement + "DomesticRateTable NVARCHAR(255) NULL,";
                // These BIT columns are nullable with no default, so each can hold 0, 1 or NULL,
                // and readers must handle all three.
                SQLStatement = SQLStatement + "ApplyDomesticPromoShippingProfile BIT NULL,";
                // The discount profile IDs are NVARCHAR(20), shorter than the NVARCHAR(50)
                // DiscountProfileID column in eBayShippingDiscountProfiles.
                SQLStatement = SQLStatement + "DomesticShippingDiscountProfileID NVARCHAR(20) NULL,";
                SQLStatement = SQLStatement + "InternationalShippingType NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "InternationalPackagingHandlingCosts DECIMAL(15,2) NULL,";
                SQLStatement = SQLStatement + "InternationalRateTable NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "ApplyInternationalPromoShippingProfile BIT NULL,";
                SQLStatement = SQLStatement + "InternationalShippingDiscountProfileID NVARCHAR(20) NULL,";
                SQLStatement = SQLStatement + "CurrencyID NVARCHAR(10) NULL,";
                SQLStatement = SQLStatement + "GlobalShipping BIT NULL,";
                SQLStatement = SQLStatement + "GivenName NVARCHAR(100) NOT NULL,";
                // WLProfileID is generated by the server on insert and must be left out of INSERT
                // column lists.
                SQLStatement = SQLStatement + "WLProfileID BIGINT NOT NULL IDENTITY,";
                // Same three-part key as the payment and return policy profiles: one row per user,
                // site and ProfileID.
                SQLStatement = SQLStatement + "CONSTRAINT PK_eBayShippingProfiles PRIMARY KEY (eBayUserID, SiteID, ProfileID)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
        }

        // creates the eBayShippingService table if it doesnt exist
        // returns true if successful
        public bool CreateTable_eBayShippingService(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBayShippingService.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.eBayShippingService + "(";
                // The double space before NVARCHAR is ignored by SQL Server.
                SQLStatement = SQLStatement + "SiteID  NVARCHAR(15) NOT NULL,";
                // ShippingServiceID is unique only within a site, because the key is (SiteID,
                // ShippingServiceID).
                SQLStatement = SQLStatement + "ShippingServiceID INT NOT NULL,";
                SQLStatement = SQLStatement + "Description NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "ExpeditedService BIT NULL,";
                SQLStatement = SQLStatement + "InternationalService BIT NULL,";
                SQLStatement = SQLStatement + "ShippingService NVARCHAR(255) NULL,";
                SQLStatement = SQLStatement + "ShippingTimeMax INT NULL,";
                SQLStatement = SQLStatement + "ShippingTimeMin INT NULL,";
                SQLStatement = SQLStatement + "ShippingServiceCode NVARCHAR(50) NULL,";
                SQLStatement = SQLStatement + "DimensionsRequired BIT NULL,";
                SQLStatement = SQLStatement + "ValidForSellingFlow BIT NULL,";
                SQLStatement = SQLStatement + "SurchargeApplicable BIT NULL,";
                SQLStatement = SQLStatement + "CODService BIT NULL,";
                // MappedToShippingServiceID is a nullable INT with no declared foreign key, so the
                // database does not check that it names an existing service row.
                SQLStatement = SQLStatement + "MappedToShippingServiceID INT NULL,";
                SQLStatement = SQLStatement + "CostGroupFlat NVARCHAR(50) NULL,";
                SQLStatement = SQLStatement + "WeightRequired BIT NULL,";
                SQLStatement = SQLStatement + "ShippingCategory NVARCHAR(50) NULL,";
                // These three columns each hold a list of values in one string of up to 500
                // characters.
                SQLStatement = SQLStatement + "ServiceTypes NVARCHAR(500) NULL,";
                SQLStatement = SQLStatement + "ShippingPackages NVARCHAR(500) NULL,";
                SQLStatement = SQLStatement + "ShippingCarriers NVARCHAR(500) NULL,";
                // The composite key allows the same ShippingServiceID on several sites. For
                // example, (S1, 1) and (S2, 1) can both be stored.
                SQLStatement = SQLStatement + "CONSTRAINT PK_eBayShippingService PRIMARY KEY (SiteID, ShippingServiceID)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
        }

        // creates the eBaySiteProperties table if it doesnt exist
        // returns true if successful
        public bool CreateTable_eBaySiteProperties(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.eBaySiteProperties.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.eBaySiteProperties + "(";
                // SiteID is the only key column, so this table holds at most one row per site.
                SQLStatement = SQLStatement + "SiteID NVARCHAR(15) NOT NULL,";
                SQLStatement = SQLStatement + "LatestCategoryVersion NVARCHAR(25) NOT NULL,";
                // MinimumReservePrice is NOT NULL with no default, so inserts must supply it.
                SQLStatement = SQLStatement + "MinimumReservePrice DECIMAL(15,2) NOT NULL,";
                SQLStatement = SQLStatement + "ReduceReserveAllowed BIT NULL,";
                SQLStatement = SQLStatement + "ReservePriceAllowed BIT NULL,";
                SQLStatement = SQLStatement + "AttributeSystemVersion NVARCHAR(25) NULL,";
                SQLStatement = SQLStatement + "LastUpdatedOn DATETIME NULL,";
                // Since SiteID is the key, refreshing the values for a known site means updating
                // its row rather than inserting a new one.
                SQLStatement = SQLStatement + "CONSTRAINT PK_eBaySiteProperties PRIMARY KEY (SiteID)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
        }

        // creates the FacebookAccounts table if it doesnt exist
        // returns true if successful
        public bool CreateTable_FacebookAccounts(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.FacebookAccounts.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.FacebookAccounts + "(";
                SQLStatement = SQLStatement + "AccountName NVARCHAR(50) NOT NULL,";
                // AccessToken is capped at 4000 characters, like eBayAuthToken in
                // eBaySellerAccounts.
                SQLStatement = SQLStatement + "AccessToken NVARCHAR(4000) NOT NULL,";
                // DateTime is written in mixed case here, and SQL Server type names are not
                // case-sensitive. Expires is NOT NULL, so every account row must carry an expiry
                // value.
                SQLStatement = SQLStatement + "Expires DateTime NOT NULL,";
                // AccountName alone is the key, so each name maps to exactly one token row.
                SQLStatement = SQLStatement + "CONSTRAINT PK_FacebookAccounts PRIMARY KEY (AccountName)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
        }

        // creates the Folders table if it doesnt exist
        // returns true if successful
        public bool CreateTable_Folders(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.Folders.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.Folders + "(";
                // FolderID is an IDENTITY primary key, so SQL Server assigns it on insert and
                // callers read it back after inserting rather than supplying it.
                SQLStatement = SQLStatement + "FolderID BIGINT NOT NULL IDENTITY,";
                SQLStatement = SQLStatement + "Title NVARCHAR(100) NOT NULL,";
                SQLStatement = SQLStatement + "FolderType NVARCHAR(50) NOT NULL,";
                // ParentFolderID is nullable with no foreign key declared, so a NULL or unmatched
                // value is accepted.
                SQLStatement = SQLStatement + "ParentFolderID BIGINT NULL,";
                SQLStatement = SQLStatement + "IsSystem BIT NOT NULL,";
                SQLStatement = SQLStatement + "IsRuleBased BIT NOT NULL,";
                SQLStatement = SQLStatement + "DisplayOrder INT NOT NULL,";
                // SQLStatement here is only a column name inside the statement text. It stores
                // NVARCHAR(MAX) text and has no link to the C# variable of the same name.
                SQLStatement = SQLStatement + "SQLStatement NVARCHAR(MAX) NULL,";
                SQLStatement = SQLStatement + "CountSQLStatement NVARCHAR(MAX) NULL,";
                SQLStatement = SQLStatement + "DateCreated DATETIME NOT NULL,";
                SQLStatement = SQLStatement + "BTFolderID BIGINT NULL,";
                SQLStatement = SQLStatement + "CONSTRAINT PK_Folders PRIMARY KEY (FolderID)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    // The table must exist before the indexes can be built, so this
                    // ExecuteNonQuery runs first, and the index commands reuse the same open
                    // connection.
                    myCommand.ExecuteNonQuery();

                    // The unique index on (FolderType, Title) rejects two folders with the same
                    // title and type. Two folders may share a title only if their FolderType
                    // differs.
                    SQLStatement = "CREATE UNIQUE INDEX UIDX_Folders_Title ON [" + TableNamesEnum.Folders + "] (FolderType, Title)";
                    myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();

                    // IDX_Folders_FT is a non-unique index on FolderType alone. The three commands
                    // are not wrapped in a transaction, so if this one throws, the table and the
                    // unique index stay in place without it.
                    SQLStatement = "CREATE INDEX IDX_Folders_FT ON [Folders] (FolderType)";
                    myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                // True is returned only after all three commands have run.
                return true;
            }
        }

        // creates the FolderContents table if it doesnt exist
        // returns true if successful
        public bool CreateTable_FolderContents(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.FolderContents.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.FolderContents + "(";
                // FolderID is required here but has no foreign key, so rows can name a FolderID
                // that Folders does not hold.
                SQLStatement = SQLStatement + "FolderID BIGINT NOT NULL,";
                SQLStatement = SQLStatement + "ContentID NVARCHAR(50) NOT NULL,";
                SQLStatement = SQLStatement + "ContentType NVARCHAR(50) NOT NULL,";
                // The three-column key lets one ContentID sit in several folders, and lets the
                // same ContentID appear with different ContentType values in one folder. An exact
                // duplicate triple is rejected.
                SQLStatement = SQLStatement + "CONSTRAINT PK_FolderContents PRIMARY KEY (FolderID, ContentID, ContentType)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
        }

        // creates the Inventory table if it doesnt exist
        // returns true if successful
        public bool CreateTable_Inventory(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.Inventory.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.Inventory + "(";
                // InventoryID is the primary key but is not an IDENTITY and defaults to 0. An
                // INSERT that leaves it out stores 0, and a second such INSERT fails on the key,
                // so callers must supply distinct IDs.
                SQLStatement = SQLStatement + "InventoryID BIGINT NOT NULL DEFAULT 0,";
                // Every quantity column is NOT NULL DEFAULT 0. A row inserted with only an
                // InventoryID starts with all counts at 0 and UpdatedOn NULL.
                SQLStatement = SQLStatement + "QtyOpening INT NOT NULL DEFAULT 0,";
                SQLStatement = SQLStatement + "QtyInwards INT NOT NULL DEFAULT 0,";
                SQLStatement = SQLStatement + "QtySold INT NOT NULL DEFAULT 0,";
                SQLStatement = SQLStatement + "QtySoldAndShipped INT NOT NULL DEFAULT 0,";
                SQLStatement = SQLStatement + "QtyShippedReturned INT NOT NULL DEFAULT 0,";
                SQLStatement = SQLStatement + "QtyInStock INT NOT NULL DEFAULT 0,";
                SQLStatement = SQLStatement + "QtyScheduled INT NOT NULL DEFAULT 0,";
                SQLStatement = SQLStatement + "QtyActive INT NOT NULL DEFAULT 0,";
                SQLStatement = SQLStatement + "QtyToShip INT NOT NULL DEFAULT 0,";
                SQLStatement = SQLStatement + "QtyAvailableToList INT NOT NULL DEFAULT 0,";
                SQLStatement = SQLStatement + "NumListings INT NOT NULL DEFAULT 0,";
                SQLStatement = SQLStatement + "UpdatedOn DATETIME NULL,";
                // One row per InventoryID: a later change to the counts has to update the existing
                // row.
                SQLStatement = SQLStatement + "CONSTRAINT PK_Inventory PRIMARY KEY (InventoryID)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
        }

        // creates the InvoiceTemplates table if it doesnt exist
        // returns true if successful
        public bool CreateTable_InvoiceTemplates(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.InvoiceTemplates.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.InvoiceTemplates + "(";
                // TemplateID is generated by the server, so inserts omit it.
                SQLStatement = SQLStatement + "TemplateID BIGINT NOT NULL IDENTITY,";
                SQLStatement = SQLStatement + "Title NVARCHAR(100) NOT NULL,";
                SQLStatement = SQLStatement + "HTMLContent NVARCHAR(MAX) NULL,";
                // 'false' converts to 0, so templates are neither system nor default unless the
                // insert says otherwise.
                SQLStatement = SQLStatement + "IsSystem BIT NOT NULL DEFAULT 'false',";
                SQLStatement = SQLStatement + "IsDefault BIT NOT NULL DEFAULT 'false',";
                // DateCreated is NOT NULL with no default, so every insert must provide a date.
                SQLStatement = SQLStatement + "DateCreated DATETIME NOT NULL,";
                SQLStatement = SQLStatement + "CONSTRAINT PK_InvoiceTemplates PRIMARY KEY (TemplateID)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
        }

        // creates the InvoiceTemplateTags table if it doesnt exist
        // returns true if successful
        public bool CreateTable_InvoiceTemplateTags(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.InvoiceTemplateTags.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.InvoiceTemplateTags + "(";
                // TagName is the primary key, so tag names must be unique, up to 100 characters.
                SQLStatement = SQLStatement + "TagName NVARCHAR(100) NOT NULL,";
                SQLStatement = SQLStatement + "Description NVARCHAR(250) NOT NULL,";
                SQLStatement = SQLStatement + "HTMLContent NVARCHAR(MAX) NULL,";
                // IsSystem has no default here, unlike InvoiceTemplates, so every tag insert must
                // set it.
                SQLStatement = SQLStatement + "IsSystem BIT NOT NULL,";
                SQLStatement = SQLStatement + "CONSTRAINT PK_InvoiceTemplateTags PRIMARY KEY (TagName)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                return true;
            }
        }

        // creates the Jobs table if it doesnt exist
        // returns true if successful
        public bool CreateTable_Jobs(string[] tableNames)
        {
            if (DoesTableExist(TableNamesEnum.Jobs.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // create table as it does not exist

                string SQLStatement = "CREATE TABLE " + TableNamesEnum.Jobs + "(";
                // JobID and InputFileReferenceId together form the key. The same JobID can appear
                // with several input file references.
                SQLStatement = SQLStatement + "JobID NVARCHAR(100) NOT NULL,";
                SQLStatement = SQLStatement + "InputFileReferenceId NVARCHAR(100) NOT NULL,";
                SQLStatement = SQLStatement + "eBayUserID NVARCHAR(50) NOT NULL,";
                SQLStatement = SQLStatement + "MaxFileSize BIGINT NULL,";
                SQLStatement = SQLStatement + "UUID NVARCHAR(100) NULL,";
                SQLStatement = SQLStatement + "JobType NVARCHAR(50) NOT NULL,";
                SQLStatement = SQLStatement + "JobStatus NVARCHAR(50) NOT NULL,";
                SQLStatement = SQLStatement + "CreationTime DATETIME NOT NULL,";
                SQLStatement = SQLStatement + "StartTime DATETIME NULL,";
                SQLStatement = SQLStatement + "CompletionTime DATETIME NULL,";
                SQLStatement = SQLStatement + "ErrorCount INT NULL,";
                // DECIMAL(5,2) holds values up to 999.99, so 100.00 fits, while 1000 would
                // overflow and fail.
                SQLStatement = SQLStatement + "PercentComplete DECIMAL(5,2) NULL,";
                SQLStatement = SQLStatement + "FileReferenceId NVARCHAR(100) NULL,";
                // The file name columns are VARCHAR, not NVARCHAR, so they store non-Unicode text
                // of up to 4096 bytes.
                SQLStatement = SQLStatement + "ResponseFileName VARCHAR(4096) NULL,";
                SQLStatement = SQLStatement + "ResponseFileDownloadedAt DATETIME NULL,";
                SQLStatement = SQLStatement + "ResponseFileProcessingStartTime DATETIME NULL,";
                SQLStatement = SQLStatement + "ResponseFileProcessingEndTime DATETIME NULL,";
                SQLStatement = SQLStatement + "InputCSVFileName VARCHAR(4096) NULL,";
                // NbrOfRowsInInputCSVFile is a nullable BIGINT, so an unknown row count is stored
                // as NULL rather than 0.
                SQLStatement = SQLStatement + "NbrOfRowsInInputCSVFile BIGINT NULL,";
                // A second row with the same (JobID, InputFileReferenceId) pair is rejected, so
                // status changes such as JobStatus or PercentComplete have to be written as
                // updates.
                SQLStatement = SQLStatement + "CONSTRAINT PK_Jobs PRIMARY KEY (JobID, InputFileReferenceId)";
                SQLStatement = SQLStatement + ")";

                using (SqlConnection cn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand myCommand = new SqlCommand(SQLStatement, cn);
                    myCommand.ExecuteNonQuery();
                }

                // As in every method here, true comes back whether the table was created now or
                // already existed.
                return true;
            }
        }
    }
}
