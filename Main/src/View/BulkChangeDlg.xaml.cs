/*
 * Modal window where the user fills in a bulk change and picks how it is applied. After a true
 * DialogResult, the caller reads IsSavingChanges on the shared view model: true means a local
 * save, false means submit to eBay. Both accept buttons run Validate first and leave the window
 * open if it fails, while cancel returns false. The window's position, size and maximized state
 * are restored from a stored setting on load and written back on closing.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Windows.Shared;
using Main.ViewModel;
using Common;
using Main.DataObject;

namespace Main.View
{
    public partial class BulkChangeDlg : ChromelessWindow
    {
        /// <summary>
        /// Shared with the caller, which keeps its own reference and reads IsSavingChanges once the
        /// dialog has closed.
        /// </summary>
        private BulkChangeViewModel _bulkChangeViewModel;

        public BulkChangeDlg(BulkChangeViewModel bulkChangeViewModel)
        {
            _bulkChangeViewModel = bulkChangeViewModel;
            InitializeComponent();
            _bulkChangeViewModel.ViewTitle = string.Empty;
            DataContext = _bulkChangeViewModel;
            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }

        private void btnSaveChanges_Click(object sender, RoutedEventArgs e)
        {
            if (!_bulkChangeViewModel.Validate())
            {
                return;
            }
            // Set to true here and to false on the submit path, so the caller can tell the two
            // accepted outcomes apart.
            _bulkChangeViewModel.IsSavingChanges = true;
            DialogResult = true;
        }

        private void btnSubmitChangesToeBay_Click(object sender, RoutedEventArgs e)
        {
            if (!_bulkChangeViewModel.Validate())
            {
                return;
            }
            // No is the default button, so pressing Enter does not submit, and answering No leaves
            // the dialog open with nothing changed.
            if (MessageBox.Show("Are you sure you want to submit the changes to eBay?", "Confirm Action", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                _bulkChangeViewModel.IsSavingChanges = false;
                DialogResult = true;
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            double windowTop, windowLeft, windowHeight, windowWidth;
            WindowState windowState;
            BLManager.GetWindowState(SettingNameEnum.BulkChangeWindowState, out windowTop, out windowLeft, out windowHeight, out windowWidth, out windowState);
            // When maximized, the stored bounds are skipped. Otherwise they are applied and the
            // state is forced to Normal, so a stored minimized state is never restored.
            if (windowState == WindowState.Maximized)
            {
                WindowState = windowState;
                return;
            }
            this.Top = windowTop;
            this.Left = windowLeft;
            this.Height = windowHeight;
            this.Width = windowWidth;
            this.WindowState = WindowState.Normal;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Runs on every close, cancel included, so the last bounds and state are kept whatever
            // the result.
            BLManager.SaveWindowState(SettingNameEnum.BulkChangeWindowState, this.Top, this.Left, this.Height, this.Width, this.WindowState);
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // Names and the view model are released only when the helper returns true, and only
            // then is the event marked handled.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName(nameof(btnSaveChanges));
                this.UnregisterName(nameof(btnCancel));
                this.UnregisterName(nameof(btnSubmitChangesToeBay));
                _bulkChangeViewModel = null;
                e.Handled = true;
            }
        }
    }
}
