/*
 * Hosts a payment-profiles view model in a dialog window, blanking its title before binding it. On
 * unload, a shared helper decides whether the window is released.
 */
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    public partial class ManagePaymentProfilesDlg : Window
    {
        /// <summary>
        /// mppvm must not be null, or setting ViewTitle throws.
        /// </summary>
        public ManagePaymentProfilesDlg(ManagePaymentProfilesViewModel mppvm)
        {
            InitializeComponent();
            // The title is emptied before the view model becomes this dialog's DataContext.
            mppvm.ViewTitle = string.Empty;
            DataContext = mppvm;
        }

        private void Window_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // The event is marked handled only when the helper reports the unload.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
