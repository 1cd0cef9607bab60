using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation;
using Common;
using Main.ViewModel;
using System.Windows.Controls.Primitives;
using Syncfusion.Windows.Tools.Controls;


namespace Main.View
{
	/// <summary>
	/// Interaction logic for GridHelperDlg.xaml
	/// </summary>
	public partial class GridHelperDlg : Window
	{
		public GridHelperDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Handled is set only when ViewHelper reports that it acted on this window.
		/// </summary>
		private void Window_Unloaded(object sender, RoutedEventArgs e)
		{
			// Make sure we have the right window
			if (ViewHelper.UnloadViewIfRequired(this))
			{
				e.Handled = true;
			}
		}
	}
}
