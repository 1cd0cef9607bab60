/*
 * Code-behind for a listings management screen: a folder pane (grid column 0), a Syncfusion
 * SfDataGrid of listings, and a collapsible simple-editor pane (grid column 3). Most button
 * handlers resolve the ManageListingsViewModel from DataContext, take its
 * ShowListingsViewModelObj, check the current selection and any subscription or trial limits, and
 * then either run a view-model command or open a dialog. The grid's selection is copied into
 * SelectedListings by HandleListingsSelectionChanged, and every action reads the selection from
 * there. The nested selection controller maps keyboard shortcuts to the same actions. Pane widths
 * and grid column widths, order and sort are saved as the user changes them and restored on load.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Common;
using Main.DataObject;
using Syncfusion.UI.Xaml.Grid;
using Main.ViewModel;
using Main.Helper;
using Control = System.Windows.Controls.Control;

namespace Main.View
{
    /// <summary>
    ///   Interaction logic for ManageListingsView.xaml
    /// </summary>
    public partial class ManageListingsView : UserControl, IDisposable
    {
        /// <summary>
        /// Last width of the folder pane (grid column 0). It starts at 250, is replaced on load by
        /// the saved value, and is reapplied whenever the folder expander is expanded again.
        /// </summary>
        GridLength foldersTabItemWidth = new GridLength(250);
        /// <summary>
        /// Last width of the simple-editor pane (grid column 3). It starts at 400 and follows the
        /// same restore-and-reapply cycle as the folder pane width.
        /// </summary>
        GridLength quickListerViewModelObjWidth = new GridLength(400);
        /// <summary>
        /// The grid's custom selection controller, created once in the constructor. Button handlers
        /// also call its instance methods, and it is disposed in Dispose and on unload.
        /// </summary>
        readonly ListingsGridSelectionControllerExt gridSelectionControllerExt;
        /// <summary>
        /// Serializes HandleListingsSelectionChanged, so two selection updates cannot interleave
        /// while SelectedListings is being rebuilt.
        /// </summary>
        private readonly object lockObj = new object();
        /// <summary>
        /// Set on the first Loaded event so the spoken help and the width restore run only once,
        /// even if Loaded fires again when the control re-enters the visual tree.
        /// </summary>
        private bool hasLoaded;
        /// <summary>
        /// Set while a column is being resized, so the MouseUp that ends the resize drag on a
        /// header is not treated as a sort click.
        /// </summary>
        private bool isInResizingColumns;

        public ManageListingsView()
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView()");

            InitializeComponent();
           
            // Replaces the grid's default selection controller with the subclass so that key
            // presses in the grid go through ProcessKeyDown. This must run after
            // InitializeComponent, which creates DgListings.
            gridSelectionControllerExt = new ListingsGridSelectionControllerExt(DgListings);
            DgListings.SelectionController = gridSelectionControllerExt;    
        }

        private void ReviseSelectedListingCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->ReviseSelectedListingCommand_Click()");
            // Marking the event handled keeps the click from also reaching handlers higher in the
            // element tree.
            e.Handled = true;

            // Each handler re-reads DataContext instead of caching it, because the view model can
            // be swapped or cleared (the unload path sets DataContext to null); a missing or
            // different view model makes the handler do nothing.
            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;

            // ReviseSelectedListing does its own null and selection checks, so this handler checks
            // only the outer view model.
            ReviseSelectedListing(mlvm.ShowListingsViewModelObj);
        }

        private void BulkEditActiveListingsCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->BulkEditActiveListingsCommand_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;

            // A static method on the nested controller, so this works without going through the
            // controller instance.
            ListingsGridSelectionControllerExt.ShowBulkEditActiveListingsDlg(mlvm.ShowListingsViewModelObj);
        }

        private void BulkApplyCISToActiveListingsCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->BulkApplyCISToActiveListingsCommand_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;

            ShowBulkApplyCisToActiveListingsDlg(mlvm.ShowListingsViewModelObj);
        }

        private void RelistSelectedListingCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->RelistSelectedListingCommand_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;

            ListingsGridSelectionControllerExt.RelistSelectedListing(mlvm.ShowListingsViewModelObj);
        }

        private void BulkRelistSelectedListingCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->BulkRelistSelectedListingCommand_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;

            BulkRelistSelectedListing(mlvm.ShowListingsViewModelObj);
        }

        private void EndSelectedListingsCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->EndSelectedListingsCommand_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;

            ShowEndSelectedListingsDlg(mlvm.ShowListingsViewModelObj);
        }

        private void RefreshSelectedListingsCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->RefreshSelectedListingsCommand_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            // These handlers run a command on ShowListingsViewModelObj directly, so they need an
            // explicit null check that the helper-based handlers leave to the helper.
            if (mlvm.ShowListingsViewModelObj == null) return;

            // Commands are executed with a null parameter; the view model works from its own
            // SelectedListings.
            mlvm.ShowListingsViewModelObj.RefreshSelectedListingsCommand.Execute(null);
        }

        private void ViewSelectedListingsOneBayCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->ViewSelectedListingsOneBayCommand_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.ViewSelectedListingsOneBayCommand.Execute(null);
        }

        private void ShowSalesCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->ShowSalesCommand_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.ShowSalesCommand.Execute(null);
        }

        private void CreateListingsFromCSVFileCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->CreateListingsFromCSVFileCommand_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;

            // This import dialog is modeless and gets a fresh view model that does not depend on
            // the current selection. The DataContext check only prevents opening it when the
            // screen has no view model.
            var dlg = new CreateListingsFromCSVFileDlg(new CreateListingsFromCSVFileViewModel());
            dlg.Show();
        }

        private void UpdateListingsFromCSVFileCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->UpdateListingsFromCSVFileCommand_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;

            // Unlike the create and end imports, the update import is given the screen's view
            // model.
            var dlg = new UpdateActiveListingsFromCSVFileDlg(new UpdateActiveListingsFromCSVFileViewModel(mlvm));
            dlg.Show();
        }

        private void EndListingsFromCSVFileCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->EndListingsFromCSVFileCommand_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;

            var dlg = new EndListingsFromCSVFileDlg(new EndListingsFromCSVFileViewModel());
            dlg.Show();
        }

        private void ReviseListingsAcrossSitesFromCSVFilesCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->ReviseListingsAcrossSitesFromCSVFilesCommand_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;

            var dlg = new ReviseListingsAcrossSitesFromCSVFilesDlg(new ReviseListingsAcrossSitesFromCSVFilesViewModel());
            dlg.Show();
        }

        private void ExportSelectedListingCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->ExportSelectedListingCommand_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;

            ExportAsCSV(mlvm.ShowListingsViewModelObj);
        }

        private void DeleteSelectedListingsClicked(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->DeleteSelectedListingsClicked()");
            e.Handled = true;

            // Delegates to the controller instance so that the Delete key and this menu item share
            // one code path.
            gridSelectionControllerExt.DeleteSelectedListings();
        }

        private void SetAutomationRuleCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->SetAutomationRuleCommand_Click()");
            e.Handled = true;

            // The same path as Ctrl+Shift+A in ProcessKeyDown.
            gridSelectionControllerExt.SetAutomationRule();
        }

        private void SendToClipboard_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->SendToClipboard_Click()");
            e.Handled = true;

            // Calls the view's own SendToClipboard, which passes DgListings to the view model.
            SendToClipboard();
        }

        private void GenerateBarCodes_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->GenerateBarCodes_Click()");

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;
            var slvm = mlvm.ShowListingsViewModelObj;

            // The checks run in order, and the first failure sets an error on the owner's message
            // and stops: an empty selection, then the trial cap on the selection count, then the
            // subscription feature check.
            if (slvm.SelectedListings == null || slvm.SelectedListings.Count == 0)
            {
                slvm.Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }

            // Without bulk operations, selections larger than the trial maximum are refused; a
            // selection exactly at the maximum is still allowed.
            if (!ShowListingsViewModel.IsBulkOperationsAvailableToUser
                && slvm.SelectedListings.Count > SharedNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_DURING_TRIAL)
            {
                slvm.Owner.Message = new ErrorMessageType(SharedNonUIConstantsType.BULK_OPERATION_LIMITED_DURING_TRIAL);
                return;
            }

            if (!BLManager.IsFeatureAvailableToUser(FeatureIDEnum.InventoryLabels))
            {
                slvm.Owner.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.InventoryLabels);
                return;
            }

            // The listings UI is disabled while the modal labels dialog is open. The finally block
            // re-enables it even if the dialog throws.
            slvm.IsUIEnabled = false;
            try
            {
                // The labels view model gets the runtime type of the listings view model along
                // with the selected rows.
                var dlg = new InventoryLabelsDlg(new InventoryLabelsViewModel(slvm.GetType(),slvm.SelectedListings));
                dlg.ShowDialog();
            }
            finally
            {
                slvm.IsUIEnabled = true;
            }
        }

        private void GridHelper_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->GridHelper_Click()");
            e.Handled = true;

            var dlg = new GridHelperDlg();
            dlg.Show();
        }

        private void DgListings_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->dgListings_SelectionChanged()");

            // Selection events can come from nested grids, so only changes that originate in
            // DgListings itself update the selection.
            if (!(e.OriginalSender is SfDataGrid)) return;
            if ((e.OriginalSender as SfDataGrid) != DgListings) return;

            HandleListingsSelectionChanged();
        }

        private void DgListings_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->dgListings_MouseDoubleClick()");

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;
            var slvm = mlvm.ShowListingsViewModelObj;

            // Finds the element directly under the mouse. The editor opens only when that element
            // sits in a data cell, either directly or through its template, so double-clicks on
            // headers, splitters or empty grid space are ignored.
            var dependencyObject = e.MouseDevice.DirectlyOver;
            if (dependencyObject == null) return;
            if (!(dependencyObject is FrameworkElement mle)) return;
            if (!(mle.Parent is GridCell) && !(mle.TemplatedParent is GridCell)) return;
            ShowListingEditor(slvm, ListingModesEnum.Revise);
            // The event is marked handled only when the editor was opened, so other double-clicks
            // keep their default behaviour.
            e.Handled = true;
        }

        private void SendToClipboard()
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->SendToClipboard()");
            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;
            var slvm = mlvm.ShowListingsViewModelObj;

            var dlg = new SendToClipboardDlg();
            // ShowDialog returns a nullable bool; only an explicit true (OK) copies data, so a
            // cancelled or closed dialog does nothing.
            var dlgResult = dlg.ShowDialog();
            if (dlgResult == true)
            {
                // The view model receives the grid itself together with the dialog's format choice
                // (XML or not) and whether to include a header row.
                slvm.SendToClipboard(DgListings, dlg.AsXML, dlg.WithHeader);
            }
        }

        private void HandleListingsSelectionChanged()
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->HandleListingsSelectionChanged()");

            try
            {
                lock (lockObj)
                {
                    // Both the DataContext check and the list rebuild run inside the lock.
                    if (!(DataContext is ManageListingsViewModel mlvm)) return;
                    if (mlvm.ShowListingsViewModelObj == null) return;
                    var slvm = mlvm.ShowListingsViewModelObj;

                    // A new list is built and assigned in one step, so readers of SelectedListings
                    // never see it half-filled. An empty selection gives an empty list, not null.
                    // Items that are not DataRowView are added as null.
                    var lst = new List<DataRowView>();
                    if (DgListings.SelectedItems != null && DgListings.SelectedItems.Count > 0)
                    {
                        foreach (var item in DgListings.SelectedItems)
                        {
                            lst.Add(item as DataRowView);
                        }
                    }

                    // Every action in this view and in the nested controller reads the selection
                    // from SelectedListings, not from the grid.
                    slvm.SelectedListings = lst;
                }
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Entry point used by the nested controller and by the double-click handler. It widens the
        /// argument to BaseViewModel and calls the private overload.
        /// </summary>
        internal static void ShowListingEditor(ShowListingsViewModel slvm, ListingModesEnum listingMode)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->ShowListingEditor()");
            ShowListingEditor((BaseViewModel) slvm, listingMode);
        }

        private static void ShowListingEditor(BaseViewModel bvm, ListingModesEnum listingMode)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->ShowListingEditor()");

            // In the shown code the private overload is only reached with a ShowListingsViewModel,
            // so the cast that follows gives a usable view model.
            if (bvm == null) return;
            var slvm = bvm as ShowListingsViewModel;

            // don't combine the next two lines into one step.
            slvm.Owner.Message = new ErrorMessageType("Loading. Please stand by...");
            UtilsType.DoEvents();

            CreateListingViewModel clvm = null;
            Task task;

            // Create needs no selection. Revise needs at least one selected row and edits the
            // first of them. Every other mode needs exactly one selected row: Duplicate, Relist
            // and SubmitScheduled show a specific message when that fails, and any other mode
            // returns silently.
            if (listingMode != ListingModesEnum.Create)
            {
                if (listingMode != ListingModesEnum.Revise)
                {
                    if (slvm.SelectedListings == null || slvm.SelectedListings.Count != 1)
                    {
                        if (listingMode == ListingModesEnum.Duplicate)
                        {
                            slvm.Owner.Message = new ErrorMessageType("Please select only one listing that is to be duplicated.");
                            return;
                        }
                        if (listingMode == ListingModesEnum.Relist)
                        {
                            slvm.Owner.Message = new ErrorMessageType("Please select only one listing that is to be relisted.");
                            return;
                        }
                        if (listingMode == ListingModesEnum.SubmitScheduled)
                        {
                            slvm.Owner.Message = new ErrorMessageType("Please select only one listing that is to be submitted from scheduled.");
                            return;
                        }
                        // Reached for modes other than the three named above when the selection is
                        // not exactly one row.
                        return;
                    }
                }
                else if (slvm.SelectedListings == null || slvm.SelectedListings.Count == 0)
                {
                    // Revise accepts several selected rows. With three rows selected, for example,
                    // the editor opens on SelectedListings[0].
                    slvm.Owner.Message = new ErrorMessageType("Please select a listing that is to be edited.");
                    return;
                }

                // The listings view model is passed on so the editor can reach it. The task is
                // only created here, not started, so Initialize does not run yet.
                clvm = new CreateListingViewModel(slvm);
                task = new Task(() =>
                {
                    // ListingID is read from the first selected row and converted to a 64-bit
                    // integer. Initialize's second argument is always false in both branches.
                    clvm.Initialize(listingMode, false, Convert.ToInt64(slvm.SelectedListings[0]["ListingID"]));
                }
                );
            }
            else
            {
                // In Create mode the editor gets the base view model and a null listing ID,
                // meaning there is no existing listing to load.
                clvm = new CreateListingViewModel(bvm);
                task = new Task(() =>
                    {
                        clvm.Initialize(listingMode, false, null);
                    }
                );
            }

            Window dlg;
            // The view model's ShowListingEditorInTabs setting decides which editor window is
            // used.
            if (clvm.ShowListingEditorInTabs)
            {
                dlg = new CreateListingAsTabsDlg(clvm); // this form is for BIG screens
            }
            else
            {
                dlg = new CreateListingDlg(clvm);
            }

            // Clears the "Loading" message before the window appears.
            slvm.Owner.Message = null;
            dlg.ShowActivated = true;
            dlg.Show();
            // The task starts only after the window is shown, so Initialize runs on a thread-pool
            // thread while the editor is already visible.
            task.Start();
        }

        private static void ExportAsCSV(ShowListingsViewModel slvm)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->ExportAsCSV()");
            if (slvm == null) return;

            // Clears any earlier message before exporting.
            slvm.Owner.Message = null;

            const string extension = ".csv";
            var folder = BaseViewModel.DbManager.GetSettingValue(SharedNonUIConstantsType.SETTING_DIRECTORY_NAME_FOR_EXPORTED_CSVS);
            // When no export folder is configured, a fixed subfolder of the user's profile folder
            // is used.
            if (string.IsNullOrWhiteSpace(folder)) folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "WonderLister");

            var i = 0;
            string fileName;
            // Picks the first unused numbered name. If Listings_1.csv and Listings_2.csv already
            // exist, the loop stops at Listings_3.csv.
            do
            {
                i = i + 1;
                fileName = Path.Combine(folder, "Listings_" + i + extension);
            } while (File.Exists(fileName));

            try
            {
                slvm.Owner.Message = new InfoMessageType("Exporting data as CSV. Please stand by...");
                // The export runs on the thread pool and this method returns right away. The
                // stand-by message stays until the view model replaces it.
                Task.Run(() => { slvm.ExportSelectedListings(fileName); });
            }
            catch (Exception exc)
            {
                slvm.Owner.Message = new ErrorMessageType(exc.Message);
            }
        }

        private static void ReviseSelectedListing(ShowListingsViewModel slvm)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->ReviseSelectedListing()");
            if (slvm == null) return;

            if (slvm.SelectedListings == null || slvm.SelectedListings.Count == 0)
            {
                slvm.Owner.Message = new ErrorMessageType("Please select at least one listing.");
                return;
            }

            // A single selected row and several selected rows both open the editor in Revise mode;
            // with several rows it edits the first.
            if (slvm.SelectedListings.Count == 1)
            {
                ShowListingEditor(slvm, ListingModesEnum.Revise);
                return;
            }

            ShowListingEditor(slvm, ListingModesEnum.Revise);
        }

        private static void ShowBulkApplyCisToActiveListingsDlg(ShowListingsViewModel slvm)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->ShowBulkApplyCISToActiveListingsDlg()");
            if (slvm == null) return;

            if (slvm.SelectedListings == null || slvm.SelectedListings.Count == 0)
            {
                slvm.Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }

            // The same trial cap as elsewhere, but the message text here comes from the view
            // model's BulkOperationRestrictedMessage.
            if (!ShowListingsViewModel.IsBulkOperationsAvailableToUser && slvm.SelectedListings.Count > SharedNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_DURING_TRIAL)
            {
                slvm.Owner.Message = new ErrorMessageType(slvm.BulkOperationRestrictedMessage);
                return;
            }

            var cvm = new SelectCISViewModel();
            // The CIS selection view model is initialized with the listings view model and false
            // before the modal dialog opens.
            cvm.Initialize(slvm, false);
            var dlg = new SelectCISDlg(cvm);
            dlg.ShowDialog();
        }

        private static void BulkRelistSelectedListing(ShowListingsViewModel slvm)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->BulkRelistSelectedListing()");
            if (slvm == null) return;

            if (slvm.SelectedListings == null || slvm.SelectedListings.Count == 0)
            {
                slvm.Owner.Message = new ErrorMessageType("Please select at least one listing.");
                return;
            }

            // The nested controller repeats the empty check and also enforces the trial cap.
            ListingsGridSelectionControllerExt.ShowBulkRelistDlg(slvm);
        }

        private static void ShowEndSelectedListingsDlg(ShowListingsViewModel slvm)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->ShowEndSelectedListingsDlg()");
            if (slvm == null) return;

            if (slvm.SelectedListings == null || slvm.SelectedListings.Count == 0)
            {
                slvm.Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }

            if (!ShowListingsViewModel.IsBulkOperationsAvailableToUser && slvm.SelectedListings.Count > SharedNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_DURING_TRIAL)
            {
                slvm.Owner.Message = new ErrorMessageType(slvm.BulkOperationRestrictedMessage);
                return;
            }

            var erfelvm = new SelectReasonForEndingListingViewModel();
            var dlg = new SelectReasonForEndingListingDlg(erfelvm);
            var dlgResult = dlg.ShowDialog();
            // The chosen reason is applied only when the dialog returns true.
            if (dlgResult != true) return;

            // The selected reason is passed as the command parameter; the command itself decides
            // which listings it applies to.
            slvm.BulkApplyReasonForEndingListingsCommand.Execute(erfelvm.GetSelectedReason());
        }

        private void CreateListingCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->CreateListingCommand_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            // Create mode skips every selection check, so a listing can be created with nothing
            // selected.
            ShowListingEditor(mlvm.ShowListingsViewModelObj, ListingModesEnum.Create);
        }

        private void DuplicateSelectedListingCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->DuplicateSelectedListingCommand_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            // With one row selected this opens the editor in Duplicate mode; with more it opens
            // the mass-duplicate dialog.
            ListingsGridSelectionControllerExt.DuplicateSelectedListing(mlvm.ShowListingsViewModelObj);
        }

        private void BulkDuplicateSelectedListingsCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->BulkDuplicateSelectedListingsCommand_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            BulkDuplicateSelectedListings(mlvm.ShowListingsViewModelObj);
        }

        private void SubmitToeBay_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->SubmitToeBay_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            // Despite its name this call does not block: any scheduling dialog runs first, then
            // the send is queued on the thread pool.
            SubmitToeBayAsync(mlvm.ShowListingsViewModelObj);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire each time the control is added back to the visual tree, so the
            // one-time setup is guarded by a flag.
            if (hasLoaded) return;
            hasLoaded = true;

            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->UserControl_Loaded()");

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            BaseViewModel.Speak("Click on any folder on the left to display listings in that folder. The listings will be displayed in the Grid in the middle section. Select one or more listings in the Grid and then click on the button corresponding to the action you wish to perform on those selected listings. However, to create a new listing, just click on the button that reads Create. Any listing you select in the Grid can be edited in the Simple Editor on the right.");

            // Saved widths, when present, replace the 250 and 400 defaults before they are applied
            // to columns 0 and 3. A missing value keeps the default.
            var width = ShowListingsViewModel.GetLastUsedWidthOfFoldersTabItem();
            if (width != null) this.foldersTabItemWidth = new GridLength(width.Value);

            width = ShowListingsViewModel.GetLastUsedWidthOfSimpleEditor();
            if (width != null) this.quickListerViewModelObjWidth = new GridLength(width.Value);

            GridContainer.ColumnDefinitions[0].Width = this.foldersTabItemWidth;
            GridContainer.ColumnDefinitions[3].Width = this.quickListerViewModelObjWidth;
        }

        private void EditorExpander_Expanded(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->EditorExpander_Expanded()");
            // Ignored before load, because expander state changes during initial layout must not
            // overwrite the restored widths.
            if (!IsLoaded) return;
            if (!(e.OriginalSource is Expander)) return;
            if ((e.OriginalSource as Expander).Name != "EditorExpander") return;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            // Expanding restores the remembered editor width; collapsing sets the column to Auto
            // so it shrinks to fit the collapsed header.
            if ((e.OriginalSource as Expander).IsExpanded)
                GridContainer.ColumnDefinitions[3].Width = this.quickListerViewModelObjWidth;
            else GridContainer.ColumnDefinitions[3].Width = GridLength.Auto;
        }

        private void BulkDuplicateSelectedListings_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->BulkDuplicateSelectedListings_Click()");
            e.Handled = true;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            BulkDuplicateSelectedListings(mlvm.ShowListingsViewModelObj);
        }

        /// <summary>
        /// Reached from two different menu handlers. It checks only for an empty selection; the
        /// dialog-driven mass duplicate does the rest.
        /// </summary>
        internal static void BulkDuplicateSelectedListings(ShowListingsViewModel slvm)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->BulkDuplicateSelectedListings()");
            if (slvm == null) return;

            if (slvm.SelectedListings == null || slvm.SelectedListings.Count == 0)
            {
                slvm.Owner.Message = new ErrorMessageType("Please select at least one listing.");
                return;
            }

            ListingsGridSelectionControllerExt.MassDuplicateSelectedListingCommand(slvm);
        }

        public static void SubmitToeBayAsync(ShowListingsViewModel slvm)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->SubmitToeBay()");
            if (slvm == null) return;

            // The scheduling view model is always created. The dialog is shown only when the main
            // window has scheduling options turned on. If it does not return true, nothing is
            // sent.
            var clfsvm = new CreateListingForSchedulingViewModel(true);
            if (MainWindowViewModel.Instance.ShowSchedulingOptions)
            {
                var dlg = new CreateListingForSchedulingDlg(clfsvm);
                var result = dlg.ShowDialog();
                if (result != true) return;
            }
            else
            {
                // With scheduling options off, the send uses no scheduling and no dialog is shown.
                clfsvm.UseNoScheduling = true;
            }

            Task.Run(() =>
            {
                // The send runs on the thread pool, so it does not block the UI thread.
                slvm.SendScheduledToeBay(clfsvm);
            });
        }

        private void EditorExpander_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->EditorExpander_SizeChanged()");
            if (!IsLoaded) return;
            if (!(e.OriginalSource is Expander)) return;
            if ((e.OriginalSource as Expander).Name != "EditorExpander") return;
            // A collapsed editor sets the column to Auto and does not save a width, so the
            // remembered width stays the expanded one.
            if (!(e.OriginalSource as Expander).IsExpanded)
            {
                GridContainer.ColumnDefinitions[3].Width = GridLength.Auto;
                return;
            }

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;


            // Only a fixed pixel width that differs from the remembered one is stored and saved,
            // so Auto or star widths and unchanged sizes do not trigger a settings write.
            if (GridContainer.ColumnDefinitions[3].Width.IsAbsolute)
                if (this.quickListerViewModelObjWidth != GridContainer.ColumnDefinitions[3].Width)
                {
                    this.quickListerViewModelObjWidth = GridContainer.ColumnDefinitions[3].Width;
                    ShowListingsViewModel.SaveLastUsedWidthOfSimpleEditor(quickListerViewModelObjWidth.Value);
                }
        }

        private void TiFolders_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->tiFolders_SizeChanged()");
            // The folder tab item uses the same width-saving logic as the folder expander handler
            // further down.
            if (!IsLoaded) return;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            if (GridContainer.ColumnDefinitions[0].Width.IsAbsolute)
                if (this.foldersTabItemWidth != GridContainer.ColumnDefinitions[0].Width)
                {
                    this.foldersTabItemWidth = GridContainer.ColumnDefinitions[0].Width;
                    ShowListingsViewModel.SaveLastUsedWidthOfFoldersTabItem(foldersTabItemWidth.Value);
                }
        }

        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            // Returns early only when the control is not yet loaded but already has a DataContext.
            // With no DataContext the null-conditional access below stops it.
            if (!IsLoaded && DataContext != null) return;
            if (!(e.OriginalSource is Expander)) return;
            if (((Expander)e.OriginalSource).Name != "FolderExpander") return;

            var slvm = ((ManageListingsViewModel) DataContext)?.ShowListingsViewModelObj;
            if (slvm == null) return;

            // Mirrors the editor expander: expanded uses the remembered folder width, and
            // collapsed uses Auto.
            GridContainer.ColumnDefinitions[0].Width = ((Expander)e.OriginalSource).IsExpanded ? this.foldersTabItemWidth : GridLength.Auto;
        }

        private void FolderExpander_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->FolderExpander_SizeChanged()");
            try
            {
                // The whole handler is wrapped so that a layout exception is logged instead of
                // escaping from a SizeChanged event.
                if (!IsLoaded) return;
                if (!(e.OriginalSource is Expander)) return;
                if ((e.OriginalSource as Expander).Name != "FolderExpander") return;
                if (!(e.OriginalSource as Expander).IsExpanded)
                {
                    GridContainer.ColumnDefinitions[0].Width = GridLength.Auto;
                    return;
                }

                var mlvm = DataContext as ManageListingsViewModel;
                if (mlvm == null) return;
                if (mlvm.ShowListingsViewModelObj == null) return;

                // When the width is saved, this.foldersTabItemWidth is updated first, so the same
                // width is not written again on the next size event.
                if (GridContainer.ColumnDefinitions[0].Width.IsAbsolute)
                    if (this.foldersTabItemWidth != GridContainer.ColumnDefinitions[0].Width)
                    {
                        this.foldersTabItemWidth = GridContainer.ColumnDefinitions[0].Width;
                        ShowListingsViewModel.SaveLastUsedWidthOfFoldersTabItem(foldersTabItemWidth.Value);
                    }

            }
            catch (Exception exception)
            {
                BaseViewModel.LogManager.LogException(exception);
            }
        }

        private void ResetLayoutCommand_Click(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->ResetLayoutCommand_Click()");
            this.InitializeLayout();
        }

        private void InitializeLayout()
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->InitializeLayout()");
            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;
            
            // Resets both panes to the same 400 and 250 pixel widths used as field defaults. The
            // remembered width fields are not changed here.
            GridContainer.ColumnDefinitions[3].Width = new GridLength(400);
            GridContainer.ColumnDefinitions[0].Width = new GridLength(250);
        }

        private void UndoChangesClicked(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->UndoChangesClicked()");
            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;
            // This error goes to the outer view model's Message rather than the owner of the
            // listings view model used elsewhere.
            if (mlvm.ShowListingsViewModelObj.SelectedListings == null || mlvm.ShowListingsViewModelObj.SelectedListings.Count == 0)
            {
                mlvm.Message = new ErrorMessageType("Please select at least one listing.");
                return;
            }

            // The confirmation shows the number of selected listings, and Cancel is the default
            // result, so pressing Enter does not revert anything.
            var dr = MessageBox.Show(
                "You are about to revert back all your changes to " + mlvm.ShowListingsViewModelObj.SelectedListings.Count +
                " listings. All changes made to these listings will be lost and cannot be recovered. Please click OK if you wish to proceed, otherwise click Cancel.",
                "Confirm reversal of changes made", MessageBoxButton.OKCancel,
                MessageBoxImage.Question, MessageBoxResult.Cancel);
            if (dr != MessageBoxResult.OK) return;

            // The revert runs on the thread pool. The returned task is not awaited, so the click
            // handler returns at once.
            Task.Run(() => { mlvm.UndoChangesToSelectedListings(); }).ConfigureAwait(false);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->UserControl_Unloaded()");

            // ViewHelper decides whether this unload is final. When it returns false the control
            // keeps its controllers, columns and bindings so it can be shown again.
            if (!ViewHelper.UnloadViewIfRequired(this)) return;

            // Teardown order: selection controller, serialization controller, editor content and
            // binding, grid columns, registered names, and last the DataContext, which also makes
            // later handlers stop at their DataContext checks.
            gridSelectionControllerExt.Dispose();
            DgListings.SelectionController.Dispose();
            DgListings.SelectionController = null;
            DgListings.SerializationController?.Dispose();

            SimpleEditorContentControl.Content = null;
            SimpleEditorContentControl.DataContext = null;
            foreach (var sfGridColumnBase in DgListings.Columns)
            {
                sfGridColumnBase.Dispose();
            }

            UnRegisterNames();
            DataContext = null;
        }

        private void UnRegisterNames()
        {
            // Removes the XAML element names from the name scope so that a later instance of this
            // view can register the same names again.
            UnregisterName(nameof(GridContainer));
            UnregisterName(nameof(FolderExpander));
            UnregisterName(nameof(TiFolders));
            UnregisterName(nameof(ListingsGrid));
            UnregisterName(nameof(DgListings));
            UnregisterName(nameof(GridSplitter));
            UnregisterName(nameof(EditorExpander));
            UnregisterName(nameof(SimpleEditorContentControl));
        }

        private void FrameworkElement_MouseEnter(object sender, MouseEventArgs e)
        {
            // Only buttons are handled. A non-empty tooltip is converted to a string and read
            // aloud through the view model's speech helper.
            if (sender is Button fe)
            {
                var str = Convert.ToString(fe.ToolTip);
                if (!string.IsNullOrWhiteSpace(str))
                {
                    BaseViewModel.Speak(str);
                }
            }
        }

        private void Show_HowToManageGridLayouts(object sender, RoutedEventArgs e)
        {
            // Opens a fixed help video address with the system's default handler.
            System.Diagnostics.Process.Start("https://www.youtube.com/watch?v=bATNR-NXO9Y&t=11s");
        }

        private void Show_HowToBulkEditListingsUsingCSVFile(object sender, RoutedEventArgs e)
        {
            // Opens a second fixed help video address the same way.
            System.Diagnostics.Process.Start("https://www.youtube.com/watch?v=oh9P0QUmelw");
        }

        private void DgListings_ItemsSourceChanged(object sender, GridItemsSourceChangedEventArgs e)
        {
            // Only item source changes on DgListings itself are handled.
            if (!(sender is SfDataGrid)) return;
            if ((sender as SfDataGrid) != this.DgListings) return;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;


            // clear grouping related columns. Will be rebuilt automatically.
            if (DgListings.GroupColumnDescriptions.Count > 0) DgListings.GroupColumnDescriptions.Clear();


            // Widths are restored after each source change because the grid's columns can be
            // rebuilt when its items source changes. The saved set is chosen by the selected view
            // name.
            RestoreColumnWidths();
        }

        private void RestoreColumnWidths()
        {
            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            var slvm = mlvm.ShowListingsViewModelObj;

            // The settings are keyed by the ShowListingsViewModel setting name together with the
            // view name, so each saved view keeps its own widths.
            BLManager.RestoreColumnWidths(SettingNameEnum.ShowListingsViewModel, slvm.SelectedViewName, DgListings.Columns);
        }

        private void DgListings_QueryColumnDragging(object sender, QueryColumnDraggingEventArgs e)
        {
            if (!(sender is SfDataGrid)) return;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;
            var slvm = mlvm.ShowListingsViewModelObj;

            // Handles only the final drop of a drag that actually moved a column; drag start, drag
            // move and drops at the same position are ignored.
            if (e.Reason == QueryColumnDraggingReason.Dropped && e.From != e.To)
            {
                // save the column display indexes
                if (DgListings.GridColumnDragDropController.PointToGridRegion(e.PopupPosition) != GridRegion.Header) return; // don't save new column indexes if column was not dropped in the header
                // Maps each column's MappingName to its current position in Columns. For columns
                // X, Y and Z in that order this gives X→0, Y→1, Z→2. Dictionary.Add would throw if
                // two columns shared a mapping name.
                var newColumnDisplayIndexes = new Dictionary<string, int>();
                var i = 0;
                foreach (var gridColumn in (sender as SfDataGrid).Columns)
                {
                    newColumnDisplayIndexes.Add(gridColumn.MappingName, i);
                    i++;
                }

                slvm.SetColumnDisplayIndexes(newColumnDisplayIndexes);
            }
        }

        private void DgListings_ResizingColumns(object sender, ResizingColumnsEventArgs e)
        {
            if (!(sender is SfDataGrid)) return;
            if ((sender as SfDataGrid) != DgListings) return;
            if (!(DataContext is ManageListingsViewModel)) return;

            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;
            var slvm = mlvm.ShowListingsViewModelObj;

            // Widths are saved on each resize event, under the same setting name and view-name key
            // that RestoreColumnWidths reads.
            BLManager.SaveColumnWidths(SettingNameEnum.ShowListingsViewModel, slvm.SelectedViewName, DgListings.Columns);
            // The flag is cleared by the next MouseUp, so releasing the mouse after a resize does
            // not also sort.
            this.isInResizingColumns = true;
        }

        private void DgListings_DragEnter(object sender, System.Windows.DragEventArgs e)
        {
            if (!(sender is SfDataGrid)) return;
            if ((sender as SfDataGrid) != DgListings) return;

            // The grid's drag payload stores the dragged rows under the "Records" format. Other
            // drags return here unchanged.
            var data = e.Data.GetData("Records") as ObservableCollection<object>;
            if (data == null) return;

            var lst = new List<string>();
            foreach (DataRowView r in data)
            {
                // Only ListingID is taken from each row, converted to a string.
                lst.Add(Convert.ToString(r["ListingID"]));
            }

            var asCsv = UtilsType.CollectionToCSV(lst, false);
            // Adds the IDs as comma-separated text to the same data object, so a drop target that
            // accepts plain text receives the listing IDs. For example, rows with IDs 5 and 9 give
            // a text of 5 and 9 joined by a comma.
            e.Data.SetData(asCsv);
            e.Handled = true;
        }


        private void DgListings_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Consumes the MouseUp that ends a column resize so it does not run the sort logic.
            if (this.isInResizingColumns)
            {
                isInResizingColumns = false;
                return;
            }


            var mlvm = DataContext as ManageListingsViewModel;
            if (mlvm == null) return;
            if (mlvm.ShowListingsViewModelObj == null) return;
            var slvm = mlvm.ShowListingsViewModelObj;

            if (DgListings == null) return;
            var source = (DependencyObject) e.OriginalSource;

            // Walks up the visual tree from the clicked element until it reaches a column header
            // cell or a row-header indent cell. Clicks anywhere else reach the root, leave source
            // null, and are ignored.
            while (source != null && !(source is GridHeaderCellControl || source is GridRowHeaderIndentCell))
            {
                source = System.Windows.Media.VisualTreeHelper.GetParent(source);
            }

            if (source == null) return;

            // A click on the indent cell clears the selection in the grid.
            // HandleListingsSelectionChanged is called directly so SelectedListings becomes empty
            // straight away.
            if (source is GridRowHeaderIndentCell)
            {
                DgListings.SelectAll(false);
                HandleListingsSelectionChanged();
                return;
            }

            if (!(source is GridHeaderCellControl gdc)) return;

            // The sort string is built from the column's MappingName, wrapped in square brackets.
            var column = ( gdc.Column).MappingName;

            // Holding Shift adds the column to the existing sort or toggles it in place; without
            // Shift the column replaces the whole sort.
            var sortAscending = Keyboard.IsKeyDown(Key.LeftShift) ||
                                Keyboard.IsKeyDown(Key.RightShift);

            var currentSortCols = slvm.CurrentSortColumns ?? string.Empty;
            var sortOrder = string.Empty;
            // The DESC form is tested first, because "[A]" is also a substring of "[A] DESC".
            // sortOrder then records whether the clicked column is currently sorted ascending or
            // descending.
            var index = currentSortCols.IndexOf("[" + column + "] DESC");
            var contains = false;
            if (index != -1)
            {
                contains = true;
                sortOrder = "DESC";
            }
            else if (currentSortCols.IndexOf("[" + column + "]") != -1)
            {
                contains = true;
                sortOrder = "ASC";
            }

            // Traced with columns A and B. With "[A]", clicking B gives "[B]", and Shift-clicking
            // B gives "[A],[B]". Clicking A again gives "[A] DESC", and clicking once more gives
            // "[A]". Shift-clicking B in "[A],[B]" gives "[A],[B] DESC".
            if (!contains)
            {
                if (!sortAscending) currentSortCols = "[" + column + "]";
                else currentSortCols = currentSortCols + ",[" + column + "]";
            }
            else
            {
                if (!sortAscending)
                {
                    // Without Shift, a column that is already sorted becomes the only sort column
                    // with its direction flipped, and any other columns are dropped.
                    currentSortCols = sortOrder == "ASC" ? "[" + column + "] DESC" : "[" + column + "]";
                }
                else
                {
                    // With Shift, only the clicked column's direction is flipped, using string
                    // Replace, and the other columns keep their positions.
                    if (sortOrder == "ASC")
                        currentSortCols = currentSortCols.Replace("[" + column + "]", "[" + column + "] DESC");
                    else currentSortCols = currentSortCols.Replace("[" + column + "] DESC", "[" + column + "]");
                }
            }

            // The new sort string is stored on the view model, which ShowListings then uses when
            // reloading.
            slvm.CurrentSortColumns = currentSortCols;
           
                // When the sort includes the SystemMessage column, the string is stored but no
                // reload runs and the event is not marked handled.
                if (!currentSortCols.Contains("[SystemMessage]"))
                {
                    e.Handled = true;
                    Task.Run(() =>
                    {
                        // Reloading runs on the thread pool so the UI thread is not blocked while
                        // the listings are fetched again.
                        slvm.ShowListings();
                    });
                }
            
        }

        private void VerifyWitheBayCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            // This group of handlers just forwards to view-model commands with a null parameter.
            // Selection checks and feedback are left to the commands.
            mlvm.ShowListingsViewModelObj.VerifyWitheBayCommand.Execute(null);
        }

        private void AddToWaitingToUploadCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.AddToWaitingToUploadCommand.Execute(null);
        }

        private void RemoveFromWaitingToUploadCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.RemoveFromWaitingToUploadCommand.Execute(null);
        }

        private void RefreshViewCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.RefreshViewCommand.Execute(null);
        }

        private void SaveAsTemplateCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.SaveAsTemplateCommand.Execute(null);
        }

        private void AddToFolderCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.AddToFolderCommand.Execute(null);
        }

        private void RemoveFromFolderCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.RemoveFromFolderCommand.Execute(null);
        }

        private void ArchiveSelectedListingsCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.ArchiveSelectedListingsCommand.Execute(null);
        }

        private void UnArchiveSelectedListingsCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.UnArchiveSelectedListingsCommand.Execute(null);
        }

        private void RefresheBayFeesCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.RefresheBayFeesCommand.Execute(null);
        }

        private void ShoweBayFeesCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.ShoweBayFeesCommand.Execute(null);
        }

        private void RefreshBestOffersCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.RefreshBestOffersCommand.Execute(null);
        }

        private void ShowBestOffersCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.ShowBestOffersCommand.Execute(null);
        }

        private void MarkAsSoldOffeBayCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.MarkAsSoldOffeBayCommand.Execute(null);
        }

        private void UpdateSelectedActiveListingsByReapplyingAdTemplateCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.UpdateSelectedActiveListingsByReapplyingAdTemplateCommand.Execute(null);
        }

        private void UpdateImagesOneBayCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.UpdateImagesOneBayCommand.Execute(null);
        }

        private void ReApplyShippingProfileCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.ReApplyShippingProfileCommand.Execute(null);
        }

        private void SendToTwitterCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.SendToTwitterCommand.Execute(null);
        }

        private void SendToShopifyCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.SendToShopifyCommand.Execute(null);
        }

        private void SendToEtsyCommand_Click(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is ManageListingsViewModel mlvm)) return;
            if (mlvm.ShowListingsViewModelObj == null) return;

            mlvm.ShowListingsViewModelObj.SendToEtsyCommand.Execute(null);
        }

        private void DataGrid_QueryRowHeight(object sender, QueryRowHeightEventArgs e)
        {
        }

        private void UpdateListingCompatibilitiesFromCSVFileCommand_Click(object sender, RoutedEventArgs e)
        {
            // The view model's type is checked only as a gate. The compatibilities import is
            // started by registering a new view model through BaseViewModel.AddViewModel with
            // false.
            if (!(DataContext is ManageListingsViewModel)) return;
            
            BaseViewModel.AddViewModel(new ImportCompatibilitiesFromCSVFileViewModel(false));
        }

        private void DgListings_OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        #region IDisposable Members

        /// <summary>
        /// Releases only the selection controller. The column and name teardown happens in the
        /// Unloaded handler, not here.
        /// </summary>
        public void Dispose()
        {
            if (gridSelectionControllerExt != null)
            {
                gridSelectionControllerExt.Dispose();
            }
        }

        #endregion

        /// <summary>
        /// Selection controller for the listings grid. It maps keyboard shortcuts to listing
        /// actions and holds instance and static helpers shared with the view's menu handlers.
        /// </summary>
        internal class ListingsGridSelectionControllerExt : GridSelectionController
        {
            /// <summary>
            /// The grid this controller was created for. Its DataContext is read at call time to
            /// find the view models.
            /// </summary>
            private readonly SfDataGrid _dg;

            public ListingsGridSelectionControllerExt(SfDataGrid dg)
                : base(dg)
            {
                _dg = dg;
            }

            /// <summary>
            /// Each recognized shortcut marks the key handled and returns; any key not matched
            /// falls through to base selection handling. Enter always counts as handled, but opens
            /// the editor only when a row is selected.
            /// </summary>
            protected override void ProcessKeyDown(KeyEventArgs args)
            {
                var mlvm = _dg.DataContext as ManageListingsViewModel;
                if (mlvm == null) return;
                var slvm = mlvm.ShowListingsViewModelObj;
                if (slvm == null) return;

                if (args.Key == Key.Return || args.Key == Key.Return)
                {
                    if (_dg.SelectedItem != null)
                        ShowListingEditor(slvm, ListingModesEnum.Revise);
                    args.Handled = true;
                    return;
                }
                // F5 reloads the current view without going through a button.
                if (args.Key == Key.F5)
                {
                    slvm.RefreshViewCommand.Execute(null);
                    args.Handled = true;
                    return;
                }
                // The Delete key uses the same confirmation dialog as the delete menu item.
                if (args.Key == Key.Delete)
                {
                    DeleteSelectedListings();
                    args.Handled = true;
                    return;
                }
                // Ctrl+Shift combinations are checked before the Ctrl-only ones for the same
                // letters. Otherwise Ctrl+Shift+D, E or R would be caught by the Ctrl+D, Ctrl+E or
                // Ctrl+R branches, which also match while Shift is held.
                if (args.Key == Key.A)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                        {
                            SetAutomationRule();
                            args.Handled = true;
                            return;
                        }
                    }
                }
                // Ctrl+Shift+D opens the mass-duplicate count dialog; plain Ctrl+D is handled
                // further down.
                if (args.Key == Key.D)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                        {
                            MassDuplicateSelectedListingCommand(slvm);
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
                            ShowBulkEditActiveListingsDlg(slvm);
                            args.Handled = true;
                            return;
                        }
                    }
                }
                // Ctrl+Shift+L runs the command that views the selected listings online.
                if (args.Key == Key.L)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                        {
                            slvm.ViewSelectedListingsOneBayCommand.Execute(null);
                            args.Handled = true;
                            return;
                        }
                    }
                }
                // Ctrl+Shift+R always opens bulk relist, even with one row selected; plain Ctrl+R
                // chooses by selection size.
                if (args.Key == Key.R)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                        {
                            ShowBulkRelistDlg(slvm);
                            args.Handled = true;
                            return;
                        }
                    }
                }
                if (args.Key == Key.S)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                        {
                            slvm.ShowSalesCommand.Execute(null);
                            args.Handled = true;
                            return;
                        }
                    }
                }
                if (args.Key == Key.T)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                        {
                            slvm.SaveAsTemplateCommand.Execute(null);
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
                            slvm.VerifyWitheBayCommand.Execute(null);
                            args.Handled = true;
                            return;
                        }
                    }
                }
                // Ctrl+Shift+X exports the selection to a numbered CSV file through the view's
                // static ExportAsCSV.
                if (args.Key == Key.X)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                        {
                            ExportAsCSV(slvm);
                            args.Handled = true;
                            return;
                        }
                    }
                }
                // Ctrl+C with or without Shift runs this controller's clipboard dialog.
                // Ctrl+Shift+C never reaches a Shift-specific branch.
                if (args.Key == Key.C)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        SendToClipboard();
                        args.Handled = true;
                        return;
                    }
                }
                // Reached only when Shift is not held, because the earlier Ctrl+Shift+D branch
                // returns first.
                if (args.Key == Key.D)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        DuplicateSelectedListing(slvm);
                        args.Handled = true;
                        return;
                    }
                }
                // Plain Ctrl+E opens the editor in Revise mode on the first selected row.
                if (args.Key == Key.E)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        ReviseSelectedListing(slvm);
                        args.Handled = true;
                        return;
                    }
                }
                if (args.Key == Key.R)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        RelistSelectedListing(slvm);
                        args.Handled = true;
                        return;
                    }
                }
                // Arrow keys, paging and every other key keep the grid's standard selection
                // behaviour.
                base.ProcessKeyDown(args);
            }

            /// <summary>
            /// Same as the view's SendToClipboard, but it finds the view model through the grid's
            /// DataContext so it works from keyboard handling.
            /// </summary>
            internal void SendToClipboard()
            {
                var mlvm = _dg.DataContext as ManageListingsViewModel;
                if (mlvm == null) return;
                var slvm = mlvm.ShowListingsViewModelObj;
                if (slvm == null) return;

                var dlg = new SendToClipboardDlg();
                var dlgResult = dlg.ShowDialog();
                if (dlgResult == true) slvm.SendToClipboard(_dg, dlg.AsXML, dlg.WithHeader);
            }

            internal void DeleteSelectedListings()
            {
                BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->DeleteSelectedListingsClicked()");

                var mlvm = _dg.DataContext as ManageListingsViewModel;
                if (mlvm == null) return;
                var slvm = mlvm.ShowListingsViewModelObj;
                if (slvm == null) return;

                // The message is cleared first so that an earlier error does not stay visible
                // after a successful delete.
                slvm.Owner.Message = null;
                if (slvm.SelectedListings == null || slvm.SelectedListings.Count == 0)
                {
                    slvm.Owner.Message = new ErrorMessageType("Please select at least one listing.");
                    return;
                }

                if (!ShowListingsViewModel.IsBulkOperationsAvailableToUser && slvm.SelectedListings.Count > SharedNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_DURING_TRIAL)
                {
                    slvm.Owner.Message = new ErrorMessageType(slvm.BulkOperationRestrictedMessage);
                    return;
                }

                // The delete dialog collects the age limit in days and whether to also delete
                // listings with a quantity sold above zero.
                var dlg = new DeleteListingsDlg();
                var dlgResult = dlg.ShowDialog();
                if (dlgResult != true) return;

                // The delete runs on the thread pool with the dialog's two values, after the
                // dialog has closed.
                Task.Run(() => { slvm.DeleteListings(dlg.deleteOlderThanHowManyDays, dlg.deleteEvenIfQuantitySoldIsGTZero); });
            }

            internal void SetAutomationRule()
            {
                BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->SetAutomationRule()");

                var mlvm = _dg.DataContext as ManageListingsViewModel;
                if (mlvm == null) return;
                if (mlvm.ShowListingsViewModelObj == null) return;
                var slvm = mlvm.ShowListingsViewModelObj;

                if (slvm.SelectedListings == null || slvm.SelectedListings.Count == 0)
                {
                    slvm.Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                    return;
                }

                // Automation rules depend on a subscription feature, which is checked after the
                // selection check; the feature's own error message is shown when it is missing.
                if (!ShowListingsViewModel.IsListingAndFeedbackAutomationRulesAvailableToUser)
                {
                    slvm.Owner.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.ListingAndFeedbackAutomationRules);
                    return;
                }

                // The automation rule dialog is modeless and gets a new view model, which sets the
                // chosen rule for the listings selected here.
                var dlg = new SelectListingAutomationRuleDlg(new SelectListingAutomationRuleViewModel(slvm));
                dlg.Show();
            }

            /// <summary>
            /// Static so that the view's bulk-duplicate menu path can use it too. Fewer than one
            /// selected row is refused.
            /// </summary>
            internal static void MassDuplicateSelectedListingCommand(ShowListingsViewModel slvm)
            {
                BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->MassDuplicateSelectedListingCommand()");
                if (slvm == null) return;

                if (slvm.SelectedListings == null || slvm.SelectedListings.Count < 1)
                {
                    slvm.Owner.Message = new ErrorMessageType("Please select at least one listing that is to be duplicated.");
                    return;
                }

                // The modal dialog supplies the number of copies to make. Nothing happens unless
                // it returns true.
                var dlg = new GetDuplicateListingDlg();
                var dlgResult = dlg.ShowDialog();
                if (dlgResult != true) return;

                // MassDuplicate receives only the count; it works on the view model's current
                // selection.
                Task.Run(() => { slvm.MassDuplicate(dlg.duplicationCount); });
            }

            internal static void ShowBulkEditActiveListingsDlg(ShowListingsViewModel slvm)
            {
                BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->ShowBulkEditActiveListingsDlg()");
                if (slvm == null) return;

                // The message is cleared first, so a previous error is not left over when the
                // dialog opens.
                slvm.Owner.Message = null;
                if (slvm.SelectedListings == null || slvm.SelectedListings.Count == 0)
                {
                    slvm.Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                    return;
                }

                if (!ShowListingsViewModel.IsBulkOperationsAvailableToUser && slvm.SelectedListings.Count > SharedNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_DURING_TRIAL)
                {
                    slvm.Owner.Message = new ErrorMessageType(slvm.BulkOperationRestrictedMessage);
                    return;
                }

                // The bulk-change dialog is opened with scheduling options and picture editing
                // enabled.
                var bcvm = new BulkChangeViewModel {ShowSchedulingOptions = true, AllowBulkEditingOfPictures = true};
                var dlg = new BulkChangeDlg(bcvm);

                var result = dlg.ShowDialog();
                // On cancel the view model's CloseCommand runs on the calling thread so the
                // dialog's resources are released before returning. On OK, the filled-in view
                // model itself is passed as the command parameter.
                if (result != true)
                {
                    bcvm.CloseCommand.ExecuteInCallingThread(null);
                    return;
                }

                slvm.ApplyBulkChangesCommand.Execute(bcvm);
            }

            /// <summary>
            /// Shared by Ctrl+Shift+R, the bulk relist menu item, and single-item relist when
            /// several rows are selected.
            /// </summary>
            internal static void ShowBulkRelistDlg(ShowListingsViewModel slvm)
            {
                BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->ShowBulkRelistDlg()");
                if (slvm == null) return;

                if (slvm.SelectedListings == null || slvm.SelectedListings.Count <= 0)
                {
                    slvm.Owner.Message = new ErrorMessageType("Please select at least one listing that is to be relisted.");
                    return;
                }

                if (!ShowListingsViewModel.IsBulkOperationsAvailableToUser && slvm.SelectedListings.Count > SharedNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_DURING_TRIAL)
                {
                    slvm.Owner.Message = new ErrorMessageType(slvm.BulkOperationRestrictedMessage);
                    return;
                }

                // ListingID is converted to long for each selected row, in selection order, and
                // that list is passed to the relist view model.
                var ls = new List<long>();
                foreach (var r in slvm.SelectedListings)
                {
                    ls.Add(Convert.ToInt64(r["ListingID"]));
                }

                var dlgvm = new BulkRelistViewModel(slvm);
                dlgvm.Initialize(ls);
                var dlg = new BulkRelistDlg(dlgvm);
                // The bulk relist dialog is modeless, so this method returns while the dialog
                // stays open.
                dlg.Show();
            }

            internal static void DuplicateSelectedListing(ShowListingsViewModel slvm)
            {
                BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->DuplicateSelectedListing()");
                if (slvm == null) return;

                if (slvm.SelectedListings == null || slvm.SelectedListings.Count == 0)
                {
                    slvm.Owner.Message = new ErrorMessageType("Please select at least one listing.");
                    return;
                }

                // A single selected row opens the full editor in Duplicate mode; two or more go
                // through the mass-duplicate count dialog instead.
                if (slvm.SelectedListings.Count == 1)
                {
                    ShowListingEditor(slvm, ListingModesEnum.Duplicate);
                    return;
                }

                MassDuplicateSelectedListingCommand(slvm);
            }

            internal static void RelistSelectedListing(ShowListingsViewModel slvm)
            {
                BaseViewModel.LogManager.LogDebug("Starting ManageListingsView->RelistSelectedListing()");
                if (slvm == null) return;

                if (slvm.SelectedListings == null || slvm.SelectedListings.Count == 0)
                {
                    slvm.Owner.Message = new ErrorMessageType("Please select at least one listing.");
                    return;
                }

                // A single selected row opens the editor in Relist mode; two or more go to the
                // bulk relist dialog, which also applies the trial cap.
                if (slvm.SelectedListings.Count == 1)
                {
                    ShowListingEditor(slvm, ListingModesEnum.Relist);
                    return;
                }

                ShowBulkRelistDlg(slvm);
            }
        }
    }
}
