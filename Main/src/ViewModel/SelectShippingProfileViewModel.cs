using System;
using System.Collections.Generic;
using System.Data;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// The shipping part of a listing or listing template: the seller's shipping profile for the
    /// site and currency, the shipping package and whether it is irregular, and the shipping cost
    /// overrides of the chosen profile.
    /// </summary>
    public class SelectShippingProfileViewModel : BaseViewModel
    {
        #region Fields
        private DataView _availableShippingProfiles;
        private DataRowView _selectedShippingProfile;
        private List<string> _availableShippingPackages;
        private string _selectedShippingPackage;
        private bool? _isIregularPackage;
        private ShippingCostOverrideViewModel _shippingCostOverrideViewModelObj;

        private SiteCodeType _siteCode;
        private string _eBayUserID;
        private string _currency;
        private string _categoryID;
        private bool _isTemplate;
        private long _id;
        /// <summary>
        /// The profile stored with the listing; it is selected again whenever the profiles are
        /// re-read for another site, seller or currency.
        /// </summary>
        private long _wlShippingProfileIDToSelect;
        #endregion

        #region Constructor
        public SelectShippingProfileViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Shipping Profile";
            List<string> packages = new List<string>();
            foreach (ShippingPackageCodeType package in Enum.GetValues(typeof(ShippingPackageCodeType)))
            {
                if (package != ShippingPackageCodeType.CustomCode)
                {
                    packages.Add(package.ToString());
                }
            }
            AvailableShippingPackages = packages;
        }
        #endregion

        #region Properties
        public DataView AvailableShippingProfiles
        {
            get { return _availableShippingProfiles; }
            private set { SetNotifyingProperty(() => AvailableShippingProfiles, ref _availableShippingProfiles, value); }
        }

        public DataRowView SelectedShippingProfile
        {
            get { return _selectedShippingProfile; }
            set { SetNotifyingProperty(() => SelectedShippingProfile, ref _selectedShippingProfile, value); }
        }

        public List<string> AvailableShippingPackages
        {
            get { return _availableShippingPackages; }
            private set { SetNotifyingProperty(() => AvailableShippingPackages, ref _availableShippingPackages, value); }
        }

        /// <summary>
        /// A ShippingPackageCodeType name; empty when the listing gives no package.
        /// </summary>
        public string SelectedShippingPackage
        {
            get { return _selectedShippingPackage; }
            set { SetNotifyingProperty(() => SelectedShippingPackage, ref _selectedShippingPackage, value); }
        }

        /// <summary>
        /// Null when the listing does not say whether the package is irregular.
        /// </summary>
        public bool? IsIregularPackage
        {
            get { return _isIregularPackage; }
            set { SetNotifyingProperty(() => IsIregularPackage, ref _isIregularPackage, value); }
        }

        /// <summary>
        /// The shipping cost overrides of the chosen profile; GetShippingCostOverrideViewModel
        /// creates it when it is null.
        /// </summary>
        public ShippingCostOverrideViewModel ShippingCostOverrideViewModelObj
        {
            get { return _shippingCostOverrideViewModelObj; }
            set { SetNotifyingProperty(() => ShippingCostOverrideViewModelObj, ref _shippingCostOverrideViewModelObj, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Takes the profile, package and irregular flag stored with the listing or template; a
        /// new listing has none.
        /// </summary>
        internal void Initialize(ListingModesEnum listingMode, bool isTemplate, DataRow drListing)
        {
            _isTemplate = isTemplate;
            _id = 0;
            _wlShippingProfileIDToSelect = 0;
            SelectedShippingPackage = string.Empty;
            IsIregularPackage = null;
            ShippingCostOverrideViewModelObj = null;
            if (drListing == null)
            {
                return;
            }
            string idColumn = isTemplate ? "ListingTemplateID" : TableHelper.Listing.ListingIDColName;
            // A duplicate is a new listing: its overrides are not those of the original.
            if (listingMode != ListingModesEnum.Duplicate && listingMode != ListingModesEnum.DuplicateTemplate
                && drListing.Table.Columns.Contains(idColumn) && drListing[idColumn] != DBNull.Value)
            {
                _id = Convert.ToInt64(drListing[idColumn]);
            }
            if (drListing.Table.Columns.Contains(TableHelper.Listing.WLShippingProfileIDColName) && drListing[TableHelper.Listing.WLShippingProfileIDColName] != DBNull.Value)
            {
                _wlShippingProfileIDToSelect = Convert.ToInt64(drListing[TableHelper.Listing.WLShippingProfileIDColName]);
            }
            if (drListing.Table.Columns.Contains(TableHelper.Listing.ShippingPackageColName) && drListing[TableHelper.Listing.ShippingPackageColName] != DBNull.Value)
            {
                SelectedShippingPackage = Convert.ToString(drListing[TableHelper.Listing.ShippingPackageColName]);
            }
            if (drListing.Table.Columns.Contains(TableHelper.Listing.ShippingIrregularColName) && drListing[TableHelper.Listing.ShippingIrregularColName] != DBNull.Value)
            {
                IsIregularPackage = Convert.ToBoolean(drListing[TableHelper.Listing.ShippingIrregularColName]);
            }
            SetProfileByWLID(_wlShippingProfileIDToSelect);
        }

        /// <summary>
        /// Reads the seller's shipping profiles for the site and currency. On eBay Motors only
        /// vehicle categories use Motors profiles; other categories use the US ones.
        /// </summary>
        internal void SetSiteAndUserAndCurrency(SiteCodeType siteCode, string eBayUserID, string currency, string categoryID)
        {
            if (SelectedShippingProfile != null)
            {
                _wlShippingProfileIDToSelect = Convert.ToInt64(SelectedShippingProfile["WLProfileID"]);
            }
            _siteCode = siteCode;
            _eBayUserID = eBayUserID;
            _currency = currency;
            _categoryID = categoryID;

            SiteCodeType profilesSite = siteCode;
            if (siteCode == SiteCodeType.eBayMotors)
            {
                string profileCategoryGroup = DbManager.GetFeatureValueAsString(siteCode, categoryID, "ShippingProfileCategoryGroup", null, null);
                if (string.IsNullOrWhiteSpace(profileCategoryGroup) || !profileCategoryGroup.Equals(MainNonUIConstantsType.MOTORS_VEHICLE))
                {
                    profilesSite = SiteCodeType.US;
                }
            }
            DataTable dt = DbManager.GetAllShippingProfiles(profilesSite, eBayUserID, currency, false, false);
            AvailableShippingProfiles = dt == null ? null : dt.AsDataView();
            ShippingCostOverrideViewModelObj = null;
            SetProfileByWLID(_wlShippingProfileIDToSelect);
        }

        /// <summary>
        /// Selects the profile with this WLProfileID; no match clears the selection. True when the
        /// selection changed.
        /// </summary>
        internal bool SetProfileByWLID(long wlShippingProfileID)
        {
            bool changed = SelectProfile("WLProfileID", wlShippingProfileID);
            _wlShippingProfileIDToSelect = wlShippingProfileID;
            ShippingCostOverrideViewModelObj = null;
            return changed;
        }

        /// <summary>
        /// Selects the profile with this eBay ProfileID; no match clears the selection.
        /// </summary>
        internal void SetProfileByID(long shippingProfileID)
        {
            SelectProfile("ProfileID", shippingProfileID);
            _wlShippingProfileIDToSelect = SelectedShippingProfile == null ? 0 : Convert.ToInt64(SelectedShippingProfile["WLProfileID"]);
            ShippingCostOverrideViewModelObj = null;
        }

        private bool SelectProfile(string idColumnName, long id)
        {
            DataRowView selected = null;
            if (AvailableShippingProfiles != null && id > 0)
            {
                foreach (DataRowView drv in AvailableShippingProfiles)
                {
                    if (drv[idColumnName] != DBNull.Value && Convert.ToInt64(drv[idColumnName]) == id)
                    {
                        selected = drv;
                        break;
                    }
                }
            }
            long previousWLProfileID = SelectedShippingProfile == null ? 0 : Convert.ToInt64(SelectedShippingProfile["WLProfileID"]);
            long newWLProfileID = selected == null ? 0 : Convert.ToInt64(selected["WLProfileID"]);
            SelectedShippingProfile = selected;
            return previousWLProfileID != newWLProfileID;
        }

        /// <summary>
        /// Takes a package by its name; a blank or unknown name means no package.
        /// </summary>
        internal void SelectShippingPackage(string shippingPackage)
        {
            if (string.IsNullOrWhiteSpace(shippingPackage) || !Enum.IsDefined(typeof(ShippingPackageCodeType), shippingPackage))
            {
                SelectedShippingPackage = string.Empty;
                return;
            }
            SelectedShippingPackage = shippingPackage;
        }

        /// <summary>
        /// The shipping cost overrides of the selected profile for this listing, read when first
        /// asked for.
        /// </summary>
        internal ShippingCostOverrideViewModel GetShippingCostOverrideViewModel()
        {
            if (ShippingCostOverrideViewModelObj == null)
            {
                ShippingCostOverrideViewModel shippingCostOverrideViewModel = new ShippingCostOverrideViewModel(this);
                long wlShippingProfileID = SelectedShippingProfile == null ? 0 : Convert.ToInt64(SelectedShippingProfile["WLProfileID"]);
                shippingCostOverrideViewModel.Initialize(_eBayUserID, _siteCode, _currency, _categoryID, wlShippingProfileID, _isTemplate, _id);
                ShippingCostOverrideViewModelObj = shippingCostOverrideViewModel;
            }
            return ShippingCostOverrideViewModelObj;
        }

        /// <summary>
        /// Puts the chosen profile and the package into the item sent to eBay.
        /// </summary>
        internal void UpdateItem(ItemType item, ListingModesEnum submissionMode)
        {
            if (SelectedShippingProfile != null)
            {
                if (item.SellerProfiles == null)
                {
                    item.SellerProfiles = new SellerProfilesType();
                }
                item.SellerProfiles.SellerShippingProfile = new SellerShippingProfileType();
                item.SellerProfiles.SellerShippingProfile.ShippingProfileID = Convert.ToInt64(SelectedShippingProfile["ProfileID"]);
                item.SellerProfiles.SellerShippingProfile.ShippingProfileIDSpecified = true;

                // The profile's cost overrides go with it: those edited here, else those stored
                // with the listing or template. Without them a revision deletes eBay's overrides.
                ShippingCostOverrideViewModel overrides = ShippingCostOverrideViewModelObj;
                if (overrides == null && _id > 0)
                {
                    DataTable dtStored = _isTemplate ? DbManager.GetListingTemplateShippingCostOverride(_id) : DbManager.GetListingShippingCostOverride(_id);
                    if (dtStored != null && dtStored.Rows.Count > 0)
                    {
                        overrides = GetShippingCostOverrideViewModel();
                    }
                }
                // Overrides read for another profile than the one chosen since are not sent.
                if (overrides != null && overrides.GetSelectedWLProfileID() == Convert.ToInt64(SelectedShippingProfile["WLProfileID"]))
                {
                    List<ShippingServiceCostOverrideType> costOverrides = new List<ShippingServiceCostOverrideType>();
                    AddCostOverrides(costOverrides, overrides.DomesticShippingPolicyInfoService, ShippingServiceType.Domestic, item.Currency);
                    AddCostOverrides(costOverrides, overrides.IntlShippingPolicyInfoService, ShippingServiceType.International, item.Currency);
                    if (costOverrides.Count > 0)
                    {
                        item.ShippingServiceCostOverrideList = new ShippingServiceCostOverrideListType();
                        item.ShippingServiceCostOverrideList.ShippingServiceCostOverride = costOverrides.ToArray();
                    }
                }
            }

            bool hasPackage = !string.IsNullOrWhiteSpace(SelectedShippingPackage);
            if (hasPackage || IsIregularPackage.HasValue)
            {
                if (item.ShippingPackageDetails == null)
                {
                    item.ShippingPackageDetails = new ShipPackageDetailsType();
                }
                if (hasPackage)
                {
                    item.ShippingPackageDetails.ShippingPackage = (ShippingPackageCodeType)Enum.Parse(typeof(ShippingPackageCodeType), SelectedShippingPackage);
                    item.ShippingPackageDetails.ShippingPackageSpecified = true;
                }
                if (IsIregularPackage.HasValue)
                {
                    item.ShippingPackageDetails.ShippingIrregular = IsIregularPackage.Value;
                    item.ShippingPackageDetails.ShippingIrregularSpecified = true;
                }
            }
        }

        /// <summary>
        /// One override per service row with a cost, its priority the row's position (1, 2, ...)
        /// as the save stores it.
        /// </summary>
        private static void AddCostOverrides(List<ShippingServiceCostOverrideType> costOverrides, DataView services, ShippingServiceType serviceType, CurrencyCodeType currency)
        {
            if (services == null)
            {
                return;
            }
            int priority = 0;
            foreach (DataRowView drv in services)
            {
                priority++;
                if (drv["ShippingServiceCost"] == DBNull.Value)
                {
                    continue;
                }
                ShippingServiceCostOverrideType costOverride = new ShippingServiceCostOverrideType();
                costOverride.ShippingServiceType = serviceType;
                costOverride.ShippingServiceTypeSpecified = true;
                costOverride.ShippingServicePriority = priority;
                costOverride.ShippingServicePrioritySpecified = true;
                costOverride.ShippingServiceCost = new AmountType() { Value = Convert.ToDouble(drv["ShippingServiceCost"]), currencyID = currency };
                if (drv["ShippingServiceAdditionalCost"] != DBNull.Value)
                {
                    costOverride.ShippingServiceAdditionalCost = new AmountType() { Value = Convert.ToDouble(drv["ShippingServiceAdditionalCost"]), currencyID = currency };
                }
                if (drv["ShippingSurcharge"] != DBNull.Value)
                {
                    costOverride.ShippingSurcharge = new AmountType() { Value = Convert.ToDouble(drv["ShippingSurcharge"]), currencyID = currency };
                }
                costOverrides.Add(costOverride);
            }
        }

        public override void Cleanup()
        {
            if (ShippingCostOverrideViewModelObj != null)
            {
                ShippingCostOverrideViewModelObj.Cleanup();
            }
            base.Cleanup();
        }
        #endregion
    }
}
