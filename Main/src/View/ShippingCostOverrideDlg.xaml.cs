/*
 * Dialog for editing shipping cost overrides held in a ShippingCostOverrideViewModel. Save, Cancel
 * and Reset each call the matching view model method and then set DialogResult, which closes the
 * window. Every close then runs Window_Closing, which calls CancelOverrides and then ViewHelper.
 */
using System.ComponentModel;
using System.Windows;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ShippingCostOverrideDlg.xaml
    /// </summary>
    public partial class ShippingCostOverrideDlg : Window
    {
        public ShippingCostOverrideDlg()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the XAML is loaded before the view model
        /// becomes the DataContext.
        /// </summary>
        public ShippingCostOverrideDlg(ShippingCostOverrideViewModel scovm) : this()
        {
            scovm.ViewTitle = string.Empty;
            this.DataContext = scovm;
        }

        private void SaveOverrides_Click(object sender, RoutedEventArgs e)
        {
            ShippingCostOverrideViewModel vm = this.DataContext as ShippingCostOverrideViewModel;
            // With no matching view model the click does nothing and the dialog stays open.
            if (vm == null)
                return;

            vm.SaveOverrides();
            this.DialogResult = true;
        }

        private void CancelOverrides_Click(object sender, RoutedEventArgs e)
        {
            ShippingCostOverrideViewModel vm = this.DataContext as ShippingCostOverrideViewModel;
            if (vm == null)
                return;

            vm.CancelOverrides();
            this.DialogResult = false;
        }

        /// <summary>
        /// This handler also runs for closes triggered by Save or Reset, so CancelOverrides follows
        /// SaveOverrides in that path. The close itself is never cancelled.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            ShippingCostOverrideViewModel vm = this.DataContext as ShippingCostOverrideViewModel;
            if (vm == null)
                return;

            vm.CancelOverrides();
            ViewHelper.UnloadViewIfRequired(this);
        }

        private void ResetCostsToProfileValues_Click(object sender, RoutedEventArgs e)
        {
            if (!(this.DataContext is ShippingCostOverrideViewModel))
                return;

            (this.DataContext as ShippingCostOverrideViewModel).ResetCostsToProfileValues();
            // Reset returns true to the caller, the same result as Save.
            this.DialogResult = true;
        }
    }
}
