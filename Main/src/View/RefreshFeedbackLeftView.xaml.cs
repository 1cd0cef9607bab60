/*
 * Keeps a multi-select list of seller accounts in step with the RefreshFeedbackLeftViewModel. On
 * load, the view model's stored selection is copied into the list box. Each later selection change
 * replaces the view model's list with a new list of the selected strings. When the view is really
 * unloaded, the list box name is removed from the name scope.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for RefreshFeedbackLeftView.xaml
    /// </summary>
    public partial class RefreshFeedbackLeftView : UserControl
    {
        public RefreshFeedbackLeftView()
        {
            InitializeComponent();
        }

        #region  UnLoading the view

        void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this) == false)
            {
                return;
            }

            UnregisterName(nameof(lbSellerAccounts));

            e.Handled = true;
        }
        #endregion Unloading the view

        #region Loading and Launching the RefreshFeedback Views
        #region RefreshFeedback
        /// <summary>
        /// The selection is restored only when DataContext is the expected view model. Each added
        /// item is selected through SelectedItems, which raises the selection-changed handler.
        /// </summary>
        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is RefreshFeedbackLeftViewModel)
            {
                foreach (string account in (DataContext as RefreshFeedbackLeftViewModel).ListOfSellerAccountsSelected)
                {
                    lbSellerAccounts.SelectedItems.Add(account);
                }
            }
        }        

        /// <summary>
        /// A new list is built on each change instead of editing the old one, so the view model
        /// always receives a new list object holding the full current selection.
        /// </summary>
        void eBayAccountSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            List<string> listOfAccountsSelected = new List<string>();

            if (!(sender is ListBox accountCollection)) return;

            foreach (var account in accountCollection.SelectedItems)
            {
                listOfAccountsSelected.Add(account as string);
            }
            if (DataContext is RefreshFeedbackLeftViewModel)
            {
                (DataContext as RefreshFeedbackLeftViewModel).ListOfSellerAccountsSelected = listOfAccountsSelected;
            }
        }
        #endregion
        #endregion
    }
}
