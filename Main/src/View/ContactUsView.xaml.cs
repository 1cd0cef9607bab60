/*
 * Code-behind for a contact form that lets the user pick files and keeps their paths as one
 * semicolon-separated string, both in the txtAttachments box and in
 * ContactUsViewModel.Attachments. A clear link empties both. System.Windows.Forms is imported for
 * its OpenFileDialog, so the base class is written with its full name.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ContactUsView.xaml
    /// </summary>
    public partial class ContactUsView : System.Windows.Controls.UserControl
    {
        public ContactUsView()
        {
            InitializeComponent();
        }

        private void BtnSelectAttachments_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog() { CheckFileExists = true };
            // A cancelled dialog leaves both the text and the model untouched.
            if (fileDialog.ShowDialog() != DialogResult.OK) return;

            foreach (string fileName in fileDialog.FileNames)
            {
                // New paths are appended after any already listed, with a separator only between
                // entries: picking a.txt and then b.txt gives a.txt;b.txt.
                if (txtAttachments.Text.Length > 0)
                {
                    txtAttachments.Text += ";";
                }

                txtAttachments.Text += fileName;

            }

            (DataContext as ContactUsViewModel).Attachments = txtAttachments.Text;
        }

        private void LinkClearAttachments_Click(object sender, RoutedEventArgs e)
        {
            txtAttachments.Text = string.Empty;
            (DataContext as ContactUsViewModel).Attachments = string.Empty;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("txtAttachments");
                e.Handled = true;
            }
        }
    }
}
