/*
 * Code-behind that mirrors the seller-account list box selection to and from the view model's
 * ListOfSellerAccountsSelected. Loading selects every stored account in the list box. Each
 * selection change then replaces the view model list with a new list of the currently selected
 * strings. Unloading unregisters the list box and the IsUsingSpecificOrder element when
 * ViewHelper.UnloadViewIfRequired returns true.
 */
namespace Main.View
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for ImportOrdersView.xaml
    /// </summary>
    public partial class ImportOrdersView : UserControl
    {
        public ImportOrdersView()
        {
            InitializeComponent();
        }

        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is ImportOrdersViewModel)
            {
                List<string> listOfSellerAccountsSelected = (DataContext as ImportOrdersViewModel).ListOfSellerAccountsSelected;
                foreach (string selectedSellerAccount in listOfSellerAccountsSelected)
                {
                    // Adding to SelectedItems raises SelectionChanged, so
                    // eBayAccountSelectionChanged reassigns the view model list on each pass of
                    // this loop.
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
                // Non-string items are added as null.
                addresses.Add(address as string);
            }

            if (DataContext is ImportOrdersViewModel)
            {
                (DataContext as ImportOrdersViewModel).ListOfSellerAccountsSelected = addresses;
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("lbSellerAccounts");
                this.UnregisterName("IsUsingSpecificOrder");
                e.Handled = true;
            }
        }
    }
}
