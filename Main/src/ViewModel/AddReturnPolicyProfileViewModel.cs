/*
 * Edits or creates a return policy profile on eBay for one site and seller account, within a
 * dialog. The caller first calls AddProfile, Initialize or InitializeAsCopy, each of which calls
 * SetSite to cache the site's return policy row and sets the seller and profile ID, where 0 means
 * new. The Available… lists split that row's comma-separated columns on each read. Save checks the
 * name, builds a ReturnPolicyProfile, fetches the seller's auth token and updates or adds the
 * profile. It then reads the seller's profiles again, finds the new ID by name when adding, sends
 * a ReturnPolicyProfilesChangedEventObj on the EventBus and closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using eBayAPIManager.SellerProfilesManagementService;
using Main.Helper;
using Main.UseCaseHandlers;

namespace Main.ViewModel
{
    /// <summary>
    /// Adds a return policy profile on the marketplace, or edits one, for a site and seller account.
    /// The options offered are the site's return policy details. After a save the seller's profiles
    /// are read again from the marketplace and the profile managers are told.
    /// </summary>
    public class AddReturnPolicyProfileViewModel : BaseViewModel
    {
        #region Fields
        private SiteCodeType _siteCode;
        private string _eBayUserID;
        /// <summary>
        /// 0 means Save adds a new profile; a positive ID means Save updates that profile.
        /// </summary>
        private long _profileID;
        private string _profileName;
        private string _profileDesc;
        private string _returnsAcceptedOption;
        private string _refundOption;
        private string _returnsWithinOption;
        private string _shippingCostPaidByOption;
        /// <summary>
        /// Kept as text; it is sent as the restockingFeeValue string unchanged.
        /// </summary>
        private string _restockingFeeValue;
        private string _warrantyOfferedOption;
        private string _warrantyTypeOption;
        private string _warrantyDurationOption;
        private string _description;
        private bool _holidayReturns;
        private bool _closeDialog;
        /// <summary>
        /// The site's single return policy row, or null when the site has none; all the Available…
        /// lists are read from it.
        /// </summary>
        private DataRow _drSiteReturnPolicy;
        private RelayCommand _saveCommand;
        private RelayCommand _cancelCommand;
        #endregion

        #region Constructor
        public AddReturnPolicyProfileViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Return Policy Profile";
        }
        #endregion

        #region Properties
        public string ProfileName
        {
            get { return _profileName; }
            set { SetNotifyingProperty(() => ProfileName, ref _profileName, value); }
        }

        public string ProfileDesc
        {
            get { return _profileDesc; }
            set { SetNotifyingProperty(() => ProfileDesc, ref _profileDesc, value); }
        }

        /// <summary>
        /// Each list is split again from the cached site row on every read, and is empty when there
        /// is no row or the column is DBNull.
        /// </summary>
        public string[] AvailableReturnsAcceptedOptions { get { return GetSiteOptions("ReturnsAcceptedDetails"); } }
        public string[] AvailableRefundOptions { get { return GetSiteOptions("RefundDetails"); } }
        public string[] AvailableReturnsWithinOptions { get { return GetSiteOptions("ReturnsWithinDetails"); } }
        public string[] AvailableShippingCostPaidByOptions { get { return GetSiteOptions("ShippingCostPaidByDetails"); } }
        public string[] AvailableRestockingFeeValues { get { return GetSiteOptions("RestockingFeeValueDetails"); } }
        public string[] AvailableWarrantyOfferedOptions { get { return GetSiteOptions("WarrantyOfferedDetails"); } }
        public string[] AvailableWarrantyTypeOptions { get { return GetSiteOptions("WarrantyTypeDetails"); } }
        public string[] AvailableWarrantyDurationOptions { get { return GetSiteOptions("WarrantyDurationDetails"); } }

        public string ReturnsAcceptedOption
        {
            get { return _returnsAcceptedOption; }
            set { SetNotifyingProperty(() => ReturnsAcceptedOption, ref _returnsAcceptedOption, value); }
        }

        public string RefundOption
        {
            get { return _refundOption; }
            set { SetNotifyingProperty(() => RefundOption, ref _refundOption, value); }
        }

        public string ReturnsWithinOption
        {
            get { return _returnsWithinOption; }
            set { SetNotifyingProperty(() => ReturnsWithinOption, ref _returnsWithinOption, value); }
        }

        public string ShippingCostPaidByOption
        {
            get { return _shippingCostPaidByOption; }
            set { SetNotifyingProperty(() => ShippingCostPaidByOption, ref _shippingCostPaidByOption, value); }
        }

        public string RestockingFeeValue
        {
            get { return _restockingFeeValue; }
            set { SetNotifyingProperty(() => RestockingFeeValue, ref _restockingFeeValue, value); }
        }

        public string WarrantyOfferedOption
        {
            get { return _warrantyOfferedOption; }
            set { SetNotifyingProperty(() => WarrantyOfferedOption, ref _warrantyOfferedOption, value); }
        }

        public string WarrantyTypeOption
        {
            get { return _warrantyTypeOption; }
            set { SetNotifyingProperty(() => WarrantyTypeOption, ref _warrantyTypeOption, value); }
        }

        public string WarrantyDurationOption
        {
            get { return _warrantyDurationOption; }
            set { SetNotifyingProperty(() => WarrantyDurationOption, ref _warrantyDurationOption, value); }
        }

        public string Description
        {
            get { return _description; }
            set { SetNotifyingProperty(() => Description, ref _description, value); }
        }

        /// <summary>
        /// Stored in the ExtendedHolidayReturns column and sent as "true" or "false" text.
        /// </summary>
        public bool HolidayReturns
        {
            get { return _holidayReturns; }
            set { SetNotifyingProperty(() => HolidayReturns, ref _holidayReturns, value); }
        }

        /// <summary>
        /// Set after a successful save or on cancel; the dialog closes on it.
        /// </summary>
        public bool CloseDialog
        {
            get { return _closeDialog; }
            private set { SetNotifyingProperty(() => CloseDialog, ref _closeDialog, value); }
        }
        #endregion

        #region Commands
        public RelayCommand SaveCommand
        {
            get
            {
                if (_saveCommand == null) _saveCommand = new RelayCommand(p1 => Save(), false);
                return _saveCommand;
            }
        }

        public RelayCommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null) _cancelCommand = new RelayCommand(p1 => CloseDialog = true, false);
                return _cancelCommand;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Prepares a new profile for the site and seller account.
        /// </summary>
        internal void AddProfile(SiteCodeType siteCode, string eBayUserID)
        {
            // Only the site, seller, ID and title are set; option values already chosen stay as
            // they are.
            SetSite(siteCode);
            _eBayUserID = eBayUserID;
            _profileID = 0;
            ViewTitle = "Add Return Policy Profile";
        }

        /// <summary>
        /// Takes the stored profile to edit.
        /// </summary>
        internal void Initialize(DataRowView drvProfile)
        {
            // SiteID is stored as the enum name and parsed back by name; SetSite runs first so the
            // option lists match the profile's site.
            SetSite((SiteCodeType)Enum.Parse(typeof(SiteCodeType), Convert.ToString(drvProfile["SiteID"])));
            _eBayUserID = drvProfile["eBayUserID"] as string;
            _profileID = Convert.ToInt64(drvProfile["ProfileID"]);
            ViewTitle = "Edit Return Policy Profile";

            ProfileName = drvProfile["ProfileName"] as string;
            ProfileDesc = drvProfile["ProfileDesc"] as string;
            ReturnsAcceptedOption = drvProfile["ReturnsAcceptedOption"] as string;
            RefundOption = drvProfile["RefundOption"] as string;
            ReturnsWithinOption = drvProfile["ReturnsWithinOption"] as string;
            ShippingCostPaidByOption = drvProfile["ShippingCostPaidByOption"] as string;
            // The stored column is named RestockingFeeValueOption, unlike the property.
            RestockingFeeValue = drvProfile["RestockingFeeValueOption"] as string;
            WarrantyOfferedOption = drvProfile["WarrantyOfferedOption"] as string;
            WarrantyTypeOption = drvProfile["WarrantyTypeOption"] as string;
            WarrantyDurationOption = drvProfile["WarrantyDurationOption"] as string;
            Description = drvProfile["Description"] as string;
            // A DBNull value counts as false.
            HolidayReturns = drvProfile["ExtendedHolidayReturns"] != DBNull.Value && Convert.ToBoolean(drvProfile["ExtendedHolidayReturns"]);
        }

        /// <summary>
        /// Takes a stored profile as the start of a new one under the name "Copy of ...".
        /// </summary>
        internal void InitializeAsCopy(DataRowView drvProfile)
        {
            // Runs the full edit load first and then resets the ID, so Save adds a new profile
            // instead of updating the original.
            Initialize(drvProfile);
            _profileID = 0;
            ProfileName = "Copy of " + ProfileName;
            ViewTitle = "Add Return Policy Profile";
        }

        private void SetSite(SiteCodeType siteCode)
        {
            _siteCode = siteCode;
            DataTable dtSiteReturnPolicy = DbManager.GetReturnPolicyForSite(siteCode);
            // Only the first row is used; a null table or no rows leaves null, so every option
            // list is empty.
            _drSiteReturnPolicy = (dtSiteReturnPolicy != null && dtSiteReturnPolicy.Rows.Count > 0) ? dtSiteReturnPolicy.Rows[0] : null;
        }

        /// <summary>
        /// The site's choices for one option, stored comma-separated.
        /// </summary>
        private string[] GetSiteOptions(string columnName)
        {
            // Example: a column holding "A,,B" gives ["A","B"]; a DBNull column or no site row
            // gives an empty array.
            if (_drSiteReturnPolicy == null || _drSiteReturnPolicy[columnName] == DBNull.Value) return new string[0];
            return Convert.ToString(_drSiteReturnPolicy[columnName]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private void Save()
        {
            // A missing or whitespace-only name stops the save before any call is made.
            if (string.IsNullOrWhiteSpace(ProfileName))
            {
                Message = new ErrorMessageType("Please enter a profile name");
                return;
            }

            ReturnPolicyProfile returnPolicyProfile = new ReturnPolicyProfile();
            // The trimmed name is sent, and the same trimmed name is used later to look up the new
            // profile's ID.
            returnPolicyProfile.profileName = ProfileName.Trim();
            returnPolicyProfile.profileDesc = ProfileDesc;
            // profileIdSpecified is set only when editing, so an add sends no ID.
            if (_profileID > 0)
            {
                returnPolicyProfile.profileId = _profileID;
                returnPolicyProfile.profileIdSpecified = true;
            }
            returnPolicyProfile.returnPolicyInfo = new ReturnPolicyInfo();
            // Each option is copied as the chosen text; an option that was never chosen is sent as
            // null.
            returnPolicyProfile.returnPolicyInfo.returnsAcceptedOption = ReturnsAcceptedOption;
            returnPolicyProfile.returnPolicyInfo.refundOption = RefundOption;
            returnPolicyProfile.returnPolicyInfo.returnsWithinOption = ReturnsWithinOption;
            returnPolicyProfile.returnPolicyInfo.shippingCostPaidByOption = ShippingCostPaidByOption;
            returnPolicyProfile.returnPolicyInfo.restockingFeeValue = RestockingFeeValue;
            returnPolicyProfile.returnPolicyInfo.warrantyOfferedOption = WarrantyOfferedOption;
            returnPolicyProfile.returnPolicyInfo.warrantyTypeOption = WarrantyTypeOption;
            returnPolicyProfile.returnPolicyInfo.warrantyDurationOption = WarrantyDurationOption;
            returnPolicyProfile.returnPolicyInfo.description = Description;
            // bool.ToString gives "True" or "False"; lowercasing sends "true" or "false".
            returnPolicyProfile.returnPolicyInfo.holidayReturns = HolidayReturns.ToString().ToLower();

            // The seller's auth token is read from the stored seller accounts by eBay user ID.
            DataTable dtSellers = DbManager.GetAllSellerAccounts(false, null, null);
            DataRow drSeller = DbManager.GetSellerAccountDataRow(dtSellers, _eBayUserID);
            eBayAPIManagerType eBayMgr = ApiManager.CreateInstanceWithAuthToken(drSeller["eBayAuthToken"] as string, _eBayUserID);

            // A positive ID calls SetSellerProfile and 0 calls AddSellerProfile; the return policy
            // goes in the second profile slot and the others stay null.
            MySellerProfilesManagementServiceResponseType profileResponse = (_profileID > 0)
                ? eBayMgr.SetSellerProfile(_siteCode, null, returnPolicyProfile, null)
                : eBayMgr.AddSellerProfile(_siteCode, null, returnPolicyProfile, null);

            // On failure the first error is shown and the dialog stays open.
            if (!((MyAbstractResponseType)profileResponse).IsSuccessful())
            {
                Message = new ErrorMessageType(((MyAbstractResponseType)profileResponse).GetFirstErrorMessage);
                return;
            }

            // The stored profiles are read again from the marketplace, so the new profile gets its ID.
            GetSellerProfilesUseCaseHandler handler = new GetSellerProfilesUseCaseHandler();
            // Refreshes only this seller's profiles on this site.
            handler.GetSellerProfiles(new List<string>() { _eBayUserID }, _siteCode, this);

            ReturnPolicyProfilesChangedEventObj changedEventObj;
            // An edit reports its ID in the second argument; an add reports the ID found by name
            // in the first, or null if the lookup finds no row.
            if (_profileID > 0)
            {
                changedEventObj = new ReturnPolicyProfilesChangedEventObj(null, new long[] { _profileID }, null);
            }
            else
            {
                DataTable dtAdded = DbManager.GetReturnPolicyProfileByName(_siteCode, returnPolicyProfile.profileName, _eBayUserID);
                long[] addedIDs = (dtAdded != null && dtAdded.Rows.Count > 0) ? new long[] { Convert.ToInt64(dtAdded.Rows[0]["ProfileID"]) } : null;
                changedEventObj = new ReturnPolicyProfilesChangedEventObj(addedIDs, null, null);
            }
            // The event is sent even when no added ID was found.
            EventBus<ReturnPolicyProfilesChangedEventObj>.Instance.SendMessage(this, changedEventObj);

            Message = new InfoMessageType("Return policy profile saved.");
            // Reached only after a successful save; every earlier failure returns with the dialog
            // open.
            CloseDialog = true;
        }
        #endregion
    }
}
