/*
 * Code-behind for the SQL Server connection form. The Next button passes the PasswordBox text
 * straight to the view model's NextCommand method, because PasswordBox.Password is not a bindable
 * dependency property. Load focuses the computer-name box, and unload unregisters the two named
 * controls when ViewHelper.UnloadViewIfRequired returns true.
 */
namespace Main.View
{
    using System.Windows;
    using System.Windows.Controls;

    using Main.ViewModel;
    
    /// <summary>
    /// Interaction logic for GetSQLServerConnectionParams.xaml
    /// </summary>
    public partial class GetSQLServerConnectionParamsView : UserControl
    {
        public GetSQLServerConnectionParamsView()
        {
            InitializeComponent();
        }

        private void BtnNext_Click(object sender, RoutedEventArgs e)
        {
            e.Handled = true;

            (DataContext as GetSQLServerConnectionParamsViewModel).NextCommand(txtPassword.Password);
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            txtComputerName.Focus();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("txtComputerName");
                this.UnregisterName("txtPassword");
                e.Handled = true;
            }
        }
    }
}
