/*
 * Runs the listing-template screen: an SfDataGrid of templates (DgListings) with a folder pane in
 * column 0 and an editor pane in column 3 of GridQuickListerViewModelObj. Handlers typically
 * resolve the DataContext as ManageListingTemplatesViewModel and its
 * ShowListingTemplatesViewModelObj, return quietly when either is missing, then open a dialog or
 * pass slow work to that view model through Task.Run. Keyboard shortcuts and several click
 * handlers share one path through the nested selection controller, which the constructor installs
 * on the grid. Pane and column widths are restored on load and on each items-source change, and
 * saved when the user resizes them. Header clicks build a bracketed sort string that the view
 * model uses to reload the data.
 */
namespace Main.View
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;

    using Common;

    using Main.DataObject;
    using Main.Helper;

    using Syncfusion.UI.Xaml.Grid;
    using Syncfusion.Windows.Tools.Controls;

    using Main.ViewModel;

    public partial class ManageListingTemplatesView : UserControl
    {
        /// <summary>
        /// Installed as the grid's SelectionController; click handlers call its methods so a button
        /// and its keyboard shortcut run the same code.
        /// </summary>
        private readonly TemplatesGridSelectionControllerExt gridSelectionControllerExt;
        /// <summary>
        /// Serializes HandleListingTemplatesSelectionChanged, which can be reached both from the
        /// grid's SelectionChanged event and from a select-all header click.
        /// </summary>
        private readonly object lockObj = new object();
        /// <summary>
        /// Set by DgListings_ResizingColumns and cleared by the next DgListings_MouseUp, so the
        /// mouse-up that ends a column resize is not taken as a header click that changes sorting.
        /// </summary>
        private bool isInResizingColumns;

        /// <summary>
        /// Remembered width of the folder column (column 0); starts at 250, replaced by the saved
        /// value on load and by each user resize, and reapplied when the folder expander opens.
        /// </summary>
        private GridLength foldersTabItemWidth = new GridLength(250);
        /// <summary>
        /// Remembered width of the editor column (column 3); starts at 400 and follows the same
        /// load, resize and expand cycle as the folder width.
        /// </summary>
        private GridLength quickListerViewModelObjWidth = new GridLength(400);

        #region << CONSTRUCTOR >>

        public ManageListingTemplatesView()
        {
            // Must run before the controller is built, because DgListings only exists once the
            // XAML has been loaded.
            this.InitializeComponent();

            this.gridSelectionControllerExt = new TemplatesGridSelectionControllerExt(this.DgListings);

            this.DgListings.SelectionController = this.gridSelectionControllerExt;
        }

        #endregion << CONSTRUCTOR >>

        private void CreateListingTemplateCommand_Click(object sender, RoutedEventArgs e)
        {
            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null)
            {
                return;
            }

            // Only the outer view model is checked here; the inner view model is passed on as it
            // is.
            ShowListingTemplatesView.ShowListingEditor(mltvm.ShowListingTemplatesViewModelObj, ListingModesEnum.CreateTemplate);
        }

        /// <summary>
        /// The next four handlers delegate to the selection controller, which reads the view model
        /// from the grid's DataContext itself.
        /// </summary>
        private void DuplicateSelectedListingTemplateCommand_Click(object sender, RoutedEventArgs e)
        {
            this.gridSelectionControllerExt.DuplicateSelectedListingTemplateCommand();
        }

        private void BulkDuplicateSelectedListingTemplatesCommand_Click(object sender, RoutedEventArgs e)
        {
            this.gridSelectionControllerExt.BulkDuplicateSelectedListingTemplatesCommand();
        }

        private void ReviseSelectedListingTemplateCommand_Click(object sender, RoutedEventArgs e)
        {
            this.gridSelectionControllerExt.ReviseSelectedListingTemplateCommand();
        }

        private void BulkEditListingTemplatesCommand_Click(object sender, RoutedEventArgs e)
        {
            this.gridSelectionControllerExt.BulkEditListingTemplatesCommand();
        }

        private void CreateListingCommand_Click(object sender, RoutedEventArgs e)
        {
            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            // Opens the same editor as template creation, but in Create mode.
            ShowListingTemplatesView.ShowListingEditor(mltvm.ShowListingTemplatesViewModelObj, ListingModesEnum.Create);
        }

        private void BulkApplyCISToListingTemplatesCommand_Click(object sender, RoutedEventArgs e)
        {
            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            ShowListingTemplatesView.ShowBulkApplyCISToListingTemplatesDlg(mltvm.ShowListingTemplatesViewModelObj);
        }

        /// <summary>
        /// Opens a modeless dialog with a fresh view model and no subscription check, unlike
        /// CreateListingTemplatesFromCSVFileCommand_Click below.
        /// </summary>
        private void CreateListingTemplatesFromCSVFile_Click(object sender, RoutedEventArgs e)
        {
            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            CreateListingTemplatesFromCSVFileViewModel ctfcfvm = new CreateListingTemplatesFromCSVFileViewModel();
            CreateListingTemplatesFromCSVFileDlg createListingTemplatesFromCSVFileDlg = new CreateListingTemplatesFromCSVFileDlg(ctfcfvm);
            createListingTemplatesFromCSVFileDlg.Show();
        }

        private void SubmitToeBay_Click(object sender, RoutedEventArgs e)
        {
            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            ShowListingTemplatesViewModel sltvm = mltvm.ShowListingTemplatesViewModelObj;

            // The constructor argument is passed as true; the resulting options object is either
            // filled in by the scheduling dialog or marked as unscheduled.
            CreateListingForSchedulingViewModel clfsvm = new CreateListingForSchedulingViewModel(true);
            // With scheduling options on, cancelling or closing the dialog (any result other than
            // true) abandons the submission.
            if (MainWindowViewModel.Instance.ShowSchedulingOptions)
            {
                CreateListingForSchedulingDlg dlg = new CreateListingForSchedulingDlg(clfsvm);
                if (dlg.ShowDialog() != true)
                {
                    return;
                }
            }
            else
            {
                clfsvm.UseNoScheduling = true;
            }

            // The submission runs on a thread-pool thread so the UI thread is not blocked; the
            // handler returns at once and does not wait for the result.
            Task.Run(() => { sltvm.SubmitToeBayAsync(clfsvm); });
        }

        private void CreateListingTemplatesFromCSVFileCommand_Click(object sender, RoutedEventArgs e)
        {
            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            // The flat-file feature is gated by subscription; when it is unavailable the reason
            // goes to the outer view model's Message and no dialog opens.
            if (!MainWindowViewModel.Instance.IsManageListingsUsingFlatFilesAvailableToUser)
            {
                mltvm.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.ManageListingsUsingFlatFiles);
                return;
            }

            CreateListingTemplatesFromCSVFileViewModel ctfcfvm = new CreateListingTemplatesFromCSVFileViewModel();
            CreateListingTemplatesFromCSVFileDlg createListingTemplatesFromCSVFileDlg = new CreateListingTemplatesFromCSVFileDlg(ctfcfvm);
            createListingTemplatesFromCSVFileDlg.Show();
        }

        private void UpdateListingTemplatesFromCSVFileCommand_Click(object sender, RoutedEventArgs e)
        {
            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            // Same subscription gate as the create-from-CSV command, then a modeless update
            // dialog.
            if (!MainWindowViewModel.Instance.IsManageListingsUsingFlatFilesAvailableToUser)
            {
                mltvm.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.ManageListingsUsingFlatFiles);
                return;
            }

            UpdateListingTemplatesFromCSVFileViewModel utfcfvm = new UpdateListingTemplatesFromCSVFileViewModel();
            UpdateListingTemplatesFromCSVFileDlg updateListingTemplatesFromCSVFileDlg = new UpdateListingTemplatesFromCSVFileDlg(utfcfvm);
            updateListingTemplatesFromCSVFileDlg.Show();
        }

        private void GridHelper_Click(object sender, RoutedEventArgs e)
        {
            // Shown modeless with Show, so the user can keep working with the grid while it is
            // open.
            GridHelperDlg ghd = new GridHelperDlg();
            ghd.Show();
        }

        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            // Events raised before the control has loaded are ignored, so UserControl_Loaded
            // applies the saved widths first.
            if (!this.IsLoaded)
            {
                return;
            }

            // Expanded is a bubbling routed event, so nested expanders inside the pane also reach
            // this handler; only the one named FolderExpander counts.
            if (!(e.OriginalSource is Expander))
            {
                return;
            }

            if (((Expander)e.OriginalSource).Name != "FolderExpander")
            {
                return;
            }

            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            // Expanded restores the remembered width; otherwise the column shrinks to Auto so the
            // collapsed header takes only its own size.
            this.GridQuickListerViewModelObj.ColumnDefinitions[0].Width = ((Expander)e.OriginalSource).IsExpanded ?
                this.foldersTabItemWidth : GridLength.Auto;
        }

        /// <summary>
        /// Saves the folder column width after the user drags it. A collapsed expander forces the
        /// column to Auto and saves nothing, so the Auto width never replaces the remembered one.
        /// </summary>
        private void folderExpander_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!this.IsLoaded)
            {
                return;
            }

            if (!(e.OriginalSource is Expander))
            {
                return;
            }

            if (((Expander)e.OriginalSource).Name != "FolderExpander")
            {
                return;
            }

            if (!((Expander)e.OriginalSource).IsExpanded)
            {
                this.GridQuickListerViewModelObj.ColumnDefinitions[0].Width = GridLength.Auto;
                return;
            }

            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            // Auto and star widths are skipped; only a fixed pixel width is remembered and saved.
            if (!this.GridQuickListerViewModelObj.ColumnDefinitions[0].Width.IsAbsolute)
            {
                return;
            }

            // Skips saving when the width has not changed, since SizeChanged can fire for reasons
            // other than a column resize.
            if (this.foldersTabItemWidth == this.GridQuickListerViewModelObj.ColumnDefinitions[0].Width)
            {
                return;
            }

            this.foldersTabItemWidth = this.GridQuickListerViewModelObj.ColumnDefinitions[0].Width;

            // Persists the pixel value; UserControl_Loaded reads it back on the next load.
            // Example: a user drags the column to 310, so 310 is stored and the folder pane opens
            // at 310 next time.
            ShowListingTemplatesViewModel.SaveLastUsedWidthOfFoldersTabItem(this.foldersTabItemWidth.Value);
        }

        private void ResetLayoutCommand_Click(object sender, RoutedEventArgs e)
        {
            // Resets both panes to their fixed default widths.
            this.InitializeLayout();
        }

        private void InitializeLayout()
        {
            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            // Only the grid columns change here; foldersTabItemWidth and
            // quickListerViewModelObjWidth keep their values until a later SizeChanged copies the
            // new column widths into them.
            this.GridQuickListerViewModelObj.ColumnDefinitions[3].Width = new GridLength(400);
            this.GridQuickListerViewModelObj.ColumnDefinitions[0].Width = new GridLength(250);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            // A null result means no width was saved yet, so the field defaults of 250 and 400
            // stay in place.
            double? dbl = ShowListingTemplatesViewModel.GetLastUsedWidthOfFoldersTabItem();
            if (dbl != null)
            {
                this.foldersTabItemWidth = new GridLength(dbl.Value);
            }

            dbl = ShowListingTemplatesViewModel.GetLastUsedWidthOfSimpleEditor();
            if (dbl != null)
            {
                this.quickListerViewModelObjWidth = new GridLength(dbl.Value);
            }

            // Applied after both reads, so each column gets either its saved width or its default.
            this.GridQuickListerViewModelObj.ColumnDefinitions[0].Width = this.foldersTabItemWidth;
            this.GridQuickListerViewModelObj.ColumnDefinitions[3].Width = this.quickListerViewModelObjWidth;
        }

        /// <summary>
        /// Editor-pane counterpart of Expander_Expanded, acting on column 3 and the EditorExpander
        /// only.
        /// </summary>
        private void EditorExpander_Expanded(object sender, RoutedEventArgs e)
        {
            if (!this.IsLoaded)
            {
                return;
            }

            Expander expander = e.OriginalSource as Expander;
            if (expander == null || expander.Name != "EditorExpander")
            {
                return;
            }

            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            this.GridQuickListerViewModelObj.ColumnDefinitions[3].Width = expander.IsExpanded ?
                this.quickListerViewModelObjWidth : GridLength.Auto;
        }

        /// <summary>
        /// Editor-pane counterpart of folderExpander_SizeChanged: collapse forces Auto without
        /// saving, and only a changed absolute width of column 3 is remembered and persisted.
        /// </summary>
        private void EditorExpander_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (!this.IsLoaded)
            {
                return;
            }

            Expander expander = e.OriginalSource as Expander;
            if (expander == null || expander.Name != "EditorExpander")
            {
                return;
            }

            if (!expander.IsExpanded)
            {
                this.GridQuickListerViewModelObj.ColumnDefinitions[3].Width = GridLength.Auto;
                return;
            }

            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            if (!this.GridQuickListerViewModelObj.ColumnDefinitions[3].Width.IsAbsolute)
            {
                return;
            }

            if (this.quickListerViewModelObjWidth == this.GridQuickListerViewModelObj.ColumnDefinitions[3].Width)
            {
                return;
            }

            this.quickListerViewModelObjWidth = this.GridQuickListerViewModelObj.ColumnDefinitions[3].Width;

            ShowListingTemplatesViewModel.SaveLastUsedWidthOfSimpleEditor(this.quickListerViewModelObjWidth.Value);
        }

        private void dgListingTemplates_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // Reacts only to selection changes raised by DgListings itself, not by any other grid
            // whose events reach this handler.
            SfDataGrid dg = e.OriginalSender as SfDataGrid;
            if (dg == null)
            {
                return;
            }

            if (dg != this.DgListings)
            {
                return;
            }

            this.HandleListingTemplatesSelectionChanged();
        }

        /// <summary>
        /// Copies the grid's current selection into the inner view model's
        /// SelectedListingTemplates, which the delete, auto-list, bar-code and editor actions read.
        /// A new list is assigned each time, so an empty selection yields an empty list rather than
        /// null; any exception is swallowed so a failed copy leaves the previous selection in
        /// place.
        /// </summary>
        private void HandleListingTemplatesSelectionChanged()
        {
            try
            {
                lock (this.lockObj)
                {
                    ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
                    if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
                    {
                        return;
                    }

                    ShowListingTemplatesViewModel sltvm = mltvm.ShowListingTemplatesViewModelObj;

                    // Collect all the selected rows in a list now
                    List<DataRowView> lst = new List<DataRowView>();
                    if (this.DgListings.SelectedItems != null && this.DgListings.SelectedItems.Count > 0)
                    {
                        foreach (object obj in this.DgListings.SelectedItems)
                        {
                            // An item that is not a DataRowView is added as null through the as
                            // cast.
                            lst.Add(obj as DataRowView);
                        }
                    }

                    // Save the records now into the View Model
                    sltvm.SelectedListingTemplates = lst;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the editor in ReviseTemplate mode only when the double-click lands on an element
        /// directly inside a grid cell, so double-clicks on headers, scroll bars or empty space do
        /// nothing.
        /// </summary>
        private void dgListings_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            ShowListingTemplatesViewModel sltvm = mltvm.ShowListingTemplatesViewModelObj;

            // DirectlyOver is the innermost element under the mouse, such as a TextBlock drawn
            // inside a cell.
            FrameworkElement originalSource = e.MouseDevice.DirectlyOver as FrameworkElement;
            if (originalSource == null)
            {
                return;
            }

            // A cell's content is found either as a logical child or as part of the cell's control
            // template, so both Parent and TemplatedParent are tested.
            if (!(originalSource.Parent is GridCell) && !(originalSource.TemplatedParent is GridCell))
            {
                return;
            }

            ShowListingTemplatesView.ShowListingEditor(sltvm, ListingModesEnum.ReviseTemplate);

            // Marks the event handled so the grid does not process the double-click as well.
            e.Handled = true;
        }

        private void DeleteSelectedListingTemplatesClicked(object sender, RoutedEventArgs e)
        {
            this.gridSelectionControllerExt.DeleteSelectedListingTemplates();
        }

        /// <summary>
        /// Picks a free file name and starts the export of the selected templates in the
        /// background. Also reachable from outside this view because it is static and takes the
        /// view model directly.
        /// </summary>
        internal static void ExportAsCSV(ShowListingTemplatesViewModel sltvm)
        {
            if (sltvm == null)
            {
                return;
            }

            // Clears any earlier message before the progress message replaces it.
            sltvm.Message = null;

            // The export folder comes from a stored setting; a null, empty or blank value falls
            // back to a fixed subfolder of the user profile.
            string path = BaseViewModel.DbManager.GetSettingValue(SharedNonUIConstantsType.SETTING_DIRECTORY_NAME_FOR_EXPORTED_CSVS);
            
            // Fall back to a folder in the user profile
            if (String.IsNullOrWhiteSpace(path))
            {
                path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "WonderLister");
            }
            
            // Numbering starts at 1 and climbs until no file with that name exists. Example: with
            // ListingTemplates_1.csv and ListingTemplates_2.csv present, the loop stops at
            // ListingTemplates_3.csv.
            int count = 0;

            string file;
            
            do
            {
                count++;

                file = Path.Combine(path, "ListingTemplates_" + count.ToString() + ".csv");
            }
            while (File.Exists(file));
            
            try
            {
                sltvm.Message = new InfoMessageType("Exporting data as CSV. Please stand by...");
                // The export itself runs on a thread-pool thread; the catch only sees failures
                // that happen while the task is being started, not errors raised inside the
                // export.
                Task.Run(() => { sltvm.ExportSelectedListingTemplates(file); });
            }
            catch (Exception exc)
            {
                sltvm.Message = new ErrorMessageType(exc.Message);
            }
        }

        /// <summary>
        /// Asks the user for clipboard format options and, if confirmed, has the view model copy
        /// the grid's data; the controller has its own copy of this logic for the Ctrl+C shortcut.
        /// </summary>
        private void SendToClipboard()
        {
            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            ShowListingTemplatesViewModel sltvm = mltvm.ShowListingTemplatesViewModelObj;

            SendToClipboardDlg sendToClipboardDlg = new SendToClipboardDlg();
            if (sendToClipboardDlg.ShowDialog() == true)
            {
                // AsXML and WithHeader come from the dialog's choices and are read only when it
                // returns true.
                sltvm.SendToClipboard(this.DgListings, sendToClipboardDlg.AsXML, sendToClipboardDlg.WithHeader);
            }
        }

        private void SetAutoListRule_Click(object sender, RoutedEventArgs e)
        {
            this.gridSelectionControllerExt.SetAutoListRule();
        }

        /// <summary>
        /// Requires a non-empty selection and an OK confirmation; Cancel is the default button, so
        /// pressing Enter on the prompt cancels.
        /// </summary>
        private void RemoveAutoListRule_Click(object sender, RoutedEventArgs e)
        {
            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            ShowListingTemplatesViewModel sltvm = mltvm.ShowListingTemplatesViewModelObj;

            if (sltvm.SelectedListingTemplates == null || sltvm.SelectedListingTemplates.Count == 0)
            {
                sltvm.Message = new ErrorMessageType("At least one listing template must be selected");
                return;
            }

            // The count in the prompt is the number of templates that will be affected.
            if (MessageBox.Show(String.Format("Are you sure you want to remove auto list rule from {0} listing templates?", sltvm.SelectedListingTemplates.Count), "Remove Auto List Rule", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation, MessageBoxResult.Cancel) != MessageBoxResult.OK)
            {
                return;
            }

            // Removal runs in the background on the view model's current selection.
            Task.Run(() => { sltvm.RemoveAutoListRuleFromSelectedTemplates(); });
        }

        private void SendToClipboardAsXMLCommand_Click(object sender, RoutedEventArgs e)
        {
            this.SendToClipboard();

            // Marked handled so the routed click does not reach other handlers further up.
            e.Handled = true;
        }

        private void MenuItemExportAsCSV_Click(object sender, RoutedEventArgs e)
        {
            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            ManageListingTemplatesView.ExportAsCSV(mltvm.ShowListingTemplatesViewModelObj);

            e.Handled = true;
        }

        /// <summary>
        /// Opens the inventory label dialog for the selected templates after three checks in order:
        /// a non-empty selection, the trial record limit when bulk operations are unavailable, and
        /// the InventoryLabels feature. Each failure is reported on the owner view model's Message
        /// rather than the inner one.
        /// </summary>
        private void GenerateBarCodes_Click(object sender, RoutedEventArgs e)
        {
            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
            {
                return;
            }

            ShowListingTemplatesViewModel sltvm = mltvm.ShowListingTemplatesViewModelObj;
            if (sltvm.SelectedListingTemplates == null || sltvm.SelectedListingTemplates.Count == 0)
            {
                sltvm.Owner.Message = new ErrorMessageType("At least one listing template must be selected.");
                return;
            }

            // Trial users may act on at most MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_DURING_TRIAL
            // templates at once; the limit does not apply when bulk operations are available.
            if (!ShowListingTemplatesViewModel.IsBulkOperationsAvailableToUser && sltvm.SelectedListingTemplates.Count > SharedNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_DURING_TRIAL)
            {
                sltvm.Owner.Message = new ErrorMessageType(SharedNonUIConstantsType.BULK_OPERATION_LIMITED_DURING_TRIAL);
                return;
            }

            if (!BLManager.IsFeatureAvailableToUser(FeatureIDEnum.InventoryLabels))
            {
                sltvm.Owner.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.InventoryLabels);
                return;
            }

            // Disables the screen while the modal dialog is open; the finally block turns it back
            // on even if building or showing the dialog throws.
            sltvm.IsUIEnabled = false;

            try
            {
                // The view model's runtime type is passed along with the selected rows, so the
                // label dialog receives both the source type and the records.
                InventoryLabelsViewModel ilbvm = new InventoryLabelsViewModel(sltvm.GetType(),
                    sltvm.SelectedListingTemplates);

                InventoryLabelsDlg frm = new InventoryLabelsDlg(ilbvm);

                frm.ShowDialog();
            }
            finally
            {
                sltvm.IsUIEnabled = true;
            }
        }

        /// <summary>
        /// Removes the named elements from the XAML name scope when the view is being unloaded for
        /// good; ViewHelper.UnloadViewIfRequired decides that, and a false result leaves everything
        /// registered.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Nullify only if it is called from OnClose
            if (!ViewHelper.UnloadViewIfRequired(this))
            {
                return;
            }
            UnregisterName("GridQuickListerViewModelObj");
            UnregisterName("FolderExpander");
            UnregisterName("TiFolders");
            UnregisterName("pnlListings");
            UnregisterName("DgListings");
            UnregisterName("gridSplitter");
            UnregisterName("EditorExpander");
        }

        /// <summary>
        /// Reads a hovered button's tooltip aloud through BaseViewModel.Speak. Elements that are
        /// not buttons, and buttons whose tooltip is null or blank, are skipped; Convert.ToString
        /// turns a null tooltip into an empty string.
        /// </summary>
        private void FrameworkElement_MouseEnter(object sender, MouseEventArgs e)
        {
            Button btn = sender as Button;
            if (btn == null)
            {
                return;
            }

            string strGuideMessage = Convert.ToString(btn.ToolTip);
            if (string.IsNullOrWhiteSpace(strGuideMessage))
            {
                return;
            }

            BaseViewModel.Speak(strGuideMessage);
        }

        /// <summary>
        /// To Show how layout is
        /// </summary>
        private void Show_HowToManageGridLayouts(object sender, RoutedEventArgs e)
        {
            // Hands a fixed web address to Process.Start so the system opens it outside the
            // application.
            Process.Start("https://www.youtube.com/watch?v=bATNR-NXO9Y&t=11s");
        }

        /// <summary>
        /// After a header column is dropped at a new position, records each column's current
        /// position so the view model can keep the order.
        /// </summary>
        private void DgListings_QueryColumnDragging(object sender, QueryColumnDraggingEventArgs e)
        {
            SfDataGrid dg = sender as SfDataGrid;
            if (dg == null)
            {
                return;
            }

            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null)
            {
                return;
            }

            ShowListingTemplatesViewModel sltvm = mltvm.ShowListingTemplatesViewModelObj;
            if (sltvm == null)
            {
                return;
            }

            // Only the final drop counts; the earlier stages of the drag are ignored.
            if (e.Reason != QueryColumnDraggingReason.Dropped)
            {
                return;
            }

            // Dropping a column back where it started changes nothing.
            if (e.From == e.To)
            {
                return;
            }

            // A drop outside the header area, such as in the group drop area or over the rows, is
            // not treated as a reorder.
            if (this.DgListings.GridColumnDragDropController.PointToGridRegion(e.PopupPosition) != GridRegion.HeaderFooter)
            {
                return;
            }

            // Maps each column's MappingName to its index in dg.Columns. Example: columns Title,
            // Price, SKU give Title 0, Price 1, SKU 2. MappingName values must be unique, since
            // Dictionary.Add throws on a duplicate key.
            Dictionary<string, int> dic = new Dictionary<string, int>();
            
            int index = 0;
            
            foreach (GridColumn gridColumn in dg.Columns)
            {
                dic.Add(gridColumn.MappingName, index++);
            }

            sltvm.SetColumnDisplayIndexes(dic);
        }

        /// <summary>
        /// When dragged grid records enter the grid, their template IDs are added to the drag data
        /// as one CSV string, so a drop target can read plain IDs instead of rows.
        /// </summary>
        private void DgListings_DragEnter(object sender, DragEventArgs e)
        {
            SfDataGrid dg = sender as SfDataGrid;
            if (dg == null || dg != this.DgListings)
            {
                return;
            }

            // Data without a Records entry of this collection type, such as a file drag from
            // outside, is left untouched.
            ObservableCollection<object> records = e.Data.GetData("Records") as ObservableCollection<object>;
            if (records == null)
            {
                return;
            }

            List<string> lst = new List<string>();
            // Each dragged record must be a DataRowView with a ListingTemplateID column; the
            // foreach cast throws on any other item type.
            foreach (DataRowView r in records)
            {
                lst.Add(Convert.ToString(r["ListingTemplateID"]));
            }

            string data = UtilsType.CollectionToCSV(lst);

            // The CSV string is stored next to the existing Records entry, under the string data
            // format.
            e.Data.SetData(data);

            e.Handled = true;
        }

        /// <summary>
        /// Saves all column widths under the current view name each time a resize is reported, then
        /// raises isInResizingColumns so the mouse-up that follows is ignored.
        /// </summary>
        private void DgListings_ResizingColumns(object sender, ResizingColumnsEventArgs e)
        {
            SfDataGrid dg = sender as SfDataGrid;
            if (dg == null || dg != this.DgListings)
            {
                return;
            }

            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null)
            {
                return;
            }

            ShowListingTemplatesViewModel sltvm = mltvm.ShowListingTemplatesViewModelObj;
            if (sltvm == null)
            {
                return;
            }

            // Save the column widths now
            BLManager.SaveColumnWidths(SettingNameEnum.SETTING_SHOW_LISTING_TEMPLATES_COLUMNS,
                sltvm.SelectedViewName, this.DgListings.Columns);
            this.isInResizingColumns = true;
        }

        /// <summary>
        /// A new items source can bring a different set of columns, so any grouping is cleared and
        /// the saved widths for the current view are applied again.
        /// </summary>
        private void DgListings_ItemsSourceChanged(object sender, GridItemsSourceChangedEventArgs e)
        {
            SfDataGrid dg = sender as SfDataGrid;
            if (dg == null || dg != this.DgListings)
            {
                return;
            }
            
            if (this.DgListings.GroupColumnDescriptions.Count > 0)
            {
                this.DgListings.GroupColumnDescriptions.Clear();
            }

            // Restore the column widths
            this.RestoreColumnWidths();
        }

        /// <summary>
        /// Widths are stored per SETTING_SHOW_LISTING_TEMPLATES_COLUMNS setting and
        /// SelectedViewName, matching the key used in DgListings_ResizingColumns.
        /// </summary>
        private void RestoreColumnWidths()
        {
            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null)
            {
                return;
            }

            ShowListingTemplatesViewModel sltvm = mltvm.ShowListingTemplatesViewModelObj;
            if (sltvm == null)
            {
                return;
            }

            // Restore the column widths
            BLManager.RestoreColumnWidths(SettingNameEnum.SETTING_SHOW_LISTING_TEMPLATES_COLUMNS,
                sltvm.SelectedViewName, this.DgListings.Columns);
        }

        /// <summary>
        /// Ignore this mouse-up event. Typically get triggered because of ColumnResizing
        /// </summary>
        private void DgListings_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Consumes the flag set by a column resize; this mouse-up is skipped and the next one
            // is handled normally.
            if (this.isInResizingColumns)
            {
                this.isInResizingColumns = false;
                return;
            }

            ManageListingTemplatesViewModel mltvm = this.DataContext as ManageListingTemplatesViewModel;
            if (mltvm == null)
            {
                return;
            }

            ShowListingTemplatesViewModel sltvm = mltvm.ShowListingTemplatesViewModelObj;
            if (sltvm == null)
            {
                return;
            }

            if (this.DgListings == null)
            {
                return;
            }

            DependencyObject originalSource = e.OriginalSource as DependencyObject;

            // Walks up the visual tree from the clicked element until it reaches a header cell or
            // the top-left indent cell; reaching the root yields null and the click is ignored.
            while (originalSource != null && !(originalSource is GridHeaderCellControl || originalSource is GridRowHeaderIndentCell))
            {
                originalSource = VisualTreeHelper.GetParent(originalSource);
            }

            if (originalSource == null)
            {
                return;
            }

            // A click on the top-left indent cell selects every row and pushes that selection into
            // the view model straight away.
            if (originalSource is GridRowHeaderIndentCell)
            {
                DgListings.SelectAll();

                this.HandleListingTemplatesSelectionChanged();

                return;
            }

            if (originalSource is GridHeaderCellControl)
            {
                // The header's column MappingName is used as the bracketed field name in the sort
                // string.
                string fieldName = (((GridHeaderCellControl)originalSource).Column).MappingName;

                // The sort string is a comma-separated list such as "[Title],[Price] DESC"; a
                // field without DESC sorts ascending.
                string currentSortString = sltvm.CurrentSortColumns ?? String.Empty;

                // fieldNameToSearchFor
                string finalFieldName = String.Empty;

                // The DESC form is searched first, because a plain "[Price]" search would also
                // match "[Price] DESC". finalFieldName ends up holding the current direction,
                // "DESC" or "ASC", not a field name.
                int descIndex = currentSortString.IndexOf("[" + fieldName + "] DESC", StringComparison.Ordinal);
                bool found = false;

                // Check if already sorted.
                if (descIndex != -1)
                {
                    found = true;

                    finalFieldName = "DESC";
                }
                else
                {
                    // Might be sorted in ASC order
                    if (currentSortString.IndexOf("[" + fieldName + "]", StringComparison.Ordinal) != -1)
                    {
                        found = true;

                        finalFieldName = "ASC";
                    }
                }

                // Example with "[Title],[Price] DESC": clicking SKU alone gives "[SKU]", while
                // Shift+click appends it to give "[Title],[Price] DESC,[SKU]".
                if (!found)
                {
                    // If its a single-sort, replace with this criteria
                    if (!Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift))
                    {
                        currentSortString = "[" + fieldName + "]";
                    }
                    else
                    {
                        // We need to append it at the end
                        currentSortString = currentSortString + ",[" + fieldName + "]";
                    }
                }
                else
                {
                    // Already sorted, must be flipped
                    if (!Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift))
                    {
                        // If ASC, sort in DESC
                        if (finalFieldName == "ASC")
                        {
                            // Without Shift an already sorted column becomes the only sort key
                            // with its direction flipped; clicking Price alone gives "[Price]".
                            currentSortString = "[" + fieldName + "] DESC";
                        }
                        else
                        {
                            currentSortString = "[" + fieldName + "]";
                        }
                    }
                    else
                    {
                        if (finalFieldName == "ASC")
                        {
                            // With Shift only this column's direction flips in place and the other
                            // keys are kept; Shift+click on Price gives "[Title],[Price]".
                            currentSortString = currentSortString.Replace("[" + fieldName + "]", "[" + fieldName + "] DESC");
                        }
                        else
                        {
                            currentSortString = currentSortString.Replace("[" + fieldName + "] DESC", "[" + fieldName + "]");
                        }
                    }
                }

                // Stored even when no reload follows, so the next header click starts from this
                // string.
                sltvm.CurrentSortColumns = currentSortString;

                // Do not perform sort operation when sorting by system message
                if (currentSortString.Contains("[SystemMessage]"))
                {
                    return;
                }

                // Marks the click handled so the grid's own header sorting does not also run, then
                // reloads the templates in the background with the new order.
                e.Handled = true;

                Task.Run(() => { sltvm.ShowListingTemplates(true); });
            }
        }

        private void DataGrid_QueryRowHeight(object sender, QueryRowHeightEventArgs e)
        {
        }

        /// <summary>
        /// Replaces the grid's default selection controller to turn key presses into template
        /// actions, and holds the action methods that the view's click handlers also call. Each
        /// method finds the view models through the grid's DataContext, so it works with whatever
        /// view model the screen currently has.
        /// </summary>
        internal class TemplatesGridSelectionControllerExt : GridSelectionController
        {
            private readonly SfDataGrid dg;

            public TemplatesGridSelectionControllerExt(SfDataGrid dg)
                : base(dg)
            {
                this.dg = dg;
            }

            /// <summary>
            /// Checks keys in a fixed order and returns after the first match; keys that match
            /// nothing go to the base controller.
            /// </summary>
            protected override void ProcessKeyDown(KeyEventArgs args)
            {
                ManageListingTemplatesViewModel mltvm = this.dg.DataContext as ManageListingTemplatesViewModel;
                if (mltvm == null)
                {
                    return;
                }

                ShowListingTemplatesViewModel sltvm = mltvm.ShowListingTemplatesViewModelObj;
                if (sltvm == null)
                {
                    return;
                }

                // Check if enter is pressed
                if (args.Key == Key.Return || args.Key == Key.Enter)
                {
                    // Enter is always consumed, but the editor opens only when a row is selected.
                    if (this.dg.SelectedItem != null)
                    {
                        ShowListingTemplatesView.ShowListingEditor(sltvm, ListingModesEnum.ReviseTemplate);
                    }

                    args.Handled = true;
                    return;
                }

                // Check if F5 was hit for Refresh
                if (args.Key == Key.F5)
                {
                    // F5 reloads the view through the view model's refresh command.
                    sltvm.RefreshViewCommand.Execute(null);
                    args.Handled = true;
                    return;
                }

                // Check if Delete was hit for Delete Selected Items
                if (args.Key == Key.Delete)
                {
                    this.DeleteSelectedListingTemplates();
                    args.Handled = true;
                    return;
                }

                // Show auto list rule dialog based on Ctrl + Shift + A
                if (args.Key == Key.A)
                {
                    // The Ctrl+Shift combinations come before the Ctrl-only checks for the same
                    // letters further down, so Ctrl+Shift+D and Ctrl+Shift+E reach the bulk
                    // actions and plain Ctrl+D or Ctrl+E fall through to the single-template
                    // actions.
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                        {
                            this.SetAutoListRule();
                            args.Handled = true;
                            return;
                        }
                    }
                }

                if (args.Key == Key.D)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                        {
                            this.BulkDuplicateSelectedListingTemplatesCommand();
                            args.Handled = true;
                            return;
                        }
                    }
                }

                if (args.Key == Key.E)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                        {
                            this.BulkEditListingTemplatesCommand();
                            args.Handled = true;
                            return;
                        }
                    }
                }

                if (args.Key == Key.L)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                        {
                            sltvm.SaveAsListingCommand.Execute(null);
                            args.Handled = true;
                            return;
                        }
                    }
                }

                if (args.Key == Key.V)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                        {
                            sltvm.VerifyWitheBayCommand.Execute(null);
                            args.Handled = true;
                            return;
                        }
                    }
                }

                if (args.Key == Key.C)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        // Ctrl+C runs here whether or not Shift is also held.
                        this.SendToClipboard();
                        args.Handled = true;
                        return;
                    }
                }

                if (args.Key == Key.D)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        this.DuplicateSelectedListingTemplateCommand();
                        args.Handled = true;
                        return;
                    }
                }

                if (args.Key == Key.E)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        this.ReviseSelectedListingTemplateCommand();
                        args.Handled = true;
                        return;
                    }
                }

                // Ctrl+A without Shift, and all unmatched keys, fall through to the base
                // controller.
                base.ProcessKeyDown(args);
            }

            /// <summary>
            /// Same steps as the view's SendToClipboard, but acting on the grid this controller was
            /// built with.
            /// </summary>
            internal void SendToClipboard()
            {
                ManageListingTemplatesViewModel mltvm = this.dg.DataContext as ManageListingTemplatesViewModel;
                if (mltvm == null)
                {
                    return;
                }

                ShowListingTemplatesViewModel sltvm = mltvm.ShowListingTemplatesViewModelObj;
                if (sltvm == null)
                {
                    return;
                }

                SendToClipboardDlg sendToClipboardDlg = new SendToClipboardDlg();
                if (sendToClipboardDlg.ShowDialog() == true)
                {
                    sltvm.SendToClipboard(this.dg, sendToClipboardDlg.AsXML, sendToClipboardDlg.WithHeader);
                }
            }

            /// <summary>
            /// Deletes the selected templates after three checks: a non-empty selection, the trial
            /// record limit, and a Yes/No confirmation whose default button is No.
            /// </summary>
            internal void DeleteSelectedListingTemplates()
            {
                ManageListingTemplatesViewModel mltvm = this.dg.DataContext as ManageListingTemplatesViewModel;
                if (mltvm == null)
                {
                    return;
                }

                ShowListingTemplatesViewModel sltvm = mltvm.ShowListingTemplatesViewModelObj;
                if (sltvm == null)
                {
                    return;
                }

                if (sltvm.SelectedListingTemplates == null || sltvm.SelectedListingTemplates.Count == 0)
                {
                    sltvm.Message = new ErrorMessageType("Please select at least one listing template");
                    return;
                }

                if (!ShowListingTemplatesViewModel.IsBulkOperationsAvailableToUser && sltvm.SelectedListingTemplates.Count > SharedNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_DURING_TRIAL)
                {
                    sltvm.Message = new ErrorMessageType(sltvm.BulkOperationRestrictedMessage);
                    return;
                }

                // Any answer other than No goes on to the delete, which runs in the background.
                if (MessageBox.Show("You are about to delete " + sltvm.SelectedListingTemplates.Count.ToString() + " listing templates." + Environment.NewLine + Environment.NewLine + "Deleting will remove the Listing Templates from ALL folders including your own folder(s)." + Environment.NewLine + Environment.NewLine + "If your intent is to remove Listing Templates from a folder, then, instead of deleting, use the option Remove from folder." + Environment.NewLine + Environment.NewLine + " Are you sure you want to proceed?", "Confirm deletion?", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.No)
                {
                    return;
                }

                Task.Run(() => { sltvm.DeleteListingTemplates(); });
            }

            /// <summary>
            /// Lets the user pick an auto-list rule and applies it to the selected templates;
            /// nothing happens without a selection or when the dialog is not confirmed.
            /// </summary>
            internal void SetAutoListRule()
            {
                ManageListingTemplatesViewModel mltvm = this.dg.DataContext as ManageListingTemplatesViewModel;
                if (mltvm == null || mltvm.ShowListingTemplatesViewModelObj == null)
                {
                    return;
                }

                ShowListingTemplatesViewModel sltvm = mltvm.ShowListingTemplatesViewModelObj;

                if (sltvm.SelectedListingTemplates == null || sltvm.SelectedListingTemplates.Count == 0)
                {
                    sltvm.Message = new ErrorMessageType("At least one listing template must be selected");
                    return;
                }

                SelectAutoListRuleViewModel salrvm = new SelectAutoListRuleViewModel();
                SelectAutoListRuleDlg selectAutoListRuleDlg = new SelectAutoListRuleDlg(salrvm);

                if (selectAutoListRuleDlg.ShowDialog() != true)
                {
                    return;
                }

                // The RuleID column of the chosen rule is read and converted to a long inside the
                // background task, not before it starts.
                Task.Run(() => { sltvm.SetAutoListRuleOnSelectedListings(Convert.ToInt64(salrvm.SelectedAutoListRule["RuleID"])); });
            }

            /// <summary>
            /// The four methods below each hand the inner view model to a static helper of
            /// ShowListingTemplatesView and check only the outer view model.
            /// </summary>
            internal void BulkDuplicateSelectedListingTemplatesCommand()
            {
                ManageListingTemplatesViewModel mltvm = this.dg.DataContext as ManageListingTemplatesViewModel;
                if (mltvm == null)
                {
                    return;
                }

                ShowListingTemplatesView.MassDuplicateSelectedListingTemplates(mltvm.ShowListingTemplatesViewModelObj);
            }

            internal void BulkEditListingTemplatesCommand()
            {
                ManageListingTemplatesViewModel mltvm = this.dg.DataContext as ManageListingTemplatesViewModel;
                if (mltvm == null)
                {
                    return;
                }

                ShowListingTemplatesView.BulkEditListingTemplates(mltvm.ShowListingTemplatesViewModelObj);
            }

            internal void DuplicateSelectedListingTemplateCommand()
            {
                ManageListingTemplatesViewModel mltvm = this.dg.DataContext as ManageListingTemplatesViewModel;
                if (mltvm == null)
                {
                    return;
                }

                ShowListingTemplatesView.DuplicateSelectedListingTemplate(mltvm.ShowListingTemplatesViewModelObj);
            }

            internal void ReviseSelectedListingTemplateCommand()
            {
                ManageListingTemplatesViewModel mltvm = this.dg.DataContext as ManageListingTemplatesViewModel;
                if (mltvm == null)
                {
                    return;
                }

                ShowListingTemplatesView.ReviseSelectedListingTemplate(mltvm.ShowListingTemplatesViewModelObj);
            }
        }
    }
}
