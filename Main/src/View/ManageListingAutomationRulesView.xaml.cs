/*
 * The Create and Edit buttons open a modal rule editor whose view model is given this list's view
 * model. A help handler opens a video page through the shell.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class ManageListingAutomationRulesView : UserControl
    {
        public ManageListingAutomationRulesView()
        {
            InitializeComponent();
        }

        private void CreateButton_Click(object sender, RoutedEventArgs e)
        {
            // Unlike Edit, no row is passed to Initialize here.
            var editorDlg = new AutomaticListingRulesEditorDlg(new AutomaticListingRulesEditorViewModel(this.DataContext as ManageListingAutomationRulesViewModel));
            editorDlg.ShowDialog();
        }

        private void EditButton_Click_1(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as ManageListingAutomationRulesViewModel;
            if (dataContext == null)
                return;

            // Nothing opens unless a view model is bound and a rule is selected.
            if (dataContext.SelectedAutomationRule == null)
                return;

            var vm = new AutomaticListingRulesEditorViewModel(dataContext);
            // The selected item's Row is passed to Initialize before the dialog is shown.
            vm.Initialize(dataContext.SelectedAutomationRule.Row as DataRow);
            var editorDlg = new AutomaticListingRulesEditorDlg(vm);
            editorDlg.ShowDialog();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }

        private void show_HowToCreateAndManageAutomaticRelistRules(object sender, RoutedEventArgs e)
        {
            // Process.Start opens the address with the system's default handler.
            System.Diagnostics.Process.Start("https://www.youtube.com/watch?v=TAaFynGOnu8&t=158s");
        }
    }
}
