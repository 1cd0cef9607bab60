/*
 * Dialog window for choosing a category whose code only builds its XAML content and hands
 * unloading to ViewHelper.
 */
using System.Windows;
using Main.ViewModel;
using Syncfusion.Windows.Tools.Controls;
using Common;
using System.Windows.Controls;
using System.Runtime.CompilerServices;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for SelectCategoryDlg.xaml
    /// </summary>
    public partial class SelectCategoryDlg : Window
    {
        public SelectCategoryDlg()
        {
            InitializeComponent();
        }
       
       
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {     
                // When ViewHelper reports true the Unloaded event is marked handled, and nothing
                // else is released here.
                e.Handled = true;
            }
        }
        
    }
}
