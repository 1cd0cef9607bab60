using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
	/// <summary>
	/// Interaction logic for GridHelperView.xaml
	/// </summary>
	public partial class GridHelperView : UserControl
	{
		public GridHelperView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Handled is set only when ViewHelper acted on this control.
		/// </summary>
		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			// Make sure we have the right UserControl
			if (ViewHelper.UnloadViewIfRequired(this))
			{
				e.Handled = true;
			}
		}
	}

}
