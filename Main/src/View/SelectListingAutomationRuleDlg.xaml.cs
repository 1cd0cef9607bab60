/*
 * Dialog window that receives its view model through the constructor as its DataContext. It closes
 * itself when a DataContext change arrives while that view model's CloseDlg flag is set, and on
 * unload it defers to ViewHelper.
 */
using System.Windows;

using Main.ViewModel;
namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectListingAutomationRuleDlg.xaml
    /// </summary>
    public partial class SelectListingAutomationRuleDlg : Window
    {
        public SelectListingAutomationRuleDlg(SelectListingAutomationRuleViewModel vm)
        {
            this.InitializeComponent();
            this.DataContext = vm;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }

        private void ContentControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The check reads the window's own DataContext, not the changed element's new value. A
            // null DataContext or one of another type leaves the window open.
            if (DataContext is SelectListingAutomationRuleViewModel && (DataContext as SelectListingAutomationRuleViewModel).CloseDlg)
                Close();
        }
    }
}
