/*
 * Same password copying and initial focus as the login dialog, but as an embedded view with no
 * login handler of its own.
 */
using System.Windows.Controls;
using System.Windows;

namespace Main.View
{
    public partial class LoginToWLAccountView
    {
        public LoginToWLAccountView()
        {
            InitializeComponent();
        }

        private void txtPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ViewModel.LoginToWLAccountViewModel vm = DataContext as ViewModel.LoginToWLAccountViewModel;
            vm.Password = this.txtPassword.Password;
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            this.txtUserId.Focus();
        }
    }
}
