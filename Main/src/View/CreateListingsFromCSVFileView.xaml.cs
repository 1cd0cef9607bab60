/*
 * Code-behind for creating listings from a CSV file. The browse button passes the picked file name
 * to CreateListingsFromCSVFileViewModel.CSVFilename. Context-menu items export the results grid on
 * which the menu was opened to a PDF or an Excel file in the reports directory, and report
 * progress through the view model's Message. While the grid generates its columns, four known
 * numeric fields get numeric columns, and Unloaded releases the grid name and DataContext when
 * ViewHelper allows it.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Common;
using Microsoft.Win32;
using Syncfusion.Windows.Shared;
using Syncfusion.UI.Xaml.Grid.Converter;
using Main.ViewModel;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.XlsIO;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for CreateListingsFromCSVFileView.xaml
    /// </summary>
    public partial class CreateListingsFromCSVFileView : UserControl
    {
        public CreateListingsFromCSVFileView()
        {
            InitializeComponent();
        }

        #region EVENTS

        private void btnBrowseFileClicked(object sender, RoutedEventArgs e)
        {
            OpenFileDialog opnDlg = new OpenFileDialog();
            opnDlg.DefaultExt = ".csv"; // Default file extension
            opnDlg.Filter = "Comma Separated Values (.csv)|*.csv|Text (*.txt)|*.txt|All files (*.*)|*.*"; // Filter files by extension
            opnDlg.Multiselect = false;

            bool? result = opnDlg.ShowDialog();

            // Only an OK result counts; Cancel or closing the dialog leaves CSVFilename unchanged.
            if (result == true)
            {
                (this.DataContext as CreateListingsFromCSVFileViewModel).CSVFilename = opnDlg.FileName;
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // Removes the dgResults name from this control's name scope.
                this.UnregisterName("dgResults");
                this.DataContext = null; //allow CLRIS sub view model deletion
                e.Handled = true;
            }
        }

        private void MenuItemExportAsPDF_Click(object sender, RoutedEventArgs e)
        {
            CreateListingsFromCSVFileViewModel clfc = this.DataContext as CreateListingsFromCSVFileViewModel;
            if (clfc == null) { return; }
            clfc.Message = new InfoMessageType("Exporting data as PDF. Please stand by...");

            // The file name is fixed, so each export writes to the same path.
            string PdfFilename = Path.Combine(Main.MainNonUIConstantsType.ReportsDirectory, "CreateListingsFromCSVFileResults.pdf");

            // The grid is found through the menu item's parent ContextMenu and its
            // PlacementTarget, the element the menu was opened on; any other sender or target ends
            // the handler.
            if (!(sender is MenuItemAdv)) { return; }

            ContextMenu parentContextMenu = (sender as MenuItemAdv).Parent as ContextMenu;
            if (parentContextMenu == null) { return; }

            if (!(parentContextMenu.PlacementTarget is SfDataGrid)) { return; }
            // ExportToPdf builds a document from the grid's content, which Save writes to
            // PdfFilename.
            GridPdfExportExtension.ExportToPdf((((sender as MenuItemAdv).Parent as ContextMenu).PlacementTarget as SfDataGrid)).Save(PdfFilename);
            clfc.Message = new InfoMessageType("PDF created as " + PdfFilename + ".");
        }

        private void MenuItemExportAsCSV_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender is MenuItemAdv)) { return; }

            ContextMenu parentContextMenu = (sender as MenuItemAdv).Parent as ContextMenu;
            if (parentContextMenu == null) { return; }

            // Same lookup as the PDF export, but done before the view model is read, so no message
            // is set unless a grid is found.
            if (!(parentContextMenu.PlacementTarget is SfDataGrid)) { return; }

            SfDataGrid mg = ((sender as MenuItemAdv).Parent as ContextMenu).PlacementTarget as SfDataGrid;

            CreateListingsFromCSVFileViewModel clfc = this.DataContext as CreateListingsFromCSVFileViewModel;
            if (clfc == null) { return; }
            clfc.Message = new InfoMessageType("Exporting data as Excel. Please stand by...");

            string ExcelFilename = System.IO.Path.Combine(Main.MainNonUIConstantsType.ReportsDirectory, "CreateListingsFromCSVFileResults.xlsx");
            // ExportMode.Value writes the underlying cell values rather than the display text,
            // into an Excel 2013 workbook.
            ExcelExportingOptions excelOptions = new ExcelExportingOptions()
            {
                ExcelVersion = ExcelVersion.Excel2013,
                ExportMode = ExportMode.Value
            };

            //Export GridControl to Excel2013
            mg.ExportToExcel(mg.View, excelOptions).Excel.Workbooks[0].SaveAs(ExcelFilename);
            // Reached only after SaveAs returns, so the message names a file that was written.
            clfc.Message = new InfoMessageType("Excel file created as " + ExcelFilename);
        }

        private void SfDataGrid_AutoGeneratingColumn(object sender, AutoGeneratingColumnArgs e)
        {
            bool foundColumn = false;
            // CSV headers may come with or without spaces, so both spellings are matched, for
            // example AvailableQuantity and Available Quantity; Price has a single form.
            if (e.Column.MappingName == "Available Quantity" || e.Column.MappingName == "AvailableQuantity")
            {
                foundColumn = true;
            }
            else if (e.Column.MappingName == "PrimaryCategoryID" || e.Column.MappingName == "Primary Category ID")
            {
                foundColumn = true;
            }
            else if (e.Column.MappingName == "Price")
            {
                foundColumn = true;
            }
            else if (e.Column.MappingName == "DescriptionTemplateID" || e.Column.MappingName == "Description Template ID")
            {
                foundColumn = true;
            }

            if (foundColumn)
            {
                // The generated column is replaced by a GridNumericColumn with the same mapping
                // name and header text; its other settings take their defaults, and unmatched
                // columns keep their generated type.
                e.Column = new GridNumericColumn()
                {
                    MappingName = e.Column.MappingName,
                    HeaderText = e.Column.HeaderText
                };
            }
        }
        #endregion
    }
}
