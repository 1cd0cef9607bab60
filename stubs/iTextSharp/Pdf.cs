// Stands in for iTextSharp 5: the writer and tables (iTextSharp.text.pdf); lays the document out and writes the PDF file
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using iTextSharp.text;

namespace iTextSharp.text.pdf
{
    public class PdfPCell
    {
        internal List<IElement> Elements { get; } = new List<IElement>();

        /// <summary>
        /// 0 left, 1 centre, 2 right
        /// </summary>
        public int HorizontalAlignment { get; set; }
        public float Padding { get; set; } = 2;
        public float BorderWidth { get; set; } = 0.5f;
        public BaseColor BackgroundColor { get; set; }

        public void AddElement(IElement element)
        {
            if (element != null)
            {
                this.Elements.Add(element);
            }
        }
    }

    public class PdfPTable : IElement
    {
        public PdfPTable(int numColumns)
        {
            this.NumColumns = numColumns;
        }

        internal int NumColumns { get; }
        /// <summary>
        /// Cells are cut into rows of NumColumns, and a last row with fewer cells is still drawn
        /// here, while iTextSharp leaves an incomplete row out.
        /// </summary>
        internal List<PdfPCell> Cells { get; } = new List<PdfPCell>();
        public float WidthPercentage { get; set; } = 80;
        public int HeaderRows { get; set; }
        /// <summary>
        /// Nothing in this stub reads DefaultCell, so settings on it change no output; in
        /// iTextSharp it shapes the cells that AddCell builds from text or phrases, which this stub
        /// cannot add.
        /// </summary>
        public PdfPCell DefaultCell { get; } = new PdfPCell();

        public void AddCell(PdfPCell cell)
        {
            this.Cells.Add(cell);
        }
    }

    /// <summary>
    /// Writes its document to the stream when the document is closed
    /// </summary>
    public class PdfWriter
    {
        internal static readonly object PageBreak = new object();
        private readonly Stream os;
        private readonly List<StringBuilder> pages = new List<StringBuilder>();
        private readonly List<text.Image> images = new List<text.Image>();
        private Document document;
        private float y;

        private PdfWriter(Document document, Stream os)
        {
            this.document = document;
            this.os = os;
        }

        public static PdfWriter GetInstance(Document document, Stream os)
        {
            PdfWriter writer = new PdfWriter(document, os);
            document.Writer = writer;
            return writer;
        }

        private float Left { get { return this.document.Margins[0]; } }
        private float Width { get { return this.document.PageSize.Width - this.document.Margins[0] - this.document.Margins[1]; } }
        private float Top { get { return this.document.PageSize.Height - this.document.Margins[2]; } }
        private float Bottom { get { return this.document.Margins[3]; } }

        internal void Write(Document doc)
        {
            this.document = doc;
            this.AddPage();
            foreach (object element in doc.Content)
            {
                if (element == PageBreak)
                {
                    if (this.y < this.Top)
                    {
                        this.AddPage();
                    }
                }
                else if (element is PdfPTable table)
                {
                    this.WriteTable(table);
                }
                else
                {
                    PdfPCell cell = new PdfPCell { BorderWidth = 0, Padding = 0 };
                    cell.AddElement((IElement)element);
                    this.WriteRow(new List<PdfPCell> { cell }, new[] { this.Width }, this.Left);
                }
            }
            this.WriteFile();
            this.os.Flush();
            this.os.Dispose();
        }

        private void AddPage()
        {
            this.pages.Add(new StringBuilder());
            this.y = this.Top;
        }

        private void WriteTable(PdfPTable table)
        {
            float width = this.Width * table.WidthPercentage / 100;
            float left = this.Left + (this.Width - width) / 2;
            float[] widths = Enumerable.Repeat(width / table.NumColumns, table.NumColumns).ToArray();
            List<List<PdfPCell>> rows = table.Cells.Select((c, i) => new { c, i }).GroupBy(x => x.i / table.NumColumns).Select(g => g.Select(x => x.c).ToList()).ToList();
            for (int r = 0; r < rows.Count; r++)
            {
                // A row that does not fit moves whole to a new page with the header rows repeated
                // and is never split, so one taller than a page runs past the bottom margin;
                // iTextSharp splits such a row.
                if (r >= table.HeaderRows && this.RowHeight(rows[r], widths) > this.y - this.Bottom && this.y < this.Top)
                {
                    this.AddPage();
                    rows.Take(table.HeaderRows).ToList().ForEach(h => this.WriteRow(h, widths, left));
                }
                this.WriteRow(rows[r], widths, left);
            }
        }

        private float RowHeight(List<PdfPCell> row, float[] widths)
        {
            return row.Select((c, i) => c.Elements.Sum(e => this.Layout(e, widths[i] - 2 * c.Padding).Item1) + 2 * c.Padding).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// The height of an element set in the width, and its lines of text
        /// </summary>
        private Tuple<float, List<string>> Layout(IElement element, float width)
        {
            if (element is text.Image image)
            {
                float scale = Math.Min(1, width / image.Width);
                return Tuple.Create(image.Height * scale, (List<string>)null);
            }
            // Any element that is not a picture is taken as a Paragraph, so a table added to a
            // cell throws InvalidCastException here, while iTextSharp lays out tables nested in
            // cells.
            Paragraph p = (Paragraph)element;
            // Text wraps by character count, not at spaces or by font metrics: each character
            // counts as half the font size wide, so 100 points at size 10 holds 20 characters a
            // line.
            int perLine = Math.Max(1, (int)(width / (p.Font.Size * 0.5f)));
            List<string> lines = new List<string>();
            foreach (string line in p.Text.Replace("\r", string.Empty).Split('\n'))
            {
                for (int start = 0; start == 0 || start < line.Length; start += perLine)
                {
                    lines.Add(line.Substring(start, Math.Min(perLine, line.Length - start)));
                }
            }
            while (lines.Count > 1 && lines[lines.Count - 1].Length == 0)
            {
                lines.RemoveAt(lines.Count - 1);
            }
            return Tuple.Create(lines.Count * p.Font.Size * 1.2f, lines);
        }

        private void WriteRow(List<PdfPCell> row, float[] widths, float left)
        {
            float height = this.RowHeight(row, widths);
            StringBuilder page = this.pages[this.pages.Count - 1];
            float x = left;
            for (int i = 0; i < row.Count; i++)
            {
                PdfPCell cell = row[i];
                if (cell.BackgroundColor != null)
                {
                    page.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} {2:0.###} rg {3:0.##} {4:0.##} {5:0.##} {6:0.##} re f 0 g\n",
                        cell.BackgroundColor.R / 255f, cell.BackgroundColor.G / 255f, cell.BackgroundColor.B / 255f, x, this.y - height, widths[i], height);
                }
                if (cell.BorderWidth > 0)
                {
                    page.AppendFormat(CultureInfo.InvariantCulture, "{0:0.##} w {1:0.##} {2:0.##} {3:0.##} {4:0.##} re S\n", cell.BorderWidth, x, this.y - height, widths[i], height);
                }
                float top = this.y - cell.Padding;
                float inner = widths[i] - 2 * cell.Padding;
                foreach (IElement element in cell.Elements)
                {
                    Tuple<float, List<string>> layout = this.Layout(element, inner);
                    if (element is text.Image image)
                    {
                        float scale = Math.Min(1, inner / image.Width);
                        this.images.Add(image);
                        page.AppendFormat(CultureInfo.InvariantCulture, "q {0:0.##} 0 0 {1:0.##} {2:0.##} {3:0.##} cm /Im{4} Do Q\n",
                            image.Width * scale, image.Height * scale, x + cell.Padding, top - layout.Item1, this.images.Count - 1);
                    }
                    else
                    {
                        Paragraph p = (Paragraph)element;
                        int alignment = p.Alignment != 0 ? p.Alignment : cell.HorizontalAlignment;
                        // Only Helvetica and Helvetica-Bold are drawn: a font name containing Bold
                        // gets the bold face, and any other name, such as Times-Roman, is set in
                        // plain Helvetica.
                        string font = p.Font.Name.IndexOf("Bold", StringComparison.OrdinalIgnoreCase) >= 0 ? "F2" : "F1";
                        for (int l = 0; l < layout.Item2.Count; l++)
                        {
                            string line = layout.Item2[l];
                            float textWidth = line.Length * p.Font.Size * 0.5f;
                            float tx = x + cell.Padding + (alignment == 1 ? (inner - textWidth) / 2 : alignment == 2 ? inner - textWidth : 0);
                            page.AppendFormat(CultureInfo.InvariantCulture, "BT /{0} {1:0.##} Tf {2:0.##} {3:0.##} Td ({4}) Tj ET\n",
                                font, p.Font.Size, tx, top - (l + 1) * p.Font.Size * 1.2f + p.Font.Size * 0.25f, line.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)"));
                        }
                    }
                    top -= layout.Item1;
                }
                x += widths[i];
            }
            this.y -= height;
        }

        private void WriteFile()
        {
            Encoding ansi = Encoding.GetEncoding(1252);
            List<byte[]> objects = new List<byte[]>();
            int firstImage = 6;
            int firstPage = firstImage + this.images.Count;
            string xObjects = string.Concat(this.images.Select((im, i) => "/Im" + i + " " + (firstImage + i) + " 0 R "));
            // Only the entries added through the Document go into the information dictionary;
            // iTextSharp also writes a producer and creation and modification dates.
            string info = string.Concat(this.document.Info.Select(kv => "/" + kv.Key + " (" + kv.Value.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") "));
            objects.Add(ansi.GetBytes("<< /Type /Catalog /Pages 2 0 R >>"));
            objects.Add(ansi.GetBytes("<< /Type /Pages /Kids [" + string.Join(" ", this.pages.Select((p, i) => (firstPage + 2 * i) + " 0 R")) + "] /Count " + this.pages.Count + " >>"));
            objects.Add(ansi.GetBytes("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"));
            objects.Add(ansi.GetBytes("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>"));
            objects.Add(ansi.GetBytes("<< " + info + ">>"));
            foreach (text.Image image in this.images)
            {
                objects.Add(ansi.GetBytes("<< /Type /XObject /Subtype /Image /Width " + image.Width + " /Height " + image.Height +
                    " /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length " + image.Jpeg.Length + " >>\nstream\n")
                    .Concat(image.Jpeg).Concat(ansi.GetBytes("\nendstream")).ToArray());
            }
            for (int i = 0; i < this.pages.Count; i++)
            {
                string content = this.pages[i].ToString();
                objects.Add(ansi.GetBytes("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + this.document.PageSize.Width.ToString(CultureInfo.InvariantCulture) + " " +
                    this.document.PageSize.Height.ToString(CultureInfo.InvariantCulture) + "] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> /XObject << " + xObjects +
                    ">> >> /Contents " + (firstPage + 2 * i + 1) + " 0 R >>"));
                objects.Add(ansi.GetBytes("<< /Length " + ansi.GetByteCount(content) + " >>\nstream\n" + content + "\nendstream"));
            }
            List<long> offsets = new List<long>();
            long position = 0;
            Action<byte[]> write = bytes => { this.os.Write(bytes, 0, bytes.Length); position += bytes.Length; };
            write(ansi.GetBytes("%PDF-1.4\n"));
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(position);
                write(ansi.GetBytes((i + 1) + " 0 obj\n"));
                write(objects[i]);
                write(ansi.GetBytes("\nendobj\n"));
            }
            StringBuilder tail = new StringBuilder("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            offsets.ForEach(o => tail.Append(o.ToString("D10", CultureInfo.InvariantCulture) + " 00000 n \n"));
            tail.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R /Info 5 0 R >>\nstartxref\n" + position + "\n%%EOF\n");
            write(ansi.GetBytes(tail.ToString()));
        }
    }
}
