/*
 * Mirrors the seller-account selection between the lbSellerAccounts list box and
 * RefreshAccountViewModel. On load, the model's saved accounts are selected in the list. When the
 * list loses focus, the current selection is copied back to the model as a new list of strings.
 */
using System.Collections.Generic;

namespace Main.View
{
    using System.Windows;
    using System.Windows.Controls;
    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for RefreshAccountView.xaml
    /// </summary>
    public partial class RefreshAccountView : UserControl
    {
        public RefreshAccountView()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is RefreshAccountViewModel)
            {
                foreach (var account in (this.DataContext as RefreshAccountViewModel).ListOfSellerAccountsSelected)
                {
                    this.lbSellerAccounts.SelectedItems.Add(account);
                }
            }
        }

        /// <summary>
        /// The model's list is replaced rather than edited, and only when focus leaves the list
        /// box, so clicks made without leaving it are not yet seen by the model. Selected items
        /// that are not strings are stored as null.
        /// </summary>
        private void OneBayAccountSelectionListBoxLostFocus(object sender, RoutedEventArgs e)
        {
            if (this.DataContext as RefreshAccountViewModel != null)
            {
                List<string> accounts = new List<string>();

                foreach (var selectedAccount in this.lbSellerAccounts.SelectedItems)
                {
                    accounts.Add(selectedAccount as string);
                }

                (this.DataContext as RefreshAccountViewModel).ListOfSellerAccountsSelected = accounts;
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                UnregisterName("lbSellerAccounts");
                e.Handled = true;
            }
        }
    }
}
