/*
 * Code-behind that opens ManageProfilesDlg for the payment profile view model held in DataContext
 * and reports unloading to ViewHelper.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectPaymentProfileView.xaml
    /// </summary>
    public partial class SelectPaymentProfileView : UserControl
    {
        public SelectPaymentProfileView()
        {
            InitializeComponent();
        }

        private void ManageProfilesCommand_Click(object sender, RoutedEventArgs e)
        {
            SelectPaymentProfileViewModel selectPaymentProfileViewModel = this.DataContext as SelectPaymentProfileViewModel;
            // If DataContext holds another type, the as cast gives null and the click is ignored.
            if (selectPaymentProfileViewModel == null)
                return;
            var manageProfilesDlg = new ManageProfilesDlg(selectPaymentProfileViewModel);
            manageProfilesDlg.ShowDialog();
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The helper's result is discarded, so unlike the other views here this handler never
            // marks the event handled.
            Main.ViewModel.ViewHelper.UnloadViewIfRequired(this);
        }
    }
}
