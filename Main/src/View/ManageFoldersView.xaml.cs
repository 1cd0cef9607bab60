/*
 * Folder management view that only loads its XAML and marks Unloaded handled when ViewHelper
 * reports the view was unloaded.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class ManageFoldersView : UserControl
    {
        public ManageFoldersView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
