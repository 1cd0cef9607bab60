/*
 * Code-behind for a user control whose sole behaviour, besides loading its markup, is marking
 * Unloaded handled whenever ViewHelper.UnloadViewIfRequired returns true.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for CreateListingForSchedulingView.xaml
    /// </summary>
    public partial class CreateListingForSchedulingView : UserControl
    {
        public CreateListingForSchedulingView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this)) e.Handled = true;
        }
    }
}
