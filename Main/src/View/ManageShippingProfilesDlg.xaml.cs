/*
 * Shows a caller-supplied ManageShippingProfilesViewModel as its DataContext, and lets ViewHelper
 * decide on unload whether the Unloaded event is marked handled.
 */
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    public partial class ManageShippingProfilesDlg : Window
    {
        /// <summary>
        /// Clearing ViewTitle changes the caller's own view model instance, so its title stays
        /// empty after the dialog closes.
        /// </summary>
        public ManageShippingProfilesDlg(ManageShippingProfilesViewModel mspvm)
        {
            InitializeComponent();
            // The title is emptied before the view model becomes this dialog's DataContext.
            mspvm.ViewTitle = string.Empty;
            DataContext = mspvm;
        }

        private void Window_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
