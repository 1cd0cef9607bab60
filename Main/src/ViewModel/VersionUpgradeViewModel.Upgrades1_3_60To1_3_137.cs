/*
 * Database migrations for versions 1.3.60 through 1.3.137, one private method per target version.
 * Almost every method first asks CheckIfNeedToUpgrade with the version numbers and returns at once
 * when it answers false; 0100 is the exception. The SQL text is built by joining literal names or
 * TableNamesEnum values into strings, and it runs through DbManager.ExecuteSQL or
 * ExecuteSelectSQL, with a few steps handed to BLManager helpers. Some steps set static flags on
 * MainWindowViewModel so refresh work can happen after the upgrade. Inside each method the order
 * matters: columns are added before they are filled, and duplicates are removed before an index is
 * made unique.
 */
namespace Main.ViewModel {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows;
    using MahApps.Metro.Controls;
    using Main.DatabaseManager;
    using System.Windows.Forms;
    using System.Data.Common;
    using System.Windows.Controls;


    public partial class VersionUpgradeViewModel : BaseViewModel {

        /// <summary>
        /// Fills empty Products.EAN values from EAN item specifics of the product's listings. The
        /// two passes differ only in the Source filter, and each one writes only where p.EAN is
        /// still NULL or empty. So when a product has both an 'ItemSpecific' row with value A and a
        /// blank-source row with value B, the first pass writes A and the second pass skips the
        /// product.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0137() {
            if (!CheckIfNeedToUpgrade(1, 3, 137)) {
                return;
            }
            string query;
            try {
                query = "UPDATE p SET p.EAN = lis.Value " +
                "FROM ListingItemSpecifics lis " +
                    "INNER JOIN Listing l ON l.ListingID = lis.ListingID " +
                    "INNER JOIN Products p ON p.ProductID = l.ProductID " +
                "WHERE lis.Name = 'EAN' AND lis.Source = 'ItemSpecific' AND (p.EAN IS NULL OR p.EAN = '')";
                DbManager.ExecuteSQL(query);
            } catch (Exception ex) {
            }
            // A separate try block lets this pass run even when the first UPDATE throws.
            try {
                query = "UPDATE p SET p.EAN = lis.Value " +
                "FROM ListingItemSpecifics lis " +
                    "INNER JOIN Listing l ON l.ListingID = lis.ListingID " +
                    "INNER JOIN Products p ON p.ProductID = l.ProductID " +
                "WHERE lis.Name = 'EAN' AND (lis.Source IS NULL OR lis.Source = '') AND (p.EAN IS NULL OR p.EAN = '')";
                DbManager.ExecuteSQL(query);
            } catch (Exception ex) {
            }

        }

        /// <summary>
        /// Adds three nullable columns to the payment profiles table. Each ALTER has its own try
        /// block, so a failure on one column does not stop the others.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0136() {
            if (!CheckIfNeedToUpgrade(1, 3, 136)) {
                return;
            }
            string query;
            try {
                query = "ALTER TABLE " + TableNamesEnum.eBayPaymentProfiles + " ADD HoursToDeposit INT NULL";
                // The text "must be unique" matches the SQL Server message raised when a column
                // with that name already exists, which is what happens when this step is run a
                // second time.
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                query = "ALTER TABLE " + TableNamesEnum.eBayPaymentProfiles + " ADD DepositAmount DECIMAL(10,0) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                query = "ALTER TABLE " + TableNamesEnum.eBayPaymentProfiles + " ADD DaysToFullPayment INT NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
        }

        /// <summary>
        /// The duplicate rows must be deleted before the unique index is created. Otherwise CREATE
        /// UNIQUE INDEX fails whenever a (ProductID, Sno) pair appears more than once.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0130() {
            if (!CheckIfNeedToUpgrade(1, 3, 130)) {
                return;
            }
            try {
                BLManager.DeleteDuplicateProductPicturesAtTheSameSno();
            } catch (Exception ex) {

            }
            try {
                // "already exists" matches the SQL Server message raised when an index with this
                // name is already present.
                var query = "CREATE UNIQUE INDEX UIDX_PP_PIDSNO ON [" + TableNamesEnum.ProductPictures + "] (ProductID, Sno)";
                DbManager.ExecuteSQL(query, null, null, null, true, "already exists");
            } catch (Exception ex) {

            }
        }

        /// <summary>
        /// Adds a nullable NVARCHAR(MAX) SubmissionError column to the listing templates table.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0127() {
            if (!CheckIfNeedToUpgrade(1, 3, 127)) {
                return;
            }
            try {
                string query = "ALTER TABLE " + TableNamesEnum.ListingTemplates + " ADD SubmissionError NVARCHAR(MAX) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
        }

        /// <summary>
        /// All six statements share one try block, so if one of them throws, the ones after it in
        /// this method are skipped.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0126() {
            if (!CheckIfNeedToUpgrade(1, 3, 126)) {
                return;
            }
            try {
                // Rewrites stored view column names from the combined SiteID names to the plain
                // category ID names, first for the primary category and then for the secondary
                // one.
                string query = "UPDATE " + TableNamesEnum.ViewColumns + " SET ColumnName = 'PrimaryCategoryID' WHERE ColumnName = 'SiteIDAndPrimaryCategoryID'";
                DbManager.ExecuteSQL(query, null, null, null, true);
                query = "UPDATE " + TableNamesEnum.ViewColumns + " SET ColumnName = 'SecondaryCategory_CategoryID' WHERE ColumnName = 'SiteIDAndSecondaryCategoryID'";
                DbManager.ExecuteSQL(query, null, null, null, true);
                query = "ALTER TABLE " + TableNamesEnum.Pictures + " ADD UploadTimeInSecs DECIMAL(6,2) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
                query = "ALTER TABLE " + TableNamesEnum.Pictures + " ADD UploadErrorMessage NVARCHAR(MAX) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
                // Adds a non-unique index on UploadedPath, paired with "already exists" in the
                // same way as the other CREATE INDEX steps.
                query = "CREATE INDEX IDX_Pictures_UP ON [" + TableNamesEnum.Pictures + "] (UploadedPath)";
                DbManager.ExecuteSQL(query, null, null, null, true, "already exists");
                // Copies UploadedPath into LocalPath where UploadedPath is non-empty and differs
                // from it. Rows whose LocalPath is NULL are left unchanged, because in SQL a
                // comparison with NULL is never true.
                query = "UPDATE " + TableNamesEnum.Pictures + " SET LocalPath = UploadedPath WHERE UploadedPath IS NOT NULL AND UploadedPath != '' AND UploadedPath != LocalPath";
                DbManager.ExecuteSQL(query, null, null, null, true);
            } catch (Exception ex) {

            }
        }


        /// <summary>
        /// Adds eight feature columns to the category features table and then drops the three older
        /// identifier columns. The EAN, ISBN and UPC settings become NVARCHAR(25) columns, while
        /// the older ones appear under IdentifierEnabled names.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0123() {
            if (!CheckIfNeedToUpgrade(1, 3, 123)) {
                return;
            }
            try {
                string query = "ALTER TABLE " + TableNamesEnum.eBayCategoryFeatures + " ADD AdditionalCompatibilityEnabled BIT NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
                query = "ALTER TABLE " + TableNamesEnum.eBayCategoryFeatures + " ADD BrandMPNIdentifierEnabled BIT NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
                query = "ALTER TABLE " + TableNamesEnum.eBayCategoryFeatures + " ADD EANEnabled NVARCHAR(25) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
                query = "ALTER TABLE " + TableNamesEnum.eBayCategoryFeatures + " ADD ISBNEnabled NVARCHAR(25) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
                query = "ALTER TABLE " + TableNamesEnum.eBayCategoryFeatures + " ADD PickupDropOffEnabled BIT NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
                query = "ALTER TABLE " + TableNamesEnum.eBayCategoryFeatures + " ADD SellerProvidedTitleSupported BIT NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
                query = "ALTER TABLE " + TableNamesEnum.eBayCategoryFeatures + " ADD StoreOwnerExtendedListingDurationsEnabled BIT NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
                query = "ALTER TABLE " + TableNamesEnum.eBayCategoryFeatures + " ADD UPCEnabled NVARCHAR(25) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");

                // "does not exist" matches the SQL Server message raised when the column to drop
                // is already gone.
                query = "ALTER TABLE " + TableNamesEnum.eBayCategoryFeatures + " DROP COLUMN [EANIdentifierEnabled]";
                DbManager.ExecuteSQL(query, null, null, null, true, "does not exist");
                query = "ALTER TABLE " + TableNamesEnum.eBayCategoryFeatures + " DROP COLUMN [ISBNIdentifierEnabled]";
                DbManager.ExecuteSQL(query, null, null, null, true, "does not exist");
                query = "ALTER TABLE " + TableNamesEnum.eBayCategoryFeatures + " DROP COLUMN [UPCIdentifierEnabled]";
                DbManager.ExecuteSQL(query, null, null, null, true, "does not exist");

                // This line runs only if no statement above throws, so categories are marked for
                // refresh only after the whole block has completed.
                MainWindowViewModel.RefreshCategoriesPostUpgrade = true;
            } catch (Exception ex) {

            }

        }


        /// <summary>
        /// Adds a GivenName column to the payment, shipping and return policy profile tables, then
        /// copies ProfileName into it. NOT NULL DEFAULT '' gives existing rows an empty string, so
        /// the column can be added to tables that already hold data.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0116() {
            if (!CheckIfNeedToUpgrade(1, 3, 116)) {
                return;
            }
            string query;
            try {
                query = "ALTER TABLE eBayPaymentProfiles ADD GivenName NVARCHAR(100) NOT NULL DEFAULT ''";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                query = "ALTER TABLE " + TableNamesEnum.eBayPaymentProfiles + " ADD GivenName NVARCHAR(100) NOT NULL DEFAULT ''";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                query = "ALTER TABLE " + TableNamesEnum.eBayShippingProfiles + " ADD GivenName NVARCHAR(100) NOT NULL DEFAULT ''";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                query = "ALTER TABLE " + TableNamesEnum.eBayReturnPolicyProfiles + " ADD GivenName NVARCHAR(100) NOT NULL DEFAULT ''";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            // The copy must come after the ADD steps, because if the column does not exist this
            // UPDATE throws and is caught.
            try {
                query = "UPDATE " + TableNamesEnum.eBayPaymentProfiles + " SET GivenName = ProfileName";
                DbManager.ExecuteSQL(query);
            } catch (Exception ex) {

            }
            try {
                query = "UPDATE " + TableNamesEnum.eBayShippingProfiles + " SET GivenName = ProfileName";
                DbManager.ExecuteSQL(query);
            } catch (Exception ex) {

            }
            try {
                query = "UPDATE " + TableNamesEnum.eBayReturnPolicyProfiles + " SET GivenName = ProfileName";
                DbManager.ExecuteSQL(query);
            } catch (Exception ex) {

            }




        }

        /// <summary>
        /// Widens Pictures.UploadedPath to NVARCHAR(4000) and keeps it nullable.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0112() {
            if (!CheckIfNeedToUpgrade(1, 3, 112)) {
                return;
            }
            try {
                string query = "ALTER TABLE [" + TableNamesEnum.Pictures + "] ALTER COLUMN UploadedPath NVARCHAR(4000) NULL";
                DbManager.ExecuteSQL(query);
            } catch (Exception ex) {

            }

        }

        /// <summary>
        /// Adds a nullable OriginalPrice column to Listing with DECIMAL(15,2) precision.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0110() {
            if (!CheckIfNeedToUpgrade(1, 3, 110)) {
                return;
            }
            try {
                string query = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD OriginalPrice DECIMAL(15,2) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }

        }

        /// <summary>
        /// Adds seven pricing and sale columns to Listing and two columns to the return policy
        /// profiles table. It then sets the three new BIT columns to false on every existing row.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0103() {
            if (!CheckIfNeedToUpgrade(1, 3, 103)) {
                return;
            }
            string query;
            try {
                query = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD MadeForOutletComparisonPrice DECIMAL(15,2) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                query = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD MinimumAdvertisedPrice DECIMAL(15,2) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                query = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD MinimumAdvertisedPriceExposure NVARCHAR(25) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                query = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD OriginalRetailPrice DECIMAL(15,2) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                query = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD PricingTreatment NVARCHAR(25) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                query = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD SoldOffeBay BIT NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                query = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD SoldOneBay BIT NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                query = "ALTER TABLE [" + TableNamesEnum.eBayReturnPolicyProfiles + "] ADD EAN NVARCHAR(50) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                query = "ALTER TABLE [" + TableNamesEnum.eBayReturnPolicyProfiles + "] ADD ExtendedHolidayReturns BIT NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                // SQL Server converts the string 'false' to 0 when it is assigned to a BIT column.
                // No WHERE clause is used, so every Listing row is set.
                query = "UPDATE [" + TableNamesEnum.Listing + "] SET SoldOffeBay = 'false'";
                DbManager.ExecuteSQL(query);
            } catch (Exception ex) {

            }
            try {
                query = "UPDATE [" + TableNamesEnum.Listing + "] SET SoldOneBay = 'false'";
                DbManager.ExecuteSQL(query);
            } catch (Exception ex) {

            }
            try {
                query = "UPDATE [" + TableNamesEnum.eBayReturnPolicyProfiles + "] SET ExtendedHolidayReturns = 'false'";
                DbManager.ExecuteSQL(query);
            } catch (Exception ex) {

            }


        }

        /// <summary>
        /// Unlike the other methods here, this one does not call CheckIfNeedToUpgrade, so every
        /// call sets the flag that refreshes unpaid or unshipped sales.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0100() {
            MainWindowViewModel.RefreshNotPaidOrNotShippedSalesPostUpgrade = true;
        }

        /// <summary>
        /// Adds a nullable DateCreated column to Listing, and a CrossBorderTrade column to both
        /// Listing and ListingTemplates.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0099() {
            if (!CheckIfNeedToUpgrade(1, 3, 99)) {
                return;
            }
            string query;
            try {
                query = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD DateCreated DATETIME NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                query = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD CrossBorderTrade NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                query = "ALTER TABLE [" + TableNamesEnum.ListingTemplates + "] ADD CrossBorderTrade NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }


        }

        /// <summary>
        /// Widens CompatibilityNotes to NVARCHAR(512); the table name is a literal here, not a
        /// TableNamesEnum value.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0095() {
            if (!CheckIfNeedToUpgrade(1, 3, 95)) {
                return;
            }
            try {
                string query = "ALTER TABLE ListingCompatibilities ALTER COLUMN CompatibilityNotes NVARCHAR(512) NULL";
                DbManager.ExecuteSQL(query);
            } catch (Exception ex) {

            }
        }

        /// <summary>
        /// Drops AccountEntries.Title, indexes ItemID, then removes folder entries whose folder no
        /// longer exists. All three share one try block.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0094() {
            if (!CheckIfNeedToUpgrade(1, 3, 94)) {
                return;
            }
            try {
                string query = "ALTER TABLE [AccountEntries] DROP COLUMN [Title]";
                DbManager.ExecuteSQL(query, null, null, null, true, "does not exist");

                query = "CREATE INDEX IDX_AccountEntries_ItemID ON [dbo].[AccountEntries] (ItemID)";
                DbManager.ExecuteSQL(query);

                // Deletes FolderContents rows whose FolderID does not appear in Folders.
                query = "DELETE FROM FolderContents WHERE FolderID NOT IN (SELECT FolderID FROM Folders)";
                DbManager.ExecuteSQL(query);


            } catch (Exception ex) {

            }
        }

        /// <summary>
        /// Removes orphaned folder entries by content type: 'PR' is checked against Products, 'LI'
        /// against Listing, 'LT' against ListingTemplates and 'SL' against
        /// Transactions.OrderLineItemID. It then deletes two kinds of queued requests, and
        /// eBayMotors rows from four profile and policy tables.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0093() {
            if (!CheckIfNeedToUpgrade(1, 3, 93)) {
                return;
            }
            try {
                string query = "DELETE FROM FolderContents WHERE ContentType = 'PR' AND ContentID NOT IN (SELECT ProductID FROM Products)";
                DbManager.ExecuteSQL(query);
                query = "DELETE FROM FolderContents WHERE ContentType = 'LI' AND ContentID NOT IN (SELECT ListingID FROM Listing)";
                DbManager.ExecuteSQL(query);
                query = "DELETE FROM FolderContents WHERE ContentType = 'LT' AND ContentID NOT IN (SELECT ListingTemplateID FROM ListingTemplates)";
                DbManager.ExecuteSQL(query);
                query = "DELETE FROM FolderContents WHERE ContentType = 'SL' AND ContentID NOT IN (SELECT OrderLineItemID FROM Transactions)";
                DbManager.ExecuteSQL(query);
                query = "DELETE FROM Queue WHERE RequestCode = 'GetMyMessages'";
                DbManager.ExecuteSQL(query);
                query = "DELETE FROM Queue WHERE RequestCode = 'GetDisputesSummary'";
                DbManager.ExecuteSQL(query);
                query = "DELETE FROM eBayPaymentProfiles WHERE SiteID = 'eBayMotors'";
                DbManager.ExecuteSQL(query);
                query = "DELETE FROM eBayReturnPolicyProfiles WHERE SiteID = 'eBayMotors'";
                DbManager.ExecuteSQL(query);
                query = "DELETE FROM eBayShippingProfiles WHERE SiteID = 'eBayMotors'";
                DbManager.ExecuteSQL(query);
                query = "DELETE FROM eBayShippingPolicyInfoService WHERE SiteID = 'eBayMotors'";
                DbManager.ExecuteSQL(query);
            } catch (Exception ex) {

            }

            // This line sits outside the try block, so the seller profile refresh flag is set even
            // when one of the deletes throws.
            MainWindowViewModel.RefreshSellerProfilesPostUpgrade = true;
        }

        /// <summary>
        /// Recomputes transaction fields for every order with a positive actual handling or
        /// shipping cost. For example, an order with ActualShippingCost 0 and ActualHandlingCost
        /// 2.50 matches the OR condition and is recomputed.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0082() {
            if (!CheckIfNeedToUpgrade(1, 3, 82)) {
                return;
            }
            try {
                string query = "SELECT * FROM " + TableNamesEnum.Orders + " WHERE ActualHandlingCost > 0 OR ActualShippingCost > 0";
                DataTable dt = DbManager.ExecuteSelectSQL(query);
                if (dt != null) {
                    foreach (DataRow dr in dt.Rows) {
                        // Each matching order is passed by its OrderID as a string.
                        // Convert.ToString turns a DBNull value into an empty string rather than
                        // throwing.
                        DbManager.UpdateAllComputedFieldsForTransactionsOfOrder(Convert.ToString(dr["OrderID"]));
                    }
                }
            } catch (Exception ex) {

            }
        }

        /// <summary>
        /// Adds a nullable StartTime column to the Jobs table.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0081() {
            if (!CheckIfNeedToUpgrade(1, 3, 81)) {
                return;
            }
            try {
                string query = "ALTER TABLE [" + TableNamesEnum.Jobs + "] ADD StartTime DATETIME NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
        }

        private void checkAndUpgradeTo_01_03_0072() {
            if (!CheckIfNeedToUpgrade(1, 3, 72)) {
                return;
            }

        }

        /// <summary>
        /// The column must exist before BLManager fills it. The fill has its own try block, so it
        /// still runs when the ADD fails because the column is already there.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0071() {
            if (!CheckIfNeedToUpgrade(1, 3, 71)) {
                return;
            }
            try {
                string query = "ALTER TABLE [" + TableNamesEnum.Pictures + "] ADD PictureLastModifiedOn DATETIME NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
            try {
                BLManager.UpdateLocalPathPicturesModifiedDate();
            } catch (Exception ex) {

            }
        }

        /// <summary>
        /// NOT NULL DEFAULT 0 sets the new flag to 0 on every existing consignor policy rate row.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0068() {
            if (!CheckIfNeedToUpgrade(1, 3, 68)) {
                return;
            }
            try {
                string query = "ALTER TABLE [" + TableNamesEnum.ConsignorPolicyRates + "] ADD ExcludeShippingIncurredFromExpenses BIT NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
        } 

        /// <summary>
        /// Drops IsCustomField and adds CFDisplayName to the custom fields table, each in its own
        /// try block.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0066() {
            if (!CheckIfNeedToUpgrade(1, 3, 66)) {
                return;
            }
            string query;
            try {
                // SQL Server refuses to drop a column while a default or check constraint still
                // references it, so the constraints are removed first.
                DbManager.DropAllConstraintsOfColumn(TableNamesEnum.CustomFields, "IsCustomField");
                query = "ALTER TABLE [" + TableNamesEnum.CustomFields + "] DROP COLUMN [IsCustomField]";
                DbManager.ExecuteSQL(query, null, null, null, true, "does not exist");
            } catch (Exception ex) {

            }
            try {
                query = "ALTER TABLE [" + TableNamesEnum.CustomFields + "] ADD CFDisplayName NVARCHAR(255) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
        }

        /// <summary>
        /// Widens Orders.CheckoutStatus_PaymentMethod to NVARCHAR(50) and keeps it nullable.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0065() {
            if (!CheckIfNeedToUpgrade(1, 3, 65)) {
                return;
            }
            try {
                string query = "ALTER TABLE Orders ALTER COLUMN CheckoutStatus_PaymentMethod NVARCHAR(50) NULL";
                DbManager.ExecuteSQL(query);
            } catch (Exception ex) {

            }
        }

        /// <summary>
        /// Turns the numeric FeedbackReceived codes into comment types, then narrows the column to
        /// BIT. Codes map as 1 to Positive, 2 to Neutral and 3 to Negative, and only blank comment
        /// types are filled.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0063() {
            if (!CheckIfNeedToUpgrade(1, 3, 63)) {
                return;
            } 
            // This call sits outside the try block, so an exception thrown here leaves the method
            // and none of the updates below run.
            DbManager.DropAllConstraintsOfColumn(TableNamesEnum.Transactions, "FeedbackReceived");
            try {
                string query = "UPDATE Transactions SET FeedbackReceived_CommentType = 'Positive' WHERE FeedbackReceived = 1 AND (FeedbackReceived_CommentType IS NULL OR FeedbackReceived_CommentType = '')";
                DbManager.ExecuteSQL(query);
                query = "UPDATE Transactions SET FeedbackReceived_CommentType = 'Neutral' WHERE FeedbackReceived = 2 AND (FeedbackReceived_CommentType IS NULL OR FeedbackReceived_CommentType = '')";
                DbManager.ExecuteSQL(query);
                query = "UPDATE Transactions SET FeedbackReceived_CommentType = 'Negative' WHERE FeedbackReceived = 3 AND (FeedbackReceived_CommentType IS NULL OR FeedbackReceived_CommentType = '')";
                DbManager.ExecuteSQL(query);
                // This runs after the comment types have been written, so no information is lost.
                // A row with code 3 first gets 'Negative' and then becomes 1. If the order were
                // reversed, codes 2 and 3 could no longer be told apart.
                query = "UPDATE Transactions SET FeedbackReceived = 1 WHERE FeedbackReceived > 1";
                DbManager.ExecuteSQL(query);
                // Every value is now 0 or 1 and the constraints were removed earlier, so the
                // column can be changed to BIT NOT NULL.
                query = "ALTER TABLE Transactions ALTER COLUMN FeedbackReceived BIT NOT NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            } catch (Exception ex) {

            }
        }

        private void checkAndUpgradeTo_01_03_0060() {
            if (!CheckIfNeedToUpgrade(1, 3, 60)) {
                return;
            }

        }

    }
}
