using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ToolsOptionsView.xaml
    /// </summary>
    public partial class ToolsOptionsView : UserControl
    {
        public ToolsOptionsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model offers the backup as a method, not a command, so the button calls it here.
        /// </summary>
        private void BackupDatabase_Click(object sender, RoutedEventArgs e)
        {
            ToolsOptionsViewModel vm = DataContext as ToolsOptionsViewModel;
            if (vm == null)
            {
                return;
            }
            vm.BackupDatabase();
            e.Handled = true;
        }

        /// <summary>
        /// Unloaded is marked handled only when the helper reports that it unloaded the view.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
