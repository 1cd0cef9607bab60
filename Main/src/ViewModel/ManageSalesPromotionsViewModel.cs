/*
 * Backs a screen for creating, editing and deleting eBay promotional sales for the seller accounts
 * held in the local database. The constructor loads the seller accounts and fills the fixed
 * sale-type and discount-type lists before it reads promotions, because reading promotions clears
 * the selection and that resets the form from the first entry of each list. Choosing a row in
 * AvailableSalesPromotions copies its columns into the editable properties. Save and Delete build
 * a PromotionalSaleType from those properties and hand it to SendToeBay, which calls
 * SetPromotionalSale with the seller's stored token. After a successful call, that seller's
 * promotions are refreshed and the list is reloaded, which clears the selection again.
 */
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.Helper;
using System;
using System.Collections.Generic;
using System.Data;

namespace Main.ViewModel
{
    /// <summary>
    /// Validation failures and eBay errors are reported through the inherited Message property
    /// rather than by throwing.
    /// </summary>
    public class ManageSalesPromotionsViewModel : BaseViewModel
    {
        #region fields

        private RelayCommand _createNewPromotionCommand;
        private RelayCommand _refreshFromeBayCommand;
        private RelayCommand _saveCommand;
        private RelayCommand _deleteCommand;

        /// <summary>
        /// Rows of promotions read from the database; ShowSelectedSalePromotion, Save and Delete
        /// read its columns by name.
        /// </summary>
        private DataView _availableSalesPromotions;
        /// <summary>
        /// Null means a new promotion is being entered; Save uses this to choose Add over Update
        /// and to decide whether the date checks apply.
        /// </summary>
        private DataRowView _selectedSalesPromotion;
        private string _promotionalSaleName;
        private DateTime _promotionalSaleStartTime;
        private DateTime _promotionalSaleEndTime;
        /// <summary>
        /// Seller rows, matched on their UserID column against a promotion's eBayUserID.
        /// </summary>
        private DataView _availableSellerAccounts;
        private DataRowView _selectedSellerAccount;

        /// <summary>
        /// Fixed lists filled in the constructor; the constructor and InitForm take entry 0 as the
        /// default, so their order decides the defaults (PriceDiscountOnly and Percentage).
        /// </summary>
        private List<PromotionalSaleTypeCodeType> _availablePromotionalSaleTypes;
        private PromotionalSaleTypeCodeType _selectedPromotionalSaleType;

        private List<DiscountCodeType> _availableDiscountTypes;
        private DiscountCodeType _selectedDiscountType;
        private double _discountValue;
        /// <summary>
        /// False only while the sale type is FreeShippingOnly; only the SelectedPromotionalSaleType
        /// setter sets it.
        /// </summary>
        private bool _isDiscountTypeOrValueApplicable;

        /// <summary>
        /// Read from the selected row for display; Save and Delete do not send it to eBay.
        /// </summary>
        private PromotionalSaleStatusCodeType _status;

        #endregion fields


        #region commands

        /// <summary>
        /// Each command is created on first read and then reused, so bindings always get the same
        /// instance; the lambda ignores its parameter.
        /// </summary>
        public RelayCommand CreateNewPromotionCommand
        {
            get
            {
                if (_createNewPromotionCommand == null)
                {
                    _createNewPromotionCommand = new RelayCommand(p => this.CreateNewPromotion(), false);
                }

                return _createNewPromotionCommand;
            }
        }


        /// <summary>
        /// Pulls the latest promotions for every seller from eBay and then reloads the list.
        /// </summary>
        public RelayCommand RefreshFromeBayCommand
        {
            get
            {
                if (_refreshFromeBayCommand == null)
                {
                    _refreshFromeBayCommand = new RelayCommand(p => this.RefreshFromeBay(), false);
                }

                return _refreshFromeBayCommand;
            }
        }


        public RelayCommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    _saveCommand = new RelayCommand(p => this.Save(), false);
                }

                return _saveCommand;
            }
        }


        public RelayCommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    _deleteCommand = new RelayCommand(p => this.Delete(), false);
                }

                return _deleteCommand;
            }
        }

        #endregion commands


        #region properties

        public DataView AvailableSalesPromotions
        {
            get { return _availableSalesPromotions; }
            private set
            {
                SetNotifyingProperty(() => this.AvailableSalesPromotions, ref _availableSalesPromotions, value);
            }
        }


        /// <summary>
        /// Setting this, even to null, refills the form: a row copies its values in, and null
        /// resets the form through InitForm.
        /// </summary>
        public DataRowView SelectedSalesPromotion
        {
            get { return _selectedSalesPromotion; }
            set
            {
                SetNotifyingProperty(() => this.SelectedSalesPromotion, ref _selectedSalesPromotion, value);

                ShowSelectedSalePromotion();
            }
        }


        public string PromotionalSaleName
        {
            get { return _promotionalSaleName; }
            set
            {
                SetNotifyingProperty(() => this.PromotionalSaleName, ref _promotionalSaleName, value);
            }
        }


        public DateTime PromotionalSaleStartTime
        {
            get { return _promotionalSaleStartTime; }
            set
            {
                SetNotifyingProperty(() => this.PromotionalSaleStartTime, ref _promotionalSaleStartTime, value);
            }
        }


        public DateTime PromotionalSaleEndTime
        {
            get { return _promotionalSaleEndTime; }
            set
            {
                SetNotifyingProperty(() => this.PromotionalSaleEndTime, ref _promotionalSaleEndTime, value);
            }
        }


        public DataView AvailableSellerAccounts
        {
            get { return _availableSellerAccounts; }
            private set
            {
                SetNotifyingProperty(() => this.AvailableSellerAccounts, ref _availableSellerAccounts, value);
            }
        }


        public DataRowView SelectedSellerAccount
        {
            get { return _selectedSellerAccount; }
            set
            {
                SetNotifyingProperty(() => this.SelectedSellerAccount, ref _selectedSellerAccount, value);
            }
        }


        public List<PromotionalSaleTypeCodeType> AvailablePromotionalSaleTypes
        {
            get { return _availablePromotionalSaleTypes; }
            private set
            {
                SetNotifyingProperty(() => this.AvailablePromotionalSaleTypes, ref _availablePromotionalSaleTypes, value);
            }
        }


        /// <summary>
        /// Any type other than FreeShippingOnly enables the discount type and value; for example,
        /// choosing PriceDiscountAndFreeShipping sets IsDiscountTypeOrValueApplicable to true.
        /// </summary>
        public PromotionalSaleTypeCodeType SelectedPromotionalSaleType
        {
            get { return _selectedPromotionalSaleType; }
            set
            {
                SetNotifyingProperty(() => this.SelectedPromotionalSaleType, ref _selectedPromotionalSaleType, value);

                if (value == PromotionalSaleTypeCodeType.FreeShippingOnly)
                {
                    this.IsDiscountTypeOrValueApplicable = false;
                }
                else
                {
                    this.IsDiscountTypeOrValueApplicable = true;
                }
            }
        }


        public List<DiscountCodeType> AvailableDiscountTypes
        {
            get { return _availableDiscountTypes; }
            private set
            {
                SetNotifyingProperty(() => this.AvailableDiscountTypes, ref _availableDiscountTypes, value);
            }
        }


        public DiscountCodeType SelectedDiscountType
        {
            get { return _selectedDiscountType; }
            set
            {
                SetNotifyingProperty(() => this.SelectedDiscountType, ref _selectedDiscountType, value);
            }
        }


        public double DiscountValue
        {
            get { return _discountValue; }
            set
            {
                SetNotifyingProperty(() => this.DiscountValue, ref _discountValue, value);
            }
        }


        public bool IsDiscountTypeOrValueApplicable
        {
            get { return _isDiscountTypeOrValueApplicable; }
            set
            {
                SetNotifyingProperty(() => this.IsDiscountTypeOrValueApplicable, ref _isDiscountTypeOrValueApplicable, value);
            }
        }


        public PromotionalSaleStatusCodeType Status
        {
            get { return _status; }
            set
            {
                SetNotifyingProperty(() => this.Status, ref _status, value);
            }
        }

        #endregion properties

        /// <summary>
        /// Order matters: AvailableSellerAccounts and both type lists must be set before
        /// GetAllSalesPromotions, which sets the selection to null and so makes InitForm read entry
        /// 0 of each.
        /// </summary>
        public ManageSalesPromotionsViewModel(BaseViewModel owner) : base(owner)
        {
            Header = "Manage eBay Sales Promotions";

            DataTable sellersTable = DbManager.GetAllSellerAccounts(false, null, null);
            AvailableSellerAccounts = sellersTable.AsDataView();

            AvailablePromotionalSaleTypes = new List<PromotionalSaleTypeCodeType>();
            AvailablePromotionalSaleTypes.Add(PromotionalSaleTypeCodeType.PriceDiscountOnly);
            AvailablePromotionalSaleTypes.Add(PromotionalSaleTypeCodeType.FreeShippingOnly);
            AvailablePromotionalSaleTypes.Add(PromotionalSaleTypeCodeType.PriceDiscountAndFreeShipping);
            SelectedPromotionalSaleType = AvailablePromotionalSaleTypes[0];

            AvailableDiscountTypes = new List<DiscountCodeType>();
            AvailableDiscountTypes.Add(DiscountCodeType.Percentage);
            AvailableDiscountTypes.Add(DiscountCodeType.Price);
            SelectedDiscountType = AvailableDiscountTypes[0];

            GetAllSalesPromotions();
        }


        /// <summary>
        /// Reads the promotions table again and replaces the view; clearing the selection
        /// afterwards also resets the form, so any unsaved edits are dropped.
        /// </summary>
        private void GetAllSalesPromotions()
        {
            DataTable promotionsTable = DbManager.GetAllPromotions(null, true);
            AvailableSalesPromotions = promotionsTable.AsDataView();
            SelectedSalesPromotion = null;
        }


        /// <summary>
        /// Copies the selected row into the editable properties by column name; a null selection
        /// gives a blank form instead.
        /// </summary>
        private void ShowSelectedSalePromotion()
        {
            if (SelectedSalesPromotion == null)
            {
                InitForm();
                return;
            }

            PromotionalSaleName = Convert.ToString(SelectedSalesPromotion["PromotionalSaleName"]);

            PromotionalSaleStartTime = Convert.ToDateTime(SelectedSalesPromotion["PromotionalSaleStartTime"]);
            PromotionalSaleEndTime = Convert.ToDateTime(SelectedSalesPromotion["PromotionalSaleEndTime"]);

            string sellerUserID = Convert.ToString(SelectedSalesPromotion["eBayUserID"]);
            // If no seller row has a matching UserID, the previous SelectedSellerAccount stays
            // selected.
            foreach (DataRowView view in this.AvailableSellerAccounts)
            {
                if (view["UserID"].Equals(sellerUserID))
                {
                    SelectedSellerAccount = view;
                    break;
                }
            }

            string promotionalSaleType = Convert.ToString(SelectedSalesPromotion["PromotionalSaleType"]);
            // Sale and discount types are matched by enum name against the stored strings, and
            // with no match the earlier selection is kept. Setting the sale type here also updates
            // IsDiscountTypeOrValueApplicable.
            foreach (PromotionalSaleTypeCodeType type in this.AvailablePromotionalSaleTypes)
            {
                if (type.ToString().Equals(promotionalSaleType))
                {
                    SelectedPromotionalSaleType = type;
                    break;
                }
            }

            string discountType = Convert.ToString(SelectedSalesPromotion["DiscountType"]);
            foreach (DiscountCodeType type in this.AvailableDiscountTypes)
            {
                if (type.ToString().Equals(discountType))
                {
                    SelectedDiscountType = type;
                    break;
                }
            }

            // A free-shipping-only promotion is stored without a discount value (NULL).
            DiscountValue = Convert.ToDouble(SelectedSalesPromotion["DiscountValue"] as decimal? ?? 0m);

            string status = Convert.ToString(SelectedSalesPromotion["Status"]);
            // Enum.Parse needs the stored text to name a PromotionalSaleStatusCodeType member; any
            // other text throws.
            Status = (PromotionalSaleStatusCodeType)Enum.Parse(typeof(PromotionalSaleStatusCodeType), status);
        }


        /// <summary>
        /// Defaults for a new promotion: an empty name, both times set to the current UTC time, the
        /// first seller row and the first entry of each type list. At least one seller row must
        /// exist, because entry 0 is read.
        /// </summary>
        private void InitForm()
        {
            PromotionalSaleName = String.Empty;

            PromotionalSaleStartTime = DateTime.UtcNow;
            PromotionalSaleEndTime = DateTime.UtcNow;

            SelectedSellerAccount = AvailableSellerAccounts[0];

            SelectedPromotionalSaleType = AvailablePromotionalSaleTypes[0];
            SelectedDiscountType = AvailableDiscountTypes[0];
            DiscountValue = 0.0;
        }


        /// <summary>
        /// Clearing the selection makes the setter call InitForm, so the form becomes a blank new
        /// promotion and Save will send Add.
        /// </summary>
        private void CreateNewPromotion()
        {
            SelectedSalesPromotion = null;
        }


        /// <summary>
        /// Checks run in order, and the first failure sets Message and returns, so only one error
        /// is shown at a time.
        /// </summary>
        private void Save()
        {
            Message = null;

            if (String.IsNullOrWhiteSpace(PromotionalSaleName))
            {
                Message = new ErrorMessageType("Promotion name must be entered");
                return;
            }

            // The date rules apply only to a new promotion; an update sends whatever dates were
            // loaded or edited.
            if (SelectedSalesPromotion == null)
            {
                if (PromotionalSaleStartTime < DateTime.Now)
                {
                    Message = new ErrorMessageType("Promotion start date can not be in the past");
                    return;
                }

                // An end time equal to the start time passes, because only a strictly earlier end
                // is rejected.
                if (PromotionalSaleEndTime < PromotionalSaleStartTime)
                {
                    Message = new ErrorMessageType("Promotion end date can not earlier than the start date");
                    return;
                }
            }

            if (SelectedSellerAccount == null)
            {
                Message = new ErrorMessageType("Seller account must be selected");
                return;
            }

            // Discount checks are skipped for FreeShippingOnly. For example, Percentage with 150
            // is rejected, Price with 150 passes, and 0 fails for either type.
            if (SelectedPromotionalSaleType != PromotionalSaleTypeCodeType.FreeShippingOnly)
            {
                if (DiscountValue <= 0)
                {
                    Message = new ErrorMessageType("Discount value must be positive");
                    return;
                }

                if ((SelectedDiscountType == DiscountCodeType.Percentage) && (DiscountValue > 100))
                {
                    Message = new ErrorMessageType("Discount % value can not be more than 100");
                    return;
                }
            }

            // SendToeBay replaces this with null on success or with an error message on failure.
            Message = new InfoMessageType("Saving promotion. Please stand by...");

            ModifyActionCodeType action = ModifyActionCodeType.Add;
            if (SelectedSalesPromotion != null)
            {
                action = ModifyActionCodeType.Update;
            }

            PromotionalSaleType promotionalSale = new PromotionalSaleType();

            // Only an update carries the existing PromotionalSaleID from the selected row; an Add
            // leaves it unspecified.
            if (SelectedSalesPromotion != null)
            {
                promotionalSale.PromotionalSaleID = Convert.ToInt64(SelectedSalesPromotion["PromotionalSaleID"]);
                promotionalSale.PromotionalSaleIDSpecified = true;
            }

            promotionalSale.PromotionalSaleName = PromotionalSaleName;

            promotionalSale.PromotionalSaleStartTime = PromotionalSaleStartTime;
            // Each ...Specified flag marks the matching value field as set; with
            // XmlSerializer-generated proxies, a value-type field whose flag is false is left out
            // of the request.
            promotionalSale.PromotionalSaleStartTimeSpecified = true;

            promotionalSale.PromotionalSaleEndTime = PromotionalSaleEndTime;
            promotionalSale.PromotionalSaleEndTimeSpecified = true;

            promotionalSale.PromotionalSaleType1 = SelectedPromotionalSaleType;
            promotionalSale.PromotionalSaleType1Specified = true;
            // For FreeShippingOnly the discount fields stay unspecified, so no discount is sent.
            if (SelectedPromotionalSaleType != PromotionalSaleTypeCodeType.FreeShippingOnly)
            {
                promotionalSale.DiscountType = SelectedDiscountType;
                promotionalSale.DiscountTypeSpecified = true;

                promotionalSale.DiscountValue = DiscountValue;
                promotionalSale.DiscountValueSpecified = true;
            }

            SendToeBay(SelectedSellerAccount["UserID"] as string, action, promotionalSale);
        }


        /// <summary>
        /// Only the promotion ID is sent with the Delete action. The seller comes from
        /// SelectedSellerAccount, which ShowSelectedSalePromotion set from the row's eBayUserID
        /// when a match was found.
        /// </summary>
        private void Delete()
        {
            if (SelectedSalesPromotion == null)
            {
                Message = new ErrorMessageType("Please select a promotion to delete");
                return;
            }

            ModifyActionCodeType action = ModifyActionCodeType.Delete;

            PromotionalSaleType promotionalSale = new PromotionalSaleType();

            promotionalSale.PromotionalSaleID = Convert.ToInt64(SelectedSalesPromotion["PromotionalSaleID"]);
            promotionalSale.PromotionalSaleIDSpecified = true;

            SendToeBay(SelectedSellerAccount["UserID"] as string, action, promotionalSale);
        }


        /// <summary>
        /// Looks up the seller's stored auth token and site, makes the API call, and only on
        /// success refreshes that seller's promotions and reloads the list.
        /// </summary>
        private void SendToeBay(string eBayUserID, ModifyActionCodeType action, PromotionalSaleType promotionalSale)
        {
            DataTable sellerTable = DbManager.GetSellerAccountByUserID(eBayUserID, null, null);

            if (sellerTable == null)
            {
                Message = new ErrorMessageType("No such seller account");
                return;
            }

            string apiAuthToken = Convert.ToString(sellerTable.Rows[0]["eBayAuthToken"]);
            string site = Convert.ToString(sellerTable.Rows[0]["Site"]);
            eBayAPIManager.ebaySvc.SiteCodeType siteCode = (eBayAPIManager.ebaySvc.SiteCodeType)Enum.Parse(typeof(eBayAPIManager.ebaySvc.SiteCodeType), site);
            // Requests for a Canada seller are sent with the US site code.
            if (siteCode == SiteCodeType.Canada)
            {
                siteCode = SiteCodeType.US;
            }

            eBayAPIManagerType ebayAPIManager = ApiManager.CreateInstanceWithAuthToken(apiAuthToken, eBayUserID);

            MyApiResponseType ebayResponse = ebayAPIManager.SetPromotionalSale(
                                                            siteCode,
                                                            action,
                                                            promotionalSale);

            // On a null or failed response the method returns early, so the form and selection
            // keep the user's input for another try.
            if (ebayResponse == null)
            {
                Message = new ErrorMessageType("NULL response from eBay");
                return;
            }

            if (!ebayResponse.IsSuccessful())
            {
                Message = new ErrorMessageType(ebayResponse.GetFirstErrorMessage);
                return;
            }

            // Refreshes promotions for this seller only, then reloads the list, which clears the
            // selection and resets the form.
            UseCaseHandlers.RefreshPromotionalSaleDetailsUseCaseHandler promotionsUseCaseHandler = new UseCaseHandlers.RefreshPromotionalSaleDetailsUseCaseHandler();
            promotionsUseCaseHandler.RefreshPromotionalSaleDetails(eBayUserID, this);

            GetAllSalesPromotions();

            // Clears any message, including the progress text set by Save.
            Message = null;
        }


        /// <summary>
        /// Reloading clears the selection and resets the form through InitForm, even when the
        /// refresh reports an error.
        /// </summary>
        private void RefreshFromeBay()
        {
            UseCaseHandlers.RefreshPromotionalSaleDetailsUseCaseHandler promotionsUseCaseHandler = new UseCaseHandlers.RefreshPromotionalSaleDetailsUseCaseHandler();
            // Passing null refreshes every seller account; the list is then read again, and a
            // seller's failure is shown.
            UseCaseResponseType response = promotionsUseCaseHandler.RefreshPromotionalSaleDetailsForSpecifiedSellers(null, this);
            GetAllSalesPromotions();
            if (!response.IsSuccessful())
            {
                Message = new ErrorMessageType(response.GetFirstErrorMessage);
            }
        }
    }
}
