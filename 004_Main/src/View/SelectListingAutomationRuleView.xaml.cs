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

        /// <summary>
        /// Nothing opens unless DataContext is the selection view model. The editor gets a new view
        /// model of its own, and none of this view's state is passed to it.
        /// </summary>
        private void CreateNewRuleCommand_Click(object sender, RoutedEventArgs e)
        {
            if (false == this.DataContext is ViewModels.SelectListingAutomationRuleViewModel)
                return;
            var automaticListingRulesEditorViewModel = new ViewModels.AutomaticListingRulesEditorViewModel();
            var automaticListingRulesEditorDlg = new AutomaticListingRulesEditorDlg(automaticListingRulesEditorViewModel);
            automaticListingRulesEditorDlg.ShowDialog();
        }
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewModels.ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
