// Stands in for iTextSharp 5: the document, its elements and fonts (iTextSharp.text)
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using iTextSharp.text.pdf;

namespace iTextSharp.text
{
    public interface IElement
    {
    }

    public class Rectangle
    {
        public Rectangle(float width, float height)
        {
            this.Width = width;
            this.Height = height;
        }

        public Rectangle(Rectangle rect) : this(rect.Width, rect.Height)
        {
        }

        public float Width { get; }
        public float Height { get; }
    }

    public static class PageSize
    {
        public static readonly Rectangle A4 = new Rectangle(595, 842);
    }

    public class BaseColor
    {
        public static readonly BaseColor WHITE = new BaseColor(255, 255, 255);

        public BaseColor(int red, int green, int blue)
        {
            this.R = red;
            this.G = green;
            this.B = blue;
        }

        internal int R { get; }
        internal int G { get; }
        internal int B { get; }
    }

    public class Font
    {
        internal Font(string name, float size)
        {
            this.Name = name;
            this.Size = size;
        }

        internal string Name { get; }
        internal float Size { get; }
    }

    public static class FontFactory
    {
        /// <summary>
        /// One of the standard fonts by its name, e.g. Helvetica-Bold
        /// </summary>
        public static Font GetFont(string fontname, float size)
        {
            return new Font(fontname, size);
        }
    }

    public class Paragraph : IElement
    {
        /// <summary>
        /// The default font here is Helvetica 10, while iTextSharp's default is Helvetica 12.
        /// </summary>
        public Paragraph(string str) : this(str, FontFactory.GetFont("Helvetica", 10))
        {
        }

        public Paragraph(string str, Font font)
        {
            this.Text = str ?? string.Empty;
            this.Font = font;
        }

        /// <summary>
        /// 0 left, 1 centre, 2 right
        /// </summary>
        public int Alignment { get; set; }

        internal string Text { get; }
        internal Font Font { get; }
    }

    /// <summary>
    /// A JPEG picture
    /// </summary>
    public class Image : IElement
    {
        private Image(byte[] jpeg, int width, int height)
        {
            this.Jpeg = jpeg;
            this.Width = width;
            this.Height = height;
        }

        internal byte[] Jpeg { get; }
        internal int Width { get; }
        internal int Height { get; }

        public static Image GetInstance(System.Drawing.Image image, ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // The format argument is ignored and the picture is always stored as JPEG, so any
                // transparency is lost; iTextSharp keeps the format it is given.
                image.Save(ms, ImageFormat.Jpeg);
                return new Image(ms.ToArray(), image.Width, image.Height);
            }
        }
    }

    /// <summary>
    /// The document: the elements added between Open and Close go to the writer's stream on Close
    /// </summary>
    public class Document
    {
        public Document(Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom)
        {
            this.PageSize = pageSize;
            this.Margins = new[] { marginLeft, marginRight, marginTop, marginBottom };
        }

        internal Rectangle PageSize { get; }
        internal float[] Margins { get; }
        internal List<object> Content { get; } = new List<object>();
        internal Dictionary<string, string> Info { get; } = new Dictionary<string, string>();
        internal PdfWriter Writer { get; set; }
        internal bool IsOpen { get; private set; }

        public bool AddTitle(string title) { this.Info["Title"] = title; return true; }
        public bool AddSubject(string subject) { this.Info["Subject"] = subject; return true; }
        public bool AddCreator(string creator) { this.Info["Creator"] = creator; return true; }
        public bool AddAuthor(string author) { this.Info["Author"] = author; return true; }

        public void Open()
        {
            this.IsOpen = true;
        }

        public bool NewPage()
        {
            this.Content.Add(PdfWriter.PageBreak);
            return true;
        }

        public bool Add(IElement element)
        {
            if (!this.IsOpen)
            {
                throw new DocumentException("The document is not open.");
            }
            this.Content.Add(element);
            return true;
        }

        public void Close()
        {
            if (this.IsOpen)
            {
                this.IsOpen = false;
                this.Writer?.Write(this);
            }
        }
    }

    public class DocumentException : System.Exception
    {
        public DocumentException(string message) : base(message)
        {
        }
    }
}
