/*
 * Applies a CSV or other flat file of edits to existing listings. Every file row is copied into a
 * results table and matched, by eBay item ID or SKU, to an active listing or, through the SKU
 * only, to the latest ended one; the listing is then revised, relisted or ended. Single listings
 * are handled row by row through a CreateListingViewModel loaded for that listing. Rows of
 * variations listings are only tagged in a first pass, then submitted once per listing with all
 * their rows applied together. UpdateListingData copies each non-blank cell onto the loaded
 * listing, treats the _DELETE_ marker as clearing a field, and reports whether anything differed
 * so that unchanged revisions are skipped. Run state lives in fields these methods share (the stop
 * event polled between rows, the progress counter, the fatal-error flag and the header-derived
 * name sets), and every row's outcome is written to its MESSAGE and MODE cells for the results
 * grid.
 */
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using GenericParsing;
using Main.DataObject;
using Main.Helper;
using Main.View;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using Common;
using System.Windows.Controls;

namespace Main.ViewModel
{
    /// <summary>
    /// View model behind the update-from-file screen. UpdateListingsCommand drives the whole run
    /// and SeeInstructionsCommand opens the help page. Members such as _resultsDataTable,
    /// dtSellerAccounts, the COL_NM_ column names and the Get... cell readers come from the base
    /// classes.
    /// </summary>
    public class UpdateActiveListingsFromCSVFileViewModel : CSVFileViewModel
    {
        #region Member variables
        /// <summary>
        /// Both commands are created on first access of their properties and are reused after that.
        /// </summary>
        private RelayCommand _seeInstructionsCommand;
        private RelayCommand _updateListingsCommand;
        private string _updateListingsButtonText;
        /// <summary>
        /// True while a run is in progress. A second UpdateListings call during that time requests
        /// a stop instead of starting another import. The flag is cleared again in the finally
        /// block of UpdateListings.
        /// </summary>
        private Boolean _importHasStarted;
        /// <summary>
        /// Captions the button toggles between: STOP_UPDATING while a run is active,
        /// UPDATE_LISTINGS otherwise.
        /// </summary>
        private const string UPDATE_LISTINGS = "Update Listings";
        private const string STOP_UPDATING = "Stop Updating";
        /// <summary>
        /// Folder that successful single-listing submissions are filed into. It is chosen once per
        /// run from the AllowFolderSeparation setting.
        /// </summary>
        private FolderTypeEnum _folderType;
        /// <summary>
        /// All listing automation rules, loaded at the start of a run. The map below indexes the
        /// same rows by RuleName, so each row's relist rule cell can be checked without another
        /// query.
        /// </summary>
        private DataTable dtListingAutomationRules;
        private Dictionary<string, DataRow> _mapOfAutomationRuleNameToDataRow;

        #endregion

        #region Constructor
        /// <summary>
        /// Puts the screen into its idle state: the start caption is on the button, no run is
        /// flagged and the stop event is non-signalled. It selects CSV input with a double-quote
        /// text qualifier and keys import errors by the SKU column.
        /// </summary>
        public UpdateActiveListingsFromCSVFileViewModel(BaseViewModel owner) : base(owner)
        {
            Header = "Update Active Listings using a flat file";

            UpdateListingsButtonText = UPDATE_LISTINGS;
            _importHasStarted = false;
            // Leaves the stop event non-signalled, so the WaitOne(0) polls of the first run return
            // false.
            _stopUpdating.Reset();

            sampleFileName = "UpdateActiveListings.csv";
            CSVSelected = true;
            TextQualifier = '\"';

            ImportErrorData.ReferenceType = COL_NM_SKU;
        }
        #endregion

        #region Command Implementations
        /// <summary>
        /// Import data from the CSV file
        /// </summary>
        private void UpdateListings()
        {
            // Hides the previous results while a run starts. They are shown again after
            // processing, even when a header error stopped the run.
            this.IsResultsDataTableVisible = false;

            // The same command also serves as Stop. While a run is active it only signals
            // _stopUpdating, which both processing passes poll between rows, and then returns.
            if (_importHasStarted)
            {
                _stopUpdating.Set();
            }
            else
            {
                // The file name must be non-blank and must name an existing file before any state
                // changes, so a failed check leaves the button and flags as they were.
                if (string.IsNullOrWhiteSpace(this.CSVFilename))
                {
                    Message = new ErrorMessageType("Please enter or select the CSV file");
                    return;
                }

                if (!File.Exists(CSVFilename))
                {
                    Message = new ErrorMessageType("No such file");
                    return;
                }

                _importHasStarted = true;
                UpdateListingsButtonText = STOP_UPDATING;

                Message = new InfoMessageType("Importing. Please stand by...");
                // Per-run state is reset here because these fields outlive a run. nbrProcessed
                // feeds the progress text, and the custom field set is rebuilt from the new file's
                // header.
                nbrProcessed = 0;

                hasFatalError = false;
                setOfCustomFieldNames = new HashSet<string>();

                // One connection serves the whole run. No transaction is ever opened: trans stays
                // null and is passed as null to every DbManager call.
                using (DbConnection conn = DbManager.GetConnection(true))
                {
                    DbTransaction trans = null;
                    try
                    {
                        // Seller accounts are cached for EndListing, which needs each account's
                        // auth token. Rules are cached for the relist rule column.
                        dtSellerAccounts = DbManager.GetAllSellerAccounts(false, conn, trans);
                        dtListingAutomationRules = DbManager.GetAllListingAutomationRules(false, conn, trans);
                        
                        _mapOfAutomationRuleNameToDataRow = new Dictionary<string, DataRow>();
                        if (dtListingAutomationRules != null)
                        {
                            // Dictionary.Add throws on a repeated RuleName. Two rules with the
                            // same name therefore abort the run through the outer catch before any
                            // row is read.
                            foreach (DataRow dr in dtListingAutomationRules.Rows)
                            {
                                _mapOfAutomationRuleNameToDataRow.Add(Convert.ToString(dr["RuleName"]), dr);
                            }
                        }

                        using (GenericParser parser = new GenericParser())
                        {

                            // A parser setup error is shown and the method returns. The finally
                            // block below still runs and restores the flags and button text.
                            try
                            {
                                SetParserProperties(parser);
                            }
                            catch (Exception ex)
                            {
                                Message = new ErrorMessageType(ex.Message);
                                return;
                            }

                            // b marks the first record. The header checks and table creation
                            // happen only once, after the first Read has made the column names
                            // available.
                            Boolean b = true;
                            Boolean folderSeparationSetting = false;
                            // AllowFolderSeparation picks the target folder. A blank setting
                            // counts as true. A value Convert.ToBoolean cannot parse leaves the
                            // flag false; that method accepts True or False in any letter case.
                            string value = DbManager.GetSettingValue(SettingNameEnum.AllowFolderSeparation, null, conn, trans);
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                try
                                {
                                    folderSeparationSetting = Convert.ToBoolean(value);
                                }
                                catch (Exception)
                                {
                                    // If exception, accept the default setting of select shop is on.
                                }
                            }
                            else
                            {
                                folderSeparationSetting = true;
                            }

                            // true files updated listings under the Listings folder type, false
                            // under Products.
                            if (folderSeparationSetting)
                            {
                                _folderType = FolderTypeEnum.Listings;
                                
                            }
                            else
                            {
                                _folderType = FolderTypeEnum.Products;                                
                            }

                            // Every record is buffered into the results table first, and no
                            // listing is touched until the whole file is read. A stop request
                            // during reading keeps the event signalled, so ProcesssDataTable then
                            // breaks at its first poll and nothing is updated.
                            while (parser.Read())
                            {
                                if (_stopUpdating.WaitOne(0))
                                {
                                    break;
                                }

                                if (b)
                                {
                                    b = false;

                                    // Without a SKU or eBay ID column no row can be matched. The
                                    // run is marked fatal, nothing is processed, and the error
                                    // message set by the check stays on screen.
                                    if (!ConfirmIfAllMandatoryColumnsExist(parser))
                                    {
                                        hasFatalError = true;
                                        break;
                                    }

                                    // The table's columns follow the header, so the table must
                                    // exist before the first record is read into it.
                                    CreateEmptyDataTable(parser);

                                    // Custom field columns found in the header are saved as
                                    // product custom field names once, before any row is
                                    // processed.
                                    setOfCustomFieldNames = GenerateCustomFields(parser, conn, trans);
                                    SaveCustomFieldNames(setOfCustomFieldNames, conn, trans);

                                    // Item specific names also come from the header.
                                    // UpdateListingData reads one dedicated column per name when
                                    // the single item-specifics cell is blank.
                                    setOfItemSpecificNames = GenerateItemSpecificNames(parser);
                                }

                                ReadRowIntoDataTable(parser);
                            }

                            // Processing runs only when the header passed the check. The table is
                            // still shown afterward, so the user sees what was read.
                            if (!hasFatalError)
                            {
                                ProcesssDataTable(conn, trans);
                            }

                        }//using read file

                        // Raises a change notification so the results grid rebinds to the DataView
                        // built in this run.
                        OnPropertyChanged("ResultsDataTable");
                        this.IsResultsDataTableVisible = true;

                        if (!hasFatalError)
                        {
                            Message = new InfoMessageType("File processed. Please see Processing results section for details.");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception aborts the rest of the run. It is shown as the message and
                        // also handed to the shared exception handler. Listings already updated
                        // stay updated.
                        Message = new ErrorMessageType(ex.Message);
                        WLExceptionHandler.HandleException(ex, null, null);
                    }
                    finally
                    {
                        // Always restores the idle state. Resetting the event here means a stop
                        // requested during this run cannot end the next one.
                        _importHasStarted = false;
                        _stopUpdating.Reset();
                        UpdateListingsButtonText = UPDATE_LISTINGS;
                    }
                }//using Connection
            }
        }

        #region Helper methods

        /// <summary>
        /// Create a new, empty data table
        /// </summary>
        /// <param name="parser"></param>
        /// <returns></returns>
        private void CreateEmptyDataTable(GenericParser parser)
        {
            // Column layout: FILE_ROW_NUMBER first, then the file's columns in header order, then
            // MESSAGE, MODE, LISTING_ID and IS_VARIATIONS_LISTING for the results.
            // ReadRowIntoDataTable relies on this order. Example: a header of SKU, Quantity gives
            // index 0 for the row number, 1 for SKU, 2 for Quantity and 3 for MESSAGE.
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add(new DataColumn(FILE_ROW_NUMBER, typeof(int)));

            for (int i = 0; i < parser.ColumnCount; i++)
            {
                dataTable.Columns.Add(new DataColumn(parser.GetColumnName(i)));
            }

            dataTable.Columns.Add(new DataColumn(MESSAGE));
            dataTable.Columns.Add(new DataColumn(MODE));
            // LISTING_ID and IS_VARIATIONS_LISTING stay DBNull until ProcesssRow finds the
            // listing. Both passes treat DBNull as "not grouped".
            dataTable.Columns.Add(new DataColumn(LISTING_ID, typeof(int)));
            dataTable.Columns.Add(new DataColumn(IS_VARIATIONS_LISTING, typeof(Boolean)));

            // The run works through this DataView: rows are appended with AddNew, and the view is
            // later sorted to group the rows of variations listings.
            _resultsDataTable = dataTable.AsDataView();
           
        }

        /// <summary>
        /// Read a row from the file and store it in the data table
        /// </summary>
        /// <param name="parser"></param>
        private void ReadRowIntoDataTable(GenericParser parser)
        {
            // The new row is appended through the view, and its cells are then filled by position.
            DataRowView newRow = _resultsDataTable.AddNew();
            // The parser's row number for this record is kept, so the results can be reported per
            // file row and sorted back into file order after grouping.
            newRow[FILE_ROW_NUMBER] = parser.FileRowNumber;
            for (int i = 0; i < parser.ColumnCount; i++)
            {
                // The index is offset by one because table column 0 is FILE_ROW_NUMBER. Example:
                // file column 0 goes to table column 1.
                newRow[i + 1] = parser[i];
            }
        }

        /// <summary>
        /// Process the data in the DataTable
        /// </summary>
        /// <param name="dbTransaction"></param>
        /// <param name="dbConnection"></param>
        private void ProcesssDataTable(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Maps the ID of every variations listing met in the first pass to the auto-list value
            // of its first row in file order; later rows of the same listing do not replace it.
            // Example: rows 3 and 7 both resolve to listing 42, so listing 42 keeps row 3's value
            // and is submitted once.
            var dicVariationedListings = new Dictionary<Int64, bool?>();

            foreach (DataRowView dr in _resultsDataTable)
            {
                // Polled between rows without blocking. A stop leaves the remaining rows without a
                // MESSAGE, and the variations pass below then breaks at once too.
                if (_stopUpdating.WaitOne(0))
                {
                    break;
                }

                string skipMessage = null;
                // GetAutoList reads the row's auto-list cell. A non-blank skipMessage is recorded,
                // and the row is not processed at all.
                bool? autoList = GetAutoList(dr, out skipMessage);
                if (!string.IsNullOrWhiteSpace(skipMessage))
                {
                    dr[MESSAGE] = skipMessage;
                }
                else
                {
                    // Single listings are fully revised, relisted or ended here. For variations
                    // listings this only fills LISTING_ID, IS_VARIATIONS_LISTING and MODE; their
                    // submission waits for the second pass.
                    ProcesssRow(dr, autoList, dbConnection, dbTransaction);
                    // Commits the row's pending edit so the cell values written above are kept in
                    // the table.
                    dr.EndEdit();

                    // A row is grouped only if ProcesssRow got far enough to store the listing.
                    // Rows that failed earlier keep DBNull here and are left out.
                    if (dr[IS_VARIATIONS_LISTING] != DBNull.Value && Convert.ToBoolean(dr[IS_VARIATIONS_LISTING]))
                    {
                        var listingID = Convert.ToInt64(dr[LISTING_ID]);
                        if (!dicVariationedListings.ContainsKey(listingID))
                        {
                            dicVariationedListings.Add(listingID, autoList);
                        }
                    }
                }
            }

            //Process a variations listing with all its rows grouped together
            _resultsDataTable.Sort = "Listing ID,File Row Number";
            // The view was just sorted by listing ID and then file row.
            // ProcessVariationListingByID therefore collects each listing's rows in file order and
            // takes the mode from the earliest one. nbrProcessed restarts at zero so the progress
            // text counts variations listings.
            nbrProcessed = 0;
            foreach (Int64 listingID in dicVariationedListings.Keys)
            {
                if (_stopUpdating.WaitOne(0))
                {
                    break;
                }

                nbrProcessed++;
                this.Message = new InfoMessageType("Processing Variation Listings: " + nbrProcessed + "/" + dicVariationedListings.Count);
                // Each listing is loaded and submitted once with all its rows applied. Example:
                // three grouped listings show the progress 1/3, 2/3 and 3/3.
                ProcessVariationListingByID(listingID, dicVariationedListings[listingID], dbConnection, dbTransaction);


            }//foreach listing
            // Restores file order for the results grid.
            _resultsDataTable.Sort = FILE_ROW_NUMBER;
        }

        /// <summary>
        /// Handles one file row in the first pass. The row needs an eBay ID or SKU, a valid
        /// quantity cell and a matching listing; any failure goes into MESSAGE and ends the row.
        /// Variations listings only get MODE set here. For a single listing: active with no
        /// quantity or a positive one is revised, active with a non-positive quantity is ended,
        /// ended with no quantity or a positive one is relisted, and ended with zero is skipped.
        /// Example: quantity 0 on an active listing calls EndListing.
        /// </summary>
        private void ProcesssRow(DataRowView dr, bool? autoList, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Counts every row that reaches this method, including rows that fail below, against
            // the total row count of the view.
            nbrProcessed++;
            this.Message = new InfoMessageType("Processing: " + nbrProcessed + "/" + _resultsDataTable.Count);

            string errorMessage;
            string eBayID = GeteBayID(dr);
            string sku = GetSKU(dr);

            // A row with neither key cannot be matched to any listing.
            if (string.IsNullOrWhiteSpace(eBayID) && string.IsNullOrWhiteSpace(sku))
            {
                dr[MESSAGE] = "Either eBayID or SKU must be entered";
                return;
            }

            // The quantity cell is checked before the lookup, so a bad value costs no database
            // query.
            int? quantity = GetAvailableQuantity(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                dr[MESSAGE] = errorMessage;
                return;
            }

            Boolean foundActiveListing;
            // A non-blank eBay ID takes precedence over the SKU. foundActiveListing comes back
            // false only for an ended listing found by SKU.
            DataRow drListing = FindActiveOrEndedListingByeBayItemIDOrSKU(eBayID, sku, out errorMessage, out foundActiveListing);
            if (drListing == null)
            {
                // Uses a generic message in case the lookup returned no row without setting a
                // reason.
                if (string.IsNullOrWhiteSpace(errorMessage))
                {
                    errorMessage = "Database error. Please try again after some time.";
                }
                dr[MESSAGE] = errorMessage;
                return;
            }

            // The LISTING_ID stored in the row is what the second pass groups by and what
            // EndListing and the view models load.
            Int64 listingID = Convert.ToInt64(drListing["ListingID"]);

            Boolean isVariationsListing = DbManager.IsVariationsListing(listingID, dbConnection, dbTransaction);
            dr[LISTING_ID] = listingID;
            dr[IS_VARIATIONS_LISTING] = isVariationsListing;

            if (foundActiveListing)
            {
                if (isVariationsListing)
                {
                    dr[MODE] = ListingModesEnum.Revise.ToString();
                }
                else if (!quantity.HasValue || quantity > 0)
                {
                    ReviseOrRelistNonVariationsListing(dr, ListingModesEnum.Revise, autoList, dbConnection, dbTransaction);
                }
                else
                {
                    EndListing(dr);
                }
            }
            else
            {
                if (isVariationsListing)
                {
                    dr[MODE] = ListingModesEnum.Relist.ToString();
                }
                else
                {
                    if (!quantity.HasValue || quantity.Value > 0)
                    {
                        ReviseOrRelistNonVariationsListing(dr, ListingModesEnum.Relist, autoList, dbConnection, dbTransaction);
                    }
                    else
                    {
                        dr[MESSAGE] = "Relisting skipped as quantity specified is zero";
                    }
                }
            } 
        }

        /// <summary>
        /// Loads the listing into a CreateListingViewModel in the given mode, applies the row with
        /// UpdateListingData and submits it. A revise with no detected change is skipped without
        /// calling the service. On success the resulting listing ID is filed into the _folderType
        /// folder. The finally block always closes the view model. When an auto-list value was
        /// given and a listing ID is known, it also pushes that value to the service, and a push
        /// error replaces the row's message, even Successful.
        /// </summary>
        private void ReviseOrRelistNonVariationsListing(DataRowView dr, ListingModesEnum listingMode, bool? autoList, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            dr[MODE] = listingMode.ToString();

            // Stays 0 when validation fails or an exception is thrown before submission, so the
            // finally block then pushes no auto-list value.
            Int64 newListingID = 0;

            CreateListingViewModel clvm = new CreateListingViewModel(this);

            try
            {
                // Loads the listing by the LISTING_ID that ProcesssRow stored in the row.
                clvm.Initialize(listingMode, false, Convert.ToInt64(dr[LISTING_ID]));

                string errorMessage;
                bool isDataChanged = false;

                UpdateListingData(dr, clvm, setOfCustomFieldNames, out errorMessage, out isDataChanged, dbConnection, dbTransaction);
                if(!string.IsNullOrWhiteSpace(errorMessage))
                {
                    dr[MESSAGE] = errorMessage;
                    return;
                }

                // Only a revise is skipped when nothing changed. A relist goes ahead even with
                // identical data.
                if (!isDataChanged && listingMode == ListingModesEnum.Revise)
                {
                    // The existing ID is kept so the auto-list value in finally is still pushed
                    // for the unchanged listing.
                    newListingID = Convert.ToInt64(dr[LISTING_ID]);
                    dr[MESSAGE] = "Listing skipped as there was no change detected with the existing data of this listing";
                    return;
                }

                bool success = clvm.SubmitListingOrTemplate(out newListingID, true, true); 
                if (success)
                {
                    AddListingToFolder(dr, newListingID, _folderType);
                    dr[MESSAGE] = "Successful";
                }
                else
                {
                    // The first error from the submission results is preferred, and the view
                    // model's own message is the fallback. With neither, the row keeps whatever
                    // MESSAGE it had.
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
            }
            catch (Exception ex)
            {
                dr[MESSAGE] = ex.Message;
            }
            finally
            {
                if (clvm != null)
                {
                    // Closing runs even after an exception, so every view model created here is
                    // closed before the next row creates its own.
                    clvm.CloseCommand.Execute(null);
                }

                //Push Auto List setting to Service
                if (autoList.HasValue && newListingID > 0)
                {
                    string autoListPushError = null;
                    BLManager.TurnAutoListOnOrOffForListing(newListingID, autoList.Value, out autoListPushError);
                    if (!string.IsNullOrWhiteSpace(autoListPushError))
                    {
                        dr[MESSAGE] = autoListPushError;
                    }
                }

            }
        }

        /// <summary>
        /// Second-pass handler for one variations listing. It collects all the listing's rows,
        /// loads the listing once in the mode of its earliest row, applies the rows in file order
        /// and submits once. The outcome text (success, skip or error) is written identically to
        /// every row of the listing in the finally block.
        /// </summary>
        private void ProcessVariationListingByID(Int64 listingID, bool? autoList, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            var lstDataRows = new List<DataRowView>();

            //Collect all the rows for this listing
            foreach (DataRowView dr in _resultsDataTable)
            {
                // Scans the whole view, so rows whose listing lookup failed (DBNull) are never
                // included.
                if (dr[LISTING_ID] != DBNull.Value && Convert.ToInt64(dr[LISTING_ID]) == listingID)
                {
                    lstDataRows.Add(dr);
                }
            }

            //Figure out if revise is what's requested or if this this a relist
            ListingModesEnum listingMode = ListingModesEnum.Relist;
            // ProcesssRow stored Revise for an active listing and Relist for an ended one, and the
            // earliest row decides for the whole group. lstDataRows is not empty because this ID
            // was taken from one of these rows.
            if ((lstDataRows[0][MODE] as string).Equals(ListingModesEnum.Revise.ToString()))
            {
                listingMode = ListingModesEnum.Revise;
            }

            CreateListingViewModel clvm = new CreateListingViewModel(this);

            string errorMessage = null;
            long newListingID = 0;
            try
            {
                // The listing is loaded once, and every row of the group edits this same view
                // model before the single submission.
                clvm.Initialize(listingMode, false, listingID);

                // This is done only for relisting a variations listing that is fully sold, we don't want OOS setting to remain as
                // Ask Seller when all variation quantities are sold
                if (listingMode == ListingModesEnum.Relist)
                {
                    // With every quantity zeroed first, only variations given a quantity in the
                    // file are relisted with stock. Example: for variations A, B and C and one row
                    // setting A to 5, A is relisted with 5 while B and C stay at 0.
                    SetAllVariationQuantitiesToZero(clvm);
                }


                bool isDataChanged = false;
                foreach(DataRowView dr in lstDataRows)
                {
                    bool isRowDataChanged = false;
                    UpdateListingData(dr, clvm, setOfCustomFieldNames, out errorMessage, out isRowDataChanged, dbConnection, dbTransaction);
                    if (!string.IsNullOrWhiteSpace(errorMessage))
                    {
                        // The first failing row stops the loop. Later rows are not applied,
                        // nothing is submitted, and the error is written to every row of the
                        // group.
                        break;
                    }

                    // A change in any one row marks the whole listing as changed.
                    if (isRowDataChanged)
                    {
                        isDataChanged = true;
                    }

                }

                if (string.IsNullOrWhiteSpace(errorMessage))
                {
                    if (!isDataChanged && listingMode == ListingModesEnum.Revise)
                    {
                        errorMessage = "Listing skipped as there was no change detected with the existing data of this listing";
                    }
                    else
                    {
                        //Before submitting the listing, look for Variations updated to be out of stock and if they are take care of it appropriately
                        bool allVariationQuantitiesZero = areAllVariationQuantitiesZero(clvm);
                        // All-zero stock is never submitted. A revise ends the whole listing
                        // through its earliest row and copies that row's resulting message to all
                        // rows; a relist is refused.
                        if (allVariationQuantitiesZero)
                        {
                            if (listingMode == ListingModesEnum.Revise)
                            {
                                //Quantity can not be zero in a revise call, so ending the entire listing
                                EndListing(lstDataRows[0]);

                                errorMessage = lstDataRows[0][MESSAGE] as string;
                            }
                            else
                            {
                                errorMessage = "Listing can not be Relisted because all Variation Quantities are zero";
                            }

                        }
                        else
                        {
                            bool success = clvm.SubmitListingOrTemplate(out newListingID, true, true);
                            if (success)
                            {
                                //Push Auto List setting to Service
                                if (newListingID > 0)
                                {
                                    // Only a true auto-list value is pushed here; a false value is
                                    // not sent for variations listings. A push error becomes the
                                    // message for all rows in place of Successful.
                                    if (autoList.HasValue && autoList.Value)
                                    {
                                        BLManager.TurnAutoListOnOrOffForListing(newListingID, autoList.Value, out errorMessage);
                                    }
                                }
                                if (string.IsNullOrWhiteSpace(errorMessage))
                                {
                                    errorMessage = "Successful";
                                }
                            }
                            else
                            {
                                if (string.IsNullOrWhiteSpace(clvm.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage))
                                {
                                    errorMessage = clvm.Message.Content;
                                }
                                else
                                {
                                    errorMessage = clvm.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }
            finally
            {
                // do not unhook event on CreateListingViewModel isntance. We are only closing it.
                if (clvm != null)
                {
                    clvm.CloseCommand.ExecuteInCallingThread(null);
                }

                // Every row of the listing gets the same outcome text and has its pending edit
                // committed, also when an exception interrupted the work.
                foreach (DataRowView dr in lstDataRows)
                {
                    dr[MESSAGE] = errorMessage;
                    dr.EndEdit();
                }

                clvm = null;
            }
        }

        /// <summary>
        /// Zeroes the quantity of every row in the table behind the AvailableVariations view,
        /// including any rows the view filters out.
        /// </summary>
        private void SetAllVariationQuantitiesToZero(CreateListingViewModel clvm)
        {
            foreach (DataRow dr in clvm.VariationsViewModelObj.AvailableVariations.Table.Rows)
            {
                dr[COL_NM_QUANTITY] = 0;
            }
        }

        /// <summary>
        /// Returns true when no variation row has a positive quantity, which includes a table with
        /// no rows. The scan stops at the first positive quantity.
        /// </summary>
        private bool areAllVariationQuantitiesZero(CreateListingViewModel clvm)
        {
            bool allVariationQuantitiesZero = true;
            foreach (DataRow dr in clvm.VariationsViewModelObj.AvailableVariations.Table.Rows)
            {
                int qty = Convert.ToInt32(dr[COL_NM_QUANTITY]);
                if (qty > 0)
                {
                    allVariationQuantitiesZero = false;
                    break;
                }
            }

            return allVariationQuantitiesZero;
        }


        /// <summary>
        /// Ends the row's listing on eBay with reason NotAvailable. It uses the auth token of the
        /// listing's seller account from the dtSellerAccounts cache loaded at the start of the run,
        /// and the site column parsed as a SiteCodeType. MODE is set to EndListing first, so it
        /// shows even when the lookup fails. MESSAGE then gets Successful or the first API error.
        /// </summary>
        private void EndListing(DataRowView dr)
        {
            dr[MODE] = "EndListing";
            long listingID = Convert.ToInt64(dr[LISTING_ID]);

            DataTable dtListing = DbManager.GetListingByListingID(listingID);
            if (dtListing == null)
            {
                dr[MESSAGE] = "Database error, please try again after some time.";
                return;
            }

            DataRow drListing = dtListing.Rows[0];
            string eBayUserID = drListing[COL_NM_EBAYUSERID] as string;
            string itemID = drListing["eBayItemID"] as string;
            SiteCodeType siteCodeType = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drListing[COL_NM_SITE] as string);

            DataRow drSellerAccount = DbManager.GetSellerAccountDataRow(dtSellerAccounts, eBayUserID);
            eBayAPIManagerType apiManager = ApiManager.CreateInstanceWithAuthToken(drSellerAccount["eBayAuthToken"] as string, eBayUserID);

            MyApiResponseType response = apiManager.EndItem(itemID, EndReasonCodeType.NotAvailable, siteCodeType);
            if (!response.IsSuccessful())
            {
                dr[MESSAGE] = response.GetFirstErrorMessage;
            }
            else
            {
                dr[MESSAGE] = "Successful";
            }
        }

        /// <summary>
        /// Saves each custom field column name, minus the COL_NM_CF_COLON prefix and surrounding
        /// spaces, as a product custom field. Example: a column named with the prefix followed by "
        /// Color " is saved as Color. A column holding only the prefix leaves a blank name and is
        /// skipped.
        /// </summary>
        private void SaveCustomFieldNames(HashSet<string> setOfCustomFieldNames, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            foreach (string value in setOfCustomFieldNames)
            {
                string val = value.Substring(COL_NM_CF_COLON.Length).Trim();
                if (string.IsNullOrWhiteSpace(val))
                {
                    //Don't save an empty string
                    continue;
                }
                DbManager.SaveCustomField(val, CustomFieldTypeEnum.Products, null, dbConnection, dbTransaction);
            }
        }

        /// <summary>
        /// Returns the single listing row to update, or null with a reason in errorMessage. A
        /// non-blank eBay ID is looked up by ID and the SKU is then ignored; otherwise active
        /// listings are searched by SKU. More than one match is refused; for example, two active
        /// listings with the SKU give "2 active listing found". Only the SKU path falls back to the
        /// latest ended, not archived listing, and only that fallback sets foundActiveListing to
        /// false.
        /// </summary>
        private DataRow FindActiveOrEndedListingByeBayItemIDOrSKU(string eBayItemID, string sku, out string errorMessage, out Boolean foundActiveListing)
        {
            foundActiveListing = true;//Assume that we will get an active listing in general
            errorMessage = string.Empty;
            DataTable dtListing = null;
            if (!string.IsNullOrWhiteSpace(eBayItemID))
            {
                dtListing = DbManager.GetListingByeBayItemID(eBayItemID);
            }
            else
            {
                dtListing = DbManager.FindAllActiveListingsBySKU(sku);
            }

            if (dtListing == null)
            {
                errorMessage = "Database error. Please try again later.";
                return null;
            }

            if (!string.IsNullOrWhiteSpace(eBayItemID))
            {
                if (dtListing.Rows.Count == 0)
                {
                    errorMessage = "No listing found with the specified eBay ID. Skipping update.";
                    return null;
                }
            }

            if (dtListing.Rows.Count > 1)
            {
                errorMessage = string.Concat(dtListing.Rows.Count, " active listing found. Skipping update.");
                return null;
            }

            if (dtListing.Rows.Count == 1)
            {
                return dtListing.Rows[0];
            }

            //If we have come this far, we didn't find a new one, so look for an ended one.
            dtListing = DbManager.GetLatestEndedNotArchivedListingBySKU(sku);

            if (dtListing == null)
            {
                errorMessage = "Database error. Please try again later.";
                return null;
            }

            if (dtListing.Rows.Count == 0)
            {
                errorMessage = "No active or ended listing found.";
                return null;
            }

            foundActiveListing = false;
            return dtListing.Rows[0];

        }

        /// <summary>
        /// Copies one file row onto the listing loaded in clvm and sets isDataChanged when a field
        /// differs from the loaded value. A blank cell leaves its field alone, and _DELETE_ clears
        /// it where that is supported. Fields are applied in a fixed order. The first invalid value
        /// sets errorMessage and returns at once, so later fields are not applied while earlier
        /// ones stay set on clvm. For variations listings the SKU selects the variation row whose
        /// identifiers, quantity and price change; otherwise the SKU is itself a field.
        /// </summary>
        private void UpdateListingData(DataRowView dr, CreateListingViewModel clvm, HashSet<string> setOfCustomFieldNames, out string errorMessage, out bool isDataChanged,
            DbConnection dbConnection, DbTransaction dbTransaction)
        {
            errorMessage = string.Empty;
            string sku = GetSKU(dr);
            isDataChanged = false;

            // Each Set...IfChanged helper returns whether it counts a change. Helpers that take
            // errorMessage are checked right after their call, so an invalid cell stops the row
            // there.
            if (SetTitleIfChanged(clvm, dr))
            {
                isDataChanged = true;
            }

            ProductEditorViewModel pevm = clvm.ProductEditorViewModelObj;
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

            if (SetWeightAndDimensionsIfChanged(clvm, dr, out errorMessage))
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

            if (SetAmznFieldsIfChanged(clvm, dr))
            {
                isDataChanged = true;
            }

            // IS_VARIATIONS_LISTING was filled in by ProcesssRow before either caller gets here.
            bool isVariationsListing = Convert.ToBoolean(dr[IS_VARIATIONS_LISTING]);
            if (!isVariationsListing)
            {
                if (!string.IsNullOrWhiteSpace(sku))
                {
                    // On a single listing the SKU cell sets the product's SKU, and _DELETE_
                    // removes it. Together with an eBay ID, this lets a row give the listing it
                    // identifies a new SKU.
                    if (sku == _DELETE_)
                    {
                        if (!string.IsNullOrWhiteSpace(pevm.SKU))
                        {
                            pevm.SKU = string.Empty;
                            isDataChanged = true;
                        }
                    }
                    else
                    {
                        if (pevm.SKU != sku)
                        {
                            pevm.SKU = sku;
                            isDataChanged = true;
                        }

                    }
                }
            }
            else
            {
                //If in this else block, can not update SKU
                if (clvm.VariationsViewModelObj != null && clvm.VariationsViewModelObj.AvailableVariations != null)
                {
                    //Update variations specifics this is a variations listing
                    string upc = GetUPC(dr);
                    string isbn = GetISBN(dr);
                    string isbn_13 = GetISBN13(dr);
                    string ean = GetEAN(dr);

                    // Identifiers are written to the variation whose SKU equals the row's SKU
                    // exactly; variation rows without a SKU are passed over. A row that gives an
                    // identifier but matches no variation fails with "Listing does not have this
                    // SKU".
                    if (!(string.IsNullOrWhiteSpace(upc) && string.IsNullOrWhiteSpace(isbn) && string.IsNullOrWhiteSpace(isbn_13) && string.IsNullOrWhiteSpace(ean)))
                    {
                        DataRow drVariation = null;
                        foreach (DataRow row in clvm.VariationsViewModelObj.AvailableVariations.Table.Rows)
                        {
                            var sk = row[COL_NM_SKU] as string;
                            if (string.IsNullOrWhiteSpace(sk))
                            {
                                continue;
                            }

                            if (!sk.Equals(sku))
                            {
                                continue;
                            }

                            drVariation = row;
                            break;
                        }

                        if (drVariation == null)
                        {
                            errorMessage = "Listing does not have this SKU";
                            return;
                        }

                        // The identifier cells are changed inside one BeginEdit/EndEdit pair on
                        // the variation row.
                        drVariation.BeginEdit();

                        if (!string.IsNullOrWhiteSpace(upc))
                        {
                            object val = drVariation[COL_NM_UPC];
                            string oldUPC = val == DBNull.Value ? string.Empty : Convert.ToString(val);
                            if (upc == _DELETE_)
                            {
                                if (!string.IsNullOrWhiteSpace(oldUPC))
                                {
                                    drVariation[COL_NM_UPC] = string.Empty;
                                    isDataChanged = true;
                                }
                            }
                            else
                            {
                                if (oldUPC != upc)
                                {
                                    drVariation[COL_NM_UPC] = upc;
                                    isDataChanged = true;
                                }
                            }
                        }


                        if (!string.IsNullOrWhiteSpace(isbn))
                        {
                            object val = drVariation[COL_NM_ISBN];
                            string oldISBN = val == DBNull.Value ? string.Empty : Convert.ToString(val);


                            if (isbn == _DELETE_)
                            {
                                if (!string.IsNullOrWhiteSpace(oldISBN))
                                {
                                    drVariation[COL_NM_ISBN] = string.Empty;
                                    isDataChanged = true;
                                }
                            }
                            else
                            {
                                if (oldISBN != isbn)
                                {
                                    drVariation[COL_NM_ISBN] = isbn;
                                    isDataChanged = true;
                                }
                            }

                        }


                        if (!string.IsNullOrWhiteSpace(isbn_13))
                        {
                            object val = drVariation[COL_NM_ISBN];
                            string oldISBN_13 = val == DBNull.Value ? string.Empty : Convert.ToString(val);


                            if (isbn_13 == _DELETE_)
                            {
                                if (!string.IsNullOrWhiteSpace(oldISBN_13))
                                {
                                    drVariation[COL_NM_ISBN] = string.Empty;
                                    isDataChanged = true;
                                }
                            }
                            else
                            {
                                if (oldISBN_13 != isbn_13)
                                {
                                    drVariation[COL_NM_ISBN] = isbn_13;
                                    isDataChanged = true;
                                }
                            }

                        }


                        if (!string.IsNullOrWhiteSpace(ean))
                        {
                            object val = drVariation[COL_NM_EAN];
                            string oldEAN = val == DBNull.Value ? string.Empty : Convert.ToString(val);


                            if (ean == _DELETE_)
                            {
                                if (!string.IsNullOrWhiteSpace(oldEAN))
                                {
                                    drVariation[COL_NM_EAN] = string.Empty;
                                    isDataChanged = true;
                                }
                            }
                            else
                            {
                                if (oldEAN != ean)
                                {
                                    drVariation[COL_NM_EAN] = ean;
                                    isDataChanged = true;
                                }
                            }

                        }

                        drVariation.EndEdit();
                    }

                }
            }

            // Storage bin: a blank cell leaves it, _DELETE_ clears a non-blank one, and any other
            // value replaces a different one.
            string bin = GetStorageLocationBIN(dr);
            if (!string.IsNullOrWhiteSpace(bin))
            {
                if (bin == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(pevm.StorageLocationBin))
                    {
                        pevm.StorageLocationBin = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (pevm.StorageLocationBin != bin)
                    {
                        pevm.StorageLocationBin = bin;
                        isDataChanged = true;
                    }
                }
            }

            // GetPictures maps each picture index to a path or _DELETE_. Removals run first over
            // the reversed key order. When the keys come in ascending order, pictures are removed
            // from the highest index down, so one removal does not shift the indexes still to be
            // removed. Example: _DELETE_ at 1 and 3 removes 3, then 1.
            Dictionary<int, string> pictures = GetPictures(dr);

            //Delete before adding
            int[] indexes = new int[pictures.Keys.Count];
            pictures.Keys.CopyTo(indexes, 0);

            //Always reverse for removal
            Array.Reverse(indexes);
            foreach (int index in indexes)
            {
                string path = pictures[index];
                // _DELETE_ is matched here ignoring case, unlike the exact comparisons used for
                // the other fields.
                if (path.Equals(_DELETE_, StringComparison.CurrentCultureIgnoreCase))
                {
                    //Remove picture at that index
                    bool retValue = pevm.ProductPicturesViewModelObj.RemovePicture(index);
                    if (retValue)
                    {
                        //At least one picture was removed
                        isDataChanged = true;
                    }
                }
            }

            //Always reverse for addition/modification
            Array.Reverse(indexes);
            foreach (int index in indexes)
            {
                string path = pictures[index];
                if (path.Equals(_DELETE_, StringComparison.CurrentCultureIgnoreCase))
                {
                    continue;
                }
                // The second reversal restores the original key order. Every non-delete path goes
                // to ReplaceImage at its index, which refers to positions after the removals
                // above, and a true result counts as a change.
                bool ret = pevm.ProductPicturesViewModelObj.ReplaceImage(index, path, false);
                if (ret)
                {
                    isDataChanged = true;
                }

            }

            Int64 consignorID = 0;
            string consignorName = GetConsignorName(dr);
            // Consignor: _DELETE_ selects ID 0, which clears it. A name must resolve to exactly
            // one consignor, looked up on the run's connection. Example: two consignors with that
            // name fail the row with "Multiple Consignors found with the same name".
            if (!string.IsNullOrWhiteSpace(consignorName))
            {
                if (consignorName == _DELETE_)
                {
                    bool ret = pevm.SelectConsignorByID(0);
                    if (ret)
                    {
                        isDataChanged = true;
                    }
                }
                else
                {
                    DataTable dtConsignor = DbManager.GetConsignorByName(consignorName, dbConnection, dbTransaction);
                    if (dtConsignor == null || dtConsignor.Rows.Count == 0)
                    {
                        errorMessage = "Consignor name is invalid";
                        return;
                    }

                    if (dtConsignor.Rows.Count > 1)
                    {
                        errorMessage = "Multiple Consignors found with the same name";
                        return;
                    }

                    consignorID = Convert.ToInt64(dtConsignor.Rows[0][COL_NM_CONSIGNORID]);
                    bool ret = pevm.SelectConsignorByID(consignorID);
                    if (ret)
                    {
                        isDataChanged = true;
                    }
                }
            }

            Int64 consignorPolicyID = 0;
            string policyName = GetConsignorPolicyName(dr);
            // Consignor policy follows the same rules, but its lookup does not use the run's
            // connection.
            if (!string.IsNullOrWhiteSpace(policyName))
            {
                if (policyName == _DELETE_)
                {
                    //Clear selection in the UI
                    bool ret = pevm.SelectConsignorPolicyByID(0);
                    if (ret)
                    {
                        isDataChanged = true;
                    }
                }
                else
                {
                    DataTable dtConsignorPolicy = DbManager.GetConsignorPolicyByName(policyName);
                    if (dtConsignorPolicy == null || dtConsignorPolicy.Rows.Count == 0)
                    {
                        errorMessage = "Consignor Policy name is invalid";
                        return;
                    }

                    if (dtConsignorPolicy.Rows.Count > 1)
                    {
                        errorMessage = "Multiple Consignors Policies found with the same name";
                        return;
                    }

                    consignorPolicyID = Convert.ToInt64(dtConsignorPolicy.Rows[0]["ConsignorPolicyID"]);
                    bool ret = pevm.SelectConsignorPolicyByID(consignorPolicyID);
                    if (ret)
                    {
                        isDataChanged = true;
                    }
                }
            }

            // Reads the same quantity cell that ProcesssRow checked before choosing the mode.
            int? quantity = GetAvailableQuantity(dr, out errorMessage);

            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (quantity.HasValue)
            {
                // When the listing has a variations table, the quantity goes to the variation
                // whose SKU matches exactly. A change is counted whenever that row is found,
                // without comparing the old quantity, so such a row never counts as unchanged. On
                // a single listing the quantity is compared before it is set.
                if (clvm.VariationsViewModelObj != null && clvm.VariationsViewModelObj.AvailableVariations != null)
                {
                    bool found = false;
                    foreach (DataRow row in clvm.VariationsViewModelObj.AvailableVariations.Table.Rows)
                    {
                        var sk = row[COL_NM_SKU] as string;
                        if (string.IsNullOrWhiteSpace(sk))
                        {
                            continue;
                        }

                        if (!sk.Equals(sku))
                        {
                            continue;
                        }

                        found = true;
                        isDataChanged = true;

                        row.BeginEdit();
                        row[COL_NM_QUANTITY] = quantity.Value;
                        row.EndEdit();
                        break;
                    }

                    if (!found)
                    {
                        errorMessage = "Listing does not have this SKU";
                        return;
                    }
                }
                else
                {
                    if (clvm.SelectFormatAndPricingViewModelObj.Quantity != quantity.Value)
                    {
                        clvm.SelectFormatAndPricingViewModelObj.Quantity = quantity.Value;
                        isDataChanged = true;
                    }
                }
            }

            double? price = GetPrice(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (price.HasValue)
            {
                // Price follows the quantity pattern, but this loop walks the AvailableVariations
                // view rather than its table. A single listing's price goes to StartPrice for an
                // auction and to FixedPrice otherwise, judged by the format loaded before this
                // row's listing type cell is applied further down.
                if (clvm.VariationsViewModelObj != null && clvm.VariationsViewModelObj.AvailableVariations != null)
                {
                    bool found = false;
                    foreach (DataRowView row in clvm.VariationsViewModelObj.AvailableVariations)
                    {
                        var sk = row[COL_NM_SKU] as string;
                        if (string.IsNullOrWhiteSpace(sk))
                        {
                            continue;
                        }

                        if (!sk.Equals(sku))
                        {
                            continue;
                        }

                        found = true;
                        isDataChanged = true;

                        row.BeginEdit();
                        row[COL_NM_PRICE] = price.Value;
                        row.EndEdit();
                        break;
                    }

                    if (!found)
                    {
                        errorMessage = "Listing does not have this SKU";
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


            double? buyItNowPrice = GetBuyItNowPrice(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (buyItNowPrice.HasValue)
            {
                // Buy It Now and reserve prices are set on the format view model whenever they are
                // given, whether or not the listing has variations.
                if (clvm.SelectFormatAndPricingViewModelObj.BINPrice != buyItNowPrice.Value)
                {
                    clvm.SelectFormatAndPricingViewModelObj.BINPrice = buyItNowPrice.Value;
                    isDataChanged = true;
                }
            }


            double? reservePrice = GetReservePrice(dr, out errorMessage);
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

            //VAT Percent
            decimal? vatPercent = GetVATPerecnt(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (vatPercent.HasValue)
            {
                // A changed VAT percent also sets ShowVATPercent to true.
                if (clvm.SelectFormatAndPricingViewModelObj.VATPercent != vatPercent.Value)
                {
                    clvm.SelectFormatAndPricingViewModelObj.ShowVATPercent = true;
                    clvm.SelectFormatAndPricingViewModelObj.VATPercent = vatPercent.Value;
                    isDataChanged = true;
                }
            }


            string listingType = GetListingType(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            // Only the FixedPriceItem and Auction names switch the format. Any other value that
            // GetListingType lets through leaves the format as it is.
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


            string duration = GetDuration(dr);
            if (!string.IsNullOrWhiteSpace(duration))
            {
                // Duration: GTC in any letter case is stored upper-case; anything else must parse
                // as an int and is stored as typed. Example: gtc becomes GTC, 7 stays 7, and "7
                // days" fails with the Duration error.
                if (duration.ToUpper().Equals("GTC"))
                {
                    if (clvm.SelectFormatAndPricingViewModelObj.Duration != duration.ToUpper())
                    {
                        clvm.SelectFormatAndPricingViewModelObj.Duration = duration.ToUpper();
                        isDataChanged = true;
                    }
                }
                else
                {
                    try
                    {
                        //Make sure it's a valid number
                        int num = int.Parse(duration);
                        if (clvm.SelectFormatAndPricingViewModelObj.Duration != duration)
                        {
                            clvm.SelectFormatAndPricingViewModelObj.Duration = duration;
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

            bool? enableBestOffer = GetEnableBestOffer(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            // Best Offer is switched on or off only when the cell gives a value.
            if (enableBestOffer.HasValue)
            {
                if (clvm.SelectFormatAndPricingViewModelObj.IsBestOfferSelected != enableBestOffer.Value)
                {
                    clvm.SelectFormatAndPricingViewModelObj.IsBestOfferSelected = enableBestOffer.Value;
                    isDataChanged = true;
                }
            }


            // The auto-accept and auto-decline amounts are read only when Best Offer is on after
            // this row's Best Offer cell was applied. A row can therefore turn Best Offer on and
            // set both amounts at once; with Best Offer off those cells are ignored.
            if (clvm.SelectFormatAndPricingViewModelObj.IsBestOfferSelected)
            {
                double? boAutoAcceptAmount = GetBestOfferAutoAcceptAmount(dr, out errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return;
                }

                if (boAutoAcceptAmount.HasValue)
                {
                    if (clvm.SelectFormatAndPricingViewModelObj.BestOfferAutoAcceptAmount != boAutoAcceptAmount)
                    {
                        clvm.SelectFormatAndPricingViewModelObj.BestOfferAutoAcceptAmount = boAutoAcceptAmount;
                        isDataChanged = true;
                    }
                }

                double? boAutoRejectAmount = GetBestOfferAutoDeclineAmount(dr, out errorMessage);
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return;
                }

                if (boAutoRejectAmount.HasValue)
                {
                    if (clvm.SelectFormatAndPricingViewModelObj.BestOfferAutoDeclineAmount != boAutoRejectAmount)
                    {
                        clvm.SelectFormatAndPricingViewModelObj.BestOfferAutoDeclineAmount = boAutoRejectAmount;
                        isDataChanged = true;
                    }
                }

            }

            bool? doNotUseTaxTable = GetDoNotUseTaxTable(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            // The file states the inverse of UseTaxTable: DoNotUseTaxTable true sets UseTaxTable
            // to false. This assignment is not counted as a change.
            if (doNotUseTaxTable.HasValue)
            {
                clvm.SelectFormatAndPricingViewModelObj.UseTaxTable = doNotUseTaxTable.Value == false;
            }


            // The private listing flag is set when the cell gives a value and it differs.
            bool? isPrivate = GetPrivateListing(dr, out errorMessage);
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

            long? storageLocationID = GetStorageLocationID(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            // A true result from SetStorageLocationByID counts as a change.
            if (storageLocationID.HasValue)
            {
                bool ret = clvm.SelectFormatAndPricingViewModelObj.SelectStorageLocationViewModelObj.SetStorageLocationByID(storageLocationID.Value);
                if (ret)
                {
                    isDataChanged = true;
                }
            }

            bool? invMgmt = GetIsInventoryTrackingMethodSetToSKU(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (invMgmt.HasValue)
            {
                //For this to work, eBay mandates that the SKU must be set, if not, the import will simply fail
                if (clvm.SelectFormatAndPricingViewModelObj.IsInventoryTrackingMethodSetToSKU != invMgmt.Value)
                {
                    clvm.SelectFormatAndPricingViewModelObj.IsInventoryTrackingMethodSetToSKU = invMgmt.Value;
                    isDataChanged = true;
                }
            }

            //***If eBay Item Specifics are being specified in 1 field...for backward compatibility
            string itemSpecifics = GetItemSpecifics(dr);
            // The single item-specifics column uses the form Name=Value;;Name=Value, with several
            // values joined by |. Example: Color=Red|Blue;;Size=M gives Color the values Red and
            // Blue and Size the value M. A pair that does not split into exactly two non-blank
            // parts, such as "Color=" or "A=B=C", stops the loop with an error.
            if (!string.IsNullOrWhiteSpace(itemSpecifics))
            {
                string[] pairs = itemSpecifics.Split(new string[] { ";;" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string pair in pairs)
                {
                    string[] nameValue = pair.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);

                    if (nameValue.Length != 2)
                    {
                        errorMessage = "Item specifics are not correctly entered";
                        break;
                    }

                    string name = nameValue[0];
                    string value = nameValue[1];


                    if (string.IsNullOrWhiteSpace(name))
                    {
                        errorMessage = "Item specifics name must be specified";
                        break;
                    }

                    if (string.IsNullOrWhiteSpace(value))
                    {
                        errorMessage = "Item specifics value must be specified";
                        break;
                    }

                    // _DELETE_ clears the current values of an existing specific and never counts
                    // as an error, even when no specific by that name exists.
                    if (value.Equals(_DELETE_))
                    {
                        // Some of the item specifics might be empty for certain searches depending on the brand
                        ItemSpecificsDOType currentItemSpecific = clvm.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(name);
                        if (currentItemSpecific == null || currentItemSpecific.IsInUseByVariations == true)
                        {
                            //If the item specifics is inused by variation...you can not remove it
                            continue;
                        }

                        if (currentItemSpecific.CurrentValues.Count > 0)
                        {
                            currentItemSpecific.CurrentValues.Clear();
                            isDataChanged = true;
                        }

                        continue;
                    }

                    // Some of the item specifics might be empty for certain searches depending on the brand
                    string[] values = value.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    // RemoveEmptyEntries has already dropped empty pieces, so Red||Blue gives two
                    // values.
                    List<string> lstValues = new List<string>();
                    foreach (string val in values)
                    {
                        lstValues.Add(val);
                    }

                    bool doAdd = false;
                    // A null result means the name is new for this listing. It becomes a
                    // free-text, user-created specific limited to one value, and it is added to
                    // the list only after its values pass the checks below.
                    var itemSpecificsDO = clvm.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(name);
                    if (itemSpecificsDO == null)
                    {
                        doAdd = true;
                        itemSpecificsDO = new ItemSpecificsDOType();
                        itemSpecificsDO.Name = name;
                        itemSpecificsDO.MinValues = 1;
                        itemSpecificsDO.MaxValues = 1;
                        itemSpecificsDO.SelectionMode = SelectionModeCodeType.FreeText.ToString();
                        itemSpecificsDO.IsUserCreated = true;
                    }
                    else
                    {
                        if (itemSpecificsDO.IsInUseByVariations == true)
                        {
                            //In a multiattribute listing, this particular item specifics is not applicable to the entire listing
                            //So we must skip this
                            continue;
                        }

                        bool allValuesExist = true;
                        foreach (string val in lstValues)
                        {
                            if (!itemSpecificsDO.CurrentValues.Contains(val))
                            {
                                allValuesExist = false;
                                break;
                            }
                        }

                        // The same values in any order count as unchanged. Example: current values
                        // Red and Blue with a file value of Blue|Red make no change.
                        if (allValuesExist && lstValues.Count == itemSpecificsDO.CurrentValues.Count)
                        {
                            //Exactly the same set exists, so nothing changed
                            continue;
                        }
                    }

                    // User-created specifics take only one value, so Color=Red|Blue on such a
                    // specific fails the row.
                    if (itemSpecificsDO.IsUserCreated)
                    {
                        if (lstValues.Count > 1)
                        {
                            errorMessage = "Non-eBay (Custom) Item specifics: " + name + " can have only one value";
                            return;
                        }
                    }

                    isDataChanged = true;

                    // The file's values replace the old ones as a whole, in the order the file
                    // gives them.
                    itemSpecificsDO.CurrentValues = MyObservableCollection<string>.CreateObservableCollection(lstValues);
                    itemSpecificsDO.IsInUseByVariations = false;
                    if (doAdd)
                    {
                        // Only new specifics are added to the available list; existing ones are
                        // changed in place.
                        clvm.ItemSpecificsViewModelObj.GetAvailableItemSpecifics().Add(itemSpecificsDO);
                    }
                }

                // An error from a malformed pair breaks out of the loop and is returned here. The
                // one-value error has already returned directly.
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    return;
                }
            }
            else
            {
                //We will save multiple dedicated item specifics fields
                foreach (string itemSpecificsName in setOfItemSpecificNames)
                {
                    if (string.IsNullOrWhiteSpace(itemSpecificsName))
                    {
                        continue;
                    }

                    // Each dedicated column is named COL_NM_IS_COLON plus the specific's name, so
                    // the names in setOfItemSpecificNames carry no prefix, unlike the custom field
                    // names. The delete, compare and one-value rules are the same as for the
                    // single column.
                    string value = GetValue(dr, COL_NM_IS_COLON + itemSpecificsName);

                    if (string.IsNullOrWhiteSpace(value))
                    {
                        continue;
                    }

                    if (value.Equals(_DELETE_))
                    {
                        // Some of the item specifics might be empty for certain searches depending on the brand
                        ItemSpecificsDOType currentItemSpecific = clvm.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(itemSpecificsName);
                        if (currentItemSpecific == null || currentItemSpecific.IsInUseByVariations == true)
                        {
                            //If the item specifics is inused by variation...you can not remove it
                            continue;
                        }

                        if (currentItemSpecific.CurrentValues.Count > 0)
                        {
                            currentItemSpecific.CurrentValues.Clear();
                            isDataChanged = true;
                        }

                        continue;
                    }

                    // Some of the item specifics might be empty for certain searches depending on the brand
                    string[] values = value.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    List<string> lstValues = new List<string>();
                    foreach (string val in values)
                    {
                        lstValues.Add(val);
                    }

                    bool doAdd = false;
                    var itemSpecificsDO = clvm.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(itemSpecificsName);
                    if (itemSpecificsDO == null)
                    {
                        doAdd = true;
                        itemSpecificsDO = new ItemSpecificsDOType();
                        itemSpecificsDO.Name = itemSpecificsName;
                        itemSpecificsDO.MinValues = 1;
                        itemSpecificsDO.MaxValues = 1;
                        itemSpecificsDO.SelectionMode = SelectionModeCodeType.FreeText.ToString();
                        itemSpecificsDO.IsUserCreated = true;
                    }
                    else
                    {
                        if (itemSpecificsDO.IsInUseByVariations == true)
                        {
                            //In a multiattribute listing, this particular item specifics is not applicable to the entire listing
                            //So we must skip this
                            continue;
                        }

                        bool allValuesExist = true;
                        foreach (string val in lstValues)
                        {
                            if (!itemSpecificsDO.CurrentValues.Contains(val))
                            {
                                allValuesExist = false;
                                break;
                            }
                        }

                        if (allValuesExist && lstValues.Count == itemSpecificsDO.CurrentValues.Count)
                        {
                            //Exactly the same set exists, so nothing changed
                            continue;
                        }
                    }

                    if (itemSpecificsDO.IsUserCreated)
                    {
                        if (lstValues.Count > 1)
                        {
                            errorMessage = "Non-eBay (Custom) Item specifics: " + itemSpecificsName + " can have only one value";
                            return;
                        }
                    }

                    isDataChanged = true;

                    itemSpecificsDO.CurrentValues = MyObservableCollection<string>.CreateObservableCollection(lstValues);
                    itemSpecificsDO.IsInUseByVariations = false;
                    if (doAdd)
                    {
                        clvm.ItemSpecificsViewModelObj.GetAvailableItemSpecifics().Add(itemSpecificsDO);
                    }

                }
            }


            string categoryID = GetPrimaryCategoryID(dr);
            // The primary category can only be replaced, not cleared. The secondary category below
            // also accepts _DELETE_, which sets it to null.
            if (!string.IsNullOrWhiteSpace(categoryID))
            {
                if (clvm.SelectCategoryViewModelObj.SelectedCategoryID != categoryID)
                {
                    clvm.SelectCategoryViewModelObj.SelectedCategoryID = categoryID;
                    isDataChanged = true;
                }
            }

            string secondaryCatID = GetSecondaryCategoryID(dr);

            if (!string.IsNullOrWhiteSpace(secondaryCatID))
            {
                if (secondaryCatID == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(clvm.SelectCategoryViewModelObj.SelectedSecondaryCategoryID))
                    {
                        clvm.SelectCategoryViewModelObj.SelectedSecondaryCategoryID = null;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (clvm.SelectCategoryViewModelObj.SelectedSecondaryCategoryID != secondaryCatID)
                    {
                        clvm.SelectCategoryViewModelObj.SelectedSecondaryCategoryID = secondaryCatID;
                        isDataChanged = true;
                    }
                }
            }


            long? storeCatID1 = GetStoreCategoryID(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (storeCatID1.HasValue)
            {
                //We won't set isDataChanged = false when we reach here, because we don't want to invalidate
                //the fact that some data has changed. Later or earlier might have changed it to true, we don't
                //want to come here and falsely declare that no change has been found
                DataRowView storeCatDR = clvm.SelectCategoryViewModelObj.FindStoreCategoryRow(storeCatID1.Value);
                // Store category: a found category is selected when it differs from the current
                // one. A cell of 0 that matches no store category clears the selection. Any other
                // unknown ID leaves the selection as it is, without an error. Example: 0 with a
                // category selected clears it.
                if (clvm.SelectCategoryViewModelObj.SelectedStoreCategory1 == null) //Currently no selection
                {
                    if (storeCatDR != null)
                    {
                        //We have found something to select it to
                        clvm.SelectCategoryViewModelObj.SelectedStoreCategory1 = storeCatDR;
                        isDataChanged = true;
                    }
                    else
                    {
                        //Nothing to select, it's already unselected.
                    }
                }
                else //Something is selected
                {
                    if (storeCatDR != null)
                    {
                        if (Convert.ToInt64(clvm.SelectCategoryViewModelObj.SelectedStoreCategory1["CategoryID"]) != storeCatID1.Value)
                        {
                            clvm.SelectCategoryViewModelObj.SelectedStoreCategory1 = storeCatDR;
                            isDataChanged = true;
                        }
                    }
                    else
                    {
                        //Found nothing to select, So having nothing selected anyway
                        if (storeCatID1.Value == 0)
                        {
                            clvm.SelectCategoryViewModelObj.SelectedStoreCategory1 = null;
                            isDataChanged = true;
                        }                        
                    }
                }
            }


            long? storeCatID2 = GetStoreCategoryID2(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return;
            }

            if (storeCatID2.HasValue)
            {
                //We won't set isDataChanged = false when we reach here, because we don't want to invalidate
                //the fact that some data has changed. Later or earlier might have changed it to true, we don't
                //want to come here and falsely declare that no change has been found
                DataRowView storeCatDR = clvm.SelectCategoryViewModelObj.FindStoreCategoryRow(storeCatID2.Value);
                // The second store category follows the same rules as the first.
                if (clvm.SelectCategoryViewModelObj.SelectedStoreCategory2 == null) //Currently no selection
                {
                    if (storeCatDR != null)
                    {
                        //We have found something to select it to
                        clvm.SelectCategoryViewModelObj.SelectedStoreCategory2 = storeCatDR;
                        isDataChanged = true;
                    }
                    else
                    {
                        //Nothing to select, it's already unselected.
                    }
                }
                else //Something is selected
                {
                    if (storeCatDR != null)
                    {
                        if (Convert.ToInt64(clvm.SelectCategoryViewModelObj.SelectedStoreCategory2["CategoryID"]) != storeCatID2.Value)
                        {
                            clvm.SelectCategoryViewModelObj.SelectedStoreCategory2 = storeCatDR;
                            isDataChanged = true;
                        }
                    }
                    else
                    {
                        //Found nothing to select, So having nothing selected anyway
                        if (storeCatID2.Value == 0)
                        {
                            clvm.SelectCategoryViewModelObj.SelectedStoreCategory2 = null;
                            isDataChanged = true;
                        }                        
                    }
                }
            }



            string visCtr = GetVisitorCounter(dr);
            if (!string.IsNullOrWhiteSpace(visCtr))
            {
                if (visCtr == _DELETE_)
                {
                    // SetVisitorCounter(null) clears the counter. In both branches a true result
                    // counts as a change.
                    bool ret = clvm.SelectCategorySpecificListingPropertiesViewModelObj.SetVisitorCounter(null);
                    if (ret)
                    {
                        isDataChanged = true;
                    }
                }
                else
                {
                    bool ret = clvm.SelectCategorySpecificListingPropertiesViewModelObj.SetVisitorCounter(visCtr);
                    if (ret)
                    {
                        isDataChanged = true;
                    }
                }
            }

            string gallType = GetGalleryType(dr);
            if (!string.IsNullOrWhiteSpace(gallType))
            {
                // Enum.IsDefined with a string is case-sensitive, so the gallery type must match a
                // GalleryTypeCodeType name exactly. Example: Gallery passes and gallery fails.
                if (!Enum.IsDefined(typeof(GalleryTypeCodeType), gallType))
                {
                    errorMessage = "The value specified for Gallery Type: '" + gallType + "' is invalid. Valid values are: None, Gallery, Plus or Featured";
                    return;
                }

                bool ret = clvm.SelectCategorySpecificListingPropertiesViewModelObj.SetGalleryType(gallType);
                if (ret)
                {
                    isDataChanged = true;
                }
            }

            //Select Condition from available ones
            string cond = GetCondition(dr);
            if (!string.IsNullOrWhiteSpace(cond))
            {
                // The condition is chosen by name among the available ones. A true result from
                // SelectConditionValueByName counts as a change.
                bool ret = clvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectConditionValueByName(cond);
                if (ret)
                {
                    isDataChanged = true;
                }
            }


            //Look for Payment, Shipping, Return specifics
            string eBaySite = clvm._drListing[COL_NM_SITE] as string;
            // The site and seller come from the loaded listing, not from the file, and profile
            // names are looked up for that site and seller. A site name outside SiteCodeType fails
            // the row.
            if (!Enum.IsDefined(typeof(SiteCodeType), eBaySite))
            {
                errorMessage = "Site ID is invalid";
                return;
            }

            SiteCodeType siteID = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), eBaySite);
            string eBayUserID = clvm._drListing[COL_NM_EBAYUSERID] as string;

            string paymentProfileName = GetPaymentProfileName(dr);
            if (!string.IsNullOrWhiteSpace(paymentProfileName))
            {
                // Each profile name must match exactly one profile, whose WLProfileID then selects
                // it in the profile view model; a true result counts as a change. Example: two
                // payment profiles with the same name fail the row with "2 Payment Profiles found
                // by the same name."
                DataTable dtPaymentProfile = DbManager.GetPaymentProfileByName(siteID, paymentProfileName, eBayUserID);
                if (dtPaymentProfile == null || dtPaymentProfile.Rows.Count == 0)
                {
                    errorMessage = "Payment Profile name is invalid";
                    return;
                }

                if (dtPaymentProfile.Rows.Count > 1)
                {
                    errorMessage = dtPaymentProfile.Rows.Count + " Payment Profiles found by the same name.";
                    return;
                }

                long profileWLID = Convert.ToInt64(dtPaymentProfile.Rows[0]["WLProfileID"]);
                bool ret = clvm.SelectPaymentProfileViewModelObj.SetProfileByWLID(profileWLID);
                if (ret)
                {
                    isDataChanged = true;
                }

            }

            string shippingProfileName = GetShippingProfileName(dr);
            if (!string.IsNullOrWhiteSpace(shippingProfileName))
            {
                // The shipping profile follows the same rule: exactly one match, then selection by
                // WLProfileID.
                DataTable dtShippingProfile = DbManager.GetShippingProfileByName(siteID, shippingProfileName, eBayUserID);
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

                long profileWLID = Convert.ToInt64(dtShippingProfile.Rows[0]["WLProfileID"]);
                bool ret = clvm.SelectShippingProfileViewModelObj.SetProfileByWLID(profileWLID);
                if (ret)
                {
                    isDataChanged = true;
                }

            }

            string returnProfileName = GetReturnProfileName(dr);
            if (!string.IsNullOrWhiteSpace(returnProfileName))
            {
                DataTable dtReturnPolicyProfile = DbManager.GetReturnPolicyProfileByName(siteID, returnProfileName, eBayUserID);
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

                long profileWLID = Convert.ToInt64(dtReturnPolicyProfile.Rows[0]["WLProfileID"]);
                bool ret = clvm.SelectReturnPolicyProfileViewModelObj.SetProfileByWLID(profileWLID);
                if (ret)
                {
                    isDataChanged = true;
                }
            }

            string relistRuleName = GetRelistRuleName(dr);
            if (!string.IsNullOrWhiteSpace(relistRuleName))
            {
                // Relist rule: _DELETE_ clears the selected rule. Any other name must be in the
                // map built at the start of the run, and the rule is selected by RuleID only when
                // it differs from the current one.
                if (relistRuleName.Equals(_DELETE_))
                {
                    if (clvm.SelectListingAutomationRuleViewModelObj.SelectedRule != null)
                    {
                        clvm.SelectListingAutomationRuleViewModelObj.SelectedRule = null;
                        isDataChanged = true;
                    }
                }
                else
                {
                    //check if this rule exists
                    if (!_mapOfAutomationRuleNameToDataRow.ContainsKey(relistRuleName))
                    {
                        errorMessage = "Specified Relist rule name: '" + relistRuleName + "' does not exist";
                        return;
                    }
                    DataRow drRule = _mapOfAutomationRuleNameToDataRow[relistRuleName];
                    Int64 ruleID = Convert.ToInt64(drRule["RuleID"]);
                    DataRowView drvCurrentRule = clvm.SelectListingAutomationRuleViewModelObj.SelectedRule;
                    if (drvCurrentRule == null || Convert.ToInt64(drvCurrentRule["RuleID"]) != ruleID)
                    {
                        clvm.SelectListingAutomationRuleViewModelObj.SelectRuleID(ruleID);
                        isDataChanged = true;
                    }
                }
            }



            // Custom fields
            if (setOfCustomFieldNames.Count > 0)
            {
                // The current custom field values come back as one string and are turned into a
                // name-to-value map. The map is edited per column and then written back as
                // name=value lines. This runs whenever the file has custom field columns, even
                // when no value changed.
                string currentCFNamesAndValues = pevm.CustomFieldValuesEditorViewModelObj.GetCustomFieldNamesAndTheirValuesAsString();
                Dictionary<string, string> mapOfCFNamesAndValues = BLManager.CreateMapOfCustomFieldValuesByName(currentCFNamesAndValues);


                foreach (string cfName in setOfCustomFieldNames)
                {

                    string value = GetValue(dr, cfName);

                    if (string.IsNullOrWhiteSpace(value))
                    {
                        //Importing empty value doesn't make sense.
                        continue;
                    }

                    // Newline characters are removed, since an embedded one would split the
                    // name=value line built below.
                    value = value.Replace("\n", "");

                    // The map holds the names as stored: without the column prefix, trimmed.
                    string cfNameAsStored = cfName.Substring(COL_NM_CF_COLON.Length).Trim();

                    if (value.Equals(_DELETE_))
                    {
                        if (mapOfCFNamesAndValues.ContainsKey(cfNameAsStored)) //Only delete if it exists
                        {
                            //Remove it from here, but don't save currently, save happens later, this dictionary will be stringified later
                            //to be set back into these custom fields
                            if (!string.IsNullOrWhiteSpace(mapOfCFNamesAndValues[cfNameAsStored]))
                            {
                                mapOfCFNamesAndValues[cfNameAsStored] = null; // This should delete on save, but if not will pick up nulls and show as emnpty
                                isDataChanged = true;
                            }
                        }

                        continue;
                    }

                    //At this point it's a new value to be added or an existing value to be updated.
                    if (mapOfCFNamesAndValues.ContainsKey(cfNameAsStored)) //Only replace if it exists
                    {
                        //Replace it
                        if (mapOfCFNamesAndValues[cfNameAsStored] != value)
                        {
                            mapOfCFNamesAndValues[cfNameAsStored] = value;
                            isDataChanged = true;
                        }

                    }
                    else
                    {
                        //A new custom field value, doesn't already exist
                        mapOfCFNamesAndValues.Add(cfNameAsStored, value);
                        isDataChanged = true;
                    }

                }

                // Entries with blank or null values are left out, which is how _DELETE_ takes
                // effect. Example: Color=Red and Size=null give the string Color=Red.
                string newCFValues = string.Empty;
                foreach (string key in mapOfCFNamesAndValues.Keys)
                {
                    string val = mapOfCFNamesAndValues[key];
                    if (string.IsNullOrWhiteSpace(val))
                    {
                        continue;
                    }

                    if (!string.IsNullOrWhiteSpace(newCFValues))
                    {
                        newCFValues += Environment.NewLine;
                    }
                    newCFValues = newCFValues + key + "=" + mapOfCFNamesAndValues[key];
                }

                // The rebuilt string replaces all custom field values of the product.
                pevm.CustomFieldValuesEditorViewModelObj.SetCustomFieldValuesAsString(newCFValues);

            }





        }


        private bool ConfirmIfAllMandatoryColumnsExist(GenericParser parser)
        {
            // The file must have a SKU column or a column under either eBay ID name.
            // GetColumnIndex returns -1 for a column the header lacks.
            if ((parser.GetColumnIndex(COL_NM_SKU) == -1) && (parser.GetColumnIndex(COL_NM_EBAY_ID) == -1) && (parser.GetColumnIndex(COL_NM_EBAYID) == -1))
            {
                Message = new ErrorMessageType("At least one column: SKU or eBay ID must be specified. Please see the documentation by clicking on the See Instructions link.");
                return false;

            }

            return true;
        }
        #endregion
        #endregion

        /// <summary>
        /// Opens the instructions page under the application's web root with the system's default
        /// handler. Any failure to start it is ignored.
        /// </summary>
        private void SeeInstructions()
        {
            try
            {
                string instructionsFilename = "UpdateActiveListingsInstructions.html";
                Process.Start(MainNonUIConstantsType.WL_WEB_ROOT_ADDR + "TemplateImportFiles/" + instructionsFilename);
            }
            catch (Exception)
            {

            }
        }

        #region Properties

        /// <summary>
        /// Created on first access. The command ignores its parameter.
        /// </summary>
        public RelayCommand SeeInstructionsCommand
        {
            get
            {
                if (_seeInstructionsCommand == null)
                {
                    _seeInstructionsCommand = new RelayCommand(param => SeeInstructions());
                }

                return _seeInstructionsCommand;
            }
        }

        /// <summary>
        /// Bound to the start/stop button. Each execution calls UpdateListings, which either starts
        /// a run or requests a stop.
        /// </summary>
        public RelayCommand UpdateListingsCommand
        {
            get
            {
                if (_updateListingsCommand == null)
                {
                    _updateListingsCommand = new RelayCommand(param => UpdateListings());
                }

                return _updateListingsCommand;
            }
        }

        /// <summary>
        /// Caption of that button. The private setter raises a change notification through
        /// SetNotifyingProperty.
        /// </summary>
        public string UpdateListingsButtonText
        {
            get
            {
                return _updateListingsButtonText;
            }
            private set
            {
                SetNotifyingProperty(() => UpdateListingsButtonText, ref _updateListingsButtonText, value);
            }
        }
        #endregion

        #region Member variables

        /// <summary>
        /// Progress counter: rows handled by ProcesssRow in the first pass, then variations
        /// listings in the second. UpdateListings resets it, and it is reset again between the
        /// passes.
        /// </summary>
        private int nbrProcessed = 0; //This counter maintains the number of records completely processed
        /// <summary>
        /// Set when the header lacks the required columns. It skips processing and the closing
        /// success message.
        /// </summary>
        private Boolean hasFatalError = false;
        /// <summary>
        /// Non-signalled means keep going. UpdateListings signals it to request a stop and resets
        /// it when the run ends. The loops poll it with WaitOne(0), which returns immediately.
        /// </summary>
        private ManualResetEvent _stopUpdating = new ManualResetEvent(false);
        /// <summary>
        /// Custom field column names as they appear in the header, prefix included.
        /// UpdateListingData and SaveCustomFieldNames strip the prefix.
        /// </summary>
        private HashSet<string> setOfCustomFieldNames = new HashSet<string>();
        /// <summary>
        /// Item specific names for the dedicated columns, rebuilt from the header of each file.
        /// </summary>
        private HashSet<string> setOfItemSpecificNames = new HashSet<string>();
        #endregion


        #region Set property in data table methods

        /// <summary>
        /// A non-blank title cell replaces a different product title. There is no _DELETE_
        /// handling, so the file cannot clear the title.
        /// </summary>
        private bool SetTitleIfChanged(CreateListingViewModel clvm, DataRowView dr)
        {
            var pevm = clvm.ProductEditorViewModelObj;
            string val = GetTitle(dr);
            if (string.IsNullOrWhiteSpace(val))
            {
                return false;
            }

            if (pevm.ProductTitle == val)
            {
                return false;
            }

            pevm.ProductTitle = val;
            return true;


        }

        /// <summary>
        /// Subtitle: a blank cell leaves it, _DELETE_ clears a non-blank one, and any other value
        /// replaces a different one. Returns whether it changed.
        /// </summary>
        private bool SetSubtTitleIfChanged(CreateListingViewModel clvm, DataRowView dr)
        {
            ProductEditorViewModel pevm = clvm.ProductEditorViewModelObj;
            string val = GetSubTitle(dr);
            if (string.IsNullOrWhiteSpace(val))
            {
                return false;
            }

            if (val == _DELETE_)
            {
                if (string.IsNullOrWhiteSpace(pevm.SubTitle))
                {
                    return false;
                }

                pevm.SubTitle = string.Empty;
            }
            else
            {
                if (pevm.SubTitle == val)
                {
                    return false;
                }

                pevm.SubTitle = val;
            }

            return true;

        }


        /// <summary>
        /// Description template ID: a negative ID fails the row. 0 clears the selection and passes
        /// SelectAdTemplateByID's result on as the change flag. A positive ID must be accepted by
        /// SelectAdTemplateByID or the row fails, and an accepted positive ID always reports a
        /// change, so a revise row carrying one is never skipped as unchanged.
        /// </summary>
        private bool SetADTemplateIDIfChanged(CreateListingViewModel clvm, DataRowView dr, out string errorMessage)
        {
            var pevm = clvm.ProductEditorViewModelObj;
            Int64? val = GetADTemplateID(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            if(!val.HasValue)
            {
                return false;
            }

            if (val.Value < 0)
            {
                errorMessage = "Description Template ID, if specified, must be greater than or equal to 0. Specified ID was: " + val.Value;
                return false;
            }

            if (val == 0)
            {
                return pevm.SelectAdTemplateByID(0);
            }

            if (!pevm.SelectAdTemplateByID(val.Value))
            {
                errorMessage = "Description Template ID: " + val.Value + " is invalid.";
                return false;
            }

            return true;
        }

        /// <summary>
        /// A non-blank Description cell wins, and the description file column is then not read.
        /// Otherwise the file column gives a path whose whole text becomes the description; a
        /// relative path resolves against the process's current directory. _DELETE_ in either
        /// column clears a non-empty description. Example: a blank Description cell and an existing
        /// notes.html in the file column load that file's text.
        /// </summary>
        private bool SetDescriptionIfChanged(CreateListingViewModel clvm, DataRowView dr, out string errorMessage)
        {
            errorMessage = string.Empty;
            var pevm = clvm.ProductEditorViewModelObj;
            string val = GetDescription(dr);
            if (!string.IsNullOrWhiteSpace(val))
            {

                if (val == _DELETE_)
                {
                    if (string.IsNullOrWhiteSpace(pevm.Description))
                    {
                        return false;
                    }
                    else
                    {
                        pevm.Description = string.Empty;
                        return true;
                    }

                }
                else
                {
                    if (pevm.Description == val)
                    {
                        return false;
                    }

                    pevm.Description = val;
                    return true;
                }
            }


            string descFileName = GetDescriptionFileName(dr);
            if (string.IsNullOrWhiteSpace(descFileName))
            {
                return false;
            }

            if (descFileName == _DELETE_)
            {
                if (string.IsNullOrWhiteSpace(pevm.Description))
                {
                    return false;
                }
                else
                {
                    pevm.Description = string.Empty;
                    return true;
                }

            }


            if (!File.Exists(descFileName))
            {
                errorMessage = "Description file does not exist.";
                    return false;
            }

            val = File.ReadAllText(descFileName);
                if (pevm.Description == val)
                {
                    return false;
                }

                pevm.Description = val;
                return true;

        }

        /// <summary>
        /// Condition description: _DELETE_ clears a non-blank one. Any other non-blank value is
        /// assigned and reported as a change without comparing, so such a row always counts as
        /// changed.
        /// </summary>
        private bool SetConditionDescriptionIfChanged(CreateListingViewModel clvm, DataRowView dr)
        {
            var pevm = clvm.ProductEditorViewModelObj;
            string val = GetConditionDescription(dr);
            if (string.IsNullOrWhiteSpace(val))
            {
                return false;
            }

            if (val == _DELETE_)
            {
                if (string.IsNullOrWhiteSpace(pevm.ConditionDescription))
                {
                    return false;
                }

                pevm.ConditionDescription = string.Empty;
                return true;
            }

            pevm.ConditionDescription = val;
            return true;

        }

        /// <summary>
        /// Lot size: a parse error from GetLotSize fails the row; otherwise a given value replaces
        /// a different one. This method does no range check.
        /// </summary>
        private bool SetLotSizeIfChanged(CreateListingViewModel clvm, DataRowView dr, out string errorMessage)
        {
            errorMessage = string.Empty;

            var pevm = clvm.ProductEditorViewModelObj;
            int? val = GetLotSize(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            if (!val.HasValue)
            {
                return false;
            }

            if (pevm.LotSize == val.Value)
            {
                return false;
            }

            pevm.LotSize = val.Value;
            return true;
        }

        /// <summary>
        /// Average unit cost must be zero or more. Example: -1.5 fails the row, while 0 is accepted
        /// and set when it differs.
        /// </summary>
        private bool SetAverageUnitCostIfChanged(CreateListingViewModel clvm, DataRowView dr, out string errorMessage)
        {
            errorMessage = string.Empty;

            var pevm = clvm.ProductEditorViewModelObj;
            Decimal? val = GetAverageUnitCost(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            if (!val.HasValue)
            {
                return false;
            }

            if (val.Value < decimal.Zero)
            {
                errorMessage = "Average unit cost cannot be negative.";
                return false;

            }

            if (pevm.AverageUnitCost == val.Value)
            {
                return false;
            }

            pevm.AverageUnitCost = val.Value;
            return true;
        }

        /// <summary>
        /// All six cells are parsed before anything is assigned. One bad value, such as a
        /// non-numeric weight, fails the row with no measurement changed. After that, each given
        /// value replaces a different one.
        /// </summary>
        private bool SetWeightAndDimensionsIfChanged(CreateListingViewModel clvm, DataRowView dr, out string errorMessage)
        {
            errorMessage = string.Empty;

            var pevm = clvm.ProductEditorViewModelObj;

            string measurementSystem = GetMeasurementSystem(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            decimal? packageLength = GetPackageLength(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            decimal? packageWidth = GetPackageWidth(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            decimal? packageHeight = GetPackageHeight(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            decimal? weightMajor = GetWeightMajor(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }

            decimal? weightMinor = GetWeightMinor(dr, out errorMessage);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                return false;
            }


            bool isDataChanged = false;
            if (!string.IsNullOrWhiteSpace(measurementSystem))
            {
                if (pevm.SelectedMeasurementSystem != measurementSystem)
                {
                    pevm.SelectedMeasurementSystem = measurementSystem;
                    isDataChanged = true;
                }
            }

            if (packageLength.HasValue)
            {
                if (pevm.PackageLength != packageLength)
                {
                    pevm.PackageLength = packageLength;
                    isDataChanged = true;
                }
            }

            if (packageWidth.HasValue)
            {
                if (pevm.PackageWidth != packageWidth)
                {
                    pevm.PackageWidth = packageWidth;
                    isDataChanged = true;
                }

            }

            if (packageHeight.HasValue)
            {
                if (pevm.PackageHeight != packageHeight)
                {
                    pevm.PackageHeight = packageHeight;
                    isDataChanged = true;
                }

            }

            if (weightMajor.HasValue)
            {
                if (pevm.WeightMajor != weightMajor)
                {
                    pevm.WeightMajor = weightMajor;
                    isDataChanged = true;
                }

            }

            if (weightMinor.HasValue)
            {
                if (pevm.WeightMinor != weightMinor)
                {
                    pevm.WeightMinor = weightMinor;
                    isDataChanged = true;
                }

            }


            return isDataChanged;


        }





        /// <summary>
        /// UPC, ISBN, ISBN-13, EAN, brand and MPN on the product each follow one rule: a blank cell
        /// leaves the field, _DELETE_ clears a non-blank one, and any other value replaces a
        /// different one. On variations listings, UpdateListingData also applies the identifier
        /// cells to the matching variation row.
        /// </summary>
        private bool SetUniqueIDsIfChanged(CreateListingViewModel clvm, DataRowView dr)
        {
            var pevm = clvm.ProductEditorViewModelObj;
            var isDataChanged = false;



            string upc = GetUPC(dr);
            if (!string.IsNullOrWhiteSpace(upc))
            {
                if (upc == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(pevm.UPC))
                    {
                        pevm.UPC = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (pevm.UPC != upc)
                    {
                        pevm.UPC = upc;
                        isDataChanged = true;
                    }
                }
            }


            string isbn = GetISBN(dr);
            if (!string.IsNullOrWhiteSpace(isbn))
            {
                if (isbn == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(pevm.ISBN))
                    {
                        pevm.ISBN = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (pevm.ISBN != isbn)
                    {
                        pevm.ISBN = isbn;
                        isDataChanged = true;
                    }
                }
            }


            string isbn13 = GetISBN13(dr);
            if (!string.IsNullOrWhiteSpace(isbn13))
            {
                if (isbn13 == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(pevm.ISBN_13))
                    {
                        pevm.ISBN_13 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (pevm.ISBN_13 != isbn13)
                    {
                        pevm.ISBN_13 = isbn13;
                        isDataChanged = true;
                    }
                }
            }

            string ean = GetEAN(dr);
            if (!string.IsNullOrWhiteSpace(ean))
            {
                if (ean == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(pevm.EAN))
                    {
                        pevm.EAN = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (pevm.EAN != ean)
                    {
                        pevm.EAN = ean;
                        isDataChanged = true;
                    }
                }
            }


            string brand = GetBrand(dr);
            if (!string.IsNullOrWhiteSpace(brand))
            {
                if (brand == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Brand))
                    {
                        pevm.Brand = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (pevm.Brand != brand)
                    {
                        pevm.Brand = brand;
                        isDataChanged = true;
                    }
                }
            }


            string mpn = GetMPN(dr);
            if (!string.IsNullOrWhiteSpace(mpn))
            {
                if (mpn == _DELETE_)
                {
                    if (!string.IsNullOrWhiteSpace(pevm.MPN))
                    {
                        pevm.MPN = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (pevm.MPN != mpn)
                    {
                        pevm.MPN = mpn;
                        isDataChanged = true;
                    }

                }
            }

            return isDataChanged;



        }

        #endregion


        /// <summary>
        /// Applies the Amzn-prefixed cells (ASIN, Mfg, title, description, the numbered bullets,
        /// platinum and keyword fields, and generic keywords) with the same blank, _DELETE_ and
        /// replace rules as the unique IDs. string.Equals compares case-sensitively, so a value
        /// that differs only in letter case counts as a change.
        /// </summary>
        private bool SetAmznFieldsIfChanged(CreateListingViewModel clvm, DataRowView dr)
        {
            var pevm = clvm.ProductEditorViewModelObj;
            var isDataChanged = false;

            string asin = GetASIN(dr);
            if (!string.IsNullOrWhiteSpace(asin))
            {
                if (asin.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.ASIN))
                    {
                        pevm.ASIN = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    // A null field on the product never equals a given value, so an empty field is
                    // always filled in.
                    if (!asin.Equals(pevm.ASIN))
                    {
                        pevm.ASIN = asin;
                        isDataChanged = true;
                    }
                }
            }

            string mfg = GetMfg(dr);
            if (!string.IsNullOrWhiteSpace(mfg))
            {
                if (mfg.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Mfg))
                    {
                        pevm.Mfg = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!mfg.Equals(pevm.Mfg))
                    {
                        pevm.Mfg = mfg;
                        isDataChanged = true;
                    }
                }
            }

            string amzTitle = GetAmznTitle(dr);
            if (!string.IsNullOrWhiteSpace(amzTitle))
            {
                if (amzTitle.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.AmznTitle))
                    {
                        pevm.AmznTitle = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzTitle.Equals(pevm.AmznTitle))
                    {
                        pevm.AmznTitle = amzTitle;
                        isDataChanged = true;
                    }
                }
            }

            string amzDescription = GetAmznDescription(dr);
            if (!string.IsNullOrWhiteSpace(amzDescription))
            {
                if (amzDescription.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.AmznDescription))
                    {
                        pevm.AmznDescription = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzDescription.Equals(pevm.AmznDescription))
                    {
                        pevm.AmznDescription = amzDescription;
                        isDataChanged = true;
                    }
                }
            }

            string amzBullet1 = GetAmznBullet1(dr);
            if (!string.IsNullOrWhiteSpace(amzBullet1))
            {
                if (amzBullet1.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Bullet1))
                    {
                        pevm.Bullet1 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzBullet1.Equals(pevm.Bullet1))
                    {
                        pevm.Bullet1 = amzBullet1;
                        isDataChanged = true;
                    }
                }
            }

            string amzBullet2 = GetAmznBullet2(dr);
            if (!string.IsNullOrWhiteSpace(amzBullet2))
            {
                if (amzBullet2.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Bullet2))
                    {
                        pevm.Bullet2 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzBullet2.Equals(pevm.Bullet2))
                    {
                        pevm.Bullet2 = amzBullet2;
                        isDataChanged = true;
                    }
                }
            }

            string amzBullet3 = GetAmznBullet3(dr);
            if (!string.IsNullOrWhiteSpace(amzBullet3))
            {
                if (amzBullet3.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Bullet3))
                    {
                        pevm.Bullet3 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzBullet3.Equals(pevm.Bullet3))
                    {
                        pevm.Bullet3 = amzBullet3;
                        isDataChanged = true;
                    }
                }
            }

            string amzBullet4 = GetAmznBullet4(dr);
            if (!string.IsNullOrWhiteSpace(amzBullet4))
            {
                if (amzBullet4.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Bullet4))
                    {
                        pevm.Bullet4 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzBullet4.Equals(pevm.Bullet4))
                    {
                        pevm.Bullet4 = amzBullet4;
                        isDataChanged = true;
                    }
                }
            }

            string amzBullet5 = GetAmznBullet5(dr);
            if (!string.IsNullOrWhiteSpace(amzBullet5))
            {
                if (amzBullet5.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Bullet5))
                    {
                        pevm.Bullet5 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzBullet5.Equals(pevm.Bullet5))
                    {
                        pevm.Bullet5 = amzBullet5;
                        isDataChanged = true;
                    }
                }
            }

            string amzPlatinum1 = GetAmznPlatinum1(dr);
            if (!string.IsNullOrWhiteSpace(amzPlatinum1))
            {
                if (amzPlatinum1.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Platinum1))
                    {
                        pevm.Platinum1 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzPlatinum1.Equals(pevm.Platinum1))
                    {
                        pevm.Platinum1 = amzPlatinum1;
                        isDataChanged = true;
                    }
                }
            }

            string amzPlatinum2 = GetAmznPlatinum2(dr);
            if (!string.IsNullOrWhiteSpace(amzPlatinum2))
            {
                if (amzPlatinum2.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Platinum2))
                    {
                        pevm.Platinum2 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzPlatinum2.Equals(pevm.Platinum2))
                    {
                        pevm.Platinum2 = amzPlatinum2;
                        isDataChanged = true;
                    }
                }
            }

            string amzPlatinum3 = GetAmznPlatinum3(dr);
            if (!string.IsNullOrWhiteSpace(amzPlatinum3))
            {
                if (amzPlatinum3.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Platinum3))
                    {
                        pevm.Platinum3 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzPlatinum3.Equals(pevm.Platinum3))
                    {
                        pevm.Platinum3 = amzPlatinum3;
                        isDataChanged = true;
                    }
                }
            }

            string amzPlatinum4 = GetAmznPlatinum4(dr);
            if (!string.IsNullOrWhiteSpace(amzPlatinum4))
            {
                if (amzPlatinum4.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Platinum4))
                    {
                        pevm.Platinum4 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzPlatinum4.Equals(pevm.Platinum4))
                    {
                        pevm.Platinum4 = amzPlatinum4;
                        isDataChanged = true;
                    }
                }
            }

            string amzPlatinum5 = GetAmznPlatinum5(dr);
            if (!string.IsNullOrWhiteSpace(amzPlatinum5))
            {
                if (amzPlatinum5.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Platinum5))
                    {
                        pevm.Platinum5 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzPlatinum5.Equals(pevm.Platinum5))
                    {
                        pevm.Platinum5 = amzPlatinum5;
                        isDataChanged = true;
                    }
                }
            }

            string amzKeyword1 = GetAmznKeyword1(dr);
            if (!string.IsNullOrWhiteSpace(amzKeyword1))
            {
                if (amzKeyword1.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Keyword1))
                    {
                        pevm.Keyword1 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzKeyword1.Equals(pevm.Keyword1))
                    {
                        pevm.Keyword1 = amzKeyword1;
                        isDataChanged = true;
                    }
                }
            }

            string amzKeyword2 = GetAmznKeyword2(dr);
            if (!string.IsNullOrWhiteSpace(amzKeyword2))
            {
                if (amzKeyword2.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Keyword2))
                    {
                        pevm.Keyword2 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzKeyword2.Equals(pevm.Keyword2))
                    {
                        pevm.Keyword2 = amzKeyword2;
                        isDataChanged = true;
                    }
                }
            }

            string amzKeyword3 = GetAmznKeyword3(dr);
            if (!string.IsNullOrWhiteSpace(amzKeyword3))
            {
                if (amzKeyword3.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Keyword3))
                    {
                        pevm.Keyword3 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzKeyword3.Equals(pevm.Keyword3))
                    {
                        pevm.Keyword3 = amzKeyword3;
                        isDataChanged = true;
                    }
                }
            }

            string amzKeyword4 = GetAmznKeyword4(dr);
            if (!string.IsNullOrWhiteSpace(amzKeyword4))
            {
                if (amzKeyword4.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Keyword4))
                    {
                        pevm.Keyword4 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzKeyword4.Equals(pevm.Keyword4))
                    {
                        pevm.Keyword4 = amzKeyword4;
                        isDataChanged = true;
                    }
                }
            }

            string amzKeyword5 = GetAmznKeyword5(dr);
            if (!string.IsNullOrWhiteSpace(amzKeyword5))
            {
                if (amzKeyword5.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.Keyword5))
                    {
                        pevm.Keyword5 = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzKeyword5.Equals(pevm.Keyword5))
                    {
                        pevm.Keyword5 = amzKeyword5;
                        isDataChanged = true;
                    }
                }
            }

            string amzGenericKeywords = GetAmznGenericKeywords(dr);
            if (!string.IsNullOrWhiteSpace(amzGenericKeywords))
            {
                if (amzGenericKeywords.Equals(_DELETE_))
                {
                    if (!string.IsNullOrWhiteSpace(pevm.GenericKeywords))
                    {
                        pevm.GenericKeywords = string.Empty;
                        isDataChanged = true;
                    }
                }
                else
                {
                    if (!amzGenericKeywords.Equals(pevm.GenericKeywords))
                    {
                        pevm.GenericKeywords = amzGenericKeywords;
                        isDataChanged = true;
                    }
                }
            }


            return isDataChanged;
        }
    }

}
