/*
 * Creates the listing-related SQL Server tables and their indexes when they are missing. Each
 * public method receives the caller's array of table names and asks DoesTableExist whether its own
 * table is among them. If it is, the method returns true at once. Otherwise it builds a CREATE
 * TABLE statement by string concatenation, gets a connection from GetConnection(true), and runs
 * the table statement and then its index statements on that one connection. Every method returns
 * true on both paths, so a failure shows up only as an exception; no foreign keys are declared, so
 * the methods can run in any order.
 */
using Main;
using Microsoft.SqlServer.Management.Smo.Wmi;
using Microsoft.SqlServer.Management.Common;
using System.Data.SqlClient;
using System.Windows;

namespace Main.DatabaseManager
{
    public partial class SQLServerDatabaseManagerType : BaseSQLServerDatabaseManagerType
    {

        #region Table Functions

        #region Create Tables

        /// <summary>
        /// Ensures the Listing table exists with its clustered primary key and seven further
        /// indexes. The existence test relies only on DoesTableExist and the tableNames passed in.
        /// When the table is already there, this method runs no SQL, so a column added to the list
        /// below never reaches a database that already has the table.
        /// </summary>
        public bool CreateTable_Listing(string[] tableNames)
        {
            string sQuery;
            // The enum member's name is the table name; the index statements further down
            // hard-code [Listing], so the two must stay the same.
            if (DoesTableExist(TableNamesEnum.Listing.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                // Concatenating the enum inserts its member name, giving "CREATE TABLE Listing(".
                // Every column fragment ends in a comma, and the CONSTRAINT clause closes the list
                // without one.
                sQuery = "CREATE TABLE " + TableNamesEnum.Listing + "(";
                // IDENTITY with no seed or step starts at 1 and adds 1 per row. Inserts leave
                // ListingID out unless IDENTITY_INSERT is switched on, and read the generated key
                // back afterwards.
                sQuery += "ListingID BIGINT NOT NULL IDENTITY,";
                sQuery += "eBayItemID NVARCHAR(20) NULL,";
                // Title is the only text column here that is NOT NULL, and it has no default, so
                // every insert must give it a value.
                sQuery += "Title NVARCHAR(100) NOT NULL,";
                sQuery += "ListingStatus NVARCHAR(255) NULL,";
                sQuery += "Site NVARCHAR(15) NULL,";
                sQuery += "PrimaryCategoryID NVARCHAR(15) NULL,";
                sQuery += "SecondaryCategory_CategoryID NVARCHAR(15) NULL,";
                sQuery += "FreeAddedCategory_CategoryID NVARCHAR(15) NULL,";
                sQuery += "ListingType NVARCHAR(255) NULL,";
                sQuery += "ListingDuration NVARCHAR(10) NULL,";
                // The 0 defaults on the quantity columns apply only when an insert omits the
                // column; because the columns are nullable, an explicit NULL is stored as NULL.
                sQuery += "Quantity INT NULL DEFAULT 0,";
                sQuery += "QuantitySold INT NULL DEFAULT 0,";
                sQuery += "QuantityAvailable INT NULL DEFAULT 0,";
                sQuery += "Country NVARCHAR(255) NULL,";
                sQuery += "Currency NVARCHAR(25) NULL,";
                // DECIMAL(15,2) keeps 13 digits before the point and 2 after, so the largest price
                // is 9999999999999.99; a value with more decimals is rounded to two when stored.
                sQuery += "StartPrice DECIMAL(15,2) NULL,";
                sQuery += "CurrentPrice DECIMAL(15,2) NULL,";
                sQuery += "ConvertedCurrentPrice DECIMAL(15,2) NULL,";
                sQuery += "BuyItNowPrice DECIMAL(15,2) NULL,";
                sQuery += "ReservePrice DECIMAL(15,2) NULL,";
                sQuery += "BestOfferAmount DECIMAL(15,2) NULL,";
                sQuery += "TotaleBayFees DECIMAL(15,2) NULL,";
                sQuery += "MaxBid DECIMAL(15,2) NULL,";
                sQuery += "BestOfferAutoAcceptPrice DECIMAL(15,2) NULL,";
                sQuery += "MinimumBestOfferPrice DECIMAL(15,2) NULL,";
                sQuery += "BestOfferCount INT NULL,";
                sQuery += "BestOfferStatus NVARCHAR(255) NULL,";
                sQuery += "TotalQuestionCount BIGINT NULL,";
                sQuery += "WatchCount BIGINT NULL,";
                sQuery += "ScheduleTime DATETIME NULL,";
                sQuery += "StartTime DATETIME NULL,";
                sQuery += "EndTime DATETIME NULL,";
                // From AdminEnded through SecondChanceEligible each flag is BIT NOT NULL with no
                // default, so an insert that leaves any of them out is rejected.
                sQuery += "AdminEnded BIT NOT NULL,";
                sQuery += "ApplyShippingDiscount BIT NOT NULL,";
                sQuery += "AutoPay BIT NOT NULL,";
                sQuery += "BestOfferEnabled BIT NOT NULL,";
                sQuery += "BuyerResponsibleForShipping BIT NOT NULL,";
                sQuery += "CategoryBasedAttributesPrefill BIT NOT NULL,";
                sQuery += "CategoryMappingAllowed BIT NOT NULL,";
                sQuery += "DisableBuyerRequirements BIT NOT NULL,";
                sQuery += "GetItFast BIT NOT NULL,";
                sQuery += "IntegratedMerchantCreditCardEnabled BIT NOT NULL,";
                sQuery += "ListingDesigner_OptimalPictureSize BIT NOT NULL,";
                sQuery += "PrivateListing BIT NOT NULL,";
                sQuery += "ThirdPartyCheckoutIntegration BIT NOT NULL,";
                sQuery += "Adult BIT NOT NULL,";
                sQuery += "BindingAuction BIT NOT NULL,";
                sQuery += "CheckoutEnabled BIT NOT NULL,";
                sQuery += "HasPublicMessages BIT NOT NULL,";
                sQuery += "HasReservePrice BIT NOT NULL,";
                sQuery += "HasUnansweredQuestions BIT NOT NULL,";
                sQuery += "PayPerLeadEnabled BIT NOT NULL,";
                sQuery += "ReserveMet BIT NOT NULL,";
                sQuery += "SecondChanceEligible BIT NOT NULL,";
                sQuery += "DispatchTimeMax INT NULL,";
                sQuery += "Location NVARCHAR(255) NULL,";
                sQuery += "PaymentMethods NVARCHAR(255) NULL,";
                sQuery += "PayPalEmailAddress NVARCHAR(255) NULL,";
                sQuery += "PostalCode NVARCHAR(25) NULL,";
                // NVARCHAR(MAX) columns such as ShipToLocations have no fixed length limit, unlike
                // the NVARCHAR(255) columns around them, which reject longer text with a
                // truncation error.
                sQuery += "ShipToLocations NVARCHAR(MAX) NULL,";
                sQuery += "ExcludeShipToLocations NVARCHAR(MAX) NULL,";
                sQuery += "ConditionDisplayName NVARCHAR(255) NULL,";
                sQuery += "ConditionID NVARCHAR(15) NULL,";
                sQuery += "ApplicationData NVARCHAR(255) NULL,";
                sQuery += "GiftIcon INT NULL,";
                sQuery += "HitCount BIGINT NULL,";
                sQuery += "HitCounter NVARCHAR(255) NULL,";
                sQuery += "ItemPolicyViolation_PolicyID BIGINT NULL,";
                sQuery += "ItemPolicyViolation_PolicyText NVARCHAR(MAX) NULL,";
                sQuery += "ListingCheckoutRedirectPreference_ProStoresStoreName NVARCHAR(255) NULL,";
                sQuery += "ListingCheckoutRedirectPreference_SellerThirdPartyUsername NVARCHAR(255) NULL,";
                sQuery += "ListingDesigner_LayoutID INT NULL,";
                sQuery += "ListingDesigner_ThemeID INT NULL,";
                sQuery += "ListingEnhancement NVARCHAR(255) NULL,";
                sQuery += "ListingSubtype2 NVARCHAR(255) NULL,";
                sQuery += "GalleryDuration NVARCHAR(255) NULL,";
                sQuery += "GalleryType NVARCHAR(255) NULL,";
                sQuery += "GalleryURL NVARCHAR(255) NULL,";
                sQuery += "PhotoDisplay NVARCHAR(255) NULL,";
                sQuery += "PictureSource NVARCHAR(255) NULL,";
                sQuery += "Storefront_StoreCategory2ID BIGINT NULL,";
                sQuery += "Storefront_StoreCategoryID BIGINT NULL,";
                sQuery += "Storefront_StoreURL NVARCHAR(255) NULL,";
                sQuery += "PictureVariationSpecificName NVARCHAR(255) NULL,";
                sQuery += "PictureDetails_GalleryErrorInfo NVARCHAR(MAX) NULL,";
                sQuery += "PictureDetails_GalleryStatus NVARCHAR(25) NULL,";
                sQuery += "RelistedItemID NVARCHAR(20) NULL,";
                sQuery += "ViewItemURL NVARCHAR(255) NULL,";
                sQuery += "BidCount INT NULL,";
                sQuery += "LeadCount INT NULL,";
                sQuery += "MinimumToBid DECIMAL(15,2) NULL,";
                sQuery += "BTListingID BIGINT NULL,";
                sQuery += "eBayUserID NVARCHAR(50) NULL,";
                sQuery += "ProductID BIGINT NULL,";
                sQuery += "CharityID NVARCHAR(15) NULL,";
                // DECIMAL(6,2) tops out at 9999.99, while the DECIMAL(6,3) VAT and sales-tax
                // percent columns further down top out at 999.999.
                sQuery += "DonationPercent DECIMAL(6,2) NULL,";
                sQuery += "PaymentProfileID BIGINT NULL,";
                sQuery += "ReturnProfileID BIGINT NULL,";
                sQuery += "ShippingProfileID BIGINT NULL,";
                sQuery += "WLSchedulingError NVARCHAR(MAX) NULL,";
                sQuery += "WLScheduleProcessedOn DATETIME NULL,";
                // StorageLocationID is NOT NULL DEFAULT 0, so a row inserted without it gets 0
                // rather than NULL.
                sQuery += "StorageLocationID BIGINT NOT NULL DEFAULT 0,";
                sQuery += "ConsignorID BIGINT NULL,";
                sQuery += "ConsignorPolicyID BIGINT NULL,";
                sQuery += "SecondChanceOriginalItemID NVARCHAR(20) NULL,";
                // The string 'false' in a BIT default is converted by SQL Server to 0; these
                // defaulted flags can be omitted from inserts, unlike the flags without defaults
                // above.
                sQuery += "HideFromSearch BIT NOT NULL DEFAULT 'false',";
                sQuery += "ReasonHideFromSearch NVARCHAR(25) NULL,";
                sQuery += "IsArchived BIT NOT NULL DEFAULT 'false',";
                sQuery += "FolderID BIGINT NULL,";
                sQuery += "FeeXML NVARCHAR(MAX) NULL,";
                sQuery += "CFNamesAndValues NVARCHAR(MAX) NULL,";
                sQuery += "Notes NVARCHAR(MAX) NULL,";
                sQuery += "eBayNotes NVARCHAR(MAX) NULL,";
                sQuery += "SentToTwitter BIT NOT NULL DEFAULT 'false',";
                sQuery += "SentToFacebook BIT NOT NULL DEFAULT 'false',";
                sQuery += "RelistFromeBayItemID NVARCHAR(20) NULL,";
                sQuery += "IsFlagged BIT NOT NULL DEFAULT 'false',";
                sQuery += "OutOfStock BIT NOT NULL DEFAULT 'false',";
                sQuery += "IsInventoryTrackingMethodSKU BIT NOT NULL DEFAULT 'false',";
                sQuery += "DateLastModifiedByWL DATETIME NULL,";
                sQuery += "DateLastRefreshed DATETIME NULL,";
                sQuery += "CrossBorderTrade NVARCHAR(100) NULL,";
                sQuery += "DateCreated DATETIME NULL,";
                sQuery += "MadeForOutletComparisonPrice DECIMAL(15,2) NULL,";
                sQuery += "MinimumAdvertisedPrice DECIMAL(15,2) NULL,";
                sQuery += "MinimumAdvertisedPriceExposure NVARCHAR(25) NULL,";
                sQuery += "OriginalRetailPrice DECIMAL(15,2) NULL,";
                sQuery += "PricingTreatment NVARCHAR(25) NULL,";
                // SoldOffeBay and SoldOneBay follow the earlier pattern of NOT NULL with no
                // default, so inserts must set both.
                sQuery += "SoldOffeBay BIT NOT NULL,";
                sQuery += "SoldOneBay BIT NOT NULL,";
                sQuery += "OriginalPrice DECIMAL(15,2) NULL,";
                sQuery += "SelectedValuesForEachVariationName NVARCHAR(MAX) NULL,";
                sQuery += "AutoList BIT NOT NULL DEFAULT 'false',";
                sQuery += "DateAutoListTurnedOn DATETIME NULL,";
                sQuery += "AutoListedID BIGINT NULL,";
                sQuery += "VATDetails_BusinessSeller BIT NOT NULL DEFAULT 'false',";
                sQuery += "VATDetails_RestrictedToBusiness BIT NOT NULL DEFAULT 'false',";
                sQuery += "VATDetails_VATID NVARCHAR(255) NULL,";
                sQuery += "VATDetails_VATPercent DECIMAL(6,3) NULL,";
                sQuery += "VATDetails_VATSite NVARCHAR(255) NULL,";
                sQuery += "UseTaxTable BIT NOT NULL DEFAULT 'false',";
                sQuery += "ShippingPackage NVARCHAR(50) NULL,";
                sQuery += "ShippingIrregular BIT NULL,";
                sQuery += "WLPaymentProfileID BIGINT NULL,";
                sQuery += "WLShippingProfileID BIGINT NULL,";
                sQuery += "WLReturnProfileID BIGINT NULL,";
                sQuery += "MarkedAsSoldOffeBay BIT NOT NULL DEFAULT 'false',";
                sQuery += "SalesTaxPercent DECIMAL(6,3) NULL,";
                sQuery += "SalesTaxState NVARCHAR(100) NULL,";
                sQuery += "ShippingIncludedInTax BIT NULL,";
                // With no other clustered index on the table, SQL Server makes this primary key
                // clustered, so rows are stored in ListingID order.
                sQuery += "CONSTRAINT PK_Listing PRIMARY KEY (ListingID)";
                sQuery += ")";

                // All statements share this one connection, which the using block disposes after
                // the last index or as soon as any statement throws. No Open call appears here, so
                // GetConnection(true) must return an open connection, and the cast requires it to
                // be a SqlConnection.
                using (SqlConnection conn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand cmd = new SqlCommand(sQuery, conn);
                    // The table must be created before the index statements that name it. No
                    // transaction wraps the sequence, so if an index statement throws, the table
                    // and any earlier indexes stay in place and the exception leaves the method.
                    cmd.ExecuteNonQuery();

                    // The unique index is on a nullable column. SQL Server treats NULL as a value
                    // here, so at most one row may have a NULL eBayItemID, and a second such
                    // insert fails with a duplicate key error.
                    sQuery = "CREATE UNIQUE INDEX UIDX_Listing_eBayItemID ON [Listing] (eBayItemID)";
                    cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();

                    // This index and the five that follow are plain nonclustered indexes. They
                    // allow duplicates and NULLs, and each adds work to every insert and update of
                    // its column.
                    sQuery = "CREATE INDEX IDX_Listing_ProductID ON [Listing] (ProductID)";
                    cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();

                    sQuery = "CREATE INDEX IDX_Listing_ConsignorID ON [Listing] (ConsignorID)";
                    cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();

                    // StartTime and EndTime each get their own single-column index, so a filter on
                    // either one can use an index.
                    sQuery = "CREATE INDEX IDX_Listing_StartTime ON [Listing] (StartTime)";
                    cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();

                    sQuery = "CREATE INDEX IDX_Listing_EndTime ON [Listing] (EndTime)";
                    cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();

                    sQuery = "CREATE INDEX IDX_Listing_RelistedItemID ON [Listing] (RelistedItemID)";
                    cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();

                    sQuery = "CREATE INDEX IDX_Listing_ListingStatus ON [Listing] (ListingStatus)";
                    cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
        }

        /// <summary>
        /// Ensures the ListingTemplates table exists, using the same existence check, single
        /// connection and always-true return as CreateTable_Listing. It shares many columns with
        /// Listing but has no eBayItemID column and therefore no unique index, and it adds fields
        /// such as DateLastListingCreated, SubmissionError and WaitingToUpload.
        /// </summary>
        public bool CreateTable_ListingTemplates(string[] tableNames)
        {
            string sQuery;
            if (DoesTableExist(TableNamesEnum.ListingTemplates.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                sQuery = "CREATE TABLE " + TableNamesEnum.ListingTemplates + "(";
                // The identity key starts at 1 and steps by 1, independent of ListingID values in
                // Listing.
                sQuery += "ListingTemplateID BIGINT NOT NULL IDENTITY,";
                sQuery += "Title NVARCHAR(100) NOT NULL,";
                sQuery += "Site NVARCHAR(15) NULL,";
                sQuery += "PrimaryCategoryID NVARCHAR(15) NULL,";
                sQuery += "SecondaryCategory_CategoryID NVARCHAR(15) NULL,";
                sQuery += "ListingType NVARCHAR(255) NULL,";
                sQuery += "ListingDuration NVARCHAR(10) NULL,";
                sQuery += "Quantity INT NULL DEFAULT 0,";
                sQuery += "Country NVARCHAR(255) NULL,";
                sQuery += "Currency NVARCHAR(25) NULL,";
                sQuery += "StartPrice DECIMAL(15,2) NULL,";
                sQuery += "BuyItNowPrice DECIMAL(15,2) NULL,";
                sQuery += "ReservePrice DECIMAL(15,2) NULL,";
                sQuery += "BestOfferAutoAcceptPrice DECIMAL(15,2) NULL,";
                sQuery += "MinimumBestOfferPrice DECIMAL(15,2) NULL,";
                // BestOfferEnabled, PrivateListing, Adult, BindingAuction and CheckoutEnabled are
                // NOT NULL with no default, so template inserts must supply all five.
                sQuery += "BestOfferEnabled BIT NOT NULL,";
                sQuery += "PrivateListing BIT NOT NULL,";
                sQuery += "Adult BIT NOT NULL,";
                sQuery += "BindingAuction BIT NOT NULL,";
                sQuery += "CheckoutEnabled BIT NOT NULL,";
                sQuery += "ConditionDisplayName NVARCHAR(255) NULL,";
                sQuery += "ConditionID NVARCHAR(15) NULL,";
                sQuery += "HitCounter NVARCHAR(255) NULL,";
                sQuery += "ListingDesigner_LayoutID INT NULL,";
                sQuery += "ListingDesigner_ThemeID INT NULL,";
                sQuery += "PhotoDisplay NVARCHAR(255) NULL,";
                sQuery += "PictureSource NVARCHAR(255) NULL,";
                sQuery += "Storefront_StoreCategory2ID BIGINT NULL,";
                sQuery += "Storefront_StoreCategoryID BIGINT NULL,";
                sQuery += "PictureVariationSpecificName NVARCHAR(255) NULL,";
                sQuery += "BTItemID BIGINT NULL,";
                sQuery += "eBayUserID NVARCHAR(50) NULL,";
                sQuery += "ProductID BIGINT NULL,";
                sQuery += "CharityID NVARCHAR(15) NULL,";
                sQuery += "DonationPercent DECIMAL(6,2) NULL,";
                sQuery += "PaymentProfileID BIGINT NULL,";
                sQuery += "ReturnProfileID BIGINT NULL,";
                sQuery += "ShippingProfileID BIGINT NULL,";
                // As in Listing, a missing StorageLocationID becomes 0 rather than NULL.
                sQuery += "StorageLocationID BIGINT NOT NULL DEFAULT 0,";
                sQuery += "ConsignorID BIGINT NULL,";
                sQuery += "ConsignorPolicyID BIGINT NULL,";
                sQuery += "IsArchived BIT NOT NULL DEFAULT 'false',";
                sQuery += "FolderID BIGINT NULL,";
                sQuery += "CFNamesAndValues NVARCHAR(MAX) NULL,";
                sQuery += "Notes NVARCHAR(MAX) NULL,";
                sQuery += "OutOfStock BIT NOT NULL DEFAULT 'false',";
                sQuery += "IsInventoryTrackingMethodSKU BIT NOT NULL DEFAULT 'false',";
                sQuery += "DateLastModified DATETIME NULL,";
                sQuery += "DateLastListingCreated DATETIME NULL,";
                sQuery += "CrossBorderTrade NVARCHAR(100) NULL,";
                sQuery += "SubmissionError NVARCHAR(MAX) NULL,";
                sQuery += "SelectedValuesForEachVariationName NVARCHAR(MAX) NULL,";
                sQuery += "GalleryType NVARCHAR(255) NULL,";
                sQuery += "VATDetails_BusinessSeller BIT NOT NULL DEFAULT 'false',";
                sQuery += "VATDetails_RestrictedToBusiness BIT NOT NULL DEFAULT 'false',";
                sQuery += "VATDetails_VATID NVARCHAR(255) NULL,";
                sQuery += "VATDetails_VATPercent DECIMAL(6,3) NULL,";
                sQuery += "VATDetails_VATSite NVARCHAR(255) NULL,";
                sQuery += "UseTaxTable BIT NOT NULL DEFAULT 'false',";
                sQuery += "ShippingPackage NVARCHAR(50) NULL,";
                sQuery += "ShippingIrregular BIT NULL,";
                sQuery += "WLPaymentProfileID BIGINT NULL,";
                sQuery += "WLShippingProfileID BIGINT NULL,";
                sQuery += "WLReturnProfileID BIGINT NULL,";
                // WaitingToUpload defaults to 0 when an insert leaves it out.
                sQuery += "WaitingToUpload BIT NOT NULL DEFAULT 'false',";
                sQuery += "CONSTRAINT PK_ListingTemplates PRIMARY KEY (ListingTemplateID)";
                sQuery += ")";

                using (SqlConnection conn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();

                    // Both index statements hard-code [ListingTemplates], which has to match the
                    // enum name used in the CREATE TABLE above.
                    sQuery = "CREATE INDEX IDX_ListingTemplates_ProductID ON [ListingTemplates] (ProductID)";
                    cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();

                    sQuery = "CREATE INDEX IDX_ListingTemplates_ConsignorID ON [ListingTemplates] (ConsignorID)";
                    cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
        }

        /// <summary>
        /// Ensures the ListingAutomationRules table exists, with its identity key and a unique
        /// index on RuleName. The existence check and return value follow the same rules as the
        /// other methods here.
        /// </summary>
        public bool CreateTable_ListingAutomationRules(string[] tableNames)
        {
            string sQuery;
            if (DoesTableExist(TableNamesEnum.ListingAutomationRules.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                sQuery = "CREATE TABLE " + TableNamesEnum.ListingAutomationRules + "(";
                // RuleID is generated here; ListingRules stores the same value in its own RuleID
                // column without a declared foreign key, so deleting a rule leaves any rows in
                // ListingRules untouched.
                sQuery += "RuleID BIGINT NOT NULL IDENTITY,";
                sQuery += "RuleName NVARCHAR(100) NOT NULL,";
                sQuery += "ExecuteOnlyIfUnsold BIT NOT NULL,";
                sQuery += "OriginalQuantity BIT NOT NULL,";
                sQuery += "OriginalPrice BIT NOT NULL,";
                // NewPricePercentage is DECIMAL(6,2), so it holds at most 9999.99 with two
                // decimals.
                sQuery += "NewPricePercentage DECIMAL(6,2) NULL,";
                sQuery += "Immediately BIT NOT NULL,";
                sQuery += "Hours INT NULL,";
                sQuery += "Minutes INT NULL,";
                sQuery += "WillBorrow BIT NOT NULL,";
                // 'False' with a capital letter converts to bit 0 just like 'false'; the
                // conversion ignores case.
                sQuery += "IsDisabled BIT NOT NULL DEFAULT 'False',";
                sQuery += "CreatedOn DATETIME NOT NULL,";
                // MaxPrice and MinPrice are DECIMAL(10,2) with a 0 default, so they hold at most
                // 99999999.99. That range is narrower than the DECIMAL(15,2) prices in Listing: a
                // limit of 123456789.00 would overflow here.
                sQuery += "MaxPrice DECIMAL(10,2) NOT NULL DEFAULT 0,";
                sQuery += "MinPrice DECIMAL(10,2) NOT NULL DEFAULT 0,";
                sQuery += "CONSTRAINT PK_ListingAutomationRules PRIMARY KEY (RuleID)";
                sQuery += ")";

                using (SqlConnection conn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();

                    // Unlike the other index statements, this one builds the table name from the
                    // enum. Because the index is unique, adding a second rule with a name already
                    // in use fails. Whether names that differ only in case collide depends on the
                    // database collation.
                    sQuery = "CREATE UNIQUE INDEX UIDX_LAR_RN ON [" + TableNamesEnum.ListingAutomationRules + "] (RuleName)";
                    cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
        }

        /// <summary>
        /// Ensures the ListingBestOffers table exists. Its key is the text BestOfferID supplied by
        /// the caller rather than an identity, so storing the same offer twice fails on the primary
        /// key. Rows are tied to listings through the eBayItemID text, not ListingID, and no index
        /// is created besides the primary key.
        /// </summary>
        public bool CreateTable_ListingBestOffers(string[] tableNames)
        {
            string sQuery;
            if (DoesTableExist(TableNamesEnum.ListingBestOffers.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                sQuery = "CREATE TABLE " + TableNamesEnum.ListingBestOffers + "(";
                sQuery += "BestOfferID NVARCHAR(20) NOT NULL,";
                // eBayItemID is NOT NULL here, although the matching column in Listing allows
                // NULL.
                sQuery += "eBayItemID NVARCHAR(20) NOT NULL,";
                sQuery += "ExpirationTime DATETIME NULL,";
                sQuery += "BuyerUserID NVARCHAR(50) NULL,";
                sQuery += "Price DECIMAL(15,2) NULL,";
                sQuery += "Status NVARCHAR(50) NULL,";
                sQuery += "Quantity INT NULL,";
                sQuery += "BuyerMessage NVARCHAR(MAX) NULL,";
                sQuery += "BestOfferCodeType NVARCHAR(50) NULL,";
                sQuery += "CONSTRAINT PK_ListingBestOffers PRIMARY KEY (BestOfferID)";
                sQuery += ")";

                using (SqlConnection conn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
        }

        /// <summary>
        /// Ensures the ListingBRD table exists. ListingID alone is the primary key and is not an
        /// identity, so the caller supplies it and each listing can have at most one row here.
        /// </summary>
        public bool CreateTable_ListingBRD(string[] tableNames)
        {
            string sQuery;
            if (DoesTableExist(TableNamesEnum.ListingBRD.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                sQuery = "CREATE TABLE " + TableNamesEnum.ListingBRD + "(";
                sQuery += "ListingID BIGINT NOT NULL,";
                // Every column after the key is nullable, so a row can record only the
                // requirements that are set.
                sQuery += "LinkedPayPalAccount BIT NULL,";
                sQuery += "MaximumBuyerPolicyViolationsCount INT NULL,";
                sQuery += "MaximumBuyerPolicyViolationsPeriod NVARCHAR(255) NULL,";
                sQuery += "MaximumItemRequirements_ItemCount INT NULL,";
                sQuery += "MaximumItemRequirements_MinFeedbackScore INT NULL,";
                sQuery += "MaximumUnpaidItemStrikes_Count INT NULL,";
                sQuery += "MaximumUnpaidItemStrikes_Period NVARCHAR(255) NULL,";
                sQuery += "MinimumFeedbackScore INT NULL,";
                sQuery += "ShipToRegistrationCountry BIT NULL,";
                sQuery += "VerifiedUserRequirements_MinimumFeedbackScore INT NULL,";
                sQuery += "VerifiedUserRequirements_VerifiedUser BIT NULL,";
                sQuery += "ZeroFeedbackScore BIT NULL,";
                sQuery += "CONSTRAINT PK_ListingBRD PRIMARY KEY (ListingID)";
                sQuery += ")";

                using (SqlConnection conn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
        }

        /// <summary>
        /// Ensures the ListingCompatibilities table exists. Rows have their own identity key, so
        /// one listing can have any number of them, and an index on ListingID is built after the
        /// table.
        /// </summary>
        public bool CreateTable_ListingCompatibilities(string[] tableNames)
        {
            string sQuery;
            if (DoesTableExist(TableNamesEnum.ListingCompatibilities.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                sQuery = "CREATE TABLE " + TableNamesEnum.ListingCompatibilities + "(";
                sQuery += "CompatibilityID BIGINT NOT NULL IDENTITY,";
                sQuery += "ListingID BIGINT NOT NULL,";
                sQuery += "CompatibilityNamesAndValues NVARCHAR(MAX) NULL,";
                // CompatibilityNotes allows 512 characters here but only 255 in
                // ListingTemplateCompatibilities, so a 300-character note fits in this table but
                // is rejected with a truncation error if written to the template table.
                sQuery += "CompatibilityNotes NVARCHAR(512) NULL,";
                sQuery += "CONSTRAINT PK_ListingCompatibilities PRIMARY KEY (CompatibilityID)";
                sQuery += ")";

                using (SqlConnection conn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();

                    sQuery = "CREATE INDEX IDX_ListingCompatibilities_ListingID ON [ListingCompatibilities] (ListingID)";
                    cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
        }

        /// <summary>
        /// Ensures the ListingShippingCostOverride table exists. The three-column primary key
        /// allows one row per listing, service type and priority: for example, listing 42 can have
        /// the same type at priorities 1 and 2, but a second row for (42, that type, 1) fails.
        /// </summary>
        public bool CreateTable_ListingShippingCostOverride(string[] tableNames)
        {
            string sQuery;
            if (DoesTableExist(TableNamesEnum.ListingShippingCostOverride.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                sQuery = "CREATE TABLE " + TableNamesEnum.ListingShippingCostOverride + "(";
                sQuery += "ListingID BIGINT NOT NULL,";
                sQuery += "ShippingServiceType NVARCHAR(15) NOT NULL,";
                sQuery += "ShippingServicePriority BIGINT NOT NULL,";
                // ShippingServiceCost is nullable here, while the template version of this table
                // declares it NOT NULL.
                sQuery += "ShippingServiceCost DECIMAL(15,2) NULL,";
                sQuery += "ShippingServiceAdditionalCost DECIMAL(15,2) NULL,";
                sQuery += "ShippingSurcharge DECIMAL(15,2) NULL,";
                sQuery += "CONSTRAINT PK_ListingShippingCostOverride PRIMARY KEY (ListingID, ShippingServiceType, ShippingServicePriority)";
                sQuery += ")";

                using (SqlConnection conn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
        }

        /// <summary>
        /// Ensures the ListingTemplateCompatibilities table exists. It mirrors
        /// ListingCompatibilities but keys rows to ListingTemplateID and indexes that column
        /// instead.
        /// </summary>
        public bool CreateTable_ListingTemplateCompatibilities(string[] tableNames)
        {
            string sQuery;
            if (DoesTableExist(TableNamesEnum.ListingTemplateCompatibilities.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                sQuery = "CREATE TABLE " + TableNamesEnum.ListingTemplateCompatibilities + "(";
                sQuery += "CompatibilityID BIGINT NOT NULL IDENTITY,";
                sQuery += "ListingTemplateID BIGINT NOT NULL,";
                sQuery += "CompatibilityNamesAndValues NVARCHAR(MAX) NULL,";
                // The 255-character limit on notes is half the 512 allowed in
                // ListingCompatibilities.
                sQuery += "CompatibilityNotes NVARCHAR(255) NULL,";
                sQuery += "CONSTRAINT PK_ListingTemplateCompatibilities PRIMARY KEY (CompatibilityID)";
                sQuery += ")";

                using (SqlConnection conn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();

                    sQuery = "CREATE INDEX IDX_ListingTemplateCompatibilities_ListingTemplateID ON [ListingTemplateCompatibilities] (ListingTemplateID)";
                    cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
        }

        /// <summary>
        /// Ensures the ListingTemplateShippingCostOverride table exists. It uses the same
        /// three-part key as the listing version, with ListingTemplateID in place of ListingID.
        /// </summary>
        public bool CreateTable_ListingTemplateShippingCostOverride(string[] tableNames)
        {
            string sQuery;
            if (DoesTableExist(TableNamesEnum.ListingTemplateShippingCostOverride.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                sQuery = "CREATE TABLE " + TableNamesEnum.ListingTemplateShippingCostOverride + "(";
                sQuery += "ListingTemplateID BIGINT NOT NULL,";
                sQuery += "ShippingServiceType NVARCHAR(15) NOT NULL,";
                sQuery += "ShippingServicePriority BIGINT NOT NULL,";
                // ShippingServiceCost is NOT NULL here, so a template override row must carry a
                // cost, even though the listing table accepts a NULL cost.
                sQuery += "ShippingServiceCost DECIMAL(15,2) NOT NULL,";
                sQuery += "ShippingServiceAdditionalCost DECIMAL(15,2) NULL,";
                sQuery += "ShippingSurcharge DECIMAL(15,2) NULL,";
                sQuery += "CONSTRAINT PK_ListingTemplateShippingCostOverride PRIMARY KEY (ListingTemplateID, ShippingServiceType, ShippingServicePriority)";
                sQuery += ")";

                using (SqlConnection conn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
        }

        /// <summary>
        /// Ensures the ListingItemSpecifics table exists. Value is part of the primary key, so one
        /// name can hold several values per listing, but repeating the same name and value for the
        /// same listing fails.
        /// </summary>
        public bool CreateTable_ListingItemSpecifics(string[] tableNames)
        {
            string sQuery;
            if (DoesTableExist(TableNamesEnum.ListingItemSpecifics.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                sQuery = "CREATE TABLE " + TableNamesEnum.ListingItemSpecifics + "(";
                sQuery += "ListingID BIGINT NOT NULL,";
                // The clustered key is 8 bytes for the BIGINT, plus 2 bytes per character for Name
                // (100 bytes) and Value (510 bytes), 618 bytes in all, under SQL Server's 900-byte
                // limit. Value could grow to at most 396 characters before the key passes that
                // limit (8 + 100 + 2 × 396 = 900).
                sQuery += "Name NVARCHAR(50) NOT NULL,";
                sQuery += "Value NVARCHAR(255) NOT NULL,";
                sQuery += "Source NVARCHAR(255) NULL,";
                // IsUsedByVariations is NOT NULL with no default, so every insert must set it.
                sQuery += "IsUsedByVariations BIT NOT NULL,";
                sQuery += "CONSTRAINT PK_ListingItemSpecifics PRIMARY KEY (ListingID, Name, Value)";
                sQuery += ")";

                using (SqlConnection conn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
        }

        /// <summary>
        /// Ensures the ListingTemplateItemSpecifics table exists, with the same name and value key
        /// and byte budget as ListingItemSpecifics, keyed by ListingTemplateID.
        /// </summary>
        public bool CreateTable_ListingTemplateItemSpecifics(string[] tableNames)
        {
            string sQuery;
            if (DoesTableExist(TableNamesEnum.ListingTemplateItemSpecifics.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                sQuery = "CREATE TABLE " + TableNamesEnum.ListingTemplateItemSpecifics + "(";
                sQuery += "ListingTemplateID BIGINT NOT NULL,";
                sQuery += "Name NVARCHAR(50) NOT NULL,";
                sQuery += "Value NVARCHAR(255) NOT NULL,";
                sQuery += "Source NVARCHAR(255) NULL,";
                sQuery += "IsUsedByVariations BIT NOT NULL,";
                sQuery += "CONSTRAINT PK_ListingTemplateItemSpecifics PRIMARY KEY (ListingTemplateID, Name, Value)";
                sQuery += ")";

                using (SqlConnection conn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
        }

        /// <summary>
        /// Ensures the ListingRules table exists. ListingID alone is the primary key, so each
        /// listing can be linked to at most one rule, and assigning a second rule to the same
        /// listing fails. The extra index on RuleID lets lookups from a rule to its listings avoid
        /// a full scan.
        /// </summary>
        public bool CreateTable_ListingRules(string[] tableNames)
        {
            string sQuery;
            if (DoesTableExist(TableNamesEnum.ListingRules.ToString(), tableNames))
            {
                return true;
            }
            else
            {
                sQuery = "CREATE TABLE " + TableNamesEnum.ListingRules + "(";
                sQuery += "ListingID BIGINT NOT NULL,";
                sQuery += "RuleID BIGINT NOT NULL,";
                // ExecutionTime, eBayItemID and ExecutionStatus are nullable, so a link can be
                // stored before a rule has run.
                sQuery += "ExecutionTime DATETIME NULL,";
                sQuery += "eBayItemID NVARCHAR(20) NULL,";
                sQuery += "ExecutionStatus NVARCHAR(MAX) NULL,";
                sQuery += "CONSTRAINT PK_ListingRules PRIMARY KEY (ListingID)";
                sQuery += ")";

                using (SqlConnection conn = (SqlConnection)GetConnection(true))
                {
                    SqlCommand cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();

                    // The hard-coded [ListingRules] must match the enum name used in the CREATE
                    // TABLE above.
                    sQuery = "CREATE INDEX IDX_ListingRules_RuleID ON [ListingRules] (RuleID)";
                    cmd = new SqlCommand(sQuery, conn);
                    cmd.ExecuteNonQuery();
                }

                return true;
            }
        }
        #endregion



        #endregion
    }
}
