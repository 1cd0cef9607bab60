/*
 * Code-behind that relays UI events to the ListingCompatibilitiesUKMotorcyclesViewModel in
 * DataContext. It mirrors the years list box's selection into SelectedYears. Rows selected in the
 * in-use and removed grids are copied and passed to the view model to be moved between the two
 * sets. Column headers are renamed through the view model, and named elements are released on
 * unload.
 */
using Common;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class ListingCompatibilitiesUKMotorcyclesView: UserControl
    {
        public ListingCompatibilitiesUKMotorcyclesView()
        {
            InitializeComponent();
        }

        private void YearsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a null DataContext is checked here, so selection events raised before the view
            // model is set are ignored.
            if (DataContext == null)
            {
                return;
            }

            // Removals run before additions. A change from "2010" to "2011" removes "2010" and
            // then adds "2011", leaving SelectedYears equal to the list box's selection.
            foreach (var item in e.RemovedItems)
            {
                (DataContext as ListingCompatibilitiesUKMotorcyclesViewModel).SelectedYears.Remove(item as string);
            }

            foreach (var item in e.AddedItems)
            {
                (DataContext as ListingCompatibilitiesUKMotorcyclesViewModel).SelectedYears.Add(item as string);
            }

            // Assigning the same collection back runs the SelectedYears setter after the in-place
            // edits.
            var list = (DataContext as ListingCompatibilitiesUKMotorcyclesViewModel).SelectedYears;
            (DataContext as ListingCompatibilitiesUKMotorcyclesViewModel).SelectedYears = list;
        }

        private void RemoveSelectedCompatibilitiesButton_Click(object sender, RoutedEventArgs e)
        {
            // The rows are copied first, so the view model's list stays fixed if moving rows
            // changes the grid's selection.
            var selectedCompatibilities = new List<DataRowView>();
            foreach (var item in CompatibilitiesInUseTable.SelectedItems)
            {
                selectedCompatibilities.Add(item as DataRowView);
            }

            (DataContext as ListingCompatibilitiesUKMotorcyclesViewModel).RemoveSelectedCompatibilities(selectedCompatibilities);
        }

        private void MoveBackToCompatibilitiesInUseButton_Click(object sender, RoutedEventArgs e)
        {
            var selectedCompatibilities = new List<DataRowView>();
            foreach (var item in CompatibilitiesRemovedTable.SelectedItems)
            {
                selectedCompatibilities.Add(item as DataRowView);
            }

            (DataContext as ListingCompatibilitiesUKMotorcyclesViewModel).MoveBackToCompatibilitiesInUse(selectedCompatibilities);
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
