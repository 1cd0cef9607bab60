/*
 * Loads the pictures control's markup and hands its Unloaded event to
 * ViewHelper.UnloadViewIfRequired.
 */
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ShowProductPicturesView.xaml
    /// </summary>
    public partial class ShowProductPicturesView : UserControl
    {
        public ShowProductPicturesView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // When the helper returns true, the routed Unloaded event is marked handled and goes
            // no further to handlers that skip handled events.
            if (Main.ViewModel.ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
