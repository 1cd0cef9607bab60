/*
 * Signs a user in to their account. It checks that a user ID and password were entered, sends them
 * with the current CustomerID to NormeVelManager, and reports progress and errors through Message.
 * If the service call throws or returns no response and no customer ID is known, it asks
 * GetCustomerIDFromUser for one and stores a nonzero result on MainWindowViewModel. After a
 * successful sign-in in first-time setup mode, it replaces itself with a service pack installer
 * view model. A second command opens the registration page.
 */
using System;
using Common;
using Main.Helper;
using Main.NormeVel;

namespace Main.ViewModel
{
    public class LoginToWLAccountViewModel : BaseViewModel
    {
        RelayCommand _loginCommand;
        RelayCommand _registerForWLAccountCommand;
        string _userId;
        string _password;
        /// <summary>
        /// Zero means no customer ID is known, and Login branches on this value.
        /// </summary>
        long _customerID;

        public LoginToWLAccountViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Login to your Wonder Lister Account";
            CustomerID = 0;
        }

        public RelayCommand LoginCommand
        {
            get
            {
                // Both commands are created on the first read and reused; their properties have no
                // setters.
                if (_loginCommand == null)
                    _loginCommand = new RelayCommand((p1) => Login());

                return _loginCommand;
            }
        }

        public RelayCommand RegisterForWLAccountCommand
        {
            get
            {
                if (_registerForWLAccountCommand == null)
                    _registerForWLAccountCommand = new RelayCommand((p1) => RegisterForWLAccount());

                return _registerForWLAccountCommand;
            }
        }

        public string UserId
        {
            get { return _userId; }
            set
            {
                if (_userId != value)
                {
                    _userId = value;
                    OnPropertyChanged("UserId");
                }
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                if (_password != value)
                {
                    _password = value;
                    OnPropertyChanged("Password");
                }
            }
        }

        public long CustomerID
        {
            get { return _customerID; }
            set { this.SetNotifyingProperty(() => CustomerID, ref _customerID, value); }
        }

        /// <summary>
        /// Returns false on missing input, a failed or empty response, or any exception; otherwise
        /// returns true with Message cleared.
        /// </summary>
        internal bool Login()
        {
            bool success = true;

            try
            {
                // Each early return replaces this progress message with an error.
                Message = new InfoMessageType("Validating inputs...");
                if (string.IsNullOrWhiteSpace(UserId))
                {
                    Message = new ErrorMessageType("Wonder Lister UserId must be entered");
                    return false;
                }

                if (string.IsNullOrWhiteSpace(Password))
                {
                    Message = new ErrorMessageType("Password must be entered");
                    return false;
                }

                // The user ID is stored globally before the service is called, so it stays set
                // even if the login fails.
                MainWindowViewModel.CustomerUserId = UserId;
                LogManagerType.LogDebug(LogManager, "WL UserID: " + UserId);
                Message = new InfoMessageType("Retrieving your Wonder Lister account details. This could take some time. Please stand by...");

                LogManagerType.LogDebug(LogManager, Message.Content);

                LoginResponse loginResponse = null;
                // An exception from the service call goes to WLExceptionHandler and leaves
                // loginResponse null, so control falls through to the fallback below instead of
                // reaching the outer catch.
                try
                {
                    loginResponse = NormeVelManager.Instance.LoginToWLAccount(UserId, Password, CustomerID);
                }
                catch (Exception exc)
                {
                    string param = "UserId=" + UserId;
                    WLExceptionHandler.HandleException(exc, null, param);
                }

                // With no response and no known ID, a customer ID must come from
                // GetCustomerIDFromUser or the login fails; with a known ID, a missing response is
                // accepted.
                if (loginResponse == null)
                {
                    if (CustomerID == 0)
                    {
                        CustomerID = GetCustomerIDFromUser();
                        if (CustomerID == 0)
                        {
                            Message = new ErrorMessageType("Unable to retrieve your Wonder Lister account details. Please try again after some time.");
                            LogManagerType.LogDebug(LogManager, Message.Content);
                            return false;
                        }
                        else
                        {
                            MainWindowViewModel.CustomerId = CustomerID;
                            // A customer ID obtained this way sets the active listing limit to the
                            // largest int.
                            MainWindowViewModel.MaxNbrOfActiveListingsAllowed = Int32.MaxValue;
                        }
                    }
                }

                // Reaching this point with CustomerID still 0 means the response is not null,
                // because the null case already returned above.
                if (CustomerID == 0)
                {
                    // Fails on a non-success status or on any non-blank error text, even when the
                    // status is success.
                    if ((loginResponse.StatusCode != STATUS_CODE.Success) || (!String.IsNullOrWhiteSpace(loginResponse.ErrorMessage)))
                    {
                        Message = new ErrorMessageType(loginResponse.ErrorMessage);
                        LogManagerType.LogDebug(LogManager, Message.Content);
                        return false;
                    }

                    if (loginResponse.Customer == null)
                    {
                        Message = new ErrorMessageType("A server error occurred. Please try again after some time.");
                        LogManagerType.LogDebug(LogManager, Message.Content);
                        return false;
                    }

                    LogManagerType.LogDebug(LogManager, "ID from API response: " + loginResponse.Customer.CustomerId);
                }

                LogManagerType.LogDebug(SetupLogManager, "WLUserID=" + UserId);
                LogManagerType.LogDebug(SetupLogManager, "WLCustomerID=" + MainWindowViewModel.CustomerId);
                LogManagerType.LogDebug(SetupLogManager, "MaxNbrOfActiveListingsAllowed=" + MainWindowViewModel.MaxNbrOfActiveListingsAllowed);

                // Clears the progress message once the login is accepted.
                Message = null;

                // In first-time setup the login view is replaced by the installer; otherwise this
                // view stays open.
                if (IsInFirstTimeSetupMode)
                {
                    InstallServicePacksIfRequired();
                }
            }
            catch (Exception exc)
            {
                // Any other exception, including one from the setup step, becomes an error message
                // and a false result.
                this.Message = new ErrorMessageType(exc.Message);
                LogManagerType.LogException(LogManager, exc);

                success = false;
            }
            finally
            {
            }

            return success;
        }

        long GetCustomerIDFromUser()
        {
            return 0;
        }

        void RegisterForWLAccount()
        {
            // The address is opened with Process.Start, which hands it to the system's default
            // handler; a failure is logged and shown in a message box.
            string url = MainNonUIConstantsType.WL_WEB_ROOT_ADDR + @"index.php?pid=register";
            LogManagerType.LogDebug(LogManager, "URL for registering WL a/c :" + url);

            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception exc)
            {
                LogManagerType.LogDebug(LogManager, exc.Message);
                System.Windows.MessageBox.Show(exc.Message
                                            , "An error occurred"
                                            , System.Windows.MessageBoxButton.OK
                                            , System.Windows.MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Removes this view model first, then adds the installer with its close button hidden and
        /// starts the check.
        /// </summary>
        void InstallServicePacksIfRequired()
        {
            BaseViewModel.RemoveViewModel(this);

            InstallServicePacksViewModel viewModel = new InstallServicePacksViewModel(this);
            viewModel.IsDisplayCloseButtonVisible = false;
            AddViewModel(viewModel);
            viewModel.CheckAndInstallServicePacks();
        }
    }
}
