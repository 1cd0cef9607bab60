/*
 * Imports eBay listings into the local database, either for an explicit set of ItemIDs or for all
 * selected seller accounts. In the account path two BackgroundWorkers run at once. The builder
 * walks the seller accounts and fills a shared ItemID-to-UserID dictionary from GetSellerList
 * pages or GetSellerEvents. The processor keeps taking the ItemIDs it has not yet seen and
 * refreshes them in batches through RefreshListingsHelper. The dictionary is guarded by
 * _itemIdsToProcessLock, and two completion flags coordinate the builder, the processor and the
 * calling thread, which polls them once a second. Errors and performance inputs gather in one
 * UseCaseResponseType that is returned to the caller.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.ComponentModel;
using System.Linq;

using Common;
using Common.DataObject;

using Main.DataObject;
using Main.ViewModel;

using eBayAPIManager;
using eBayAPIManager.ebaySvc;

namespace Main.UseCaseHandlers
{
    /// <summary>
    /// Summary description for ImportListingsUseCaseHandler
    /// </summary>
    public class ImportListingsUseCaseHandler : BaseUseCaseHandler
    {
        /// <summary>
        /// Seller UserIDs to import. A null or empty list selects every account returned by
        /// DbManager.GetAllSellerAccounts.
        /// </summary>
        private List<string> _listOfSellerAccountsSelected { get; set; }

        /// <summary>
        /// Shared work list mapping each ItemID to the UserID it was found under. The builder adds
        /// to it and the processor reads it in batches. Its Count is also the total shown in
        /// progress messages and the target the builder waits for.
        /// </summary>
        private IDictionary<string, string> _itemIdsToProcess;
        /// <summary>
        /// Taken around every Clear, Add and enumeration of _itemIdsToProcess that can overlap
        /// between the builder and the processor.
        /// </summary>
        private object _itemIdsToProcessLock = new object();

        /// <summary>
        /// Null means no range was given. True filters GetSellerList by listing start time and
        /// false by listing end time. In the GetSellerEvents path a null value makes the window the
        /// last 48 hours.
        /// </summary>
        private bool? _useStartDateRange;
        private DateTime _startDate;
        private DateTime _endDate;

        /// <summary>
        /// Selects GetSellerEvents instead of GetSellerList for account scans, and is passed on to
        /// RefreshListingsHelper for each batch.
        /// </summary>
        private bool _forceRefresh;
        private IProgressMessageHandler _progressMessageHandler;

        /// <summary>
        /// Passed through unchanged to every RefreshListingsHelper call.
        /// </summary>
        private Dictionary<string, long> _itemIdsToProductIds;
        private UseCaseResponseType _useCaseResponse;

        /// <summary>
        /// Set by the worker completion handlers and polled by the other worker and the calling
        /// thread. Once the processor flag is set, the builder stops paging and stops waiting.
        /// </summary>
        private bool _builderThreadCompleted = false;
        private bool _processorThreadCompleted = false;

        /// <summary>
        /// Listings handled so far, counting failures as handled. The builder compares it with the
        /// work list size to decide that an account is finished, and it is returned through
        /// nbrImported.
        /// </summary>
        private long _numImported = 0;
        private RefreshListingsHelper _refreshListingsHelper; 
        /// <summary>
        /// Length in days of each default GetSellerList window, forward from now and, for ended
        /// listings, back from now.
        /// </summary>
        private int MAX_DAYS_FOR_DURATION = 119;
        private bool _saveToDbInBackground;
        private BackgroundWorker bgBuilder;
        private BackgroundWorker bgProcessor;

        /// <summary>
        /// Set on the first DisplayProgress call that has a handler, and used as the base for the
        /// elapsed and remaining times.
        /// </summary>
        private DateTime? importStartedAt = null;
        private bool _refreshAccountEntries;
        private bool _refreshOrderAlso;
        private bool _importEndedListingsAlso;
        private bool _useGetSellerEventsApiCall = false;
        /// <summary>
        /// Per-account time saved as that account's ListingsRefreshedUpto setting once the
        /// processor catches up. The GetSellerList path sets it to the scan start, and the
        /// GetSellerEvents path sets it to the value returned by the API call.
        /// </summary>
        private DateTime processedUpto;

        //
        //  Signalled when processing is completed
        private ManualResetEvent bgProcessorCompletedEvent = new ManualResetEvent(true);

        /// <summary>
        /// Constructor
        /// </summary>
        public ImportListingsUseCaseHandler(bool refreshAccountEntries, bool refreshOrderAlso, bool importEndedListingsAlso)
        {
            // These flags stay fixed for the handler's lifetime, while the per-run inputs arrive
            // through ImportListings.
            _refreshAccountEntries = refreshAccountEntries;
            _refreshOrderAlso = refreshOrderAlso;
            _importEndedListingsAlso = importEndedListingsAlso;
        }

        /// <summary>
        /// Imports listings for the selected seller accounts, or only the ItemIDs specified in itemIdsToProcess
        /// </summary>
        /// <param name="itemIdsToProcess"></param>
        /// <param name="itemIdsToProductIds"></param>
        /// <param name="listOfSellerAccountsSelected"></param>
        /// <param name="useStartDateRange"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="forceRefresh"></param>
        /// <param name="saveToDbInBackground"></param>
        /// <param name="nbrImported"></param>
        /// <param name="progressMessageHandler"></param>
        /// <returns></returns>
        public UseCaseResponseType ImportListings(IDictionary<string, string> itemIdsToProcess, Dictionary<string, long> itemIdsToProductIds, List<string> listOfSellerAccountsSelected, bool? useStartDateRange, DateTime startDate, DateTime endDate, bool forceRefresh, bool saveToDbInBackground, out long nbrImported, IProgressMessageHandler progressMessageHandler = null)
        {
            // An out parameter must be assigned before anything can throw. The finally block
            // overwrites it with the real count.
            nbrImported = 0;

            _itemIdsToProcess = itemIdsToProcess;
            _listOfSellerAccountsSelected = listOfSellerAccountsSelected;
            _useStartDateRange = useStartDateRange;
            _startDate = startDate;
            _endDate = endDate;
            _forceRefresh = forceRefresh;
            _saveToDbInBackground = saveToDbInBackground;
            _progressMessageHandler = progressMessageHandler;
            _itemIdsToProductIds = itemIdsToProductIds;

            // A null list becomes an empty dictionary, so the Count check and the later Clear and
            // Add calls work. An empty list selects the account-wide path.
            if (_itemIdsToProcess == null)
            {
                _itemIdsToProcess = new Dictionary<string, string>();
            }

            // A fresh response for each run. Worker exceptions and API failures are added to it
            // while the import runs.
            _useCaseResponse = new UseCaseResponseType();
            _useCaseResponse.PerformanceDataObject.EntityName = EntityNameEnum.EbayData;

            // Records the inputs in the performance data. The labels depend on whether the range
            // applies to listing start times or end times.
            _useCaseResponse.PerformanceDataObject.AddInput("UseStartDateRange", useStartDateRange.HasValue ? useStartDateRange.ToString() : "Not specified");
            if (useStartDateRange.HasValue)
            {
                if (useStartDateRange.Value)
                {
                    _useCaseResponse.PerformanceDataObject.AddInput("Start date from", startDate.ToString());
                    _useCaseResponse.PerformanceDataObject.AddInput("Start date till", endDate.ToString());
                }
                else
                {
                    _useCaseResponse.PerformanceDataObject.AddInput("End date from", startDate.ToString());
                    _useCaseResponse.PerformanceDataObject.AddInput("End date till", endDate.ToString());
                }
            }
            _useCaseResponse.PerformanceDataObject.AddInput("ForceRefresh", forceRefresh.ToString());

            try
            {
                // Explicit ItemIDs bypass the seller accounts entirely. Only a helper response
                // with errors is merged, and the finally block still runs before the return.
                if (_itemIdsToProcess.Count > 0)
                {
                    UseCaseResponseType useCaseResponse = ImportOnlySpecifiedListings();
                    if (useCaseResponse.HasErrors())
                    {
                        _useCaseResponse.MergeResponse(useCaseResponse);
                    }
                    return _useCaseResponse;
                }
                
                //
                // When forceRefresh is specified, the GetSellerEvents API call is used to determine the ItemIDs that were revised
                // within the requested period; otherwise GetSellerList is called over the listing date ranges.
                //
                _useGetSellerEventsApiCall = _forceRefresh;
                
                // Blocks until both workers have reported completion.
                ImportListingsForAllSpecifiedSellerAccounts();
            }
            catch (Exception e)
            {
                // The message is shown first, then the exception is rethrown wrapped so the
                // original stays as InnerException. The finally block still runs.
                if (progressMessageHandler != null)
                {
                    progressMessageHandler.ShowProgressMessage(new ErrorMessageType(e.Message));
                }
                throw new Exception(e.Message, e);
            }
            finally
            {
                // Runs on success, on early return and on exception, so the count, site
                // configuration and performance data are saved in every case.
                nbrImported = _numImported;

                if (progressMessageHandler != null)
                {
                    _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Configuring additional eBay sites found based on Listings imported"));
                }

                //
                // Determine if there are additional sites on which current sellerList users might also have the inventory. Save these additional sites to SELLINGSITE table.
                //
                BLManager.SaveSitesInUseByListings(_progressMessageHandler);

                DbManager.SavePerformanceData(_useCaseResponse.PerformanceDataObject);
            }

            return _useCaseResponse;
        }

        /// <summary>
        /// Imports only specified listings, does not refer to account levels info at all.
        /// </summary>
        /// <returns></returns>
        private UseCaseResponseType ImportOnlySpecifiedListings()
        {
            // Synchronous single pass with no workers; the completion flags are not touched here.
            UseCaseResponseType useCaseResponse = new UseCaseResponseType();
            
            RefreshListingsHelper refreshListingsHelper = new RefreshListingsHelper(_progressMessageHandler);
            useCaseResponse = refreshListingsHelper.RefreshSpecifiedListings(_itemIdsToProcess, _itemIdsToProductIds, _forceRefresh);

            // Failures count as handled, so 10 imported and 2 in error gives 12.
            _numImported = Interlocked.Read(ref refreshListingsHelper.NumImported) + Interlocked.Read(ref refreshListingsHelper.NumInError);

            DisplayProgress();

            return useCaseResponse;
        }

        /// <summary>
        /// Starts the builder and the processor concurrently, then blocks the calling thread until
        /// both completion handlers have set their flags.
        /// </summary>
        private void ImportListingsForAllSpecifiedSellerAccounts()
        {
            // Reset so that a reused handler waits for this run's workers and not an earlier
            // run's.
            _builderThreadCompleted = false;
            _processorThreadCompleted = false;

            bgBuilder = new BackgroundWorker();
            bgBuilder.DoWork += new DoWorkEventHandler(Builder_DoWork);
            bgBuilder.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Builder_RunWorkerCompleted);
            bgBuilder.RunWorkerAsync();

            // The processor starts while the builder is still filling the list. It idles in
            // one-second sleeps whenever no new ItemIDs are available.
            bgProcessor = new BackgroundWorker();
            bgProcessor.DoWork += new DoWorkEventHandler(Processor_DoWork);
            bgProcessor.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Processor_RunWorkerCompleted);
            bgProcessor.RunWorkerAsync();

            //
            //  Wait for both the processors to be done...
            while (!_builderThreadCompleted || !_processorThreadCompleted)
            {
                // Polls once a second; nothing else wakes this loop.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Picks one message. While either worker runs it reports that listings are being
        /// determined, or the count with a time estimate. After both finish it reports the first
        /// error or the total.
        /// </summary>
        private void DisplayProgress()
        {
            if (_progressMessageHandler == null) return;
            // The first call starts the clock used for all later estimates.
            if (!importStartedAt.HasValue) importStartedAt = DateTime.UtcNow;

            double timeTakenSecs = 0;
            if (_progressMessageHandler != null)
            {
                if ((!_builderThreadCompleted) || !(_processorThreadCompleted))
                {
                    if (_itemIdsToProcess.Count == 0)
                    {
                        string msg = "Determining the total number of listings available to import...";
                        _progressMessageHandler.ShowProgressMessage(new InfoMessageType(msg));
                    }
                    else
                    {
                        // Estimates only when some are done and more remain: remaining = elapsed ×
                        // (total − done) / done. For example, 40 s for 100 of 500 gives 40 × 400 /
                        // 100 = 160 s.
                        if (_numImported > 0 && _itemIdsToProcess.Count > _numImported)
                        {
                            timeTakenSecs = (DateTime.UtcNow - importStartedAt.Value).TotalSeconds;
                            double timeToEstimateSecsLeft = (timeTakenSecs * (_itemIdsToProcess.Count - _numImported)) / _numImported;

                            _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Imported " + _numImported + " of " + _itemIdsToProcess.Count + " listings from eBay. Time taken so far: " + Math.Round(timeTakenSecs) + " secs, approx time remaining: " + Math.Round(timeToEstimateSecsLeft)  + " secs."));
                        }
                        else
                        {
                            _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Imported " + _numImported + " of " + _itemIdsToProcess.Count + " listings from eBay."));
                        }
                    }

                }
                else
                {
                    // Both workers have finished, so the message reflects the final state of the
                    // shared response.
                    if (_useCaseResponse.HasErrors())
                    {
                        _progressMessageHandler.ShowProgressMessage(new ErrorMessageType(_useCaseResponse.GetFirstErrorMessage));
                    }
                    else
                    {
                        timeTakenSecs = (DateTime.UtcNow - importStartedAt.Value).TotalSeconds;
                        _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Processed " + _itemIdsToProcess.Count + " listings from eBay in " + Math.Round(timeTakenSecs) + " secs."));
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. An exception thrown here reaches Builder_RunWorkerCompleted
        /// as e.Error.
        /// </summary>
        private void Builder_DoWork(object sender, DoWorkEventArgs e)
        {
            BuildListOfItemIDsToProcessForAllSpecifiedSellerAccounts();
        }

        private void Builder_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A builder exception is recorded as an error on the shared response instead of being
            // rethrown.
            if (e.Error != null)
            {
                _useCaseResponse.AddExceptionMessage(e.Error);
            }

            // Set even after an error, so the waiting loops still end.
            _builderThreadCompleted = true;
        }

        private void Processor_DoWork(object sender, DoWorkEventArgs e)
        {
            ImportSpecifiedListings();
        }

        private void Processor_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The work list is emptied under the lock before the completion flag is set.
                lock (_itemIdsToProcessLock)
                {
                    _itemIdsToProcess.Clear();
                }
                if (e.Error != null)
                {
                    // A processor exception is recorded on the shared response, like the
                    // builder's.
                    _useCaseResponse.AddExceptionMessage(e.Error);
                }

                _processorThreadCompleted = true;
            }
            finally
            {
                // signal that we are done here
                bgProcessorCompletedEvent.Set();
            }
        }

        private void BuildListOfItemIDsToProcessForAllSpecifiedSellerAccounts()
        {
            // Each run starts from an empty work list.
            lock (_itemIdsToProcessLock)
            {
                _itemIdsToProcess.Clear();
            }

            //
            //  Get all seller accounts
            DataTable dtSellerAccounts = DbManager.GetAllSellerAccounts();
            foreach (DataRow row in dtSellerAccounts.Rows)
            {
                //
                // Determine if we have received a signal that we should shutdown (probably user is shutting down the app)
                if (MainWindowViewModel.ShutdownInitiated)
                {
                    break;
                }
                
                string userId = Convert.ToString(row["UserID"]);
                bool isThisSellerAccountSelected = false;
                // A null or empty selection means that every account row is processed.
                if (_listOfSellerAccountsSelected == null || _listOfSellerAccountsSelected.Count == 0)
                {
                    isThisSellerAccountSelected = true;
                }
                else
                {
                    isThisSellerAccountSelected = _listOfSellerAccountsSelected.Contains(userId);
                }

                if (!isThisSellerAccountSelected) continue;

                // An account row with a NewUserID is imported under that ID instead. The row is
                // skipped when the new ID is itself in the selection list.
                if (!String.IsNullOrWhiteSpace(Convert.ToString(row["NewUserID"])))
                {
                    string newUserId = Convert.ToString(row["NewUserID"]);
                    if (_listOfSellerAccountsSelected != null && _listOfSellerAccountsSelected.Contains(newUserId)) continue;
                    
                    userId = newUserId;
                }

                string sellersRegisteredSiteName = Convert.ToString(row["Site"]);
                // The Site column must hold a SiteCodeType member name. Otherwise Enum.Parse
                // throws and the builder ends with that error.
                SiteCodeType sellersRegisteredSiteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), sellersRegisteredSiteName);
                DetermineItemsToImportForSpecifiedSellerAccount(userId, Convert.ToString(row["eBayAuthToken"]), sellersRegisteredSiteCode);
                Ensure.IsTrue(_useCaseResponse.IsSuccessful(), _useCaseResponse.GetFirstErrorMessage, false, LogManager);



                // Waits until the processor has handled as many items as the list holds, so this
                // account's setting is saved only after its listings were refreshed. On shutdown,
                // or when the processor ends first, it stops without saving.
                bool isDone = false;
                while (!MainWindowViewModel.ShutdownInitiated && !_processorThreadCompleted)
                {
                    lock (_itemIdsToProcessLock)
                    {
                        if (_numImported >= _itemIdsToProcess.Count)
                        {
                            isDone = true;
                            break;
                        }
                    }
                    Thread.Sleep(1000);
                }

                if (isDone)
                {
                    // The key is "ListingsRefreshedUpto_" plus the UserID, and the value is stored
                    // as a tick count.
                    var settingName = SettingNameEnum.ListingsRefreshedUpto.ToString() + "_" + userId;
                    DbManager.SaveSettings(settingName, processedUpto.Ticks.ToString());
                }
            }
        }

        private void DetermineItemsToImportForSpecifiedSellerAccount(string userId, string eBayAuthToken, SiteCodeType sellersRegisteredSiteCode)
        {
            // The GetSellerEvents path sets processedUpto itself.
            if (_useGetSellerEventsApiCall)
            {
                MakeGetSellerEventsApiCall(userId, eBayAuthToken, sellersRegisteredSiteCode);
                return;
            }

            // GetSellerList returns the listings as they are now, so the builder saves this time
            // per account.
            processedUpto = DateTime.UtcNow;

            // An explicit range is used once, as given.
            if (_useStartDateRange.HasValue)
            {
                DetermineItemsToImportWithinSpecifiedDateRange(userId, eBayAuthToken, sellersRegisteredSiteCode, _useStartDateRange.Value, _startDate, _endDate);
            }
            else
            {
                // Import Listings ending within the maximum duration into the future
                bool IsUsingStartDate = false;
                DateTime StartDate = DateTime.UtcNow;
                DateTime EndDate = StartDate.AddDays(MAX_DAYS_FOR_DURATION);
                DetermineItemsToImportWithinSpecifiedDateRange(userId, eBayAuthToken, sellersRegisteredSiteCode, IsUsingStartDate, StartDate, EndDate);

                if (_importEndedListingsAlso)
                {
                    // Import Listings that ended within the maximum duration in the past
                    IsUsingStartDate = false;
                    EndDate = DateTime.UtcNow;
                    StartDate = EndDate.AddDays(0 - MAX_DAYS_FOR_DURATION);
                    DetermineItemsToImportWithinSpecifiedDateRange(userId, eBayAuthToken, sellersRegisteredSiteCode, IsUsingStartDate, StartDate, EndDate);
                }
            }
        }

        private void DetermineItemsToImportWithinSpecifiedDateRange(string userId, string eBayAuthToken, SiteCodeType sellersRegisteredSiteCode, bool IsUsingStartDate, DateTime StartDate, DateTime EndDate)
        {
            DateTime? fromTime = null;
            DateTime? toTime = null;
            DateTime? endFromTime = null;
            DateTime? endToTime = null;
            // Only one pair of bounds is set and the other stays null, so GetSellerList filters by
            // either start time or end time.
            if (IsUsingStartDate)
            {
                fromTime = StartDate;
                toTime = EndDate;
            }
            else
            {
                endFromTime = StartDate;
                endToTime = EndDate;
                
                // Without ended listings, an end-time window is clamped to begin at now and
                // skipped if it then ends before it starts. For example, ten days ago to five days
                // ago becomes now to five days ago, and the method returns with no call.
                if (!_importEndedListingsAlso)
                {
                    if (endFromTime < DateTime.UtcNow)
                    {
                        endFromTime = DateTime.UtcNow;
                    }

                    if (endToTime < endFromTime)
                    {
                        return;
                    }
                }
            }

            // Pages are numbered from 1 because the counter is incremented before the first call.
            int pageNumber = 0;
            var api = ApiManager.CreateInstanceWithAuthToken(eBayAuthToken, userId);
            while (true)
            {
                pageNumber++;
                DisplayProgress();

                // Stops paging once the processor has finished, since nothing would consume
                // further ItemIDs.
                if (_processorThreadCompleted)
                {
                    return;
                }

                //
                // Make API call to ebay to obtain the Listings for this user
                MyApiResponseType response = api.GetSellerList(sellersRegisteredSiteCode, fromTime, toTime, endFromTime, endToTime, pageNumber);
                
                //
                //  if lets say the eBay UserID specified was an eBay ID, or did not belong to a seller account
                //      then stop doing futher processing with this seller account
                if (!response.IsSuccessful())
                {
                    // The error goes to the shared response, and paging for this window stops.
                    _useCaseResponse.AddErrorMessage(response.GetFirstErrorMessage);
                    return;
                }

                //
                // Collect the ItemIDs returned on this page
                GetSellerListResponseType getSellerListResponse = response.ApiResponse as GetSellerListResponseType;

                lock (_itemIdsToProcessLock)
                {
                    // ItemIDs repeated across pages or windows are kept once, with the first
                    // UserID seen.
                    foreach (ItemType item in getSellerListResponse.ItemArray)
                    {
                        if (!_itemIdsToProcess.ContainsKey(item.ItemID))
                        {
                            _itemIdsToProcess.Add(item.ItemID, userId);
                        }
                    }
                }

                //
                // Continue while more pages are available
                if (getSellerListResponse.HasMoreItemsSpecified && getSellerListResponse.HasMoreItems)
                {
                    continue;
                }
                else
                {
                    break;
                }
            }
        }

        private void ImportSpecifiedListings()
        {
            DataTable dtSellerAccounts = DbManager.GetAllSellerAccounts();

            _numImported = 0;
            long _alreadyTotallyImported = 0;
            HashSet<string> alreadyProcessed = new HashSet<string>();
            // Loops while the builder is still running or the handled count is below the list
            // size, and leaves early on shutdown.
            while (!MainWindowViewModel.ShutdownInitiated && (!_builderThreadCompleted || _numImported < _itemIdsToProcess.Count))
            {
                DisplayProgress();

                // Each pass rescans the whole list under the lock. Seen ItemIDs count toward the
                // total and the rest form the next batch. For example, with 300 listed and 200
                // seen, the count is 200 and the batch holds 100.
                _alreadyTotallyImported = 0;
                Dictionary<string, string> itemIDsBatch = new Dictionary<string, string>();
                lock (_itemIdsToProcessLock)
                {
                    foreach (string itemID in _itemIdsToProcess.Keys)
                    {
                        if (alreadyProcessed.Contains(itemID))
                        {
                            _alreadyTotallyImported++;
                            continue;
                        }
                        itemIDsBatch.Add(itemID, _itemIdsToProcess[itemID]);
                        alreadyProcessed.Add(itemID);
                    }
                }
                // Covers only earlier batches until the current batch's counters are added below.
                _numImported = _alreadyTotallyImported;

                // Nothing new yet, so the processor waits a second for the builder.
                if (itemIDsBatch.Count == 0)
                {
                    Thread.Sleep(1000);
                    continue;
                }

                // A new helper is created for each batch, so its counters cover only this batch
                // and earlier batches come from _alreadyTotallyImported.
                _refreshListingsHelper = new RefreshListingsHelper(_progressMessageHandler);
                _refreshListingsHelper.RefreshSpecifiedListings(itemIDsBatch, _itemIdsToProductIds, _forceRefresh);

                // For example, 200 earlier plus 95 imported plus 5 in error gives 300. That equals
                // the list size and ends the loop once the builder is done.
                _numImported = _alreadyTotallyImported + Interlocked.Read(ref _refreshListingsHelper.NumImported) + Interlocked.Read(ref _refreshListingsHelper.NumInError);
            }

            DisplayProgress();
        }

        private bool MakeGetSellerEventsApiCall(string userId, string eBayAuthToken, SiteCodeType sellersRegisteredSiteCode)
        {
            var api = ApiManager.CreateInstanceWithAuthToken(eBayAuthToken, userId);

            // With no range given, the window is the 48 hours ending now. The shared _startDate
            // and _endDate fields are overwritten.
            if (!_useStartDateRange.HasValue)
			{
				_endDate = DateTime.UtcNow;

                _startDate = _endDate.AddHours(-48);
            }
            // processedUpto is both the query start and the out value from the call, which becomes
            // the account's saved setting.
            processedUpto = _startDate;

            if (MainWindowViewModel.ShutdownInitiated)
            {
                return false;
            }

            //
            // Get all items that were revised within the requested period
            Collection<string> itemIDs;
            MyApiResponseType response = api.GetSellerEvents(out itemIDs, sellersRegisteredSiteCode, processedUpto, _endDate, out processedUpto);
            // A failure is merged into the shared response, shown if a handler exists, and
            // contributes no ItemIDs.
            if (!response.IsSuccessful())
            {
                _useCaseResponse.MergeResponse(response);
                if (_progressMessageHandler != null) _progressMessageHandler.ShowProgressMessage(new ErrorMessageType(response.GetFirstErrorMessage));
                return false;
            }

            // Every ItemID is checked with _endDate as its revision time.
            foreach (string itemID in itemIDs)
            {
                AddToItemIdsToProcessList(itemID, userId, _endDate);
            }
            return true;
        }


        private void AddToItemIdsToProcessList(string itemID, string userId, DateTime dtLastRevised)
        {
            // ItemIDs already queued are skipped before the database lookup.
            if (_itemIdsToProcess.ContainsKey(itemID))
            {
                return;
            }

            // The caller passes the window end as dtLastRevised, so an item is skipped only if its
            // stored refresh is later than that end.
            if (IsAlreadyLatestInDb(itemID, dtLastRevised))
            {
                LogManagerType.LogDebug(LogManager, "Item: " + itemID + " is already latest in database.");
            }
            else
            {
                lock (_itemIdsToProcessLock)
                {
                    _itemIdsToProcess.Add(itemID, userId);
                }
            }
        }


        /// <summary>
        /// Returns true only when the first matching row has a non-null DateLastRefreshed strictly
        /// later than dtLastRevised. A missing row or equal times return false.
        /// </summary>
        private bool IsAlreadyLatestInDb(string itemID, DateTime dtLastRevised)
        {
            DataTable dtListing = DbManager.GetListingByeBayItemID(itemID);

            if (dtListing == null || dtListing.Rows.Count == 0)
            {
                return false;
            }

            if (dtListing.Rows[0]["DateLastRefreshed"] == DBNull.Value)
            {
                return false;
            }

            DateTime dateLastRefreshed = Convert.ToDateTime(dtListing.Rows[0]["DateLastRefreshed"]);
            if (dtLastRevised < dateLastRefreshed)
            {
                return true;
            }

            return false;
        }
    }
}
