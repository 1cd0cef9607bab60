/*
 * Shows the welcome step of setup and, on Next, moves on. Next disables its own button and reads
 * key=value lines from a setup log file under the user profile. These lines fill in the login view
 * model and the customer fields on MainWindowViewModel. If no customer ID is known afterwards, the
 * login view replaces this one; otherwise this view is removed and, in first-time setup mode, the
 * service-pack installer is shown.
 */
using System;
using System.Linq.Expressions;
using System.IO;

using Common;
using Main.Helper;
using eBayAPIManager;

using System.Windows;

namespace Main.ViewModel
{
    public class SetupWelcomeViewModel : BaseViewModel
    {
        private RelayCommand _nextCommand;
        public RelayCommand NextCommand
        {
            get
            {
                if (_nextCommand == null)
                {
                    // The button is enabled only until Next first runs; after that CanExecute
                    // stays false for this instance.
                    _nextCommand = new RelayCommand(p1 => Next(),
                        p2 => CanExecute(), false);
                }
                return _nextCommand;
            }
        }
        private Boolean _disableNextBtn;

        private Boolean CanExecute()
        {
            return !_disableNextBtn;
        }

        public SetupWelcomeViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Welcome";
            LogManagerType.LogDebug(LogManager, "Welcome dialog displayed.");
        }

        public override void Cleanup()
        {
        }

        private void Next()
        {
            // Set before any work, so CanExecute reports false from this point on.
            _disableNextBtn = true;
            
            Message = new InfoMessageType("Preparing for Login to DordaNix account. Please stand by...");
            LogManagerType.LogDebug(LogManager, Message.Content);

            DisplayLoginToWLView();
        }

        private void DisplayLoginToWLView()
        {
            
            String file = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            // The same file is read for stored values here and later becomes the setup log file.
            file = Path.Combine(file, "DordaNix\\Logs\\wlSetupLogs.txt");
            LoginToWLAccountViewModel viewModel = new LoginToWLAccountViewModel(this);
            viewModel.IsDisplayCloseButtonVisible = false;
            
            if (File.Exists(file))
            {                
                try
                {
                    string[] lines = File.ReadAllLines(file);
                    if (lines != null && lines.Length > 0)
                    {
                        foreach (string line in lines)
                        {
                            // Splits on '='; only lines with exactly one '=' give two parts, so
                            // "a=b=c" yields three and is skipped. Key names are matched
                            // case-sensitively.
                            string[] strings = line.Split(("=").ToCharArray());

                            if (strings.Length == 2)
                            {
                                string key = strings[0];
                                string value = strings[1];

                                if (key.Equals("WLUserID"))
                                {
                                    viewModel.UserId = value;
                                    MainWindowViewModel.CustomerUserId = value;
                                }
                                else if (key.Equals("WLPwd"))
                                {
                                    viewModel.Password = value;
                                }
                                else if (key.Equals("WLCustomerID"))
                                {
                                    // Convert.ToInt64 throws on a non-numeric value; the catch
                                    // below swallows the exception, and the remaining lines are
                                    // not read.
                                    MainWindowViewModel.CustomerId = Convert.ToInt64(value);

                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    //nothing much to do 
                }
            }


            // The log manager is created whether or not the file existed.
            BaseViewModel.SetupLogManager = new LogManagerType(file, true, false, false);
            
            // A CustomerId still zero here means no usable WLCustomerID line was read, so the user
            // must log in through the login view.
            if (MainWindowViewModel.CustomerId == 0)
            {
                BaseViewModel.RemoveViewModel(this);
                BaseViewModel.AddViewModel(viewModel);
            }
            else
            {
                this.Message = new InfoMessageType("Verifying your WL account. Please stand by...");
                LogManagerType.LogDebug(LogManager, "Auto-logging in to WL account initiated");
                LogManagerType.LogDebug(LogManager, "Auto-logging in to WL account completed");
                // With a known customer ID the login view is never shown; this view is only
                // removed.
                BaseViewModel.RemoveViewModel(this);
     
                if (BaseViewModel.IsInFirstTimeSetupMode)
                {
                    InstallServicePacksIfRequired();
                }

            }
        }


        private void InstallServicePacksIfRequired()
        {
            // The installer view is added before the check starts, so it is on screen while the
            // check and install run.
            InstallServicePacksViewModel viewModel = new InstallServicePacksViewModel(this);
            viewModel.IsDisplayCloseButtonVisible = false;
            BaseViewModel.AddViewModel(viewModel);

            viewModel.CheckAndInstallServicePacks();
        }

   }

}
