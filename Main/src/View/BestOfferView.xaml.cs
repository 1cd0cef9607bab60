/*
 * Code-behind for a user control that only loads its markup and, on Unloaded, marks the event
 * handled when ViewHelper.UnloadViewIfRequired returns true.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for BestOfferView.xaml
    /// </summary>
    public partial class BestOfferView : UserControl
    {
        public BestOfferView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this)) e.Handled = true;
        }
    }
}
