/*
 * Code-behind for a user control that only loads its XAML and marks Unloaded handled when
 * ViewHelper.UnloadViewIfRequired returns true.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    public partial class RefreshCategorySpecificsView : UserControl
    {
        public RefreshCategorySpecificsView()
        {
            InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
