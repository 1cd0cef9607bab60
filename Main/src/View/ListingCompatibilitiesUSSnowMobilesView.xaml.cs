using System.Data;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ListingCompatibilitiesUSSnowMobilesView.xaml
    /// </summary>
    public partial class ListingCompatibilitiesUSSnowMobilesView : UserControl
    {
        public ListingCompatibilitiesUSSnowMobilesView()
        {
            InitializeComponent();
        }

        void YearsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection events can fire before a view model is attached, and without this guard
            // the casts below would yield null and throw.
            if (DataContext == null) { return; }

            // Removals are applied before additions, and the foreach casts each item to string, so
            // the list box must hold strings.
            foreach (string itemRemoved in e.RemovedItems)
            {
                (DataContext as ListingCompatibilitiesUSSnowMobilesViewModel).SelectedYears.Remove(itemRemoved);
            }
            foreach (string itemAdded in e.AddedItems)
            {
                (DataContext as ListingCompatibilitiesUSSnowMobilesViewModel).SelectedYears.Add(itemAdded);
            }
            // Reading the collection and assigning it back passes it through the SelectedYears
            // setter again, once all removals and additions are done.
            Common.MyObservableCollection<string> save = 
                (DataContext as ListingCompatibilitiesUSSnowMobilesViewModel).SelectedYears;                
            (DataContext as ListingCompatibilitiesUSSnowMobilesViewModel).SelectedYears = save;            
        }

        private void RemoveSelectedCompatibilitiesButton_Click(object sender, RoutedEventArgs e)
        {
            // The selected rows go into a separate list, so later changes to the grid's live
            // SelectedItems do not alter what the view model was given.
            List<DataRowView> selectedCompatibilities = new List<DataRowView>();
            foreach (DataRowView dataRowView in CompatibilitiesInUseTable.SelectedItems)
            {               
                selectedCompatibilities.Add(dataRowView);
            }
            (DataContext as ListingCompatibilitiesUSSnowMobilesViewModel).RemoveSelectedCompatibilities(selectedCompatibilities);
        }

        private void MoveBackToCompatibilitiesInUseButton_Click(object sender, RoutedEventArgs e)
        {
            List<DataRowView> selectedCompatibilities = new List<DataRowView>();
            foreach (DataRowView dataRowView in CompatibilitiesRemovedTable.SelectedItems)
            {
                selectedCompatibilities.Add(dataRowView);
            }
            (DataContext as ListingCompatibilitiesUSSnowMobilesViewModel).MoveBackToCompatibilitiesInUse(selectedCompatibilities);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this)) { e.Handled = true; }
        }

        private void CompatibilitiesInUseTable_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            e.Column.Header = (this.DataContext as ListingCompatibilitiesBaseViewModel).GetDisplayName( e.Column.Header as string);
        }
    }
}
