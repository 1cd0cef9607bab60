/*
 * Small dialog that collects a condition description. Update accepts only text that is not empty
 * or whitespace, and Cancel rejects; both set DialogResult, which in WPF ends a dialog opened with
 * ShowDialog. The text box takes focus on load, and its name is unregistered on unload when the
 * helper allows.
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
    /// Interaction logic for BulkChangeConditionDescriptionDlg.xaml
    /// </summary>
    public partial class BulkChangeConditionDescriptionDlg : ChromelessWindow
    {
        #region Construction

        public BulkChangeConditionDescriptionDlg()
        {
            InitializeComponent();

            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }//ctor

        #endregion //Construction

        #region Event Handlers

        private void UpdateButton_Click(object sender, RoutedEventArgs e)
        {
            // Blank or whitespace-only text leaves the dialog open with no message, so an empty
            // description is never accepted.
            if (string.IsNullOrWhiteSpace(this.txtConditionDescription.Text))
            {
                return;
            }
            this.DialogResult = true;
        }//end UpdateButton_Click

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.txtConditionDescription.Focus();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                this.UnregisterName("txtConditionDescription");
                e.Handled = true;
            }
        }

        #endregion //Event Handlers
    }//end class BulkChangeConditionDescriptionDlg
}//end namespace Main.View
