/*
 * Hosts the listing query screen and, when the shared unload helper returns true, clears its
 * DataContext so the bindings release the view model.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ListingQueryView.xaml
    /// </summary>
    public partial class ListingQueryView : UserControl
    {
        public ListingQueryView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this)) { this.DataContext = null; }
        }
    }
}
