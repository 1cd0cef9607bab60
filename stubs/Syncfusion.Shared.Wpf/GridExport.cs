// Stands in for Syncfusion.SfGridConverter.WPF: the grid's export to Excel and PDF
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.Pdf;
using Syncfusion.XlsIO;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    public enum ExportMode
    {
        Value,
        Text
    }

    public class ExcelExportingOptions
    {
        public ExcelVersion ExcelVersion { get; set; }
        public ExportMode ExportMode { get; set; }
    }

    public static class GridExcelExportExtension
    {
        /// <summary>
        /// A workbook of one sheet: the column headers, then a row for each record of the view
        /// </summary>
        public static ExcelEngine ExportToExcel(this SfDataGrid grid, IEnumerable view, ExcelExportingOptions options)
        {
            List<GridColumn> columns = grid.Columns.Cast<GridColumn>().Where(c => c.Visibility == System.Windows.Visibility.Visible).ToList();
            List<object[]> rows = new List<object[]> { columns.Select(c => (object)c.HeaderText).ToArray() };
            foreach (object record in view ?? new object[0])
            {
                rows.Add(columns.Select(c => options.ExportMode == ExportMode.Value ? c.GetValue(record) : Convert.ToString(c.GetValue(record))).ToArray());
            }
            ExcelEngine engine = new ExcelEngine();
            engine.Excel.Workbooks.Add(new Workbook(rows));
            return engine;
        }
    }

    public static class GridPdfExportExtension
    {
        /// <summary>
        /// A document with the column headers, then a line for each record of the grid's view
        /// </summary>
        public static PdfDocument ExportToPdf(this SfDataGrid grid)
        {
            List<GridColumn> columns = grid.Columns.Cast<GridColumn>().Where(c => c.Visibility == System.Windows.Visibility.Visible).ToList();
            List<string> lines = new List<string> { string.Join(" | ", columns.Select(c => c.HeaderText)) };
            foreach (object record in (IEnumerable)grid.View ?? new object[0])
            {
                lines.Add(string.Join(" | ", columns.Select(c => Convert.ToString(c.GetValue(record)))));
            }
            return new PdfDocument(lines);
        }
    }
}
