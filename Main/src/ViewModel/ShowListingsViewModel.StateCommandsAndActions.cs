/*
 * Keeps the state of a listings grid and runs the commands that act on the rows selected in it.
 * The grid is filled by appending a stored where clause and its positional parameters to the
 * selected view's SQL. The sort is then applied, a grid-only message column is added, and a reload
 * can keep the selection by matching ListingID. The long actions share one pattern: disable the
 * UI, walk SelectedListings with progress messages, stop on shutdown, and collect per-listing
 * errors keyed by ListingID. DisplayListingsInError then writes those errors into the rows.
 * Revisions work through a CreateListingViewModel opened in Revise mode for each listing and
 * closed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Common;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// The listings grid of the manage-listings screen: which listings it shows (where clause,
    /// view, sort), the selection the views hand in, and the commands that act on that selection.
    /// </summary>
    public partial class ShowListingsViewModel : BaseViewModel
    {
        #region Constants
        /// <summary>
        /// Grid-only column that carries the outcome of the last action on a row. It is not read
        /// from the database, so sorting on it needs no reload.
        /// </summary>
        internal const string SYSTEM_MESSAGE = "SystemMessage";

        /// <summary>
        /// Most listings that may be opened on eBay by one action.
        /// </summary>
        private const int MAX_VIEW_ITEMS_PER_ACTION = 10;
        #endregion

        #region Fields
        /// <summary>
        /// Rows of the DataView currently shown; ShowListingsInternal reads this field before a
        /// reload to find which ListingIDs to select again.
        /// </summary>
        private List<DataRowView> _selectedListings;
        /// <summary>
        /// Backing field of ListingsDataTable; ApplySort also writes it directly, before
        /// ShowListingsInternal assigns the same view through the property.
        /// </summary>
        private DataView _listingsDataTable;
        /// <summary>
        /// Starts true; each long action sets it false and puts it back in a finally block, so an
        /// exception does not leave the screen disabled.
        /// </summary>
        private bool _isUIEnabled = true;
        private string _selectedViewName;
        private string _currentSortColumns;
        /// <summary>
        /// Filter set by Initialize and kept, so every later reload (refresh, duplicate, bulk
        /// edits) shows the same subset of listings.
        /// </summary>
        private string _whereClause;
        private List<object> _whereClauseParameters;
        private bool _inRefreshSelectedListings;
        private readonly FolderTypeEnum _folderType = FolderTypeEnum.Listings;
        /// <summary>
        /// Cancelled in Cleanup when it has been created; it stays null otherwise and Cleanup then
        /// skips it.
        /// </summary>
        private CancellationTokenSource cts;
        private Task qlInitTask;
        private QuickListerViewModel _quickListerViewModelObj;
        /// <summary>
        /// Holds the name of a Visibility value rather than the enum, so the editor starts as
        /// "Collapsed" until ShowQuickListerEditor is set.
        /// </summary>
        private string _quickListerViewModelObjVisibility = Visibility.Collapsed.ToString();
        private bool _showQuickListerEditor;
        private SelectUserManagedUserFolderViewModel _selectUserManagedUserFolderViewModelObj;
        /// <summary>
        /// Same string form as the quick editor's visibility; the folder picker starts collapsed.
        /// </summary>
        private string _selectUserManagedUserFolderViewModelObjVisibility = Visibility.Collapsed.ToString();

        /// <summary>
        /// Built once per instance from the subscriber limit; shown when a user without bulk
        /// operations selects more listings than that limit allows.
        /// </summary>
        internal string bulkOperationRestrictedMessage = "Since your subscription level does not allow you to use this feature, " +
            "you are restricted to select a maximum of " + MainNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_FOR_NON_SUBSCRIBER + " listings";

        /// <summary>
        /// Each command field stays null until its property is first read; the property then
        /// creates the RelayCommand once and returns the same instance from then on.
        /// </summary>
        private RelayCommand _refreshViewCommand;
        private RelayCommand _viewSelectedListingsOneBayCommand;
        private RelayCommand _refreshSelectedListingsCommand;
        private RelayCommand _refreshBestOffersCommand;
        private RelayCommand _showBestOffersCommand;
        private RelayCommand _sendToTwitterCommand;
        private RelayCommand _showeBayFeesCommand;
        private RelayCommand _refresheBayFeesCommand;
        private RelayCommand _manageViewsCommand;
        private RelayCommand _showSalesCommand;
        private RelayCommand _archiveSelectedListingsCommand;
        private RelayCommand _unArchiveSelectedListingsCommand;
        private RelayCommand _saveAsTemplateCommand;
        private RelayCommand _addToFolderCommand;
        private RelayCommand _removeFromFolderCommand;
        private RelayCommand _selectFolderCommand;
        private RelayCommand _markAsSoldOffeBayCommand;
        private RelayCommand _updateSelectedActiveListingsByReapplyingAdTemplateCommand;
        private RelayCommand _verifyWitheBayCommand;
        private RelayCommand _applyBulkChangesCommand;
        private RelayCommand _bulkApplyReasonForEndingListingsCommand;
        private RelayCommand _updateImagesOneBayCommand;
        private RelayCommand _reApplyShippingProfileCommand;
        private RelayCommand _addToWaitingToUploadCommand;
        private RelayCommand _removeFromWaitingToUploadCommand;
        private RelayCommand _sendToShopifyCommand;
        private RelayCommand _sendToEtsyCommand;
        #endregion

        #region Constructor
        /// <summary>
        /// The owner receives the messages this grid reports through Owner.Message and, when it is
        /// a ManageListingsViewModel, the count recomputations.
        /// </summary>
        public ShowListingsViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Listings";
            // Created at construction so the quick editor already exists when
            // ShowQuickListerEditor is turned on and asks it to load a listing.
            this.QuickListerViewModelObj = new QuickListerViewModel(this, true, false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The rows selected in the grid. The views replace the whole list on every selection
        /// change; the quick editor then follows the first selected listing.
        /// </summary>
        public List<DataRowView> SelectedListings
        {
            get { return _selectedListings; }
            set
            {
                // The new list is stored and announced before the editor is refreshed, so the
                // refresh below works on the new selection rather than the previous one.
                SetNotifyingProperty(() => SelectedListings, ref _selectedListings, value);
                // While the editor is hidden, nothing is loaded on selection changes; turning it
                // on later loads the current selection through ShowQuickListerEditor's setter.
                if (ShowQuickListerEditor)
                {
                    ShowCurrentListingInQuickListingEditor();
                }
            }
        }

        /// <summary>
        /// The listings the grid shows.
        /// </summary>
        public DataView ListingsDataTable
        {
            get { return _listingsDataTable; }
            set { SetNotifyingProperty(() => ListingsDataTable, ref _listingsDataTable, value); }
        }

        /// <summary>
        /// Turned off by each long action, so the bound controls cannot start a second action on
        /// the same selection while one runs.
        /// </summary>
        public bool IsUIEnabled
        {
            get { return _isUIEnabled; }
            set { SetNotifyingProperty(() => IsUIEnabled, ref _isUIEnabled, value); }
        }

        /// <summary>
        /// The listing view (set of columns) the grid shows. Column widths, headers and the saved
        /// sort are kept per view.
        /// </summary>
        public string SelectedViewName
        {
            get { return _selectedViewName; }
            set { SetNotifyingProperty(() => SelectedViewName, ref _selectedViewName, value); }
        }

        /// <summary>
        /// The sort the user picked on the grid's headers, e.g. "[Title],[Price] DESC". It is
        /// applied on the next load of the listings.
        /// </summary>
        public string CurrentSortColumns
        {
            get { return _currentSortColumns; }
            set { SetNotifyingProperty(() => CurrentSortColumns, ref _currentSortColumns, value); }
        }

        /// <summary>
        /// Read-only view of the restriction message, for bindings.
        /// </summary>
        public string BulkOperationRestrictedMessage
        {
            get { return bulkOperationRestrictedMessage; }
        }

        public QuickListerViewModel QuickListerViewModelObj
        {
            get { return _quickListerViewModelObj; }
            set { SetNotifyingProperty(() => QuickListerViewModelObj, ref _quickListerViewModelObj, value); }
        }

        public string QuickListerViewModelObjVisibility
        {
            get { return _quickListerViewModelObjVisibility; }
            set { SetNotifyingProperty(() => QuickListerViewModelObjVisibility, ref _quickListerViewModelObjVisibility, value); }
        }

        /// <summary>
        /// Shows or hides the quick editor beside the grid. When shown, it loads the first selected
        /// listing.
        /// </summary>
        public bool ShowQuickListerEditor
        {
            get { return _showQuickListerEditor; }
            set
            {
                SetNotifyingProperty(() => ShowQuickListerEditor, ref _showQuickListerEditor, value);
                // Converted to the Visibility name because the bound property is a string; false
                // collapses the editor without unloading its listing.
                QuickListerViewModelObjVisibility = (value ? Visibility.Visible : Visibility.Collapsed).ToString();
                if (value)
                {
                    // Only showing the editor loads a listing; hiding it leaves the editor's
                    // content as it was.
                    ShowCurrentListingInQuickListingEditor();
                }
            }
        }

        public SelectUserManagedUserFolderViewModel SelectUserManagedUserFolderViewModelObj
        {
            get { return _selectUserManagedUserFolderViewModelObj; }
            set { SetNotifyingProperty(() => SelectUserManagedUserFolderViewModelObj, ref _selectUserManagedUserFolderViewModelObj, value); }
        }

        public string SelectUserManagedUserFolderViewModelObjVisibility
        {
            get { return _selectUserManagedUserFolderViewModelObjVisibility; }
            set { SetNotifyingProperty(() => SelectUserManagedUserFolderViewModelObjVisibility, ref _selectUserManagedUserFolderViewModelObjVisibility, value); }
        }
        #endregion

        #region Features available to the user
        /// <summary>
        /// Each feature flag is read from the main window every time it is asked for, so a change
        /// of subscription applies without recreating this view model.
        /// </summary>
        internal static bool IsBulkOperationsAvailableToUser
        {
            get { return MainWindowViewModel.Instance.IsBulkOperationsAvailableToUser; }
        }

        internal static bool IsListingAndFeedbackAutomationRulesAvailableToUser
        {
            get { return MainWindowViewModel.Instance.IsListingAndFeedbackAutomationRulesAvailableToUser; }
        }

        internal bool IsSalesPromotionAvailableToUser
        {
            get { return MainWindowViewModel.Instance.IsSalesPromotionAvailableToUser; }
        }

        private bool IsUserDefinedFoldersAvailableToUser
        {
            get { return MainWindowViewModel.Instance.IsUserDefinedFoldersAvailableToUser; }
        }

        private bool IsListingTemplatesAvailableToUser
        {
            get { return MainWindowViewModel.Instance.IsListingTemplatesAvailableToUser; }
        }

        private bool IsCustomDataExportAsFlatFilesForOtherECommerceSitesAvailableToUser
        {
            get { return MainWindowViewModel.Instance.IsCustomDataExportAsFlatFilesForOtherECommerceSitesAvailableToUser; }
        }

        private bool IsADTemplatesAvailableToUser
        {
            get { return MainWindowViewModel.Instance.IsADTemplatesAvailableToUser; }
        }
        #endregion

        #region Commands
        public RelayCommand RefreshViewCommand
        {
            get
            {
                if (_refreshViewCommand == null)
                {
                    // Runs on the thread pool and returns at once; ShowListings disables the UI
                    // while loading, and the folder counts are recomputed only after the reload
                    // finishes.
                    _refreshViewCommand = new RelayCommand(param => Task.Run(() => { ShowListings(); RecomputeCounts(); }));
                }
                return _refreshViewCommand;
            }
        }

        public RelayCommand ViewSelectedListingsOneBayCommand
        {
            get
            {
                if (_viewSelectedListingsOneBayCommand == null)
                {
                    // Runs on the calling thread, not through Task.Run like the bulk revisions.
                    _viewSelectedListingsOneBayCommand = new RelayCommand(param => ViewSelectedListingsOneBay());
                }
                return _viewSelectedListingsOneBayCommand;
            }
        }

        public RelayCommand RefreshSelectedListingsCommand
        {
            get
            {
                if (_refreshSelectedListingsCommand == null)
                {
                    // The only command here with a CanExecute check; the others are always enabled
                    // and check the selection when run.
                    _refreshSelectedListingsCommand = new RelayCommand(param => RefreshSelectedListings(), param => CanRefreshSelectedListings());
                }
                return _refreshSelectedListingsCommand;
            }
        }

        public RelayCommand RefreshBestOffersCommand
        {
            get
            {
                if (_refreshBestOffersCommand == null)
                {
                    _refreshBestOffersCommand = new RelayCommand(param => RefreshBestOffers());
                }
                return _refreshBestOffersCommand;
            }
        }

        public RelayCommand ShowBestOffersCommand
        {
            get
            {
                if (_showBestOffersCommand == null)
                {
                    _showBestOffersCommand = new RelayCommand(param => ShowBestOffers());
                }
                return _showBestOffersCommand;
            }
        }

        public RelayCommand SendToTwitterCommand
        {
            get
            {
                if (_sendToTwitterCommand == null)
                {
                    _sendToTwitterCommand = new RelayCommand(param => SendToTwitter());
                }
                return _sendToTwitterCommand;
            }
        }

        public RelayCommand ShoweBayFeesCommand
        {
            get
            {
                if (_showeBayFeesCommand == null)
                {
                    _showeBayFeesCommand = new RelayCommand(param => ShoweBayFees());
                }
                return _showeBayFeesCommand;
            }
        }

        public RelayCommand RefresheBayFeesCommand
        {
            get
            {
                if (_refresheBayFeesCommand == null)
                {
                    _refresheBayFeesCommand = new RelayCommand(param => RefresheBayFees());
                }
                return _refresheBayFeesCommand;
            }
        }

        public RelayCommand ManageViewsCommand
        {
            get
            {
                if (_manageViewsCommand == null)
                {
                    _manageViewsCommand = new RelayCommand(param => ManageViews());
                }
                return _manageViewsCommand;
            }
        }

        public RelayCommand ShowSalesCommand
        {
            get
            {
                if (_showSalesCommand == null)
                {
                    _showSalesCommand = new RelayCommand(param => ShowSales());
                }
                return _showSalesCommand;
            }
        }

        public RelayCommand ArchiveSelectedListingsCommand
        {
            get
            {
                if (_archiveSelectedListingsCommand == null)
                {
                    // Archive and unarchive share one method; the flag picks the direction.
                    _archiveSelectedListingsCommand = new RelayCommand(param => ArchiveSelectedListings(true));
                }
                return _archiveSelectedListingsCommand;
            }
        }

        public RelayCommand UnArchiveSelectedListingsCommand
        {
            get
            {
                if (_unArchiveSelectedListingsCommand == null)
                {
                    _unArchiveSelectedListingsCommand = new RelayCommand(param => ArchiveSelectedListings(false));
                }
                return _unArchiveSelectedListingsCommand;
            }
        }

        public RelayCommand SaveAsTemplateCommand
        {
            get
            {
                if (_saveAsTemplateCommand == null)
                {
                    // Runs on the calling thread.
                    _saveAsTemplateCommand = new RelayCommand(param => SaveAsTemplate());
                }
                return _saveAsTemplateCommand;
            }
        }

        public RelayCommand AddToFolderCommand
        {
            get
            {
                if (_addToFolderCommand == null)
                {
                    _addToFolderCommand = new RelayCommand(param => AddToFolder());
                }
                return _addToFolderCommand;
            }
        }

        public RelayCommand RemoveFromFolderCommand
        {
            get
            {
                if (_removeFromFolderCommand == null)
                {
                    _removeFromFolderCommand = new RelayCommand(param => RemoveFromFolder());
                }
                return _removeFromFolderCommand;
            }
        }

        /// <summary>
        /// Run by the folder picker once the user has chosen the folder to add the selected
        /// listings to, or remove them from.
        /// </summary>
        public RelayCommand SelectFolderCommand
        {
            get
            {
                if (_selectFolderCommand == null)
                {
                    _selectFolderCommand = new RelayCommand(param => SelectFolder());
                }
                return _selectFolderCommand;
            }
        }

        public RelayCommand MarkAsSoldOffeBayCommand
        {
            get
            {
                if (_markAsSoldOffeBayCommand == null)
                {
                    _markAsSoldOffeBayCommand = new RelayCommand(param => MarkAsSoldOffeBay());
                }
                return _markAsSoldOffeBayCommand;
            }
        }

        public RelayCommand UpdateSelectedActiveListingsByReapplyingAdTemplateCommand
        {
            get
            {
                if (_updateSelectedActiveListingsByReapplyingAdTemplateCommand == null)
                {
                    // Executed on the thread pool so the per-listing eBay calls do not block the
                    // UI thread; the progress messages come from that worker.
                    _updateSelectedActiveListingsByReapplyingAdTemplateCommand = new RelayCommand(param => Task.Run(() => UpdateSelectedActiveListingsByReapplyingAdTemplate()));
                }
                return _updateSelectedActiveListingsByReapplyingAdTemplateCommand;
            }
        }

        public RelayCommand VerifyWitheBayCommand
        {
            get
            {
                if (_verifyWitheBayCommand == null)
                {
                    // Verification runs on the thread pool; each listing is checked in turn inside
                    // VerifyWitheBay.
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
                    // A parameter of any other type becomes null, and ApplyBulkChanges then
                    // returns without doing anything.
                    _applyBulkChangesCommand = new RelayCommand(param => ApplyBulkChanges(param as BulkChangeViewModel));
                }
                return _applyBulkChangesCommand;
            }
        }

        /// <summary>
        /// Takes the reason (an EndReasonCodeType) chosen in the end-listings dialog.
        /// </summary>
        public RelayCommand BulkApplyReasonForEndingListingsCommand
        {
            get
            {
                if (_bulkApplyReasonForEndingListingsCommand == null)
                {
                    // The parameter is unboxed inside the task, so it must be an EndReasonCodeType
                    // value; anything else throws there instead of ending listings.
                    _bulkApplyReasonForEndingListingsCommand = new RelayCommand(param => Task.Run(() => EndSelectedListings((EndReasonCodeType)param)));
                }
                return _bulkApplyReasonForEndingListingsCommand;
            }
        }

        /// <summary>
        /// Uploads the pictures of each selected Active listing again and revises it on eBay.
        /// </summary>
        public RelayCommand UpdateImagesOneBayCommand
        {
            get
            {
                if (_updateImagesOneBayCommand == null)
                {
                    // UploadPicturesOfListing is the preparation step that
                    // ReviseSelectedActiveListings runs on each listing before submitting it.
                    _updateImagesOneBayCommand = new RelayCommand(param => Task.Run(() => ReviseSelectedActiveListings("Updating images on eBay for", UploadPicturesOfListing)));
                }
                return _updateImagesOneBayCommand;
            }
        }

        /// <summary>
        /// Applies each selected Active listing's shipping profile to it again and revises it on
        /// eBay, so that changes made to the profile reach the listing.
        /// </summary>
        public RelayCommand ReApplyShippingProfileCommand
        {
            get
            {
                if (_reApplyShippingProfileCommand == null)
                {
                    // ReApplyShippingProfile is the preparation step; a listing whose stored
                    // profile cannot be selected is reported, not revised.
                    _reApplyShippingProfileCommand = new RelayCommand(param => Task.Run(() => ReviseSelectedActiveListings("Re-applying the shipping profile to", ReApplyShippingProfile)));
                }
                return _reApplyShippingProfileCommand;
            }
        }

        /// <summary>
        /// Has the selected saved WL listings uploaded by the WL scheduler now.
        /// </summary>
        public RelayCommand AddToWaitingToUploadCommand
        {
            get
            {
                if (_addToWaitingToUploadCommand == null)
                {
                    // The current UTC time is a schedule time that has already come, so the
                    // scheduler picks these listings up on its next pass; runs on the calling
                    // thread.
                    _addToWaitingToUploadCommand = new RelayCommand(param => SetWLScheduleTime(DateTime.UtcNow, "added to the listings waiting to upload"));
                }
                return _addToWaitingToUploadCommand;
            }
        }

        /// <summary>
        /// Takes the selected WL listings off the scheduler: they stay saved, not uploaded.
        /// </summary>
        public RelayCommand RemoveFromWaitingToUploadCommand
        {
            get
            {
                if (_removeFromWaitingToUploadCommand == null)
                {
                    // END_OF_CENTURY is far enough ahead that the scheduler never reaches it,
                    // which keeps the listings saved.
                    _removeFromWaitingToUploadCommand = new RelayCommand(param => SetWLScheduleTime(MainNonUIConstantsType.END_OF_CENTURY, "removed from the listings waiting to upload"));
                }
                return _removeFromWaitingToUploadCommand;
            }
        }

        /// <summary>
        /// Creates a product in the Shopify store for each selected listing.
        /// </summary>
        public RelayCommand SendToShopifyCommand
        {
            get
            {
                if (_sendToShopifyCommand == null)
                {
                    // Shopify calls run on the thread pool; the API manager is created inside that
                    // task.
                    _sendToShopifyCommand = new RelayCommand(param => Task.Run(() => SendToShopify()));
                }
                return _sendToShopifyCommand;
            }
        }

        /// <summary>
        /// Creates a listing in the Etsy shop for each selected listing.
        /// </summary>
        public RelayCommand SendToEtsyCommand
        {
            get
            {
                if (_sendToEtsyCommand == null)
                {
                    // Etsy calls run on the thread pool, like the Shopify export.
                    _sendToEtsyCommand = new RelayCommand(param => Task.Run(() => SendToEtsy()));
                }
                return _sendToEtsyCommand;
            }
        }
        #endregion

        #region Showing the listings
        /// <summary>
        /// Sets what the grid shows and, when showListings is true, loads it. The where clause is
        /// added to the listings view's own conditions; its parameters are @p1, @p2, ... in order.
        /// </summary>
        internal void Initialize(string whereClause, List<object> whereClauseParameters, string viewName, bool showListings)
        {
            // Passes a null sort, so the sort already picked on the grid is kept.
            Initialize(whereClause, whereClauseParameters, viewName, null, showListings);
        }

        internal void Initialize(string whereClause, List<object> whereClauseParameters, string viewName, string sortColumns, bool showListings)
        {
            // Stored even when showListings is false, so a later ShowListings or refresh uses the
            // new filter.
            _whereClause = whereClause;
            _whereClauseParameters = whereClauseParameters;
            // A null view name keeps the current view; an empty string would replace it.
            if (viewName != null)
            {
                SelectedViewName = viewName;
            }
            if (sortColumns != null)
            {
                CurrentSortColumns = sortColumns;
            }
            // Passing false lets a caller set the filter and view first and load once later.
            if (showListings)
            {
                ShowListings();
            }
        }

        /// <summary>
        /// Reloads the grid with the UI disabled. With retainSelection the rows of the listings
        /// that were selected stay selected after the reload.
        /// </summary>
        internal void ShowListings(bool retainSelection = false)
        {
            // Errors become a message on the owner instead of reaching the caller; this matters
            // because RefreshViewCommand runs this on a thread pool task nobody waits on.
            IsUIEnabled = false;
            try
            {
                ShowListingsInternal(retainSelection);
            }
            catch (Exception exc)
            {
                Owner.Message = new ErrorMessageType(exc.Message);
            }
            finally
            {
                IsUIEnabled = true;
            }
        }

        private void ShowListingsInternal(bool retainSelection)
        {
            // The where clause is appended with AND, so the view SQL must already end in a
            // condition. The parentheses keep an OR inside the filter: "Status = @p1 OR Status =
            // @p2" becomes "... AND (Status = @p1 OR Status = @p2)".
            string sql = DbManager.GetListingsViewSQL(SelectedViewName);
            if (!string.IsNullOrWhiteSpace(_whereClause))
            {
                sql += " AND (" + _whereClause + ")";
            }
            DbParameter[] parameters = null;
            // With no parameters the query runs with a null parameter array.
            if (_whereClauseParameters != null && _whereClauseParameters.Count > 0)
            {
                // One parameter per value. For example, the list {"Active", 5} gives @p1 =
                // "Active" and @p2 = 5.
                parameters = DbManager.GetDbParameters(_whereClauseParameters.Count);
                for (int i = 0; i < _whereClauseParameters.Count; i++)
                {
                    // A null value is sent as DBNull.Value, which is how ADO.NET parameters carry
                    // SQL NULL; a plain null would not be sent as NULL.
                    parameters[i].Value = _whereClauseParameters[i] ?? DBNull.Value;
                }
            }
            DataTable dt = DbManager.ExecuteSelectSQL(sql, parameters);
            // A null result is reported as a database error, and the grid keeps the rows it had.
            if (dt == null)
            {
                Owner.Message = new ErrorMessageType("Database error. The listings could not be read.");
                return;
            }
            dt.TableName = Main.DatabaseManager.TableNamesEnum.Listing.ToString();
            AddCustomFields(dt);
            // Added only when the query did not already return it, since adding a column with an
            // existing name throws.
            if (!dt.Columns.Contains(SYSTEM_MESSAGE))
            {
                dt.Columns.Add(SYSTEM_MESSAGE, typeof(string));
            }
            // Marks every row Unchanged after the column was added, so the only changes tracked
            // later are the grid's own edits, which the actions accept again.
            dt.AcceptChanges();

            DataView dv = dt.AsDataView();
            // Sorted before the view is published, so the grid never shows the unsorted rows.
            ApplySort(dv);

            // The IDs are collected from the old rows before the new view replaces them; the
            // HashSet makes each later lookup cheap and merges duplicates.
            HashSet<long> selectedIDs = new HashSet<long>();
            if (retainSelection && _selectedListings != null)
            {
                foreach (DataRowView drv in _selectedListings)
                {
                    if (drv != null)
                    {
                        // Convert.ToInt64 accepts the column as int or long.
                        selectedIDs.Add(Convert.ToInt64(drv["ListingID"]));
                    }
                }
            }

            // Published before the selection is rebuilt, so the rows put into SelectedListings
            // belong to the view the grid shows.
            ListingsDataTable = dv;

            List<DataRowView> newSelection = new List<DataRowView>();
            // Listings that no longer match the filter drop out. Example: 3 and 7 were selected
            // and the reload returns 3 and 9, so the new selection holds only the row of 3.
            if (selectedIDs.Count > 0)
            {
                foreach (DataRowView drv in dv)
                {
                    if (selectedIDs.Contains(Convert.ToInt64(drv["ListingID"])))
                    {
                        newSelection.Add(drv);
                    }
                }
            }
            // Always assigned, even when empty, so no row of the discarded table stays selected;
            // this also refreshes the quick editor when it is shown.
            SelectedListings = newSelection;
        }

        /// <summary>
        /// The sort picked on the grid's headers wins; without one, the sort saved for the view
        /// (or the newest-first default) is used. The sort in force is saved for the view.
        /// </summary>
        private void ApplySort(DataView dv)
        {
            // Tracks whether the header sort took effect; it stays false when there is none or
            // when setting it throws.
            bool applied = false;
            if (!string.IsNullOrWhiteSpace(CurrentSortColumns))
            {
                try
                {
                    // Setting DataView.Sort throws when the string names a column the table lacks
                    // or cannot be parsed, for example after switching to a view without that
                    // column.
                    dv.Sort = CurrentSortColumns;
                    applied = true;
                }
                catch (Exception)
                {
                    // a column of the picked sort is not in this view: fall back to the saved sort
                }
            }
            if (!applied)
            {
                ApplyCurrentSortColumns(dv);
            }
            // Assigned to the field without notification; ShowListingsInternal publishes the view
            // through the property afterwards.
            _listingsDataTable = dv;
            // Runs after either sort was applied, so what is saved is the sort actually in force.
            SaveCurrentSortColumns();
        }

        /// <summary>
        /// Re-reads one listing and copies its values into its row of the grid.
        /// </summary>
        internal void RefreshSpecifiedListingFromDB(long listingID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // When nothing has been loaded yet there is no row to update.
            DataView dv = ListingsDataTable;
            if (dv == null)
            {
                return;
            }
            // Read with the current view name so the columns match the grid's; the optional
            // connection and transaction let a caller read inside its own transaction.
            DataTable dtListing = DbManager.GetListingByListingID(listingID, SelectedViewName, false, dbConnection, dbTransaction);
            // A listing that can no longer be read leaves its grid row as it was.
            if (dtListing == null || dtListing.Rows.Count == 0)
            {
                return;
            }
            // Custom fields are added to the fresh row as well, so they are copied into the grid
            // too.
            AddCustomFields(dtListing);
            DataRow drFromDb = dtListing.Rows[0];
            // Walks the table rather than the view; deleted rows are skipped first because reading
            // a field of a deleted row throws.
            foreach (DataRow dr in dv.Table.Rows)
            {
                if (dr.RowState == DataRowState.Deleted || Convert.ToInt64(dr["ListingID"]) != listingID)
                {
                    continue;
                }
                foreach (DataColumn column in dtListing.Columns)
                {
                    // Only columns that both tables have and that accept writes are copied. A grid
                    // column the read does not return, such as SystemMessage added at load, keeps
                    // its value unless the read returns it too.
                    if (dv.Table.Columns.Contains(column.ColumnName) && !dv.Table.Columns[column.ColumnName].ReadOnly)
                    {
                        dr[column.ColumnName] = drFromDb[column];
                    }
                }
                // The copy leaves the row Unchanged, like the rest of the loaded table.
                dr.AcceptChanges();
                // A ListingID appears once in the grid, so the search stops at the first match.
                break;
            }
        }

        /// <summary>
        /// Recomputes the folder counts of the screen the grid sits in.
        /// </summary>
        internal void RecomputeCounts()
        {
            // When the owner is some other view model, there are no counts to update and nothing
            // happens.
            ManageListingsViewModel manageListingsViewModel = Owner as ManageListingsViewModel;
            if (manageListingsViewModel != null)
            {
                manageListingsViewModel.RecomputeCounts();
            }
        }

        /// <summary>
        /// Writes each listing's error into its row of the grid and shows the summary; with no
        /// errors the progress message is cleared.
        /// </summary>
        private void DisplayListingsInError(Dictionary<long, string> listingsInError, string summaryMessage)
        {
            if (listingsInError == null || listingsInError.Count == 0)
            {
                Owner.Message = null;
                return;
            }
            DataView dv = ListingsDataTable;
            if (dv != null)
            {
                // Walks the whole view, not just the selection, so a listing in error gets its
                // message wherever it sits in the grid.
                foreach (DataRowView drv in dv)
                {
                    long listingID = Convert.ToInt64(drv["ListingID"]);
                    if (listingsInError.ContainsKey(listingID))
                    {
                        // The message goes into the grid-only column; it is not saved to the
                        // database.
                        drv[SYSTEM_MESSAGE] = listingsInError[listingID];
                        // Accepting the row keeps the message from counting as a pending change.
                        drv.Row.AcceptChanges();
                    }
                }
            }
            if (string.IsNullOrWhiteSpace(summaryMessage))
            {
                // Default summary when the caller gives none; for example, 3 failed listings give
                // "3 listings could not be processed."
                summaryMessage = listingsInError.Count + " listings could not be processed.";
            }
            Owner.Message = new ErrorMessageType(summaryMessage + " Please see the System Message column of the grid for the reason.");
        }
        #endregion

        #region Layout kept between sessions
        internal static double? GetLastUsedWidthOfSimpleEditor()
        {
            return GetWidthSetting(SettingNameEnum.LastUsedWidthOfSimpleEditor);
        }

        internal static void SaveLastUsedWidthOfSimpleEditor(double width)
        {
            // Written with the invariant culture so GetWidthSetting, which parses with the same
            // culture, reads it back on any locale: 350.5 is stored as "350.5", never "350,5".
            DbManager.SaveSettings(SettingNameEnum.LastUsedWidthOfSimpleEditor.ToString(), Convert.ToString(width, System.Globalization.CultureInfo.InvariantCulture));
        }

        internal static double? GetLastUsedWidthOfFoldersTabItem()
        {
            return GetWidthSetting(SettingNameEnum.LastUsedWidthOfFoldersTabItem);
        }

        internal static void SaveLastUsedWidthOfFoldersTabItem(double width)
        {
            // Same invariant format as the editor width, so GetWidthSetting reads both the same
            // way.
            DbManager.SaveSettings(SettingNameEnum.LastUsedWidthOfFoldersTabItem.ToString(), Convert.ToString(width, System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// A width never saved, or not a number, gives null.
        /// </summary>
        private static double? GetWidthSetting(SettingNameEnum settingName)
        {
            string value = DbManager.GetSettingValue(settingName);
            double width;
            // NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding
            // spaces, but no thousands separators. For example, "350.5" gives 350.5, while a null
            // or empty setting fails and gives null.
            if (double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out width))
            {
                return width;
            }
            return null;
        }

        /// <summary>
        /// Stores a column's new position in the current view.
        /// </summary>
        internal void SetColumnDisplayIndex(string columnName, int displayIndex)
        {
            string newViewName;
            // The new view name comes back as an out value; it stays empty when the column was
            // moved in a view the user owns.
            BLManager.SetColumnDisplayIndex(ViewTypeEnum.ListingView, SelectedViewName, columnName, displayIndex, this, out newViewName);
            // Moving a column of a system view saves a copy of the view, which then becomes the
            // current one.
            if (!string.IsNullOrWhiteSpace(newViewName))
            {
                SelectedViewName = newViewName;
            }
        }

        internal void SetColumnDisplayIndexes(Dictionary<string, int> columnDisplayIndexes)
        {
            // Applied one at a time. When the first move copies a system view, SelectedViewName
            // switches to the copy, so the later moves land in that copy.
            foreach (KeyValuePair<string, int> columnDisplayIndex in columnDisplayIndexes)
            {
                SetColumnDisplayIndex(columnDisplayIndex.Key, columnDisplayIndex.Value);
            }
        }
        #endregion

        #region Actions on the selected listings
        /// <summary>
        /// Copies the selected rows (all rows when none is selected) as tab-separated text, or as
        /// XML, to the clipboard.
        /// </summary>
        internal void SendToClipboard(System.Windows.Controls.Control grid, bool asXML, bool withHeader)
        {
            // With nothing loaded nothing is copied, and no message is shown.
            DataView dv = ListingsDataTable;
            if (dv == null)
            {
                return;
            }
            // The count that CopyRows returns is what the message reports.
            int count = ClipboardHelper.CopyRows(grid, dv, SelectedListings, asXML, withHeader);
            Owner.Message = new InfoMessageType(count + " listings copied to the clipboard.");
        }

        /// <summary>
        /// Makes count copies of the one selected listing.
        /// </summary>
        internal void DuplicateSelectedListing(int count)
        {
            // Exactly one row is required; zero or several rows are rejected before anything is
            // copied.
            if (SelectedListings == null || SelectedListings.Count != 1)
            {
                Owner.Message = new ErrorMessageType("Please select only one listing that is to be duplicated.");
                return;
            }
            // With one row selected, MassDuplicate makes count copies of it.
            MassDuplicate(count);
        }

        /// <summary>
        /// Makes count copies of each selected listing, with its product, item specifics,
        /// variations, compatibilities, rules and folders.
        /// </summary>
        internal void MassDuplicate(int count)
        {
            if (SelectedListings == null || SelectedListings.Count == 0)
            {
                Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }
            // The limit applies to the copies to be made, not to the rows selected: 3 listings × 4
            // copies = 12, which is checked against the limit.
            if (!IsBulkOperationsAvailableToUser && SelectedListings.Count * count > MainNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_FOR_NON_SUBSCRIBER)
            {
                Owner.Message = new ErrorMessageType(bulkOperationRestrictedMessage);
                return;
            }

            IsUIEnabled = false;
            int nbrCreated = 0;
            // Total copies, used only in the progress text.
            int total = SelectedListings.Count * count;
            Dictionary<long, string> listingsInError = new Dictionary<long, string>();
            try
            {
                // The IDs are taken first, so the loop works on plain values rather than on the
                // grid's rows.
                List<long> listingIDs = new List<long>();
                foreach (DataRowView drv in SelectedListings)
                {
                    listingIDs.Add(Convert.ToInt64(drv["ListingID"]));
                }
                foreach (long originalListingID in listingIDs)
                {
                    DataTable dt = DbManager.GetListingByListingID(originalListingID, null, true);
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        // A listing that cannot be read gets no copies; the others go on.
                        listingsInError[originalListingID] = "Database error or listing is no longer in database.";
                        continue;
                    }
                    DataRow dr = dt.Rows[0];
                    // Every copy gets its own duplicate of this product, made in the inner loop.
                    long originalProductID = Convert.ToInt64(dr["ProductID"]);
                    for (int i = 0; i < count; i++)
                    {
                        // Leaves only the inner loop; each remaining listing is still read, but
                        // its inner loop breaks at once, so no more copies are made.
                        if (MainWindowViewModel.ShutdownInitiated)
                        {
                            break;
                        }
                        // Failed copies do not advance nbrCreated, so after a failure the same
                        // progress number is shown again.
                        Owner.Message = new InfoMessageType("Duplicating " + (nbrCreated + 1) + "/" + total + " listings. Please stand by...");
                        try
                        {
                            // The product is copied first because DuplicateListing needs its new
                            // ID. The shipping, compatibility, item specific, variation, rule and
                            // folder copies need the new listing's ID, so they follow it.
                            long duplicateProductID = BLManager.DuplicateProductWithoutPictures(originalProductID, false, false, false, false, false);
                            long duplicateListingID = BLManager.DuplicateListing(dr, duplicateProductID, false);
                            BLManager.DuplicateListingShippingCostsOverride(originalListingID, duplicateListingID);
                            BLManager.DuplicateListingCompatibilities(originalListingID, duplicateListingID);
                            BLManager.DuplicateListingItemSpecifics(originalListingID, duplicateListingID);
                            BLManager.DuplicateListingVariations(originalListingID, duplicateListingID);
                            BLManager.DuplicateListingVariationPictures(originalListingID, duplicateListingID);
                            BLManager.DuplicateListingRules(originalListingID, duplicateListingID);
                            BLManager.DuplicateListingFolders(originalListingID, duplicateListingID);
                            nbrCreated++;
                        }
                        catch (Exception exc)
                        {
                            // Only one message is kept per original listing; a later failing copy
                            // of it replaces the earlier message.
                            listingsInError[originalListingID] = exc.Message;
                        }
                    }
                }
            }
            finally
            {
                // Re-enabled before the reload; ShowListings disables the UI again while it loads.
                IsUIEnabled = true;
            }
            // Reloaded without keeping the selection, so the new copies appear and nothing stays
            // selected.
            ShowListings(false);
            RecomputeCounts();
            // The success message is shown only when no copy failed; otherwise the errors are
            // written into the rows.
            if (listingsInError.Count > 0)
            {
                DisplayListingsInError(listingsInError, listingsInError.Count + " listings could not be duplicated.");
            }
            else
            {
                Owner.Message = new InfoMessageType(nbrCreated + " listings created.");
            }
        }

        /// <summary>
        /// Flags the selected ended listings that sold nothing as sold off eBay.
        /// </summary>
        private void MarkAsSoldOffeBay()
        {
            if (SelectedListings == null || SelectedListings.Count == 0)
            {
                Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }
            // Runs on the calling thread with the UI left enabled, unlike the longer actions.
            List<long> listingIDs = new List<long>();
            foreach (DataRowView drv in SelectedListings)
            {
                listingIDs.Add(Convert.ToInt64(drv["ListingID"]));
            }
            // Which selected listings qualify is decided by DbManager; every selected row is
            // re-read anyway, so the grid shows the result.
            DbManager.MarkAsSoldOffeBay(listingIDs);
            foreach (long listingID in listingIDs)
            {
                RefreshSpecifiedListingFromDB(listingID);
            }
            // The counts follow, since marking changes which folder a listing may count in.
            RecomputeCounts();
            Owner.Message = new InfoMessageType("Selected Ended or Completed listings with no sales marked as sold off eBay.");
        }

        /// <summary>
        /// Has eBay check each selected listing without submitting it.
        /// </summary>
        private void VerifyWitheBay()
        {
            if (SelectedListings == null || SelectedListings.Count == 0)
            {
                Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }
            // Non-subscribers may verify at most the allowed number of listings per run.
            if (!IsBulkOperationsAvailableToUser && SelectedListings.Count > MainNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_FOR_NON_SUBSCRIBER)
            {
                Owner.Message = new ErrorMessageType(bulkOperationRestrictedMessage);
                return;
            }

            IsUIEnabled = false;
            Dictionary<long, string> listingsInError = new Dictionary<long, string>();
            try
            {
                int count = 0;
                foreach (DataRowView drv in SelectedListings)
                {
                    if (MainWindowViewModel.ShutdownInitiated)
                    {
                        break;
                    }
                    count++;
                    // Shows the position and the total, for example "Verifying 2/5 listings".
                    Owner.Message = new InfoMessageType("Verifying " + count + "/" + SelectedListings.Count + " listings with eBay. Please stand by...");
                    long listingID = Convert.ToInt64(drv["ListingID"]);
                    // A new editor for each listing, so nothing loaded for one listing carries
                    // over to the next.
                    CreateListingViewModel createListingViewModel = new CreateListingViewModel(this);
                    try
                    {
                        // Revise mode loads the stored listing; VerifyListing then reports success
                        // or failure as a bool.
                        createListingViewModel.Initialize(ListingModesEnum.Revise, false, listingID);
                        if (createListingViewModel.VerifyListing())
                        {
                            // Successes are written here; failures go to listingsInError and are
                            // written into their rows by DisplayListingsInError.
                            drv[SYSTEM_MESSAGE] = "Verified successfully";
                        }
                        else
                        {
                            // The first error of the submission results is used; when it is blank,
                            // the editor's own message is used instead.
                            string errorMessage = createListingViewModel.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
                            if (string.IsNullOrWhiteSpace(errorMessage) && createListingViewModel.Message != null)
                            {
                                errorMessage = createListingViewModel.Message.Content;
                            }
                            listingsInError[listingID] = errorMessage;
                        }
                    }
                    catch (Exception exc)
                    {
                        listingsInError[listingID] = exc.Message;
                    }
                    finally
                    {
                        // Runs on success, failure and exception: accepts the row's message and
                        // closes the editor synchronously on this worker thread.
                        drv.Row.AcceptChanges();
                        createListingViewModel.CloseCommand.ExecuteInCallingThread(null);
                    }
                }
            }
            finally
            {
                IsUIEnabled = true;
            }
            // With no failures the progress message is cleared, and each row keeps "Verified
            // successfully".
            DisplayListingsInError(listingsInError, listingsInError.Count + " listings failed verification.");
        }

        /// <summary>
        /// Applies the bulk edit dialog's choices (text and custom fields, and the listing
        /// choices BulkChangeViewModel.ApplyToListing applies) to each selected Active or WL
        /// scheduled listing. Save Changes saves each listing; Submit Changes revises an Active
        /// listing on eBay and saves a WL scheduled one, which the scheduler sends. A new schedule
        /// time goes to the WL scheduled listings, each one interval after the one before.
        /// </summary>
        private void ApplyBulkChanges(BulkChangeViewModel bulkChangeViewModelObj)
        {
            if (bulkChangeViewModelObj == null)
            {
                // Null when the command parameter was not a BulkChangeViewModel; nothing is
                // changed and no message is shown.
                return;
            }
            if (SelectedListings == null || SelectedListings.Count == 0)
            {
                Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }

            IsUIEnabled = false;
            Dictionary<long, string> listingsInError = new Dictionary<long, string>();
            // Time for the first WL scheduled listing; it advances by one interval after each
            // listing that receives a time.
            DateTime scheduledDateTime = bulkChangeViewModelObj.SelectedScheduledDateAndTime;
            try
            {
                int count = 0;
                foreach (DataRowView drv in SelectedListings)
                {
                    if (MainWindowViewModel.ShutdownInitiated)
                    {
                        break;
                    }
                    count++;
                    Owner.Message = new InfoMessageType("Applying bulk changes to " + count + "/" + SelectedListings.Count + " listings. Please stand by...");
                    long listingID = Convert.ToInt64(drv["ListingID"]);
                    string eBayItemID = drv["eBayItemID"] as string;
                    // An eBayItemID beginning with "WL-" marks a WL scheduled or saved listing
                    // that has no eBay item yet.
                    bool isWLScheduled = eBayItemID != null && eBayItemID.StartsWith("WL-");
                    // Anything that is neither WL scheduled nor Active, such as an Ended listing,
                    // is reported and skipped.
                    if (!isWLScheduled && (drv["ListingStatus"] as string) != ListingStatusCodeType.Active.ToString())
                    {
                        listingsInError[listingID] = "Skipped as listing is not an Active or WL scheduled listing.";
                        continue;
                    }

                    CreateListingViewModel createListingViewModel = new CreateListingViewModel(this);
                    try
                    {
                        createListingViewModel.Initialize(ListingModesEnum.Revise, false, listingID);
                        // The |= evaluates both sides, so ApplyToListing runs even when the text
                        // edits already changed the listing; with || it would be skipped.
                        bool changed = BLManager.ProcessBulkEditsForTextFields(createListingViewModel, bulkChangeViewModelObj);
                        changed |= bulkChangeViewModelObj.ApplyToListing(createListingViewModel);
                        // Only WL listings take a time from the sequence. Example: if the start is
                        // 10:00 and the interval works out to 30 minutes, three WL listings get
                        // 10:00, 10:30 and 11:00, and an Active listing between them does not use
                        // a slot.
                        if (isWLScheduled && bulkChangeViewModelObj.ChangeScheduledDateAndTime)
                        {
                            createListingViewModel.CreateListingForSchedulingViewModelObj.UseWLScheduling = true;
                            createListingViewModel.CreateListingForSchedulingViewModelObj.ScheduledDateTime = scheduledDateTime;
                            // The time moves on before the save, so a listing that then fails to
                            // save still uses its slot.
                            scheduledDateTime = SchedulingIntervalType.Add(scheduledDateTime, bulkChangeViewModelObj.SelectedSchedulingIntervalOption, bulkChangeViewModelObj.SchedulingInterval);
                            changed = true;
                        }
                        if (!changed)
                        {
                            drv[SYSTEM_MESSAGE] = "Skipped as no change was necessary";
                            // The continue inside try still runs the finally block, so the row is
                            // accepted and the editor closed.
                            continue;
                        }
                        long savedListingID;
                        // WL scheduled listings are always saved, even under Submit; the scheduler
                        // sends them later.
                        bool isSaving = isWLScheduled || bulkChangeViewModelObj.IsSavingChanges;
                        bool succeeded = isSaving
                            ? createListingViewModel.SaveListingOrTemplate(out savedListingID, true, true, false)
                            : createListingViewModel.SubmitListingOrTemplate(out savedListingID, true, true);
                        if (succeeded)
                        {
                            drv[SYSTEM_MESSAGE] = isSaving ? "Saved successfully" : "Revised successfully";
                            // Re-read so the row shows the saved values; SystemMessage is set
                            // first and is not overwritten unless the read returns that column.
                            RefreshSpecifiedListingFromDB(listingID);
                        }
                        else
                        {
                            string errorMessage = createListingViewModel.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
                            if (string.IsNullOrWhiteSpace(errorMessage) && createListingViewModel.Message != null)
                            {
                                errorMessage = createListingViewModel.Message.Content;
                            }
                            // Falls back to a fixed text when neither source has an error message.
                            listingsInError[listingID] = string.IsNullOrWhiteSpace(errorMessage) ? "An unknown error occurred during Revise" : errorMessage;
                        }
                    }
                    catch (Exception exc)
                    {
                        listingsInError[listingID] = exc.Message;
                    }
                    finally
                    {
                        drv.Row.AcceptChanges();
                        createListingViewModel.CloseCommand.ExecuteInCallingThread(null);
                    }
                }
            }
            finally
            {
                IsUIEnabled = true;
            }
            // Each listing's reason goes to its row, and this summary gives the count.
            DisplayListingsInError(listingsInError, "Bulk changes could not be applied to " + listingsInError.Count + " listings.");
        }

        /// <summary>
        /// Ends each selected Active listing on eBay with the given reason, then re-reads it.
        /// </summary>
        private void EndSelectedListings(EndReasonCodeType endReason)
        {
            if (SelectedListings == null || SelectedListings.Count == 0)
            {
                Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }

            IsUIEnabled = false;
            Dictionary<long, string> listingsInError = new Dictionary<long, string>();
            try
            {
                // The seller accounts are read once before the loop and looked up for each listing
                // by its eBay user ID.
                DataTable dtSellerAccounts = DbManager.GetAllSellerAccounts(false, null, null);
                int count = 0;
                foreach (DataRowView drv in SelectedListings)
                {
                    if (MainWindowViewModel.ShutdownInitiated)
                    {
                        break;
                    }
                    count++;
                    Owner.Message = new InfoMessageType("Ending " + count + "/" + SelectedListings.Count + " listings. Please stand by...");
                    long listingID = Convert.ToInt64(drv["ListingID"]);
                    // Only Active listings are sent to eBay; the others are reported as skipped.
                    if ((drv["ListingStatus"] as string) != ListingStatusCodeType.Active.ToString())
                    {
                        listingsInError[listingID] = "Skipped as listing is not an Active listing.";
                        continue;
                    }
                    try
                    {
                        string eBayUserID = drv["eBayUserID"] as string;
                        // Enum.Parse throws on a null or unknown site name; the catch below
                        // records that as this listing's error.
                        SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drv["Site"] as string);
                        DataRow drSellerAccount = DbManager.GetSellerAccountDataRow(dtSellerAccounts, eBayUserID);
                        // A client is made per listing with its seller's token, so listings of
                        // different sellers can be ended in one run.
                        var eba = ApiManager.CreateInstanceWithAuthToken(drSellerAccount["eBayAuthToken"] as string, eBayUserID);
                        var response = eba.EndItem(drv["eBayItemID"] as string, endReason, siteCode);
                        if (!response.IsSuccessful())
                        {
                            // eBay's first error message is kept as the listing's reason.
                            listingsInError[listingID] = response.GetFirstErrorMessage;
                        }
                    }
                    catch (Exception exc)
                    {
                        listingsInError[listingID] = exc.Message;
                    }
                }
            }
            finally
            {
                IsUIEnabled = true;
            }
            // Reads the listings back from eBay so the grid shows them as ended.
            RefreshSelectedListings();
            // Runs after the refresh, so this summary, or the cleared message, is what remains
            // shown.
            DisplayListingsInError(listingsInError, listingsInError.Count + " listings could not be ended.");
        }

        /// <summary>
        /// Opens each selected Active listing in the editor, lets prepare change it (a non-null
        /// result is the error that stops that listing) and revises it on eBay. Each listing's
        /// outcome goes into its row; the failures are shown together at the end.
        /// </summary>
        private void ReviseSelectedActiveListings(string actionText, Func<DataRowView, CreateListingViewModel, string> prepare)
        {
            if (SelectedListings == null || SelectedListings.Count == 0)
            {
                Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }
            // The same non-subscriber limit as the other bulk actions, counted on the selected
            // rows.
            if (!IsBulkOperationsAvailableToUser && SelectedListings.Count > MainNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_FOR_NON_SUBSCRIBER)
            {
                Owner.Message = new ErrorMessageType(bulkOperationRestrictedMessage);
                return;
            }

            IsUIEnabled = false;
            Dictionary<long, string> listingsInError = new Dictionary<long, string>();
            try
            {
                int count = 0;
                foreach (DataRowView drv in SelectedListings)
                {
                    if (MainWindowViewModel.ShutdownInitiated)
                    {
                        break;
                    }
                    count++;
                    // actionText supplies the start of the progress text, for example "Updating
                    // images on eBay for 2/5 listings".
                    Owner.Message = new InfoMessageType(actionText + " " + count + "/" + SelectedListings.Count + " listings. Please stand by...");
                    long listingID = Convert.ToInt64(drv["ListingID"]);
                    // Only Active listings can be revised; the others are reported as skipped.
                    if ((drv["ListingStatus"] as string) != ListingStatusCodeType.Active.ToString())
                    {
                        listingsInError[listingID] = "Skipped as listing is not an Active listing.";
                        continue;
                    }

                    // Each listing gets its own editor, which is closed in the finally block.
                    CreateListingViewModel createListingViewModel = new CreateListingViewModel(this);
                    try
                    {
                        createListingViewModel.Initialize(ListingModesEnum.Revise, false, listingID);
                        // prepare runs after Initialize, so it changes an editor that already
                        // holds the stored listing.
                        string errorMessage = prepare(drv, createListingViewModel);
                        // Only a null result leads to a submit; any text is recorded as the
                        // listing's error.
                        if (errorMessage == null)
                        {
                            long revisedListingID;
                            if (createListingViewModel.SubmitListingOrTemplate(out revisedListingID, true, true))
                            {
                                drv[SYSTEM_MESSAGE] = "Revised successfully";
                                // The continue still runs the finally block: the row is accepted
                                // and the editor closed, and no error is recorded.
                                continue;
                            }
                            errorMessage = createListingViewModel.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
                            if (string.IsNullOrWhiteSpace(errorMessage) && createListingViewModel.Message != null)
                            {
                                errorMessage = createListingViewModel.Message.Content;
                            }
                        }
                        // Reached when prepare returned an error or the submit failed; a blank
                        // message is replaced by a fixed text.
                        listingsInError[listingID] = string.IsNullOrWhiteSpace(errorMessage) ? "An unknown error occurred during Revise" : errorMessage;
                    }
                    catch (Exception exc)
                    {
                        listingsInError[listingID] = exc.Message;
                    }
                    finally
                    {
                        drv.Row.AcceptChanges();
                        createListingViewModel.CloseCommand.ExecuteInCallingThread(null);
                    }
                }
            }
            finally
            {
                IsUIEnabled = true;
            }
            // Skipped, failed and thrown listings are all counted in the summary.
            DisplayListingsInError(listingsInError, listingsInError.Count + " listings could not be revised.");
        }

        /// <summary>
        /// Uploads all pictures of the listing's product again; the first upload error, if any.
        /// The editor already holds the product's pictures, so they are uploaded in its own
        /// table: the revision it builds then sends the new picture URLs.
        /// </summary>
        private string UploadPicturesOfListing(DataRowView drvListing, CreateListingViewModel createListingViewModel)
        {
            // The pictures are taken from the editor's own product, the same table from which the
            // revision builds its picture URLs.
            DataTable dtPictures = createListingViewModel.ProductEditorViewModelObj.ProductPicturesViewModelObj.GetPictures();
            if (dtPictures == null || dtPictures.Rows.Count == 0)
            {
                // A listing with no pictures is reported and not revised.
                return "The listing has no pictures.";
            }
            // Errors come back in a dictionary; an empty one means every upload succeeded.
            Dictionary<long, string> uploadErrors = BLManager.UploadPictures(dtPictures, Owner, forceUpload: true);
            foreach (string uploadError in uploadErrors.Values)
            {
                // Returns the first error the enumeration yields; the others are not reported.
                return uploadError;
            }
            return null;
        }

        /// <summary>
        /// Selects the listing's stored shipping profile in the editor again, so the revision
        /// sends it; a profile the seller no longer has for the listing's site and currency stops
        /// the listing.
        /// </summary>
        private string ReApplyShippingProfile(DataRowView drvListing, CreateListingViewModel createListingViewModel)
        {
            // Read from the database because the grid row holds only the current view's columns,
            // which may not include the profile ID.
            DataTable dtListing = DbManager.GetListingByListingID(Convert.ToInt64(drvListing["ListingID"]), null, true);
            if (dtListing == null || dtListing.Rows.Count == 0)
            {
                return "Database error or listing is no longer in database.";
            }
            object wlShippingProfileID = dtListing.Rows[0][TableHelper.Listing.WLShippingProfileIDColName];
            if (wlShippingProfileID == DBNull.Value)
            {
                // A listing without a stored profile is reported and not revised.
                return "The listing has no shipping profile.";
            }
            SelectShippingProfileViewModel selectShippingProfileViewModel = createListingViewModel.SelectShippingProfileViewModelObj;
            // SetProfileByWLID selects among the editor's profiles; if no profile with that ID is
            // found, SelectedShippingProfile stays null.
            selectShippingProfileViewModel.SetProfileByWLID(Convert.ToInt64(wlShippingProfileID));
            if (selectShippingProfileViewModel.SelectedShippingProfile == null)
            {
                return "The listing's shipping profile (ID " + wlShippingProfileID + ") is not among the seller's shipping profiles for its site and currency.";
            }
            return null;
        }

        /// <summary>
        /// Sets the schedule time of the selected WL listings not yet sent. The WL scheduler sends
        /// those whose time has come; a time past a year marks a listing as saved only.
        /// </summary>
        private void SetWLScheduleTime(DateTime scheduleTimeUtc, string doneText)
        {
            if (SelectedListings == null || SelectedListings.Count == 0)
            {
                Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }
            List<long> listingIDs = new List<long>();
            foreach (DataRowView drv in SelectedListings)
            {
                string eBayItemID = drv["eBayItemID"] as string;
                // Only "WL-" listings are collected; the other selected rows are left out without
                // a message.
                if (eBayItemID != null && eBayItemID.StartsWith("WL-"))
                {
                    listingIDs.Add(Convert.ToInt64(drv["ListingID"]));
                }
            }
            if (listingIDs.Count == 0)
            {
                // Shown when the selection holds no WL listing at all; no SQL is run.
                Owner.Message = new ErrorMessageType("None of the selected listings is a WL scheduled or saved listing.");
                return;
            }
            // The IDs are put into the SQL as a comma-separated list of numbers from
            // Convert.ToInt64, and only the time is a parameter. WLScheduleProcessedOn IS NULL
            // leaves out listings already sent: 3 WL IDs of which 1 was processed update 2 rows.
            string sql = "UPDATE " + Main.DatabaseManager.TableNamesEnum.Listing + " SET ScheduleTime = @p1 WHERE ListingID IN (" +
                UtilsType.CollectionToCSV(listingIDs, false) + ") AND WLScheduleProcessedOn IS NULL";
            DbParameter[] parameters = DbManager.GetDbParameters(1);
            // The time is passed as given; both commands pass a UTC value.
            parameters[0].Value = scheduleTimeUtc;
            int nbrUpdated = DbManager.ExecuteSQL(sql, parameters);
            foreach (long listingID in listingIDs)
            {
                // Each collected listing is re-read, including those the update left out, so the
                // grid matches the database.
                RefreshSpecifiedListingFromDB(listingID);
            }
            RecomputeCounts();
            // Reports the rows actually updated, which can be fewer than the WL listings selected.
            Owner.Message = new InfoMessageType(nbrUpdated + " listings " + doneText + ".");
        }

        /// <summary>
        /// Creates a Shopify product from each selected listing: title and description of its
        /// product, one variant with the listing's SKU, price and quantity, and its uploaded
        /// pictures; the products created are kept with the other Shopify products.
        /// </summary>
        private void SendToShopify()
        {
            SendSelectedListingsTo("Shopify", () =>
            {
                // The Shopify manager is created once per run and captured by the sender returned
                // below, which uses it for each listing.
                ShopifyPlugin.ShopifyAPIManagerType shopifyAPIManager = MainWindowViewModel.CreateShopifyAPIManager();
                return (productID, drListing, drProduct) =>
                {
                    // The creation source is stored on the product together with its other fields.
                    ShopifyShared.Model.ShopifyProduct product = new ShopifyShared.Model.ShopifyProduct(ShopifyShared.Model.CreationSourceEnum.EBAY_LISTING_DETAIL_IMPORT);
                    product.Title = drProduct[TableHelper.Product.TitleColName] as string;
                    // The product's stored description becomes the Shopify body HTML.
                    product.BodyHtml = DbManager.GetProductDescriptionAsString(productID);
                    product.Published = true;
                    ShopifyShared.Model.ShopifyProductVariant variant = new ShopifyShared.Model.ShopifyProductVariant();
                    variant.SKU = drProduct[TableHelper.Listing.SKUColName] as string;
                    // A NULL price or quantity in the listing is passed on as null.
                    variant.Price = GetStartPrice(drListing);
                    variant.InventoryQuantity = GetQuantityAvailable(drListing);
                    variant.InventoryManagement = ShopifyShared.Model.InventoryManagementEnum.SHOPIFY;
                    variant.RequiresShipping = true;
                    product.Variants.Add(variant);
                    // Positions start at 1 and follow the pictures' order. With three uploaded
                    // pictures they are 1, 2 and 3; a picture not uploaded is skipped and does not
                    // leave a gap.
                    int position = 0;
                    foreach (string uploadedPath in GetUploadedPicturePaths(productID))
                    {
                        position++;
                        product.Images.Add(new ShopifyShared.Model.ShopifyProductImage { Src = uploadedPath, Position = position });
                    }

                    // The product that Shopify returns from the create call is saved, not the one
                    // that was sent.
                    ShopifyShared.Model.ShopifyProduct created = shopifyAPIManager.CreateProduct(product);
                    DbManager.SaveShopifyProduct(created);
                };
            });
        }

        /// <summary>
        /// Creates an Etsy listing from each selected listing: title and description of its
        /// product, the listing's SKU, price and quantity, and its uploaded pictures.
        /// </summary>
        private void SendToEtsy()
        {
            SendSelectedListingsTo("Etsy", () =>
            {
                // One client is created per run and shared by every listing sent.
                Etsy.EtsyClient etsyClient = new Etsy.EtsyClient();
                return (productID, drListing, drProduct) =>
                {
                    Etsy.EtsyListing etsyListing = new Etsy.EtsyListing();
                    etsyListing.Title = drProduct[TableHelper.Product.TitleColName] as string;
                    etsyListing.Description = DbManager.GetProductDescriptionAsString(productID);
                    etsyListing.SKU = drProduct[TableHelper.Listing.SKUColName] as string;
                    etsyListing.Price = GetStartPrice(drListing);
                    etsyListing.Quantity = GetQuantityAvailable(drListing);
                    // Only pictures that have an uploaded path are passed as image URLs.
                    etsyListing.ImageUrls.AddRange(GetUploadedPicturePaths(productID));

                    // Nothing from the created Etsy listing is saved locally.
                    etsyClient.CreateListing(etsyListing);
                };
            });
        }

        /// <summary>
        /// Sends each selected listing to the store, with the selection checks of the bulk
        /// operations: createSender connects to the store and gives what sends one listing, from
        /// its product ID, listing row and product row. Each row sent says so; the listings that
        /// could not be sent are shown with their errors.
        /// </summary>
        private void SendSelectedListingsTo(string storeName, Func<Action<long, DataRow, DataRow>> createSender)
        {
            if (SelectedListings == null || SelectedListings.Count == 0)
            {
                Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }
            if (!IsBulkOperationsAvailableToUser && SelectedListings.Count > MainNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_FOR_NON_SUBSCRIBER)
            {
                Owner.Message = new ErrorMessageType(bulkOperationRestrictedMessage);
                return;
            }

            IsUIEnabled = false;
            Dictionary<long, string> listingsInError = new Dictionary<long, string>();
            try
            {
                // The store connection is made inside the try. If it throws, the outer catch
                // reports the error and returns early, and the finally block still re-enables the
                // UI.
                Action<long, DataRow, DataRow> send = createSender();
                int count = 0;
                foreach (DataRowView drv in SelectedListings)
                {
                    count++;
                    // Shows the position, the total and the store, for example "Sending 2/5
                    // listings to Shopify".
                    Owner.Message = new InfoMessageType("Sending " + count + "/" + SelectedListings.Count + " listings to " + storeName + ". Please stand by...");
                    long listingID = Convert.ToInt64(drv["ListingID"]);
                    try
                    {
                        // The full listing row is read from the database; the grid row holds only
                        // the view's columns. A missing listing makes Rows[0] throw, which is
                        // recorded for that listing alone.
                        DataTable dtListing = DbManager.GetListingByListingID(listingID, null, true);
                        DataRow drListing = dtListing.Rows[0];
                        long productID = Convert.ToInt64(drListing["ProductID"]);
                        DataRow drProduct = DbManager.GetProductByID(productID).Rows[0];

                        // The row is marked as sent only when the sender returns without throwing.
                        send(productID, drListing, drProduct);
                        drv[SYSTEM_MESSAGE] = "Sent to " + storeName;
                    }
                    catch (Exception exc)
                    {
                        listingsInError[listingID] = exc.Message;
                    }
                    finally
                    {
                        // Accepted in every case, so the grid-only message never counts as a
                        // pending change.
                        drv.Row.AcceptChanges();
                    }
                }
            }
            catch (Exception exc)
            {
                // Only errors outside the per-listing handling land here, such as a failed
                // connection; in that case no per-listing summary is shown.
                Owner.Message = new ErrorMessageType(exc.Message);
                return;
            }
            finally
            {
                IsUIEnabled = true;
            }
            // Failures go into their rows; with none, the progress message is cleared.
            DisplayListingsInError(listingsInError, listingsInError.Count + " listings could not be sent to " + storeName + ".");
        }

        private static decimal? GetStartPrice(DataRow drListing)
        {
            // DBNull becomes null; otherwise Convert.ToDecimal accepts whatever numeric type the
            // column holds.
            return drListing[TableHelper.Listing.StartPriceColName] == DBNull.Value ? (decimal?)null : Convert.ToDecimal(drListing[TableHelper.Listing.StartPriceColName]);
        }

        private static long? GetQuantityAvailable(DataRow drListing)
        {
            // Same rule as GetStartPrice: DBNull gives null, and any numeric type is converted to
            // long.
            return drListing[TableHelper.Listing.QuantityAvailableColName] == DBNull.Value ? (long?)null : Convert.ToInt64(drListing[TableHelper.Listing.QuantityAvailableColName]);
        }

        /// <summary>
        /// The uploaded paths of the product's pictures, in their order, skipping pictures not
        /// uploaded.
        /// </summary>
        private List<string> GetUploadedPicturePaths(long productID)
        {
            List<string> uploadedPaths = new List<string>();
            foreach (DataRow drPicture in DbManager.GetAllPicturesForProduct(productID).Rows)
            {
                // The as cast turns DBNull into null, and blank paths are skipped along with null
                // ones.
                string uploadedPath = drPicture["UploadedPath"] as string;
                if (!string.IsNullOrWhiteSpace(uploadedPath))
                {
                    uploadedPaths.Add(uploadedPath);
                }
            }
            return uploadedPaths;
        }

        /// <summary>
        /// Opens the image editor as a screen of the main window.
        /// </summary>
        internal void ShowImageEditor()
        {
            ImageEditorViewModel imageEditorViewModel = new ImageEditorViewModel(this);
            // The new editor is created with this view model as its owner.
            AddViewModel(imageEditorViewModel);
        }
        #endregion

        public override void Cleanup()
        {
            if (cts != null)
            {
                // Cancelling signals every token taken from this source before the base cleanup
                // runs.
                cts.Cancel();
            }
            base.Cleanup();
        }
    }
}
