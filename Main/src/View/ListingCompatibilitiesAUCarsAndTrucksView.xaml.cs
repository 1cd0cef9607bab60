using System.Data;
using System.Windows;

namespace Main.View
{
    using System.Collections.Generic;
    using System.Windows.Controls;

    using Main.ViewModel;
    using Common;

    /// <summary>
    /// Interaction logic for ListingCompatibilitiesAUCarsAndTrucksView.xaml
    /// </summary>
    public partial class ListingCompatibilitiesAUCarsAndTrucksView : UserControl
    {
        public ListingCompatibilitiesAUCarsAndTrucksView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Mirrors the list box change into SelectedYears in place, removals first. Does nothing
        /// unless DataContext is this view model type.
        /// </summary>
        private void YearsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!(DataContext is ListingCompatibilitiesAUCarsAndTrucksViewModel))
            {
                return;
            }

            // For example, deselecting 2010 while selecting 2012 gives RemovedItems {2010} and
            // AddedItems {2012}, so SelectedYears {2009, 2010} becomes {2009}, then {2009, 2012}.
            foreach (string yearRemoved in e.RemovedItems)
            {
                (DataContext as ListingCompatibilitiesAUCarsAndTrucksViewModel).SelectedYears.Remove(yearRemoved);
            }

            foreach (string yearAdded in e.AddedItems)
            {
                (DataContext as ListingCompatibilitiesAUCarsAndTrucksViewModel).SelectedYears.Add(yearAdded);
            }

            // Trigger command state (enabling/disabling menu items) to update
            MyObservableCollection<string> tempSelectedYears = (DataContext as ListingCompatibilitiesAUCarsAndTrucksViewModel).SelectedYears;
            (DataContext as ListingCompatibilitiesAUCarsAndTrucksViewModel).SelectedYears = tempSelectedYears;
        }

        private void RemoveSelectedCompatibilitiesButton_Click(object sender, RoutedEventArgs e)
        {
            List<DataRowView> selectedItems = new List<DataRowView>();
            // The grid's selection is copied into a separate list, so the view model receives its
            // own list rather than the grid's live SelectedItems collection.
            foreach (DataRowView dataRowToDelete in CompatibilitiesInUseTable.SelectedItems)
            {
                selectedItems.Add(dataRowToDelete);
            }

            (DataContext as ListingCompatibilitiesAUCarsAndTrucksViewModel).RemoveSelectedCompatibilities(selectedItems);
        }

        private void MoveBackToCompatibilitiesInUseButton_Click(object sender, RoutedEventArgs e)
        {
            List<DataRowView> selectedItems = new List<DataRowView>();
            foreach (DataRowView dataRowToDelete in CompatibilitiesRemovedTable.SelectedItems)
            {
                selectedItems.Add(dataRowToDelete);
            }

            (DataContext as ListingCompatibilitiesAUCarsAndTrucksViewModel).MoveBackToCompatibilitiesInUse(selectedItems);
        }

        private void EnterKTypes_Click(object sender, RoutedEventArgs e)
        {
            GetKTypesDlg dlgKTypes = new GetKTypesDlg();
            bool? dlgResult = dlgKTypes.ShowDialog();
            // Any result other than an explicit true, such as a cancel, returns here and leaves
            // the compatibilities unchanged.
            if (dlgResult != true)
            {
                return;
            }

            string[] kTypesCommaSeparated = dlgKTypes.GetKTypesAsCSV();
            (DataContext as ListingCompatibilitiesAUCarsAndTrucksViewModel).AddKTypes(kTypesCommaSeparated);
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
