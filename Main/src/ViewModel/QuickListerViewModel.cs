/*
 * Loads a stored listing or listing template and its product into the editable page fields, plus
 * hidden values carried over unchanged, then copies all of them into a new QuickListerExViewModel
 * that revises the listing or lists a new one. Initialize must run before Submit, because it sets
 * _templateListingID and every hidden value that Submit copies; an ID of zero leaves the page
 * empty, and Submit then refuses. Picture edits go through ProductPicturesViewModel, and each
 * change that can alter the count raises PictureCount. The shipping profile is matched by
 * WLProfileID among the profiles for the listing's site, user and currency.
 * SubmitListingCompletedHandler reports the outcome and refreshes the owning listings grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Common;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// The quick lister: title, SKU, descriptions, pictures and shipping profile of a listing (or
    /// listing template) on one page. As the simple editor beside the listings grid it revises the
    /// listing; as the quick lister dialog it lists a new listing based on it. The other values
    /// are taken over from the stored listing.
    /// </summary>
    public class QuickListerViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Both flags are fixed at construction. Together they choose the listing mode in Submit,
        /// and _isTemplate also chooses which table Initialize reads.
        /// </summary>
        private readonly bool _isSimpleEditor;
        private readonly bool _isTemplate;
        /// <summary>
        /// Set first thing in Initialize, even when loading stops early, so Submit's check for a
        /// value of zero or less catches an emptied page.
        /// </summary>
        private long _templateListingID;
        private string _productTitle;
        private string _sku;
        private string _conditionDescription;
        private string _description;
        /// <summary>
        /// Rows are read by their WLProfileID column in SelectShippingProfileByWLId.
        /// </summary>
        private DataView _availableShippingProfiles;
        private DataRowView _selectedShippingProfile;
        private ProductPicturesViewModel _productPicturesViewModelObj;
        private ShippingCostOverrideViewModel _shippingCostOverrideViewModelObj;
        /// <summary>
        /// Created on first access of SubmitCommand.
        /// </summary>
        private RelayCommand _submitCommand;

        // Values carried over unchanged from the stored listing into the submission.
        private DataRowView _adTemplate;
        /// <summary>
        /// Built from the listing's hit counter text, with that text as both name and value; null
        /// when the listing has none.
        /// </summary>
        private NameValueDOType _visitorCounter;
        /// <summary>
        /// True only for the FixedPriceItem and StoresFixedPrice listing types.
        /// </summary>
        private bool _isFixedPrice;
        private double _price;
        private int _quantity;
        private string _durationInDays;
        /// <summary>
        /// Each is null when the product table lacks the column or holds DBNull.
        /// </summary>
        private decimal? _length, _width, _height, _weightMajor, _weightMinor;
        private string _upc, _isbn, _ean, _asin, _brand, _mpn;
        /// <summary>
        /// Single-column rows made by IDRow, holding only the stored ID.
        /// </summary>
        private DataRowView _storeCategory1, _storeCategory2;
        private DataRowView _paymentProfile, _returnPolicyProfile;
        private string _cfNamesAndValues;
        /// <summary>
        /// The listing's condition ID, kept as text.
        /// </summary>
        private string _conditionValue;
        #endregion

        #region Constructor
        /// <summary>
        /// isSimpleEditor: revise the listing itself rather than list a new one based on it.
        /// </summary>
        public QuickListerViewModel(BaseViewModel owner, bool isSimpleEditor, bool isTemplate)
            : base(owner)
        {
            Header = "Quick Lister";
            _isSimpleEditor = isSimpleEditor;
            _isTemplate = isTemplate;
            // Only the constructor sets this property, so PictureSource, PictureCount and Cleanup
            // can use it without a null check. The shipping cost override, by contrast, exists
            // only after Initialize has loaded a listing.
            ProductPicturesViewModelObj = new ProductPicturesViewModel(this);
        }
        #endregion

        #region Properties
        public string ProductTitle
        {
            get { return _productTitle; }
            set { SetNotifyingProperty(() => ProductTitle, ref _productTitle, value); }
        }

        public string SKU
        {
            get { return _sku; }
            set { SetNotifyingProperty(() => SKU, ref _sku, value); }
        }

        public string ConditionDescription
        {
            get { return _conditionDescription; }
            set { SetNotifyingProperty(() => ConditionDescription, ref _conditionDescription, value); }
        }

        public string Description
        {
            get { return _description; }
            set { SetNotifyingProperty(() => Description, ref _description, value); }
        }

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

        /// <summary>
        /// The product's pictures (at most 12), in listing order.
        /// </summary>
        public ProductPicturesViewModel ProductPicturesViewModelObj
        {
            get { return _productPicturesViewModelObj; }
            private set { SetNotifyingProperty(() => ProductPicturesViewModelObj, ref _productPicturesViewModelObj, value); }
        }

        /// <summary>
        /// Local paths of the pictures, one per picture slot of the view.
        /// </summary>
        public MyObservableCollection<string> PictureSource
        {
            get { return ProductPicturesViewModelObj.PictureSource; }
        }

        public int PictureCount
        {
            get
            {
                // The count is not stored but fetched on every read, with a null table counting as
                // 0. Any change to the pictures must therefore raise PictureCount itself.
                DataTable dtPictures = ProductPicturesViewModelObj.GetPictures();
                return dtPictures == null ? 0 : dtPictures.Rows.Count;
            }
        }

        public ShippingCostOverrideViewModel ShippingCostOverrideViewModelObj
        {
            get { return _shippingCostOverrideViewModelObj; }
            private set { SetNotifyingProperty(() => ShippingCostOverrideViewModelObj, ref _shippingCostOverrideViewModelObj, value); }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Takes the scheduling options (a CreateListingForSchedulingViewModel): WL scheduling
        /// saves the listing to be sent later, any other option sends it now.
        /// </summary>
        public RelayCommand SubmitCommand
        {
            get
            {
                if (_submitCommand == null)
                {
                    // The parameter is cast with as, so anything other than a
                    // CreateListingForSchedulingViewModel arrives as null, which Submit treats as
                    // "send now".
                    _submitCommand = new RelayCommand(param => Submit(param as CreateListingForSchedulingViewModel));
                }
                return _submitCommand;
            }
        }
        #endregion

        #region Loading
        /// <summary>
        /// Loads the listing (or template) with this ID; 0 empties the page. A cancelled token
        /// stops loading, as a newer selection is being loaded.
        /// </summary>
        internal void Initialize(long objectID, CancellationTokenSource cancellationTokenSource)
        {
            _templateListingID = objectID;
            // Cleared before any loading, so a failed or cancelled load does not leave the
            // previous listing's text on the page.
            ProductTitle = SKU = ConditionDescription = Description = null;
            SelectedShippingProfile = null;
            if (objectID <= 0)
            {
                // With no listing, the pictures are reset with product ID 0 and the shipping data
                // is not touched.
                ProductPicturesViewModelObj.Initialize(0);
                OnPropertyChanged("PictureCount");
                return;
            }

            DataTable dtListing = _isTemplate
                ? DbManager.GetListingTemplateByListingTemplateID(objectID, null, true)
                : DbManager.GetListingByListingID(objectID, null, true);
            // Cancellation is checked after each database read, so a load superseded by a newer
            // selection stops before it writes more fields.
            if (dtListing == null || dtListing.Rows.Count == 0 || IsCancelled(cancellationTokenSource))
            {
                return;
            }
            DataRow drListing = dtListing.Rows[0];
            long productID = Convert.ToInt64(drListing["ProductID"]);
            DataTable dtProduct = DbManager.GetProductByID(productID);
            if (dtProduct == null || dtProduct.Rows.Count == 0 || IsCancelled(cancellationTokenSource))
            {
                return;
            }
            DataRow drProduct = dtProduct.Rows[0];

            ProductTitle = Text(drProduct, TableHelper.Product.TitleColName);
            // SKU and condition description come from the product row under the listing column
            // names; Text returns null if the product table lacks those columns.
            SKU = Text(drProduct, TableHelper.Listing.SKUColName);
            ConditionDescription = Text(drProduct, TableHelper.Listing.ConditionDescriptionColName);
            Description = DbManager.GetProductDescriptionAsString(productID);
            _upc = Text(drProduct, TableHelper.Product.UPCColName);
            _isbn = Text(drProduct, TableHelper.Product.ISBNColName);
            // The ISBN falls back to the ISBN-13 column when the ISBN column is empty or only
            // whitespace.
            if (string.IsNullOrWhiteSpace(_isbn))
            {
                _isbn = Text(drProduct, TableHelper.Product.ISBN_13ColName);
            }
            _ean = Text(drProduct, TableHelper.Product.EANColName);
            _asin = Text(drProduct, TableHelper.Product.ASINColName);
            _brand = Text(drProduct, TableHelper.Product.BrandColName);
            _mpn = Text(drProduct, TableHelper.Product.MPNColName);
            _length = Number(drProduct, "PackageLength");
            _width = Number(drProduct, "PackageWidth");
            _height = Number(drProduct, "PackageHeight");
            _weightMajor = Number(drProduct, TableHelper.Listing.WeightMajorColName);
            _weightMinor = Number(drProduct, TableHelper.Listing.WeightMinorColName);
            _cfNamesAndValues = Text(drProduct, "CFNamesAndValues");
            // The ad template ID is wrapped in a row with a TemplateID column; a missing ID, or
            // one of zero or less, gives null.
            _adTemplate = IDRow("TemplateID", Number(drProduct, TableHelper.Listing.AdTemplateIDColName));

            string listingType = Text(drListing, "ListingType");
            // Compared against the enum member names, so the stored text must match them exactly.
            _isFixedPrice = listingType == ListingTypeCodeType.FixedPriceItem.ToString() || listingType == ListingTypeCodeType.StoresFixedPrice.ToString();
            // A missing start price becomes 0 and a missing quantity becomes 1. For example, a
            // DBNull Quantity makes Number return null, so _quantity is 1.
            _price = Convert.ToDouble(Number(drListing, TableHelper.Listing.StartPriceColName) ?? 0);
            _quantity = Convert.ToInt32(Number(drListing, "Quantity") ?? 1);
            _durationInDays = Text(drListing, TableHelper.Listing.ListingDurationColName);
            _conditionValue = Text(drListing, TableHelper.Listing.ConditionIDColName);
            string hitCounter = Text(drListing, TableHelper.Listing.HitCounterColName);
            _visitorCounter = hitCounter == null ? null : new NameValueDOType { Name = hitCounter, Value = hitCounter };
            _storeCategory1 = IDRow("CategoryID", Number(drListing, TableHelper.Listing.Storefront_StoreCategoryIDColName));
            _storeCategory2 = IDRow("CategoryID", Number(drListing, TableHelper.Listing.Storefront_StoreCategory2IDColName));
            _paymentProfile = IDRow("WLProfileID", Number(drListing, TableHelper.Listing.WLPaymentProfileIDColName));
            _returnPolicyProfile = IDRow("WLProfileID", Number(drListing, TableHelper.Listing.WLReturnProfileIDColName));

            // Pictures belong to the product, not the listing, so they load by productID.
            // PictureSource is raised too because the loaded set replaces the earlier one.
            ProductPicturesViewModelObj.Initialize(productID);
            OnPropertyChanged("PictureSource");
            OnPropertyChanged("PictureCount");
            // Checked again before the shipping lookups, which are the last and heaviest part of
            // loading.
            if (IsCancelled(cancellationTokenSource))
            {
                return;
            }

            // The stored site text must be a SiteCodeType member name, or Enum.Parse throws.
            SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), Text(drListing, TableHelper.Listing.SiteColName));
            string eBayUserID = Text(drListing, TableHelper.Listing.eBayUserIDColName);
            string currency = Text(drListing, "Currency");
            string categoryID = Text(drListing, "PrimaryCategoryID");
            DataTable dtShippingProfiles = DbManager.GetAllShippingProfiles(siteCode, eBayUserID, currency, false, false);
            AvailableShippingProfiles = dtShippingProfiles == null ? null : dtShippingProfiles.AsDataView();
            // A missing profile ID becomes 0, which selects nothing unless a profile row has
            // WLProfileID 0.
            long wlShippingProfileID = Convert.ToInt64(Number(drListing, TableHelper.Listing.WLShippingProfileIDColName) ?? 0);
            SelectShippingProfileByWLId(wlShippingProfileID);

            // The override model is fully initialized before it is assigned, so bindings see one
            // complete change.
            ShippingCostOverrideViewModel shippingCostOverrideViewModel = new ShippingCostOverrideViewModel(this);
            shippingCostOverrideViewModel.Initialize(eBayUserID, siteCode, currency, categoryID, wlShippingProfileID, _isTemplate, objectID);
            ShippingCostOverrideViewModelObj = shippingCostOverrideViewModel;
        }

        private static bool IsCancelled(CancellationTokenSource cancellationTokenSource)
        {
            // A null source counts as not cancelled.
            return cancellationTokenSource != null && cancellationTokenSource.IsCancellationRequested;
        }

        private static string Text(DataRow dr, string columnName)
        {
            // A missing column and DBNull both give null, so callers can ask for columns that one
            // of the two tables may not have.
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
            {
                return null;
            }
            return Convert.ToString(dr[columnName]);
        }

        private static decimal? Number(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
            {
                return null;
            }
            // Any numeric cell is widened to decimal; for example, an int 5 becomes 5m.
            return Convert.ToDecimal(dr[columnName]);
        }

        /// <summary>
        /// A row holding only the ID, in the form the submission reads selections in; null for no
        /// ID.
        /// </summary>
        private static DataRowView IDRow(string columnName, decimal? id)
        {
            // For example, IDRow("TemplateID", 42) builds a one-row table with a long column
            // TemplateID holding 42 and returns the view of that row; null, 0 or a negative ID
            // gives null.
            if (id == null || id <= 0)
            {
                return null;
            }
            DataTable dt = new DataTable();
            dt.Columns.Add(columnName, typeof(long));
            dt.Rows.Add(Convert.ToInt64(id));
            return dt.DefaultView[0];
        }
        #endregion

        #region Pictures
        internal void AddImages(string[] filenames)
        {
            ProductPicturesViewModelObj.AddImages(filenames);
            // Raised after each add or removal because PictureCount is computed on demand.
            OnPropertyChanged("PictureCount");
        }

        internal void RemovePicture(int pictureIndex)
        {
            ProductPicturesViewModelObj.RemovePicture(pictureIndex);
            OnPropertyChanged("PictureCount");
        }

        internal void RemoveAllPictures()
        {
            ProductPicturesViewModelObj.RemoveAllPictures();
            OnPropertyChanged("PictureCount");
        }

        internal void MovePicture(int fromIndex, int toIndex)
        {
            // Reordering leaves the count unchanged, so no notification is raised.
            ProductPicturesViewModelObj.MovePicture(fromIndex, toIndex);
        }
        #endregion

        #region Shipping profile
        /// <summary>
        /// Selects the shipping profile with this WLProfileID; no match clears the selection.
        /// </summary>
        internal void SelectShippingProfileByWLId(long wlShippingProfileID)
        {
            DataRowView selected = null;
            if (AvailableShippingProfiles != null)
            {
                // Linear scan where the first row whose WLProfileID equals the given ID wins.
                foreach (DataRowView drv in AvailableShippingProfiles)
                {
                    if (Convert.ToInt64(drv["WLProfileID"]) == wlShippingProfileID)
                    {
                        selected = drv;
                        break;
                    }
                }
            }
            // Assigned even when null, so a previous selection is cleared when nothing matches.
            SelectedShippingProfile = selected;
        }
        #endregion

        #region Submitting
        private void Submit(CreateListingForSchedulingViewModel createListingForSchedulingViewModel)
        {
            // Checks run in order: a listing is loaded, the title is not blank, and all three
            // profiles are present. The first failure sets the message and stops.
            if (_templateListingID <= 0)
            {
                Message = new ErrorMessageType("Please select the listing to quick list.");
                return;
            }
            if (string.IsNullOrWhiteSpace(ProductTitle))
            {
                Message = new ErrorMessageType("Title must be entered.");
                return;
            }
            // Payment and return profiles come only from the stored listing, since the page lets
            // the user choose just the shipping profile. A listing stored without them cannot be
            // submitted here.
            if (SelectedShippingProfile == null || _paymentProfile == null || _returnPolicyProfile == null)
            {
                Message = new ErrorMessageType("The listing must have payment, shipping and return profiles.");
                return;
            }

            // Only options with UseWLScheduling set defer sending. Null options or any other
            // choice send now.
            bool submitNow = createListingForSchedulingViewModel == null || !createListingForSchedulingViewModel.UseWLScheduling;
            // Simple editor with a template gives ReviseTemplate, and simple editor with a listing
            // gives Revise. Quick lister with a template gives Create, and quick lister with a
            // listing gives Duplicate.
            ListingModesEnum listingMode = _isSimpleEditor
                ? (_isTemplate ? ListingModesEnum.ReviseTemplate : ListingModesEnum.Revise)
                : (_isTemplate ? ListingModesEnum.Create : ListingModesEnum.Duplicate);

            // A fresh submission object is built on every submit, and this page's fields are only
            // read, never changed.
            QuickListerExViewModel quickListerExViewModel = new QuickListerExViewModel(this, _isTemplate, listingMode, _templateListingID, submitNow);
            quickListerExViewModel.ProductTitle = ProductTitle;
            quickListerExViewModel.SelectedAdTemplate = _adTemplate;
            quickListerExViewModel.ConditionDescription = ConditionDescription;
            quickListerExViewModel.Description = Description;
            quickListerExViewModel.SelectedVisitorCounter = _visitorCounter;
            quickListerExViewModel.IsFixedPrice = _isFixedPrice;
            quickListerExViewModel.Price = _price;
            quickListerExViewModel.Quantity = _quantity;
            quickListerExViewModel.DurationInDays = _durationInDays;
            quickListerExViewModel.Length = _length;
            quickListerExViewModel.Width = _width;
            quickListerExViewModel.Height = _height;
            quickListerExViewModel.WeightMajor = _weightMajor;
            quickListerExViewModel.WeightMinor = _weightMinor;
            quickListerExViewModel.SKU = SKU;
            quickListerExViewModel.UPC = _upc;
            quickListerExViewModel.ISBN = _isbn;
            quickListerExViewModel.EAN = _ean;
            quickListerExViewModel.ASIN = _asin;
            quickListerExViewModel.Brand = _brand;
            quickListerExViewModel.MPN = _mpn;
            quickListerExViewModel.SelectedStoreCategory1 = _storeCategory1;
            quickListerExViewModel.SelectedStoreCategory2 = _storeCategory2;
            // Picture IDs are sent in the pictures table's row order, which is the listing order.
            quickListerExViewModel.PictureIDs = GetPictureIDs();
            quickListerExViewModel.SelectedPaymentProfile = _paymentProfile;
            quickListerExViewModel.SelectedShippingProfile = SelectedShippingProfile;
            quickListerExViewModel.SelectedReturnPolicyProfile = _returnPolicyProfile;
            quickListerExViewModel.CFNamesAndValues = _cfNamesAndValues;
            quickListerExViewModel.SelectedConditionValue = _conditionValue;

            // Set before SubmitListing is called, so it shows while the submission runs.
            Message = new InfoMessageType("Submitting. Please stand by...");
            quickListerExViewModel.SubmitListing();
        }

        private List<long> GetPictureIDs()
        {
            // With no pictures table, an empty list is sent.
            List<long> pictureIDs = new List<long>();
            DataTable dtPictures = ProductPicturesViewModelObj.GetPictures();
            if (dtPictures != null)
            {
                foreach (DataRow drPicture in dtPictures.Rows)
                {
                    pictureIDs.Add(Convert.ToInt64(drPicture["PictureID"]));
                }
            }
            return pictureIDs;
        }

        /// <summary>
        /// Told by the submission when it has finished: shows the outcome and has the listings
        /// grid show the change.
        /// </summary>
        internal void SubmitListingCompletedHandler(QuickListerExViewModel quickListerExViewModel)
        {
            // A non-null errorObj means the submission failed; its message is shown and the grid
            // is left alone.
            if (quickListerExViewModel.errorObj != null)
            {
                Message = new ErrorMessageType(quickListerExViewModel.errorObj.ErrorMessage);
                return;
            }
            // The Submit flag of the finished submission decides whether it was sent or only
            // saved.
            Message = new InfoMessageType(quickListerExViewModel.Submit ? "Submitted successfully." : "Saved successfully.");
            // When the owner is not the listings grid, only the message is shown.
            ShowListingsViewModel showListingsViewModel = Owner as ShowListingsViewModel;
            if (showListingsViewModel == null)
            {
                return;
            }
            // A revised listing can be refreshed on its own. A revised template or a newly created
            // listing needs the whole grid reloaded and the counts recomputed.
            if (_isSimpleEditor && !_isTemplate)
            {
                showListingsViewModel.RefreshSpecifiedListingFromDB(_templateListingID);
            }
            else
            {
                showListingsViewModel.ShowListings(true);
                showListingsViewModel.RecomputeCounts();
            }
        }
        #endregion

        public override void Cleanup()
        {
            ProductPicturesViewModelObj.Cleanup();
            // The override model exists only once Initialize has loaded a listing, so it may still
            // be null here.
            if (ShippingCostOverrideViewModelObj != null)
            {
                ShippingCostOverrideViewModelObj.Cleanup();
            }
            base.Cleanup();
        }
    }
}
