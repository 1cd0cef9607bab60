using System.Windows;
using Main.ViewModel;
using Common;

namespace Main.View
{
	/// <summary>
	/// Interaction logic for EndListingsFromCSVFileDlg.xaml
	/// </summary>
	public partial class EndListingsFromCSVFileDlg : Window
	{
		public EndListingsFromCSVFileDlg(EndListingsFromCSVFileViewModel vm)
		{
			InitializeComponent();

			// The caller supplies and owns the view model.
			DataContext = vm;

			// The tooltip setting is read once, when the dialog is built.
			ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
		}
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
