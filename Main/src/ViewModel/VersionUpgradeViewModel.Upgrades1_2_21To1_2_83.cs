/*
 * Brings an older database's schema and data forward one step at a time, with one private method
 * for each target version from 1.2.21 to 1.2.83. Each method first asks CheckIfNeedToUpgrade
 * whether its version applies and returns at once if not. Otherwise it runs ALTER, CREATE INDEX,
 * UPDATE, INSERT or TRUNCATE statements through DbManager.ExecuteSQL, or calls a BLManager or
 * DbManager routine. Some catch blocks record the exception on the shared _useCaseResponse, while
 * most swallow it so that later steps still run. Two methods also set the static
 * MainWindowViewModel.ReComputeInventoryPostUpgrade flag.
 */
using System;
using System.Windows;

using Main.DatabaseManager;

namespace Main.ViewModel
{
    public partial class VersionUpgradeViewModel : BaseViewModel
    {
        #region Locals

        #region Upgrade

        private void checkAndUpgradeTo_01_02_0083()
        {
            // Every method opens with this guard and passes the three parts of the version in its
            // own name; a false result skips every step below.
            if (!CheckIfNeedToUpgrade(1, 2, 83))
                return;

            try
            {
                // The last ExecuteSQL argument varies with the kind of statement across this file:
                // "already exists" on index creation, "does not exist" on drops, "is not a
                // constraint" when dropping a constraint, and "must be unique" on most other
                // statements; some calls pass no such text.
                string sqlStatement = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD QuantityAvailable INT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                // Computes the stock left on each row: Quantity 10 with QuantitySold 3 gives
                // QuantityAvailable 7. If either source is NULL, SQL arithmetic yields NULL for
                // that row. A throw from the ALTER above skips this UPDATE.
                sqlStatement = "UPDATE " + TableNamesEnum.Listing + " SET QuantityAvailable = Quantity - QuantitySold";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true);
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        private void checkAndUpgradeTo_01_02_0081()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 81))
                return;

            try
            {
                // Sno is added NOT NULL with default 0, and then every row is set to 0 explicitly;
                // a throw from the ALTER skips that UPDATE.
                string sqlStatement = "ALTER TABLE [" + TableNamesEnum.ProductPictures + "] ADD Sno BIGINT NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "UPDATE " + TableNamesEnum.ProductPictures + " SET Sno = 0";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true);
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }

            // A separate try, so the Orders updates still run when the ProductPictures steps fail.
            try
            {
                // SQL Server reads the string 'true' as bit 1. Rows with a recorded PaidTime are
                // marked paid, and rows without one are left as they are.
                string sqlStatement = "UPDATE Orders SET IsPaid = 'true' WHERE PaidTime IS NOT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true);

                // Same rule for shipping: a non-null ShippedTime marks the order shipped.
                sqlStatement = "UPDATE Orders SET IsShipped = 'true' WHERE ShippedTime IS NOT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true);
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        private void checkAndUpgradeTo_01_02_0077()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 77))
                return;

            try
            {
                // The new index is created before the old one is dropped. If this statement
                // throws, control jumps to the catch and the drop never runs, so the old index is
                // kept.
                string sqlStatement = @"CREATE INDEX IDX_CSV_SC231 ON [eBayCompatibilitySearchValues] (SiteID, CompatibleVehicleType, PropertyValue2, PropertyValue3, PropertyValue1)";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "already exists");

                sqlStatement = @"DROP INDEX IDX_CSV_SC321 ON [eBayCompatibilitySearchValues]";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "does not exist");
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        private void checkAndUpgradeTo_01_02_0074()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 74))
                return;

            try
            {
                // Two single-column indexes on ListingVariations, one on ListingID and one on SKU;
                // a throw on the first skips the second.
                string sqlStatement = @"CREATE INDEX IDX_ListingVariations_ListingID ON [ListingVariations] (ListingID)";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "already exists");

                sqlStatement = @"CREATE INDEX IDX_ListingVariations_SKU ON [ListingVariations] (SKU)";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "already exists");
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        private void checkAndUpgradeTo_01_02_0072()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 72))
                return;

            try
            {
                // NULL quantities become 0 first so that the subtraction below yields a number.
                // For a row with Quantity NULL and QuantitySold 2, the fill would give NULL; after
                // this step it gives -2.
                string sqlStatement = "UPDATE " + TableNamesEnum.Listing + " SET Quantity = 0 WHERE Quantity IS NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true);

                // Runs after the NULL clean-up and before the fill, because the UPDATE below needs
                // both the new column and non-null Quantity values.
                sqlStatement = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD QuantityAvailable INT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "UPDATE " + TableNamesEnum.Listing + " SET QuantityAvailable = Quantity - QuantitySold";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true);
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        private void checkAndUpgradeTo_01_02_0068()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 68))
                return;

            try
            {
                // Errors from this business-layer call are recorded on _useCaseResponse rather
                // than swallowed.
                BLManager.ChangeChineseToAuctionInListingsAndTemplates();
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        private void checkAndUpgradeTo_01_02_0067()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 67))
                return;

            try
            {
                // Both statements share one try, so a throw from the Orders ALTER skips the change
                // to OtherPartyName, and the catch records nothing.
                string sqlStatement = "ALTER TABLE [" + TableNamesEnum.Orders + "] ADD ExternalTransactionIDs NVARCHAR(255) NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE [" + TableNamesEnum.Disputes + "] ALTER COLUMN OtherPartyName NVARCHAR(255) NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }
        }

        private void checkAndUpgradeTo_01_02_0065()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 65))
                return;

            try
            {
                // SQL Server refuses to make a column NOT NULL while any row still holds NULL in
                // it. Such a failure lands in the silent catch and also skips the InvoiceTemplates
                // statement.
                string sqlStatement = "ALTER TABLE [" + TableNamesEnum.AdTemplates + "] ALTER COLUMN Title NVARCHAR(100) NOT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE [" + TableNamesEnum.InvoiceTemplates + "] ALTER COLUMN Title NVARCHAR(100) NOT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }
        }

        private void checkAndUpgradeTo_01_02_0061()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 61))
                return;

            // One variable is reused by every statement below. Each statement has its own try, so
            // a column that already exists or fails to change does not stop the ones after it.
            string sqlStatement;

            // The eight CMP_ columns are DECIMAL(15,2): fifteen digits with two after the point,
            // so the largest value is 9999999999999.99. NOT NULL with DEFAULT 0 gives existing
            // rows 0.
            try { sqlStatement = "ALTER TABLE [" + TableNamesEnum.Transactions + "] ADD CMP_ShippingServiceCost DECIMAL(15,2) NOT NULL DEFAULT 0";    DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique"); }    
            catch (Exception ex) { /*do nothing... maybe a unique index violation*/ }

            try { sqlStatement = "ALTER TABLE [" + TableNamesEnum.Transactions + "] ADD CMP_AdjustmentAmount DECIMAL(15,2) NOT NULL DEFAULT 0";           DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique"); }
            catch (Exception ex) { /*do nothing... maybe a unique index violation*/ }

            try { sqlStatement = "ALTER TABLE [" + TableNamesEnum.Transactions + "] ADD CMP_SalesTaxAmount DECIMAL(15,2) NOT NULL DEFAULT 0";           DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique"); }
            catch (Exception ex) { /*do nothing... maybe a unique index violation*/ }

            try { sqlStatement = "ALTER TABLE [" + TableNamesEnum.Transactions + "] ADD CMP_TotaleBayFees DECIMAL(15,2) NOT NULL DEFAULT 0";           DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique"); }
            catch (Exception ex) { /*do nothing... maybe a unique index violation*/ }

            try { sqlStatement = "ALTER TABLE [" + TableNamesEnum.Transactions + "] ADD CMP_FinalValueFee DECIMAL(15,2) NOT NULL DEFAULT 0";            DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique"); }
            catch (Exception ex) { /*do nothing... maybe a unique index violation*/ }

            try { sqlStatement = "ALTER TABLE [" + TableNamesEnum.Transactions + "] ADD CMP_PaypalFees DECIMAL(15,2) NOT NULL DEFAULT 0";               DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique"); }
            catch (Exception ex) { /*do nothing... maybe a unique index violation*/ }

            try { sqlStatement = "ALTER TABLE [" + TableNamesEnum.Transactions + "] ADD CMP_HandlingCostToSeller DECIMAL(15,2) NOT NULL DEFAULT 0";    DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique"); }
            catch (Exception ex) { /*do nothing... maybe a unique index violation*/ }

            try { sqlStatement = "ALTER TABLE [" + TableNamesEnum.Transactions + "] ADD CMP_ShippingCostToSeller DECIMAL(15,2) NOT NULL DEFAULT 0";    DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique"); }
            catch (Exception ex) { /*do nothing... maybe a unique index violation*/ }

            // From here on, the statements change existing columns on Products,
            // eBayShippingProfiles and Settings instead of adding new ones.
            try { sqlStatement = "ALTER TABLE [" + TableNamesEnum.Products + "] ALTER COLUMN EAN NVARCHAR(50) NULL";                                   DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique"); }
            catch (Exception ex) { /*do nothing... maybe a unique index violation*/ }

            try { sqlStatement = "ALTER TABLE [" + TableNamesEnum.Products + "] ALTER COLUMN MPN NVARCHAR(50) NULL";                                   DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique"); }
            catch (Exception ex) { /*do nothing... maybe a unique index violation*/ }

            try { sqlStatement = "ALTER TABLE [" + TableNamesEnum.eBayShippingProfiles + "] ALTER COLUMN DomesticShippingDiscountProfileID NVARCHAR(20) NULL";        DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique"); }
            catch (Exception ex) { /*do nothing... maybe a unique index violation*/ }

            try { sqlStatement = "ALTER TABLE [" + TableNamesEnum.eBayShippingProfiles + "] ALTER COLUMN InternationalShippingDiscountProfileID NVARCHAR(20) NULL";    DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique"); }
            catch (Exception ex) { /*do nothing... maybe a unique index violation*/ }

            try { sqlStatement = "ALTER TABLE [" + TableNamesEnum.Settings + "] ALTER COLUMN SettingName NVARCHAR(100) NOT NULL";                     DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique"); }
            catch (Exception ex) { /*do nothing... maybe a unique index violation*/ }
        }

        private void checkAndUpgradeTo_01_02_0060()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 60))
                return;

            try
            {
                // SQL Server converts the string 'false' to bit 0, so every existing listing
                // starts unflagged.
                string sqlStatement = "ALTER TABLE [" + TableNamesEnum.Listing + "] ADD [IsFlagged] BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }
        }

        private void checkAndUpgradeTo_01_02_0058()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 58))
                return;

            string sqlStatement;

            // Dropping the key sits in its own try, so the truncate and the new key below still
            // run when there is no PK_Inventory to drop.
            try
            {
                sqlStatement = "ALTER TABLE [" + TableNamesEnum.Inventory + "] DROP CONSTRAINT PK_Inventory";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "is not a constraint");
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }

            try
            {
                // Empties every Inventory row so that the primary key on InventoryID below can be
                // built without old rows with clashing values blocking it; a throw here skips the
                // key.
                sqlStatement = "TRUNCATE TABLE " + TableNamesEnum.Inventory;
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE [" + TableNamesEnum.Inventory + "] ADD CONSTRAINT PK_Inventory PRIMARY KEY ([InventoryID])";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }

            // Set on every path past the guard, because neither catch above returns.
            MainWindowViewModel.ReComputeInventoryPostUpgrade = true;
        }

        private void checkAndUpgradeTo_01_02_0055()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 55))
                return;

            string sqlStatement;

            try
            {
                // The six statements in this try run in a needed order: InventoryID must exist on
                // Inventory before the old key is dropped, then the table is emptied, then the key
                // is rebuilt on the new column. A throw at any step skips the rest.
                sqlStatement = "ALTER TABLE [" + TableNamesEnum.Products + "] ADD [InventoryID] BIGINT NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                // Indexes the new Products.InventoryID column.
                sqlStatement = "CREATE INDEX IDX_Products_InventoryID ON [Products] (InventoryID)";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "already exists");

                // Every existing Inventory row gets 0 here. With two rows both holding 0, the
                // primary key below would be rejected, which is why the table is truncated first.
                sqlStatement = "ALTER TABLE [" + TableNamesEnum.Inventory + "] ADD [InventoryID] BIGINT NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE [" + TableNamesEnum.Inventory + "] DROP CONSTRAINT PK_Inventory";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "is not a constraint");

                sqlStatement = "TRUNCATE TABLE " + TableNamesEnum.Inventory;
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "ALTER TABLE [" + TableNamesEnum.Inventory + "] ADD CONSTRAINT PK_Inventory PRIMARY KEY ([InventoryID])";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }

            try
            {
                // Dropped only after the block above, in its own try so it still runs if that
                // block stopped early.
                sqlStatement = "ALTER TABLE [" + TableNamesEnum.Inventory + "] DROP COLUMN [ProductID]";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "does not exist");
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }

            try
            {
                // Appends a carriage return and line feed (CHAR 0x0d, 0x0a) to each value that
                // does not already end with them. 'Color=Red' gains CR LF at its end, while a
                // value already ending in CR LF is left alone, so a second run changes nothing.
                // NULL values fail the NOT LIKE test and stay NULL.
                sqlStatement = "UPDATE " + TableNamesEnum.Products + " SET CFNamesAndValues = CFNamesAndValues + CHAR(0x0d) + CHAR(0x0a) WHERE CFNamesAndValues NOT LIKE ('%' + CHAR(0x0d) + CHAR(0x0a))";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true);

                // The same rule is repeated for Listing, Transactions, Consignors and Suppliers.
                // All five share one try, so a throw on one table skips the tables after it.
                sqlStatement = "UPDATE " + TableNamesEnum.Listing + " SET CFNamesAndValues = CFNamesAndValues + CHAR(0x0d) + CHAR(0x0a) WHERE CFNamesAndValues NOT LIKE ('%' + CHAR(0x0d) + CHAR(0x0a))";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true);

                sqlStatement = "UPDATE " + TableNamesEnum.Transactions + " SET CFNamesAndValues = CFNamesAndValues + CHAR(0x0d) + CHAR(0x0a) WHERE CFNamesAndValues NOT LIKE ('%' + CHAR(0x0d) + CHAR(0x0a))";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true);

                sqlStatement = "UPDATE " + TableNamesEnum.Consignors + " SET CFNamesAndValues = CFNamesAndValues + CHAR(0x0d) + CHAR(0x0a) WHERE CFNamesAndValues NOT LIKE ('%' + CHAR(0x0d) + CHAR(0x0a))";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true);

                sqlStatement = "UPDATE " + TableNamesEnum.Suppliers + " SET CFNamesAndValues = CFNamesAndValues + CHAR(0x0d) + CHAR(0x0a) WHERE CFNamesAndValues NOT LIKE ('%' + CHAR(0x0d) + CHAR(0x0a))";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true);
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }

            // As in the 1.2.58 step, the flag is raised on every path past the guard.
            MainWindowViewModel.ReComputeInventoryPostUpgrade = true;
        }

        private void checkAndUpgradeTo_01_02_0054()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 54))
                return;

            try
            {
                // NVARCHAR(MAX) lifts the fixed length limit on message subjects.
                string sqlStatement = "ALTER TABLE [" + TableNamesEnum.eBayMessages + "] ALTER COLUMN [Subject] NVARCHAR(MAX) NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }
        }

        private void checkAndUpgradeTo_01_02_0051()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 51))
                return;

            try
            {
                // NOT NULL with DEFAULT 1 gives every existing policy rate 1 for this bit.
                string sqlStatement = "ALTER TABLE [ConsignorPolicyRates] ADD SaleAmountIncludesBuyerPaidShipping BIT NOT NULL DEFAULT 1";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }
        }

        private void checkAndUpgradeTo_01_02_0050()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 50))
                return;

            string sqlStatement;

            // Each column addition has its own try, so the fill below still runs if one of them
            // already exists.
            try
            {
                sqlStatement = "ALTER TABLE [Orders] ADD ListingSiteID NVARCHAR(15) NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }

            try
            {
                sqlStatement = "ALTER TABLE [Transactions] ADD ListingSiteID NVARCHAR(15) NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }

            try
            {
                // Transactions are filled first from Listing.Site, matched by eBayItemID, and
                // Orders are then filled from their transactions, so this order must stay. When an
                // order has several transactions with different sites, SQL Server takes the value
                // of one of them, with no set rule for which.
                sqlStatement = "UPDATE t SET t.ListingSiteID = l.Site FROM Transactions t INNER JOIN Listing l ON l.eBayItemID = t.ItemID";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                sqlStatement = "UPDATE o SET o.ListingSiteID = t.ListingSiteID FROM Orders o INNER JOIN Transactions t ON t.OrderID = o.OrderID";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }
        }

        private void checkAndUpgradeTo_01_02_0049()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 49))
                return;

            try
            {
                // Nullable with no default, so existing listings get NULL.
                string sqlStatement = "ALTER TABLE [Listing] ADD RelistFromeBayItemID NVARCHAR(20) NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }
        }

        private void checkAndUpgradeTo_01_02_0047()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 47))
                return;

            try
            {
                // Nullable bit with no default, so existing profiles get NULL rather than false.
                string sqlStatement = "ALTER TABLE [eBayShippingProfiles] ADD GlobalShipping BIT NULL";
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }
        }

        private void checkAndUpgradeTo_01_02_0046()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 46))
                return;

            try
            {
                string sqlStatement = "ALTER TABLE [Pictures] ALTER COLUMN [Title] NVARCHAR(255) NULL";
                // The only ALTER in this file that passes no trailing text to ExecuteSQL.
                DbManager.ExecuteSQL(sqlStatement, null, null, null, true);
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }
        }

        private void checkAndUpgradeTo_01_02_0044()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 44))
                return;

            try
            {
                // Consignor and policy IDs flow from product to listing, then from listing to
                // transaction. The transaction calls run second so that they copy the listing
                // values just set.
                DbManager.UpdateListingConsignorIDFromProduct();
                DbManager.UpdateListingConsignorPolicyIDFromProduct();
                DbManager.UpdateTransactionConsignorIDFromListing();
                DbManager.UpdateTransactionConsignorPolicyIDFromListing();
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        private void checkAndUpgradeTo_01_02_0043()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 43))
                return;

            // Set only when MigrateConsignorPolicies returns without throwing.
            bool isMigrated = false;
            try
            {
                BLManager.MigrateConsignorPolicies();
                isMigrated = true;
            }
            catch (Exception ex)
            {
                //do nothing... maybe a unique index violation
            }

            // A failed migration keeps both source columns, so the policy data it did not copy is
            // not lost. The error is not recorded: that would stop the new version from being
            // saved, and a rerun after the columns are gone throws here again.
            if (isMigrated)
            {
                try
                {
                    string sqlStatement = "ALTER TABLE [ConsignorPolicies] DROP COLUMN [PolicyType]";
                    DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "does not exist");
                }
                catch (Exception ex)
                {
                    //do nothing... maybe a missing column
                }

                try
                {
                    string sqlStatement = "ALTER TABLE [ConsignorPolicies] DROP COLUMN [PercentOrAmount]";
                    DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "does not exist");
                }
                catch (Exception ex)
                {
                    //do nothing... maybe a missing column
                }
            }

            // Outside any try, so an exception here leaves this method and reaches its caller.
            // These copy in the opposite direction from the 1.2.44 step: the listing takes its ID
            // from the transaction, then the product takes it from the listing just updated.
            DbManager.UpdateListingConsignorIDFromTransaction();
            DbManager.UpdateProductConsignorIDFromListing();
        }

        private void checkAndUpgradeTo_01_02_0042()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 42))
                return;

            try
            {
                // The same business-layer call as the 1.2.68 step, here behind the 1.2.42 guard.
                BLManager.ChangeChineseToAuctionInListingsAndTemplates();
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        private void checkAndUpgradeTo_01_02_0039()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 39))
                return;

            try
            {
                // A throw from this call is recorded on _useCaseResponse.
                BLManager.FixBlackthorneDescriptions();
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        private void checkAndUpgradeTo_01_02_0036()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 36))
                return;

            string sqlStatement = string.Empty;

            try
            {
                try
                {
                    // Sets Country to NVARCHAR(10) and allows NULL; a failure is swallowed by the
                    // inner catch.
                    sqlStatement = "ALTER TABLE Addresses ALTER COLUMN Country NVARCHAR(10) NULL";
                    DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
                }
                catch (Exception ex)
                {
                    //most likely a unique index violation
                }
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        private void checkAndUpgradeTo_01_02_0025()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 25))
                return;

            try
            {
                try
                {
                    // The inner catch swallows any exception from this call, so nothing from it
                    // reaches the outer catch's _useCaseResponse record.
                    BLManager.UpdateAllEmptyLocalPaths();
                }
                catch (Exception ex)
                {
                    //do nothing... maybe a unique index violation
                }
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        private void checkAndUpgradeTo_01_02_0023()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 23))
                return;

            string sqlStatement = string.Empty;

            try
            {
                try
                {
                    // Only user folders, with IsSystem and IsRuleBased both false, lose their
                    // stored queries; system and rule-based folders keep theirs. A throw here also
                    // skips the Products insert that shares this try.
                    sqlStatement = "UPDATE Folders SET SQLStatement = NULL, CountSQLStatement = NULL WHERE IsSystem = 'false' AND IsRuleBased = 'false'";
                    DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");

                    // Only rows with a FolderID are copied. Each insert has its own try, so one
                    // that fails does not skip the others.
                    sqlStatement = "INSERT INTO FolderContents (FolderID, ContentID) SELECT FolderID, ProductID FROM Products WHERE FolderID IS NOT NULL";
                    DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
                }
                catch (Exception ex)
                {
                    //most likely a unique index violation
                }

                try
                {
                    // ListingID goes into ContentID, as ProductID does above and OrderLineItemID
                    // does below.
                    sqlStatement = "INSERT INTO FolderContents (FolderID, ContentID) SELECT FolderID, ListingID FROM Listing WHERE FolderID IS NOT NULL";
                    DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
                }
                catch (Exception ex)
                {
                    //most likely a unique index violation
                }

                try
                {
                    sqlStatement = "INSERT INTO FolderContents (FolderID, ContentID) SELECT FolderID, OrderLineItemID FROM Transactions WHERE FolderID IS NOT NULL";
                    DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
                }
                catch (Exception ex)
                {
                    //most likely a unique index violation
                }
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        private void checkAndUpgradeTo_01_02_0021()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 21))
                return;

            string sqlStatement = string.Empty;

            try
            {
                try
                {
                    // Each ALTER and its fill have separate tries, so the fill still runs when the
                    // ALTER threw because the column is already there.
                    sqlStatement = "ALTER TABLE " + TableNamesEnum.Listing + " ADD SentToFacebook BIT NOT NULL DEFAULT 'false'";
                    DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
                }
                catch (Exception ex)
                {
                    //most likely a unique index violation
                }

                try
                {
                    // Marks a listing as sent when ListingsPosted holds any row with its
                    // ListingID. A listing with three such rows is still just set to true, and
                    // listings with none keep the default false.
                    sqlStatement = "UPDATE l SET l.SentToFacebook = 'true' " +
                                   "FROM " + TableNamesEnum.Listing + " l " +
                                   "INNER JOIN " + TableNamesEnum.ListingsPosted + " lp " +
                                   "ON lp.ListingID = l.ListingID";
                    DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
                }
                catch (Exception ex)
                {
                    //most likely a unique index violation
                }

                try
                {
                    sqlStatement = "ALTER TABLE " + TableNamesEnum.Listing + " ADD SentToTwitter BIT NOT NULL DEFAULT 'false'";
                    DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
                }
                catch (Exception ex)
                {
                    //most likely a unique index violation
                }

                try
                {
                    // Same rule for Twitter, using ListingsTweeted.
                    sqlStatement = "UPDATE l SET l.SentToTwitter = 'true' " +
                                   "FROM " + TableNamesEnum.Listing + " l " +
                                   "INNER JOIN " + TableNamesEnum.ListingsTweeted + " lt " +
                                   "ON lt.ListingID = l.ListingID";
                    DbManager.ExecuteSQL(sqlStatement, null, null, null, true, "must be unique");
                }
                catch (Exception ex)
                {
                    //most likely a unique index violation
                }
            }
            catch (Exception ex)
            {
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        #endregion
        #endregion
    }
}
