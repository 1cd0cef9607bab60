/*
 * Builds a ShippingPolicyProfile from this model's name, description and currency, plus what the
 * domestic, international and ship-to-location models write into it, and sends it to the
 * marketplace as a new or a changed seller profile. AddProfile or Initialize must run before
 * SaveCommand, because they set the site, the seller and the currency and prepare the child models
 * that Save reads. A profile ID above zero selects SetSellerProfile, and zero selects
 * AddSellerProfile; a copy made through Initialize gets zero, so it is added as a new profile.
 * After a successful call the seller's profiles are fetched again, the changed or added ID is sent
 * on the event bus, and CloseDialog is set.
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
    /// Adds a shipping profile on the marketplace, edits one, or adds a copy of one, for a site and
    /// seller account. The domestic services, the international services and the ship-to locations
    /// are edited by their own view models. After a save the seller's profiles are read again from
    /// the marketplace and the profile managers are told.
    /// </summary>
    public class AddShippingProfileViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// These four hold the context set by AddProfile or Initialize and read by Save; none of
        /// them is bound to the view.
        /// </summary>
        private SiteCodeType _siteCode;
        private string _eBayUserID;
        /// <summary>
        /// Zero for a new profile or a copy; above zero means the stored profile is updated.
        /// </summary>
        private long _profileID;
        /// <summary>
        /// Currency code as text; Save parses it into IsoCurrencyCode, so it must be the name of a
        /// value of that enum.
        /// </summary>
        private string _currencyID;
        private string _profileName;
        private string _profileDesc;
        private bool _closeDialog;
        private RelayCommand _saveCommand;
        private RelayCommand _cancelCommand;
        #endregion

        #region Constructor
        public AddShippingProfileViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Shipping Profile";
            // The child models are created once with this model as their owner, and AddProfile or
            // Initialize prepares them again for each use.
            DomesticShippingProfileViewModel = new AddDomesticShippingProfileViewModel(this);
            InternationalShippingProfileViewModel = new AddInternationalShippingProfileViewModel(this);
            ShipToLocationsViewModel = new AddShipToLocationsViewModel(this);
        }
        #endregion

        #region Properties
        public AddDomesticShippingProfileViewModel DomesticShippingProfileViewModel { get; private set; }

        public AddInternationalShippingProfileViewModel InternationalShippingProfileViewModel { get; private set; }

        public AddShipToLocationsViewModel ShipToLocationsViewModel { get; private set; }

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
                // Cancel only closes the dialog; nothing is sent or stored.
                if (_cancelCommand == null) _cancelCommand = new RelayCommand(p1 => CloseDialog = true, false);
                return _cancelCommand;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Prepares a new profile for the site and seller account. It takes the currency of the
        /// seller's other shipping profiles on the site.
        /// </summary>
        internal void AddProfile(SiteCodeType siteCode, string eBayUserID)
        {
            _siteCode = siteCode;
            _eBayUserID = eBayUserID;
            _profileID = 0;
            ViewTitle = "Add Shipping Profile";

            DataTable dtProfiles = DbManager.GetAllShippingProfiles(siteCode, eBayUserID);
            // Takes the currency of the first stored profile. When the seller has no profile on
            // the site, or that value is DBNull, it stays null, and Save refuses to run.
            _currencyID = (dtProfiles != null && dtProfiles.Rows.Count > 0) ? dtProfiles.Rows[0]["CurrencyID"] as string : null;

            DomesticShippingProfileViewModel.AddProfile(siteCode, eBayUserID);
            InternationalShippingProfileViewModel.AddProfile(siteCode, eBayUserID);
            // Without a later SetShipToLocations both flags stay false, so a new profile starts
            // with no extra locations.
            ShipToLocationsViewModel.SetSite(siteCode);
        }

        /// <summary>
        /// Takes the stored profile to edit; with a copy name given, it is the start of a new
        /// profile under that name.
        /// </summary>
        internal void Initialize(DataRowView drvProfile, string copyProfileName)
        {
            // Enum.Parse accepts a name or a number, so a stored numeric SiteID such as 3 gives
            // the SiteCodeType value 3; text that parses as neither throws.
            _siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), Convert.ToString(drvProfile["SiteID"]));
            _eBayUserID = drvProfile["eBayUserID"] as string;
            _currencyID = drvProfile["CurrencyID"] as string;

            // Name and description are set before the branch, so a copy keeps the description
            // while its name is replaced.
            ProfileName = drvProfile["ProfileName"] as string;
            ProfileDesc = drvProfile["ProfileDesc"] as string;
            if (copyProfileName == null)
            {
                // An edit keeps the stored ID, so Save updates that profile.
                _profileID = Convert.ToInt64(drvProfile["ProfileID"]);
                ViewTitle = "Edit Shipping Profile";
            }
            else
            {
                // A copy keeps the stored services but has no ID, so Save adds it as a new
                // profile.
                _profileID = 0;
                ProfileName = copyProfileName;
                ViewTitle = "Add Shipping Profile";
            }

            DomesticShippingProfileViewModel.Initialize(drvProfile);
            InternationalShippingProfileViewModel.Initialize(drvProfile);
            // SetSite has to come first, because SetShipToLocations matches codes only against the
            // list it loads.
            ShipToLocationsViewModel.SetSite(_siteCode);
            ShipToLocationsViewModel.SetShipToLocations(drvProfile["ShipToLocationsAsCSV"] as string);
        }

        private void Save()
        {
            // Both checks run before anything is built or sent.
            if (string.IsNullOrWhiteSpace(ProfileName))
            {
                Message = new ErrorMessageType("Please enter a profile name");
                return;
            }
            if (string.IsNullOrWhiteSpace(_currencyID))
            {
                Message = new ErrorMessageType("The currency of the shipping profiles of this site is not known. Please refresh the business profiles first.");
                return;
            }

            ShippingPolicyProfile shippingPolicyProfile = new ShippingPolicyProfile();
            // Trimmed here, and the trimmed name is used later to find the added profile in the
            // database.
            shippingPolicyProfile.profileName = ProfileName.Trim();
            shippingPolicyProfile.profileDesc = ProfileDesc;
            // The Specified flag has to be set as well, or the ID is left out of the request and
            // an edit is not recognised.
            if (_profileID > 0)
            {
                shippingPolicyProfile.profileId = _profileID;
                shippingPolicyProfile.profileIdSpecified = true;
            }
            shippingPolicyProfile.shippingPolicyInfo = new ShippingPolicyInfo();
            // The check above rules out only a blank currency; a code that is not a name of
            // IsoCurrencyCode makes Enum.Parse throw.
            shippingPolicyProfile.shippingPolicyInfo.shippingPolicyCurrency = (IsoCurrencyCode)Enum.Parse(typeof(IsoCurrencyCode), _currencyID);
            // Both child models write into the same ShippingPolicyInfo, and each is given the
            // currency text.
            DomesticShippingProfileViewModel.PopulateShippingProfile(shippingPolicyProfile.shippingPolicyInfo, _currencyID);
            InternationalShippingProfileViewModel.PopulateShippingProfile(shippingPolicyProfile.shippingPolicyInfo, _currencyID);
            // A null result leaves shipToLocations unset.
            shippingPolicyProfile.shippingPolicyInfo.shipToLocations = ShipToLocationsViewModel.GetShipToLocations();

            DataTable dtSellers = DbManager.GetAllSellerAccounts(false, null, null);
            // The seller account is looked up by eBayUserID so its stored token can authorise the
            // call; the account is expected to exist.
            DataRow drSeller = DbManager.GetSellerAccountDataRow(dtSellers, _eBayUserID);
            eBayAPIManagerType eBayMgr = ApiManager.CreateInstanceWithAuthToken(drSeller["eBayAuthToken"] as string, _eBayUserID);

            MySellerProfilesManagementServiceResponseType profileResponse = (_profileID > 0)
                ? eBayMgr.SetSellerProfile(_siteCode, null, null, shippingPolicyProfile)
                : eBayMgr.AddSellerProfile(_siteCode, null, null, shippingPolicyProfile);

            // On failure the first error is shown, nothing is fetched again and the dialog stays
            // open.
            if (!((MyAbstractResponseType)profileResponse).IsSuccessful())
            {
                Message = new ErrorMessageType(((MyAbstractResponseType)profileResponse).GetFirstErrorMessage);
                return;
            }

            // The stored profiles are read again from the marketplace, so the new profile gets its ID.
            GetSellerProfilesUseCaseHandler handler = new GetSellerProfilesUseCaseHandler();
            handler.GetSellerProfiles(new List<string>() { _eBayUserID }, _siteCode, this);

            ShippingProfilesChangedEventObj changedEventObj;
            if (_profileID > 0)
            {
                // An edit reports its known ID in the second slot of the event.
                changedEventObj = new ShippingProfilesChangedEventObj(null, new long[] { _profileID }, null);
            }
            else
            {
                // A new profile's ID exists only after the fetch above, so it is looked up by
                // site, trimmed name and seller; if no row is found, the event carries null.
                DataTable dtAdded = DbManager.GetShippingProfileByName(_siteCode, shippingPolicyProfile.profileName, _eBayUserID);
                long[] addedIDs = (dtAdded != null && dtAdded.Rows.Count > 0) ? new long[] { Convert.ToInt64(dtAdded.Rows[0]["ProfileID"]) } : null;
                changedEventObj = new ShippingProfilesChangedEventObj(addedIDs, null, null);
            }
            // Sent after the fetch, so listeners that read the database see the saved profile.
            EventBus<ShippingProfilesChangedEventObj>.Instance.SendMessage(this, changedEventObj);

            Message = new InfoMessageType("Shipping profile saved.");
            // Reached only after a successful save.
            CloseDialog = true;
        }
        #endregion
    }
}
