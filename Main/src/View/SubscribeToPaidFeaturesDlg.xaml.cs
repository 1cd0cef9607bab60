/*
 * Dialog that hosts a web browser on a subscription checkout page and turns its navigations into a
 * dialog result. On load it builds the page address for the current environment and appends the
 * customer id. Each completed navigation is checked for a success marker tied to the view model's
 * feature or for a cancel marker, which sets DialogResult true or false. On unload the browser is
 * released.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Linq;

using Main.ViewModel;
using Common;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SubscribeToPaidFeaturesDlg.xaml
    /// </summary>
    public partial class SubscribeToPaidFeaturesDlg : Window
    {
        #region Construction

        public SubscribeToPaidFeaturesDlg(SubscribeToPaidFeaturesViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }

        #endregion //Construction

        #region Event Handlers

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SubscribeToPaidFeaturesViewModel viewModel = this.DataContext as SubscribeToPaidFeaturesViewModel;
            ChargeableFeaturesEnum featureID = viewModel.FeatureID;

            string url;
            // Any environment other than Production goes to the sandbox page.
            if (BaseViewModel.RunTimeEnvironment == RunTimeEnvironmentEnum.Production)
            {
                url = "https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&currency_code=USD";
                url += "&hosted_button_id=YOUR_HOSTED_BUTTON_ID";
            }
            else
            {
                url = "https://www.sandbox.paypal.com/cgi-bin/webscr?cmd=_s-xclick&currency_code=USD";
                url += "&hosted_button_id=YOUR_SANDBOX_HOSTED_BUTTON_ID";
            }
            // The customer id travels in the custom parameter; an id of 42 gives "&custom=42".
            url += "&custom=" + MainWindowViewModel.CustomerId.ToString();
            this.webBrowser.Navigate(url);
        }

        private void WebBrowser_Navigated(object sender, NavigationEventArgs e)
        {
            this.HandleNavigated(e.Uri);

        }
        private void HandleNavigated(Uri uri)
        {
            SubscribeToPaidFeaturesViewModel viewModel = this.DataContext as SubscribeToPaidFeaturesViewModel;
            ChargeableFeaturesEnum featureID = viewModel.FeatureID;

            // Success must name this dialog's feature: the marker is "ppSuccess" followed by the
            // enum member's name, so a success page for another feature is ignored. Addresses with
            // neither marker leave the dialog open.
            if (uri.ToString().Contains("ppSuccess" + featureID.ToString()))
            {
                this.DialogResult = true;
            }
 
            else if (uri.ToString().Contains("ppCancel"))
            {
                this.DialogResult = false;
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("webBrowser");
                // The browser is disposed after its name is released, and only on the path the
                // helper approves.
                this.webBrowser.Dispose();
                e.Handled = true;
            }
        }

        #endregion //Event Handlers

    }//end class SubscribeToPaidFeaturesDlg
}//end namespace Main.View
