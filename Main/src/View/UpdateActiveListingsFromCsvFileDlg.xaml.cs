/*
 * Dialog window that binds the given UpdateActiveListingsFromCSVFileViewModel as DataContext
 * without changing it, and marks Unloaded handled when ViewHelper.UnloadViewIfRequired returns
 * true.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for UpdateActiveListingsFromCSVFileDlg.xaml
    /// </summary>
    public partial class UpdateActiveListingsFromCSVFileDlg : Window
    {
        public UpdateActiveListingsFromCSVFileDlg(UpdateActiveListingsFromCSVFileViewModel ualfcfvm)
        {
            InitializeComponent();
            this.DataContext = ualfcfvm;
        }
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
