/*
 * Shows a live count of tags characters used and remaining against a fixed limit of 255. On
 * unload, when the view helper returns true, it removes the named elements from the name scope.
 */
using System.Windows.Controls;
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    public partial class ShopifyProductEditorNoTabsView : UserControl
    {
        private readonly int maxCharsAllowedInTagsTextField = 255;

        public ShopifyProductEditorNoTabsView()
        {
            InitializeComponent();
            txtMaxCharsForTags.Text = maxCharsAllowedInTagsTextField.ToString();
        }

        private void TagsTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            txtTagsCharsUsed.Text = txtTags.Text.Length.ToString();
            // Text length is not capped here, so 260 characters shows -5 remaining.
            txtTagsCharsRemaining.Text = (maxCharsAllowedInTagsTextField - txtTags.Text.Length) + "";
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // These names are unregistered only when UnloadViewIfRequired returns true.
                UnregisterName("txtMaxCharsForTags");
                UnregisterName("txtTagsCharsUsed");
                UnregisterName("txtTagsCharsRemaining");
                UnregisterName("txtTags");
                UnregisterName("txtVendor");

                e.Handled = true;
            }
        }
    }
}
