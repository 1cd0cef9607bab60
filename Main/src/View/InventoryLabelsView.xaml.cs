/*
 * User control for inventory labels whose Cancel button asks the hosting dialog to close by
 * setting a flag on the shared view model, rather than closing any window directly.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for InventoryLabelsView.xaml
    /// </summary>
    public partial class InventoryLabelsView : UserControl
    {
        #region Constructor

        public InventoryLabelsView()
        {
            this.InitializeComponent();
        }

        #endregion Constructor

        #region Private functions

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            InventoryLabelsViewModel ilvm = (this.DataContext as InventoryLabelsViewModel);
            // InventoryLabelsDlg checks this flag when its content control's data context changes,
            // and closes at that point.
            ilvm.CloseDialog = true;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                e.Handled = true;
            }
        }

        #endregion Private functions
    }
}
