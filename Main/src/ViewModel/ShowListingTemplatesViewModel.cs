/*
 * Backs the listing templates grid: what it loads, which rows are selected, and the actions run on
 * the selected templates. Every load goes through ShowListingTemplates, which joins the view's SQL
 * with the where clause stored by Initialize, applies the sort, and can carry the selection over
 * to the new rows by ListingTemplateID. Most actions pass through ProcessSelectedTemplates: it
 * checks the selection, records the selected IDs, opens a fresh CreateListingViewModel on each
 * template, and runs a callback that returns null or an error text. It then reloads the grid,
 * recomputes the owner's folder counts, and writes each error into that row's system message
 * column. The commands run this work off the UI thread, and IsUIEnabled is false while it runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using Common;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// The listing templates grid: which templates it shows (where clause, view, sort), the
    /// selection the views hand in, and what is done to the selected templates: listings made
    /// from them (saved, submitted, verified), duplicates, bulk edits, rules, export, deletion.
    /// </summary>
    public class ShowListingTemplatesViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Holds DataRowViews that belong to the current ListingTemplatesDataTable. After a reload
        /// they belong to a DataView the grid no longer shows, so code that outlives a reload works
        /// from the IDs returned by GetSelectedIDs.
        /// </summary>
        private List<DataRowView> _selectedListingTemplates;
        private DataView _listingTemplatesDataTable;
        private bool _isUIEnabled = true;
        private string _selectedViewName;
        private string _currentSortColumns;
        /// <summary>
        /// Holds a Visibility name as a string, not the enum. It starts as Collapsed, so the quick
        /// editor is hidden until a view sets this.
        /// </summary>
        private string _quickListerViewModelObjVisibility = Visibility.Collapsed.ToString();
        /// <summary>
        /// Set only by Initialize and added to every later load, so a plain refresh keeps the same
        /// filter.
        /// </summary>
        private string _whereClause;
        /// <summary>
        /// Bound by position to the placeholders in _whereClause. A null entry becomes DBNull.Value
        /// when the query runs.
        /// </summary>
        private List<object> _whereClauseParameters;

        private RelayCommand _refreshViewCommand;
        private RelayCommand _saveAsListingCommand;
        private RelayCommand _verifyWitheBayCommand;
        private RelayCommand _applyBulkChangesCommand;

        /// <summary>
        /// Built once per instance from the constant, so the limit in the text matches the one
        /// CheckSelection enforces.
        /// </summary>
        internal string bulkOperationRestrictedMessage = "Since your subscription level does not allow you to use this feature, " +
            "you are restricted to select a maximum of " + MainNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_FOR_NON_SUBSCRIBER + " listing templates";

        #endregion

        #region Constructor

        public ShowListingTemplatesViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Listing Templates";
        }

        #endregion

        #region Properties

        /// <summary>
        /// The rows selected in the grid; the views replace the whole list on every change.
        /// </summary>
        public List<DataRowView> SelectedListingTemplates
        {
            get { return _selectedListingTemplates; }
            set { SetNotifyingProperty(() => SelectedListingTemplates, ref _selectedListingTemplates, value); }
        }

        /// <summary>
        /// The listing templates the grid shows.
        /// </summary>
        public DataView ListingTemplatesDataTable
        {
            get { return _listingTemplatesDataTable; }
            set { SetNotifyingProperty(() => ListingTemplatesDataTable, ref _listingTemplatesDataTable, value); }
        }

        public bool IsUIEnabled
        {
            get { return _isUIEnabled; }
            set { SetNotifyingProperty(() => IsUIEnabled, ref _isUIEnabled, value); }
        }

        /// <summary>
        /// The listing template view (set of columns) the grid shows.
        /// </summary>
        public string SelectedViewName
        {
            get { return _selectedViewName; }
            set { SetNotifyingProperty(() => SelectedViewName, ref _selectedViewName, value); }
        }

        /// <summary>
        /// The sort picked on the grid's headers, e.g. "[Title],[StartPrice] DESC", applied on the
        /// next load.
        /// </summary>
        public string CurrentSortColumns
        {
            get { return _currentSortColumns; }
            set { SetNotifyingProperty(() => CurrentSortColumns, ref _currentSortColumns, value); }
        }

        public string BulkOperationRestrictedMessage
        {
            get { return bulkOperationRestrictedMessage; }
        }

        /// <summary>
        /// Whether the quick editor beside the grid shows, as a Visibility name.
        /// </summary>
        public string QuickListerViewModelObjVisibility
        {
            get { return _quickListerViewModelObjVisibility; }
            set { SetNotifyingProperty(() => QuickListerViewModelObjVisibility, ref _quickListerViewModelObjVisibility, value); }
        }

        internal static bool IsBulkOperationsAvailableToUser
        {
            get { return MainWindowViewModel.Instance.IsBulkOperationsAvailableToUser; }
        }

        #endregion

        #region Commands

        public RelayCommand RefreshViewCommand
        {
            get
            {
                if (_refreshViewCommand == null)
                {
                    // Runs on a thread-pool task. The grid reloads first and the folder counts are
                    // recomputed afterwards. No selection is kept, because ShowListingTemplates is
                    // called with false.
                    _refreshViewCommand = new RelayCommand(param => Task.Run(() => { ShowListingTemplates(false); RecomputeCounts(); }));
                }
                return _refreshViewCommand;
            }
        }

        /// <summary>
        /// Saves a listing (not sent to eBay) made from each selected template.
        /// </summary>
        public RelayCommand SaveAsListingCommand
        {
            get
            {
                if (_saveAsListingCommand == null)
                {
                    _saveAsListingCommand = new RelayCommand(param => Task.Run(() => SaveAsListing()));
                }
                return _saveAsListingCommand;
            }
        }

        public RelayCommand VerifyWitheBayCommand
        {
            get
            {
                if (_verifyWitheBayCommand == null)
                {
                    _verifyWitheBayCommand = new RelayCommand(param => Task.Run(() => VerifyWitheBay()));
                }
                return _verifyWitheBayCommand;
            }
        }

        /// <summary>
        /// Takes the BulkChangeViewModel the bulk edit dialog was filled in with.
        /// </summary>
        public RelayCommand ApplyBulkChangesCommand
        {
            get
            {
                if (_applyBulkChangesCommand == null)
                {
                    // The parameter is cast with "as" on the calling thread. Anything other than a
                    // BulkChangeViewModel becomes null, and ApplyBulkChanges then returns without
                    // doing anything or showing a message.
                    _applyBulkChangesCommand = new RelayCommand(param => { BulkChangeViewModel bcvm = param as BulkChangeViewModel; Task.Run(() => ApplyBulkChanges(bcvm)); });
                }
                return _applyBulkChangesCommand;
            }
        }

        #endregion

        #region Showing the listing templates

        /// <summary>
        /// Sets what the grid shows and, when showListingTemplates is true, loads it. The where
        /// clause is added to the view's own conditions; its parameters are @p1, @p2, ... in order.
        /// </summary>
        internal void Initialize(string whereClause, List<object> whereClauseParameters, string viewName, bool showListingTemplates)
        {
            _whereClause = whereClause;
            _whereClauseParameters = whereClauseParameters;
            // A null viewName keeps the current SelectedViewName, so a caller can change only the
            // filter.
            if (viewName != null)
            {
                SelectedViewName = viewName;
            }
            // With false, only the filter is stored. The next refresh or action reload applies it.
            if (showListingTemplates)
            {
                ShowListingTemplates(false);
            }
        }

        /// <summary>
        /// Reloads the grid with the UI disabled. With retainSelection the templates that were
        /// selected stay selected.
        /// </summary>
        internal void ShowListingTemplates(bool retainSelection)
        {
            IsUIEnabled = false;
            try
            {
                // The view decides the columns. The stored where clause can only narrow the rows
                // it returns.
                string sql = DbManager.GetListingTemplatesViewSQL(SelectedViewName);
                if (!string.IsNullOrWhiteSpace(_whereClause))
                {
                    // The parentheses keep an OR inside the clause from escaping the view's own
                    // conditions. For example, "A OR B" is appended as " AND (A OR B)".
                    sql += " AND (" + _whereClause + ")";
                }
                DbParameter[] parameters = null;
                if (_whereClauseParameters != null && _whereClauseParameters.Count > 0)
                {
                    // One DbParameter per value, assigned in list order. Three values fill
                    // parameters[0] to parameters[2].
                    parameters = DbManager.GetDbParameters(_whereClauseParameters.Count);
                    for (int i = 0; i < _whereClauseParameters.Count; i++)
                    {
                        parameters[i].Value = _whereClauseParameters[i] ?? DBNull.Value;
                    }
                }
                DataTable dt = DbManager.ExecuteSelectSQL(sql, parameters);
                if (dt == null)
                {
                    // A null table means the query failed. The method returns here, and the
                    // finally block still re-enables the UI.
                    ShowMessage(new ErrorMessageType("Database error. The listing templates could not be read."));
                    return;
                }
                if (!dt.Columns.Contains(ShowListingsViewModel.SYSTEM_MESSAGE))
                {
                    // DisplayResults writes outcomes into this column, so the column must exist
                    // even when the view's SQL does not select it.
                    dt.Columns.Add(ShowListingsViewModel.SYSTEM_MESSAGE, typeof(string));
                }
                // Commits any pending row state, so rows start out unchanged before messages are
                // written into them.
                dt.AcceptChanges();

                DataView dv = dt.AsDataView();
                if (!string.IsNullOrWhiteSpace(CurrentSortColumns))
                {
                    try
                    {
                        // The sort string names columns. A view without one of those columns
                        // throws here.
                        dv.Sort = CurrentSortColumns;
                    }
                    catch (Exception)
                    {
                        // a column of the picked sort is not in this view: the rows keep the query's order
                    }
                }

                HashSet<long> selectedIDs = new HashSet<long>();
                if (retainSelection)
                {
                    // The IDs are read before ListingTemplatesDataTable is replaced below, while
                    // SelectedListingTemplates still points at rows of the old view.
                    selectedIDs.UnionWith(GetSelectedIDs());
                }
                ListingTemplatesDataTable = dv;

                List<DataRowView> newSelection = new List<DataRowView>();
                // Rebuilds the selection from the new rows. If IDs 5 and 9 were selected and the
                // template with ID 9 is gone, only the new row with ID 5 ends up selected.
                foreach (DataRowView drv in dv)
                {
                    if (selectedIDs.Contains(Convert.ToInt64(drv["ListingTemplateID"])))
                    {
                        newSelection.Add(drv);
                    }
                }
                // Without retainSelection, selectedIDs is empty and the selection becomes an empty
                // list rather than null.
                SelectedListingTemplates = newSelection;
            }
            catch (Exception exc)
            {
                // Any other failure, such as the view's SQL or the database throwing, ends up as
                // an error message. The grid keeps whatever it showed before.
                ShowMessage(new ErrorMessageType(exc.Message));
            }
            finally
            {
                IsUIEnabled = true;
            }
        }

        /// <summary>
        /// Recomputes the folder counts of the screen the grid sits in.
        /// </summary>
        private void RecomputeCounts()
        {
            // Outside a ManageListingTemplatesViewModel there are no folder counts, and this does
            // nothing.
            ManageListingTemplatesViewModel mltvm = Owner as ManageListingTemplatesViewModel;
            if (mltvm != null && mltvm.NewFoldersViewModelObj != null)
            {
                mltvm.NewFoldersViewModelObj.RefreshCounts();
            }
        }

        /// <summary>
        /// Messages go to the screen the grid sits in, or to the grid when it stands alone.
        /// </summary>
        private void ShowMessage(AbstractMessageType message)
        {
            if (Owner != null)
            {
                Owner.Message = message;
            }
            else
            {
                this.Message = message;
            }
        }

        private List<long> GetSelectedIDs()
        {
            // Null entries are skipped. The list follows the order of the selection and is not
            // sorted.
            List<long> ids = new List<long>();
            if (SelectedListingTemplates != null)
            {
                foreach (DataRowView drv in SelectedListingTemplates)
                {
                    if (drv != null)
                    {
                        ids.Add(Convert.ToInt64(drv["ListingTemplateID"]));
                    }
                }
            }
            return ids;
        }

        /// <summary>
        /// False, with the message shown, when nothing is selected or a user without bulk
        /// operations selected more than allowed.
        /// </summary>
        private bool CheckSelection(int nbrOfRecords)
        {
            if (SelectedListingTemplates == null || SelectedListingTemplates.Count == 0)
            {
                ShowMessage(new ErrorMessageType("At least one listing template must be selected."));
                return false;
            }
            // Users with bulk operations have no upper limit. Only the number of records is
            // compared, against the constant.
            if (!IsBulkOperationsAvailableToUser && nbrOfRecords > MainNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_FOR_NON_SUBSCRIBER)
            {
                ShowMessage(new ErrorMessageType(bulkOperationRestrictedMessage));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes each template's outcome into its row and shows the summary; with no errors the
        /// done message is shown.
        /// </summary>
        private void DisplayResults(Dictionary<long, string> templatesInError, string errorSummary, string doneMessage)
        {
            DataView dv = ListingTemplatesDataTable;
            // Only rows whose ID is a key get a message. Rows of templates that succeeded keep
            // whatever this column already held after the reload.
            if (dv != null && templatesInError.Count > 0)
            {
                foreach (DataRowView drv in dv)
                {
                    long id = Convert.ToInt64(drv["ListingTemplateID"]);
                    if (templatesInError.ContainsKey(id))
                    {
                        drv[ShowListingsViewModel.SYSTEM_MESSAGE] = templatesInError[id];
                        // Accepting the change on each row keeps the written message from leaving
                        // the row marked as modified.
                        drv.Row.AcceptChanges();
                    }
                }
            }
            if (templatesInError.Count > 0)
            {
                // errorSummary arrives already formatted with the failure count by
                // ProcessSelectedTemplates.
                ShowMessage(new ErrorMessageType(errorSummary + " Please see the System Message column of the grid for the reason."));
            }
            else
            {
                ShowMessage(new InfoMessageType(doneMessage));
            }
        }

        /// <summary>
        /// The first error of an editor that failed, from its submission results or its own
        /// message.
        /// </summary>
        private static string GetErrorMessage(CreateListingViewModel clvm, string defaultMessage)
        {
            // The first error from the editor's submission results is preferred. If it is blank,
            // the editor's own message is used, and then the caller's default.
            string errorMessage = clvm.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
            if (string.IsNullOrWhiteSpace(errorMessage) && clvm.Message != null)
            {
                errorMessage = clvm.Message.Content;
            }
            return string.IsNullOrWhiteSpace(errorMessage) ? defaultMessage : errorMessage;
        }

        /// <summary>
        /// Opens an editor on each selected template in turn, in listingMode, and runs action on
        /// it; action returns null on success or the error. The grid is re-read at the end.
        /// </summary>
        private void ProcessSelectedTemplates(ListingModesEnum listingMode, string progressText, Func<CreateListingViewModel, string> action,
            string errorSummary, string doneMessage)
        {
            // A null selection counts as zero, so CheckSelection shows the "at least one" message.
            if (!CheckSelection(SelectedListingTemplates == null ? 0 : SelectedListingTemplates.Count))
            {
                return;
            }
            // The IDs are taken once, before the loop. The grid is not re-read until every
            // template has been processed.
            List<long> ids = GetSelectedIDs();
            Dictionary<long, string> templatesInError = new Dictionary<long, string>();
            IsUIEnabled = false;
            try
            {
                int count = 0;
                foreach (long id in ids)
                {
                    // On shutdown the remaining templates are neither processed nor counted as
                    // errors. The reload and the result message below still run.
                    if (MainWindowViewModel.ShutdownInitiated)
                    {
                        break;
                    }
                    count++;
                    // progressText takes the position and the total. With 7 templates, the second
                    // one shows "2/7".
                    ShowMessage(new InfoMessageType(string.Format(progressText, count, ids.Count)));
                    // Each template gets its own editor, owned by this view model, so no state
                    // carries over from one template to the next.
                    CreateListingViewModel clvm = new CreateListingViewModel(this);
                    try
                    {
                        clvm.Initialize(listingMode, true, id);
                        // A non-null return from action is the error text recorded for that
                        // template.
                        string error = action(clvm);
                        if (error != null)
                        {
                            templatesInError[id] = error;
                        }
                    }
                    catch (Exception exc)
                    {
                        // Exceptions are caught per template, so one failing template does not
                        // stop the others.
                        templatesInError[id] = exc.Message;
                    }
                    finally
                    {
                        // The editor is closed whether the action succeeded, returned an error or
                        // threw.
                        clvm.CloseCommand.ExecuteInCallingThread(null);
                    }
                }
            }
            finally
            {
                // The UI is re-enabled before the reload. ShowListingTemplates disables and
                // re-enables it again on its own.
                IsUIEnabled = true;
            }
            // The reload keeps the selection, so the same templates stay selected and their error
            // messages can be seen.
            ShowListingTemplates(true);
            RecomputeCounts();
            // The count is put into errorSummary here. For example, "{0} listing templates could
            // not be duplicated." with 2 failures becomes "2 listing templates could not be
            // duplicated."
            DisplayResults(templatesInError, string.Format(errorSummary, templatesInError.Count), doneMessage);
        }

        #endregion

        #region Layout kept between sessions

        internal static double? GetLastUsedWidthOfSimpleEditor()
        {
            // These four methods delegate to the listings grid's static methods without any key of
            // their own, so both grids read and write the same stored widths.
            return ShowListingsViewModel.GetLastUsedWidthOfSimpleEditor();
        }

        internal static void SaveLastUsedWidthOfSimpleEditor(double width)
        {
            ShowListingsViewModel.SaveLastUsedWidthOfSimpleEditor(width);
        }

        internal static double? GetLastUsedWidthOfFoldersTabItem()
        {
            return ShowListingsViewModel.GetLastUsedWidthOfFoldersTabItem();
        }

        internal static void SaveLastUsedWidthOfFoldersTabItem(double width)
        {
            ShowListingsViewModel.SaveLastUsedWidthOfFoldersTabItem(width);
        }

        /// <summary>
        /// Stores a column's new position in the current view.
        /// </summary>
        internal void SetColumnDisplayIndex(string columnName, int displayIndex)
        {
            string newViewName;
            BLManager.SetColumnDisplayIndex(ViewTypeEnum.ListingTemplateView, SelectedViewName, columnName, displayIndex, this, out newViewName);
            // Moving a column of a system view saves a copy of the view, which becomes the current one.
            if (!string.IsNullOrWhiteSpace(newViewName))
            {
                SelectedViewName = newViewName;
            }
        }

        internal void SetColumnDisplayIndexes(Dictionary<string, int> columnDisplayIndexes)
        {
            // Each call can switch SelectedViewName to a new copy of the view. Columns handled
            // after the switch are stored in that copy.
            foreach (KeyValuePair<string, int> columnDisplayIndex in columnDisplayIndexes)
            {
                SetColumnDisplayIndex(columnDisplayIndex.Key, columnDisplayIndex.Value);
            }
        }

        #endregion

        #region Actions on the selected listing templates

        /// <summary>
        /// Copies the selected rows (all rows when none is selected) as tab-separated text, or as
        /// XML, to the clipboard.
        /// </summary>
        internal void SendToClipboard(System.Windows.Controls.Control grid, bool asXML, bool withHeader)
        {
            DataView dv = ListingTemplatesDataTable;
            if (dv == null)
            {
                return;
            }
            // The helper returns how many rows it copied, and that number is reported.
            int count = ClipboardHelper.CopyRows(grid, dv, SelectedListingTemplates, asXML, withHeader);
            ShowMessage(new InfoMessageType(count + " listing templates copied to the clipboard."));
        }

        /// <summary>
        /// Makes count copies of the one selected template.
        /// </summary>
        internal void DuplicateSelectedListingTemplate(int count)
        {
            // Exactly one template must be selected. An empty selection and a multiple selection
            // get the same message.
            if (SelectedListingTemplates == null || SelectedListingTemplates.Count != 1)
            {
                ShowMessage(new ErrorMessageType("Please select only one listing template that is to be duplicated."));
                return;
            }
            MassDuplicate(count);
        }

        /// <summary>
        /// Makes count copies of each selected template, each with a product of its own.
        /// </summary>
        internal void MassDuplicate(int count)
        {
            // The selection size times count is checked, so a user without bulk operations cannot
            // get past the limit by asking for many copies of a few templates.
            if (!CheckSelection((SelectedListingTemplates == null ? 0 : SelectedListingTemplates.Count) * count))
            {
                return;
            }
            // Captured by the lambda and counted across all templates. Copies made before a later
            // copy of the same template failed are still counted.
            int nbrCreated = 0;
            ProcessSelectedTemplates(ListingModesEnum.DuplicateTemplate, "Duplicating listing template {0}/{1}. Please stand by...",
                clvm =>
                {
                    // The first failed save stops the copies of that template and records its
                    // error. Copies already saved stay.
                    for (int i = 0; i < count; i++)
                    {
                        long newListingTemplateID;
                        if (!clvm.SaveListingOrTemplate(out newListingTemplateID, false, true, true))
                        {
                            return GetErrorMessage(clvm, "The listing template could not be duplicated.");
                        }
                        nbrCreated++;
                    }
                    return null;
                },
                "{0} listing templates could not be duplicated.", "Listing templates created.");
            // Shown after ProcessSelectedTemplates has set its own result message, so this count
            // is the message left on screen.
            if (nbrCreated > 0)
            {
                ShowMessage(new InfoMessageType(nbrCreated + " listing templates created."));
            }
        }

        /// <summary>
        /// Saves a listing made from each selected template, without sending it to eBay.
        /// </summary>
        private void SaveAsListing()
        {
            ProcessSelectedTemplates(ListingModesEnum.Create, "Saving listing {0}/{1} from the selected listing templates. Please stand by...",
                clvm =>
                {
                    long listingID;
                    // Create mode opens the template as a new listing, and the template itself is
                    // not saved. A false return is reported through GetErrorMessage.
                    return clvm.SaveListingOrTemplate(out listingID, false, true) ? null : GetErrorMessage(clvm, "The listing could not be saved.");
                },
                "Listings could not be saved from {0} listing templates.", "Listings saved from the selected listing templates.");
        }

        /// <summary>
        /// Has eBay check the listing each selected template makes, without listing it.
        /// </summary>
        private void VerifyWitheBay()
        {
            ProcessSelectedTemplates(ListingModesEnum.Create, "Verifying listing template {0}/{1} with eBay. Please stand by...",
                clvm => clvm.VerifyListing() ? null : GetErrorMessage(clvm, "eBay did not accept the listing."),
                "{0} listing templates did not pass eBay's verification.", "The selected listing templates passed eBay's verification.");
        }

        /// <summary>
        /// Lists each selected template on eBay, or schedules it, as chosen in clfsvm. Scheduled
        /// times are spaced by the chosen interval, moving on only after a success.
        /// </summary>
        internal void SubmitToeBayAsync(CreateListingForSchedulingViewModel clfsvm)
        {
            // The local variable is advanced by the lambda after each success, which is how
            // consecutive templates get spaced times.
            DateTime scheduledDateTime = clfsvm.ScheduledDateTime;
            ProcessSelectedTemplates(ListingModesEnum.Create, "Submitting listing template {0}/{1}. Please stand by...",
                clvm =>
                {
                    // Each new editor is given the dialog's scheduling choices, because the editor
                    // is created fresh for every template.
                    clvm.CreateListingForSchedulingViewModelObj.UseWLScheduling = clfsvm.UseWLScheduling;
                    clvm.CreateListingForSchedulingViewModelObj.UseeBayScheduling = clfsvm.UseeBayScheduling;
                    clvm.CreateListingForSchedulingViewModelObj.UseNoScheduling = clfsvm.UseNoScheduling;
                    clvm.CreateListingForSchedulingViewModelObj.ScheduledDateTime = scheduledDateTime;
                    long listingID;
                    if (!clvm.SubmitListingOrTemplate(out listingID, true))
                    {
                        return GetErrorMessage(clvm, "The listing could not be submitted.");
                    }
                    // The time moves only after a success. With a start of 10:00 and 15-minute
                    // steps, the first template gets 10:00. If the second fails at 10:15, the
                    // third is given 10:15.
                    scheduledDateTime = SchedulingIntervalType.Add(scheduledDateTime, clfsvm.SelectedSchedulingIntervalOption, clfsvm.SchedulingInterval);
                    return null;
                },
                "{0} listing templates could not be submitted.", "The selected listing templates were submitted.");
        }

        /// <summary>
        /// Applies the bulk edit dialog's text changes and its other choices (as the listings'
        /// bulk edit does) to each selected template and saves it.
        /// </summary>
        private void ApplyBulkChanges(BulkChangeViewModel bulkChangeViewModelObj)
        {
            if (bulkChangeViewModelObj == null)
            {
                return;
            }
            ProcessSelectedTemplates(ListingModesEnum.ReviseTemplate, "Applying bulk changes to listing template {0}/{1}. Please stand by...",
                clvm =>
                {
                    bool changed = BLManager.ProcessBulkEditsForTextFields(clvm, bulkChangeViewModelObj);
                    // The |= operator does not short-circuit, so ApplyToListing runs even when the
                    // text edits already made a change.
                    changed |= bulkChangeViewModelObj.ApplyToListing(clvm);
                    // A template with no changes is not saved, and it is not recorded as an error.
                    if (!changed)
                    {
                        return null;
                    }
                    long listingTemplateID;
                    return clvm.SaveListingOrTemplate(out listingTemplateID, false, true) ? null : GetErrorMessage(clvm, "The listing template could not be saved.");
                },
                "Bulk changes could not be applied to {0} listing templates.", "Bulk changes applied to the selected listing templates.");
        }

        /// <summary>
        /// Sets the chosen item specifics on each selected template: the first value of a name
        /// replaces its values, the others are added.
        /// </summary>
        internal void ApplyCIS(SelectCISViewModel selectCISViewModel)
        {
            // An empty choice returns without processing anything or showing a message.
            if (selectCISViewModel.SelectedCIS == null || selectCISViewModel.SelectedCIS.Count == 0)
            {
                return;
            }
            // Groups the chosen values by name, keeping their order. Rows (Color, Red), (Color,
            // Blue), (Size, M) become Color with Red and Blue, and Size with M.
            Dictionary<string, List<string>> namesAndValues = new Dictionary<string, List<string>>();
            foreach (DataRowView selectedCIS in selectCISViewModel.SelectedCIS)
            {
                string name = selectedCIS["CISName"] as string;
                if (!namesAndValues.ContainsKey(name))
                {
                    namesAndValues.Add(name, new List<string>());
                }
                namesAndValues[name].Add(selectedCIS["CISValue"] as string);
            }

            ProcessSelectedTemplates(ListingModesEnum.ReviseTemplate, "Applying the selected item specifics to listing template {0}/{1}. Please stand by...",
                clvm =>
                {
                    bool changed = false;
                    foreach (KeyValuePair<string, List<string>> nameAndValues in namesAndValues)
                    {
                        bool isFirstValue = true;
                        foreach (string value in nameAndValues.Value)
                        {
                            bool skipped;
                            // The CLEAR_ALL_VALUES marker is passed as an empty string. Any other
                            // value is passed as it is.
                            clvm.ItemSpecificsViewModelObj.AddCustomItemSpecifics(nameAndValues.Key,
                                value.Equals(MainNonUIConstantsType.CLEAR_ALL_VALUES) ? string.Empty : value,
                                CISNameChangeMode.AddOrChange,
                                isFirstValue ? CISValuesChangeMode.AddAfterClearingAllExistingValues : CISValuesChangeMode.AddWithoutClearingAnyExistingValue,
                                out skipped);
                            isFirstValue = false;
                            // A template is saved only if at least one call did not report the
                            // value as skipped.
                            changed |= !skipped;
                        }
                    }
                    if (!changed)
                    {
                        return null;
                    }
                    long listingTemplateID;
                    return clvm.SaveListingOrTemplate(out listingTemplateID, false, true) ? null : GetErrorMessage(clvm, "The listing template could not be saved.");
                },
                "The item specifics could not be applied to {0} listing templates.", "The item specifics were applied to the selected listing templates.");
        }

        /// <summary>
        /// Runs the search and replace rows (where, search for, replace with) over each selected
        /// template in the background. "where" names Title, Sub Title, Description, Condition
        /// Description or SKU; anything else is a custom field.
        /// </summary>
        internal void DoSearchReplace(DataTable dtSearchReplace)
        {
            BackgroundWorker bw = this.CreateBackgroundWorker();
            // The table is passed as the worker's argument, and the whole per-template pass runs
            // on the worker thread.
            bw.DoWork += (sender, e) => DoSearchReplaceInBG(e.Argument as DataTable);
            bw.RunWorkerAsync(dtSearchReplace);
        }

        private void DoSearchReplaceInBG(DataTable dtSearchReplace)
        {
            ProcessSelectedTemplates(ListingModesEnum.ReviseTemplate, "Applying search / replace to listing template {0}/{1}. Please stand by...",
                clvm =>
                {
                    bool changed = false;
                    ProductEditorViewModel pevm = clvm.ProductEditorViewModelObj;
                    foreach (DataRow dr in dtSearchReplace.Rows)
                    {
                        // The columns are read by position: where, search for, replace with.
                        string searchWhere = dr[0] as string;
                        string searchFor = dr[1] as string;
                        string replaceWith = dr[2] as string;
                        // A row with a blank search text is ignored.
                        if (string.IsNullOrWhiteSpace(searchFor))
                        {
                            continue;
                        }
                        // A blank replacement, including one made only of spaces, is turned into
                        // the empty string, so the matched text is removed.
                        if (string.IsNullOrWhiteSpace(replaceWith))
                        {
                            replaceWith = string.Empty;
                        }
                        // Environment.NewLine in both texts becomes "\n" before matching.
                        searchFor = searchFor.Replace(Environment.NewLine, "\n");
                        replaceWith = replaceWith.Replace(Environment.NewLine, "\n");

                        string newValue;
                        // The rows are applied in order, each on the result of the earlier ones.
                        // Rows "a"→"b" and then "b"→"c" turn "a" into "c".
                        if (searchWhere.Equals("Title"))
                        {
                            if (Replace(pevm.ProductTitle, searchFor, replaceWith, out newValue)) { pevm.ProductTitle = newValue; changed = true; }
                        }
                        else if (searchWhere.Equals("Sub Title"))
                        {
                            if (Replace(pevm.SubTitle, searchFor, replaceWith, out newValue)) { pevm.SubTitle = newValue; changed = true; }
                        }
                        else if (searchWhere.Equals("Description"))
                        {
                            if (Replace(pevm.Description, searchFor, replaceWith, out newValue)) { pevm.Description = newValue; changed = true; }
                        }
                        else if (searchWhere.Equals("Condition Description"))
                        {
                            if (Replace(pevm.ConditionDescription, searchFor, replaceWith, out newValue)) { pevm.ConditionDescription = newValue; changed = true; }
                        }
                        else if (searchWhere.Equals("SKU"))
                        {
                            if (Replace(pevm.SKU, searchFor, replaceWith, out newValue)) { pevm.SKU = newValue; changed = true; }
                        }
                        else
                        {
                            // Any other "where" value is used as a custom field name, and its
                            // value is read, replaced and written back.
                            if (Replace(pevm.CustomFieldValuesEditorViewModelObj.GetCustomFieldValue(searchWhere), searchFor, replaceWith, out newValue))
                            {
                                pevm.CustomFieldValuesEditorViewModelObj.SetCustomFieldValue(searchWhere, newValue);
                                changed = true;
                            }
                        }
                    }
                    if (!changed)
                    {
                        return null;
                    }
                    long listingTemplateID;
                    return clvm.SaveListingOrTemplate(out listingTemplateID, false, true) ? null : GetErrorMessage(clvm, "The listing template could not be saved.");
                },
                "Search / replace could not be applied to {0} listing templates.", "Search / replace applied to the selected listing templates.");
        }

        /// <summary>
        /// False when the text does not hold searchFor (case-sensitive).
        /// </summary>
        private static bool Replace(string text, string searchFor, string replaceWith, out string newValue)
        {
            newValue = text;
            // Both tests are ordinal and case-sensitive. A null or empty text counts as no match,
            // and newValue stays as it was.
            if (string.IsNullOrEmpty(text) || !text.Contains(searchFor))
            {
                return false;
            }
            // Every occurrence is replaced. In "Red red Red", searching for "Red" and replacing it
            // with "Blue" gives "Blue red Blue".
            newValue = text.Replace(searchFor, replaceWith);
            return true;
        }

        /// <summary>
        /// Deletes the selected templates with their item specifics, variations, compatibilities
        /// and other data.
        /// </summary>
        internal void DeleteListingTemplates()
        {
            if (!CheckSelection(SelectedListingTemplates == null ? 0 : SelectedListingTemplates.Count))
            {
                return;
            }
            // There is no shutdown check and no per-template catch. An exception stops the loop,
            // and after the finally the reload and the message below are skipped.
            List<long> ids = GetSelectedIDs();
            IsUIEnabled = false;
            try
            {
                int count = 0;
                foreach (long id in ids)
                {
                    count++;
                    ShowMessage(new InfoMessageType("Deleting listing template " + count + "/" + ids.Count + ". Please stand by..."));
                    // The template's related data is deleted first, and then the template row
                    // itself.
                    DbManager.DeleteAllListingTemplateRelatedData(id);
                    DbManager.DeleteListingTemplateByID(id);
                }
            }
            finally
            {
                IsUIEnabled = true;
            }
            // The selection is not kept, because the deleted rows are gone.
            ShowListingTemplates(false);
            RecomputeCounts();
            ShowMessage(new InfoMessageType(ids.Count + " listing templates deleted."));
        }

        /// <summary>
        /// Opens the export of the selected templates to a CSV file.
        /// </summary>
        internal void ExportSelectedListingTemplates(string csvFileName)
        {
            if (!CheckSelection(SelectedListingTemplates == null ? 0 : SelectedListingTemplates.Count))
            {
                return;
            }
            // The export is handed only the IDs. The new view model, added through AddViewModel,
            // does the writing.
            ExportListingTemplatesDataAsCSVViewModel vm = new ExportListingTemplatesDataAsCSVViewModel(this, csvFileName, GetSelectedIDs());
            AddViewModel(vm);
        }

        internal void SetAutoListRuleOnSelectedListings(long ruleID)
        {
            if (!CheckSelection(SelectedListingTemplates == null ? 0 : SelectedListingTemplates.Count))
            {
                return;
            }
            // One database call covers all selected IDs. The reload keeps the selection so the
            // changed rows stay highlighted.
            DbManager.SetAutoListRuleOnListingTemplates(ruleID, GetSelectedIDs());
            ShowListingTemplates(true);
            ShowMessage(new InfoMessageType("Auto list rule set on the selected listing templates."));
        }

        internal void RemoveAutoListRuleFromSelectedTemplates()
        {
            if (!CheckSelection(SelectedListingTemplates == null ? 0 : SelectedListingTemplates.Count))
            {
                return;
            }
            // One call removes the rule from every selected template. Unlike deletion, no folder
            // counts are recomputed here.
            DbManager.RemoveAutoListRuleOnListingTemplates(GetSelectedIDs());
            ShowListingTemplates(true);
            ShowMessage(new InfoMessageType("Auto list rule removed from the selected listing templates."));
        }

        #endregion
    }
}
