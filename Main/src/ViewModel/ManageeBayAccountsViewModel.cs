using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Main.DatabaseManager;
using Main.Helper;
using System;
using System.Data;
using System.Linq;
using System.Windows;

namespace Main.ViewModel
{
    public class ManageeBayAccountsViewModel : BaseViewModel
    {
        RelayCommand _reauthorizeAccountCommand;
        RelayCommand _fetchTokenCommand;
        RelayCommand _removeAccountCommand;
        RelayCommand _configureAdditionaleBayAccountCommand;

        public RelayCommand ReauthorizeAccountCommand
        {
            get
            {
                // Each command is created once on first access, and the empty setter keeps
                // bindings from replacing it.
                if (_reauthorizeAccountCommand == null)
                {
                    this._reauthorizeAccountCommand = new RelayCommand((param) => this.ReauthorizeAccount(),false);
                }
                return _reauthorizeAccountCommand;
            }
            set
            {
            }
        }

        public RelayCommand FetchTokenCommand
        {
            get
            {
                if (_fetchTokenCommand == null)
                {
                    this._fetchTokenCommand = new RelayCommand((param) => this.FetchAndSaveAPIToken(), false);
                }
                return _fetchTokenCommand;
            }
            set
            {
            }
        }

        public RelayCommand RemoveAccountCommand
        {
            get
            {
                if (_removeAccountCommand == null)
                {
                    this._removeAccountCommand = new RelayCommand((param) => this.RemoveeBayAccount(), false);
                }
                return _removeAccountCommand;
            }
            set
            {
            }
        }

        public RelayCommand ConfigureAdditionaleBayAccountCommand
        {
            get
            {
                if (_configureAdditionaleBayAccountCommand == null)
                {
                    this._configureAdditionaleBayAccountCommand = new RelayCommand((param) => this.ConfigureAdditionaleBayAccount(), false);
                }
                return _configureAdditionaleBayAccountCommand;
            }
            set
            {
            }
        }

        DataView _availableSellerAccounts;
        public DataView AvailableSellerAccounts
        {
            get
            {
                return _availableSellerAccounts;
            }
            private set
            {
                this.SetNotifyingProperty(() => this.AvailableSellerAccounts, ref _availableSellerAccounts, value);
            }
        }

        DataRowView _selectedSellerAccount;
        public DataRowView SelectedSellerAccount
        {
            get
            {
                return _selectedSellerAccount;
            }
            set
            {
                this.SetNotifyingProperty(() => this.SelectedSellerAccount, ref _selectedSellerAccount, value);
                if (value != null)
                {
                    // Commands work from this UserID rather than from the row itself. A cleared
                    // selection leaves an empty string, which each command reports as nothing
                    // selected.
                    _eBayAccountSelected = Convert.ToString(value["UserID"]);
                }
                else
                {
                    _eBayAccountSelected = string.Empty;
                }
            }
        }

        private string _eBaySignInURL;
        public string eBaySignInURL
        {
            get
            {
                return _eBaySignInURL;
            }
            set
            {
                if (_eBaySignInURL != value)
                {
                    _eBaySignInURL = value;
                    OnPropertyChanged("eBaySignInURL");
                }
            }
        }

        DataTable _dtSellerAccounts;
        string _eBayAccountSelected;
        string _sessionID;

        /// <summary>
        /// The UserID of the selected account, as the remove confirmation names it.
        /// </summary>
        public string eBayAccountSelected
        {
            get { return _eBayAccountSelected; }
        }

        /// <summary>
        /// Returned as a string for binding. Exactly one of PreSessionVisibility and
        /// PostSessionVisibility is Visible at a time, depending on whether a session ID is held.
        /// </summary>
        public string PreSessionVisibility
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_sessionID))
                {
                    return Visibility.Visible.ToString();
                }
                else return Visibility.Collapsed.ToString();
            }
        }

        public string PostSessionVisibility
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_sessionID))
                {
                    return Visibility.Visible.ToString();
                }
                else return Visibility.Collapsed.ToString();
            }
        }

        bool _configuringNewAccount = false;

        public ManageeBayAccountsViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            this.Header = "Manage eBay Accounts";
            this.ViewTitle = "Manage eBay Accounts";
            BuildListOfConfiguredeBayAccounts();
        }

        /// <summary>
        /// Builds a dataview of seller accounts that are configured in the database
        /// DataViews are more powerful (they allow sorting, etc) and ideal for databindings
        /// DataTables on the other hand are ideal for CRUDing data
        /// </summary>
        private void BuildListOfConfiguredeBayAccounts()
        {
            _dtSellerAccounts = DbManager.GetAllSellerAccounts(true);
            AvailableSellerAccounts = _dtSellerAccounts.AsDataView();
            // With no rows, the previous selection is left as it was.
            if (AvailableSellerAccounts.Count>0)
            {
                SelectedSellerAccount = AvailableSellerAccounts[0];
            }
            // Listeners are notified on every reload, including the first load from the
            // constructor.
            FireEventListOfSellerAccountsChanged();
        }

        private void FireEventListOfSellerAccountsChanged()
        {
            EventBus<ListOfSellerAccountsChangedEventObj>.Instance.SendMessage(this, new ListOfSellerAccountsChangedEventObj());
        }

        /// <summary>
        /// This method is created in response to user clicking on the reauthorize account command button.
        /// It displays the eBay webpage (in a web browser) that prompts the user to enter their eBay credentials.
        /// </summary>
        private void ReauthorizeAccount()
        {
            if (string.IsNullOrWhiteSpace(_eBayAccountSelected))
            {
                this.Message = new ErrorMessageType("Please select an eBay account to re-authorize.");
                return;
            }
            // This flag decides whether ShoweBaySignInPage treats the sign-in as a
            // re-authorization or a new account, so it must be set first.
            _configuringNewAccount = false;
            ShoweBaySignInPage();
        }

        /// <summary>
        /// Try to open a browser for the user to sign in and grant the app access so that 
        /// they will be able to view and manage their listings
        /// </summary>
        private void ConfigureAdditionaleBayAccount()
        {
            // The check blocks once the count reaches the limit. For example, with a limit of 3
            // and 3 accounts already stored, adding another is refused. The stored accounts are
            // counted, so accounts ignored in the list still count.
            if (_dtSellerAccounts.Rows.Count >= MainWindowViewModel.MaxNbrOfeBayAccountsAllowed)
            {
                this.Message = new ErrorMessageType(string.Format("Your subscription level permits a maximum of {0} accounts. Please upgrade your subscription before proceeding. To upgrade, please login to your account on http://www.listingapp.example. If you need help, please email support@listingapp.example",MainWindowViewModel.MaxNbrOfeBayAccountsAllowed));
                return;
            }
            // This flag must be set before ShoweBaySignInPage so that the selected account is not
            // validated for a new account.
            _configuringNewAccount = true;
            this.ShoweBaySignInPage();
        }

        private void ShoweBaySignInPage(){
            // Re-authorizing validates the selected account, and a new account skips that check.
            // The _configuringNewAccount flag must therefore be set before this call.
            GetSessionIDFromeBay(!_configuringNewAccount);
            // GetSessionIDFromeBay reports failure only through Message, and success clears it to
            // null. On an error, the sign-in URL keeps its previous value.
            if (this.Message != null && this.Message.MessageType == MessageTypeEnum.Error)
            {
                return;
            }
            eBaySignInURL = GeteBaySignInURL(_sessionID);
        }

        private void GetSessionIDFromeBay(bool isExistingAccount=true)
        {
            if (isExistingAccount)
            {
                if (string.IsNullOrWhiteSpace(_eBayAccountSelected))
                {
                    this.Message = new ErrorMessageType("Please select an eBay account to re-authorize.");
                    return;
                }
                // Single quotes are doubled so a UserID containing an apostrophe stays inside the
                // string literal of the DataTable filter expression. An empty result means the row
                // is no longer in the cached table.
                DataRow[] dr = _dtSellerAccounts.Select("UserID = '" + _eBayAccountSelected.Replace("'", "''") + "'");
                if (dr == null || dr.Length == 0)
                {
                    this.Message = new ErrorMessageType("It appears that the eBay account you selected has been removed.");
                    return;
                }
            }
            else
            {
                // Clearing the selection marks the new-account flow. FetchAndSaveAPIToken later
                // sees the blank value and takes the account id from eBay's GetUser reply.
                _eBayAccountSelected = null;
            }
            this.Message = new InfoMessageType("Creating session with eBay. This may take some time. Please stand by...");
            // There is no token yet when requesting a session, so the instance is built without
            // one.
            ApiManager = ApiManager.CreateInstanceWithAuthToken(null, _eBayAccountSelected);
            var resp = ApiManager.GetSessionID(SiteCodeType.US);
            if (!resp.IsSuccessful())
            {
                this.Message = new ErrorMessageType(resp.GetFirstErrorMessage);
                return;
            }
            // Take session ID and add it to the new uri and display to user
            var gs = (GetSessionIDResponseType)resp.ApiResponse;
            // Both visibility properties are computed from _sessionID, so each must raise a change
            // notification whenever it changes.
            _sessionID = gs.SessionID;
            OnPropertyChanged("PreSessionVisibility");
            OnPropertyChanged("PostSessionVisibility");
            this.Message = null;
        }

        private string GeteBaySignInURL(string sessionID)
        {
            // RuName fills the first placeholder of the URL template and the session ID the
            // second.
            return string.Format(ApiManager.eBaySignInURL, ApiManager.RuName, _sessionID);
        }

        /// <summary>
        /// Fetch token from eBay and save the token to the database
        /// Notifies the user if any of the steps taken here result in an error
        /// Once token is fetched, create a new API manager instance with the new token
        /// </summary>
        private bool FetchAndSaveAPIToken()
        {
            this.Message = new InfoMessageType("Fetching token from eBay. This may take some time. Please stand by...");
            var resp = ApiManager.FetchToken(SiteCodeType.US, _sessionID);
            if (!resp.IsSuccessful())
            {
                this.Message = new ErrorMessageType("Error retrieving authentication token from eBay. Make sure you have successfully signed in to eBay and have granted access to Wonder Lister by clicking on 'I agree' button before clicking on the 'Next' button.");
                return false;
            }
            var ft = (FetchTokenResponseType)resp.ApiResponse;
            // GetUser needs an instance that carries the newly fetched token.
            ApiManager = ApiManager.CreateInstanceWithAuthToken(ft.eBayAuthToken, _eBayAccountSelected);

            this.Message = new InfoMessageType("Fetching user information from eBay. This may take some time. Please stand by...");
            var uresp = ApiManager.GetUser(SiteCodeType.US);
            if (!uresp.IsSuccessful())
            {
                this.Message = new ErrorMessageType(uresp.GetFirstErrorMessage);
                return false;
            }
            var usr = (GetUserResponseType)uresp.ApiResponse;
            // A blank value here means the session was started from
            // ConfigureAdditionaleBayAccount.
            if (string.IsNullOrWhiteSpace(_eBayAccountSelected))
            {
                // This is a new account. So new account id is the UserID (which is Display ID of the seller)
                _eBayAccountSelected = usr.User.UserID;
            }
            this.Message = new InfoMessageType("Updating local database. Please stand by...");
            MySqlResponseType sqlResp;
            // For re-authorization the token is saved under the existing UserID, and for a new
            // account under the UserID eBay returned.
            // A save that writes no row returns false without an error in sqlResp.
            bool saved = BaseViewModel.DbManager.SaveSellerAccount(out sqlResp, _eBayAccountSelected, ft.eBayAuthToken, ft.HardExpirationTime, usr);
            if (!saved || !sqlResp.IsSuccessful())
            {
                this.Message = new ErrorMessageType("Error saving authentication token from eBay. Make sure you are connected to the database server and try again.");
                return false;
            }
            // The instance is rebuilt with the UserID as eBay reports it.
            ApiManager = ApiManager.CreateInstanceWithAuthToken(ft.eBayAuthToken, usr.User.UserID);
            Main.UseCaseHandlers.BaseUseCaseHandler.ApiManager = ApiManager;
            // Reloading re-selects the first row, so the selection afterwards is not necessarily
            // the account just saved.
            BuildListOfConfiguredeBayAccounts();
            
            ColumnPropertiesCache.Instance.BuildCache();

            this.Message = new InfoMessageType("Your eBay account was successfully authorized. Once you have added all your eBay accounts, it is advisable to close and restart Wonder Lister.");
            // Clearing the session switches the view back to its pre-session state.
            _sessionID = null;
            OnPropertyChanged("PreSessionVisibility");
            OnPropertyChanged("PostSessionVisibility");
            return true;
        }

        /// <summary>
        /// Leaves the selected eBay account out of the list this screen shows, without touching the database:
        /// nothing is deleted, so unlike removal it asks for no confirmation
        /// </summary>
        internal void IgnoreAccount()
        {
            if (SelectedSellerAccount == null)
            {
                this.Message = new ErrorMessageType("Please select an eBay account to ignore.");
                return;
            }
            string ignored = _eBayAccountSelected;
            AvailableSellerAccounts.RowFilter = (string.IsNullOrEmpty(AvailableSellerAccounts.RowFilter) ? "" : "(" + AvailableSellerAccounts.RowFilter + ") AND ")
                + "UserID <> '" + ignored.Replace("'", "''") + "'";
            SelectedSellerAccount = AvailableSellerAccounts.Count > 0 ? AvailableSellerAccounts[0] : null;
            this.Message = new InfoMessageType("The account '" + ignored + "' is left out of this list; it stays in the database.");
        }

        /// <summary>
        /// eBay accounts are referenced by user names in the database
        /// Deletes the selected eBay account from the database table and updates the dataview used to bind this page
        /// </summary>
        private void RemoveeBayAccount()
        {
            if (string.IsNullOrWhiteSpace(_eBayAccountSelected))
            {
                this.Message = new ErrorMessageType("Please select an eBay account to remove.");
                return;
            }
            DataRow[] dr = _dtSellerAccounts.Select("UserID = '" + _eBayAccountSelected.Replace("'", "''") + "'");
            if (dr == null || dr.Length == 0)
            {
                this.Message = new ErrorMessageType("It appears that the eBay account you selected has already been removed.");
                return;
            }
            // Delete only marks the row in the cached table. SaveChanges writes that change to the
            // eBaySellerAccounts table, and the list is then reloaded from the database.
            dr[0].Delete();
            if (!DbManager.SaveChanges(_dtSellerAccounts, TableNamesEnum.eBaySellerAccounts.ToString()))
            {
                this.Message = new ErrorMessageType("An error occurred while removing the account from the database. Please try again later...");
                return;
            }
            BuildListOfConfiguredeBayAccounts();
            this.Message = new InfoMessageType("The account is successfully removed from the database.");
        }
    }
}
