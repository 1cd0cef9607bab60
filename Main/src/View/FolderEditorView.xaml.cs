/*
 * Copies the data grid's entire current selection into the view model as a list of DataRowView on
 * every selection change. The model therefore always holds the full set, not only the rows added
 * or removed.
 */
namespace Main.View
{
    using System.Collections.Generic;
    using System.Data;
    using System.Windows;
    using System.Windows.Controls;

    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for FolderEditorView.xaml
    /// </summary>
    public partial class FolderEditorView : UserControl
    {
        public FolderEditorView()
        {
            this.InitializeComponent();
        }

        private void DataGrid_SelectionChanged(
            object sender,
            SelectionChangedEventArgs e)
        {
            var fevm = this.DataContext as FolderEditorViewModel;
            if (fevm == null)
            {
                return;
            }

            // A new list is built on each change, so the model receives a fresh object rather than
            // the grid's live collection. Clearing the selection yields an empty list. Every
            // selected item must be a DataRowView, because the explicit cast throws for any other
            // type.
            var selectedItems = new List<DataRowView>();
            foreach (var item in (sender as DataGrid).SelectedItems)
            {
                selectedItems.Add((DataRowView)item);
            }

            fevm.SelectedConditions = selectedItems;
        }

        private void UserControl_Unloaded(object sender,RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
