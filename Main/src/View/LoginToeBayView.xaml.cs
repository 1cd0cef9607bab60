/*
 * Hosts a web browser for the account sign-in: when a LoginToeBayViewModel arrives as DataContext,
 * the browser navigates to its sign-in URL, and each later navigation is logged and checked for a
 * successful-auth marker in the URL. On that marker the view model fetches and saves the API
 * token. On success the Next and Add-another buttons are enabled and the flow moves on, either
 * directly or after asking whether another account should be added.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Navigation;

namespace Main.View
{
    public partial class LoginToeBayView
    {
        public LoginToeBayView()
        {
            InitializeComponent();
        }

        private void ContentControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var vm = DataContext as ViewModel.LoginToeBayViewModel;
            // This runs on each DataContext change, so a null or wrong-typed context is only
            // logged and no navigation starts.
            if (vm == null)
            {
                Common.LogManagerType.LogDebug(ViewModel.BaseViewModel.LogManager, String.Format("LoginToeBayView -> DataContext is null"));
                return;
            }

            if (String.IsNullOrWhiteSpace(vm.EbaySignInURL))
            {
                Common.LogManagerType.LogDebug(ViewModel.BaseViewModel.LogManager, String.Format("LoginToeBayView -> EbaySignInURL is null"));
                return;
            }

            Common.LogManagerType.LogDebug(ViewModel.BaseViewModel.LogManager, String.Format("LoginToeBayView -> Navigating to: {0}", vm.EbaySignInURL));
            webBrowser.Navigate(vm.EbaySignInURL);
        }

        private void webBrowser_Navigated(object sender, NavigationEventArgs e)
        {
            // Navigations without a URI are skipped, since the marker check needs AbsoluteUri.
            if (e.Uri == null) return;

            // INFO: Log every navigation.
            Common.LogManagerType.LogDebug(ViewModel.BaseViewModel.LogManager, String.Format("LoginToeBayView -> Navigating to: {0}", e.Uri.AbsoluteUri));

            // INFO: Ensures that OAuth handshake is successful before we do anything else
            if (e.Uri.AbsoluteUri.Contains("isAuthSuccessful=true"))
            {
                // NOTE: Check whether fetch API token is successful. 
                ViewModel.LoginToeBayViewModel vm = (this.DataContext as ViewModel.LoginToeBayViewModel);

                // INFO: Grab and save API token.
                Common.LogManagerType.LogDebug(ViewModel.BaseViewModel.LogManager, String.Format("LoginToeBayView -> Fetching API token through ViewModel"));
                if (vm.FetchAndSaveAPIToken() == true)
                {
                    Common.LogManagerType.LogDebug(ViewModel.BaseViewModel.LogManager, String.Format("LoginToeBayView -> Fetching API token through ViewModel succeeded"));

                    this.BtnNext.IsEnabled = true;
                    this.BtnAddAnother.IsEnabled = true;

                    // Subscription levels below 75 go straight to the next step, while 75 or
                    // higher may add further accounts; for example, level 50 runs NextCommand, and
                    // level 75 asks the user first.
                    if ((int)Main.ViewModel.MainWindowViewModel.SubscriptionLevel < 75)
                    {
                        vm.NextCommand.Execute(null);
                    }
                    else
                    {
                        if (MessageBox.Show("Do you have another account to add?", "Add eBay Seller Account", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            vm.AddAnotherAccountCommand.Execute(null);
                        }
                        else
                        {
                            vm.NextCommand.Execute(null);
                        }
                    }

                }
                else
                {
                    // On failure the buttons are left as they were and this code starts no new
                    // navigation.
                    Common.LogManagerType.LogDebug(ViewModel.BaseViewModel.LogManager, String.Format("LoginToeBayView -> Fetching API token through ViewModel failed"));
                }
            }
        }
    }
}
