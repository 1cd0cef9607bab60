/*
 * Search view code-behind that loads its XAML and, on unload, marks the event handled when
 * ViewHelper.UnloadViewIfRequired returns true. The two help handlers below are event targets with
 * empty bodies, so raising them changes nothing.
 */
using System.Windows;
using System.Windows.Controls;

using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ShopifySearchView.xaml
    /// </summary>
    public partial class ShopifySearchView : UserControl
    {
        public ShopifySearchView()
        {
            this.InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }

        private void show_HowToDoAdvancedSearchInWL(object sender, RoutedEventArgs e)
        {
        }

        private void show_HowToDoSimpleSearchInWL(object sender, RoutedEventArgs e)
        {
        }
    }
}
