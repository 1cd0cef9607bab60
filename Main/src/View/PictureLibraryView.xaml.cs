/*
 * Code-behind for the picture library view, which only marks Unloaded handled when
 * ViewHelper.UnloadViewIfRequired returns true.
 */
using Common;
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
	/// <summary>
	/// Interaction logic for PictureLibraryView.xaml
	/// </summary>
	public partial class PictureLibraryView : UserControl
	{
		public PictureLibraryView()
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
