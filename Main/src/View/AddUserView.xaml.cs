/*
 * Code-behind for a user control that copies the password box's text into an AddUserViewModel when
 * the box loses keyboard focus. On Unloaded, it marks the event handled when
 * ViewHelper.UnloadViewIfRequired returns true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for AddUserView.xaml
    /// </summary>
    public partial class AddUserView : UserControl
    {
        public AddUserView()
        {
            InitializeComponent();
        }

        private void pbPassword_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            e.Handled = true;
            // PasswordBox.Password is not a dependency property, so it is read here by hand rather
            // than bound; a DataContext of any other type leaves the model unchanged.
            var addUserViewModel = DataContext as AddUserViewModel;
            if (addUserViewModel != null)
            {
                addUserViewModel.Password = (sender as PasswordBox).Password;
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this)) e.Handled = true;
        }
    }
}
