/*
 * Code-behind for a CSV import view. A browse button opens a file dialog and passes the chosen
 * path to the view model's CSVFilename property, and the results grid's name is released on
 * unload.
 */
using Common;
using Microsoft.Win32;
using Syncfusion.UI.Xaml.Grid;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class ImportCompatibilitiesFromCSVFileView : UserControl
    {
        public ImportCompatibilitiesFromCSVFileView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The dgResults name is unregistered only when ViewHelper.UnloadViewIfRequired returns
            // true. Otherwise the view keeps it.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                UnregisterName("dgResults");
                e.Handled = true;
            }
        }

        private void btnBrowseFileClicked(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog
            {
                DefaultExt = ".csv",
                Filter = "Comma Separated Values (.csv)|*.csv|" + "Text (*.txt)|*.txt|" + "All files (*.*)|*.*",
                Multiselect = false
            };

            // ShowDialog returns a nullable bool, so a cancelled dialog (false) or one closed
            // without a result (null) leaves CSVFilename unchanged.
            if (openFileDialog.ShowDialog() == true)
            {
                (DataContext as ImportCompatibilitiesFromCSVFileViewModel).CSVFilename = openFileDialog.FileName;
            }
        }

        private void MenuItemExportAsCSV_Click(object sender, RoutedEventArgs e)
        {
        }

        private void MenuItemExportAsPDF_Click(object sender, RoutedEventArgs e)
        {
        }
    }
}
