using Common;
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ConfigureShopifyAccountDlg.xaml
    /// </summary>
    public partial class ConfigureShopifyAccountDlg
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ltsvm">Requires the optional RequestClose field in ltsvm set, which causes this dialog to be closed</param>
        public ConfigureShopifyAccountDlg(ConfigureShopifyAccountViewModel ltsvm)
        {
            InitializeComponent();
            // The dialog shows the message in its body, so the title bar is cleared. This changes
            // the view model passed in.
            ltsvm.ViewTitle = string.Empty; // don't show the message on the window title bar since dialog message shows it
            // The view model closes this dialog by raising RequestClose.
            ltsvm.RequestClose += ltsvm_RequestClose;
            DataContext = ltsvm; 
            ToolTipBehavior.SetToolTipEnabled(this, Main.ViewModel.BaseViewModel.ShowToolTips);
        }

        private void ltsvm_RequestClose(object sender, Main.ViewModel.CloseEventArgs e)
        {
            (sender as ConfigureShopifyAccountViewModel).RequestClose -= ltsvm_RequestClose;
            Close();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // The event is marked handled only when the helper returns true.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
