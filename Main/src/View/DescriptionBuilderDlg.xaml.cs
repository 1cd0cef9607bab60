/*
 * Shows a DescriptionBuilderViewModel in a window. The window subscribes to the view model's
 * RequestClose event, and when that event fires it unsubscribes, sets DialogResult from
 * ContentUpdated and closes.
 */
using System;
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for DescriptionBuilderDlg.xaml. The dialog closes when its view model
    /// raises RequestClose, on save or on cancel.
    /// </summary>
    public partial class DescriptionBuilderDlg : Window
    {
        public DescriptionBuilderDlg(DescriptionBuilderViewModel dbvm)
        {
            InitializeComponent();
            this.DataContext = dbvm;
            dbvm.RequestClose += this.dbvm_RequestClose;

            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }

        void dbvm_RequestClose(object sender, CloseEventArgs e)
        {
            // RequestClose may be raised off the UI thread, so the close is run on the dispatcher
            // before touching the window.
            if (Dispatcher.CheckAccess())
            {
                this.HandleClose(sender as DescriptionBuilderViewModel);
            }
            else
            {
                this.Dispatcher.Invoke(new Action(() => this.HandleClose(sender as DescriptionBuilderViewModel)));
            }
        }

        private void HandleClose(DescriptionBuilderViewModel dbvm)
        {
            // If the sender is not this view model, the window closes without setting
            // DialogResult.
            if (dbvm != null)
            {
                // Unsubscribing here means a later RequestClose no longer reaches a window that is
                // already closed.
                dbvm.RequestClose -= this.dbvm_RequestClose;
                this.DialogResult = dbvm.ContentUpdated;
            }
            this.Close();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }
    }
}
