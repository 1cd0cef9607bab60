/*
 * Code-behind that opens ManageProfilesDlg for the return policy profile view model in
 * DataContext, and marks Unloaded handled when ViewHelper.UnloadViewIfRequired returns true.
 */
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectReturnPolicyProfileView.xaml
    /// </summary>
    public partial class SelectReturnPolicyProfileView : UserControl
    {
        public SelectReturnPolicyProfileView()
        {
            InitializeComponent();
        }

        private void ManageProfilesCommand_Click(object sender, RoutedEventArgs e)
        {
            // The type test guards the as cast below, so the dialog never receives a null view
            // model.
            if (false == this.DataContext is Main.ViewModel.SelectReturnPolicyProfileViewModel)
                return;
            var manageProfilesDlg = new ManageProfilesDlg(this.DataContext as Main.ViewModel.SelectReturnPolicyProfileViewModel);
            manageProfilesDlg.ShowDialog();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (Main.ViewModel.ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
