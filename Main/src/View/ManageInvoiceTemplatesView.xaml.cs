/*
 * Hides the HTML editor's New, Open and Save toolbar items once the editor has loaded. When the
 * tag combo box selection changes, it inserts whatever markup the view model's
 * GetSelectedTagContent returns. On unload, it removes the svDescriptionTab and wpfHtmlEditor
 * names from the namescope.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class ManageInvoiceTemplatesView : UserControl
    {
        public ManageInvoiceTemplatesView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("svDescriptionTab");
                this.UnregisterName("wpfHtmlEditor");
                e.Handled = true;
            }
        }

        private void wpfHtmlEditor_Loaded(object sender, RoutedEventArgs e)
        {
            wpfHtmlEditor.ToolbarItemOverrider.ToolbarItems.New.Visibility = System.Windows.Visibility.Collapsed;
            wpfHtmlEditor.ToolbarItemOverrider.ToolbarItems.Open.Visibility = System.Windows.Visibility.Collapsed;
            wpfHtmlEditor.ToolbarItemOverrider.ToolbarItems.Save.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var dataContext = this.DataContext as ManageInvoiceTemplatesViewModel;
            if (dataContext == null)
                return;

            // The view model decides what text is inserted; this handler only forwards it to the
            // editor, and does nothing when no view model is bound.
            this.wpfHtmlEditor.Content.InsertHtml(dataContext.GetSelectedTagContent());
        }
    }
}
