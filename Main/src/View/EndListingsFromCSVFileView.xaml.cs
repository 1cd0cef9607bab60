/*
 * Lets the user pick a CSV or text file, whose path is handed to the view model, and exports the
 * results grid in four formats. Each export handler follows the same order: return early if the
 * DataContext is not the expected view model, show a progress message, and build a fixed file name
 * under the reports directory. It then writes the grid through GridUtil, tries to open the file
 * with its associated application, and reports the path. Only the CSV export checks an error
 * string and stops with a message box.
 */
namespace Main.View
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;

    using Common;
    using Microsoft.Win32;
    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for EndListingsFromCSVFileView.xaml
    /// </summary>
    public partial class EndListingsFromCSVFileView : UserControl
    {
        public EndListingsFromCSVFileView()
        {
            this.InitializeComponent();
        }

        private void btnBrowseFileClicked(object sender,RoutedEventArgs e)
        {
            // Multiselect is off, so FileName holds exactly one path. The filter lists CSV first,
            // then text files, then all files.
            var openFileDialog = new OpenFileDialog
                                     {
                                         DefaultExt = ".csv",
                                         Filter =
                                             "Comma Separated Values (.csv)|*.csv|Text (*.txt)|*.txt|All files (*.*)|*.*",
                                         Multiselect = false
                                     };

            var result = openFileDialog.ShowDialog();
            // ShowDialog returns a nullable bool, so comparing with true treats both cancel
            // (false) and null as no choice, leaving CSVFilename unchanged.
            if (result == true)
            {
                ((this.DataContext as EndListingsFromCSVFileViewModel) as CSVFileViewModel).CSVFilename =
                    openFileDialog.FileName;
            }
        }

        private void MenuItemExportAsCSV_Click(
            object sender,
            RoutedEventArgs e)
        {
            var endListingsFromCSVFileViewModel = this.DataContext as EndListingsFromCSVFileViewModel;
            if (endListingsFromCSVFileViewModel == null)
            {
                return;
            }

            endListingsFromCSVFileViewModel.Message =
                new InfoMessageType("Exporting data as CSV. Please stand by...");
            // The file name is fixed, so each export overwrites the previous file of the same
            // format. For example, every CSV export writes
            // ReportsDirectory\EndListingsFromCSVFileResults.csv.
            var fileTitle = Path.Combine(
                Main.MainNonUIConstantsType.ReportsDirectory,
                $"{"EndListingsFromCSVFileResults"}.csv");
            // A non-blank return value means the export failed. The handler shows it and returns
            // before opening the file, so the progress message stays on screen.
            var errorMessage = GridUtil.ExportGridAsCSV(this.dgResults, fileTitle);
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                MessageBox.Show(
                    errorMessage,
                    "Error during export",
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
                return;
            }

            // Process.Start with a file path opens it in the application the system associates
            // with its extension. Any exception is swallowed so the confirmation message below is
            // still set.
            try
            {
                Process.Start(fileTitle);
            }
            catch (Exception)
            {
            }

            endListingsFromCSVFileViewModel.Message =
                new InfoMessageType(string.Format("CSV file created as {0}", fileTitle));
        }

        private void MenuItemExportAsHTML_Click(
            object sender,
            RoutedEventArgs e)
        {
            var endListingsFromCSVFileViewModel = this.DataContext as EndListingsFromCSVFileViewModel;
            if (endListingsFromCSVFileViewModel == null)
            {
                return;
            }

            endListingsFromCSVFileViewModel.Message =
                new InfoMessageType("Exporting data as HTML. Please stand by...");
            var fileTitle = Path.Combine(
                Main.MainNonUIConstantsType.ReportsDirectory,
                $"{"EndListingsFromCSVFileResults"}.html");
            // Nothing is checked after this call; the success message follows whenever it returns
            // without throwing.
            GridUtil.ExportGridAsHTML(this.dgResults, fileTitle);
            try
            {
                Process.Start(fileTitle);
            }
            catch (Exception)
            {
            }

            endListingsFromCSVFileViewModel.Message =
                new InfoMessageType(string.Format("HTML file created as {0}", fileTitle));
        }

        private void MenuItemExportAsRTF_Click(
            object sender,
            RoutedEventArgs e)
        {
            var endListingsFromCSVFileViewModel = this.DataContext as EndListingsFromCSVFileViewModel;
            if (endListingsFromCSVFileViewModel == null)
            {
                return;
            }

            endListingsFromCSVFileViewModel.Message =
                new InfoMessageType("Exporting data as RTF. Please stand by...");
            var fileTitle = Path.Combine(
                Main.MainNonUIConstantsType.ReportsDirectory,
                $"{"EndListingsFromCSVFileResults"}.rtf");

            // Same sequence as the HTML export, only with the .rtf extension and the RTF writer.
            GridUtil.ExportGridAsRTF(this.dgResults, fileTitle);
            try
            {
                Process.Start(fileTitle);
            }
            catch (Exception)
            {
            }

            endListingsFromCSVFileViewModel.Message =
                new InfoMessageType(string.Format("RTF file created as {0}", fileTitle));
        }

        private void MenuItemExportAsPDF_Click(
            object sender,
            RoutedEventArgs e)
        {
            var endListingsFromCSVFileViewModel = this.DataContext as EndListingsFromCSVFileViewModel;
            if (endListingsFromCSVFileViewModel == null)
            {
                return;
            }

            endListingsFromCSVFileViewModel.Message =
                new InfoMessageType("Exporting data as PDF. Please stand by...");
            var fileTitle = Path.Combine(
                Main.MainNonUIConstantsType.ReportsDirectory,
                $"{"EndListingsFromCSVFileResults"}.pdf");

            // Besides the grid and path, this writer receives a heading text for the document.
            GridUtil.ExportGridAsPDF(this.dgResults, fileTitle, "End Listings From CSV File Results");
            try
            {
                Process.Start(fileTitle);
            }
            catch (Exception)
            {
            }

            endListingsFromCSVFileViewModel.Message =
                new InfoMessageType(string.Format("PDF file created as {0}", fileTitle));
        }

        private void UserControl_Unloaded(object sender,RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // The grid's registered name is removed only when the helper reports that the view
                // should unload.
                this.UnregisterName("dgResults");
                e.Handled = true;
            }
        }
    }
}
