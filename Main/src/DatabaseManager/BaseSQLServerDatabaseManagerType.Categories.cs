/*
 * Reads and writes the eBay category tree held in the eBayCategories table. Root categories are
 * rows whose CategoryID equals their CategoryParentID. Children are rows that point at a different
 * parent. Expired rows are hidden by all three readers that filter on it.
 * GetAllLeafCategoriesForSpecifiedCategory walks down the tree by calling
 * GetAllChildrenCategoriesForSite repeatedly. SaveCategories loads a whole site's categories and
 * merges incoming categories into that table before one SaveChanges. The category readers record
 * their elapsed time in a MySqlResponseType.
 */
using eBayAPIManager;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Common.DataObject;
using eBayAPIManager.ebaySvc;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// The pattern accepts only a comma-separated list of plain word column names. Each name
        /// may be in square brackets and may be followed by ASC or DESC. For example, "CategoryName
        /// DESC, [CategoryID]" matches, while anything containing a semicolon, a quote or
        /// parentheses does not.
        /// </summary>
        private static readonly Regex SafeCategoryOrderByRegex = new Regex(@"^\s*\[?\w+\]?(\s+(ASC|DESC))?(\s*,\s*\[?\w+\]?(\s+(ASC|DESC))?)*\s*$", RegexOptions.IgnoreCase);

        private static bool IsSafeCategoryOrderBy(string orderBy)
        {
            // Both ORDER BY values are appended to the SQL as raw text, so only a null or blank
            // value, or one that matches the pattern above, is accepted.
            return !string.IsNullOrWhiteSpace(orderBy) && SafeCategoryOrderByRegex.IsMatch(orderBy);
        }

        /// <summary>
        /// Returns the root categories of a site. Errors go to HandleException and make the method
        /// return null. The elapsed time is stored in the out response either way.
        /// </summary>
        public DataTable GetAllRootCategoriesForSite(out MySqlResponseType mySqlResponse, SiteCodeType siteCode, bool includeUSIfMotors, string orderBy = null, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.GetAllRootCategoriesForSite;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());

            DateTime startTime = DateTime.UtcNow;
            try
            {
                // A row counts as expired only when Expired holds the text 'FALSE' negatively,
                // that is, NULL or 'FALSE' keeps the row and any other value hides it.
                string strSql = "SELECT * FROM " + TableNamesEnum.eBayCategories.ToString() + " WHERE (SiteID = @p1 OR SiteID = @p2) AND CategoryID = CategoryParentID AND (Expired IS NULL OR Expired = 'FALSE')";
                if (!IsSafeCategoryOrderBy(orderBy))
                {
                    // Any orderBy that fails the check, including null, quietly falls back to
                    // sorting by CategoryName.
                    strSql += " ORDER BY CategoryName";
                }
                else
                {
                    strSql += " ORDER BY " + orderBy;
                }
                DbParameter[] dbParameters = GetDbParameters(2);

                dbParameters[0].Value = siteCode.ToString();
                // Both site parameters normally hold the same site. Only when the site is
                // eBayMotors and includeUSIfMotors is true does the second one become US, so that
                // rows from both sites come back.
                if (includeUSIfMotors && siteCode == SiteCodeType.eBayMotors)
                {
                    dbParameters[1].Value = SiteCodeType.US.ToString();
                }
                else
                {
                    dbParameters[1].Value = siteCode.ToString();
                }

                return ExecuteSelectSQL(strSql, dbParameters, dbConnection, dbTransaction);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
            return null;
        }

        /// <summary>
        /// Returns the leaf IDs beneath a category. The list CategoriesToSearch works as a
        /// breadth-first queue: its count grows while the loop runs. For example, if A has children
        /// B and C, and C has child D, the visit order is A, B, C, D and the result is B and D. If
        /// categoryID is itself a leaf, the result holds only that ID.
        /// </summary>
        public List<string> GetAllLeafCategoriesForSpecifiedCategory(SiteCodeType siteCode, string categoryID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            List<string> leafCategoryIDs = new List<string>();
            List<string> CategoriesToSearch = new List<string>();

            CategoriesToSearch.Add(categoryID);

            for (int i = 0; i < CategoriesToSearch.Count; ++i)
            {
                string currentID = CategoriesToSearch[i];

                MySqlResponseType mySqlResponse;
                // Motors/US merging is off here, so the walk stays within the given site.
                DataTable dtCategories = GetAllChildrenCategoriesForSite(out mySqlResponse, siteCode, currentID, false, null, dbConnection, dbTransaction);

                if (dtCategories == null)
                {
                    // A failed query returns null. The ID is then neither treated as a leaf nor
                    // expanded, so its whole subtree is left out of the result.
                    continue;
                }

                if (dtCategories.Rows.Count == 0)
                {
                    leafCategoryIDs.Add(currentID);
                }
                else
                {
                    foreach (DataRow drCategory in dtCategories.Rows)
                    {
                        // Children are appended to the list being iterated, so their own children
                        // are looked up later in the same loop.
                        CategoriesToSearch.Add(drCategory["CategoryID"] as string);
                    }
                }
            }
            return leafCategoryIDs;
        }

        /// <summary>
        /// The CategoryParentID != CategoryID condition removes the root's self-reference, so
        /// asking for a root's children does not return the root itself.
        /// </summary>
        public DataTable GetAllChildrenCategoriesForSite(out MySqlResponseType mySqlResponse, SiteCodeType siteCode, string categoryParentId, bool includeUSIfMotors = false, string orderBy = null, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.GetAllChildrenCategoriesForSite;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            // A null categoryParentId throws here, before the try block, so that exception reaches
            // the caller rather than HandleException.
            mySqlResponse.PerformanceDataObject.AddInput("CategoryParentId", categoryParentId.ToString());

            DateTime startTime = DateTime.UtcNow;
            try
            {
                string strSql = "SELECT * FROM " + TableNamesEnum.eBayCategories.ToString() + " WHERE (SiteID = @p1 OR SiteID = @p2) AND CategoryParentID = @p3 AND CategoryParentID != CategoryID AND (Expired IS NULL OR Expired = 'FALSE')";
                if (!IsSafeCategoryOrderBy(orderBy))
                {
                    strSql += " ORDER BY CategoryName";
                }
                else
                {
                    strSql += " ORDER BY " + orderBy;
                }
                DbParameter[] dbParameters = GetDbParameters(3);

                dbParameters[0].Value = siteCode.ToString();
                if (includeUSIfMotors && siteCode == SiteCodeType.eBayMotors)
                {
                    dbParameters[1].Value = SiteCodeType.US.ToString();
                }
                else
                {
                    dbParameters[1].Value = siteCode.ToString();
                }
                dbParameters[2].Value = categoryParentId;

                return ExecuteSelectSQL(strSql, dbParameters, dbConnection, dbTransaction);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
            return null;
        }


        public DataTable GetCategoryDetailsForSite(SiteCodeType siteCode, string categoryId, bool includeUSIfMotors = false, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            MySqlResponseType mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.GetCategoryDetailsForSite;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            mySqlResponse.PerformanceDataObject.AddInput("CategoryId", string.IsNullOrWhiteSpace(categoryId) ? "Not specified" : categoryId.ToString());

            // A blank categoryId returns null before any query runs.
            if (string.IsNullOrWhiteSpace(categoryId))
            {
                return null;
            }
            DateTime startTime = DateTime.UtcNow;
            try
            {
                // No Expired filter is applied here, so expired categories are still returned by
                // ID.
                string strSql = "SELECT * FROM " + TableNamesEnum.eBayCategories.ToString() + " WHERE (SiteID = @p1 OR SiteID = @p2 ) AND CategoryID = @p3";
                DbParameter[] dbParameters = GetDbParameters(3);

                dbParameters[0].Value = siteCode.ToString();
                if (includeUSIfMotors && siteCode == SiteCodeType.eBayMotors)
                {
                    dbParameters[1].Value = SiteCodeType.US.ToString();
                }
                else
                {
                    dbParameters[1].Value = siteCode.ToString();
                }
                dbParameters[2].Value = categoryId;

                return ExecuteSelectSQL(strSql, dbParameters, dbConnection, dbTransaction);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
            return null;
        }

        public async Task<MySqlResponseType> SaveCategoriesAsync(SiteCodeType siteCode, CategoryType[] categories, CategoryType[] category2CSCategories = null, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Runs the synchronous SaveCategories on a task-pool thread and returns its response
            // once that task finishes.
            Task<MySqlResponseType> saveCategoriesTask = Task.Factory.StartNew(() =>
            {
                return SaveCategories(siteCode, categories, category2CSCategories, dbConnection, dbTransaction);
            });

            MySqlResponseType mySqlResponse = await saveCategoriesTask;
            return mySqlResponse;
        }

        public MySqlResponseType SaveCategories(SiteCodeType siteCode, CategoryType[] categories, CategoryType[] category2CSCategories, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            
            MySqlResponseType mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.SaveCategories;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            // A null categories array throws here, outside the try block, so that exception
            // reaches the caller instead of being recorded in the response.
            mySqlResponse.PerformanceDataObject.AddInput("Number of categories to save", categories.Length.ToString());

            DateTime startTime = DateTime.UtcNow;
            try
            {
                string strSql = "SELECT * FROM " + TableNamesEnum.eBayCategories + " WHERE SiteID = @p1";

                DbParameter[] dbParameters = GetDbParameters(1);
                dbParameters[0].Value = siteCode.ToString();

                Task<DataTable> dtCategoriesTask = ExecuteSelectSQLAsync(strSql, dbParameters, dbConnection, dbTransaction);
                // The async query is waited on synchronously, so this method blocks until the
                // whole site's category table is loaded.
                dtCategoriesTask.Wait();
                DataTable dtCategories = dtCategoriesTask.Result;

                // The composite key on SiteID and CategoryID lets the DataTable find rows by that
                // pair. It also makes the table reject a second row with the same pair.
                DataColumn[] primaryKeys = new DataColumn[2];
                primaryKeys[0] =  dtCategories.Columns["SiteID"];
                primaryKeys[1] = dtCategories.Columns["CategoryID"];
                dtCategories.PrimaryKey = primaryKeys;

                // The extra column exists only while the incoming categories are merged. It is
                // removed again before SaveChanges, so it is not part of the table that is written
                // back.
                DataColumn dcDeleted = AddDeletedColumnToTable(dtCategories);

                foreach (CategoryType category in categories)
                {
                    UpdateCategoryData(siteCode, dtCategories, category);
                }

                if (category2CSCategories != null)
                {
                    // The second array is applied after the main one, so where both touch the same
                    // category, its update runs last.
                    foreach (CategoryType category in category2CSCategories)
                    {
                        UpdateCategoryData2(siteCode, dtCategories, category);
                    }
                }

                RemoveDeletedColumnFromTable(dtCategories, dcDeleted);
                SaveChanges(dtCategories, TableNamesEnum.eBayCategories.ToString(), dbConnection, dbTransaction, "");
            }
            catch (Exception ex)
            {
                // Errors are recorded in the returned response and also passed to HandleException.
                // The response is still returned afterwards.
                mySqlResponse.AddExceptionMessage(ex);
                HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }

            return mySqlResponse;
        }
    }
}
