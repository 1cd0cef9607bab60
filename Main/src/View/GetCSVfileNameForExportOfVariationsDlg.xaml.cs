/*
 * Hosts the dialog for choosing a CSV file name to export variations, with the given view model as
 * its DataContext. The window closes on a content data-context change and can mark Unloaded as
 * handled.
 */
using System.Windows;
using System.Windows.Controls;
using Autofac;
using Common;
using Main.DataObject;
using Main.ViewModel;

namespace Main.View
{
	/// <summary>
	/// Interaction logic for GetCSVfileNameForExportOfVariationsDlg.xaml
	/// </summary>
	public partial class GetCSVfileNameForExportOfVariationsDlg : Window
	{
		#region Constructors

		public GetCSVfileNameForExportOfVariationsDlg(GetCSVfileNameForExportOfVariationsViewModel vm)
		{
			this.InitializeComponent();
			this.DataContext = vm;
		}

		#endregion

		private void ContentControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// Any data-context change of the content closes the window, whatever the new value is.
			this.Close();
		}

		private void Window_Unloaded(object sender, RoutedEventArgs e)
		{
			// The event is marked handled only when UnloadViewIfRequired returns true.
			if (ViewHelper.UnloadViewIfRequired(this))
				e.Handled = true;
		}

	}

}
