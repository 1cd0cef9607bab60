/*
 * Code-behind that forwards user actions to the ListingCompatibilitiesESCarsAndTrucksViewModel
 * held in DataContext. The period list box's selection is mirrored into SelectedPeriods. Rows
 * selected in the in-use and removed grids are copied and passed to the view model to move them
 * between the two sets. KTypes entered in GetKTypesDlg are added as one CSV string, generated
 * column headers are renamed through the view model, and named elements are released on unload.
 */
using Common;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class ListingCompatibilitiesESCarsAndTrucksView: UserControl
    {
        public ListingCompatibilitiesESCarsAndTrucksView()
        {
            InitializeComponent();
        }

        private void PeriodsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The type test also fails on a null DataContext, so selection events raised before
            // the view model is attached change nothing.
            if (!(DataContext is ListingCompatibilitiesESCarsAndTrucksViewModel))
            {
                return;
            }

            // Removals run before additions. A change from "2010" to "2011" removes "2010" and
            // then adds "2011", so SelectedPeriods matches the list box's selection.
            foreach (var item in e.RemovedItems)
            {
                (DataContext as ListingCompatibilitiesESCarsAndTrucksViewModel).SelectedPeriods.Remove(item as string);
            }

            foreach (var item in e.AddedItems)
            {
                (DataContext as ListingCompatibilitiesESCarsAndTrucksViewModel).SelectedPeriods.Add(item as string);
            }

            // Assigning the same collection back runs the property setter after the in-place
            // edits, which Add and Remove on the collection alone do not do.
            var list = (DataContext as ListingCompatibilitiesESCarsAndTrucksViewModel).SelectedPeriods;
            (DataContext as ListingCompatibilitiesESCarsAndTrucksViewModel).SelectedPeriods = list;
        }

        private void RemoveSelectedCompatibilitiesButton_Click(object sender, RoutedEventArgs e)
        {
            // The selection is copied first, so the list the view model receives stays fixed even
            // if moving rows changes the grid's SelectedItems.
            var selectedCompatibilities = new List<DataRowView>();
            foreach (var item in CompatibilitiesInUseTable.SelectedItems)
            {
                selectedCompatibilities.Add(item as DataRowView);
            }

            (DataContext as ListingCompatibilitiesESCarsAndTrucksViewModel).RemoveSelectedCompatibilities(selectedCompatibilities);
        }

        private void MoveBackToCompatibilitiesInUseButton_Click(object sender, RoutedEventArgs e)
        {
            var selectedCompatibilities = new List<DataRowView>();
            foreach (var item in CompatibilitiesRemovedTable.SelectedItems)
            {
                selectedCompatibilities.Add(item as DataRowView);
            }

            (DataContext as ListingCompatibilitiesESCarsAndTrucksViewModel).MoveBackToCompatibilitiesInUse(selectedCompatibilities);
        }

        private void EnterKTypes_Click(object sender, RoutedEventArgs e)
        {
            var getKTypesDlg = new GetKTypesDlg();
            var result = getKTypesDlg.ShowDialog();
            // Only an explicit true result adds KTypes. Both false and null return early.
            if (result != true)
            {
                return;
            }

            (DataContext as ListingCompatibilitiesESCarsAndTrucksViewModel).AddKTypes(getKTypesDlg.GetKTypesAsCSV());
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The four names are unregistered only when ViewHelper.UnloadViewIfRequired returns
            // true.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                UnregisterName("lbYears");
                UnregisterName("SaveAsSet");
                UnregisterName("CompatibilitiesInUseTable");
                UnregisterName("CompatibilitiesRemovedTable");
                e.Handled = true;
            }
        }

        private void CompatibilitiesInUseTable_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            e.Column.Header = (DataContext as ListingCompatibilitiesBaseViewModel).GetDisplayName(e.Column.Header as string);
        }
    }
}
