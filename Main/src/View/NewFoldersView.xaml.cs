/*
 * Code-behind for a folder tree that hands user actions on folders to the NewFoldersViewModel held
 * as DataContext. Selection, drops and context-menu clicks find the FolderDO behind the clicked
 * element and give it to the view model, in some cases on a Task.Run thread-pool task. Expand and
 * collapse write their state back onto the folder objects. A button sets a folder's parent through
 * a modal SelectUserFolderDlg, and hovering speaks tooltips through BaseViewModel.Speak. On unload
 * the view model's CloseCommand runs before the DataContext is cleared.
 */
using Common;
using Main.DataObject;
using System;
using System.Windows;
using System.Windows.Controls;
using Main.ViewModel;

namespace Main.View
{    
    #region FoldersView
    public partial class NewFoldersView : UserControl
    {
        public NewFoldersView()
        {
            InitializeComponent();
            // Tooltip display follows BaseViewModel.ShowToolTips as it is read at construction.
            ToolTipBehavior.SetToolTipEnabled(this, BaseViewModel.ShowToolTips);
        }        
        /// <summary>
        /// A cleared selection or a non-FolderDO item is ignored. SelectedFolder is assigned on a
        /// thread-pool task, so this handler returns before the setter's work ends.
        /// </summary>
        private void AvailableFolders_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (DataContext == null) return;
            if (e.NewValue == null)
                return;
            e.Handled = true;
            var nfvm = (NewFoldersViewModel)DataContext;
            if (e.NewValue is FolderDO)
            {
                System.Threading.Tasks.Task.Run(() =>
                {
                    nfvm.SelectedFolder = (e.NewValue as FolderDO);
                });                     
            }            
        }

        /// <summary>
        /// The right-clicked element may be a TextBlock or a Border in the item template, and its
        /// DataContext gives the folder. System folders hide the menu entirely. Any other folder is
        /// stored as CurrentFolder before the menu shows.
        /// </summary>
        private void tvFolders_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            FolderDO currentClickedFolder = null;

            TextBlock tbClicked = e.OriginalSource as TextBlock;
            if (tbClicked != null)
            {
                currentClickedFolder = tbClicked.DataContext as FolderDO;
            }
            else
            {
                Border bClicked = e.OriginalSource as Border;
                if (bClicked != null)
                {
                    currentClickedFolder = bClicked.DataContext as FolderDO;
                }
            }
            if (currentClickedFolder == null) return;

            if (currentClickedFolder.IsSystem)
            {
                foldersContextMenu.Visibility = Visibility.Collapsed;
                return;
            }

            foldersContextMenu.Visibility = Visibility.Visible;
            ((NewFoldersViewModel)DataContext).CurrentFolder = currentClickedFolder;
        }
        private void TreeViewItem_Expanded(object sender, RoutedEventArgs e)
        {
            SetFolderState(e, true);
        }
        private void TreeViewItem_Collapsed(object sender, RoutedEventArgs e)
        {
            SetFolderState(e, false);
        }
        /// <summary>
        /// Writes the expand state onto the FolderDO behind the event source. e.Handled is set in
        /// finally, even when no folder is found, so outer TreeViewItems' handlers do not process
        /// the same event again.
        /// </summary>
        private void SetFolderState(RoutedEventArgs e, bool isExpanded)
        {
            try
            {
                FolderDO folder = null;
                var element = e.OriginalSource as FrameworkElement;
                if (element != null)
                {
                    // This is a direct cast: a non-FolderDO DataContext throws here, while a null
                    // one just exits.
                    folder = (FolderDO)element.DataContext;
                }
                if (folder == null) return;

                folder.IsExpanded = isExpanded;
            }
            finally
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// A selected folder is required, otherwise an error message is shown on the owner. The
        /// dialog receives the folder's type, rule-based flag and ID. Only a true DialogResult goes
        /// on to read the chosen row's FolderID column and call SetParent.
        /// </summary>
        private void OnClickSetParentFolder(object sender, RoutedEventArgs e)
        {
            try
            {
                var viewmodel = DataContext as NewFoldersViewModel;
                if (viewmodel == null) return;
                if (viewmodel.SelectedFolder == null)
                {
                    viewmodel.Owner.Message = new ErrorMessageType("Please select a folder first.");                    
                    return;
                }
                var svm = new SelectUserFolderViewModel(viewmodel.SelectedFolder.FolderType, viewmodel.SelectedFolder.IsRuleBased, viewmodel.SelectedFolder.FolderID);                
                var dlg = new SelectUserFolderDlg
                {
                    DataContext = svm
                };
                if (dlg.ShowDialog() != true)
                    return;

                viewmodel.Owner.Message = new InfoMessageType("Setting Parent. Please stand by...");                
                var parentFolderID = Convert.ToInt64(dlg.SelectedParent["FolderID"]);
                viewmodel.SetParent(parentFolderID);
                // The stand-by message is cleared only after SetParent returns. If SetParent
                // throws, the message stays, because the finally block only sets e.Handled.
                viewmodel.Owner.Message = null;
            }
            finally
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// The target folder is found by hit-testing the tree at the drop point, so the item under
        /// the cursor decides. System and rule-based folders refuse drops. The text payload is
        /// passed unparsed as idsAsCsv to AddItemsToFolder on a background task. Effects is set to
        /// None in finally, so the drag source never sees a copy or move.
        /// </summary>
        private void tvFolders_Drop(object sender, DragEventArgs e)
        {
            try
            {
                var hit = System.Windows.Media.VisualTreeHelper.HitTest(tvFolders, e.GetPosition(tvFolders));
                var visualHit = hit.VisualHit;
                if (visualHit == null) return;
                var source = visualHit as FrameworkElement;
                if (source == null) return;
                var obj = source.DataContext;
                var folderDo = obj as FolderDO;
                if (folderDo == null) return;
                if (folderDo.IsSystem)
                {
                    return;
                }
                if (folderDo.IsRuleBased)
                {
                    return;
                }
                var data = e.Data.GetData(DataFormats.Text);
                if (data == null) return; //Prevent NullReferenceException
                var idsAsCsv = data as string;
                if (string.IsNullOrWhiteSpace(idsAsCsv)) return;
                obj = this.DataContext;
                var nfvm = obj as NewFoldersViewModel;
                if (nfvm == null) return;                
                System.Threading.Tasks.Task.Run(() =>
                {
                    nfvm.AddItemsToFolder(folderDo.FolderID, idsAsCsv);
                });
            }
            catch (Exception ex)
            {
                // Exceptions are logged only while the view model is still attached; otherwise
                // they are dropped. Exceptions raised inside the background task are not caught
                // here.
                if (!(this.DataContext is NewFoldersViewModel)) return;
                LogManagerType.LogException(BaseViewModel.LogManager, ex);
            }
            finally
            {
                e.Effects = DragDropEffects.None;
                e.Handled = true;
            }
        }

        private void HelpLink_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.product-help.example/userguide/html/folders_2.htm");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            if (!ViewHelper.UnloadViewIfRequired(this)) return;
            // Perform all Unloaded actions below
            //--------------------------------------
            
            UnregisterName("tvFolders");
            UnregisterName("foldersContextMenu");
            ((NewFoldersViewModel)DataContext).CloseCommand.ExecuteInCallingThread(null, true);
            DataContext = null;                        
        }
        #region Actions Folder
        /// <summary>
        /// The folder can come from a FrameworkElement or a FrameworkContentElement, such as a Run,
        /// and its tooltip is spoken only when it is non-empty.
        /// </summary>
        private void OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            FolderDO folder = null;
            if (e.OriginalSource is FrameworkElement)
            {
                folder = (FolderDO)((FrameworkElement)e.OriginalSource).DataContext;
            }
            else if (e.OriginalSource is FrameworkContentElement)
            {
                folder = (FolderDO)((FrameworkContentElement)e.OriginalSource).DataContext;
            }
            if (folder == null) return;
            if (!string.IsNullOrEmpty(folder.ToolTip))
                BaseViewModel.Speak(folder.ToolTip);
        }
        #endregion

        #region New Folder Buttons Interaction
        private void Button_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            var button = sender as System.Windows.Controls.Button;
            if (button == null) return;
            // Convert.ToString turns a null tooltip into an empty string, so buttons without a
            // tooltip stay silent.
            var toolTip = Convert.ToString(button.ToolTip);
            if (!string.IsNullOrWhiteSpace(toolTip))
                BaseViewModel.Speak(toolTip);
        }

        private void Show_LearnAboutSystemFolders(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.youtube.com/watch?v=ju3CSaN4rhQ&t=18s");
        }

        private void Show_LearnAboutUserFolders(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.youtube.com/watch?v=jIm9d4pDcfY&t=76s");
        }
        #endregion

        /// <summary>
        /// Reassigning SelectedFolder to itself sends a click on the already-selected folder
        /// through the setter, since that click raises no SelectedItemChanged.
        /// </summary>
        private void TvFolders_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var vm = (NewFoldersViewModel)DataContext;
            vm.SelectedFolder = vm.SelectedFolder;
        }
    }
    #endregion
}
