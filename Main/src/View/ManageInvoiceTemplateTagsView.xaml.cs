/*
 * Copies the data grid's multi-selection of invoice template tags into the view model's
 * SelectedTags list, and removes the sv name from the namescope on unload.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class ManageInvoiceTemplateTagsView : UserControl
    {
        public ManageInvoiceTemplateTagsView()
        {
            InitializeComponent();
        }

        private void ListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var dataContext = this.DataContext as ManageInvoiceTemplateTagsViewModel;

            if (dataContext == null)
                return;

            // The sender is expected to be the DataGrid whose selection changed.
            var dataGrid = sender as DataGrid;
            if (dataGrid.SelectedItems == null)
            {
                // With no selection collection, the view model's selection is set to null rather
                // than to an empty list.
                dataContext.SelectedTags = null;
                return;
            }

            // A new list is built on every selection change, so the view model gets its own copy.
            // Any item that is not a DataRowView becomes a null entry.
            var selectedTags = new List<DataRowView>();
            foreach (var item in dataGrid.SelectedItems)
            {
                selectedTags.Add(item as DataRowView);
            }

            dataContext.SelectedTags = selectedTags;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("sv");
                e.Handled = true;
            }
        }
    }
}
