/*
 * Shows a ManageReturnPolicyProfilesViewModel in a dialog window, and marks the dialog's Unloaded
 * event handled whenever ViewHelper.UnloadViewIfRequired returns true.
 */
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    public partial class ManageReturnPolicyProfilesDlg : Window
    {
        public ManageReturnPolicyProfilesDlg(ManageReturnPolicyProfilesViewModel mrppvm)
        {
            InitializeComponent();
            // The view title is set to empty before binding, so nothing shows in its place inside
            // the dialog.
            mrppvm.ViewTitle = string.Empty;
            DataContext = mrppvm;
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
