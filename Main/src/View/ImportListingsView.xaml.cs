/*
 * Code-behind that keeps the seller-account list box selection and the view model's
 * ListOfSellerAccountsSelected in step in both directions. On load the stored list is copied into
 * the list box's selection. Each later selection change builds a new string list from
 * SelectedItems and assigns it back to the view model. A link handler opens a web page through the
 * shell, and unload unregisters the list box name when ViewHelper.UnloadViewIfRequired returns
 * true.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Main.View
{
    using System.Windows;
    using System.Windows.Controls;
    
    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for ImportListingsView.xaml
    /// </summary>
    public partial class ImportListingsView : UserControl
    {
        public ImportListingsView()
        {
            InitializeComponent();
        }

        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is ImportListingsViewModel)
            {
                List<string> listOfSellerAccountsSelected = (DataContext as ImportListingsViewModel).ListOfSellerAccountsSelected;
                foreach (string selectedSellerAccount in listOfSellerAccountsSelected)
                {
                    // Each Add raises SelectionChanged, which runs eBayAccountSelectionChanged
                    // below while this loop is still enumerating the list read above.
                    lbSellerAccounts.SelectedItems.Add(selectedSellerAccount);
                }
            }
        }

        private void eBayAccountSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            List<string> addresses = new List<string>();

            var selector = sender as ListBox;
            if (selector == null)
            {
                return;
            }
            
            foreach (object address in selector.SelectedItems)
            {
                // An item that is not a string becomes a null entry.
                addresses.Add(address as string);
            }

            if (DataContext is ImportListingsViewModel)
            {
                (DataContext as ImportListingsViewModel).ListOfSellerAccountsSelected = addresses;
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("lbSellerAccounts");
                e.Handled = true;
            }
        }

        private void show_HowToManuallyImportListingsFromeBayIntoWonderLister(object sender, RoutedEventArgs e)
        {
            Process.Start("https://www.youtube.com/watch?v=N26Cryx6qtA");
        }
    }
}
