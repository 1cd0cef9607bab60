/*
 * Hosts an embedded browser that opens a subscription page for the current customer when the
 * control loads. Each completed navigation's address is checked for a success or cancel marker,
 * and the view is closed through its view model with a matching true or false result.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Main.ViewModel;

namespace Main.View
{
	public partial class EnableIntegrationWithFacebookView : UserControl
	{
		public EnableIntegrationWithFacebookView()
		{
			InitializeComponent();
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			// The address is built from a root address constant plus the current customer id as a
			// query value.
			string url = MainNonUIConstantsType.WLWebRoot2Addr + "index.php?pid=autoSubscribeWLDE&customerId=" + MainWindowViewModel.CustomerId.ToString();
			this.webBrowser.Navigate(url);
		}

		private void webBrowser_Navigated(object sender, NavigationEventArgs e)
		{
			// The marker is matched as a substring anywhere in the full URI text. Success is
			// tested before cancel, and addresses that match neither leave the view open.
			if (e.Uri.ToString().Contains("ppSuccessFb"))
			{
				// Upon successful app subscription close window automatically.
				(this.DataContext as EnableIntegrationWithFacebookViewModel).CloseView(true);
			}
			else if (e.Uri.ToString().Contains("ppCancel"))
			{
				(this.DataContext as EnableIntegrationWithFacebookViewModel).CloseView(false);
			}
		}

		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			if (ViewHelper.UnloadViewIfRequired((UserControl)this))
			{
				#region Unregistration of Names

				this.UnregisterName("webBrowser");

				#endregion // Unregistration of Names

				e.Handled = true;
			}
		}
	}
}
