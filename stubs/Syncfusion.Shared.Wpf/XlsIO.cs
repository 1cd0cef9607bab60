// Stands in for Syncfusion.XlsIO.Base: workbooks of one sheet of values, saved as .xlsx
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Security;
using System.Text;

namespace Syncfusion.XlsIO
{
    public enum ExcelVersion
    {
        Excel97to2003,
        Excel2007,
        Excel2010,
        Excel2013
    }

    public class ExcelEngine : IDisposable
    {
        public ExcelEngine()
        {
            this.Excel = new ExcelApplication();
        }

        public ExcelApplication Excel { get; }

        public void Dispose()
        {
            this.Excel.Workbooks.Clear();
        }
    }

    public class ExcelApplication
    {
        public List<Workbook> Workbooks { get; } = new List<Workbook>();
    }

    /// <summary>
    /// A sheet of rows of values; numbers are stored as numbers, the rest as text
    /// </summary>
    public class Workbook
    {
        private const string Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private const string Relationships = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private readonly IList<object[]> rows;

        public Workbook(IList<object[]> rows)
        {
            this.rows = rows;
        }

        /// <summary>
        /// Always writes one sheet named Sheet1 as an Open XML package holding values only,
        /// whatever the file name's extension; XlsIO saves in the workbook's Version, so
        /// Excel97to2003 gives a binary .xls there.
        /// </summary>
        public void SaveAs(string fileName)
        {
            StringBuilder sheet = new StringBuilder("<worksheet xmlns=\"" + Main + "\"><sheetData>");
            for (int r = 0; r < this.rows.Count; r++)
            {
                sheet.Append("<row r=\"" + (r + 1) + "\">");
                for (int c = 0; c < this.rows[r].Length; c++)
                {
                    object value = this.rows[r][c];
                    string cell = ColumnName(c) + (r + 1);
                    if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long || value is ulong || value is float || value is double || value is decimal)
                    {
                        sheet.Append("<c r=\"" + cell + "\"><v>" + Convert.ToString(value, CultureInfo.InvariantCulture) + "</v></c>");
                    }
                    else if (value != null && value != DBNull.Value)
                    {
                        sheet.Append("<c r=\"" + cell + "\" t=\"inlineStr\"><is><t>" + SecurityElement.Escape(Convert.ToString(value)) + "</t></is></c>");
                    }
                }
                sheet.Append("</row>");
            }
            sheet.Append("</sheetData></worksheet>");

            File.Delete(fileName);
            using (Package package = Package.Open(fileName, FileMode.Create))
            {
                Uri workbookUri = new Uri("/xl/workbook.xml", UriKind.Relative);
                Uri sheetUri = new Uri("/xl/worksheets/sheet1.xml", UriKind.Relative);
                PackagePart workbook = package.CreatePart(workbookUri, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml");
                package.CreateRelationship(workbookUri, TargetMode.Internal, Relationships + "/officeDocument");
                PackagePart sheetPart = package.CreatePart(sheetUri, "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml");
                workbook.CreateRelationship(new Uri("worksheets/sheet1.xml", UriKind.Relative), TargetMode.Internal, Relationships + "/worksheet", "rId1");
                Write(workbook, "<workbook xmlns=\"" + Main + "\" xmlns:r=\"" + Relationships + "\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                Write(sheetPart, sheet.ToString());
            }
        }

        private static string ColumnName(int index)
        {
            string name = string.Empty;
            for (index++; index > 0; index = (index - 1) / 26)
            {
                name = (char)('A' + (index - 1) % 26) + name;
            }
            return name;
        }

        private static void Write(PackagePart part, string xml)
        {
            using (StreamWriter writer = new StreamWriter(part.GetStream(FileMode.Create, FileAccess.Write), new UTF8Encoding(false)))
            {
                writer.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + xml);
            }
        }
    }
}
