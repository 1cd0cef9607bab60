/*
 * Code-behind that opens the automatic listing rules editor as a modal dialog and reports
 * unloading to ViewHelper.
 */
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectListingAutomationRuleView.xaml
    /// </summary>
    public partial class SelectListingAutomationRuleView : UserControl
    {
        public SelectListingAutomationRuleView()
        {
            InitializeComponent();
        }

        private void CreateNewRuleCommand_Click(object sender, RoutedEventArgs e)
        {
            // The click does nothing unless DataContext is a SelectListingAutomationRuleViewModel,
            // yet that view model is not passed on: the editor gets a fresh
            // AutomaticListingRulesEditorViewModel.
            if (false == this.DataContext is Main.ViewModel.SelectListingAutomationRuleViewModel)
                return;
            var automaticListingRulesEditorViewModel = new Main.ViewModel.AutomaticListingRulesEditorViewModel();
            var automaticListingRulesEditorDlg = new AutomaticListingRulesEditorDlg(automaticListingRulesEditorViewModel);
            // ShowDialog blocks until the editor closes, and its result is not read.
            automaticListingRulesEditorDlg.ShowDialog();
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (Main.ViewModel.ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
