/*
 * Code-behind for the CSV import view. The browse button stores the chosen file path in the view
 * model's CSVFilename. Two context-menu items export the data grid the menu was opened on, as PDF
 * or as an Excel workbook, into the reports directory and post progress and result messages to the
 * view model. When the grid generates columns, those for quantity, category ID, price and
 * description template ID are replaced with numeric columns.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Common;
using Main;
using Syncfusion.Pdf;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.UI.Xaml.Grid.Converter;
using Syncfusion.Windows.Shared;
using Syncfusion.XlsIO;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for CreateListingTemplatesFromCSVFileView.xaml
    /// </summary>
    public partial class CreateListingTemplatesFromCSVFileView : UserControl
    {
        #region Constructors
        public CreateListingTemplatesFromCSVFileView()
        {
            InitializeComponent();
        }
        #endregion
        #region Event Handlers
        private void BtnBrowseFileClicked(object sender, RoutedEventArgs e)
        {

            // The dialog defaults to .csv, offers CSV, plain-text and all-files filters, and
            // allows only one file to be selected.
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog
            {
                DefaultExt = ".csv",
                Filter = @"Comma Separated Values (.csv)|*.csv|Text (*.txt)|*.txt|All files (*.*)|*.*"
            };

            dlg.Multiselect = false;

            // ShowDialog returns a nullable bool, and only true means a file was picked, so
            // cancelling leaves CSVFilename unchanged.
            var ret = dlg.ShowDialog();

            if (ret == true)
            {
                (this.DataContext as CreateListingTemplatesFromCSVFileViewModel).CSVFilename = dlg.FileName;
            }
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
        private void MenuItemExportAsPDF_Click(object sender, RoutedEventArgs e)
        {
            var cltfcfvm = this.DataContext as CreateListingTemplatesFromCSVFileViewModel;
            if (cltfcfvm == null)
            {
                return;
            }
            cltfcfvm.Message = new InfoMessageType("Exporting data as PDF. Please stand by...");
            // The output name is fixed, so every PDF export targets the same file in the reports
            // directory.
            string reportsPath = Path.Combine(MainNonUIConstantsType.ReportsDirectory, "CreateListingTemplatesFromCSVFileResults.pdf");
            if (!(sender is MenuItemAdv))
            {
                return;
            }
            // The grid is found through the context menu's PlacementTarget, the element the menu
            // was opened on; a menu shown on anything else does nothing.
            var parent = (sender as MenuItemAdv).Parent as ContextMenu;
            if (parent == null)
            {
                return;
            }
            if (!(parent.PlacementTarget is SfDataGrid))
            {
                return;
            }
            // The grid's rows are exported to a PDF document, which is saved to the reports path
            // before the success message is posted.
            PdfDocument document = (((sender as MenuItemAdv).Parent as ContextMenu).PlacementTarget as SfDataGrid).ExportToPdf();
            document.Save(reportsPath);
            cltfcfvm.Message = new InfoMessageType("PDF created as " + reportsPath + ".");
        }
        private void MenuItemExportAsCSV_Click(object sender, RoutedEventArgs e)
        {
            // This uses the same grid lookup as the PDF export, but here it runs before the view
            // model check.
            if (!(sender is MenuItemAdv))
            {
                return;
            }
            var parent = (sender as MenuItemAdv).Parent as ContextMenu;
            if (parent == null)
            {
                return;
            }
            if (!(parent.PlacementTarget is SfDataGrid))
            {
                return;
            }
            SfDataGrid grid = (((sender as MenuItemAdv).Parent as ContextMenu).PlacementTarget as SfDataGrid);
            var cltfcfvm = this.DataContext as CreateListingTemplatesFromCSVFileViewModel;
            if (cltfcfvm == null)
            {
                return;
            }
            cltfcfvm.Message = new InfoMessageType("Exporting data as Excel. Please stand by...");
            string reportsPath = Path.Combine(MainNonUIConstantsType.ReportsDirectory, "CreateListingTemplatesFromCSVFileResults.xlsx");
            // The grid's current View is exported in Excel 2013 format; ExportMode.Value writes
            // the cells' underlying values rather than their displayed text.
            var excelEngine = grid.ExportToExcel(grid.View, new ExcelExportingOptions() { ExcelVersion = ExcelVersion.Excel2013, ExportMode = ExportMode.Value });
            // The exporting engine holds the result as its first workbook, which is saved as
            // .xlsx.
            var workBook = excelEngine.Excel.Workbooks[0];
            workBook.SaveAs(reportsPath);
            cltfcfvm.Message = new InfoMessageType($"Excel file created as {reportsPath}");
        }
        private void SfDataGrid_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            bool forceTypeToNumeric = false;

            // Each field is matched under both a spaced and an unspaced spelling, such as
            // 'Available Quantity' and 'AvailableQuantity'; matching is exact and case-sensitive.
            if (e.Column.MappingName == @"Available Quantity" || e.Column.MappingName == @"AvailableQuantity")
            {
                forceTypeToNumeric = true;
            }
            else if (e.Column.MappingName == @"PrimaryCategoryID" || e.Column.MappingName == @"Primary Category ID")
            {
                forceTypeToNumeric = true;
            }
            else if (e.Column.MappingName == @"Price")
            {
                forceTypeToNumeric = true;
            }
            else if (e.Column.MappingName == @"DescriptionTemplateID" || e.Column.MappingName == "Description Template ID")
            {
                forceTypeToNumeric = true;
            }

            // A match replaces the generated column with a GridNumericColumn that keeps the same
            // mapping and header, so 'Price' becomes numeric while a column such as 'Title' keeps
            // its default type.
            if (forceTypeToNumeric)
            {
                var column = new GridNumericColumn
                {
                    MappingName = e.Column.MappingName,
                    HeaderText = e.Column.HeaderText
                };
                e.Column = column;
            }
        }
        #endregion
    }
}
