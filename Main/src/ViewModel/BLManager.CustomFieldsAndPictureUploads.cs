/*
 * Implements bulk edits of custom-field values, searches and renames of custom fields, merging of
 * identical product descriptions under one DescriptionID, auto-hiding of unused preference
 * features, and picture uploads to eBay or Google Drive. Custom-field values live in one text
 * column, CFNamesAndValues, per row, made of newline-separated "name=value" lines. AddCustomFields
 * parses that column through CreateMapOfCustomFieldValuesByName and adds one string DataColumn per
 * defined field, so the search can run DataTable.Select expressions in memory. For uploads,
 * UploadPictures picks a target from settings. The chosen method then walks the picture rows and
 * runs at most MAX_UPLOADER_TASKS upload tasks at once, each writing into its own DataRow and into
 * a shared error map under a lock. When all tasks finish, it saves the whole picture table once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Main.DatabaseManager;
using MySql.Data.MySqlClient;

namespace Main.ViewModel
{
    public partial class BLManager : BaseViewModel
    {
        /// <summary>
        /// Blank input is first normalised to an empty string, which is written back through the
        /// ref parameter even when false is returned. ReplaceString then runs, and a changed result
        /// is stored back, with a blank result stored as null. Example: original "abc" that
        /// ReplaceString turns into "" leaves originalValue null and returns true.
        /// </summary>
        private static bool ProcessField(ref string originalValue, ReplacementModeEnum replacementMode, TextFieldDO textField)
        {
            // Normalising here gives ReplaceString a non-null argument and makes null and
            // whitespace compare equal in the change test below.
            if (string.IsNullOrWhiteSpace(originalValue))
            {
                originalValue = string.Empty;
            }

            var newValue = ReplaceString(originalValue, replacementMode, textField.ReplaceWith, textField.SearchFor, textField.MatchCase);
            if (originalValue != newValue)
            {
                // A blank replacement result is stored as null, never as whitespace.
                originalValue = string.IsNullOrWhiteSpace(newValue) ? null : newValue;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Each checked custom text field of the bulk-change model is applied to the listing's
        /// custom-field editor using the same replacement rules as ProcessField. The method returns
        /// true when at least one SetCustomFieldValue call reported a change.
        /// </summary>
        internal static bool ProcessBulkEditsForCustomFields(CreateListingViewModel clvm, BulkChangeViewModel BulkChangeViewModelObj)
        {
            var isEdited = false;

            foreach (var textFieldDO in BulkChangeViewModelObj.AvailableTextFields)
            {
                if (!textFieldDO.IsChecked)
                {
                    continue;
                }

                // Only custom fields get past this check; standard text fields are not touched by
                // this method.
                if (!textFieldDO.IsCustom)       //process custom fields
                {
                    continue;
                }

                // GetReplacementMode turns the two selected options into the ReplacementModeEnum
                // value that ReplaceString expects.
                var changeEnum = GetReplacementMode(textFieldDO.SelectedTextChangeOption, textFieldDO.SelectedTextReplacementModeOption);
                var cfName = textFieldDO.Name;

                var orgValue = clvm.ProductEditorViewModelObj.CustomFieldValuesEditorViewModelObj.GetCustomFieldValue(cfName);
                if (string.IsNullOrWhiteSpace(orgValue))
                {
                    orgValue = string.Empty;
                }

                var newValue = ReplaceString(orgValue, changeEnum, textFieldDO.ReplaceWith, textFieldDO.SearchFor, textFieldDO.MatchCase);
                if (orgValue != newValue)       //insert/update custom field value
                {
                    // isEdited follows the editor's own result, so a differing string that
                    // SetCustomFieldValue reports as unchanged does not count as an edit.
                    var cfEdited = clvm.ProductEditorViewModelObj.CustomFieldValuesEditorViewModelObj.SetCustomFieldValue(cfName, string.IsNullOrWhiteSpace(newValue) ? null : newValue);
                    if (cfEdited)
                    {
                        isEdited = true;
                    }
                }
            }

            return isEdited;
        }

        /// <summary>
        /// The method loads candidate rows, expands their custom fields into columns and filters
        /// them in memory with DataTable.Select expression syntax. It returns the first column of
        /// each matching row as a CSV string. Transactions IDs are built through the
        /// CollectionToCSV overload that takes the extra true argument.
        /// </summary>
        internal static string GetIDsBySeachingOnCustomField(TableNamesEnum tableName, string cfName, string valueToSearch, OperationEnum operation)
        {
            // Table names not handled below keep the Products field type. Listing and
            // ListingTemplates also use the product custom-field definitions.
            var cfType = CustomFieldTypeEnum.Products;
            var idColumnName = string.Empty;
            if (tableName == TableNamesEnum.Products)
            {
                cfType = CustomFieldTypeEnum.Products;
                idColumnName = "ProductID";
            }
            else if (tableName == TableNamesEnum.Listing)
            {
                cfType = CustomFieldTypeEnum.Products;
                idColumnName = "ListingID";
            }
            else if (tableName == TableNamesEnum.ListingTemplates)
            {
                cfType = CustomFieldTypeEnum.Products;
                idColumnName = "ListingTemplateID";
            }
            else if (tableName == TableNamesEnum.Transactions)
            {
                cfType = CustomFieldTypeEnum.Sales;
                idColumnName = "OrderLineItemID";
            }
            else if (tableName == TableNamesEnum.Consignors)
            {
                cfType = CustomFieldTypeEnum.Consignors;
                idColumnName = "ConsignorID";
            }
            else if (tableName == TableNamesEnum.Suppliers)
            {
                cfType = CustomFieldTypeEnum.Suppliers;
                idColumnName = "SupplierID";
            }

            var selectIDs = string.Empty;
            // For negated operations, a row without the field can still match. So with a search
            // value every row is loaded, and with a blank one only rows that hold some custom
            // fields. For the other operations, a blank search value loads only rows with no
            // custom fields at all, and a real value loads only rows that hold some.
            if (operation == OperationEnum.DoesNotContain ||
                operation == OperationEnum.IsNotNull ||
                operation == OperationEnum.NotEndingWith ||
                operation == OperationEnum.NotEqualTo ||
                operation == OperationEnum.NotStartingWith)
            {
                if (string.IsNullOrWhiteSpace(valueToSearch))
                {
                    selectIDs = "SELECT * FROM " + tableName + " WHERE CFNamesAndValues IS NOT NULL AND CFNamesAndValues != ''";
                }
                else
                {
                    selectIDs = "SELECT * FROM " + tableName;
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(valueToSearch))
                {
                    selectIDs = "SELECT * FROM " + tableName + " WHERE CFNamesAndValues IS NULL OR CFNamesAndValues = ''";
                }
                else
                {
                    selectIDs = "SELECT * FROM " + tableName + " WHERE CFNamesAndValues IS NOT NULL AND CFNamesAndValues != ''";
                }
            }

            var dt = DbManager.ExecuteSelectSQL(selectIDs);
            // The added columns are what lets the filter below refer to a field by its database
            // column name.
            AddCustomFields(cfType, dt);

            var cfDBColumnName = GetDBColumnNameForCustomFieldName(cfName);
            var selectFilter = string.Empty;

            // A single quote is doubled so the value cannot end the expression's string literal
            // early. Percent and underscore are wrapped in brackets before being put into LIKE
            // patterns; a bracketed % matches a literal percent sign instead of acting as a
            // wildcard.
            if (!string.IsNullOrWhiteSpace(valueToSearch))
            {
                valueToSearch = valueToSearch.Replace("'", "''");
                valueToSearch = valueToSearch.Replace("%", "[%]");
                valueToSearch = valueToSearch.Replace("_", "[_]");
            }

            // The search text is split on spaces and one LIKE test is made per word, joined with
            // OR or AND. Example: "red wool" with AllWordsAnyOrder gives "[col] LIKE '%red%' AND
            // [col] LIKE '%wool%'".
            if (operation == OperationEnum.AnyWordAnyOrder || operation == OperationEnum.AllWordsAnyOrder)
            {
                var separators = new string[] {" "};
                string[] words = valueToSearch.Split(separators, StringSplitOptions.RemoveEmptyEntries);
                var isFirstWord = true;
                foreach (var w in words)
                {
                    if (!isFirstWord)
                    {
                        if (operation == OperationEnum.AnyWordAnyOrder)
                        {
                            selectFilter += " OR ";
                        }
                        else
                        {
                            selectFilter += " AND ";
                        }
                    }

                    isFirstWord = false;
                    // The square brackets let a column name hold any characters inside a DataTable
                    // expression.
                    selectFilter += "[" + cfDBColumnName + "] LIKE '%" + w + "%'";
                }
            }
            else if (operation == OperationEnum.Contains)
            {
                selectFilter += "[" + cfDBColumnName + "] LIKE '%" + valueToSearch + "%'";
            }
            else if (operation == OperationEnum.DoesNotContain)
            {
                // IS NULL is included because AddCustomFields stores missing or blank values as
                // DBNull, and those rows should count as not containing the text.
                selectFilter += "[" + cfDBColumnName + "] IS NULL OR [" + cfDBColumnName + "] NOT LIKE '%" + valueToSearch + "%'";
            }
            else if (operation == OperationEnum.EndingWith)
            {
                selectFilter += "[" + cfDBColumnName + "] LIKE '%" + valueToSearch + "'";
            }
            else if (operation == OperationEnum.EqualTo)
            {
                // With a blank value the filter stays empty, and Select("") returns every loaded
                // row. By the query above, those are exactly the rows with no custom fields.
                if (!string.IsNullOrWhiteSpace(valueToSearch))
                {
                    selectFilter += "[" + cfDBColumnName + "] = '" + valueToSearch + "'";
                }
            }
            else if (operation == OperationEnum.IsNotNull)
            {
                selectFilter += "[" + cfDBColumnName + "] IS NOT NULL AND [" + cfDBColumnName + "] <> ''";
            }
            else if (operation == OperationEnum.IsNull)
            {
                selectFilter += "[" + cfDBColumnName + "] IS NULL OR [" + cfDBColumnName + "] = ''";
            }
            else if (operation == OperationEnum.NotEndingWith)
            {
                selectFilter += "[" + cfDBColumnName + "] IS NULL OR [" + cfDBColumnName + "] NOT LIKE '%" + valueToSearch + "'";
            }
            else if (operation == OperationEnum.NotEqualTo)
            {
                // With a blank value the filter stays empty, so every loaded row matches; by the
                // query above, those are the rows that hold some custom fields.
                if (!string.IsNullOrWhiteSpace(valueToSearch))
                {
                    selectFilter += "[" + cfDBColumnName + "] IS NULL OR [" + cfDBColumnName + "] <> '" + valueToSearch + "'";
                }
            }
            else if (operation == OperationEnum.NotStartingWith)
            {
                selectFilter += "[" + cfDBColumnName + "] IS NULL OR [" + cfDBColumnName + "] NOT LIKE '" + valueToSearch + "%'";
            }
            else if (operation == OperationEnum.StartingWith)
            {
                selectFilter += "[" + cfDBColumnName + "] LIKE '" + valueToSearch + "%'";
            }
            else
            {
                // Any other operation gets a condition that no row can meet, so nothing matches.
                selectFilter = "1=2";
            }

            var drCFs = dt.Select(selectFilter);

            var values = new List<string>();
            foreach (var dr in drCFs)
            {
                // dr[0] is the first column returned by SELECT *, and it is taken as the row's ID.
                values.Add(Convert.ToString(dr[0]));
            }

            var csvIDs = string.Empty;
            if (tableName.Equals(TableNamesEnum.Transactions))
            {
                csvIDs = UtilsType.CollectionToCSV(values, true);
            }
            else
            {
                csvIDs = UtilsType.CollectionToCSV(values);
            }

            return csvIDs;
        }

        /// <summary>
        /// The DataTable passed in is changed in place. It gains one string column per defined
        /// field of the type that it does not already have, and each row's parsed values are copied
        /// into those new columns. A null table, or no definitions, leaves it untouched.
        /// </summary>
        private static void AddCustomFields(CustomFieldTypeEnum cfType, DataTable dt)
        {
            if (dt == null)
            {
                return;
            }

            var dtCF = DbManager.GetAllCustomFieldsOfType(cfType, null, null);
            if (dtCF == null || dtCF.Rows.Count == 0)
            {
                return;
            }

            var allCFNames = new HashSet<string>();

            if (dtCF != null && dtCF.Rows.Count > 0)
            {
                foreach (DataRow dr in dtCF.Rows)
                {
                    var cfName = dr["CFName"] as string;
                    if (string.IsNullOrWhiteSpace(cfName))
                    {
                        continue;
                    }

                    var cfDBColumnName = GetDBColumnNameForCustomFieldName(cfName);
                    // A field whose column already exists is also left out of allCFNames, so its
                    // values are not refilled from CFNamesAndValues.
                    if (dt.Columns.Contains(cfDBColumnName))    // Add only if the column does not already exist. This is important to avoid runtime error
                    {
                        continue;
                    }

                    allCFNames.Add(cfName);
                    var dc = new DataColumn(cfDBColumnName, typeof(string));     // define each column to be a string
                    dt.Columns.Add(dc);
                }
            }

            if (allCFNames.Count > 0)   //populate values for the cf columns
            {
                foreach (DataRow dr in dt.Rows)
                {
                    var cfNamesAndValues = dr["CFNamesAndValues"] as string;
                    var mapOfValues = CreateMapOfCustomFieldValuesByName(cfNamesAndValues);
                    foreach (var cfName in allCFNames)
                    {
                        // Fields missing from a row's map, or blank there, become DBNull, which is
                        // what the IS NULL filters in the search rely on.
                        var cfValue = mapOfValues.ContainsKey(cfName) ? mapOfValues[cfName] : null;
                        var cfDBColumnName = GetDBColumnNameForCustomFieldName(cfName);
                        if (string.IsNullOrWhiteSpace(cfValue))
                        {
                            dr[cfDBColumnName] = DBNull.Value;
                        }
                        else
                        {
                            dr[cfDBColumnName] = cfValue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// cfType is compared with the enum names as strings, and an unknown type returns without
        /// any change. For each mapped table, the method rewrites the first matching line of every
        /// row, saves the table, and then renames the matching ViewColumns entries.
        /// </summary>
        internal static void RenameCustomField(string cfType, string oldName, string newName)
        {
            var tableNames = new List<TableNamesEnum>();
            if (cfType.Equals(CustomFieldTypeEnum.Products.ToString()))
            {
                tableNames.Add(TableNamesEnum.Listing);
                tableNames.Add(TableNamesEnum.ListingTemplates);
            }
            else if (cfType.Equals(CustomFieldTypeEnum.Sales.ToString()))
            {
                tableNames.Add(TableNamesEnum.Transactions);
            }
            else if (cfType.Equals(CustomFieldTypeEnum.Consignors.ToString()))
            {
                tableNames.Add(TableNamesEnum.Consignors);
            }
            else if (cfType.Equals(CustomFieldTypeEnum.Suppliers.ToString()))
            {
                tableNames.Add(TableNamesEnum.Suppliers);
            }
            else
            {
                return;
            }

            foreach (var tableName in tableNames)
            {
                var selectIDs = "SELECT * FROM " + tableName + " WHERE CFNamesAndValues IS NOT NULL AND CFNamesAndValues != ''";
                var dt = DbManager.ExecuteSelectSQL(selectIDs);

                foreach (DataRow dr in dt.Rows)
                {
                    // Convert.ToString turns DBNull into an empty string, so IndexOf below never
                    // sees null.
                    var cfnv = Convert.ToString(dr["CFNamesAndValues"]);
                    // Only the first line that starts with "oldName=" is renamed, so a field
                    // whose name ends with oldName is left alone. dr3 starts at the '=' so the
                    // value is kept. Example: "Color=Red" with old "Color" and new "Colour" gives
                    // "" + "Colour" + "=Red" = "Colour=Red".
                    var ind = ("\n" + cfnv).IndexOf("\n" + oldName + "=");
                    if (ind < 0)
                    {
                        continue;
                    }

                    var dr1 = cfnv.Substring(0, ind);
                    var dr3 = cfnv.Substring(ind + oldName.Length);
                    dr["CFNamesAndValues"] = dr1 + newName + dr3;
                }

                // Only rows where a line matched were changed; the others are saved back as they
                // were.
                DbManager.SaveChanges(dt, tableName.ToString());

                // Custom-field column names are kept in ViewColumns under TableName CustomFields.
                // The two names travel as parameters, and for Products this update runs once per
                // table, with the second run finding nothing left to change.
                selectIDs = "UPDATE " + TableNamesEnum.ViewColumns + " SET ColumnName = @p1 WHERE TableName = '" + TableNamesEnum.CustomFields + "' AND ColumnName = @p2";
                var parms = DbManager.GetDbParameters(2);
                parms[0].Value = newName;
                parms[1].Value = oldName;
                DbManager.ExecuteSQL(selectIDs, parms);
            }
        }

        /// <summary>
        /// Distinct description lengths are processed from most to least common. Two descriptions
        /// can only be identical when their lengths match, so each length bucket is compared on its
        /// own.
        /// </summary>
        internal static void ReconfigureProductsDescriptionTable()
        {
            var sql = "SELECT DescriptionLength , COUNT(*) FROM ProductsDescription GROUP BY DescriptionLength ORDER BY COUNT(*) DESC";
            var dt = DbManager.ExecuteSelectSQL(sql);

            foreach (DataRow dr in dt.Rows)
            {
                var descriptionLength = Convert.ToInt64(dr[0]);
                var count = Convert.ToInt64(dr[1]);

                ProcessDescriptionsHavingSize(descriptionLength);
            }
        }

        /// <summary>
        /// Rows of one length are read in ProductID order. A lone row gets its own ProductID as
        /// DescriptionID. Otherwise, rows are grouped by exact text, and each group is given its
        /// lowest ProductID through an UPDATE. Example: products 5, 9 and 12 with 5 and 12 sharing
        /// a text gives DescriptionID 5 for 5 and 12, and 9 for 9. An empty bucket goes to the else
        /// branch and updates nothing.
        /// </summary>
        private static void ProcessDescriptionsHavingSize(long descriptionLength)
        {
            var select = "SELECT * FROM ProductsDescription WHERE DescriptionLength = " + descriptionLength + " ORDER BY ProductID";
            var dt = DbManager.ExecuteSelectSQL(select);

            if (dt.Rows.Count == 1)
            {
                dt.Rows[0]["DescriptionID"] = dt.Rows[0]["ProductID"];
                DbManager.SaveChanges(dt, TableNamesEnum.ProductsDescription.ToString());
            }
            else
            {
                var mapOfDescriptionByDescriptionIDs = new Dictionary<string, List<long>>();

                foreach (DataRow dr in dt.Rows)
                {
                    var productID = Convert.ToInt64(dr["ProductID"]);
                    var desc = Convert.ToString(dr["Description"]);

                    if (mapOfDescriptionByDescriptionIDs.ContainsKey(desc))
                    {
                        mapOfDescriptionByDescriptionIDs[desc].Add(productID);
                    }
                    else
                    {
                        var values = new List<long>();
                        values.Add(productID);
                        mapOfDescriptionByDescriptionIDs.Add(desc, values);
                    }
                }

                foreach (var productIDs in mapOfDescriptionByDescriptionIDs.Values)
                {
                    // Because rows were read ordered by ProductID, the first ID in each list is
                    // the group's smallest.
                    var descriptionID = productIDs[0];
                    var productIDsCSV = UtilsType.CollectionToCSV(productIDs);
                    select = "UPDATE " + TableNamesEnum.ProductsDescription + " SET DescriptionID = " + descriptionID + " WHERE ProductID IN (" + productIDsCSV + ")";
                    DbManager.ExecuteSQL(select);
                }
            }
        }

        /// <summary>
        /// Each feature that the database reports as unused is hidden, or for charity disabled.
        /// Features in use keep whatever value the preferences model already holds, since nothing
        /// here turns a feature back on. The save then runs on the calling thread with
        /// AutoCloseOnSave set.
        /// </summary>
        internal static void AutoConfigureUserInterface()
        {
            //hide all the features that are not used.
            var mp = new ManagePreferencesViewModel(MainWindowViewModel.Instance);
            var isUsing = DbManager.IsUsingSubTitle();
            if (!isUsing)
            {
                mp.HideSubTitle = true;
            }

            isUsing = DbManager.IsUsingDimensions();
            if (!isUsing)
            {
                mp.HideDimensions = true;
            }

            isUsing = DbManager.IsUsingWeight();
            if (!isUsing)
            {
                mp.HideWeight = true;
            }

            isUsing = DbManager.IsUsingUniqueIDs();
            if (!isUsing)
            {
                mp.HideUniqueIDs = true;
            }

            isUsing = DbManager.IsUsingCharity();
            if (!isUsing)
            {
                mp.EnableCharityListings = false;
            }

            isUsing = DbManager.IsUsingSecondCategory();
            if (!isUsing)
            {
                mp.HideSecondCategory = true;
            }

            isUsing = DbManager.IsUsingBestOffer();
            if (!isUsing)
            {
                mp.HideBestOffer = true;
            }

            isUsing = DbManager.IsUsingVariations();
            if (!isUsing)
            {
                mp.HideVariations = true;
            }

            mp.AutoCloseOnSave = true;
            mp.SaveCommand.ExecuteInCallingThread(null);
        }

        /// <summary>
        /// Google Drive is chosen only when the UseGoogleDrive setting parses as true and the
        /// WLGDAT setting is non-blank; in every other case eBay is used. Convert.ToBoolean throws
        /// on text that is not a boolean. The result maps PictureID to its error message.
        /// </summary>
        internal static Dictionary<long, string> UploadPictures(DataTable dtPictures, IProgressMessageHandler progressMessageHandler, bool forceUpload = false)
        {
            Dictionary<long, string> mapOfErrorMessageByPictureID = null;
            var usingGD = false;
            var value = DbManager.GetSettingValue(SettingNameEnum.UseGoogleDrive);
            if (!string.IsNullOrWhiteSpace(value))
            {
                var u = Convert.ToBoolean(value);
                if (u)
                {
                    value = DbManager.GetSettingValue(SettingNameEnum.WLGDAT);
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        usingGD = true;
                    }
                }
            }

            if (usingGD)
            {
                mapOfErrorMessageByPictureID = UploadPicturesToGoogleDrive(dtPictures, progressMessageHandler, forceUpload);
            }
            else
            {
                mapOfErrorMessageByPictureID = UploadPicturesToeBay(dtPictures, progressMessageHandler, forceUpload);
            }

            return mapOfErrorMessageByPictureID;
        }

        private static Dictionary<long, string> UploadPicturesToeBay(DataTable dtPictures, IProgressMessageHandler progressMessageHandler, bool forceUpload = false)
        {
            var mapOfErrorMessageByPictureID = new Dictionary<long, string>();

            // With a default seller account, its site and token build a dedicated API manager.
            // Without one, the shared ApiManager and the US site are used. Enum.Parse throws if
            // Site is not a SiteCodeType name.
            var dt = DbManager.GetDefaultSellerAccount();
            var siteCode = SiteCodeType.US;
            string authToken = null;
            string userID = null;
            var localApiManager = ApiManager;

            if (dt != null && dt.Rows.Count > 0)
            {
                var site = dt.Rows[0]["Site"] as string;
                siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), site);

                authToken = dt.Rows[0]["eBayAuthToken"] as string;
                userID = dt.Rows[0]["UserID"] as string;
                localApiManager = ApiManager.CreateInstanceWithAuthToken(authToken, userID);
            }

            ErrorMessageType errorMessage = null;
            var uploadTasks = new List<Task<ErrorMessageType>>();
            // A PictureID repeated in several rows is handled only once. Later duplicates are
            // skipped before the progress message, so the shown counter can jump.
            var pictureIDsAlreadyExecutedInProgress = new HashSet<long>();

            for (var i = 0; i < dtPictures.Rows.Count; i++)
            {
                var drPicture = dtPictures.Rows[i];
                var pictureID = Convert.ToInt64(drPicture["PictureID"]);
                if (pictureIDsAlreadyExecutedInProgress.Contains(pictureID))
                {
                    continue;
                }

                pictureIDsAlreadyExecutedInProgress.Add(pictureID);

                if (progressMessageHandler != null)
                {
                    progressMessageHandler.ShowProgressMessage(new InfoMessageType(string.Format("Processing picture {0}/{1}. Please stand by...", i + 1, dtPictures.Rows.Count)));
                }

                // Rows that already have an UploadedPath are skipped unless forceUpload is set.
                if (!forceUpload && !string.IsNullOrWhiteSpace(drPicture["UploadedPath"] as string))
                {
                    continue;
                }

                var picLocalPath = drPicture["LocalPath"] as string;
                if (string.IsNullOrWhiteSpace(picLocalPath))
                {
                    continue;
                }

                // A local path that is already an http or https URL is copied to UploadedPath
                // without uploading.
                if (picLocalPath.StartsWith("http:") || picLocalPath.StartsWith("https:"))
                {
                    drPicture["UploadedPath"] = picLocalPath;
                    continue;
                }

                string errorMessage1 = null;
                // A missing file is recorded on the row, in the map, as the first error if none
                // exists yet, and in the log. The lock is needed because running tasks may add to
                // the same map at the same time.
                if (!File.Exists(picLocalPath))
                {
                    errorMessage1 = "Picture # " + (i + 1) + ": Picture does not exist. Upload ignored.";
                    drPicture["UploadErrorMessage"] = errorMessage1;
                    lock (mapOfErrorMessageByPictureID)
                    {
                        mapOfErrorMessageByPictureID.Add(pictureID, errorMessage1);
                    }
                    if (errorMessage == null)
                    {
                        errorMessage = new ErrorMessageType(errorMessage1);
                    }

                    LogManager.LogError(errorMessage1);
                    continue;
                }

                LogManager.LogDebug("Initiated task to upload, Picture #: " + (i + 1) + ", LocalPath: " + picLocalPath);

                // drPicture and picLocalPath are declared inside the loop, so each task captures
                // its own row and path. The task writes its results straight into that row.
                var task = new Task<ErrorMessageType>(() =>
                {
                    return UploadPictureToeBayTask(localApiManager, drPicture, picLocalPath, siteCode, mapOfErrorMessageByPictureID);
                });

                uploadTasks.Add(task);
                task.Start();

                // Once the cap is reached, this blocks until any task finishes and keeps the first
                // non-null error result. It then drops completed tasks, walking backwards so
                // RemoveAt does not shift indexes still to be visited.
                if (uploadTasks.Count >= MainNonUIConstantsType.MAX_UPLOADER_TASKS)
                {
                    Task.WaitAny(uploadTasks.ToArray());
                    if (errorMessage == null)
                    {
                        for (var j = 0; j < uploadTasks.Count; j++)
                        {
                            if (uploadTasks[j].IsCompleted)
                            {
                                if (uploadTasks[j].Result != null)
                                {
                                    errorMessage = uploadTasks[j].Result;
                                    break;
                                }
                            }
                        }
                    }
                    
                    for (var j = uploadTasks.Count - 1; j >= 0; j--)
                    {
                        if (uploadTasks[j].IsCompleted)
                        {
                            uploadTasks.RemoveAt(j);
                        }
                    }
                }
            }

            // The loop polls every 100 ms and reports how many tasks are still running. With no
            // tasks left, WaitAll returns true at once and the loop body never runs.
            while (!Task.WaitAll(uploadTasks.ToArray(), 100))
            {
                if (progressMessageHandler != null)
                {
                    var waitCount = 0;
                    for (var i = 0; i < uploadTasks.Count; i++)
                    {
                        if (!uploadTasks[i].IsCompleted)
                        {
                            waitCount += 1;
                        }
                    }

                    progressMessageHandler.ShowProgressMessage(new InfoMessageType(string.Format("Waiting for {0} pictures to be uploaded", waitCount)));
                }
            }

            // Only tasks still in the list are checked here; tasks removed during throttling had
            // their results checked at that point.
            for (var i = 0; errorMessage == null && i < uploadTasks.Count; i++)
            {
                if (uploadTasks[i].Result != null)
                {
                    errorMessage = uploadTasks[i].Result;
                    break;  //break if we error'd out in the loop
                }
            }

            // A single save after every task has finished stores all row changes (paths,
            // dimensions, times and errors), keyed by PictureID.
            DbManager.SaveChanges(dtPictures, TableNamesEnum.Pictures.ToString(), null, null, "PictureID");

            AbstractMessageType msg;
            // A non-empty map gives an error with the failure count and the first error. An error
            // with an empty map becomes a warning; this happens when a task returns an error it
            // did not record, as in the ignored long-message case below. No error gives the
            // success message.
            if (errorMessage != null)
            {
                if (mapOfErrorMessageByPictureID.Count > 0)
                {
                    msg = new ErrorMessageType(string.Format("{0} Pictures could not be uploaded to eBay. First error: {1}", mapOfErrorMessageByPictureID.Count, errorMessage.Content));
                }
                else
                {
                    msg = new WarningMessageType(errorMessage.Content);
                }
            }
            else
            {
                msg = new InfoMessageType("All pictures successfully uploaded to eBay");
            }

            if (progressMessageHandler != null)
            {
                progressMessageHandler.ShowProgressMessage(msg);
            }

            return mapOfErrorMessageByPictureID;
        }

        /// <summary>
        /// The flow is the same as the eBay path, with the same skips, throttling, single save and
        /// message selection. It needs no seller account lookup, and each task calls
        /// UploadPictureToGoogleDriveTask.
        /// </summary>
        private static Dictionary<long, string> UploadPicturesToGoogleDrive(DataTable dtPictures, IProgressMessageHandler progressMessageHandler, bool forceUpload = false)
        {
            var mapOfErrorMessageByPictureID = new Dictionary<long, string>();
            ErrorMessageType errorMessage = null;
            var uploadTasks = new List<Task<ErrorMessageType>>();
            var pictureIDsAlreadyExecutedInProgress = new HashSet<long>();

            for (var i = 0; i < dtPictures.Rows.Count; i++)
            {
                var drPicture = dtPictures.Rows[i];
                var pictureID = Convert.ToInt64(drPicture["PictureID"]);
                if (pictureIDsAlreadyExecutedInProgress.Contains(pictureID))
                {
                    continue;
                }

                pictureIDsAlreadyExecutedInProgress.Add(pictureID);

                if (progressMessageHandler != null)
                {
                    progressMessageHandler.ShowProgressMessage(new InfoMessageType(string.Format("Processing picture {0}/{1}. Please stand by...", i + 1, dtPictures.Rows.Count)));
                }

                if (!forceUpload && !string.IsNullOrWhiteSpace(drPicture["UploadedPath"] as string))
                {
                    continue;
                }

                var picLocalPath = drPicture["LocalPath"] as string;
                if (string.IsNullOrWhiteSpace(picLocalPath))
                {
                    continue;
                }

                if (picLocalPath.StartsWith("http:") || picLocalPath.StartsWith("https:"))
                {
                    drPicture["UploadedPath"] = picLocalPath;
                    continue;
                }

                string errorMessage1 = null;
                if (!File.Exists(picLocalPath))
                {
                    errorMessage1 = "Picture # " + (i + 1) + ": Picture does not exist. Upload ignored.";
                    drPicture["UploadErrorMessage"] = errorMessage1;
                    lock (mapOfErrorMessageByPictureID)
                    {
                        mapOfErrorMessageByPictureID.Add(pictureID, errorMessage1);
                    }
                    if (errorMessage == null)
                    {
                        errorMessage = new ErrorMessageType(errorMessage1);
                    }

                    LogManager.LogError(errorMessage1);
                    continue;
                }

                LogManager.LogDebug("Initiated task to upload, Picture #: " + (i + 1) + ", LocalPath: " + picLocalPath);

                var task = new Task<ErrorMessageType>(() =>
                {
                    return UploadPictureToGoogleDriveTask(drPicture, picLocalPath, mapOfErrorMessageByPictureID);
                });

                uploadTasks.Add(task);
                task.Start();

                if (uploadTasks.Count >= MainNonUIConstantsType.MAX_UPLOADER_TASKS)
                {
                    Task.WaitAny(uploadTasks.ToArray());
                    if (errorMessage == null)
                    {
                        for (var j = 0; j < uploadTasks.Count; j++)
                        {
                            if (uploadTasks[j].IsCompleted)
                            {
                                if (uploadTasks[j].Result != null)
                                {
                                    errorMessage = uploadTasks[j].Result;
                                    break;
                                }
                            }
                        }
                    }
                    
                    for (var j = uploadTasks.Count - 1; j >= 0; j--)
                    {
                        if (uploadTasks[j].IsCompleted)
                        {
                            uploadTasks.RemoveAt(j);
                        }
                    }
                }
            }

            while (!Task.WaitAll(uploadTasks.ToArray(), 100))
            {
                if (progressMessageHandler != null)
                {
                    var waitCount = 0;
                    for (var i = 0; i < uploadTasks.Count; i++)
                    {
                        if (!uploadTasks[i].IsCompleted)
                        {
                            waitCount += 1;
                        }
                    }

                    progressMessageHandler.ShowProgressMessage(new InfoMessageType(string.Format("Waiting for {0} pictures to be uploaded", waitCount)));
                }
            }

            for (var i = 0; errorMessage == null && i < uploadTasks.Count; i++)
            {
                if (uploadTasks[i].Result != null)
                {
                    errorMessage = uploadTasks[i].Result;
                    break;  //break if we error'd out in the loop
                }
            }

            DbManager.SaveChanges(dtPictures, TableNamesEnum.Pictures.ToString(), null, null, "PictureID");

            AbstractMessageType msg;
            if (errorMessage != null)
            {
                if (mapOfErrorMessageByPictureID.Count > 0)
                {
                    msg = new ErrorMessageType(string.Format("{0} Pictures could not be uploaded to eBay. First error: {1}", mapOfErrorMessageByPictureID.Count, errorMessage.Content));
                }
                else
                {
                    msg = new WarningMessageType(errorMessage.Content);
                }
            }
            else
            {
                msg = new InfoMessageType("All pictures successfully uploaded to eBay");
            }

            if (progressMessageHandler != null)
            {
                progressMessageHandler.ShowProgressMessage(msg);
            }

            return mapOfErrorMessageByPictureID;
        }
        
        /// <summary>
        /// Missing image dimensions are filled first. On success, the row gets the uploaded path,
        /// UTC upload time, duration and optional use-by date, and any earlier error is cleared. On
        /// failure, the error is recorded on the row, in the map and in the log only when
        /// errorMessage is non-blank and longMessage is not the ignored value.
        /// </summary>
        private static ErrorMessageType UploadPictureToeBayTask(eBayAPIManagerType localApiManager, DataRow drPicture, string picLocalPath, SiteCodeType siteCode, Dictionary<long, string> mapOfErrorMessageByPictureID)
        {
            // Dimensions are read only when either column is DBNull; if GetImageDimensions fails,
            // both stay unset.
            if (drPicture["LocalImageWidth"] == DBNull.Value || drPicture["LocalImageHeight"] == DBNull.Value)
            {
                int width, height;
                if (GetImageDimensions(picLocalPath, out height, out width))
                {
                    drPicture["LocalImageWidth"] = width;
                    drPicture["LocalImageHeight"] = height;
                }
            }

            string errorMessage = null;
            string longMessage;
            decimal? uploadTimeInSecs;
            DateTime? eBayHostingUseByDate;
            var uploadedPath = localApiManager.UploadPicture(picLocalPath, siteCode, out errorMessage, out longMessage, out uploadTimeInSecs, out eBayHostingUseByDate);
            if (!string.IsNullOrWhiteSpace(uploadedPath))
            {
                drPicture["UploadedPath"] = uploadedPath;
                drPicture["DateUploaded"] = DateTime.UtcNow;
                drPicture["UploadTimeInSecs"] = uploadTimeInSecs;
                if (eBayHostingUseByDate.HasValue)
                {
                    drPicture["UseByDate"] = eBayHostingUseByDate.Value;
                }

                drPicture["UploadErrorMessage"] = DBNull.Value;
            }
            else
            {
                //If we got a message. Ignore 21917241 if Long message is there... (FYI https://developer.ebay.com/devzone/xml/docs/Reference/eBay/UploadSiteHostedPictures.html) 
                if (!string.IsNullOrWhiteSpace(errorMessage) && ((string.IsNullOrWhiteSpace(longMessage) || longMessage != "21917241")))
                {
                    // The file path is put before the service's message so that each recorded
                    // error names its picture.
                    errorMessage = "Error uploading image file: '" + picLocalPath + "', " + Environment.NewLine + errorMessage;
                    drPicture["UploadErrorMessage"] = errorMessage;
                    var pictureID = Convert.ToInt64(drPicture["PictureID"]);
                    lock (mapOfErrorMessageByPictureID)
                    {
                        mapOfErrorMessageByPictureID.Add(pictureID, errorMessage);
                    }

                    LogManager.LogError(errorMessage);
                }
            }

            ErrorMessageType returnErrorMessage = null;
            // An ErrorMessageType is returned whenever errorMessage is non-blank, even in the
            // ignored case where nothing was recorded in the map. The caller relies on that
            // difference to show a warning instead of an error.
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                returnErrorMessage = new ErrorMessageType(errorMessage);
            }

            return returnErrorMessage;
        }        
    }
}
