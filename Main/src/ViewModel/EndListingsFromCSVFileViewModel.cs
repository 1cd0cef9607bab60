/*
 * Reads a CSV file of SKUs or eBay item IDs, looks up the matching active listings in the database
 * and ends each one through the eBay API, writing a result for every file row. EndListings drives
 * a run: it checks the file path, streams rows through the parser into a DataView, then
 * ProcesssDataTable walks that view and calls ProcesssRow. ProcesssRow uses
 * FindAllActiveListingsByItemIDOrSKU and EndListing for each row. If the command is invoked while
 * the started flag is set, it signals the ManualResetEvent instead, and both the read loop and the
 * processing loop poll that event between rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using Main.Helper;
using Common;
using System.IO;
using System.Diagnostics;

namespace Main.ViewModel
{
    public class EndListingsFromCSVFileViewModel : CSVFileViewModel
    {
        private RelayCommand _seeInstructionsCommand;
        public RelayCommand SeeInstructionsCommand
        {
            get
            {
                // Built on first access and cached, so every get returns the same command
                // instance.
                if (_seeInstructionsCommand == null)
                {
                    _seeInstructionsCommand = new RelayCommand(
                        param => SeeInstructions()
                        , false);
                }
                return _seeInstructionsCommand;
            }

        }

        private RelayCommand _endListingsCommand;
        public RelayCommand EndListingsCommand
        {
            get
            {
                if (_endListingsCommand == null)
                {
                    _endListingsCommand = new RelayCommand(
                        param => EndListings()
                        , false);
                }
                return _endListingsCommand;
            }
        }

        private string _endListingsButtonText;
        public string EndListingsButtonText
        {
            get { return _endListingsButtonText; }
            private set
            {
                SetNotifyingProperty(() => EndListingsButtonText, ref _endListingsButtonText, value);
            }
        }

        private const string END_LISTINGS = "End Listings";
        private const string STOP_UPDATING = "Stop Ending";
        /// <summary>
        /// Counts rows handed to ProcesssRow in the current run for the progress message; reset to
        /// zero at the start of each run.
        /// </summary>
        int nbrProcessed = 0;
        /// <summary>
        /// Set only when the header check fails; it suppresses processing and the final success
        /// message, so the header error message stays visible.
        /// </summary>
        bool hasFatalError = false;
        bool _EndListingsHasStarted;

        /// <summary>
        /// Stop signal. It is polled with WaitOne(0), which returns at once, and cleared in the
        /// finally block so the next run starts unsignalled.
        /// </summary>
        ManualResetEvent _stopEnding = new ManualResetEvent(false);

        public EndListingsFromCSVFileViewModel(BaseViewModel owner = null) : base(owner)
        {
            Header = "End Listings using a flat file";
            EndListingsButtonText = END_LISTINGS;
            _EndListingsHasStarted = false;
            _stopEnding.Reset();

            sampleFileName = "EndListings.csv";

            CSVSelected = true;
            TextQualifier = '"';

            ImportErrorData.ReferenceType = COL_NM_SKU;
        }

        #region Commands

        private void EndListings()
        {
            IsResultsDataTableVisible = false;
            // A run flagged as started turns this call into a stop request: it signals the event
            // and returns without touching the file.
            if (_EndListingsHasStarted)
            {
                _stopEnding.Set();
                return;
            }
            else
            {
                if( string.IsNullOrWhiteSpace(CSVFilename))
                {
                    Message = new ErrorMessageType("Please enter or select the CSV file");
                    return;
                }
                else if(!File.Exists(CSVFilename))
                {
                    Message = new ErrorMessageType("No such file");
                    return;
                }
            }
            // The flag is set only after both path checks pass, so a rejected path leaves the
            // command in start mode.
            _EndListingsHasStarted = true;
            Message = new InfoMessageType("Processing. Please stand by...");
            nbrProcessed = 0;
            hasFatalError = false;

            try
            {
                using (GenericParsing.GenericParser parser = new GenericParsing.GenericParser())
                {
                    try
                    {
                        // If parser setup fails, the message is shown and the method returns; the
                        // using block disposes the parser and the finally block still resets the
                        // flag and event.
                        SetParserProperties(parser);
                    }
                    catch (Exception ex)
                    {
                        Message = new ErrorMessageType(ex.Message);
                        return;
                    }

                    // The header check and table creation run once, after the first successful
                    // Read, because column names are taken from the parser only at that point.
                    bool firstRowHasNotBeenRead = true;
                    while (parser.Read()) 
                    {
                        // A stop during reading breaks out with the rows read so far.
                        // ProcesssDataTable is still called, but its own check sees the event
                        // still set and stops at once, so those rows are shown with no result.
                        if (_stopEnding.WaitOne(0))
                        {
                            break;
                        }

                        if (firstRowHasNotBeenRead)
                        {
                            firstRowHasNotBeenRead = false;

                            if (!ConfirmIfAllMandatoryColumnsExist(parser))
                            {
                                hasFatalError = true;
                                break;
                            }
                            CreateEmptyDataTable(parser);
                        }
                        ReadRowIntoDataTable(parser);
                    }

                    // Skipped on a header failure or when the file has no data rows; in the second
                    // case this run does not rebuild _resultsDataTable.
                    if (!hasFatalError && !firstRowHasNotBeenRead)
                    {
                        ProcesssDataTable();
                    }
                }

                // The view was assigned to the field _resultsDataTable rather than through a
                // setter, so the binding is notified explicitly.
                OnPropertyChanged("ResultsDataTable");
                IsResultsDataTableVisible = true;
                if (!hasFatalError)
                {
                    Message = new InfoMessageType("File processed. Please see Processing results section for details.");
                }
            }
            catch (Exception ex)
            {
                Message = new ErrorMessageType(ex.Message);
                Helper.WLExceptionHandler.HandleException(ex, null, null);
            }
            finally
            {
                // Runs on every exit, including the early return after a parser setup error and
                // the exception path.
                _EndListingsHasStarted = false;
                _stopEnding.Reset();
                EndListingsButtonText = END_LISTINGS;
            }
        }

        /// <summary>
        /// Column 0 holds the file row number, columns 1 to N hold the CSV headers in file order,
        /// and then come MESSAGE and EBAY_IDS. ReadRowIntoDataTable relies on this offset. A
        /// repeated header name makes Columns.Add throw, which ends up in the outer catch of
        /// EndListings.
        /// </summary>
        private void CreateEmptyDataTable(GenericParsing.GenericParser parser)
        {
            DataTable newDataTable = new DataTable();
            newDataTable.Columns.Add(new DataColumn(FILE_ROW_NUMBER, typeof(int)));
            for (int i = 0; i < parser.ColumnCount; i++)
            {
                newDataTable.Columns.Add(new DataColumn(parser.GetColumnName(i)));
            }

            newDataTable.Columns.Add(new DataColumn(MESSAGE));
            newDataTable.Columns.Add(new DataColumn(EBAY_IDS, typeof(string)));

            _resultsDataTable = newDataTable.AsDataView();
        }

        /// <summary>
        /// CSV column i goes to table index i+1 because of the leading row-number column. The new
        /// row is not committed here; ProcesssDataTable calls EndEdit on each row it processes.
        /// </summary>
        private void ReadRowIntoDataTable(GenericParsing.GenericParser parser)
        {
            DataRowView newRow = _resultsDataTable.AddNew();
            newRow[FILE_ROW_NUMBER] = parser.FileRowNumber;
            for (int i = 0; i < parser.ColumnCount; i++)
            {
                newRow[i+1] = parser[i];
            }
        }

        /// <summary>
        /// Rows are processed in the view's current order, with a stop check between rows. Rows not
        /// reached keep an empty MESSAGE, and the sort by file row number is set afterwards.
        /// </summary>
        private void ProcesssDataTable()
        {
            foreach (System.Data.DataRowView dr in this._resultsDataTable)
            {
                if (_stopEnding.WaitOne(0))
                {
                    break;
                }

                ProcesssRow(dr);
                dr.EndEdit();
            }

            // Restore the sort order by Row Number
            this._resultsDataTable.Sort = FILE_ROW_NUMBER;
        }

        /// <summary>
        /// The eBay ID falls back to its second column spelling when the first is blank; at least
        /// one of SKU or eBay ID is required.
        /// </summary>
        private void ProcesssRow(System.Data.DataRowView dr)
        {
            nbrProcessed++;
            Message = new InfoMessageType("Processing: " + nbrProcessed + "/" + this._resultsDataTable.Count);
            string sku = GetValue(dr, COL_NM_SKU);
            string ebayID = GetValue(dr, COL_NM_EBAY_ID);
            if( string.IsNullOrWhiteSpace(ebayID))
            {
                ebayID = GetValue(dr, COL_NM_EBAYID);
            }

            if (string.IsNullOrWhiteSpace(sku) && string.IsNullOrWhiteSpace(ebayID))
            {
                dr[MESSAGE] = "One of SKU or eBayID must be entered";
                return;
            }

            string errorMessage = string.Empty;
            System.Data.DataTable dtableOfMatchingListings = FindAllActiveListingsByItemIDOrSKU(ebayID, sku, out errorMessage);

            // The error message is filled only when the lookup returned no table, so it is checked
            // before Rows is read.
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                // Database error
                dr[MESSAGE] = errorMessage;
                return;
            }
            else if (dtableOfMatchingListings.Rows.Count == 0)
            {
                // Not Found
                dr[MESSAGE] = "Skipping as no Active Listing found";
                return;
            }

            // The site ID also has two accepted spellings. When it is blank, a single match is
            // ended, and two or more matches skip the row; for example, 3 matches gives "Skipping
            // as 3 Active Listings found and SiteID is not specified".
            string siteID = GetValue(dr, COL_NM_SITE_ID);
            if( string.IsNullOrWhiteSpace(siteID))
            {
                siteID = GetValue(dr, COL_NM_SITEID);
            }

            if (string.IsNullOrWhiteSpace(siteID))
            {
                if (dtableOfMatchingListings.Rows.Count > 1)
                {
                    // If multiple, then can only end one if Site ID is specified
                    dr[MESSAGE] = "Skipping as " + dtableOfMatchingListings.Rows.Count + " Active Listings found and SiteID is not specified";
                    return;
                }
            }

            // Holds every item ID an end call was tried for, joined by a comma and a newline,
            // including failed ones. If the site filter matches no listing, the row reads
            // "Successful" with an empty ID list.
            string ebayIDs = string.Empty;
            foreach (System.Data.DataRow drListing in dtableOfMatchingListings.Rows)
            {
                string loopSiteID = drListing[COL_NM_SITE] as string;
                string ebayItemID = drListing["eBayItemID"] as string;
                // Only the exact uppercase value ANY ends matches on all sites; any other value is
                // compared with each listing's site after trimming and uppercasing both.
                if (!string.IsNullOrWhiteSpace(siteID) && !siteID.Equals("ANY"))
                {
                    if (siteID.Trim().ToUpper() != loopSiteID.Trim().ToUpper())
                    {
                        continue;
                    }
                }

                if (!string.IsNullOrWhiteSpace(ebayIDs))
                {
                    ebayIDs += ", " + Environment.NewLine;
                }
                ebayIDs += ebayItemID;

                string xmlResponse = EndListing(drListing);

                if (!string.IsNullOrWhiteSpace(xmlResponse))
                {
                    // At this point errorMessage holds only API failures, one "itemID: error" line
                    // each, because the lookup left it empty.
                    errorMessage = errorMessage + ebayItemID + ": " + xmlResponse + Environment.NewLine;
                }
            }

            if (string.IsNullOrWhiteSpace(errorMessage))
            {
                errorMessage = "Successful";
            }
            else
            {
                // Trim removes the trailing newline left by the last appended failure.
                errorMessage = errorMessage.Trim();
            }

            dr[MESSAGE] = errorMessage;
            dr[EBAY_IDS] = ebayIDs;
        }
      
        private string EndListing(System.Data.DataRow drListing)
        {
            string ebayUserID = drListing[COL_NM_EBAYUSERID] as string;
            string ebayItemID = drListing["eBayItemID"] as string;
            // Enum.Parse throws on a site name that is not a SiteCodeType member; the exception
            // passes through ProcesssRow and ProcesssDataTable to EndListings, which stops the
            // remaining rows.
            eBayAPIManager.ebaySvc.SiteCodeType siteCodeType = (eBayAPIManager.ebaySvc.SiteCodeType)Enum.Parse(typeof(eBayAPIManager.ebaySvc.SiteCodeType), drListing[COL_NM_SITE] as string);

            // Seller accounts are loaded once into a static table shared through BaseViewModel and
            // reused on later calls.
            if (BaseViewModel.dtSellerAccounts == null)
            {
                BaseViewModel.dtSellerAccounts = BaseViewModel.DbManager.GetAllSellerAccounts(false, null, null);
            }
            DataRow drSellerAccount = BaseViewModel.DbManager.GetSellerAccountDataRow(BaseViewModel.dtSellerAccounts, ebayUserID);

            var eba = BaseViewModel.ApiManager.CreateInstanceWithAuthToken(drSellerAccount["eBayAuthToken"] as string, ebayUserID);
            // Returns null on success and the first API error message otherwise; ProcesssRow
            // treats a blank return as success.
            var response = eba.EndItem(ebayItemID, eBayAPIManager.ebaySvc.EndReasonCodeType.NotAvailable, siteCodeType);

            if (!response.IsSuccessful())
            {
                return response.GetFirstErrorMessage;
            }
            return null;
        }

        /// <summary>
        /// A non-blank eBay item ID takes precedence, and the SKU is used only when the ID is
        /// blank. A null table from DbManager is reported as a database error.
        /// </summary>
        private DataTable FindAllActiveListingsByItemIDOrSKU(string eBayItemID, string sku, out string errorMessage)
        {
            errorMessage = string.Empty;

            DataTable dtableOfMatchingListings = null;
            if (string.IsNullOrWhiteSpace(eBayItemID))
            {
                dtableOfMatchingListings = BaseViewModel.DbManager.FindAllActiveListingsByProductSKU(sku);
            }
            else
            {
                dtableOfMatchingListings = BaseViewModel.DbManager.FindAllActiveListingsByeBayItemID(eBayItemID);
            }
            if( dtableOfMatchingListings == null )
            {
                errorMessage = "Database error. Please try again later.";
                return null;
            }

            return dtableOfMatchingListings;
        }

        /// <summary>
        /// The check passes if any one of the three columns exists; the site ID columns are
        /// optional.
        /// </summary>
        private bool ConfirmIfAllMandatoryColumnsExist(GenericParsing.GenericParser parser)
        {
            // Since there are multiple spellings for both SiteID and EbayID, 
            // just need to confirm if SKU or one of the eBayIDs exist
            if (parser.GetColumnIndex(COL_NM_SKU) == -1 &&
                parser.GetColumnIndex(COL_NM_EBAY_ID) == -1 &&
                parser.GetColumnIndex(COL_NM_EBAYID) == -1)
            {
                Message = new ErrorMessageType("At least one column: SKU or eBay ID must be specified. Please see the documentation by clicking on the See Instructions link.");
                return false;
            }
            return true;
        }

        private void SeeInstructions()
        {
            try
            {
                string fileName = "EndListingsInstructions.html";

                // Opens the instructions page with Process.Start; any exception is swallowed, so a
                // failed launch leaves the view unchanged.
                Process.Start(MainNonUIConstantsType.WL_WEB_ROOT_ADDR + "TemplateImportFiles/" + fileName);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
