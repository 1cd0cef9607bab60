using System;
using System.Collections.Generic;
using System.Data;
using Common;
using Main.DatabaseManager;

using Newtonsoft.Json.Linq;


using static Main.DatabaseManager.TableNamesEnum;

namespace Main.ViewModel
{
    public partial class VersionUpgradeViewModel : BaseViewModel
    {
        /// <summary>
        /// All the ALTERs share one try, so the first failure skips every later column and is not
        /// recorded on _useCaseResponse.
        /// </summary>
        private void checkAndUpgradeTo_01_02_0016()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 16))
            {
                return;
            }

            string sql = string.Empty;
            try
            {
                // add new columns (mirroring eBay, NOT our own Address table, because we want to populate from eBay)
                // Not unique, so not bothering to use new column-naming convention
                sql = "ALTER TABLE " + TableNamesEnum.eBaySellerAccounts +
                    " ADD CityName NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);

                // add new columns (mirroring eBay, NOT our own Address table, because we want to populate from eBay)
                sql = "ALTER TABLE " + TableNamesEnum.eBaySellerAccounts +
                    " ADD Country NVARCHAR(2) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);

                // add new columns (mirroring eBay, NOT our own Address table, because we want to populate from eBay)
                //These new columns are not unique. so dont use new column-naming convention
                sql = "ALTER TABLE " + TableNamesEnum.eBaySellerAccounts +
                    " ADD CountryName NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);

                // add new columns (mirroring eBay, NOT our own Address table, because we want to populate from eBay)
                //These new columns are not unique. so dont use new column-naming convention
                sql = "ALTER TABLE " + TableNamesEnum.eBaySellerAccounts +
                    " ADD Name NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);

                // add new columns (mirroring eBay, NOT our own Address table, because we want to populate from eBay)
                //These new columns are not unique. so dont use new column-naming convention
                sql = "ALTER TABLE " + TableNamesEnum.eBaySellerAccounts +
                    " ADD Phone NVARCHAR(50) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);

                // add new columns (mirroring eBay, NOT our own Address table, because we want to populate from eBay)
                //These new columns are not unique. so dont use new column-naming convention
                sql = "ALTER TABLE " + TableNamesEnum.eBaySellerAccounts +
                    " ADD PostalCode NVARCHAR(25) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);

                // add new columns (mirroring eBay, NOT our own Address table, because we want to populate from eBay)
                //These new columns are not unique. so dont use new column-naming convention
                sql = "ALTER TABLE " + TableNamesEnum.eBaySellerAccounts +
                    " ADD StateOrProvince NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);

                // add new columns (mirroring eBay, NOT our own Address table, because we want to populate from eBay)
                //These new columns are not unique. so dont use new column-naming convention
                sql = "ALTER TABLE " + TableNamesEnum.eBaySellerAccounts +
                    " ADD Street NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);

                // add new columns (mirroring eBay, NOT our own Address table, because we want to populate from eBay)
                //These new columns are not unique. so dont use new column-naming convention
                sql = "ALTER TABLE " + TableNamesEnum.eBaySellerAccounts +
                    " ADD Street1 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);

                // add new columns (mirroring eBay, NOT our own Address table, because we want to populate from eBay)
                //These new columns are not unique. so dont use new column-naming convention
                sql = "ALTER TABLE " + TableNamesEnum.eBaySellerAccounts +
                    " ADD Street2 NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// CREATE INDEX throws if the index already exists, and any failure is swallowed without
        /// being recorded.
        /// </summary>
        private void checkAndUpgradeTo_01_02_0013()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 13))
            {
                return;
            }

            string sql = string.Empty;
            try
            {
                sql = "CREATE INDEX IDX_Folders_FT ON [" + TableNamesEnum.Folders + "] (FolderType)";
                DbManager.ExecuteSQL(sql, null, null, null, true, null, -1, null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The statement has no duplicate check, so only the version gate keeps the tags from being
        /// copied twice. Name fills both TagName and Description, and 'false' converts to bit 0.
        /// </summary>
        private void checkAndUpgradeTo_01_02_0012()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 12))
            {
                return;
            }

            string sql = string.Empty;
            try
            {
                //Migrate the AutoText to the new table structure
                sql = "INSERT INTO AdTemplateTags (TagName, Description, HTMLContent, IsSystem) " +
                    "SELECT Name, Name, AutoTextString, 'false' FROM AutoText";
                DbManager.ExecuteSQL(sql, null, null, null, true, null, -1, null);
            }
            catch (Exception)
            {
            }
        }

        private void checkAndUpgradeTo_01_02_0011()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 11))
            {
                return;
            }

            string sql = string.Empty;
            try
            {
                // add new columns
                sql = "ALTER TABLE " + TableNamesEnum.Folders +
                    " ADD IsRuleBased BIT NOT NULL DEFAULT '" + true.ToString().ToLower() + "'";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);

                // Must follow the ADD. Folders with BTFolderID > 0 become 0, while the rest keep 1
                // from the default. For example, BTFolderID 7 gives 0 and BTFolderID 0 gives 1.
                sql = "UPDATE Folders SET IsRuleBased = '" + false.ToString().ToLower() + "' WHERE (BTFolderID > 0) ";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);
            }
            catch (Exception exc)
            {
                // A failure in any of the first three blocks is recorded and ends the method, so
                // the data copies below run only after all three columns were added.
                _useCaseResponse.AddExceptionMessage(exc);
                return;
            }

            // add new columns
            //Not unique, so not bothering to use new column-naming convention
            try
            {
                sql = "ALTER TABLE " + TableNamesEnum.Consignors +
                    " ADD CFNamesAndValues NVARCHAR(MAX) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);
            }
            catch (Exception exc)
            {
                _useCaseResponse.AddExceptionMessage(exc);
                return;
            }

            // add new columns
            //Not unique, so not using the new column-naming convention
            try
            {
                sql = "ALTER TABLE " + TableNamesEnum.Suppliers +
                    " ADD CFNamesAndValues NVARCHAR(MAX) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);
            }
            catch (Exception exc)
            {
                _useCaseResponse.AddExceptionMessage(exc);
                return;
            }

            // copy from the old to new CIS NamevalueGroup structure
            try
            {
                // GROUP BY inserts each name/value pair once. For example, two CIS groups that
                // both hold (Color, Red) yield one row.
                sql = "INSERT INTO CISNamesAndValues (CISName, CISValue) " +
                      "SELECT pnv.PropertyName, pnv.PropertyValue " +
                      "FROM PropertyNamesAndValues pnv " +
                      "INNER JOIN PropertyNameAndValueGroups grp ON grp.NameValueGroupID = pnv.NameValueGroupID " +
                      "WHERE grp.GroupType = 'CIS' " +
                      "GROUP BY pnv.PropertyName, pnv.PropertyValue";
                DbManager.ExecuteSQL(sql, null, null, null, true, null, -1, null);
            }
            catch (Exception)
            {
            }

            // copy from the old to new CustomFields namevalueGroup structure
            try
            {
                // Like the CIS copy, rows are grouped. One custom field is inserted per group type
                // and name, with both dates set to the current UTC time.
                sql = "INSERT INTO CustomFields (CFType, CFName, DateCreated, DateLastUpdated) " +
                      "SELECT g.GroupType, p.Title, GetUTCDate(), GetUTCDate() " +
                      "FROM PropertyNamesAndValues p " +
                      "INNER JOIN PropertyNameAndValueGroups g ON g.NameValueGroupID = p.NameValueGroupID " +
                      "GROUP BY g.GroupType, p.Title";
                DbManager.ExecuteSQL(sql, null, null, null, true, null, -1, null);
            }
            catch (Exception)
            {
            }

            // denormalize consignorId and consignorpolicyId
            try
            {
                // Only listings that have a policy but no consignor yet are filled in. Listings
                // whose ConsignorID is already non-zero keep their value.
                sql = "UPDATE l SET l.ConsignorID = p.ConsignorID " +
                      "FROM Listing l " +
                      "INNER JOIN Products p ON p.ProductID = l.ProductID AND l.ConsignorPolicyID > 0 AND l.ConsignorID = 0";
                DbManager.ExecuteSQL(sql, null, null, null, true, null, -1, null);

                // Must run after the Listing update above, so transactions also pick up consignors
                // that were just filled in on their listings.
                sql = "UPDATE t SET t.ConsignorID = l.ConsignorID " +
                      "FROM Transactions t " +
                      "INNER JOIN Listing l ON l.eBayItemID = t.ItemID AND t.ConsignorID = 0 AND l.ConsignorID > 0";
                DbManager.ExecuteSQL(sql, null, null, null, true, null, -1, null);
            }
            catch (Exception)
            {
            }
        }

        private void checkAndUpgradeTo_01_02_0008()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 8))
            {
                return;
            }

            string sql = string.Empty;
            try
            {
                // denormalize consignorId and consignorpolicyId
                sql = "UPDATE l SET l.ConsignorID = p.ConsignorID, l.ConsignorPolicyID = p.ConsignorPolicyID " +
                      "FROM Listing l, Products p " +
                      "WHERE l.ProductID = p.ProductID AND p.ConsignorID > 0";
                // Overwrites both IDs on every listing whose product has a consignor, even where
                // the listing already had values.
                DbManager.ExecuteSQL(sql, null, null, null, true, null, -1, null);

                // Runs after the Listing update so that transactions copy the consignor and policy
                // values just set there. It overwrites any values a transaction already holds.
                sql = "UPDATE t SET t.ConsignorID = l.ConsignorID, t.ConsignorPolicyID = l.ConsignorPolicyID " +
                      "FROM Transactions t, Listing l " +
                      "WHERE t.ItemID = l.eBayItemID AND l.ConsignorID > 0";
                DbManager.ExecuteSQL(sql, null, null, null, true, null, -1, null);
            }
            catch (Exception exc)
            {
                _useCaseResponse.AddExceptionMessage(exc);
                return;
            }
        }

        /// <summary>
        /// Only rows that have a fee total, no FeeXML and an eBay item ID are cleared. Listings
        /// without an item ID keep their totals.
        /// </summary>
        private void checkAndUpgradeTo_01_02_0004()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 4))
            {
                return;
            }

            string sql = string.Empty;
            try
            {
                // To force a refresh from eBay of ALL items (as the xml was corrupted for many of our users)
                sql = "UPDATE " + TableNamesEnum.Listing +
                    " SET TotaleBayFees = NULL WHERE TotaleBayFees IS NOT NULL AND FeeXML IS NULL AND eBayItemID IS NOT NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, null, -1, null);
            }
            catch (Exception exc)
            {
                _useCaseResponse.AddExceptionMessage(exc);
                return;
            }
        }

        /// <summary>
        /// Adding this key fails if any two rows share all four values, or if any of the four
        /// columns allows NULL.
        /// </summary>
        private void checkAndUpgradeTo_01_02_0003()
        {
            if (!CheckIfNeedToUpgrade(1, 2, 3))
            {
                return;
            }

            string sql = string.Empty;
            try
            {
                //To allow EntityeFramework to use the "Merge" operations in stored procedures
                sql = "ALTER TABLE [ViewColumns] ADD CONSTRAINT PK_ViewColumns " +
                    "PRIMARY KEY ([ViewType], [ViewName], [TableName], [ColumnName])";
                DbManager.ExecuteSQL(sql, null, null, null, true, "already has a primary key", -1, null);
            }
            catch (Exception exc)
            {
                _useCaseResponse.AddExceptionMessage(exc);
                return;
            }
        }

        /// <summary>
        /// Added as VARCHAR rather than NVARCHAR. The 1.1.1860 conversion pass turns it into
        /// NVARCHAR(25) only if that pass runs after this step.
        /// </summary>
        private void checkAndUpgradeTo_01_01_1924()
        {
            if (!CheckIfNeedToUpgrade(1, 1, 1924))
            {
                return;
            }

            string sql = string.Empty;
            try
            {
                // Not unique, so not using the new column-naming convention
                sql = "ALTER TABLE " + TableNamesEnum.Purchases + " ADD InvoiceNbr VARCHAR(25) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);
            }
            catch (Exception exc)
            {
                _useCaseResponse.AddExceptionMessage(exc);
                return;
            }
        }

        private void checkAndUpgradeTo_01_01_1907()
        {
            if (!CheckIfNeedToUpgrade(1, 1, 1907))
            {
                return;
            }

            string sql = string.Empty;
            try
            {
                // Not unique, so not using the new column-naming convention
                sql = "ALTER TABLE " + TableNamesEnum.Suppliers + " ADD ContactName NVARCHAR(100) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);
            }
            catch (Exception exc)
            {
                _useCaseResponse.AddExceptionMessage(exc);
                return;
            }
        }

        private void checkAndUpgradeTo_01_01_1897()
        {
            if (!CheckIfNeedToUpgrade(1, 1, 1897))
            {
                return;
            }

            string sql = string.Empty;
            try
            {
                //Not using the @@ PK naming convention here because it has a unique ID we're making the primary key.
                sql = "ALTER TABLE " + TableNamesEnum.eBayMessages + " ADD CONSTRAINT PK_" + TableNamesEnum.eBayMessages +
                    " PRIMARY KEY (MessageID)";
                DbManager.ExecuteSQL(sql, null, null, null, true, "already has a primary key", -1, null);
            }
            catch (Exception exc)
            {
                _useCaseResponse.AddExceptionMessage(exc);
                return;
            }
        }

        private void checkAndUpgradeTo_01_01_1885()
        {
            if (!CheckIfNeedToUpgrade(1, 1, 1885))
            {
                return;
            }

            string sql = string.Empty;
            try
            {
                // Not unique, so not using the new column-naming convention
                sql = "ALTER TABLE " + TableNamesEnum.Products + " ADD StorageLocationBin NVARCHAR(25) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);
                // Not unique, so not using the new column-naming convention
                sql = "ALTER TABLE " + TableNamesEnum.Listing + " ADD ConvertedCurrentPrice DECIMAL(15,2) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);
                // Reached only if both columns were added, so queued RefreshCharities entries
                // survive if either ALTER throws.
                RemoveQueueEntry("RefreshCharities");
            }
            catch (Exception exc)
            {
                _useCaseResponse.AddExceptionMessage(exc);
                return;
            }
        }

        private void RemoveQueueEntry(string requestCode)
        {
            string sql = "DELETE FROM " + TableNamesEnum.Queue +
                         " WHERE RequestCode = @p1" +
                         " AND CurrentStatus != '" + DataObject.CurrentStatusCodeType.Completed + "'";

            var dbParms = DbManager.GetDbParameters(1);
            dbParms[0].Value = (object)requestCode;
            DbManager.ExecuteSQL(sql, dbParms, null, null, true, null, -1, null);
        }

        private void checkAndUpgradeTo_01_01_1870()
        {
            if (!CheckIfNeedToUpgrade(1, 1, 1870))
            {
                return;
            }

            string sql = string.Empty;
        }

        /// <summary>
        /// Failures in the first block and in the per-table conversion are swallowed and are never
        /// recorded on _useCaseResponse.
        /// </summary>
        private void checkAndUpgradeTo_01_01_1860()
        {
            if (!CheckIfNeedToUpgrade(1, 1, 1860))
            {
                return;
            }

            string sql = string.Empty;
            try
            {
                //This was a mistake made in 01_01_1756
                DbManager.DropColumn(Listing, "Unique_eBayItemID");

                // Not unique, so not using the new column-naming convention
                sql = "ALTER TABLE " + TableNamesEnum.Listing + " ADD WLSchedulingError NVARCHAR(MAX) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);
            }
            catch (Exception)
            {
            }

            //Check all fields to see what needs to be updated for this release
            // the Primary Key may need setting on many tables
            // the schema has been updated to be version neutral (same database-agnostic column definitions)
            string formerFieldName = string.Empty;
            string fieldFormerType = string.Empty;
            string pkIndexName_InSqlServer = string.Empty;
            List<string> pkColumns_InSqlServer = null;
            List<string> allIndexColumns_InSqlServer = null;
            Dictionary<string, List<DataRow>> mapOfIndexColumnDetailsByColumnName_InSqlServer = null;
            Dictionary<string, List<DataRow>> mapOfIndexColumnDetailsByIndexName_InSqlServer = null;
            Dictionary<string, DataRow> mapOfDefaultConstraintRowsByColumn_InSqlServer = null;
            Dictionary<string, DataRow> mapOfDefaultConstraintRowsByConstraintName_InSqlServer = null;
            // Every name in TableNamesEnum is processed, each table in its own try, so one failing
            // table leaves the others to be converted.
            foreach (string tableName in Enum.GetNames(typeof(TableNamesEnum)))
            {
                try
                {
                    var enumTableName = (TableNamesEnum)Enum.Parse(typeof(TableNamesEnum), tableName);

                    DataTable dtIndexColumns = DbManager.GetIndexesOnTable(enumTableName, null);

                    pkColumns_InSqlServer = new List<string>();
                    allIndexColumns_InSqlServer = new List<string>();
                    mapOfIndexColumnDetailsByColumnName_InSqlServer = new Dictionary<string, List<DataRow>>();
                    mapOfIndexColumnDetailsByIndexName_InSqlServer = new Dictionary<string, List<DataRow>>();
                    pkIndexName_InSqlServer = string.Empty;
                    PopulateObjsFromIndexColumnsDataTable(dtIndexColumns,
                                                          out pkIndexName_InSqlServer,
                                                          out pkColumns_InSqlServer,
                                                          out allIndexColumns_InSqlServer,
                                                          out mapOfIndexColumnDetailsByColumnName_InSqlServer,
                                                          out mapOfIndexColumnDetailsByIndexName_InSqlServer);

                    //Error logging
                    string pkCols = UtilsType.CollectionToCSV(pkColumns_InSqlServer, true);

                    DataTable dtAllDefaultValueConstraints = DbManager.GetDefaultConstraintsOnTable(enumTableName);

                    mapOfDefaultConstraintRowsByColumn_InSqlServer = new Dictionary<string, DataRow>();
                    mapOfDefaultConstraintRowsByConstraintName_InSqlServer = new Dictionary<string, DataRow>();
                    // Both maps are filled with Dictionary.Add, so two default constraints on one
                    // column, or a repeated constraint name, throw and skip this whole table.
                    PopulateObjsFromDefaultConstraintsDataTable(dtAllDefaultValueConstraints,
                                                                out mapOfDefaultConstraintRowsByColumn_InSqlServer,
                                                                out mapOfDefaultConstraintRowsByConstraintName_InSqlServer);

                    // The enum name is used as the table name, so only tables whose stored name
                    // matches the enum name return any columns.
                    sql = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '" + enumTableName.ToString() + "'";
                    DataTable dtTableColumns = DbManager.ExecuteSelectSQL(sql);

                    //Variables
                    long sqlColumnLength = 0;
                    bool isColumnNullAllowed = false;
                    bool hasRemovedAllPkIndexes = false;
                    List<string> pkIndexesThatWeveDropped = new List<string>();
                    List<string> indexesForWhichDefValsWereRemoved = new List<string>();

                    // Each column has its own try, so one failed conversion does not stop the
                    // rest. Anything already dropped stays recorded and is still re-added after
                    // the loop.
                    foreach (DataRow row in dtTableColumns.Rows)
                    {
                        try
                        {
                            formerFieldName = string.Empty;
                            formerFieldName = (string)row["COLUMN_NAME"];
                            // IS_NULLABLE holds "YES" or "NO". Each ALTER states NULL or NOT NULL
                            // explicitly, because ALTER COLUMN without it does not keep the
                            // column's current nullability.
                            isColumnNullAllowed = ((string)row["IS_NULLABLE"]).ToLower().Equals("yes");

                            sql = string.Empty;
                            if (((string)row["DATA_TYPE"]).ToLower().Equals("varchar"))
                            {
                                // NVARCHAR(n) allows n up to 4000, so longer VARCHARs must become
                                // NVARCHAR(MAX). For example, VARCHAR(4096) becomes NVARCHAR(MAX),
                                // while VARCHAR(250) becomes NVARCHAR(250).
                                sqlColumnLength = Convert.ToInt64(row["CHARACTER_MAXIMUM_LENGTH"]);
                                //eg. password fields which one sets to "MAX" allow up to 2gb in TEXT fields, but only 4kb in NVARCHAR fields
                                if (sqlColumnLength > 4000 || sqlColumnLength == -1)
                                {
                                    sql = "ALTER TABLE " + tableName + " ALTER COLUMN " +
                                      formerFieldName + " " + "NVARCHAR(MAX) " + (isColumnNullAllowed ? "NULL" : "NOT NULL");
                                }
                                else
                                {
                                    sql = "ALTER TABLE " + tableName + " ALTER COLUMN " +
                                      formerFieldName + " " + "NVARCHAR(" + sqlColumnLength + ") " + (isColumnNullAllowed ? "NULL" : "NOT NULL");
                                }
                            }
                            else if (((string)row["DATA_TYPE"]).ToLower().Equals("text"))
                            {
                                sql = "ALTER TABLE " + tableName + " ALTER COLUMN " +
                                      formerFieldName + " " + "NVARCHAR(MAX) " + (isColumnNullAllowed ? "NULL" : "NOT NULL");
                            }
                            // Only varchar and text columns are converted. For every other type,
                            // no index or constraint is touched.
                            if (string.IsNullOrWhiteSpace(sql))
                            {
                                continue;
                            }

                            // SQL Server will not change the type of a column that a primary key,
                            // index or default constraint depends on, so those are dropped before
                            // the ALTER at the end of this block and re-created after the column
                            // loop. The primary key is dropped at most once per table, however
                            // many of its columns are converted.
                            if (pkColumns_InSqlServer.Contains(formerFieldName))
                            {
                                if (!hasRemovedAllPkIndexes)
                                {
                                    DbManager.DropConstraint(pkIndexName_InSqlServer, enumTableName);
                                    hasRemovedAllPkIndexes = true;
                                }
                            }
                            if (mapOfIndexColumnDetailsByColumnName_InSqlServer.ContainsKey(formerFieldName))
                            {
                                foreach (DataRow indexDataRow in mapOfIndexColumnDetailsByColumnName_InSqlServer[formerFieldName])
                                {
                                    string thisIndexName = (indexDataRow["INDEX_NAME"] as string);
                                    // An index over several converted columns shows up under each
                                    // of them, so the dropped names are tracked to drop it only
                                    // once. Only non-primary-key indexes reach this list, because
                                    // primary-key rows never enter the per-column map.
                                    if (!pkIndexesThatWeveDropped.Contains(thisIndexName))
                                    {
                                        DbManager.DropIndexOrConstraint(thisIndexName, enumTableName);
                                        pkIndexesThatWeveDropped.Add(thisIndexName);
                                    }
                                }
                            }
                            if (mapOfDefaultConstraintRowsByColumn_InSqlServer.ContainsKey(formerFieldName))
                            {
                                DataRow drDefVal = mapOfDefaultConstraintRowsByColumn_InSqlServer[formerFieldName];
                                string constraintName = (drDefVal["CONSTRAINT_NAME"] as string);
                                DbManager.DropConstraint(constraintName, enumTableName);
                                indexesForWhichDefValsWereRemoved.Add(constraintName);
                            }

                            DbManager.ExecuteSQL(sql, null, null, null, true, null, -1, null);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    //Re-add removed indexes, Pks and so forth:
                    if (hasRemovedAllPkIndexes)
                    {
                        // Re-added once the PK has been dropped, even if the ALTER for a key
                        // column failed, using the columns collected from the index rows.
                        DbManager.AddPrimaryKey(enumTableName, pkColumns_InSqlServer);
                    }
                    if (pkIndexesThatWeveDropped.Count > 0)
                    {
                        // The map is walked per column, so an index over (A, B) is met under both
                        // A and B. The Remove below re-creates it the first time and skips it the
                        // second.
                        foreach (string indexedColumnName in mapOfIndexColumnDetailsByColumnName_InSqlServer.Keys)
                        {
                            List<DataRow> indexRowsForEachColumnName = mapOfIndexColumnDetailsByColumnName_InSqlServer[indexedColumnName];
                            foreach (DataRow row in indexRowsForEachColumnName)
                            {
                                string indexName = (row["INDEX_NAME"] as string);
                                if (!pkIndexesThatWeveDropped.Contains(indexName))
                                {
                                    continue;
                                }
                                // Columns are taken in the order their rows came from
                                // GetIndexesOnTable, which keeps the original key order when the
                                // index is re-created.
                                List<DataRow> allIndexColumns = mapOfIndexColumnDetailsByIndexName_InSqlServer[indexName];
                                bool isUnique = false;

                                List<string> colsInIndex = new List<string>();
                                foreach (DataRow column in allIndexColumns)
                                {
                                    colsInIndex.Add((column["COLUMN_NAME"] as string));

                                    // The unique flag is overwritten on every row, so the last row
                                    // of the index decides it.
                                    isUnique = Convert.ToBoolean(column["IS_UNIQUE"]);
                                }
                                DbManager.AddIndex(enumTableName, indexName, colsInIndex, isUnique);
                                pkIndexesThatWeveDropped.Remove(indexName);
                            }
                        }
                    }

                    if (indexesForWhichDefValsWereRemoved.Count > 0)
                    {
                        // Default constraints are re-created under their original names with the
                        // stored DEFINITION text, and only for constraints dropped above.
                        foreach (string constraintName in mapOfDefaultConstraintRowsByConstraintName_InSqlServer.Keys)
                        {
                            if (!indexesForWhichDefValsWereRemoved.Contains(constraintName))
                            {
                                continue;
                            }
                            DataRow drDefVal = mapOfDefaultConstraintRowsByConstraintName_InSqlServer[constraintName];
                            string columnName = (drDefVal["COLUMN_NAME"] as string);
                            string constraintDefinition = (drDefVal["DEFINITION"] as string);
                            DbManager.AddDefaultConstraint(enumTableName, columnName, constraintName, constraintDefinition);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Keys one row per column and one per constraint name. A duplicate key throws
        /// ArgumentException from Add.
        /// </summary>
        private void PopulateObjsFromDefaultConstraintsDataTable(DataTable dtDefaultConstraintsOnTable,
            out Dictionary<string, DataRow> mapOfDefaultConstraintRowsByColumnName,
            out Dictionary<string, DataRow> mapOfDefaultConstraintRowsByConstraintName)
        {
            mapOfDefaultConstraintRowsByColumnName = new Dictionary<string, DataRow>();
            mapOfDefaultConstraintRowsByConstraintName = new Dictionary<string, DataRow>();

            foreach (DataRow row in dtDefaultConstraintsOnTable.Rows)
            {
                string constraintName = (row[("CONSTRAINT_NAME")] as string);
                string columnName = (row[("COLUMN_NAME")] as string);

                mapOfDefaultConstraintRowsByColumnName.Add(columnName, row);
                mapOfDefaultConstraintRowsByConstraintName.Add(constraintName, row);
            }
        }

        /// <summary>
        /// Splits index-column rows into primary-key data and per-column and per-index maps of the
        /// other indexes. Example rows (PK_T, Id, pk), (IX_AB, A), (IX_AB, B) give pkColumns [Id],
        /// pkIndexName PK_T, A→1 row, B→1 row and IX_AB→2 rows. An empty table gives an empty name
        /// and empty collections.
        /// </summary>
        private void PopulateObjsFromIndexColumnsDataTable(DataTable dtAllIndexColumnsOnTable, out string pkIndexName,
            out List<string> pkColumns, out List<string> allIndexColumns,
            out Dictionary<string, List<DataRow>> mapOfIndexRowsByColumnName,
            out Dictionary<string, List<DataRow>> mapOfIndexRowsByIndexName)
        {
            allIndexColumns = new List<string>();
            mapOfIndexRowsByColumnName = new Dictionary<string, List<DataRow>>();
            mapOfIndexRowsByIndexName = new Dictionary<string, List<DataRow>>();

            pkIndexName = string.Empty;
            pkColumns = new List<string>();
            foreach (DataRow datarow in dtAllIndexColumnsOnTable.Rows)
            {
                string indexName = (datarow["INDEX_NAME"] as string);
                string columnName = (datarow["COLUMN_NAME"] as string);
                bool isPrimaryKey = Convert.ToBoolean(datarow["IS_PRIMARY_KEY"]);

                // Primary-key rows go only to pkColumns and never into the maps, so primary-key
                // indexes are never re-created through AddIndex.
                if (isPrimaryKey)
                {
                    pkColumns.Add(columnName);

                    // The name is taken from the first primary-key row only. A table has at most
                    // one primary key.
                    if (string.IsNullOrWhiteSpace(pkIndexName))
                    {
                        pkIndexName = (datarow["INDEX_NAME"] as string);
                    }
                }
                else
                {
                    if (!allIndexColumns.Contains(columnName))
                    {
                        allIndexColumns.Add(columnName);
                    }

                    if (!mapOfIndexRowsByColumnName.ContainsKey(columnName))
                    {
                        mapOfIndexRowsByColumnName.Add(columnName, new List<DataRow>());
                    }
                    mapOfIndexRowsByColumnName[columnName].Add(datarow);

                    if (!mapOfIndexRowsByIndexName.ContainsKey(indexName))
                    {
                        mapOfIndexRowsByIndexName.Add(indexName, new List<DataRow>());
                    }
                    mapOfIndexRowsByIndexName[indexName].Add(datarow);
                }
            }
        }

        /// <summary>
        /// A failure on the first ALTER skips the second and is recorded. A TEXT column is turned
        /// into NVARCHAR(MAX) if the 1.1.1860 conversion pass runs after this step.
        /// </summary>
        private void checkAndUpgradeTo_01_01_1850()
        {
            if (!CheckIfNeedToUpgrade(1, 1, 1850))
            {
                return;
            }

            string sql = string.Empty;
            try
            {
                // sql server database generation scripts created this date as NVARCHAR, but the C# code is set to VARCHAR. So mismatch
                sql = "ALTER TABLE " + TableNamesEnum.eBayPaymentProfiles + " ALTER COLUMN PaymentInstructions TEXT NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, null, -1, null);

                // sql server database generation scripts had fields as NVARCHAR MAX, but the C# code is set to TEXT.
                sql = "ALTER TABLE " + TableNamesEnum.ProductsDescription + " ALTER COLUMN Description NVARCHAR(MAX) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, null, -1, null);
            }
            catch (Exception exc)
            {
                _useCaseResponse.AddExceptionMessage(exc);
                return;
            }
        }

        /// <summary>
        /// A length of 4096 is above the NVARCHAR(n) limit of 4000, so if the 1.1.1860 conversion
        /// pass runs after this step, these columns become NVARCHAR(MAX).
        /// </summary>
        private void checkAndUpgradeTo_01_01_1830()
        {
            if (!CheckIfNeedToUpgrade(1, 1, 1830))
            {
                return;
            }

            string sql = string.Empty;
            try
            {
                // sql server database generation scripts created this date as NVARCHAR, but the C# code is set to VARCHAR. So mismatch
                sql = "ALTER TABLE " + TableNamesEnum.eBayShippingProfiles + " ALTER COLUMN ExcludeShipToLocationsAsCSV VARCHAR(4096) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, null, -1, null);

                // sql server database generation scripts created this date as NVARCHAR, but the C# code is set to VARCHAR. So mismatch
                sql = "ALTER TABLE " + TableNamesEnum.eBayShippingProfiles + " ALTER COLUMN ShipToLocationsAsCSV VARCHAR(4096) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, null, -1, null);

            }
            catch (Exception exc)
            {
                _useCaseResponse.AddExceptionMessage(exc);
                return;
            }
        }

        /// <summary>
        /// Each 'false' default becomes bit 0, so existing orders start unpaid, unshipped,
        /// unarchived and unreimbursed. The rollup runs only after all four ADDs succeed.
        /// </summary>
        private void checkAndUpgradeTo_01_01_1820()
        {
            if (!CheckIfNeedToUpgrade(1, 1, 1820))
            {
                return;
            }

            string sql = string.Empty;
            try
            {
                // add new columns
                // Not unique, so not using the new column-naming convention
                bool defaultValue = false;
                sql = "ALTER TABLE " + TableNamesEnum.Orders + " ADD IsPaid BIT NOT NULL DEFAULT '" + defaultValue.ToString().ToLower() + "'";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);
                sql = "ALTER TABLE " + TableNamesEnum.Orders + " ADD IsShipped BIT NOT NULL DEFAULT '" + defaultValue.ToString().ToLower() + "'";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);
                sql = "ALTER TABLE " + TableNamesEnum.Orders + " ADD IsArchived BIT NOT NULL DEFAULT '" + defaultValue.ToString().ToLower() + "'";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);
                sql = "ALTER TABLE " + TableNamesEnum.Orders + " ADD IsReimbursed BIT NOT NULL DEFAULT '" + defaultValue.ToString().ToLower() + "'";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);

                //Obviate the need for the GenerateOrderTransactionsPage (which relied on some fields existing on the Transactions table)
                //(such as the OrderIsRequiringYourAttention field)
                DbManager.RollupTransactionDataIntoItsOrder();
            }
            catch (Exception exc)
            {
                _useCaseResponse.AddExceptionMessage(exc);
                return;
            }
        }

        /// <summary>
        /// VARCHAR(250) becomes NVARCHAR(250) if the 1.1.1860 conversion pass runs after this step.
        /// </summary>
        private void checkAndUpgradeTo_01_01_1810()
        {
            if (!CheckIfNeedToUpgrade(1, 1, 1810))
            {
                return;
            }

            string sql = string.Empty;
            try
            {
                // add new columns
                // Not unique, so not using the new column-naming convention
                sql = "ALTER TABLE " + TableNamesEnum.eBaySellerAccounts + " ADD BusinessName VARCHAR(250) NULL";
                DbManager.ExecuteSQL(sql, null, null, null, true, "must be unique", -1, null);
            }
            catch (Exception exc)
            {
                _useCaseResponse.AddExceptionMessage(exc);
                return;
            }
        }
    }
}
