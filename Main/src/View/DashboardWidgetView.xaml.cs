/*
 * Partial code-behind for a dashboard widget that loads its XAML and, when the shared unload
 * helper agrees, marks its Unloaded event handled.
 */
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    public partial class DashboardWidgetView
    {
        public DashboardWidgetView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
