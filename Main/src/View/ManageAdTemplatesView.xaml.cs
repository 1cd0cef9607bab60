/*
 * Sets up an HTML editor for ad templates and inserts bracketed placeholder tokens into it. The
 * editor mode comes from the app-wide description editor setting on MainWindowViewModel.Instance.
 * A token comes either from a tag the user picks, read from the view model's SelectedTag row, or
 * from an item-specific name typed into a modal dialog. Each token is passed to the editor's
 * InsertHtml. On unload, the named elements are removed from the namescope.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class ManageAdTemplatesView : UserControl
    {
        public ManageAdTemplatesView()
        {
            InitializeComponent();

            // Any mode other than SourceCode or Normal falls through to the Full editor mode.
            if (MainWindowViewModel.Instance.DescriptionEditorMode == DescriptionEditorModesEnum.SourceCode)
            {
                this.wpfHtmlEditor.EditorMode = SpiceLogic.HtmlEditorControl.Domain.BOs.EditorModes.SourceCode;
            }
            else if (MainWindowViewModel.Instance.DescriptionEditorMode == DescriptionEditorModesEnum.Normal)
            {
                this.wpfHtmlEditor.EditorMode = SpiceLogic.HtmlEditorControl.Domain.BOs.EditorModes.Normal;
            }
            else
            {
                this.wpfHtmlEditor.EditorMode = SpiceLogic.HtmlEditorControl.Domain.BOs.EditorModes.Full;
            }
            this.wpfHtmlEditor.Options.DefaultHtmlType = SpiceLogic.HtmlEditorControl.Domain.BOs.HtmlContentTypes.HtmlWithInlineCSS;
        }

        private void InsertAnItemSpecificCommand_Click(object sender, RoutedEventArgs e)
        {
            var dataContext = this.DataContext as ManageAdTemplatesViewModel;

            var dlg = new GetItemSpecificNameDlg();
            var r = dlg.ShowDialog();
            if (r == true)
            {
                string itemSpecificName = dlg.view.NameToAdd.Text;
                // A blank or whitespace-only name is reported through the view model's Message,
                // and nothing is inserted.
                if (string.IsNullOrWhiteSpace(itemSpecificName))
                {
                    dataContext.Message = new Common.ErrorMessageType("Item Specific name must be entered");
                    return;
                }
                else
                {
                    // For an entered name Color, this inserts the text [[IS:Color]].
                    this.wpfHtmlEditor.Content.InsertHtml("[[IS:" + itemSpecificName + "]]");
                }
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // These names are removed from the namescope only when ViewHelper reports that the
                // view was unloaded.
                this.UnregisterName("svDescriptionTab");
                this.UnregisterName("wpfHtmlEditor");
                e.Handled = true;
            }
        }

        private void wpfHtmlEditor_Loaded(object sender, RoutedEventArgs e)
        {
            // Hides the editor's New, Open and Save toolbar items once the control has loaded.
            wpfHtmlEditor.ToolbarItemOverrider.ToolbarItems.New.Visibility = System.Windows.Visibility.Collapsed;
            wpfHtmlEditor.ToolbarItemOverrider.ToolbarItems.Open.Visibility = System.Windows.Visibility.Collapsed;
            wpfHtmlEditor.ToolbarItemOverrider.ToolbarItems.Save.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void SelectedTagChanged(object sender, SelectionChangedEventArgs e)
        {
            var dataContext = this.DataContext as ManageAdTemplatesViewModel;
            if (dataContext == null)
                return;

            // Null or whitespace-only content is normalised to an empty string before a tag is
            // inserted.
            if (string.IsNullOrWhiteSpace(dataContext.HTMLContent))
            {
                dataContext.HTMLContent = string.Empty;
            }

            if (dataContext.SelectedTag != null)
            {
                string tag = dataContext.SelectedTag["TagName"] as string;
                // Tags that start with Picture get a Clickable prefix, so Picture1 is inserted as
                // [[ClickablePicture1]].
                if (tag.StartsWith("Picture"))
                {
                    tag = "Clickable" + tag;
                }

                this.wpfHtmlEditor.Content.InsertHtml("[[" + tag + "]]");
            }
        }
    }
}
