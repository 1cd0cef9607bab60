using System;
using System.ComponentModel;
using System.Speech.Synthesis;
using Common;
using Common.DataObject;
using Main.DatabaseManager;
using Main.Helper;
using eBayAPIManager;

namespace Main.ViewModel
{
    public delegate void CloseEventHandler(object sender, CloseEventArgs e);

    /// <summary>
    /// Passed with RequestClose; args is what the closing view model handed to OnRequestClose.
    /// </summary>
    public class CloseEventArgs : EventArgs
    {
        public object args;

        public CloseEventArgs(object args)
        {
            this.args = args;
        }
    }

    /// <summary>
    /// Base of every view model. The static managers are set once by the main window's start-up;
    /// the screens open in the main window are ListOfViewModels.
    /// </summary>
    public class BaseViewModel : BaseDOType, IProgressMessageHandler
    {
        #region Static members
        public static BaseSQLServerDatabaseManagerType DbManager;
        public static eBayAPIManagerType ApiManager;
        public static LogManagerType LogManager;
        public static LogManagerType SetupLogManager;
        public static RunTimeEnvironmentEnum RunTimeEnvironment;
        public static bool IsInFirstTimeSetupMode;
        public static bool ShowToolTips = true;

        /// <summary>
        /// The seller accounts, read by the first screen that needs them and then shared.
        /// </summary>
        public static System.Data.DataTable dtSellerAccounts;

        private static SpeechSynthesizer _speechSynthesizer;
        private static MyObservableCollection<BaseViewModel> _listOfViewModels;
        private static BaseViewModel _selectedViewModel;

        /// <summary>
        /// Raised when a static property the main window shows changes (WPF listens to it by name).
        /// </summary>
        public static event EventHandler<PropertyChangedEventArgs> StaticPropertyChanged;
        #endregion

        #region Fields
        private string _header;
        private string _viewTitle;
        private bool _isDisplayCloseButtonVisible = true;
        private bool _areViewInstructionsVisible = true;
        private RelayCommand _closeCommand;
        #endregion

        public event CloseEventHandler RequestClose;

        #region Constructors
        public BaseViewModel()
        {
        }

        public BaseViewModel(BaseViewModel owner)
        {
            this.Owner = owner;
        }
        #endregion

        #region Properties
        public BaseViewModel Owner { get; private set; }

        /// <summary>
        /// The text on the screen's tab.
        /// </summary>
        public string Header
        {
            get { return _header; }
            set { SetNotifyingProperty(() => Header, ref _header, value); }
        }

        public string ViewTitle
        {
            get { return _viewTitle; }
            set { SetNotifyingProperty(() => ViewTitle, ref _viewTitle, value); }
        }

        public bool IsDisplayCloseButtonVisible
        {
            get { return _isDisplayCloseButtonVisible; }
            set { SetNotifyingProperty(() => IsDisplayCloseButtonVisible, ref _isDisplayCloseButtonVisible, value); }
        }

        public bool AreViewInstructionsVisible
        {
            get { return _areViewInstructionsVisible; }
            set { SetNotifyingProperty(() => AreViewInstructionsVisible, ref _areViewInstructionsVisible, value); }
        }

        /// <summary>
        /// Closes the screen: raises RequestClose and takes it out of the open screens.
        /// </summary>
        public RelayCommand CloseCommand
        {
            get
            {
                if (_closeCommand == null)
                {
                    _closeCommand = new RelayCommand(param => OnRequestClose(param), false);
                }
                return _closeCommand;
            }
        }
        #endregion

        #region Open screens
        /// <summary>
        /// The screens open in the main window, one tab each.
        /// </summary>
        public static MyObservableCollection<BaseViewModel> ListOfViewModels
        {
            get
            {
                if (_listOfViewModels == null)
                {
                    _listOfViewModels = MyObservableCollection<BaseViewModel>.CreateObservableCollection();
                }
                return _listOfViewModels;
            }
        }

        /// <summary>
        /// The screen whose tab is in front.
        /// </summary>
        public static BaseViewModel SelectedViewModel
        {
            get { return _selectedViewModel; }
            set
            {
                _selectedViewModel = value;
                EventHandler<PropertyChangedEventArgs> handler = StaticPropertyChanged;
                if (handler != null)
                {
                    handler(null, new PropertyChangedEventArgs("SelectedViewModel"));
                }
            }
        }

        /// <summary>
        /// Shows the view model as a screen of the main window and makes it the current one.
        /// </summary>
        public static void AddViewModel(BaseViewModel viewModel)
        {
            if (viewModel == null)
            {
                return;
            }
            if (!ListOfViewModels.Contains(viewModel))
            {
                ListOfViewModels.Add(viewModel);
            }
            SelectedViewModel = viewModel;
        }

        /// <summary>
        /// Takes the screen out of the main window and lets it release what it holds.
        /// </summary>
        public static void RemoveViewModel(BaseViewModel viewModel)
        {
            if (viewModel == null)
            {
                return;
            }
            if (ListOfViewModels.Contains(viewModel))
            {
                ListOfViewModels.Remove(viewModel);
                if (SelectedViewModel == viewModel)
                {
                    int count = ListOfViewModels.Count;
                    SelectedViewModel = count > 0 ? ListOfViewModels[count - 1] : null;
                }
            }
            viewModel.Cleanup();
        }

        /// <summary>
        /// True while this view model, or one of its owners, is a screen open in the main window.
        /// </summary>
        internal bool IsOpen()
        {
            for (BaseViewModel vm = this; vm != null; vm = vm.Owner)
            {
                if (ListOfViewModels.Contains(vm))
                {
                    return true;
                }
            }
            return false;
        }

        protected virtual void OnRequestClose(Object args = null)
        {
            CloseEventHandler handler = RequestClose;
            if (handler != null)
            {
                handler(this, new CloseEventArgs(args));
            }
            RemoveViewModel(this);
        }

        /// <summary>
        /// Called when the screen is closed. Derived view models unhook their events here.
        /// </summary>
        public virtual void Cleanup()
        {
            RequestClose = null;
        }
        #endregion

        #region Background work
        protected BackgroundWorker CreateBackgroundWorker()
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerReportsProgress = true;
            bw.WorkerSupportsCancellation = true;
            bw.DoWork += DoWork;
            bw.RunWorkerCompleted += RunWorkerCompleted;
            return bw;
        }

        protected virtual void DoWork(object sender, DoWorkEventArgs e)
        {
            LogManagerType.LogDebug(LogManager, GetType().Name + ": background work started.");
        }

        /// <summary>
        /// An exception thrown in DoWork arrives here; it is shown on the screen and reported.
        /// </summary>
        protected virtual void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Message = new ErrorMessageType(e.Error.Message);
                WLExceptionHandler.HandleException(e.Error, this);
            }
        }
        #endregion

        #region IProgressMessageHandler
        public void ShowProgressMessage(AbstractMessageType message)
        {
            Message = message;
        }

        /// <summary>
        /// The second progress line is shown in the same place as the first.
        /// </summary>
        public void ShowProgressMessage2(AbstractMessageType message)
        {
            Message = message;
        }
        #endregion

        #region Help
        /// <summary>
        /// Reads the text aloud; a new text stops the one still being read.
        /// </summary>
        public static void Speak(string text)
        {
            if (_speechSynthesizer == null)
            {
                _speechSynthesizer = new SpeechSynthesizer();
            }
            _speechSynthesizer.SpeakAsyncCancelAll();
            _speechSynthesizer.SpeakAsync(text);
        }

        /// <summary>
        /// Opens a page of the help files (in the Help folder) as a screen of the main window.
        /// </summary>
        public static void DisplayHelp(string helpPage)
        {
            HelpViewModel helpViewModel = new HelpViewModel(null);
            helpViewModel.HelpPath = "Help/" + helpPage;
            AddViewModel(helpViewModel);
        }
        #endregion

        #region eBay details
        /// <summary>
        /// The payment methods eBay offers on the site, as refreshed into the eBay details: the
        /// description as name, the BuyerPaymentMethodCodeType member name as value. Empty when the
        /// details of the site have not been refreshed.
        /// </summary>
        protected static System.Collections.Generic.List<Main.DataObject.NameValueDOType> GetAvailablePaymentMethods(eBayAPIManager.ebaySvc.SiteCodeType siteCode)
        {
            System.Collections.Generic.List<Main.DataObject.NameValueDOType> paymentMethods = new System.Collections.Generic.List<Main.DataObject.NameValueDOType>();
            MySqlResponseType mySqlResponse;
            System.Data.DataTable dtDetails = DbManager.GeteBayDetailsForSite(out mySqlResponse, siteCode, eBayDetailsDetailTypeEnum.PaymentOptionDetails);
            if (dtDetails == null)
            {
                return paymentMethods;
            }
            foreach (System.Data.DataRow drDetail in dtDetails.Rows)
            {
                paymentMethods.Add(new Main.DataObject.NameValueDOType() { Name = drDetail["Description"] as string, Value = drDetail["ExtraInfo"] as string });
            }
            return paymentMethods;
        }
        #endregion
    }
}
