using System.Data;

using Common.DataObject;
using Main.DataObject;

using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    /// <summary>
    /// One row of the bulk lister and the bulk relist grids: a product (or listing) with the
    /// listing values it is to be listed with, and how its submission went.
    /// </summary>
    public class ProductListingCombo : BaseDOType
    {
        #region Fields

        private bool _listIt;
        private string _submissionStatus;
        private int? _hasSubmissionError;
        private string _productTitle;

        #endregion

        #region Shared profile lists

        /// <summary>
        /// Store categories, payment, shipping and return policy profiles shared by all rows;
        /// reset to null before a new set of rows is loaded.
        /// </summary>
        internal static DataTable AllAvailableStoreCategories;
        internal static DataTable AllAvailablePaymentProfiles;
        internal static DataTable AllAvailableShippingProfiles;
        internal static DataTable AllAvailableReturnPolicyProfiles;

        #endregion

        #region Properties

        public long ProductID { get; set; }
        public long NewProductID { get; set; }
        public long ListingID { get; set; }
        public string ListingType { get; set; }
        public string ListingStatus { get; set; }
        public SiteCodeType Site { get; set; }
        public string SelectedSellerAccount { get; set; }

        public double? OriginalPrice { get; set; }
        public double FixedPrice { get; set; }
        public double StartPrice { get; set; }
        public double BuyItNowPrice { get; set; }
        public double ReservePrice { get; set; }
        public double VATPercent { get; set; }
        public int QuantityToList { get; set; }
        public string SelectedDuration { get; set; }

        public string Category { get; set; }
        public string SecondaryCategory { get; set; }
        public long StoreCategoryID1 { get; set; }
        public long StoreCategoryID2 { get; set; }

        public long WLPaymentProfileID { get; set; }
        public long WLShippingProfileID { get; set; }
        public long WLReturnPolicyProfileID { get; set; }

        /// <summary>
        /// Options left null keep what the listing editor loads for the listing.
        /// </summary>
        public bool? IsPrivateListing { get; set; }
        public bool? IsBestOffer { get; set; }
        public bool? IsInventoryTrackingMethodToSKU { get; set; }
        public bool? IsShippingIrregular { get; set; }
        public long? LocationID { get; set; }
        public NameValueDOType SelectedVisitorCounter { get; set; }
        public NameValueDOType SelectedGalleryType { get; set; }
        public string SelectedThemeID { get; set; }
        public string SelectedShippingPackage { get; set; }

        /// <summary>
        /// The title the row is listed with; the relist screen can prefix it in place.
        /// </summary>
        public string ProductTitle
        {
            get { return _productTitle; }
            set
            {
                if (_productTitle != value)
                {
                    _productTitle = value;
                    OnPropertyChanged("ProductTitle");
                }
            }
        }

        /// <summary>
        /// Whether the row is to be listed.
        /// </summary>
        public bool ListIt
        {
            get { return _listIt; }
            set
            {
                if (_listIt != value)
                {
                    _listIt = value;
                    OnPropertyChanged("ListIt");
                }
            }
        }

        /// <summary>
        /// What the submission of the row is doing or how it ended.
        /// </summary>
        public string SubmissionStatus
        {
            get { return _submissionStatus; }
            set
            {
                if (_submissionStatus != value)
                {
                    _submissionStatus = value;
                    OnPropertyChanged("SubmissionStatus");
                }
            }
        }

        /// <summary>
        /// Null while the row is being submitted, 0 after success, 1 after an error.
        /// </summary>
        public int? HasSubmissionError
        {
            get { return _hasSubmissionError; }
            set
            {
                if (_hasSubmissionError != value)
                {
                    _hasSubmissionError = value;
                    OnPropertyChanged("HasSubmissionError");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the shipping package the row is to be listed with.
        /// </summary>
        internal void SelectShippingPackage(string shippingPackage)
        {
            SelectedShippingPackage = shippingPackage;
        }

        #endregion
    }
}
