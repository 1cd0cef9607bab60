/*
 * Window code-behind for a listing preview: it builds its XAML and marks Unloaded handled only
 * when ViewHelper.UnloadViewIfRequired returns true.
 */
using System.Windows;

namespace Main.View
{
    public partial class PreviewListingWindow 
    {
        #region Constructor
        public PreviewListingWindow()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (Main.ViewModel.ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
        #endregion
    }
}
