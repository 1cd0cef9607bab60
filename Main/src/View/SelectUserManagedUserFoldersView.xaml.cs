/*
 * User control code-behind that loads its XAML and, when unloaded, calls
 * ViewHelper.UnloadViewIfRequired, marking the event handled only when that call returns true.
 */
using System.Windows;
using System.Windows.Controls;

using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectUserManagedUserFoldersView.xaml
    /// </summary>
    public partial class SelectUserManagedUserFoldersView : UserControl
    {
        public SelectUserManagedUserFoldersView()
        {
            this.InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
