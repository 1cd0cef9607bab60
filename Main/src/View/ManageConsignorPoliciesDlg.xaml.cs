/*
 * Modal window for consignor policies. The constructor blanks the given view model's ViewTitle
 * before making it the DataContext, and unloading is left to the shared helper.
 */
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ManageConsignorPoliciesDlg.xaml
    /// </summary>
    public partial class ManageConsignorPoliciesDlg : Window
    {
        public ManageConsignorPoliciesDlg(ManageConsignorPoliciesViewModel mcpvm)
        {
            InitializeComponent();

            mcpvm.ViewTitle = string.Empty;
            DataContext = mcpvm;
        }

        void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this)) { e.Handled = true; }
        }
    }
}
