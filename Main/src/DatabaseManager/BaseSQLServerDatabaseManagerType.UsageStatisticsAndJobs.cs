/*
 * Gathers usage statistics for a SQL Server database and reads or updates jobs, folders,
 * categories, listing notes and custom fields, as one part of a partial class. Each method builds
 * a SQL string, mostly from TableNamesEnum names, and passes it to the shared helpers
 * ExecuteSelectSQL, ExecuteCountSQL or ExecuteSQL. Values that change per call go into positional
 * parameters from GetDbParameters, filled in array order to match @p1, @p2. Methods that accept a
 * DbConnection and DbTransaction pass them through so their work can run inside a caller's open
 * transaction. Several readers turn result rows into lookup maps, such as the folder IDs for each
 * item or a category's full path through its ancestors.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows;

using Microsoft.SqlServer.Server;
using MySql.Data.MySqlClient;
using Microsoft.Win32;

using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using eBayAPIManager.BDX;

using Main.DataObject;

#endregion

namespace Main.DatabaseManager {
    public abstract partial class BaseSQLServerDatabaseManagerType {

        #region Interface Methods

        /// <summary>
        /// Returns one row per user database with its total file size in megabytes, and
        /// GetDBSizeInMB reads its result.
        /// </summary>
        internal DataTable GetSpaceUsedByEachDB() {
            // sys.master_files.size is an int count of 8 KB pages, so the arithmetic is integer
            // and gives whole megabytes: 12800 pages * 8 = 102400 KB, and 102400 / 1024 = 100 MB.
            // database_id > 4 leaves out the four system databases. Summing per name adds data and
            // log files together.
            string sql = @"
SELECT 
d.name, ROUND(SUM(mf.size) * 8 / 1024, 2) Size_MBs 
FROM sys.master_files mf
INNER JOIN sys.databases d ON d.database_id = mf.database_id
WHERE d.database_id > 4
GROUP BY d.name 
ORDER BY d.name";
            return ExecuteSelectSQL(sql);
        }

        internal DataTable GetAllListingsFlaggedWithVariationQtySoldGTZero() {
            // DISTINCT is needed because the join returns a listing once for every variation that
            // has sold, so a listing with three sold variations would otherwise appear three
            // times.
            string sql = "SELECT DISTINCT l.* FROM ListingVariations lv INNER JOIN Listing l ON l.ListingID = lv.ListingID WHERE l.IsFlagged = 'true' and lv.QuantitySold > 0 ORDER BY eBayItemID";
            return ExecuteSelectSQL(sql);            
        }

        #region GetNumberOf...

        internal int GetNumComputers() {
            // Counts each computer name once, however many sessions it has recorded.
            string sql = "SELECT COUNT(DISTINCT ComputerName) FROM ClientComputerSessions";
            return ExecuteCountSQL(sql);
        }

        internal int GetNumSites() {
            // Counts the entries in the array that GetSitesConfigured returns for these arguments.
            return GetSitesConfigured(false, null, null).Length;
        }

        internal long GetNumInventoryProducts() {
            string sql = @"SELECT COALESCE(COUNT(*),0)  FROM " + TableNamesEnum.Inventory;
            return ExecuteCountSQL(sql);
        }

        internal long GetNumListings() {
            string sql = @"SELECT COALESCE(COUNT(*),0)  FROM " + TableNamesEnum.Listing;
            return ExecuteCountSQL(sql);
        }

        internal long GetNumActiveListings() {
            // The alias from GetTablePrefix goes after the table name so that the WHERE fragment,
            // and the IsFlagged test in GetNumActiveListingsWithLogo, can qualify columns with it.
            string tp = GetTablePrefix(TableNamesEnum.Listing);
            string sql = @"SELECT COALESCE(COUNT(*),0)  FROM " + TableNamesEnum.Listing + " " + tp + " WHERE " +
               GetCountOfActiveListingsWhereClause(null, true);
            return ExecuteCountSQL(sql);
        }

        internal long GetNumWLScheduledistings() {
            string tp = GetTablePrefix(TableNamesEnum.Listing);
            // Differs from GetNumeBayScheduledistings only in the second argument to
            // GetCountOfScheduledListingsWhereClause, which is true here and false there.
            string sql = "SELECT COALESCE(COUNT(*),0)  FROM " + TableNamesEnum.Listing + " " + tp + " WHERE " +
                         GetCountOfScheduledListingsWhereClause(false, true);
            return ExecuteCountSQL(sql);
        }

        internal long GetNumeBayScheduledistings() {
            string tp = GetTablePrefix(TableNamesEnum.Listing);
            string sql = "SELECT COALESCE(COUNT(*),0)  FROM " + TableNamesEnum.Listing + " " + tp + " WHERE " +
                         GetCountOfScheduledListingsWhereClause(false, false);
            return ExecuteCountSQL(sql);
        }

        internal long GetNumActiveListingsWithLogo() {
            string tp = GetTablePrefix( TableNamesEnum.Listing );
            // Uses the same active-listing filter as GetNumActiveListings and adds IsFlagged =
            // 'true' through the same alias.
            string sql = @"SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.Listing + " " + tp + " WHERE " +
                GetCountOfActiveListingsWhereClause (null, true) + " AND " + tp + ".IsFlagged = 'true'";
            return ExecuteCountSQL(sql);
        }

        internal long GetNumListingsWithVariations() {
            // DISTINCT ListingID counts listings rather than variation rows. A listing with five
            // variations adds one.
            string sql = @"SELECT COALESCE(COUNT(DISTINCT ListingID),0) FROM ListingVariations";
            return ExecuteCountSQL(sql);
        }

        internal long GetNumListingsWithCompatibilities() {
            // Counts listings, not compatibility rows, in the same way as the variations count
            // above.
            string sql = @"SELECT COALESCE(COUNT(DISTINCT ListingID),0) FROM ListingCompatibilities";
            return ExecuteCountSQL(sql);
        }

        internal long GetNumListingsWithBestOffer() {
            string sql = @"SELECT COALESCE(COUNT(DISTINCT ListingID),0) FROM Listing WHERE BestOfferEnabled = 'true'";
            return ExecuteCountSQL(sql);
        }

        internal long GetNumTransactions() {
            // Counting distinct OrderLineItemID means repeated rows for the same line item add
            // only one.
            string sql = @"SELECT COALESCE(COUNT(DISTINCT OrderLineItemID),0) FROM " + TableNamesEnum.Transactions;
            return ExecuteCountSQL(sql);
        }

        internal long GetNumOrders() {
            string sql = @"SELECT COALESCE(COUNT(DISTINCT OrderID),0) FROM " + TableNamesEnum.Orders;
            return ExecuteCountSQL(sql);
        }

        internal long GetNumCategoriesUsed() {
            // get the number of unique primary categories used in listings
            string sql = "SELECT COALESCE(COUNT(DISTINCT PrimaryCategoryID),0) FROM " + TableNamesEnum.Listing;
            return ExecuteCountSQL(sql);
        }

        // Note that we are not bothering to get the listing name in the order sales total table since its difficult to do inner join
        // when you don't know which tables contain which listings
        internal void GetSaleAmountsAndCountsByCurrencies(out Dictionary<string, decimal> mapOfSaleAmountByCurrency, out Dictionary<string, long> mapOfNumOfOrdersByCurrency) {
            // GROUP BY makes each Currency appear once, so the Add calls below never meet a
            // duplicate key within one result. Both maps are created fresh on every call and share
            // the same keys. For example, orders of 10 and 15 in USD give USD -> 25 in the amount
            // map and USD -> 2 in the count map.
            string sql = "SELECT Currency, COALESCE(SUM(SubTotal),0), COALESCE(COUNT(*),0) FROM Orders GROUP BY Currency";
            DataTable transactionResults = ExecuteSelectSQL(sql);
            mapOfSaleAmountByCurrency = new Dictionary<string, decimal>();
            mapOfNumOfOrdersByCurrency = new Dictionary<string, long>();
            foreach (DataRow row in transactionResults.Rows) {
                mapOfSaleAmountByCurrency.Add(row[0] as string, Convert.ToDecimal(row[1]));
                mapOfNumOfOrdersByCurrency.Add(row[0] as string, Convert.ToInt64(row[2]));
            }
        }

        internal int GetNumTwitterAccounts() {
            string sql = @"SELECT COUNT(*) FROM " + TableNamesEnum.TwitterAccounts.ToString();
            return ExecuteCountSQL(sql);
        }

        internal int GetNumFacebookAccounts() {
            string sql = @"SELECT COUNT(*) FROM " + TableNamesEnum.FacebookAccounts.ToString();
            return ExecuteCountSQL(sql);
        }

        internal int GetNumProductCustomFields() {
            string sql = @"SELECT COUNT(*) FROM " + TableNamesEnum.CustomFields.ToString() + " WHERE CFType = '" + CustomFieldTypeEnum.Products + "'";
            return ExecuteCountSQL(sql);
        }

        internal int GetNumAdTemplates() {
            string sql = @"SELECT COUNT(*) FROM " + TableNamesEnum.AdTemplates.ToString();
            return ExecuteCountSQL(sql);
        }

        internal int GetNumAutomationRulesDefined() {
            string sql = @"SELECT COUNT(*) FROM " + TableNamesEnum.ListingAutomationRules.ToString();
            return ExecuteCountSQL(sql);
        }

        internal int GetNumUniqueListingsWithPendingAutomationRule() {
            // Counts rule rows whose ExecutionTime is still NULL, meaning they have not been
            // executed.
            string sql = @"SELECT COUNT(*) FROM " + TableNamesEnum.ListingRules.ToString() + " WHERE ExecutionTime IS NULL";
            return ExecuteCountSQL(sql);
        }

        internal int GetNumConsignors() {
            string sql = @"SELECT COUNT(*) FROM " + TableNamesEnum.Consignors.ToString();
            return ExecuteCountSQL(sql);
        }

        internal int GetNumConsignorPolicies() {
            string sql = @"SELECT COUNT(*) FROM " + TableNamesEnum.ConsignorPolicies.ToString();
            return ExecuteCountSQL(sql);
        }

        internal int GetNumListingsWithConsignor() {
            // Treats a NULL ConsignorID and a ConsignorID of 0 the same way, as a listing with no
            // consignor.
            string sql = @"SELECT COUNT(*) FROM " + TableNamesEnum.Listing.ToString() + " WHERE (ConsignorID IS NOT NULL AND ConsignorID <> 0)";
            return ExecuteCountSQL(sql);
        }

        internal int GetNumPaymentProfiles() {
            string sql = @"SELECT COUNT(*) FROM " + TableNamesEnum.eBayPaymentProfiles.ToString();
            return ExecuteCountSQL(sql);
        }

        internal int GetNumShippingProfiles() {
            string sql = @"SELECT COUNT(*) FROM " + TableNamesEnum.eBayShippingProfiles.ToString();
            return ExecuteCountSQL(sql);
        }

        internal int GetNumReturnPolicyProfiles() {
            string sql = @"SELECT COUNT(*) FROM " + TableNamesEnum.eBayReturnPolicyProfiles.ToString();
            return ExecuteCountSQL(sql);
        }
        #endregion

        /// <summary>
        /// Returns 0 when no user database matches the name. The match uses object Equals on the
        /// name column, so it is an exact, case-sensitive string comparison.
        /// </summary>
        internal int GetDBSizeInMB(string databaseName) {
            DataTable dt = GetSpaceUsedByEachDB();
            int size = 0;
            foreach (DataRow dr in dt.Rows) {
                if (dr[0].Equals(databaseName)) {
                    // The megabyte value is rounded to the nearest whole number before it is
                    // narrowed to int.
                    size = Convert.ToInt32(Math.Round(Convert.ToDouble(dr[1]), 0));
                    break;
                }
            }
            return size;
        }
        /// <summary>
        /// This function gets a job by its LocalDB job ID
        /// </summary>        
        internal DataTable GetJob(string jobID, string inputFileReferenceID) {
            // A row is returned only when both the JobID and the InputFileReferenceID match.
            string sql = @"SELECT * FROM " + TableNamesEnum.Jobs + " WHERE JobID = @p1 AND InputFileReferenceID = @p2";
            DbParameter[] dbParameters = GetDbParameters(2);
            dbParameters[0].Value = jobID;
            dbParameters[1].Value = inputFileReferenceID;
            return ExecuteSelectSQL(sql, dbParameters);
        }

        internal DataTable GetAllNonTerminatedJobsForType(UploadJobTypeEnum jobType) {
            // The three status names come from the JobStatus enum and are written into the SQL as
            // literals. Only the job type is passed as a parameter, as its enum name.
            string sql = @"SELECT * FROM " + TableNamesEnum.Jobs + " WHERE JobType = @p1 AND JobStatus IN " +
                "('" + JobStatus.Created + "'" +
                ",'" + JobStatus.WaitToFinish + "'" +
                ",'" + JobStatus.WaitToStart + "')";
            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = jobType.ToString();
            return ExecuteSelectSQL(sql, dbParameters);
        }

        internal DataTable GetAllJobsWithStatus(JobStatus jobStatus) {
            // Newest jobs come first. The status is compared by its enum name.
            string sql = @"SELECT * FROM " + TableNamesEnum.Jobs + " WHERE JobStatus = @p1 ORDER BY CreationTime DESC";
            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = jobStatus.ToString();
            return ExecuteSelectSQL(sql, dbParameters);
        }

        internal DateTime? GetDateOfLastAccountEntry(string eBayItemID, DbConnection dbConnection, DbTransaction dbTransaction) {
            // MAX over no matching rows still returns one row holding NULL, which is why the
            // DBNull check below is needed as well as the empty-table check.
            string sql = @"SELECT MAX(Date) FROM AccountEntries WHERE ItemID = @p1";
            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = eBayItemID;
            DataTable dt = ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction);
            if (dt == null || dt.Rows.Count == 0) {
                return null;
            }
            if (dt.Rows[0][0] is DBNull) {
                return null;
            }
            // Unlike GetDateOfLastestAccountEntry, this value is not marked as UTC, so its Kind is
            // whatever the conversion produces.
            return Convert.ToDateTime(dt.Rows[0][0]);
        }

        internal void UpdateListingTemplateToShowItWasSubmitted(long listingTemplateID) {
            // GetUTCDate stamps the submission time on the server. Clearing SubmissionError and
            // WaitingToUpload in the same statement stops the template from showing a stale error
            // or a pending upload.
            string sql = @"UPDATE " + TableNamesEnum.ListingTemplates + " SET DateLastListingCreated = GetUTCDate(), SubmissionError = NULL, WaitingToUpload = 'false'  WHERE ListingTemplateID = @p1";
            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = listingTemplateID;
            ExecuteSQL(sql, dbParameters);
        }

        internal void DeleteListingTemplateByID(long listingTemplateID) {
            string sql = @"DELETE FROM " + TableNamesEnum.ListingTemplates + " WHERE ListingTemplateID = @p1";
            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = listingTemplateID;
            ExecuteSQL(sql, dbParameters);
        }

        internal Dictionary<long, List<long>> GetFolderIDsForProductIDs(List<long> productIDsToProcess) {
            // The IDs are joined into a comma-separated list and written directly into the IN
            // clause. Only the content type code is fixed text, and there are no parameters.
            string listingIDsCSV = UtilsType.CollectionToCSV<long>(productIDsToProcess, false);
            // FolderContents.ContentID is compared as text, so ProductID is converted to NVARCHAR
            // for the join. The ContentType code keeps rows for other kinds of content out of the
            // result, and the join to Folders drops rows whose folder no longer exists.
            string sql = @"SELECT p.ProductID, fc.FolderID FROM FolderContents fc INNER JOIN Folders f ON f.FolderID = fc.FolderID INNER JOIN Products p ON fc.ContentID = CONVERT(NVARCHAR(50), p.ProductID) WHERE fc.ContentType = 'PR' AND p.ProductID IN (" + listingIDsCSV + ")";
            DataTable dt = ExecuteSelectSQL(sql);

            // Groups folder IDs under each product. Rows (7,10), (7,12) and (9,10) give {7:
            // [10,12], 9: [10]}. A product that is in no folder is absent from the map, not mapped
            // to an empty list.
            Dictionary<long, List<long>> mapProductIDToFolderIDs = new Dictionary<long, List<long>>();
            foreach (DataRow row in dt.Rows) {
                long productID = Convert.ToInt64(row["ProductID"]);
                long folderID = Convert.ToInt64(row["FolderID"]);
                List<long> folderIDs = null;
                if (mapProductIDToFolderIDs.TryGetValue(productID, out folderIDs) == false) {
                    folderIDs = new List<long>();
                    mapProductIDToFolderIDs.Add(productID, folderIDs);
                }
                folderIDs.Add(folderID);
            }
            return mapProductIDToFolderIDs;
        }

        internal Dictionary<long, List<long>> GetFolderIDsForListingIDs(List<long> listingIDsToProcess, DbConnection dbConnection, DbTransaction dbTransaction) {
            string listingIDsCSV = UtilsType.CollectionToCSV<long>(listingIDsToProcess, false);
            // Same shape as GetFolderIDsForProductIDs, but it matches listings with their own
            // content type code and runs on the caller's connection and transaction.
            string sql = @"SELECT l.ListingID, fc.FolderID FROM FolderContents fc INNER JOIN Folders f ON f.FolderID = fc.FolderID INNER JOIN Listing l ON fc.ContentID = CONVERT(NVARCHAR(50), l.ListingID) WHERE fc.ContentType = 'LI' AND l.ListingID IN (" + listingIDsCSV + ")";
            DataTable dt = ExecuteSelectSQL(sql, null, dbConnection, dbTransaction);

            // Builds the map in the same way as for products. Each row appends its folder to the
            // listing's list and creates the list on first sight.
            Dictionary<long, List<long>> mapListingIDToFolderIDs = new Dictionary<long, List<long>>();
            foreach (DataRow row in dt.Rows) {
                long listingID = Convert.ToInt64(row["ListingID"]);
                long folderID = Convert.ToInt64(row["FolderID"]);
                List<long> folderIDs = null;
                if (mapListingIDToFolderIDs.TryGetValue(listingID, out folderIDs) == false) {
                    folderIDs = new List<long>();
                    mapListingIDToFolderIDs.Add(listingID, folderIDs);
                }
                folderIDs.Add(folderID);
            }
            return mapListingIDToFolderIDs;
        }

        internal Dictionary<long, List<long>> GetFolderIDsForListingTemplateIDs(
            List<long> listingTemplateIDsToProcess, DbConnection dbConnection, DbTransaction dbTransaction) {

            string listingIDsCSV = UtilsType.CollectionToCSV<long>(listingTemplateIDsToProcess, false);
            // Same join pattern for listing templates. The ORDER BY makes each template's folder
            // list come out in ascending folder order.
            string sql = @"SELECT lt.ListingTemplateID, fc.FolderID FROM FolderContents fc INNER JOIN Folders f ON f.FolderID = fc.FolderID INNER JOIN ListingTemplates lt ON fc.ContentID = CONVERT(NVARCHAR(50), lt.ListingTemplateID) WHERE fc.ContentType = 'LT' AND lt.ListingTemplateID IN (" + listingIDsCSV + ") ORDER BY lt.ListingTemplateID, fc.FolderID";
            DataTable dt = ExecuteSelectSQL(sql, null, dbConnection, dbTransaction);

            // Listing templates with no folder rows are left out of the returned map.
            Dictionary<long, List<long>> mapListingTemplateIDToFolderIDs = new Dictionary<long, List<long>>();
            foreach (DataRow row in dt.Rows) {
                long listingTemplateID = Convert.ToInt64(row["ListingTemplateID"]);
                long folderID = Convert.ToInt64(row["FolderID"]);
                List<long> folderIDs = null;
                if (mapListingTemplateIDToFolderIDs.TryGetValue(listingTemplateID, out folderIDs) == false) {
                    folderIDs = new List<long>();
                    mapListingTemplateIDToFolderIDs.Add(listingTemplateID, folderIDs);
                }
                folderIDs.Add(folderID);
            }
            return mapListingTemplateIDToFolderIDs;
        }

        internal Dictionary<string, List<long>> GetFolderIDsForOrderLineItemIDs(FolderTypeEnum folderType, List<string> orderLineItemIDsToProcess) {
            // Here the IDs are strings, and CollectionToCSV is called with true, where the numeric
            // variants pass false.
            string olids = UtilsType.CollectionToCSV<string>(orderLineItemIDsToProcess, true);
            // ContentID is matched directly against the text OrderLineItemID with no conversion.
            // Rows are filtered by the folder's FolderType, passed as its enum name, rather than
            // by a content type code.
            string sql = @"SELECT t.OrderLineItemID, fc.FolderID FROM FolderContents fc INNER JOIN Folders f ON f.FolderID = fc.FolderID INNER JOIN Transactions t ON fc.ContentID = t.OrderLineItemID WHERE f.FolderType = @p1 AND t.OrderLineItemID IN (" + olids + ") ORDER BY t.OrderLineItemID, fc.FolderID";
            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = folderType.ToString();
            DataTable dt = ExecuteSelectSQL(sql, dbParameters);

            // Keyed by OrderLineItemID string, and each list holds folder IDs in ascending order
            // because of the ORDER BY.
            Dictionary<string, List<long>> mapListingIDToFolderIDs = new Dictionary<string, List<long>>();
            foreach (DataRow row in dt.Rows) {
                string olid = Convert.ToString(row["OrderLineItemID"]);
                long folderID = Convert.ToInt64(row["FolderID"]);
                List<long> folderIDs = null;
                if (mapListingIDToFolderIDs.TryGetValue(olid, out folderIDs) == false) {
                    folderIDs = new List<long>();
                    mapListingIDToFolderIDs.Add(olid, folderIDs);
                }
                folderIDs.Add(folderID);
            }
            return mapListingIDToFolderIDs;
        }

        public DataTable GetCategories(SiteCodeType? siteCode, bool prependeSiteCode = false, DbConnection dbConnection = null, DbTransaction dbTransaction = null) {
            // WHERE 1 = 1 lets the optional site filter be appended with AND. SiteIDAndCategoryID
            // is built in SQL with the same 'site:category' form as the lookup keys below.
            string sql = @"SELECT SiteID, CategoryID, CategoryName, CategoryParentID, LeafCategory, (SiteID + ':' + CategoryID) AS SiteIDAndCategoryID FROM " + TableNamesEnum.eBayCategories + " WHERE 1 = 1";
            DbParameter[] dbParameters = null;
            // A null siteCode returns categories for every site. Otherwise the site's enum name is
            // matched against SiteID.
            if (siteCode != null) {
                sql += " AND SiteID = @p1";
                dbParameters = GetDbParameters(1);
                dbParameters[0].Value = siteCode.ToString();
            }
            DataTable dt = ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction);
            // The table is named after eBayCategories so callers can identify it, for example
            // after merging or binding.
            dt.TableName = TableNamesEnum.eBayCategories.ToString();

            // store category id to parent cat id for convient lookup later
            Dictionary<string, DataRow> mapSiteIDAndCategoryIDToCategoryRow = new Dictionary<string, DataRow>();
            foreach (DataRow row in dt.Rows) {
                mapSiteIDAndCategoryIDToCategoryRow.Add(row["SiteID"] as string + ":" + row["CategoryID"], row);
            }

            // prepend the name and the site code, etc the category name
            HashSet<DataRow> rowsToDelete = new HashSet<DataRow>();
            int index = 0;
            foreach (DataRow row in dt.Rows) {
                index++;
                try {
                    // A NULL or false LeafCategory marks the row for removal, so only leaf
                    // categories are returned. Non-leaf rows are never renamed, so parent names
                    // read during the walk stay as single names.
                    if (row["LeafCategory"] == DBNull.Value || Convert.ToBoolean(row["LeafCategory"]) == false) {
                        rowsToDelete.Add(row);
                        continue;
                    }
                    DataRow curRow = row;
                    StringBuilder builder = new StringBuilder();
                    builder.Append(row["CategoryName"]);
                    // Walks up the parent chain and puts each ancestor's name in front. The walk
                    // stops at a root, where the parent ID is NULL or equal to the row's own ID,
                    // or when a parent is missing from the map. For example, leaf "Phones" under
                    // root "Electronics" becomes "Electronics -> Phones".
                    while (curRow["CategoryParentID"] != DBNull.Value && !(curRow["CategoryParentID"] as string).Equals(curRow["CategoryID"] as string)) {
                        string siteCodeExtracted = curRow["SiteID"] as string;
                        string categoryParentID = curRow["CategoryParentID"] as string;
                        if (!mapSiteIDAndCategoryIDToCategoryRow.ContainsKey(siteCodeExtracted + ":" + categoryParentID)) {
                            // A missing parent is only logged at debug level. The path built so
                            // far is kept, so the name starts from the highest ancestor that was
                            // found.
                            LogManagerType.LogDebug(LogManager, "Missing Category: " + categoryParentID + " for site: " + siteCodeExtracted);
                            break;
                        }
                        DataRow parentRow = mapSiteIDAndCategoryIDToCategoryRow[siteCodeExtracted + ":" + categoryParentID];
                        builder.Insert(0, parentRow["CategoryName"] + " -> ");
                        curRow = parentRow;
                    }
                    row["CategoryName"] = builder.ToString();
                    if (prependeSiteCode == true) {
                        // With prependeSiteCode the site is put in front, for example "[US] ->
                        // Electronics -> Phones".
                        row["CategoryName"] = "[" + row["SiteID"] + "] -> " + row["CategoryName"];
                    }
                } catch (Exception ex) {
                    // A failure on one row is logged and the loop goes on. That row keeps whatever
                    // CategoryName it had when the exception was thrown.
                    LogManagerType.LogException(LogManager, ex);
                }
            }

            // delete unwanted rows
            foreach (DataRow row in rowsToDelete) {
                dt.Rows.Remove(row);
            }

            return dt;
        }

        /// <summary>
        /// Gathers every descendant folder, breadth first. childrenFolderIDs works as a queue that
        /// the loop reads through by index while appending each query's children. Folder 1 with
        /// children 2 and 3, and folder 2 with child 4, grows the list 1 -&gt; 1,2,3 -&gt; 1,2,3,4
        /// and runs one query per entry, four in all.
        /// </summary>
        internal DataTable GetAllChildrenFolders(out List<long> childrenFolderIDs, long folderID, bool includeOriginalFolderID, DbConnection dbConnection, DbTransaction dbTransaction) {
            string sql = @"SELECT * FROM " + TableNamesEnum.Folders + " WHERE ParentFolderID = @p1";
            childrenFolderIDs = new List<long>();
            childrenFolderIDs.Add(folderID);
            int index = 0;
            DataTable dt = null;
            if (includeOriginalFolderID == true) {
                // When the starting folder is included, its own row starts the result, so the
                // child rows are merged into it.
                dt = GetFolderByID(folderID, dbConnection, dbTransaction);
            }
            while (index < childrenFolderIDs.Count) {
                DbParameter[] dbParameters = GetDbParameters(1);
                dbParameters[0].Value = childrenFolderIDs[index];
                DataTable dt2 = ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction);
                // The first child query's table becomes the result when there is no starting row.
                // Later results are merged into it, so the rows keep their order of depth.
                if (dt == null) {
                    dt = dt2;
                } else {
                    dt.Merge(dt2);
                }
                foreach (DataRow row in dt2.Rows) {
                    childrenFolderIDs.Add(Convert.ToInt64(row["FolderID"]));
                }
                index++;
            }
            // The starting ID is seeded into the list only to drive the first query, and is
            // removed again when the caller did not ask for it.
            if (includeOriginalFolderID == false) {
                childrenFolderIDs.Remove(folderID);
            }
            // The table is renamed only if one was produced, so the name matches the Folders
            // table.
            if (dt != null) {
                dt.TableName = TableNamesEnum.Folders.ToString();
            }
            return dt;
        }

        internal void SetParentFolder(long folderID, long parentFolderID, DbConnection dbConnection, DbTransaction dbTransaction) {
            string sql = @"UPDATE " + TableNamesEnum.Folders + " SET ParentFolderID = @p1 WHERE FolderID = @p2";
            DbParameter[] dbParameters = GetDbParameters(2);
            // A parentFolderID of zero or less stores NULL, which detaches the folder from any
            // parent.
            if (parentFolderID > 0) {
                dbParameters[0].Value = parentFolderID;
            } else {
                dbParameters[0].Value = DBNull.Value;
            }
            dbParameters[1].Value = folderID;
            ExecuteSQL(sql, dbParameters, dbConnection, dbTransaction);
        }

        internal void UpdateNotes(bool isTemplate, long ID, string notes, DbConnection dbConnection, DbTransaction dbTransaction) {
            string tableName = string.Empty;
            string idFieldName = string.Empty;
            // isTemplate chooses between the ListingTemplates and Listing tables and their ID
            // columns. Only these two fixed names are ever written into the SQL.
            if (isTemplate == true) {
                tableName = TableNamesEnum.ListingTemplates.ToString();
                idFieldName = "ListingTemplateID";
            } else {
                tableName = TableNamesEnum.Listing.ToString();
                idFieldName = "ListingID";
            }
            string sql = @"UPDATE " + tableName + " SET Notes = @p1 WHERE " + idFieldName + " = @p2";
            DbParameter[] dbParameters = GetDbParameters(2);
            // Null, empty or whitespace-only notes are stored as NULL, not as an empty string.
            if (string.IsNullOrWhiteSpace(notes) == true) {
                dbParameters[0].Value = DBNull.Value;
            } else {
                dbParameters[0].Value = notes;
            }
            dbParameters[1].Value = ID;
            ExecuteSQL(sql, dbParameters, dbConnection, dbTransaction);
        }

        internal void UpdateCustomFieldNamesAndValues(bool isTemplate, long ID, string cfNamesAndValues, DbConnection dbConnection, DbTransaction dbTransaction) {
            string tableName = string.Empty;
            string idFieldName = string.Empty;
            // Chooses the table and ID column in the same way as UpdateNotes.
            if (isTemplate == true) {
                tableName = TableNamesEnum.ListingTemplates.ToString();
                idFieldName = "ListingTemplateID";
            } else {
                tableName = TableNamesEnum.Listing.ToString();
                idFieldName = "ListingID";
            }
            string sql = @"UPDATE " + tableName + " SET CFNamesAndValues = @p1 WHERE " + idFieldName + " = @p2";
            DbParameter[] dbParameters = GetDbParameters(2);
            // A blank value clears CFNamesAndValues to NULL. Any other text is stored exactly as
            // given.
            if (string.IsNullOrWhiteSpace(cfNamesAndValues) == true) {
                dbParameters[0].Value = DBNull.Value;
            } else {
                dbParameters[0].Value = cfNamesAndValues;
            }
            dbParameters[1].Value = ID;
            ExecuteSQL(sql, dbParameters, dbConnection, dbTransaction);
        }

        internal DateTime? GetDateOfLastestAccountEntry() {
            string sql = @"SELECT MAX(Date) FROM " + TableNamesEnum.AccountEntries;
            DataTable dt = ExecuteSelectSQL(sql);
            // MAX on an empty table gives one row holding NULL, so that case returns null.
            // SpecifyKind labels the stored time as UTC without shifting it.
            if (dt.Rows.Count > 0 && dt.Rows[0][0] != DBNull.Value ) {
                return DateTime.SpecifyKind(Convert.ToDateTime(dt.Rows[0][0]), DateTimeKind.Utc);
            }
            return null;
        }

        internal DateTime? GetDateOfFirstListing() {
            string sql = @"SELECT MIN(StartTime) FROM " + TableNamesEnum.Listing;
            DataTable dt = ExecuteSelectSQL(sql);
            // Uses the same null handling and UTC labelling as GetDateOfLastestAccountEntry,
            // applied to the earliest listing StartTime.
            if (dt.Rows.Count > 0 && dt.Rows[0][0] != DBNull.Value) {
                return DateTime.SpecifyKind(Convert.ToDateTime(dt.Rows[0][0]), DateTimeKind.Utc);
            }
            return null;
        }

        /// <summary>
        /// This function determines if SubTitle is used by the user on the database
        /// </summary>
        /// <returns>true if subtitle is used</returns>
        internal bool IsUsingSubTitle() {
            // The count includes only products whose subtitle is neither NULL nor an empty string.
            string sql = @"SELECT COALESCE(COUNT(SubTitle),0) FROM " + TableNamesEnum.Products + " WHERE SubTitle IS NOT NULL AND SubTitle != ''";
            return ExecuteCountSQL(sql) > 0;
        }

        /// <summary>
        /// This function determines if the AdTemplateID is needed
        /// </summary>
        /// <returns>true if the AdTemplateID is going to be used</returns>
        internal bool IsUsingAdTemplate() {
            // True as soon as at least one ad template row exists.
            string sql = @"SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.AdTemplates;
            return ExecuteCountSQL(sql) > 0;
        }

        internal bool IsUsingDimensions() {
            // A product counts when any package dimension is present. Because IS NOT NULL already
            // matches a stored 0, the > 0 tests add nothing.
            string sql = @"SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.Products + " WHERE PackageLength IS NOT NULL OR PackageWidth IS NOT NULL OR PackageHeight IS NOT NULL OR PackageLength > 0 OR PackageWidth > 0 OR PackageHeight > 0";
            return ExecuteCountSQL(sql) > 0;
        }

        internal bool IsUsingWeight() {
            // As with dimensions, any non-NULL weight field makes this true, including a stored 0.
            string sql = @"SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.Products + " WHERE WeightMajor IS NOT NULL OR WeightMinor IS NOT NULL OR WeightMajor > 0 OR WeightMinor > 0";
            return ExecuteCountSQL(sql) > 0;
        }

        internal bool IsUsingUniqueIDs() {
            // True when any product has at least one of these identifier columns filled in. An
            // empty string also counts, because only NULL is excluded.
            string sql = @"SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.Products + " WHERE UPC IS NOT NULL OR ISBN IS NOT NULL OR ISBN_13 IS NOT NULL OR EAN IS NOT NULL OR Brand IS NOT NULL OR MPN IS NOT NULL";
            return ExecuteCountSQL(sql) > 0;
        }

        internal bool IsUsingConsignor() {
            string sql = @"SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.Consignors;
            return ExecuteCountSQL(sql) > 0;
        }

        internal bool IsUsingCharity() {
            // Both NULL and empty CharityID values count as unused.
            string sql = @"SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.Listing + " WHERE CharityID IS NOT NULL AND CharityID != ''";
            return ExecuteCountSQL(sql) > 0;
        }

        internal bool IsUsingSecondCategory() {
            // Both NULL and empty secondary category IDs are ignored.
            string sql = @"SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.Listing + " WHERE SecondaryCategory_CategoryID IS NOT NULL AND SecondaryCategory_CategoryID != ''";
            return ExecuteCountSQL(sql) > 0;
        }

        internal bool IsUsingBestOffer() {
            string sql = @"SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.Listing + " WHERE BestOfferEnabled = 'true'";
            return ExecuteCountSQL(sql) > 0;
        }

        internal bool IsUsingVariations() {
            // Any variation row at all makes this true.
            string sql = @"SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.ListingVariations + "";
            return ExecuteCountSQL(sql) > 0;
        }


        internal DataTable GetAllActiveListingsWithSKU(string sku, DbConnection dbConnection, DbTransaction dbTransaction) {
            // The status is compared by the enum's name string, and only listings whose product
            // has exactly this SKU are returned.
            string sql = "SELECT l.* FROM Listing l INNER JOIN Products p ON p.ProductID = l.ProductID WHERE l.ListingStatus = @p1 AND p.SKU = @p2";
            DbParameter[] dbParameters = GetDbParameters(2);
            dbParameters[0].Value = ListingStatusCodeType.Active.ToString();
            dbParameters[1].Value = sku;
            return ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction);
        }

        internal DataTable GetAllVariationPicturesForListingTemplateID(long listingTemplateID) {
            string tpLTVP = GetTablePrefix(TableNamesEnum.ListingTemplateVariationPictures);
            string tpP = GetTablePrefix(TableNamesEnum.Pictures);
            // SELECT * returns the columns of both joined tables, so each picture's details come
            // back alongside its variation link row for the given template.
            string sql = @"SELECT * FROM " +
                TableNamesEnum.ListingTemplateVariationPictures + " " + tpLTVP + " INNER JOIN " +
                TableNamesEnum.Pictures + " " + tpP + " ON " +
                tpP + ".PictureID = " + tpLTVP + ".PictureID WHERE " +
                tpLTVP + ".ListingTemplateID = @p1";
            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = listingTemplateID;
            return ExecuteSelectSQL(sql, dbParameters);
        }
        #endregion
    }
}
