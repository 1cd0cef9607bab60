using System.Windows;

namespace Main.ViewModel
{
    /// <summary>
    /// Views call this from their Unloaded handlers. A view is unloaded also when its screen's tab
    /// is switched away from; its view model stays open then, and the view must keep its data
    /// context and names.
    /// </summary>
    public static class ViewHelper
    {
        /// <summary>
        /// Returns true, after removing the view's data context, only when its view model is no
        /// longer part of a screen open in the main window.
        /// </summary>
        public static bool UnloadViewIfRequired(FrameworkElement view)
        {
            BaseViewModel viewModel = view.DataContext as BaseViewModel;
            if (viewModel != null && viewModel.IsOpen())
            {
                return false;
            }
            view.DataContext = null;
            return true;
        }
    }
}
