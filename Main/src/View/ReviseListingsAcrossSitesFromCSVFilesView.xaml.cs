/*
 * Lets the user pick the listings CSV and the exchange-rates CSV for
 * ReviseListingsAcrossSitesFromCSVFilesViewModel, and exports its results grid to files in the
 * reports directory. Both browse buttons share one open-file helper, whose result is written
 * straight into the matching view-model property. Each export handler follows the same order: post
 * a progress message, write a fixed-name file, try to open it with its associated program, then
 * post the created file's path.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Common;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ReviseListingsAcrossSitesFromCSVFilesView.xaml
    /// </summary>
    public partial class ReviseListingsAcrossSitesFromCSVFilesView : UserControl
    {
        public ReviseListingsAcrossSitesFromCSVFilesView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cancelling the dialog stores an empty string, which clears any filename chosen earlier.
        /// </summary>
        private void btnBrowseFileClicked(object sender, RoutedEventArgs e)
        {
            (DataContext as ReviseListingsAcrossSitesFromCSVFilesViewModel).CSVFilename = SelectCSVFile();
        }

        private void btnExchangeRatesBrowseFileClicked(object sender, RoutedEventArgs e)
        {
            (DataContext as ReviseListingsAcrossSitesFromCSVFilesViewModel).ExchangeRatesCSVFilename = SelectCSVFile();
        }

        /// <summary>
        /// Shows a single-file open dialog that defaults to .csv and also offers .txt and all-files
        /// filters. ShowDialog returns a nullable bool, so only an explicit true counts as a
        /// choice; both false and null give string.Empty.
        /// </summary>
        private static string SelectCSVFile()
        {
            var openFileDialog = new OpenFileDialog
            {
                DefaultExt = ".csv",
                Filter = "Comma Separated Values (.csv)|*.csv|Text (*.txt)|*.txt|All files (*.*)|*.*",
                Multiselect = false
            };
            var result = openFileDialog.ShowDialog();
            if (result == true)
            {
                return openFileDialog.FileName;
            }
            else
            {
                return string.Empty;
            }
        }

        private void MenuItemExportAsCSV_Click(object sender, RoutedEventArgs e)
        {
            var ourDataContext = DataContext as ReviseListingsAcrossSitesFromCSVFilesViewModel;
            // Without the expected view model there is nothing to export or report to, so the
            // handler exits quietly.
            if (ourDataContext == null)
            {
                return;
            }

            ourDataContext.Message = new InfoMessageType("Exporting data as CSV. Please stand by...");
            var csvFilename = Path.Combine(MainNonUIConstantsType.ReportsDirectory, "ReviseListingsAcrossSitesFromCSVFilesResults.csv");
            // The CSV export reads the view model's ResultsDataTable rather than the dgResults
            // control, and uses the same path every time.
            GridUtil.ExportGridAsCSV(ourDataContext.ResultsDataTable.Table, csvFilename);
            // Opening the file with its associated application is best effort. Any exception, such
            // as no program being registered for the extension, is swallowed so that the
            // completion message is still posted.
            try
            {
                System.Diagnostics.Process.Start(csvFilename);
            }
            catch (Exception)
            {
                // do nothing
            }

            ourDataContext.Message = new InfoMessageType(string.Format("CSV file created as {0}", csvFilename));
        }

        private void MenuItemExportAsHTML_Click(object sender, RoutedEventArgs e)
        {
            var ourDataContext = DataContext as ReviseListingsAcrossSitesFromCSVFilesViewModel;
            if (ourDataContext == null)
            {
                return;
            }

            ourDataContext.Message = new InfoMessageType("Exporting data as HTML. Please stand by...");
            var filename = Path.Combine(MainNonUIConstantsType.ReportsDirectory, "ReviseListingsAcrossSitesFromCSVFilesResults.html");
            // The HTML, RTF and PDF exports read from the dgResults control itself, unlike the CSV
            // export, which uses the view model's table.
            GridUtil.ExportGridAsHTML(dgResults, filename);
            try
            {
                System.Diagnostics.Process.Start(filename);
            }
            catch (Exception)
            {
                // do nothing
            }

            ourDataContext.Message = new InfoMessageType(string.Format("HTML file created as {0}", filename));
        }

        private void MenuItemExportAsRTF_Click(object sender, RoutedEventArgs e)
        {
            var ourDataContext = DataContext as ReviseListingsAcrossSitesFromCSVFilesViewModel;
            if (ourDataContext == null)
            {
                return;
            }

            ourDataContext.Message = new InfoMessageType("Exporting data as RTF. Please stand by...");
            var filename = Path.Combine(MainNonUIConstantsType.ReportsDirectory, "ReviseListingsAcrossSitesFromCSVFilesResults.rtf");
            GridUtil.ExportGridAsRTF(dgResults, filename);
            try
            {
                System.Diagnostics.Process.Start(filename);
            }
            catch (Exception)
            {
                // do nothing
            }

            ourDataContext.Message = new InfoMessageType(string.Format("RTF file created as {0}", filename));
        }

        private void MenuItemExportAsPDF_Click(object sender, RoutedEventArgs e)
        {
            var ourDataContext = DataContext as ReviseListingsAcrossSitesFromCSVFilesViewModel;
            if (ourDataContext == null)
            {
                return;
            }

            ourDataContext.Message = new InfoMessageType("Exporting data as PDF. Please stand by...");
            string filename = Path.Combine(MainNonUIConstantsType.ReportsDirectory, "ReviseListingsAcrossSitesFromCSVFilesResults.pdf");
            GridUtil.ExportGridAsPDF(dgResults, filename, "Revise Listings Across Sites From CSV Files Results");
            try
            {
                System.Diagnostics.Process.Start(filename);
            }
            catch (Exception)
            {
                // do nothing
            }

            ourDataContext.Message = new InfoMessageType(string.Format("PDF file created as {0}", filename));
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // dgResults is unregistered from the name scope only when ViewHelper says the view
                // is really being unloaded, and the event is then marked handled.
                UnregisterName("dgResults");
                e.Handled = true;
            }
        }
    }
}
