/*
 * Builds a pick list for a set of order line items and exports it as a PDF. Initialize queries the
 * database for the given line item IDs and reshapes each result row into a four-column table
 * (Picture, Title, Quantity, Bin), exposed through PickTicketReport for binding.
 * ConvertToPDFCommand runs ConvertToPDF, which needs Initialize to have set that view first. It
 * writes a timestamped file to the reports directory through CreatePdf, then tries to open it with
 * the shell. CreatePdf renders any DataTable as a titled A4 grid with a bold header row, and turns
 * a column named Picture into 64 by 64 thumbnails loaded from a web address or a local file.
 */
namespace Main.ViewModel
{
    using Common;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using Main.Helper;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Net;
    using System.Windows.Forms;

    public class PickTicketReportViewModel : BaseViewModel
    {
        #region Constructors
        public PickTicketReportViewModel(BaseViewModel owner) :
            base(owner)
        {
            this.Header = "Pick Ticket Report";
        }
        #endregion

        #region Initializers
        /// <summary>
        /// On a null or empty list this sets an error and returns without touching
        /// PickTicketReport, so whatever report was loaded before stays in place.
        /// </summary>
        public void Initialize(List<string> orderLineItemIDs)
        {
            if (orderLineItemIDs == null || orderLineItemIDs.Count == 0)
            {
                this.Message = new ErrorMessageType("No sales specified for creating Pick Ticket Report.");
                return;
            }
            
            DataTable dataTable = DbManager.GetPickListReport(orderLineItemIDs);
            // The output table holds only the columns the pick ticket shows, and its column order
            // is the order CreatePdf prints them in.
            DataTable dataTable2 = new DataTable();

            DataColumn dataColumnPicture = new DataColumn("Picture", typeof(string));
            DataColumn dataColumnTitle = new DataColumn("Title", typeof(string));
            DataColumn dataColumnQuantity = new DataColumn("Quantity", typeof(int));
            DataColumn dataColumnBin = new DataColumn("Bin", typeof(string));
            dataTable2.Columns.Add(dataColumnPicture);
            dataTable2.Columns.Add(dataColumnTitle);
            dataTable2.Columns.Add(dataColumnQuantity);
            dataTable2.Columns.Add(dataColumnBin);

            foreach (DataRow dataRow in dataTable.Rows)
            {
                DataRow dataRow2 = dataTable2.NewRow();

                // The local copy of the image is preferred. `as string` yields null for DBNull, so
                // a missing, empty or whitespace local path falls back to the uploaded path, which
                // CreatePdf downloads when it starts with http.
                string picture = dataRow["LocalPath"] as string;
                if (string.IsNullOrWhiteSpace(picture))
                {
                    picture = dataRow["UploadedPath"] as string;
                }
                dataRow2[dataColumnPicture] = picture;
                // Example: Title "Blue Mug" and SKU "BM-01" give "Blue Mug (SKU: BM-01)".
                dataRow2[dataColumnTitle] = dataRow["Title"] + " (SKU: " + dataRow["SKU"] + ")";
                dataRow2[dataColumnQuantity] = dataRow["QuantityPurchased"];
                dataRow2[dataColumnBin] = dataRow["StorageLocationBin"];

                dataTable2.Rows.Add(dataRow2);
            }

            // Setting through the property raises change notification, so a bound view refreshes.
            this.PickTicketReport = dataTable2.AsDataView();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Created on first access and then reused, so every binding gets the same command
        /// instance; the command parameter is ignored.
        /// </summary>
        private RelayCommand _convertToPDFCommand;
        public RelayCommand ConvertToPDFCommand
        {
            get
            {
                if (_convertToPDFCommand == null)
                {
                    _convertToPDFCommand = new RelayCommand((p) => this.ConvertToPDF());
                }
                return _convertToPDFCommand;
            }
        }

        private DataView _pickTicketReport;
        public DataView PickTicketReport
        {
            get
            {
                return _pickTicketReport;
            }
            set
            {
                SetNotifyingProperty<DataView>(() => this.PickTicketReport, ref _pickTicketReport, value);
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The null check stops an export when Initialize never produced a report, and it reuses
        /// the same error text.
        /// </summary>
        private void ConvertToPDF()
        {
            if (this.PickTicketReport == null)
            {
                this.Message = new ErrorMessageType("No sales specified for creating Pick Ticket Report.");
                return;
            }

            Common.InfoMessageType baseMessage = new Common.InfoMessageType("Exporting data as PDF. Please stand by...");
            this.Message = baseMessage;

            string exportDirectory = MainNonUIConstantsType.REPORTS_DIRECTORY;
            // Date parts are not zero-padded: month 3, day 5 and hour 9 appear as 3, 5 and 9. Two
            // exports within the same second get the same name, and FileMode.Create in CreatePdf
            // overwrites the earlier file.
            string filepath = Path.Combine(exportDirectory, "PickTicket_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + "_" + DateTime.Now.Hour + "_" + DateTime.Now.Minute + "_" + DateTime.Now.Second + ".pdf");
            // The underlying table of the view is exported, so every row is printed regardless of
            // any sort or filter applied to the view.
            DataTable dataTablePickTicketReport = this.PickTicketReport.Table;
            PickTicketReportViewModel.CreatePdf(dataTablePickTicketReport, filepath, "Pick Ticket");

            try
            {
                // Opens the PDF with the program associated with .pdf files. Any exception from
                // launching is caught and ignored, so the success message below is still shown.
                Process process = Process.Start(filepath);
            }
            catch (Exception ex)
            {
            }

            this.Message = new Common.InfoMessageType(string.Format("PDF file created as {0}", filepath));
        }

        /// <summary>
        /// Writes the table to pdfFilePath as a one-cell title table followed by a data table with
        /// one column per DataTable column. The finally block closes the document even when
        /// building the table throws, and errors from closing are ignored. Exceptions from the body
        /// still reach the caller.
        /// </summary>
        private static void CreatePdf(DataTable dtPickTicketReport, string pdfFilePath, string reportTitle)
        {
            Document document = null;

            try
            {
                FileStream os = new FileStream(pdfFilePath, FileMode.Create);
                iTextSharp.text.Rectangle pageSize = new iTextSharp.text.Rectangle(PageSize.A4);
                // Margins are 10 points left and right and 50 points top and bottom.
                document = new Document(pageSize, 10, 10, 50, 50);
                PdfWriter writer = PdfWriter.GetInstance(document, os);
                document.AddTitle(reportTitle);
                document.AddSubject("");
                document.AddCreator("");
                document.AddAuthor("Example Software, LLC");
                document.Open();
                document.NewPage();

                // A single full-width cell holds the centered title, so it spans the page above
                // the grid.
                PdfPTable titleTable = new PdfPTable(1);
                titleTable.WidthPercentage = 100;

                PdfPCell cell = new PdfPCell();
                cell.HorizontalAlignment = 1; // Horizontal_Alignment 'center'

                iTextSharp.text.Font fontBold = FontFactory.GetFont("Helvetica-Bold", 12);
                Paragraph header = new Paragraph(reportTitle + Environment.NewLine, fontBold);
                cell.AddElement(header);
                titleTable.AddCell(cell);
                document.Add(titleTable);

                PdfPTable table = new PdfPTable(dtPickTicketReport.Columns.Count);
                table.DefaultCell.Padding = 3;
                table.WidthPercentage = 100;
                table.DefaultCell.BorderWidth = 1;
                table.DefaultCell.HorizontalAlignment = 1; // Horizontal_Alignment 'center'

                foreach (DataColumn dtColumn in dtPickTicketReport.Columns)
                {
                    Paragraph p = null;

                    // DataColumn.Caption defaults to the column name, so this branch only matters
                    // when a caption was set to blank.
                    if (string.IsNullOrWhiteSpace(dtColumn.Caption))
                    {
                        p = new Paragraph(dtColumn.ColumnName, fontBold);
                    }
                    else
                    {
                        p = new Paragraph(dtColumn.Caption, fontBold);
                    }

                    // Decimal and int columns are right-aligned, in both header and body, so
                    // numbers line up with their heading.
                    if (dtColumn.DataType == typeof(Decimal) || dtColumn.DataType == typeof(Int32))
                    {
                        p.Alignment = 2; // Horizontal_Alignment 'Right'
                    }

                    // The paragraph is added to the cell as an element, so its own Alignment
                    // setting is the one that governs placement inside the cell.
                    PdfPCell pCell = new PdfPCell();
                    pCell.AddElement(p);

                    table.AddCell(pCell);
                }

                // Marks the first row as the header, which iTextSharp repeats at the top of each
                // page the table spans.
                table.HeaderRows = 1;
                table.DefaultCell.BorderWidth = 1;

                BaseColor grayColor = new BaseColor(242, 242, 242);
                // The counter alternates the default cell background: light gray for odd rows (1,
                // 3, …) and white for even rows.
                int zebraStripCounter = 0;
                foreach (DataRow dataRow in dtPickTicketReport.Rows)
                {
                    zebraStripCounter++;
                    if (zebraStripCounter % 2 == 1)
                    {
                        table.DefaultCell.BackgroundColor = grayColor;
                    }
                    else
                    {
                        table.DefaultCell.BackgroundColor = BaseColor.WHITE;
                    }

                    foreach (DataColumn dtColumn in dtPickTicketReport.Columns)
                    {
                        PdfPCell rCell = new PdfPCell();

                        try
                        {
                            // A Picture value that starts with http is downloaded; any other
                            // non-blank value is read as a file path. A DBNull or blank value adds
                            // null instead of an image.
                            if (dtColumn.ColumnName == "Picture")
                            {
                                if (dataRow[dtColumn] != System.DBNull.Value)
                                {
                                    string picture = dataRow[dtColumn].ToString();
                                    if(!string.IsNullOrWhiteSpace(picture))
                                    {
                                        System.Drawing.Image image = null;
                                        // Load the image based on whether it is a web addess or a file path
                                        if (picture.StartsWith("http"))
                                        {
                                            // Loading from web
                                            byte[] imageBytes = new WebClient().DownloadData(picture);
                                            MemoryStream ms = new MemoryStream(imageBytes);
                                            using (System.Drawing.Image streamImage = System.Drawing.Image.FromStream(ms))
                                            {
                                                // Copying into a new Bitmap lets the stream-backed
                                                // image be disposed, because GDI+ needs the source
                                                // stream kept open for the life of an image created
                                                // with FromStream.
                                                image = new Bitmap(streamImage);
                                            }
                                            ms.Close();
                                        }
                                        else
                                        {
                                            // Loading from file path
                                            image = System.Drawing.Image.FromFile(dataRow[dtColumn].ToString());
                                        }

                                        // The image is always scaled to exactly 64 by 64, so
                                        // non-square pictures are stretched rather than cropped.
                                        System.Drawing.Size resizedImageSize = new System.Drawing.Size(64, 64);
                                        Bitmap resizedImage = new Bitmap(image, resizedImageSize);
                                        // The image is converted to JPEG for embedding, and only
                                        // then can the temporary bitmap be disposed.
                                        iTextSharp.text.Image productImage = iTextSharp.text.Image.GetInstance(resizedImage, ImageFormat.Jpeg);
                                        resizedImage.Dispose();
                                        rCell.AddElement(productImage);
                                    }
                                    else
                                    {
                                        rCell.AddElement(null);
                                    }
                                }
                                else
                                {
                                    rCell.AddElement(null);
                                }
                            }
                            else
                            {
                                // Non-picture values print through ToString(); a DBNull prints as
                                // an empty string.
                                Paragraph pp = new Paragraph(dataRow[dtColumn].ToString());
                                if (dtColumn.DataType == typeof(Decimal) || dtColumn.DataType == typeof(Int32))
                                {
                                    pp.Alignment = 2; // Horizontal_Alignment 'Right'
                                }
                                rCell.AddElement(pp);
                            }
                        }
                        catch (Exception ex)
                        {
                            rCell.AddElement(null);
                        }

                        // Each data row adds one cell per column, which keeps the body aligned
                        // with the header row.
                        table.AddCell(rCell);
                    }
                }

                document.Add(table);
            }
            finally
            {
                if (document != null)
                {
                    try
                    {
                        document.Close();
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
        }
        #endregion
    }
}
