/*
 * Chromeless window hosting the bulk relist view model. It is wired the same way as the lister
 * dialog: title cleared, model set as DataContext, tooltips following ShowToolTips, and the model
 * reference released on unload when ViewHelper allows it.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using Main.DataObject;
using Main.ViewModel;
using Syncfusion.Windows.Shared;

namespace Main.View
{
    public partial class BulkRelistDlg : ChromelessWindow
    {
        /// <summary>
        /// Has the same name as the constructor parameter, which is why the constructor uses this.
        /// to reach it.
        /// </summary>
        private BulkRelistViewModel bulkRelistViewModel;
        public BulkRelistDlg(BulkRelistViewModel bulkRelistViewModel)
        {
            this.bulkRelistViewModel = bulkRelistViewModel;
            InitializeComponent();
            this.bulkRelistViewModel.ViewTitle = string.Empty;
            DataContext = this.bulkRelistViewModel;
            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                bulkRelistViewModel = null;
                e.Handled = true;
            }
        }
    }
}
