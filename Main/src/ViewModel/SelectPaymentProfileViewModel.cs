using System;
using System.Data;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// The payment part of a listing or listing template: one of the seller's payment profiles
    /// for the site.
    /// </summary>
    public class SelectPaymentProfileViewModel : BaseViewModel
    {
        #region Fields
        private DataView _availablePaymentProfiles;
        private DataRowView _selectedPaymentProfile;
        /// <summary>
        /// The profile stored with the listing; it is selected again whenever the profiles are
        /// re-read for another site or seller.
        /// </summary>
        private long _wlProfileIDToSelect;
        #endregion

        #region Constructor
        public SelectPaymentProfileViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Payment Profile";
        }
        #endregion

        #region Properties
        public DataView AvailablePaymentProfiles
        {
            get { return _availablePaymentProfiles; }
            private set { SetNotifyingProperty(() => AvailablePaymentProfiles, ref _availablePaymentProfiles, value); }
        }

        public DataRowView SelectedPaymentProfile
        {
            get { return _selectedPaymentProfile; }
            set { SetNotifyingProperty(() => SelectedPaymentProfile, ref _selectedPaymentProfile, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Takes the profile stored with the listing or template; a new listing has none.
        /// </summary>
        internal void Initialize(ListingModesEnum listingMode, bool isTemplate, DataRow drListing)
        {
            _wlProfileIDToSelect = 0;
            if (drListing != null && drListing.Table.Columns.Contains(TableHelper.Listing.WLPaymentProfileIDColName) && drListing[TableHelper.Listing.WLPaymentProfileIDColName] != DBNull.Value)
            {
                _wlProfileIDToSelect = Convert.ToInt64(drListing[TableHelper.Listing.WLPaymentProfileIDColName]);
            }
            SetProfileByWLID(_wlProfileIDToSelect);
        }

        /// <summary>
        /// Reads the seller's profiles for the site. On eBay Motors only vehicle categories use
        /// Motors profiles; other categories use the US ones.
        /// </summary>
        internal void SetSiteAndUser(SiteCodeType siteCode, string eBayUserID, string categoryID)
        {
            if (SelectedPaymentProfile != null)
            {
                _wlProfileIDToSelect = Convert.ToInt64(SelectedPaymentProfile["WLProfileID"]);
            }

            SiteCodeType profilesSite = siteCode;
            if (siteCode == SiteCodeType.eBayMotors)
            {
                string profileCategoryGroup = DbManager.GetFeatureValueAsString(siteCode, categoryID, "PaymentProfileCategoryGroup", null, null);
                if (string.IsNullOrWhiteSpace(profileCategoryGroup) || !profileCategoryGroup.Equals(MainNonUIConstantsType.MOTORS_VEHICLE))
                {
                    profilesSite = SiteCodeType.US;
                }
            }
            DataTable dt = DbManager.GetAllPaymentProfiles(profilesSite, eBayUserID);
            AvailablePaymentProfiles = dt == null ? null : dt.AsDataView();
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
            _wlProfileIDToSelect = SelectedPaymentProfile == null ? 0 : Convert.ToInt64(SelectedPaymentProfile["WLProfileID"]);
        }

        private bool SelectProfile(string idColumnName, long id)
        {
            DataRowView selected = null;
            if (AvailablePaymentProfiles != null && id > 0)
            {
                foreach (DataRowView drv in AvailablePaymentProfiles)
                {
                    if (drv[idColumnName] != DBNull.Value && Convert.ToInt64(drv[idColumnName]) == id)
                    {
                        selected = drv;
                        break;
                    }
                }
            }
            long previousWLProfileID = SelectedPaymentProfile == null ? 0 : Convert.ToInt64(SelectedPaymentProfile["WLProfileID"]);
            long newWLProfileID = selected == null ? 0 : Convert.ToInt64(selected["WLProfileID"]);
            SelectedPaymentProfile = selected;
            return previousWLProfileID != newWLProfileID;
        }

        /// <summary>
        /// Puts the chosen profile into the item sent to eBay.
        /// </summary>
        internal void UpdateItem(ItemType item, ListingModesEnum submissionMode)
        {
            if (SelectedPaymentProfile == null)
            {
                return;
            }
            if (item.SellerProfiles == null)
            {
                item.SellerProfiles = new SellerProfilesType();
            }
            item.SellerProfiles.SellerPaymentProfile = new SellerPaymentProfileType();
            item.SellerProfiles.SellerPaymentProfile.PaymentProfileID = Convert.ToInt64(SelectedPaymentProfile["ProfileID"]);
            item.SellerProfiles.SellerPaymentProfile.PaymentProfileIDSpecified = true;
        }
        #endregion
    }
}
