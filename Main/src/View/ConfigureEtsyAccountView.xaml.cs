/*
 * Drives an embedded web browser for Etsy account setup: whenever the data context changes to a
 * ConfigureEtsyAccountViewModel with a non-blank EtsySignInURL, the browser navigates to that
 * address. Each completed navigation is logged with its address. On unload, if the shared view
 * helper returns true, the Navigated handler is detached and the browser's registered name is
 * released.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Common;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ConfigureEtsyAccountView.xaml
    /// </summary>
    public partial class ConfigureEtsyAccountView : UserControl
    {
        #region Contructors
        public ConfigureEtsyAccountView()
        {
            InitializeComponent();
        }
        #endregion
        #region Event Handlers
        private void ContentControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // An `is` test fails for null as well as for other types, so a cleared data context is
            // logged and ignored.
            if (!(this.DataContext is ConfigureEtsyAccountViewModel))
            {
                LogManagerType.LogDebug(BaseViewModel.LogManager, "ConfigureEtsyAccountView -> DataContext is null");
                return;
            }

            // Null, empty or whitespace-only URLs are logged and skipped, so the browser stays on
            // whatever page it already shows.
            if (string.IsNullOrWhiteSpace((this.DataContext as ConfigureEtsyAccountViewModel).EtsySignInURL))
            {
                LogManagerType.LogDebug(BaseViewModel.LogManager, "ConfigureEtsyAccountView -> EtsySignInURL is null");
                return;
            }

            LogManagerType.LogDebug(BaseViewModel.LogManager, "ConfigureEtsyAccountView -> Navigating to: " + (this.DataContext as ConfigureEtsyAccountViewModel).EtsySignInURL);
            webBrowser.Navigate((this.DataContext as ConfigureEtsyAccountViewModel).EtsySignInURL);
        }
        private void WebBrowser_Navigated(object sender, NavigationEventArgs e)
        {
            if (e.Uri.AbsoluteUri != null)
            {
                LogManagerType.LogDebug(BaseViewModel.LogManager, "ConfigureEtsyAccountView -> Navigating to: " + e.Uri.AbsoluteUri);
            }
        }
        private void DockPanel_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // Detaching the handler stops the browser from calling back into this view after
                // the view leaves the tree.
                this.webBrowser.Navigated -= this.WebBrowser_Navigated;
                this.UnregisterName("webBrowser");

                e.Handled = true;
            }
        }
        #endregion
    }
}
