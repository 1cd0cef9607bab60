/*
 * Code-behind for the Shopify login control. It focuses the store-name box on load and opens the
 * Shopify integration help page from a hyperlink.
 */
namespace Main.View
{
    using System.Windows;
    using System.Windows.Controls;
    using Main.ViewModel;

    public partial class LoginToShopifyView : UserControl
    {
        #region Constructor

        public LoginToShopifyView()
        {
            InitializeComponent();
        }

        #endregion

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtShopifyStoreName.Focus();
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.DisplayHelp(@"Integrating_Shopify.htm");
        }
    }
}
