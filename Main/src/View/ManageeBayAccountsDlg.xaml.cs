/*
 * Dialog host for the eBay accounts view model that clears its title before binding it and marks
 * Unloaded handled when ViewHelper reports the view was unloaded.
 */
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    public partial class ManageeBayAccountsDlg : Window
    {
        public ManageeBayAccountsDlg(ManageeBayAccountsViewModel meavm)
        {
            InitializeComponent();
            meavm.ViewTitle = string.Empty;
            DataContext = meavm;
        }

        private void ManageeBayAccountsView_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
