/*
 * User control whose only code-behind unloads the view through ViewHelper, marking the event
 * handled when that happens.
 */
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
	/// <summary>
	/// Interaction logic for SearchViewVerticle.xaml
	/// </summary>
	public partial class SearchViewVerticle : UserControl
	{
		public SearchViewVerticle()
		{
			InitializeComponent();
		}

		void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			if (ViewHelper.UnloadViewIfRequired(this))
			{
				e.Handled = true;
			}
		}
	}
}
