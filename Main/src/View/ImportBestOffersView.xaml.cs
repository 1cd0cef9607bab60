/*
 * Keeps the lbSellerAccounts list box and the view model's ListOfSellerAccountsSelected in step.
 * On load, the names stored in the view model are added to the list box's selection. After that,
 * every selection change builds a new list from the list box and assigns it back to the view
 * model. So the view model supplies the first selection and then receives the user's changes.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ImportBestOffersView.xaml
    /// </summary>
    public partial class ImportBestOffersView : UserControl
    {
        // ***********************************************************
        #region Constructor
        public ImportBestOffersView()
        {
            InitializeComponent();
        }
        #endregion

        // *********************************************************************
        #region Window event handlers 
        // *********************************************************************
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Without an ImportBestOffersViewModel as DataContext, nothing is preselected.
            ImportBestOffersViewModel ivm = this.DataContext as ImportBestOffersViewModel;
            if (ivm != null)
            {
                // Select the seller accounts in the list box.
                List<string> SellerAccounts = ivm.ListOfSellerAccountsSelected;
                foreach (string s in SellerAccounts)
                {
                    // Each stored name is added to the selection as a string, so it has to match
                    // an item in the list box.
                    this.lbSellerAccounts.SelectedItems.Add(s);
                }
            }
        }

        private void eBayAccountSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A fresh list is built on every change, so the view model receives a new instance
            // rather than an edited one.
            List<string> accounts = new List<string>();

            ListBox lb = sender as ListBox;
            if (lb == null)
            {
                return;
            }

            foreach(var v in lb.SelectedItems)
            {
                // The as-cast turns any non-string item into null in the list.
                accounts.Add(v as string);
            }

            ImportBestOffersViewModel ivm = this.DataContext as ImportBestOffersViewModel;
            if (ivm != null)
            {
                // The whole current selection replaces the previous value, so deselecting
                // everything assigns an empty list.
                ivm.ListOfSellerAccountsSelected = accounts;
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this) == true)
            {
                // The list box name is unregistered only when the helper returns true.
                this.UnregisterName("lbSellerAccounts");

                // Set event as handled so that this method is not invoked again.
                e.Handled = true;
            }
        }
        #endregion
    }
}
