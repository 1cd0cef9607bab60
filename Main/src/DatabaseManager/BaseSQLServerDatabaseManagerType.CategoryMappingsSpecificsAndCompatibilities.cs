/*
 * Reads and writes the category-related reference tables for one marketplace site: condition
 * values, old-to-new category mappings, category specifics names and values, charities, and
 * vehicle compatibility search names, values and data versions. Reads build a parameterised SELECT
 * with @p1..@pN from GetDbParameters and pass it to ExecuteSelectSQL, along with the caller's
 * connection and transaction when the method accepts them. Several saves follow the same sequence:
 * load the stored rows for the site into a DataTable, add the IsDeleted helper column, upsert one
 * row per incoming object with IsDeleted set to false, remove the helper column, then pass the
 * table to SaveChanges. Save methods that take or return a MySqlResponseType record their inputs
 * and the elapsed milliseconds in its PerformanceDataObject, and they pass exceptions to
 * HandleException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Threading.Tasks;
using Main.DataObject;
using eBayAPIManager.ebaySvc;
using MySql.Data.MySqlClient;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        #region Category Methods

        /// <summary>
        /// Returns the selectable item conditions for a category as NameValueDOType pairs,
        /// inheriting them from the nearest ancestor that has any. Returns null when categoryId is
        /// blank, or when no category up the chain, through "0", has a non-blank ConditionValues.
        /// Returns an empty array when a value exists but has no IDsAndNames segment.
        /// </summary>
        public NameValueDOType[] GetConditionValues(SiteCodeType siteCode, string categoryId, System.Data.Common.DbConnection dbConnection = null, System.Data.Common.DbTransaction dbTransaction = null)
        {
            if (String.IsNullOrWhiteSpace(categoryId))
            {
                return null;
            }

            // Stays null unless a non-blank ConditionValues string is found, which lets the caller
            // tell "no data" apart from an empty list.
            NameValueDOType[] condValues = null;
            String conditionValues = String.Empty;

            // Walks up the category tree one level per pass. Example: 175 has a blank
            // ConditionValues and parent 170, so 170 is queried next. If 170 is also blank and its
            // CategoryParentID is 170 itself, categoryId becomes "0" and one last lookup is made.
            // The loop ends on a missing feature row, a missing category row, a non-blank value,
            // or a blank value at "0".
            while (true)
            {
                String strQuery = "SELECT * FROM " + TableNamesEnum.eBayCategoryFeatures + " WHERE SiteID = @p1 AND CategoryID = @p2";

                DbParameter[] aDbParameters = GetDbParameters(2);
                aDbParameters[0].Value = siteCode.ToString();
                aDbParameters[1].Value = categoryId;

                // Only the first matching feature row is used; any further rows for the same site
                // and category are ignored.
                DataTable dtCategoryFeatures = this.ExecuteSelectSQL(strQuery, aDbParameters, dbConnection, dbTransaction);

                if (dtCategoryFeatures == null || dtCategoryFeatures.Rows.Count == 0)
                {
                    break;
                }

                DataRow drCategoryFeature = dtCategoryFeatures.Rows[0];

                // The as-cast turns DBNull or a non-string column value into null, which the blank
                // check below treats like an empty string.
                conditionValues = drCategoryFeature["ConditionValues"] as string;

                if (String.IsNullOrWhiteSpace(conditionValues))
                {
                    // "0" is the root the walk falls back to, so a blank value there ends the
                    // search with nothing found.
                    if (categoryId.Equals("0"))
                    {
                        break;
                    }
                    else
                    {
                        // This category lookup is called without the caller's dbConnection and
                        // dbTransaction, unlike the feature query above.
                        DataTable dtEbayCategories = this.GetCategoryDetailsForSite(siteCode, categoryId);

                        if (dtEbayCategories == null || dtEbayCategories.Rows.Count == 0)
                        {
                            break;
                        }

                        string parentCategoryId = dtEbayCategories.Rows[0]["CategoryParentID"] as string;

                        // A null parent, or a category that is its own parent, marks the top of a
                        // branch. Jumping to "0" both ends the climb and stops the same ID from
                        // being queried again and again.
                        if (parentCategoryId == null || parentCategoryId.Equals(categoryId))
                        {
                            categoryId = "0";
                        }
                        else
                        {
                            categoryId = parentCategoryId;
                        }

                        continue;
                    }
                }
                else
                {
                    break;
                }
            }

            if (!String.IsNullOrWhiteSpace(conditionValues))
            {
                // ConditionValues is a list of key=value segments joined by "||". Example:
                // "Other=x||IDsAndNames=1000,New;|;3000,Used" splits into two segments. Only the
                // segment starting with IDsAndNames= (matched case-insensitively) is used, and its
                // pairs are separated by ";|;".
                string[] arrKeyValues = conditionValues.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);

                // Starts empty so that, without an IDsAndNames segment, the result is a
                // zero-length array rather than null.
                string[] arrIDAndValue = new string[0];
                foreach (string keyValues in arrKeyValues)
                {
                    if (keyValues.StartsWith("IDsAndNames=", StringComparison.CurrentCultureIgnoreCase))
                    {
                        string idAndValues = keyValues.Substring("IDsAndNames=".Length);
                        arrIDAndValue = idAndValues.Split(new string[] { ";|;" }, StringSplitOptions.RemoveEmptyEntries);
                        // Only the first IDsAndNames segment counts; any later one is ignored.
                        break;
                    }
                }

                condValues = new NameValueDOType[arrIDAndValue.Length];
                int condValuesIndex = 0;

                foreach (string idAndValue in arrIDAndValue)
                {
                    // Each pair is expected as ID,Name. For "1000,New" the entry gets Name "New
                    // [1000]" and Value "1000", so the display text shows the ID while Value holds
                    // the bare ID.
                    string[] arrValue = idAndValue.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    NameValueDOType nameValue = new NameValueDOType();
                    nameValue.Name = arrValue[1] + " [" + arrValue[0] + "]";
                    nameValue.Value = arrValue[0];
                    condValues[condValuesIndex++] = nameValue;
                }
            }

            return condValues;
        }

        #region eBayCategoryMappings
        /// <summary>
        /// Runs the synchronous SaveCategoryMappings on a thread-pool task via
        /// Task.Factory.StartNew and awaits it, so the caller's thread is not blocked. The same
        /// connection and transaction objects are used from inside that task.
        /// </summary>
        public async Task<MySqlResponseType> SaveCategoryMappingsAsync(SiteCodeType siteCode, List<eBayCategoryMappingsDOType> dataObjs, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {

            var response = await Task.Factory.StartNew(() => this.SaveCategoryMappings(siteCode, dataObjs, dbConnection, dbTransaction));

            return response;
        }

        /// <summary>
        /// Upserts old-to-new category mappings for one site. Exceptions are added to the returned
        /// response with AddExceptionMessage and also passed to HandleException; the elapsed time
        /// is recorded in both cases.
        /// </summary>
        public MySqlResponseType SaveCategoryMappings(SiteCodeType siteCode, List<eBayCategoryMappingsDOType> dataObjs, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            var mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.eBayCategoryMapping;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            // dataObjs.Count is read before the try block, so dataObjs must not be null.
            mySqlResponse.PerformanceDataObject.AddInput("Number of Category Mappings", dataObjs.Count.ToString());

            DateTime performanceStartTime = DateTime.UtcNow;
            try
            {
                string strQuery = "SELECT * FROM " + TableNamesEnum.eBayCategoryMappings + " WHERE SiteID = @p1";
                DbParameter[] aDbParameters = GetDbParameters(1);
                aDbParameters[0].Value = siteCode.ToString();

                // All stored mappings for the site are loaded, so rows the incoming list does not
                // touch are still in the table when SaveChanges runs.
                DataTable dataTable = this.ExecuteSelectSQL(strQuery, aDbParameters, dbConnection, dbTransaction);
                // The composite key SiteID plus OldCategoryID lets each old category have only one
                // row in the in-memory table.
                dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["SiteID"], dataTable.Columns["OldCategoryID"] };

                // The helper column is added before the upsert loop because
                // UpdateDataTable_eBayCategoryMappings writes IsDeleted on every row it matches or
                // creates. Rows for old IDs that are absent from dataObjs never get that write.
                DataColumn deletedColumn = AddDeletedColumnToTable(dataTable);

                foreach (eBayCategoryMappingsDOType eBayCategoryMappingDO in dataObjs)
                {
                    this.UpdateDataTable_eBayCategoryMappings(siteCode, dataTable, eBayCategoryMappingDO);
                }

                // The helper column is removed again only after every incoming mapping has been
                // applied, and before the table is saved.
                RemoveDeletedColumnFromTable(dataTable, deletedColumn);

                this.SaveChanges(dataTable, TableNamesEnum.eBayCategoryMappings.ToString(), dbConnection, dbTransaction);
            }
            catch (Exception ex)
            {
                mySqlResponse.AddExceptionMessage(ex);
                this.HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - performanceStartTime).TotalMilliseconds;
            }

            return mySqlResponse;
        }

        /// <summary>
        /// Finds the row for the mapping's OldCategoryID or creates a detached new row, then writes
        /// the key and value columns. A new row is added to the table only after its fields are
        /// set.
        /// </summary>
        private void UpdateDataTable_eBayCategoryMappings(SiteCodeType siteCode, DataTable dataTable, eBayCategoryMappingsDOType eBayCategoryMappingDO)
        {
            string oldCategoryID = eBayCategoryMappingDO.OldCategoryID;

            // Select uses a DataTable filter expression built by string formatting, with the site
            // and ID in single quotes; only the first match is used.
            DataRow[] drs = dataTable.Select(String.Format("SiteID = '{0}' AND OldCategoryID = '{1}'", siteCode, oldCategoryID));

            DataRow dataRow;
            bool isNew = false;
            if (drs.Length != 0)
            {
                dataRow = drs[0];
            }
            else
            {
                dataRow = dataTable.NewRow();
                isNew = true;
            }

            //**** Marked IsDeleted Column as FALSE to protect from deletion ********

            dataRow["IsDeleted"] = false;
            // Calling AcceptChanges right after clearing IsDeleted puts an existing row back to
            // Unchanged, so the IsDeleted write alone does not make the row look Modified. Only
            // the SetFieldValue writes below decide that. Rows already Added in this run are
            // skipped, because AcceptChanges would turn them into Unchanged and they would no
            // longer be inserted.
            if (!isNew && dataRow.RowState != DataRowState.Added)
            {
                dataRow.AcceptChanges();
            }

            //****** Actual Data *****************************************

            SetFieldValue(dataRow, "SiteID", siteCode.ToString());
            SetFieldValue(dataRow, "OldCategoryID", eBayCategoryMappingDO.OldCategoryID);
            SetFieldValue(dataRow, "NewCategoryID", eBayCategoryMappingDO.NewCategoryID);

            // Only new rows are added; existing rows stay in place. If the same OldCategoryID
            // appears twice in one list, the second lookup finds the row from the first, so the
            // later object's NewCategoryID wins.
            if (isNew)
            {
                dataTable.Rows.Add(dataRow);
            }
        }

        #endregion eBayCategoryMappings

        /// <summary>
        /// Follows the mapping chain to its end and returns the last category reached, or
        /// categoryID itself when it has no mapping. Example: with A mapped to B and B mapped to C,
        /// the lookups return B, then C, then an empty string, so C is returned.
        /// </summary>
        internal string GetLatestMappedCategory(SiteCodeType siteCode, string categoryID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string updatedCategoryID = categoryID;

            string oldCategoryID = categoryID;

            while (!String.IsNullOrWhiteSpace(oldCategoryID))
            {
                // oldCategoryID also serves as the loop cursor. An empty result from
                // GetMappedCategory both stops the loop and leaves updatedCategoryID at the last
                // non-empty hop.
                oldCategoryID = GetMappedCategory(siteCode, oldCategoryID, dbConnection, dbTransaction);

                if (!String.IsNullOrWhiteSpace(oldCategoryID))
                {
                    updatedCategoryID = oldCategoryID;
                }
            }

            return updatedCategoryID;
        }

        /// <summary>
        /// Returns the NewCategoryID for one hop, or String.Empty when no mapping row exists.
        /// </summary>
        private string GetMappedCategory(SiteCodeType siteCode, string categoryID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            String sqlQueryStringFormat = "SELECT NewCategoryID FROM " + TableNamesEnum.eBayCategoryMappings + " WHERE SiteID = @p1 AND OldCategoryID = @p2";

            DbParameter[] aDbParameters = GetDbParameters(2);
            aDbParameters[0].Value = siteCode.ToString();
            aDbParameters[1].Value = categoryID;

            DataTable dt = this.ExecuteSelectSQL(sqlQueryStringFormat, aDbParameters, dbConnection, dbTransaction);

            if (dt == null || dt.Rows.Count == 0)
            {
                return String.Empty;
            }
            else
            {
                // Convert.ToString turns a DBNull NewCategoryID into an empty string, which the
                // caller treats the same as no mapping.
                return Convert.ToString(dt.Rows[0][0]);
            }
        }
        #endregion Category Methods

        #region Category Specifics
        /// <summary>
        /// Saves names first, and saves values only if the names were saved. Both steps share one
        /// connection from GetConnection and use no transaction, so a failure in the values step
        /// leaves the saved names in place. Returns false when either step reports failure or when
        /// an exception goes to HandleException; the response carries the two row counts and the
        /// timing.
        /// </summary>
        public bool SaveCategorySpecifics(out MySqlResponseType mySqlResponse, DataTable dtCategorySpecificsNames, DataTable dtCategorySpecificsValues)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.eBayCategorySpecifics;
            mySqlResponse.PerformanceDataObject.AddInput("Number of Names", dtCategorySpecificsNames.Rows.Count.ToString());
            mySqlResponse.PerformanceDataObject.AddInput("Number of Values", dtCategorySpecificsValues.Rows.Count.ToString());

            DateTime performanceStartTime = DateTime.UtcNow;
            try
            {
                bool isSaved = false;

                // The using block disposes the connection after both steps, including when one of
                // them throws.
                using (DbConnection dbConnection = this.GetConnection())
                {
                    isSaved = this.SaveCategorySpecificsNames(dtCategorySpecificsNames, dbConnection, dbTransaction: null);                    

                    if (isSaved)
                    {
                        isSaved = this.SaveCategorySpecificsValues(dtCategorySpecificsValues, dbConnection, dbTransaction: null);
                    }
                }

                // Returning from inside try still runs the finally block, so the elapsed time is
                // recorded on success too.
                return isSaved;
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - performanceStartTime).TotalMilliseconds;
            }

            return false;
        }

        #region Names and Values
        /// <summary>
        /// Loads category specifics names for a site, limited to one category when categoryID is
        /// non-blank. Sets TableName on the returned DataTable to the table's enum name, and
        /// returns null after an exception that HandleException handles.
        /// </summary>
        public DataTable GetCategorySpecificsNames(out MySqlResponseType mySqlResponse, SiteCodeType siteCode, string categoryID = null, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.eBayCategorySpecificsNames;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            mySqlResponse.PerformanceDataObject.AddInput("Category ID", String.IsNullOrWhiteSpace(categoryID) ? "Not specified" : categoryID.ToString());

            DateTime performanceStartTime = DateTime.UtcNow;
            try
            {
                String sqlQueryStringFormat = String.Empty;
                DbParameter[] aDbParameters = null;
                if (String.IsNullOrWhiteSpace(categoryID))
                {
                    sqlQueryStringFormat = "SELECT * FROM " + TableNamesEnum.eBayCategorySpecificsNames + " WHERE SiteID = @p1";

                    aDbParameters = this.GetDbParameters(1);
                    aDbParameters[0].Value = siteCode.ToString();
                }
                else
                {
                    sqlQueryStringFormat = "SELECT * FROM " + TableNamesEnum.eBayCategorySpecificsNames + " WHERE SiteID = @p1 AND CategoryID = @p2";

                    aDbParameters = this.GetDbParameters(2);
                    aDbParameters[0].Value = siteCode.ToString();
                    aDbParameters[1].Value = categoryID;
                }

                DataTable dt = this.ExecuteSelectSQL(sqlQueryStringFormat, aDbParameters, dbConnection, dbTransaction);
                dt.TableName = TableNamesEnum.eBayCategorySpecificsNames.ToString();

                return dt;
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - performanceStartTime).TotalMilliseconds;
            }

            return null;
        }

        /// <summary>
        /// Marks every row whose IsDeleted is true for deletion, then passes the whole table to
        /// SaveChanges with the caller's connection and transaction. Unlike the upsert methods,
        /// this one expects the caller's table to already have an IsDeleted column with no nulls,
        /// since Convert.ToBoolean cannot convert DBNull.
        /// </summary>
        private bool SaveCategorySpecificsNames(DataTable dtCategorySpecifics, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            DataColumn isDeletedColumn = dtCategorySpecifics.Columns["IsDeleted"];

            foreach (DataRow dr in dtCategorySpecifics.Rows)
            {
                if (Convert.ToBoolean(dr[isDeletedColumn]))
                {
                    // For a row loaded from the database, Delete only sets its RowState to Deleted
                    // and leaves it in the collection, so SaveChanges still sees it.
                    dr.Delete();
                }
            }

            return this.SaveChanges(dtCategorySpecifics, TableNamesEnum.eBayCategorySpecificsNames.ToString(), dbConnection, dbTransaction);
        }

        /// <summary>
        /// The filter narrows step by step: site only when categoryID is blank; site and category
        /// when name is blank; site, category and [Name] otherwise. name is ignored whenever
        /// categoryID is blank, and it is not recorded among the response inputs.
        /// </summary>
        public DataTable GetCategorySpecificsValues(out MySqlResponseType mySqlResponse, SiteCodeType siteCode, string categoryID = null, string name = null, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.eBayCategorySpecificsValues;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            mySqlResponse.PerformanceDataObject.AddInput("Category ID", String.IsNullOrWhiteSpace(categoryID) ? "Not specified" : categoryID.ToString());

            DateTime performanceStartTime = DateTime.UtcNow;
            try
            {
                String sqlQueryStringFormat = String.Empty;
                DbParameter[] aDbParameters = null;
                if (String.IsNullOrWhiteSpace(categoryID))
                {
                    sqlQueryStringFormat = "SELECT * FROM " + TableNamesEnum.eBayCategorySpecificsValues + " WHERE SiteID = @p1";

                    aDbParameters = this.GetDbParameters(1);
                    aDbParameters[0].Value = siteCode.ToString();
                }
                else if (String.IsNullOrWhiteSpace(name))
                {
                    sqlQueryStringFormat = "SELECT * FROM " + TableNamesEnum.eBayCategorySpecificsValues + " WHERE SiteID = @p1 AND CategoryID = @p2";

                    aDbParameters = this.GetDbParameters(2);
                    aDbParameters[0].Value = siteCode.ToString();
                    aDbParameters[1].Value = categoryID;
                }
                else
                {
                    sqlQueryStringFormat = "SELECT * FROM " + TableNamesEnum.eBayCategorySpecificsValues + " WHERE SiteID = @p1 AND CategoryID = @p2 AND [Name] = @p3";

                    aDbParameters = this.GetDbParameters(3);
                    aDbParameters[0].Value = siteCode.ToString();
                    aDbParameters[1].Value = categoryID;
                    aDbParameters[2].Value = name;
                }

                // The ORDER BY is appended after whichever WHERE clause was chosen, so every
                // variant returns values grouped by name and sorted by value within each name.
                sqlQueryStringFormat += " ORDER BY [Name], [Value]";

                DataTable dt = this.ExecuteSelectSQL(sqlQueryStringFormat, aDbParameters, dbConnection, dbTransaction);
                dt.TableName = TableNamesEnum.eBayCategorySpecificsValues.ToString();

                return dt;
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - performanceStartTime).TotalMilliseconds;
            }

            return null;
        }

        /// <summary>
        /// Same delete-then-save step as SaveCategorySpecificsNames, applied to the values table.
        /// The caller's table must already have an IsDeleted column with no nulls.
        /// </summary>
        private bool SaveCategorySpecificsValues(DataTable dtCategorySpecificsValues, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            DataColumn isDeletedColumn = dtCategorySpecificsValues.Columns["IsDeleted"];

            foreach (DataRow dr in dtCategorySpecificsValues.Rows)
            {
                if (Convert.ToBoolean(dr[isDeletedColumn]))
                {
                    dr.Delete();
                }
            }

            bool isSaved = this.SaveChanges(dtCategorySpecificsValues, TableNamesEnum.eBayCategorySpecificsValues.ToString(), dbConnection, dbTransaction);

            return isSaved;
        }
        #endregion Names and Values

        #region Get Child CIS Values
        /// <summary>
        /// Returns the dependent specifics values whose ParentName and ParentValue match the given
        /// parent pair within one site and category, sorted by Value. The result of
        /// ExecuteSelectSQL is returned as is, with no exception handling or timing here.
        /// </summary>
        public DataTable GetChildCISValues(SiteCodeType siteCode, string categoryID, string parentName, string parentValue, System.Data.Common.DbConnection dbConnection = null, System.Data.Common.DbTransaction dbTransaction = null)
        {
            String sqlQueryStringFormat = "SELECT * FROM " + TableNamesEnum.eBayCategorySpecificsValues +
                " WHERE SiteID = @p1 AND CategoryID = @p2 AND ParentName = @p3 AND ParentValue = @p4 ORDER BY Value";

            DbParameter[] aDbParameters = GetDbParameters(4);
            aDbParameters[0].Value = siteCode.ToString();
            aDbParameters[1].Value = categoryID;
            aDbParameters[2].Value = parentName;
            aDbParameters[3].Value = parentValue;

            DataTable dt = this.ExecuteSelectSQL(sqlQueryStringFormat, aDbParameters, dbConnection, dbTransaction);

            return dt;
        }
        #endregion Get Child CIS Values
        #endregion Category Specifics

        #region Get Charities
        /// <summary>
        /// Returns CharityID and Name for the site, ordered by Name. The query is run without a
        /// connection or transaction argument.
        /// </summary>
        public DataTable GetAllCharityIDsAndNamesForSite(SiteCodeType siteCode)
        {
            //Charities for eBay Motors are read from the US site
            if (siteCode == SiteCodeType.eBayMotors)
            {
                siteCode = SiteCodeType.US;
            }


            String sqlQueryStringFormat = "SELECT CharityID, Name FROM " + TableNamesEnum.eBayCharities + " WHERE SiteID = @p1 ORDER BY Name";

            DbParameter[] aDbParameters = GetDbParameters(1);
            aDbParameters[0].Value = siteCode.ToString();

            DataTable dtCharities = this.ExecuteSelectSQL(sqlQueryStringFormat, aDbParameters);
            return dtCharities;
        }
        #endregion Get Charities

        #region Save Charities
        /// <summary>
        /// Upserts the site's charities using the same IsDeleted helper-column sequence as the
        /// category mappings, keyed on SiteID plus CharityID. Returns the SaveChanges result, or
        /// false after an exception, since isSaved starts false and is set only by the save. Unlike
        /// SaveCategoryMappings, it does not add exception messages to the response.
        /// </summary>
        public bool SaveCharities(out MySqlResponseType mySqlResponse, SiteCodeType siteCode, List<eBayCharityDOType> eBayCharityDOs, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.eBayCharity;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            mySqlResponse.PerformanceDataObject.AddInput("Number of Charities to save", eBayCharityDOs.Count.ToString());

            DateTime performanceStartTime = DateTime.UtcNow;

            bool isSaved = false;
            try
            {
                var strQuery = "SELECT * FROM " + TableNamesEnum.eBayCharities + " WHERE SiteID = @p1";
                DbParameter[] aDbParameters = GetDbParameters(1);
                aDbParameters[0].Value = siteCode.ToString();

                DataTable dataTable = this.ExecuteSelectSQL(strQuery, aDbParameters, dbConnection, dbTransaction);
                // The composite key matches the filter used in UpdateDataTable_Charities, so each
                // CharityID has only one row per site.
                dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["SiteID"], dataTable.Columns["CharityID"] };

                #region IsDeleted column handling
                DataColumn deletedColumn = AddDeletedColumnToTable(dataTable);

                #endregion IsDeleted column handling

                foreach (eBayCharityDOType eBayCharityDO in eBayCharityDOs)
                {
                    UpdateDataTable_Charities(siteCode, dataTable, eBayCharityDO);
                }

                #region IsDeleted column handling
                RemoveDeletedColumnFromTable(dataTable, deletedColumn);
                #endregion IsDeleted column handling

                isSaved = this.SaveChanges(dataTable, TableNamesEnum.eBayCharities.ToString(), dbConnection, dbTransaction);
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - performanceStartTime).TotalMilliseconds;
            }

            return isSaved;
        }

        /// <summary>
        /// Writes every charity field to the matched or new row, and stamps LastUpdatedOn only when
        /// the row is new or a field actually changed.
        /// </summary>
        private void UpdateDataTable_Charities(SiteCodeType siteCode, DataTable dataTable, eBayCharityDOType eBayCharityDO)
        {
            string charityID = eBayCharityDO.CharityID;

            DataRow[] drs = dataTable.Select(String.Format("SiteID = '{0}' AND CharityID = '{1}'", siteCode, charityID));

            DataRow dataRow;
            bool isNew = false;
            if (drs.Length != 0)
            {
                dataRow = drs[0];
            }
            else
            {
                dataRow = dataTable.NewRow();
                isNew = true;
            }

            //**** Marked IsDeleted Column as FALSE to protect from deletion ********

            dataRow["IsDeleted"] = false;
            // As in the mapping upsert, AcceptChanges resets an existing row, so the LastUpdatedOn
            // check below sees only changes from the field writes, not from clearing IsDeleted.
            if (!isNew && dataRow.RowState != DataRowState.Added)
            {
                dataRow.AcceptChanges();
            }

            //****** Actual Data *****************************************

            this.SetFieldValue(dataRow, "SiteID", siteCode.ToString());
            this.SetFieldValue(dataRow, "CharityID", eBayCharityDO.CharityID);
            this.SetFieldValue(dataRow, "CharityDomain1", eBayCharityDO.CharityDomain1);
            this.SetFieldValue(dataRow, "CharityDomain2", eBayCharityDO.CharityDomain2);
            this.SetFieldValue(dataRow, "CharityDomain3", eBayCharityDO.CharityDomain3);
            this.SetFieldValue(dataRow, "CharityRegion", eBayCharityDO.CharityRegion);
            this.SetFieldValue(dataRow, "Description", eBayCharityDO.Description);
            this.SetFieldValue(dataRow, "ExternalID", eBayCharityDO.ExternalID);
            this.SetFieldValue(dataRow, "LogoURL", eBayCharityDO.LogoURL);
            this.SetFieldValue(dataRow, "LogoURLSelling", eBayCharityDO.LogoURLSelling);
            this.SetFieldValue(dataRow, "Mission", eBayCharityDO.Mission);
            this.SetFieldValue(dataRow, "Name", eBayCharityDO.Name);
            this.SetFieldValue(dataRow, "ShowMultipleDonationAmountInCheckout", eBayCharityDO.ShowMultipleDonationAmountInCheckout);
            this.SetFieldValue(dataRow, "PopularityIndex", eBayCharityDO.PopularityIndex);
            this.SetFieldValue(dataRow, "EIN", eBayCharityDO.EIN);

            // RowState is Modified here only if a SetFieldValue call above changed the row after
            // the AcceptChanges reset, so an unchanged charity keeps its old LastUpdatedOn. A new
            // row is still detached, so its RowState cannot show changes and the stamp is written
            // unconditionally.
            if (!isNew)
            {
                if (dataRow.RowState == DataRowState.Modified)
                {
                    this.SetFieldValue(dataRow, "LastUpdatedOn", DateTime.UtcNow);
                }
            }
            else
            {
                this.SetFieldValue(dataRow, "LastUpdatedOn", DateTime.UtcNow);
            }

            if (isNew)
            {
                dataTable.Rows.Add(dataRow);
            }
        }
        #endregion Save Charities
        #region Compatibilities

        /// <summary>
        /// Stores the names and values version strings for one site and vehicle type as a single
        /// row, inserting that row when none exists. Returns the SaveChanges result, or false after
        /// an exception that HandleException handles.
        /// </summary>
        public bool SaveeBayCompatibilitySearchDataVersion(out MySqlResponseType mySqlResponse, SiteCodeType siteCode, 
                                                            string compatibleVehicleType, string namesVersionPerApi, string valuesVersionPerApi,
                                                            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.eBayCompatibilitySearchDataVersion;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            mySqlResponse.PerformanceDataObject.AddInput("Compatible Vehicle Type", compatibleVehicleType);
            mySqlResponse.PerformanceDataObject.AddInput("Names Version Per Api", namesVersionPerApi);
            mySqlResponse.PerformanceDataObject.AddInput("Values Version Per Api", valuesVersionPerApi);

            DateTime performanceStartTime = DateTime.UtcNow;
            bool isSaved = false;
            try
            {
                var strQuery = "SELECT * FROM " + TableNamesEnum.eBayCompatibilitySearchDataVersion + " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2";
                DbParameter[] aDbParameters = GetDbParameters(2);
                aDbParameters[0].Value = siteCode.ToString();
                aDbParameters[1].Value = compatibleVehicleType;

                DataTable dataTable = this.ExecuteSelectSQL(strQuery, aDbParameters, dbConnection, dbTransaction);
                // The query already limits the table to the one site and vehicle type, so the
                // helper below only has to look at the first row.
                dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["SiteID"], dataTable.Columns["CompatibleVehicleType"] };

                this.UpdateDataTable_eBayCompatibilitySearchDataVersion(siteCode, compatibleVehicleType, dataTable, namesVersionPerApi, valuesVersionPerApi);

                isSaved = this.SaveChanges(dataTable, TableNamesEnum.eBayCompatibilitySearchDataVersion.ToString(), dbConnection, dbTransaction);
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - performanceStartTime).TotalMilliseconds;
            }

            return isSaved;
        }

        /// <summary>
        /// Unlike the other upserts, this one uses no IsDeleted column. The filtered table holds
        /// zero or more rows; the first is updated, or a new row is added when the table is empty.
        /// </summary>
        private void UpdateDataTable_eBayCompatibilitySearchDataVersion(SiteCodeType siteCode, string compatibleVehicleType, 
                                                                        DataTable dataTable, string namesVersionPerApi, string valuesVersionPerApi)
        {
            DataRow dataRow = null;

            bool isNew = false;
            if (dataTable.Rows.Count > 0)
            {
                dataRow = dataTable.Rows[0];
            }
            else
            {
                dataRow = dataTable.NewRow();
                isNew = true;
            }

            if (!isNew)
            {
                // AcceptChanges clears any pending state on the loaded row, so only the field
                // writes below decide whether it is saved as Modified.
                dataRow.AcceptChanges();
            }

            this.SetFieldValue(dataRow, "SiteID", siteCode.ToString());
            this.SetFieldValue(dataRow, "CompatibleVehicleType", compatibleVehicleType);
            this.SetFieldValue(dataRow, "NamesVersion", namesVersionPerApi);
            this.SetFieldValue(dataRow, "ValuesVersion", valuesVersionPerApi);
            
            if (isNew)
            {
                dataTable.Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// Returns a two-element array with NamesVersion at index 0 and ValuesVersion at index 1,
        /// or null when no row exists. DBNull columns come back as empty strings through
        /// Convert.ToString.
        /// </summary>
        public string[] GetCompatibilitiesDataVersion(SiteCodeType siteCode, string compatibleVehicleType, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            var sqlQueryStringFormat = "SELECT * FROM " + TableNamesEnum.eBayCompatibilitySearchDataVersion + " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2";

            DbParameter[] aDbParameters = GetDbParameters(2);
            aDbParameters[0].Value = siteCode.ToString();
            aDbParameters[1].Value = compatibleVehicleType;

            DataTable dt = this.ExecuteSelectSQL(sqlQueryStringFormat, aDbParameters, dbConnection, dbTransaction);

            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                string[] versions = new string[] { Convert.ToString(dt.Rows[0]["NamesVersion"]), Convert.ToString(dt.Rows[0]["ValuesVersion"]) };

                return versions;
            }   
        }

        /// <summary>
        /// Opens its own connection with GetConnection and saves without a transaction, passing a
        /// null dbTransaction explicitly. Returns false after an exception.
        /// </summary>
        public bool SaveeBayCompatibilitySearchNames(out MySqlResponseType mySqlResponse, SiteCodeType siteCode, string compatibleVehicleType, List<eBayCompatibilitySearchNamesDOType> dataObjs)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.eBayCompatibilitySearchNames;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            mySqlResponse.PerformanceDataObject.AddInput("Compatible Vehicle Type", compatibleVehicleType.ToString());
            mySqlResponse.PerformanceDataObject.AddInput("Number of Compatibility Names", dataObjs.Count.ToString());

            DateTime performanceStartTime = DateTime.UtcNow;
            bool isSaved = false;
            try
            {
                using (DbConnection dbConnection = this.GetConnection())
                {
                    DbTransaction dbTransaction = null;
                    isSaved = this.SaveeBayCompatibilitySearchNamesForCompatibleVehicleType(siteCode, compatibleVehicleType, dataObjs, dbConnection, dbTransaction);
                }
            }
            catch (Exception ex)
            {
                isSaved = false;
                this.HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - performanceStartTime).TotalMilliseconds;
            }

            return isSaved;
        }

        /// <summary>
        /// Upserts compatibility search names for one site and vehicle type. It matches existing
        /// rows by Name only, which is enough because the SELECT already limits the table to that
        /// site and type. No primary key is set on this table, unlike in the mapping and charity
        /// saves.
        /// </summary>
        private bool SaveeBayCompatibilitySearchNamesForCompatibleVehicleType(SiteCodeType siteCode, string compatibleVehicleType, List<eBayCompatibilitySearchNamesDOType> dataObjs, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            var strQuery = "SELECT * FROM " + TableNamesEnum.eBayCompatibilitySearchNames + " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2";
            DbParameter[] aDbParameters = GetDbParameters(2);
            aDbParameters[0].Value = siteCode.ToString();
            aDbParameters[1].Value = compatibleVehicleType;

            DataTable dataTable = this.ExecuteSelectSQL(strQuery, aDbParameters, dbConnection, dbTransaction);
            #region IsDeleted column handling
            // The returned column object, not the column name, is used to set IsDeleted in the
            // loop below.
            DataColumn deletedColumn = AddDeletedColumnToTable(dataTable);
            #endregion IsDeleted column handling

            foreach (eBayCompatibilitySearchNamesDOType nameDO in dataObjs)
            {
                // The filter puts Name in single quotes. Duplicate names in dataObjs resolve to
                // the same row, so the last entry's DisplayName and DisplaySequence win.
                DataRow[] drs = dataTable.Select(String.Format("Name = '{0}'", nameDO.Name));

                DataRow dataRow = null;
                bool isNew = false;
                if (drs != null && drs.Length != 0)
                {
                    dataRow = drs[0];
                }
                else
                {
                    dataRow = dataTable.NewRow();
                    isNew = true;
                }

                //**** Marked IsDeleted Column as FALSE to protect from deletion ********
                dataRow[deletedColumn] = false;
                // Same reset as in the other upserts: an existing row goes back to Unchanged so
                // only real field changes mark it Modified, while rows added earlier in this loop
                // stay Added.
                if (!isNew && dataRow.RowState != DataRowState.Added)
                {
                    dataRow.AcceptChanges();
                }

                //****** Actual Data *****************************************

                this.SetFieldValue(dataRow, "SiteID", siteCode.ToString());
                this.SetFieldValue(dataRow, "CompatibleVehicleType", compatibleVehicleType);
                this.SetFieldValue(dataRow, "Name", nameDO.Name);
                this.SetFieldValue(dataRow, "DisplayName", nameDO.DisplayName);
                this.SetFieldValue(dataRow, "DisplaySequence", nameDO.DisplaySequence);

                if (isNew)
                {
                    dataTable.Rows.Add(dataRow);
                }
            }

            #region IsDeleted column handling
            RemoveDeletedColumnFromTable(dataTable, deletedColumn);
            #endregion IsDeleted column handling
            // Saved with the connection that is passed in; SaveeBayCompatibilitySearchNames passes
            // a null transaction.
            return this.SaveChanges(dataTable, TableNamesEnum.eBayCompatibilitySearchNames.ToString(), dbConnection, dbTransaction);
        }

        /// <summary>
        /// Returns the names for a site and vehicle type in DisplaySequence order, straight from
        /// ExecuteSelectSQL.
        /// </summary>
        public DataTable GetCompatibilitySearchNames(SiteCodeType siteCode, string compatibleVehicleType, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            var strQuery = "SELECT * FROM " + TableNamesEnum.eBayCompatibilitySearchNames + " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2 ORDER BY DisplaySequence";
            DbParameter[] aDbParameters = GetDbParameters(2);
            aDbParameters[0].Value = siteCode.ToString();
            aDbParameters[1].Value = compatibleVehicleType;

            return this.ExecuteSelectSQL(strQuery, aDbParameters, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Unlike the other saves in this file, this one opens a transaction on its own connection,
        /// so the values written by SaveeBayCompatibilitySearchValuesForCompatibleVehicleType are
        /// committed or rolled back together.
        /// </summary>
        public bool SaveeBayCompatibilitySearchValues(out MySqlResponseType mySqlResponse, SiteCodeType siteCode, string compatibleVehicleType, List<string> listOfPropertyNamesAndValues)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.eBayCompatibilitySearchValues;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            mySqlResponse.PerformanceDataObject.AddInput("Compatible Vehicle Type", compatibleVehicleType.ToString());
            mySqlResponse.PerformanceDataObject.AddInput("Number of Compatibility Values", listOfPropertyNamesAndValues.Count.ToString());

            DateTime performanceStartTime = DateTime.UtcNow;
            bool isSaved = false;
            DbTransaction dbTransaction = null;
            using (DbConnection dbConnection = this.GetConnection())
            {
                try
                {
                    // The transaction is assigned before the save call so the catch block can roll
                    // it back. If BeginTransaction itself throws, dbTransaction stays null and no
                    // rollback is attempted.
                    dbTransaction = dbConnection.BeginTransaction();

                    isSaved = this.SaveeBayCompatibilitySearchValuesForCompatibleVehicleType(siteCode, compatibleVehicleType, listOfPropertyNamesAndValues, dbConnection, dbTransaction);

                    // Commit runs whatever boolean the save call returned; only an exception leads
                    // to the rollback.
                    dbTransaction.Commit();
                }
                catch (Exception ex)
                {
                    if (dbTransaction != null)
                    {
                        dbTransaction.Rollback();
                    }

                    // The elapsed time recorded in finally covers opening the transaction, the
                    // save, and either the commit or the rollback.
                    this.HandleException(ex);
                }
                finally
                {
                    mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - performanceStartTime).TotalMilliseconds;
                }
            }

            return isSaved;
        }
        #endregion
    }
}
