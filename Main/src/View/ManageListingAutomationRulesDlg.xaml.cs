/*
 * Shows the listing automation rules view model in a dialog window, clearing its title before it
 * becomes the data context and marking Unloaded handled when ViewHelper reports unloading.
 */
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    public partial class ManageListingAutomationRulesDlg : Window
    {
        public ManageListingAutomationRulesDlg(ManageListingAutomationRulesViewModel mlarvm)
        {
            InitializeComponent();

            mlarvm.ViewTitle = string.Empty;
            DataContext = mlarvm;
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
