/*
 * Code-behind for a user control that loads its XAML and, when its hyperlink is clicked, opens the
 * Cloudinary web site through the operating system's default handler.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for AddCloudinaryAccountView.xaml
    /// </summary>
    public partial class AddCloudinaryAccountView : UserControl
    {
        #region Contructors
        public AddCloudinaryAccountView()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://cloudinary.com");
        }
        #endregion
    }
}
