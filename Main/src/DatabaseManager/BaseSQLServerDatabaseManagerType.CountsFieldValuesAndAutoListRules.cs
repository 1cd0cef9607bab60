/*
 * Reads and writes the listing, product, picture, view, shipping-override, setting and
 * auto-list-rule tables through the shared ExecuteSelectSQL, ExecuteSQL and SaveChanges helpers.
 * Most reads build a SQL string, bind values to @p1, @p2… parameters from GetDbParameters and
 * return the raw DataTable. Multi-row saves load the current rows, add a marker column with
 * AddDeletedColumnToTable and clear the marker on each row they keep or create. They then remove
 * the marker with RemoveDeletedColumnFromTable and hand the table to SaveChanges. The
 * SetFieldValue overloads write a column only when its value really changes, so untouched rows
 * keep their change state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Common;
using Common.DataObject;
using Main.DataObject;
using ebaySvc = eBayAPIManager.ebaySvc;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Links each variation picture to the template: the picture is inserted first to get a
        /// PictureID, then a row keyed by VariationSpecificValue and that PictureID is matched or
        /// created. Rows loaded from the database but never matched keep the marker value they got
        /// from AddDeletedColumnToTable. On the first PictureID of zero or less the loop stops and
        /// false is returned without calling SaveChanges. Pictures inserted in earlier iterations
        /// went through the caller's connection and transaction.
        /// </summary>
        internal bool SaveListingTemplateVariationsPictures(List<ListingVariationPicturesDOType> listingVariationPicturesDOs, long listingTemplateID, System.Data.Common.DbConnection dbConnection, System.Data.Common.DbTransaction dbTransaction)
        {
            bool successfull = true;

            string selectSQL = "SELECT * FROM " + TableNamesEnum.ListingTemplateVariationPictures + " WHERE ListingTemplateID = @p1";

            DbParameter[] dbParameters = this.GetDbParameters(1);

            dbParameters[0].Value = listingTemplateID;

            // Loads every existing picture link for this template, so rows for variations absent
            // from the input can be told apart from the ones kept.
            DataTable dt = ExecuteSelectSQL(selectSQL, dbParameters, dbConnection, dbTransaction);

            // Marker column added to the loaded rows; each row handled in the loop below gets it
            // set to false.
            DataColumn delCol = AddDeletedColumnToTable(dt);

            foreach (ListingVariationPicturesDOType listingVariationPicturesDO in listingVariationPicturesDOs)
            {
                PictureDOType pictureDO = new PictureDOType();
                pictureDO.UploadedPath = listingVariationPicturesDO.PictureURL;
                pictureDO.LocalPath = listingVariationPicturesDO.LocalPicturePath;
                pictureDO.UploadTimeInSecs = listingVariationPicturesDO.UploadTimeInSecs;

                long pictureID;
                MySqlResponseType mySqlResponse;
                // InsertPicture receives the same connection and transaction, so the picture
                // insert and the link save share one unit of work.
                pictureID = this.InsertPicture(out mySqlResponse, pictureDO, dbConnection, dbTransaction);

                if (pictureID <= 0)
                {
                    successfull = false;
                    break;
                }

                // DataTable.Select takes a filter expression, so a single quote in the variation
                // value is doubled: Men's becomes 'Men''s'. VariationSpecificValue must not be
                // null here, or Replace throws.
                DataRow[] drsPictures = dt.Select(string.Format("VariationSpecificValue = '{0}' AND PictureID = {1}", listingVariationPicturesDO.VariationSpecificValue.Replace("'", "''"), pictureID));

                DataRow dr;
                bool isNew = false;

                if (drsPictures.Length > 0)
                {
                    dr = drsPictures[0];
                }
                else
                {
                    dr = dt.NewRow();
                    isNew = true;
                }
                
                // Setting the marker on an existing row would flag it Modified, so AcceptChanges
                // below puts it back to Unchanged; only a real change made by SetFieldValue then
                // marks the row.
                dr[delCol] = false;
                if (!isNew)
                {
                    dr.AcceptChanges();
                }

                this.SetFieldValue(dr, "ListingTemplateID", listingTemplateID);
                this.SetFieldValue(dr, "VariationSpecificValue", listingVariationPicturesDO.VariationSpecificValue);
                this.SetFieldValue(dr, "PictureID", pictureID);

                if (isNew)
                {
                    dt.Rows.Add(dr);
                }
            }

            // The marker is removed before the failure check, so the table's columns are restored
            // even when the method returns false.
            RemoveDeletedColumnFromTable(dt, delCol);

            if (!successfull)
            {
                return false;
            }

            // With an empty input list no row is marked, and the table goes to SaveChanges exactly
            // as AddDeletedColumnToTable and RemoveDeletedColumnFromTable left it.
            return this.SaveChanges(dt, TableNamesEnum.ListingTemplateVariationPictures.ToString(), dbConnection, dbTransaction);
        }

        public int GetCountOfListings()
        {
            int count = 0;
            string tablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            // Filters are supplied by GetCountOfListingsWhereClause and follow the shared WHERE
            // constant; the table prefix aliases the Listing table so those filters can refer to
            // it.
            string sql = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.Listing + " " + tablePrefix + " " + SharedNonUIConstantsType.WHERE + this.GetCountOfListingsWhereClause(true);
            DataTable dt = this.ExecuteSelectSQL(sql);
            // A null table makes dt?.Rows.Count null, and null > 0 is false, so a failed query
            // yields 0 instead of throwing.
            if (dt?.Rows.Count > 0)
            {
                count = Convert.ToInt32(dt.Rows[0][0]);
            }
            return count;
        }

        public int GetCountOfActiveListings()
        {
            int count = 0;
            string tablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            // Same as GetCountOfListings, but restricted by the active-listings filter that the
            // per-profile counts further down also use.
            string sql = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.Listing + " " + tablePrefix + " " + SharedNonUIConstantsType.WHERE + this.GetCountOfActiveListingsWhereClause(null, true, null, null);
            DataTable dt = this.ExecuteSelectSQL(sql);
            if (dt?.Rows.Count > 0)
            {
                count = Convert.ToInt32(dt.Rows[0][0]);
            }
            return count;
        }

        public int GetCountOfProducts(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // The extra product filter is appended with AND directly after the SQL returned by
            // GetProductsViewCountSQL.
            string sql = this.GetProductsViewCountSQL() + " AND " + this.GetCountOfProductsWhereClause();
            int count = ExecuteCountSQL(sql, null, dbConnection, dbTransaction);
            return count;
        }

        /// <summary>
        /// Picture IDs are inlined into the IN list as comma-separated text rather than bound as
        /// parameters.
        /// </summary>
        internal DataTable GetPicturesByIDsIn(List<long> pictureIDsToUpload)
        {
            string pictureIDsCSV = UtilsType.CollectionToCSV(pictureIDsToUpload);
            string sql = "SELECT * FROM " + TableNamesEnum.Pictures + " WHERE PictureID IN (" + pictureIDsCSV + ")";
            return this.ExecuteSelectSQL(sql);
        }

        /// <summary>
        /// Deletes a saved view and its columns after checking that a name was given, that the view
        /// exists and that it is not a system view, unless deleteEvenIfSystemView is set. Each
        /// failed check returns false with a message in errorMessage. On success errorMessage stays
        /// null and true is returned.
        /// </summary>
        internal bool DeleteView(ViewTypeEnum viewType, string viewName, out string errorMessage, bool deleteEvenIfSystemView = false)
        {
            errorMessage = null;
            if (string.IsNullOrWhiteSpace(viewName))
            {
                errorMessage = "No view name specfied for deletion.";
                return false;
            }

            DataTable viewToDelete = this.GetView(viewType, viewName, null, null);
            if (viewToDelete == null || viewToDelete.Rows.Count == 0)
            {
                errorMessage = "No such view.";
                return false;
            }

            // Only the first row returned by GetView is checked for the IsSystem flag.
            if (Convert.ToBoolean(viewToDelete.Rows[0]["IsSystem"]) && !deleteEvenIfSystemView)
            {
                errorMessage = "System view can not be deleted.";
                return false;
            }

            // Column rows are deleted before the view row, so no ViewColumns entry is left
            // pointing at a view that no longer exists.
            string sql = "DELETE FROM " + TableNamesEnum.ViewColumns + " WHERE ViewType = @p1 AND ViewName = @p2";
            DbParameter[] parameters = this.GetDbParameters(2);
            parameters[0].Value = viewType.ToString();
            parameters[1].Value = viewName;
            this.ExecuteSQL(sql, parameters);


            sql = "DELETE FROM " + TableNamesEnum.Views + " WHERE ViewType = @p1 AND ViewName = @p2";
            parameters = this.GetDbParameters(2);
            parameters[0].Value = viewType.ToString();
            parameters[1].Value = viewName;
            this.ExecuteSQL(sql, parameters);

            return true;
        }

        /// <summary>
        /// Returns the distinct item-specific names used by the given listings, sorted by name. A
        /// null or empty result gives an empty list, never null, and a database NULL name is added
        /// as a null entry.
        /// </summary>
        internal List<string> GetListOfISNamesForListingIDs(List<long> listOfListingIDs)
        {
            List<string> listOfISNames = new List<string>();
            var listingIDsCSV = UtilsType.CollectionToCSV(listOfListingIDs);

            string sql = "SELECT DISTINCT Name FROM ListingItemSpecifics WHERE ListingID IN (" + listingIDsCSV + ") ORDER BY Name";

            var dt = this.ExecuteSelectSQL(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return listOfISNames;
            }

            foreach (DataRow dr in dt.Rows)
            {
                listOfISNames.Add(dr["Name"] as string);
            }

            return listOfISNames;
        }

        /// <summary>
        /// Same as GetListOfISNamesForListingIDs, but reads the template item-specifics table keyed
        /// by ListingTemplateID.
        /// </summary>
        internal List<string> GetListOfISNamesForListingTemplateIDs(List<long> listOfListingTemplateIDs)
        {
            List<string> listOfISNames = new List<string>();
            var listingTemplateIDsCSV = UtilsType.CollectionToCSV(listOfListingTemplateIDs);

            string sql = "SELECT DISTINCT Name FROM ListingTemplateItemSpecifics WHERE ListingTemplateID IN (" + listingTemplateIDsCSV + ") ORDER BY Name";

            var dt = this.ExecuteSelectSQL(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return listOfISNames;
            }

            foreach (DataRow dr in dt.Rows)
            {
                listOfISNames.Add(dr["Name"] as string);
            }

            return listOfISNames;
        }

        /// <summary>
        /// Syncs a listing's shipping cost overrides with the list received for an eBay item ID.
        /// Rows are matched on ShippingServiceType plus ShippingServicePriority, the three cost
        /// columns are updated, and rows not in the list keep their initial marker value. If no
        /// listing has that item ID, or the override table cannot be read, nothing is saved.
        /// </summary>
        private void SaveShippingServiceCostOverrideListForItem(string itemID, ebaySvc.ShippingServiceCostOverrideListType shippingServiceCostOverrideList)
        {
            DataTable dt = this.GetListingByeBayItemID(itemID);
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }

            // When several listings share the item ID, only the first returned row's ListingID is
            // used.
            long listingID = Convert.ToInt64(dt.Rows[0]["ListingID"]);
            DataTable scoDT = GetListingShippingCostOverride(listingID);
            if (scoDT == null)
            {
                return;
            }

            DataColumn delCol = AddDeletedColumnToTable(scoDT);

            // A null list or null array skips the loop, so no existing row is marked as kept
            // before the save.
            if (shippingServiceCostOverrideList != null && shippingServiceCostOverrideList.ShippingServiceCostOverride != null)
            {
                foreach (ebaySvc.ShippingServiceCostOverrideType shippingServiceCostOverride in shippingServiceCostOverrideList.ShippingServiceCostOverride)
                {
                    // Type and priority are formatted straight into the filter expression; the
                    // priority is compared as a number.
                    DataRow[] existingDRs = scoDT.Select(string.Format("ShippingServiceType = '{0}' AND ShippingServicePriority = {1}", shippingServiceCostOverride.ShippingServiceType, shippingServiceCostOverride.ShippingServicePriority));

                    bool isNew = false;
                    DataRow dr;
                    if (existingDRs != null && existingDRs.Length > 0)
                    {
                        dr = existingDRs[0];
                    }
                    else
                    {
                        dr = scoDT.NewRow();
                        // Key columns are assigned only on new rows; an existing row already holds
                        // the same values because it was found by them.
                        dr["ListingID"] = listingID;
                        dr["ShippingServiceType"] = shippingServiceCostOverride.ShippingServiceType;
                        dr["ShippingServicePriority"] = shippingServiceCostOverride.ShippingServicePriority;
                        isNew = true;
                    }

                    dr[delCol] = false;
                    if (!isNew)
                    {
                        // Resets the row state changed by the marker assignment, so an override
                        // whose costs are unchanged is not written back.
                        dr.AcceptChanges();
                    }

                    // A missing amount object gives null through ?., and the nullable
                    // SetFieldValue overload then clears the column to DBNull.
                    this.SetFieldValue(dr, "ShippingServiceCost", shippingServiceCostOverride.ShippingServiceCost?.Value);
                    this.SetFieldValue(dr, "ShippingServiceAdditionalCost", shippingServiceCostOverride.ShippingServiceAdditionalCost?.Value);
                    this.SetFieldValue(dr, "ShippingSurcharge", shippingServiceCostOverride.ShippingSurcharge?.Value);

                    if (isNew)
                    {
                        scoDT.Rows.Add(dr);
                    }
                }
            }

            RemoveDeletedColumnFromTable(scoDT, delCol);
            this.SaveChanges(scoDT, TableNamesEnum.ListingShippingCostOverride.ToString());
        }

        internal DataTable GetListingShippingCostOverride(long listingID)
        {
            // Ordered by type, then priority, so callers receive overrides in a fixed order.
            string sql = "SELECT * FROM " + TableNamesEnum.ListingShippingCostOverride + " WHERE ListingID = @p1 ORDER BY ShippingServiceType, ShippingServicePriority";
            DbParameter[] parameters = this.GetDbParameters(1);
            parameters[0].Value = listingID;
            return ExecuteSelectSQL(sql, parameters);
        }

        internal DataTable GetListingTemplateShippingCostOverride(long listingTemplateID)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.ListingTemplateShippingCostOverride + " WHERE ListingTemplateID = @p1 ORDER BY ShippingServiceType, ShippingServicePriority";
            DbParameter[] parameters = this.GetDbParameters(1);
            parameters[0].Value = listingTemplateID;
            return ExecuteSelectSQL(sql, parameters);
        }

        public DataTable GetLatestProductByTitle(string title, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // An exact title match; when several products share a title, ordering by ProductID
            // descending and taking TOP 1 returns the one with the highest ID.
            string sql = "SELECT TOP 1 * FROM Products WHERE Title = @p1 ORDER BY ProductID DESC";
            var parameters = GetDbParameters(1);
            parameters[0].Value = title;
            DataTable dt = ExecuteSelectSQL(sql, parameters, dbConnection, dbTransaction);

            return dt;
        }

        /// <summary>
        /// Loads the override rows for a listing or, when isTemplate is true, for a template, then
        /// saves that table back to the matching table. Because no row is marked between
        /// AddDeletedColumnToTable and RemoveDeletedColumnFromTable, every loaded row stays in the
        /// marker's initial state.
        /// </summary>
        internal void DeleteShippingCostOverride(bool isTemplate, long idToUse)
        {
            DataTable dt = null;
            if (!isTemplate)
            {
                dt = GetListingShippingCostOverride(idToUse);
            }
            else
            {
                dt = GetListingTemplateShippingCostOverride(idToUse);
            }

            var delCol = AddDeletedColumnToTable(dt);
            RemoveDeletedColumnFromTable(dt, delCol);
            if (!isTemplate)
            {
                SaveChanges(dt, TableNamesEnum.ListingShippingCostOverride.ToString());
            }
            else
            {
                SaveChanges(dt, TableNamesEnum.ListingTemplateShippingCostOverride.ToString());
            }
        }

        public DataTable GetPicturesWhoseLocalPathNeedsFixing()
        {
            string sql = "SELECT * FROM Pictures WHERE TITLE IS NOT NULL AND LocalPath LIKE 'http%://%'";
            return ExecuteSelectSQL(sql);
        }

        public DataTable GetAllUniqueLocalPathsThatAreLocal()
        {
            // The complement of the query above for titled rows; a row whose LocalPath is NULL
            // appears in neither result, because NOT LIKE on NULL is not true.
            string sql = "SELECT DISTINCT LocalPath FROM Pictures WHERE TITLE IS NOT NULL AND LocalPath NOT LIKE 'http%://%'";
            return ExecuteSelectSQL(sql);
        }

        # region Set Field Value

        /// <summary>
        /// Each SetFieldValue overload follows the same rule: a value is written only when the
        /// column is DBNull or holds a different value, and null clears a non-null column to
        /// DBNull. A matching value is never reassigned, so it does not touch the row's change
        /// tracking.
        /// </summary>
        internal void SetFieldValue(DataRow dr, string fldName, Nullable<bool> boolValue)
        {
            if (boolValue.HasValue)
            {
                if (Convert.IsDBNull(dr[fldName]))
                {
                    dr[fldName] = boolValue.Value;
                }
                else if (Convert.ToBoolean(dr[fldName]) != boolValue)
                {
                    dr[fldName] = boolValue.Value;
                }
            }
            else
            {
                if (!Convert.IsDBNull(dr[fldName]))
                {
                    dr[fldName] = DBNull.Value;
                }
            }
        }

        internal void SetFieldValue(DataRow dr, string fldName, Nullable<System.DateTime> dateTimeValue)
        {
            if (dateTimeValue.HasValue)
            {
                if (Convert.IsDBNull(dr[fldName]))
                {
                    dr[fldName] = dateTimeValue.Value;
                }
                else if (Convert.ToDateTime(dr[fldName]) != dateTimeValue)
                {
                    dr[fldName] = dateTimeValue.Value;
                }
            }
            else
            {
                if (!Convert.IsDBNull(dr[fldName]))
                {
                    dr[fldName] = DBNull.Value;
                }
            }
        }

        internal void SetFieldValue(DataRow dr, string fldName, Nullable<int> intValue)
        {
            if (intValue.HasValue)
            {
                if (Convert.IsDBNull(dr[fldName]))
                {
                    dr[fldName] = intValue.Value;
                }
                else if (Convert.ToInt32(dr[fldName]) != intValue)
                {
                    dr[fldName] = intValue.Value;
                }
            }
            else
            {
                if (!Convert.IsDBNull(dr[fldName]))
                {
                    dr[fldName] = DBNull.Value;
                }
            }
        }

        internal void SetFieldValue(DataRow dr, string fldName, Nullable<long> longValue)
        {
            if (longValue.HasValue)
            {
                if (Convert.IsDBNull(dr[fldName]))
                {
                    dr[fldName] = longValue.Value;
                }
                else if (Convert.ToInt64(dr[fldName]) != longValue)
                {
                    dr[fldName] = longValue.Value;
                }
            }
            else
            {
                if (!Convert.IsDBNull(dr[fldName])) // database has value in it
                {
                    dr[fldName] = DBNull.Value;
                }
            }
        }

        internal void SetFieldValue(DataRow dr, string fldName, Nullable<double> doubleValue)
        {
            if (doubleValue.HasValue)
            {
                if (Convert.IsDBNull(dr[fldName]))
                {
                    dr[fldName] = doubleValue.Value;
                }
                else if (Convert.ToDouble(dr[fldName]) != doubleValue)
                {
                    dr[fldName] = doubleValue.Value;
                }
            }
            else
            {
                if (!Convert.IsDBNull(dr[fldName]))
                {
                    dr[fldName] = DBNull.Value;
                }
            }
        }

        internal void SetFieldValue(DataRow dr, string fldName, Nullable<decimal> decimalValue)
        {
            if (decimalValue.HasValue)
            {
                if (Convert.IsDBNull(dr[fldName]))
                {
                    dr[fldName] = decimalValue.Value;
                }
                else if (Convert.ToDecimal(dr[fldName]) != decimalValue)
                {
                    dr[fldName] = decimalValue.Value;
                }
            }
            else
            {
                if (!Convert.IsDBNull(dr[fldName]))
                {
                    dr[fldName] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// A null, empty or whitespace-only string counts as no value: "  " clears the column to
        /// DBNull. Comparison is ordinal and case-sensitive, so "abc" replaces "ABC".
        /// </summary>
        internal void SetFieldValue(DataRow dr, string fldName, string stringValue)
        {
            if (!string.IsNullOrWhiteSpace(stringValue))
            {
                if (Convert.IsDBNull(dr[fldName]))
                {
                    dr[fldName] = stringValue;
                }
                else if (Convert.ToString(dr[fldName]) != stringValue)
                {
                    dr[fldName] = stringValue;
                }
            }
            else
            {
                if (!Convert.IsDBNull(dr[fldName]))
                {
                    dr[fldName] = DBNull.Value;
                }
            }
        }
        
        # endregion Set Field Value

        /// <summary>
        /// settingName is used unchanged as a LIKE pattern, so any wildcard has to be in the
        /// argument itself. A null siteCode matches only settings whose SiteID is NULL, not
        /// settings for every site.
        /// </summary>
        public DataTable GetSettingValueForSettingNameStartingWith(string settingName, ebaySvc.SiteCodeType? siteCode = null, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            MySqlResponseType mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.Settings;
            DateTime start = DateTime.UtcNow;

            DataTable settingsDT = null;

            try
            {
                string selectSQL;
                DbParameter[] dbParameters;
                // The site is compared by the enum's name text, since siteCode.Value.ToString() is
                // what gets bound.
                if (siteCode != null)
                {
                    selectSQL = "SELECT * FROM " + TableNamesEnum.Settings + " WHERE SettingName LIKE @p1 AND SiteID = @p2";
                    dbParameters = this.GetDbParameters(2);
                    dbParameters[0].Value = settingName.ToString();
                    dbParameters[1].Value = siteCode.Value.ToString();
                }
                else
                {
                    selectSQL = "SELECT * FROM " + TableNamesEnum.Settings + " WHERE SettingName LIKE @p1 AND SiteID IS NULL";
                    dbParameters = this.GetDbParameters(1);
                    dbParameters[0].Value = settingName.ToString();
                }

                settingsDT = this.ExecuteSelectSQL(selectSQL, dbParameters, dbConnection, dbTransaction);

            }
            catch (Exception exc)
            {
                // Any exception goes to HandleException and the method returns null, so callers
                // must handle a null table.
                HandleException(exc);
            }
            finally
            {
                // The elapsed time is recorded in finally, so it is measured on both success and
                // failure.
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - start).TotalMilliseconds;
            }
            return settingsDT;
        }

        /// <summary>
        /// Maps each payment profile ID to the number of active listings that use it; listings with
        /// no profile are excluded. Example: three active listings on profile 5 and one with none
        /// give {5: 3}. GROUP BY returns one row per profile, so Dictionary.Add never meets a
        /// duplicate key.
        /// </summary>
        public Dictionary<long, long> GetCountOfActiveListingForEachPaymentProfile()
        {
            Dictionary<long, long> profileCount = new Dictionary<long, long>();

            string tablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string sql = "SELECT "+tablePrefix+".WLPaymentProfileID, COUNT(*) FROM "+TableNamesEnum.Listing+" "+tablePrefix+" WHERE "+tablePrefix+".WLPaymentProfileID IS NOT NULL AND "+this.GetCountOfActiveListingsWhereClause(null, true, null, null)+" GROUP BY "+tablePrefix+".WLPaymentProfileID";
            
            var dt = this.ExecuteSelectSQL(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return profileCount;
            }

            foreach (DataRow dr in dt.Rows)
            {
                profileCount.Add(Convert.ToInt64(dr[0]), Convert.ToInt64(dr[1]));
            }

            return profileCount;
        }

        /// <summary>
        /// Same shape as the payment-profile count, grouped by WLShippingProfileID.
        /// </summary>
        public Dictionary<long, long> GetCountOfActiveListingForEachShippingProfile()
        {
            Dictionary<long, long> profileCount = new Dictionary<long, long>();

            string tablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string sql = "SELECT " + tablePrefix + ".WLShippingProfileID, COUNT(*) FROM " + TableNamesEnum.Listing + " " + tablePrefix + " WHERE " + tablePrefix + ".WLShippingProfileID IS NOT NULL AND " + this.GetCountOfActiveListingsWhereClause(null, true, null, null) + " GROUP BY " + tablePrefix + ".WLShippingProfileID";

            var dt = this.ExecuteSelectSQL(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return profileCount;
            }

            foreach (DataRow dr in dt.Rows)
            {
                profileCount.Add(Convert.ToInt64(dr[0]), Convert.ToInt64(dr[1]));
            }

            return profileCount;
        }

        /// <summary>
        /// Same shape as the payment-profile count, grouped by WLReturnProfileID.
        /// </summary>
        public Dictionary<long, long> GetCountOfActiveListingForEachReturnProfile()
        {
            Dictionary<long, long> profileCount = new Dictionary<long, long>();

            string tablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string sql = "SELECT " + tablePrefix + ".WLReturnProfileID, COUNT(*) FROM " + TableNamesEnum.Listing + " " + tablePrefix + " WHERE " + tablePrefix + ".WLReturnProfileID IS NOT NULL AND " + this.GetCountOfActiveListingsWhereClause(null, true, null, null) + " GROUP BY " + tablePrefix + ".WLReturnProfileID";

            var dt = this.ExecuteSelectSQL(sql);
            if (dt == null || dt.Rows.Count == 0)
            {
                return profileCount;
            }

            foreach (DataRow dr in dt.Rows)
            {
                profileCount.Add(Convert.ToInt64(dr[0]), Convert.ToInt64(dr[1]));
            }

            return profileCount;
        }

        public DataTable GetListingTemplateByBTItemID(string btItemID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string selectSQL = "SELECT * FROM " + TableNamesEnum.ListingTemplates + " WHERE BTItemID = @p1";
            DbParameter[] dbParameters = this.GetDbParameters(1);
            dbParameters[0].Value = btItemID;
            DataTable dt = this.ExecuteSelectSQL(selectSQL, dbParameters, dbConnection, dbTransaction);
            return dt;
        }

        /// <summary>
        /// Replaces a product's picture list: all existing links for the product are deleted, then
        /// one row is added per positive picture ID. Sno numbers only the kept IDs, so IDs [7, 0,
        /// 9] become 7 with Sno 1 and 9 with Sno 2.
        /// </summary>
        internal void InsertPicturesForProduct(ProductPictureDOType productPictureDO)
        {
            DeleteAllProductPicturesForProductID(productPictureDO.ProductID);
            // GetEmptyDataTable is given ProductID = -1 as its filter, which yields the
            // ProductPictures table to fill with new rows.
            string whereClauseForGet = ProductPictureDOType._.ProductID + " = -1";
            DataTable productPicturesDT = this.GetEmptyDataTable(TableNamesEnum.ProductPictures, whereClauseForGet);
            int i = 0;
            foreach (var pictureID in productPictureDO.PictureIDs)
            {
                if (pictureID <= 0)
                {
                    continue;
                }
                i++;
                DataRow dr = productPicturesDT.NewRow();
                dr[ProductPictureDOType._.ProductID] = productPictureDO.ProductID;
                dr[ProductPictureDOType._.PictureID] = pictureID;
                dr[ProductPictureDOType._.Sno] = i;
                productPicturesDT.Rows.Add(dr);
            }
            // When no ID is positive, the table has no rows, so the product is left with no
            // pictures after the delete above.
            this.SaveChanges(productPicturesDT, TableNamesEnum.ProductPictures.ToString());
        }

        internal void MarkItemAsEnded(string itemID, DateTime endTime, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Every Listing row with this eBay item ID is updated, not just one.
            string sql = "UPDATE " + TableNamesEnum.Listing + " " +
                " SET ListingStatus = @p1, EndTime = @p2" +
                " WHERE eBayItemID = @p3";

            var parameters = GetDbParameters(3);

            // The status is stored as the enum name text from ListingStatusCodeType.Ended.
            parameters[0].Value = eBayAPIManager.ebaySvc.ListingStatusCodeType.Ended.ToString();
            parameters[1].Value = endTime;
            parameters[2].Value = itemID;

            this.ExecuteSQL(sql, parameters, dbConnection, dbTransaction);
        }

        internal void SetAutoListedIDForListing(long originalListingID, long newlistingID)
        {
            // The condition on AutoListedID means only the first link is recorded; once a non-zero
            // ID is set, later calls leave it unchanged.
            string sql = "UPDATE " + TableNamesEnum.Listing + " SET AutoListedID = @p1 WHERE ListingID = @p2 AND (AutoListedID IS NULL OR AutoListedID = 0)";
            var dbParameters = GetDbParameters(2);
            dbParameters[0].Value = newlistingID;
            dbParameters[1].Value = originalListingID;
            this.ExecuteSQL(sql, dbParameters);
        }

        internal DataTable GetAllActiveFixedPriceUSListingsForSku(string sku)
        {
            // A listing matches if its product SKU or any of its variation SKUs equals the value.
            // UNION drops duplicates, so a listing matching both ways is returned once. The same
            // SKU is bound to @p1 and @p2.
            string sql = "SELECT l.* FROM " + TableNamesEnum.Listing + " l INNER JOIN " + TableNamesEnum.Products + " p ON p.ProductID = l.ProductID " +
                " WHERE l.ListingStatus = 'Active' AND ListingType = 'FixedPrice' AND l.Site = 'US' AND p.SKU = @p1 " +
                " UNION " +
                " SELECT l.* FROM " + TableNamesEnum.Listing + " l INNER JOIN " + TableNamesEnum.ListingVariations + " lv ON lv.ListingID = l.ListingID " +
                " WHERE l.ListingStatus = 'Active' AND ListingType = 'FixedPrice' AND l.Site = 'US' AND lv.SKU = @p2";

            DbParameter[] dbParameters = GetDbParameters(2);
            dbParameters[0].Value = sku;
            dbParameters[1].Value = sku;
            DataTable dt = ExecuteSelectSQL(sql, dbParameters);

            return dt;
        }

        internal DataTable GetAllAutoListRules(bool excludeDisabledRules = false)
        {
            string sql = string.Empty;
            if (excludeDisabledRules)
            {
                // A NULL IsDisabled counts as enabled, so rules never explicitly disabled are
                // included.
                sql = "SELECT * FROM " + TableNamesEnum.AutoListRule + " WHERE (IsDisabled IS NULL OR IsDisabled = 'false')";
            }
            else
            {
                sql = "SELECT * FROM " + TableNamesEnum.AutoListRule;
            }
            sql += " ORDER BY RuleName";
            DataTable dt = this.ExecuteSelectSQL(sql);
            if (dt != null)
            {
                // The table is named after AutoListRule so consumers that look up tables by name
                // can find it.
                dt.TableName = TableNamesEnum.AutoListRule.ToString();
            }
            return dt;
        }

        internal DataTable GetAutoListRuleByID(long ruleID)
        {
            string selectSQL = "SELECT * FROM " + TableNamesEnum.AutoListRule + " WHERE RuleID = @p1";
            DbParameter[] dbParameters = this.GetDbParameters(1);
            dbParameters[0].Value = ruleID;
            DataTable dt = this.ExecuteSelectSQL(selectSQL, dbParameters);
            // The table name is set here too, because SaveAutoListRule passes this table straight
            // to SaveChanges.
            dt.TableName = TableNamesEnum.AutoListRule.ToString();
            return dt;
        }

        /// <summary>
        /// Deletes the rules and their template links for the given IDs; a null or empty list does
        /// nothing.
        /// </summary>
        internal void DeleteAutoListRulesByIDsIN(List<long> ruleIDs)
        {
            if (ruleIDs == null || ruleIDs.Count == 0)
            {
                return;
            }
            string ruleIDsCSV = UtilsType.CollectionToCSV(ruleIDs);

            // Rows in the template link table are removed first, so no template stays linked to a
            // deleted rule.
            string deleteSQL = "DELETE FROM " + TableNamesEnum.ListingTemplatesWithAutoListRule + string.Format(" WHERE RuleID IN ({0})", ruleIDsCSV);
            this.ExecuteSQL(deleteSQL);

            deleteSQL = "DELETE FROM " + TableNamesEnum.AutoListRule + string.Format(" WHERE RuleID IN ({0})", ruleIDsCSV);
            this.ExecuteSQL(deleteSQL);
        }

        internal void EnableDisableAutoListRulesByIDsIN(List<long> ruleIDs, bool disableThem)
        {
            if (ruleIDs == null || ruleIDs.Count == 0)
            {
                return;
            }
            string ruleIDsCSV = UtilsType.CollectionToCSV(ruleIDs);

            // One UPDATE sets IsDisabled for all the given rules: true disables them and false
            // enables them again.
            string disableSQL = "UPDATE " + TableNamesEnum.AutoListRule + " SET IsDisabled = @p1" + string.Format(" WHERE RuleID IN ({0})", ruleIDsCSV);
            DbParameter[] dbParameters = this.GetDbParameters(1);
            dbParameters[0].Value = disableThem;
            this.ExecuteSQL(disableSQL, dbParameters);

        }

        internal void UpdateAutoListRuleNextExecutionTime(long ruleID, DateTime nextExecutionTime)
        {
            string sql = "UPDATE " + TableNamesEnum.AutoListRule + " SET NextExecutionTime = @p1 WHERE RuleID = @p2";
            var dbParameters = GetDbParameters(2);
            dbParameters[0].Value = nextExecutionTime;
            dbParameters[1].Value = ruleID;
            this.ExecuteSQL(sql, dbParameters);
        }

        /// <summary>
        /// Inserts the rule when no row exists for autoListRuleDO.RuleID, otherwise updates that
        /// row. Returns false only when the rule cannot be loaded, or when SaveChanges leaves an
        /// error on the row.
        /// </summary>
        internal bool SaveAutoListRule(AutoListRuleDO autoListRuleDO)
        {
            DataTable dt = GetAutoListRuleByID(autoListRuleDO.RuleID);
            if (dt == null)
            {
                return false;
            }

            DataRow dr = null;
            bool isNewRow = false;
            DateTime now = DateTime.UtcNow;
            if (dt.Rows.Count > 0)
            {
                dr = dt.Rows[0];
            }
            else
            {
                dr = dt.NewRow();
                // DateCreated is set only for new rows; DateLastUpdated below is refreshed on
                // every save with the same UTC instant.
                SetFieldValue(dr, AutoListRuleDO._.DateCreated, now);
                isNewRow = true;
            }

            SetFieldValue(dr, AutoListRuleDO._.RuleName, autoListRuleDO.RuleName);
            SetFieldValue(dr, AutoListRuleDO._.StartTime, autoListRuleDO.StartTime);
            SetFieldValue(dr, AutoListRuleDO._.EndTime, autoListRuleDO.EndTime);
            // The cast to long picks the Nullable<long> SetFieldValue overload for this column.
            SetFieldValue(dr, AutoListRuleDO._.ExecutionIntervalInDays, (long)autoListRuleDO.ExecutionIntervalInDays);
            SetFieldValue(dr, AutoListRuleDO._.IsDisabled, autoListRuleDO.IsDisabled);
            SetFieldValue(dr, AutoListRuleDO._.NextExecutionTime, autoListRuleDO.NextExecutionTime);
            SetFieldValue(dr, AutoListRuleDO._.DateLastUpdated, now);

            if (isNewRow)
            {
                dt.Rows.Add(dr);
                // SaveChanges is given RuleID as the identity column; when the row has no errors
                // afterwards, its RuleID is copied back to the DO so the caller sees the new ID.
                this.SaveChanges(dt, TableNamesEnum.AutoListRule.ToString(), identityColumnName: "RuleID");
                if (!dr.HasErrors)
                {
                    autoListRuleDO.RuleID = Convert.ToInt64(dr[AutoListRuleDO._.RuleID]);
                }
            }
            else
            {
                this.SaveChanges(dt, TableNamesEnum.AutoListRule.ToString(), identityColumnName: "RuleID");
            }

            return !dr.HasErrors;
        }
    }
}
