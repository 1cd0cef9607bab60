/*
 * Shows custom field values and opens modal dialogs for managing custom fields and custom field
 * groups. Each dialog opens only while the control is bound to a CustomFieldValuesEditorViewModel.
 * Each dialog is given a new view model of its own, not the bound one.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class CustomFieldValuesEditorView : UserControl
    {
        public CustomFieldValuesEditorView()
        {
            InitializeComponent();
        }

        private void ManageCustomFieldsCommand_Click(object sender, RoutedEventArgs e)
        {
            // The pattern variable is not used. The test only stops the dialog from opening when
            // the control is bound to some other DataContext or to none.
            if (this.DataContext is CustomFieldValuesEditorViewModel cfvevm == false)
            {
                return;
            }

            CustomFieldsEditorDlg customFieldsEditorDlg = new CustomFieldsEditorDlg(new CustomFieldsEditorViewModel());
            // ShowDialog blocks until the dialog closes. Its result is not read.
            customFieldsEditorDlg.ShowDialog();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Unless the helper says the view must unload, the name and DataContext are left in
            // place.
            if (ViewHelper.UnloadViewIfRequired((UserControl)this) == false)
            {
                return;
            }

            #region Unregistration of Names

            this.UnregisterName("sv");

            #endregion // Unregistration of Names

            // Clearing DataContext detaches the view's bindings from the view model.
            this.DataContext = null;
        }

        private void ManageCustomFieldGroups_Click(object sender, RoutedEventArgs e)
        {

        }

        private void ManageCFGroupsCommand_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataContext is CustomFieldValuesEditorViewModel cfvevm == false)
            {
                return;
            }

            // Works like the custom fields command, but for groups, using a fresh
            // CustomFieldGroupsEditorViewModel.
            CustomFieldGroupsEditorDlg customFieldGroupsEditorDlg = new CustomFieldGroupsEditorDlg(new CustomFieldGroupsEditorViewModel());
            customFieldGroupsEditorDlg.ShowDialog();
        }
    }
}
