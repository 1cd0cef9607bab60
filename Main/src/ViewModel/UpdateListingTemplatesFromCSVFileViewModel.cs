/*
 * Bulk-updates existing listing templates from a delimited flat file, one template per data row,
 * by driving a CreateListingViewModel opened in ReviseTemplate mode and saving it only when the
 * row changed something. UpdateItems reads every row into a DataView whose columns are a file-row
 * number, the file's own columns and a message column. On the first row it checks for an item-ID
 * column, builds that view and collects the prefixed custom-field and item-specific column names.
 * ProcesssDataTable then walks the view: ProcesssRow validates the item ID, ReviseListingTemplate
 * loads the template and UpdateListingData copies the row onto it, with the outcome written into
 * the row's message column. One ManualResetEvent, polled by both the read loop and the process
 * loop, lets the same command stop a running update.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;

using System.ComponentModel;
using System.Data;
using System.Threading;

using eBayAPIManager;
using eBayAPIManager.ebaySvc;

using Main;
using Main.DataObject;
using Main.Helper;

using Common;
using Main.ViewModel;
using System.Data.Common;

namespace Main.ViewModel
{
    /// <summary>
    /// Column values are read through getters such as GetTitle and GetItemID, which take a results
    /// row. Where parsing can fail, they report the failure through an out error message, and
    /// callers check that message before they use the value.
    /// </summary>
    public class UpdateListingTemplatesFromCSVFileViewModel : CSVFileViewModel 
    {
        #region Fields

        private RelayCommand _seeInstructionsCommand;
        private RelayCommand _updateListingsCommand;

        /// <summary>
        /// Caption of the single update button, which switches between UPDATE_ITEMS and
        /// STOP_UPDATING so the same button also stops a run.
        /// </summary>
        private string _updateListingsButtonText;
        /// <summary>
        /// True while UpdateItems is running. It turns a second invocation of the update command
        /// into a stop request, and the finally block in UpdateItems clears it.
        /// </summary>
        private bool _importHasStarted = false;
        /// <summary>
        /// Manual-reset, so once set it stays set. The read loop and the process loop both see it
        /// on their next WaitOne(0) poll, until UpdateItems resets it when the run ends.
        /// </summary>
        private ManualResetEvent _stopUpdating = new ManualResetEvent(false);

        /// <summary>
        /// Counts the rows handed to ProcesssRow in the current run and feeds the progress message.
        /// It is reset at the start of each run.
        /// </summary>
        private int nbrProcessed = 0;
        /// <summary>
        /// Set only when the header check fails. It skips processing and keeps the final 'File
        /// processed' message from overwriting the error that was shown.
        /// </summary>
        private bool hasFatalError = false;
        /// <summary>
        /// Custom-field column names with their prologue still on, collected from the first row.
        /// SaveCustomFieldNames and UpdateListingData cut COL_NM_CF_COLON off the front to get the
        /// field name.
        /// </summary>
        private HashSet<string> setOfCustomFieldNames = new HashSet<string>();
        /// <summary>
        /// Item-specific names without the COL_NM_IS_COLON prefix. UpdateListingData puts the
        /// prefix back to find each column, and uses this set only when a row's combined
        /// item-specifics value is blank.
        /// </summary>
        private HashSet<string> setOfItemSpecificNames = new HashSet<string>();

        private const string UPDATE_ITEMS = "Update Items";
        private const string STOP_UPDATING = "Stop Updating";

        /// <summary>
        /// Folder that successfully saved items are added to. It is chosen from the
        /// AllowFolderSeparation setting at the start of each run.
        /// </summary>
        private FolderTypeEnum _folderType;

        #endregion


        #region Constructor
            
        /// <summary>
        /// Sets the screen up for a comma-separated file with a double-quote text qualifier, and
        /// makes the item-ID column the reference shown for import errors. The owner is passed on
        /// to the base view model.
        /// </summary>
        public UpdateListingTemplatesFromCSVFileViewModel(BaseViewModel owner = null) : base(owner)
        {
            Header = "Update Items using a flat file";
            UpdateListingsButtonText = UPDATE_ITEMS;
            _importHasStarted = false;
            _stopUpdating.Reset();

            this.sampleFileName = "UpdateItems.csv";
            base.CSVSelected = true;
            this.TextQualifier = '"';
            ImportErrorData.ReferenceType = COL_NM_TL_ITEMID;

        }

        #endregion


        #region Properties

        /// <summary>
        /// Created on first access and then cached, so every binding gets the same command
        /// instance.
        /// </summary>
        public RelayCommand SeeInstructionsCommand
        {
            get
            {
                if (_seeInstructionsCommand == null)
                {
                    _seeInstructionsCommand = new RelayCommand((param) => this.SeeInstructions());
                }
                return _seeInstructionsCommand;
            }
        }


        /// <summary>
        /// The one command both starts an update and, while one is running, asks it to stop.
        /// UpdateItems decides which from _importHasStarted.
        /// </summary>
        public RelayCommand UpdateListingsCommand
        {
            get
            {
                if (_updateListingsCommand == null)
                {
                    _updateListingsCommand = new RelayCommand((param) => this.UpdateItems());
                }
                return _updateListingsCommand;
            }
        }

        /// <summary>
        /// Bound caption of the update button. The private setter raises change notification
        /// through SetNotifyingProperty.
        /// </summary>
        public string UpdateListingsButtonText
        {
            get
            {
                return _updateListingsButtonText;
            }
            private set
            {
                SetNotifyingProperty(() => this.UpdateListingsButtonText, ref _updateListingsButtonText, value);
            }
        }

        #endregion


        #region Methods
        
        /// <summary>
        /// Runs a whole update within this call: it validates the file name, reads all rows into
        /// the results view, then processes them, all on one database connection. Any exception is
        /// shown as the message and passed to WLExceptionHandler. The finally block restores the
        /// idle state.
        /// </summary>
        private void UpdateItems()
        {
            this.IsResultsDataTableVisible = false;

           
            // While a run is in progress, a second invocation only signals the stop event. If the
            // stop comes during reading, the event is still set when ProcesssDataTable starts, so
            // it breaks on its first poll and processes no rows at all.
            if (_importHasStarted)
            {
                this._stopUpdating.Set();
            }
            else if (string.IsNullOrWhiteSpace(this.CSVFilename))
            {
                this.Message = new ErrorMessageType("Please enter or select the CSV file");
            }
            else if (!File.Exists(this.CSVFilename))
            {
                this.Message = new ErrorMessageType("No such file");
            }
            else
            {
                // From here on, the finally block clears the flag, resets the event and restores
                // the caption, whichever way the run ends. That includes the early return when
                // parser setup fails.
                this._importHasStarted = true;

                this.UpdateListingsButtonText = STOP_UPDATING;
                this.Message = new InfoMessageType("Updating. Please stand by...");
                // Per-run counters and the custom-field set are reset here. setOfItemSpecificNames
                // is only replaced when the first row is read.
                this.nbrProcessed = 0;
                this.hasFatalError = false;
                this.setOfCustomFieldNames = new HashSet<string>();

                // One connection serves the whole run. dbTransaction is never assigned, so every
                // call below that takes it receives null.
                using (DbConnection conn = DbManager.GetConnection(true))
                {
                    DbTransaction dbTransaction = null;

                    try
                    {
                        // Seller accounts are loaded into the shared dtSellerAccounts field before
                        // any row is read.
                        this.dtSellerAccounts = DbManager.GetAllSellerAccounts(false, conn, dbTransaction);

                        using (GenericParsing.GenericParser parser = new GenericParsing.GenericParser())
                        {
                            try
                            {
                                // A failure while configuring the parser is shown as the message
                                // and ends the run. The outer finally block still restores the
                                // idle state.
                                this.SetParserProperties(parser);
                            }
                            catch (Exception exx)
                            {
                                this.Message = new ErrorMessageType(exx.Message);
                                return;
                            }

                            // Marks the first data row, which triggers the one-time,
                            // column-dependent setup inside the loop.
                            bool isFirstRow = true;

                            bool allowFolderSeparation = false;
                            // AllowFolderSeparation decides the target folder. A null or blank
                            // setting counts as true. A value that Convert.ToBoolean accepts, such
                            // as 'True' or ' false ', is used as it is. Anything else, say 'yes',
                            // throws; the exception is swallowed and the value stays false.
                            string allowFolderSeparationStr = DbManager.GetSettingValue(SettingNameEnum.AllowFolderSeparation, null, conn, dbTransaction);

                            if (!string.IsNullOrWhiteSpace(allowFolderSeparationStr))
                            {
                                try
                                {
                                    allowFolderSeparation = Convert.ToBoolean(allowFolderSeparationStr);
                                }
                                catch (Exception)
                                {

                                }
                            }
                            else
                            {
                                allowFolderSeparation = true;
                            }

                            // True sends saved items to the ListingTemplates folder; false sends
                            // them to Products.
                            if (allowFolderSeparation)
                            {
                                this._folderType = FolderTypeEnum.ListingTemplates;
                            }
                            else
                            {
                                this._folderType = FolderTypeEnum.Products;
                            }

                            string readMessage = "Reading row {0} from file";
                            // Counts Read calls for the progress text only. The results view
                            // stores the parser's own FileRowNumber instead.
                            long fileRow = 0;

                            // Each Read yields one data row. The stop event is polled without
                            // blocking before that row is stored.
                            while (parser.Read())
                            {
                                if (this._stopUpdating.WaitOne(0))
                                {
                                    break;
                                }

                                this.Message = new InfoMessageType(string.Format(readMessage, ++fileRow));


                                // Column-dependent setup runs once, on the first data row, because
                                // the parser's column names are known by then. That row is then
                                // stored like every other row.
                                if (isFirstRow)
                                {
                                    isFirstRow = false;
                                    // Without an item-ID column no row can be matched to a
                                    // template. The run is marked fatal and reading stops before
                                    // the view for this file is built.
                                    if (!this.ConfirmIfAllMandatoryColumnsExist(parser))
                                    {
                                        this.hasFatalError = true;
                                        break;
                                    }

                                    this.CreateEmptyDataTable(parser);

                                    // Custom-field names are saved to the database right here,
                                    // before any row is processed. They are therefore registered
                                    // even if later rows fail or the run is stopped.
                                    setOfCustomFieldNames = this.GenerateCustomFields(parser, conn, dbTransaction);
                                    this.SaveCustomFieldNames(setOfCustomFieldNames, conn, dbTransaction);

                                    setOfItemSpecificNames = this.GenerateItemSpecificNames(parser);
                                }

                                // Rows are only buffered at this stage. No template is touched
                                // until the whole file has been read or reading was stopped.
                                this.ReadRowIntoDataTable(parser);
                            }

                            // Processing is skipped only in the missing-column case. A stop
                            // request instead reaches ProcesssDataTable, which breaks on its first
                            // poll.
                            if (!this.hasFatalError)
                            {
                                this.ProcesssDataTable(conn, dbTransaction);
                            }
                        }

                        // The view was replaced through its backing field, so the property change
                        // is raised here, after processing, for bindings to pick up the view and
                        // the messages in it.
                        this.OnPropertyChanged("ResultsDataTable");
                        this.IsResultsDataTableVisible = true;

                        // On a fatal error, the message set by ConfirmIfAllMandatoryColumnsExist
                        // stays visible.
                        if (!this.hasFatalError)
                        {
                            this.Message = new InfoMessageType("File processed. Please see Processing results section for details.");
                        }
                    }
                    catch (Exception ex)
                    {
                        this.Message = new ErrorMessageType(ex.Message);
                        WLExceptionHandler.HandleException(ex);
                    }
                    finally
                    {
                        // Always runs, so the next invocation starts a fresh run instead of only
                        // signalling stop. Resetting the event also keeps that next run from
                        // stopping at its first poll.
                        this._importHasStarted = false;
                        this._stopUpdating.Reset();
                        this.UpdateListingsButtonText = UPDATE_ITEMS;
                    }
                }
            }
        }


        /// <summary>
        /// Builds the results schema: FILE_ROW_NUMBER as an int at index 0, then the file's columns
        /// in file order, then MESSAGE last. A file with columns ItemID, Title and Price gives five
        /// columns, with ItemID at index 1 and MESSAGE at index 4.
        /// </summary>
        private void CreateEmptyDataTable(GenericParsing.GenericParser parser)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn(FILE_ROW_NUMBER, typeof(int)));

            // Columns are named after the file headers, and the prefixed custom-field and
            // item-specific names are matched against these names later.
            for (int i = 0; i < parser.ColumnCount; i++)
            {
                dt.Columns.Add(new DataColumn(parser.GetColumnName(i)));
            }

            dt.Columns.Add(new DataColumn(MESSAGE));

            // Replacing the view drops the rows of any previous run.
            this._resultsDataTable = dt.AsDataView(); //refresh the display area
        }


        /// <summary>
        /// Adds one row to the view for each file row. ProcesssDataTable later calls EndEdit on
        /// each of these rows.
        /// </summary>
        private void ReadRowIntoDataTable(GenericParsing.GenericParser parser)
        {
            DataRowView dr = this._resultsDataTable.AddNew();
            
            // The parser's file row number is kept so that results can be sorted back into file
            // order and matched to lines of the file.
            dr[FILE_ROW_NUMBER] = parser.FileRowNumber;
            for (int j = 0; j < parser.ColumnCount; j++)
            {
                // Offset by one because index 0 holds the row number, so cell j of the file lands
                // in view column j + 1. This relies on the column order built by
                // CreateEmptyDataTable.
                dr[j + 1] = parser[j];
            }
        }

        /// <summary>
        /// Processes the buffered rows one at a time until the stop event is seen, then sorts the
        /// view.
        /// </summary>
        private void ProcesssDataTable(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            foreach (DataRowView dr in this._resultsDataTable)
            {
                // Polled before each row, so a stop takes effect between rows and never in the
                // middle of one.
                if(this._stopUpdating.WaitOne(0))
                {
                    break;
                }

                this.ProcesssRow(dr, dbConnection, dbTransaction);

                // Commits the edits ProcesssRow made to the row, including its message, whether or
                // not the row succeeded.
                dr.EndEdit();
            }
            // The results are then listed by file row number.
            this._resultsDataTable.Sort = FILE_ROW_NUMBER;
        }

        /// <summary>
        /// Checks the row's item ID and that a template with that ID exists, then hands the row to
        /// ReviseListingTemplate. Each failed check writes a message into the row and returns.
        /// </summary>
        private void ProcesssRow(DataRowView dr, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            this.nbrProcessed++;

            // Progress is shown as rows done over rows in the view, for example 'Processing: 3/10'
            // on the third of ten rows.
            this.Message = new InfoMessageType("Processing: " + this.nbrProcessed + "/" + this._resultsDataTable.Count);

            string errorMessage;
            // Parse problems come back through errorMessage, which is checked before the
            // missing-value check that follows.
            long? itemID = this.GetItemID(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                dr[MESSAGE] = errorMessage;
                return;
            }

            if (!itemID.HasValue)
            {
                dr[MESSAGE] = "ItemID must be entered";
                return;
            }

            // The ID is looked up as a listing template ID. No rows means the row names no
            // existing template.
            DataTable dtItemByItemID = DbManager.GetListingTemplateByListingTemplateID(itemID.Value, null, false, dbConnection, dbTransaction);
            if (dtItemByItemID == null || dtItemByItemID.Rows.Count == 0)
            {
                dr[MESSAGE] = "No item with specified ItemID";
                return;
            }

            DataRow drListing = dtItemByItemID.Rows[0];

            // ReviseListingTemplate reads the item ID from the row again. It relies on the checks
            // above for itemID.Value to be present.
            this.ReviseListingTemplate(dr, dbConnection, dbTransaction);
        }



        /// <summary>
        /// Opens the template in a CreateListingViewModel, applies the row through
        /// UpdateListingData and saves only when something changed. The row's message ends up as
        /// the error, the skip notice, 'Successful' or the save failure text. Exceptions are caught
        /// and written into the row, and the view model is closed in the finally block.
        /// </summary>
        private void ReviseListingTemplate(DataRowView dr, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string errorMessage;
            long? itemID = this.GetItemID(dr, out errorMessage);
            long newlyCreatedId = 0;

            // Created outside the try block so the finally block can close it whatever happens
            // inside.
            CreateListingViewModel clvm = new CreateListingViewModel(this);
            try
            {
                // Loads the existing template into the view model. The row's values are then
                // compared against these loaded values.
                clvm.Initialize(ListingModesEnum.ReviseTemplate, true, itemID.Value);
                bool isFinalValueFeeOptOutDataChanged = false;
                // On an error, UpdateListingData returns at once, leaving the fields set so far in
                // clvm. They are never saved, because this method returns before
                // SaveListingOrTemplate and clvm is then closed.
                this.UpdateListingData(dr, clvm, this.setOfCustomFieldNames, out errorMessage, out isFinalValueFeeOptOutDataChanged, dbConnection, dbTransaction);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    dr[MESSAGE] = errorMessage;
                    return;
                }

                // No field differed from the loaded template, so the save and folder steps are
                // skipped and the row says so.
                if (!isFinalValueFeeOptOutDataChanged)
                {
                    newlyCreatedId = itemID.Value;

                    dr[MESSAGE] = "Item skipped as there was no change detected with the existing data of this item";
                    return;
                }


                // On success, the ID handed back by the save is added to the folder chosen at the
                // start of the run, rather than the row's item ID.
                if (clvm.SaveListingOrTemplate(out newlyCreatedId, true, true, true))
                {
                    this.AddListingToFolder(dr, newlyCreatedId, this._folderType);
                    dr[MESSAGE] = "Successful";
                    return;
                }

                // On failure, the first error in the submission results wins. If there is none,
                // the view model's own message is used. If that is null too, the row's message
                // stays empty.
                if (string.IsNullOrWhiteSpace(clvm.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage))
                {
                    if (clvm.Message != null)
                    {
                        dr[MESSAGE] = clvm.Message.Content;
                    }
                }
                else
                {
                    dr[MESSAGE] = clvm.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
                }
            }
            catch (Exception ex)
            {
                dr[MESSAGE] = ex.Message;
            }
            finally
            {
                // Closing through CloseCommand on the calling thread happens on every path,
                // including the early returns and caught exceptions above.
                if (clvm != null)
                {
                    clvm.CloseCommand.ExecuteInCallingThread(null);
                }
            }
        }

        /// <summary>
        /// Registers each custom-field column as a Products custom field, once per run, from the
        /// first row. A column named with the prologue only, or the prologue plus spaces, trims to
        /// empty and is skipped.
        /// </summary>
        private void SaveCustomFieldNames(HashSet<string> setOfCustomFieldNames, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            foreach (string customFieldNameWithPrologue in setOfCustomFieldNames)
            {
                // Assumes each name is at least as long as COL_NM_CF_COLON, since Substring throws
                // for a shorter string. That exception would reach the catch in UpdateItems.
                string customFieldName = customFieldNameWithPrologue.Substring(COL_NM_CF_COLON.Length).Trim();

                if (string.IsNullOrWhiteSpace(customFieldName))
                {
                    continue;
                }

                // Uses the run's connection and its null transaction, like the other lookups made
                // on the first row.
                BaseViewModel.DbManager.SaveCustomField(customFieldName, CustomFieldTypeEnum.Products, null, dbConnection, dbTransaction);
            }
        }

        /// <summary>
        /// Copies one results row onto the loaded template, one field group at a time, and reports
        /// through isDataChanged whether anything differed. The first error sets errorMessage and
        /// returns, so the groups after it are not applied. For most fields, a blank cell leaves
        /// the field alone, the _DELETE_ marker clears it, and any other value replaces it only
        /// when it differs.
        /// </summary>
        private void UpdateListingData(DataRowView dr, CreateListingViewModel clvm, HashSet<string> setOfCustomFieldNames, out string errorMessage, out bool isDataChanged, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            errorMessage = string.Empty;
            // The SKU is read once, up front, because it serves twice: as the product SKU below
            // and as the key that picks the variation row for quantity and price.
            string newSKU = this.GetSKU(dr);
            isDataChanged = false;



            // Each SetXxxIfChanged helper returns true only when it changed the model. Helpers
            // that take an out error report bad input instead, and that error is checked right
            // after the call.
            if (SetTitleIfChanged(clvm, dr))
            {
                isDataChanged = true;
            }

            ProductEditorViewModel productEditorViewModel = clvm.ProductEditorViewModelObj;

            if (SetSubtTitleIfChanged(clvm, dr))
            {
                isDataChanged = true;
            }

            if (SetADTemplateIDIfChanged(clvm, dr, out errorMessage))
            {
                isDataChanged = true;
            }
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (SetDescriptionIfChanged(clvm, dr, out errorMessage))
            {
                isDataChanged = true;
            }
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (SetConditionDescriptionIfChanged(clvm, dr))
            {
                isDataChanged = true;
            }

            if (SetLotSizeIfChanged(clvm, dr, out errorMessage))
            {
                isDataChanged = true;
            }
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (SetAverageUnitCostIfChanged(clvm, dr, out errorMessage))
            {
                isDataChanged = true;
            }
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            // Weight and dimensions are all parsed before any of them is set, so one bad number
            // leaves the whole group untouched.
            if (this.SetWeightAndDimensionsIfChanged(clvm, dr, out errorMessage))
            {
                isDataChanged = true;
            }
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }


            if (SetUniqueIDsIfChanged(clvm, dr))
            {
                isDataChanged = true;
            }

            if(SetAmznFieldsIfChanged(clvm, dr))
            {
                isDataChanged = true;
            }


            // SKU: a blank cell leaves it, the _DELETE_ marker clears a non-blank SKU, and any
            // other value replaces a different one. The comparison is ordinal and case-sensitive.
            if (!string.IsNullOrWhiteSpace(newSKU))
            {
                if (newSKU == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.SKU))
                    {
                        productEditorViewModel.SKU = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (productEditorViewModel.SKU != newSKU)
                    {
                        productEditorViewModel.SKU = newSKU;
                        isDataChanged = true;
                    }
                } 
            }

            // The storage bin follows the same blank, delete and replace rules as the SKU.
            string newSBin = this.GetStorageLocationBIN(dr);

            if (!string.IsNullOrWhiteSpace(newSBin))
            {
                if (newSBin == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.StorageLocationBin))
                    {
                        productEditorViewModel.StorageLocationBin = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (productEditorViewModel.StorageLocationBin != newSBin)
                    {
                        productEditorViewModel.StorageLocationBin = newSBin;
                        isDataChanged = true;
                    }
                }
            }

            // Pictures map an index to a URL or to the _DELETE_ marker. Removals run first, over
            // the keys in the reverse of the map's enumeration order. Replacements run afterwards
            // in the original order and skip the removed entries. Matching the marker here ignores
            // case, unlike most other fields.
            Dictionary<int, string> mapOfPictures = this.GetPictures(dr);
            int[] arrPictureIndexes = new int[mapOfPictures.Keys.Count];

            mapOfPictures.Keys.CopyTo(arrPictureIndexes, 0);
            // If the keys enumerate in ascending order and RemovePicture shifts the pictures after
            // the one it removes, reversing keeps the indexes still to be removed valid. For
            // example, removing 3 and then 1 never moves the picture at index 1 before its turn.
            Array.Reverse(arrPictureIndexes);

            foreach (int pictureIndex in arrPictureIndexes)
            {
                string url = mapOfPictures[pictureIndex];
                if (url.Equals(_DELETE_, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (productEditorViewModel.ProductPicturesViewModelObj.RemovePicture(pictureIndex))
                    {
                        isDataChanged = true;
                    }
                }
            }

            // Restores the original order for the replace pass.
            Array.Reverse(arrPictureIndexes);

            foreach (int pictureIndex in arrPictureIndexes)
            {
                string url = mapOfPictures[pictureIndex];
                if (url.Equals(_DELETE_, StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }

                // A true result from ReplaceImage counts as a change. Its third argument is passed
                // as false.
                if (productEditorViewModel.ProductPicturesViewModelObj.ReplaceImage(pictureIndex, url, false))
                {
                    isDataChanged = true;
                }
            }


            // Consignor: the _DELETE_ marker selects ID 0. Any other name must match exactly one
            // consignor in the database; no match or several matches is an error for the row.
            long consignorID = 0;
            string consignorName = this.GetConsignorName(dr);

            if (!string.IsNullOrWhiteSpace(consignorName))
            {
                if (consignorName == _DELETE_)
                {
                    if (productEditorViewModel.SelectConsignorByID(0))
                    {
                        isDataChanged = true;
                    }
                }
                else
                {
                    // This lookup runs on the run's connection and transaction.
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

                    // The ID is read from COL_NM_CONSIGNORID of the single match and then
                    // selected. A true result from SelectConsignorByID counts as a change.
                    consignorID = Convert.ToInt64(dtConsignors.Rows[0][COL_NM_CONSIGNORID]);
                    if (productEditorViewModel.SelectConsignorByID(consignorID))
                    {
                        isDataChanged = true;
                    }
                }

            }


            // The consignor policy follows the consignor rules, except that the name lookup is
            // passed null for both connection and transaction.
            long consignorPolicyID = 0;
            string consignorPolicyName = this.GetConsignorPolicyName(dr);

            if (!string.IsNullOrWhiteSpace(consignorPolicyName))
            {
                if (consignorPolicyName == _DELETE_)
                {
                    if (productEditorViewModel.SelectConsignorPolicyByID(0))
                    {
                        isDataChanged = true;
                    }
                }
                else
                {
                    DataTable dtConsignorPolicies = BaseViewModel.DbManager.GetConsignorPolicyByName(consignorPolicyName, null, null);
                    if (dtConsignorPolicies == null || dtConsignorPolicies.Rows.Count == 0)
                    {
                        errorMessage = "Consignor Policy name is invalid";
                        return;
                    }

                    if (dtConsignorPolicies.Rows.Count > 1)
                    {
                        errorMessage = "Multiple Consignors Policies found with the same name";
                        return;
                    }

                    // The policy ID is read from the ConsignorPolicyID column of the single match.
                    consignorPolicyID = Convert.ToInt64(dtConsignorPolicies.Rows[0]["ConsignorPolicyID"]);
                    if (productEditorViewModel.SelectConsignorPolicyByID(consignorPolicyID))
                    {
                        isDataChanged = true;
                    }
                }
            }

            // Quantity: for a listing with variations, the value goes to the variation whose SKU
            // equals this row's SKU; otherwise it goes to the listing quantity.
            int? availableQuantity = this.GetAvailableQuantity(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (availableQuantity.HasValue)
            {
                // Variations exist when both the view model and its AvailableVariations are set.
                // Variation rows with blank SKUs are skipped, so a row whose SKU cell is blank
                // matches nothing and gets 'Listing does not have this SKU'.
                if (clvm.VariationsViewModelObj != null && clvm.VariationsViewModelObj.AvailableVariations != null)
                {
                    bool isSKUFound = false;
                    foreach (DataRow drRow in clvm.VariationsViewModelObj.AvailableVariations.Table.Rows)
                    {
                        string sku = drRow[COL_NM_SKU] as string;
                        if (string.IsNullOrWhiteSpace(sku))
                        {
                            continue;
                        }

                        if (!sku.Equals(newSKU))
                        {
                            continue;
                        }

                        isSKUFound = true;
                        // A matched variation is marked as changed and written without comparing
                        // its current quantity, so such a row is never skipped as unchanged.
                        isDataChanged = true;
                        drRow.BeginEdit();
                        drRow[COL_NM_QUANTITY] = availableQuantity.Value;
                        drRow.EndEdit();

                        break;
                    }

                    if (!isSKUFound)
                    {
                        errorMessage = "Listing does not have this SKU";
                        return;
                    }
                }
                else
                {
                    // Without variations, the listing quantity is set only when it differs.
                    if (clvm.SelectFormatAndPricingViewModelObj.Quantity != availableQuantity.Value)
                    {
                        clvm.SelectFormatAndPricingViewModelObj.Quantity = availableQuantity.Value;
                        isDataChanged = true;
                    }
                }
            }

            double? price = this.GetPrice(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            // Price uses the same variation matching, this time over the view's DataRowViews, and
            // a match is again always counted as a change. Without variations, the price goes to
            // the start price of an auction and otherwise to the fixed price.
            if (price.HasValue)
            {
                if (clvm.VariationsViewModelObj != null && clvm.VariationsViewModelObj.AvailableVariations != null)
                {
                    bool isSKUFound = false;
                    foreach (DataRowView drRow in clvm.VariationsViewModelObj.AvailableVariations)
                    {
                        string sku = drRow[COL_NM_SKU] as string;
                        if (string.IsNullOrWhiteSpace(sku))
                        {
                            continue;
                        }

                        if (!sku.Equals(newSKU))
                        {
                            continue;
                        }

                        isSKUFound = true;
                        isDataChanged = true;
                        drRow.BeginEdit();
                        drRow[COL_NM_PRICE] = price.Value;
                        drRow.EndEdit();

                        break;
                    }

                    if (!isSKUFound)
                    {
                        errorMessage = "Item does not have this SKU";
                        return;
                    }
                }
                else
                {
                    if (clvm.SelectFormatAndPricingViewModelObj.IsAuction)
                    {
                        if (clvm.SelectFormatAndPricingViewModelObj.StartPrice != price.Value)
                        {
                            clvm.SelectFormatAndPricingViewModelObj.StartPrice = price.Value;
                            isDataChanged = true;
                        }
                    }
                    else
                    {
                        if (clvm.SelectFormatAndPricingViewModelObj.FixedPrice != price.Value)
                        {
                            clvm.SelectFormatAndPricingViewModelObj.FixedPrice = price.Value;
                            isDataChanged = true;
                        }
                    }
                }
            }

            double? buyItNowPrice = this.GetBuyItNowPrice(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            // Buy It Now and reserve prices apply to the listing as a whole, never to a variation,
            // and are set only when different.
            if (buyItNowPrice.HasValue)
            {
                if (clvm.SelectFormatAndPricingViewModelObj.BINPrice != buyItNowPrice.Value)
                {
                    clvm.SelectFormatAndPricingViewModelObj.BINPrice = buyItNowPrice.Value;
                    isDataChanged = true;
                }
            }

            double? reservePrice = this.GetReservePrice(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (reservePrice.HasValue)
            {
                if (clvm.SelectFormatAndPricingViewModelObj.ReservePrice != reservePrice.Value)
                {
                    clvm.SelectFormatAndPricingViewModelObj.ReservePrice = reservePrice.Value;
                    isDataChanged = true;
                }
            }

            // VAT: ShowVATPercent is switched on before the percentage is set, and both happen
            // only when the percentage differs.
            decimal? vatPercent = this.GetVATPerecnt(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (vatPercent.HasValue)
            {
                if (clvm.SelectFormatAndPricingViewModelObj.VATPercent != vatPercent.Value)
                {
                    clvm.SelectFormatAndPricingViewModelObj.ShowVATPercent = true;
                    clvm.SelectFormatAndPricingViewModelObj.VATPercent = vatPercent.Value;
                    isDataChanged = true;
                }
            }

            // The listing type must equal an enum name exactly, FixedPriceItem or Auction; any
            // other value is ignored here. Only the matching flag is set to true, and the other
            // flag is not touched here.
            string listingType = this.GetListingType(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(listingType))
            {
                if (listingType.Equals(ListingTypeCodeType.FixedPriceItem.ToString()))
                {
                    if (!clvm.SelectFormatAndPricingViewModelObj.IsFixedPrice)
                    {
                        clvm.SelectFormatAndPricingViewModelObj.IsFixedPrice = true;
                        isDataChanged = true;
                    }
                }
                else if (listingType.Equals(ListingTypeCodeType.Auction.ToString()))
                {
                    if (!clvm.SelectFormatAndPricingViewModelObj.IsAuction)
                    {
                        clvm.SelectFormatAndPricingViewModelObj.IsAuction = true;
                        isDataChanged = true;
                    }
                }
            }

            // Duration: 'GTC' in any case is stored upper-cased, so 'gtc' becomes 'GTC'. Otherwise
            // the text must parse as an int and is stored as written: '7' stores '7', while
            // 'seven' or a number beyond the int range is an error.
            string durationString = this.GetDuration(dr);
            if (!string.IsNullOrWhiteSpace(durationString))
            {
                if (durationString.ToUpper().Equals("GTC"))
                {
                    if (clvm.SelectFormatAndPricingViewModelObj.Duration != durationString.ToUpper())
                    {
                        clvm.SelectFormatAndPricingViewModelObj.Duration = durationString.ToUpper();
                        isDataChanged = true;
                    }
                }
                else
                {
                    try
                    {
                        // The parsed number only serves as a check. The original string is what
                        // gets compared and stored, so ' 7' parses but is stored as ' 7', which
                        // differs from '7'.
                        var durationInt = int.Parse(durationString);

                        if (clvm.SelectFormatAndPricingViewModelObj.Duration != durationString)
                        {
                            clvm.SelectFormatAndPricingViewModelObj.Duration = durationString;
                            isDataChanged = true;
                        }
                    }
                    catch (Exception)
                    {
                        errorMessage = "Duration must be either a valid numeric number in days or GTC";
                        return;
                    }
                }
            }

            // Best offer on or off is applied first. The auto-accept and auto-decline amounts
            // below are read only when best offer ends up selected, whether this row selected it
            // or it already was.
            bool? isBestOfferSelected = this.GetEnableBestOffer(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (isBestOfferSelected != null)
            {
                if (clvm.SelectFormatAndPricingViewModelObj.IsBestOfferSelected != isBestOfferSelected.Value)
                {
                    clvm.SelectFormatAndPricingViewModelObj.IsBestOfferSelected = isBestOfferSelected.Value;
                    isDataChanged = true;
                }
            }

            // When best offer is off, the two amount columns are not read at all, so bad values in
            // them raise no error.
            if (clvm.SelectFormatAndPricingViewModelObj.IsBestOfferSelected)
            {
                double? bestOfferAutoAcceptAmount = this.GetBestOfferAutoAcceptAmount(dr, out errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return;
                }

                if (bestOfferAutoAcceptAmount.HasValue)
                {
                    if (clvm.SelectFormatAndPricingViewModelObj.BestOfferAutoAcceptAmount != bestOfferAutoAcceptAmount.Value)
                    {
                        clvm.SelectFormatAndPricingViewModelObj.BestOfferAutoAcceptAmount = bestOfferAutoAcceptAmount.Value;
                        isDataChanged = true;
                    }
                }

                double? bestOfferAutoDeclineAmount = this.GetBestOfferAutoDeclineAmount(dr, out errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return;
                }

                if (bestOfferAutoDeclineAmount.HasValue)
                {
                    if (clvm.SelectFormatAndPricingViewModelObj.BestOfferAutoDeclineAmount != bestOfferAutoDeclineAmount.Value)
                    {
                        clvm.SelectFormatAndPricingViewModelObj.BestOfferAutoDeclineAmount = bestOfferAutoDeclineAmount.Value;
                        isDataChanged = true;
                    }
                }
            }

            // The column says 'do not use', so it is inverted: true sets UseTaxTable to false, and
            // false sets it to true.
            bool? doNotUse = this.GetDoNotUseTaxTable(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (doNotUse != null)
            {
                if (clvm.SelectFormatAndPricingViewModelObj.UseTaxTable != (doNotUse == false))
                {
                    clvm.SelectFormatAndPricingViewModelObj.UseTaxTable = (doNotUse == false);
                    isDataChanged = true;
                }
            }

            bool? isPrivate = this.GetPrivateListing(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (isPrivate.HasValue)
            {
                if (clvm.SelectFormatAndPricingViewModelObj.IsPrivate != isPrivate.Value)
                {
                    clvm.SelectFormatAndPricingViewModelObj.IsPrivate = isPrivate.Value;
                    isDataChanged = true;
                }
            }

            // The storage location is selected by ID through the storage location view model, and
            // a true result counts as a change.
            long? storageLocationID = this.GetStorageLocationID(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (storageLocationID != null)
            {
                if (clvm.SelectFormatAndPricingViewModelObj.SelectStorageLocationViewModelObj.SetStorageLocationByID(storageLocationID.Value))
                {
                    isDataChanged = true;
                }
            }
            // Inventory tracking by SKU is set only when the column gives a value and that value
            // differs.
            bool? setToSKU = this.GetIsInventoryTrackingMethodSetToSKU(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (setToSKU != null)
            {
                if (clvm.SelectFormatAndPricingViewModelObj.IsInventoryTrackingMethodSetToSKU != setToSKU.Value)
                {
                    clvm.SelectFormatAndPricingViewModelObj.IsInventoryTrackingMethodSetToSKU = setToSKU.Value;
                    isDataChanged = true;
                }
            }

            // Item specifics come from one combined column when it has a value. Only when it is
            // blank are the separate prefixed item-specific columns used. Both paths apply the
            // same rules to each name and value.
            string itemSpecificsString = this.GetItemSpecifics(dr);
            if (!string.IsNullOrWhiteSpace(itemSpecificsString))
            {
                // The format is name=value pairs separated by ';;', with several values of one
                // name separated by '|'. For example, 'Color=Red|Blue;;Size=M' gives Color with
                // Red and Blue, and Size with M. Empty pieces from doubled separators are dropped.
                String[] nvps = itemSpecificsString.Split(new string[] { ";;" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string nvp in nvps)
                {
                    // Exactly two parts are required, so 'Size=M=L' and '=M' are both errors. The
                    // first error breaks out of the loop and is returned just after it.
                    string[] nameValuePair = nvp.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                    if (nameValuePair.Length != 2)
                    {
                        errorMessage = "Item specifics are not correctly entered";
                        break;
                    }

                    string specificName = nameValuePair[0];
                    string specificValue = nameValuePair[1];

                    if (string.IsNullOrWhiteSpace(specificName))
                    {
                        errorMessage = "Item specifics name must be specified";
                        break;
                    }

                    if (string.IsNullOrWhiteSpace(specificValue))
                    {
                        errorMessage = "Item specifics value must be specified";
                        break;
                    }

                    // this may or may not be a standard eBay item specific.
                    ItemSpecificsDOType itemSpec;

                    // Delete clears the current values of a known specific that variations do not
                    // use. An unknown name, or one in use by variations, is ignored. Matching the
                    // marker here is case-sensitive.
                    if (specificValue.Equals(_DELETE_))
                    {
                        itemSpec = clvm.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(specificName);
                        if ((itemSpec != null && itemSpec.IsInUseByVariations == true)
                            || itemSpec == null)
                        {
                            continue;
                        }

                        if (itemSpec.CurrentValues.Count > 0)
                        {
                            itemSpec.CurrentValues.Clear();
                            isDataChanged = true;
                        }

                        continue;
                    }

                    // Values are split on '|' and empty pieces are dropped, so 'Red||Blue' gives
                    // two values.
                    string[] newValues = specificValue.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> newList = new List<string>();

                    foreach (string newValue in newValues)
                    {
                        newList.Add(newValue);
                    }

                    itemSpec = clvm.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(specificName);

                    bool isNew = false;

                    // A name not found on the template becomes a new user-created free-text
                    // specific limited to one value. It is added to the available list only after
                    // the checks below pass.
                    if (itemSpec == null) // this is non-eBay item specific.
                    {
                        isNew = true;

                        itemSpec = new ItemSpecificsDOType();
                        itemSpec.Name = specificName;
                        itemSpec.MinValues = 1;
                        itemSpec.MaxValues = 1;
                        itemSpec.SelectionMode = SelectionModeCodeType.FreeText.ToString();
                        itemSpec.IsUserCreated = true;
                    }
                    else
                    {
                        // Specifics used by variations are skipped, and the file never changes
                        // them.
                        if (itemSpec.IsInUseByVariations == true)
                        {
                            continue;
                        }

                        // Contains - check added to do quick check if this
                        // item specific already has the new value assigned or not.
                        bool areAllNewValuesFoundInExistingValuesTorNot = true;
                        foreach (string newValue in newList)
                        {
                            if (!itemSpec.CurrentValues.Contains(newValue))
                            {
                                areAllNewValuesFoundInExistingValuesTorNot = false;
                                break;
                            }
                        }

                        // A specific counts as unchanged when every new value is already present
                        // and the counts match. Existing Red, Blue with new 'Blue|Red' is skipped,
                        // and so is 'Red|Red', since both values are present and the count is two.
                        // New 'Red' alone is applied. Order is not compared.
                        if (areAllNewValuesFoundInExistingValuesTorNot && newList.Count == itemSpec.CurrentValues.Count)
                        {
                            continue;
                        }
                    }

                    // User-created specifics take only one value, whether they are new or already
                    // on the template, so 'Note=a|b' for such a name is an error.
                    if (itemSpec.IsUserCreated)
                    {
                        if (newList.Count > 1)
                        {
                            errorMessage = "Non-eBay (Custom) Item specifics: " + specificName + " can have only one value";
                            break;
                        }
                    }

                    isDataChanged = true;
                    // The values are replaced as a whole with a new collection, and the specific
                    // is marked as not used by variations.
                    itemSpec.CurrentValues = MyObservableCollection<string>.CreateObservableCollection(newList);
                    itemSpec.IsInUseByVariations = false;

                    if (isNew)
                    {
                        clvm.ItemSpecificsViewModelObj.GetAvailableItemSpecifics().Add(itemSpec);
                    }
                }

                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return;
                }
            }
            else
            {
                // Per-column path: each collected name is read from its prefixed column. Blank
                // cells are skipped, so only columns that have a value in this row take part.
                foreach (string itemSpecName in setOfItemSpecificNames)
                {
                    if (string.IsNullOrWhiteSpace(itemSpecName))
                    {
                        continue;
                    }

                    string specificValue = this.GetValue(dr, COL_NM_IS_COLON + itemSpecName);
                    if (string.IsNullOrWhiteSpace(specificValue))
                    {
                        continue;
                    }

                    if (specificValue.Equals(_DELETE_))
                    {
                        ItemSpecificsDOType itemSpec = clvm.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(itemSpecName);
                        if ((itemSpec != null && itemSpec.IsInUseByVariations == true)
                            || itemSpec == null)
                        {
                            continue;
                        }

                        if (itemSpec.CurrentValues.Count > 0)
                        {
                            itemSpec.CurrentValues.Clear();
                            isDataChanged = true;
                        }

                        continue;
                    }

                    string[] newValues = specificValue.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> newList = new List<string>();

                    foreach (string newValue in newValues)
                    {
                        newList.Add(newValue);
                    }

                    ItemSpecificsDOType itemSpec2 = clvm.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(itemSpecName);

                    bool isNew = false;

                    if (itemSpec2 == null) // this is non-eBay item specific.
                    {
                        isNew = true;

                        itemSpec2 = new ItemSpecificsDOType();
                        itemSpec2.Name = itemSpecName;
                        itemSpec2.MinValues = 1;
                        itemSpec2.MaxValues = 1;
                        itemSpec2.SelectionMode = SelectionModeCodeType.FreeText.ToString();
                        itemSpec2.IsUserCreated = true;
                    }
                    else
                    {
                        if (itemSpec2.IsInUseByVariations == true)
                        {
                            continue;
                        }

                        // Contains - check added to do quick check if this
                        // item specific already has the new value assigned or not.
                        bool areAllNewValuesFoundInExistingValuesTorNot = true;
                        foreach (string newValue in newList)
                        {
                            if (!itemSpec2.CurrentValues.Contains(newValue))
                            {
                                areAllNewValuesFoundInExistingValuesTorNot = false;
                                break;
                            }
                        }

                        if (areAllNewValuesFoundInExistingValuesTorNot && newList.Count == itemSpec2.CurrentValues.Count)
                        {
                            continue;
                        }
                    }

                    // Here a too-many-values error returns at once, rather than breaking out of
                    // the loop as the combined path does. The outcome for the row is the same.
                    if (itemSpec2.IsUserCreated)
                    {
                        if (newList.Count > 1)
                        {
                            errorMessage = "Non-eBay (Custom) Item specifics: " + itemSpecName + " can have only one value";
                            return;
                        }
                    }

                    isDataChanged = true;
                    itemSpec2.CurrentValues = MyObservableCollection<string>.CreateObservableCollection(newList);
                    itemSpec2.IsInUseByVariations = false;

                    if (isNew)
                    {
                        clvm.ItemSpecificsViewModelObj.GetAvailableItemSpecifics().Add(itemSpec2);
                    }
                }
            }

            // The primary category has no delete option; a non-blank ID replaces a different one.
            string primaryCategoryID = this.GetPrimaryCategoryID(dr);
            if (!string.IsNullOrWhiteSpace(primaryCategoryID))
            {
                if (clvm.SelectCategoryViewModelObj.SelectedCategoryID != primaryCategoryID)
                {
                    clvm.SelectCategoryViewModelObj.SelectedCategoryID = primaryCategoryID;
                    isDataChanged = true;
                }
            }

            // The secondary category can be cleared with the _DELETE_ marker, which sets it to
            // null.
            string secondaryCategoryID = this.GetSecondaryCategoryID(dr);
            if (!string.IsNullOrWhiteSpace(secondaryCategoryID))
            {
                if (secondaryCategoryID == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(clvm.SelectCategoryViewModelObj.SelectedSecondaryCategoryID))
                    {
                        clvm.SelectCategoryViewModelObj.SelectedSecondaryCategoryID = null;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (clvm.SelectCategoryViewModelObj.SelectedSecondaryCategoryID != secondaryCategoryID)
                    {
                        clvm.SelectCategoryViewModelObj.SelectedSecondaryCategoryID = secondaryCategoryID;
                        isDataChanged = true;
                    }
                }
            }

            // Store categories are found by ID through FindStoreCategoryRow. An empty slot is
            // filled only when a row is found. A set slot changes when the found row has a
            // different CategoryID, and is cleared when the ID is 0 and no row exists for it. An
            // unknown non-zero ID is ignored.
            long? storeCatID = this.GetStoreCategoryID(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (storeCatID.HasValue)
            {
                DataRowView storeCatDataRowView = clvm.SelectCategoryViewModelObj.FindStoreCategoryRow(storeCatID.Value);
                if (clvm.SelectCategoryViewModelObj.SelectedStoreCategory1 == null)
                {
                    if (storeCatDataRowView != null)
                    {
                        clvm.SelectCategoryViewModelObj.SelectedStoreCategory1 = storeCatDataRowView;
                        isDataChanged = true;
                    }
                    else
                    {
                        // do nothing. we will ignore if the rule specified is to delete it and it is already 
                        // set to empty - 0.
                    }
                }
                else
                {
                    if (storeCatDataRowView != null)
                    {
                        if (Convert.ToInt64(clvm.SelectCategoryViewModelObj.SelectedStoreCategory1["CategoryID"]) != storeCatID.Value)
                        {
                            clvm.SelectCategoryViewModelObj.SelectedStoreCategory1 = storeCatDataRowView;
                            isDataChanged = true;
                        }
                    }
                    else
                    {
                        // With a slot already set, only ID 0 clears it, and it does so only when
                        // FindStoreCategoryRow found no row for 0.
                        if (storeCatID.Value == 0)
                        {
                            clvm.SelectCategoryViewModelObj.SelectedStoreCategory1 = null;
                            isDataChanged = true;
                        }
                    }
                }
            }

            // The second store category follows the same rules as the first.
            long? storeCat2ID = this.GetStoreCategoryID2(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (storeCat2ID.HasValue)
            {
                DataRowView storeCatDataRowView = clvm.SelectCategoryViewModelObj.FindStoreCategoryRow(storeCat2ID.Value);
                if (clvm.SelectCategoryViewModelObj.SelectedStoreCategory2 == null)
                {
                    if (storeCatDataRowView != null)
                    {
                        clvm.SelectCategoryViewModelObj.SelectedStoreCategory2 = storeCatDataRowView;
                        isDataChanged = true;
                    }
                    else
                    {
                        // do nothing. we will ignore if the rule specified is to delete it and it is already 
                        // set to empty - 0.
                    }
                }
                else
                {
                    if (storeCatDataRowView != null)
                    {
                        if (Convert.ToInt64(clvm.SelectCategoryViewModelObj.SelectedStoreCategory2["CategoryID"]) != storeCat2ID.Value)
                        {
                            clvm.SelectCategoryViewModelObj.SelectedStoreCategory2 = storeCatDataRowView;
                            isDataChanged = true;
                        }
                    }
                    else
                    {
                        if (storeCat2ID.Value == 0)
                        {
                            clvm.SelectCategoryViewModelObj.SelectedStoreCategory2 = null;
                            isDataChanged = true;
                        }
                    }
                }
            }

            // The visitor counter is handed to the category-specific properties view model, and a
            // true result counts as a change. The _DELETE_ marker passes null.
            string visitorCounter = this.GetVisitorCounter(dr);
            if (!string.IsNullOrWhiteSpace(visitorCounter))
            {
                if (visitorCounter == _DELETE_)
                {
                    if (clvm.SelectCategorySpecificListingPropertiesViewModelObj.SetVisitorCounter(null))
                    {
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (clvm.SelectCategorySpecificListingPropertiesViewModelObj.SetVisitorCounter(visitorCounter))
                    {
                        isDataChanged = true;
                    }
                }
            }

            // The gallery type must be a name defined in GalleryTypeCodeType, matched
            // case-sensitively, so 'Gallery' passes and 'gallery' fails.
            string galleryType = this.GetGalleryType(dr);
            if (!string.IsNullOrWhiteSpace(galleryType))
            {
                if (!Enum.IsDefined(typeof(GalleryTypeCodeType), galleryType))
                {
                    errorMessage = "The value specified for Gallery Type: '" + galleryType + "' is invalid. Valid values are: None, Gallery, Plus or Featured";
                    return;
                }
                if (clvm.SelectCategorySpecificListingPropertiesViewModelObj.SetGalleryType(galleryType))
                {
                    isDataChanged = true;
                }
            }

            // Only a true result from SelectConditionValueByName counts as a change. No error is
            // raised here for a name it does not select.
            string condition = this.GetCondition(dr);
            if (!string.IsNullOrWhiteSpace(condition))
            {
                if (clvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectConditionValueByName(condition))
                {
                    isDataChanged = true;
                }
            }

            // The site and eBay user ID come from the loaded template, not from the file, and they
            // scope the three profile lookups below. The site must be an exact SiteCodeType name.
            // A null site makes Enum.IsDefined throw, and ReviseListingTemplate writes that
            // exception's message into the row.
            string site = clvm._drListing[COL_NM_SITE] as string;
            if (!Enum.IsDefined(typeof(SiteCodeType), site))
            {
                errorMessage = "Site ID is invalid";
                return;
            }

            SiteCodeType siteId = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), site);
            string eBayUserID = clvm._drListing[COL_NM_EBAYUSERID] as string;

            // Payment, shipping and return profiles are each looked up by name for this site and
            // user, and exactly one match is required. For two matches, the message reads '2
            // Payment Profiles found by the same name.'
            string paymentProfileName = this.GetPaymentProfileName(dr);
            if (!string.IsNullOrWhiteSpace(paymentProfileName))
            {
                DataTable dt = BaseViewModel.DbManager.GetPaymentProfileByName(siteId, paymentProfileName, eBayUserID, null, null);

                if (dt == null || dt.Rows.Count == 0)
                {
                    errorMessage = "Payment Profile name is invalid";
                    return;
                }

                if (dt.Rows.Count > 1)
                {
                    errorMessage = dt.Rows.Count + " Payment Profiles found by the same name.";
                    return;
                }

                // The WLProfileID of the single match is what gets selected; a true result counts
                // as a change.
                long profileId = Convert.ToInt64(dt.Rows[0]["WLProfileID"]);
                if (clvm.SelectPaymentProfileViewModelObj.SetProfileByWLID(profileId))
                {
                    isDataChanged = true;
                }
            }

            // Shipping profile: the same lookup and exactly-one-match rule as the payment profile.
            string shipProfileName = this.GetShippingProfileName(dr);
            if (!string.IsNullOrWhiteSpace(shipProfileName))
            {
                DataTable dt = BaseViewModel.DbManager.GetShippingProfileByName(siteId, shipProfileName, eBayUserID, null, null);

                if (dt == null || dt.Rows.Count == 0)
                {
                    errorMessage = "Shipping Profile name is invalid";
                    return;
                }

                if (dt.Rows.Count > 1)
                {
                    errorMessage = dt.Rows.Count + " Shipping Profiles found by the same name.";
                    return;
                }

                long profileId = Convert.ToInt64(dt.Rows[0]["WLProfileID"]);
                if (clvm.SelectShippingProfileViewModelObj.SetProfileByWLID(profileId))
                {
                    isDataChanged = true;
                }
            }


            // Return profile: the same lookup and exactly-one-match rule, through
            // GetReturnPolicyProfileByName.
            string returnProfileName = this.GetReturnProfileName(dr);
            if (!string.IsNullOrWhiteSpace(returnProfileName))
            {
                DataTable dt = BaseViewModel.DbManager.GetReturnPolicyProfileByName(siteId, returnProfileName, eBayUserID, null, null);

                if (dt == null || dt.Rows.Count == 0)
                {
                    errorMessage = "Return Profile name is invalid";
                    return;
                }

                if (dt.Rows.Count > 1)
                {
                    errorMessage = dt.Rows.Count + " Return Profiles found by the same name.";
                    return;
                }

                long profileId = Convert.ToInt64(dt.Rows[0]["WLProfileID"]);
                if (clvm.SelectReturnPolicyProfileViewModelObj.SetProfileByWLID(profileId))
                {
                    isDataChanged = true;
                }
            }

            // Custom field values are merged into the existing name-to-value map and then written
            // back as one string. Map lookups use the column name with its prologue cut off and
            // trimmed, as the names are stored.
            if (setOfCustomFieldNames.Count > 0)
            {
                string customFieldValues = productEditorViewModel.CustomFieldValuesEditorViewModelObj.GetCustomFieldNamesAndTheirValuesAsString();

                Dictionary<string, string> mapOfCustomFields = BLManager.CreateMapOfCustomFieldValuesByName(customFieldValues);

                foreach (string customFieldNameWithPrologue in setOfCustomFieldNames)
                {
                    // Only custom-field columns with a value in this row take part. A blank cell
                    // leaves the stored value as it is.
                    string customFieldValue = this.GetValue(dr, customFieldNameWithPrologue);
                    if (string.IsNullOrWhiteSpace(customFieldValue))
                    {
                        continue;
                    }

                    string customFieldName = customFieldNameWithPrologue.Substring(COL_NM_CF_COLON.Length).Trim();

                    // Line feeds are removed from the value because the string written back below
                    // separates fields with Environment.NewLine. A value of 'a', a line feed, then
                    // 'b' is stored as 'ab'.
                    customFieldValue = customFieldValue.Replace("\n", "");

                    // Delete sets an existing non-blank value to null, and the rebuild below then
                    // leaves that field out. A name not in the map is ignored.
                    if(customFieldValue.Equals(_DELETE_))
                    {
                        if (mapOfCustomFields.ContainsKey(customFieldName))
                        {
                            if (!string.IsNullOrWhiteSpace(mapOfCustomFields[customFieldName]))
                            {
                                mapOfCustomFields[customFieldName] = null;
                                isDataChanged = true;
                            }
                        }

                        continue;
                    }

                    // A new name is added and counts as a change. An existing one is replaced only
                    // when its text differs.
                    if (mapOfCustomFields.ContainsKey(customFieldName))
                    {
                        if (mapOfCustomFields[customFieldName] != customFieldValue)
                        {
                            mapOfCustomFields[customFieldName] = customFieldValue;
                            isDataChanged = true;
                        }
                    }
                    else
                    {
                        mapOfCustomFields.Add(customFieldName, customFieldValue);
                        isDataChanged = true;
                    }
                }

                // Rebuilds the string as name=value lines joined by Environment.NewLine, skipping
                // blank values. A map of A=1, B=null and C=3 gives 'A=1', a line break, then
                // 'C=3'. The order follows the map's enumeration.
                string all = string.Empty;
                foreach (string name in mapOfCustomFields.Keys)
                {
                    string val = mapOfCustomFields[name];

                    if (string.IsNullOrWhiteSpace(val))
                    {
                        continue;
                    }

                    if (!string.IsNullOrWhiteSpace(all))
                    {
                        all += Environment.NewLine;
                    }


                    all += name + "=" + mapOfCustomFields[name];
                }

                // Written back even when nothing changed here. Only isDataChanged decides whether
                // the template is saved.
                productEditorViewModel.CustomFieldValuesEditorViewModelObj.SetCustomFieldValuesAsString(all);
            }
        }

        #endregion


        #region Helpers

        /// <summary>
        /// Accepts either of the two item-ID column names, COL_NM_TL_ITEMID or COL_NM_TL_ITEM_ID.
        /// GetColumnIndex returns -1 for a header that is not present.
        /// </summary>
        private bool ConfirmIfAllMandatoryColumnsExist(GenericParsing.GenericParser parser)
        {
            if (parser.GetColumnIndex(COL_NM_TL_ITEMID) == -1 && parser.GetColumnIndex(COL_NM_TL_ITEM_ID) == -1)
            {
                this.Message = new ErrorMessageType("Column: ItemID must be specified. Please see the documentation by clicking on the See Instructions link.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Passes the full address of the instructions page, built from WL_WEB_ROOT_ADDR, to
        /// Process.Start. Any failure to start it is ignored.
        /// </summary>
        private void SeeInstructions()
        {
            try
            {
                string fileName = "UpdateItemsInstructions.html";
                Process.Start(MainNonUIConstantsType.WL_WEB_ROOT_ADDR + "TemplateImportFiles/" + fileName);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The title has no delete option: a blank cell leaves it, and any other text replaces it
        /// when it differs.
        /// </summary>
        private bool SetTitleIfChanged(CreateListingViewModel clvm, DataRowView dr) 
        {

            ProductEditorViewModel productEditorViewModel = clvm.ProductEditorViewModelObj;

            string title = this.GetTitle(dr);
            if (string.IsNullOrWhiteSpace(title))
            {
                // no name specified in this row, ignore it.
                return false;
            }

            if (productEditorViewModel.ProductTitle == title)
            {
                return false;
            }

            productEditorViewModel.ProductTitle = title;
            return true;
        }

        /// <summary>
        /// Subtitle: a blank cell leaves it, the _DELETE_ marker clears a non-blank one, and other
        /// text replaces a different one.
        /// </summary>
        private bool SetSubtTitleIfChanged(CreateListingViewModel clvm, DataRowView dr) 
        {

            ProductEditorViewModel productEditorViewModel = clvm.ProductEditorViewModelObj;
            string title = this.GetSubTitle(dr);    
            if (string.IsNullOrWhiteSpace(title))
            {
                return false;
            }

            if (title == _DELETE_)
            {
                if (string.IsNullOrWhiteSpace(productEditorViewModel.SubTitle))
                {
                    return false;
                }

                productEditorViewModel.SubTitle = string.Empty;
            }
            else
            {
                if (productEditorViewModel.SubTitle == title)
                {
                    return false;
                }

                productEditorViewModel.SubTitle = title;
            }

            return true;
        }

        /// <summary>
        /// Description template: no value does nothing and a negative ID is an error. ID 0
        /// deselects the template and returns whatever SelectAdTemplateByID(0) reports. Any other
        /// ID must be selectable, or the row fails with 'Description Template ID: n is invalid.'
        /// </summary>
        private bool SetADTemplateIDIfChanged(CreateListingViewModel clvm, DataRowView dr, out string errorMessage)
        {

            ProductEditorViewModel productEditorViewModel = clvm.ProductEditorViewModelObj;

            long? templateID = this.GetADTemplateID(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            if (templateID == null)
            {
                return false;
            }

            if (templateID.Value < 0)
            {
                errorMessage = "Description Template ID, if specified, must be greater than or equal to 0. Specified ID was: " + templateID.Value;
                return false;
            }

            if (templateID == 0)
            {
                return productEditorViewModel.SelectAdTemplateByID(0);
            }

            // A successful selection is reported as a change without comparing it to the template
            // selected before.
            if (!productEditorViewModel.SelectAdTemplateByID(templateID.Value))
            {
                errorMessage = "Description Template ID: " + templateID.Value + " is invalid.";
                return false;
            }  

            return true;
        }

        /// <summary>
        /// The description comes from the description column when that column has a value. The
        /// description file column is consulted only when it is blank.
        /// </summary>
        private bool SetDescriptionIfChanged(CreateListingViewModel clvm, DataRowView dr, out string errorMessage) 
        {

            errorMessage = string.Empty;

            ProductEditorViewModel productEditorViewModel = clvm.ProductEditorViewModelObj;

            string description = this.GetDescription(dr);

            if (!string.IsNullOrWhiteSpace(description))
            {
                if (description == _DELETE_)
                {
                    if (string.IsNullOrWhiteSpace(productEditorViewModel.Description))
                    {
                        return false;
                    }

                    productEditorViewModel.Description = string.Empty;
                }
                else
                {
                    if (productEditorViewModel.Description == description)
                    {
                        return false;
                    }

                    productEditorViewModel.Description = description;
                }

                return true;
            }

            // File handling: the _DELETE_ marker clears a non-blank description and a missing file
            // is an error. Otherwise the whole file is read as text and applied when it differs. A
            // relative path resolves against the process's current directory.
            string descriptionFile = this.GetDescriptionFileName(dr);
            if (string.IsNullOrWhiteSpace(descriptionFile))
            {
                return false;
            }

            if (descriptionFile == _DELETE_)
            {
                if (string.IsNullOrWhiteSpace(productEditorViewModel.Description))
                {
                    return false;
                }

                productEditorViewModel.Description = string.Empty;
                return true;
            }

            if (!File.Exists(descriptionFile))
            {
                errorMessage = "Description file does not exist.";
                return false;
            }

            description = System.IO.File.ReadAllText(descriptionFile);
            if (productEditorViewModel.Description == description)
            {
                return false;
            }

            productEditorViewModel.Description = description;

            return true;
        }

        /// <summary>
        /// Condition description: a blank cell leaves it, and the _DELETE_ marker clears a
        /// non-blank one.
        /// </summary>
        private bool SetConditionDescriptionIfChanged(CreateListingViewModel clvm, DataRowView dr) 
        {

            ProductEditorViewModel productEditorViewModel = clvm.ProductEditorViewModelObj;
            string condDescr = this.GetConditionDescription(dr);    
            if (string.IsNullOrWhiteSpace(condDescr))
            {
                return false;
            }

            if (condDescr == _DELETE_)
            {
                if (string.IsNullOrWhiteSpace(productEditorViewModel.ConditionDescription))
                {
                    return false;
                }

                productEditorViewModel.ConditionDescription = string.Empty;
            }
            else
            {
                // Any other text is assigned and reported as a change without comparing it to the
                // current value, so a row with this column filled is never skipped as unchanged.
                productEditorViewModel.ConditionDescription = condDescr;
            }

            return true;
        }


        /// <summary>
        /// Lot size: a parse error is passed back, no value does nothing, and a different value is
        /// set.
        /// </summary>
        private bool SetLotSizeIfChanged(CreateListingViewModel clvm, DataRowView dr, out string errorMessage)
        {

            errorMessage = string.Empty;

            ProductEditorViewModel productEditorViewModel = clvm.ProductEditorViewModelObj;

            int? lotSize = this.GetLotSize(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            if (lotSize == null)
            {
                return false;
            }

            if (productEditorViewModel.LotSize == lotSize.Value)
            {
                return false;
            }

            productEditorViewModel.LotSize = lotSize.Value;
            return true;
        }


        /// <summary>
        /// Average unit cost must be zero or more; -1, for example, fails with 'Average unit cost
        /// cannot be negative.'
        /// </summary>
        private bool SetAverageUnitCostIfChanged(CreateListingViewModel clvm, DataRowView dr, out string errorMessage)
        {

            errorMessage = string.Empty;

            ProductEditorViewModel productEditorViewModel = clvm.ProductEditorViewModelObj;

            decimal? avgUnitCost = this.GetAverageUnitCost(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            if (avgUnitCost == null)
            {
                return false;
            }

            if (avgUnitCost.Value < 0)
            {
                errorMessage = "Average unit cost cannot be negative.";
                return false;
            }

            if (productEditorViewModel.AverageUnitCost == avgUnitCost.Value)
            {
                return false;
            }

            productEditorViewModel.AverageUnitCost = avgUnitCost.Value;
            return true;
        }

        /// <summary>
        /// Reads the measurement system, package length, width and height, and the two weight parts
        /// first, returning at the first parse error. Only then does it assign each value that is
        /// present and differs.
        /// </summary>
        private bool SetWeightAndDimensionsIfChanged(CreateListingViewModel clvm, DataRowView dr, out string errorMessage)
        {

            errorMessage = string.Empty;

            ProductEditorViewModel productEditorViewModel = clvm.ProductEditorViewModelObj;

            string measurementSystem = this.GetMeasurementSystem(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            decimal? pkgLength = this.GetPackageLength(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            decimal? pkgWidth = this.GetPackageWidth(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            decimal? pkgHeight = this.GetPackageHeight(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            decimal? weightMajor = this.GetWeightMajor(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            decimal? weightMinor = this.GetWeightMinor(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            // Nullable comparisons here compare values, so an unset current dimension differs from
            // any number given in the file.
            bool isDataChanged = false;
            if (!string.IsNullOrWhiteSpace(measurementSystem))
            {
                if (productEditorViewModel.SelectedMeasurementSystem != measurementSystem)
                {
                    productEditorViewModel.SelectedMeasurementSystem = measurementSystem;
                    isDataChanged = true;
                }
            }

            if (pkgLength != null)
            {
                if (productEditorViewModel.PackageLength != pkgLength)
                {
                    productEditorViewModel.PackageLength = pkgLength;
                    isDataChanged = true;
                }
            }

            if (pkgWidth != null)
            {
                if (productEditorViewModel.PackageWidth != pkgWidth)
                {
                    productEditorViewModel.PackageWidth = pkgWidth;
                    isDataChanged = true;
                }
            }

            if (pkgHeight != null)
            {
                if (productEditorViewModel.PackageHeight != pkgHeight)
                {
                    productEditorViewModel.PackageHeight = pkgHeight;
                    isDataChanged = true;
                }
            }

            if (weightMajor != null)
            {
                if (productEditorViewModel.WeightMajor != weightMajor)
                {
                    productEditorViewModel.WeightMajor = weightMajor;
                    isDataChanged = true;
                }
            }

            if (weightMinor != null)
            {
                if (productEditorViewModel.WeightMinor != weightMinor)
                {
                    productEditorViewModel.WeightMinor = weightMinor;
                    isDataChanged = true;
                }
            }

            return isDataChanged;
        }


        /// <summary>
        /// Product identifiers UPC, ISBN, ISBN_13, EAN, Brand and MPN follow one rule each: a blank
        /// cell leaves the field, the _DELETE_ marker clears a non-blank field, and other text
        /// replaces a different one. The result is true when any of them changed.
        /// </summary>
        private bool SetUniqueIDsIfChanged(CreateListingViewModel clvm, DataRowView dr)
        {

            ProductEditorViewModel productEditorViewModel = clvm.ProductEditorViewModelObj;
            bool isDataChanged = false;


            string upc = this.GetUPC(dr);
            if (!string.IsNullOrWhiteSpace(upc))
            {
                if (upc == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.UPC))
                    {
                        productEditorViewModel.UPC = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (productEditorViewModel.UPC != upc)
                    {
                        productEditorViewModel.UPC = upc;
                        isDataChanged = true;
                    }
                }
            }

            string isbn = this.GetISBN(dr);
            if (!string.IsNullOrWhiteSpace(isbn))
            {
                if (isbn == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.ISBN))
                    {
                        productEditorViewModel.ISBN = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (productEditorViewModel.ISBN != isbn)
                    {
                        productEditorViewModel.ISBN = isbn;
                        isDataChanged = true;
                    }
                }
            }

            string isbn13 = this.GetISBN13(dr);
            if (!string.IsNullOrWhiteSpace(isbn13))
            {
                if (isbn13 == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.ISBN_13))
                    {
                        productEditorViewModel.ISBN_13 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (productEditorViewModel.ISBN_13 != isbn13)
                    {
                        productEditorViewModel.ISBN_13 = isbn13;
                        isDataChanged = true;
                    }
                }
            }

            string ean = this.GetEAN(dr);
            if (!string.IsNullOrWhiteSpace(ean))
            {
                if (ean == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.EAN))
                    {
                        productEditorViewModel.EAN = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (productEditorViewModel.EAN != ean)
                    {
                        productEditorViewModel.EAN = ean;
                        isDataChanged = true;
                    }
                }
            }

            string brand = this.GetBrand(dr);
            if (!string.IsNullOrWhiteSpace(brand))
            {
                if (brand == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Brand))
                    {
                        productEditorViewModel.Brand = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (productEditorViewModel.Brand != brand)
                    {
                        productEditorViewModel.Brand = brand;
                        isDataChanged = true;
                    }
                }
            }

            string mpn = this.GetMPN(dr);
            if (!string.IsNullOrWhiteSpace(mpn))
            {
                if (mpn == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.MPN))
                    {
                        productEditorViewModel.MPN = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (productEditorViewModel.MPN != mpn)
                    {
                        productEditorViewModel.MPN = mpn;
                        isDataChanged = true;
                    }
                }
            }

            return isDataChanged;
        }

        /// <summary>
        /// Applies the same blank, delete and replace rules to ASIN, Mfg, AmznTitle,
        /// AmznDescription, Bullet1 to Bullet5, Platinum1 to Platinum5, Keyword1 to Keyword5 and
        /// GenericKeywords of the product editor. The result is true when any of them changed.
        /// </summary>
        private bool SetAmznFieldsIfChanged(CreateListingViewModel clvm, DataRowView dr)
        {
            ProductEditorViewModel productEditorViewModel = clvm.ProductEditorViewModelObj;
            bool bDataChanged = false;


            string details = GetASIN(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.ASIN))
                    {
                        productEditorViewModel.ASIN = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    // Calling Equals on the cell's text also handles a null current value, which
                    // never equals a non-blank cell, so the cell is then assigned.
                    if (!details.Equals(productEditorViewModel.ASIN))
                    {
                        productEditorViewModel.ASIN = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetMfg(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Mfg))
                    {
                        productEditorViewModel.Mfg = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.Mfg))
                    {
                        productEditorViewModel.Mfg = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznTitle(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.AmznTitle))
                    {
                        productEditorViewModel.AmznTitle = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.AmznTitle))
                    {
                        productEditorViewModel.AmznTitle = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznDescription(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.AmznDescription))
                    {
                        productEditorViewModel.AmznDescription = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.AmznDescription))
                    {
                        productEditorViewModel.AmznDescription = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznBullet1(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Bullet1))
                    {
                        productEditorViewModel.Bullet1 = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.Bullet1))
                    {
                        productEditorViewModel.Bullet1 = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznBullet2(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Bullet2))
                    {
                        productEditorViewModel.Bullet2 = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.Bullet2))
                    {
                        productEditorViewModel.Bullet2 = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznBullet3(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Bullet3))
                    {
                        productEditorViewModel.Bullet3 = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.Bullet3))
                    {
                        productEditorViewModel.Bullet3 = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznBullet4(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Bullet4))
                    {
                        productEditorViewModel.Bullet4 = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.Bullet4))
                    {
                        productEditorViewModel.Bullet4 = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznBullet5(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Bullet5))
                    {
                        productEditorViewModel.Bullet5 = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.Bullet5))
                    {
                        productEditorViewModel.Bullet5 = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznPlatinum1(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Platinum1))
                    {
                        productEditorViewModel.Platinum1 = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.Platinum1))
                    {
                        productEditorViewModel.Platinum1 = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznPlatinum2(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Platinum2))
                    {
                        productEditorViewModel.Platinum2 = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.Platinum2))
                    {
                        productEditorViewModel.Platinum2 = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznPlatinum3(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Platinum3))
                    {
                        productEditorViewModel.Platinum3 = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.Platinum3))
                    {
                        productEditorViewModel.Platinum3 = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznPlatinum4(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Platinum4))
                    {
                        productEditorViewModel.Platinum4 = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.Platinum4))
                    {
                        productEditorViewModel.Platinum4 = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznPlatinum5(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Platinum5))
                    {
                        productEditorViewModel.Platinum5 = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.Platinum5))
                    {
                        productEditorViewModel.Platinum5 = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznKeyword1(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Keyword1))
                    {
                        productEditorViewModel.Keyword1 = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.Keyword1))
                    {
                        productEditorViewModel.Keyword1 = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznKeyword2(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Keyword2))
                    {
                        productEditorViewModel.Keyword2 = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.Keyword2))
                    {
                        productEditorViewModel.Keyword2 = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznKeyword3(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Keyword3))
                    {
                        productEditorViewModel.Keyword3 = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.Keyword3))
                    {
                        productEditorViewModel.Keyword3 = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznKeyword4(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Keyword4))
                    {
                        productEditorViewModel.Keyword4 = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.Keyword4))
                    {
                        productEditorViewModel.Keyword4 = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznKeyword5(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.Keyword5))
                    {
                        productEditorViewModel.Keyword5 = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.Keyword5))
                    {
                        productEditorViewModel.Keyword5 = details;
                        bDataChanged = true;
                    }
                }
            }

            details = GetAmznGenericKeywords(dr);
            if (!string.IsNullOrWhiteSpace(details))
            {
                if (details.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(productEditorViewModel.GenericKeywords))
                    {
                        productEditorViewModel.GenericKeywords = string.Empty;
                        bDataChanged = true;
                    }
                }
                else
                {
                    if (!details.Equals(productEditorViewModel.GenericKeywords))
                    {
                        productEditorViewModel.GenericKeywords = details;
                        bDataChanged = true;
                    }
                }
            }
     
            return bDataChanged;
        }

        #endregion

    }
}
