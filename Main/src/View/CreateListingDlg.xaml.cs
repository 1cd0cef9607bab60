/*
 * Hosts the listing editor in a chromeless window bound to a given CreateListingViewModel, with a
 * blank view title and tooltips that follow the global setting. It closes itself when DataContext
 * is missing or the view model's CloseDialog is set. On load it restores the saved size and
 * position. On close or unload it runs the view model's close command, clears DataContext and
 * saves the window bounds and state through BLManager.
 */
using System;
using System.Windows;
using Main.ViewModel;
using Syncfusion.Windows.Shared;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for CreateListingDlg.xaml
    /// </summary>
    public partial class CreateListingDlg : ChromelessWindow
    {
        public CreateListingDlg(CreateListingViewModel clvm)
        {
            InitializeComponent();

            clvm.ViewTitle = string.Empty;
            this.DataContext = clvm;

            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }

        #region EVENTS

        /// <summary>
        /// Reads the window's own DataContext, not the sender's; a null context or any non-null
        /// CloseDialog closes the window.
        /// </summary>
        private void ContentControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            CreateListingViewModel clvm = this.DataContext as CreateListingViewModel;

            if (clvm == null)
            {
                Close();
                return;
            }

            if(clvm.CloseDialog != null)
            {
                Close();
            }
        }
        private void Window_Closed(object sender, EventArgs e)
        {
            CloseThisWindow();
        }

        private void CloseThisWindow()
        {
            CreateListingViewModel clvm = this.DataContext as CreateListingViewModel;
            // The ?. skips the command when DataContext has already been cleared, for instance by
            // the unload handler.
            clvm?.CloseCommand.ExecuteInCallingThread(null, true);
            this.DataContext = null;
            BLManager.SaveWindowState(DataObject.SettingNameEnum.CreateListingWindowState, this.Top, this.Left, this.Height, this.Width, this.WindowState);
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            double top, left, height, width;
            System.Windows.WindowState ws;
            BLManager.GetWindowState(DataObject.SettingNameEnum.CreateListingWindowState, out top, out left, out height, out width, out ws);

            // A saved maximized or minimized state reopens maximized, never minimized; only a
            // normal state restores the saved bounds.
            if(ws == WindowState.Maximized || ws == WindowState.Minimized)
            {
                this.WindowState = WindowState.Maximized;
            }
            else
            {
                this.Top = top;
                this.Left = left;
                this.Height = height;
                this.Width = width;
                this.WindowState = WindowState.Normal;
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!ViewHelper.UnloadViewIfRequired(this))
            {
                return;
            }

            CreateListingViewModel clvm = this.DataContext as CreateListingViewModel;
            clvm?.CloseCommand.ExecuteInCallingThread(null, true);
            this.DataContext = null;
            BLManager.SaveWindowState(DataObject.SettingNameEnum.CreateListingWindowState, this.Top, this.Left, this.Height, this.Width, this.WindowState);
        }
        #endregion
    }
}
