/*
 * Code-behind for an SMTP settings form. On load it focuses the server-name field, and on OK it
 * copies the password box into ConfigureSMTPSettingsViewModel before asking that model to save the
 * configuration.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ConfigureSMTPSettingsView.xaml
    /// </summary>
    public partial class ConfigureSMTPSettingsView : UserControl
    {
        public ConfigureSMTPSettingsView()
        {
            InitializeComponent();
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            ConfigureSMTPSettingsViewModel vm = (DataContext as ConfigureSMTPSettingsViewModel);
            // The password must be copied first so that SaveEmailConfig sees what was typed, since
            // the PasswordBox is not bound to the view model.
            vm.Password = txtPassword.Password;
            vm.SaveEmailConfig();

        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            fldServerName.Focus();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // Named elements are unregistered only when the helper reports a real unload.
                this.UnregisterName("fldServerName");
                this.UnregisterName("txtPassword");
                e.Handled = true;
            }
        }
    }
}
