/*
 * Imports a seller's existing eBay listings for a given end-date range into the database.
 * ImportListings resolves the account's token and registered site and runs the paging loop on one
 * connection. In a finally block it then reports the count, updates the sites in use from the
 * imported listings and saves performance data. The loop pages through GetSellerList, skips items
 * already stored, fetches the rest one at a time with GetItem and hands each to
 * SaveListingUseCaseHandler. Counters kept in fields drive DisplayProgress's estimate of time
 * remaining, and MainWindowViewModel.ShutdownInitiated is checked before each page and item so a
 * shutdown stops the import early.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Threading;
using Common;
using Common.DataObject;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.DatabaseManager;
using Main.ViewModel;

namespace Main.UseCaseHandlers
{
    public class ImportInitialListingsUseCaseHandler : BaseUseCaseHandler
    {
        #region Fields

        private DateTime _startDate;
        private DateTime _endDate;
        private IProgressMessageHandler _progressMessageHandler;
        private UseCaseResponseType _useCaseResponse;
        /// <summary>
        /// _pageNumber, _numImported and _numToImport feed DisplayProgress, and all of them are
        /// reset at the start of each import.
        /// </summary>
        private int _pageNumber = 0;
        private long _numImported = 0;
        private long _numToImport = 0;
        private string _eBayAuthToken;
        private SiteCodeType _sellersRegisteredSiteCode;
        /// <summary>
        /// Start time for the remaining-time estimate, set when the page loop begins.
        /// </summary>
        private DateTime? _importStartedAt;
        /// <summary>
        /// _nbrToSave counts items handed to SaveItemInDb, and _nbrSaved counts attempts that have
        /// finished, whether they succeeded or not. The wait at the end of the import compares the
        /// two.
        /// </summary>
        private int _nbrSaved = 0;
        private int _nbrToSave = 0;

        #endregion Fields

        #region Properties

        private string _eBayUserID { get; set; }

        #endregion Properties

        #region Constructors

        public ImportInitialListingsUseCaseHandler()
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// nbrImported counts listings found already stored plus listings saved. It is set in the
        /// finally, so it is reported even when the import throws.
        /// </summary>
        public UseCaseResponseType ImportListings(string eBayUserID, DateTime startDate, DateTime endDate, out long nbrImported, IProgressMessageHandler progressMessageHandler = null)
        {
            nbrImported = 0;
            _eBayUserID = eBayUserID;
            _startDate = startDate;
            _endDate = endDate;
            _progressMessageHandler = progressMessageHandler;

            _useCaseResponse = new UseCaseResponseType();
            _useCaseResponse.PerformanceDataObject.EntityName = EntityNameEnum.ImportInitialListings;
            _useCaseResponse.PerformanceDataObject.AddInput("eBayUerID", eBayUserID.ToString());
            _useCaseResponse.PerformanceDataObject.AddInput("End date from", startDate.ToString());
            _useCaseResponse.PerformanceDataObject.AddInput("End date till", endDate.ToString());

            // One connection serves the whole import and is disposed by the using block after the
            // finally has run. The transaction variable is never assigned here, so every call
            // receives null.
            DbConnection dbConnection = DbManager.GetConnection(true);
            DbTransaction dbTransaction = null;

            using (dbConnection)
            {
                try
                {
                    // No preloaded table is passed here. If no row comes back, the error is
                    // returned, and the finally still runs its site and performance steps.
                    DataRow drSellerAccount = DbManager.GetSellerAccountDataRow(null, _eBayUserID);
                    if (drSellerAccount == null)
                    {
                        _useCaseResponse.AddErrorMessage("Specified eBay user ID: " + _eBayUserID + " is no longer in the database.");
                        return _useCaseResponse;
                    }
                    _eBayAuthToken = Convert.ToString(drSellerAccount["eBayAuthToken"]);
                    // The stored UserID and Site replace the caller's values. Enum.Parse throws if
                    // Site is not a SiteCodeType name, and the catch below rethrows that
                    // exception.
                    _eBayUserID = Convert.ToString(drSellerAccount["UserID"]);
                    string siteCodeString = Convert.ToString(drSellerAccount["Site"]);
                    _sellersRegisteredSiteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), siteCodeString);

                    ImportListingsForSpecifiedSellerAccount(dbConnection, dbTransaction);
                }
                catch (Exception ex)
                {
                    if (progressMessageHandler != null)
                    {
                        progressMessageHandler.ShowProgressMessage(new ErrorMessageType(ex.Message));
                    }
                    // The exception is rethrown wrapped with the same message after being shown,
                    // and the finally still runs.
                    throw new Exception(ex.Message, ex);
                }
                finally
                {
                    nbrImported = _numImported;

                    if (progressMessageHandler != null)
                    {
                        _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Configuring additional eBay sites found based on Listings imported"));
                    }
                    // Runs on every exit, including the missing-account return, so the site
                    // configuration reflects whatever listings were saved.
                    BLManager.SaveSitesInUseByListings(_progressMessageHandler, dbConnection, dbTransaction);
                    DbManager.SavePerformanceData(_useCaseResponse.PerformanceDataObject);

                    if (progressMessageHandler != null)
                    {
                        // A null message is sent once the work is done.
                        _progressMessageHandler.ShowProgressMessage(null);
                    }
                }
            }

            return _useCaseResponse;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Resets the counters, then requests pages 1, 2 and so on until GetSellerList reports no
        /// more items, a call fails, or a shutdown is signalled.
        /// </summary>
        private void ImportListingsForSpecifiedSellerAccount(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            _pageNumber = 0;
            _numImported = 0;
            _numToImport = 0;
            _nbrSaved = 0;
            _nbrToSave = 0;
            eBayAPIManager.eBayAPIManagerType eBayAPIManager = ApiManager.CreateInstanceWithAuthToken(_eBayAuthToken, _eBayUserID);
            _importStartedAt = DateTime.UtcNow;
            while (true)
            {
                //check if shutting down and break out if so to allow graceful exit.
                if (MainWindowViewModel.ShutdownInitiated)
                {
                    break;
                }
                // Lets other ready threads run between pages.
                Thread.Yield();

                _pageNumber++;

                //Since GetSellerList doesnt return an item count before returning all the listings to import,
                //show some indication what activity is being done. 
                DisplayProgress();

                // The time of each GetSellerList call is written to the debug log.
                DateTime start = DateTime.UtcNow;
                // Every page uses the seller's registered site and the same date range; only the
                // page number changes.
                MyApiResponseType getSellerListResponse = eBayAPIManager.GetSellerList(_sellersRegisteredSiteCode, null, null, _startDate, _endDate, _pageNumber);

                double timeTakenToDownloadListings = (DateTime.UtcNow - start).TotalSeconds;
                Common.LogManagerType.LogDebug(LogManager, "GetSellerList API took " + timeTakenToDownloadListings + " secs for Page #: " + _pageNumber);

                // A failed page stops the import and keeps only its first error. Items saved from
                // earlier pages stay saved.
                if (!getSellerListResponse.IsSuccessful())
                {
                    _useCaseResponse.AddErrorMessage(getSellerListResponse.GetFirstErrorMessage);
                    break;
                }
                GetSellerListResponseType csr = (getSellerListResponse as MyApiAbstractResponseType).ApiResponse as GetSellerListResponseType;
                // Total entries across all pages. Once it is non-zero, DisplayProgress switches
                // from the "Determining" message to the estimate.
                _numToImport = csr.PaginationResult.TotalNumberOfEntries;
                if (csr.ItemArray != null)
                {
                    foreach (ItemType it in csr.ItemArray)
                    {
                        //check if shutting down and break out if so to allow graceful exit.
                        if (MainWindowViewModel.ShutdownInitiated)
                        {
                            break;
                        }
                        Thread.Yield();

                        //if the item already exists in DB, dont re-fetch it.

                        bool dontProceed = DbManager.IsItemInDb(it.ItemID, dbConnection, dbTransaction);
                        // Stored items count as imported without a GetItem call.
                        if (dontProceed)
                        {
                            _numImported++;
                            DisplayProgress();
                            continue;
                        }

                        // The item's own site is used when it is given, otherwise the seller's
                        // registered site. CustomCode is only an initial value that both branches
                        // replace.
                        SiteCodeType itemSite = SiteCodeType.CustomCode;
                        if (it.SiteSpecified)
                        {
                            itemSite = it.Site;
                        }
                        else
                        {
                            itemSite = _sellersRegisteredSiteCode;
                        }
                        MyApiResponseType getItemResponse = eBayAPIManager.GetItem(itemSite, it.ItemID, false, true, true, true);
                        // Failed fetches are merged into the response and skipped. They are not
                        // counted as imported, so the final count can stay below the total.
                        if (!getItemResponse.IsSuccessful())
                        {
                            _useCaseResponse.MergeResponse(getItemResponse);
                            continue;
                        }
                        GetItemResponseType itemType = (getItemResponse as MyApiAbstractResponseType).ApiResponse as GetItemResponseType;
                        if (itemType.Item == null)
                        {
                            continue;
                        }
                        // A response carrying a different item ID is skipped rather than saved.
                        if (itemType.Item.ItemID != it.ItemID)
                        {
                            continue;
                        }
                        // Counted before the save so the wait loop below includes it. SaveItemInDb
                        // always increments _nbrSaved in its finally.
                        _nbrToSave++;
                        SaveItemInDb(itemType, dbConnection, dbTransaction);
                    }
                }
                // Another page is requested only when the response both specifies HasMoreItems and
                // sets it to true.
                if (csr.HasMoreItemsSpecified && csr.HasMoreItems)
                {
                    continue;
                }
                break;
            }

            //sometimes, there maybe an exit before being able to save them all, but in that case,
            //we dont want the calling thread to exit before all attempts to save threads have stopped. 
            while (_nbrSaved < _nbrToSave && MainWindowViewModel.ShutdownInitiated == false)
            {
                // Polls every 100 ms until every counted save has finished or a shutdown begins.
                Thread.Sleep(100);
            }
        }

        private void SaveItemInDb(GetItemResponseType getItemResponse, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            try
            {
                // The API timestamp is passed to the listing save along with the item.
                DateTime apiResponseTime = getItemResponse.Timestamp;
                
                // Checked again just before saving. An item already stored counts as imported and
                // is not saved a second time.
                if (DbManager.IsItemInDb(getItemResponse.Item.ItemID, dbConnection, dbTransaction))
                {
                    _numImported++;
                    DisplayProgress();
                    return;
                }

                // A listing without seller data is attributed to the account being imported.
                if (getItemResponse.Item.Seller == null)
                {
                    getItemResponse.Item.Seller = new UserType();
                    getItemResponse.Item.Seller.UserID = _eBayUserID;
                }

                SaveListingUseCaseHandler saveListingUseCaseHandler = new SaveListingUseCaseHandler(getItemResponse.Item, apiResponseTime);
                saveListingUseCaseHandler.Save(dbConnection, dbTransaction);
                _numImported++;
                DisplayProgress();
            }
            catch (Exception)
            {
                //eat the exception as we should continue to save others.
            }
            finally
            {
                // Counts every attempt, including one that threw, so _nbrSaved catches up with
                // _nbrToSave and the wait in the import loop can end.
                _nbrSaved++;
            }
        }

        private void DisplayProgress()
        {
            // Without a handler there is nothing to show, and only the counters are kept.
            if (_progressMessageHandler == null)
            {
                return;
            }

            // Fallback start time for a call made before the import sets one.
            if (_importStartedAt == null)
            {
                _importStartedAt = DateTime.UtcNow;
            }
            double secondsSoFar;
            double approxSecondsToComplete;

            //Display initial message for progress if its the first page and we dont know total number to import
            if (_pageNumber == 1 && _numToImport == 0)
            {
                string str = "Determining the total number of listings available to import for account: " + _eBayUserID +
                             " from " + _startDate.ToShortDateString() + " to " + _endDate.ToShortDateString();
                _progressMessageHandler.ShowProgressMessage(new InfoMessageType(str));
            }
            else
            {
                // With nothing imported yet there is no rate to extrapolate from, and this return
                // also guards the division below.
                if (_numImported == 0)
                {
                    return;
                }
                secondsSoFar = (DateTime.UtcNow - _importStartedAt.Value).TotalSeconds;
                // Extrapolates the average time per listing so far. For example, 60 secs for 100
                // of 500 listings gives 60 × 400 / 100 = 240 secs remaining.
                approxSecondsToComplete = (secondsSoFar*(_numToImport - _numImported))/_numImported;
                _progressMessageHandler.ShowProgressMessage(
                    new InfoMessageType("Imported " + _numImported + " of " + _numToImport + " listings in "
                                        + Math.Round(secondsSoFar) + " secs, time remaining " +
                                        Math.Round(approxSecondsToComplete) + " secs. Account: " + _eBayUserID + " from " +
                                        _startDate.ToShortDateString() + " to " + _endDate.ToShortDateString()));
            }
        }

        #endregion Private Methods
    }
}
