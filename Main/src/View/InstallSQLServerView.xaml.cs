/*
 * Code-behind for a user control that builds its XAML content and, on unload, marks the event
 * handled when ViewHelper.UnloadViewIfRequired returns true.
 */
namespace Main.View
{
    using Main.ViewModel;

    using System.Windows;

    /// <summary>
    /// Interaction logic for InstallSQLServerView.xaml.
    /// </summary>
    public partial class InstallSQLServerView
    {
        public InstallSQLServerView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Only a true result from the helper stops the Unloaded event from being treated as
            // unhandled.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
