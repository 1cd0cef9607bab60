/*
 * Code-behind for a status view that only loads its markup and, once
 * ViewHelper.UnloadViewIfRequired returns true on Unloaded, drops its DataContext so that bindings
 * to the view model are released.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for DisplayListingStatusView.xaml
    /// </summary>
    public partial class DisplayListingStatusView : UserControl
    {
        public DisplayListingStatusView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!ViewHelper.UnloadViewIfRequired(this)) return;
            this.DataContext = null;
        }
    }
}
