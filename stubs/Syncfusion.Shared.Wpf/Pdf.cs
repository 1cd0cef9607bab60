// Stands in for Syncfusion.Pdf.Base: a document of text lines written as a PDF file
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Syncfusion.Pdf
{
    public abstract class PdfDocumentBase
    {
        public abstract void Save(string fileName);
    }

    /// <summary>
    /// Unlike Syncfusion's PdfDocument, which is built from pages and drawn elements, this stub
    /// only holds text lines and writes them as Helvetica text, 43 lines to a page, since (595 - 2
    /// × 36) / 12 = 43 with integer division.
    /// </summary>
    public class PdfDocument : PdfDocumentBase
    {
        private const int PageWidth = 842;   //A4 landscape, in points
        private const int PageHeight = 595;
        private const int Margin = 36;
        private const int LineHeight = 12;
        private readonly IList<string> lines;

        public PdfDocument(IList<string> lines)
        {
            this.lines = lines;
        }

        /// <summary>
        /// Writes the lines, as many pages as they need
        /// </summary>
        public override void Save(string fileName)
        {
            int linesPerPage = (PageHeight - 2 * Margin) / LineHeight;
            List<string> pages = new List<string>();
            for (int start = 0; start == 0 || start < this.lines.Count; start += linesPerPage)
            {
                StringBuilder content = new StringBuilder();
                content.AppendFormat(CultureInfo.InvariantCulture, "BT /F1 9 Tf {0} TL {1} {2} Td\n", LineHeight, Margin, PageHeight - Margin);
                foreach (string line in this.lines.Skip(start).Take(linesPerPage))
                {
                    content.AppendFormat("({0}) Tj T*\n", line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)"));
                }
                content.Append("ET");
                pages.Add(content.ToString());
            }
            //objects: 1 catalog, 2 page tree, 3 font, then a page and its content for each page
            List<string> objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + pages.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            for (int i = 0; i < pages.Count; i++)
            {
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + PageWidth + " " + PageHeight + "] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                objects.Add("<< /Length " + Encoding.GetEncoding(1252).GetByteCount(pages[i]) + " >>\nstream\n" + pages[i] + "\nendstream");
            }
            using (MemoryStream pdf = new MemoryStream())
            {
                Encoding encoding = Encoding.GetEncoding(1252);
                List<long> offsets = new List<long>();
                byte[] head = encoding.GetBytes("%PDF-1.4\n");
                pdf.Write(head, 0, head.Length);
                for (int i = 0; i < objects.Count; i++)
                {
                    offsets.Add(pdf.Position);
                    byte[] obj = encoding.GetBytes((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n");
                    pdf.Write(obj, 0, obj.Length);
                }
                long xref = pdf.Position;
                StringBuilder tail = new StringBuilder("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                offsets.ForEach(o => tail.Append(o.ToString("D10", CultureInfo.InvariantCulture) + " 00000 n \n"));
                tail.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                byte[] end = encoding.GetBytes(tail.ToString());
                pdf.Write(end, 0, end.Length);
                File.WriteAllBytes(fileName, pdf.ToArray());
            }
        }
    }
}
