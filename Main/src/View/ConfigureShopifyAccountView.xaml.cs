/*
 * Code-behind for the Shopify account setup control: it focuses the store-name box on load, opens
 * a help topic from a hyperlink, and on unload releases its registered name when the shared view
 * helper says so.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ConfigureShopifyAccountView.xaml
    /// </summary>
    public partial class ConfigureShopifyAccountView : UserControl
    {
        #region Constructor

        public ConfigureShopifyAccountView()
        {
            this.InitializeComponent();
        }

        #endregion Constructor

        #region Private functions

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtShopifyStoreName.Focus();
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.DisplayHelp("integrating_shopify.htm?ms=AAAA&st=MA%3D%3D&sct=MjczMA%3D%3D&mw=MjQw");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // Runs only when ViewHelper.UnloadViewIfRequired returns true; marking the event
                // handled stops it from routing further.
                this.UnregisterName("txtShopifyStoreName");
                e.Handled = true;
            }
        }

        #endregion Private functions
    }
}
