/*
 * Shows the payment profiles stored for one selected site and seller account, adds columns derived
 * for display, and runs delete, duplicate and show-listings actions on rows chosen in the view.
 * The constructor loads sites and seller accounts, and their private setters also select the first
 * entry of each, so RefreshProfiles has a site to parse and a seller row to read. RefreshProfiles
 * rebuilds the profile view and selects a row. A PaymentProfilesChanged bus message triggers the
 * same refresh, then selects the first added or updated profile. Selecting a row clears Message,
 * so actions set their result message only after refreshing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using System.Data;
using System.Windows;

namespace Main.ViewModel
{
    public class ManagePaymentProfilesViewModel : BaseViewModel
    {

        #region Commands

        /// <summary>
        /// Built on first read; running it reloads profiles for the current site, seller account
        /// and deleted-profiles setting.
        /// </summary>
        Helper.RelayCommand _refreshProfilesCommand = null;
        public Helper.RelayCommand RefreshProfilesCommand
        {
            get
            {
                if (_refreshProfilesCommand == null) _refreshProfilesCommand = new Helper.RelayCommand( p1 => RefreshProfiles(), false);
                return _refreshProfilesCommand;
            }
        }


        #endregion


        #region Public Properties

        string[] _availableSites = null;
        public string[] AvailableSites
        {
            get { return _availableSites; }
            private set
            {
                // The change test compares array references, so assigning a new array with the
                // same sites still notifies and resets the selection to the first site.
                if (_availableSites != value)
                {
                    _availableSites = value;
                    OnPropertyChanged("AvailableSites");
                    if (_availableSites.Length > 0) SelectedSite = _availableSites[0]; // default to first site
                }
            }
        }

        string _selectedSite;
        public string SelectedSite
        {
            get { return _selectedSite; }
            set { if (_selectedSite != value) { _selectedSite = value; OnPropertyChanged("SelectedSite"); } }
        }

        DataView _availableSellerAccounts = null;
        public DataView AvailableSellerAccounts
        {
            get { return _availableSellerAccounts; }
            private set
            {
                if (_availableSellerAccounts != value)
                {
                    _availableSellerAccounts = value;
                    OnPropertyChanged("AvailableSellerAccounts");
                    // Selecting the first seller account lets a refresh read its UserID before the
                    // user picks one; an empty view leaves the selection unchanged.
                    if (_availableSellerAccounts.Count > 0) SelectedSellerAccount = _availableSellerAccounts[0];
                }
            }
        }

        DataRowView _selectedSellerAccount = null;
        public DataRowView SelectedSellerAccount
        {
            get { return _selectedSellerAccount; }
            set
            {
                if (_selectedSellerAccount != value)
                {
                    _selectedSellerAccount = value;
                    OnPropertyChanged("SelectedSellerAccount");
                }
            }
        }

        bool _includeDeletedProfiles;
        public bool IncludeDeletedProfiles
        {
            get { return _includeDeletedProfiles; }
            set { if (_includeDeletedProfiles != value) { _includeDeletedProfiles = value; OnPropertyChanged("IncludeDeletedProfiles"); } }
        }

        /// <summary>
        /// The count and visibility properties below are all derived from this view, so the setter
        /// raises change notifications for all of them together.
        /// </summary>
        DataView _availablePaymentProfiles = null;
        public DataView AvailablePaymentProfiles
        {
            get { return _availablePaymentProfiles; }
            private set
            {
                if (_availablePaymentProfiles != value)
                {
                    _availablePaymentProfiles = value;
                    OnPropertyChanged("AvailablePaymentProfiles");
                    OnPropertyChanged("TotalNumberOfProfiles");
                    OnPropertyChanged("TotalNumberOfDeletedProfiles");
                    OnPropertyChanged("ProfilesDataVisibility");
                    OnPropertyChanged("NoProfilesFoundVisibility");
                }
            }
        }

        DataRowView _selectedPaymentProfile = null;
        public DataRowView SelectedPaymentProfile
        {
            get { return _selectedPaymentProfile; }
            set 
            { 
                if (_selectedPaymentProfile != value) 
                { 
                    _selectedPaymentProfile = value; 
                    OnPropertyChanged("SelectedPaymentProfile"); 
                    // Any status text disappears as soon as another row is selected, including the
                    // selection RefreshProfiles makes.
                    Message = null; 
                }
            }
        }

        /// <summary>
        /// Null until the first refresh, then the row count; this lets the visibility properties
        /// tell a list not yet loaded from a loaded list with no rows.
        /// </summary>
        public int? TotalNumberOfProfiles
        {
            get
            {
                if(_availablePaymentProfiles == null) return null;
                return _availablePaymentProfiles.Count;
            }
        }

        public int TotalNumberOfDeletedProfiles
        {
            get
            {
                if (_availablePaymentProfiles == null) return 0;
                int numDeleted = 0;
                foreach (DataRowView drv in _availablePaymentProfiles)
                {
                    // A row counts as deleted when its DeletedDate is not DBNull, the same test
                    // RefreshProfiles uses for the IsDeleted column.
                    if (drv["DeletedDate"] != DBNull.Value) numDeleted++;
                }
                return numDeleted;
            }
        }

        /// <summary>
        /// Before any refresh, both this and NoProfilesFoundVisibility are Collapsed; after a
        /// refresh with 0 rows only NoProfilesFoundVisibility is Visible, and with rows only this
        /// one is.
        /// </summary>
        public string ProfilesDataVisibility
        {
            get
            {
                if (TotalNumberOfProfiles != null && TotalNumberOfProfiles.Value > 0) return Visibility.Visible.ToString();
                return Visibility.Collapsed.ToString();
            }
        }

        public string NoProfilesFoundVisibility
        {
            get
            {
                if (TotalNumberOfProfiles != null && TotalNumberOfProfiles.Value == 0) return Visibility.Visible.ToString();
                return Visibility.Collapsed.ToString();
            }
        }
        #endregion

        public ManagePaymentProfilesViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Manage Payment Profiles";

            // Setting these through their properties also selects the first site and the first
            // seller account.
            AvailableSites = DbManager.GetSitesConfigured(true, null, null);

            AvailableSellerAccounts = DbManager.GetAllSellerAccounts(false, null, null).AsDataView();

            EventBus<PaymentProfilesChangedEventObj>.Instance.MessageHandler += new EventHandler<EventBusEventArgs<PaymentProfilesChangedEventObj>>(OnPaymentProfilesChangedEvent);
        }

        public override void Cleanup()
        {
            // The handler is removed through a new delegate; delegates to the same method on the
            // same instance compare equal, so this matches the subscription made in the
            // constructor.
            EventBus<PaymentProfilesChangedEventObj>.Instance.MessageHandler -= new EventHandler<EventBusEventArgs<PaymentProfilesChangedEventObj>>(OnPaymentProfilesChangedEvent);
        }

        void OnPaymentProfilesChangedEvent(object sender, EventBusEventArgs<PaymentProfilesChangedEventObj> e)
        {
            // The refresh first selects row 0; an added profile then takes priority over an
            // updated one, and only the first ID of either array is selected.
            RefreshProfiles(); // refresh profiles
            PaymentProfilesChangedEventObj paymentProfilesChangedEventObj = e.Message;
            if (paymentProfilesChangedEventObj.ProfileIDsAdded != null && paymentProfilesChangedEventObj.ProfileIDsAdded.Length > 0)
            {
                SelectCurrentRowWithProfileID(paymentProfilesChangedEventObj.ProfileIDsAdded[0]);
            }
            else if (paymentProfilesChangedEventObj.ProfileIDsUpdated != null && paymentProfilesChangedEventObj.ProfileIDsUpdated.Length > 0)
            {
                SelectCurrentRowWithProfileID(paymentProfilesChangedEventObj.ProfileIDsUpdated[0]);
            }
        }

        /// <summary>
        /// Reads _availablePaymentProfiles, so a refresh must have run first. ProfileID values are
        /// compared as Int64; with no match the first row is selected, and with no rows the
        /// selection becomes null.
        /// </summary>
        private void SelectCurrentRowWithProfileID(long profileIDToSelect)
        {
            // find the row with the given profile ID and select it, otherwise select the first row
            DataRowView drvToSelect = null;
            foreach (DataRowView drv in _availablePaymentProfiles)
            {
                if (Convert.ToInt64(drv["ProfileID"]) == profileIDToSelect)
                {
                    drvToSelect = drv;
                    break;
                }
            }

            if (drvToSelect == null && _availablePaymentProfiles.Count > 0) drvToSelect = _availablePaymentProfiles[0];

            SelectedPaymentProfile = drvToSelect;
        }

        private void RefreshProfiles()
        {
            // get them from the database
            SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), _selectedSite);
            // The seller row's UserID, the parsed site code and the deleted-profiles flag decide
            // which profiles are loaded.
            string ebayUserID = _selectedSellerAccount["UserID"] as string;
            DataTable availableProfiles = DbManager.GetAllPaymentProfiles(siteCode, ebayUserID, _includeDeletedProfiles, false, null, null);

            // add number of active listings column
            DataColumn numActiveListings = new DataColumn("NumActiveListings");
            // Three columns not loaded from the database are added to the table and filled row by
            // row below.
            numActiveListings.DataType = typeof(System.Int64);
            availableProfiles.Columns.Add(numActiveListings);

            DataColumn isDeletedCol = new DataColumn("IsDeleted");
            isDeletedCol.DataType = typeof(System.Boolean);
            availableProfiles.Columns.Add(isDeletedCol);

            DataColumn isDefaultCol = new DataColumn("IsDefault");
            isDefaultCol.DataType = typeof(System.Boolean);
            availableProfiles.Columns.Add(isDefaultCol);

            // Counts are keyed by WLProfileID; for example, with counts {7: 3}, a row whose
            // WLProfileID is 7 gets 3 and any other row keeps the initial 0.
            Dictionary<long, long> wlProfileIDToNumActiveListings = DbManager.GetCountOfActiveListingForEachPaymentProfile();

            foreach (DataRow dr in availableProfiles.Rows)
            {
                // initialize
                dr[numActiveListings] = 0;

                long wlProfileID = Convert.ToInt64(dr["WLProfileID"]);
                if (wlProfileIDToNumActiveListings.ContainsKey(wlProfileID))
                {
                    dr[numActiveListings] = wlProfileIDToNumActiveListings[wlProfileID];
                }

                // set IsDeleted flag
                dr[isDeletedCol] = (dr["DeletedDate"] != DBNull.Value);

                // set IsDefault flag
                dr[isDefaultCol] = (dr["DefaultCategoryGroupName"] != DBNull.Value);
            }

            AvailablePaymentProfiles = availableProfiles.AsDataView();

            // Passing -1 selects the first row unless some row has ProfileID -1.
            SelectCurrentRowWithProfileID(-1);
        }

        internal void DeleteSelectedProfiles(List<DataRowView> selectedPolicies)
        {
            // Shown while the loop runs; the final result replaces it at the end.
            Message = new InfoMessageType("Deleting " + selectedPolicies.Count + " payment policies. Please stand by...");
            List<int> rowsToDelete = new List<int>();
            int numAlreadyDeleted = 0;
            foreach (DataRowView drv in selectedPolicies)
            {
                // Rows that already carry a DeletedDate are counted and not sent to eBay.
                if (drv["DeletedDate"] != DBNull.Value) 
                { 
                    numAlreadyDeleted++; 
                    continue; 
                }

                string ebayUserID = drv["eBayUserID"] as string;
                long profileID = Convert.ToInt64(drv["ProfileID"]);
                // Each row's own eBayUserID selects the seller token used for its API call, while
                // the site comes from the current site selection for every row.
                DataRow drSeller = DbManager.GetSellerAccountDataRow(AvailableSellerAccounts.Table, ebayUserID);
                string authToken = drSeller["eBayAuthToken"] as string;
                eBayAPIManagerType eBayMgr = ApiManager.CreateInstanceWithAuthToken(authToken, ebayUserID);
                SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), _selectedSite);
                MySellerProfilesManagementServiceResponseType profileResponse = eBayMgr.RemoveProfile(siteCode, profileID);

                // Only profiles that eBay reports as removed get their row index recorded; a
                // failed call leaves the row untouched.
                if (((MyAbstractResponseType)profileResponse).IsSuccessful())
                {
                    int indexToDelete = _availablePaymentProfiles.Table.Rows.IndexOf(drv.Row);
                    rowsToDelete.Add(indexToDelete);
                }
            }

            foreach (int rowIndex in rowsToDelete)
            {
                // Recorded rows are deleted in the table only after all API calls, then
                // SaveChanges writes the table to eBayPaymentProfiles.
                _availablePaymentProfiles.Table.Rows[rowIndex].Delete();
            }

            DbManager.SaveChanges(_availablePaymentProfiles.Table, DatabaseManager.TableNamesEnum.eBayPaymentProfiles.ToString(), null, null, "");

            // The refresh comes before the final Message because the row it selects clears
            // Message.
            RefreshProfiles();

            // Adds rows already deleted to rows removed now; for example, 5 selected, 1 already
            // deleted and 3 removed gives 4, so 1 is reported as not deleted.
            int numFailed = numAlreadyDeleted + rowsToDelete.Count;
            if (selectedPolicies.Count > numFailed)
                Message = new WarningMessageType((selectedPolicies.Count - numFailed) + " profiles could not be deleted.");
            else
                Message = new InfoMessageType(selectedPolicies.Count + " profiles successfully deleted.");
        }

        /// <summary>
        /// Adds a copy of each profile on the marketplace, named "Copy of" and the profile's name.
        /// </summary>
        internal void DuplicateSelectedProfiles(List<DataRowView> selectedProfiles)
        {
            int numFailed = 0;
            foreach (DataRowView drv in selectedProfiles)
            {
                // Each copy goes through an AddPaymentProfileViewModel's save command; CloseDialog
                // still false after saving counts as a failure.
                AddPaymentProfileViewModel app = new AddPaymentProfileViewModel(this);
                app.InitializeAsCopy(drv);
                app.SaveCommand.Execute(null);
                if (!app.CloseDialog) numFailed++;
            }

            if (numFailed > 0)
                Message = new WarningMessageType(numFailed + " profiles could not be duplicated.");
            else
                Message = new InfoMessageType(selectedProfiles.Count + " profiles successfully duplicated.");
        }

        internal void ShowActiveListings(List<DataRowView> selectedProfiles)
        {
            ManageListingsViewModel ovm = new ManageListingsViewModel(this);

            List<long> wlProfileIDs = new List<long>();
            // The WLProfileIDs of the chosen rows form an IN list; for example, IDs 4 and 9 limit
            // listings to those two payment profiles, further narrowed to active listings by the
            // DbManager clause.
            foreach(DataRowView drv in selectedProfiles) wlProfileIDs.Add(Convert.ToInt64(drv["WLProfileID"]));
            string csvProfileIDs = UtilsType.CollectionToCSV<long>(wlProfileIDs, false);

            // The prefix qualifies WLPaymentProfileID with the Listing table's prefix in the
            // query.
            string prefix = Main.DatabaseManager.BaseSQLServerDatabaseManagerType.GetTablePrefix(Main.DatabaseManager.TableNamesEnum.Listing);
            string whereClause = prefix + ".WLPaymentProfileID IN (" + csvProfileIDs + ") AND " + DbManager.GetCountOfActiveListingsWhereClause(null, true, null, null);

            ovm.ShowListingsViewModelObj.Initialize(whereClause, null, null, null, true);
            ovm.ShowListingsViewModelObj.ViewTitle = "Active Listings for selected payment profiles";
            // The listings view is added only after its query and title are set.
            AddViewModel(ovm);
        }
    }
}
