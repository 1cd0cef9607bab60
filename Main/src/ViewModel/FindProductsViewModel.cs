/*
 * Drives a catalog product lookup: the user enters keywords, Search sends them to
 * ApiManager.FindProducts with the site code and optional category given at construction, and
 * Initialize copies the first result set into AvailableProducts along with its entry and page
 * totals. Search and paging share Search, which reads _searchValue and _gotoPage, so a new search
 * resets the page to 1 while DisplaySelectedPage sends whatever GotoPage holds. Choosing a product
 * through SelectedProduct requests its details. Both closing commands remove this view model
 * through RemoveViewModel and then call FireeBayProductSelected, and the decline path clears the
 * selection first.
 */
using System.Windows;
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using eBayAPIManager.ProductService;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Keyword search against the product service. Selecting a result requests that product's
    /// details.
    /// </summary>
    public class FindProductsViewModel : BaseViewModel
    {
        #region Private Members
        /// <summary>
        /// Backing fields for the commands, each created on the first read of its property and then
        /// reused.
        /// </summary>
        private RelayCommand _searchCommand;
        private RelayCommand _getProductDetailsCommand;
        private RelayCommand _useSelectedProductCommand;
        private RelayCommand _doNotUseSelectedProductCommand;
        private RelayCommand _displaySelectedPageCommand;

        private MyObservableCollection<string> _availableSearchFields;
        private string _selectedSearchField;
        private string _searchValue;
        /// <summary>
        /// Page number sent to FindProducts. It starts at 1 and each new search sets it back to 1.
        /// </summary>
        private int _gotoPage;
        /// <summary>
        /// _totalPages and _totalEntries hold the pagination output of the last response passed to
        /// Initialize, or 0 when it had none.
        /// </summary>
        private int _totalPages;
        private int _totalEntries;
        private MyObservableCollection<CatalogProductDO> _availableProducts;
        private CatalogProductDO _selectedProduct;
        /// <summary>
        /// _siteCode and _categoryID are fixed at construction and sent with every search and
        /// details request; _categoryID may be null.
        /// </summary>
        private SiteCodeType _siteCode;
        private string _categoryID;
        #endregion

        #region Public Properties

        public RelayCommand SearchCommand
        {
            get
            {
                if (_searchCommand == null)
                {
                    // Cached after the first read, so every binding shares one instance. CanSearch
                    // always returns true, so the button stays enabled and empty input is caught
                    // inside Search instead.
                    _searchCommand = new RelayCommand(p1 => ExecuteSearch(), p2 => CanSearch());
                }
                return _searchCommand;
            }
        }

        public RelayCommand GetProductDetailsCommand
        {
            get
            {
                if (_getProductDetailsCommand == null)
                {
                    // Has no CanExecute, so it is always enabled. The parameter should be the
                    // product reference ID string; anything else is passed as null.
                    _getProductDetailsCommand = new RelayCommand(p1 => GetProductDetails(p1 as string));
                }
                return _getProductDetailsCommand;
            }
        }

        public RelayCommand UseSelectedProductCommand
        {
            get
            {
                if (_useSelectedProductCommand == null)
                {
                    _useSelectedProductCommand = new RelayCommand(p1 => UseSelectedProduct(), p2 => CanUseSelectedProduct());
                }
                return _useSelectedProductCommand;
            }
        }

        public RelayCommand DoNotUseSelectedProductCommand
        {
            get
            {
                if (_doNotUseSelectedProductCommand == null)
                {
                    _doNotUseSelectedProductCommand = new RelayCommand(p1 => DoNotUseSelectedProduct(), p2 => CanDoNotUseSelectedProduct());
                }
                return _doNotUseSelectedProductCommand;
            }
        }

        public RelayCommand DisplaySelectedPageCommand
        {
            get
            {
                if (_displaySelectedPageCommand == null)
                {
                    _displaySelectedPageCommand = new RelayCommand(p1 => DisplaySelectedPage(), p2 => CanDisplaySelectedPage());
                }
                return _displaySelectedPageCommand;
            }
        }

        public MyObservableCollection<string> AvailableSearchFields
        {
            get
            {
                return _availableSearchFields;
            }
            private set
            {
                if (_availableSearchFields != value)
                {
                    _availableSearchFields = value;
                    OnPropertyChanged("AvailableSearchFields");
                }
            }
        }

        public string SelectedSearchField
        {
            get
            {
                return _selectedSearchField;
            }
            set
            {
                if (_selectedSearchField != value)
                {
                    _selectedSearchField = value;
                    OnPropertyChanged("SelectedSearchField");
                }
            }
        }

        public string SearchValue
        {
            get
            {
                return _searchValue;
            }
            set
            {
                if (_searchValue != value)
                {
                    _searchValue = value;
                    OnPropertyChanged("SearchValue");
                }
            }
        }

        /// <summary>
        /// Public so the view can choose the page that DisplaySelectedPage will request.
        /// </summary>
        public int GotoPage
        {
            get
            {
                return _gotoPage;
            }
            set
            {
                if (_gotoPage != value)
                {
                    _gotoPage = value;
                    OnPropertyChanged("GotoPage");
                }
            }
        }

        public int TotalPages
        {
            get
            {
                return _totalPages;
            }
            private set
            {
                if (_totalPages != value)
                {
                    _totalPages = value;
                    OnPropertyChanged("TotalPages");
                }
            }
        }

        public int TotalEntries
        {
            get
            {
                return _totalEntries;
            }
            private set
            {
                if (_totalEntries != value)
                {
                    _totalEntries = value;
                    OnPropertyChanged("TotalEntries");
                }
            }
        }

        public MyObservableCollection<CatalogProductDO> AvailableProducts
        {
            get
            {
                return _availableProducts;
            }
            private set
            {
                // Notifies only on a real change. Initialize replaces the whole collection instead
                // of editing it, so this notification is what makes the view show new results.
                if (_availableProducts != value)
                {
                    _availableProducts = value;
                    OnPropertyChanged("AvailableProducts");
                }
            }
        }

        public CatalogProductDO SelectedProduct
        {
            get
            {
                return _selectedProduct;
            }
            set
            {
                if (_selectedProduct != value)
                {
                    _selectedProduct = value;
                    OnPropertyChanged("SelectedProduct");
                    // Each change to a non-null selection makes one details call. Clearing the
                    // selection makes no call.
                    if (_selectedProduct != null)
                    {
                        GetProductDetails(_selectedProduct.ProductReferenceID);
                    }
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public FindProductsViewModel(BaseViewModel owner, SiteCodeType siteCode, string categoryID = null) 
            : base(owner)
        {
            Header = "Find eBay Catalog Product";
            _siteCode = siteCode;
            _categoryID = categoryID;
            // Set through the field, which raises no change notification.
            _gotoPage = 1;
            // "Keywords" is the only search field.
            var fields = MyObservableCollection<string>.CreateObservableCollection();
            fields.Add("Keywords");
            AvailableSearchFields = fields;
            SelectedSearchField = fields[0];
        }
        #endregion

        #region RelayCommand
        
        private bool CanSearch()
        {
            return true;
        }

        private void ExecuteSearch()
        {
            // A new search always starts at page 1.
            GotoPage = 1;
            Search();
        }

        /// <summary>
        /// Shared by the SelectedProduct setter and GetProductDetailsCommand, and uses the site
        /// code given at construction.
        /// </summary>
        private void GetProductDetails(string ePID)
        {
            ApiManager.GetProductDetails(_siteCode, ePID);
        }

        private void Search()
        {
            // Whitespace-only input counts as empty: an error is shown and no request is sent, so
            // the current list and totals stay as they were.
            if (string.IsNullOrWhiteSpace(_searchValue))
            {
                Message = new ErrorMessageType("Keyword(s) must be entered.");
                return;
            }
            
            Message = new InfoMessageType("Searching. Please stand by...");
            // The fourth argument is always null here, and the page is the current _gotoPage,
            // which is 1 when called from ExecuteSearch.
            var productResponse = ApiManager.FindProducts(_siteCode, _searchValue, _categoryID, null, _gotoPage);

            if (productResponse.IsSuccessful())
            {
                // If ApiResponse is not a FindProductsResponse, fp is null and Initialize clears
                // the list and totals, so the message then reads "0 products found".
                var fp = productResponse.ApiResponse as FindProductsResponse;
                Initialize(fp);
                // Read after Initialize, so it shows the new total, or 0 when the response has no
                // pagination output.
                Message = new InfoMessageType(_totalEntries + " products found");
            }
            else
            {
                // On failure only the message changes, and the previous products and totals stay
                // visible.
                Message = new ErrorMessageType(productResponse.GetFirstErrorMessage);
            }
        }

        /// <summary>
        /// Internal, so other code in the assembly can fill the list from a response it already
        /// holds. The products are collected in a new collection that is assigned once at the end,
        /// so the view gets a single replacement instead of one change per product.
        /// </summary>
        internal void Initialize(FindProductsResponse productResponse)
        {
            var availableProducts = MyObservableCollection<CatalogProductDO>.CreateObservableCollection();
            // Totals are reset first, so a response without pagination data shows 0 instead of the
            // counts from the last search.
            TotalEntries = 0;
            TotalPages = 0;
            if (productResponse != null)
            {
                if (productResponse.productSearchResult != null && productResponse.productSearchResult.Length > 0)
                {
                    // Only the first search result is read and any others are ignored. An empty
                    // array or a null product list gives no products.
                    if (productResponse.productSearchResult[0].paginationOutput != null)
                    {
                        TotalEntries = productResponse.productSearchResult[0].paginationOutput.totalEntries;
                        // For example, totalEntries 45 and totalPages 3 give TotalEntries 45 and
                        // TotalPages 3, which enables DisplaySelectedPageCommand.
                        TotalPages = productResponse.productSearchResult[0].paginationOutput.totalPages;
                    }
                    if (productResponse.productSearchResult[0].products != null)
                    foreach (var eProduct in productResponse.productSearchResult[0].products)
                    {
                        // Each service product is wrapped in a CatalogProductDO and added in
                        // response order.
                        var product = new CatalogProductDO(eProduct);
                        availableProducts.Add(product);
                    }
                }
            }
            AvailableProducts = availableProducts;
        }

        private bool CanUseSelectedProduct()
        {
            // True once the last Initialize produced at least one product. SelectedProduct itself
            // is not part of this check.
            return ((AvailableProducts != null) && (AvailableProducts.Count > 0));
        }

        private void UseSelectedProduct()
        {
            // Unlike DoNotUseSelectedProduct, this path leaves SelectedProduct holding the chosen
            // product.
            RemoveViewModel(this);
            FireeBayProductSelected();
        }

        private bool CanDoNotUseSelectedProduct()
        {
            // Same test as CanUseSelectedProduct, so both buttons are enabled and disabled
            // together.
            return ((AvailableProducts != null) && (AvailableProducts.Count > 0));
        }

        private void DoNotUseSelectedProduct()
        {
            // Cleared through the field, so the setter's details request and its notification do
            // not run.
            _selectedProduct = null;
            RemoveViewModel(this);
            FireeBayProductSelected();
        }

        private bool CanDisplaySelectedPage()
        {
            // Paging is enabled only when there is more than one page.
            return (_totalPages > 1);
        }

        private void DisplaySelectedPage()
        {
            // The current GotoPage is sent as it is, with no check against TotalPages.
            Search();
        }
        #endregion

        #region Private Helper Methods

        private void FireeBayProductSelected()
        {
        }
        #endregion
    }
}
