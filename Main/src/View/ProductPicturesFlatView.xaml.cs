/*
 * Code-behind for a WPF control that lets the user add, replace, remove and reorder product
 * pictures, and preview one while hovering over it. Handlers read the picture index from a
 * button's or text box's Tag. They capture the ProductPicturesFlatViewModel from DataContext on
 * the UI thread and hand the work to it on a thread-pool task. Reordering uses WPF drag and drop:
 * mouse-down records a start point, and mouse-move starts a drag with the button's Tag once the
 * system drag distance is passed. Drop then moves a picture or adds files dragged in from outside.
 * One preview dialog, built in the constructor, is shown and hidden as the mouse enters and leaves
 * picture buttons.
 */
using Common;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Main.ViewModel;

namespace Main.View
{
    public partial class ProductPicturesFlatView
    {
        /// <summary>
        /// View model of the hover preview; Button_MouseEnter sets its PictureSource before showing
        /// the dialog, and its CloseCommand runs when the view unloads.
        /// </summary>
        private readonly ShowPictureViewModel showPictureViewModelObj;
        /// <summary>
        /// Position at the last left-button press, from GetPosition(null), so mouse-move positions
        /// taken the same way can be subtracted from it.
        /// </summary>
        private Point _startPos;
        /// <summary>
        /// Index of the picture being dragged, or -1 when no drag has begun since the last press;
        /// while set, it blocks further drag starts and marks the source button for DragEnter and
        /// DragLeave.
        /// </summary>
        private int _btnIdx = -1;
        /// <summary>
        /// Single preview window reused for every hover; it is set to null on unload.
        /// </summary>
        private ShowPictureDlg showPicturesDlg;

        public ProductPicturesFlatView()
        {
            InitializeComponent();
            showPictureViewModelObj = new ShowPictureViewModel();
            // The dialog is built around the same view model that Button_MouseEnter writes
            // PictureSource into.
            showPicturesDlg = new ShowPictureDlg(showPictureViewModelObj);
        }

        private void AddPictures_Clicked(object sender, RoutedEventArgs e)
        {
            AddImages();
            e.Handled = true;
        }

        private void ReplacePicture_Clicked(object sender, RoutedEventArgs e)
        {
            if(!(sender is Button))
            {
                return;
            }
            // A null Tag converts to 0, and a Tag that is not numeric throws here.
            var btnIdx = Convert.ToInt16((sender as Button).Tag);
            ReplaceImage(btnIdx);
            e.Handled = true;
        }


        /// <summary>
        /// Accepts the text if it is blank, starts with http: or https:, or names an existing file,
        /// then replaces the picture at the box's Tag index with it.
        /// </summary>
        private void PictureLocationTextChanged_Clicked(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (!(sender is TextBox))
            {
                return;
            }
            // Ignores focus changes that arrive before the box is loaded.
            if(!(sender as TextBox).IsLoaded)
            {
                return;
            }
            string fileName = (sender as TextBox).Text;

            // The text is lowercased first, so "HTTPS:..." passes; a local path to a missing file
            // sets an error message and stops, while blank text passes through to ReplaceImage.
            if (!string.IsNullOrWhiteSpace(fileName) && !fileName.ToLower().StartsWith("http:", StringComparison.InvariantCulture) && !fileName.ToLower().StartsWith("https:", StringComparison.InvariantCulture) && !System.IO.File.Exists(fileName))
            {
                (DataContext as ProductPicturesFlatViewModel).Message = new ErrorMessageType("Invalid file name");
                return;
            }
            var vm = DataContext as ProductPicturesFlatViewModel;
            short picIndex = Convert.ToInt16((sender as TextBox).Tag);
            // vm and picIndex are read before the task because DataContext, a dependency property,
            // may only be read on the UI thread.
            System.Threading.Tasks.Task.Run(() => vm.ReplaceImage(picIndex, fileName, true));
            e.Handled = true;
        }

        private void AddImages()
        {
            (DataContext as ProductPicturesFlatViewModel).Message = null;

            // Configure open file dialog box
            var dlg = new OpenFileDialog()
            {
                DefaultExt = ".jpeg",
                Filter = "Image files (.jpg, .jpeg, .bmp, .png, .gif)|*.jpg;*.jpeg;*.bmp;*.png;*.gif",
                Multiselect = true
            };

            // Show open file dialog box
            var result = dlg.ShowDialog();
            // ShowDialog returns a nullable bool; both null and false (cancel) end here.
            if(!result.GetValueOrDefault())
            {
                return;
            }
            var vm = DataContext as ProductPicturesFlatViewModel;
            // File names are copied out on the UI thread, and all of them go to the view model in
            // one call.
            var filenames = dlg.FileNames;
            System.Threading.Tasks.Task.Run(() => vm.AddImages(filenames, false));
         }

        private void ReplaceImage(int pictureIdx)
        {
            (DataContext as ProductPicturesFlatViewModel).Message = null;

            // Configure open file dialog box
            var dlg = new OpenFileDialog()
            {
                DefaultExt = ".jpeg",
                Filter = "Image files (.jpg, .jpeg, .bmp, .png)|*.jpg;*.jpeg;*.bmp;*.png",
                Multiselect = false
            };

            // Show open file dialog box
            var result = dlg.ShowDialog();
            if (!result.GetValueOrDefault())
            {
                return;
            }

            var vm = DataContext as ProductPicturesFlatViewModel;
            System.Threading.Tasks.Task.Run(() => vm.ReplaceImage(pictureIdx, dlg.FileName, true));
        }

        /// <summary>
        /// Walks from the clicked menu item to its ContextMenu and then to the button it was opened
        /// on, whose Tag names the picture; any missing link ends without handling the event.
        /// </summary>
        private void RemovePicture_Click(object sender, RoutedEventArgs e)
        {
            var menuItem = e.OriginalSource as MenuItem;
            if(menuItem == null)
            {
                return;
            }
            var contextMenu = menuItem.Parent as ContextMenu;
            if(contextMenu == null)
            {
                return;
            }
            var placementTagObj = contextMenu.PlacementTarget as Button;
            if(placementTagObj == null)
            {
                return;
            }
            var viewModalObj = DataContext;
            var vm = viewModalObj as ProductPicturesFlatViewModel;
            if(vm == null)
            {
                return;
            }

            var picIdx = Convert.ToInt32(placementTagObj.Tag);
            // Marked handled only after every check has passed.
            e.Handled = true;
            System.Threading.Tasks.Task.Run(() => vm.RemovePicture(picIdx));
        }


        private void RemoveAllPictures_Click(object sender, RoutedEventArgs e)
        {
            if(!(DataContext is ProductPicturesFlatViewModel))
            {
                return;
            }
            e.Handled = true;
            var vm = DataContext as ProductPicturesFlatViewModel;
            System.Threading.Tasks.Task.Run(() => vm.RemoveAllPictures());
        }

        private void Button_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!(sender is Button))
            {
                return;
            }
            // Only this handler resets _btnIdx, so after one drag no other can start until the
            // left button is pressed again.
            _startPos = e.GetPosition(null);
            _btnIdx = -1;
        }

        private void DoPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (!(sender is Button))
            {
                return;
            }
            if (_btnIdx != -1)
            {
                return;
            }
            // For example, with a minimum drag distance of 4 a move of (5,1) starts a drag, while
            // (3,3) does not.
            var diff = e.GetPosition(null) - _startPos;
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
                         Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                {

                    var viewModelObj = DataContext as ProductPicturesFlatViewModel;
                    if (viewModelObj == null)
                    {
                        return;
                    }
                    var index = Convert.ToInt32((sender as Button).Tag);

                    // Only indices 0 to PictureCount-1 can be dragged; with PictureCount 3 a
                    // button tagged 3 is ignored.
                    if (index < 0)
                    {
                        return;
                    }
                    if (index > viewModelObj.PictureCount - 1)
                    {
                        return;
                    }

                    // lock it out from more moves and start a drag and drop operation
                    _btnIdx = index;
                    // DoDragDrop blocks until the drop or cancel; its data is the Tag object,
                    // which Button_Drop reads back only if it is a string.
                    BaseViewModel.LogManager.LogDebug("Initiated DragDrop fromIdx: " + index.ToString());
                    // start a drag and drop operation
                    DragDrop.DoDragDrop(this, (sender as Button).Tag, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Permits Move only over a valid picture button other than the one being dragged; any
        /// failed check shows no-drop.
        /// </summary>
        private void Button_DragEnter(object sender, DragEventArgs e)
        {
            if (!(sender is Button))
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            var viewModelObj = DataContext as ProductPicturesFlatViewModel;
            if (viewModelObj == null)
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            var index = Convert.ToInt32((sender as Button).Tag);
            if (index < 0)
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            if (index > viewModelObj.PictureCount - 1)
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            if(index == _btnIdx)
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            e.Effects = DragDropEffects.Move;
        }

        /// <summary>
        /// Keeps Move only while leaving the dragged button itself; any other button reports None.
        /// </summary>
        private void Button_DragLeave(object sender, DragEventArgs e)
        {
            if (!(sender is Button))
            {
                e.Effects = DragDropEffects.None;
                return;
            }
            var viewModelObj = DataContext as ProductPicturesFlatViewModel;
            if (viewModelObj == null)
            {
                e.Effects = DragDropEffects.None;
                return;
            }
            var index = Convert.ToInt32((sender as Button).Tag);
            if (index < 0)
            {
                e.Effects = DragDropEffects.None;
                return;
            }
            if (index > viewModelObj.PictureCount - 1)
            {
                e.Effects = DragDropEffects.None;
                return;
            }
            if(index != _btnIdx)
            {
                e.Effects = DragDropEffects.None;
                return;
            }

            e.Effects = DragDropEffects.Move;
        }

        private void Button_Drop(object sender, DragEventArgs e)
        {
            try
            {
                BaseViewModel.LogManager.LogDebug("Button_Drop Started handling Drop");
                // Null when the data holds no string, which is how a drop from outside this
                // control is told apart from an internal move.
                var changeBinding = (string)e.Data.GetData(typeof(string));
                if (string.IsNullOrWhiteSpace(changeBinding))
                {
                    // External file is being dropped
                    // from file manager maybe
                    var filenames = (string[])e.Data.GetData("FileDrop");
                    if (filenames == null || filenames.Length == 0)
                    {
                        return;
                    }
                    var vm = DataContext as ProductPicturesFlatViewModel;
                    System.Threading.Tasks.Task.Run(() => vm.AddImages(filenames, false));
                    return;
                }

                // Internal
                int fromIdx;
                // A string that is not an integer is dropped silently.
                if (!int.TryParse(changeBinding, out fromIdx))
                {
                    return;
                }
                // The target button's Tag gives the destination; dropping onto the source index
                // does nothing.
                var toIdx = Convert.ToInt32((sender as Button).Tag);

                if (fromIdx == toIdx)
                {
                    return;
                }

                var viewModelObj = DataContext;
                var vm1 = viewModelObj as ProductPicturesFlatViewModel;
                if (vm1 == null)
                {
                    return;
                }
                System.Threading.Tasks.Task.Run(() => vm1.MovePicture(fromIdx, toIdx));
            }
            finally
            {
                // Runs on every path, including the early returns, so the drop always reports no
                // effect.
                e.Effects = DragDropEffects.None;
                BaseViewModel.LogManager.LogDebug("Button_Drop Finished handling Drop");
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Cleanup happens only when ViewHelper.UnloadViewIfRequired returns true; the
            // preview's close command then runs synchronously on this thread.
            if (ViewHelper.UnloadViewIfRequired(this))
            {
                showPictureViewModelObj?.CloseCommand.ExecuteInCallingThread(null, false);
                if (showPicturesDlg != null)
                {
                    showPicturesDlg = null;
                }
            }
        }

        private void Button_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!(DataContext is ProductPicturesFlatViewModel)) 
            {
                return;
            }
            var viewModelObj = DataContext as ProductPicturesFlatViewModel;
            if (sender is Button)
            {
                try
                {
                    // Any exception from converting the Tag or indexing PictureSource falls to the
                    // catch below, which hides the preview.
                    var index = Convert.ToInt16((sender as Button).Tag);
                    // A picture slot with no source hides the preview instead of showing an empty
                    // one.
                    if (string.IsNullOrWhiteSpace(viewModelObj.PictureSource[index]))
                    {
                        showPicturesDlg.Hide();
                        return;
                    }
                    showPictureViewModelObj.PictureSource = viewModelObj.PictureSource[index];
                    showPicturesDlg.Show();
                }
                catch (Exception)
                {
                    showPicturesDlg.Hide();
                }

            }
        }

        private void Button_MouseLeave(object sender, MouseEventArgs e)
        {
            // Hides the preview whenever the pointer leaves a picture button.
            showPicturesDlg.Hide();
        }
    }
}
