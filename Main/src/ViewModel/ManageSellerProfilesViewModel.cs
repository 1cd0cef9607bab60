using System;
using System.Collections.Generic;
using System.Data;
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    /// <summary>
    /// Base of the shipping and return policy profile managers: the profiles of one site and seller
    /// account, with active listing counts. The list is read again whenever the site or seller
    /// account changes. Profiles can be deleted on the marketplace, duplicated, and their active
    /// listings can be opened in a listings view.
    /// </summary>
    public abstract class ManageSellerProfilesViewModel : BaseViewModel
    {

        #region Public Properties

        string[] _availableSites = null;
        public string[] AvailableSites
        {
            get { return _availableSites; }
            private set
            {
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
            set
            {
                if (_selectedSite != value)
                {
                    _selectedSite = value;
                    OnPropertyChanged("SelectedSite");
                    RefreshProfiles();
                }
            }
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
                    RefreshProfiles();
                }
            }
        }

        DataView _availableProfiles = null;
        public DataView AvailableProfiles
        {
            get { return _availableProfiles; }
            private set
            {
                if (_availableProfiles != value)
                {
                    _availableProfiles = value;
                    OnPropertyChanged("AvailableProfiles");
                }
            }
        }

        DataRowView _selectedProfile = null;
        public DataRowView SelectedProfile
        {
            get { return _selectedProfile; }
            set
            {
                if (_selectedProfile != value)
                {
                    _selectedProfile = value;
                    OnPropertyChanged("SelectedProfile");
                    Message = null;
                }
            }
        }
        #endregion

        protected ManageSellerProfilesViewModel(BaseViewModel owner, string header)
            : base(owner)
        {
            Header = header;

            AvailableSites = DbManager.GetSitesConfigured(true, null, null);

            AvailableSellerAccounts = DbManager.GetAllSellerAccounts(false, null, null).AsDataView();
        }

        #region What each kind of profile supplies
        /// <summary>The profiles of the site and seller account, from the database.</summary>
        protected abstract DataTable GetProfiles(SiteCodeType siteCode, string ebayUserID);

        /// <summary>The number of active listings of each profile, by WLProfileID.</summary>
        protected abstract Dictionary<long, long> GetCountOfActiveListingForEachProfile();

        /// <summary>The table the profiles are saved in.</summary>
        protected abstract DatabaseManager.TableNamesEnum ProfilesTable { get; }

        /// <summary>The listing column that holds the WLProfileID of this kind of profile.</summary>
        protected abstract string ListingProfileIDColName { get; }

        /// <summary>The profiles in messages, e.g. "shipping profiles".</summary>
        protected abstract string ProfilesName { get; }

        /// <summary>The policies in messages, e.g. "shipping policies".</summary>
        protected abstract string PoliciesName { get; }

        /// <summary>Adds a copy of the profile on the marketplace; true when it was saved.</summary>
        protected abstract bool SaveCopyOfProfile(DataRowView drv);
        #endregion

        /// <summary>
        /// Reads the profiles again and selects the first added, else the first updated profile.
        /// </summary>
        protected void OnProfilesChanged(long[] profileIDsAdded, long[] profileIDsUpdated)
        {
            RefreshProfiles();
            if (profileIDsAdded != null && profileIDsAdded.Length > 0)
            {
                SelectCurrentRowWithProfileID(profileIDsAdded[0]);
            }
            else if (profileIDsUpdated != null && profileIDsUpdated.Length > 0)
            {
                SelectCurrentRowWithProfileID(profileIDsUpdated[0]);
            }
        }

        /// <summary>
        /// Selects the row with the profile ID, else the first row (null on an empty list).
        /// </summary>
        private void SelectCurrentRowWithProfileID(long profileIDToSelect)
        {
            if (_availableProfiles == null) return;

            DataRowView drvToSelect = null;
            foreach (DataRowView drv in _availableProfiles)
            {
                if (Convert.ToInt64(drv["ProfileID"]) == profileIDToSelect)
                {
                    drvToSelect = drv;
                    break;
                }
            }

            if (drvToSelect == null && _availableProfiles.Count > 0) drvToSelect = _availableProfiles[0];

            SelectedProfile = drvToSelect;
        }

        /// <summary>
        /// Reads the profiles of the selected site and seller account; nothing is read until both
        /// are selected.
        /// </summary>
        private void RefreshProfiles()
        {
            if (string.IsNullOrWhiteSpace(_selectedSite) || _selectedSellerAccount == null) return;

            // get them from the database
            SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), _selectedSite);
            string ebayUserID = _selectedSellerAccount["UserID"] as string;
            DataTable availableProfiles = GetProfiles(siteCode, ebayUserID);

            // add number of active listings column
            DataColumn numActiveListings = new DataColumn("NumActiveListings");
            numActiveListings.DataType = typeof(System.Int64);
            availableProfiles.Columns.Add(numActiveListings);

            // listings refer to profiles by WLProfileID
            Dictionary<long, long> wlProfileIDToNumActiveListings = GetCountOfActiveListingForEachProfile();

            foreach (DataRow dr in availableProfiles.Rows)
            {
                dr[numActiveListings] = 0;

                long wlProfileID = Convert.ToInt64(dr["WLProfileID"]);
                if (wlProfileIDToNumActiveListings.ContainsKey(wlProfileID))
                {
                    dr[numActiveListings] = wlProfileIDToNumActiveListings[wlProfileID];
                }
            }

            AvailableProfiles = availableProfiles.AsDataView();

            SelectCurrentRowWithProfileID(-1);
        }

        /// <summary>
        /// Removes the profiles on the marketplace, each with the auth token of the seller account
        /// in its row; the ones removed there are deleted from the local table. Profiles already
        /// deleted are skipped.
        /// </summary>
        internal void DeleteSelectedProfiles(List<DataRowView> selectedPolicies)
        {
            Message = new InfoMessageType("Deleting " + selectedPolicies.Count + " " + PoliciesName + ". Please stand by...");
            List<int> rowsToDelete = new List<int>();
            int numAlreadyDeleted = 0;
            foreach (DataRowView drv in selectedPolicies)
            {
                if (drv["DeletedDate"] != DBNull.Value)
                {
                    numAlreadyDeleted++;
                    continue;
                }

                string ebayUserID = drv["eBayUserID"] as string;
                long profileID = Convert.ToInt64(drv["ProfileID"]);
                DataRow drSeller = DbManager.GetSellerAccountDataRow(AvailableSellerAccounts.Table, ebayUserID);
                string authToken = drSeller["eBayAuthToken"] as string;
                eBayAPIManagerType eBayMgr = ApiManager.CreateInstanceWithAuthToken(authToken, ebayUserID);
                SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), _selectedSite);
                MySellerProfilesManagementServiceResponseType profileResponse = eBayMgr.RemoveProfile(siteCode, profileID);

                if (((MyAbstractResponseType)profileResponse).IsSuccessful())
                {
                    rowsToDelete.Add(_availableProfiles.Table.Rows.IndexOf(drv.Row));
                }
            }

            foreach (int rowIndex in rowsToDelete)
            {
                _availableProfiles.Table.Rows[rowIndex].Delete();
            }

            DbManager.SaveChanges(_availableProfiles.Table, ProfilesTable.ToString(), null, null, "");

            RefreshProfiles();

            int numDone = numAlreadyDeleted + rowsToDelete.Count;
            if (selectedPolicies.Count > numDone)
                Message = new WarningMessageType((selectedPolicies.Count - numDone) + " profiles could not be deleted.");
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
                if (!SaveCopyOfProfile(drv)) numFailed++;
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
            foreach (DataRowView drv in selectedProfiles) wlProfileIDs.Add(Convert.ToInt64(drv["WLProfileID"]));
            string csvProfileIDs = UtilsType.CollectionToCSV<long>(wlProfileIDs, false);

            string prefix = Main.DatabaseManager.BaseSQLServerDatabaseManagerType.GetTablePrefix(Main.DatabaseManager.TableNamesEnum.Listing);
            string whereClause = prefix + "." + ListingProfileIDColName + " IN (" + csvProfileIDs + ") AND " + DbManager.GetCountOfActiveListingsWhereClause(null, true, null, null);

            ovm.ShowListingsViewModelObj.Initialize(whereClause, null, null, null, true);
            ovm.ShowListingsViewModelObj.ViewTitle = "Active Listings for selected " + ProfilesName;
            AddViewModel(ovm);
        }
    }
}
