/*
 * Copies the SfDataGrid's selected rows into the view model's SelectedJobs on each selection
 * change, and on unload releases the grid's registered name when ViewHelper allows.
 */
using Syncfusion.UI.Xaml.Grid;
using System.Collections.Generic;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ManageJobsSubmittedToeBayView.xaml
    /// </summary>
    public partial class ManageJobsSubmittedToeBayView : UserControl
    {
        public ManageJobsSubmittedToeBayView()
        {
            InitializeComponent();
        }

        private void DataGrid_SelectionChanged(object sender, Syncfusion.UI.Xaml.Grid.GridSelectionChangedEventArgs e)
        {
            // Selection changes that come from a combo box are ignored, so they leave SelectedJobs
            // alone.
            if (e.OriginalSender is ComboBox)
            {
                return;
            }
            ManageJobsSubmittedToeBayViewModel mjsvm = this.DataContext as ManageJobsSubmittedToeBayViewModel;
            if (mjsvm == null)
            {
                return;
            }

            SfDataGrid dataGrid = sender as SfDataGrid;
            if (dataGrid == null)
            {
                return;
            }

            List<DataRowView> selectedItems = new List<DataRowView>();
            // With no selection, SelectedJobs becomes an empty list, not null.
            if (dataGrid.SelectedItems != null && dataGrid.SelectedItems.Count > 0)
            {
                foreach (var item in dataGrid.SelectedItems)
                {
                    // An item that is not a DataRowView is added as null, so SelectedJobs can hold
                    // null entries.
                    selectedItems.Add(item as DataRowView);
                }
            }

            mjsvm.SelectedJobs = selectedItems;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("dataGrid");
                e.Handled = true;
            }
        }

        /// <summary>
        /// Leaves the event arguments untouched, so row heights stay as the grid computes them.
        /// </summary>
        private void DataGrid_QueryRowHeight(object sender, QueryRowHeightEventArgs e)
        {
        }
    }
}
