/*
 * Keeps the seller-account list box and
 * RefreshUserPreferencesViewModel.ListOfSellerAccountsSelected in step. On load, the saved
 * selection is copied into the list box. On a selection change, the whole selection is copied back
 * to the view model.
 */
using Main.DataObject;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class RefreshUserPreferencesView : UserControl
    {
        public RefreshUserPreferencesView()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            RefreshUserPreferencesViewModel vm = this.DataContext as RefreshUserPreferencesViewModel;
            if (vm.ListOfSellerAccountsSelected != null)
            {
                // Each account is added to SelectedItems one at a time, so a saved list of three
                // names becomes three selected rows.
                foreach (string account in vm.ListOfSellerAccountsSelected)
                {
                    this.lbSellerAccounts.SelectedItems.Add(account);
                }
            }
        }

        /// <summary>
        /// Builds a new list from every currently selected item and assigns it whole, so the view
        /// model always holds the full selection rather than the change.
        /// </summary>
        private void eBayAccountSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            List<string> selectedAccounts = new List<string>();
            ListBox lb = sender as ListBox;
            if (lb == null) return;
            foreach (object o in lb.SelectedItems)
            {
                selectedAccounts.Add(o as string);
            }

            if (this.DataContext is RefreshUserPreferencesViewModel)
            {
                (this.DataContext as RefreshUserPreferencesViewModel).ListOfSellerAccountsSelected = selectedAccounts;
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // The name is released only when the helper reports the view is really being
                // unloaded.
                this.UnregisterName("lbSellerAccounts");
                e.Handled = true;
            }
        }
    }
}
