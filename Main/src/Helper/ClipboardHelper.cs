/*
 * Builds clipboard text from grid rows, either as an XML document written from a copy of the table
 * or as tab-separated lines, and puts it on the clipboard. The rows come from the given selection,
 * or from the whole view when nothing is selected. The clipboard write goes through the grid's
 * dispatcher, so CopyRows can be called from any thread.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Main.Helper
{
    /// <summary>
    /// Send to Clipboard of the grids: copies grid rows to the clipboard.
    /// </summary>
    public static class ClipboardHelper
    {
        /// <summary>
        /// Copies the selected rows (all rows of dv when none is selected) as tab-separated text, or
        /// as XML, with the column names (the schema for XML) when withHeader; returns how many.
        /// </summary>
        internal static int CopyRows(Control grid, DataView dv, IList<DataRowView> selectedRows, bool asXML, bool withHeader)
        {
            List<DataRowView> rows = new List<DataRowView>();
            // A null selection and an empty one both fall back to the view's rows, which come in
            // the view's current sort and filter order.
            if (selectedRows != null && selectedRows.Count > 0)
            {
                rows.AddRange(selectedRows);
            }
            else
            {
                foreach (DataRowView drv in dv)
                {
                    rows.Add(drv);
                }
            }

            string text;
            if (asXML)
            {
                // Clone copies the columns but no rows, so the XML holds only the chosen rows.
                DataTable dt = dv.Table.Clone();
                foreach (DataRowView drv in rows)
                {
                    dt.ImportRow(drv.Row);
                }
                using (StringWriter sw = new StringWriter())
                {
                    dt.WriteXml(sw, withHeader ? XmlWriteMode.WriteSchema : XmlWriteMode.IgnoreSchema);
                    text = sw.ToString();
                }
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                if (withHeader)
                {
                    List<string> headers = new List<string>();
                    foreach (DataColumn column in dv.Table.Columns)
                    {
                        headers.Add(column.ColumnName);
                    }
                    sb.AppendLine(string.Join("\t", headers));
                }
                foreach (DataRowView drv in rows)
                {
                    List<string> values = new List<string>();
                    foreach (DataColumn column in dv.Table.Columns)
                    {
                        // Tabs and line breaks inside a value become spaces so each row stays one
                        // line with aligned columns; DBNull becomes an empty string.
                        values.Add(System.Convert.ToString(drv[column.ColumnName]).Replace("\t", " ").Replace("\r", " ").Replace("\n", " "));
                    }
                    sb.AppendLine(string.Join("\t", values));
                }
                text = sb.ToString();
            }
            // Invoke blocks until the text is set, so the count is returned only after the copy.
            grid.Dispatcher.Invoke(() => Clipboard.SetText(text));
            return rows.Count;
        }
    }
}
