/*
 * Hosts a view that shows tracking information, and drops its DataContext when the shared unload
 * helper says the view should unload.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
	public partial class DisplayUSPSShipmentTrackingInfoView : UserControl
	{
		public DisplayUSPSShipmentTrackingInfoView()
		{
			InitializeComponent();
		}

		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			if (ViewHelper.UnloadViewIfRequired((UserControl)this))
			{
				this.DataContext = null;
			}
		}
	}
}
