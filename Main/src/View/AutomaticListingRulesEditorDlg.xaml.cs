/*
 * Dialog window for editing automatic listing rules around the given view model: the constructor
 * clears its title, binds it and applies the tooltip setting, and unloading defers to the shared
 * helper. Unlike the add-profile dialogs, nothing here closes the window from the view model.
 */
using System.Windows;
using System.Windows.Controls;

using Syncfusion.Windows.Shared;

using Main.ViewModel;
using Common;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for AutomaticListingRulesEditorDlg.xaml
    /// </summary>
    public partial class AutomaticListingRulesEditorDlg : ChromelessWindow
    {
        #region Construction

        public AutomaticListingRulesEditorDlg(AutomaticListingRulesEditorViewModel alrvm)
        {
            InitializeComponent();

            alrvm.ViewTitle = string.Empty;
            this.DataContext = alrvm;

            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }//ctor

        #endregion //Construction

        #region Event Handlers

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }

        #endregion //Event Handlers
    }//end class AutomaticListingRulesEditorDlg
}//end namespace Main.View
