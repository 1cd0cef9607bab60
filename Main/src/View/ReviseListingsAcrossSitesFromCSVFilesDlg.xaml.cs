/*
 * Window that shows a ReviseListingsAcrossSitesFromCSVFilesViewModel passed in by the caller.
 */
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ReviseListingsAcrossSitesFromCSVFilesDlg.xaml
    /// </summary>
    public partial class ReviseListingsAcrossSitesFromCSVFilesDlg : Window
    {
        public ReviseListingsAcrossSitesFromCSVFilesDlg(ReviseListingsAcrossSitesFromCSVFilesViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

        void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // The event is marked handled only when the helper reports that it unloaded the view.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
