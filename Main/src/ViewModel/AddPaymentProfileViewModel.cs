/*
 * Edits or creates a payment profile on eBay for one site and seller account, within a dialog. The
 * caller first calls AddProfile, Initialize or InitializeAsCopy, each of which calls SetSite to
 * load the site's payment methods and sets the seller and profile ID, where 0 means a new profile.
 * Save checks the name, builds a PaymentProfile, fetches the seller's auth token and either
 * updates or adds the profile. It then reads the seller's profiles again, finds the new ID by name
 * when adding, sends a PaymentProfilesChangedEventObj on the EventBus and closes the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using eBayAPIManager.SellerProfilesManagementService;
using Main.Helper;
using Main.UseCaseHandlers;

namespace Main.ViewModel
{
    /// <summary>
    /// Adds a payment profile on the marketplace, or edits one, for a site and seller account.
    /// The payment methods offered are the site's. After a save the seller's profiles are read
    /// again from the marketplace and the profile managers are told.
    /// </summary>
    public class AddPaymentProfileViewModel : BaseViewModel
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
        /// <summary>
        /// Starts empty, so the bound list never sees null before SetSite runs.
        /// </summary>
        private string[] _availablePaymentMethods = new string[0];
        /// <summary>
        /// Held as an IList so a multi-select binding can set it; Save casts each entry to string,
        /// and a non-string entry would throw.
        /// </summary>
        private IList _acceptedPaymentMethods = new List<string>();
        private bool _immediatePay;
        private string _paymentInstructions;
        private string _paypalEmailAddress;
        /// <summary>
        /// Null leaves daysToFullPayment unsent when saving.
        /// </summary>
        private int? _daysToFullPayment;
        private bool _closeDialog;
        private RelayCommand _saveCommand;
        private RelayCommand _cancelCommand;
        #endregion

        #region Constructor
        public AddPaymentProfileViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Payment Profile";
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

        public string[] AvailablePaymentMethods
        {
            get { return _availablePaymentMethods; }
            private set { SetNotifyingProperty(() => AvailablePaymentMethods, ref _availablePaymentMethods, value); }
        }

        public IList AcceptedPaymentMethods
        {
            get { return _acceptedPaymentMethods; }
            set { SetNotifyingProperty(() => AcceptedPaymentMethods, ref _acceptedPaymentMethods, value); }
        }

        public bool ImmediatePay
        {
            get { return _immediatePay; }
            set { SetNotifyingProperty(() => ImmediatePay, ref _immediatePay, value); }
        }

        public string PaymentInstructions
        {
            get { return _paymentInstructions; }
            set { SetNotifyingProperty(() => PaymentInstructions, ref _paymentInstructions, value); }
        }

        public string PaypalEmailAddress
        {
            get { return _paypalEmailAddress; }
            set { SetNotifyingProperty(() => PaypalEmailAddress, ref _paypalEmailAddress, value); }
        }

        public int? DaysToFullPayment
        {
            get { return _daysToFullPayment; }
            set { SetNotifyingProperty(() => DaysToFullPayment, ref _daysToFullPayment, value); }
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
            // Only the site, seller, ID and title are set; field values already entered stay as
            // they are.
            SetSite(siteCode);
            _eBayUserID = eBayUserID;
            _profileID = 0;
            ViewTitle = "Add Payment Profile";
        }

        /// <summary>
        /// Takes the stored profile to edit.
        /// </summary>
        internal void Initialize(DataRowView drvProfile)
        {
            // SiteID is stored as the enum name and parsed back by name.
            SetSite((SiteCodeType)Enum.Parse(typeof(SiteCodeType), Convert.ToString(drvProfile["SiteID"])));
            _eBayUserID = drvProfile["eBayUserID"] as string;
            _profileID = Convert.ToInt64(drvProfile["ProfileID"]);
            ViewTitle = "Edit Payment Profile";

            ProfileName = drvProfile["ProfileName"] as string;
            ProfileDesc = drvProfile["ProfileDesc"] as string;
            // The stored CSV is split with empties dropped: "A,,B" gives ["A","B"], and DBNull
            // converts to "" and gives an empty list.
            AcceptedPaymentMethods = new List<string>(Convert.ToString(drvProfile["AcceptedPaymentMethodsAsCSV"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            // A DBNull value counts as false.
            ImmediatePay = drvProfile["ImmediatePay"] != DBNull.Value && Convert.ToBoolean(drvProfile["ImmediatePay"]);
            PaymentInstructions = drvProfile["PaymentInstructions"] as string;
            PaypalEmailAddress = drvProfile["PaypalEmailAddress"] as string;
            // DBNull gives null, so daysToFullPayment is not specified on the next save.
            DaysToFullPayment = drvProfile["DaysToFullPayment"] == DBNull.Value ? (int?)null : Convert.ToInt32(drvProfile["DaysToFullPayment"]);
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
            ViewTitle = "Add Payment Profile";
        }

        private void SetSite(SiteCodeType siteCode)
        {
            _siteCode = siteCode;
            // The site's payment methods are read as one comma-separated string; null or
            // whitespace gives an empty choice list.
            string paymentMethods = DbManager.GetPaymentMethods(siteCode, null);
            AvailablePaymentMethods = string.IsNullOrWhiteSpace(paymentMethods) ? new string[0] : paymentMethods.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private void Save()
        {
            // A missing or whitespace-only name stops the save before any call is made.
            if (string.IsNullOrWhiteSpace(ProfileName))
            {
                Message = new ErrorMessageType("Please enter a profile name");
                return;
            }

            PaymentProfile paymentProfile = new PaymentProfile();
            // The trimmed name is sent, and the same trimmed name is used later to look up the new
            // profile's ID.
            paymentProfile.profileName = ProfileName.Trim();
            paymentProfile.profileDesc = ProfileDesc;
            // profileIdSpecified is set only when editing, so an add sends no ID.
            if (_profileID > 0)
            {
                paymentProfile.profileId = _profileID;
                paymentProfile.profileIdSpecified = true;
            }
            paymentProfile.paymentInfo = new PaymentInfo();
            paymentProfile.paymentInfo.acceptedPaymentMethod = AcceptedPaymentMethods.Cast<string>().ToArray();
            paymentProfile.paymentInfo.immediatePay = ImmediatePay;
            // immediatePaySpecified is always true, so an unchecked box sends false explicitly.
            paymentProfile.paymentInfo.immediatePaySpecified = true;
            paymentProfile.paymentInfo.paymentInstructions = PaymentInstructions;
            paymentProfile.paymentInfo.paypalEmailAddress = PaypalEmailAddress;
            if (DaysToFullPayment.HasValue)
            {
                paymentProfile.paymentInfo.daysToFullPayment = DaysToFullPayment.Value;
                paymentProfile.paymentInfo.daysToFullPaymentSpecified = true;
            }

            // The seller's auth token is read from the stored seller accounts by eBay user ID.
            DataTable dtSellers = DbManager.GetAllSellerAccounts(false, null, null);
            DataRow drSeller = DbManager.GetSellerAccountDataRow(dtSellers, _eBayUserID);
            eBayAPIManagerType eBayMgr = ApiManager.CreateInstanceWithAuthToken(drSeller["eBayAuthToken"] as string, _eBayUserID);

            // A positive ID calls SetSellerProfile and 0 calls AddSellerProfile; the payment
            // profile goes in the first profile slot and the other two stay null.
            MySellerProfilesManagementServiceResponseType profileResponse = (_profileID > 0)
                ? eBayMgr.SetSellerProfile(_siteCode, paymentProfile, null, null)
                : eBayMgr.AddSellerProfile(_siteCode, paymentProfile, null, null);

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

            PaymentProfilesChangedEventObj changedEventObj;
            // An edit reports its ID in the second argument; an add reports the ID found by name
            // in the first, or null if the lookup finds no row.
            if (_profileID > 0)
            {
                changedEventObj = new PaymentProfilesChangedEventObj(null, new long[] { _profileID }, null);
            }
            else
            {
                DataTable dtAdded = DbManager.GetPaymentProfileByName(_siteCode, paymentProfile.profileName, _eBayUserID);
                long[] addedIDs = (dtAdded != null && dtAdded.Rows.Count > 0) ? new long[] { Convert.ToInt64(dtAdded.Rows[0]["ProfileID"]) } : null;
                changedEventObj = new PaymentProfilesChangedEventObj(addedIDs, null, null);
            }
            // The event is sent even when no added ID was found.
            EventBus<PaymentProfilesChangedEventObj>.Instance.SendMessage(this, changedEventObj);

            Message = new InfoMessageType("Payment profile saved.");
            // Reached only after a successful save; every earlier failure returns with the dialog
            // open.
            CloseDialog = true;
        }
        #endregion
    }
}
