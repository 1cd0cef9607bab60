/*
 * Code-behind for a user control that only loads its XAML. When ViewHelper.UnloadViewIfRequired
 * returns true on unload, the ImageList name is removed from its name scope and the event is
 * marked handled.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ImageEditorView.xaml
    /// </summary>
    public partial class ImageEditorView
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ImageEditorView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("ImageList");
                e.Handled = true;
            }
        }
    }
}
