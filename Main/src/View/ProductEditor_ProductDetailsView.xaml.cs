/*
 * Code-behind for the product details editor. The constructor applies the title, subtitle and SKU
 * limits from MainWindowViewModel to the boxes and counters, and picks the HTML editor's mode.
 * TextChanged handlers then keep the used and remaining counts current. Dialog handlers for ad
 * templates and the description designer push their results back into ProductEditorViewModel, and
 * Unloaded detaches names and data contexts.
 */
using Common;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{
	/// <summary>
	/// Interaction logic for ProductEditor_ProductDetailsView.xaml
	/// </summary>
	public partial class ProductEditor_ProductDetailsView : UserControl
	{
		public ProductEditor_ProductDetailsView()
		{
			InitializeComponent();

			this.txtTitleMaxChars.MaxLength = Main.ViewModel.MainWindowViewModel.MaxCharsForTitle;
			this.txtSubTitleMaxChars.MaxLength = Main.ViewModel.MainWindowViewModel.MaxCharsForSubTitle;
			this.txtSKUMaxChars.MaxLength = Main.ViewModel.MainWindowViewModel.MaxCharsForSKU;

			// Remaining starts at the full limit, which matches empty boxes before any TextChanged
			// fires.
			this.txtMaxCharsForTitle.Text = Main.ViewModel.MainWindowViewModel.MaxCharsForTitle.ToString();
			this.txtTitleCharsRemaining.Text = Main.ViewModel.MainWindowViewModel.MaxCharsForTitle.ToString();

			this.txtMaxCharsForSubTitle.Text = Main.ViewModel.MainWindowViewModel.MaxCharsForSubTitle.ToString();
			this.txtSubTitleCharsRemaining.Text = Main.ViewModel.MainWindowViewModel.MaxCharsForSubTitle.ToString();

			this.txtMaxCharsForSKU.Text = Main.ViewModel.MainWindowViewModel.MaxCharsForSKU.ToString();
			this.txtSKUCharsRemaining.Text = Main.ViewModel.MainWindowViewModel.MaxCharsForSKU.ToString();

			// eBayEditor maps to HTML mode, the store-editor mode to Basic, and any other mode to
			// Standard.
			if (Main.ViewModel.MainWindowViewModel.Instance.DescriptionEditorMode == DescriptionEditorModesEnum.eBayEditor)
			{
				this.wpfHtmlEditor.EditorMode = SpiceLogic.HtmlEditorControl.Domain.BOs.EditorModes.HTML;
			}
			else if (Main.ViewModel.MainWindowViewModel.Instance.DescriptionEditorMode == DescriptionEditorModesEnum.FACEBOOKSTOREEDITOR)
			{
				this.wpfHtmlEditor.EditorMode = SpiceLogic.HtmlEditorControl.Domain.BOs.EditorModes.Basic;
			}
			else
			{
				this.wpfHtmlEditor.EditorMode = SpiceLogic.HtmlEditorControl.Domain.BOs.EditorModes.Standard;
			}
		}

		private void TitleTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			var txt = sender as TextBox;
			this.txtTitleCharsUsed.Text = txt.Text.Length.ToString();
			// Remaining is the limit minus the current length and is not clamped: with a limit of
			// 10 and 12 characters, used shows 12 and remaining shows -2.
			this.txtTitleCharsRemaining.Text = (Main.ViewModel.MainWindowViewModel.MaxCharsForTitle - txt.Text.Length).ToString();
		}

		private void SubTitleTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			var txt = sender as TextBox;
			this.txtSubTitleCharsUsed.Text = txt.Text.Length.ToString();
			this.txtSubTitleCharsRemaining.Text = (Main.ViewModel.MainWindowViewModel.MaxCharsForSubTitle - txt.Text.Length).ToString();
		}

		private void SKUTextBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			var txt = sender as TextBox;
			this.txtSKUCharsUsed.Text = txt.Text.Length.ToString();
			this.txtSKUCharsRemaining.Text = (Main.ViewModel.MainWindowViewModel.MaxCharsForSKU - txt.Text.Length).ToString();
		}

		private void ManageAdTemplatesCommand_Click(object sender, RoutedEventArgs e)
		{
			var viewModel = this.DataContext;
			if (!(viewModel is ProductEditorViewModel))
				return;

			var dlg = new ManageAdTemplatesDlg(new Main.ViewModel.ManageAdTemplatesViewModel());
			dlg.ShowDialog();
			((ProductEditorViewModel)viewModel).ReloadAdTemplatesAndConsignors();
		}

		private void ADTemplateLink_Click(object sender, RoutedEventArgs e)
		{
			string url = "https://www.product-site.example/userguide/html/description_templates___tags.htm";
			Process.Start(url);
		}

		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			if (Main.ViewModel.ViewHelper.UnloadViewIfRequired(this))
			{
				// The editor's DataContext is cleared before the view's own, and names are
				// unregistered in between, so neither keeps binding to the view model.
				this.wpfHtmlEditor.DataContext = null;

				this.UnregisterName("txtTitleMaxChars");
				this.UnregisterName("txtMaxCharsForTitle");
				this.UnregisterName("txtTitleCharsUsed");
				this.UnregisterName("txtTitleCharsRemaining");
				this.UnregisterName("txtSubTitleMaxChars");
				this.UnregisterName("txtMaxCharsForSubTitle");
				this.UnregisterName("txtSubTitleCharsUsed");
				this.UnregisterName("txtSubTitleCharsRemaining");
				this.UnregisterName("txtSKUMaxChars");
				this.UnregisterName("txtMaxCharsForSKU");
				this.UnregisterName("txtSKUCharsUsed");
				this.UnregisterName("txtSKUCharsRemaining");
				this.UnregisterName("wpfHtmlEditor");
				this.DataContext = null;
			}
		}

		private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Marked handled first so the event stops bubbling even on the early return; a
			// selected item that is not a string sets ProductTitle to null.
			e.Handled = true;
			var strValue = (sender as ComboBox).SelectedItem as string;
			var viewModel = this.DataContext as ProductEditorViewModel;
			if (viewModel == null)
				return;

			viewModel.ProductTitle = strValue;
		}

		private void wpfHtmlEditor_Loaded(object sender, RoutedEventArgs e)
		{
			// Hides the editor's New, Open and Save toolbar buttons each time it loads, leaving
			// file handling out of the control.
			wpfHtmlEditor.ToolbarItemOverrider.ToolbarItems.New.Visibility = System.Windows.Visibility.Collapsed;
			wpfHtmlEditor.ToolbarItemOverrider.ToolbarItems.Open.Visibility = System.Windows.Visibility.Collapsed;
			wpfHtmlEditor.ToolbarItemOverrider.ToolbarItems.Save.Visibility = System.Windows.Visibility.Collapsed;
		}

		private void InvokeDesignerCommand(Object sender, RoutedEventArgs e)
		{
			var viewModel = this.DataContext as ProductEditorViewModel;
			if (viewModel == null)
				return;

			// The designer starts from the current description, and its result is copied back only
			// when it reports ContentUpdated, so closing without changes keeps the original.
			var vm = new Main.ViewModel.DescriptionBuilderViewModel(viewModel.Description, true);
			var designer = new DescriptionBuilderDlg(vm);
			designer.ShowDialog();

			if (vm.ContentUpdated)
			{
				viewModel.Description = vm.HTMLContent;
			}
		}
	}
}
