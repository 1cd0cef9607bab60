/*
 * Code-behind for a compatibility listing that relays UI events to the
 * ListingCompatibilitiesFRCarsAndTrucksViewModel in DataContext. The period selection is kept in
 * step with SelectedPeriods. Selected rows from either grid are snapshotted and handed over to be
 * moved between the in-use and removed sets. KTypes from GetKTypesDlg arrive as one CSV string,
 * column headers are renamed through the view model, and named elements are released on unload.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class ListingCompatibilitiesFRCarsAndTrucksView: UserControl
    {
        public ListingCompatibilitiesFRCarsAndTrucksView()
        {
            InitializeComponent();
        }

        private void PeriodsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A null or differently typed DataContext fails this test, so early selection events
            // are ignored.
            if (!(DataContext is ListingCompatibilitiesFRCarsAndTrucksViewModel))
            {
                return;
            }

            // Removed items are taken out before added items go in. Going from "2010" to "2011"
            // removes "2010" and then adds "2011".
            foreach (var item in e.RemovedItems)
            {
                (DataContext as ListingCompatibilitiesFRCarsAndTrucksViewModel).SelectedPeriods.Remove(item as string);
            }

            foreach (var item in e.AddedItems)
            {
                (DataContext as ListingCompatibilitiesFRCarsAndTrucksViewModel).SelectedPeriods.Add(item as string);
            }

            // Writing the same instance back through the setter makes the setter run after the
            // in-place Add and Remove calls.
            var list = (DataContext as ListingCompatibilitiesFRCarsAndTrucksViewModel).SelectedPeriods;
            (DataContext as ListingCompatibilitiesFRCarsAndTrucksViewModel).SelectedPeriods = list;
        }

        private void RemoveSelectedCompatibilitiesButton_Click(object sender, RoutedEventArgs e)
        {
            // The rows are copied into a new list before the call, so later changes to the grid's
            // selection cannot alter what the view model receives.
            var selectedCompatibilities = new List<DataRowView>();
            foreach (var item in CompatibilitiesInUseTable.SelectedItems)
            {
                selectedCompatibilities.Add(item as DataRowView);
            }

            (DataContext as ListingCompatibilitiesFRCarsAndTrucksViewModel).RemoveSelectedCompatibilities(selectedCompatibilities);
        }

        private void MoveBackToCompatibilitiesInUseButton_Click(object sender, RoutedEventArgs e)
        {
            var selectedCompatibilities = new List<DataRowView>();
            foreach (var item in CompatibilitiesRemovedTable.SelectedItems)
            {
                selectedCompatibilities.Add(item as DataRowView);
            }

            (DataContext as ListingCompatibilitiesFRCarsAndTrucksViewModel).MoveBackToCompatibilitiesInUse(selectedCompatibilities);
        }

        private void EnterKTypes_Click(object sender, RoutedEventArgs e)
        {
            var getKTypesDlg = new GetKTypesDlg();
            var result = getKTypesDlg.ShowDialog();
            // A false or null dialog result means nothing was confirmed, and no KTypes are added.
            if (result != true)
            {
                return;
            }

            (DataContext as ListingCompatibilitiesFRCarsAndTrucksViewModel).AddKTypes(getKTypesDlg.GetKTypesAsCSV());
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The names are released only when ViewHelper.UnloadViewIfRequired says the view is
            // being unloaded.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                UnregisterName("lbYears");
                UnregisterName("SaveAsSet");
                UnregisterName("CompatibilitiesInUseTable");
                UnregisterName("CompatibilitiesRemovedTable");
                e.Handled = true;
            }
        }

        private void CompatibilitiesInUseTable_AutoGeneratingColumn(object sender, System.Windows.Controls.DataGridAutoGeneratingColumnEventArgs e)
        {
            e.Column.Header = (DataContext as ListingCompatibilitiesBaseViewModel).GetDisplayName(e.Column.Header as string);
        }
    }
}
