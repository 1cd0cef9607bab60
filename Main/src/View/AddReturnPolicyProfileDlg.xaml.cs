/*
 * Dialog window for adding a return-policy profile. Its view model arrives through the
 * constructor, gets an empty title and becomes the DataContext, with tooltips switched on or off
 * from the shared setting. When the DataContext changes and the model reports CloseDialog, the
 * window closes; unload handling is left to the shared helper.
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
    /// Interaction logic for AddReturnPolicyProfileDlg.xaml
    /// </summary>
    public partial class AddReturnPolicyProfileDlg : ChromelessWindow
    {
        #region Construction

        public AddReturnPolicyProfileDlg(AddReturnPolicyProfileViewModel arppvm)
        {
            InitializeComponent();

            arppvm.ViewTitle = string.Empty;
            this.DataContext = arppvm;

            // The tooltip flag is read once, at construction, so later changes to the static
            // setting do not reach a dialog that is already open.
            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }//ctor

        #endregion //Construction

        #region Event Handlers

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.DataContext == null)
            {
                return;
            }

            AddReturnPolicyProfileViewModel arppvm = this.DataContext as AddReturnPolicyProfileViewModel;

            if (arppvm.CloseDialog)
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
    }//end class AddReturnPolicyProfileDlg
}//end namespace Main.View
