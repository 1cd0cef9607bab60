/*
 * Hosts an add-payment-profile view model in a chromeless dialog window. The constructor clears
 * the model's title, binds the model as DataContext and applies the global tooltip setting. The
 * window closes itself when a DataContext change finds the model's CloseDialog flag set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.XPath;

using Syncfusion.Windows.Shared;

using Main.ViewModel;
using Common;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for AddPaymentProfileDlg.xaml
    /// </summary>
    public partial class AddPaymentProfileDlg : ChromelessWindow
    {
        #region Construction

        public AddPaymentProfileDlg(AddPaymentProfileViewModel appvm)
        {
            InitializeComponent();

            // The title is blanked before binding, so the bound view starts with an empty title.
            appvm.ViewTitle = string.Empty;
            this.DataContext = appvm;

            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }//ctor

        #endregion //Construction

        #region Event Handlers

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // A null context, as when the binding is cleared, is skipped instead of being read.
            if (this.DataContext == null)
            {
                return;
            }

            AddPaymentProfileViewModel appvm = this.DataContext as AddPaymentProfileViewModel;

            if (appvm.CloseDialog)
            {
                this.Close();
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }

        #endregion //Event Handlers
    }//end class AddPaymentProfileDlg
}//end namespace Main.View
