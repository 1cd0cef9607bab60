/*
 * Code-behind for the permissions view, which loads its XAML and defers to the shared view helper
 * when the control unloads.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for AddPermissionsView.xaml
    /// </summary>
    public partial class AddPermissionsView : UserControl
    {
        #region Contructors
        public AddPermissionsView()
        {
            InitializeComponent();
        }
        #endregion
        #region Event Handlers
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The Unloaded event is marked handled only when the helper returns true, which stops
            // it routing further up the element tree.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
        #endregion
    }
}
