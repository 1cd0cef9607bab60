/*
 * Dialog window for ToolsOptionsViewModel: the constructor blanks the view model's ViewTitle
 * before binding it as DataContext, and Unloaded is marked handled when
 * ViewHelper.UnloadViewIfRequired returns true.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ToolsOptionsDlg.xaml
    /// </summary>
    public partial class ToolsOptionsDlg : Window
    {
        public ToolsOptionsDlg(ToolsOptionsViewModel tovm)
        {
            InitializeComponent();
            tovm.ViewTitle = string.Empty;
            this.DataContext = tovm;
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
