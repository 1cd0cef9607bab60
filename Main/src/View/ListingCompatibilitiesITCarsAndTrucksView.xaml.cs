using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class ListingCompatibilitiesITCarsAndTrucksView: UserControl
    {
        public ListingCompatibilitiesITCarsAndTrucksView()
        {
            InitializeComponent();
        }

        private void PeriodsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The type test fails for null too, so selection changes before the view model is set
            // do nothing.
            if (!(DataContext is ListingCompatibilitiesITCarsAndTrucksViewModel))
            {
                return;
            }

            // Removals are applied before additions. A switch from "2010" to "2011" drops "2010"
            // and then adds "2011".
            foreach (var item in e.RemovedItems)
            {
                (DataContext as ListingCompatibilitiesITCarsAndTrucksViewModel).SelectedPeriods.Remove(item as string);
            }

            foreach (var item in e.AddedItems)
            {
                (DataContext as ListingCompatibilitiesITCarsAndTrucksViewModel).SelectedPeriods.Add(item as string);
            }

            // Reassigning the same collection runs the property's setter once the in-place edits
            // are done.
            var list = (DataContext as ListingCompatibilitiesITCarsAndTrucksViewModel).SelectedPeriods;
            (DataContext as ListingCompatibilitiesITCarsAndTrucksViewModel).SelectedPeriods = list;
        }

        private void RemoveSelectedCompatibilitiesButton_Click(object sender, RoutedEventArgs e)
        {
            // A snapshot of the selection is passed, so moving rows cannot change the list while
            // the view model works on it.
            var selectedCompatibilities = new List<DataRowView>();
            foreach (var item in CompatibilitiesInUseTable.SelectedItems)
            {
                selectedCompatibilities.Add(item as DataRowView);
            }

            (DataContext as ListingCompatibilitiesITCarsAndTrucksViewModel).RemoveSelectedCompatibilities(selectedCompatibilities);
        }

        private void MoveBackToCompatibilitiesInUseButton_Click(object sender, RoutedEventArgs e)
        {
            var selectedCompatibilities = new List<DataRowView>();
            foreach (var item in CompatibilitiesRemovedTable.SelectedItems)
            {
                selectedCompatibilities.Add(item as DataRowView);
            }

            (DataContext as ListingCompatibilitiesITCarsAndTrucksViewModel).MoveBackToCompatibilitiesInUse(selectedCompatibilities);
        }

        private void EnterKTypes_Click(object sender, RoutedEventArgs e)
        {
            var getKTypesDlg = new GetKTypesDlg();
            var result = getKTypesDlg.ShowDialog();
            // Only a true result continues. Cancel (false) or no result (null) adds nothing.
            if (result != true)
            {
                return;
            }

            (DataContext as ListingCompatibilitiesITCarsAndTrucksViewModel).AddKTypes(getKTypesDlg.GetKTypesAsCSV());
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Names are unregistered only when ViewHelper.UnloadViewIfRequired returns true.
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
            // The generated column name is replaced with the display name from the base view
            // model.
            e.Column.Header = (DataContext as ListingCompatibilitiesBaseViewModel).GetDisplayName(e.Column.Header as string);
        }
    }
}
