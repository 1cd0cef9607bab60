namespace Main.View
{
    using System.Windows;
    using System.Windows.Controls;
    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for ListingCompatibilitiesUSGolfCartsView.xaml
    /// </summary>
    public partial class ListingCompatibilitiesUSGolfCartsView : UserControl
    {
        public ListingCompatibilitiesUSGolfCartsView()
        {
            InitializeComponent();
        }

        private void YearsListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only a null DataContext is caught here; a non-null DataContext of another type makes
            // the as casts below yield null, and the first item access then throws.
            if (this.DataContext == null)
            {
                return;
            }

            // Removals are applied before additions, and each item is cast to string.
            foreach (string removedItem in e.RemovedItems)
            {
                (this.DataContext as ListingCompatibilitiesUSGolfCartsViewModel).SelectedYears.Remove(removedItem);
            }

            foreach (string addedItem in e.AddedItems)
            {
                (this.DataContext as ListingCompatibilitiesUSGolfCartsViewModel).SelectedYears.Add(addedItem);
            }

            // Reassigning SelectedYears to itself calls its setter once after all edits.
            var selectedYears = (this.DataContext as ListingCompatibilitiesUSGolfCartsViewModel).SelectedYears;
            (this.DataContext as ListingCompatibilitiesUSGolfCartsViewModel).SelectedYears = selectedYears;
        }

        private void RemoveSelectedCompatibilitiesButton_Click(object sender, RoutedEventArgs e)
        {
            var selections = new System.Collections.Generic.List<System.Data.DataRowView>();
            // SelectedItems is copied into a new list, and any item that is not a DataRowView
            // throws at the cast.
            foreach (System.Data.DataRowView row in this.CompatibilitiesInUseTable.SelectedItems)
            {
                selections.Add(row);
            }

            (this.DataContext as ListingCompatibilitiesUSGolfCartsViewModel)
                .RemoveSelectedCompatibilities(selections);
        }

        private void MoveBackToCompatibilitiesInUseButton_Click(object sender, RoutedEventArgs e)
        {
            var selections = new System.Collections.Generic.List<System.Data.DataRowView>();
            // Copies the removed table's selection under the same cast rule.
            foreach (System.Data.DataRowView row in this.CompatibilitiesRemovedTable.SelectedItems)
            {
                selections.Add(row);
            }

            (this.DataContext as ListingCompatibilitiesUSGolfCartsViewModel)
                .MoveBackToCompatibilitiesInUse(selections);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Names are unregistered only on the helper's true path.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("lbYears");
                this.UnregisterName("SaveAsSet");
                this.UnregisterName("CompatibilitiesInUseTable");
                this.UnregisterName("CompatibilitiesRemovedTable");

                e.Handled = true;
            }
        }

        void CompatibilitiesInUseTable_AutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            e.Column.Header = (this.DataContext as ListingCompatibilitiesBaseViewModel).GetDisplayName(e.Column.Header as string);
        }
    }
}
