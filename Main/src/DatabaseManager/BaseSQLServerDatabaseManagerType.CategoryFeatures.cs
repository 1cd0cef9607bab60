/*
 * Category and category-feature data for eBay sites is merged into DataTables and read back from
 * the eBayCategoryFeatures table. UpdateCategoryData and UpdateCategoryData2 copy fields from an
 * API CategoryType into an in-memory table matched on SiteID and CategoryID. SaveCategoryFeatures
 * loads a site's feature rows, merges every returned category plus the site defaults through
 * UpdateCategoryFeatureData, and writes the table back with SaveChanges. GetFeatureValueAsString
 * and IsFeatureEnabled resolve a feature by walking from a category up through its parents via
 * GetCategoryDetailsForSite, ending at the pseudo-category "0", and the named getters are thin
 * wrappers over them. GetLeafCategorySupportingCompatibleVehicleType combines these lookups to
 * pick a leaf category for a vehicle type.
 */
using System;
using System.Data;
using System.Data.Common;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Merges one category into dtCategories. It finds the row for the site and category ID, or
        /// builds a new one, then copies each field through SetFieldValue; a new row joins the
        /// table only at the end.
        /// </summary>
        private void UpdateCategoryData(
            eBayAPIManager.ebaySvc.SiteCodeType siteCode,
            DataTable dtCategories,
            eBayAPIManager.ebaySvc.CategoryType category)
        {
            DataRow dataRow;
            string categoryId = category.CategoryID;
            // The filter quotes both values, so the match is on the enum name from
            // siteCode.ToString() and on the category ID as a string; when several rows match,
            // only the first is updated.
            DataRow[] foundRows = dtCategories.Select(string.Format(
                "SiteID = '{0}' AND CategoryID = '{1}'",
                siteCode.ToString(),
                categoryId));
            bool isNew = false;
            if (foundRows.Length == 0)
            {
                // NewRow gives a detached row with the table's schema; it is not part of
                // dtCategories until the Add at the end.
                dataRow = dtCategories.NewRow();
                isNew = true;
            }
            else
            {
                dataRow = foundRows[0];
            }
            // Clearing IsDeleted marks the category as present in the current data; rows this
            // method never reaches keep whatever IsDeleted value they had.
            dataRow["IsDeleted"] = false;

            if (!isNew)
            {
                // For an existing row, AcceptChanges sets its state back to Unchanged and takes
                // the current values as originals, so the IsDeleted reset alone is not recorded as
                // an edit; only the field writes below can make the row Modified.
                dataRow.AcceptChanges();
            }

            SetFieldValue(dataRow, "SiteID", siteCode.ToString());
            SetFieldValue(dataRow, "CategoryID", category.CategoryID);
            // Each optional flag is written as a null bool? when its Specified companion is false,
            // so a value eBay did not send is kept apart from an explicit false; when the flag is
            // true the actual value is passed.
            SetFieldValue(
                dataRow, "AutoPayEnabled",
                (category.AutoPayEnabledSpecified == false) ? default(bool?) : category.AutoPayEnabled);
            SetFieldValue(
                dataRow, "B2BVATEnabled",
                (category.B2BVATEnabledSpecified == false) ? default(bool?) : category.B2BVATEnabled);
            SetFieldValue(
                dataRow, "BestOfferEnabled",
                (category.BestOfferEnabledSpecified == false) ? default(bool?) : category.BestOfferEnabled);
            SetFieldValue(
                dataRow, "CategoryLevel",
                (category.CategoryLevelSpecified == false) ? default(int?) : category.CategoryLevel);
            SetFieldValue(dataRow, "CategoryName", category.CategoryName);
            // Only the first entry of CategoryParentID is stored; when the array is null or empty
            // the column is not touched, so an existing row keeps its old parent and a new row
            // keeps the column default.
            if (category.CategoryParentID != null && category.CategoryParentID.Length > 0)
            {
                SetFieldValue(dataRow, "CategoryParentID", category.CategoryParentID[0]);
            }
            SetFieldValue(
                dataRow, "CatalogEnabled",
                (category.CatalogEnabledSpecified == false) ? default(bool?) : category.CatalogEnabled);
            SetFieldValue(
                dataRow, "Expired",
                (category.ExpiredSpecified == false) ? default(bool?) : category.Expired);
            SetFieldValue(
                dataRow, "IntlAutosFixedCat",
                (category.IntlAutosFixedCatSpecified == false) ? default(bool?) : category.IntlAutosFixedCat);
            SetFieldValue(
                dataRow, "LeafCategory",
                (category.LeafCategorySpecified == false) ? default(bool?) : category.LeafCategory);
            SetFieldValue(
                dataRow, "LSD",
                (category.LSDSpecified == false) ? default(bool?) : category.LSD);
            SetFieldValue(
                dataRow, "ORPA",
                (category.ORPASpecified == false) ? default(bool?) : category.ORPA);
            SetFieldValue(
                dataRow, "ORRA",
                (category.ORRASpecified == false) ? default(bool?) : category.ORRA);
            SetFieldValue(
                dataRow, "SellerGuaranteeEligible",
                (category.SellerGuaranteeEligibleSpecified == false) ? default(bool?) : category.SellerGuaranteeEligible);
            SetFieldValue(
                dataRow, "Virtual",
                (category.VirtualSpecified == false) ? default(bool?) : category.Virtual);

            if (isNew)
            {
                // Adding last means the row enters the table with SiteID and CategoryID already
                // set, which matters when the table has a key on those columns.
                dtCategories.Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// Updates only CatalogEnabled on a row that already exists for the site and category; a
        /// category not found in dtCategories is ignored rather than added, and no IsDeleted or
        /// AcceptChanges handling is done.
        /// </summary>
        private void UpdateCategoryData2(
            eBayAPIManager.ebaySvc.SiteCodeType siteCode,
            DataTable dtCategories,
            eBayAPIManager.ebaySvc.CategoryType category)
        {
            string categoryId = category.CategoryID;
            DataRow[] foundRows = dtCategories.Select(string.Format(
                "SiteID = '{0}' AND CategoryID = '{1}'",
                siteCode.ToString(),
                categoryId));
            DataRow dataRow;
            if (foundRows.Length == 0)
            {
                return;
            }
            else
            {
                dataRow = foundRows[0];
            }

            SetFieldValue(
                dataRow, "CatalogEnabled",
                (category.CatalogEnabledSpecified == false) ? default(bool?) : category.CatalogEnabled);
        }

        /// <summary>
        /// Returns a feature's value as text for a category, inherited from the nearest ancestor
        /// that has a non-blank value, or an empty string when none is found. featureName must be a
        /// column of eBayCategoryFeatures, since indexing a DataRow with an unknown column name
        /// throws.
        /// </summary>
        public string GetFeatureValueAsString(
            eBayAPIManager.ebaySvc.SiteCodeType siteCode,
            string categoryId,
            string featureName,
            DbConnection dbConnection = null,
            DbTransaction dbTransaction = null
            )
        {
            string val = string.Empty;

            // A blank or null category ID is read as "0", so the lookup starts at the row that
            // holds the site defaults.
            if (string.IsNullOrWhiteSpace(categoryId))
            {
                categoryId = "0";
            }

            // Each pass reads one category's row. Example: if category 123 has an empty value and
            // its parent is 45, the next pass reads 45; if 45 is also empty and is its own parent,
            // the pass after that reads "0", and the loop then stops whether or not a value was
            // found.
            while (true)
            {
                string query = "SELECT * FROM " + TableNamesEnum.eBayCategoryFeatures +
                    " WHERE SiteID = @p1 AND CategoryID = @p2";

                DbParameter[] dbParameters = GetDbParameters(2);
                dbParameters[0].Value = siteCode.ToString();
                dbParameters[1].Value = categoryId;

                DataTable dtCategoryFeatures = ExecuteSelectSQL(
                    query, dbParameters, dbConnection, dbTransaction, true);

                // A missing row ends the walk at once, so a category without a feature row does
                // not inherit from its parents and the result is an empty string.
                if (dtCategoryFeatures == null || dtCategoryFeatures.Rows.Count == 0)
                {
                    // eBay did not return category features for the specified category.
                    break;
                }

                DataRow row = dtCategoryFeatures.Rows[0];
                if (row[featureName] != DBNull.Value)
                {
                    // Convert.ToString turns a stored bool into "True" or "False", so a stored
                    // false counts as a found value and stops the walk.
                    val = System.Convert.ToString(row[featureName]);
                }

                if (!string.IsNullOrWhiteSpace(val))
                {
                    // Found a valid value.
                    break;
                }

                // "0" has no parent to climb to, so reaching it ends the search even when its
                // value is blank.
                if (categoryId.Equals("0"))
                {
                    // This is the root node. Exit here.
                    break;
                }

                // Move up to the parent category.
                DataTable dtCategoryDetails = GetCategoryDetailsForSite(
                    siteCode,
                    categoryId);
                if (dtCategoryDetails == null || dtCategoryDetails.Rows.Count == 0)
                {
                    break;
                }

                // A null parent, or a parent equal to the category itself, marks a top-level
                // category; the walk then jumps to "0" rather than repeating the same ID.
                string parentCategoryId = dtCategoryDetails.Rows[0]["CategoryParentID"] as string;
                if (parentCategoryId == null || parentCategoryId.Equals(categoryId))
                {
                    categoryId = "0";
                }
                else
                {
                    categoryId = parentCategoryId;
                }
            }

            return val;
        }

        public string GetPaymentMethods(
            eBayAPIManager.ebaySvc.SiteCodeType siteCode,
            string categoryId
            )
        {
            // Uses the default connection and transaction arguments, unlike the other wrappers,
            // which pass their own.
            return GetFeatureValueAsString(siteCode, categoryId, "PaymentMethod");
        }

        public string GetCompatibleVehicleType(
            eBayAPIManager.ebaySvc.SiteCodeType siteCode,
            string categoryId,
            DbConnection dbConnection,
            DbTransaction dbTransaction
            )
        {
            // Returns the inherited CompatibleVehicleType text, or an empty string when no
            // category up the chain sets it.
            return GetFeatureValueAsString(
                siteCode, categoryId, "CompatibleVehicleType", dbConnection, dbTransaction);
        }

        public bool IsBestOfferEnabled(
            eBayAPIManager.ebaySvc.SiteCodeType siteCode,
            string categoryId,
            DbConnection dbConnection,
            DbTransaction dbTransaction
            )
        {
            return IsFeatureEnabled(siteCode, categoryId, "BestOfferEnabled", dbConnection, dbTransaction);
        }

        public bool IsBestOfferAutoAcceptEnabled(
            eBayAPIManager.ebaySvc.SiteCodeType siteCode,
            string categoryId,
            DbConnection dbConnection,
            DbTransaction dbTransaction
            )
        {
            return IsFeatureEnabled(
                siteCode, categoryId, "BestOfferAutoAcceptEnabled", dbConnection, dbTransaction);
        }

        public bool IsBestOfferAutoDeclineEnabled(
            eBayAPIManager.ebaySvc.SiteCodeType siteCode,
            string categoryId,
            DbConnection dbConnection,
            DbTransaction dbTransaction
            )
        {
            return IsFeatureEnabled(
                siteCode, categoryId, "BestOfferAutoDeclineEnabled", dbConnection, dbTransaction);
        }

        public bool IsVariationsEnabled(
            eBayAPIManager.ebaySvc.SiteCodeType siteCode,
            string categoryId,
            DbConnection dbConnection,
            DbTransaction dbTransaction
            )
        {
            return IsFeatureEnabled(
                siteCode, categoryId, "VariationsEnabled", dbConnection, dbTransaction);
        }

        /// <summary>
        /// Returns the first boolean found for featureName, walking from categoryId up to "0", or
        /// false when no row on the path holds one. Unlike GetFeatureValueAsString, a blank
        /// category ID returns false at once instead of starting at the site defaults.
        /// </summary>
        public bool IsFeatureEnabled(
            eBayAPIManager.ebaySvc.SiteCodeType siteCode,
            string categoryId,
            string featureName,
            DbConnection dbConnection = null,
            DbTransaction dbTransaction = null
            )
        {
            if (string.IsNullOrWhiteSpace(categoryId))
            {
                return false;
            }
            else
            {
                bool bRes = false;

                while (true)
                {
                    string query = "SELECT * FROM " + TableNamesEnum.eBayCategoryFeatures +
                        " WHERE SiteID = @p1 AND CategoryID = @p2";

                    DbParameter[] dbParameters = GetDbParameters(2);
                    dbParameters[0].Value = siteCode.ToString();
                    dbParameters[1].Value = categoryId;

                    DataTable dtCategoryFeatures = ExecuteSelectSQL(
                        query, dbParameters, dbConnection, dbTransaction, true);

                    if (dtCategoryFeatures == null || dtCategoryFeatures.Rows.Count == 0)
                    {
                        // eBay did not return category features for the specified category.
                        break;
                    }

                    DataRow row = dtCategoryFeatures.Rows[0];
                    // The as bool? test gives null for DBNull or for any value that is not a boxed
                    // bool, so both let the walk continue upward; a stored false stops it and
                    // returns false, just as a stored true returns true.
                    if (row[featureName] as bool? != null)
                    {
                        bRes = (row[featureName] as bool?).Value;
                        break;
                    }

                    if (categoryId.Equals("0"))
                    {
                        // This is the root node. Exit here.
                        break;
                    }

                    // Move up to the parent category.
                    DataTable dtCategoryDetails = GetCategoryDetailsForSite(
                        siteCode,
                        categoryId);
                    if (dtCategoryDetails == null || dtCategoryDetails.Rows.Count == 0)
                    {
                        break;
                    }

                    // Same parent rule as in GetFeatureValueAsString: a null or self-referencing
                    // parent sends the next pass to "0".
                    string parentCategoryId = dtCategoryDetails.Rows[0]["CategoryParentID"] as string;
                    if (parentCategoryId == null || parentCategoryId.Equals(categoryId))
                    {
                        categoryId = "0";
                    }
                    else
                    {
                        categoryId = parentCategoryId;
                    }
                }

                return bRes;
            }
        }

        /// <summary>
        /// Lists each distinct CompatibleVehicleType stored for the site, leaving out nulls and the
        /// two placeholder values the query excludes. Returns null, not an empty array, when the
        /// query yields no rows or no table.
        /// </summary>
        public string[] GetAllCompatibleVehicleTypesSupported(
            eBayAPIManager.ebaySvc.SiteCodeType siteCode,
            DbConnection dbConnection = null,
            DbTransaction dbTransaction = null
            )
        {
            string query = "SELECT DISTINCT CompatibleVehicleType FROM " +
                TableNamesEnum.eBayCategoryFeatures + " WHERE SiteID = @p1 AND " +
                "CompatibleVehicleType IS NOT NULL AND " +
                "CompatibleVehicleType != 'DEFAULT_VALUE' AND CompatibleVehicleType != '-1'";

            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = siteCode.ToString();

            DataTable dtCategoryFeatures = ExecuteSelectSQL(
                query, dbParameters, dbConnection, dbTransaction, true);

            if (dtCategoryFeatures == null || dtCategoryFeatures.Rows.Count == 0)
            {
                return null;
            }

            // The array is sized from the row count, so each row fills exactly one slot in query
            // order.
            string[] compatibleVehicleTypesSupported = new string[dtCategoryFeatures.Rows.Count];
            int i = 0;
            foreach (DataRow dr in dtCategoryFeatures.Rows)
            {
                compatibleVehicleTypesSupported[i++] = System.Convert.ToString(dr["CompatibleVehicleType"]);
            }

            return compatibleVehicleTypesSupported;
        }

        /// <summary>
        /// Finds one leaf category on the site whose inherited CompatibleVehicleType equals
        /// compatibleVehicleType and whose inherited ItemCompatibilityEnabled is not "Disabled", or
        /// returns an empty string. compatibleVehicleType must not be null, because Equals is
        /// called on it first.
        /// </summary>
        public string GetLeafCategorySupportingCompatibleVehicleType(
            eBayAPIManager.ebaySvc.SiteCodeType siteCode,
            string compatibleVehicleType,
            DbConnection dbConnection = null,
            DbTransaction dbTransaction = null
            )
        {
            // The two placeholder values are never searched for and yield an empty string,
            // matching the values GetAllCompatibleVehicleTypesSupported leaves out.
            if (compatibleVehicleType.Equals("DEFAULT_VALUE"))
            {
                return string.Empty;
            }
            else if (compatibleVehicleType.Equals("-1"))
            {
                return string.Empty;
            }

            // This filter only narrows the starting categories by their own stored values; the
            // leaves beneath them are checked again below with inherited values.
            string query = "SELECT * FROM " + TableNamesEnum.eBayCategoryFeatures +
                " WHERE SiteID = @p1 AND CompatibleVehicleType = @p2 AND " +
                "(ItemCompatibilityEnabled IS NULL OR ItemCompatibilityEnabled != 'Disabled')";

            DbParameter[] dbParameters = GetDbParameters(2);
            dbParameters[0].Value = siteCode.ToString();
            dbParameters[1].Value = compatibleVehicleType;

            DataTable dtCategoryFeatures = ExecuteSelectSQL(
                query, dbParameters, dbConnection, dbTransaction, true);

            string theLeafCategory = string.Empty;

            //
            // A category found for this compatible vehicle type may not be a leaf category
            // itself, so all leaf categories below it are examined. A leaf category is only
            // accepted if it has the same compatible vehicle type and its
            // "ItemCompatibilityEnabled" feature is not set to 'Disabled'.
            //
            foreach (DataRow dr in dtCategoryFeatures.Rows)
            {
                string catId = dr["CategoryID"] as string;
                System.Collections.Generic.List<string> allLeafCategories = GetAllLeafCategoriesForSpecifiedCategory(
                    siteCode, catId, dbConnection, dbTransaction);

                foreach (string leaf in allLeafCategories)
                {
                    // The leaf's type is resolved through inheritance, so a leaf with no own value
                    // still matches when an ancestor carries the requested type; an empty result
                    // never equals a real type and skips the leaf.
                    string cvt = GetCompatibleVehicleType(siteCode, leaf, dbConnection, dbTransaction);
                    if (!cvt.Equals(compatibleVehicleType))
                    {
                        continue;
                    }

                    // This call uses the default connection and transaction rather than
                    // dbConnection and dbTransaction; a blank result is not "Disabled" and so
                    // accepts the leaf.
                    string icev = GetFeatureValueAsString(
                        siteCode, leaf, "ItemCompatibilityEnabled");

                    if (icev.Equals("Disabled"))
                    {
                        continue;
                    }

                    // The first accepted leaf wins, and the outer loop stops as soon as one is
                    // set, so the answer depends on the order in which rows and leaves are
                    // returned.
                    theLeafCategory = leaf;
                    break;
                }

                if (!string.IsNullOrWhiteSpace(theLeafCategory))
                {
                    break;
                }
            }

            return theLeafCategory;
        }

        /// <summary>
        /// Reads the feature row for one site and category and reports timing through
        /// mySqlResponse. categoryId must be non-null, since ToString is called on it before the
        /// try block.
        /// </summary>
        public DataTable GetCategoryFeatures(
            out MySqlResponseType mySqlResponse,
            eBayAPIManager.ebaySvc.SiteCodeType siteCode,
            string categoryId,
            DbConnection dbConnection = null,
            DbTransaction dbTransaction = null
            )
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName =
                Common.DataObject.EntityNameEnum.eBayCategoryFeatures;

            // Add inputs
            mySqlResponse.PerformanceDataObject.AddInput(
                "Site",
                siteCode.ToString());
            mySqlResponse.PerformanceDataObject.AddInput(
                "CategoryId",
                categoryId.ToString());

            DateTime startTime = DateTime.UtcNow;

            try
            {
                string query = "SELECT * FROM " + TableNamesEnum.eBayCategoryFeatures.ToString() +
                    " WHERE SiteID = @p1 AND CategoryID = @p2";

                DbParameter[] dbParameters = GetDbParameters(2);
                dbParameters[0].Value = siteCode.ToString();
                dbParameters[1].Value = categoryId;

                // The finally block still runs after this return, so the execution time is
                // recorded on success as well as on failure.
                return ExecuteSelectSQL(
                    query, dbParameters, dbConnection, dbTransaction, true);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS =
                    (DateTime.UtcNow - startTime).TotalMilliseconds;
            }

            // Reached only when the query threw and HandleException returned; the caller then gets
            // null with the timing set.
            return null;
        }

        /// <summary>
        /// Runs SaveCategoryFeatures on a thread-pool task and returns its response; the same
        /// connection and transaction objects are used from that thread.
        /// </summary>
        public async System.Threading.Tasks.Task<MySqlResponseType> SaveCategoryFeaturesAsync(
            eBayAPIManager.ebaySvc.SiteCodeType siteCode,
            eBayAPIManager.ebaySvc.GetCategoryFeaturesResponseType getCategoryFeaturesResponse,
            DbConnection dbConnection = null,
            DbTransaction dbTransaction = null
            )
        {
            return await System.Threading.Tasks.Task.Run(() =>
            {
                return SaveCategoryFeatures(
                    siteCode, getCategoryFeaturesResponse, dbConnection, dbTransaction);
            });
        }

        /// <summary>
        ///
        /// <para>Function to store SiteWide eBay category features into the database. See eBay's <see href="https://developer.ebay.com/api-docs/sell/static/metadata/get-category-features.html">GetCategoryFeatures</see>
        /// API for more information.</para>
        ///
        /// </summary>
        /// <param name="siteCode">The eBay site code to save the category features for.</param>
        /// <param name="getCategoryFeaturesResponse">The eBayAPIManager.ebaySvc.GetCategoryFeaturesResponseType data
        /// that will be stored into the database.</param>
        /// <returns>MySqlResponseType class instance with the status of this operation.</returns>
        public MySqlResponseType SaveCategoryFeatures(
            eBayAPIManager.ebaySvc.SiteCodeType siteCode,
            eBayAPIManager.ebaySvc.GetCategoryFeaturesResponseType getCategoryFeaturesResponse,
            DbConnection dbConnection = null,
            DbTransaction dbTransaction = null
            )
        {
            MySqlResponseType mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName =
                Common.DataObject.EntityNameEnum.SaveeBayCategoryFeatures;

            // Its assumed that eBay will always send this data when using the API, so log that here.
            mySqlResponse.PerformanceDataObject.AddInput(
                "Site",
                siteCode.ToString());
            mySqlResponse.PerformanceDataObject.AddInput(
                "UsingApiResponse",
                "Yes");

            DateTime startTime = DateTime.UtcNow;

            try
            {
                // All of the site's existing feature rows are loaded first, so merging can update
                // them in place and SaveChanges writes inserts and updates for the whole site in
                // one call.
                string query = "SELECT * FROM " + TableNamesEnum.eBayCategoryFeatures +
                    " WHERE SiteID = @p1";

                DbParameter[] dbParameters = GetDbParameters(1);
                dbParameters[0].Value = siteCode.ToString();

                DataTable dtCategoryFeatures = ExecuteSelectSQL(
                    query, dbParameters, dbConnection, dbTransaction, true);

                // Keying the table on SiteID and CategoryID lets each category be matched to one
                // row; assigning the key throws if loaded rows already repeat a pair, and that
                // exception is caught below.
                dtCategoryFeatures.PrimaryKey = new DataColumn[]
                {
                dtCategoryFeatures.Columns["SiteID"],
                dtCategoryFeatures.Columns["CategoryID"]
                };

                // The returned column object is kept so the same column can be removed again after
                // the merge, before the table is handed to SaveChanges.
                DataColumn dcDeleted = AddDeletedColumnToTable(dtCategoryFeatures);

                foreach (eBayAPIManager.ebaySvc.CategoryFeatureType category in
                    getCategoryFeaturesResponse.Category)
                {
                    // Categories are merged in the order eBay returned them, and the site defaults
                    // are merged only after all of them.
                    UpdateCategoryFeatureData(siteCode, dtCategoryFeatures, category);
                }

                // The site defaults are stored as well, so that features eBay does not
                // send for a category can fall back to them.
                UpdateCategoryFeatureData(
                    siteCode,
                    dtCategoryFeatures,
                    getCategoryFeaturesResponse.SiteDefaults
                    );

                // Dropping the helper column here, after every merge, means SaveChanges receives
                // the table without it.
                RemoveDeletedColumnFromTable(dtCategoryFeatures, dcDeleted);

                SaveChanges(
                    dtCategoryFeatures,
                    TableNamesEnum.eBayCategoryFeatures.ToString(),
                    dbConnection,
                    dbTransaction,
                    "");
            }
            catch (Exception ex)
            {
                // The exception message is stored in the response before HandleException runs, so
                // the caller can see the failure in the returned object.
                mySqlResponse.AddExceptionMessage(ex);
                HandleException(ex);
            }
            finally
            {
                // Timing is set in finally so it covers both completed and failed saves.
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS =
                    (DateTime.UtcNow - startTime).TotalMilliseconds;
            }

            return mySqlResponse;
        }
    }
}
