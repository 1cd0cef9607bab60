using System;
using System.Linq;
using System.Windows.Controls;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;

namespace Common
{
  public static class GridUtil
  {
      /// <summary>
      /// Method to wrtie the specified datatable to a csv file
      /// </summary>
      /// <param name="dataTable">datatable to write</param>
      /// <param name="fileName">path of the csv file</param>
      public static void ExportGridAsCSV(DataTable dataTable, string fileName)
      {
          // A null table or a blank file name writes nothing and creates no file.
          if (dataTable == null)
          {
              //no need to do anything
          }
          else if (string.IsNullOrWhiteSpace(fileName))
          {
              return;
          }
          else 
          {
              // Opening by path replaces any existing file. The header row comes first, then one
              // line per DataRow in column order.
              CsvFileWriter writer = new CsvFileWriter(fileName);
              using (writer)
              {
                  CsvRow row = new CsvRow();
                  //write header to the file now 
                  foreach (DataColumn column in dataTable.Columns)
                  {
                      row.Add(column.ColumnName);                      
                  }
                  writer.WriteRow(row);

                  //write all data to the file now
                  foreach (DataRow dataRow in dataTable.Rows)
                  {
                      row = new CsvRow();
                      for (int i = 0; i < dataTable.Columns.Count; i++)
                      {
                          // Convert.ToString turns DBNull into an empty string, so WriteRow
                          // receives no null values.
                          row.Add(Convert.ToString(dataRow[i]));
                      }
                      writer.WriteRow(row);
                  }
              }
          }
      }

      /// <summary>
      /// This saves the datagrid as csv file. It returns error message if there is a problem or null in case everything went ok
      /// </summary>
      public static string ExportGridAsCSV(DataGrid grid, string fileName)
      {
          // Exports through the clipboard. Whatever the user had copied is replaced and then
          // cleared. Returns null on success or an exception message on failure.
          string result;

          //if a file exists, then delete it
          if (File.Exists(fileName))
          {
              try
              {
                  File.Delete(fileName);
              }
              catch (Exception ex)
              {
                  return ex.Message;
              }
          }

          //reset the column headers
          ResetGridColumns(grid);

          //select all the cells in the grid
          grid.SelectionMode = DataGridSelectionMode.Extended;
          // SelectionMode is left as Extended after the export.
          grid.SelectAllCells();
          grid.ClipboardCopyMode = DataGridClipboardCopyMode.IncludeHeader;
          ApplicationCommands.Copy.Execute(null, grid);

          //unselect the cells from grid
          grid.UnselectAllCells();

          //get the conent that is copied to the clipboard
          result = (string)System.Windows.Clipboard.GetData(DataFormats.CommaSeparatedValue);

          //add the generated export content to the list
          string[] seperator = new string[] { "\r\n" };
          // Splits on CRLF and drops blank lines. Line feeds left inside the header line become
          // spaces, so "Start\nPrice" becomes "Start Price". Data lines are kept as copied.
          string[] splitted = result.Split(seperator, StringSplitOptions.RemoveEmptyEntries);
          if (splitted.Length > 0)
          {
              string headerText = splitted[0].Replace("\n", " ");
              result = headerText;
              for (int i = 1; i < splitted.Length; i++)
              {
                  result += Environment.NewLine + splitted[i];
              }

          }
          //remove the content 
          System.Windows.Clipboard.Clear();

          //write the text to the file
          try
          {
              StreamWriter sw = new StreamWriter(fileName);
              sw.WriteLine(result);
              sw.Close();
          }
          catch (Exception ex)
          {
              return ex.Message;
          }

          return null;
      }

      /// <summary>
      /// This code resets the grid column header to remove all the "\r" chars that are added when clicked on print icon in WL interface to print the listings
      /// </summary>
      /// <param name="dg"></param>
      private static void ResetGridColumns(DataGrid dg)
      {
          foreach (DataGridColumn column in dg.Columns)
          {
              string colHeader = column.Header as string;
              if (colHeader == null) continue;

              column.Header = colHeader.Replace("\r", " ");
          }
      }

      /// <summary>
      /// Writes the clipboard HTML text exactly as retrieved. The cells stay selected and the
      /// clipboard is not cleared afterwards.
      /// </summary>
      public static void ExportGridAsHTML(DataGrid grid, string fileName)
      {
          grid.SelectionMode = DataGridSelectionMode.Extended;
          grid.SelectAllCells();
          grid.ClipboardCopyMode = DataGridClipboardCopyMode.IncludeHeader;
          ApplicationCommands.Copy.Execute(null, grid);
          String result = (string)System.Windows.Clipboard.GetData(DataFormats.Html);
          StreamWriter sw = File.CreateText(fileName);
          sw.Write(result);
          sw.Close();
      }

      public static void ExportGridAsRTF(DataGrid grid, string fileName)
      {
          grid.SelectionMode = DataGridSelectionMode.Extended;
          grid.SelectAllCells();
          grid.ClipboardCopyMode = DataGridClipboardCopyMode.IncludeHeader;
          ApplicationCommands.Copy.Execute(null, grid);
          // The content written is the clipboard's plain-text form of the copied cells.
          var content = System.Windows.Clipboard.GetData(DataFormats.Text);
          StreamWriter sw = File.CreateText(fileName);
          sw.Write(content);
          sw.Close();
      }

      public static void ExportGridAsPDF(DataGrid grid, string fileName, string reportTitle)
      {
          PdfCreator.CreatePdf(grid, fileName, reportTitle);
      }
  }
}
