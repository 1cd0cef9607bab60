/*
 * Shows the add-shipping-profile view model in a chromeless dialog: the constructor blanks the
 * title, binds the model and sets tooltips from the global flag. Closing is driven by the model,
 * since each DataContext change checks CloseDialog and closes the window when it is true.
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
    /// Interaction logic for AddShippingProfileDlg.xaml
    /// </summary>
    public partial class AddShippingProfileDlg : ChromelessWindow
    {
        #region Construction

        public AddShippingProfileDlg(AddShippingProfileViewModel aspvm)
        {
            InitializeComponent();

            aspvm.ViewTitle = string.Empty;
            this.DataContext = aspvm;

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

            AddShippingProfileViewModel aspvm = this.DataContext as AddShippingProfileViewModel;

            // In this code-behind the flag is checked only on context changes, so setting
            // CloseDialog on the same bound model does not close the window by this path.
            if (aspvm.CloseDialog)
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
    }//end class AddShippingProfileDlg
}//end namespace Main.View
