/*
 * Window code-behind that only loads its XAML and, on Unloaded, defers to
 * ViewHelper.UnloadViewIfRequired, marking the event handled when that returns true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Drawing.Text;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SimpleFontChooserDlg.xaml
    /// </summary>
    public partial class SimpleFontChooserDlg : Window
    {
        public SimpleFontChooserDlg()
        {
            InitializeComponent();
        }
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
                e.Handled = true;
        }
    }
}
