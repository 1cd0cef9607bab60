/*
 * Imports inventory items from a delimited text file. For each data row it builds a fresh listing
 * editor view model, fills it from the row's columns, saves it as a listing template and can file
 * it into a named folder. CreateListingTemplates drives the run: it opens one database connection,
 * configures a GenericParser, checks the header on the first row and registers custom field names.
 * It then hands each row to CreateListingTemplateFromCurrentCSVRow, which calls
 * UpdateListingTemplateData to validate and map fields and SubmitListingOrTemplate to save.
 * Per-row failures are queued in QueueOfImportErrors with the file row number and title instead of
 * stopping the run, and are copied to ListOfImportErrors at the end. While an import is running,
 * the command that starts it signals the stop event instead, and timing totals are gathered across
 * rows for debug logging.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Main.DataObject;
using Main.DatabaseManager;
using System.Data.Common;
using System.IO;
using Main;
using Main.Helper;
using Common;
using eBayAPIManager;
using System.Xml;
using eBayAPIManager.ebaySvc;
using GenericParsing;
using System.Threading.Tasks;
using System.Threading;
using System.Diagnostics;
using MeasurementSystemCodeType = eBayAPIManager.ebaySvc.MeasurementSystemCodeType;
namespace Main.ViewModel
{
    /// <summary>
    /// View model behind the flat file import screen. It reads columns through inherited helpers
    /// such as GetTitle, GetValue and the typed Get methods, and reports through the inherited
    /// error queue and Message.
    /// </summary>
    public class CreateListingTemplatesFromCSVFileViewModel : CSVFileViewModel
    {
        #region Vars
        private RelayCommand _seeInstructionsCommand;
        private RelayCommand _createListingTemplatesCommand;
        /// <summary>
        /// Manual-reset event used as the stop flag. A CreateListingTemplates call made during an
        /// import sets it, the read loop polls it without blocking before each row, and the finally
        /// block resets it so the next import does not stop at once.
        /// </summary>
        private ManualResetEvent _stopUpdating = new ManualResetEvent(false);
        private string _updateListingsButtonText;
        /// <summary>
        /// True only while CreateListingTemplates is inside its connection block; it decides
        /// whether the command starts an import or asks the running one to stop.
        /// </summary>
        private bool _importHasStarted;
        /// <summary>
        /// These millisecond totals are summed over all rows of one import and set back to zero
        /// before reading starts. They feed the per-stage debug log lines and averages written
        /// after the read loop.
        /// </summary>
        private double timeInMillSecsToCreateListingViewModel = 0;
        private double timeInMilliSecsToUpdateListingTemplateData = 0;
        private double timeInMilliSecsToSave = 0;
        private double timeInMillSecsToCloseCreateListingViewModel = 0;
        private double timeInMillSecsForProcessRow = 0;
        /// <summary>
        /// Holds the column names that carry the custom field prefix, filled from the header on the
        /// first row and only when custom fields are available to the user. Each entry keeps its
        /// prefix, which is stripped by length wherever the name is saved or used.
        /// </summary>
        private HashSet<string> setOfCustomFieldNames = new HashSet<string>();
        private const string CREATE_INVENTORY_ITEMS = "Create Inventory Items";
        private const string STOP_CREATING = "Stop Creating";
        /// <summary>
        /// Holds the item specific names taken from the header on the first row. When the
        /// ItemSpecifics column is blank, UpdateListingTemplateData prefixes each name with
        /// COL_NM_IS_COLON to read its column.
        /// </summary>
        HashSet<string> setOfItemSpecificNames = new HashSet<string>();
        DataTable dtAvailableCustomFields;
        Dictionary<long, DataRow> _mapOfAdTemplateIDToDataRow;
        private DateTime startTime;
        /// <summary>
        /// Folder kind chosen once per import from the AllowFolderSeparation setting; every folder
        /// lookup and creation in that run uses it.
        /// </summary>
        private FolderTypeEnum _folderType;
        #endregion
        #region Properties
        /// <summary>
        /// Created on first access; the same instance is returned on every later get.
        /// </summary>
        public RelayCommand SeeInstructionsCommand
        {
            get
            {
                if (_seeInstructionsCommand == null)
                    _seeInstructionsCommand = new RelayCommand((param) => SeeInstructions());
                return _seeInstructionsCommand;
            }
        }

        /// <summary>
        /// Created on first access and reused. Executing it either starts an import or, while one
        /// is running, asks it to stop.
        /// </summary>
        public RelayCommand CreateListingTemplatesCommand
        {
            get
            {
                if (_createListingTemplatesCommand == null)
                    _createListingTemplatesCommand = new RelayCommand((param) => CreateListingTemplates());
                return _createListingTemplatesCommand;
            }
        }

        /// <summary>
        /// Bound to the import button; it switches between the two constant captions as an import
        /// starts and ends.
        /// </summary>
        public string UpdateListingsButtonText
        {
            get { return _updateListingsButtonText; }
            private set { SetNotifyingProperty(() => this.UpdateListingsButtonText, ref _updateListingsButtonText, value); }
        }
        #endregion
        /// <summary>
        /// Sets the defaults the import screen starts with: a double quote as the text qualifier,
        /// CSV mode, the sample file name offered to the user, and Title as the column that
        /// identifies rows in the error table.
        /// </summary>
        public CreateListingTemplatesFromCSVFileViewModel(BaseViewModel owner = null) : base(owner)
        {
            Header = "Create Inventory Items using a flat file";
            UpdateListingsButtonText = CREATE_INVENTORY_ITEMS;
            _importHasStarted = false;
            _stopUpdating.Reset();

            sampleFileName = "CreateListingTemplates.csv";
            CSVSelected = true;
            TextQualifier = '"';
            ImportErrorData.ReferenceType = COL_NM_TITLE;
        }

        #region Methods
        /// <summary>
        /// Command handler with three outcomes. If an import is running, it asks for a stop. If the
        /// file name is blank or the file is absent, it shows a message. Otherwise it runs a full
        /// import synchronously. Result text goes to Message, and row errors go to
        /// ListOfImportErrors, which makes the results table visible when it is not empty.
        /// </summary>
        private void CreateListingTemplates()
        {
            if (_importHasStarted)
                _stopUpdating.Set();
            else if (string.IsNullOrWhiteSpace(CSVFilename))
                this.Message = new ErrorMessageType("Please enter or select the CSV file");
            else if (!File.Exists(CSVFilename))
                this.Message = new ErrorMessageType("No such file");
            else
            {
                Message = new InfoMessageType("Creating Inventory Items... Please stand by...");
                int recordsProcessed = 0;
                bool error = false;

                // Errors from any earlier run are dropped, so the final count and the table
                // reflect this file only.
                QueueOfImportErrors.Clear();

                // isfirst makes the header-dependent setup run once, on the first row that Read
                // returns.
                bool isfirst = true;
                bool success = false;

                // One connection serves all the database reads of the run that receive a
                // connection; the transaction passed alongside it stays null.
                using (DbConnection dbConnection = BaseViewModel.DbManager.GetConnection(true))
                {
                    _importHasStarted = true;
                    UpdateListingsButtonText = STOP_CREATING;

                    try
                    {
                        DbTransaction dbTransaction = null;
                        // All ad templates are indexed by TemplateID. Dictionary.Add throws on a
                        // repeated TemplateID, and the outer catch then reports that exception as
                        // the run's message.
                        DataTable dtAllAdTemplates = BaseViewModel.DbManager.GetAllAdTemplates(dbConnection, dbTransaction);
                        _mapOfAdTemplateIDToDataRow = new Dictionary<long, DataRow>();
                        if (dtAllAdTemplates != null)
                        {
                            foreach (DataRow dr in dtAllAdTemplates.Rows)
                            {
                                _mapOfAdTemplateIDToDataRow.Add(Convert.ToInt64(dr["TemplateID"]), dr);
                            }
                        }

                        using(GenericParser parser = new GenericParser())
                        {
                            try
                            {
                                // If the parser cannot be configured for the file, the run ends
                                // with that exception's message; the finally block still resets
                                // the flags and the button.
                                SetParserProperties(parser);
                            }
                            catch (Exception exc)
                            {
                                Message = new ErrorMessageType(exc.Message);
                                return;
                            }

                            // Timing restarts here, after parser setup, so the totals cover the
                            // setting lookup, header handling and rows.
                            startTime = DateTime.UtcNow;
                            timeInMillSecsToCreateListingViewModel = 0;
                            timeInMilliSecsToUpdateListingTemplateData = 0;
                            timeInMilliSecsToSave = 0;
                            timeInMillSecsToCloseCreateListingViewModel = 0;
                            timeInMillSecsForProcessRow = 0;

                            bool allowFolderSeparation = false;
                            // A blank setting counts as true, and an unparsable value leaves
                            // false. For example, 'True' and an empty setting both give
                            // ListingTemplates folders, while 'abc' gives Products.
                            string settingValue = BaseViewModel.DbManager.GetSettingValue(SettingNameEnum.AllowFolderSeparation, null, dbConnection, dbTransaction);
                            if (!string.IsNullOrWhiteSpace(settingValue))
                            {
                                try
                                {
                                    allowFolderSeparation = Convert.ToBoolean(settingValue);
                                }
                                catch (Exception) { }
                            }
                            else
                            {
                                allowFolderSeparation = true;
                            }
                            if (allowFolderSeparation)
                            {
                                _folderType = FolderTypeEnum.ListingTemplates;
                            }
                            else
                            {
                                _folderType = FolderTypeEnum.Products;
                            }

                            // continueLoop becomes true only when Read returns false, a stop or
                            // shutdown is seen, or the header check fails. An exception thrown
                            // outside a row's own try, for example by Read, is queued against the
                            // current FileRowNumber. The outer loop then calls Read again,
                            // carrying on with the next record.
                            bool continueLoop = false;
                            while (!continueLoop)
                            {
                                try
                                {
                                    while(parser.Read())
                                    {
                                        // This is checked before each row, so a stop takes effect
                                        // between rows; WaitOne(0) tests the event without
                                        // blocking. Rows already saved stay saved.
                                        if (MainWindowViewModel.ShutdownInitiated || _stopUpdating.WaitOne(0))
                                        {
                                            continueLoop = true;
                                            break;
                                        }

                                        if (isfirst)
                                        {
                                            isfirst = false;
                                            // The header check runs after the first Read so that
                                            // column names are known. On failure, error is set,
                                            // which later skips the summary message and keeps the
                                            // one set by the check.
                                            success = ConfirmIfAllMandatoryColumnsExist(parser);

                                            if (!success)
                                            {
                                                continueLoop = true;
                                                error = true;
                                                break;
                                            }

                                            // Custom field columns are registered in the database
                                            // only for users who have custom fields; otherwise
                                            // setOfCustomFieldNames keeps its current contents.
                                            if (MainWindowViewModel.Instance.IsCustomFieldsAvailableToUser)
                                            {
                                                setOfCustomFieldNames = GenerateCustomFields(parser, dbConnection, dbTransaction);
                                                SaveCustomFieldNames(setOfCustomFieldNames, dbConnection, dbTransaction);
                                            }
                                            dtAvailableCustomFields = BaseViewModel.DbManager.GetAllCustomFieldsOfType(CustomFieldTypeEnum.Products, dbConnection, dbTransaction);
                                            // Item specific names are taken from the header once
                                            // and reused for every row.
                                            setOfItemSpecificNames = GenerateItemSpecificNames(parser);
                                        }
                                        // The counter counts rows attempted, including rows that
                                        // end up in the error queue.
                                        recordsProcessed++;
                                        Message = new InfoMessageType("Creating Inventory Item: " + recordsProcessed);

                                        LogManager.LogDebug(Message.Content);
                                        try
                                        {
                                            DateTime dtStartProcessRow = DateTime.UtcNow;
                                            // Any exception escaping the row becomes an error
                                            // entry with an empty title, and the loop moves on to
                                            // the next row.
                                            CreateListingTemplateFromCurrentCSVRow(parser, setOfCustomFieldNames, dbConnection, dbTransaction);
                                            timeInMillSecsForProcessRow += (DateTime.UtcNow-dtStartProcessRow).TotalMilliseconds;
                                            // Every 100th row logs the running total. For example,
                                            // 25000 ms after 100 rows logs 25 secs and an average
                                            // of 0.25 secs per record.
                                            if (recordsProcessed%100==0)
                                            {
                                                LogManager.LogDebug("CreateListingTemplatesFromCSVFile took " + Math.Round(timeInMillSecsForProcessRow / 1000, 2) + " secs to process current row " + recordsProcessed + " records. Avg time per record: " + timeInMillSecsForProcessRow / 1000 / recordsProcessed);
                                            }
                                            
                                        }
                                        catch (Exception exc)
                                        {
                                            LogManager.LogDebug(exc.Message);
                                            LogManager.LogDebug(exc.StackTrace);
                                            QueueOfImportErrors.Enqueue(new ImportErrorData(parser.FileRowNumber, string.Empty, exc.Message));
                                        }
                                    }
                                    continueLoop = true;
                                }
                                catch (Exception exc)
                                {
                                    LogManager.LogDebug(exc.Message);
                                    LogManager.LogDebug(exc.StackTrace);
                                    // Entries added here also carry an empty title, because the
                                    // failure happened outside any single row's handling.
                                    QueueOfImportErrors.Enqueue(new ImportErrorData(parser.FileRowNumber, string.Empty, exc.Message));
                                }
                            }
                        }
                        
                        // Elapsed time covers the whole run from startTime, including saves and
                        // the closing of view models, and is the basis of the average in the final
                        // message.
                        double endTimeInSecs = (DateTime.UtcNow - startTime).TotalSeconds;
                        LogManager.LogDebug("CreateListingTemplatesFromCSVFile took " + Math.Round(timeInMillSecsToCreateListingViewModel / 1000, 2) + " secs to Create and initialize ListingViewModel " + recordsProcessed + " records. Avg time per record: " + timeInMillSecsToCreateListingViewModel / 1000 / recordsProcessed);
                        LogManager.LogDebug("CreateListingTemplatesFromCSVFile took " + Math.Round(timeInMilliSecsToUpdateListingTemplateData / 1000, 2) + " secs to UpdateListingTemplateData " + recordsProcessed + " records. Avg time per record: " + timeInMilliSecsToUpdateListingTemplateData / 1000 / recordsProcessed);
                        LogManager.LogDebug("CreateListingTemplatesFromCSVFile took " + Math.Round(timeInMilliSecsToSave / 1000, 2) + " secs to save " + recordsProcessed + " records. Avg time per record: " + timeInMilliSecsToSave / 1000 / recordsProcessed);
                        LogManager.LogDebug("CreateListingTemplatesFromCSVFile took " + Math.Round(timeInMillSecsToCloseCreateListingViewModel / 1000, 2) + " secs to close view model " + recordsProcessed + " records. Avg time per record: " + timeInMillSecsToCloseCreateListingViewModel / 1000 / recordsProcessed);
                        LogManager.LogDebug("CreateListingTemplatesFromCSVFile took " + Math.Round(timeInMillSecsForProcessRow / 1000, 2) + " secs to process current row " + recordsProcessed + " records. Avg time per record: " + timeInMillSecsForProcessRow / 1000 / recordsProcessed);
                        LogManager.LogDebug("CreateListingTemplatesFromCSVFile took " + endTimeInSecs + " secs to process fully" + recordsProcessed + " records. Avg time per record: " + endTimeInSecs / recordsProcessed);

                        // The queue is copied to a list for the results table; the copy keeps
                        // queue order, which is the order rows were processed.
                        ImportErrorData[] dataTemp = new ImportErrorData[QueueOfImportErrors.Count];
                        QueueOfImportErrors.CopyTo(dataTemp, 0);
                        ListOfImportErrors = new List<ImportErrorData>(dataTemp);
                        // After a header failure the summary message is not written, which leaves
                        // the missing-column message in place.
                        if (error)
                            return;

                        // Success is judged only by an empty error queue; any queued entry
                        // switches to an error message with the same timing figures. For example,
                        // 12 secs over 48 rows reports an average of 0.25 secs.
                        if (QueueOfImportErrors.Count == 0)
                            Message = new InfoMessageType("File successfully processed. Total time taken (in secs): " + endTimeInSecs + ", Avg speed: " + Math.Round((endTimeInSecs / recordsProcessed), 2) + " secs");
                        else
                            Message = new ErrorMessageType("One or more inventory items could not be created. Please see errors table for additional details. Total time taken (in secs): " + endTimeInSecs + ", Avg speed: " + Math.Round((endTimeInSecs / recordsProcessed), 2) + " secs");
                    }
                    catch (Exception exc)
                    {
                        // An exception here ends the whole run; rows saved before it stay saved,
                        // and the error list keeps whatever value it had before the failure.
                        Message = new ErrorMessageType(exc.Message);
                    }
                    finally
                    {
                        // This block runs on every exit, including the early return on a parser
                        // setup failure. It ends the running state, shows the errors table when it
                        // has entries, and resets the stop event so the next import is not stopped
                        // at its first row.
                        _importHasStarted = false;
                        if (ListOfImportErrors != null)
                        {
                            if (ListOfImportErrors.Count > 0)
                                this.IsResultsDataTableVisible = true;
                        }

                        _stopUpdating.Reset();
                        UpdateListingsButtonText = CREATE_INVENTORY_ITEMS;
                    }
                }
            }
        }

        /// <summary>
        /// Processes one parser row. A new CreateListingViewModel in CreateTemplate mode is filled
        /// by UpdateListingTemplateData and then saved. If validation produces a message, that
        /// message is queued with the row number and title and nothing is saved. Exceptions are not
        /// caught here; they reach the caller's per-row handler.
        /// </summary>
        private void CreateListingTemplateFromCurrentCSVRow(GenericParser parser, HashSet<string> setOfCustomFieldNames, DbConnection dbConnection, DbTransaction dbTransaction)
        {
              CreateListingViewModel clvm = null;
                try
                {
                    string errorMessage = string.Empty;

                    DateTime dtStartCreateListingViewModel = DateTime.UtcNow;
                    // Each row gets its own view model, so values from one row cannot carry into
                    // the next.
                    clvm = new CreateListingViewModel(this);
                    clvm.Initialize(ListingModesEnum.CreateTemplate, true);
                    timeInMillSecsToCreateListingViewModel += (DateTime.UtcNow - dtStartCreateListingViewModel).TotalMilliseconds;

                    DateTime dtStartUpdateListingTemplateData = DateTime.UtcNow;
                    UpdateListingTemplateData(parser, clvm, setOfCustomFieldNames, out errorMessage, dbConnection, dbTransaction);
                    timeInMilliSecsToUpdateListingTemplateData += (DateTime.UtcNow - dtStartUpdateListingTemplateData).TotalMilliseconds;

                    // A non-blank errorMessage means validation stopped partway; the view model is
                    // discarded without saving.
                    if (!string.IsNullOrWhiteSpace(errorMessage))
                    {
                        QueueOfImportErrors.Enqueue(new ImportErrorData(parser.FileRowNumber, GetTitle(parser), errorMessage));
                        return;
                    }

                    string folderName = string.Empty;
                    // The folder name is read from the row but used only after a successful save.
                    folderName = GetFolderName(parser);

                    // The save runs on the calling thread, so the row is finished before the read
                    // loop moves on.
                    SubmitListingOrTemplate(clvm, folderName, parser.FileRowNumber, GetTitle(parser));
                }
                finally
                {
                    // The view model is closed on every path, including after validation errors or
                    // exceptions, and the time spent closing is added to its own total.
                    if (clvm != null)
                    {
                        DateTime dtStartCloseCommand = DateTime.UtcNow;
                        clvm.CloseCommand.ExecuteInCallingThread(null);
                        timeInMillSecsToCloseCreateListingViewModel += (DateTime.UtcNow - dtStartCloseCommand).TotalMilliseconds;
                    }
                }
        }

        Task SubmitListingOrTemplateAsync(CreateListingViewModel clvm, string folderName, int fileRowNumber, string title)
        {
            return Task.Factory.StartNew(() =>
            {
                SubmitListingOrTemplate(clvm, folderName, fileRowNumber, title);
            });
        }

        /// <summary>
        /// Saves the filled view model and, on success, files the new template id into the row's
        /// folder. On failure, the first error message from the submission results is queued; when
        /// that is blank, the view model's own Message text is queued instead.
        /// </summary>
        void SubmitListingOrTemplate(CreateListingViewModel clvm, string folderName, int fileRowNumber, string title)
        {
            DateTime dtStartTime = DateTime.UtcNow;
            long listingTemplateID = 0;
            if (clvm.SaveListingOrTemplate(out listingTemplateID , isDBCallComplete: true, isDuplicate: true))
            {
                AddListingTemplateToFolder(folderName, listingTemplateID, _folderType);
                // On success the save total also includes the folder lookup and linking.
                timeInMilliSecsToSave += (DateTime.UtcNow - dtStartTime).TotalMilliseconds;
            }
            else
            {
                timeInMilliSecsToSave += (DateTime.UtcNow - dtStartTime).TotalMilliseconds;

                string importErrorMessage;
                if (!string.IsNullOrWhiteSpace(clvm.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage))
                {
                    importErrorMessage = clvm.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
                    QueueOfImportErrors.Enqueue(new ImportErrorData(fileRowNumber, title, importErrorMessage));
                }
                else
                {
                    importErrorMessage = clvm.Message.Content;
                    QueueOfImportErrors.Enqueue(new ImportErrorData(fileRowNumber, title, importErrorMessage));
                }
            }
        }

        void AddListingTemplateToFolder(GenericParser parser, long listingTemplateID)
        {
            string folderName = string.Empty;
            folderName = GetFolderName(parser);

            AddListingTemplateToFolder(folderName, listingTemplateID, _folderType);
        }

        /// <summary>
        /// Finds a folder by title and type, creating it when missing, then links the template to
        /// it through a FolderContents row. A blank folder name or a null lookup result does
        /// nothing. Every database call here passes null for the connection and the transaction.
        /// </summary>
        private static void AddListingTemplateToFolder(string folderName, long listingTemplateID, FolderTypeEnum _folderType)
        {
            if (string.IsNullOrWhiteSpace(folderName))
                return;


            DataTable dt = BaseViewModel.DbManager.GetFolderByTitle(_folderType, folderName, null, null);
            if (dt == null)
                return;

            DataRow dr = null;
            long folderID = 0;
            bool newFolderObj = false;

            // When several folders share the title, the first row returned is used.
            if (dt.Rows.Count > 0)
                dr = dt.Rows[0];
            else
            {

                newFolderObj = true;
                // A new folder is an ordinary user folder: not a system folder, not rule based,
                // display order 0, and created now in UTC.
                dr = dt.NewRow();

                dr[COL_NM_TITLE] = folderName;
                dr["FolderType"] = _folderType.ToString();
                dr["IsSystem"] = false;
                dr["IsRuleBased"] = false;
                dr["DisplayOrder"] = 0;
                dr["DateCreated"] = DateTime.UtcNow;

                dt.Rows.Add(dr);

                // The first save is needed to get FolderID, which is read back from the same row
                // right after it.
                BaseViewModel.DbManager.SaveChanges(dt, TableNamesEnum.Folders.ToString(), null, null, "FolderID");
            }

            folderID = Convert.ToInt64(dr["FolderID"]);

            //Handle additional setup here
            if (newFolderObj)
            {
                // The folder's SQL filters can only be written once the id exists, so a new folder
                // is saved a second time. For FolderID 42, both statements become the table prefix
                // followed by .FolderID = 42.
                string tablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.ListingTemplates);
                dr["SQLStatement"] = tablePrefix + ".FolderID = " + folderID;
                dr["CountSQLStatement"] = tablePrefix + ".FolderID = " + folderID;

                BaseViewModel.DbManager.SaveChanges(dt, TableNamesEnum.Folders.ToString(), null, null, "FolderID");
            }

            // A non-positive template id links nothing, although the folder may already have been
            // created above.
            if (listingTemplateID > 0)
            {
                string filter = "FolderID = -1";
                DataTable dtFolderContents = BaseViewModel.DbManager.GetEmptyDataTable(TableNamesEnum.FolderContents, filter, null, null);
                DataRow drFolderContents = dtFolderContents.NewRow();

                drFolderContents["FolderID"] = folderID;
                drFolderContents["ContentID"] = listingTemplateID;
                // ContentType marks the content row as a listing template.
                drFolderContents["ContentType"] = ContentTypeEnum.LT.ToString();

                dtFolderContents.Rows.Add(drFolderContents);

                BaseViewModel.DbManager.SaveChanges(dtFolderContents, TableNamesEnum.FolderContents.ToString(), null, null, "");
            }
        }

        /// <summary>
        /// Strips the custom field prefix from each column name by its length and trims the rest,
        /// so a column named with the prefix followed by ' Color ' saves 'Color'. Names left blank
        /// are skipped, and each other name is saved as a Products custom field.
        /// </summary>
        void SaveCustomFieldNames(HashSet<string> setOfCustomFieldNames, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            foreach (string strKey in setOfCustomFieldNames)
            {
                string name = strKey.Substring(COL_NM_CF_COLON.Length).Trim();
                if (string.IsNullOrWhiteSpace(name))
                    continue;

                BaseViewModel.DbManager.SaveCustomField(name, CustomFieldTypeEnum.Products,null, dbConnection, dbTransaction);
            }
        }        

        /// <summary>
        /// Validates the row and copies it into clvm. The first failure sets errorMessage and
        /// returns, so clvm may already hold some values, and callers must check errorMessage
        /// before saving. Values are read and checked first, then written to the view model after
        /// its category data has loaded; a few checks happen only during that writing phase.
        /// </summary>
        void UpdateListingTemplateData(GenericParser parser, CreateListingViewModel clvm, HashSet<string> setOfCustomFieldNames, out string errorMessage, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            errorMessage = string.Empty;
            //Mandatory Fields Start
            string ebayUserID = GeteBayUserID(parser);
            // The seller account is checked first; an invalid id ends validation with the message
            // returned by the check.
            if (!IseBayUserIDValid(ebayUserID, out errorMessage))
                return;

            string siteID = GetSiteID(parser);
            // The site may be given as a SiteCodeType name or as a number. A number is converted
            // to its site code name before the configured-sites check, and text that is neither
            // ends validation.
            if (!Enum.IsDefined(typeof(SiteCodeType), siteID))
            {
                long siteIDNum = -1;
                if (long.TryParse(siteID, out siteIDNum))
                {
                    siteID = eBayAPIManagerType.GetSiteCodeType(siteIDNum).ToString();
                }
                else
                {
                    errorMessage = "Site ID: " + siteID + " is invalid";
                    return;
                }
            }

            bool isValidSite = false;
            // Only sites listed in sitesConfigured are accepted, compared as exact strings.
            foreach (string site in sitesConfigured)
            {
                if (site == siteID)
                {
                    isValidSite = true;
                    break;
                }
            }
            if (!isValidSite)
            {
                errorMessage = "Site ID: " + siteID + " has not been added. Please use Tools->Options to add this site first.";
                return;
            }

            SiteCodeType siteCodeType = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), siteID);

            string primaryCategory = GetPrimaryCategoryID(parser);
            DataTable dtPrimaryCategoryDetails = null;
            // For US rows, the category is looked up under the eBayMotors site code with the extra
            // flag set to true; other sites are looked up under their own code with the flag
            // false.
            if (siteCodeType == SiteCodeType.US)
            {
                dtPrimaryCategoryDetails = BaseViewModel.DbManager.GetCategoryDetailsForSite(SiteCodeType.eBayMotors, primaryCategory, true, dbConnection, dbTransaction);
            }
            else
            {
                dtPrimaryCategoryDetails = BaseViewModel.DbManager.GetCategoryDetailsForSite(siteCodeType, primaryCategory, false, dbConnection, dbTransaction);
            }

            if (dtPrimaryCategoryDetails == null)
            {
                errorMessage = "Database error reading category details";
                return;
            }
            else
            {
                // With no match, the category is replaced by its latest mapping. If that mapping
                // returns the same id on a US row, the eBayMotors mapping is tried, and a
                // different result moves the row to the eBayMotors site code. With a match, both
                // site and category come from the found row, so the row's site can change here.
                if (dtPrimaryCategoryDetails.Rows.Count == 0)
                {
                    string newPrimaryCategory = BaseViewModel.DbManager.GetLatestMappedCategory(siteCodeType, primaryCategory, dbConnection, dbTransaction);
                    if (newPrimaryCategory == primaryCategory)
                    {
                        if (siteCodeType == SiteCodeType.US)
                        {
                            newPrimaryCategory = BaseViewModel.DbManager.GetLatestMappedCategory(SiteCodeType.eBayMotors, primaryCategory, dbConnection, dbTransaction);
                            if (newPrimaryCategory != primaryCategory)
                            {
                                siteCodeType = SiteCodeType.eBayMotors;
                            }
                        }
                    }
                    primaryCategory = newPrimaryCategory;
                }
                else
                {
                    string site = Convert.ToString(dtPrimaryCategoryDetails.Rows[0][COL_NM_SITEID]);
                    primaryCategory = Convert.ToString(dtPrimaryCategoryDetails.Rows[0]["CategoryID"]);
                    siteCodeType = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), site);
                }
            }

            // The secondary category is not looked up or mapped; it is only checked as a leaf
            // after being set.
            string secondaryCategory = GetSecondaryCategoryID(parser);

            // Account and site are assigned before the category properties below.
            clvm.SelectSiteAndSellerAccountViewModelObj.eBayUserID = ebayUserID;
            clvm.SelectSiteAndSellerAccountViewModelObj.SelectedSite = siteCodeType;

            // These flags decide whether to wait for the view model to finish loading its site and
            // category data.
            bool isPrimarySet = false;
            bool isSecondarySet = false;
            if (!string.IsNullOrWhiteSpace(primaryCategory))
            {
                clvm.SelectCategoryViewModelObj.SelectedCategoryID = primaryCategory;
                // Leaf status is read back from the view model after the id is set, so a parent
                // category ends the row with an error.
                if (!clvm.SelectCategoryViewModelObj.IsLeafCategorySelected)
                {
                    errorMessage = "The primary category you entered is not a leaf level category. Please enter a sub-category of the primary category you entered.";
                    return;
                }
                if (!string.IsNullOrWhiteSpace(clvm.SelectCategoryViewModelObj.SelectedCategoryID))
                    isPrimarySet = true;
            }

            if (!string.IsNullOrWhiteSpace(secondaryCategory))
            {
                clvm.SelectCategoryViewModelObj.SelectedSecondaryCategoryID = secondaryCategory;
                if (!clvm.SelectCategoryViewModelObj.IsLeafSecondaryCategorySelected)
                {
                    errorMessage = "Secondary category: " + secondaryCategory + " has sub categories under it. You must enter the lowest level category.";
                    return;
                }

                if (!string.IsNullOrWhiteSpace(clvm.SelectCategoryViewModelObj.SelectedSecondaryCategoryID))
                    isSecondarySet = true;
            }

            string visitorCounter = GetVisitorCounter(parser);
            // Store category ids are only parsed here; they are resolved to store category rows
            // after the category data has loaded.
            long? storeCategoryID = GetStoreCategoryID(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;
            long? storeCategory2ID = GetStoreCategoryID2(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;

            Int64 paymentProfileID = 0;
            Int64 shippingProfileID = 0;
            Int64 returnProfileID = 0;

            // For each business profile, a name takes precedence over an id. A name must match
            // exactly one profile for this site and seller. When neither is given, the id stays 0
            // and is still passed to SetProfileByID near the end.
            string paymentProfileName = GetPaymentProfileName(parser);
            if (!string.IsNullOrWhiteSpace(paymentProfileName))
            {
                DataTable dtPaymentProfile = BaseViewModel.DbManager.GetPaymentProfileByName(siteCodeType, paymentProfileName, ebayUserID, dbConnection, dbTransaction);
                if (dtPaymentProfile == null || dtPaymentProfile.Rows.Count == 0)
                {
                    errorMessage = "Payment Profile name is invalid";
                    return;
                }
                // Duplicate names are rejected instead of picking one, and the count goes into the
                // message, for example '2 Payment Profiles found by the same name.'
                if (dtPaymentProfile.Rows.Count > 1)
                {
                    errorMessage = dtPaymentProfile.Rows.Count + " Payment Profiles found by the same name.";
                    return;
                }
                paymentProfileID = Convert.ToInt64(dtPaymentProfile.Rows[0]["ProfileID"]);
            }
            else
            {
                long? tempPaymentProfileID = GetPaymentProfileID(parser, out errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                    return;
                if(tempPaymentProfileID.HasValue)
                paymentProfileID = Convert.ToInt64(tempPaymentProfileID);
            }

            // Follows the same name-then-id rule as the payment profile.
            string shippingProfileName = GetShippingProfileName(parser);
            if (!string.IsNullOrWhiteSpace(shippingProfileName))
            {
                DataTable dtShippingProfile = BaseViewModel.DbManager.GetShippingProfileByName(siteCodeType, shippingProfileName, ebayUserID, dbConnection, dbTransaction);
                if (dtShippingProfile == null || dtShippingProfile.Rows.Count == 0)
                {
                    errorMessage = "Shipping Profile name is invalid";
                    return;
                }
                if (dtShippingProfile.Rows.Count > 1)
                {
                    errorMessage = dtShippingProfile.Rows.Count + " Shipping Profiles found by the same name.";
                    return;
                }
                shippingProfileID = Convert.ToInt64(dtShippingProfile.Rows[0]["ProfileID"]);
            }
            else
            {
                long? tempShippingProfileID = GetShippingProfileID(parser, out errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                    return;
                if(tempShippingProfileID.HasValue)
                shippingProfileID = Convert.ToInt64(tempShippingProfileID);
            }

            // Follows the same name-then-id rule again, for the return policy.
            string returnProfileName = GetReturnProfileName(parser);
            if (!string.IsNullOrWhiteSpace(returnProfileName))
            {
                DataTable dtReturnPolicyProfile = BaseViewModel.DbManager.GetReturnPolicyProfileByName(siteCodeType, returnProfileName, ebayUserID, dbConnection, dbTransaction);
                if (dtReturnPolicyProfile == null || dtReturnPolicyProfile.Rows.Count == 0)
                {
                    errorMessage = "Return Profile name is invalid";
                    return;
                }
                if (dtReturnPolicyProfile.Rows.Count > 1)
                {
                    errorMessage = dtReturnPolicyProfile.Rows.Count + " Return Profiles found by the same name.";
                    return;
                }
                returnProfileID = Convert.ToInt64(dtReturnPolicyProfile.Rows[0]["ProfileID"]);
            }
            else
            {
                long? tempReturnProfileID = GetReturnProfileID(parser, out errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                    return;
                if (tempReturnProfileID.HasValue)
                returnProfileID = Convert.ToInt64(tempReturnProfileID);
            }

            // Title is required and limited to 80 characters, so an 81-character title fails.
            // Subtitle is optional and limited to 55 characters.
            string title = GetTitle(parser);
            if (string.IsNullOrWhiteSpace(title))
            {
                errorMessage = "Title must be entered.";
                return;
            }
            else if (title.Length > 80)
            {
                errorMessage = "Title must be limited to a max of " + 80 + " characters";
                return;
            }

            string subTitle = GetSubTitle(parser);
            if (!string.IsNullOrWhiteSpace(subTitle))
            {
                if (subTitle.Length > 55)
                {
                    errorMessage = "SubTitle must be limited to a max of " + 55 + " characters";
                    return;
                }
            }

            // The template id is only parsed here; the positive-value check and the selection
            // happen after the category data has loaded.
            long? descriptionTemplateID = GetDescriptionTemplateID(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;

            string description = GetDescription(parser);
            // A description column takes precedence over a description file. The file path is read
            // only when the column is blank, the file must exist, and its whole text becomes the
            // description.
            if (string.IsNullOrWhiteSpace(description))
            {
                string descriptionFileName = GetDescriptionFileName(parser);
                if (!string.IsNullOrWhiteSpace(descriptionFileName))
                {
                    if (!File.Exists(descriptionFileName))
                    {
                        errorMessage = "Description file does not exist.";
                        return;
                    }
                    description = File.ReadAllText(descriptionFileName);
                }
            }


            string conditionDescription = GetConditionDescription(parser);
            int? lotSize = GetLotSize(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;
            decimal? averageUnitCost = GetAverageUnitCost(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;

            string measurementSystem = GetMeasurementSystem(parser);
            // A given measurement system must match Metric or English exactly. When it is blank,
            // US rows get English and every other site gets Metric.
            if (!string.IsNullOrWhiteSpace(measurementSystem))
            {
                if ((measurementSystem != MeasurementSystemCodeType.Metric.ToString()) && (measurementSystem != MeasurementSystemCodeType.English.ToString()))
                {
                    errorMessage = "Valid values for Measurement System are: " + MeasurementSystemCodeType.Metric.ToString() + ", " + MeasurementSystemCodeType.English.ToString();
                    return;
                }
            }
            else
            {
                measurementSystem = MeasurementSystemCodeType.English.ToString(); //Default
                if (siteCodeType != SiteCodeType.US)
                {
                    measurementSystem = MeasurementSystemCodeType.Metric.ToString(); //Set it for other sites by default
                }
            }

            // Package dimensions and weights are parsed here and set on the product editor only
            // when present.
            decimal? lengthConvertedToFeetValue = GetPackageLength(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;
            decimal? widthConvertedToFeetValue = GetPackageWidth(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;
            decimal? heightConvertedToFeetValue = GetPackageHeight(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;

            decimal? weightMajor = GetWeightMajor(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;
            decimal? weightMinor = GetWeightMinor(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;

            string sku = GetSKU(parser);
            // A value of exactly '~' clears the identifier, which leaves the editor's property
            // unset below. The same rule applies to UPC, ISBN, ISBN-13 and EAN, but not to ASIN,
            // brand or MPN.
            if (!string.IsNullOrWhiteSpace(sku) && sku == "~")
                sku = null;

            string upc = GetUPC(parser);
            if (!string.IsNullOrWhiteSpace(upc) && upc == "~")
                upc = null;

            string isbn = GetISBN(parser);
            if (!string.IsNullOrWhiteSpace(isbn) && isbn == "~")
                isbn = null;

            string isbn13 = GetISBN13(parser);
            if (!string.IsNullOrWhiteSpace(isbn13) && isbn13 == "~")
                isbn13 = null;

            string ean = GetEAN(parser);
            if (!string.IsNullOrWhiteSpace(ean) && ean == "~")
                ean = null;

            string asin = GetASIN(parser);

            string brand = GetBrand(parser);
            string mpn = GetMPN(parser);
            string storageLocationBIN = GetStorageLocationBIN(parser);

            List<string> pictures = GetPictures(parser);

            // An explicit consignor id takes precedence; the name is looked up only when no id is
            // given, and it must match exactly one consignor.
            long? consignorID = GetConsignorID(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;
            if (!consignorID.HasValue)
            {
                string consignorName = GetConsignorName(parser);
                if (!string.IsNullOrWhiteSpace(consignorName))
                {
                    DataTable dtConsignors = BaseViewModel.DbManager.GetConsignorByName(consignorName, dbConnection, dbTransaction);
                    if (dtConsignors == null || dtConsignors.Rows.Count == 0)
                    {
                        errorMessage = "Consignor name is invalid";
                        return;
                    }
                    if (dtConsignors.Rows.Count > 1)
                    {
                        errorMessage = "Multiple Consignors found with the same name";
                        return;
                    }
                    consignorID = Convert.ToInt64(dtConsignors.Rows[0][COL_NM_CONSIGNORID]);
                }
            }

            Int64 consignorPolicyID = 0;
            string consignorPolicyName = GetConsignorPolicyName(parser);
            // The consignor policy is optional, and it is selected below only when its id is
            // positive.
            if (!string.IsNullOrWhiteSpace(consignorPolicyName))
            {
                DataTable dtConsignorPolicies = BaseViewModel.DbManager.GetConsignorPolicyByName(consignorPolicyName, dbConnection, dbTransaction);
                if (dtConsignorPolicies == null || dtConsignorPolicies.Rows.Count == 0)
                {
                    errorMessage = "Consignor Policy name is invalid";
                    return;
                }
                if (dtConsignorPolicies.Rows.Count > 1)
                {
                    errorMessage = "Multiple Consignor Policies found with the same name";
                    return;
                }
                consignorPolicyID = Convert.ToInt64(dtConsignorPolicies.Rows[0]["ConsignorPolicyID"]);
            }

            int? quantity = GetAvailableQuantity(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;
            string listingType = GetListingType(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;
            string currency = GetCurrency(parser);
            double? price = GetPrice(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;
            double? buyItNowPrice = GetBuyItNowPrice(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;
            double? reservePrice = GetReservePrice(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;
            decimal? vatPercent = GetVATPerecnt(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;

            string duration = GetDuration(parser);
            bool? isBestOfferEnabled = GetEnableBestOffer(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;
            double? bestOfferAutoAcceptAmount = GetBestOfferAutoAcceptAmount(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;
            double? bestOfferAutoDeclineAmount = GetBestOfferAutoDeclineAmount(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;

            // A UseTaxTable value is applied directly. Only when it is absent is DoNotUseTaxTable
            // read and inverted, so DoNotUseTaxTable = true sets UseTaxTable to false. When
            // neither is present, the default stays.
            bool? useTaxTable = GetUseTaxTable(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;
            if (useTaxTable.HasValue)
                clvm.SelectFormatAndPricingViewModelObj.UseTaxTable = useTaxTable.Value;
            else
            {
                bool? doNotUseTaxTable = GetDoNotUseTaxTable(parser, out errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                    return;
                if (doNotUseTaxTable.HasValue)
                    clvm.SelectFormatAndPricingViewModelObj.UseTaxTable = doNotUseTaxTable == false;
            }

            bool? isPrivate = GetPrivateListing(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;

            long? storageLocationID = GetStorageLocationID(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;
            // Without a storage location id, a new location is created when both country and
            // location are given; postal code is optional. The id returned by the save becomes
            // storageLocationID.
            if (!storageLocationID.HasValue)
            {
                string country = GetCountry(parser);
                string location = GetLocation(parser);
                string postalCode = GetPostalCode(parser);
                if (!string.IsNullOrWhiteSpace(country) && !string.IsNullOrWhiteSpace(location))
                {
                    AddStorageLocationViewModel aslvm = new AddStorageLocationViewModel(this);
                    aslvm.AutoCloseOnSave = true;
                    aslvm.Initialize();
                    aslvm.SelectCountry(country);
                    aslvm.Location = location;
                    aslvm.PostalCode = postalCode;

                    storageLocationID = aslvm.SaveLocation();
                }
            }
            bool? setInventoryTrackingMethodToSKU = GetIsInventoryTrackingMethodSetToSKU(parser, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
                return;
            string itemSpecifics = GetItemSpecifics(parser);
            string condition = GetCondition(parser);

            #region CustomFields
            string customFields = string.Empty;
            // Non-blank custom field values are joined as "name=value" lines separated by
            // Environment.NewLine, the name without its prefix as SaveCustomFieldNames stores it.
            // "\n" characters are removed from the values first. For example, two columns give
            // "Color=Red" and "Size=M" on separate lines.
            foreach (string strKey in setOfCustomFieldNames)
            {
                string cfValue = GetValue(parser, strKey);

                if (string.IsNullOrWhiteSpace(cfValue))
                    continue;

                // Line feeds are removed so that a value cannot break the one-pair-per-line format
                // built here.
                cfValue = cfValue.Replace("\n", "");

                if (!string.IsNullOrWhiteSpace(customFields))
                    customFields += Environment.NewLine;

                customFields += strKey.Substring(COL_NM_CF_COLON.Length).Trim() + "=" + cfValue;

            }
            #endregion

            //Mandatory Fields End
            if (isPrimarySet || isSecondarySet)
            {
                #region WaitForItemSpecificToLoadBeforeProceeding
                //Wait till item specifics are loaded
                while (!clvm.IsSetSiteAndCategoryCompleted())
                {
                    // Polls every 100 ms until the view model reports that site and category setup
                    // is complete. Everything after this point is applied only once that state is
                    // reached, or straight away when no category was set.
                    Thread.Sleep(100);
                }
                #endregion

            }

            #region EachCall

            if (!string.IsNullOrWhiteSpace(visitorCounter))
            {
                clvm.SelectCategorySpecificListingPropertiesViewModelObj.SetVisitorCounter(visitorCounter);
            }

            string galleryType = GetGalleryType(parser);
            if (!string.IsNullOrWhiteSpace(galleryType))
            {
                // Gallery type must be a GalleryTypeCodeType name; Enum.IsDefined compares strings
                // case-sensitively.
                if (!Enum.IsDefined(typeof(GalleryTypeCodeType), galleryType))
                {
                    errorMessage = "The value specified for Gallery Type: '" + galleryType + "' is invalid. Valid values are: None, Gallery, Plus or Featured";
                    return;
                }
                clvm.SelectCategorySpecificListingPropertiesViewModelObj.SetGalleryType(galleryType);
            }

            if (storeCategoryID.HasValue)
            {
                // Store category ids are turned into rows through the category view model's own
                // store category lookup.
                clvm.SelectCategoryViewModelObj.SelectedStoreCategory1 = clvm.SelectCategoryViewModelObj.FindStoreCategoryRow(storeCategoryID.Value); ;
            }

            if (storeCategory2ID.HasValue)
            {
                clvm.SelectCategoryViewModelObj.SelectedStoreCategory2 = clvm.SelectCategoryViewModelObj.FindStoreCategoryRow(storeCategory2ID.Value);
            }

            ProductEditorViewModel pevm = clvm.ProductEditorViewModelObj;

            pevm.ProductTitle = title;
            pevm.SubTitle = subTitle;

            if (descriptionTemplateID.HasValue)
            {
                // Zero and negative template ids are rejected, and a positive id must be
                // selectable by the product editor.
                if (descriptionTemplateID.Value <= 0)
                {
                    errorMessage = "Description Template ID, if specified, must be greater than 0. Specified ID was: " + descriptionTemplateID.Value;
                    return;
                }
                if (!pevm.SelectAdTemplateByID(descriptionTemplateID.Value))
                {
                    errorMessage = "Description Template ID: " + descriptionTemplateID.Value + " is invalid.";
                    return;
                }
            }

            if (!string.IsNullOrWhiteSpace(description))
            {
                // The literal text %0d%0a is removed from the description wherever it appears.
                description = description.Replace("%0d%0a", "");
            }

            pevm.Description = description;
            pevm.ConditionDescription = conditionDescription;
            if (lotSize.HasValue)
                pevm.LotSize = lotSize.Value;
            if (averageUnitCost.HasValue)
                pevm.AverageUnitCost = averageUnitCost.Value;
            pevm.SelectedMeasurementSystem = measurementSystem;
            if (lengthConvertedToFeetValue.HasValue)
                pevm.PackageLength = lengthConvertedToFeetValue;
            if (widthConvertedToFeetValue.HasValue)
                pevm.PackageWidth = widthConvertedToFeetValue;
            if (heightConvertedToFeetValue.HasValue)
                pevm.PackageHeight = heightConvertedToFeetValue;
            if (weightMajor.HasValue)
                pevm.WeightMajor = weightMajor;
            if (weightMinor.HasValue)
                pevm.WeightMinor = weightMinor;
            if (!string.IsNullOrWhiteSpace(sku))
                pevm.SKU = sku;
            if (!string.IsNullOrWhiteSpace(upc))
                pevm.UPC = upc;
            if (!string.IsNullOrWhiteSpace(isbn))
                pevm.ISBN = isbn;
            if (!string.IsNullOrWhiteSpace(isbn13))
                pevm.ISBN_13 = isbn13;
            if (!string.IsNullOrWhiteSpace(ean))
                pevm.EAN = ean;
            if (!string.IsNullOrWhiteSpace(asin))
                pevm.ASIN = asin;
            if (!string.IsNullOrWhiteSpace(brand))
                pevm.Brand = brand;
            if (!string.IsNullOrWhiteSpace(mpn))
                pevm.MPN = mpn;
            if (!string.IsNullOrWhiteSpace(storageLocationBIN))
                pevm.StorageLocationBin = storageLocationBIN;
            // Picture paths from the row are attached with uploading turned off at this step.
            pevm.ProductPicturesViewModelObj.AddImages(pictures.ToArray(),doNotUploadToeBay:true);

            if (consignorID.HasValue)
                pevm.SelectConsignorByID(consignorID.Value);
            if (consignorPolicyID > 0)
                pevm.SelectConsignorPolicyByID(consignorPolicyID);
            if (quantity.HasValue)
                clvm.SelectFormatAndPricingViewModelObj.Quantity = quantity.Value;
            // Listing type must match FixedPriceItem or Auction exactly; when it is blank, the
            // view model's default format stays.
            if (!string.IsNullOrWhiteSpace(listingType))
            {
                if (listingType.Equals(ListingTypeCodeType.FixedPriceItem.ToString()))
                    clvm.SelectFormatAndPricingViewModelObj.IsFixedPrice = true;
                else if (listingType.Equals(ListingTypeCodeType.Auction.ToString()))
                    clvm.SelectFormatAndPricingViewModelObj.IsAuction = true;
                else
                {
                    errorMessage = "Valid values for Listing type are: " + ListingTypeCodeType.FixedPriceItem.ToString() + ", " + ListingTypeCodeType.Auction.ToString();
                    return;
                }
            }
            if (!string.IsNullOrWhiteSpace(currency))
                clvm.SelectFormatAndPricingViewModelObj.SelectedCurrency = currency;
            // Price goes to FixedPrice for fixed price listings and otherwise to StartPrice, with
            // Quantity forced to 1, overriding any quantity set above. For example, an auction row
            // with quantity 5 and price 10 ends with quantity 1.
            if (price.HasValue)
            {
                if (clvm.SelectFormatAndPricingViewModelObj.IsFixedPrice)
                    clvm.SelectFormatAndPricingViewModelObj.FixedPrice = price.Value;
                else
                {
                    clvm.SelectFormatAndPricingViewModelObj.StartPrice = price.Value;
                    clvm.SelectFormatAndPricingViewModelObj.Quantity = 1;
                }
            }
            if (buyItNowPrice.HasValue)
                clvm.SelectFormatAndPricingViewModelObj.BINPrice = buyItNowPrice.Value;
            if (reservePrice.HasValue)
                clvm.SelectFormatAndPricingViewModelObj.ReservePrice = reservePrice.Value;
            if (vatPercent.HasValue)
            {
                // Giving a VAT percent also makes the VAT field visible in the editor.
                clvm.SelectFormatAndPricingViewModelObj.ShowVATPercent = true;
                clvm.SelectFormatAndPricingViewModelObj.VATPercent = vatPercent.Value;
            }

            // Duration is either GTC in any letter case, stored in upper case, or a whole number
            // of days kept as the original text. So '7' is stored as '7', 'gtc' as 'GTC', and '7
            // days' fails.
            if (!string.IsNullOrWhiteSpace(duration))
            {
                if (duration.ToUpper().Equals("GTC"))
                {
                    clvm.SelectFormatAndPricingViewModelObj.Duration = duration.ToUpper();
                }
                else
                {
                    try
                    {
                        Int32 durationInDays = Int32.Parse(duration);
                        clvm.SelectFormatAndPricingViewModelObj.Duration = duration;
                    }
                    catch (Exception)
                    {
                        errorMessage = "Duration must be either a valid numeric number in days or GTC";
                        return;
                    }
                }
            }
            if (isBestOfferEnabled.HasValue)
                clvm.SelectFormatAndPricingViewModelObj.IsBestOfferSelected = isBestOfferEnabled.Value == true;
            // Auto accept and auto decline amounts are applied only when best offer ends up
            // selected, whether by this row or by the view model's default.
            if (clvm.SelectFormatAndPricingViewModelObj.IsBestOfferSelected)
            {
                if (bestOfferAutoAcceptAmount.HasValue)
                    clvm.SelectFormatAndPricingViewModelObj.BestOfferAutoAcceptAmount = bestOfferAutoAcceptAmount;
                if (bestOfferAutoDeclineAmount.HasValue)
                    clvm.SelectFormatAndPricingViewModelObj.BestOfferAutoDeclineAmount = bestOfferAutoDeclineAmount;
            }
            if (isPrivate.HasValue)
                clvm.SelectFormatAndPricingViewModelObj.IsPrivate = isPrivate.Value == true;

            if (storageLocationID.HasValue)
                clvm.SelectFormatAndPricingViewModelObj.SelectStorageLocationViewModelObj.SetStorageLocationByID(storageLocationID.Value);

            if (setInventoryTrackingMethodToSKU.HasValue)
                clvm.SelectFormatAndPricingViewModelObj.IsInventoryTrackingMethodSetToSKU = setInventoryTrackingMethodToSKU;

            // Item specifics come from one of three sources: the ItemSpecifics column in the older
            // ';;'-separated text form, the same column holding XML, or, when it is blank, one
            // column per specific named in the header.
            if (!string.IsNullOrWhiteSpace(itemSpecifics) && !itemSpecifics.StartsWith("<ItemSpecifics>"))
            {
                //The Old format is handled when itemSpecifics doesn't start with <ItemSpecifics> tag
                string[] nameValueList = itemSpecifics.Split(new string[] { ";;" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string nameValue in nameValueList)
                {
                    // Each pair must split into exactly a name and a value. 'Color=Red|Blue' gives
                    // Color with the values Red and Blue, while 'Color=' or 'A=B=C' fail. An error
                    // breaks the loop, so pairs before the bad one stay applied to clvm.
                    string[] name_and_value = nameValue.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                    if (name_and_value.Length != 2)
                    {
                        errorMessage = "Item specifics are not correctly entered";
                        break;
                    }
                    string itemSpecificsName = name_and_value[0];
                    string itemSpecificsValueAsString = name_and_value[1];
                    if (string.IsNullOrWhiteSpace(itemSpecificsName))
                    {
                        errorMessage = "Item specifics name must be specified";
                        break;
                    }
                    if (string.IsNullOrWhiteSpace(itemSpecificsValueAsString))
                    {
                        errorMessage = "Item specifics value must be specified";
                        break;
                    }
                    string[] valueSplit = itemSpecificsValueAsString.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> itemSpecificsValue = new List<string>();
                    foreach (string value in valueSplit)
                    {
                        itemSpecificsValue.Add(value);
                    }

                    // Specifics already known for the category are updated in place. Unknown names
                    // become user-created free-text specifics with MinValues 1 and MaxValues 0,
                    // which are added to the available list after their values are set.
                    ItemSpecificsDOType itemSpecificsObj = clvm.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(itemSpecificsName);
                    bool isNewCategory = false;
                    if (itemSpecificsObj == null)
                    {
                        isNewCategory = true;
                        itemSpecificsObj = new ItemSpecificsDOType();
                        itemSpecificsObj.SiteID = siteCodeType;
                        itemSpecificsObj.CategoryID = primaryCategory;
                        itemSpecificsObj.Name = itemSpecificsName;
                        itemSpecificsObj.MinValues = 1;
                        itemSpecificsObj.MaxValues = 0;
                        itemSpecificsObj.SelectionMode = SelectionModeCodeType.FreeText.ToString();
                        itemSpecificsObj.IsUserCreated = true;
                    }

                    itemSpecificsObj.CurrentValues = MyObservableCollection<string>.CreateObservableCollection(itemSpecificsValue);
                    // The values of user-created specifics are also added to ValuesAvailable. That
                    // view is created on first need from the table GetEmptyDataTable returns for
                    // the values table, and each value becomes a user-created row in it.
                    if(itemSpecificsObj.IsUserCreated)
                    {
                        foreach (string currentValue in itemSpecificsValue)
                        {
                            if (itemSpecificsObj.ValuesAvailable == null)
                            {
                                string filter = "SiteID = 'ZZZ'";
                                itemSpecificsObj.ValuesAvailable = BaseViewModel.DbManager.GetEmptyDataTable(Main.DatabaseManager.TableNamesEnum.eBayCategorySpecificsValues, filter).AsDataView();
                            }
                            DataRowView newRow = itemSpecificsObj.ValuesAvailable.AddNew();
                            newRow[COL_NM_SITEID] = itemSpecificsObj.SiteID.ToString();
                            newRow["CategoryID"] = itemSpecificsObj.CategoryID;
                            newRow["Name"] =  itemSpecificsName;
                            newRow["Value"] = currentValue;
                            newRow["IsUserCreated"] = true;
                            newRow.EndEdit();
                        }
                    }

                    // Imported specifics always start out unused by variations.
                    itemSpecificsObj.IsInUseByVariations = false; //The user can change this status later

                    if (isNewCategory)
                        clvm.ItemSpecificsViewModelObj.GetAvailableItemSpecifics().Add(itemSpecificsObj);
                }

                if (!string.IsNullOrWhiteSpace(errorMessage))
                    return;
            }
            else if (!string.IsNullOrWhiteSpace(itemSpecifics) && itemSpecifics.StartsWith("<ItemSpecifics>"))
            {
                XmlDocument itemSpecificsDocument = new XmlDocument();
                // With XmlResolver set to null, LoadXml does not fetch external resources that the
                // document refers to.
                itemSpecificsDocument.XmlResolver = null;
                itemSpecificsDocument.LoadXml(itemSpecifics);
                XmlNodeList itemSpecificsList = itemSpecificsDocument.GetElementsByTagName("NameValueList");
                // Each NameValueList element must have Name and Source children; its Value
                // children form the value list.
                foreach (XmlElement listElement in itemSpecificsList)
                {
                    string itemSpecificsName = listElement["Name"].InnerText;
                    List<string> itemSpecificsValue = new List<string>();
                    XmlNodeList itemSpecificsValueList = listElement.GetElementsByTagName("Value");
                    foreach (XmlElement valueElement in itemSpecificsValueList)
                    {
                        itemSpecificsValue.Add(valueElement.InnerText);
                    }

                    string itemSpecificsSource = listElement["Source"].InnerText;

                    ItemSpecificsDOType itemSpecificsObj = clvm.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(itemSpecificsName);
                    bool isNewCategory = false;
                    if (itemSpecificsObj == null)
                    {
                        isNewCategory = true;
                        itemSpecificsObj = new ItemSpecificsDOType();
                        itemSpecificsObj.SiteID = siteCodeType;
                        itemSpecificsObj.CategoryID = primaryCategory;
                        itemSpecificsObj.Name = itemSpecificsName;
                        itemSpecificsObj.MinValues = 1;
                        // Specifics created from XML allow one value (MaxValues 1), unlike those
                        // from the text and column forms.
                        itemSpecificsObj.MaxValues = 1;
                        itemSpecificsObj.SelectionMode = SelectionModeCodeType.FreeText.ToString();
                        itemSpecificsObj.IsUserCreated = true;
                    }

                    if (itemSpecificsObj.IsUserCreated)
                    {
                        //Because when we serialize to ItemSpecifics tag, we only have one value for each tag
                        //So we have to split those values and load it.
                        itemSpecificsObj.CurrentValues = MyObservableCollection<string>.CreateObservableCollection();
                        if (itemSpecificsValue.Count > 0)
                        {
                            itemSpecificsObj.CurrentValues.Add(itemSpecificsValue[0]);
                        }

                        foreach (string currentValue in itemSpecificsValue)
                        {
                            if (itemSpecificsObj.ValuesAvailable == null)
                            {
                                string filter = "SiteID = 'ZZZ'";
                                itemSpecificsObj.ValuesAvailable = BaseViewModel.DbManager.GetEmptyDataTable(Main.DatabaseManager.TableNamesEnum.eBayCategorySpecificsValues, filter).AsDataView();
                            }
                            DataRowView newRow = itemSpecificsObj.ValuesAvailable.AddNew();
                            newRow[COL_NM_SITEID] = itemSpecificsObj.SiteID.ToString();
                            newRow["CategoryID"] = itemSpecificsObj.CategoryID;
                            newRow["Name"] = itemSpecificsName;
                            newRow["Value"] = currentValue;
                            newRow["IsUserCreated"] = true;
                            newRow.EndEdit();

                            //In itemSpecificsValue we only have one or zero values because each item specifics value in the source can have only one value
                            break;
                        }
                    }
                    else
                    {
                        // Specifics defined by the category take every listed value.
                        itemSpecificsObj.CurrentValues = MyObservableCollection<string>.CreateObservableCollection(itemSpecificsValue);
                    }

                    itemSpecificsObj.IsInUseByVariations = false; //The user can change this status later

                    if (isNewCategory)
                        clvm.ItemSpecificsViewModelObj.GetAvailableItemSpecifics().Add(itemSpecificsObj);
                }
            }
            else
            {
                // Column form: each header specific is read from its prefixed column, blank values
                // are skipped, and values are split on '|' as in the text form, so 'Red|Blue'
                // gives two values.
                if (setOfItemSpecificNames != null && setOfItemSpecificNames.Count > 0)
                {
                    foreach (string strKey in setOfItemSpecificNames)
                    {
                        string strValue = GetValue(parser, COL_NM_IS_COLON + strKey);
                        if (string.IsNullOrWhiteSpace(strKey))
                            continue;
                        if (string.IsNullOrWhiteSpace(strValue))
                            continue;

                        string[] valueSplit = strValue.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        List<string> itemSpecificsValue = new List<string>();
                        foreach (string value in valueSplit)
                        {
                            itemSpecificsValue.Add(value);
                        }

                        ItemSpecificsDOType itemSpecificsObj = clvm.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(strKey);
                        bool isNewCategory = false;
                        if (itemSpecificsObj == null)
                        {
                            isNewCategory = true;
                            itemSpecificsObj = new ItemSpecificsDOType();
                            itemSpecificsObj.SiteID = siteCodeType;
                            itemSpecificsObj.CategoryID = primaryCategory;
                            itemSpecificsObj.Name = strKey;
                            itemSpecificsObj.MinValues = 1;
                            itemSpecificsObj.MaxValues = 0;
                            itemSpecificsObj.SelectionMode = SelectionModeCodeType.FreeText.ToString();
                            itemSpecificsObj.IsUserCreated = true;
                        }

                        itemSpecificsObj.CurrentValues = MyObservableCollection<string>.CreateObservableCollection(itemSpecificsValue);
                        if (itemSpecificsObj.IsUserCreated)
                        {
                            foreach (string currentValue in itemSpecificsValue)
                            {
                                if (itemSpecificsObj.ValuesAvailable == null)
                                {
                                    string filter = "SiteID = 'ZZZ'";
                                    itemSpecificsObj.ValuesAvailable = BaseViewModel.DbManager.GetEmptyDataTable(Main.DatabaseManager.TableNamesEnum.eBayCategorySpecificsValues, filter).AsDataView();
                                }
                                DataRowView newRow = itemSpecificsObj.ValuesAvailable.AddNew();
                                newRow[COL_NM_SITEID] = itemSpecificsObj.SiteID.ToString();
                                newRow["CategoryID"] = itemSpecificsObj.CategoryID;
                                newRow["Name"] = strKey;
                                newRow["Value"] = currentValue;
                                newRow["IsUserCreated"] = true;
                                newRow.EndEdit();
                            }
                        }

                        itemSpecificsObj.IsInUseByVariations = false; //The user can change this status later

                        if (isNewCategory)
                            clvm.ItemSpecificsViewModelObj.GetAvailableItemSpecifics().Add(itemSpecificsObj);
                    }
                }
            }


            // Compatibilities and variations are read from the row after the specifics, and then
            // the three profiles are applied by id.
            GetCompatibilities(parser, clvm);
            GetVariations(parser, clvm);

            clvm.SelectPaymentProfileViewModelObj.SetProfileByID(paymentProfileID);
            clvm.SelectShippingProfileViewModelObj.SetProfileByID(shippingProfileID);
            clvm.SelectReturnPolicyProfileViewModelObj.SetProfileByID(returnProfileID);

            if (!string.IsNullOrWhiteSpace(condition))
            {
                // Condition is matched by its display name first; when that fails, the text is
                // passed to SelectConditionValue as given.
                if (!clvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectConditionValueByName(condition))
                {
                    clvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectConditionValue(condition);
                }
            }

            // Custom fields are applied last, as the newline-joined name=value text built above.
            if (!string.IsNullOrWhiteSpace(customFields))
            {
                pevm.CustomFieldValuesEditorViewModelObj.SetCustomFieldValuesAsString(customFields);
            }

            #endregion
        }

        /// <summary>
        /// Only the Title column is required. GetColumnIndex returns -1 when the header lacks it,
        /// and the message set here then stays as the run's final message.
        /// </summary>
        bool ConfirmIfAllMandatoryColumnsExist(GenericParser parser)
        {
            int index = parser.GetColumnIndex(COL_NM_TITLE);
            if (index == -1)
            {
                Message = new ErrorMessageType("Missing required column: Title. Please see the documentation by clicking on the See Instructions link.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the instructions page with the system's default handler; any failure to start it
        /// is ignored.
        /// </summary>
        void SeeInstructions()
        {
            try
            {
                string value = "CreateListingTemplatesInstructions.html";
                System.Diagnostics.Process.Start(MainNonUIConstantsType.WL_WEB_ROOT_ADDR + "TemplateImportFiles/" + value);
            }
            catch (Exception) { }
        }
        #endregion
    }
}
