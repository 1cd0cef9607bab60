/*
 * Modal window for managing consignors. The constructor blanks the supplied view model's ViewTitle
 * before binding it as DataContext, and unloading is left to the shared helper.
 */
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ManageConsignorsDlg.xaml
    /// </summary>
    public partial class ManageConsignorsDlg : Window
    {
        public ManageConsignorsDlg(ManageConsignorsViewModel mcvm)
        {
            InitializeComponent();
            
            mcvm.ViewTitle = string.Empty;
            DataContext = mcvm;
        }

        private void ManageConsignorsView_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this)) { e.Handled = true; }
        }
    }
}
