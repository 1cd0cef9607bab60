/*
 * Clears its DataContext once the shared unload helper accepts the unload, and opens two tutorial
 * videos on request.
 */
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
    public partial class ListingSearchView : UserControl
    {
        public ListingSearchView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Make sure we have the right UserControl
            if(! Main.ViewModel.ViewHelper.UnloadViewIfRequired(this))
                return;

            // The view model is detached only when UnloadViewIfRequired returns true.
            this.DataContext = null;
        }

        private void Show_HowToDoSimpleSearchInWL(object sender, RoutedEventArgs e)
        {
            // Passing an address to Process.Start hands it to the system's default handler.
            System.Diagnostics.Process.Start("https://www.youtube.com/watch?v=yWg1YC5BgOk&feature=youtu.be");
        }

        private void Show_HowToDoAdvancedSearchInWL(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.youtube.com/watch?v=PSYjx-CVd7g&t=167s");
        }
    }
}
