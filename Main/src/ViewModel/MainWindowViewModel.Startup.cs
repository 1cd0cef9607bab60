using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using Common;
using Main.DatabaseManager;
using Main.Helper;
using Main.NormeVel;
using eBayAPIManager;

namespace Main.ViewModel
{
    /// <summary>
    /// The start: the main window creates this view model, which runs the start-up steps in order
    /// and holds the screens open in the main window.
    /// </summary>
    public partial class MainWindowViewModel : BaseViewModel
    {
        #region Setup file
        internal static string ComputerName;
        internal static string InstanceName;
        internal static bool IsNTAuthentication = true;
        internal static string Username;
        internal static string Password;
        internal static string DatabaseName;
        #endregion

        #region Preferences read at start-up
        internal static int MaxCharsForSKU;
        internal static int MaxCharsForTitle;
        internal static int MaxCharsForSubTitle;
        internal static int SelectedPictureHeight;
        internal static int SelectedPictureWidth;

        public bool ShowSKU { get; set; }
        public bool ShowConditionDescription { get; set; }
        public bool ShowLotSize { get; set; }
        public bool ShowAvgUnitCost { get; set; }
        public bool ShowPictures { get; set; }
        public bool ShowTheme { get; set; }
        public bool ShowVisitorCounter { get; set; }
        public bool ShowNotes { get; set; }
        public bool ShowStorageLocationBin { get; set; }
        public bool ShowCustomFields { get; set; }
        public bool EnableListingAutomationRules { get; set; }
        public bool EnableFeedbackAutomationRules { get; set; }
        public bool DoNotCopyPicturesOnDuplicate { get; set; }
        public bool DoNotCopyTitleOnDuplicate { get; set; }
        public bool DoNotCopyDescriptionOnDuplicate { get; set; }
        public bool DoNotCopySKUOnDuplicate { get; set; }
        public bool AppendRandomStringOnDuplicate { get; set; }
        public string CurrentTheme { get; set; }
        public string CurrentColorScheme { get; set; }

        private bool _showSalesOptions;
        private bool _showInventoryOptions;
        private bool _showConsignor;
        private bool _showAmznProductDetails;
        private string _splashScreenVisibility;
        private string _windowTitle;

        public int SelectedFontSize
        {
            get { return _selectedFontSize; }
            set { SetNotifyingProperty(() => SelectedFontSize, ref _selectedFontSize, value); }
        }

        /// <summary>
        /// The preference is shared by all views through BaseViewModel.ShowToolTips.
        /// </summary>
        public new bool ShowToolTips
        {
            get { return BaseViewModel.ShowToolTips; }
            set
            {
                BaseViewModel.ShowToolTips = value;
                OnPropertyChanged("ShowToolTips");
            }
        }

        internal static SubscriptionLevelEnum SubscriptionLevel
        {
            get { return _subscriptionLevel; }
            set { _subscriptionLevel = value; }
        }
        #endregion

        #region Main window
        public static MainWindowViewModel Instance
        {
            get { return _mainWindowViewModel; }
        }

        public string WindowTitle
        {
            get { return _windowTitle; }
            set { SetNotifyingProperty(() => WindowTitle, ref _windowTitle, value); }
        }

        public string DatabaseConnectedTo
        {
            get { return _databaseConnectedTo; }
            set { SetNotifyingProperty(() => DatabaseConnectedTo, ref _databaseConnectedTo, value); }
        }

        /// <summary>
        /// A setup file is written once setup has completed on this computer.
        /// </summary>
        private bool SetupCompletedSuccessfully
        {
            get { return !IsFirstRunOnLocalMachine(); }
        }
        #endregion

        #region Start-up
        public MainWindowViewModel()
            : base(null)
        {
            _mainWindowViewModel = this;
            Header = ApplicationName;
            IsMainWindowVisible = false;
            SplashMessage = "Starting. Please stand by...";

            SetupEnvironment();
            WindowTitle = ApplicationName + " - " + AppVersionString;

            if (IsFirstRunOnLocalMachine())
            {
                StartSetupWizard();
                return;
            }

            StartInitializeInBackground();
        }

        private void StartInitializeInBackground()
        {
            bwInitialize = new BackgroundWorker();
            bwInitialize.DoWork += InitializeInBackground;
            bwInitialize.RunWorkerCompleted += InitializeCompleted;
            bwInitialize.RunWorkerAsync();
        }

        /// <summary>
        /// First run on this computer: there is no setup file yet, so the setup wizard takes the
        /// user through setup with the main menu hidden.
        /// </summary>
        private void StartSetupWizard()
        {
            BaseViewModel.IsInFirstTimeSetupMode = true;
            OnPropertyChanged("MainMenuVisibility");
            OnPropertyChanged("TestMenuOptionVisibility");
            IsMainWindowVisible = true;

            SetupWizard setupWizard = new SetupWizard(this);
            setupWizard.StartWizard();
        }

        /// <summary>
        /// The wizard's last step has connected to the database: the setup file now holds the
        /// server and database, first-time setup ends and the normal start follows.
        /// </summary>
        internal void CompleteSetup()
        {
            WriteSetupFile();
            BaseViewModel.IsInFirstTimeSetupMode = false;
            OnPropertyChanged("MainMenuVisibility");
            OnPropertyChanged("TestMenuOptionVisibility");

            StartInitializeInBackground();
        }

        /// <summary>
        /// Connects to the database named in the setup file and to eBay, checks the licence service
        /// account, upgrades the database and reads the preferences. Runs on bwInitialize.
        /// </summary>
        private void InitializeInBackground(object sender, DoWorkEventArgs e)
        {
            SplashMessage1 = "Reading setup file...";
            ReadSetupFile();

            BaseViewModel.DbManager = new SQLServerDatabaseManagerType(ComputerName, InstanceName, DatabaseName,
                IsNTAuthentication, Username, Password);
            BaseViewModel.ApiManager = new eBayAPIManagerType(_eBayEndPoint, _eBayAppId, _eBayDevId, _eBayCertId, _ruName,
                _eBayProductServiceEndPoint, ApiNonUIConstants.EBAY_PRODUCT_SERVICE_VERSION,
                _eBayProductMetdadataServiceEndPoint, ApiNonUIConstants.EBAY_PRODUCT_METADATA_SERVICE_VERSION,
                _eBayEPSURL,
                _eBaySellerProfilesManagementServiceEndPoint, ApiNonUIConstants.EBAY_SELLER_PROFILES_MGMT_SERVICE_VERSION,
                _eBayShoppingServiceEndPoint, ApiNonUIConstants.EBAY_SHOPPING_SERVICE_VERSION,
                _eBaySignInEndPoint,
                _bulkDataExchangeServiceEndPoint, ApiNonUIConstants.EBAY_BULK_DATA_EXCHANGE_SERVICE_VERSION,
                _fileTransferServiceEndPoint, ApiNonUIConstants.EBAY_FILE_TRANSFER_SERVICE_VERSION,
                BaseViewModel.LogManager);
            InitializeBaseViewModelAndUseCaseHandler();

            SplashMessage1 = "Verifying your account...";
            GetClientSettingsFromServer();
            if (DbManager.GetCustomerId(null, null) <= 0)
            {
                if (!AskUserToLoginToWLAccount())
                {
                    Shutdown();
                    return;
                }
            }
            bool shutdownInitiated;
            BLManager.LoginToWLAccountAndSaveCustomerDetails(out shutdownInitiated);
            if (shutdownInitiated)
            {
                return;
            }

            // Once connected and the account checked, the database is brought up to this version; a newer one is not opened.
            if (BLManager.UpgradeDatabaseIfRequired(this, MajorVersion, MinorVersion, BuildVersion))
            {
                MessageBox.Show(MainUIConstantsType.LOWER_VERSION_SHUTDOWN_MESSAGE, "Version", MessageBoxButton.OK, MessageBoxImage.Error);
                Shutdown();
                return;
            }
            // An upgrade step that asks for it has the sales not yet paid or shipped read again.
            if (RefreshNotPaidOrNotShippedSalesPostUpgrade)
            {
                BLManager.RefreshNotPaidOrNotShippedSalesPostUpgrade();
            }

            SplashMessage1 = "Reading preferences...";
            ReadSystemPreferences(null, null);
            WLExceptionHandler.CustomerId = CustomerId;
            WLExceptionHandler.SendErrorReportsOption = SendErrorReportsTOCSOption;

            IsSystemSuccessfullyConfigured = VerifyIfAllConfigurationTasksAreCompleted()
                ? null
                : "Setup is not complete: select the eBay sites you sell on and log in to your eBay seller account.";

            // Trading calls need a seller's token: the handlers' refreshes (eBay menu, queue processor) run under
            // the default seller account's, where there is one; read after the upgrade, which adds the NewUserID it filters on.
            System.Data.DataTable dtDefaultSeller = DbManager.GetDefaultSellerAccount();
            if (dtDefaultSeller != null && dtDefaultSeller.Rows.Count > 0)
            {
                BaseViewModel.ApiManager = BaseViewModel.ApiManager.CreateInstanceWithAuthToken(dtDefaultSeller.Rows[0]["eBayAuthToken"] as string, dtDefaultSeller.Rows[0]["UserID"] as string);
                Main.UseCaseHandlers.BaseUseCaseHandler.ApiManager = BaseViewModel.ApiManager;
            }

            // The queue processor runs the Queue table's entries and sends the scheduled listings;
            // a debugging run (/debug) leaves them alone unless /pqe is given too.
            if (!IsDebugModeEnabled || ProcessQueueEntriesInDebug)
            {
                _queueProcessor = new QueueProcessor(DbManager, status => QueueProcessorStatus = status,
                    () => ListingManager.SendDueWLScheduledListings(this));
                _queueProcessor.Start();
            }
        }

        /// <summary>
        /// Back on the UI thread: shows the main window with the screens that were open when it was
        /// last closed.
        /// </summary>
        private void InitializeCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                WLExceptionHandler.HandleException(e.Error, this);
                IsMainWindowVisible = true;
                return;
            }
            if (ShutdownInitiated)
            {
                return;
            }

            WindowTitle = CreateWindowTitle();
            if (!String.IsNullOrWhiteSpace(IsSystemSuccessfullyConfigured))
            {
                Message = new InfoMessageType(IsSystemSuccessfullyConfigured);
            }

            List<string> openViewModels;
            GetViewModelsToOpen(out openViewModels);
            foreach (string typeName in openViewModels)
            {
                Type viewModelType = Type.GetType(typeName);
                if (viewModelType == null || viewModelType.GetConstructor(new Type[] { typeof(BaseViewModel) }) == null)
                {
                    continue;
                }
                AddViewModel((BaseViewModel)Activator.CreateInstance(viewModelType, this));
            }

            IsMainWindowVisible = true;
        }

        /// <summary>
        /// Null when the system is configured; otherwise the message telling what is left to do.
        /// </summary>
        internal string GetSystemSuccessfullyConfiguredMessage()
        {
            return IsSystemSuccessfullyConfigured;
        }

        internal void Shutdown()
        {
            ShutdownInitiated = true;
            Application.Current.Dispatcher.BeginInvoke((Action)(() => Application.Current.Shutdown()));
        }
        #endregion
    }
}
