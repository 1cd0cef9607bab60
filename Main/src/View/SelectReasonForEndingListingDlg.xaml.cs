/*
 * Modal window for choosing a reason to end a listing. It binds to the view model passed in and
 * closes with a true or false DialogResult from its two buttons. On unload it detaches and closes
 * that view model.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectReasonForEndingListingDlg.xaml
    /// </summary>
    public partial class SelectReasonForEndingListingDlg : Window
    {
        private SelectReasonForEndingListingViewModel selectReasonForEndingListingViewModel = null;

        public SelectReasonForEndingListingDlg(
            SelectReasonForEndingListingViewModel selectReasonForEndingListingViewModel)
        {
            this.selectReasonForEndingListingViewModel =
                selectReasonForEndingListingViewModel;


            InitializeComponent();

            selectReasonForEndingListingViewModel.ViewTitle = string.Empty;

            this.DataContext = this.selectReasonForEndingListingViewModel;
        }

        private void btnSetReason_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window shown with ShowDialog closes it, and ShowDialog
            // then returns this value.
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (Main.ViewModel.ViewHelper.UnloadViewIfRequired(this))
            {
                // DataContext is cleared before CloseCommand runs, and the field is set to null
                // only afterwards, because the call reads it.
                this.DataContext = null;
                selectReasonForEndingListingViewModel.CloseCommand.ExecuteInCallingThread(null, true);
                this.selectReasonForEndingListingViewModel = null;
            }
        }
    }
}
