/*
 * Code-behind for the quick-lister form: it keeps the title and SKU character counters up to date,
 * and opens the description-builder, shipping-override and scheduling dialogs. It also lets the
 * user reorder pictures by dragging, add pictures by dropping files, and preview a picture on
 * hover. The three drag handlers share btnIdx and startPos, and they must run in order:
 * mouse-down, then mouse-move, then drop. Picture buttons carry their picture index in Tag, and
 * every handler reads that index back to talk to the QuickListerViewModel in DataContext.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using Common;
using Main.ViewModel;

namespace Main.View
{
	/// <summary>
	/// Interaction logic for QuickListerView.xaml
	/// </summary>
	public partial class QuickListerView : UserControl
	{
		/// <summary>
		/// Index of the picture being dragged. The value -1 means no drag has started since the
		/// last mouse-down, and the move handler uses it to start only one drag per press.
		/// </summary>
		int btnIdx = -1;
		/// <summary>
		/// One hover-preview window is made in the constructor and reused by the mouse enter and
		/// leave handlers. It is closed only when the view unloads.
		/// </summary>
		readonly ShowPictureDlg showPicturesDlg;
		ShowPictureViewModel showPictureViewModelObj;
		/// <summary>
		/// Mouse position at left-button-down, used to measure how far the pointer has moved before
		/// a drag starts.
		/// </summary>
		Point startPos;
		public QuickListerView()
		{
			InitializeComponent();
			// MaxLength limits typed input to the same limits the remaining-character counters
			// count down from.
			fldProductTitle.MaxLength = MainWindowViewModel.MaxCharsForTitle;
			txtSKUMaxChars.MaxLength = MainWindowViewModel.MaxCharsForSKU;

			txtMaxCharsForTitle.Text = MainWindowViewModel.MaxCharsForTitle.ToString();
			txtTitleCharsRemaining.Text = MainWindowViewModel.MaxCharsForTitle.ToString();
			txtMaxCharsForSKU.Text = MainWindowViewModel.MaxCharsForSKU.ToString();
			txtSKUCharsRemaining.Text = MainWindowViewModel.MaxCharsForSKU.ToString();

			showPictureViewModelObj = new ShowPictureViewModel();
			showPicturesDlg = new ShowPictureDlg(showPictureViewModelObj);
		}

		/// <summary>
		/// Shows a multi-select image file picker and passes the chosen paths to the view model.
		/// Nothing happens if the user cancels.
		/// </summary>
		void AddPictures_Clicked(object sender, RoutedEventArgs e)
		{
			AddImages();
		}

        void AddImages()
        {
            OpenFileDialog op = new OpenFileDialog
            {
                DefaultExt = ".jpeg",
                Filter = "Image files (.jpg, .jpeg, .bmp, .png)|*.jpg;*.jpeg;*.bmp;*.png",
                Multiselect = true
            };
            if (op.ShowDialog() == true)
            { 
                (DataContext as QuickListerViewModel)?.AddImages(op.FileNames);
            }
		}

		void RemovePicture_Click(object sender, RoutedEventArgs e)
		{
			// Walks from the clicked menu item to its context menu, then to the button the menu
			// was opened on, because that button's Tag holds the picture index to remove.
			if (!(e.OriginalSource is MenuItem menu))
			{
				return;
			}
			if (!(menu.Parent is ContextMenu cm))
			{
				return;
			}

			if (!(cm.PlacementTarget is Button b))
			{
				return;
			}

			e.Handled = true;

			(DataContext as QuickListerViewModel)?.RemovePicture(Convert.ToInt32(b.Tag));
		}

		void RemoveAllPictures_Click(object sender, RoutedEventArgs e)
		{
			e.Handled = true;

			(DataContext as QuickListerViewModel)?.RemoveAllPictures();
		}

		/// <summary>
		/// Shows the limit minus the current length; for example, a limit of 80 with 75 characters
		/// typed shows 5.
		/// </summary>
		void Title_TextChanged(object sender, TextChangedEventArgs e)
		{
			var txtBox = sender as TextBox;
			txtTitleCharsRemaining.Text = (MainWindowViewModel.MaxCharsForTitle - txtBox.Text.Length).ToString();
			e.Handled = true;
		}

		void TxtSKUMaxChars_TextChanged(object sender, TextChangedEventArgs e)
		{
			var txtBox = sender as TextBox;
			txtSKUCharsRemaining.Text = (MainWindowViewModel.MaxCharsForSKU - txtBox.Text.Length).ToString();
			e.Handled = true;
		}

		void InvokeDesignerCommand(object sender, RoutedEventArgs e)
		{
			var vm = DataContext as QuickListerViewModel;
			if (vm == null) return;

			// The builder edits a copy of the current description. It is written back only if the
			// builder reports a change, so cancelling leaves the description as it was.
			var descriptionBuilderViewModel = new DescriptionBuilderViewModel(vm.Description, true);
			var DescriptionBuilderDlg = new DescriptionBuilderDlg(descriptionBuilderViewModel);
			DescriptionBuilderDlg.ShowDialog();

			if(descriptionBuilderViewModel.ContentUpdated)
			{
				vm.Description = descriptionBuilderViewModel.HTMLContent;
			}

			// The builder's view model is closed after the modal dialog returns, whether or not
			// its content was used.
			descriptionBuilderViewModel.CloseCommand.ExecuteInCallingThread(null, false);
		}

		#region Loading/unloading event handlers

		void UserControl_Initialized(object sender, EventArgs e)
		{
			fldProductTitle.Focus();
		}

		void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			fldProductTitle.Focus();
			e.Handled = true;
		}


		#endregion Loading/unloading event handlers

		#region Drag/Drop/Edit photos operations
		/// <summary>
		/// Each press records a new start point and clears btnIdx, which arms the move handler for
		/// a new drag.
		/// </summary>
		void Button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (!(sender is Button))
			{
				return;
			}

			startPos = e.GetPosition(null);
			btnIdx = -1;
		}

        void DoPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (!(sender is Button))
            {
                return;
            }

            if (btnIdx != -1)
            {
                return;
            }

            // A drag starts only once the pointer passes the system's minimum drag distance on
            // either axis, so a plain click stays a click.
            var vecClick = e.GetPosition(null) - startPos;

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (Math.Abs(vecClick.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(vecClick.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    var vm = DataContext as QuickListerViewModel;
                    if (vm == null) return;
                    var curIdx = Convert.ToInt32((sender as Button).Tag);

                    // A Tag outside 0..PictureCount-1 is a button with no picture, so no drag
                    // starts from it.
                    if (curIdx < 0 || curIdx > vm.PictureCount - 1)
                    {
                        return;
                    }

                    btnIdx = curIdx;
                    BaseViewModel.LogManager.LogDebug("Initiated DragDrop fromIdx: " + curIdx);
                    // The button's Tag is the drag payload, which Button_Drop parses back into the
                    // source index. Effects allow only Move.
                    DragDrop.DoDragDrop(this, ((Button)sender).Tag, DragDropEffects.Move);
                }
            }
        }

        void Button_DragEnter(object sender, DragEventArgs e)
		{
			if(!(sender is Button))
			{
				e.Effects = DragDropEffects.None;
				return;
			}
			var vm = DataContext as QuickListerViewModel;

			if (vm == null)
			{
				e.Effects = DragDropEffects.None;
				return;
			}

			var curIdx = Convert.ToInt32(((Button)sender)?.Tag);

			// Move is refused on buttons with no picture and on the source button itself.
			if (curIdx < 0 || curIdx > vm.PictureCount - 1 || curIdx == btnIdx)
			{
				e.Effects = DragDropEffects.None;
				return;
			}

			e.Effects = DragDropEffects.Move;
		}

		void Button_DragLeave(object sender, DragEventArgs e)
		{
			if (!(sender is Button))
			{
				e.Effects = DragDropEffects.None;
				return;
			}
			var vm = DataContext as QuickListerViewModel;

			if (vm == null)
			{
				e.Effects = DragDropEffects.None;
				return;
			}

			var curIdx = Convert.ToInt32(((Button)sender).Tag);

			// This reports Move only when the pointer leaves the drag's own source button; leaving
			// any other button reports None.
			if (curIdx < 0 || curIdx > vm.PictureCount - 1 || curIdx != btnIdx)
			{
				e.Effects = DragDropEffects.None;
				return;
			}

			e.Effects = DragDropEffects.Move;
		}

        void Button_Drop(object sender, DragEventArgs e)
        {
            try
            {
                BaseViewModel.LogManager.LogDebug("Button_Drop Started handling Drop");
                var _res = (string)e.Data.GetData(typeof(string));

                // With no string payload, the drop is taken to come from outside the view, and any
                // dropped file paths are added as new pictures.
                if (string.IsNullOrWhiteSpace(_res))
                {
                    var files = (string[])e.Data.GetData(DataFormats.FileDrop);

                    if (files != null && files.Length != 0)
                    {
                    	var vm = DataContext as QuickListerViewModel;
						if (vm == null) return;

						vm.AddImages(files);
					}

					return;
                }

                int fromIdx;
                // A string that is not an integer is ignored.
                if (!int.TryParse(_res, out fromIdx))
                {
                    return;
                }
                var toIdx = Convert.ToInt32((sender as Button)?.Tag);

                // Dropping a picture on its own button changes nothing.
                if (fromIdx == toIdx)
                {
                    return;
                }

                if (DataContext is QuickListerViewModel vm2)
                {
                    vm2.MovePicture(fromIdx, toIdx);
                }
            }
			finally
			{
				// This runs on every exit path, including the early returns, so the drop always
				// ends with no effect reported and a finish log entry.
				e.Effects = DragDropEffects.None;
				BaseViewModel.LogManager.LogDebug("Button_Drop Finished handling Drop");
			}
        }
		#endregion Drag/Drop/Edit photos operations

		#region EditShippingCost commands

		void EditShippingCosts_Click(object sender, RoutedEventArgs e)
		{
			if (!(DataContext is QuickListerViewModel vm))
				return;

			var scovm = vm.ShippingCostOverrideViewModelObj;

			var shippingCostOverrideDlg = new ShippingCostOverrideDlg(scovm);
			var res = shippingCostOverrideDlg.ShowDialog();

			// On OK the override is marked dirty, and the form switches shipping profile only if
			// the dialog's chosen WL profile ID differs from the current one.
			if (res == true)
			{
				scovm.isDirty = true;
				var selectedWlId = scovm.GetSelectedWLProfileID();

				if (vm.SelectedShippingProfile == null || Convert.ToInt64(vm.SelectedShippingProfile["WLProfileID"]) != selectedWlId)
				{
					vm.SelectShippingProfileByWLId(selectedWlId);
				}
				return;
			}

			// On cancel, the override view model is reloaded from the database for the current
			// profile, which drops any edits made in the dialog.
			if (vm.SelectedShippingProfile != null)
			{
				scovm.ResetFromDbWLProfileID(Convert.ToInt64(vm.SelectedShippingProfile["WLProfileID"]));
			}
		}
		#endregion EditShippingCost commands

		#region Masterfile Show Picture


		/// <summary>
		/// Shows the hovered picture in the preview window. The window is hidden when that slot has
		/// an empty path or when reading the Tag or the slot throws, for example an index past the
		/// end of PictureSource.
		/// </summary>
		void Button_MouseEnter(object sender, MouseEventArgs e)
		{
			var vm = DataContext as QuickListerViewModel;

			if (!(DataContext is QuickListerViewModel))
			{
				return;
			}

			if (!(sender is Button button))
			{
				return;
			}

			try
			{
				var curIdx = Convert.ToInt16(button.Tag);

				if (vm != null && string.IsNullOrWhiteSpace(vm.PictureSource[curIdx]))
				{
					showPicturesDlg.Hide();
					return;
				}

			    if (vm != null)
			    {
					showPictureViewModelObj.PictureSource = vm.PictureSource[curIdx];
				}

				showPicturesDlg.Show();
			}
			catch (Exception)
			{
				showPicturesDlg.Hide();
			}
		}

		void Button_MouseLeave(object sender, MouseEventArgs e)
		{
			showPicturesDlg.Hide();
		}
		#endregion Masterfile Show Picture

		#region Submit and View Updates
		void Submit_Click(object sender, RoutedEventArgs e)
		{
			var qlvm = DataContext as QuickListerViewModel;
			if (qlvm == null) return;

			// When scheduling options are turned off, no dialog is shown and the listing is marked
			// for no scheduling. If the dialog is shown, anything other than OK aborts the submit.
			var caslvm = new CreateListingForSchedulingViewModel(true);

			if (MainWindowViewModel.Instance.ShowSchedulingOptions)
			{
				var cslDlg = new CreateListingForSchedulingDlg(caslvm);
				if (cslDlg.ShowDialog() != true) return;
			}
			else
			{
				caslvm.UseNoScheduling = true;
			}

			// The submit command runs on a thread-pool thread, so the UI stays responsive while
			// the listing is sent.
			Task.Run(() => qlvm.SubmitCommand.Execute(caslvm));
		}
		#endregion Submit and View Updates

		#region Unloading the view
		void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			// When the helper returns false, the view is left intact and nothing is torn down.
			if (ViewHelper.UnloadViewIfRequired(this) == false)
			{
				return;
			}
			// Teardown: detach and dispose the HTML editor, remove the named elements from the
			// name scope, close the preview window and its view model, then drop the references.
			wpfHtmlEditor.Loaded -= WpfHtmlEditor_Loaded;

			wpfHtmlEditor.Editor?.Dispose();

			UnregisterName(nameof(sv1));
			UnregisterName(nameof(CommonFieldsTabItem));
			UnregisterName(nameof(sv));
			UnregisterName(nameof(CommonFieldsPanel));
			UnregisterName(nameof(fldProductTitle));
			UnregisterName(nameof(txtTitleCharsRemaining));
			UnregisterName(nameof(txtMaxCharsForTitle));
			UnregisterName(nameof(txtSKUMaxChars));
			UnregisterName(nameof(txtSKUCharsRemaining));
			UnregisterName(nameof(txtMaxCharsForSKU));
			UnregisterName(nameof(svDescriptionTab));
			UnregisterName(nameof(txtConditionDescription));
			UnregisterName(nameof(wpfHtmlEditor));
			UnregisterName(nameof(CFTabItem));
			UnregisterName(nameof(CFPanel));


			showPicturesDlg.Close();
			showPictureViewModelObj?.CloseCommand.ExecuteInCallingThread(null, false);


			showPictureViewModelObj = null;
			DataContext = null;
		}
		#endregion Unloading the view

		private void WpfHtmlEditor_Loaded(object sender, RoutedEventArgs e)
		{
			// Hides the editor's New, Open and Save toolbar buttons, leaving the editor with no
			// file commands of its own. The override object may be absent, so this is skipped when
			// it is null.
			if (wpfHtmlEditor.ToolbarItemOverrider == null) return;

			wpfHtmlEditor.ToolbarItemOverrider.ToolbarItems.New.Visibility = Visibility.Collapsed;
			wpfHtmlEditor.ToolbarItemOverrider.ToolbarItems.Open.Visibility = Visibility.Collapsed;
			wpfHtmlEditor.ToolbarItemOverrider.ToolbarItems.Save.Visibility = Visibility.Collapsed;
		}
	}
}
