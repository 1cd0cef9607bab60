/*
 * Applies a chain of database schema and data changes when the program is upgraded from an older
 * version. HandleVersionUpgrade stores the version being upgraded from and then calls doUpgrade,
 * which calls one step per version in ascending order. Each step passes its own version number to
 * CheckIfNeedToUpgrade and returns at once when that call is false; otherwise it runs SQL through
 * DbManager.ExecuteSQL or calls BLManager. Most statements sit in their own try with an empty
 * catch, so one failing statement does not stop the others. The order of steps matters because
 * later steps read columns that earlier ones add.
 */
using System;
using Main.DatabaseManager;

namespace Main.ViewModel
{
    public partial class VersionUpgradeViewModel : BaseViewModel
    {
        #region Members

        /// <summary>
        /// Version being upgraded from. HandleVersionUpgrade sets the three parts together, before
        /// any step runs.
        /// </summary>
        private int _upgradeFromMajorVersion;
        private int _upgradeFromMinorVersion;
        private int _upgradeFromBuildVersion;

        /// <summary>
        /// Created in the constructor and exposed read-only, so UseCaseResponse is not null after
        /// construction. No shown step writes to it.
        /// </summary>
        private Common.UseCaseResponseType _useCaseResponse;
        public Common.UseCaseResponseType UseCaseResponse
        {
            get { return _useCaseResponse; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The owner is passed on to BaseViewModel. Only the response object is set up here; the
        /// version fields stay 0 until HandleVersionUpgrade runs.
        /// </summary>
        public VersionUpgradeViewModel(BaseViewModel owner) : base(owner)
        {
            _useCaseResponse = new Common.UseCaseResponseType();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Entry point. It must get the old version, because the fields are stored first and only
        /// then are the upgrade steps run synchronously in this call. For example, (1, 3, 200) is
        /// recorded as 1.3.200 before doUpgrade starts.
        /// </summary>
        public void HandleVersionUpgrade(int upgradeFromMajorVersion, int upgradeFromMinorVersion, int upgradeFromBuildVersion)
        {
            _upgradeFromMajorVersion = upgradeFromMajorVersion;
            _upgradeFromMinorVersion = upgradeFromMinorVersion;
            _upgradeFromBuildVersion = upgradeFromBuildVersion;

            doUpgrade();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The order of calls is the upgrade order, oldest version first, and it is a dependency
        /// order. For example, 01_03_0214 adds WLProfileID to eBayShippingProfiles before
        /// 01_03_0216 copies that column into eBayShippingPolicyInfoService. A new step belongs at
        /// the end of this list, after 01_03_0228. An exception that escapes a step ends this
        /// method, and the steps after it don't run.
        /// </summary>
        private void doUpgrade()
        {
            checkAndUpgradeTo_01_00_6500();
            checkAndUpgradeTo_01_00_6800();
            checkAndUpgradeTo_01_00_6900();
            checkAndUpgradeTo_01_00_7000();
            checkAndUpgradeTo_01_01_0000();
            checkAndUpgradeTo_01_01_0100();
            checkAndUpgradeTo_01_01_0200();
            checkAndUpgradeTo_01_01_0300();
            checkAndUpgradeTo_01_01_0500();
            checkAndUpgradeTo_01_01_0800();
            checkAndUpgradeTo_01_01_1200();
            checkAndUpgradeTo_01_01_1600();
            checkAndUpgradeTo_01_01_1730();
            checkAndUpgradeTo_01_01_1800();
            checkAndUpgradeTo_01_01_1810();
            checkAndUpgradeTo_01_01_1820();
            checkAndUpgradeTo_01_01_1830();
            checkAndUpgradeTo_01_01_1850();
            checkAndUpgradeTo_01_01_1860();
            checkAndUpgradeTo_01_01_1870();
            checkAndUpgradeTo_01_01_1885();
            checkAndUpgradeTo_01_01_1897();
            checkAndUpgradeTo_01_01_1907();
            checkAndUpgradeTo_01_01_1924();
            checkAndUpgradeTo_01_02_0003();
            checkAndUpgradeTo_01_02_0004();
            checkAndUpgradeTo_01_02_0008();
            checkAndUpgradeTo_01_02_0011();
            checkAndUpgradeTo_01_02_0012();
            checkAndUpgradeTo_01_02_0013();
            checkAndUpgradeTo_01_02_0016();
            checkAndUpgradeTo_01_02_0021();
            checkAndUpgradeTo_01_02_0023();
            checkAndUpgradeTo_01_02_0025();
            checkAndUpgradeTo_01_02_0036();
            checkAndUpgradeTo_01_02_0039();
            checkAndUpgradeTo_01_02_0042();
            checkAndUpgradeTo_01_02_0043();
            checkAndUpgradeTo_01_02_0044();
            checkAndUpgradeTo_01_02_0046();
            checkAndUpgradeTo_01_02_0047();
            checkAndUpgradeTo_01_02_0049();
            checkAndUpgradeTo_01_02_0050();
            checkAndUpgradeTo_01_02_0051();
            checkAndUpgradeTo_01_02_0054();
            checkAndUpgradeTo_01_02_0055();
            checkAndUpgradeTo_01_02_0058();
            checkAndUpgradeTo_01_02_0060();
            checkAndUpgradeTo_01_02_0061();
            checkAndUpgradeTo_01_02_0065();
            checkAndUpgradeTo_01_02_0067();
            checkAndUpgradeTo_01_02_0068();
            checkAndUpgradeTo_01_02_0072();
            checkAndUpgradeTo_01_02_0074();
            checkAndUpgradeTo_01_02_0077();
            checkAndUpgradeTo_01_02_0081();
            checkAndUpgradeTo_01_02_0083();
            checkAndUpgradeTo_01_02_0087();
            checkAndUpgradeTo_01_02_0095();
            checkAndUpgradeTo_01_03_0001();
            checkAndUpgradeTo_01_03_0003();
            checkAndUpgradeTo_01_03_0004();
            checkAndUpgradeTo_01_03_0005();
            checkAndUpgradeTo_01_03_0006();
            checkAndUpgradeTo_01_03_0011();
            checkAndUpgradeTo_01_03_0012();
            checkAndUpgradeTo_01_03_0013();
            checkAndUpgradeTo_01_03_0015();
            checkAndUpgradeTo_01_03_0016();
            checkAndUpgradeTo_01_03_0023();
            checkAndUpgradeTo_01_03_0024();
            checkAndUpgradeTo_01_03_0042();
            checkAndUpgradeTo_01_03_0043();
            checkAndUpgradeTo_01_03_0049();
            checkAndUpgradeTo_01_03_0053();
            checkAndUpgradeTo_01_03_0055();
            checkAndUpgradeTo_01_03_0056();
            checkAndUpgradeTo_01_03_0057();
            checkAndUpgradeTo_01_03_0058();
            checkAndUpgradeTo_01_03_0059();
            checkAndUpgradeTo_01_03_0060();
            checkAndUpgradeTo_01_03_0063();
            checkAndUpgradeTo_01_03_0065();
            checkAndUpgradeTo_01_03_0066();
            checkAndUpgradeTo_01_03_0068();
            checkAndUpgradeTo_01_03_0071();
            checkAndUpgradeTo_01_03_0072();
            checkAndUpgradeTo_01_03_0081();
            checkAndUpgradeTo_01_03_0082();
            checkAndUpgradeTo_01_03_0093();
            checkAndUpgradeTo_01_03_0094();
            checkAndUpgradeTo_01_03_0095();
            checkAndUpgradeTo_01_03_0099();
            checkAndUpgradeTo_01_03_0100();
            checkAndUpgradeTo_01_03_0103();
            checkAndUpgradeTo_01_03_0110();
            checkAndUpgradeTo_01_03_0112();
            checkAndUpgradeTo_01_03_0116();
            checkAndUpgradeTo_01_03_0123();
            checkAndUpgradeTo_01_03_0126();
            checkAndUpgradeTo_01_03_0127();
            checkAndUpgradeTo_01_03_0130();
            checkAndUpgradeTo_01_03_0136();
            checkAndUpgradeTo_01_03_0137();
            checkAndUpgradeTo_01_03_0138();
            checkAndUpgradeTo_01_03_0139();
            checkAndUpgradeTo_01_03_0142();
            checkAndUpgradeTo_01_03_0143();
            checkAndUpgradeTo_01_03_0155();
            checkAndUpgradeTo_01_03_0156();
            checkAndUpgradeTo_01_03_0157();
            checkAndUpgradeTo_01_03_0158();
            checkAndUpgradeTo_01_03_0160();
            checkAndUpgradeTo_01_03_0161();
            checkAndUpgradeTo_01_03_0165();
            checkAndUpgradeTo_01_03_0169();
            checkAndUpgradeTo_01_03_0172();
            checkAndUpgradeTo_01_03_0173();
            checkAndUpgradeTo_01_03_0179();
            checkAndUpgradeTo_01_03_0180();
            checkAndUpgradeTo_01_03_0182();
            checkAndUpgradeTo_01_03_0186();
            checkAndUpgradeTo_01_03_0190();
            checkAndUpgradeTo_01_03_0191();
            checkAndUpgradeTo_01_03_0196();
            checkAndUpgradeTo_01_03_0200();
            checkAndUpgradeTo_01_03_0202();
            checkAndUpgradeTo_01_03_0203();
            checkAndUpgradeTo_01_03_0209();
            checkAndUpgradeTo_01_03_0212();
            checkAndUpgradeTo_01_03_0214();
            checkAndUpgradeTo_01_03_0215();
            checkAndUpgradeTo_01_03_0216();
            checkAndUpgradeTo_01_03_0217();
            checkAndUpgradeTo_01_03_0218();
            checkAndUpgradeTo_01_03_0219();
            checkAndUpgradeTo_01_03_0223();
            checkAndUpgradeTo_01_03_0224();
            checkAndUpgradeTo_01_03_0225();
            checkAndUpgradeTo_01_03_0226();
            checkAndUpgradeTo_01_03_0228();
        }

        /// <summary>
        /// Renames two stored column names in ViewColumns. Each UPDATE matches only the old name,
        /// so a second run finds no rows and changes nothing.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0228()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 228))
                return;
            try
            {
                string sqlQuery = "update ViewColumns set columnname = 'eBayUserIDAndStorefront_StoreCategoryID' where columnname = 'Storefront_StoreCategoryID'";
                DbManager.ExecuteSQL(sqlQuery);
            }
            catch (Exception xcp)
            {
            }
            // Runs separately from the first rename, so a failure there does not stop the
            // second-category rename.
            try
            {
                string sqlQuery = "update ViewColumns set columnname = 'eBayUserIDAndStorefront_StoreCategory2ID' where columnname = 'Storefront_StoreCategory2ID'";
                DbManager.ExecuteSQL(sqlQuery);
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Adds three sales-tax columns to Listing. All three are nullable, so existing rows get
        /// NULL and no default is needed.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0226()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 226))
                return;
            try
            {
                // DECIMAL(6,3) keeps three digits after the point and three before it, so the
                // range is up to 999.999. For example, 8.875 is stored exactly.
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.Listing.ToString() + " ADD SalesTaxPercent DECIMAL(6,3) NULL";
                DbManager.ExecuteSQL(sqlQuery);
            }
            catch (Exception xcp)
            {
            }
            // Each ALTER has its own try. If SalesTaxPercent already exists, that error is
            // swallowed and SalesTaxState is still attempted.
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.Listing.ToString() + " ADD SalesTaxState NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(sqlQuery);
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.Listing.ToString() + " ADD ShippingIncludedInTax BIT NULL";
                DbManager.ExecuteSQL(sqlQuery);
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Creates two single-column indexes on Listing. If an index with the same name already
        /// exists, CREATE INDEX fails and the empty catch ignores it.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0225()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 225))
                return;
            try
            {
                string sqlQuery = "CREATE INDEX IDX_Listing_RelistedItemID ON [Listing] (RelistedItemID)";
                DbManager.ExecuteSQL(sqlQuery);
            }
            catch (Exception xcp)
            {
            }
            // Kept apart from the first index so that the ListingStatus index is still attempted
            // if the first one fails.
            try
            {
                string sqlQuery = "CREATE INDEX IDX_Listing_ListingStatus ON [Listing] (ListingStatus)";
                DbManager.ExecuteSQL(sqlQuery);
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Back-fills the cost of transactions that have none from the linked product's average
        /// unit cost.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0224()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 224))
                return;
            try
            {
                // A transaction is joined to its listing by eBay item ID, and the listing to its
                // product. For example, a transaction with ItemCost 0 whose product has
                // AverageUnitCost 12.50 becomes 12.50. Rows that already have a non-zero cost, or
                // whose product cost is 0, are left alone, so running this again has no effect on
                // rows it has already filled.
                string sqlQuery = "UPDATE t SET t.ItemCost = p.AverageUnitCost " +
                                  "FROM " + TableNamesEnum.Transactions.ToString() + " t " +
                                  "INNER JOIN Listing l ON l.eBayItemID = t.ItemID " +
                                  "INNER JOIN Products p ON p.ProductID = l.ProductID " +
                                  "WHERE t.ItemCost = 0 AND p.AverageUnitCost > 0";
                DbManager.ExecuteSQL(sqlQuery);
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Widens the three street columns of eBaySellerAccounts to NVARCHAR(500). ALTER COLUMN
        /// keeps the existing values and changes only the size.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0223()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 223))
                return;
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.eBaySellerAccounts.ToString() + " ALTER COLUMN Street NVARCHAR(500) NULL";
                DbManager.ExecuteSQL(sqlQuery);
            }
            catch (Exception hmm)
            { }
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.eBaySellerAccounts.ToString() + " ALTER COLUMN Street1 NVARCHAR(500) NULL";
                DbManager.ExecuteSQL(sqlQuery);
            }
            catch (Exception hmm)
            { }
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.eBaySellerAccounts.ToString() + " ALTER COLUMN Street2 NVARCHAR(500) NULL";
                DbManager.ExecuteSQL(sqlQuery);
            }
            catch (Exception hmm)
            { }
        }

        /// <summary>
        /// Delegates to the business layer to create inventory items for all saved listings. Any
        /// exception is swallowed, so this step never stops the chain.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0219()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 219))
                return;
            try
            {
                BLManager.CreateInventoryItemsForAllSavedListings();
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Adds a required WaitingToUpload flag to ListingTemplates. Because the column is NOT NULL
        /// with a default, SQL Server fills existing rows with the default, and 'false' converts to
        /// bit 0.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0218()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 218))
                return;
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.ListingTemplates.ToString() + " ADD WaitingToUpload BIT NOT NULL DEFAULT 'false'";
                // "must be unique" is passed as ignoreExceptionContainingString. It matches the
                // message SQL Server gives when a column name already exists in the table, the
                // usual error on a repeated ALTER ... ADD. The empty catch still swallows anything
                // else that escapes.
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Same pattern as the step above, for a MarkedAsSoldOffeBay flag on Listing. Existing
        /// listings end up with 0.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0217()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 217))
                return;
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.Listing.ToString() + " ADD MarkedAsSoldOffeBay BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Adds WLProfileID to eBayShippingPolicyInfoService and then fills it. The column must
        /// exist before the UPDATE, so the two statements cannot swap places.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0216()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 216))
                return;
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.eBayShippingPolicyInfoService.ToString() + " ADD WLProfileID BIGINT NULL";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                // Copies WLProfileID from eBayShippingProfiles for each row matching on
                // eBayUserID, SiteID and ProfileID together. Rows with no match keep NULL. The
                // source column comes from step 01_03_0214, which runs earlier in doUpgrade.
                string sqlQuery = "UPDATE espis SET WLProfileID = esp.WLProfileID " +
                                  "FROM " + TableNamesEnum.eBayShippingPolicyInfoService.ToString() + " espis " +
                                  "INNER JOIN " + TableNamesEnum.eBayShippingProfiles.ToString() + " esp " +
                                  "ON espis.eBayUserID = esp.eBayUserID AND espis.SiteID = esp.SiteID AND espis.ProfileID = esp.ProfileID";
                DbManager.ExecuteSQL(sqlQuery);
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Adds nullable payment, shipping and return WL profile ID columns to both Listing and
        /// ListingTemplates, then asks the business layer to fill the IDs for listings.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0215()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 215))
                return;
            try
            {
                // Each of the six ALTERs is tried on its own, so a column that already exists does
                // not block the rest.
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.Listing.ToString() + " ADD WLPaymentProfileID BIGINT NULL";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.Listing.ToString() + " ADD WLShippingProfileID BIGINT NULL";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.Listing.ToString() + " ADD WLReturnProfileID BIGINT NULL";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.ListingTemplates.ToString() + " ADD WLPaymentProfileID BIGINT NULL";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.ListingTemplates.ToString() + " ADD WLShippingProfileID BIGINT NULL";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.ListingTemplates.ToString() + " ADD WLReturnProfileID BIGINT NULL";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
            // The columns added above must exist before this call. Unlike the statements above, it
            // has no try, so an exception here leaves this method and doUpgrade, and the steps
            // listed after 01_03_0215 don't run.
            BLManager.UpdateWLProfileIDsForListings();
        }

        /// <summary>
        /// Gives the payment, shipping and return profile tables a WLProfileID identity column. SQL
        /// Server fills existing rows with generated values, seed 1 and step 1 by default, so three
        /// existing rows get 1, 2 and 3. Later steps copy these values into other tables.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0214()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 214))
                return;
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.eBayPaymentProfiles.ToString() + " ADD WLProfileID BIGINT NOT NULL IDENTITY";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                // The shipping-profile identity added here is the value that step 01_03_0216 joins
                // on and copies.
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.eBayShippingProfiles.ToString() + " ADD WLProfileID BIGINT NOT NULL IDENTITY";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.eBayReturnPolicyProfiles.ToString() + " ADD WLProfileID BIGINT NOT NULL IDENTITY";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Adds a package-type column and an irregular-package flag to Listing and
        /// ListingTemplates. Both are nullable, so existing rows stay NULL.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0212()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 212))
                return;
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.Listing.ToString() + " ADD ShippingPackage NVARCHAR(50) NULL";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.Listing.ToString() + " ADD ShippingIrregular BIT NULL";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.ListingTemplates.ToString() + " ADD ShippingPackage NVARCHAR(50) NULL";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.ListingTemplates.ToString() + " ADD ShippingIrregular BIT NULL";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Adds AmountToChargeForEachListing to ConsignorPolicies. If the column is already
        /// present, the add fails with the ignored "must be unique" error and the step changes
        /// nothing.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0209()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 209))
                return;
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.ConsignorPolicies.ToString() + " ADD AmountToChargeForEachListing DECIMAL(15,2) NULL";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Runs the user-preferences refresh handler with arguments null, false and null. Any
        /// exception is swallowed, so a failed refresh does not halt the upgrade.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0203()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 203))
                return;
            try
            {
                UseCaseHandlers.RefreshUserPreferencesUseCaseHandler hmm = new UseCaseHandlers.RefreshUserPreferencesUseCaseHandler();
                hmm.ExecuteRefreshUserPreferences(null, false, null);
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Widens Products.MPN to NVARCHAR(255) and keeps it nullable. Existing values are kept.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0202()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 202))
                return;
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.Products.ToString() + " ALTER COLUMN MPN NVARCHAR(255) NULL";
                DbManager.ExecuteSQL(sqlQuery);
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Fills UploadedPath for pictures whose LocalPath is already a web address.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0200()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 200))
                return;

            try
            {
                // A row is changed only when UploadedPath and UseByDate are both NULL and
                // LocalPath begins with "http", which also matches "https". Once UploadedPath is
                // set the row no longer matches, so a rerun changes nothing.
                string sqlQuery = "UPDATE " + TableNamesEnum.Pictures.ToString() + " SET UploadedPath = LocalPath " +
                                  "WHERE UploadedPath IS NULL AND UseByDate IS NULL AND LocalPath LIKE 'http%'";
                DbManager.ExecuteSQL(sqlQuery);
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Adds a required UseTaxTable flag to both Listing and ListingTemplates. Existing rows get
        /// 0 from the 'false' default.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0196()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 196))
                return;
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.Listing.ToString() + " ADD UseTaxTable BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
            // The templates ALTER runs even if the Listing ALTER failed, because each has its own
            // try.
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.ListingTemplates.ToString() + " ADD UseTaxTable BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Adds AmountToChargeForEachListing to ConsignorPolicies. If the column already exists,
        /// the "must be unique" error is ignored and nothing changes.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0191()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 191))
                return;
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.ConsignorPolicies.ToString() + " ADD AmountToChargeForEachListing DECIMAL(15,2) NULL";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Adds a nullable decimal AdditionalAmountToChargeForPercentBasedSlabRate to
        /// ConsignorPolicyRates. DECIMAL(15,2) holds values with two digits after the point.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0190()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 190))
                return;
            try
            {
                string sqlQuery = "ALTER TABLE " + TableNamesEnum.ConsignorPolicyRates.ToString() + " ADD AdditionalAmountToChargeForPercentBasedSlabRate DECIMAL(15,2) NULL";
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "must be unique");
            }
            catch (Exception xcp)
            {
            }
        }

        /// <summary>
        /// Drops ten tables one by one and then calls DbManager.CreateAllTables(false).
        /// </summary>
        private void checkAndUpgradeTo_01_03_0186()
        {
            if (!CheckIfNeedToUpgrade(1, 3, 186))
                return;

            try
            {
                // Each DROP has its own try and passes "does not exist" as the ignore string, so a
                // table that is already gone does not stop the remaining drops.
                string sqlQuery = "DROP TABLE " + TableNamesEnum.AmznCategories.ToString();
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "does not exist");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "DROP TABLE " + TableNamesEnum.AmznInventory.ToString();
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "does not exist");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "DROP TABLE " + TableNamesEnum.AmznListing.ToString();
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "does not exist");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "DROP TABLE " + TableNamesEnum.AmznOrder.ToString();
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "does not exist");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "DROP TABLE " + TableNamesEnum.AmznOrderItem.ToString();
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "does not exist");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "DROP TABLE " + TableNamesEnum.AmznProducts.ToString();
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "does not exist");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "DROP TABLE " + TableNamesEnum.AmznReportRequests.ToString();
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "does not exist");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "DROP TABLE " + TableNamesEnum.AmznReportsSchedule.ToString();
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "does not exist");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "DROP TABLE " + TableNamesEnum.AmznSellerAccounts.ToString();
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "does not exist");
            }
            catch (Exception xcp)
            {
            }
            try
            {
                string sqlQuery = "DROP TABLE " + TableNamesEnum.AmznSellerMarketplaces.ToString();
                DbManager.ExecuteSQL(sqlQuery, ignoreExceptionContainingString: "does not exist");
            }
            catch (Exception xcp)
            {
            }

            // Runs after all the drops and outside any try, so an exception from it leaves this
            // step and doUpgrade.
            DbManager.CreateAllTables(false);
        }

        #endregion
    }
}
