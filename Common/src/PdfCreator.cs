/*
 * Lays out text lines as pages of a PDF 1.4 file in one font and writes the file by hand. The grid
 * overload turns the visible column headers and each row's clipboard text into lines joined by " |
 * ", then calls the list overload. That overload builds one content stream per page, adds the
 * objects in numbered order, writes them while recording each byte offset, and ends with the
 * cross-reference table those offsets fill.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Controls;

namespace Common
{
  /// <summary>
  /// Writes the content of a grid to a simple PDF file: the report title, the column headers and one line a row
  /// </summary>
  public static class PdfCreator
  {
      private const int PageWidth = 842;   //A4 landscape, in points
      private const int PageHeight = 595;
      private const int Margin = 36;
      private const int FontSize = 9;
      private const int LineHeight = 12;

      /// <summary>
      /// Writes the title and the rows of the grid to the pdf file
      /// </summary>
      public static void CreatePdf(DataGrid grid, string fileName, string reportTitle)
      {
          List<string> lines = new List<string>();
          List<DataGridColumn> columns = grid.Columns.Where(c => c.Visibility == System.Windows.Visibility.Visible).ToList();
          lines.Add(string.Join(" | ", columns.Select(c => Convert.ToString(c.Header))));
          foreach (object item in grid.Items)
          {
              // The grid's blank new-row placeholder holds no data and is left out.
              if (item == System.Windows.Data.CollectionView.NewItemPlaceholder) continue;
              lines.Add(string.Join(" | ", columns.Select(c => Convert.ToString(c.OnCopyingCellClipboardContent(item)))));
          }
          CreatePdf(lines, fileName, reportTitle);
      }

      /// <summary>
      /// Writes the title and the lines to the pdf file, as many pages as the lines need
      /// </summary>
      public static void CreatePdf(IList<string> lines, string fileName, string reportTitle)
      {
          // With these constants, (595 - 72) / 12 = 43 by integer division, and taking off 2
          // leaves room for the larger title, giving 41 lines a page.
          int linesPerPage = (PageHeight - 2 * Margin) / LineHeight - 2;
          List<string> pages = new List<string>();
          // The start == 0 test yields one page even for an empty list, so the title is always
          // written; 41 lines fill one page and 42 make two.
          for (int start = 0; start == 0 || start < lines.Count; start += linesPerPage)
          {
              StringBuilder content = new StringBuilder();
              content.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 {0} Tf {1} TL {2} {3} Td\n", FontSize + 4, LineHeight + 6, Margin, PageHeight - Margin);
              content.AppendFormat("({0}) Tj /F1 {1} Tf T*\n", Escape(reportTitle), FontSize);
              foreach (string line in lines.Skip(start).Take(linesPerPage))
              {
                  // Each line sets the leading back to 12, moves down one line with T* and then
                  // draws.
                  content.AppendFormat(CultureInfo.InvariantCulture, "{0} TL T* ({1}) Tj\n", LineHeight, Escape(line));
              }
              content.Append("ET");
              pages.Add(content.ToString());
          }

          //objects: 1 catalog, 2 page tree, 3 font, then a page and its content for each page
          List<string> objects = new List<string>();
          // Page i is object 4 + 2i and its content is 5 + 2i, so two pages give Kids [4 0 R 6 0
          // R] with contents 5 and 7; this must match the order of the Add calls below.
          string kids = string.Join(" ", pages.Select((p, i) => (4 + 2 * i) + " 0 R"));
          objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
          objects.Add("<< /Type /Pages /Kids [" + kids + "] /Count " + pages.Count + " >>");
          objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
          for (int i = 0; i < pages.Count; i++)
          {
              objects.Add(string.Format("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 3 0 R >> >> /Contents {2} 0 R >>", PageWidth, PageHeight, 5 + 2 * i));
              // Length counts bytes in code page 1252, the encoding the file is written in, so it
              // matches the stream.
              objects.Add("<< /Length " + Encoding.GetEncoding(1252).GetByteCount(pages[i]) + " >>\nstream\n" + pages[i] + "\nendstream");
          }

          Encoding encoding = Encoding.GetEncoding(1252);
          using (FileStream stream = File.Create(fileName))
          {
              List<long> offsets = new List<long>();
              Write(stream, encoding, "%PDF-1.4\n");
              for (int i = 0; i < objects.Count; i++)
              {
                  offsets.Add(stream.Position);
                  Write(stream, encoding, (i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
              }
              long xref = stream.Position;
              StringBuilder trailer = new StringBuilder();
              // Entry 0 is the free head of the list; each entry is exactly 20 bytes: a 10-digit
              // offset, a 5-digit generation, n, then a space and a newline.
              trailer.Append("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
              foreach (long offset in offsets)
              {
                  trailer.Append(offset.ToString("0000000000") + " 00000 n \n");
              }
              trailer.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
              Write(stream, encoding, trailer.ToString());
          }
      }

      private static string Escape(string text)
      {
          // Backslashes are doubled first so that those added before parentheses are not doubled
          // again; line breaks become spaces because Tj draws a single line.
          return (text ?? string.Empty).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)").Replace("\r", " ").Replace("\n", " ");
      }

      private static void Write(Stream stream, Encoding encoding, string text)
      {
          byte[] bytes = encoding.GetBytes(text);
          stream.Write(bytes, 0, bytes.Length);
      }
  }
}
