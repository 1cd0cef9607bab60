/*
 * Chromeless window hosting the bulk lister view model. The constructor stores the model, clears
 * its ViewTitle, makes it the DataContext and sets tooltips from the global ShowToolTips flag. On
 * unload, when ViewHelper allows it, the reference is dropped and the event marked handled.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using Main.DataObject;
using Main.ViewModel;
using Syncfusion.Windows.Shared;

namespace Main.View
{
    public partial class BulkListerDlg : ChromelessWindow
    {
        private BulkListerViewModel _bulkListerViewModel;

        public BulkListerDlg(BulkListerViewModel bulkListerViewModel)
        {
            _bulkListerViewModel = bulkListerViewModel;
            InitializeComponent();
            _bulkListerViewModel.ViewTitle = string.Empty;
            DataContext = _bulkListerViewModel;
            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                _bulkListerViewModel = null;
                e.Handled = true;
            }
        }
    }
}
