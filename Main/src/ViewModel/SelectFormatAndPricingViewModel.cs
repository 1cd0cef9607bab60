/*
 * Holds the pricing step of a listing editor: format (fixed price or auction), prices, quantity,
 * duration, currency, best offer, tax, VAT, cross-border trade and storage location, all exposed
 * to a view through change notifications. Initialize loads a saved listing or template row and
 * calls SetSiteAndCategory, which asks eBayAPIManager for the site's currencies and asks DbManager
 * for the category's best-offer features, cross-border features and allowed durations. UpdateItem
 * later copies every choice onto an eBay ItemType. The fixed-price and auction flags set each
 * other, and each change rebuilds the duration list, which is sorted by this class's own Compare.
 * Currency and fixed-price changes are published on the shared EventBus, and quantity edits are
 * tracked so that a revision resends quantity only when it changed.
 */
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using Main.DataObject;
using Main.Helper;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Data.Common;


namespace Main.ViewModel
{
    /// <summary>
    /// Also acts as the IComparer&lt;string&gt; that PopulateListOfDurations passes to List.Sort,
    /// so duration strings are ordered by Compare below.
    /// </summary>
    public class SelectFormatAndPricingViewModel : BaseViewModel, System.Collections.Generic.IComparer<string>
    {
        #region private property variables
        /// <summary>
        /// Backing fields for the bound properties below. The property setters raise the change
        /// notifications and run side effects such as events and duration rebuilds, so assign
        /// through the properties rather than to these fields.
        /// </summary>
        private bool _useTaxTable;
        private float? _salesTaxPercent;
        private string _salesTaxState;
        private bool? _shippingIncludedInTax;
        private bool _showVATPercent;
        private decimal? _VATPercent;
        private bool _isCurrencySelectable;
        private string _bestOfferVisibility;
        private List<string> _availableCurrencies;
        private string _selectedCurrency;
        private bool _isFixedPrice;
        private bool _isAuction;
        private double? _fixedPrice;
        private double? _startPrice;
        private double? _bINPrice;
        private double? _reservePrice;
        private int _quantity;
        private List<string> _availableDurations;
        private string _duration;
        private bool _isBestOfferSelected;
        private double? _bestOfferAutoAcceptAmount;
        private double? _bestOfferAutoDeclineAmount;
        private bool _isPrivate;
        private bool? _isInventoryTrackingMethodSetToSKU;
        private bool _isAdultListing;
        private bool _isBindingAuction;
        private bool _isCheckoutEnabled;
        private SelectStorageLocationsViewModel _selectStorageLocationViewModelObj;
        private string _notes;
        private bool _internationSiteVisibility;
        private bool _crossBorderTradeNAVisible;
        private bool _crossBorderTradeNASelected;
        private bool _crossBorderTradeUKVisible;
        private bool _crossBorderTradeUKSelected;
        private bool _crossBorderTradeAUVisible;
        private bool _crossBorderTradeAUSelected;
        /// <summary>
        /// Category capability flags. SetSiteAndCategory fills them from DbManager, and they start
        /// false until it runs. They gate the computed IsBestOfferEnabled,
        /// IsBestOfferAutoAcceptEnabled and IsBestOfferAutoDeclineEnabled properties.
        /// </summary>
        private bool categorySupportsBestOffer;
        private bool categorySupportsBestOfferAutoAccept;
        private bool categorySupportsBestOfferAutoDecline;
        /// <summary>
        /// Site and category of the listing, set by Initialize and SetSiteAndCategory. Every
        /// feature and duration lookup in PopulateListOfDurations and SetSiteAndCategory uses them,
        /// and GetSite and GetCategoryID return them.
        /// </summary>
        private SiteCodeType _siteCode;
        private string _categoryID;
        /// <summary>
        /// Price shown for an auction. Only Initialize assigns it, and only for rows that are not
        /// fixed price: it takes the row's CurrentPrice for listings, otherwise the start price.
        /// </summary>
        internal double? CurrentPrice;
        #endregion

        #region public properties
        /// <summary>
        /// The constructor turns this on. Initialize then overwrites it from the row, where a null
        /// column counts as false, and UpdateItem always sends it.
        /// </summary>
        public bool UseTaxTable
        {
            get
            {
                return _useTaxTable;
            }
            set
            {
                SetNotifyingProperty(() => this.UseTaxTable, ref _useTaxTable, value);
            }
        }

        public float? SalesTaxPercent
        {
            get
            {
                return _salesTaxPercent;
            }
            set
            {
                SetNotifyingProperty(() => this.SalesTaxPercent, ref _salesTaxPercent, value);
            }
        }

        public string SalesTaxState
        {
            get
            {
                return _salesTaxState;
            }
            set
            {
                SetNotifyingProperty(() => this.SalesTaxState, ref _salesTaxState, value);
            }
        }

        public bool? ShippingIncludedInTax
        {
            get
            {
                return _shippingIncludedInTax;
            }
            set
            {
                SetNotifyingProperty(() => this.ShippingIncludedInTax, ref _shippingIncludedInTax, value);
            }
        }

        public bool ShowVATPercent
        {
            get
            {
                return _showVATPercent;
            }
            set
            {
                SetNotifyingProperty(() => this.ShowVATPercent, ref _showVATPercent, value);
            }
        }

        public decimal? VATPercent
        {
            get
            {
                return _VATPercent;
            }
            set
            {
                SetNotifyingProperty(() => this.VATPercent, ref _VATPercent, value);
            }
        }

        /// <summary>
        /// Read from the MainWindowViewModel singleton on every get. No change notification is
        /// raised here, so the view sees a new value only when it reads the property again.
        /// </summary>
        public bool ShowNotes
        {
            get { return MainWindowViewModel.Instance.ShowNotes; }
        }

        public bool IsCurrencySelectable
        {
            get
            {
                return _isCurrencySelectable;
            }
            set
            {
                SetNotifyingProperty(() => this.IsCurrencySelectable, ref _isCurrencySelectable, value);
            }
        }

        /// <summary>
        /// Holds a visibility string, not a bool. ApplySettings builds it from the HideBestOffer
        /// setting.
        /// </summary>
        public string BestOfferVisibility
        {
            get
            {
                return _bestOfferVisibility;
            }
            set
            {
                SetNotifyingProperty(() => this.BestOfferVisibility, ref _bestOfferVisibility, value);
            }
        }

        public List<string> AvailableCurrencies
        {
            get
            {
                return _availableCurrencies;
            }
            // A list with exactly one currency locks the choice and selects it; a null list or one
            // with several entries makes the currency selectable again. For example, ["USD"] gives
            // IsCurrencySelectable false and SelectedCurrency "USD".
            private set
            {
                _availableCurrencies = value;
                OnPropertyChanged("AvailableCurrencies");
                
                if (_availableCurrencies != null && _availableCurrencies.Count == 1)
                {
                    IsCurrencySelectable = false;
                    SelectedCurrency = _availableCurrencies[0];
                }
                else                    
                    IsCurrencySelectable = true;
                
            }
        }

        public string SelectedCurrency
        {
            get
            {
                return _selectedCurrency;
            }
            // Only a real change raises the notification and publishes CurrencyChangedEventObj, so
            // assigning the same code again does nothing.
            set
            {
                if (_selectedCurrency != value)
                {
                    _selectedCurrency = value;
                    OnPropertyChanged("SelectedCurrency");
                    FireEventCurrencyChanged();
                }
            }
        }

        public bool IsFixedPrice
        {
            get
            {
                return _isFixedPrice;
            }
            // IsFixedPrice and IsAuction are kept opposite: each setter assigns the other, and the
            // inequality guard ends the recursion after one round. Switching from auction to fixed
            // price therefore runs the IsAuction setter inside this one, so
            // PopulateListOfDurations runs twice, each time passing a null connection and
            // transaction to DbManager.
            set
            {
                if (_isFixedPrice != value)
                {
                    _isFixedPrice = value;
                    IsAuction = !value;

                    PopulateListOfDurations(null, null);

                    OnPropertyChanged("IsFixedPrice");
                    // The three best-offer availability properties are computed and have no
                    // setters, so they are announced by name whenever the format changes.
                    OnPropertyChanged("IsBestOfferEnabled");
                    OnPropertyChanged("IsBestOfferAutoAcceptEnabled");
                    OnPropertyChanged("IsBestOfferAutoDeclineEnabled");

                    // Carries a price across the format switch. For example, StartPrice 9.99 with
                    // FixedPrice null or 0 gives FixedPrice 9.99, and that assignment also
                    // publishes the start-price event.
                    if (value && (!FixedPrice.HasValue || FixedPrice.Value <= 0) && StartPrice.HasValue)
                        FixedPrice = StartPrice;
                }
            }
        }

        public bool IsAuction
        {
            get
            {
                return _isAuction;
            }
            set
            {
                if (_isAuction != value)
                {
                    _isAuction = value;
                    IsFixedPrice = !value;

                    // Entering auction format sets quantity to 1 and clears the auto-accept and
                    // auto-decline amounts. Setting quantity goes through change tracking: if 3
                    // was loaded earlier, this marks the quantity as changed.
                    if (_isAuction)
                    {
                        Quantity = 1;

                        IsBestOfferSelected = false;
                        BestOfferAutoAcceptAmount = null;
                        BestOfferAutoDeclineAmount = null;
                    }
                    PopulateListOfDurations(null, null);

                    OnPropertyChanged("IsAuction");
                    OnPropertyChanged("IsBestOfferEnabled");
                    OnPropertyChanged("IsBestOfferAutoAcceptEnabled");
                    OnPropertyChanged("IsBestOfferAutoDeclineEnabled");

                    // Mirror of the fixed-price case: a fixed price is copied into a start price
                    // that is null, zero or negative.
                    if (value && (!StartPrice.HasValue || StartPrice.Value <= 0) && FixedPrice.HasValue)
                        StartPrice = FixedPrice;
                }
            }
        }

        public double? FixedPrice
        {
            get
            {
                return _fixedPrice;
            }
            // Each real change publishes the new fixed price in a StartPriceChangedEventObj.
            // StartPrice itself publishes nothing.
            set
            {
                if (_fixedPrice != value)
                {
                    SetNotifyingProperty(() => this.FixedPrice, ref _fixedPrice, value);
                    FireEventFixedPriceChanged();
                }
            }
        }

        public double? StartPrice
        {
            get
            {
                return _startPrice;
            }
            set
            {
                if (_startPrice != value)
                    SetNotifyingProperty(() => this.StartPrice, ref _startPrice, value);
            }
        }

        public double? BINPrice
        {
            get
            {
                return _bINPrice;
            }
            set
            {
                if (_bINPrice != value)
                {
                    _bINPrice = value;
                    OnPropertyChanged("BINPrice");
                }
            }
        }

        public double? ReservePrice
        {
            get
            {
                return _reservePrice;
            }
            set
            {
                if (_reservePrice != value)
                {
                    _reservePrice = value;
                    OnPropertyChanged("ReservePrice");
                }
            }
        }

        /// <summary>
        /// _isQuantitySet records that Quantity has received its first value, and
        /// _isQuantityChanged records that a later assignment changed it. Initialize resets both
        /// after assigning its default. _isTemplate is set by Initialize and decides how quantity,
        /// prices, sales tax and cross-border visibility are loaded.
        /// </summary>
        private bool _isQuantitySet = false;
        private bool _isQuantityChanged = false;
        private bool _isTemplate = false;

        public int Quantity
        {
            get
            {
                return _quantity;
            }
            // Assigning the current value only marks the quantity as set. Otherwise the first
            // differing value marks it set and any later differing value marks it changed. Trace:
            // Initialize assigns 1 and clears the flags, the row loads 5 so it is set, the user
            // enters 7 so it is changed, and UpdateItem in Revise mode then sends 7.
            set
            {
                if (_quantity == value)
                {
                    _isQuantitySet = true;
                    return;
                }
                
                if (!_isQuantitySet)
                {
                    _isQuantitySet = true;
                }
                else
                {
                    _isQuantityChanged = true;
                }

                SetNotifyingProperty(() => this.Quantity, ref _quantity, value);
            }
        }

        public List<string> AvailableDurations
        {
            get
            {
                return _availableDurations;
            }
            private set
            {
                SetNotifyingProperty(() => this.AvailableDurations, ref _availableDurations, value);
            }
        }

        public string Duration
        {
            get
            {
                return _duration;
            }
            set
            {
                if (_duration != value)
                    SetNotifyingProperty(() => this.Duration, ref _duration, value);
            }
        }

        /// <summary>
        /// Best offer needs both category support and fixed-price format.
        /// </summary>
        public bool IsBestOfferEnabled
        {
            get
            {
                if (!categorySupportsBestOffer || !IsFixedPrice)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Needs category support and a selected best offer. It does not check the format itself.
        /// </summary>
        public bool IsBestOfferAutoAcceptEnabled
        {
            get
            {
                if (!categorySupportsBestOfferAutoAccept)
                    return false;

                if (!IsBestOfferSelected)
                    return false;

                return true;
            }
        }

        public bool IsBestOfferAutoDeclineEnabled
        {
            get
            {
                if (!categorySupportsBestOfferAutoDecline || !IsBestOfferSelected)
                    return false;

                return true;
            }
        }

        public bool IsBestOfferSelected
        {
            get
            {
                return _isBestOfferSelected;
            }
            // The value is ignored while IsBestOfferEnabled is false. An assignment made before
            // SetSiteAndCategory has loaded the category flags, or made while in auction format,
            // has no effect.
            set
            {
                if (IsBestOfferEnabled && _isBestOfferSelected != value)
                {
                    _isBestOfferSelected = value;
                    OnPropertyChanged("IsBestOfferSelected");
                    OnPropertyChanged("IsBestOfferAutoAcceptEnabled");
                    OnPropertyChanged("IsBestOfferAutoDeclineEnabled");
                }
            }
        }

        /// <summary>
        /// Amount where a buyer's best offer will be automatically accepted.
        /// </summary>
        public double? BestOfferAutoAcceptAmount
        {
            get
            {
                return _bestOfferAutoAcceptAmount;
            }
            set
            {
                if (_bestOfferAutoAcceptAmount != value)
                {
                    _bestOfferAutoAcceptAmount = value;
                    OnPropertyChanged("BestOfferAutoAcceptAmount");
                }
            }
        }

        /// <summary>
        /// Amount where a buyer's best offer will be automatically declined.
        /// </summary>
        public double? BestOfferAutoDeclineAmount
        {
            get
            {
                return _bestOfferAutoDeclineAmount;
            }
            set
            {
                if (_bestOfferAutoDeclineAmount != value)
                {
                    _bestOfferAutoDeclineAmount = value;
                    OnPropertyChanged("BestOfferAutoDeclineAmount");
                }
            }
        }

        public bool IsPrivate
        {
            get
            {
                return _isPrivate;
            }
            set
            {
                if (_isPrivate != value)
                {
                    _isPrivate = value;
                    OnPropertyChanged("IsPrivate");
                }
            }
        }

        public bool? IsInventoryTrackingMethodSetToSKU
        {
            get
            {
                return _isInventoryTrackingMethodSetToSKU;
            }
            set
            {
                SetNotifyingProperty(() => this.IsInventoryTrackingMethodSetToSKU, ref _isInventoryTrackingMethodSetToSKU, value);
            }
        }

        public bool IsAdultListing
        {
            get
            {
                return _isAdultListing;
            }
            // Only Initialize sets this, from the Adult column, and the setter raises no change
            // notification.
            private set
            {
                if (_isAdultListing != value)
                    _isAdultListing = value;
            }
        }

        public bool IsBindingAuction
        {
            get
            {
                return _isBindingAuction;
            }
            set
            {
                if (_isBindingAuction != value)
                {
                    _isBindingAuction = value;
                    OnPropertyChanged("IsBindingAuction");
                }
            }
        }

        public bool IsCheckoutEnabled
        {
            get
            {
                return _isCheckoutEnabled;
            }
            set
            {
                if (_isCheckoutEnabled != value)
                {
                    _isCheckoutEnabled = value;
                    OnPropertyChanged("IsCheckoutEnabled");
                }
            }
        }

        /// <summary>
        /// The constructor creates this child view model once. It supplies the country, location
        /// and postal code that UpdateItem copies, and Cleanup closes it.
        /// </summary>
        public SelectStorageLocationsViewModel SelectStorageLocationViewModelObj
        {
            get
            {
                return _selectStorageLocationViewModelObj;
            }
            private set
            {
                if (_selectStorageLocationViewModelObj != value)
                {
                    _selectStorageLocationViewModelObj = value;
                    OnPropertyChanged("SelectStorageLocationViewModelObj");
                }
            }
        }

        public string Notes
        {
            get
            {
                return _notes;
            }
            set
            {
                SetNotifyingProperty(() => this.Notes, ref _notes, value);
            }
        }

        /// <summary>
        /// SetSiteAndCategory sets this to true whenever any of the three cross-border options is
        /// visible.
        /// </summary>
        public bool InternationSiteVisibility
        {
            get
            {
                return _internationSiteVisibility;
            }
            set
            {
                SetNotifyingProperty(() => this.InternationSiteVisibility, ref _internationSiteVisibility, value);
            }
        }

        /// <summary>
        /// The Visible flags come from category features for listings and default to true for
        /// templates. The Selected flags come from the saved row or the user, and UpdateItem sends
        /// them.
        /// </summary>
        public bool CrossBorderTradeNAVisible
        {
            get
            {
                return _crossBorderTradeNAVisible;
            }
            set
            {
                SetNotifyingProperty(() => this.CrossBorderTradeNAVisible, ref _crossBorderTradeNAVisible, value);
            }
        }

        public bool CrossBorderTradeNASelected
        {
            get
            {
                return _crossBorderTradeNASelected;
            }
            set
            {
                SetNotifyingProperty(() => this.CrossBorderTradeNASelected, ref _crossBorderTradeNASelected, value);
            }
        }

        public bool CrossBorderTradeUKVisible
        {
            get
            {
                return _crossBorderTradeUKVisible;
            }
            set
            {
                SetNotifyingProperty(() => this.CrossBorderTradeUKVisible, ref _crossBorderTradeUKVisible, value);
            }
        }

        public bool CrossBorderTradeUKSelected
        {
            get
            {
                return _crossBorderTradeUKSelected;
            }
            set
            {
                SetNotifyingProperty(() => this.CrossBorderTradeUKSelected, ref _crossBorderTradeUKSelected, value);
            }
        }


        public bool CrossBorderTradeAUVisible
        {
            get
            {
                return _crossBorderTradeAUVisible;
            }
            set
            {
                SetNotifyingProperty(() => this.CrossBorderTradeAUVisible, ref _crossBorderTradeAUVisible, value);
            }
        }

        public bool CrossBorderTradeAUSelected
        {
            get
            {
                return _crossBorderTradeAUSelected;
            }
            set
            {
                SetNotifyingProperty(() => this.CrossBorderTradeAUSelected, ref _crossBorderTradeAUSelected, value);
            }
        }

        #endregion

        /// <summary>
        /// Reaches the product editor through Owner, which must be a CreateListingViewModel for
        /// this getter to work.
        /// </summary>
        public ProductEditorViewModel ProductEditorViewModelObj
        {
            get
            {
                return (Owner as CreateListingViewModel).ProductEditorViewModelObj;
            }
        }

        public SiteCodeType GetSite()
        {
            return _siteCode;
        }

        public string GetCategoryID()
        {
            return _categoryID;
        }

        /// <summary>
        /// Defaults the tax table to on and creates the storage-location child with this instance
        /// as its owner. The currency, duration and best-offer lists stay empty until Initialize or
        /// SetSiteAndCategory runs.
        /// </summary>
        public SelectFormatAndPricingViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Select Format & Pricing";
            this.UseTaxTable = true;

            this.SelectStorageLocationViewModelObj = new SelectStorageLocationsViewModel(this);
        }

        /// <summary>
        /// Closes the storage-location child by running its CloseCommand.
        /// </summary>
        public override void Cleanup()
        {
            if (this.SelectStorageLocationViewModelObj != null)
            {
                this.SelectStorageLocationViewModelObj.CloseCommand.Execute(null);
            }
        }

        /// <summary>
        /// Resets to defaults and, when a row is given, loads it. The order matters: site and
        /// category come first because they load the currency list and category flags; the format
        /// follows, then prices, duration and quantity. Best offer is loaded after the format
        /// because its setter depends on both. A null row leaves the defaults in place with no site
        /// or category set.
        /// </summary>
        public void Initialize(ListingModesEnum listingMode, bool isTemplate, DataRow drListing)
        {
            _isTemplate = isTemplate;

            // Reads the HideBestOffer and HideVATPercent settings again on every call.
            this.ApplySettings();

            this.VATPercent = new decimal(0);

            this.IsFixedPrice = true;
            this.Quantity = 1;
            // Clearing the flags after the default makes the first value loaded from the row count
            // as the initial quantity rather than as a user change.
            _isQuantitySet = false;
            _isQuantityChanged = false;

            if (drListing != null)
            {
                // The Site and ListingType columns hold enum member names read with Enum.Parse,
                // which throws ArgumentException for a name the enum does not define.
                _siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drListing["Site"] as string);
                _categoryID = drListing["PrimaryCategoryID"] as string;

                SetSiteAndCategory(_siteCode, _categoryID);

                // When the site supports a single currency, SetSiteAndCategory has already chosen
                // it and the row's currency is not applied.
                if (this.IsCurrencySelectable)
                {
                    this.SelectedCurrency = drListing["Currency"] as string;                    
                }

                ListingTypeCodeType lt = (ListingTypeCodeType)Enum.Parse(typeof(ListingTypeCodeType), drListing["ListingType"] as string);
                // Chinese is folded into Auction. Only FixedPriceItem selects fixed price, so
                // every other type loads as an auction.
                if (lt == ListingTypeCodeType.Chinese)
                    lt = ListingTypeCodeType.Auction;

                if (lt == ListingTypeCodeType.FixedPriceItem)
                {
                    this.IsFixedPrice = true;
                    // For a listing that is not being revised, a stored OriginalPrice wins.
                    // Templates, revisions and rows without OriginalPrice use StartPrice, or 0
                    // when that is null. Example: OriginalPrice 20 and StartPrice 15 give 20 in
                    // Duplicate mode and 15 in Revise mode.
                    if (!_isTemplate && drListing["OriginalPrice"] != DBNull.Value && listingMode!=ListingModesEnum.Revise)                        
                        this.FixedPrice = Convert.ToDouble(drListing["OriginalPrice"]);
                    else
                        this.FixedPrice = drListing["StartPrice"] != DBNull.Value ? Convert.ToDouble(drListing["StartPrice"]) : 0;
                }
                else
                {
                    this.IsAuction = true;

                    // The start price is loaded only when the column has a value; otherwise it
                    // keeps whatever the format switch copied across.
                    if (drListing["StartPrice"] != DBNull.Value)
                        this.StartPrice = Convert.ToDouble(drListing["StartPrice"]);

                    // Listings show the row's CurrentPrice when it is present. Templates, and
                    // listings without it, show the start price, which may still be null.
                    if(!_isTemplate && drListing["CurrentPrice"]!=DBNull.Value)  
                        this.CurrentPrice = Convert.ToDouble(drListing["CurrentPrice"]);  // for display 
                    else
                        this.CurrentPrice = this.StartPrice; // for display
                }

                // Buy It Now and reserve are loaded for both formats, but UpdateItem sends them
                // only for auctions.
                if (drListing["BuyItNowPrice"] != DBNull.Value)
                    this.BINPrice = Convert.ToDouble(drListing["BuyItNowPrice"]);

                if (drListing["ReservePrice"] != DBNull.Value)
                    this.ReservePrice = Convert.ToDouble(drListing["ReservePrice"]);

                if (drListing["VATDetails_VATPercent"] != DBNull.Value)
                    this.VATPercent = Convert.ToDecimal(drListing["VATDetails_VATPercent"]);

                // listingduration value is Days_10 or Days_30 or GTC
                // this.Duration is either only number without Days_ or "GTC"
                // this.Duration is to populate Duration combobox
                string listingDuration = drListing["ListingDuration"] as string;

                // Example: "Days_7" becomes "7" and "GTC" stays as it is. A blank value leaves the
                // earlier Duration untouched.
                if (!string.IsNullOrWhiteSpace(listingDuration))
                {
                    if (listingDuration.StartsWith("Days_"))
                    {
                        this.Duration = listingDuration.Replace("Days_", "");
                    }
                    else
                        this.Duration = listingDuration;
                }

                // For listings (not templates), we want to display listed quantity 
                // If the app is selling an item, Listings table QuantityAvailable will be non-zero.
                // If the listing is terminated before the item is sold, we want to display the 
                // quantity of the origianl listing before terminating the listing.
                if (!_isTemplate)
                {
                    // Listings load QuantityAvailable and templates load Quantity. A null column
                    // gives 0.
                    if (drListing["QuantityAvailable"] != DBNull.Value)
                        this.Quantity = Convert.ToInt32(drListing["QuantityAvailable"]);
                    else
                        this.Quantity = 0;
                }
                else
                {
                    if(drListing["Quantity"] != DBNull.Value)
                        this.Quantity = Convert.ToInt32(drListing["Quantity"]);
                    else
                        this.Quantity = 0;
                }

                // for Duplicate of Ready to List or Incomplete Listings, we will
                // not default to any quantity because in many case user will not
                // want more of the same item left to sell.  For those listings
                // where user might need more items, they will know how many more
                // so they can set it. 
                if (listingMode ==  ListingModesEnum.Duplicate || listingMode == ListingModesEnum.DuplicateTemplate)
                {
                    // Only a loaded quantity of 0 becomes 1 when duplicating; any other value is
                    // kept.
                    if (Quantity == 0)
                        Quantity = 1;
                }

                // Nullable columns are read with "as bool?", so DBNull or a value that is not a
                // bool counts as false.
                bool? boolRtn = drListing["BestOfferEnabled"] as bool?;
                this.IsBestOfferSelected = boolRtn == true;
                this.IsPrivate = (drListing["PrivateListing"] as bool?) == true;
                
                this.UseTaxTable = (drListing["UseTaxTable"] as bool?) == true;
                // Sales tax is loaded only for listings, and only when SalesTaxPercent has a
                // value. The state and the shipping-included flag are read with it.
                if (!isTemplate)
                {
                    if (drListing["SalesTaxPercent"] != DBNull.Value)
                    {
                        this.SalesTaxPercent = Convert.ToSingle(drListing["SalesTaxPercent"]);
                        this.SalesTaxState = drListing["SalesTaxState"] as string;
                        this.ShippingIncludedInTax = drListing["ShippingIncludedInTax"] as bool?;
                    }
                }

                long srcTemplateObjectID = Convert.ToInt64(drListing["StorageLocationID"]);
                // A positive ID selects that storage location in the child view model. Zero or a
                // negative ID leaves its selection unchanged.
                if (srcTemplateObjectID > 0)
                {
                    this.SelectStorageLocationViewModelObj.SetStorageLocationByID(srcTemplateObjectID);
                }

                // The auto-accept and auto-decline amounts are read only when the best-offer
                // selection took effect, which needs fixed-price format and category support.
                if (this.IsBestOfferSelected)
                {
                    if (drListing["BestOfferAutoAcceptPrice"] != DBNull.Value)
                        this.BestOfferAutoAcceptAmount = Convert.ToDouble(drListing["BestOfferAutoAcceptPrice"]);
                    if (drListing["MinimumBestOfferPrice"] != DBNull.Value)
                    this.BestOfferAutoDeclineAmount = Convert.ToDouble(drListing["MinimumBestOfferPrice"]);
                }                

                boolRtn = drListing["Adult"] as bool?;
                this.IsAdultListing = boolRtn == true;

                boolRtn = drListing["BindingAuction"] as bool?;
                this.IsBindingAuction = boolRtn == true;

                boolRtn = drListing["CheckoutEnabled"] as bool?;
                this.IsCheckoutEnabled = boolRtn == true;

                this.Notes = drListing["Notes"] as string;

                // The column is a comma-separated list of codes, and "GB" maps to the UK flags.
                // Each recognised code is both selected and made visible, so a saved choice is
                // still shown even if the category lookup hid it. Unknown codes are ignored.
                // Example: "NA,GB" selects NA and UK, and AU stays as SetSiteAndCategory left it.
                if (drListing["CrossBorderTrade"] != DBNull.Value)
                {
                    string s = Convert.ToString(drListing["CrossBorderTrade"]);
                    string[] tokens = s.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    if (tokens != null && tokens.Length > 0)
                    {
                        foreach (string str in tokens)
                        {
                            if (str.Equals("NA"))
                            {
                                CrossBorderTradeNASelected = true;
                                CrossBorderTradeNAVisible = true;
                            }
                            else if (str.Equals("GB"))
                            {
                                CrossBorderTradeUKSelected = true;
                                CrossBorderTradeUKVisible = true;
                            }
                            else if (str.Equals("AU"))
                            {
                                CrossBorderTradeAUSelected = true;
                                CrossBorderTradeAUVisible = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Currencies are reloaded only on the first call or when the site changes. The category
        /// feature lookups and the duration rebuild run on every call.
        /// </summary>
        public void SetSiteAndCategory(SiteCodeType siteCode, string categoryId)
        {
            if (this.AvailableCurrencies == null || _siteCode != siteCode)   // check _siteCode here.  Do NOT check categoryId as categories are not disabled by site
            {
                _siteCode = siteCode;

                AvailableCurrencies = eBayAPIManager.eBayAPIManagerType.GetSupportedCurrenciesForSite(siteCode);

                // A single supported currency is always taken. Otherwise a blank or unsupported
                // selection falls back to the first supported one, and a selection that is still
                // supported is kept. Example: "USD" stays when the new site offers ["EUR","USD"],
                // and becomes "GBP" when it offers only ["GBP"].
                if(AvailableCurrencies.Count == 1)
                {
                    SelectedCurrency = AvailableCurrencies[0];
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(SelectedCurrency))
                    {
                        SelectedCurrency = AvailableCurrencies[0];
                    }
                    else
                    {
                        bool isInList = IsSelectedCurrencyInList();
                        if (!isInList)
                        {
                            SelectedCurrency = AvailableCurrencies[0];
                        }
                    }
                }
                
                // Raised every time, so the view reads the currency again even when the setter
                // above saw no change and stayed silent.
                OnPropertyChanged("SelectedCurrency");                
            }

            _categoryID = categoryId;
            
            // One DbManager connection serves all the feature lookups and the duration rebuild.
            // The transaction passed along stays null.
            using (var dbConnection = DbManager.GetConnection(true))
            {
                DbTransaction dbTransaction = null;

                this.categorySupportsBestOffer = DbManager.IsBestOfferEnabled(siteCode, categoryId, dbConnection, dbTransaction);
                this.categorySupportsBestOfferAutoAccept = DbManager.IsBestOfferAutoAcceptEnabled(siteCode, categoryId, dbConnection, dbTransaction);
                this.categorySupportsBestOfferAutoDecline = DbManager.IsBestOfferAutoDeclineEnabled(siteCode, categoryId, dbConnection, dbTransaction);

                OnPropertyChanged("IsBestOfferEnabled");
                OnPropertyChanged("IsBestOfferAutoAcceptEnabled");
                OnPropertyChanged("IsBestOfferAutoDeclineEnabled");

                // The duration list depends on site, category and the current format, so it is
                // rebuilt after each category change.
                PopulateListOfDurations(dbConnection, dbTransaction);

                // For listings, a cross-border option is shown only when its category feature
                // string converts to true; a blank value keeps it hidden. Convert.ToBoolean throws
                // FormatException for any text other than a boolean. Templates show all three
                // options.
                if (!_isTemplate)
                {
                    this.CrossBorderTradeNAVisible = false; // default
                    this.CrossBorderTradeUKVisible = false;
                    this.CrossBorderTradeAUVisible = false;

                    string s = string.Empty;
                    s = DbManager.GetFeatureValueAsString(_siteCode, _categoryID, "CrossBorderTradeAustraliaEnabled", dbConnection, dbTransaction);
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        if (Convert.ToBoolean(s))
                            this.CrossBorderTradeAUVisible = true;
                    }

                    s = DbManager.GetFeatureValueAsString(_siteCode, _categoryID, "CrossBorderTradeGBEnabled", dbConnection, dbTransaction);
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        if (Convert.ToBoolean(s))
                            this.CrossBorderTradeUKVisible = true;
                    }

                    s = DbManager.GetFeatureValueAsString(_siteCode, _categoryID, "CrossBorderTradeNorthAmericaEnabled", dbConnection, dbTransaction);
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        if (Convert.ToBoolean(s))
                            this.CrossBorderTradeNAVisible = true;
                    }
                }
                else
                {
                    this.CrossBorderTradeNAVisible = true; // default
                    this.CrossBorderTradeUKVisible = true;
                    this.CrossBorderTradeAUVisible = true;

                }

                if(this.CrossBorderTradeNAVisible ||
                    this.CrossBorderTradeUKVisible ||
                    this.CrossBorderTradeAUVisible)
                    InternationSiteVisibility = true;
                else
                    InternationSiteVisibility = false;
            }
        }

        /// <summary>
        /// Rebuilds AvailableDurations for the current site, category and format. It finds the
        /// ListingDuration feature entry that matches the format, asks DbManager for the duration
        /// rows for that entry's number, adds store-owner extended durations, adds "1" for
        /// auctions, sorts the list and then reassigns the duration captured at the start. The
        /// format setters call it with a null connection, and SetSiteAndCategory calls it with its
        /// open connection.
        /// </summary>
        private void PopulateListOfDurations(System.Data.Common.DbConnection dbConnection, System.Data.Common.DbTransaction dbTransaction)
        {
            // https://en.wikipedia.org/wiki/EBay
            // Listing duration – Listing duration may be chosen from 1, 3, 5, 7, 10, 30 days, or Good 'Til Cancelled.[51] 
            // Good 'Til Cancelled is by default 30 days, at which time the listing can be renewed by the seller.

            string duration = this.Duration;

            // query the ListingDuration feature for the current category, falling back to the root category "0"

            string categoryIdForThisFeature = _categoryID;

            string featureValue = null;
            string[] valuePairs;

            // A value of -1 means no matching entry has been found yet. The loop ends on a match,
            // or after the root category "0" has been checked.
            int prevDuration = -1;
 
            while (prevDuration == -1)
            {
                featureValue = DbManager.GetFeatureValueAsString(_siteCode, categoryIdForThisFeature, "ListingDuration", dbConnection, dbTransaction);

                // Entries are separated by "||". Each entry has two comma-separated key=value
                // parts: the value of the first is a listing type, and the value of the second is
                // an integer. For example, "a=FixedPriceItem,b=12||a=Chinese,b=5" gives 12 in
                // fixed-price mode and 5 in auction mode.
                valuePairs = featureValue.Split(new string[] { "||" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string pair in valuePairs)
                {
                    var namevaluePair = pair.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);
                    var listingType = namevaluePair[0].Split(new string[] { "=", }, StringSplitOptions.RemoveEmptyEntries)[1];                            
                    var value = namevaluePair[1].Split(new string[] { "=", }, StringSplitOptions.RemoveEmptyEntries)[1];

                    // Listing types are compared case-insensitively through ToLower, and the first
                    // matching entry wins. In auction mode both "Auction" and "Chinese" match.
                    if (IsFixedPrice)
                    {
                        if (listingType.ToLower().Equals(ListingTypeCodeType.FixedPriceItem.ToString().ToLower()))
                        {                   
                            prevDuration = Convert.ToInt32(value);                             
                            break;
                        }
                    }
                    else if (IsAuction)
                    {
                        if (listingType.ToLower().Equals(ListingTypeCodeType.Auction.ToString().ToLower())
                        || listingType.ToLower().Equals(ListingTypeCodeType.Chinese.ToString().ToLower()))
                        {
                            prevDuration = Convert.ToInt32(value);
                            break;
                        }
                    }
                }

                // Trace: category "1234" with no matching entry is retried as "0". Whether "0"
                // matches or not, the loop then ends, leaving prevDuration either found or -1.
                if(categoryIdForThisFeature == "0")
                {
                    // Base case:
                    // 1. Loop did not find anything in ListingDuration field
                    // 2. If it already checked category "0", we are done because that is at the top.
                    break;
                }

                if (prevDuration == -1)
                {
                    // go up to check the root category
                    // Stop checking after category "0" because that is at the the top most level (root)
                    categoryIdForThisFeature = "0";
                }
            }

            // Not every listing will have all duration (1, 3, 5, 7, 10, and 30) options available,
            // because those are determined by the site.

            List<string> listDurations = new List<string>();

            // Each row's Duration has its "Days_" prefix stripped, so "Days_30" becomes "30" and
            // "GTC" stays as it is.
            DataTable dt = DbManager.GetListingDurations(_siteCode, prevDuration, dbConnection, dbTransaction);
            foreach (DataRow dr in dt.Rows)
            {
                string s = dr["Duration"] as string;
                if (s.StartsWith("Days_"))
                    s = s.Substring(5);
                listDurations.Add(s);
            }

            // Store-owner extended durations are always read from root category "0", whatever the
            // listing's category. The value is comma-separated, prefixes are stripped the same
            // way, and values already in the list are skipped.
            string storeOwneListingDurations = DbManager.GetFeatureValueAsString(_siteCode, "0", "StoreOwnerExtendedListingDurations",
            dbConnection, dbTransaction);

            if (!string.IsNullOrWhiteSpace(storeOwneListingDurations))
            {
                var tokens = storeOwneListingDurations.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (tokens != null)
                {
                    foreach (string token in tokens)
                    {
                        string token1 = null;
                        if (token.StartsWith("Days_"))
                            token1 = token.Substring(5);
                        else
                            token1 = token;

                        if (!listDurations.Contains(token1))
                            listDurations.Add(token1);
                    }
                }
            }

            // for non fixed price (auction) always allow 1 day.
            if (!this.IsFixedPrice && !listDurations.Contains("1"))
                listDurations.Add("1");

            // Compare puts numbers in ascending order and GTC after them, so ["30","1","GTC","7"]
            // becomes ["1","7","30","GTC"].
            listDurations.Sort(this);
            this.AvailableDurations = listDurations;

            // Reassigns the duration captured before the list was replaced. The setter's guard
            // makes this silent when the value did not change. The value is kept even if the new
            // list does not contain it.
            this.Duration = duration;
        }

        /// <summary>
        /// Linear scan using string.Equals, which is ordinal and case-sensitive.
        /// </summary>
        private bool IsSelectedCurrencyInList()
        {
            bool inList = false;

            foreach (string item in AvailableCurrencies)
            {
                if (item.Equals(this.SelectedCurrency))
                {
                    inList = true;
                    break;
                }
            }

            return inList;
        }

        /// <summary>
        /// Writes onto an existing ItemType, creating ListingDetails and BestOfferDetails when they
        /// are missing. The currency is set first because every amount below copies item.Currency
        /// as its currencyID.
        /// </summary>
        internal void UpdateItem(ItemType item, ListingModesEnum listingMode)
        {
            if(item.ListingDetails == null)
                item.ListingDetails = new eBayAPIManager.ebaySvc.ListingDetailsType();

            // SelectedCurrency must be a CurrencyCodeType member name. When it is null, the item's
            // currency is left as it was.
            if (SelectedCurrency != null)
            {
                item.Currency = (CurrencyCodeType)Enum.Parse(typeof(CurrencyCodeType), SelectedCurrency);
                item.CurrencySpecified = true;
            }

            if (IsFixedPrice)
            {
                item.ListingType = ListingTypeCodeType.FixedPriceItem;
                item.ListingTypeSpecified = true;

                if (FixedPrice.HasValue)
                {
                    item.StartPrice = new eBayAPIManager.ebaySvc.AmountType();
                    item.StartPrice.Value = FixedPrice.Value;
                    item.StartPrice.currencyID = item.Currency;
                }
            }
            else
            {
                // Auctions are sent with the Chinese listing type. StartPrice, Buy It Now and
                // reserve are each sent only when they have a value.
                item.ListingType = ListingTypeCodeType.Chinese; // AKA.  Auction
                item.ListingTypeSpecified = true;

                if (StartPrice.HasValue)
                {
                    item.StartPrice = new eBayAPIManager.ebaySvc.AmountType();
                    item.StartPrice.Value = StartPrice.Value;
                    item.StartPrice.currencyID = item.Currency;
                }

                if (BINPrice.HasValue)
                {
                    item.BuyItNowPrice = new eBayAPIManager.ebaySvc.AmountType();
                    item.BuyItNowPrice.Value = BINPrice.Value;
                    item.BuyItNowPrice.currencyID = item.Currency;
                }

                if (ReservePrice.HasValue)
                {
                    item.ReservePrice = new eBayAPIManager.ebaySvc.AmountType();
                    item.ReservePrice.Value = ReservePrice.Value;
                    item.ReservePrice.currencyID = item.Currency;
                }

                // qty must be 1 for auction
                this.Quantity = 1;
            }

            // In Revise mode, quantity is sent only when it changed after loading; every other
            // mode always sends it. The auction branch above sets quantity to 1, and if that
            // differs from the loaded value it counts as a change, so an auction revision loaded
            // with 0 sends 1.
            if (listingMode == ListingModesEnum.Revise)
            {
                // only update eBay if quantity changed otherwise you will always have within 24 hrs restriction
                if (_isQuantityChanged)
                {
                    item.Quantity = Convert.ToInt32(Quantity);
                    item.QuantitySpecified = true;
                }
                // else will be ignored.  Since it has a value of 0 (int), can't make nullable
            }
            else // field required
            {
                item.Quantity = Convert.ToInt32(Quantity);
                item.QuantitySpecified = true;
            }

            // Example: "7" is sent as "Days_7", while "GTC" and "Days_7" are passed through as
            // they are. A blank duration leaves the item's value untouched.
            if (!string.IsNullOrWhiteSpace(Duration))
            {
                if (Duration.Equals("GTC"))
                {
                    item.ListingDuration = Duration;
                }
                else if (Duration.StartsWith("Days_"))
                {
                    item.ListingDuration = Duration;
                }
                else 
                {
                    item.ListingDuration = "Days_" + Duration;
                }
            }

            if (item.BestOfferDetails == null)
                item.BestOfferDetails = new eBayAPIManager.ebaySvc.BestOfferDetailsType();

            // Best offer is sent as enabled only when the category and format allow it and the
            // user selected it; otherwise it is explicitly sent as false. Each amount is sent only
            // when its feature is enabled and the amount is greater than 0, and the auto-decline
            // amount goes into MinimumBestOfferPrice.
            if (this.IsBestOfferEnabled && this.IsBestOfferSelected)
            {
                item.BestOfferDetails.BestOfferEnabled = true;
                item.BestOfferDetails.BestOfferEnabledSpecified = true;

                if (IsBestOfferAutoAcceptEnabled && BestOfferAutoAcceptAmount.HasValue && BestOfferAutoAcceptAmount.Value > 0)
                {
                    item.ListingDetails.BestOfferAutoAcceptPrice = new eBayAPIManager.ebaySvc.AmountType();
                    item.ListingDetails.BestOfferAutoAcceptPrice.Value = BestOfferAutoAcceptAmount.Value;
                    item.ListingDetails.BestOfferAutoAcceptPrice.currencyID = item.Currency;                    
                }

                if (IsBestOfferAutoDeclineEnabled && BestOfferAutoDeclineAmount.HasValue && BestOfferAutoDeclineAmount.Value>0)
                {
                    item.ListingDetails.MinimumBestOfferPrice = new eBayAPIManager.ebaySvc.AmountType();
                    item.ListingDetails.MinimumBestOfferPrice.Value = BestOfferAutoDeclineAmount.Value;
                    item.ListingDetails.MinimumBestOfferPrice.currencyID = item.Currency;
                }
            }
            else
            {
                item.BestOfferDetails.BestOfferEnabled = false;
                item.BestOfferDetails.BestOfferEnabledSpecified = true;
            }

            item.PrivateListing = this.IsPrivate;
            item.PrivateListingSpecified = true;

            // The sales tax block is written only when a percent is present, creating
            // ShippingDetails and SalesTax as needed. The state and shipping-included values that
            // Initialize loaded with the percent are copied with it.
            if (SalesTaxPercent.HasValue)
            {
                if (item.ShippingDetails == null)
                    item.ShippingDetails = new eBayAPIManager.ebaySvc.ShippingDetailsType();

                if (item.ShippingDetails.SalesTax == null)
                    item.ShippingDetails.SalesTax = new eBayAPIManager.ebaySvc.SalesTaxType();

                item.ShippingDetails.SalesTax.SalesTaxPercent = SalesTaxPercent.Value;
                item.ShippingDetails.SalesTax.SalesTaxPercentSpecified = true;
                item.ShippingDetails.SalesTax.SalesTaxState = SalesTaxState;
                item.ShippingDetails.SalesTax.ShippingIncludedInTax = ShippingIncludedInTax.Value;
                item.ShippingDetails.SalesTax.ShippingIncludedInTaxSpecified = true;

            }

            item.UseTaxTable = this.UseTaxTable;
            item.UseTaxTableSpecified = true;

            // A null value leaves the tracking method unspecified; true sends SKU and false sends
            // ItemID.
            if (IsInventoryTrackingMethodSetToSKU.HasValue)
            {
                if (IsInventoryTrackingMethodSetToSKU.Value)
                {
                    item.InventoryTrackingMethod = InventoryTrackingMethodCodeType.SKU;
                }
                else
                {
                    item.InventoryTrackingMethod = InventoryTrackingMethodCodeType.ItemID;
                }
                item.InventoryTrackingMethodSpecified = true;
            }

            // Binding auction and checkout are sent only when true; false leaves them unspecified
            // on the item.
            if (IsBindingAuction)
            {
                item.ListingDetails.BindingAuction = this.IsBindingAuction;
                item.ListingDetails.BindingAuctionSpecified = true;
            }

            if (IsCheckoutEnabled)
            {
                item.ListingDetails.CheckoutEnabled = this.IsCheckoutEnabled;
                item.ListingDetails.CheckoutEnabledSpecified = true;
            }

            // The selected storage location supplies Country, parsed as a CountryCodeType member
            // name, along with Location and PostalCode. With no location selected, these item
            // fields are left as they were.
            if (this.SelectStorageLocationViewModelObj.SelectedStorageLocation != null)
            {
                item.Country = (CountryCodeType)Enum.Parse(typeof(CountryCodeType),
                    this.SelectStorageLocationViewModelObj.SelectedStorageLocation["Country"] as string);
                item.CountrySpecified = true;
            }

            if (this.SelectStorageLocationViewModelObj.SelectedStorageLocation != null)
            {
                item.Location = this.SelectStorageLocationViewModelObj.SelectedStorageLocation["Location"] as string;
                item.PostalCode = this.SelectStorageLocationViewModelObj.SelectedStorageLocation["PostalCode"] as string;
            }

            item.PrivateNotes = this.Notes;

            // Selected regions are collected in the order GB, NA, AU. The array is assigned only
            // when at least one is selected; otherwise the item's existing value is kept.
            List<string> crossBorderTradeList = new List<string>();
            if (this.CrossBorderTradeUKSelected)
            {
                crossBorderTradeList.Add("GB");
            }
            if (this.CrossBorderTradeNASelected)
            {
                crossBorderTradeList.Add("NA");
            }
            if (this.CrossBorderTradeAUSelected)
            {
                crossBorderTradeList.Add("AU");
            }
            if (crossBorderTradeList.Count > 0)
            {
                item.CrossBorderTrade = new string[crossBorderTradeList.Count];
                int index = 0;
                foreach (string selection in crossBorderTradeList)
                {
                    item.CrossBorderTrade[index++] = selection;
                }
            }

            // VAT
            if (this.ShowVATPercent)
            {
                // VAT is sent only when the settings show it. A null percent is sent as 0, and the
                // decimal is converted to float.
                item.VATDetails = new eBayAPIManager.ebaySvc.VATDetailsType();
                item.VATDetails.VATPercent = this.VATPercent == null ? 0 : (float)this.VATPercent.Value;
                item.VATDetails.VATPercentSpecified = true;
            }
        }

        private void FireEventFixedPriceChanged()
        {
            // This data structure under Common as it is cross-module shared
            StartPriceChangedEventObj spceo = new StartPriceChangedEventObj(this.FixedPrice);
            // Publishes with this instance as the sender. Listeners get the fixed price even
            // though the event type is named for the start price.
            EventBus<StartPriceChangedEventObj>.Instance.SendMessage(this, spceo);
        }

        private void FireEventCurrencyChanged()
        {
            // This data structure under Common as it is cross-module shared
            CurrencyChangedEventObj ccpo = new CurrencyChangedEventObj(this.SelectedCurrency);
            // Publishes the newly selected currency code with this instance as the sender.
            EventBus<CurrencyChangedEventObj>.Instance.SendMessage(this, ccpo);
        }

        /// <summary>
        /// Use by IComparer<string>
        /// </summary>        
        /// <returns></returns>
        public int Compare(string s1, string s2)
        {
            // "GTC" ranks as 99, so it sorts after every numeric duration below 99. When s1 cannot
            // be parsed the result is 1, and when s2 cannot be parsed it is -1, so values that do
            // not parse move toward the end.
            int int_s1;
            try
            {
                if (s1.Equals("GTC"))
                    int_s1 = 99;
                else
                    int_s1 = Convert.ToInt32(s1);
            }
            catch (Exception)
            {
                return 1;
            }

            int int_s2;
            try
            {
                if (s2.Equals("GTC"))
                    int_s2 = 99;
                else
                    int_s2 = Convert.ToInt32(s2);
            }
            catch (Exception)
            {
                return -1;
            }

            // arrange smaller numbers first, GTC last
            return int_s1 > int_s2 ? 1 : -1;
        }

        private void ApplySettings()
        {
            // BLManager turns the HideBestOffer setting into the visibility string the view binds
            // to.
            string strValue = DbManager.GetSettingValue(SettingNameEnum.HideBestOffer);
            BestOfferVisibility = BLManager.ConvertBoolStringToVisibility(strValue, false);

            // HideVATPercent is inverted: "True" hides VAT and "False" shows it, while a blank
            // setting shows it. Convert.ToBoolean throws FormatException for other text.
            strValue = DbManager.GetSettingValue(SettingNameEnum.HideVATPercent);
            if(!string.IsNullOrWhiteSpace(strValue))
            {
                ShowVATPercent = !Convert.ToBoolean(strValue);
            }         
            else
            {
                ShowVATPercent = true;
            }
        }
             
    }
}
