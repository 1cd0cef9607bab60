/*
 * Brings an existing SQL Server database forward through a series of schema and data changes, with
 * one private method for each target version. Each method first calls CheckIfNeedToUpgrade with a
 * major, minor and build number, and returns at once when that call answers false. The work itself
 * is a run of SQL statements sent through DbManager: mostly ALTER TABLE column additions or type
 * changes, plus index, constraint and row clean-ups. Each statement sits in its own try with an
 * empty catch, so a failing step is skipped silently and the later steps still run. Where a step
 * depends on the one before it, the two share a single try block instead.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace Main.ViewModel
{
    /// <remarks>
    /// **** NOTE ****
    /// This class is used to upgrade SQL Server database versions from VRS v1.03.0135 and higher 
    /// to any succeeding versions
    /// </remarks>
    public partial class VersionUpgradeViewModel : BaseViewModel
    {
        /// <summary>
        /// Reaches build 0182. It changes the five Platinum columns of AmznProducts to nullable
        /// NVARCHAR(100), then adds 19 nullable text columns to Products: Mfg, AmznTitle,
        /// AmznDescription, Bullet1 to 5, Platinum1 to 5, Keyword1 to 5 and GenericKeywords. If one
        /// ALTER fails, for example because a column is absent, the others are still attempted.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0182()
        {
            // The version parts are integer literals, so the leading zeros carry no meaning and
            // 0182 is simply 182; C# has no octal literals.
            if (!CheckIfNeedToUpgrade(01, 03, 0182))
                return;

            // update AmznProducts table
            try
            {
                // Concatenating the enum member into the string yields the member name, here
                // AmznProducts. ALTER COLUMN rewrites the type and makes the column nullable. SQL
                // Server rejects the change if stored text would be cut by the 100-character
                // limit, and the empty catch then leaves the column as it was.
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.AmznProducts + " ALTER COLUMN Platinum1 NVARCHAR(100) NULL";
                // The trailing arguments are true and the fragment 'does not exist', which is the
                // wording SQL Server uses in its error when the column named in ALTER COLUMN is
                // not in the table. The other three arguments are null.
                DbManager.ExecuteSQL(query, null, null, null, true, "does not exist");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.AmznProducts + " ALTER COLUMN Platinum2 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "does not exist");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.AmznProducts + " ALTER COLUMN Platinum3 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "does not exist");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.AmznProducts + " ALTER COLUMN Platinum4 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "does not exist");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.AmznProducts + " ALTER COLUMN Platinum5 NVARCHAR(100) NULL";
                // Platinum5 is the last of the five AmznProducts columns. The Products additions
                // below run even if every AmznProducts change failed.
                DbManager.ExecuteSQL(query, null, null, null, true, "does not exist");
            }
            catch (Exception) { }

            // update Products table
            try
            {
                // ADD with a nullable column leaves every existing row NULL in it. The fragment
                // 'must be unique' matches SQL Server's error when a column name already exists in
                // the table, which is what a rerun over an upgraded database raises. Whatever
                // DbManager does with it, the empty catch absorbs any exception.
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD Mfg NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { } 
            
            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD AmznTitle NVARCHAR(255) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                // AmznDescription allows up to 2000 characters, wider than the 100 of the bullet,
                // platinum and keyword columns.
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD AmznDescription NVARCHAR(2000) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD Bullet1 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD Bullet2 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD Bullet3 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD Bullet4 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD Bullet5 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                // Products gets its own Platinum1 to Platinum5 columns, with the same
                // NVARCHAR(100) type the AmznProducts columns were given above.
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD Platinum1 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD Platinum2 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD Platinum3 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD Platinum4 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD Platinum5 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD Keyword1 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD Keyword2 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD Keyword3 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD Keyword4 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD Keyword5 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                // GenericKeywords is the one keyword column sized at 1000 characters. It is the
                // final step, so a failure here ends the method with no further effect.
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ADD GenericKeywords NVARCHAR(1000) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reaches build 0180 by dropping a table named AmznProduct, singular, which is a different
        /// name from the AmznProducts table altered in the 0182 step.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0180()
        {
            if (!CheckIfNeedToUpgrade(01, 03, 0180))
                return;

            try
            {
                // drop table if exists
                string query = "DROP TABLE AmznProduct";
                // Passes 'does not exist', the wording SQL Server uses when the table to drop is
                // absent. The empty catch absorbs the error either way, so a database without this
                // table simply moves on.
                DbManager.ExecuteSQL(query, null, null, null, true, "does not exist");
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reaches build 0179 with no SQL of its own: it calls SaveAllUserDefinedViews once and
        /// discards any exception that escapes it.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0179()
        {
            if (!CheckIfNeedToUpgrade(01, 03, 0179))
                return;

            try
            {
                SaveAllUserDefinedViews();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reaches build 0173. It adds five VAT columns to both Listing and ListingTemplates and
        /// two price bounds to ListingAutomationRules. After each table's ALTERs, an UPDATE sets
        /// the new non-null columns on every existing row.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0173()
        {
            if (!CheckIfNeedToUpgrade(01, 03, 0173))
                return;

            try
            {
                // A NOT NULL column with a DEFAULT can be added to a table that already has rows,
                // because SQL Server fills those rows with the default. The string 'false'
                // converts to bit 0.
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Listing + " ADD VATDetails_BusinessSeller BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Listing + " ADD VATDetails_RestrictedToBusiness BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Listing + " ADD VATDetails_VATID NVARCHAR(255) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Listing + " ADD VATDetails_VATPercent DECIMAL(6,3) NULL";
                // DECIMAL(6,3) holds three digits before the point and three after, so the largest
                // value is 999.999; a rate of 20 percent is stored as 20.000.
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Listing + " ADD VATDetails_VATSite NVARCHAR(255) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                // There is no WHERE clause, so every row gets false in both flags. This uses the
                // one-argument ExecuteSQL call without the tolerated-error arguments, so on a
                // failure only the empty catch keeps the upgrade going.
                string query = "UPDATE " + DatabaseManager.TableNamesEnum.Listing + 
                            " SET VATDetails_BusinessSeller = 'false', VATDetails_RestrictedToBusiness = 'false'";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }

            try
            {
                // ListingTemplates gets the same five VAT columns as Listing, with the same types
                // and in the same order.
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingTemplates + " ADD VATDetails_BusinessSeller BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingTemplates + " ADD VATDetails_RestrictedToBusiness BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingTemplates + " ADD VATDetails_VATID NVARCHAR(255) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingTemplates + " ADD VATDetails_VATPercent DECIMAL(6,3) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingTemplates + " ADD VATDetails_VATSite NVARCHAR(255) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "UPDATE " + DatabaseManager.TableNamesEnum.ListingTemplates +
                            " SET VATDetails_BusinessSeller = 'false', VATDetails_RestrictedToBusiness = 'false'";
                // Same blanket reset of the two flags as for Listing, applied to every template
                // row.
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }

            try
            {
                // DECIMAL(10,2) allows eight digits before the point, up to 99999999.99. Existing
                // rules get 0 from the DEFAULT.
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingAutomationRules + " ADD MaxPrice DECIMAL(10,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingAutomationRules + " ADD MinPrice DECIMAL(10,2) NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                // Sets both bounds to 0 on every rule, whatever values are already present.
                string query = "UPDATE " + DatabaseManager.TableNamesEnum.ListingAutomationRules +
                            " SET MaxPrice = 0, MinPrice = 0";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reaches build 0172 by adding NumOfFrozenColumns to Views. The NOT NULL DEFAULT 0 form
        /// gives every existing view the value 0.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0172()
        {
            if (!CheckIfNeedToUpgrade(01, 03, 0172))
                return;

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Views + " ADD NumOfFrozenColumns INT NOT NULL DEFAULT 0";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reaches build 0169 by adding a nullable GalleryType text column to ListingTemplates
        /// only.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0169()
        {
            if (!CheckIfNeedToUpgrade(01, 03, 0169))
                return;

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingTemplates + " ADD GalleryType NVARCHAR(255) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reaches build 0165 by adding three auto-list columns to Listing: a non-null bit flag
        /// defaulting to false, a nullable DATETIME and a nullable BIGINT. Existing rows end up
        /// with the flag off and both other values NULL.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0165()
        {
            if (!CheckIfNeedToUpgrade(01, 03, 0165))
                return;

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Listing + " ADD AutoList BIT NOT NULL DEFAULT 'false'";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Listing + " ADD DateAutoListTurnedOn DATETIME NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Listing + " ADD AutoListedID BIGINT NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reaches build 0161. It adds a primary key on SiteID, CategoryID, Name and Value to
        /// eBayCategorySpecificsValues and drops that table's UK constraint. It also drops one
        /// index each from Listing and ListingTemplates and adds StartTime and EndTime indexes on
        /// Listing.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0161()
        {
            if (!CheckIfNeedToUpgrade(01, 03, 0161))
                return;
            
            // update eBayCategorySpecificsValues table
            try
            {
                // SQL Server accepts this primary key only if all four columns are NOT NULL and no
                // two rows share the same combination; otherwise the statement fails and the catch
                // skips it. The key is added before the unique constraint is dropped. The drop has
                // its own try, so it runs whether or not the key was created.
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.eBayCategorySpecificsValues + " ADD CONSTRAINT PK_eBayCategorySpecificsValues PRIMARY KEY ([SiteID], [CategoryID], [Name], [Value])";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }

            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.eBayCategorySpecificsValues + " DROP CONSTRAINT UK_eBayCategorySpecificsValues";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }


            // drop and create indexes
            try
            {
                // DROP INDEX name ON table is the SQL Server form. The table names here and below
                // are written literally rather than taken from TableNamesEnum. If the index is
                // already gone, the resulting error is discarded by the catch.
                string query = "DROP INDEX IDX_Listing_BTListingID ON Listing";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }
            try
            {
                string query = "DROP INDEX IDX_ListingTemplates_BTItemID ON ListingTemplates";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }
            try
            {
                // CREATE INDEX fails if an index of this name already exists on the table, so on a
                // rerun the catch skips this step.
                string query = "CREATE INDEX IDX_Listing_StartTime ON [Listing] (StartTime)";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }
            try
            {
                string query = "CREATE INDEX IDX_Listing_EndTime ON [Listing] (EndTime)";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reaches build 0160 by changing Products.UPC to nullable NVARCHAR(30), which allows codes
        /// of up to 30 characters. This call passes no tolerated-error text.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0160()
        {
            if (!CheckIfNeedToUpgrade(01, 03, 0160))
                return;

            // update Products table
            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Products + " ALTER COLUMN UPC NVARCHAR(30) NULL";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reaches build 0158 by adding the same NVARCHAR(MAX) column,
        /// SelectedValuesForEachVariationName, to Listing and to ListingTemplates in two
        /// independent steps.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0158()
        {
            if (!CheckIfNeedToUpgrade(01, 03, 0158))
                return;

            // update Listing table
            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.Listing + " ADD SelectedValuesForEachVariationName NVARCHAR(MAX) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            // update ListingTemplates table
            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingTemplates + " ADD SelectedValuesForEachVariationName NVARCHAR(MAX) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reaches build 0157 by deleting Settings rows whose SettingName begins with
        /// FolderExpansionStatus.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0157()
        {
            if (!CheckIfNeedToUpgrade(01, 03, 0157))
                return;

            // delete old folder expansion status recorded in the settings
            try
            {
                // LIKE with a trailing % matches the exact prefix followed by anything, so both
                // FolderExpansionStatus and FolderExpansionStatus_3 are deleted. A name that
                // merely contains the text further in is kept.
                string query = "DELETE FROM Settings WHERE SettingName LIKE 'FolderExpansionStatus%'";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reaches build 0156 by clearing ParentFolderID on every folder whose parent is not a
        /// FolderID in Folders, which turns such folders into top-level folders.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0156()
        {
            if (!CheckIfNeedToUpgrade(01, 03, 0156))
                return;

            // update records with Parent Folder ID not found -> update their parent folder ID to NULL
            try
            {
                string query;
                DataTable dt;
                // Checks for orphans, nulls them, and checks again until the SELECT returns null
                // or no rows. For example, folder 7 points to parent 40 and no folder has ID 40:
                // the first pass finds it, the UPDATE sets its parent to NULL, and the next SELECT
                // is empty, which ends the loop. An exception in either call leaves the loop
                // through the outer catch.
                while (true)
                {
                    // The IS NOT NULL test keeps folders that already have no parent out of the
                    // result. The SELECT and the UPDATE use the same condition, so they address
                    // the same rows.
                    query = "SELECT * FROM Folders WHERE ParentFolderID IS NOT NULL AND ParentFolderID NOT IN (SELECT FolderID FROM Folders)";
                    dt = DbManager.ExecuteSelectSQL(query);
                    if (dt == null || dt.Rows.Count == 0)
                        break;

                    query = "UPDATE Folders SET ParentFolderID = null WHERE ParentFolderID IS NOT NULL AND ParentFolderID NOT IN (SELECT FolderID FROM Folders)";
                    DbManager.ExecuteSQL(query);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reaches build 0155. It makes the ID columns of ListingVariations and
        /// ListingTemplateVariations non-null BIGINT, narrows Views.CreatedBy, turns
        /// IsUsedByVariations into a non-null bit in two item-specifics tables, and adds
        /// Products.ASIN.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0155()
        {
            if (!CheckIfNeedToUpgrade(01, 03, 0155))
                return;

            // update table
            try
            {
                // The index is dropped first because SQL Server refuses ALTER COLUMN on a column
                // an index depends on, and it is recreated after the change. If the ALTER fails,
                // for instance because ListingID still holds NULLs, the index is still recreated,
                // since each step has its own try.
                string query = "DROP INDEX IDX_ListingVariations_ListingID ON [ListingVariations]";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }
            try
            {
                string query = "ALTER TABLE ListingVariations ALTER COLUMN ListingID BIGINT NOT NULL";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }
            try
            {
                string query = "CREATE INDEX IDX_ListingVariations_ListingID ON ListingVariations (ListingID)";
                // Recreated under the same name and on the same single column as the index dropped
                // above.
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }

            // update table
            try
            {
                // Same drop, alter and recreate sequence as for ListingVariations, applied to
                // ListingTemplateID.
                string query = "DROP INDEX IDX_ListingTemplateVariations_ListingTemplateID ON [ListingTemplateVariations]";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }
            try
            {
                string query = "ALTER TABLE ListingTemplateVariations ALTER COLUMN ListingTemplateID BIGINT NOT NULL";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }
            try
            {
                string query = "CREATE INDEX IDX_ListingTemplateVariations_ListingTemplateID ON ListingTemplateVariations (ListingTemplateID)";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }

            // update table Views
            try
            {
                // Limits CreatedBy to 12 characters. If any stored value is longer, SQL Server
                // raises a truncation error and the column keeps its old definition.
                string query = "ALTER TABLE Views ALTER COLUMN CreatedBy NVARCHAR(12) NULL";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }


            // update table ListingItemSpecifics
            try
            {
                //update table
                string query = "UPDATE ListingItemSpecifics SET IsUsedByVariations = 'false' WHERE IsUsedByVariations IS NULL";
                // NULLs are replaced with false before the ALTER because SQL Server cannot make a
                // column NOT NULL while any row holds NULL. Both statements share one try, so if
                // the UPDATE throws, the ALTER is skipped.
                DbManager.ExecuteSQL(query);

                //update table structure
                query = "ALTER TABLE ListingItemSpecifics ALTER COLUMN IsUsedByVariations BIT NOT NULL";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }

            // update table ListingTemplateItemSpecifics
            try
            {
                //update table
                string query = "UPDATE ListingTemplateItemSpecifics SET IsUsedByVariations = 'false' WHERE IsUsedByVariations IS NULL";
                // Same two-step NULL clean-up and NOT NULL change as for ListingItemSpecifics,
                // applied to the template table.
                DbManager.ExecuteSQL(query);

                //update table structure
                query = "ALTER TABLE ListingTemplateItemSpecifics ALTER COLUMN IsUsedByVariations BIT NOT NULL";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }

            // update Product table
            try
            {
                // ASIN is added as VARCHAR, not NVARCHAR like the other Products text columns in
                // this group, with room for 25 characters.
                string query = "ALTER TABLE Products ADD ASIN VARCHAR(25) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

        }

        /// <summary>
        /// Reaches build 0143 by adding a nullable CancelStatus column to Orders, with the table
        /// name wrapped in square brackets as a delimited identifier.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0143()
        {
            if (!CheckIfNeedToUpgrade(01, 03, 0143))
                return;

            // add column if the column does not exist
            try
            {
                string query = "ALTER TABLE [" + DatabaseManager.TableNamesEnum.Orders + "] ADD CancelStatus NVARCHAR(50) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reaches build 0142 by making ListingCompatibilities.ListingID a non-null BIGINT, then
        /// indexing ListingID and ListingTemplateID in the two compatibility tables.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0142()
        {
            if (!CheckIfNeedToUpgrade(01, 03, 0142))
                return;

            // update nullable column to not null
            try
            {
                // Runs before the index on the same column is created, because once an index
                // depends on ListingID, SQL Server would refuse this ALTER. It fails if any row
                // has a NULL ListingID, and the index below is created anyway.
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingCompatibilities + " ALTER COLUMN ListingID BIGINT NOT NULL";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }

            // add missing indexes
            try
            {
                // Both indexes are plain, non-unique indexes on a single ID column. A rerun fails
                // on the existing name and the catch skips it.
                string query = "CREATE INDEX IDX_ListingCompatibilities_ListingID ON [ListingCompatibilities] (ListingID)";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }
            try
            {
                string query = "CREATE INDEX IDX_ListingTemplateCompatibilities_ListingTemplateID ON [ListingTemplateCompatibilities] (ListingTemplateID)";
                DbManager.ExecuteSQL(query);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reaches build 0139 by adding the same five nullable columns (UnitCost, UnitsAvailable,
        /// UPC, ISBN and EAN) to both ListingVariations and ListingTemplateVariations, ten
        /// independent ALTERs in all.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0139()
        {
            if (!CheckIfNeedToUpgrade(01, 03, 0139))
                return;

            // add new columns to ListingVariations
            try
            {
                // DECIMAL(15,2) allows at most 13 digits before the point and 2 after it.
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingVariations + " ADD UnitCost DECIMAL(15,2) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingVariations + " ADD UnitsAvailable INT NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
            try
            {
                // UPC here allows 15 characters, while the Products.UPC column is given 30 in the
                // 0160 step.
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingVariations + " ADD UPC NVARCHAR(15) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingVariations + " ADD ISBN NVARCHAR(15) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingVariations + " ADD EAN NVARCHAR(50) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }


            // add new columns to ListingTemplateVariations
            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingTemplateVariations + " ADD UnitCost DECIMAL(15,2) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingTemplateVariations + " ADD UnitsAvailable INT NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingTemplateVariations + " ADD UPC NVARCHAR(15) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingTemplateVariations + " ADD ISBN NVARCHAR(15) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.ListingTemplateVariations + " ADD EAN NVARCHAR(50) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reaches build 0138 by adding DefaultValue to CustomFields and two nullable payment
        /// columns, DepositAmount and DaysToFullPayment, to eBayPaymentProfiles.
        /// </summary>
        private void checkAndUpgradeTo_01_03_0138()
        {
            if (!CheckIfNeedToUpgrade(01, 03, 0138))
                return;

            // add a new DefaultValue column to be used for all the custom fields to avoid having to create a new column for each separately, which is time consuming
            try
            {
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.CustomFields + " ADD DefaultValue NVARCHAR(MAX) NULL";
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }

            // update eBayPaymentProfiles - add new columns DepositAmount and DaysToFullPayment
            try
            {
                // add a new column called DepositAmount
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.eBayPaymentProfiles + " ADD DepositAmount DECIMAL(10,0) NULL";
                // DECIMAL(10,0) has no fractional digits, so amounts are whole numbers of up to
                // ten digits.
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
            try
            {
                // add a new column called DaysToFullPayment
                string query = "ALTER TABLE " + DatabaseManager.TableNamesEnum.eBayPaymentProfiles + " ADD DaysToFullPayment INT NULL";
                // This is the last step of the oldest upgrade in this group, and like the others
                // it is skipped silently on error.
                DbManager.ExecuteSQL(query, null, null, null, true, "must be unique");
            }
            catch (Exception) { }
        }
    }
}
