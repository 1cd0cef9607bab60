/*
 * Login dialog code-behind: each password change is copied by hand into the view model, the
 * user-id box takes focus on load, and the login button reports success to the caller.
 */
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
    public partial class LoginToWLAccountDlg
    {
        public LoginToWLAccountDlg()
        {
            InitializeComponent();
        }

        private void txtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            Main.ViewModel.LoginToWLAccountViewModel vm = (DataContext as ViewModel.LoginToWLAccountViewModel);
                vm.Password = this.txtPassword.Password;
            }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            this.txtUserId.Focus();
        }

        private void btnLoginClicked(object sender, RoutedEventArgs e)
        {
            ViewModel.LoginToWLAccountViewModel vm = DataContext as ViewModel.LoginToWLAccountViewModel;
            // A failed Login leaves the dialog open so the user can retry.
            if (!vm.Login()) return;
            this.DialogResult = true;
            this.Close();
        }
    }
}
