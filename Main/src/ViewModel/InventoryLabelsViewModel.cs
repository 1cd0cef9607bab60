/*
 * Turns the rows selected in a listings or templates grid into a label table, then prints it.
 * BuildLabels copies Title, SKU and StorageLocationBin from each selected DataRowView into a new
 * DataTable with an editable Copies column, and Labels exposes its default view. Print reads that
 * view back, lays out one page per copy in a FlowDocument, asks the user for a printer and sets
 * CloseDialog once the job is sent.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Prints inventory labels (title, SKU and storage bin) for the listings or listing templates
    /// selected in a grid, as many copies of each as the user sets.
    /// </summary>
    public class InventoryLabelsViewModel : BaseViewModel
    {
        #region Properties

        private DataView _labels = null;
        /// <summary>
        /// One row per selected item: Title, SKU, StorageLocationBin and the editable Copies.
        /// </summary>
        public DataView Labels
        {
            get
            {
                return _labels;
            }
            private set
            {
                SetNotifyingProperty(() => Labels, ref _labels, value);
            }
        }

        private bool _closeDialog = false;
        /// <summary>
        /// Set to true only after the document is handed to the printer; nothing here sets it back
        /// to false.
        /// </summary>
        public bool CloseDialog
        {
            get
            {
                return _closeDialog;
            }
            set
            {
                SetNotifyingProperty(() => CloseDialog, ref _closeDialog, value);
            }
        }

        private RelayCommand _printCommand = null;
        public RelayCommand PrintCommand
        {
            get
            {
                if (_printCommand == null)
                {
                    // The can-execute check enables printing only when the label view has at least
                    // one row, so an empty selection leaves the command disabled.
                    _printCommand = new RelayCommand(param => this.Print(), param => this.Labels != null && this.Labels.Count > 0, false);
                }
                return _printCommand;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// sourceViewModelType is the type of the grid's view model; selectedRows its selected rows.
        /// </summary>
        public InventoryLabelsViewModel(Type sourceViewModelType, IList selectedRows)
        {
            this.Header = "Inventory Labels";
            // Any source type other than ShowListingTemplatesViewModel gets the listings title.
            this.ViewTitle = sourceViewModelType == typeof(ShowListingTemplatesViewModel)
                ? "Inventory labels for the selected listing templates"
                : "Inventory labels for the selected listings";
            BuildLabels(selectedRows);
        }

        /// <summary>
        /// Passes the runtime type of slvm, so the title check above sees its actual class.
        /// </summary>
        public InventoryLabelsViewModel(ShowListingsViewModel slvm)
            : this(slvm.GetType(), slvm.SelectedListings)
        {
        }

        #endregion

        private void BuildLabels(IList selectedRows)
        {
            DataTable dt = new DataTable("Labels");
            dt.Columns.Add("Title", typeof(string));
            dt.Columns.Add("SKU", typeof(string));
            dt.Columns.Add("StorageLocationBin", typeof(string));
            // Copies is an int column, so the grid edits it as a number and Print can convert it
            // directly.
            dt.Columns.Add("Copies", typeof(int));

            // A null selection gives an empty table, which keeps PrintCommand disabled.
            if (selectedRows != null)
            {
                // Each selected item must be a DataRowView, or the foreach cast throws.
                foreach (DataRowView drv in selectedRows)
                {
                    DataRow dr = dt.NewRow();
                    dr["Title"] = GetValue(drv, "Title");
                    dr["SKU"] = GetValue(drv, "SKU");
                    dr["StorageLocationBin"] = GetValue(drv, "StorageLocationBin");
                    dr["Copies"] = 1;
                    dt.Rows.Add(dr);
                }
            }
            this.Labels = dt.DefaultView;
        }

        private static string GetValue(DataRowView drv, string colName)
        {
            // A column the source grid lacks and a DBNull value both become an empty string, so
            // every label has text in all three columns.
            if (!drv.Row.Table.Columns.Contains(colName) || drv[colName] == DBNull.Value)
            {
                return string.Empty;
            }
            return Convert.ToString(drv[colName]);
        }

        /// <summary>
        /// One block per copy: the title, the SKU in large type and the bin. The dialog closes once
        /// the document is sent to the printer.
        /// </summary>
        private void Print()
        {
            FlowDocument doc = new FlowDocument();
            doc.FontFamily = new FontFamily("Arial");
            foreach (DataRowView drv in this.Labels)
            {
                // A cleared Copies cell counts as zero; a negative count also prints nothing,
                // since the loop never runs.
                int copies = drv["Copies"] == DBNull.Value ? 0 : Convert.ToInt32(drv["Copies"]);
                for (int i = 0; i < copies; i++)
                {
                    Section label = new Section();
                    // Every label after the first starts a new page: rows with 3 and 1 copies give
                    // 4 sections on 4 pages.
                    label.BreakPageBefore = doc.Blocks.Count > 0;
                    label.Blocks.Add(new Paragraph(new Run(drv["Title"] as string)) { FontSize = 12 });
                    label.Blocks.Add(new Paragraph(new Run(drv["SKU"] as string)) { FontSize = 28, FontFamily = new FontFamily("Courier New") });
                    label.Blocks.Add(new Paragraph(new Run(drv["StorageLocationBin"] as string)) { FontSize = 12 });
                    doc.Blocks.Add(label);
                }
            }
            // When every count is zero there is nothing to print, so an error is shown instead of
            // the print dialog.
            if (doc.Blocks.Count == 0)
            {
                this.Message = new Common.ErrorMessageType("Set at least one copy to print.");
                return;
            }

            PrintDialog printDialog = new PrintDialog();
            // ShowDialog returns a nullable bool; cancelling leaves the dialog open with nothing
            // printed.
            if (printDialog.ShowDialog() != true)
            {
                return;
            }
            // Setting both widths to the printable width makes the FlowDocument lay out as a
            // single column across the page.
            doc.PageWidth = printDialog.PrintableAreaWidth;
            doc.ColumnWidth = printDialog.PrintableAreaWidth;
            printDialog.PrintDocument(((IDocumentPaginatorSource)doc).DocumentPaginator, this.Header);
            this.CloseDialog = true;
        }
    }
}
