/*
 * Code-behind for a user control that lets the user choose a CSV or text input file and export a
 * results grid in four formats. The browse button passes the chosen path to the view model's
 * CSVFilename. Each export menu item writes the dgResults grid through GridUtil to a fixed file
 * name in MainNonUIConstantsType.ReportsDirectory, tries to open that file, and reports progress
 * through the view model's Message. The handlers expect DataContext to be an
 * UpdateActiveListingsFromCsvFileViewModel, and the exports return without doing anything when it
 * is not. On a real unload the grid's registered name is removed so the view can be built again.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for UpdateActiveListingsFromCsvFileView.xaml
    /// </summary>
    public partial class UpdateActiveListingsFromCsvFileView : UserControl
    {

        public UpdateActiveListingsFromCsvFileView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows a single-selection file picker whose filter lists .csv first, then .txt, then all
        /// files; DefaultExt supplies .csv as the default extension.
        /// </summary>
        private void btnBrowseFileClicked(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog o = new Microsoft.Win32.OpenFileDialog()
            {
                DefaultExt = ".csv",
                Filter = "Comma Separated Values (.csv)|*.csv|Text (*.txt)|*.txt|All files (*.*)|*.*",
                Multiselect = false
            };

            bool? r = o.ShowDialog();
            // ShowDialog returns a nullable bool, and only an explicit true (the user confirmed a
            // file) updates the view model; cancelling or closing leaves CSVFilename as it was.
            if (r == true)
            {
                // The view model is used through its CSVFileViewModel type, whose CSVFilename
                // property receives the full path of the selected file.
                CSVFileViewModel x = this.DataContext as UpdateActiveListingsFromCsvFileViewModel;
                x.CSVFilename = o.FileName;
            }
        }

        private void MenuItemExportAsCSV_Click(object sender, RoutedEventArgs e)
        {
            UpdateActiveListingsFromCsvFileViewModel vm = DataContext as UpdateActiveListingsFromCsvFileViewModel;
            if (vm == null)
            {
                return;
            }

            // The "stand by" text is set before the export starts and is replaced with the output
            // path only after a successful export.
            vm.Message = new InfoMessageType("Exporting data as CSV. Please stand by...");

            // The file name is fixed, so every CSV export from this view targets the same path in
            // the reports directory.
            string rptPath = System.IO.Path.Combine(MainNonUIConstantsType.ReportsDirectory, "UpdateActiveListingsFromCSVFileResults.csv");
            // ExportGridAsCSV reports failure as a non-blank string; in that case the text is
            // shown in an error box and the handler returns before opening the file, so the "stand
            // by" message stays in place.
            var error = GridUtil.ExportGridAsCSV(dgResults, rptPath);
            if (!String.IsNullOrWhiteSpace(error))
            {
                MessageBox.Show(error, "Error during export", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            try
            {
                // Opens the written file with whatever program the system associates with its
                // extension; any launch exception is swallowed so that the success message below
                // is still set.
                System.Diagnostics.Process.Start(rptPath);
            }
            catch (Exception) { }
            vm.Message = new InfoMessageType(string.Format("CSV file created as {0}", rptPath));
        }

        /// <summary>
        /// The HTML, RTF and PDF exports follow the same steps as the CSV export, except that no
        /// result from GridUtil is checked, so the launch and the success message always follow the
        /// call.
        /// </summary>
        private void MenuItemExportAsHTML_Click(object sender, RoutedEventArgs e)
        {
            UpdateActiveListingsFromCsvFileViewModel vm = DataContext as UpdateActiveListingsFromCsvFileViewModel;
            if (vm == null)
            {
                return;
            }

            vm.Message = new InfoMessageType("Exporting data as HTML. Please stand by...");

            string rptPath = System.IO.Path.Combine(MainNonUIConstantsType.ReportsDirectory, "UpdateActiveListingsFromCSVResults.html");
            GridUtil.ExportGridAsHTML(dgResults, rptPath);
            try
            {
                System.Diagnostics.Process.Start(rptPath);
            }
            catch (Exception) { }
            vm.Message = new InfoMessageType(string.Format("HTML file created as {0}", rptPath));
        }

        private void MenuItemExportAsRTF_Click(object sender, RoutedEventArgs e)
        {
            UpdateActiveListingsFromCsvFileViewModel vm = DataContext as UpdateActiveListingsFromCsvFileViewModel;
            if (vm == null)
            {
                return;
            }

            vm.Message = new InfoMessageType("Exporting data as RTF. Please stand by...");

            string rptPath = System.IO.Path.Combine(MainNonUIConstantsType.ReportsDirectory, "UpdateActiveListingsFromCSVResults.rtf");
            GridUtil.ExportGridAsRTF(dgResults, rptPath);
            try
            {
                System.Diagnostics.Process.Start(rptPath);
            }
            catch (Exception) { }
            vm.Message = new InfoMessageType(string.Format("RTF file created as {0}", rptPath));
        }

        private void MenuItemExportAsPDF_Click(object sender, RoutedEventArgs e)
        {
            UpdateActiveListingsFromCsvFileViewModel vm = DataContext as UpdateActiveListingsFromCsvFileViewModel;
            if (vm == null)
            {
                return;
            }

            vm.Message = new InfoMessageType("Exporting data as PDF. Please stand by...");

            string rptPath = System.IO.Path.Combine(MainNonUIConstantsType.ReportsDirectory, "UpdateActiveListingsFromCSVResults.pdf");
            // Unlike the other exports, the PDF call also passes a heading string for the
            // document.
            GridUtil.ExportGridAsPDF(dgResults, rptPath, "Update Active Listings From CSV File Results");
            try
            {
                System.Diagnostics.Process.Start(rptPath);
            }
            catch (Exception) { }
            vm.Message = new InfoMessageType(string.Format("PDF file created as {0}", rptPath));
        }

        #region UnregisterName to allow reloading of view
        /// <summary>
        /// ViewHelper.UnloadViewIfRequired decides whether this unload should tear the view down;
        /// only when it returns true is the name "dgResults" removed from this control's name scope
        /// and the routed event marked handled.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("dgResults");
                e.Handled = true;
            }
        }
        #endregion UnregisterName to allow reloading of view
    }
}
