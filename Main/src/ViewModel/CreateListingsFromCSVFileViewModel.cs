/*
 * Imports listings from a delimited file by filling in a CreateListingViewModel for each data row,
 * as a user would in the listing editor, then submitting or saving it. The entry command opens one
 * database connection, loads ad templates and automation rules into lookup maps, and configures
 * the parser through the base class. It then reads rows until end of file or a stop request; the
 * first row read also triggers the required-column check and collects the item specific and custom
 * field column names that every later row reuses. Per-row failures are queued as ImportErrorData
 * and copied to ListOfImportErrors at the end, while timing fields feed debug logs.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using Main.Helper;
using Common;
using Main.DataObject;
using System.Diagnostics;
using Main.DatabaseManager;
using System.Windows;
using System.IO;
using System.Collections.Concurrent;
using System.Threading;
using eBayAPIManager.ebaySvc;
using eBayAPIManager;
using System.ServiceModel;
using System.Xml;
using MeasurementSystemCodeType = eBayAPIManager.ebaySvc.MeasurementSystemCodeType;

namespace Main.ViewModel
{
	public class CreateListingsFromCSVFileViewModel: CSVFileViewModel
    {
        #region Fields

        /// <summary>
        /// The command fields start null and are created on first access by their property getters,
        /// so every binding gets the same cached RelayCommand instance.
        /// </summary>
        private RelayCommand _seeInstructionsCommand;
        private RelayCommand _saveListingsCommand;
        private RelayCommand _createListingsCommand;
        private RelayCommand _submitAsJobToeBayCommand;
        private RelayCommand _stopCommand;
        /// <summary>
        /// The stop signal is Set by Stop and polled without blocking through WaitOne(0) before
        /// each row. It is Reset in the constructor and in the finally blocks, so every run starts
        /// unsignalled and a stop applies only to the run in progress.
        /// </summary>
        private ManualResetEvent _stopUpdating = new ManualResetEvent(false);
        /// <summary>
        /// These backing fields are linked through their setters: showing create or submit shows
        /// both and hides stop, and showing stop hides both and enables stop.
        /// </summary>
        private bool _isCreateListingsButtonVisible;
        private bool _isSubmitAsJobButtonVisible;
        private bool _isStopButtonVisible;
        private bool _isStopButtonEnabled;
        /// <summary>
        /// This map is rebuilt at the start of every run from GetAllAdTemplates and keyed by the
        /// TemplateID column. Dictionary.Add throws on a repeated ID, and that exception ends the
        /// whole run in the outer catch.
        /// </summary>
        Dictionary<long, DataRow> _mapOfTemplateIDToDataRow;
        /// <summary>
        /// This map is keyed by the RuleName column with the default, case-sensitive comparer.
        /// UpdateListingData resolves a row's relist rule name through it, so only names that exist
        /// when the run starts are found, and only when spelled exactly.
        /// </summary>
        Dictionary<string, DataRow> _mapOfAutomationRuleNameToDataRow;
        /// <summary>
        /// The run's start time in UTC; it is set after the file checks pass and used for the total
        /// duration and the average seconds per row.
        /// </summary>
        private DateTime startTime;
        /// <summary>
        /// The folder type is chosen once per run from the AllowFolderSeparation setting and passed
        /// to AddListingToFolders for every listing that is submitted successfully.
        /// </summary>
        private FolderTypeEnum _folderType;
        private DataTable dtListingAutomationRules;
        /// <summary>
        /// Each of these accumulators holds milliseconds and is zeroed at the start of every run.
        /// Each sums the time of one stage over all rows, so a row that fails before a stage adds
        /// nothing to that stage.
        /// </summary>
        private double timeInMillSecsToCreateListingViewModel = 0;
        private double timeInMilliSecsToUpdateListingTemplateData = 0;
        private double timeInMilliSecsToSave = 0;
        private double timeInMillSecsToCloseCreateListingViewModel = 0;
        private double timeInMillSecsForProcessRow = 0;
        /// <summary>
        /// This set holds full column headers, including the COL_NM_CF_COLON prefix, which is
        /// stripped with Substring when the names are saved or assigned. It starts empty and is
        /// replaced only on a run's first row, and only when custom fields are available to the
        /// user.
        /// </summary>
        private HashSet<string> setOfCustomFieldNames = new HashSet<string>();
        /// <summary>
        /// This set holds item specific names without the COL_NM_IS_COLON prefix. The per-column
        /// item specifics branch adds the prefix back to read each cell. It is replaced on the
        /// first row of every run.
        /// </summary>
        private HashSet<string> setOfItemSpecificNames = new HashSet<string>();


        #endregion

        #region Constructors

        /// <summary>
        /// Sets up CSV mode with a double-quote text qualifier and the sample file name. It also
        /// makes the title column the reference recorded with import errors, which matches the
        /// title passed with most queued errors.
        /// </summary>
        public CreateListingsFromCSVFileViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Create Listings using a flat file";
            _stopUpdating.Reset();
            this.sampleFileName = "CreateListings.csv";
            this.CSVSelected = true;
            this.TextQualifier = '"';
            ImportErrorData.ReferenceType = COL_NM_TITLE;

            // Setting the create button visible already cascades to show submit and hide stop; the
            // next two assignments then find their values unchanged and return early.
            IsCreateListingsButtonVisible = true;
            IsSubmitAsJobButtonVisible = true;
            IsStopButtonVisible = false;
        }

        #endregion

        #region Properties
        public RelayCommand SeeInstructionsCommand
        {
            get
            {
                // The lambda ignores the command parameter, and the same holds for the other
                // commands below.
                if (_seeInstructionsCommand == null)
                {
                    _seeInstructionsCommand = new RelayCommand(param => this.SeeInstructions());
                }

                return _seeInstructionsCommand;
            }
        }

        public RelayCommand SaveListingsCommand
        {
            get
            {
                if (_saveListingsCommand == null)
                {
                    // With saveOnly true, UpdateListingData schedules every row at END_OF_CENTURY
                    // instead of using the row's schedule time.
                    _saveListingsCommand = new RelayCommand(param => this.CreateListings(true));
                }

                return _saveListingsCommand;
            }
        }

        public RelayCommand CreateListingsCommand
        {
            get
            {
                if (_createListingsCommand == null)
                {
                    _createListingsCommand = new RelayCommand(param => this.CreateListings(false));
                }

                return _createListingsCommand;
            }
        }

        public RelayCommand SubmitAsJobToeBayCommand
        {
            get
            {
                if (_submitAsJobToeBayCommand == null)
                {
                    _submitAsJobToeBayCommand = new RelayCommand(param => this.SubmitAsJobToeBay());
                }

                return _submitAsJobToeBayCommand;
            }
        }

        public RelayCommand StopCommand
        {
            get
            {
                if (_stopCommand == null)
                {
                    _stopCommand = new RelayCommand(param => this.Stop());
                }

                return _stopCommand;
            }
        }

        public bool IsCreateListingsButtonVisible
        {
            get
            {
                return _isCreateListingsButtonVisible;
            }
            set
            {
                // The equality guard ends the mutual recursion between the visibility setters.
                // Setting create to true sets submit to true, whose setter sets create to true
                // again; that call returns here because the value has not changed.
                if(_isCreateListingsButtonVisible == value)
                    return;

                SetNotifyingProperty(() => this.IsCreateListingsButtonVisible, ref this._isCreateListingsButtonVisible, value);
                // Only true cascades; setting any of these visibility flags to false changes that
                // flag alone.
                if(value)
                {
                    this.IsSubmitAsJobButtonVisible = value;
                    this.IsStopButtonVisible = !value;
                }
            }
        }

        public bool IsSubmitAsJobButtonVisible
        {
            get
            {
                return _isSubmitAsJobButtonVisible;
            }
            set
            {
                if (_isSubmitAsJobButtonVisible == value)
                    return;

                SetNotifyingProperty(() => this.IsSubmitAsJobButtonVisible, ref this._isSubmitAsJobButtonVisible, value);

                if (value)
                {
                    this.IsCreateListingsButtonVisible = value;
                    this.IsStopButtonVisible = !value;
                }
            }
        }

        public bool IsStopButtonVisible
        {
            get
            {
                return _isStopButtonVisible;
            }
            set
            {
                if (_isStopButtonVisible == value)
                    return;

                SetNotifyingProperty(() => this.IsStopButtonVisible, ref this._isStopButtonVisible, value);

                // Showing stop hides both action buttons and re-enables stop, undoing the false
                // that Stop set during the previous run.
                if (value)
                {
                    this.IsCreateListingsButtonVisible = !value;
                    this.IsSubmitAsJobButtonVisible = !value;
                    this.IsStopButtonEnabled = true;
                }
            }
        }

        public bool IsStopButtonEnabled
        {
            get
            {
                return _isStopButtonEnabled;
            }
            set
            {
                // This setter has no equality guard, unlike the visibility setters, because
                // nothing cascades from it.
                SetNotifyingProperty(() => this.IsStopButtonEnabled, ref this._isStopButtonEnabled, value);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// The connection is disposed when the run ends. The null transaction is passed unchanged
        /// to every database call made during the run.
        /// </summary>
        private void CreateListings(bool saveOnly)
        {
            using (System.Data.Common.DbConnection dbConnection = DbManager.GetConnection(true))
            {
                System.Data.Common.DbTransaction dbTransaction = null;

                this.CreateListings(saveOnly, dbConnection, dbTransaction);
            }
        }

        private void CreateListings(bool saveOnly, System.Data.Common.DbConnection dbConnection, System.Data.Common.DbTransaction dbTransaction)
        {
            // Both file checks return before the stop button is shown and before the try block, so
            // the buttons keep their current state and the finally block does not run.
            if (string.IsNullOrWhiteSpace(this.CSVFilename))
            {
                this.Message = new ErrorMessageType("Please enter or select the CSV file");
                return;
            }

            if (!File.Exists(this.CSVFilename))
            {
                this.Message = new ErrorMessageType("No such file");
                return;
            }

			startTime = DateTime.UtcNow;
			this.timeInMillSecsToCreateListingViewModel = 0;
            this.timeInMilliSecsToUpdateListingTemplateData = 0;
            this.timeInMilliSecsToSave = 0;
            this.timeInMillSecsToCloseCreateListingViewModel = 0;
            this.timeInMillSecsForProcessRow = 0;
            
            // Showing stop hides the create and submit buttons for the whole run; the finally
            // block restores them by setting IsCreateListingsButtonVisible to true.
            IsStopButtonVisible = true;

            this.Message = new InfoMessageType("Preparing to create listings... Please stand by...");

            int rowsProcessed = 0;
       
            bool errorOccurred = false;

			// Errors from the previous run are cleared so that the table built at the end reflects
			// only this file.
			QueueOfImportErrors.Clear();

            // colsChecked starts true and is cleared on the first row read, so the column check
            // and the name collection run once per run. colCheckSuccess records that check's
            // result.
            bool colsChecked = true;
            bool colCheckSuccess = false;
            
            try
            {
                DataTable dt = DbManager.GetAllAdTemplates(dbConnection, dbTransaction);
                _mapOfTemplateIDToDataRow = new Dictionary<long, DataRow>();
                // A null table leaves the map empty instead of failing the run.
                if(dt != null)
                {
					foreach (DataRow dr in dt.Rows)
                    {
                        // Convert.ToInt64 throws on a DBNull TemplateID, and Add throws on a
                        // repeat; both end the run through the outer catch.
                        _mapOfTemplateIDToDataRow.Add(Convert.ToInt64(dr["TemplateID"]), dr);
                    }
                }

                this.dtListingAutomationRules = DbManager.GetAllListingAutomationRules(false, dbConnection, dbTransaction);
				_mapOfAutomationRuleNameToDataRow = new Dictionary<string, DataRow>();
		        if (this.dtListingAutomationRules != null)
				{
					foreach (DataRow dr in this.dtListingAutomationRules.Rows)
					{
						_mapOfAutomationRuleNameToDataRow.Add(Convert.ToString(dr["RuleName"]), dr);
					}
				}

				// The using block disposes the parser, and the file it reads, on every exit path,
				// including the early return below.
				using (GenericParsing.GenericParser parser = new GenericParsing.GenericParser())
				{
					try
					{
						// The return below still runs the outer finally, which resets the stop
						// event and restores the buttons.
						this.SetParserProperties(parser);
					}
					catch (Exception ex)
					{
						this.Message = new ErrorMessageType(ex.Message);
						return;
					}

                    bool allowFolders = false;
					// A blank or missing setting means folders are allowed. A value that
					// Convert.ToBoolean cannot read, such as "yes", throws and is swallowed,
					// leaving allowFolders false. "True" or "false" in any letter case are read as
					// booleans.
					string allowFoldersStr = DbManager.GetSettingValue(SettingNameEnum.AllowFolderSeparation, null, dbConnection, dbTransaction);
					if (!string.IsNullOrWhiteSpace(allowFoldersStr))
					{
						try
						{
							allowFolders = Convert.ToBoolean(allowFoldersStr);
						}
						catch (Exception)
						{
						}
					}
					else
					{
						allowFolders = true;
					}


					if (allowFolders)
					{
						this._folderType = FolderTypeEnum.Listings;
					}
					else
					{
						this._folderType = FolderTypeEnum.Products;
					}


                    // The outer loop lets the import survive an exception from parser.Read or from
                    // the first-row setup. It queues the error with the current FileRowNumber and
                    // calls Read again. Only a stop, a shutdown or a failed column check sets
                    // parsingComplete.
                    bool parsingComplete = false;
                    while (!parsingComplete)
                    {
                        try
                        {
                            // When Read returns false at end of file, the break after this loop
                            // leaves the outer loop normally.
                            while (parser.Read())
                            {
                                // The check runs after a row has been read but before it is
                                // processed. A stop therefore ends the run between rows, and the
                                // row just read is not counted or processed.
                                if (MainWindowViewModel.ShutdownInitiated || this._stopUpdating.WaitOne(0))
                                {
                                    parsingComplete = true;
                                    break;
                                }

                                // If the column setup throws, the outer catch queues the error and
                                // colsChecked is already false, so the header check is never
                                // retried during this run.
                                if (colsChecked)
                                {
                                    colsChecked = false;
                                    colCheckSuccess = this.ConfirmIfAllMandatoryColumnsExist(parser);
                                    if (!colCheckSuccess)
                                    {
                                        // errorOccurred makes the method return before the summary
                                        // message, so the specific missing-column message set by
                                        // ConfirmIfAllMandatoryColumnsExist stays visible.
                                        errorOccurred = true;
                                        parsingComplete = true;
                                        break;
                                    }

                                    this.setOfItemSpecificNames = this.GenerateItemSpecificNames(parser);

                                    // Custom field columns are named and saved once, as the
                                    // item specific names are.
                                    if (MainWindowViewModel.Instance.IsCustomFieldsAvailableToUser)
                                    {
                                        // The custom field names are read from the parser's
                                        // headers once and saved immediately, before any listing
                                        // is created, so every row can assign values to them.
                                        this.setOfCustomFieldNames = this.GenerateCustomFields(parser, dbConnection, dbTransaction);
                                        this.SaveCustomFieldNames(this.setOfCustomFieldNames, dbConnection, dbTransaction);
                                    }
                                }

                                // rowsProcessed counts every row attempted, including rows later
                                // skipped for errors, and it is the divisor for all the averages.
                                rowsProcessed++;
                                this.Message = new InfoMessageType("Creating Listing: " + rowsProcessed);
                                LogManagerType.LogDebug(BaseViewModel.LogManager, this.Message.Content);

                                try
                                {
									DateTime startTimeInner = DateTime.UtcNow;
									// An invalid user ID skips the whole row with the title
									// attached. UpdateListingData repeats this check, so an
									// invalid ID can never reach the view model.
									string eBayUserID = this.GeteBayUserID(parser);

									string ebayUserIDValidMsg;
									if (!IseBayUserIDValid(eBayUserID, out ebayUserIDValidMsg))
									{
										this.QueueOfImportErrors.Enqueue(new ImportErrorData(parser.FileRowNumber,
																							 this.GetTitle(parser), ebayUserIDValidMsg));
									}
									else
									{
										this.CreateListingFromCurrentCSVRow(parser, saveOnly, dbConnection, dbTransaction);
									}
                                    // Row time is added only when processing finishes without an
                                    // exception; a row that throws jumps to the catch and adds
                                    // nothing.
                                    this.timeInMillSecsForProcessRow += (DateTime.UtcNow - startTimeInner).TotalMilliseconds;

                                    // Progress is logged every 100 rows; at 300 rows taking 150000
                                    // ms in total, it logs 150 secs and an average of 0.5.
                                    if (rowsProcessed % 100 == 0)
                                    {
                                        LogManagerType.LogDebug(BaseViewModel.LogManager, "CreateListingTemplatesFromCSVFile took " + Math.Round(timeInMillSecsForProcessRow / 1000, 2) + " secs to process current row " + rowsProcessed + " records. Avg time per record: " + this.timeInMillSecsForProcessRow / 1000 / rowsProcessed);
                                    }                            
                                }
                                catch (Exception ex)
                                {
                                    // A per-row exception is logged and queued without a title,
                                    // and the read loop moves on to the next row.
                                    LogManagerType.LogDebug(BaseViewModel.LogManager, ex.Message);
                                    LogManagerType.LogDebug(BaseViewModel.LogManager, ex.StackTrace);
                                    this.QueueOfImportErrors.Enqueue(new ImportErrorData(parser.FileRowNumber, string.Empty, ex.Message));
                                }
                            }

                            break; //Read success
                        }
                        catch (Exception ex)
                        {
                            LogManagerType.LogDebug(BaseViewModel.LogManager, ex.Message);
                            LogManagerType.LogDebug(BaseViewModel.LogManager, ex.StackTrace);
                            this.QueueOfImportErrors.Enqueue(new ImportErrorData(parser.FileRowNumber, string.Empty, ex.Message));
                        }
                    } //end while

                    // totalTime is in seconds while the stage accumulators are in milliseconds, so
                    // each stage value is divided by 1000. For example, 120 s over 60 rows logs an
                    // average of 2 seconds per record.
                    double totalTime = (DateTime.UtcNow - startTime).TotalSeconds;
                    LogManagerType.LogDebug(BaseViewModel.LogManager, "CreateListingTemplatesFromCSVFile took " + Math.Round(this.timeInMillSecsToCreateListingViewModel / 1000, 2) + " secs to Create and initialize ListingViewModel " + rowsProcessed + " records. Avg time per record: " + this.timeInMillSecsToCreateListingViewModel / 1000 / rowsProcessed);
                    LogManagerType.LogDebug(BaseViewModel.LogManager, "CreateListingTemplatesFromCSVFile took " + Math.Round(this.timeInMilliSecsToUpdateListingTemplateData / 1000, 2) + " secs to UpdateListingTemplateData " + rowsProcessed + " records. Avg time per record: " + this.timeInMilliSecsToUpdateListingTemplateData / 1000 / rowsProcessed);
                    LogManagerType.LogDebug(BaseViewModel.LogManager, "CreateListingTemplatesFromCSVFile took " + Math.Round(this.timeInMilliSecsToSave / 1000, 2) + " secs to save " + rowsProcessed + " records. Avg time per record: " + this.timeInMilliSecsToSave / 1000 / rowsProcessed);
                    LogManagerType.LogDebug(BaseViewModel.LogManager, "CreateListingTemplatesFromCSVFile took " + Math.Round(this.timeInMillSecsToCloseCreateListingViewModel / 1000, 2) + " secs to close view model " + rowsProcessed + " records. Avg time per record: " + this.timeInMillSecsToCloseCreateListingViewModel / 1000 / rowsProcessed);
                    LogManagerType.LogDebug(BaseViewModel.LogManager, "CreateListingTemplatesFromCSVFile took " + Math.Round(this.timeInMillSecsForProcessRow / 1000, 2) + " secs to process current row " + rowsProcessed + " records. Avg time per record: " + this.timeInMillSecsForProcessRow / 1000 / rowsProcessed);
                    LogManagerType.LogDebug(BaseViewModel.LogManager, "CreateListingTemplatesFromCSVFile took " + totalTime + " secs to process fully" + rowsProcessed + " records. Avg time per record: " + totalTime / rowsProcessed);

					// The queue is copied into an array sized by its Count, and the list built
					// from that array becomes ListOfImportErrors, which is a snapshot taken after
					// all rows are done.
					ImportErrorData[] arImportErrors = new ImportErrorData[QueueOfImportErrors.Count];
                    QueueOfImportErrors.CopyTo(arImportErrors, 0);
                    ListOfImportErrors = new List<ImportErrorData>(arImportErrors);

                    if (errorOccurred)
                        return;

                    // Math.Round(totalTime / rowsProcessed, 2) gives 2.33 for 7 seconds over 3
                    // rows. Any queued error, including a warning from the auto-list toggle,
                    // produces the error message form.
                    if (QueueOfImportErrors.Count == 0)
                        Message = new InfoMessageType("File successfully processed. Total time taken (in secs): " + totalTime + ", Avg speed: " + Math.Round(totalTime / rowsProcessed, 2) + " secs");
                    else
                        Message = new ErrorMessageType("One or more listings could not be created. Please see errors table for additional details. Total time taken (in secs): " + totalTime + ", Avg speed: " + Math.Round(totalTime / rowsProcessed, 2) + " secs");
                }
            }
            catch (Exception ex)
            {
                // This outer catch receives setup failures, such as duplicate template IDs or rule
                // names, and replaces the status message with the exception text.
                this.Message = new ErrorMessageType(ex.Message);
            }
            finally
            {
                // The stop event is reset so that a stop pressed during this run does not end the
                // next one; showing the create button also shows submit and hides stop.
                _stopUpdating.Reset();
                this.IsCreateListingsButtonVisible = true;
            }
        }

        private void CreateListingFromCurrentCSVRow(GenericParsing.GenericParser parser, bool saveOnly, System.Data.Common.DbConnection dbConnection, System.Data.Common.DbTransaction dbTransaction)
        {
            string errorMessage = string.Empty;
            // A null auto-list result is treated as false, so SubmitListingOrTemplate always
            // receives a definite value.
            bool? autoList = this.GetAutoList(parser, out errorMessage);
            if(!autoList.HasValue)
                autoList = false;

            string sku = this.GetSKU(parser);
            long listingIDFromSKU = 0;
            // A blank SKU skips duplicate handling, and the row always creates a new listing.
            if(!string.IsNullOrWhiteSpace(sku))
            {
                // There are three duplicate modes. With CreateDuplicateSKU on, there is no lookup.
                // With IgnoreDuplicateSKU on, any match skips the row. Otherwise no match creates
                // a listing, one match revises that listing, and two or more matches skip the row.
                if(!this.CreateDuplicateSKU)
                {
                    DataTable dtBySKU = DbManager.FindAllActiveOrSavedListingsByProductSKU(sku, dbConnection, dbTransaction);
                    if(this.IgnoreDuplicateSKU)
                    {
                        if(dtBySKU.Rows.Count > 0)
                        {
                            errorMessage = "Skipped as an active listing with the same SKU already exists";
                            QueueOfImportErrors.Enqueue(new ImportErrorData(parser.FileRowNumber, this.GetTitle(parser),
                                                                errorMessage));
                            return;
                        }
                    }
                    else
                    {
                        // For example, with two active or saved listings for SKU "A1", the row is
                        // skipped with a message naming the count 2; with exactly one match, that
                        // row's ListingID is revised.
                        if (dtBySKU.Rows.Count > 1)
                        {
                            errorMessage = "Skipped as " + dtBySKU.Rows.Count + " active listings found with the same SKU";
                            QueueOfImportErrors.Enqueue(new ImportErrorData(parser.FileRowNumber, this.GetTitle(parser),
                                                                errorMessage));
                            return; 
                        }

                        if (dtBySKU.Rows.Count > 0)
                            listingIDFromSKU = Convert.ToInt64(dtBySKU.Rows[0]["ListingID"]);
                    }
                }
            }

            CreateListingViewModel clvm = null;
            try
            { 
                DateTime startTimeInner = DateTime.UtcNow;
                // Revise mode loads the listing found by SKU, so the CSV values below overwrite
                // that listing's fields; Create mode starts from a blank listing.
                clvm = new CreateListingViewModel(this);
                if (listingIDFromSKU > 0)
                    clvm.Initialize(ListingModesEnum.Revise, false, listingIDFromSKU);
                else
                    clvm.Initialize(ListingModesEnum.Create, false);

                this.timeInMillSecsToCreateListingViewModel += (DateTime.UtcNow - startTimeInner).TotalMilliseconds;

                DateTime startTime = DateTime.UtcNow;
                // UpdateListingData stops at the first invalid value and reports it through
                // errorMessage; the partly filled view model is then abandoned and closed in the
                // finally block.
                this.UpdateListingData(parser, clvm, saveOnly, out errorMessage, dbConnection, dbTransaction);
                this.timeInMilliSecsToUpdateListingTemplateData += (DateTime.UtcNow - startTime).TotalMilliseconds;

                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    QueueOfImportErrors.Enqueue(new ImportErrorData(parser.FileRowNumber, this.GetTitle(parser),
                                                                    errorMessage));
                    return;
                }

                // A single-folder column wins; the multi-folder column is read only when the first
                // is blank. The result is passed as a comma-separated list.
                string folderNamesAsCSV = this.GetFolderName(parser);
                if(string.IsNullOrWhiteSpace(folderNamesAsCSV))
                {
                    folderNamesAsCSV = this.GetFolderNames(parser);
                }
                this.SubmitListingOrTemplate(clvm, folderNamesAsCSV, parser.FileRowNumber, this.GetTitle(parser), autoList.Value);
            }
            finally
            {
                // The view model is closed on every path, including early returns and exceptions,
                // and the close time is added to its own accumulator.
                if(clvm != null)
                {
                    DateTime startTimeInner = DateTime.UtcNow;
                    clvm.CloseCommand.ExecuteInCallingThread(null);
                    this.timeInMillSecsToCloseCreateListingViewModel += (DateTime.UtcNow - startTimeInner).TotalMilliseconds;
                }
            }
        }

        /// <summary>
        /// On success, the listing is added to folders and its auto-list flag is applied. A message
        /// from the auto-list toggle is still queued as a row error even though the listing was
        /// saved.
        /// </summary>
        private void SubmitListingOrTemplate(CreateListingViewModel clvm, string folderNamesAsCSV, int fileRowNumber, string title, bool autoList)
        {
            DateTime startTimeInner = DateTime.UtcNow;
            long listingID;
            if (clvm.SubmitListingOrTemplate(out listingID, true, autoList))
            {
                CSVFileViewModel.AddListingToFolders(folderNamesAsCSV, listingID, this._folderType);
                string message = null;
                BLManager.TurnAutoListOnOrOffForListing(listingID, autoList, out message);
                // On the success path the save time includes the folder assignment and the
                // auto-list call, because the timer is read after both.
                this.timeInMilliSecsToSave += (DateTime.UtcNow - startTimeInner).TotalMilliseconds;
                if(!string.IsNullOrWhiteSpace(message))
                {
                    QueueOfImportErrors.Enqueue(new ImportErrorData(fileRowNumber, title,
                                                                    message));
                }
            }
            else
            {
                this.timeInMilliSecsToSave += (DateTime.UtcNow - startTimeInner).TotalMilliseconds;
                // On failure the first error from the submission results is preferred, and the
                // view model's own message is the fallback, so a failed row is always queued.
                if (!string.IsNullOrWhiteSpace(clvm.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage))
                {
                    QueueOfImportErrors.Enqueue(new ImportErrorData(fileRowNumber, title,
                                                                    clvm.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage));
                }
                else
                {
                    QueueOfImportErrors.Enqueue(new ImportErrorData(fileRowNumber, title,
                                                                    clvm.Message.Content));
                }
            }
        }

        /// <summary>
        /// Each saved name is the header with the COL_NM_CF_COLON prefix removed and trimmed, so
        /// COL_NM_CF_COLON + " Color " is saved as "Color" with the Products type.
        /// </summary>
        void SaveCustomFieldNames(HashSet<string> setOfCustomFieldNames, System.Data.Common.DbConnection dbConnection, System.Data.Common.DbTransaction dbTransaction)
        {
            foreach (string customFieldName in setOfCustomFieldNames)
            {
                DbManager.SaveCustomField(customFieldName.Substring(COL_NM_CF_COLON.Length).Trim(), CustomFieldTypeEnum.Products, null, dbConnection, dbTransaction);
            }
        }

        /// <summary>
        /// Values are applied to the view model in a fixed order: account and site first, then
        /// categories, then everything else. The first invalid value sets errorMessage and returns,
        /// leaving the rest unset.
        /// </summary>
        private void UpdateListingData(GenericParsing.GenericParser parser, CreateListingViewModel clvm, bool saveOnly, out string errorMessage, System.Data.Common.DbConnection dbConnection, System.Data.Common.DbTransaction dbTransaction)
        {
            errorMessage = string.Empty;

            string eBayUserID = this.GeteBayUserID(parser);

			string ebayUserIDValidMsg;
			if(!IseBayUserIDValid(eBayUserID, out ebayUserIDValidMsg))
			{
				errorMessage = ebayUserIDValidMsg;
				return;
			}

            // Enum.IsDefined with a string matches enum names only, case-sensitively, so a numeric
            // cell such as "3" fails it and is converted through GetSiteCodeType into whatever
            // name that call returns.
            string siteIDStr = GetSiteID(parser);
            if (!Enum.IsDefined(typeof(SiteCodeType), siteIDStr))
            {
                //See if the site ID can be read as a numeric value
                long siteIDAsLong = -1;
                if (long.TryParse(siteIDStr, out siteIDAsLong))
                {
                    siteIDStr = eBayAPIManagerType.GetSiteCodeType(siteIDAsLong).ToString();
                }
                else
                {
                    errorMessage = "Site ID: " + siteIDStr + " is invalid";
                    return;
                }
            }

			bool bFoundSite = false;
			// The site name must exactly match one of the configured sites; a site not added in
			// the options is rejected even when it is a valid enum name.
			foreach(string s in this.sitesConfigured)
			{
				if(s == siteIDStr)
				{
					bFoundSite = true; break;
				}
			}

            if(!bFoundSite)
            {
                errorMessage = "Site ID: " + siteIDStr + " has not been added. Please use Tools->Options to add this site first.";
                return;
            }

            // Enum.Parse succeeds here because siteIDStr is either a defined name or the ToString
            // of a SiteCodeType value.
            SiteCodeType siteID = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), siteIDStr);

            string primCategoryID = GetPrimaryCategoryID(parser);
            DataTable dtCategoryDetails = null;

            if (siteID == SiteCodeType.US)
            {
                //US categories are looked up in the eBay Motors category set
                dtCategoryDetails = DbManager.GetCategoryDetailsForSite(SiteCodeType.eBayMotors, primCategoryID, true, dbConnection, dbTransaction);
            }
            else
            {
                dtCategoryDetails = DbManager.GetCategoryDetailsForSite(siteID, primCategoryID, false, dbConnection, dbTransaction);
            }

			// A null table is treated as a database error, while an empty table means the category
			// was not found and triggers remapping.
			if (dtCategoryDetails == null)
			{
				errorMessage = "Database error reading category details";
				return;
			}
            else
            {
                if (dtCategoryDetails.Rows.Count == 0)
                {
                    // For example, say category "X" is not found for the US site. If the US
                    // mapping returns "Z", the category becomes "Z" and the site stays US. If it
                    // returns "X" unchanged and the eBayMotors mapping returns "Y", the category
                    // becomes "Y" and the site becomes eBayMotors.
                    string latestCategoryIDInSameTree = DbManager.GetLatestMappedCategory(siteID, primCategoryID, dbConnection, dbTransaction);

                    if (latestCategoryIDInSameTree == primCategoryID)
                    {
                        if (siteID == SiteCodeType.US)
                        {
                            latestCategoryIDInSameTree = DbManager.GetLatestMappedCategory(SiteCodeType.eBayMotors, primCategoryID, dbConnection, dbTransaction);
                            if (latestCategoryIDInSameTree != primCategoryID)
                            {
                                siteID = SiteCodeType.eBayMotors;
                            }
                        }
                    }

                    primCategoryID = latestCategoryIDInSameTree;
                }
                else
                {
                    // When the category is found, the row's own site and CategoryID replace the
                    // CSV values, so a US row whose category comes from the eBayMotors lookup
                    // continues as that row's site.
                    string resolvedSiteIDStr = Convert.ToString(dtCategoryDetails.Rows[0][COL_NM_SITEID]);
                    primCategoryID = Convert.ToString(dtCategoryDetails.Rows[0]["CategoryID"]);
                    siteID = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), resolvedSiteIDStr);
                }
            }
            
            // The account and site are assigned before the category, and the resolved siteID is
            // used from here on for profiles, item specifics and the measurement default.
            clvm.SelectSiteAndSellerAccountViewModelObj.eBayUserID = eBayUserID;
            clvm.SelectSiteAndSellerAccountViewModelObj.SelectedSite = siteID;

            bool setPrimaryCategory = false;
            if(!string.IsNullOrWhiteSpace(primCategoryID))
            {
                clvm.SelectCategoryViewModelObj.SelectedCategoryID = primCategoryID;
                // The category ID is read back after assignment; if the view model left it blank,
                // setPrimaryCategory stays false, and both the leaf check and the wait below are
                // skipped.
                if (!string.IsNullOrWhiteSpace(clvm.SelectCategoryViewModelObj.SelectedCategoryID))
                {
                    setPrimaryCategory = true;
                }
            }

            if (setPrimaryCategory)
            {
                if (!clvm.SelectCategoryViewModelObj.IsLeafCategorySelected)
                {
                    errorMessage = "The primary category you entered is not a leaf level category. Please enter a sub-category of the primary category you entered.";
                    return;
                }

                // This polls every 100 ms and blocks this thread until the view model reports that
                // site and category setup is complete.
                while (!clvm.IsSetSiteAndCategoryCompleted())
                {
                    Thread.Sleep(100);
                }
            }


            // setPrimaryCategory is reused for the secondary category; only a non-blank secondary
            // ID that the view model keeps triggers the leaf check.
            setPrimaryCategory = false;
            string secondaryCatID = this.GetSecondaryCategoryID(parser);
            if (!string.IsNullOrWhiteSpace(secondaryCatID))
            {
                clvm.SelectCategoryViewModelObj.SelectedSecondaryCategoryID = secondaryCatID;
                if(!string.IsNullOrWhiteSpace(clvm.SelectCategoryViewModelObj.SelectedSecondaryCategoryID))
                {
                    setPrimaryCategory = true;
                }
            }

            if(setPrimaryCategory)
            {
                if (!clvm.SelectCategoryViewModelObj.IsLeafSecondaryCategorySelected)
                {
                    errorMessage = "The secondary category you entered is not a leaf level category. Please enter a sub-category of the secondary category you entered.";
                    return;
                }
            }

            string visitorCounter = this.GetVisitorCounter(parser);
            if(!string.IsNullOrWhiteSpace(visitorCounter))
            {
                clvm.SelectCategorySpecificListingPropertiesViewModelObj.SetVisitorCounter(visitorCounter);
            }

            string galleryType = GetGalleryType(parser);
            if (!string.IsNullOrWhiteSpace(galleryType))
            {
                // The match is exact and case-sensitive against the GalleryTypeCodeType names, so
                // "gallery" is rejected.
                if (!Enum.IsDefined(typeof(GalleryTypeCodeType), galleryType))
                {
					errorMessage = "The value specified for Gallery Type: '" + galleryType + "' is invalid. Valid values are: None, Gallery, Plus or Featured";
                    return;
                }

                clvm.SelectCategorySpecificListingPropertiesViewModelObj.SetGalleryType(galleryType);
            }

            // Each helper that takes out errorMessage follows the same pattern: a non-blank
            // message ends the method, and a null value leaves the view model's default in place.
            long? storeCatID = GetStoreCategoryID(parser, out errorMessage);
            if(!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }
            if (storeCatID != null)
                clvm.SelectCategoryViewModelObj.SelectedStoreCategory1 = clvm.SelectCategoryViewModelObj.FindStoreCategoryRow(Convert.ToInt64(storeCatID));

            long? storeCatID2 = GetStoreCategoryID2(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
            if (storeCatID2 != null)
                clvm.SelectCategoryViewModelObj.SelectedStoreCategory2 = clvm.SelectCategoryViewModelObj.FindStoreCategoryRow(Convert.ToInt64(storeCatID2));


			// The three profile IDs stay 0 when neither a name nor an ID column gives a value, and
			// 0 is what SetProfileByID receives near the end.
			long paymentProfileID = 0;
            long shippingProfileID = 0;
            long returnPolicyProfileID = 0;

            // A profile name takes priority over a profile ID column. The name is looked up for
            // the resolved site and seller, and exactly one row must match; zero or several
            // matches stop the row.
            string paymenProfileNameInCSV = this.GetPaymentProfileName(parser);
            if(!string.IsNullOrWhiteSpace(paymenProfileNameInCSV))
            {
                DataTable dt = DbManager.GetPaymentProfileByName(siteID, paymenProfileNameInCSV, eBayUserID, dbConnection, dbTransaction);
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

                paymentProfileID = Convert.ToInt64(dt.Rows[0]["ProfileID"]);
            }
            else
            {
                long? paymentProfileIDInCSV = GetPaymentProfileID(parser, out errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return;
                }
                if (paymentProfileIDInCSV != null)
                {
                    paymentProfileID = Convert.ToInt64(paymentProfileIDInCSV);
                }
            }

            string shippingProfileNameInCSV = this.GetShippingProfileName(parser);
			if (!string.IsNullOrWhiteSpace(shippingProfileNameInCSV))
			{
				DataTable dt = DbManager.GetShippingProfileByName(siteID, shippingProfileNameInCSV, eBayUserID, dbConnection, dbTransaction);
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

				shippingProfileID = Convert.ToInt64(dt.Rows[0]["ProfileID"]);
			}
			else
			{
				long? shippingProfileIDInCSV = GetShippingProfileID(parser, out errorMessage);
				if (!string.IsNullOrWhiteSpace(errorMessage))
				{
					return;
				}
				if (shippingProfileIDInCSV != null)
				{
                    shippingProfileID = Convert.ToInt64(shippingProfileIDInCSV);
				}
			}

            string returnProfileNameInCSV = this.GetReturnProfileName(parser);
			if (!string.IsNullOrWhiteSpace(returnProfileNameInCSV))
			{
				DataTable dt = DbManager.GetReturnPolicyProfileByName(siteID, returnProfileNameInCSV, eBayUserID, dbConnection, dbTransaction);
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

				returnPolicyProfileID = Convert.ToInt64(dt.Rows[0]["ProfileID"]);
			}
			else
			{
				long? returnProfileIDInCSV = GetReturnProfileID(parser, out errorMessage);
				if (!string.IsNullOrWhiteSpace(errorMessage))
				{
					return;
				}
				if (returnProfileIDInCSV != null)
				{
                    returnPolicyProfileID = Convert.ToInt64(returnProfileIDInCSV);
				}
			}

            ProductEditorViewModel pevm = clvm.ProductEditorViewModelObj;

            pevm.ProductTitle = this.GetTitle(parser);
            if(string.IsNullOrWhiteSpace(pevm.ProductTitle))
            {
                errorMessage = "Title must be entered.";
                return;
            }

            // The title must be non-blank and at most 80 characters, so an 81-character title is
            // rejected. The subtitle below is limited to 55 characters only when given.
            if(pevm.ProductTitle.Length > 80)
            {
                errorMessage = "Title must be limited to a max of " + 80 +
                               " characters";
                return;
            }

            pevm.SubTitle = this.GetSubTitle(parser);
            if(!string.IsNullOrWhiteSpace(pevm.SubTitle))
            {
                if (pevm.SubTitle.Length > 55)
                {
                    errorMessage = "SubTitle must be limited to a max of " + 55 +
                                   " characters";
                    return;
                }
            }

            long? descTemplateID = GetDescriptionTemplateID(parser, out errorMessage);
            if(!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }
            if(descTemplateID != null)
            {
                // A template ID of 0 or below is rejected before lookup, and a positive ID must be
                // selectable by the product editor.
                if(descTemplateID.Value <= 0)
                {
                    errorMessage = "Description Template ID, if specified, must be greater than 0. Specified ID was: " +
                                   descTemplateID.Value;
                    return;
                }

                if(!pevm.SelectAdTemplateByID(descTemplateID.Value))
                {
                    errorMessage = "Description Template ID: " + descTemplateID.Value + " is invalid.";
                    return;
                }
            }

            pevm.Description = this.GetDescription(parser);

            // Inline description text wins. The description file is read only when the description
            // cell is blank, and a named file that does not exist stops the row.
            if(string.IsNullOrWhiteSpace(pevm.Description))
            {
                string descFileName = this.GetDescriptionFileName(parser);
                if(!string.IsNullOrWhiteSpace(descFileName))
                {
                    if(!File.Exists(descFileName))
                    {
                        errorMessage = "Description file does not exist.";
                        return;
                    }

                    pevm.Description = File.ReadAllText(descFileName);
                }
            }
			if (!string.IsNullOrWhiteSpace(pevm.Description))
			{
                // Replace is case-sensitive, so only the exact lowercase text "%0d%0a" is removed
                // and "%0D%0A" stays.
                pevm.Description = pevm.Description.Replace("%0d%0a", "");
			}

            pevm.ConditionDescription = this.GetConditionDescription(parser);

            int? lotSize = GetLotSize(parser, out errorMessage);
            if(!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }
            if(lotSize != null)
                pevm.LotSize = lotSize.Value;

            decimal? avgUnitCost = GetAverageUnitCost(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
			if (avgUnitCost != null)
				pevm.AverageUnitCost = avgUnitCost.Value;

            string measurementSystem = this.GetMeasurementSystem(parser);
            if (!string.IsNullOrWhiteSpace(measurementSystem))
            {
                // The comparison is exact and case-sensitive against the enum names, so "metric"
                // is rejected. A blank cell defaults to English for US and to Metric for every
                // other site, eBayMotors included.
                if (measurementSystem == MeasurementSystemCodeType.English.ToString())
                {
                    pevm.SelectedMeasurementSystem = measurementSystem;
                }
                else if (measurementSystem == MeasurementSystemCodeType.Metric.ToString())
                {
                    pevm.SelectedMeasurementSystem = measurementSystem;
                }
                else
                {
                    errorMessage = "Valid values for Measurement System are: " + MeasurementSystemCodeType.Metric.ToString() + ", " +
                                                                        MeasurementSystemCodeType.English.ToString();
                    return;
                }
            }
            else
            {
                //Default measurement type
                MeasurementSystemCodeType measurementSystemDefault = MeasurementSystemCodeType.Metric;
                if (siteID == SiteCodeType.US)
                    measurementSystemDefault = MeasurementSystemCodeType.English;

                pevm.SelectedMeasurementSystem = measurementSystemDefault.ToString();
            }


			decimal? packageLength = GetPackageLength(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
			// The package dimension and weight values are assigned only when present, so empty
			// cells keep the view model's existing values.
			if (packageLength != null)
				pevm.PackageLength = packageLength;

			decimal? packageWidth = GetPackageWidth(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
			if (packageWidth != null)
				pevm.PackageWidth = packageWidth;

			decimal? packageHeight = GetPackageHeight(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
			if (packageHeight != null)
				pevm.PackageHeight = packageHeight;

			decimal? packageWeightMajor = GetWeightMajor(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
			if (packageWeightMajor != null)
				pevm.WeightMajor = packageWeightMajor;

			decimal? packageWeightMinor = GetWeightMinor(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
			if (packageWeightMinor != null)
				pevm.WeightMinor = packageWeightMinor;


            string sKU = this.GetSKU(parser);
            // Identifier and Amazon fields are assigned only when non-blank, so an empty cell
            // never clears a value the view model already holds.
            if(!string.IsNullOrWhiteSpace(sKU))
            {
                pevm.SKU = sKU;
            }

            string uPC = this.GetUPC(parser);
            if(!string.IsNullOrWhiteSpace(uPC))
            {
                pevm.UPC = uPC;
            }

            string iSBN = this.GetISBN(parser);
			if (!string.IsNullOrWhiteSpace(iSBN))
			{
				pevm.ISBN = iSBN;
			}

			string iSBN13 = this.GetISBN13(parser);
			if (!string.IsNullOrWhiteSpace(iSBN13))
			{
				pevm.ISBN_13 = iSBN13;
			}

            string eAN = this.GetEAN(parser);
			if (!string.IsNullOrWhiteSpace(eAN))
			{
                pevm.EAN = eAN;
			}

            string aSIN = this.GetASIN(parser);
			if (!string.IsNullOrWhiteSpace(aSIN))
			{
                pevm.ASIN = aSIN;
			}

			string mfg = this.GetMfg(parser);
			if (!string.IsNullOrWhiteSpace(mfg))
			{
				pevm.Mfg = mfg;
			}

            string brand = this.GetBrand(parser);
			if (!string.IsNullOrWhiteSpace(brand))
			{
                pevm.Brand = brand;
			}

            string mPN = this.GetMPN(parser);
			if (!string.IsNullOrWhiteSpace(mPN))
			{
                pevm.MPN = mPN;
			}

			string storageLocationBIN = this.GetStorageLocationBIN(parser);
			if (!string.IsNullOrWhiteSpace(storageLocationBIN))
			{
				pevm.StorageLocationBin = storageLocationBIN;
			}

			//Amazon Fields
			string amznTitle = this.GetAmznTitle(parser);
			if (!string.IsNullOrWhiteSpace(amznTitle))
			{
				pevm.AmznTitle = amznTitle;
			}

			string amznDesc = this.GetAmznDescription(parser);
			if (!string.IsNullOrWhiteSpace(amznDesc))
			{
				pevm.AmznDescription = amznDesc;
			}

			string amznBullet1 = this.GetAmznBullet1(parser);
			if (!string.IsNullOrWhiteSpace(amznBullet1))
			{
                pevm.Bullet1 = amznBullet1;
			}

			string amznBullet2 = this.GetAmznBullet2(parser);
			if (!string.IsNullOrWhiteSpace(amznBullet2))
			{
                pevm.Bullet2 = amznBullet2;
			}

			string amznBullet3 = this.GetAmznBullet3(parser);
			if (!string.IsNullOrWhiteSpace(amznBullet3))
			{
                pevm.Bullet3 = amznBullet3;
			}

			string amznBullet4 = this.GetAmznBullet4(parser);
			if (!string.IsNullOrWhiteSpace(amznBullet4))
			{
                pevm.Bullet4 = amznBullet4;
			}

			string amznBullet5 = this.GetAmznBullet5(parser);
			if (!string.IsNullOrWhiteSpace(amznBullet5))
			{
                pevm.Bullet5 = amznBullet5;
			}

			string amznPlatinum1 = this.GetAmznPlatinum1(parser);
			if (!string.IsNullOrWhiteSpace(amznPlatinum1))
			{
                pevm.Platinum1 = amznPlatinum1;
			}

			string amznPlatinum2 = this.GetAmznPlatinum2(parser);
			if (!string.IsNullOrWhiteSpace(amznPlatinum2))
			{
                pevm.Platinum2 = amznPlatinum2;
			}

			string amznPlatinum3 = this.GetAmznPlatinum3(parser);
			if (!string.IsNullOrWhiteSpace(amznPlatinum3))
			{
                pevm.Platinum3 = amznPlatinum3;
			}

			string amznPlatinum4 = this.GetAmznPlatinum4(parser);
			if (!string.IsNullOrWhiteSpace(amznPlatinum4))
			{
                pevm.Platinum4 = amznPlatinum4;
			}

			string amznPlatinum5 = this.GetAmznPlatinum5(parser);
			if (!string.IsNullOrWhiteSpace(amznPlatinum5))
			{
                pevm.Platinum5 = amznPlatinum5;
			}

			string amznKeyword1 = this.GetAmznKeyword1(parser);
			if (!string.IsNullOrWhiteSpace(amznKeyword1))
			{
                pevm.Keyword1 = amznKeyword1;
			}

			string amznKeyword2 = this.GetAmznKeyword2(parser);
			if (!string.IsNullOrWhiteSpace(amznKeyword2))
			{
                pevm.Keyword2 = amznKeyword2;
			}

			string amznKeyword3 = this.GetAmznKeyword3(parser);
			if (!string.IsNullOrWhiteSpace(amznKeyword3))
			{
                pevm.Keyword3 = amznKeyword3;
			}

			string amznKeyword4 = this.GetAmznKeyword4(parser);
			if (!string.IsNullOrWhiteSpace(amznKeyword4))
			{
                pevm.Keyword4 = amznKeyword4;
			}

			string amznKeyword5 = this.GetAmznKeyword5(parser);
			if (!string.IsNullOrWhiteSpace(amznKeyword5))
			{
                pevm.Keyword5 = amznKeyword5;
			}

			string amznGenericKeywords = this.GetAmznGenericKeywords(parser);
			if (!string.IsNullOrWhiteSpace(amznGenericKeywords))
			{
                pevm.GenericKeywords = amznGenericKeywords;
			}

            List<string> pictures = this.GetPictures(parser);

            // Every picture returned by GetPictures is passed to AddImages in one call; an empty
            // list adds nothing.
            pevm.ProductPicturesViewModelObj.AddImages(pictures.ToArray(), false);

            //Manage Inventory: Fields specific to the consignor
            long? consignorID = GetConsignorID(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
            // A consignor ID column wins over a consignor name. A name must match exactly one
            // consignor, and its COL_NM_CONSIGNORID value is then selected.
            if (consignorID == null)
            {
                string consignorName = this.GetConsignorName(parser);
                if(!string.IsNullOrWhiteSpace(consignorName))
                {
                    DataTable dt = DbManager.GetConsignorByName(consignorName, dbConnection, dbTransaction);
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        errorMessage = "Consignor name is invalid";
                        return;
                    }

                    if (dt.Rows.Count > 1)
                    {
                        errorMessage = "Multiple Consignor found with the same name";
                        return;
                    }

                    consignorID = Convert.ToInt64(dt.Rows[0][COL_NM_CONSIGNORID]);
                    pevm.SelectConsignorByID((long)consignorID);
                }
            }
            else
            {
                pevm.SelectConsignorByID((long)consignorID);
            }

			long consignorPolicyID = 0;
            string consignorPolicyNameInCSV = this.GetConsignorPolicyName(parser);
            // The consignor policy is looked up only by name, must match exactly one row, and is
            // otherwise left unset.
            if (!string.IsNullOrWhiteSpace(consignorPolicyNameInCSV))
            {
                DataTable dt = DbManager.GetConsignorPolicyByName(consignorPolicyNameInCSV, dbConnection, dbTransaction);
                if (dt == null || dt.Rows.Count == 0)
                {
                    errorMessage = "Consignor Policy name is invalid";
                    return;
                }

                if (dt.Rows.Count > 1)
                {
                    errorMessage = "Multiple Consignors Policies found with the same name";
                    return;
                }

                consignorPolicyID = Convert.ToInt64(dt.Rows[0]["ConsignorPolicyID"]);
                pevm.SelectConsignorPolicyByID(consignorPolicyID);
            }

            int? availableQty = GetAvailableQuantity(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
			// This quantity can be replaced later: a price on a listing that is not fixed price
			// forces Quantity to 1.
			if (availableQty != null)
				clvm.SelectFormatAndPricingViewModelObj.Quantity = availableQty.Value;

            string listingType = this.GetListingType(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
            if (!string.IsNullOrWhiteSpace(listingType))
            {
                // Only the exact names FixedPriceItem and Auction are accepted. A blank listing
                // type leaves the view model's current format, which then decides how the price
                // below is applied.
                if (listingType.Equals(ListingTypeCodeType.FixedPriceItem.ToString()))
                {
                    clvm.SelectFormatAndPricingViewModelObj.IsFixedPrice = true;
                }
                else if (listingType.Equals(ListingTypeCodeType.Auction.ToString()))
                {
                    clvm.SelectFormatAndPricingViewModelObj.IsAuction = true;
                }
                else
                {
                    errorMessage = "Valid values for Listing type are: " + ListingTypeCodeType.FixedPriceItem.ToString() + ", " +
                                                                  ListingTypeCodeType.Auction.ToString();
                    return;
                }
            } 

            string currency = this.GetCurrency(parser);
            if (!string.IsNullOrWhiteSpace(currency))
            {
                clvm.SelectFormatAndPricingViewModelObj.SelectedCurrency = currency;
            } 

            double? price = GetPrice(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
			if (price != null)
            {
                // With fixed price, the value becomes FixedPrice. Otherwise it becomes StartPrice,
                // and Quantity is set to 1 whatever the quantity column said.
                if (clvm.SelectFormatAndPricingViewModelObj.IsFixedPrice)
                {
                    clvm.SelectFormatAndPricingViewModelObj.FixedPrice = price;
                }
                else
                {
                    clvm.SelectFormatAndPricingViewModelObj.StartPrice = price;
                    clvm.SelectFormatAndPricingViewModelObj.Quantity = 1;
                }
            }

            double? binPrice = GetBuyItNowPrice(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
			if (binPrice != null)
                clvm.SelectFormatAndPricingViewModelObj.BINPrice = binPrice;

            double? reservePrice = GetReservePrice(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
			if (reservePrice != null)
                clvm.SelectFormatAndPricingViewModelObj.ReservePrice = reservePrice;

			decimal? vatPercent = GetVATPerecnt(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
			if (vatPercent != null)
			{
                // Giving a VAT percent also makes the VAT field visible.
                clvm.SelectFormatAndPricingViewModelObj.ShowVATPercent = true;
                clvm.SelectFormatAndPricingViewModelObj.VATPercent = vatPercent;
			}

            string duration = this.GetDuration(parser);
			if (!string.IsNullOrWhiteSpace(duration))
			{
				// GTC is matched in any letter case and stored as "GTC". Any other value must pass
				// int.Parse, and the original string, not the parsed number, is stored, so "30" is
				// stored as "30" and "abc" stops the row.
				if (duration.ToUpper().Equals("GTC"))
				{
					clvm.SelectFormatAndPricingViewModelObj.Duration = duration.ToUpper();
				}
				else
				{
					try
					{
						int duration_int = int.Parse(duration);
						clvm.SelectFormatAndPricingViewModelObj.Duration = duration;
					}
					catch (Exception)
					{
						errorMessage = "Duration must be either a valid numeric number in days or GTC";
						return;
					}
				}
			}

            bool? useBestOffer = GetEnableBestOffer(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
			if (useBestOffer != null)
                clvm.SelectFormatAndPricingViewModelObj.IsBestOfferSelected = (bool)useBestOffer;

			// The auto-accept and auto-decline amounts are read only when best offer is on, either
			// from this row or from the view model's default.
			if (clvm.SelectFormatAndPricingViewModelObj.IsBestOfferSelected)
            {
                double? bestOfferAutoAcceptAmount = GetBestOfferAutoAcceptAmount(parser, out errorMessage);
				if (!string.IsNullOrWhiteSpace(errorMessage))
				{
					return;
				}
				if (bestOfferAutoAcceptAmount != null)
					clvm.SelectFormatAndPricingViewModelObj.BestOfferAutoAcceptAmount = bestOfferAutoAcceptAmount;

                double? bestOfferAutoDeclineAmount = GetBestOfferAutoDeclineAmount(parser, out errorMessage);
				if (!string.IsNullOrWhiteSpace(errorMessage))
				{
					return;
				}
				if (bestOfferAutoDeclineAmount != null)
					clvm.SelectFormatAndPricingViewModelObj.BestOfferAutoDeclineAmount = bestOfferAutoDeclineAmount;
            }

            bool? useTaxTable = this.GetUseTaxTable(parser, out errorMessage);
            if(!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }
            // UseTaxTable wins when present; otherwise DoNotUseTaxTable is read and inverted, so
            // DoNotUseTaxTable = true sets UseTaxTable to false.
            if (useTaxTable != null)
                clvm.SelectFormatAndPricingViewModelObj.UseTaxTable = (bool)useTaxTable;
            else
            {
                useTaxTable = this.GetDoNotUseTaxTable(parser, out errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return;
                }
                if (useTaxTable != null)
                    clvm.SelectFormatAndPricingViewModelObj.UseTaxTable = (bool)useTaxTable == false;
            }

            bool? isPrivate = GetPrivateListing(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
			if (isPrivate != null)
                clvm.SelectFormatAndPricingViewModelObj.IsPrivate = (bool)isPrivate;

            long? storageLocationID = GetStorageLocationID(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
            // Without a storage location ID, a new location is saved for the row when both country
            // and location are non-blank; the postal code may be blank.
            if (storageLocationID == null)
            {
                string locationCountry = GetCountry(parser);
                string locationLocation = GetLocation(parser);
                string locationPostalCode = GetPostalCode(parser);

                if (!string.IsNullOrWhiteSpace(locationCountry) && !string.IsNullOrWhiteSpace(locationLocation))
                {
                    AddStorageLocationViewModel aslvm = new AddStorageLocationViewModel(this);
                    aslvm.AutoCloseOnSave = true;
                    aslvm.Initialize(0);
                    aslvm.SelectCountry(locationCountry);
                    aslvm.Location = locationLocation;
                    aslvm.PostalCode = locationPostalCode;
                    storageLocationID = aslvm.SaveLocation();
                }
            }
            if (storageLocationID != null)
            {
                clvm.SelectFormatAndPricingViewModelObj.SelectStorageLocationViewModelObj.SetStorageLocationByID((long)storageLocationID);
            }

            bool? isInvTrackingBySKU = GetIsInventoryTrackingMethodSetToSKU(parser, out errorMessage);
			if (!string.IsNullOrWhiteSpace(errorMessage))
			{
				return;
			}
			if (isInvTrackingBySKU != null)
                clvm.SelectFormatAndPricingViewModelObj.IsInventoryTrackingMethodSetToSKU = isInvTrackingBySKU;

            //Item specifics are given either as NAME1=VALUE1;;NAME2=VALUE2 (values separated by |) or as <ItemSpecifics> XML
            string itemSpecifics = GetItemSpecifics(parser);
            if (!string.IsNullOrWhiteSpace(itemSpecifics) && !itemSpecifics.StartsWith("<ItemSpecifics>"))
            {
                // The text is split on ";;" and then on "=", and each entry must give exactly two
                // parts. "Color=Red|Blue;;Size=M" gives Color [Red, Blue] and Size [M]. A value
                // containing "=" gives three parts and is rejected, and so is "=Red", because
                // empty parts are removed.
                string[] arItemSpecifics = itemSpecifics.Split(new string[] {";;"}, StringSplitOptions.RemoveEmptyEntries);
                foreach (string itemSpecificList in arItemSpecifics)
                {
                    string[] arItemSpecific = itemSpecificList.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                    if(arItemSpecific.Length != 2)
                    {
                        errorMessage = "Item specifics are not correctly entered";
                        // break leaves only the loop; the check after it turns the message into a
                        // return, and specifics already applied to the view model stay there.
                        break;
                    }

                    string name = arItemSpecific[0];
                    string values = arItemSpecific[1];

                    if(string.IsNullOrWhiteSpace(name))
                    {
                        errorMessage = "Item specifics name must be specified";
                        break;
                    }
                    if(string.IsNullOrWhiteSpace(values))
                    {
                        errorMessage = "Item specifics value must be specified";
                        break;
                    }

                    string[] arItemSpecificValues = values.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> currentValues = new List<string>();
                    foreach (string value in arItemSpecificValues)
                    {
                        currentValues.Add(value);
                    }

                    // An unknown name gets a new free-text specific that requires one value and
                    // records this site and category. alreadyPresent is set true only for such a
                    // new object, and only then is the object added to the available list.
                    ItemSpecificsDOType isDO = clvm.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(name);
                    bool alreadyPresent = false;
                    if(isDO == null)
                    {
                        alreadyPresent = true;
                        isDO = new ItemSpecificsDOType();
                        isDO.SiteID = siteID;
                        isDO.CategoryID = primCategoryID;
                        isDO.Name = name;
                        isDO.MinValues = 1;
                        isDO.MaxValues = 0;
                        isDO.SelectionMode = SelectionModeCodeType.FreeText.ToString();
                        isDO.IsUserCreated = true;
                    }

                    // The CSV values replace the specific's current values rather than being
                    // merged with them.
                    isDO.CurrentValues = MyObservableCollection<string>.CreateObservableCollection(currentValues);

                    // For user-created specifics, each value is also added to ValuesAvailable. On
                    // first use, that view is made from an empty eBayCategorySpecificsValues
                    // table, so each value is stored as a row there as well as being current.
                    if (isDO.IsUserCreated)
                    {
                        foreach (string currValue in currentValues)
                        {
                            if (isDO.ValuesAvailable == null)
                            {
                                string filter = "SiteID = 'ZZZ'";
                                isDO.ValuesAvailable = DbManager.GetEmptyDataTable(TableNamesEnum.eBayCategorySpecificsValues, filter, null, null).AsDataView();
                            }

                            DataRowView newRow = isDO.ValuesAvailable.AddNew();
                            newRow[COL_NM_SITEID] = isDO.SiteID.ToString();
                            newRow["CategoryID"] = isDO.CategoryID;
                            newRow["Name"] = name;
                            newRow["Value"] = currValue;
                            newRow["IsUserCreated"] = true;
                            newRow.EndEdit();
                        }
                    }

                    isDO.IsInUseByVariations = false;

                    if(alreadyPresent == true)
                        clvm.ItemSpecificsViewModelObj.GetAvailableItemSpecifics().Add(isDO);
                }

                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return;
                }
            }
            else if (!string.IsNullOrWhiteSpace(itemSpecifics) && itemSpecifics.StartsWith("<ItemSpecifics>"))
            {
                XmlDocument doc = new XmlDocument();
                // With XmlResolver set to null, LoadXml does not fetch any external resource
                // referenced by the XML.
                doc.XmlResolver = null;
                doc.LoadXml(itemSpecifics);
                XmlNodeList nodes = doc.GetElementsByTagName("NameValueList");
                foreach (XmlElement node in nodes)
                {
                    // node["Name"] and node["Source"] return null when the child is missing, and
                    // reading InnerText then throws. The exception reaches the per-row catch in
                    // CreateListings, and the row is queued without a title.
                    string name = node["Name"].InnerText;
                    List<string> currentValues = new List<string>();
                    XmlNodeList valueNodes = node.GetElementsByTagName("Value");
                    foreach (XmlElement valueNode in valueNodes)
                    {
                        currentValues.Add(valueNode.InnerText);
                    }
                    string source = node["Source"].InnerText;

                    ItemSpecificsDOType isDO = clvm.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(name);
                    bool itemSpecificsPresent = false;
                    if (isDO == null)
                    {
                        itemSpecificsPresent = true;
                        isDO = new ItemSpecificsDOType();
                        isDO.SiteID = siteID;
                        isDO.CategoryID = primCategoryID;
                        isDO.Name = name;
                        isDO.MinValues = 1;
                        isDO.MaxValues = 0;
                        isDO.SelectionMode = SelectionModeCodeType.FreeText.ToString();
                        isDO.IsUserCreated = true;
                    }

                    isDO.CurrentValues = MyObservableCollection<string>.CreateObservableCollection(currentValues);
                    if (isDO.IsUserCreated)
                    {
                        foreach (string currValue in currentValues)
                        {
                            if (isDO.ValuesAvailable == null)
                            {
                                string filter = "SiteID = 'ZZZ'";
                                isDO.ValuesAvailable = DbManager.GetEmptyDataTable(TableNamesEnum.eBayCategorySpecificsValues, filter, null, null).AsDataView();
                            }

                            DataRowView newRow = isDO.ValuesAvailable.AddNew();
                            newRow[COL_NM_SITEID] = isDO.SiteID.ToString();
                            newRow["CategoryID"] = isDO.CategoryID;
                            newRow["Name"] = name;
                            newRow["Value"] = currValue;
                            newRow["IsUserCreated"] = true;
                            newRow.EndEdit();
                        }
                    }

                    isDO.IsInUseByVariations = false;
                    if (isDO.IsUserCreated)
                    {
                        // In this XML form only, a user-created specific may have at most one
                        // value; the delimited and per-column forms accept several values
                        // separated by "|".
                        if (currentValues.Count > 1)
                        {
                            errorMessage = "Non-eBay (Custom) Item specifics: " + name + " can have only one value";
                            return;
                        }
                    }

                    if(itemSpecificsPresent)
                        clvm.ItemSpecificsViewModelObj.GetAvailableItemSpecifics().Add(isDO);
                }
            }
            else
            {
                foreach (string itemSpecificName in setOfItemSpecificNames)
                {
                    // In the per-column form, each name collected from the headers is read from
                    // its COL_NM_IS_COLON column, and blank cells are skipped, so a row sets only
                    // the specifics it fills in.
                    string value = GetValue(parser, COL_NM_IS_COLON + itemSpecificName);
                    if(string.IsNullOrWhiteSpace(itemSpecificName))
                    {
                        continue;
                    }
                    if(string.IsNullOrWhiteSpace(value))
                    {
                        continue;
                    }

                    string[] arItemSpecificValues = value.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> currentValues = new List<string>();
                    foreach (string itemSpecificValue in arItemSpecificValues)
                    {
                        currentValues.Add(itemSpecificValue);
                    }

                    ItemSpecificsDOType isDO = clvm.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(itemSpecificName);
                    bool itemSpecificsPresent = false;
                    if (isDO == null)
                    {
                        itemSpecificsPresent = true;
                        isDO = new ItemSpecificsDOType();
                        isDO.SiteID = siteID;
                        isDO.CategoryID = primCategoryID;
                        isDO.Name = itemSpecificName;
                        isDO.MinValues = 1;
                        isDO.MaxValues = 0;
                        isDO.SelectionMode = SelectionModeCodeType.FreeText.ToString();
                        isDO.IsUserCreated = true;
                    }

                    isDO.CurrentValues = MyObservableCollection<string>.CreateObservableCollection(currentValues);

                    if (isDO.IsUserCreated)
                    {
                        foreach (string currValue in currentValues)
                        {
                            if (isDO.ValuesAvailable == null)
                            {
                                string filter = "SiteID = 'ZZZ'";
                                isDO.ValuesAvailable = DbManager.GetEmptyDataTable(TableNamesEnum.eBayCategorySpecificsValues, filter, null, null).AsDataView();
                            }

                            DataRowView newRow = isDO.ValuesAvailable.AddNew();
                            newRow[COL_NM_SITEID] = isDO.SiteID.ToString();
                            newRow["CategoryID"] = isDO.CategoryID;
                            newRow["Name"] = itemSpecificName;
                            newRow["Value"] = currValue;
                            newRow["IsUserCreated"] = true;
                            newRow.EndEdit();
                        }
                    }

                    isDO.IsInUseByVariations = false;

                    if(itemSpecificsPresent == true)
                        clvm.ItemSpecificsViewModelObj.GetAvailableItemSpecifics().Add(isDO);
                }
            }

            this.GetCompatibilities(parser, clvm);
            this.GetVariations(parser, clvm);

            // The profiles are applied after all other fields, using the IDs resolved above, or 0
            // when the row gave neither a name nor an ID.
            clvm.SelectPaymentProfileViewModelObj.SetProfileByID(paymentProfileID);
            clvm.SelectShippingProfileViewModelObj.SetProfileByID(shippingProfileID);
            clvm.SelectReturnPolicyProfileViewModelObj.SetProfileByID(returnPolicyProfileID);

            string condition = this.GetCondition(parser);
            if(!string.IsNullOrWhiteSpace(condition))
            {
                clvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectConditionValueByName(condition);
            }

            if(saveOnly)
            {
                // In save-only mode every listing is scheduled with the application scheduler at
                // END_OF_CENTURY, and the row's schedule column is never read.
                clvm.CreateListingForSchedulingViewModelObj.UseWLScheduling = true;
                clvm.CreateListingForSchedulingViewModelObj.ScheduledDateTime = MainNonUIConstantsType.END_OF_CENTURY;
            }
            else
            {
				DateTime? scheduleTime = GetScheduleTime(parser, out errorMessage);
				if (!string.IsNullOrWhiteSpace(errorMessage))
				{
					return;
				}
				if (scheduleTime != null)
				{
					clvm.CreateListingForSchedulingViewModelObj.UseWLScheduling = true;
                    // ToUniversalTime treats a time of unspecified kind as local, so a schedule
                    // read from the file is taken as local time and converted to UTC.
                    clvm.CreateListingForSchedulingViewModelObj.ScheduledDateTime = ((DateTime)scheduleTime).ToUniversalTime();
				}
            }

            string customFieldsAssignmentString = string.Empty;
            // This builds one "Name=value" line per non-blank custom field cell, joined with
            // Environment.NewLine. Color = "Red" and a blank Size give just "Color=Red".
            foreach (string customFieldName in setOfCustomFieldNames)
            {
                string customFieldValue = GetValue(parser, customFieldName);
                if (string.IsNullOrWhiteSpace(customFieldValue))
                    continue;

                //We are only interested in populated fields only. If we return empty strings that will overwrite
                //any defaults specified during create automation rule process.
                customFieldValue = customFieldValue.Replace("\n", ""); //somehow \r\n get encoded as \n and troubles us when used in custom field values
                if (!string.IsNullOrWhiteSpace(customFieldsAssignmentString))
                    customFieldsAssignmentString += Environment.NewLine;

                customFieldsAssignmentString += customFieldName.Substring(COL_NM_CF_COLON.Length).Trim() + "=" + customFieldValue;
            }

            if (!string.IsNullOrWhiteSpace(customFieldsAssignmentString))
            {
                pevm.CustomFieldValuesEditorViewModelObj.SetCustomFieldValuesAsString(customFieldsAssignmentString);
            }

			string relistRuleName = this.GetRelistRuleName(parser);
			if (!string.IsNullOrWhiteSpace(relistRuleName))
			{
				// Relist rule names must exactly match, case included, a rule that existed when
				// the run started. The rule's RuleID is then selected on the view model.
				if(!this._mapOfAutomationRuleNameToDataRow.ContainsKey(relistRuleName))
				{
                    errorMessage = "Specified Relist rule name: '" + relistRuleName + "' does not exist";
					return;
				}

                DataRow relistRuleDataRow = this._mapOfAutomationRuleNameToDataRow[relistRuleName];
                long ruleID = Convert.ToInt64(relistRuleDataRow["RuleID"]);
                clvm.SelectListingAutomationRuleViewModelObj.SelectRuleID(ruleID);
			}
		}

        /// <summary>
        /// Each requirement accepts several alternative header names, and the first unmet
        /// requirement sets Message and returns false. User ID and site columns may be omitted only
        /// when exactly one seller account or exactly one site is configured.
        /// </summary>
        private bool ConfirmIfAllMandatoryColumnsExist(GenericParsing.GenericParser parser)
        {
            if (parser.GetColumnIndex(COL_NM_TITLE) == -1)
            {
                Message = new ErrorMessageType("Missing required column: Title. Please see the documentation by clicking on the See Instructions link.");
                return false;
            }
			if (parser.GetColumnIndex(COL_NM_MEASUREMENT_SYSTEM) == -1 && parser.GetColumnIndex(COL_NM_MEASUREMENTSYSTEM) == -1 &&
			    parser.GetColumnIndex(COL_NM_MEASUREMENTUNIT) == -1 && parser.GetColumnIndex(COL_NM_MEASUREMENT_UNIT) == -1)
			{
				Message = new ErrorMessageType("Missing required column: Measurement System. Please see the documentation by clicking on the See Instructions link.");
				return false;
			}
			if (parser.GetColumnIndex(COL_NM_EBAY_USER_ID) == -1 && parser.GetColumnIndex(COL_NM_EBAYUSERID) == -1)
			{
				// For example, with a single seller account and no user ID column the check
				// passes, and with two accounts it fails.
				if (this.dtSellerAccounts.Rows.Count != 1)
				{
					Message = new ErrorMessageType("Missing required column: eBay User ID. Please see the documentation by clicking on the See Instructions link.");
					return false;
				}
			}
			if (parser.GetColumnIndex(COL_NM_SITE_ID) == -1 && parser.GetColumnIndex(COL_NM_SITEID) == -1 && parser.GetColumnIndex(COL_NM_SITE) == -1)
			{
				if (this.sitesConfigured.Length != 1)
				{
                    Message = new ErrorMessageType("Missing required column: Site ID. Please see the documentation by clicking on the See Instructions link.");
                    return false;
				}
			}
            if (parser.GetColumnIndex(COL_NM_LISTING_TYPE) == -1 && parser.GetColumnIndex(COL_NM_LISTINGTYPE) == -1 && parser.GetColumnIndex(COL_NM_FORMAT) == -1)
            {
				Message = new ErrorMessageType("Missing required column: Listing Type. Please see the documentation by clicking on the See Instructions link.");
				return false;
            }
			if (parser.GetColumnIndex(COL_NM_PRICE) == -1 && parser.GetColumnIndex(COL_NM_STARTPRICE) == -1 && parser.GetColumnIndex(COL_NM_STARTING_PRICE) == -1)
			{
				Message = new ErrorMessageType("Missing required column: Price. Please see the documentation by clicking on the See Instructions link.");
				return false;
			}
            if (parser.GetColumnIndex(COL_NM_AVAILABLE_QUANTITY) == -1 && parser.GetColumnIndex(COL_NM_AVAILABLEQUANTITY) == -1 && parser.GetColumnIndex(COL_NM_QUANTITY) == -1)
            {
                Message = new ErrorMessageType("Missing required column: Available Quantity. Please see the documentation by clicking on the See Instructions link.");
                return false;
            }
            if (parser.GetColumnIndex(COL_NM_DURATION) == -1)
            {
                Message = new ErrorMessageType("Missing required column: Duration. Please see the documentation by clicking on the See Instructions link.");
                return false;
            }
			if (parser.GetColumnIndex(COL_NM_PRIMARY_CATEGORY_ID) == -1 && parser.GetColumnIndex(COL_NM_PRIMARYCATEGORYID) == -1 && parser.GetColumnIndex(COL_NM_CATEGORY) == -1 && parser.GetColumnIndex(COL_NM_CATEGORY_1)==-1)
			{
				Message = new ErrorMessageType("Missing required column: Primary Category ID. Please see the documentation by clicking on the See Instructions link.");
				return false;
			}
            if (parser.GetColumnIndex(COL_NM_PAYMENT_PROFILE_NAME) == -1 && parser.GetColumnIndex(COL_NM_PAYMENTPROFILENAME) == -1 && parser.GetColumnIndex(COL_NM_ITEM_PAYMENT_POLICYID) == -1)
            {
                Message = new ErrorMessageType("Missing required column: Payment Profile Name. Please see the documentation by clicking on the See Instructions link.");
                return false;
            }
			if (parser.GetColumnIndex(COL_NM_SHIPPING_PROFILE_NAME) == -1 && parser.GetColumnIndex(COL_NM_SHIPPINGPROFILENAME) == -1 && parser.GetColumnIndex(COL_NM_ITEM_SHIPPING_POLICYID) == -1)
			{
				Message = new ErrorMessageType("Missing required column: Shipping Profile Name. Please see the documentation by clicking on the See Instructions link.");
				return false;
			}
			if (parser.GetColumnIndex(COL_NM_RETURN_PROFILE_NAME) == -1 && parser.GetColumnIndex(COL_NM_RETURNPROFILENAME) == -1 && parser.GetColumnIndex(COL_NM_RETURNPOLICY_PROFILE_NAME) == -1 && parser.GetColumnIndex(COL_NM_RETURNPOLICYPROFILENAME) == -1 && parser.GetColumnIndex(COL_NM_ITEM_RETURN_POLICYID) == -1)
			{
				Message = new ErrorMessageType("Missing required column: Return Profile Name. Please see the documentation by clicking on the See Instructions link.");
				return false;
			}

            return true;
        }

        private void SeeInstructions()
        {
            try
            {
                string fileName = "CreateListingsInstructions.html";
                // Process.Start receives the instruction page address and opens it with the
                // system's default handler; any failure is swallowed, so the command never shows
                // an error.
                System.Diagnostics.Process.Start(MainNonUIConstantsType.WL_WEB_ROOT_ADDR + "TemplateImportFiles/" + fileName);
            }
            catch(Exception)
            {
            }
        }

        private void SubmitAsJobToeBay()
        {
            IsStopButtonVisible = true;

            try
            {
                System.Threading.Thread.Sleep(5000);
            }
            catch (Exception ex)
            {
                Message = new ErrorMessageType(ex.Message);
            }
            finally
            {
                // Showing the submit button also shows create and hides stop, and the stop event
                // is reset so that a stop pressed now does not end the next run.
                IsSubmitAsJobButtonVisible = true;
                _stopUpdating.Reset();
            }
        }

        private void Stop()
        {
            // The read loop in CreateListings sees the signal before its next row. Disabling the
            // button prevents repeat presses until the stop button is shown again, which
            // re-enables it.
            _stopUpdating.Set();
            IsStopButtonEnabled = false;
        }

        #endregion
    }
}
