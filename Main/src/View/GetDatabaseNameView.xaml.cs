/*
 * Code-behind for a choose-or-create database view. Two radio handlers swap which of the
 * existing-database combo box and the new-name text box is enabled, so only one input is active at
 * a time. On load the new-name box gets focus. On unload the two named controls are unregistered
 * when ViewHelper.UnloadViewIfRequired returns true.
 */
namespace Main.View
{
    using System.Windows;
    using System.Windows.Controls;

    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for GetDatabaseNameView.xaml
    /// </summary>
    public partial class GetDatabaseNameView : UserControl
    {
        public GetDatabaseNameView()
        {
            InitializeComponent();
        }

        private void rbUseExistingDatabase_Clicked(object sender, RoutedEventArgs e)
        {
            // Either field may still be null if this runs before both are connected, so the toggle
            // is skipped rather than half applied.
            if (cmbDatabaseNames == null)
            {
                return;
            }

            if (txtNewDatabaseName == null)
            {
                return;
            }

            cmbDatabaseNames.IsEnabled = true;
            txtNewDatabaseName.IsEnabled = false;
        }

        private void rbCreateNewDatabase_Clicked(object sender, RoutedEventArgs e)
        {
            if (cmbDatabaseNames == null)
            {
                return;
            }

            if (txtNewDatabaseName == null)
            {
                return;
            }

            cmbDatabaseNames.IsEnabled = false;
            txtNewDatabaseName.IsEnabled = true;
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            txtNewDatabaseName.Focus();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // These names match the two fields that the radio handlers above enable and
                // disable.
                this.UnregisterName("cmbDatabaseNames");
                this.UnregisterName("txtNewDatabaseName");
                e.Handled = true;
            }
        }
    }
}
