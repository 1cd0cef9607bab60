using System;
using System.Data;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// The return policy part of a listing or listing template: one of the seller's return policy profiles
    /// for the site.
    /// </summary>
    public class SelectReturnPolicyProfileViewModel : BaseViewModel
    {
        #region Fields
        private DataView _availableReturnPolicyProfiles;
        private DataRowView _selectedReturnPolicyProfile;
        /// <summary>
        /// The profile stored with the listing; it is selected again whenever the profiles are
        /// re-read for another site or seller.
        /// </summary>
        private long _wlProfileIDToSelect;
        #endregion

        #region Constructor
        public SelectReturnPolicyProfileViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Return Policy Profile";
        }
        #endregion

        #region Properties
        public DataView AvailableReturnPolicyProfiles
        {
            get { return _availableReturnPolicyProfiles; }
            private set { SetNotifyingProperty(() => AvailableReturnPolicyProfiles, ref _availableReturnPolicyProfiles, value); }
        }

        public DataRowView SelectedReturnPolicyProfile
        {
            get { return _selectedReturnPolicyProfile; }
            set { SetNotifyingProperty(() => SelectedReturnPolicyProfile, ref _selectedReturnPolicyProfile, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Takes the profile stored with the listing or template; a new listing has none.
        /// </summary>
        internal void Initialize(ListingModesEnum listingMode, bool isTemplate, DataRow drListing)
        {
            _wlProfileIDToSelect = 0;
            if (drListing != null && drListing.Table.Columns.Contains(TableHelper.Listing.WLReturnProfileIDColName) && drListing[TableHelper.Listing.WLReturnProfileIDColName] != DBNull.Value)
            {
                _wlProfileIDToSelect = Convert.ToInt64(drListing[TableHelper.Listing.WLReturnProfileIDColName]);
            }
            SetProfileByWLID(_wlProfileIDToSelect);
        }

        /// <summary>
        /// Reads the seller's profiles for the site. On eBay Motors only vehicle categories use
        /// Motors profiles; other categories use the US ones.
        /// </summary>
        internal void SetSiteAndUser(SiteCodeType siteCode, string eBayUserID, string categoryID)
        {
            if (SelectedReturnPolicyProfile != null)
            {
                _wlProfileIDToSelect = Convert.ToInt64(SelectedReturnPolicyProfile["WLProfileID"]);
            }

            SiteCodeType profilesSite = siteCode;
            if (siteCode == SiteCodeType.eBayMotors)
            {
                string profileCategoryGroup = DbManager.GetFeatureValueAsString(siteCode, categoryID, "ReturnPolicyProfileCategoryGroup", null, null);
                if (string.IsNullOrWhiteSpace(profileCategoryGroup) || !profileCategoryGroup.Equals(MainNonUIConstantsType.MOTORS_VEHICLE))
                {
                    profilesSite = SiteCodeType.US;
                }
            }
            DataTable dt = DbManager.GetAllReturnPolicyProfiles(profilesSite, eBayUserID);
            AvailableReturnPolicyProfiles = dt == null ? null : dt.AsDataView();
            SetProfileByWLID(_wlProfileIDToSelect);
        }

        /// <summary>
        /// Selects the profile with this WLProfileID; no match clears the selection. True when the
        /// selection changed.
        /// </summary>
        internal bool SetProfileByWLID(long wlProfileID)
        {
            bool changed = SelectProfile("WLProfileID", wlProfileID);
            _wlProfileIDToSelect = wlProfileID;
            return changed;
        }

        /// <summary>
        /// Selects the profile with this eBay ProfileID; no match clears the selection.
        /// </summary>
        internal void SetProfileByID(long profileID)
        {
            SelectProfile("ProfileID", profileID);
            _wlProfileIDToSelect = SelectedReturnPolicyProfile == null ? 0 : Convert.ToInt64(SelectedReturnPolicyProfile["WLProfileID"]);
        }

        private bool SelectProfile(string idColumnName, long id)
        {
            DataRowView selected = null;
            if (AvailableReturnPolicyProfiles != null && id > 0)
            {
                foreach (DataRowView drv in AvailableReturnPolicyProfiles)
                {
                    if (drv[idColumnName] != DBNull.Value && Convert.ToInt64(drv[idColumnName]) == id)
                    {
                        selected = drv;
                        break;
                    }
                }
            }
            long previousWLProfileID = SelectedReturnPolicyProfile == null ? 0 : Convert.ToInt64(SelectedReturnPolicyProfile["WLProfileID"]);
            long newWLProfileID = selected == null ? 0 : Convert.ToInt64(selected["WLProfileID"]);
            SelectedReturnPolicyProfile = selected;
            return previousWLProfileID != newWLProfileID;
        }

        /// <summary>
        /// Puts the chosen profile into the item sent to eBay.
        /// </summary>
        internal void UpdateItem(ItemType item, ListingModesEnum submissionMode)
        {
            if (SelectedReturnPolicyProfile == null)
            {
                return;
            }
            if (item.SellerProfiles == null)
            {
                item.SellerProfiles = new SellerProfilesType();
            }
            item.SellerProfiles.SellerReturnProfile = new SellerReturnProfileType();
            item.SellerProfiles.SellerReturnProfile.ReturnProfileID = Convert.ToInt64(SelectedReturnPolicyProfile["ProfileID"]);
            item.SellerProfiles.SellerReturnProfile.ReturnProfileIDSpecified = true;
        }
        #endregion
    }
}
