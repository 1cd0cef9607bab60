/*
 * Code-behind for a user control that builds its XAML content and, on unload, marks the event
 * handled when ViewHelper.UnloadViewIfRequired returns true.
 */
namespace Main.View
{
    using Main.ViewModel;

    using System.Windows;

    /// <summary>
    /// Interaction logic for IsFirstComputerView.xaml.
    /// </summary>
    public partial class IsFirstComputerView
    {
        public IsFirstComputerView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The event is left unhandled whenever the helper returns false.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
