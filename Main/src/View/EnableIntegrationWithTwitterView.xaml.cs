/*
 * Hosts an embedded web browser that opens a subscription page for the current customer as soon as
 * the control loads. It then checks every completed navigation and asks the view model to close
 * with true or false, depending on which marker appears in the new address. On unload, the
 * browser's registered name is released when the helper agrees the view should go.
 */
namespace Main.View
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Navigation;
    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for EnableIntegrationWithTwitterView.xaml
    /// </summary>
    public partial class EnableIntegrationWithTwitterView : UserControl
    {
        public EnableIntegrationWithTwitterView()
        {
            this.InitializeComponent();
        }

        void UserControl_Loaded(object sender,RoutedEventArgs e)
        {
            // The customer id goes into the query string so the page knows which customer is
            // subscribing. The base address comes from a shared constant.
            var url =
                $"{Main.MainNonUIConstantsType.WLWebRoot2Addr}index.php?pid=autoSubscribeTw&customerId={MainWindowViewModel.CustomerId.ToString()}";
            this.webBrowser.Navigate(url);
        }

        private void webBrowser_Navigated(object sender,NavigationEventArgs e)
        {
            // Success is tested before cancel, so an address containing both markers closes the
            // view with true.
            if (e.Uri.ToString()
                  .Contains("ppSuccessTw")) // user successfully subscribed for auto post twitter notification
            {
                (this.DataContext as EnableIntegrationWithTwitterViewModel).CloseView(true);
                return;
            }

            // Any other address is ignored, so intermediate pages of the flow leave the view open.
            if (e.Uri.ToString()
                  .Contains("ppCancel")) // user cancelled subscription for auto post twitter notification
            {
                (this.DataContext as EnableIntegrationWithTwitterViewModel).CloseView(false);
            }
        }

        private void UserControl_Unloaded(object sender,RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // The name is unregistered and the event marked handled only when
                // UnloadViewIfRequired returns true.
                this.UnregisterName("webBrowser");
                e.Handled = true;
            }
        }
    }
}
