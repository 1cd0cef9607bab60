/*
 * Backs a screen that lists configured Twitter accounts and shows the monthly tweet allowance. The
 * account list is read from DbManager into a DataView, and the account count is kept in step with
 * it. The allowance is read from MainWindowViewModel.MaxNbrOfTweetsAllowedPerMonth and compared
 * with the number of tweets DbManager reports as sent. Commands are created lazily. A single child
 * slot holds at most one dialog view model, either the enable-integration one or the login one;
 * opening a different kind first closes the current child. Each child's RequestClose handler
 * detaches itself, removes the child, clears the slot and refreshes state.
 */
using System;
using System.Windows;
using System.Data;
using Main.Helper;
using Common;

namespace Main.ViewModel
{
    /// <summary>
    /// Derives from BaseViewModel, which supplies Header, Message, SetNotifyingProperty,
    /// OnPropertyChanged, RemoveViewModel and the Cleanup override point used here.
    /// </summary>
    public class ManageTwitterAccountsViewModel : BaseViewModel
    {
        #region PRIVATE OBJECTS
        /// <summary>
        /// Command fields stay null until their property is first read, and are then created once
        /// and reused.
        /// </summary>
        RelayCommand _enableIntegrationWithTwitterCommand = null;
        RelayCommand _checkMySubscriptionsCommand = null;
        RelayCommand _addTwitterAccountCommand = null;
        RelayCommand _removeAccountCommand = null;
        RelayCommand _reauthorizeAccountCommand = null;
        DataView _availableTwitterAccounts = null;
        /// <summary>
        /// Mirrors the row count of _availableTwitterAccounts; only the AvailableTwitterAccounts
        /// setter updates it.
        /// </summary>
        int _nbrOfAccounts = 0;
        int _nbrOfTweets = 0;
        DataRowView _selectedTwitterAccount = null;
        /// <summary>
        /// The one child slot, exposed as ManageTwitterAccountsViewModelExObj; it may hold either
        /// child type, despite the field name.
        /// </summary>
        BaseViewModel _loginToTwitterViewModelObj = null;
        #endregion

        #region CONSTRUCTORS
        public ManageTwitterAccountsViewModel(BaseViewModel owner) : base(owner)
        {
            Header = "Manage Twitter Accounts";
            // Going through the AvailableTwitterAccounts setter here also sets NbrOfAccounts, so
            // both are ready before the view binds.
            BuildListOfConfiguredTwitterAccounts();
            NbrOfTweets = DbManager.GetNumOfTweetsSentInLastOneMonth();
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Every command property follows the same pattern: built on first get, wrapping a private
        /// method and ignoring the command parameter.
        /// </summary>
        public RelayCommand EnableIntegrationWithTwitterCommand
        {
            get
            {
                if (_enableIntegrationWithTwitterCommand == null)
                {
                    _enableIntegrationWithTwitterCommand = new RelayCommand((param) =>
                    this.EnableIntegrationWithTwitter(), false);
                }
                return _enableIntegrationWithTwitterCommand;
            }
            // The empty setter discards assignments, so a binding cannot replace the command.
            set { }
        }

        public RelayCommand CheckMySubscriptionsCommand
        {
            get
            {
                if (_checkMySubscriptionsCommand == null)
                {
                    _checkMySubscriptionsCommand = new RelayCommand((param) =>
                    this.CheckMySubscriptions(), false);
                }
                return _checkMySubscriptionsCommand;
            }
            set { }
        }

        public RelayCommand AddTwitterAccountCommand
        {
            get
            {
                if (_addTwitterAccountCommand == null)
                {
                    _addTwitterAccountCommand = new RelayCommand((param) =>
                    this.AddTwitterAccount(), false);
                }
                return _addTwitterAccountCommand;
            }
            set { }
        }

        public RelayCommand RemoveAccountCommand
        {
            get
            {
                if (_removeAccountCommand == null)
                {
                    _removeAccountCommand = new RelayCommand((param) =>
                    this.RemoveAccount(), false);
                }
                return _removeAccountCommand;
            }
            set { }
        }

        public RelayCommand ReauthorizeAccountCommand
        {
            get
            {
                if (_reauthorizeAccountCommand == null)
                {
                    _reauthorizeAccountCommand = new RelayCommand((param) =>
                    this.ReauthorizeAccount(), false);
                }
                return _reauthorizeAccountCommand;
            }
            set { }
        }

        public DataView AvailableTwitterAccounts
        {
            get
            {
                return _availableTwitterAccounts;
            }
            private set
            {
                // NbrOfAccounts is set after the list, so the count always matches the last
                // assigned view; a view with 3 rows gives 3, and null gives 0.
                SetNotifyingProperty(() => this.AvailableTwitterAccounts, ref _availableTwitterAccounts, value);
                if (value == null)
                {
                    this.NbrOfAccounts = 0;
                }
                else
                {
                    this.NbrOfAccounts = value.Count;
                }
            }
        }

        public int NbrOfAccounts
        {
            get
            {
                return _nbrOfAccounts;
            }
            private set
            {
                SetNotifyingProperty(() => this.NbrOfAccounts, ref _nbrOfAccounts, value);
            }
        }

        public int NbrOfTweets
        {
            get
            {
                return _nbrOfTweets;
            }
            private set
            {
                SetNotifyingProperty(() => this.NbrOfTweets, ref _nbrOfTweets, value);
                // NbrOfTweetsRemaining is derived from NbrOfTweets and has no setter, so its
                // change notification is raised here by hand.
                OnPropertyChanged("NbrOfTweetsRemaining");
            }
        }

        public DataRowView SelectedTwitterAccount
        {
            get
            {
                return _selectedTwitterAccount;
            }
            set
            {
                SetNotifyingProperty(() => this.SelectedTwitterAccount, ref _selectedTwitterAccount, value);
            }
        }

        public BaseViewModel ManageTwitterAccountsViewModelExObj
        {
            get
            {
                return _loginToTwitterViewModelObj;
            }
            set
            {
                SetNotifyingProperty(() => this.ManageTwitterAccountsViewModelExObj, ref _loginToTwitterViewModelObj, value);
            }
        }

        /// <summary>
        /// Returns the prompt only while the allowance is zero or negative, and an empty string
        /// otherwise.
        /// </summary>
        public String AccountNotIntegratedWithTwitter
        {
            get
            {
                if (MainWindowViewModel.MaxNbrOfTweetsAllowedPerMonth <= 0)
                {
                    return "Your Wonder Lister account is not enabled for Integration with Twitter. Click the link 'Enable Integration with Twitter' to enable.";
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// Returns the enum name as text, "Visible" or "Collapsed", so the link shows only while
        /// the allowance is zero or negative.
        /// </summary>
        public String EnableIntegrationLinkVisibility
        {
            get
            {
                if (MainWindowViewModel.MaxNbrOfTweetsAllowedPerMonth <= 0)
                {
                    return Visibility.Visible.ToString();
                }
                return Visibility.Collapsed.ToString();
            }
        }

        public int NbrOfTweetsSubscribed
        {
            get
            {
                return MainWindowViewModel.MaxNbrOfTweetsAllowedPerMonth;
            }
        }

        public int NbrOfTweetsRemaining
        {
            get
            {
                // With an allowance of 10 and 4 tweets sent this gives 6; with an allowance of 0
                // and 2 sent it gives -2, because nothing clamps the result.
                return (MainWindowViewModel.MaxNbrOfTweetsAllowedPerMonth - NbrOfTweets);
            }
        }

        /// <summary>
        /// Closes any open child dialog and unhooks the login close handler when this screen is
        /// torn down.
        /// </summary>
        public override void Cleanup()
        {
            if (this.ManageTwitterAccountsViewModelExObj != null)
            {
                this.ManageTwitterAccountsViewModelExObj.CloseCommand.Execute(null);
                this.ManageTwitterAccountsViewModelExObj.RequestClose -= LoginToTwitterViewModelObj_RequestClose;
            }
        }
        #endregion

        #region PRIVATE METHODS
        private void BuildListOfConfiguredTwitterAccounts()
        {
            this.AvailableTwitterAccounts = DbManager.GetAllTwitterAccounts().AsDataView();
        }

        private void EnableIntegrationWithTwitter()
        {
            // Does nothing if an enable-integration child is already open; any other child is
            // closed before the new one replaces it.
            if (this.ManageTwitterAccountsViewModelExObj == null || (!(this.ManageTwitterAccountsViewModelExObj is EnableIntegrationWithTwitterViewModel)))
            {
                if (this.ManageTwitterAccountsViewModelExObj != null)
                {
                    this.ManageTwitterAccountsViewModelExObj.CloseCommand.Execute(null);
                }
                this.ManageTwitterAccountsViewModelExObj = new EnableIntegrationWithTwitterViewModel(this);
                // The handler is attached after the slot is assigned, because it reads the child
                // from the slot when it runs.
                this.ManageTwitterAccountsViewModelExObj.RequestClose += EnableIntegrationWithTwitterViewModelObj_RequestClose;
            }
        }

        private void AddTwitterAccount()
        {
            // Clears any earlier info or error text before the new action.
            this.Message = null;
            // Reuses an open login child; any other child is closed and replaced. In either case
            // the account name is then reset to empty, so the login starts as a new account.
            if (this.ManageTwitterAccountsViewModelExObj == null || (!(this.ManageTwitterAccountsViewModelExObj is LoginToTwitterViewModel)))
            {
                if (this.ManageTwitterAccountsViewModelExObj != null)
                {
                    this.ManageTwitterAccountsViewModelExObj.CloseCommand.Execute(null);
                }
                this.ManageTwitterAccountsViewModelExObj = new LoginToTwitterViewModel(this);
                this.ManageTwitterAccountsViewModelExObj.RequestClose += LoginToTwitterViewModelObj_RequestClose;
            }
            (this.ManageTwitterAccountsViewModelExObj as LoginToTwitterViewModel).AccountName = String.Empty;
        }

        private void RemoveAccount()
        {
            // With no selection it shows an error and stops, so nothing is deleted or saved.
            this.Message = null;
            if (this.SelectedTwitterAccount == null)
            {
                this.Message = new ErrorMessageType("Please select an account first.");
                return;
            }
            // Delete only marks the row in the DataTable; SaveChanges then writes the table to the
            // TwitterAccounts table, and the reload rebuilds the view and the account count from
            // the database.
            this.SelectedTwitterAccount.Delete();
            DbManager.SaveChanges(this.AvailableTwitterAccounts.Table, DatabaseManager.TableNamesEnum.TwitterAccounts.ToString());
            this.AvailableTwitterAccounts = DbManager.GetAllTwitterAccounts().AsDataView();
        }

        private void ReauthorizeAccount()
        {
            this.Message = null;
            if (this.SelectedTwitterAccount == null)
            {
                this.Message = new ErrorMessageType("Please select an account first.");
                return;
            }
            // Same reuse-or-replace step as adding an account, but afterwards the login child is
            // prefilled with the selected row's AccountName column, so the existing account is
            // authorized again.
            if (this.ManageTwitterAccountsViewModelExObj == null || (!(this.ManageTwitterAccountsViewModelExObj is LoginToTwitterViewModel)))
            {
                if (this.ManageTwitterAccountsViewModelExObj != null)
                {
                    this.ManageTwitterAccountsViewModelExObj.CloseCommand.Execute(null);
                }
                this.ManageTwitterAccountsViewModelExObj = new LoginToTwitterViewModel(this);
                this.ManageTwitterAccountsViewModelExObj.RequestClose += LoginToTwitterViewModelObj_RequestClose;
            }
            (this.ManageTwitterAccountsViewModelExObj as LoginToTwitterViewModel).AccountName = (this.SelectedTwitterAccount["AccountName"]) as String;
        }

        /// <summary>
        /// Runs when the login child asks to close: unhooks, removes it, empties the slot, then
        /// reloads the accounts, since the login may have added or changed one.
        /// </summary>
        private void LoginToTwitterViewModelObj_RequestClose(object sender, CloseEventArgs e)
        {
            this.ManageTwitterAccountsViewModelExObj.RequestClose -= LoginToTwitterViewModelObj_RequestClose;
            RemoveViewModel(this.ManageTwitterAccountsViewModelExObj);
            this.ManageTwitterAccountsViewModelExObj = null;
            this.AvailableTwitterAccounts = DbManager.GetAllTwitterAccounts().AsDataView();
        }

        /// <summary>
        /// Same teardown for the enable-integration child; the slot is cleared before any
        /// follow-up, so CheckMySubscriptions runs with no child open.
        /// </summary>
        private void EnableIntegrationWithTwitterViewModelObj_RequestClose(object sender, CloseEventArgs e)
        {
            this.ManageTwitterAccountsViewModelExObj.RequestClose -= EnableIntegrationWithTwitterViewModelObj_RequestClose;
            RemoveViewModel(this.ManageTwitterAccountsViewModelExObj);
            this.ManageTwitterAccountsViewModelExObj = null;
            // Only a boxed true in e.args counts as success; false, null or any other type closes
            // the dialog without a message or refresh.
            if ((e.args is bool) && ((bool)e.args))
            {
                this.Message = new InfoMessageType("It may take a few minutes to reflect your new subscription status. You can check the status by clicking on the link 'Check my subscriptions'");
                this.CheckMySubscriptions();
            }
        }

        private void CheckMySubscriptions()
        {
            Boolean done;
            // Afterwards MaxNbrOfTweetsAllowedPerMonth is read again, so the checks below see
            // whatever value this call left behind.
            BLManager.LoginToWLAccountAndSaveCustomerDetails(out done);
            // An allowance of exactly 10 is treated as the trial limit and gets an extra note; any
            // other value leaves Message as it was.
            if (MainWindowViewModel.MaxNbrOfTweetsAllowedPerMonth == 10)
            {
                this.Message = new InfoMessageType("*** Please note that during trial period, a maximum of 10 tweets are allowed. ***");
            }
            // These four getters read the static allowance rather than a notifying field, so the
            // view only refreshes them when these notifications are raised.
            OnPropertyChanged("AccountNotIntegratedWithTwitter");
            OnPropertyChanged("EnableIntegrationLinkVisibility");
            OnPropertyChanged("NbrOfTweetsSubscribed");
            OnPropertyChanged("NbrOfTweetsRemaining");
        }
        #endregion
    }
}
