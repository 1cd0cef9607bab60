/*
 * Refreshes the stored category specifics for one or more eBay sites; these are the name and value
 * recommendations held for each category. The public entry point takes a static lock, copies its
 * arguments into fields and handles the sites in order, stopping at the first site that fails. For
 * each site it loads the stored names and values into two keyed DataTables and flags every row
 * IsDeleted. It then collects categories in batches of 275, merges their stored rows in and asks
 * the API for their specifics. It clears the flag on every returned row, rebuilds the
 * parent-to-children name links and saves the tables, and each site's performance data is saved
 * even when a step throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

using Common;
using Main.DatabaseManager;

using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Main.ViewModel;

namespace Main.UseCaseHandlers
{
    public class RefreshCategorySpecificsUseCaseHandler : BaseUseCaseHandler
    {
        /// <summary>
        /// The lock is static, so it serializes refreshes across every instance of this handler and
        /// not only calls made on one object.
        /// </summary>
        private static object lockObj = new object();

        /// <summary>
        /// These fields hold the arguments of the current public call so the per-site overload can
        /// read categorySelected, forceRefresh and progressMessageHandler; they only have meaning
        /// while lockObj is held.
        /// </summary>
        private List<SiteCodeType> sites;
        private string categorySelected;
        private bool forceRefresh;
        private IProgressMessageHandler progressMessageHandler;

        /// <summary>
        /// Refreshes each site in list order and returns as soon as one fails. A categorySelected
        /// value limits the refresh to that category, while null or whitespace means every category
        /// in use. The shown code uses forceRefresh only as a performance input.
        /// </summary>
        public UseCaseResponseType RefreshCategorySpecifics(List<SiteCodeType> sites, string categorySelected = null, bool forceRefresh = true, IProgressMessageHandler progressMessageHandler = null)
        {
            // The per-site methods read the fields set here, so two overlapping calls would
            // otherwise overwrite each other's arguments.
            lock (lockObj)
            {
                this.sites = sites;
                this.categorySelected = categorySelected;
                this.forceRefresh = forceRefresh;
                this.progressMessageHandler = progressMessageHandler;

                UseCaseResponseType useCaseResponse = new UseCaseResponseType();
                foreach (SiteCodeType siteCode in sites)
                {
                    UseCaseResponseType response = RefreshCategorySpecifics(siteCode);
                    // Only a failing site's response is merged, so when every site succeeds the
                    // returned response carries none of their messages. A failure also means the
                    // remaining sites are not processed.
                    if (!response.IsSuccessful())
                    {
                        useCaseResponse.MergeResponse(response);
                        break;
                    }
                }
                return useCaseResponse;
            }
        }

        /// <summary>
        /// Refreshes one site. The working tables start from the rows returned for category "-1"
        /// and then receive each category's stored rows through Merge. They are rewritten from the
        /// API and saved once per full batch of 275 categories and once more at the end.
        /// </summary>
        private UseCaseResponseType RefreshCategorySpecifics(SiteCodeType siteCode)
        {
            UseCaseResponseType useCaseResponse = new UseCaseResponseType();
            useCaseResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.eBayCategories;
            useCaseResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            useCaseResponse.PerformanceDataObject.AddInput("CategoryId", categorySelected);
            useCaseResponse.PerformanceDataObject.AddInput("ForceRefresh", forceRefresh.ToString());
            // The finally block saves the performance data even when a step below throws or
            // returns early.
            try
            {
                MySqlResponseType response;

                // If this load fails, the site ends here before any API call, and the database
                // error is placed in the response.
                DataTable dtCategorySpecificsNames = DbManager.GetCategorySpecificsNames(out response, siteCode, "-1");
                if (!response.IsSuccessful())
                {
                    useCaseResponse.MergeResponse(response);
                    return useCaseResponse;
                }

                // IsDeleted is added here as an in-memory column. Every row starts flagged, and
                // only rows the API still returns get the flag cleared, so the flag tells the save
                // step which stored specifics were not confirmed.
                DataColumn dcCategorySpecificsNamesIsDeleted = new DataColumn("IsDeleted");
                dcCategorySpecificsNamesIsDeleted.DataType = typeof(Boolean);
                dtCategorySpecificsNames.Columns.Add(dcCategorySpecificsNamesIsDeleted);
                foreach (DataRow dataRow in dtCategorySpecificsNames.Rows)
                {
                    dataRow[dcCategorySpecificsNamesIsDeleted] = true;
                }

                // With a key of site, category and name, Merge below overwrites a row that is
                // already present instead of adding a second copy. It also means a Select on those
                // three fields matches at most one row.
                DataColumn[] columnsCategorySpecificsNames =
                    {
                        dtCategorySpecificsNames.Columns["SiteID"],
                        dtCategorySpecificsNames.Columns["CategoryID"],
                        dtCategorySpecificsNames.Columns["Name"]
                    };
                dtCategorySpecificsNames.PrimaryKey = columnsCategorySpecificsNames;

                DataTable dtCategorySpecificsValues = DbManager.GetCategorySpecificsValues(out response, siteCode, "-1");
                if (!response.IsSuccessful())
                {
                    useCaseResponse.MergeResponse(response);
                    return useCaseResponse;
                }

                DataColumn dcCategorySpecificsValuesIsDeleted = new DataColumn("IsDeleted");
                dcCategorySpecificsValuesIsDeleted.DataType = typeof(Boolean);
                dtCategorySpecificsValues.Columns.Add(dcCategorySpecificsValuesIsDeleted);
                foreach (DataRow dataRow in dtCategorySpecificsValues.Rows)
                {
                    dataRow[dcCategorySpecificsValuesIsDeleted] = true;
                }

                // Values are keyed one level deeper, so each (site, category, name, value) appears
                // once, and two values under the same name are separate rows.
                DataColumn[] columnsCategorySpecificsValues =
                {
                        dtCategorySpecificsValues.Columns["SiteID"],
                        dtCategorySpecificsValues.Columns["CategoryID"],
                        dtCategorySpecificsValues.Columns["Name"],
                        dtCategorySpecificsValues.Columns["Value"]
                    };
                dtCategorySpecificsValues.PrimaryKey = columnsCategorySpecificsValues;

                DataTable dtCategories = null;
                // When no category is chosen, every category the site has in use is refreshed;
                // otherwise only the chosen category's details for this site are loaded.
                if (string.IsNullOrWhiteSpace(categorySelected))
                {
                    if (progressMessageHandler != null)
                    {
                        progressMessageHandler.ShowProgressMessage(new InfoMessageType("Determining categories for which Category Specifics should be refreshed for site: " + siteCode.ToString()));
                    }

                    dtCategories = DbManager.GetAllCategoriesInUse(siteCode);
                }
                else
                {
                    dtCategories = DbManager.GetCategoryDetailsForSite(siteCode, categorySelected);
                }

                List<string> categories = new List<string>();
                // Categories go to the API in groups of this size. With 600 categories, the loop
                // sends and saves two groups of 275, and the remaining 50 are sent after the loop.
                int categoryBatchSize = 275;
                bool success = true;
                foreach (DataRow dataRow in dtCategories.Rows)
                {
                    // On application shutdown the loop stops early, but categories already
                    // gathered into the current batch are still sent and saved after the loop.
                    if (MainWindowViewModel.ShutdownInitiated)
                    {
                        break;
                    }

                    // The response of these two loads is not checked; a null table just means
                    // nothing is merged for this category. Merge brings the category's stored rows
                    // into the working tables so that the API results can update them in place.
                    DataTable dtCategorySpecificsNamesForCategory = DbManager.GetCategorySpecificsNames(out response, siteCode, dataRow["CategoryID"] as string);
                    if (dtCategorySpecificsNamesForCategory != null)
                    {
                        dtCategorySpecificsNames.Merge(dtCategorySpecificsNamesForCategory);
                    }

                    DataTable dtCategorySpecificsValuesForCategory = DbManager.GetCategorySpecificsValues(out response, siteCode, dataRow["CategoryID"] as string);
                    if (dtCategorySpecificsValuesForCategory != null)
                    {
                        dtCategorySpecificsValues.Merge(dtCategorySpecificsValuesForCategory);
                    }

                    categories.Add(Convert.ToString(dataRow["CategoryID"]));
                    // A full batch is sent, written back and saved. The tables are then emptied so
                    // the next batch starts with only its own categories' stored rows.
                    if (categories.Count == categoryBatchSize)
                    {
                        if (progressMessageHandler != null)
                        {
                            progressMessageHandler.ShowProgressMessage(new InfoMessageType("Reading Category Specifics from eBay for site: " + siteCode.ToString()));
                        }

                        // Unlike the final batch, this batch's API response is merged whether it
                        // succeeds or not.
                        MyApiAbstractResponseType myApiResponse = ProcessCategorySpecifics(siteCode, categories.ToArray(), dtCategorySpecificsNames, dtCategorySpecificsValues);
                        useCaseResponse.MergeResponse(myApiResponse);
                        if (!myApiResponse.IsSuccessful())
                        {
                            success = false;
                            break;
                        }

                        if (progressMessageHandler != null)
                        {
                            progressMessageHandler.ShowProgressMessage(new InfoMessageType("Saving Category Specifics received from eBay for site: " + siteCode.ToString()));
                        }

                        // A failed save stops the loop, while the batches before it have already
                        // been saved.
                        success = DbManager.SaveCategorySpecifics(out response, dtCategorySpecificsNames, dtCategorySpecificsValues);
                        useCaseResponse.MergeResponse(response);
                        if (!success)
                        {
                            break;
                        }

                        categories.Clear();
                        // Rows.Clear removes the rows from memory; it does not mark them as
                        // deleted for the next save.
                        dtCategorySpecificsNames.Rows.Clear();
                        dtCategorySpecificsValues.Rows.Clear();
                    }
                }

                if (!success)
                {
                    return useCaseResponse;
                }

                // Sends the last, partly filled batch. When the category count is an exact
                // multiple of 275 nothing is left here, yet the save below still runs with
                // whatever the tables hold.
                if (categories.Count > 0)
                {
                    if (progressMessageHandler != null)
                    {
                        progressMessageHandler.ShowProgressMessage(new InfoMessageType("Reading Category Specifics from eBay for site: " + siteCode.ToString()));
                    }

                    // In this path, the API response is merged into the result only when it fails.
                    MyApiResponseType myApiResponse = ProcessCategorySpecifics(siteCode, categories.ToArray(), dtCategorySpecificsNames, dtCategorySpecificsValues);
                    if (!myApiResponse.IsSuccessful())
                    {
                        useCaseResponse.MergeResponse(myApiResponse);
                        success = false;
                    }
                }

                if (!success)
                {
                    return useCaseResponse;
                }

                if (progressMessageHandler != null)
                {
                    progressMessageHandler.ShowProgressMessage(new InfoMessageType("Saving Category Specifics received from eBay for site: " + siteCode.ToString()));
                }

                // The result of this final save is not checked, but its response is merged so that
                // any error still reaches the caller.
                DbManager.SaveCategorySpecifics(out response, dtCategorySpecificsNames, dtCategorySpecificsValues);
                useCaseResponse.MergeResponse(response);
            }
            finally
            {
                DbManager.SavePerformanceData(useCaseResponse.PerformanceDataObject);
            }

            return useCaseResponse;
        }

        /// <summary>
        /// Fetches the specifics for one batch of category IDs and applies them to the two tables.
        /// The API response is returned in every case. When its payload is not a
        /// GetCategorySpecificsResponseType, only an error is logged, the response goes back
        /// unchanged and the tables are left untouched.
        /// </summary>
        private MyApiResponseType ProcessCategorySpecifics(SiteCodeType siteCode, string[] categories, DataTable dtCategorySpecificsNames, DataTable dtCategorySpecificsValues)
        {
            MyApiResponseType myApiResponse = ApiManager.GetCategorySpecifics(siteCode, categories);
            if (!myApiResponse.IsSuccessful())
            {
                LogManagerType.LogError(LogManager, "Unsuccessful response returned from API: GetCategorySpecifics");
                return myApiResponse;
            }

            GetCategorySpecificsResponseType apiResponse = myApiResponse.ApiResponse as GetCategorySpecificsResponseType;
            if (apiResponse == null)
            {
                LogManagerType.LogError(LogManager, "Null response returned from API: GetCategorySpecifics");
                return myApiResponse;
            }

            ProcessCategorySpecificsNamesAndValues(siteCode, apiResponse, dtCategorySpecificsNames, dtCategorySpecificsValues);

            return myApiResponse;
        }

        /// <summary>
        /// Applies one API response. Every row is flagged as deleted, then the flag is cleared on
        /// each name and value the API returned, and rows are added for new ones. Finally
        /// ChildrenNames is filled in from each row's ParentNames.
        /// </summary>
        private void ProcessCategorySpecificsNamesAndValues(SiteCodeType siteCode, GetCategorySpecificsResponseType apiResponse, DataTable dtCategorySpecificsNames, DataTable dtCategorySpecificsValues)
        {
            // Rows merged in from the per-category loads arrive after the first flagging pass, so
            // they are flagged here; anything the API leaves out stays true.
            DataColumn dcCategorySpecificNameIsDeleted = dtCategorySpecificsNames.Columns["IsDeleted"];
            foreach (DataRow dataRow in dtCategorySpecificsNames.Rows)
            {
                dataRow[dcCategorySpecificNameIsDeleted] = true;
            }

            DataColumn dcCategorySpecificsValueIsDeleted = dtCategorySpecificsValues.Columns["IsDeleted"];
            foreach (DataRow dataRow in dtCategorySpecificsValues.Rows)
            {
                dataRow[dcCategorySpecificsValueIsDeleted] = true;
            }

            // With no recommendations, every row keeps IsDeleted set to true.
            if (apiResponse.Recommendations == null)
            {
                return;
            }

            foreach (RecommendationsType recommendation in apiResponse.Recommendations)
            {
                if (recommendation.NameRecommendation == null)
                {
                    continue;
                }

                foreach (NameRecommendationType nameRecommendation in recommendation.NameRecommendation)
                {
                    // The name row is written before its values, and a value is stored only when
                    // its name is not blank.
                    UpdateCategorySpecificsNamesData(siteCode, recommendation.CategoryID, nameRecommendation, dtCategorySpecificsNames, apiResponse.Timestamp);

                    if (nameRecommendation.ValueRecommendation != null)
                    {
                        foreach (ValueRecommendationType valueRecommendation in nameRecommendation.ValueRecommendation)
                        {
                            UpdateCategorySpecificsValueData(siteCode, recommendation.CategoryID, nameRecommendation.Name, valueRecommendation, dtCategorySpecificsValues);
                        }
                    }
                }
            }

            // Second pass, run after all names exist: every row that lists parents, flagged or
            // not, appends its own Name to each parent row in the same site and category. For a
            // row "Model" with ParentNames "Brand", a Brand row whose ChildrenNames is empty gets
            // "Model"; a later child "Series" turns it into "Model;|;Series".
            foreach (DataRow dataRow in dtCategorySpecificsNames.Rows)
            {
                string parentNames = Convert.ToString(dataRow["ParentNames"]);

                if (string.IsNullOrWhiteSpace(parentNames))
                {
                    continue;
                }

                // ";|;" is the separator used when ParentNames was built, and empty pieces are
                // dropped.
                string[] parents = parentNames.Split(new string[] { ";|;" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string parent in parents)
                {
                    // Single quotes are doubled because the name sits inside a quoted literal of a
                    // DataTable.Select expression.
                    string filter = string.Format("SiteID = '{0}' AND CategoryID = '{1}' AND [Name] = '{2}'", siteCode, dataRow["CategoryID"], string.IsNullOrWhiteSpace(parent) ? "" : parent.Replace("'", "''"));
                    DataRow[] parentDataRows = dtCategorySpecificsNames.Select(filter);

                    // A parent name that has no row in this category is skipped.
                    if ((parentDataRows == null) || (parentDataRows.Length == 0))
                    {
                        continue;
                    }

                    foreach (DataRow parentDataRow in parentDataRows)
                    {
                        string childrenNames = Convert.ToString(parentDataRow["ChildrenNames"]);
                        if (!string.IsNullOrWhiteSpace(childrenNames))
                        {
                            childrenNames += ";|;";
                        }
                        childrenNames += dataRow["Name"];
                        parentDataRow["ChildrenNames"] = childrenNames;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the row for this site, category and name, or creates one, and copies the name
        /// recommendation onto it. Blank names are ignored.
        /// </summary>
        private void UpdateCategorySpecificsNamesData(SiteCodeType siteCode, string categoryID, NameRecommendationType nameRecommendation, DataTable dtCategorySpecificsNames, DateTime LastUpdatedTime)
        {
            if (string.IsNullOrWhiteSpace(nameRecommendation.Name))
            {
                return;
            }

            // Doubling quotes keeps a name such as Men's Size a valid string literal in the Select
            // filter.
            string nameEscaped = nameRecommendation.Name.Replace("'", "''");
            string filter = string.Format("SiteID = '{0}' AND CategoryID = '{1}' AND [Name] = '{2}'", siteCode.ToString(), categoryID, nameEscaped);
            DataRow[] dataRows = dtCategorySpecificsNames.Select(filter);
            DataRow dataRow;

            bool newRow = false;
            // The primary key allows at most one match, so the first one is taken.
            if (dataRows.Length > 0)
            {
                dataRow = dataRows[0];
            }
            else
            {
                dataRow = dtCategorySpecificsNames.NewRow();
                newRow = true;
            }

            dataRow["IsDeleted"] = false;

            // AcceptChanges commits the pending edits on an existing row, including the IsDeleted
            // change, so its RowState returns to Unchanged and only the writes below are recorded
            // as changes. A new row is still detached and has nothing to commit.
            if (!newRow) 
            { 
                dataRow.AcceptChanges(); 
            }

            DbManager.SetFieldValue(dataRow, "SiteID", siteCode.ToString());
            DbManager.SetFieldValue(dataRow, "CategoryID", categoryID);
            DbManager.SetFieldValue(dataRow, "Name", nameRecommendation.Name);
            DbManager.SetFieldValue(dataRow, "HelpText", nameRecommendation.HelpText);
            DbManager.SetFieldValue(dataRow, "HelpURL", nameRecommendation.HelpURL);
            // Each optional rule is passed as its value only when its Specified flag is set, and
            // as null otherwise.
            if (nameRecommendation.ValidationRules != null)
            {
                DbManager.SetFieldValue(dataRow, "MinValues", nameRecommendation.ValidationRules.MinValuesSpecified ? (int?)nameRecommendation.ValidationRules.MinValues : null);
                DbManager.SetFieldValue(dataRow, "MaxValues", nameRecommendation.ValidationRules.MaxValuesSpecified ? (int?)nameRecommendation.ValidationRules.MaxValues : null);
                DbManager.SetFieldValue(dataRow, "SelectionMode", nameRecommendation.ValidationRules.SelectionModeSpecified ? nameRecommendation.ValidationRules.SelectionMode.ToString() : null);
                DbManager.SetFieldValue(dataRow, "ValueType", nameRecommendation.ValidationRules.ValueTypeSpecified ? nameRecommendation.ValidationRules.ValueType.ToString() : null);
                DbManager.SetFieldValue(dataRow, "ValueFormat", nameRecommendation.ValidationRules.ValueFormatSpecified ? nameRecommendation.ValidationRules.ValueFormat.ToString() : null);
                DbManager.SetFieldValue(dataRow, "VariationPicture", nameRecommendation.ValidationRules.VariationPictureSpecified ? nameRecommendation.ValidationRules.VariationPicture.ToString() : null);
                DbManager.SetFieldValue(dataRow, "VariationSpecifics", nameRecommendation.ValidationRules.VariationSpecificsSpecified ? nameRecommendation.ValidationRules.VariationSpecifics.ToString() : null);
                // Parent names are joined with ";|;", so relationships to Brand and Type give
                // "Brand;|;Type". Without Relationship or ValidationRules, ParentNames is not
                // written here and keeps whatever it held.
                if (nameRecommendation.ValidationRules.Relationship != null)
                {
                    StringBuilder parentNames = new StringBuilder();
                    foreach (NameValueRelationshipType relationshipType in nameRecommendation.ValidationRules.Relationship)
                    {
                        if (parentNames.Length > 0)
                        {
                            parentNames.Append(";|;");
                        }
                        parentNames.Append(relationshipType.ParentName);
                    }
                    DbManager.SetFieldValue(dataRow, "ParentNames", parentNames.ToString());
                }
            }

            DbManager.SetFieldValue(dataRow, "LastUpdatedTime", LastUpdatedTime);
            DbManager.SetFieldValue(dataRow, "IsUserCreated", false);
            // ChildrenNames is reset for every returned name because the second pass in
            // ProcessCategorySpecificsNamesAndValues rebuilds it from ParentNames.
            DbManager.SetFieldValue(dataRow, "ChildrenNames", string.Empty);

            // A new row joins the table only after its key fields are set, because primary key
            // columns cannot hold null.
            if (newRow)
            {
                dtCategorySpecificsNames.Rows.Add(dataRow);
            }
        }

        /// <summary>
        /// Uses the same find-or-create steps as for names, with the value added to the key. Blank
        /// names are ignored.
        /// </summary>
        private void UpdateCategorySpecificsValueData(SiteCodeType siteCode, string categoryID, string name, ValueRecommendationType valueRecommendation, DataTable dtCategorySpecificsValues)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return;
            }

            string nameEscaped = name.Replace("'", "''");
            string valueEscaped = valueRecommendation.Value.Replace("'", "''");
            string filter = string.Format("SiteID = '{0}' AND CategoryID = '{1}' AND [Name] = '{2}' AND [Value] = '{3}'", siteCode.ToString(), categoryID, nameEscaped, valueEscaped);
            DataRow[] dataRows = dtCategorySpecificsValues.Select(filter);
            DataRow dataRow;

            bool newRow = false;
            if (dataRows.Length > 0)
            {
                dataRow = dataRows[0];
            }
            else
            {
                dataRow = dtCategorySpecificsValues.NewRow();
                newRow = true;
            }

            dataRow["IsDeleted"] = false;

            if (!newRow) 
            { 
                dataRow.AcceptChanges();
            }

            DbManager.SetFieldValue(dataRow, "SiteID", siteCode.ToString());
            DbManager.SetFieldValue(dataRow, "CategoryID", categoryID);
            DbManager.SetFieldValue(dataRow, "Name", name);
            DbManager.SetFieldValue(dataRow, "Value", valueRecommendation.Value);
            // Only the first relationship supplies ParentName and ParentValue; any further
            // relationships are not stored.
            if ((valueRecommendation.ValidationRules != null) && (valueRecommendation.ValidationRules.Relationship != null))
            {
                DbManager.SetFieldValue(dataRow, "ParentName", valueRecommendation.ValidationRules.Relationship[0].ParentName);
                DbManager.SetFieldValue(dataRow, "ParentValue", valueRecommendation.ValidationRules.Relationship[0].ParentValue);
            }
            DbManager.SetFieldValue(dataRow, "IsUserCreated", false);

            if (newRow)
            {
                dtCategorySpecificsValues.Rows.Add(dataRow);
            }
        }
    }
}
