/*
 * Keeps the seller-account list box's multi-selection in step with the view model's
 * ListOfSellerAccountsSelected. On load it selects the stored accounts, and each selection change
 * replaces that list.
 */
namespace Main.View
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using Main.ViewModel;

    public partial class ImportAmazonOrdersView : UserControl
    {
        #region Constructor

        public ImportAmazonOrdersView()
        {
            InitializeComponent();
        }

        #endregion

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is ImportAmazonOrdersViewModel)
            {
                // Each Add raises AmznAccountSelectionChanged, which assigns a new list built from
                // the current selection; the loop keeps enumerating the list it read first.
                foreach (string acctUsed in (this.DataContext as ImportAmazonOrdersViewModel).ListOfSellerAccountsSelected)
                {
                    this.lbSellerAccounts.SelectedItems.Add(acctUsed);
                }
            }
        }

        private void AmznAccountSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            List<string> listSelectedItems = new List<string>();
            ListBox lb = sender as ListBox;
            if (lb == null)
                return;
            foreach (object selItem in lb.SelectedItems)
            {
                // Items that are not strings are added as null entries.
                listSelectedItems.Add(selItem as string);
            }
            // The view model always receives a new list instead of having its existing list
            // mutated.
            if (this.DataContext is ImportAmazonOrdersViewModel)
            {
                (this.DataContext as ImportAmazonOrdersViewModel).ListOfSellerAccountsSelected = listSelectedItems;
            }
        }
    }
}
