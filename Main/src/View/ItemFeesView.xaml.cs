/*
 * Code-behind for the item fees grid, with two menu handlers that export the grid dgItemFees to
 * fixed-name files in the reports directory. Each handler needs an ItemFeesViewModel as
 * DataContext and uses its Message property to post a status line before and after the export. On
 * unload, the grid's name is unregistered when ViewHelper.UnloadViewIfRequired returns true.
 */
namespace Main.View
{
    using Common;

    using Syncfusion.Pdf;
    using Syncfusion.UI.Xaml.Grid.Converter;
    using Syncfusion.XlsIO;

    using System.IO;
    using System.Windows;

    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for ItemFeesView.xaml
    /// </summary>
    public partial class ItemFeesView
    {
        public ItemFeesView()
        {
            this.InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // Runs only on the helper's true path, so the name stays registered when the view
                // is kept.
                this.UnregisterName("dgItemFees");

                e.Handled = true;
            }
        }

        private void MenuItemExportAsPDF_Click(object sender, RoutedEventArgs e)
        {
            // Any other DataContext makes the handler return with no export and no status message.
            var theDataContext = this.DataContext as ItemFeesViewModel;
            if (theDataContext == null)
            {
                return;
            }

            theDataContext.Message = new InfoMessageType("Exporting data as PDF. Please stand by...");

            // The file name is fixed, so every PDF export targets the same path in the reports
            // directory.
            var pdfOutFile = Path.Combine(MainNonUIConstantsType.ReportsDirectory, "ItemFees.pdf");

            PdfDocument pdfDocumentBase = this.dgItemFees.ExportToPdf();
            pdfDocumentBase.Save(pdfOutFile);

            theDataContext.Message = new InfoMessageType("PDF created as " + pdfOutFile + ".");
        }

        /// <summary>
        /// Writes an Excel 2013 .xlsx workbook, not comma-separated text.
        /// </summary>
        private void MenuItemExportAsCSV_Click(object sender, RoutedEventArgs e)
        {
            var theDataContext = this.DataContext as ItemFeesViewModel;
            if (theDataContext == null)
            {
                return;
            }

            theDataContext.Message = new InfoMessageType("Exporting data as Excel. Please stand by...");

            var excelOutFile = Path.Combine(MainNonUIConstantsType.ReportsDirectory, "ItemFees.xlsx");
            // ExportMode.Value writes the cells' underlying values rather than their displayed
            // text.
            var excelExportingOptions = new ExcelExportingOptions
            {
                ExcelVersion = ExcelVersion.Excel2013, ExportMode = ExportMode.Value
            };

            // Exports the grid's current View and saves the first workbook of the returned engine
            // to the fixed path.
            this.dgItemFees.ExportToExcel(dgItemFees.View, excelExportingOptions)
                .Excel.Workbooks[0].SaveAs(excelOutFile);

            theDataContext.Message = new InfoMessageType($"Excel file created as {excelOutFile}");
        }
    }
}
