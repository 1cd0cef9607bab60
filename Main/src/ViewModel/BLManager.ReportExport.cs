using System.IO;
using Common;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.UI.Xaml.Grid.Converter;

namespace Main.ViewModel
{
    public partial class BLManager : BaseViewModel
    {
        #region Report export
        /// <summary>
        /// Writes the grid as a PDF file of this name in the reports directory and tells the
        /// screen where it is.
        /// </summary>
        internal static void ExportSyncfusionDataGridAsPDF(SfDataGrid dataGrid, BaseViewModel viewModel, string fileName)
        {
            viewModel.Message = new InfoMessageType("Exporting data as PDF. Please stand by...");

            Directory.CreateDirectory(MainNonUIConstantsType.ReportsDirectory);
            string pdfFileNamePath = Path.Combine(MainNonUIConstantsType.ReportsDirectory, fileName);
            Syncfusion.Pdf.PdfDocumentBase pdf = dataGrid.ExportToPdf();
            pdf.Save(pdfFileNamePath);

            viewModel.Message = new InfoMessageType("PDF created as " + pdfFileNamePath + ".");
        }

        /// <summary>
        /// Writes the grid, as sorted and filtered on the screen, as an Excel workbook of this
        /// name in the reports directory.
        /// </summary>
        internal static void ExportSyncfusionDataGridAsCSV(SfDataGrid dataGrid, BaseViewModel viewModel, string fileName)
        {
            viewModel.Message = new InfoMessageType("Exporting data as Excel. Please stand by...");

            Directory.CreateDirectory(MainNonUIConstantsType.ReportsDirectory);
            string excelFileNamePath = Path.Combine(MainNonUIConstantsType.ReportsDirectory, fileName);
            ExcelExportingOptions excelExportingOptions = new ExcelExportingOptions()
            {
                ExcelVersion = Syncfusion.XlsIO.ExcelVersion.Excel2013,
                ExportMode = ExportMode.Value
            };
            var excelDoc = dataGrid.ExportToExcel(dataGrid.View, excelExportingOptions);
            excelDoc.Excel.Workbooks[0].SaveAs(excelFileNamePath);

            viewModel.Message = new InfoMessageType("Excel file created as " + excelFileNamePath);
        }
        #endregion Report export
    }
}
