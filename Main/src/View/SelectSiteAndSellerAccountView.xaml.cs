/*
 * Code-behind that opens modal dialogs for managing eBay accounts and sites. Each dialog gets a
 * new view model built around the SelectSiteAndSellerAccountViewModel in DataContext. Only the
 * sites dialog gets a Closed handler, which calls Cleanup on its view model. On unload, the event
 * is marked handled when ViewHelper.UnloadViewIfRequired returns true.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectSiteAndSellerAccountView.xaml
    /// </summary>
    public partial class SelectSiteAndSellerAccountView : UserControl
    {
        public SelectSiteAndSellerAccountView()
        {
            InitializeComponent();
        }

        private void ManageeBayAccountsCommand_Click(object sender, RoutedEventArgs e)
        {
            if (false == this.DataContext is Main.ViewModel.SelectSiteAndSellerAccountViewModel)
                return;
            // The section is the dialog's owner: the changed list of accounts reaches it.
            var manageeBayAccountsDlg = new ManageeBayAccountsDlg(new Main.ViewModel.ManageeBayAccountsViewModel(this.DataContext as Main.ViewModel.SelectSiteAndSellerAccountViewModel));
            manageeBayAccountsDlg.ShowDialog();
        }

        private void ManageSitesCommand_Click(object sender, RoutedEventArgs e)
        {
            if (false == this.DataContext is Main.ViewModel.SelectSiteAndSellerAccountViewModel)
                return;
            var manageSitesDlg = new ManageSitesDlg(new Main.ViewModel.ManageSitesViewModel(this.DataContext as Main.ViewModel.SelectSiteAndSellerAccountViewModel));
            // The handler is attached before ShowDialog, which blocks until the window closes;
            // attaching it afterwards would miss the Closed event.
            manageSitesDlg.Closed += Dlg_Closed;
            manageSitesDlg.ShowDialog();
        }

        /// <summary>
        /// Reads the view model back from the closed dialog's DataContext, so the sender must be a
        /// ManageSitesDlg that still holds a ManageSitesViewModel.
        /// </summary>
        private void Dlg_Closed(object sender, EventArgs e)
        {
            (((sender as ManageSitesDlg).DataContext as Main.ViewModel.ManageSitesViewModel)).Cleanup();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (Main.ViewModel.ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
