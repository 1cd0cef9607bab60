/*
 * Code-behind for the bulk compatibility edit view, which defers to the shared view helper on
 * unload and, when that helper returns true, releases a named element.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for BulkEditCompatibilitiesView.xaml
    /// </summary>
    public partial class BulkEditCompatibilitiesView : UserControl
    {
        #region Contructors
        public BulkEditCompatibilitiesView()
        {
            InitializeComponent();
        }
        #endregion
        #region Event Handlers
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // The name is removed from this control's name scope before the event is marked
                // handled; nothing is unregistered when the helper returns false.
                this.UnregisterName("ChangeCompatibilitySet");
                e.Handled = true;
            }
        }
        #endregion
    }
}
