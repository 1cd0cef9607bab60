/*
 * Modal dialog for choosing a sales promotion from the given view model. OK sets DialogResult true
 * only when a promotion is selected, Cancel sets it false, and unload defers to ViewHelper.
 */
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectSalePromotionDlg.xaml
    /// </summary>
    public partial class SelectSalePromotionDlg : Window
    {
        public SelectSalePromotionDlg(SelectSalePromotionViewModel viewModel)
        {
            this.InitializeComponent();
            this.DataContext = viewModel;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // With no selection the click returns early, so the dialog stays open until a
            // promotion is chosen or Cancel is pressed.
            if ((DataContext as SelectSalePromotionViewModel).SelectedSalesPromotion == null)
                return;

            // Setting DialogResult on a modal window closes it and becomes the return value of
            // ShowDialog.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
