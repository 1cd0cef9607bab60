/*
 * Asks the user to choose on or off, starting with off selected. The choice is exposed through
 * InventoryTrackingStatus, which the caller reads after the dialog returns true.
 */
namespace Main.View
{
    using System.Windows;

    using Main.ViewModel;

    /// <summary>
    /// Interaction logic for GetInventoryTrackingStatusToSetDlg.xaml
    /// </summary>
    public partial class GetInventoryTrackingStatusToSetDlg
    {
        internal bool InventoryTrackingStatus { get; set; }

        public GetInventoryTrackingStatusToSetDlg()
        {
            this.InitializeComponent();
            this.rbOff.IsChecked = true;
        }

        private void UpdateStatusClick(object sender,RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so comparing with true maps both false and null to
            // off.
            this.InventoryTrackingStatus = this.rbOn.IsChecked == true;
            this.DialogResult = true;
        }

        private void CancelClick(object sender,RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void Window_Unloaded(object sender,RoutedEventArgs e)
        {
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                // Both radio button names are released only when the helper decides the view
                // should unload.
                this.UnregisterName("rbOff");
                this.UnregisterName("rbOn");
                e.Handled = true;
            }
        }
    }
}
