/*
 * Mirrors the seller-account selection between the lbSellerAccounts list box and
 * RefreshStoreViewModel. Loading selects the model's saved accounts in the list, and each
 * selection change writes the whole current selection back as a fresh list.
 */
namespace Main.View
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for RefreshStoreView.xaml
    /// </summary>
    public partial class RefreshStoreView : UserControl
    {
        public RefreshStoreView()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.DataContext as RefreshStoreViewModel != null)
            {
                foreach (var account in (this.DataContext as RefreshStoreViewModel).ListOfSellerAccountsSelected)
                {
                    this.lbSellerAccounts.SelectedItems.Add(account);
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from the sender's SelectedItems on every change, so an empty selection
        /// stores an empty list and items that are not strings become null.
        /// </summary>
        private void eBayAccountSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var accounts = new List<string>();
            var selected = sender as ListBox;
            if (selected == null)
            {
                return;
            }

            foreach (var selectedAccount in selected.SelectedItems)
            {
                accounts.Add(selectedAccount as string);
            }

            if (this.DataContext as RefreshStoreViewModel != null)
            {
                (this.DataContext as RefreshStoreViewModel).ListOfSellerAccountsSelected = accounts;
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The list's name is removed from the name scope, and the event marked handled, only
            // when ViewHelper reports that the view should really be unloaded.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                UnregisterName("lbSellerAccounts");
                e.Handled = true;
            }
        }
    }
}
