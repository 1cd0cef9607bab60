using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Common;
using Main.DatabaseManager;
using Main.DataObject;
using Main.UseCaseHandlers;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    /// <summary>
    /// Type of MainWindowViewModel._queueProcessor, the processor of the Queue table's entries.
    /// Every running program keeps its session row (ClientComputerSessions) pinged; the one session
    /// in the queue processor role takes the ready entries one by one, runs the work of each
    /// request code, and marks the entry completed, or puts it back to ready when the work failed.
    /// The same thread sends the listings scheduled with this program when their time comes.
    /// </summary>
    public class QueueProcessor
    {
        #region Fields
        /// <summary>
        /// How often the session pings and looks for ready entries.
        /// </summary>
        private static readonly TimeSpan POLL_INTERVAL = TimeSpan.FromSeconds(30);

        /// <summary>
        /// The eBayUserID that InsertRefreshFeesWeeklyQueueEntries stores for every seller account.
        /// </summary>
        private const string ALL_SELLER_ACCOUNTS = "All";

        private readonly BaseSQLServerDatabaseManagerType _dbManager;
        private readonly Action<string> _showStatus;
        private readonly Func<DateTime?> _sendScheduledListings;
        private readonly string _sessionID = Guid.NewGuid().ToString();
        private readonly ManualResetEvent _stopRequested = new ManualResetEvent(false);
        private Thread _thread;
        private bool _wasInQueueProcessorRole;
        #endregion

        #region Constructors
        /// <param name="showStatus">Shows what the processor is doing (the status bar).</param>
        /// <param name="sendScheduledListings">Sends the scheduled listings whose time has come and
        /// returns when the next one is due, or null; null when there is nothing to send.</param>
        public QueueProcessor(BaseSQLServerDatabaseManagerType dbManager, Action<string> showStatus, Func<DateTime?> sendScheduledListings)
        {
            _dbManager = dbManager;
            _showStatus = showStatus;
            _sendScheduledListings = sendScheduledListings;
        }
        #endregion

        #region Start and stop
        /// <summary>
        /// Saves this computer's session and starts the processor's thread.
        /// </summary>
        public void Start()
        {
            _dbManager.SaveComputerSession(_sessionID, true, null, null);
            _thread = new Thread(Run);
            _thread.IsBackground = true;
            _thread.Name = "QueueProcessor";
            // The scheduled listings are sent through the listing editor's view models.
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
        }

        /// <summary>
        /// Stops the thread after the work in hand, waiting a few seconds at most, and saves the
        /// session as logged out, which gives up the processor role. An entry left in progress is
        /// put back to ready by the next processor's start.
        /// </summary>
        public void Stop()
        {
            _stopRequested.Set();
            if (_thread != null)
            {
                _thread.Join(TimeSpan.FromSeconds(5));
            }
            try
            {
                _dbManager.SaveComputerSession(_sessionID, false, null, null);
            }
            catch (Exception ex)
            {
                LogManagerType.LogException(BaseUseCaseHandler.LogManager, ex);
            }
        }

        /// <summary>
        /// Switch Database: the session is saved as logged out of the database left, which gives up
        /// the processor role there, and, once switchDatabase has set the new database up, saved in
        /// it as Start does. The processor then takes its role there as at the start.
        /// </summary>
        public void SwitchDatabase(Action switchDatabase)
        {
            _dbManager.SaveComputerSession(_sessionID, false, null, null);
            switchDatabase();
            _dbManager.SaveComputerSession(_sessionID, true, null, null);
            _wasInQueueProcessorRole = false;
        }

        private bool IsStopRequested
        {
            get { return _stopRequested.WaitOne(0); }
        }

        private void Run()
        {
            while (!IsStopRequested)
            {
                TimeSpan wait = POLL_INTERVAL;
                try
                {
                    _dbManager.UpdateMyPingTime(_sessionID);
                    if (_dbManager.IsInQueueProcessorRole(_sessionID, true, null, null))
                    {
                        if (!_wasInQueueProcessorRole)
                        {
                            // Entries a stopped processor left in progress are taken again, and
                            // the recurring system tasks are seeded where none is waiting.
                            _dbManager.UpdateInProgressQueueEntriesToReady();
                            _dbManager.InsertSystemTasksInQueue();
                            _wasInQueueProcessorRole = true;
                        }
                        ProcessReadyEntries();
                        wait = SendScheduledListings(wait);
                    }
                    else
                    {
                        _wasInQueueProcessorRole = false;
                        ShowStatus("Queue processed by " + _dbManager.GetCurrentQueueProcessorComputerName());
                    }
                }
                catch (Exception ex)
                {
                    LogManagerType.LogException(BaseUseCaseHandler.LogManager, ex);
                    ShowStatus("Queue: " + ex.Message);
                }
                _stopRequested.WaitOne(wait);
            }
        }

        /// <summary>
        /// Returns how long to wait: until the next scheduled listing is due, if that comes sooner.
        /// </summary>
        private TimeSpan SendScheduledListings(TimeSpan wait)
        {
            DateTime? nextScheduleTime = _sendScheduledListings();
            if (nextScheduleTime.HasValue)
            {
                TimeSpan untilNext = nextScheduleTime.Value - DateTime.UtcNow;
                if (untilNext < wait)
                {
                    wait = untilNext > TimeSpan.Zero ? untilNext : TimeSpan.Zero;
                }
            }
            return wait;
        }

        private void ShowStatus(string status)
        {
            if (_showStatus != null)
            {
                _showStatus(status);
            }
        }
        #endregion

        #region Processing
        /// <summary>
        /// Takes the ready entries until none is due. An entry whose work failed stays in progress
        /// until the pass ends, so that the pass goes on with the others; it is then put back to
        /// ready with them and tried again on the next pass. Returns the number of entries
        /// completed.
        /// </summary>
        internal int ProcessReadyEntries()
        {
            int nbrCompleted = 0;
            int nbrFailed = 0;
            QueueEntryDOType entry;
            while (!IsStopRequested && (entry = _dbManager.GetNextQueueEntry()) != null)
            {
                // A long pass keeps the role: a session not pinged for 15 minutes loses it.
                _dbManager.UpdateMyPingTime(_sessionID);
                if (ProcessEntry(entry))
                {
                    nbrCompleted++;
                }
                else
                {
                    nbrFailed++;
                }
            }
            if (nbrFailed > 0)
            {
                _dbManager.UpdateInProgressQueueEntriesToReady();
            }
            else
            {
                ShowStatus("Queue: idle");
            }
            return nbrCompleted;
        }

        /// <summary>
        /// Runs the entry's work; on success marks it completed and schedules the next run of a
        /// recurring system task. Returns false when the work failed.
        /// </summary>
        internal bool ProcessEntry(QueueEntryDOType entry)
        {
            ShowStatus("Queue: " + entry.RequestCode + "...");
            bool succeeded;
            string message;
            try
            {
                succeeded = Execute(entry, out message);
            }
            catch (Exception ex)
            {
                succeeded = false;
                message = ex.Message;
            }

            if (!succeeded)
            {
                LogManagerType.LogError(BaseUseCaseHandler.LogManager, "Queue entry " + entry.EntryID + " (" + entry.RequestCode + ") failed: " + message);
                ShowStatus("Queue: " + entry.RequestCode + " failed, to be tried again: " + message);
                return false;
            }

            entry.CompletionStatus = CompletionStatusCodeType.Success;
            entry.CompletionMessage = message;
            _dbManager.UpdateQueueEntryStatusToCompleted(entry);

            if (!entry.IsOneTimeOnly && !entry.IsUserCreated)
            {
                ScheduleNextRun(entry);
            }
            else if (entry.RequestCode == RequestCodeType.ImportListingsForTheWeek || entry.RequestCode == RequestCodeType.RefreshFeesForTheWeek)
            {
                // The weekly imports and fee refreshes of a new system are seeded while this
                // setting is blank; it is set once all of them have completed.
                if (_dbManager.AreAllImportListingsOneTimeEntriesCompleted() && _dbManager.AreAllRefreshFeesOneTimeEntriesCompleted())
                {
                    _dbManager.SaveSettings(SettingNameEnum.SystemSuccessfullyConfiguredOn.ToString(), DateTime.UtcNow.ToString());
                }
            }
            return true;
        }

        /// <summary>
        /// A recurring system task runs again after its frequency (SaveSystemTasksSchedulingPlan,
        /// in hours). Without a frequency none is queued here; InsertSystemTasksInQueue seeds the
        /// task again at the next start.
        /// </summary>
        private void ScheduleNextRun(QueueEntryDOType entry)
        {
            double frequencyInHours = GetFrequencyInHours(entry.RequestCode);
            if (frequencyInHours <= 0)
            {
                return;
            }

            QueueEntryDOType nextEntry = new QueueEntryDOType();
            nextEntry.RequestCode = entry.RequestCode;
            nextEntry.Priority = entry.Priority;
            nextEntry.SiteID = entry.SiteID;
            nextEntry.eBayUserID = entry.eBayUserID;
            nextEntry.ScheduledTime = DateTime.UtcNow.AddHours(frequencyInHours);
            _dbManager.InsertQueueEntry(nextEntry);
        }

        /// <summary>
        /// The setting is named after the request code, e.g. RefreshStoreFrequency; the
        /// compatibilities' is RefreshCompatibilitiesFrequency. Returns 0 when it is not set.
        /// </summary>
        private double GetFrequencyInHours(RequestCodeType requestCode)
        {
            string settingName = requestCode == RequestCodeType.RefreshCompatibilitiesSearchNamesAndValues
                ? SettingNameEnum.RefreshCompatibilitiesFrequency.ToString()
                : requestCode + "Frequency";
            double frequencyInHours;
            // The plan stores the hours with the current culture.
            if (!double.TryParse(_dbManager.GetSettingValue(settingName), out frequencyInHours))
            {
                return 0;
            }
            return frequencyInHours;
        }
        #endregion

        #region Work of each request code
        /// <summary>
        /// Each request code's work is in a method of its own. Returns false when the work failed;
        /// message is then its error, else how it went (or null).
        /// </summary>
        private bool Execute(QueueEntryDOType entry, out string message)
        {
            switch (entry.RequestCode)
            {
                case RequestCodeType.ImportListingsForTheWeek:
                    return Report(ImportListingsForTheWeek(entry), out message);
                case RequestCodeType.ImportBestOffers:
                    return Report(ImportBestOffers(entry), out message);
                case RequestCodeType.RefreshFees:
                case RequestCodeType.RefreshFeesForTheWeek:
                    return Report(RefreshFees(entry), out message);
                case RequestCodeType.RefreshFeedbackReceived:
                    return Report(RefreshFeedbackReceived(entry), out message);
                case RequestCodeType.GetUserPreferences:
                    return Report(GetUserPreferences(entry), out message);
                case RequestCodeType.GetSellerProfiles:
                    return Report(GetSellerProfiles(entry), out message);
                case RequestCodeType.RefreshStore:
                    return Report(RefreshStore(entry), out message);
                case RequestCodeType.RefresheBayDetails:
                    return Report(RefresheBayDetails(entry), out message);
                case RequestCodeType.RefreshCategories:
                    return Report(RefreshCategories(entry), out message);
                case RequestCodeType.RefreshCategorySpecifics:
                    return Report(RefreshCategorySpecifics(entry), out message);
                case RequestCodeType.RefreshDescriptionTemplates:
                    return Report(RefreshDescriptionTemplates(entry), out message);
                case RequestCodeType.RefreshCompatibilitiesSearchNamesAndValues:
                    return Report(RefreshCompatibilities(entry), out message);
                case RequestCodeType.RefreshCharities:
                    return Report(RefreshCharities(entry), out message);
                case RequestCodeType.ExecuteAutomationRules:
                    return Report(ExecuteAutomationRules(), out message);
                case RequestCodeType.RefreshListings:
                    return Report(RefreshListings(entry), out message);
                case RequestCodeType.RefreshOrders:
                    return Report(RefreshOrders(entry, true), out message);
                case RequestCodeType.RefreshNotPaidOrNotShippedSales:
                    return Report(RefreshOrders(entry, false), out message);
                case RequestCodeType.ClearOldMessages:
                    return ClearOldMessages(out message);
                case RequestCodeType.LeaveAutomaticFeedback:
                    return Report(LeaveAutomaticFeedback(entry), out message);
                case RequestCodeType.BackupDatabase:
                    return BackupDatabase(out message);
                case RequestCodeType.RefreshPromotionalSaleDetails:
                    return Report(RefreshPromotionalSaleDetails(entry), out message);
            }
            message = "No work for request code " + entry.RequestCode;
            return false;
        }

        /// <summary>
        /// A handler's work failed when its response holds an error; the message is that error,
        /// else the response's first message.
        /// </summary>
        private static bool Report(UseCaseResponseType response, out string message)
        {
            if (response.HasErrors())
            {
                message = response.GetFirstErrorMessage;
                return false;
            }
            List<AbstractMessageType> messages = response.Messages;
            message = messages.Count > 0 ? messages[0].Content : null;
            return true;
        }

        /// <summary>
        /// The entry's seller account, or every seller account when it names none (or "All").
        /// </summary>
        private List<string> GetSellerAccounts(QueueEntryDOType entry)
        {
            List<string> sellerAccounts = new List<string>();
            if (!string.IsNullOrWhiteSpace(entry.eBayUserID) && entry.eBayUserID != ALL_SELLER_ACCOUNTS)
            {
                sellerAccounts.Add(entry.eBayUserID);
                return sellerAccounts;
            }
            DataTable dtSellerAccounts = _dbManager.GetAllSellerAccounts(false);
            if (dtSellerAccounts != null)
            {
                foreach (DataRow drSellerAccount in dtSellerAccounts.Rows)
                {
                    sellerAccounts.Add(Convert.ToString(drSellerAccount["UserID"]));
                }
            }
            return sellerAccounts;
        }

        /// <summary>
        /// The entry's site, or every site configured (eBay Motors goes with the US).
        /// </summary>
        private List<SiteCodeType> GetSites(QueueEntryDOType entry)
        {
            List<SiteCodeType> sites = new List<SiteCodeType>();
            if (entry.SiteID.HasValue)
            {
                sites.Add(entry.SiteID.Value);
                return sites;
            }
            foreach (string siteCode in _dbManager.GetSitesConfigured(true))
            {
                SiteCodeType site;
                if (Enum.TryParse(siteCode, out site))
                {
                    sites.Add(site);
                }
            }
            return sites;
        }

        private UseCaseResponseType ImportListingsForTheWeek(QueueEntryDOType entry)
        {
            UseCaseResponseType response = new UseCaseResponseType();
            ImportInitialListingsUseCaseHandler handler = new ImportInitialListingsUseCaseHandler();
            foreach (string eBayUserID in GetSellerAccounts(entry))
            {
                long nbrImported;
                response.MergeResponse(handler.ImportListings(eBayUserID, entry.StartDate_01.Value, entry.EndDate_01.Value, out nbrImported));
            }
            return response;
        }

        private UseCaseResponseType ImportBestOffers(QueueEntryDOType entry)
        {
            return new ImportBestOffersUseCaseHandler().ImportBestOffers(GetSellerAccounts(entry), entry.eBayItemID, false);
        }

        /// <summary>
        /// The weekly entries carry their window; the recurring refresh covers the time since its
        /// last run (its frequency, or a day).
        /// </summary>
        private UseCaseResponseType RefreshFees(QueueEntryDOType entry)
        {
            DateTime endDate = entry.EndDate_01 ?? DateTime.UtcNow;
            DateTime startDate;
            if (entry.StartDate_01.HasValue)
            {
                startDate = entry.StartDate_01.Value;
            }
            else
            {
                double frequencyInHours = GetFrequencyInHours(RequestCodeType.RefreshFees);
                startDate = endDate.AddHours(-(frequencyInHours > 0 ? frequencyInHours : 24));
            }
            return new RefreshAccountUseCaseHandler().RefreshAccount(GetSellerAccounts(entry), startDate, endDate, null);
        }

        private UseCaseResponseType RefreshFeedbackReceived(QueueEntryDOType entry)
        {
            return new RefreshFeedbackReceivedUseCaseHandler().RefreshFeedbackReceived(GetSellerAccounts(entry), false, null);
        }

        private UseCaseResponseType GetUserPreferences(QueueEntryDOType entry)
        {
            return new RefreshUserPreferencesUseCaseHandler().ExecuteRefreshUserPreferences(GetSellerAccounts(entry), false, null);
        }

        private UseCaseResponseType GetSellerProfiles(QueueEntryDOType entry)
        {
            return new GetSellerProfilesUseCaseHandler().GetSellerProfiles(GetSellerAccounts(entry), entry.SiteID, null);
        }

        private UseCaseResponseType RefreshStore(QueueEntryDOType entry)
        {
            return new RefreshStoreUseCaseHandler().RefreshStore(GetSellerAccounts(entry), null);
        }

        private UseCaseResponseType RefresheBayDetails(QueueEntryDOType entry)
        {
            return new RefresheBayDetailsUseCaseHandler().RefresheBayDetails(GetSites(entry), false, null);
        }

        private UseCaseResponseType RefreshCategories(QueueEntryDOType entry)
        {
            return new RefreshCategoriesUseCaseHandler().RefreshCategories(GetSites(entry), false, null);
        }

        private UseCaseResponseType RefreshCategorySpecifics(QueueEntryDOType entry)
        {
            return new RefreshCategorySpecificsUseCaseHandler().RefreshCategorySpecifics(GetSites(entry), entry.CategoryID, false, null);
        }

        private UseCaseResponseType RefreshDescriptionTemplates(QueueEntryDOType entry)
        {
            return new RefreshDescriptionTemplatesUseCaseHandler().RefreshDescriptionTemplates(GetSites(entry), entry.CategoryID, false, null);
        }

        private UseCaseResponseType RefreshCompatibilities(QueueEntryDOType entry)
        {
            return new RefreshCompatibilitiesUseCaseHandler().RefreshCompatibilities(GetSites(entry), entry.CategoryID, false, null);
        }

        private UseCaseResponseType RefreshCharities(QueueEntryDOType entry)
        {
            return new RefreshCharitiesUseCaseHandler().RefreshCharities(GetSites(entry), false, null);
        }

        /// <summary>
        /// Runs the rules of the listings whose rule has not run yet, for subscribers to the
        /// automation rules; a listing that has not ended keeps its rule pending.
        /// </summary>
        private UseCaseResponseType ExecuteAutomationRules()
        {
            UseCaseResponseType response = new UseCaseResponseType();
            if (!BLManager.IsFeatureAvailableToUser(FeatureIDEnum.ListingAndFeedbackAutomationRules))
            {
                response.AddInfoMessage(BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.ListingAndFeedbackAutomationRules).Content);
                return response;
            }
            DataTable dtListingRules = _dbManager.GetAllListingRulesPendingExecution();
            if (dtListingRules != null)
            {
                foreach (DataRow drListingRule in dtListingRules.Rows)
                {
                    response.MergeResponse(BLManager.ExecuteListingAutomationRule(Convert.ToInt64(drListingRule["ListingID"])));
                }
            }
            return response;
        }

        /// <summary>
        /// The listings revised on eBay lately (GetSellerEvents, from where the last refresh got).
        /// </summary>
        private UseCaseResponseType RefreshListings(QueueEntryDOType entry)
        {
            long nbrImported;
            return new ImportListingsUseCaseHandler(false, false, false).ImportListings(null, null, GetSellerAccounts(entry), null,
                DateTime.UtcNow, DateTime.UtcNow, true, false, out nbrImported);
        }

        /// <summary>
        /// In refresh mode, the orders modified in the last 30 days; otherwise the orders created in
        /// the last 90 days, which after an upgrade reads again the sales not yet paid or shipped.
        /// </summary>
        private UseCaseResponseType RefreshOrders(QueueEntryDOType entry, bool inRefreshMode)
        {
            return new ImportOrdersUseCaseHandler().ImportOrders(GetSellerAccounts(entry), false, null, null, false, inRefreshMode);
        }

        private bool ClearOldMessages(out string message)
        {
            _dbManager.ClearOldMessages();
            message = null;
            return true;
        }

        /// <summary>
        /// Leaves the feedback for the sale line the entry names, for subscribers to the feedback
        /// automation.
        /// </summary>
        private UseCaseResponseType LeaveAutomaticFeedback(QueueEntryDOType entry)
        {
            if (!BLManager.IsFeatureAvailableToUser(FeatureIDEnum.ListingAndFeedbackAutomationRules))
            {
                UseCaseResponseType response = new UseCaseResponseType();
                response.AddInfoMessage(BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.ListingAndFeedbackAutomationRules).Content);
                return response;
            }
            return new LeaveAutomaticFeedbackUseCaseHandler().LeaveFeedback(entry.OrderLineItemID);
        }

        /// <summary>
        /// A full backup to the folder the database manager chooses, as Tools, Options does.
        /// </summary>
        private bool BackupDatabase(out string message)
        {
            string errorMessage, actualBackupFileFullPath;
            _dbManager.BackupDatabase(null, out errorMessage, out actualBackupFileFullPath);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                message = "Database backup failed: " + errorMessage;
                return false;
            }
            message = "Database backed up to " + actualBackupFileFullPath;
            return true;
        }

        private UseCaseResponseType RefreshPromotionalSaleDetails(QueueEntryDOType entry)
        {
            return new RefreshPromotionalSaleDetailsUseCaseHandler().RefreshPromotionalSaleDetailsForSpecifiedSellers(GetSellerAccounts(entry), null);
        }
        #endregion
    }
}
