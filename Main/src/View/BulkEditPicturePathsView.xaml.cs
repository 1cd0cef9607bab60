/*
 * Turns user actions on a list of picture buttons into calls on the BulkEditPicturePathsViewModel
 * held in DataContext: adding, replacing, removing, rotating and reordering pictures. Every
 * picture button carries its index in Tag, and each handler converts Tag to a number to address
 * the view model's list. Drag state is kept in _btnIdx and _startPos. A left press records the
 * start point, and a move beyond the system drag distance starts a drag that carries the Tag. Drop
 * then reads that Tag back as a string to move the picture, or adds files when no such string is
 * present.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;
using System.Linq;
using Microsoft.Win32;
using Main.ViewModel;
using System.Threading.Tasks;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Windows.Threading;
using Common;

namespace Main.View
{
	/// <summary>
	/// Interaction logic for BulkEditPicturePathsView.xaml
	/// </summary>
	public partial class BulkEditPicturePathsView : UserControl
	{
		public BulkEditPicturePathsView()
		{
			InitializeComponent();
		}

		private void AddPictures_Clicked(object sender, RoutedEventArgs e)
		{
			if (!(sender is Button button))
				return;

			e.Handled = true;

			AddImages();
		}

        private void ReplacePicture_Clicked(object sender, RoutedEventArgs e)
        {
			if (!(sender is Button button))
				return;

			e.Handled = true;

			var idx = Convert.ToInt16(button.Tag);

			ReplaceImage(idx);
        }

        private void TextBox_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
		{
			if (!(sender is TextBox tb))
				return;

			// Focus lost while the box is not loaded is ignored, so the box's text is not pushed
			// into the view model then.
			if (!tb.IsLoaded)
				return;

			string filename = tb.Text;

			if (!string.IsNullOrWhiteSpace(filename))
			{
				// A non-empty entry must start with http: or https: (any case) or name an existing
				// file, otherwise only an error message is set; an empty or whitespace entry still
				// reaches ReplaceImage.
				if
				(
					!(
						filename.ToLower().StartsWith("http:") ||
						filename.ToLower().StartsWith("https:") ||
						File.Exists(filename)
					)
				)
				{
					(DataContext as BulkEditPicturePathsViewModel).Message = new Common.ErrorMessageType("Invalid file name");
					return;
				}
			}

			var viewModel = DataContext as BulkEditPicturePathsViewModel;

			var pictureIdx = Convert.ToInt16(tb.Tag);

			viewModel.ReplaceImage(pictureIdx, filename);

			e.Handled = true;
		}

		private void AddImages()
		{
			(DataContext as BulkEditPicturePathsViewModel).Message = null;

			var dlg = new OpenFileDialog();
			dlg.DefaultExt = ".jpeg";
			dlg.Filter = "Image files (.jpg, .jpeg, .bmp, .png)|*.jpg;*.jpeg;*.bmp;*.png";
			dlg.Multiselect = true;

			bool? result = dlg.ShowDialog();

			// ShowDialog returns false or null on cancel, so only an explicit true adds the
			// selected paths.
			if (result == true)
				(DataContext as BulkEditPicturePathsViewModel).AddImages(dlg.FileNames);

		}

		private void ReplaceImage(int pictureIdx)
        {
			(DataContext as BulkEditPicturePathsViewModel).Message = null;

			var dlg = new OpenFileDialog();
			dlg.DefaultExt = ".jpeg";
			dlg.Filter = "Image files (.jpg, .jpeg, .bmp, .png)|*.jpg;*.jpeg;*.bmp;*.png";
			dlg.Multiselect = false;

			bool? result = dlg.ShowDialog();

			if (result == true)
			{
				var viewModel = DataContext as BulkEditPicturePathsViewModel;
				viewModel.ReplaceImage(pictureIdx, dlg.FileName);
			}
		}

		#region RemovePicture_Click

		private void RemovePicture_Click(object sender, RoutedEventArgs e)
		{
			if (!(e.OriginalSource is MenuItem menuItem) || !(menuItem.Parent is ContextMenu contextMenu))
				return;

			if (!(contextMenu.PlacementTarget is Button button))
				return;

			if (!(DataContext is BulkEditPicturePathsViewModel viewModel))
				return;

			// PlacementTarget is the button the context menu was opened on, and its Tag is the
			// index to remove.
			var pictureIdx = Convert.ToInt32(button.Tag);

			e.Handled = true;

			viewModel.RemovePicture(pictureIdx);
		}

		#endregion RemovePicture_Click

		private void RemoveAllPictures_Click(object sender, RoutedEventArgs e)
		{
			if (!(DataContext is BulkEditPicturePathsViewModel viewModel))
				return;

			e.Handled = true;

			viewModel.RemoveAllPictures();
		}

		/// <summary>
		/// Index of the button the running drag started from, or -1 when no drag has started since
		/// the last press.
		/// </summary>
		private int _btnIdx = -1;

		private Point _startPos = new Point();

		private void Button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (!(sender is Button))
				return;

			_startPos = e.GetPosition(null);
			_btnIdx = -1;
		}
		private void doPreviewMouseMove(object sender, MouseEventArgs e)
		{
			if (!(sender is Button))
				return;

			// Once a drag has started, further move events are ignored until the next press resets
			// the index.
			if (_btnIdx != -1)
				return;

			Vector diff = e.GetPosition(null) - _startPos;

			if (e.LeftButton == MouseButtonState.Pressed)
			{
				// Both axes are checked separately, so a move that exceeds only the horizontal or
				// only the vertical minimum is enough.
				if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
					Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
				{
					if (!(DataContext is BulkEditPicturePathsViewModel viewModel))
						return;

					var idx = Convert.ToInt32((sender as Button).Tag);

					if (idx < 0 || idx > viewModel.PictureSource.Count - 1)
						return;

					_btnIdx = idx;
					
					LogManagerType.LogDebug(BaseViewModel.LogManager,"Initiated DragDrop fromIdx: " + idx);

					// The payload is the Tag object itself, and Button_Drop only treats it as a
					// move when it can be read as a string.
					DragDrop.DoDragDrop(this, (sender as Button).Tag, DragDropEffects.Move);
				}
			}
		}

		private void Button_DragEnter(object sender, DragEventArgs e)
		{
			if (!(sender is Button))
			{
				e.Effects = DragDropEffects.None;
				return;
			}

			if (!(DataContext is BulkEditPicturePathsViewModel viewModel))
			{
				e.Effects = DragDropEffects.None;
				return;
			}

			var idx = Convert.ToInt32((sender as Button).Tag);

			// Move is offered only over a valid button other than the drag source.
			if (idx < 0 || idx > viewModel.PictureSource.Count - 1 || idx == _btnIdx)
			{
				e.Effects = DragDropEffects.None;
				return;
			}

			e.Effects = DragDropEffects.Move;		// requires drop
		}

		private void Button_DragLeave(object sender, DragEventArgs e)
		{
			if (!(sender is Button))
			{
				e.Effects = DragDropEffects.None;
				return;
			}

			if (!(DataContext is BulkEditPicturePathsViewModel viewModel))
			{
				e.Effects = DragDropEffects.None;
				return;
			}

			var idx = Convert.ToInt32((sender as Button).Tag);

			if (idx < 0 || idx > viewModel.PictureSource.Count - 1 || idx != _btnIdx)
			{
				e.Effects = DragDropEffects.None;
				return;
			}

			e.Effects = DragDropEffects.Move;		// requires drop
		}

		private void Button_Drop(object sender, DragEventArgs e)
		{
			try
			{
				LogManagerType.LogDebug(BaseViewModel.LogManager,"Button_Drop Started handling Drop");
		
				// A reorder drag carries the index as a string; no string means the data came from
				// elsewhere, such as dropped files.
				var fromIdxString = (string)e.Data.GetData(typeof(string));

				if(string.IsNullOrWhiteSpace(fromIdxString))
				{
					// the drop may have come from explorer
					if (e.Data.GetData(DataFormats.FileDrop) is string[] filenames)
					{
						if (filenames == null || filenames.Length == 0)
							return;

						var vm = DataContext as BulkEditPicturePathsViewModel;

						// don't know why twe need an task here!
						Task.Run(() =>
						{
							vm.AddImages(filenames);
						});
					}
				}
				else
				{
					int fromIdx;
					if (!int.TryParse(fromIdxString, out fromIdx))
						return;
					var toIdx = Convert.ToInt32((sender as Button).Tag);

					// Dropping a picture onto its own slot changes nothing.
					if (fromIdx == toIdx)
						return;

					if (!(DataContext is BulkEditPicturePathsViewModel vm))
						return;

					// don't know why twe need an task here!
					Task.Run(() =>
					{
						vm.MovePicture(fromIdx, toIdx);
					});
				}
			}
			finally
			{
				// Runs on every exit, including the early returns, so Effects always ends as None.
				e.Effects = DragDropEffects.None;
				
				LogManagerType.LogDebug(BaseViewModel.LogManager,"Button_Drop Finished handling Drop");
			}
		}

        #region RotatePictureCW_Click

        private void RotatePictureCW_Click(object sender, RoutedEventArgs e)
        {
			if (!(e.OriginalSource is MenuItem menuItem) || !(menuItem.Parent is ContextMenu contextMenu))
				return;

			if (!(contextMenu.PlacementTarget is Button button))
				return;

			// the Datacontext has to be a BulkEditPicturePathsViewModel
			if (!(this.DataContext is BulkEditPicturePathsViewModel))
				return;

			if (!(button.Content is Image image))
				return;

			try
			{
				// Only the displayed image is turned 90 degrees clockwise, and each click adds
				// another 90 degrees; the view model is not touched, and any exception from the
				// transform is swallowed.
				var transformedBitmap = new TransformedBitmap(image.Source as BitmapSource, new RotateTransform(90) as Transform);

				image.Source = transformedBitmap;
			}
			catch (Exception) { }

			e.Handled = true;
		}


		#endregion RotatePictureCW_Click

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
