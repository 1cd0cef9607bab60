/*
 * Handles the main menu's clicks: closing the main window, opening modal dialogs for Shopify, Etsy
 * and description building, and opening the chat link. The two account dialogs open only when the
 * DataContext is the main window view model, and each dialog gets a newly created view model.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Shared;
using Common;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for MainMenu.xaml
    /// </summary>
    public partial class MainMenuUserControl : UserControl
    {
        public MainMenuUserControl()
        {
            InitializeComponent();
        }

        #region Event Handlers
        //File
        private void miClose_Click(object sender, RoutedEventArgs e)
        {
            // Acts on Application.Current.MainWindow, not on whichever window hosts this control.
            System.Windows.Application.Current.MainWindow.Close();
        }

       
        private void ConfigureShopifyAccount_Click(object sender, RoutedEventArgs e)
        {
            // When the menu is bound to any other DataContext the click does nothing.
            if (!(this.DataContext is MainWindowViewModel)) { return; }

            ConfigureShopifyAccountDlg dlg = new ConfigureShopifyAccountDlg(new ConfigureShopifyAccountViewModel());            
            dlg.ShowDialog();
        }
        private void ConfigureEtsyAccount_Click(object sender, RoutedEventArgs e)
        {
            if (!(this.DataContext is MainWindowViewModel)) { return; }

            ConfigureEtsyAccountDlg dlg = new ConfigureEtsyAccountDlg(new ConfigureEtsyAccountViewModel());            
            dlg.ShowDialog();
        }

        private void Chatlink_Click(object sender, RoutedEventArgs e)
        {
            // Process.Start hands the chat URL constant to the operating system, which opens it
            // with its default handler.
            Process.Start(SharedNonUIConstantsType.WL_CHAT_URL);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if(ViewHelper.UnloadViewIfRequired(this))
            {
                // When the helper returns true, the WLMainMenu name is removed from the name scope
                // before the event is marked handled.
                this.UnregisterName("WLMainMenu");
                e.Handled = true; 
            }
        }

        private void MenuItemAdv_Click(object sender, RoutedEventArgs e)
        {

        }

        private void ShowDescriptionBuilderDialog_Click(object sender, RoutedEventArgs e)
        {
            DescriptionBuilderDlg dlg = new DescriptionBuilderDlg(new DescriptionBuilderViewModel("Welcome back!", true));
            dlg.ShowDialog();
        }

        #endregion
    }
}
