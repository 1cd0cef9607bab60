/*
 * Code-behind for the buyer's orders view; its only logic marks Unloaded handled when
 * ViewHelper.UnloadViewIfRequired returns true.
 */
using eBayAPIManager.ebaySvc;
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
	/// <summary>
	/// Interaction logic for OrdersForBuyerView.xaml
	/// </summary>
	public partial class OrdersForBuyerView : UserControl
	{
		public OrdersForBuyerView()
		{
			InitializeComponent();
		}

		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			if (Main.ViewModel.ViewHelper.UnloadViewIfRequired(this))
			{
				e.Handled = true;
			}
		}
	}
}
