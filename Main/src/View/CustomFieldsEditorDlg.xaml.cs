/*
 * Hosts a CustomFieldsEditorViewModel in a window: it blanks the view model's title, hides its
 * close button, binds it, and sets tooltip visibility from the shared ShowToolTips setting.
 */
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    public partial class CustomFieldsEditorDlg
    {
        public CustomFieldsEditorDlg(CustomFieldsEditorViewModel cfevm)
        {
            InitializeComponent();

            // These are set on the view model before it becomes the DataContext, so the bound view
            // first renders with no title and no close button.
            cfevm.ViewTitle = string.Empty;
            cfevm.IsDisplayCloseButtonVisible = false;
            this.DataContext = cfevm;
            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired((Window)this))
            {
                e.Handled = true;
            }
        }
    }
}
