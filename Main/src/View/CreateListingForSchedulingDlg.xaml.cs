/*
 * Modal dialog for choosing scheduling options, bound to the view model passed in. OK and Cancel
 * set DialogResult, which also closes a window opened with ShowDialog, and Unloaded clears
 * DataContext when ViewHelper allows it.
 */
using System.Windows;
using Main.ViewModel;
using Syncfusion.Windows.Shared;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for CreateListingForSchedulingDlg.xaml
    /// </summary>
    public partial class CreateListingForSchedulingDlg : ChromelessWindow
    {
        public CreateListingForSchedulingDlg(CreateListingForSchedulingViewModel clfsvm)
        {
            InitializeComponent();

            this.DataContext = clfsvm;

            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The caller's ShowDialog then returns true, which Submit treats as confirmation.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!ViewHelper.UnloadViewIfRequired(this))
            {
                return;
            }

            this.DataContext = null;
        }
    }
}
