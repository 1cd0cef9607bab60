using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.DatabaseManager;
using Main.Helper;
using System;

namespace Main.ViewModel
{
    /// <summary>
    /// Setup step where the user signs in to an eBay seller account on eBay's page and grants
    /// the program access. The view navigates to EbaySignInURL and, once eBay reports the sign-in,
    /// asks for the token; another account may then be added, within the number of accounts the
    /// subscription allows.
    /// </summary>
    public class LoginToeBayViewModel : BaseViewModel
    {
        #region Fields
        private RelayCommand _nextCommand;
        private RelayCommand _addAnotherAccountCommand;
        private string _eBaySignInURL;
        private string _sessionID;
        private eBayAPIManagerType _apiManager;
        #endregion

        #region Constructor
        public LoginToeBayViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Login to eBay";
            StartSession();
        }
        #endregion

        #region Commands
        public RelayCommand NextCommand
        {
            get
            {
                if (_nextCommand == null)
                {
                    _nextCommand = new RelayCommand(p => Next(), false);
                }
                return _nextCommand;
            }
        }

        public RelayCommand AddAnotherAccountCommand
        {
            get
            {
                if (_addAnotherAccountCommand == null)
                {
                    _addAnotherAccountCommand = new RelayCommand(p => AddAnotherAccount(), false);
                }
                return _addAnotherAccountCommand;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// eBay's sign-in page for this session; null when no session could be started.
        /// </summary>
        public string EbaySignInURL
        {
            get { return _eBaySignInURL; }
            private set { SetNotifyingProperty(() => EbaySignInURL, ref _eBaySignInURL, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each sign-in adds a seller account, so none is started once the accounts configured
        /// reach the number the subscription allows.
        /// </summary>
        private void StartSession()
        {
            int nbrOfAccounts = DbManager.GetAllSellerAccounts(false).Rows.Count;
            if (nbrOfAccounts >= MainWindowViewModel.MaxNbrOfeBayAccountsAllowed)
            {
                this.Message = new ErrorMessageType(string.Format("Your subscription level permits a maximum of {0} accounts. Please upgrade your subscription before proceeding.", MainWindowViewModel.MaxNbrOfeBayAccountsAllowed));
                return;
            }

            this.Message = new InfoMessageType("Creating session with eBay. This may take some time. Please stand by...");
            // There is no token yet when requesting a session, so the instance is built without one.
            _apiManager = ApiManager.CreateInstanceWithAuthToken(null, null);
            MyApiResponseType resp = _apiManager.GetSessionID(SiteCodeType.US);
            if (!resp.IsSuccessful())
            {
                this.Message = new ErrorMessageType(resp.GetFirstErrorMessage);
                return;
            }

            _sessionID = ((GetSessionIDResponseType)resp.ApiResponse).SessionID;
            this.Message = null;
            // RuName fills the first placeholder of the URL template and the session ID the second.
            EbaySignInURL = string.Format(_apiManager.eBaySignInURL, _apiManager.RuName, _sessionID);
        }

        /// <summary>
        /// Fetches the token of the session the user signed in with, reads the account's user from
        /// eBay and saves both as a seller account. Reports each failure through Message.
        /// </summary>
        internal bool FetchAndSaveAPIToken()
        {
            if (string.IsNullOrWhiteSpace(_sessionID))
            {
                this.Message = new ErrorMessageType("There is no eBay session to fetch a token for.");
                return false;
            }

            this.Message = new InfoMessageType("Fetching token from eBay. This may take some time. Please stand by...");
            MyApiResponseType resp = _apiManager.FetchToken(SiteCodeType.US, _sessionID);
            if (!resp.IsSuccessful())
            {
                this.Message = new ErrorMessageType("Error retrieving authentication token from eBay. Make sure you have signed in to eBay and granted access by clicking on the 'I agree' button.");
                return false;
            }
            FetchTokenResponseType ft = (FetchTokenResponseType)resp.ApiResponse;
            eBayAPIManagerType apiManagerWithToken = _apiManager.CreateInstanceWithAuthToken(ft.eBayAuthToken, null);

            this.Message = new InfoMessageType("Fetching user information from eBay. This may take some time. Please stand by...");
            MyApiResponseType uresp = apiManagerWithToken.GetUser(SiteCodeType.US);
            if (!uresp.IsSuccessful())
            {
                this.Message = new ErrorMessageType(uresp.GetFirstErrorMessage);
                return false;
            }
            GetUserResponseType usr = (GetUserResponseType)uresp.ApiResponse;

            this.Message = new InfoMessageType("Updating local database. Please stand by...");
            MySqlResponseType sqlResp;
            DbManager.SaveSellerAccount(out sqlResp, usr.User.UserID, ft.eBayAuthToken, ft.HardExpirationTime, usr);
            if (!sqlResp.IsSuccessful())
            {
                this.Message = new ErrorMessageType("Error saving authentication token from eBay. Make sure you are connected to the database server and try again.");
                return false;
            }
            ApiManager = ApiManager.CreateInstanceWithAuthToken(ft.eBayAuthToken, usr.User.UserID);
            Main.UseCaseHandlers.BaseUseCaseHandler.ApiManager = ApiManager;
            _sessionID = null;

            this.Message = new InfoMessageType("Your eBay account " + usr.User.UserID + " was successfully authorized.");
            return true;
        }

        /// <summary>
        /// A new sign-in takes this step's place, so the view navigates to a new session's page.
        /// </summary>
        private void AddAnotherAccount()
        {
            LoginToeBayViewModel viewModel = new LoginToeBayViewModel(this.Owner);
            viewModel.IsDisplayCloseButtonVisible = this.IsDisplayCloseButtonVisible;
            BaseViewModel.RemoveViewModel(this);
            BaseViewModel.AddViewModel(viewModel);
        }

        private void Next()
        {
            OnRequestClose(true);
        }
        #endregion
    }
}
