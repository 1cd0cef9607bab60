/*
 * User control code-behind that loads its XAML and, on unload, calls
 * ViewHelper.UnloadViewIfRequired, ignoring its result and leaving the event's Handled flag
 * unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for ShippingCostOverrideView.xaml
    /// </summary>
    public partial class ShippingCostOverrideView : UserControl
    {
        public ShippingCostOverrideView()
        {
            this.InitializeComponent();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            ViewHelper.UnloadViewIfRequired(this);
        }
    }
}
