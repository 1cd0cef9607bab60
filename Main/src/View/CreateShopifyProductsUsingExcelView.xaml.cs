/*
 * Code-behind for the view that creates Shopify products from an Excel file. A browse button puts
 * the chosen file path into the CreateShopifyProductsUsingExcelViewModel. Four menu handlers
 * export the dgResults grid as CSV, HTML, RTF or PDF. Each export writes to a fixed file name
 * under MainNonUIConstantsType.ReportsDirectory, so repeated exports of one format reuse the same
 * path. Each then tries to open the file and reports its path through the view model's Message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Common;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for CreateShopifyProductsUsingExcelView.xaml
    /// </summary>
    public partial class CreateShopifyProductsUsingExcelView
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CreateShopifyProductsUsingExcelView()
        {
            InitializeComponent();
        }

        private void btnBrowseFileClicked(object sender, RoutedEventArgs e)
        {
            // Create OpenFileDialog
            var dlg = new OpenFileDialog
                          {
                              DefaultExt = ".xlsx",
                              Filter = "Excel (.xlsx)|*.xlsx|Excel (*.xls)|*.xls|All files (*.*)|*.*",
                              Multiselect = false,
                          };

            var result = dlg.ShowDialog();
            // ShowDialog returns a nullable bool, and only true means a file was picked;
            // cancelling leaves ExcelFilename as it was.
            if (result == true)
            {
                (DataContext as CreateShopifyProductsUsingExcelViewModel).ExcelFilename = dlg.FileName;
            }
        }

        private void MenuItemExportAsCSV_Click(object sender, RoutedEventArgs e)
        {
            // Without the view model there is nowhere to show progress or results, so the handler
            // does nothing.
            var vm = DataContext as CreateShopifyProductsUsingExcelViewModel;
            if (null == vm)
            {
                return;
            }

            vm.Message = new InfoMessageType("Exporting data as CSV. Please stand by...");
            var fullFilename = Path.Combine(MainNonUIConstantsType.ReportsDirectory, "CreateShopifyProductsFromExcelFileResults.csv");
            // Only the CSV export returns an error string. A non-blank error is shown in a message
            // box, and the handler stops before opening the file, so the "Please stand by" message
            // remains.
            var error = GridUtil.ExportGridAsCSV(dgResults, fullFilename);
            if (!string.IsNullOrWhiteSpace(error))
            {
                MessageBox.Show(error, "Error during export", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            try
            {
                // Process.Start on a file path opens it with the program associated with its
                // extension. Any failure, such as no associated program, is swallowed and the
                // success message is still set.
                Process.Start(fullFilename);
            }
            catch (Exception)
            {
            }

            vm.Message = new InfoMessageType(string.Format("CSV file created as {0}", fullFilename));
        }

        private void MenuItemExportAsHTML_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as CreateShopifyProductsUsingExcelViewModel;
            if (null == vm)
            {
                return;
            }

            vm.Message = new InfoMessageType("Exporting data as HTML. Please stand by...");
            var fullFilename = Path.Combine(MainNonUIConstantsType.ReportsDirectory, "CreateShopifyProductsFromExcelFileResults.html");
            // The HTML, RTF and PDF export results are not checked, so these handlers go straight
            // on to opening the file and reporting success.
            GridUtil.ExportGridAsHTML(dgResults, fullFilename);

            try
            {
                Process.Start(fullFilename);
            }
            catch (Exception)
            {
            }

            vm.Message = new InfoMessageType(string.Format("HTML file created as {0}", fullFilename));
        }

        private void MenuItemExportAsRTF_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as CreateShopifyProductsUsingExcelViewModel;
            if (null == vm)
            {
                return;
            }

            vm.Message = new InfoMessageType("Exporting data as RTF. Please stand by...");
            var fullFilename = Path.Combine(MainNonUIConstantsType.ReportsDirectory, "CreateShopifyProductsFromExcelFileResults.rtf");
            GridUtil.ExportGridAsRTF(dgResults, fullFilename);

            try
            {
                Process.Start(fullFilename);
            }
            catch (Exception)
            {
            }

            vm.Message = new InfoMessageType(string.Format("RTF file created as {0}", fullFilename));
        }

        private void MenuItemExportAsPDF_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as CreateShopifyProductsUsingExcelViewModel;
            if (null == vm)
            {
                return;
            }

            vm.Message = new InfoMessageType("Exporting data as PDF. Please stand by...");
            var fullFilename = Path.Combine(MainNonUIConstantsType.ReportsDirectory, "CreateShopifyProductsFromExcelFileResults.pdf");
            GridUtil.ExportGridAsPDF(dgResults, fullFilename, "Create Listings From CSV File Results");

            try
            {
                Process.Start(fullFilename);
            }
            catch (Exception)
            {
            }

            vm.Message = new InfoMessageType(string.Format("PDF file created as {0}", fullFilename));
        }


        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // Besides marking the event handled, the dgResults name is removed from the
                // control's XAML name scope.
                this.UnregisterName("dgResults");
                e.Handled = true;
            }
        }
    }
}
