/*
 * Hosts the dialog for choosing a CSV file name to import variations, with the given view model as
 * its DataContext. The window closes once its content control's data context becomes true.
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
	/// Interaction logic for GetCSVfileNameForImportOfVariationsDlg.xaml
	/// </summary>
	public partial class GetCSVfileNameForImportOfVariationsDlg : Window
	{
		#region Constructors

		public GetCSVfileNameForImportOfVariationsDlg(GetCSVFileNameForImportOfVariationsViewModel vm)
		{
			this.InitializeComponent();
			this.DataContext = vm;
		}

		#endregion

		private void ContentControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			var cc = sender as ContentControl;
			if (cc == null)
				return;

			// The content's DataContext is read as a nullable bool. Null, false or a non-bool
			// value keep the dialog open; only true closes it.
			var b = cc.DataContext as bool?;
			if (b == true)
				this.Close();
		}

		private void Window_Unloaded(object sender, RoutedEventArgs e)
		{
			// Unloaded is marked handled only when UnloadViewIfRequired reports true.
			if (ViewHelper.UnloadViewIfRequired(this))
				e.Handled = true;
		}

	}

}
