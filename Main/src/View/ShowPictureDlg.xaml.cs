using Main.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
    public partial class ShowPictureDlg : Window
    {
        /// <summary>
        /// Takes the view model as the window's DataContext, so the image binds to whatever picture
        /// that view model exposes.
        /// </summary>
        public ShowPictureDlg(ShowPictureViewModel showPictureViewModelObj)
        {
            InitializeComponent();
            DataContext = showPictureViewModelObj;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // Cleaning all using resources and data will prevent WPF memory leaks

            if (ViewHelper.UnloadViewIfRequired(this) == false)
                return;

            // The name must be registered in this window's scope, or UnregisterName throws.
            UnregisterName("ImageObj"); // Using RegisterName in xaml
            ImageObj.DataContext = null;
            DataContext = null;
        }
    }
}
