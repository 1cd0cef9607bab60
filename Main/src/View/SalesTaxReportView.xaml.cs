/*
 * Code-behind for a sales tax report grid that offers PDF and spreadsheet export through BLManager
 * and unregisters the grid's name on unload. Both export handlers read a SalesTaxReportViewModel
 * from DataContext and do nothing when it or the grid is missing.
 */
using System.Windows;
using Main.DataObject;
using Syncfusion.UI.Xaml.Grid;
using System.Windows.Controls;
using Main.ViewModel;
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
    /// Interaction logic for SalesTaxReportView.xaml
    /// </summary>
    public partial class SalesTaxReportView : UserControl
    {
        public SalesTaxReportView()
        {
            InitializeComponent();

            
        }



        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // Only when ViewHelper reports true is dgSalesTaxReport unregistered from the
                // namescope and the event marked handled; on false both are skipped.
                this.UnregisterName("dgSalesTaxReport");
                e.Handled = true;
            }
        }
               
       

        private void MenuItemExportAsPDF_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as SalesTaxReportViewModel;
            if (vm == null)
            {
                return;
            }

            if (dgSalesTaxReport == null)
            {
                return;
            }

            // The view model is passed along with the grid, and the PDF gets the default name
            // SalesTaxReport.pdf.
            BLManager.ExportSyncfusionDataGridAsPDF(dgSalesTaxReport, vm, "SalesTaxReport.pdf");
        }

        private void MenuItemExportAsCSV_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as SalesTaxReportViewModel;
            if (vm == null)
            {
                return;
            }

            if (dgSalesTaxReport == null)
            {
                return;
            }
            // The guards match the PDF export, and the spreadsheet export gets the default name
            // SalesTaxReport.xlsx.
            BLManager.ExportSyncfusionDataGridAsCSV(dgSalesTaxReport, vm, "SalesTaxReport.xlsx");
        }
    }
}
