/*
 * Lets the user choose a product CSV file and save the results grid in CSV, HTML, RTF or PDF form.
 * Choosing a file sets CSVFilename on the UpdateProductsFromCSVFileViewModel held in DataContext.
 * Each export writes dgResults to a fixed name inside the reports directory, tries to open the
 * result with the shell, and posts before-and-after text to the view model's Message. Exports
 * return early if DataContext holds some other object or null.
 */
using System;
using System.Windows;
using Common;
using Main.ViewModel;
using System.Windows.Controls;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for UpdateProductsFromCSVFileView.xaml
    /// </summary>
    public partial class UpdateProductsFromCSVFileView : UserControl
    {
        public UpdateProductsFromCSVFileView()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Opens a one-file dialog with .csv as the default extension. Cancelling or closing it
        /// (false or null) leaves the view model untouched.
        /// </summary>
        private void btnBrowseFileClicked(object sender, RoutedEventArgs e)
        {
            var dlg = new OpenFileDialog();

            dlg.DefaultExt = ".csv";
            dlg.Filter = "Comma Separated Values (.csv)|*.csv|Text (*.txt)|*.txt|All files (*.*)|*.*";
            dlg.Multiselect = false;

            var res = dlg.ShowDialog();
            if (res == true)
            {
                var d = (DataContext as UpdateProductsFromCSVFileViewModel);
                d.CSVFilename = dlg.FileName;
            }
        }


        /// <summary>
        /// Status text is set first and replaced only after a successful export. On an error string
        /// from the CSV writer the user sees a message box and the status is not updated.
        /// </summary>
        private void MenuItemExportAsCSV_Click(object sender, RoutedEventArgs e)
        {
            var d = DataContext as UpdateProductsFromCSVFileViewModel;
            if (d == null)
            {
                return;
            }

            d.Message = new InfoMessageType("Exporting data as CSV. Please stand by...");
            string outputFilename = Path.Combine(
                MainNonUIConstantsType.REPORTS_DIRECTORY,
                "UpdateProductsFromCSVFileResults.csv");

            // An empty or whitespace-only return means success.
            string error = GridUtil.ExportGridAsCSV(dgResults, outputFilename);
            if (!string.IsNullOrWhiteSpace(error))
            {
                MessageBox.Show(
                    error,
                    "Error during export",
                    MessageBoxButton.OK,
                    MessageBoxImage.Error);
                return;
            }


            // Opening the file is best effort: exceptions are discarded and the file path is still
            // reported.
            try
            { Process.Start(outputFilename); }
            catch (Exception)
            { } // good chance this will fail


            d.Message = new InfoMessageType(
                string.Format("CSV file created as {0}", outputFilename));
        }



        /// <summary>
        /// The output path is fixed, so repeated HTML exports reuse one filename. The export call's
        /// result is not inspected before success is reported.
        /// </summary>
        private void MenuItemExportAsHTML_Click(object sender, RoutedEventArgs e)
        {
            var d = DataContext as UpdateProductsFromCSVFileViewModel;
            if (d == null)
            {
                return;
            }

            d.Message = new InfoMessageType("Exporting data as HTML. Please stand by...");
            // This name and the RTF and PDF names leave out the "File" that the CSV name carries.
            string outputFilename = Path.Combine(
                MainNonUIConstantsType.REPORTS_DIRECTORY,
                "UpdateProductsFromCSVResults.html");

            GridUtil.ExportGridAsHTML(dgResults, outputFilename);

            try
            { Process.Start(outputFilename); }
            catch (Exception)
            { } // good chance this will fail

            d.Message = new InfoMessageType(
                string.Format("HTML file created as {0}", outputFilename));
        }



        /// <summary>
        /// Follows the HTML pattern for RTF output.
        /// </summary>
        private void MenuItemExportAsRTF_Click(object sender, RoutedEventArgs e)
        {
            var d = DataContext as UpdateProductsFromCSVFileViewModel;
            if (d == null)
            {
                return;
            }

            d.Message = new InfoMessageType("Exporting data as RTF. Please stand by...");
            string outputFilename = Path.Combine(
                MainNonUIConstantsType.REPORTS_DIRECTORY,
                "UpdateProductsFromCSVResults.rtf");

            GridUtil.ExportGridAsRTF(dgResults, outputFilename);

            try
            { Process.Start(outputFilename); }
            catch (Exception)
            {; } // good chance this will fail


            d.Message = new InfoMessageType(
                string.Format("RTF file created as {0}", outputFilename));
        }



        /// <summary>
        /// Follows the same pattern, also passing a descriptive string to the PDF export.
        /// </summary>
        private void MenuItemExportAsPDF_Click(object sender, RoutedEventArgs e)
        {
            var d = DataContext as UpdateProductsFromCSVFileViewModel;
            if (d == null)
            {
                return;
            }

            d.Message = new InfoMessageType("Exporting data as PDF. Please stand by...");
            string outputFilename = Path.Combine(
                MainNonUIConstantsType.REPORTS_DIRECTORY,
                "UpdateProductsFromCSVResults.pdf");

            GridUtil.ExportGridAsPDF(dgResults, outputFilename, "Update Products From CSV File Results");

            try
            { Process.Start(outputFilename); }
            catch (Exception)
            {; } // good chance this will fail


            d.Message = new InfoMessageType(
                string.Format("PDF file created as {0}", outputFilename));
        }
    }
}
