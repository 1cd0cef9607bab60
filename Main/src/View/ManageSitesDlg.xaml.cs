/*
 * Shows a ManageSitesViewModel in a dialog window with its ViewTitle cleared, and marks Unloaded
 * handled when ViewHelper.UnloadViewIfRequired returns true.
 */
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    public partial class ManageSitesDlg : Window
    {
        public ManageSitesDlg(ManageSitesViewModel msvm)
        {
            InitializeComponent();
            msvm.ViewTitle = string.Empty;
            DataContext = msvm;
        }

        private void Window_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
