/*
 * Code-behind for an editable sales report grid that passes edits, selection and double-clicks to
 * a SalesReportViewModel taken from DataContext, and exports the grid. Editing runs in order:
 * beginning a cell edit flags the selected item dirty, ending a cell edit calls SaveChanges, and
 * committing a row edit saves that row through SaveChangesToRow. A selection change first saves
 * pending changes, then replaces the view model's SelectedSales with the grid's current selection.
 * Each handler that uses the view model does nothing when DataContext is not a
 * SalesReportViewModel.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Main.DataObject;
using Syncfusion.UI.Xaml.Grid;
using System.Windows.Controls;
using System.Windows.Input;
using Main.ViewModel;
using Syncfusion.Windows.Tools.Controls;
using System.Windows.Documents;
using Common;
using Syncfusion.XlsIO;
using System.Windows.Controls.Primitives;
using System.Collections.Concurrent;
using eBayAPIManager;
using System.Media;
using System.Runtime.CompilerServices;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SalesReportView.xaml
    /// </summary>
    public partial class SalesReportView : UserControl
    {
        public SalesReportView()
        {
            InitializeComponent();
        }

      

        /// <summary>
        /// A Cancel edit action only sets the event's Cancel flag and returns, so nothing is saved
        /// for it.
        /// </summary>
        private void dgSalesReport_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
        {
            if (e.EditAction == DataGridEditAction.Cancel)
            {
                e.Cancel = true;
                return;
            }

            var vm = DataContext as SalesReportViewModel;
            if (vm == null)
            {
                return;
            }

            // e.Row.Item goes through an as-cast, so a row bound to anything other than a
            // SaleReportItemDO reaches SaveChangesToRow as null.
            vm.SaveChangesToRow(e.Row.Item as SaleReportItemDO);
        }


        private void dgSalesReport_MouseDoubleClick(Object sender, MouseButtonEventArgs e)
        {
            var vm = DataContext as SalesReportViewModel;
            if (vm == null)
            {
                return;
            }

            IInputElement ele = e.MouseDevice.DirectlyOver;
            // The order details command runs only when the element directly under the mouse has a
            // GridCell as its parent; any other double-click is left unhandled and runs no
            // command.
            if (ele != null && ele is FrameworkElement && ((FrameworkElement)ele).Parent is GridCell)
            {
                // The command is executed with a null parameter.
                vm.ShowOrderDetailsCommand.Execute(null);
                e.Handled = true;
            }
        }
        

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // Only after ViewHelper reports true is the grid's name removed from this
                // control's namescope and the event marked handled.
                this.UnregisterName("dgSalesReport");
                e.Handled = true;
            }
        }

        private void dgSalesReport_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // SaveChanges runs while the old selection is still in SelectedSales. The new list
            // then mirrors the grid's SelectedItems in order: selecting three rows gives a
            // three-item list, and an item that is not a SaleReportItemDO becomes a null entry.
            if (!(DataContext is SalesReportViewModel))
            {
                return;
            }

            (DataContext as SalesReportViewModel).SaveChanges();
            var selectedSales = new List<SaleReportItemDO>();
            foreach (var item in dgSalesReport.SelectedItems)
            {
                selectedSales.Add(item as SaleReportItemDO);
            }
            (DataContext as SalesReportViewModel).SelectedSales = selectedSales;
        }

        private void MenuItemExportAsPDF_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as SalesReportViewModel;
            if (vm == null)
            {
                return;
            }

            if (dgSalesReport == null)
            {
                return;
            }

            // BLManager receives the grid, the view model and the default file name
            // SalesReport.pdf.
            BLManager.ExportSyncfusionDataGridAsPDF(dgSalesReport, vm, "SalesReport.pdf");
        }

        private void MenuItemExportAsCSV_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as SalesReportViewModel;
            if (vm == null)
            {
                return;
            }

            if (dgSalesReport == null)
            {
                return;
            }
            // The spreadsheet export gets the same grid and view model, with the default name
            // SalesReport.xlsx.
            BLManager.ExportSyncfusionDataGridAsCSV(dgSalesReport, vm, "SalesReport.xlsx");
        }

        /// <summary>
        /// Every committed cell edit triggers a SaveChanges call right away, so saving does not
        /// wait for the row commit.
        /// </summary>
        private void dgSalesReport_CurrentCellEndEdit(object sender, CurrentCellEndEditEventArgs e)
        {
            if (!(DataContext is SalesReportViewModel))
            {
                return;
            }

            (DataContext as SalesReportViewModel).SaveChanges();
        }

        private void dgSalesReport_CurrentCellBeginEdit(object sender, CurrentCellBeginEditEventArgs e)
        {
            if (!(DataContext is SalesReportViewModel))
            {
                return;
            }

            // We would need to be careful as the current cell may not be for the selected item.
            var item = dgSalesReport.SelectedItem as SaleReportItemDO;
            // The selected item is flagged dirty as soon as a cell edit begins, before any value
            // changes. When nothing is selected, or the selection is not a SaleReportItemDO,
            // nothing is flagged.
            if (item != null)
            {
                item.IsDirty = true;
            }
        }

        
    }
}
