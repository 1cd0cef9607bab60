/*
 * Code-behind for editing a listing's UK car and truck compatibilities. Year selection changes are
 * applied to the view model's SelectedYears collection, which is then assigned back to the
 * property to refresh command state. Grid buttons copy their selected DataRowView rows into a list
 * for RemoveSelectedCompatibilities or MoveBackToCompatibilitiesInUse. The KType button passes a
 * confirmed dialog's entries to AddKTypes, and column headers are renamed through GetDisplayName.
 */
using System.Data;
using System.Windows;

namespace Main.View
{
    using System.Collections.Generic;
    using System.Windows.Controls;

    using Main.ViewModel;
    using Common;

    /// <summary>
    /// Interaction logic for ListingCompatibilitiesUKCarsAndTrucksView.xaml
    /// </summary>
    public partial class ListingCompatibilitiesUKCarsAndTrucksView : UserControl
    {
        public ListingCompatibilitiesUKCarsAndTrucksView()
        {
            InitializeComponent();
        }

        private void YearsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(DataContext is ListingCompatibilitiesUKCarsAndTrucksViewModel))
            {
                return;
            }

            // The collection is read once and reused for the edits below and for the reassignment
            // at the end.
            MyObservableCollection<string> tempSelectedYears = (DataContext as ListingCompatibilitiesUKCarsAndTrucksViewModel).SelectedYears;

            // Removals run before additions. For example, RemovedItems {2015} and AddedItems
            // {2016} turn {2014, 2015} into {2014}, then {2014, 2016}.
            foreach (string yearRemoved in e.RemovedItems)
            {
                tempSelectedYears.Remove(yearRemoved);
            }

            foreach (string yearAdded in e.AddedItems)
            {
                tempSelectedYears.Add(yearAdded);
            }

            // Trigger command state (enabling/disabling menu items) to update
            (DataContext as ListingCompatibilitiesUKCarsAndTrucksViewModel).SelectedYears = tempSelectedYears;
        }

        private void RemoveSelectedCompatibilitiesButton_Click(object sender, RoutedEventArgs e)
        {
            // The selection is copied into a separate list, so the view model gets its own list
            // instead of the grid's live SelectedItems.
            List<DataRowView> selectedItems = new List<DataRowView>();
            foreach (DataRowView dataRowToDelete in CompatibilitiesInUseTable.SelectedItems)
            {
                selectedItems.Add(dataRowToDelete);
            }

            (DataContext as ListingCompatibilitiesUKCarsAndTrucksViewModel).RemoveSelectedCompatibilities(selectedItems);
        }

        private void MoveBackToCompatibilitiesInUseButton_Click(object sender, RoutedEventArgs e)
        {
            List<DataRowView> selectedItems = new List<DataRowView>();
            foreach (DataRowView dataRowToDelete in CompatibilitiesRemovedTable.SelectedItems)
            {
                selectedItems.Add(dataRowToDelete);
            }

            (DataContext as ListingCompatibilitiesUKCarsAndTrucksViewModel).MoveBackToCompatibilitiesInUse(selectedItems);
        }

        private void EnterKTypes_Click(object sender, RoutedEventArgs e)
        {
            GetKTypesDlg dlgKTypes = new GetKTypesDlg();
            bool? dlgResult = dlgKTypes.ShowDialog();
            // A cancelled or unconfirmed dialog returns here without adding anything.
            if (dlgResult != true)
            {
                return;
            }

            string[] kTypesCommaSeparated = dlgKTypes.GetKTypesAsCSV();
            (DataContext as ListingCompatibilitiesUKCarsAndTrucksViewModel).AddKTypes(kTypesCommaSeparated);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("lbYears");
                this.UnregisterName("SaveAsSet");
                this.UnregisterName("CompatibilitiesInUseTable");
                this.UnregisterName("CompatibilitiesRemovedTable");
                e.Handled = true;
            }
        }

        private void CompatibilitiesInUseTable_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            e.Column.Header = (DataContext as ListingCompatibilitiesBaseViewModel).GetDisplayName(e.Column.Header as string);
        }
    }
}
