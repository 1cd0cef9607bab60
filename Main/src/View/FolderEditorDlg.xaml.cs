/*
 * A window that initializes its markup and switches tooltips for the whole window from the shared
 * BaseViewModel.ShowToolTips setting, read once at construction. On unload it marks the event
 * handled when the helper approves.
 */
namespace Main.View
{
    using System.Windows;

    using Common;
    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for FolderEditorDlg.xaml
    /// </summary>
    public partial class FolderEditorDlg
    {
        public FolderEditorDlg()
        {
            this.InitializeComponent();

            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }

        private void Window_Unloaded(object sender,RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
