/*
 * A dialog bound to a view model supplied by the caller; it shows the model's site in the title
 * and closes itself with DialogResult true when the model raises RequestClose. The close request
 * may arrive on any thread, so it is passed to the window's dispatcher before the window is
 * touched. The handler detaches from the event before closing. A change of DataContext on the
 * content control also closes the window.
 */
namespace Main.View
{
    using System;
    using System.Windows;

    using Common;
    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for FindProductsUsingShoppingDlg.xaml
    /// </summary>
    public partial class FindProductsUsingShoppingDlg
    {
        public FindProductsUsingShoppingDlg(
            FindProductsUsingShoppingViewModel fpusvm)
        {
            this.InitializeComponent();
            this.DataContext = fpusvm;
            this.Title = "Search eBay Catalog on site - " + fpusvm.GetSite();

            // The subscription ties the model's event to this window until HandleClose removes it.
            fpusvm.RequestClose += this.fpusvm_RequestClose;

            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }

        void fpusvm_RequestClose(object sender,CloseEventArgs e)
        {
            // CheckAccess is true only on the window's own thread. Otherwise Invoke runs
            // HandleClose there synchronously, blocking the raising thread until it finishes.
            if (Dispatcher.CheckAccess())
            {
                this.HandleClose();
            }
            else
            {
                this.Dispatcher.Invoke(
                    new Action(
                        () =>
                            {
                                this.HandleClose();
                            }));
            }
        }

        private void HandleClose()
        {
            var fpusvm = this.DataContext as FindProductsUsingShoppingViewModel;
            if (fpusvm == null)
            {
                return;
            }

            fpusvm.RequestClose -= this.fpusvm_RequestClose;
            // DialogResult can only be set on a window opened with ShowDialog, and that call then
            // returns true to the caller.
            this.DialogResult = true;
            this.Close();
        }

        private void Window_Unloaded(object sender,RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }

        private void ContentControl_DataContextChanged(
            object sender,
            DependencyPropertyChangedEventArgs e)
        {
            // Closing here bypasses HandleClose, so DialogResult is not set to true and the
            // RequestClose subscription stays attached.
            this.Close();
        }
    }
}
