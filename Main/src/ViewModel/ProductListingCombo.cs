/*
 * Keeps the values of one grid row in private fields behind public properties, each setter passing
 * the property as a lambda, its field by reference and the new value to the inherited
 * SetNotifyingProperty instead of assigning the field itself. Four static DataViews hold the
 * lookup lists, and each getter uses ?? with an assignment, so DbManager is queried only while the
 * field is null and the same view is returned afterward. No property reads or changes another, so
 * they can be set in any order. ShippingPackage has a private setter and changes from outside only
 * through SelectShippingPackage.
 */
using System;
using System.Data;
using Common.DataObject;
using eBayAPIManager.ebaySvc;
using Main.DataObject;

namespace Main.ViewModel
{
    /// <summary>
    /// One row of the bulk lister and bulk relist grids: a product or listing with the values its
    /// new listing gets (prices, quantity, duration, categories, profiles and options), whether it
    /// is to be listed, and how its submission went. The lookup lists the grids offer for the
    /// profiles and store categories are shared by all rows; setting one to null reads it again
    /// on next use.
    /// </summary>
    public class ProductListingCombo : BaseDOType
    {
        #region Shared lookup lists

        /// <summary>
        /// Static, so one copy of each list serves every row instance; a null field means the next
        /// get must query the database.
        /// </summary>
        private static DataView _allAvailableStoreCategories;
        private static DataView _allAvailablePaymentProfiles;
        private static DataView _allAvailableShippingProfiles;
        private static DataView _allAvailableReturnPolicyProfiles;

        public static DataView AllAvailableStoreCategories
        {
            // The database is read only on a get that finds the field null. That view is then
            // stored and returned to every row, so a sort or RowFilter set on it through one row
            // shows through all of them.
            get { return _allAvailableStoreCategories ?? (_allAvailableStoreCategories = BaseViewModel.DbManager.GetStoreCategories(null).AsDataView()); }
            // Takes any view, null included, without a check; whatever is stored here is what
            // every later get returns until it is replaced.
            set { _allAvailableStoreCategories = value; }
        }

        /// <summary>
        /// The three profile lists work as the store categories do, each from its own DbManager
        /// call taking no arguments.
        /// </summary>
        public static DataView AllAvailablePaymentProfiles
        {
            get { return _allAvailablePaymentProfiles ?? (_allAvailablePaymentProfiles = BaseViewModel.DbManager.GetAllPaymentProfiles().AsDataView()); }
            set { _allAvailablePaymentProfiles = value; }
        }

        public static DataView AllAvailableShippingProfiles
        {
            get { return _allAvailableShippingProfiles ?? (_allAvailableShippingProfiles = BaseViewModel.DbManager.GetAllShippingProfiles().AsDataView()); }
            set { _allAvailableShippingProfiles = value; }
        }

        public static DataView AllAvailableReturnPolicyProfiles
        {
            get { return _allAvailableReturnPolicyProfiles ?? (_allAvailableReturnPolicyProfiles = BaseViewModel.DbManager.GetAllReturnPolicyProfiles().AsDataView()); }
            set { _allAvailableReturnPolicyProfiles = value; }
        }

        #endregion Shared lookup lists

        #region Fields

        /// <summary>
        /// Each field is written only through its property's setter, so a new row holds the type
        /// defaults: ListIt false, the IDs, prices and quantity 0, and the strings and nullable
        /// values null.
        /// </summary>
        private bool _listIt;
        private long _productID;
        private long _newProductID;
        private string _productTitle;
        private long _listingID;
        private string _listingType;
        private string _listingStatus;
        private SiteCodeType _site;
        private string _selectedSellerAccount;
        /// <summary>
        /// The only nullable price, so "no value" can be told apart from 0; the four double prices
        /// below read 0 when never set.
        /// </summary>
        private double? _originalPrice;
        private double _fixedPrice;
        private double _startPrice;
        private double _buyItNowPrice;
        private double _reservePrice;
        private double _vATPercent;
        private int _quantityToList;
        private string _selectedDuration;
        private string _category;
        private string _secondaryCategory;
        /// <summary>
        /// Store category and profile IDs are long, not long?, so one never chosen reads 0 rather
        /// than null.
        /// </summary>
        private long _storeCategoryID1;
        private long _storeCategoryID2;
        private long _wLPaymentProfileID;
        private long _wLShippingProfileID;
        private long _wLReturnPolicyProfileID;
        /// <summary>
        /// These three and _isShippingIrregular are bool?, with null as a third state next to true
        /// and false.
        /// </summary>
        private bool? _isPrivateListing;
        private bool? _isBestOffer;
        private bool? _isInventoryTrackingMethodToSKU;
        /// <summary>
        /// Nullable, unlike the store category and profile IDs, so "no location" is null and not 0.
        /// </summary>
        private long? _locationID;
        /// <summary>
        /// The visitor counter and gallery type keep the chosen NameValueDOType object itself, not
        /// a code string as the theme does.
        /// </summary>
        private NameValueDOType _selectedVisitorCounter;
        private NameValueDOType _selectedGalleryType;
        private string _selectedThemeID;
        private bool? _isShippingIrregular;
        private string _submissionStatus;
        private int? _hasSubmissionError;
        /// <summary>
        /// Written only through SelectShippingPackage, the one method of the class.
        /// </summary>
        private string _shippingPackage;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Whether the row is listed (ticked).
        /// </summary>
        public bool ListIt
        {
            get { return _listIt; }
            // Like every setter in the class, this one hands the backing field by ref to
            // SetNotifyingProperty along with the lambda naming this property; the field is not
            // assigned here directly.
            set { SetNotifyingProperty(() => ListIt, ref _listIt, value); }
        }

        /// <summary>
        /// ProductID and NewProductID are independent values: setting one leaves the other as it
        /// was, and NewProductID stays 0 until set.
        /// </summary>
        public long ProductID
        {
            get { return _productID; }
            set { SetNotifyingProperty(() => ProductID, ref _productID, value); }
        }

        /// <summary>
        /// The product created for the new listing when it differs from ProductID.
        /// </summary>
        public long NewProductID
        {
            get { return _newProductID; }
            set { SetNotifyingProperty(() => NewProductID, ref _newProductID, value); }
        }

        public string ProductTitle
        {
            get { return _productTitle; }
            set { SetNotifyingProperty(() => ProductTitle, ref _productTitle, value); }
        }

        /// <summary>
        /// A long that reads 0 on a row never given a listing.
        /// </summary>
        public long ListingID
        {
            get { return _listingID; }
            set { SetNotifyingProperty(() => ListingID, ref _listingID, value); }
        }

        public string ListingType
        {
            get { return _listingType; }
            set { SetNotifyingProperty(() => ListingType, ref _listingType, value); }
        }

        public string ListingStatus
        {
            get { return _listingStatus; }
            set { SetNotifyingProperty(() => ListingStatus, ref _listingStatus, value); }
        }

        /// <summary>
        /// An eBay site enum from the service reference; a row never given a site holds the enum's
        /// zero value.
        /// </summary>
        public SiteCodeType Site
        {
            get { return _site; }
            set { SetNotifyingProperty(() => Site, ref _site, value); }
        }

        /// <summary>
        /// The seller account is held as a plain string, not an ID.
        /// </summary>
        public string SelectedSellerAccount
        {
            get { return _selectedSellerAccount; }
            set { SetNotifyingProperty(() => SelectedSellerAccount, ref _selectedSellerAccount, value); }
        }

        public double? OriginalPrice
        {
            get { return _originalPrice; }
            set { SetNotifyingProperty(() => OriginalPrice, ref _originalPrice, value); }
        }

        /// <summary>
        /// The fixed, start, Buy It Now and reserve prices are stored independently; nothing here
        /// keeps them in step or checks, for example, that reserve exceeds start.
        /// </summary>
        public double FixedPrice
        {
            get { return _fixedPrice; }
            set { SetNotifyingProperty(() => FixedPrice, ref _fixedPrice, value); }
        }

        public double StartPrice
        {
            get { return _startPrice; }
            set { SetNotifyingProperty(() => StartPrice, ref _startPrice, value); }
        }

        public double BuyItNowPrice
        {
            get { return _buyItNowPrice; }
            set { SetNotifyingProperty(() => BuyItNowPrice, ref _buyItNowPrice, value); }
        }

        public double ReservePrice
        {
            get { return _reservePrice; }
            set { SetNotifyingProperty(() => ReservePrice, ref _reservePrice, value); }
        }

        /// <summary>
        /// Stored as the double given, with no range check.
        /// </summary>
        public double VATPercent
        {
            get { return _vATPercent; }
            set { SetNotifyingProperty(() => VATPercent, ref _vATPercent, value); }
        }

        /// <summary>
        /// No check on the value: 0 or a negative number is kept as set.
        /// </summary>
        public int QuantityToList
        {
            get { return _quantityToList; }
            set { SetNotifyingProperty(() => QuantityToList, ref _quantityToList, value); }
        }

        /// <summary>
        /// The duration as the listing editor takes it ("7", "GTC").
        /// </summary>
        public string SelectedDuration
        {
            get { return _selectedDuration; }
            set { SetNotifyingProperty(() => SelectedDuration, ref _selectedDuration, value); }
        }

        /// <summary>
        /// The eBay categories are strings, while the store categories beside them are long IDs.
        /// </summary>
        public string Category
        {
            get { return _category; }
            set { SetNotifyingProperty(() => Category, ref _category, value); }
        }

        public string SecondaryCategory
        {
            get { return _secondaryCategory; }
            set { SetNotifyingProperty(() => SecondaryCategory, ref _secondaryCategory, value); }
        }

        public long StoreCategoryID1
        {
            get { return _storeCategoryID1; }
            set { SetNotifyingProperty(() => StoreCategoryID1, ref _storeCategoryID1, value); }
        }

        public long StoreCategoryID2
        {
            get { return _storeCategoryID2; }
            set { SetNotifyingProperty(() => StoreCategoryID2, ref _storeCategoryID2, value); }
        }

        public long WLPaymentProfileID
        {
            get { return _wLPaymentProfileID; }
            set { SetNotifyingProperty(() => WLPaymentProfileID, ref _wLPaymentProfileID, value); }
        }

        public long WLShippingProfileID
        {
            get { return _wLShippingProfileID; }
            set { SetNotifyingProperty(() => WLShippingProfileID, ref _wLShippingProfileID, value); }
        }

        public long WLReturnPolicyProfileID
        {
            get { return _wLReturnPolicyProfileID; }
            set { SetNotifyingProperty(() => WLReturnPolicyProfileID, ref _wLReturnPolicyProfileID, value); }
        }

        /// <summary>
        /// Null: as the listing has it.
        /// </summary>
        public bool? IsPrivateListing
        {
            get { return _isPrivateListing; }
            set { SetNotifyingProperty(() => IsPrivateListing, ref _isPrivateListing, value); }
        }

        public bool? IsBestOffer
        {
            get { return _isBestOffer; }
            set { SetNotifyingProperty(() => IsBestOffer, ref _isBestOffer, value); }
        }

        public bool? IsInventoryTrackingMethodToSKU
        {
            get { return _isInventoryTrackingMethodToSKU; }
            set { SetNotifyingProperty(() => IsInventoryTrackingMethodToSKU, ref _isInventoryTrackingMethodToSKU, value); }
        }

        public long? LocationID
        {
            get { return _locationID; }
            set { SetNotifyingProperty(() => LocationID, ref _locationID, value); }
        }

        public NameValueDOType SelectedVisitorCounter
        {
            get { return _selectedVisitorCounter; }
            set { SetNotifyingProperty(() => SelectedVisitorCounter, ref _selectedVisitorCounter, value); }
        }

        public NameValueDOType SelectedGalleryType
        {
            get { return _selectedGalleryType; }
            set { SetNotifyingProperty(() => SelectedGalleryType, ref _selectedGalleryType, value); }
        }

        public string SelectedThemeID
        {
            get { return _selectedThemeID; }
            set { SetNotifyingProperty(() => SelectedThemeID, ref _selectedThemeID, value); }
        }

        public bool? IsShippingIrregular
        {
            get { return _isShippingIrregular; }
            set { SetNotifyingProperty(() => IsShippingIrregular, ref _isShippingIrregular, value); }
        }

        /// <summary>
        /// The outcome shown while and after the row is submitted.
        /// </summary>
        public string SubmissionStatus
        {
            get { return _submissionStatus; }
            set { SetNotifyingProperty(() => SubmissionStatus, ref _submissionStatus, value); }
        }

        /// <summary>
        /// Null before submission, 0 on success, 1 on failure.
        /// </summary>
        public int? HasSubmissionError
        {
            get { return _hasSubmissionError; }
            set { SetNotifyingProperty(() => HasSubmissionError, ref _hasSubmissionError, value); }
        }

        /// <summary>
        /// The shipping package chosen for the new listing (eBay's ShippingPackage code).
        /// </summary>
        public string ShippingPackage
        {
            get { return _shippingPackage; }
            // Private, so code outside the class sets the package only through
            // SelectShippingPackage; the value still goes through SetNotifyingProperty like every
            // other property.
            private set { SetNotifyingProperty(() => ShippingPackage, ref _shippingPackage, value); }
        }

        #endregion Properties

        /// <summary>
        /// Stores the code exactly as passed, with no check, so null or an empty string also
        /// replaces the previous package.
        /// </summary>
        public void SelectShippingPackage(string shippingPackage)
        {
            ShippingPackage = shippingPackage;
        }
    }
}
