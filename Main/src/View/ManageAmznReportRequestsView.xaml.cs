/*
 * Copies the report-request grid's current selection into the view model as a fresh list of
 * DataRowView items whenever that grid's own selection changes.
 */
namespace Main.View
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using System.Data;
    using Main.ViewModel;

    public partial class ManageAmznReportRequestsView : UserControl
    {
        #region Constructor

        public ManageAmznReportRequestsView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Serializes HandleSelectionChanged so two updates cannot interleave while building and
        /// assigning the list.
        /// </summary>
        private object lockObj = new object();
        #endregion

        #region Event Handlers
        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is routed and bubbles up from nested selectors such as combo boxes
            // in cells, so only changes originating from this exact grid are processed.
            if (!(e.OriginalSource is System.Windows.Controls.DataGrid))
                return;
            DataGrid dg = e.OriginalSource as DataGrid;
            if (dg != this.dgReportRequests)
                return;
            HandleSelectionChanged();
            // Marking the event handled stops ancestor controls from reacting to the same
            // selection change.
            e.Handled = true;
        }

        #endregion
        #region Helper methods

        private void HandleSelectionChanged()
        {
            try
            {
                lock (lockObj)
                {
                    // Without a matching view model nothing is updated and the selection stays
                    // only in the grid.
                    if ((this.DataContext as ManageAmznReportRequestsViewModel) == null)
                        return;

                    ManageAmznReportRequestsViewModel vm = this.DataContext as ManageAmznReportRequestsViewModel;
                    List<DataRowView> rowsSelected = new List<DataRowView>();
                    if (this.dgReportRequests.SelectedItems != null && this.dgReportRequests.SelectedItems.Count > 0)
                    {
                        foreach (var rptRqsSelected in this.dgReportRequests.SelectedItems)
                        {
                            // Items that are not DataRowView become null entries in the list.
                            rowsSelected.Add(rptRqsSelected as DataRowView);
                        }
                    }
                    // With nothing selected the view model gets an empty list, never null.
                    vm.SelectedRportRequests = rowsSelected;
                }
            }
            catch (Exception ex)
            {

            }
        }

        #endregion
    }
}
