/*
 * Runs version-gated database upgrade steps: each step asks CheckIfNeedToUpgrade whether its
 * target version is newer than the stored _upgradeFrom major, minor and build fields, and does
 * nothing otherwise. The one step applied here alters the Products table, and the later steps only
 * record an error through RefuseUpgradeTo. Failures are written to _useCaseResponse instead of
 * being thrown to the caller. A separate static helper saves every non-system view again through
 * ManageViewsViewModel.
 */
using System;
using Common;
using Microsoft.VisualBasic.FileIO;
using Main.DataObject;
using Main.DatabaseManager;

namespace Main.ViewModel
{
    public partial class VersionUpgradeViewModel : BaseViewModel
    {
        #region Old Versions

        /// <summary>
        /// Adds eleven columns to Products with one ALTER TABLE each. The statements are not
        /// grouped, so if one fails, the ones before it stay applied and the ones after it are
        /// skipped.
        /// </summary>
        private void checkAndUpgradeTo_01_00_6500()
        {
            if (!CheckIfNeedToUpgrade(1, 0, 6500))
                return;

            string sqlToUse = string.Empty;
            bool useExceptionsDuringUpgrade = true;
            try
            {
                // NOT NULL with DEFAULT 0 gives every existing row a zero, so old products start
                // with all totals at zero.
                sqlToUse = "ALTER TABLE " + TableNamesEnum.Products + " ADD ParentProductID BIGINT NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlToUse, null, null, null, useExceptionsDuringUpgrade);
                sqlToUse = "ALTER TABLE " + TableNamesEnum.Products + " ADD TotalQtyInwards DECIMAL(15,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlToUse, null, null, null, useExceptionsDuringUpgrade);
                sqlToUse = "ALTER TABLE " + TableNamesEnum.Products + " ADD TotalQtySold DECIMAL(15,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlToUse, null, null, null, useExceptionsDuringUpgrade);
                sqlToUse = "ALTER TABLE " + TableNamesEnum.Products + " ADD TotalQtySoldAndShipped DECIMAL(15,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlToUse, null, null, null, useExceptionsDuringUpgrade);
                sqlToUse = "ALTER TABLE " + TableNamesEnum.Products + " ADD TotalQtyShippedReturned DECIMAL(15,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlToUse, null, null, null, useExceptionsDuringUpgrade);
                sqlToUse = "ALTER TABLE " + TableNamesEnum.Products + " ADD TotalQtyInStock DECIMAL(15,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlToUse, null, null, null, useExceptionsDuringUpgrade);
                sqlToUse = "ALTER TABLE " + TableNamesEnum.Products + " ADD TotalQtyScheduled DECIMAL(15,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlToUse, null, null, null, useExceptionsDuringUpgrade);
                sqlToUse = "ALTER TABLE " + TableNamesEnum.Products + " ADD TotalQtyActive DECIMAL(15,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlToUse, null, null, null, useExceptionsDuringUpgrade);
                sqlToUse = "ALTER TABLE " + TableNamesEnum.Products + " ADD TotalQtyToShip DECIMAL(15,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlToUse, null, null, null, useExceptionsDuringUpgrade);
                sqlToUse = "ALTER TABLE " + TableNamesEnum.Products + " ADD TotalQtyAvailableToList DECIMAL(15,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(sqlToUse, null, null, null, useExceptionsDuringUpgrade);
                // This column is nullable with no default, so existing rows get NULL here rather
                // than a date.
                sqlToUse = "ALTER TABLE " + TableNamesEnum.Products + " ADD InventoryCountsUpdatedOn DATETIME NULL";
                DbManager.ExecuteSQL(sqlToUse, null, null, null, useExceptionsDuringUpgrade);

            }
            catch (Exception ex)
            {
                // The exception is recorded and not rethrown, so the method returns normally after
                // a failed statement.
                _useCaseResponse.AddExceptionMessage(ex);
            }
        }

        /// <summary>
        /// Compares versions field by field, major first. Example: from 1.0.6400, target 1.0.6500
        /// matches the third branch because 6500 &gt; 6400, so it returns true; from 1.1.0 the
        /// minor 0 &lt; 1 fails every branch, so it returns false. An equal version also returns
        /// false, so no step runs twice.
        /// </summary>
        private bool CheckIfNeedToUpgrade(int upgradeToMajorVersion, int upgradeToMinorVersion, int upgradeToBuildVersion)
        {
            bool returnValue = false;
            if (upgradeToMajorVersion > _upgradeFromMajorVersion)
                returnValue = true;
            else if (upgradeToMajorVersion == _upgradeFromMajorVersion && upgradeToMinorVersion > _upgradeFromMinorVersion)
                returnValue = true;
            else if (upgradeToMajorVersion == _upgradeFromMajorVersion && upgradeToMinorVersion == _upgradeFromMinorVersion && upgradeToBuildVersion > _upgradeFromBuildVersion)
                returnValue = true;

            // Side effect: the splash text shows the target version whenever a step is about to
            // run.
            if (returnValue)
                MainWindowViewModel.Instance.SplashMessage = string.Format("Upgrading to version {0}.{1}.{2}", upgradeToMajorVersion, upgradeToMinorVersion, upgradeToBuildVersion);

            return returnValue;
        }


        #endregion

        #region Helper Methods

        /// <summary>
        /// Walks every view type and name, loads each view, skips missing or empty results and
        /// system views, and saves each remaining view under its existing name. It finally closes
        /// the view model.
        /// </summary>
        private static void SaveAllUserDefinedViews()
        {
            var manageViewsViewModel = new ManageViewsViewModel(null);
            foreach (var viewType in manageViewsViewModel.AvailableViewTypes)
            {
                manageViewsViewModel.SelectedViewType = viewType;
                foreach (var viewName in manageViewsViewModel.AvailableViewNames)
                {
                    manageViewsViewModel.SelectedViewName = viewName;
                    // Enum.Parse throws if the type string is not a ViewTypeEnum name, and nothing
                    // here catches it.
                    var viewTypeEnum = (ViewTypeEnum)Enum.Parse(typeof(ViewTypeEnum), viewType);
                    var dataTable = DbManager.GetView(viewTypeEnum, viewName, null, null);
                    if (dataTable == null || dataTable.Rows.Count == 0)
                        continue;

                    //is this a user defined view
                    var isSystem = Convert.ToBoolean(dataTable.Rows[0]["IsSystem"]);
                    if (isSystem)
                        continue;
                    
                    // Selection and save name are set right before saving, so the save targets
                    // this type and name.
                    manageViewsViewModel.SelectedViewType = viewType;
                    manageViewsViewModel.SelectedViewName = viewName;
                    manageViewsViewModel.SaveAsViewName = viewName;
                    //save this user defined view
                    manageViewsViewModel.SaveViewCommand.ExecuteInCallingThread(null);
                }
               
            }
            manageViewsViewModel.CloseCommand.ExecuteInCallingThread(null);
        }

        #endregion

        #region Steps this version cannot apply

        // The changes of these releases are not part of this version, so a database older than any
        // of them is not upgraded: the failure keeps the stored version, and the upgrade is tried
        // again on the next start.
        private void checkAndUpgradeTo_01_00_6800()
        {
            RefuseUpgradeTo(1, 0, 6800);
        }

        private void checkAndUpgradeTo_01_00_6900()
        {
            RefuseUpgradeTo(1, 0, 6900);
        }

        private void checkAndUpgradeTo_01_00_7000()
        {
            RefuseUpgradeTo(1, 0, 7000);
        }

        /// <summary>
        /// Example: a database at 1.0.9999 is refused here, because minor 1 &gt; 0 even though the
        /// build is lower.
        /// </summary>
        private void checkAndUpgradeTo_01_01_0000()
        {
            RefuseUpgradeTo(1, 1, 0);
        }

        private void checkAndUpgradeTo_01_01_0100()
        {
            RefuseUpgradeTo(1, 1, 100);
        }

        private void checkAndUpgradeTo_01_01_0200()
        {
            RefuseUpgradeTo(1, 1, 200);
        }

        private void checkAndUpgradeTo_01_01_0300()
        {
            RefuseUpgradeTo(1, 1, 300);
        }

        /// <summary>
        /// Reuses the same comparison, so the splash shows the target version before the error is
        /// added. A database already at or past the target gets no message: from 1.0.6900, the 6800
        /// step is silent and the 7000 step adds an error.
        /// </summary>
        private void RefuseUpgradeTo(int upgradeToMajorVersion, int upgradeToMinorVersion, int upgradeToBuildVersion)
        {
            if (!CheckIfNeedToUpgrade(upgradeToMajorVersion, upgradeToMinorVersion, upgradeToBuildVersion))
                return;

            _useCaseResponse.AddErrorMessage(string.Format("The database is older than version {0}.{1}.{2} and cannot be upgraded by this version.",
                upgradeToMajorVersion, upgradeToMinorVersion, upgradeToBuildVersion));
        }

        #endregion
    }
}
