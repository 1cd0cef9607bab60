/*
 * Searches the eBay catalog through the Shopping service by one product-identifier type (UPC,
 * ISBN, EAN, MPN or Reference) and lets the user pick a result. SearchCommand starts a fresh
 * search at page 1 with no domain filter. Choosing a domain or requesting another page reruns
 * Search with the current field, value, page and domain. Search resolves the site, calls
 * ApiManager and passes a successful response to Initialize, which rebuilds the product list, page
 * and entry counts and the domain list. Using or declining a product publishes an
 * eBayCatalogProductSelectedEventObj on the EventBus, carrying the chosen product or null, and
 * then closes the view.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.Helper;
using ShoppingService = eBayAPIManager.ShoppingService;

namespace Main.ViewModel
{
    public class FindProductsUsingShoppingViewModel : BaseViewModel
    {
        #region Private Members
        /// <summary>
        /// Each command is created on the first read of its property and then reused.
        /// </summary>
        private RelayCommand _searchCommand;
        private RelayCommand _useSelectedProductCommand;
        private RelayCommand _doNotUseSelectedProductCommand;
        private RelayCommand _displaySelectedPageCommand;

        /// <summary>
        /// Holds names of ShoppingService.ProductIDCodeType members. Search parses the selected
        /// name back into that enum, so each entry must match a member name exactly.
        /// </summary>
        private List<string> _availableSearchFields;
        private string _selectedSearchField;
        private string _searchValue;
        /// <summary>
        /// The 1-based result page requested from the service; each new search and each domain
        /// change resets it to 1.
        /// </summary>
        private int _gotoPage;
        private int _totalPages;
        private int _totalEntries;
        private eBayAPIManager.ShoppingService.HistogramEntryType[] _availableDomains;
        private eBayAPIManager.ShoppingService.HistogramEntryType _selectedDomain;
        private MyObservableCollection<CatalogProductUsingShoppingDO> _availableProducts;
        private CatalogProductUsingShoppingDO _selectedProduct;
        /// <summary>
        /// The site passed at construction. eBayMotors is handled specially: Search replaces it
        /// with the default seller account's site.
        /// </summary>
        private SiteCodeType _siteCode;
        /// <summary>
        /// An optional category filter passed unchanged to every search; null means no filter.
        /// </summary>
        private string _categoryID;
        /// <summary>
        /// Stays raised while a domain change runs its search, so that assignments to
        /// SelectedDomain during that search are ignored.
        /// </summary>
        private bool _inDomainSearch;
        #endregion

        #region Public Properties

        public RelayCommand SearchCommand
        {
            get
            {
                if (_searchCommand == null)
                {
                    _searchCommand = new RelayCommand(p1 => ExecuteSearch(), p2 => CanSearch());
                }
                return _searchCommand;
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

        public List<string> AvailableSearchFields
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

        /// <summary>
        /// Reports Visible only when the last stored domain array has at least one entry. The
        /// AvailableDomains setter announces this property again.
        /// </summary>
        public string DomainNamesVisibility
        {
            get
            {
                if ((AvailableDomains != null) && (AvailableDomains.Length > 0)) return Visibility.Visible.ToString(); else return Visibility.Collapsed.ToString();
            }
        }

        public eBayAPIManager.ShoppingService.HistogramEntryType[] AvailableDomains
        {
            get
            {
                return _availableDomains;
            }
            // Unlike the other setters, this one notifies even when the same array is assigned
            // again. DomainNamesVisibility is therefore re-evaluated after every response that
            // carries domains.
            private set
            {
                _availableDomains = value;
                OnPropertyChanged("AvailableDomains");
                OnPropertyChanged("DomainNamesVisibility");
            }
        }

        public eBayAPIManager.ShoppingService.HistogramEntryType SelectedDomain
        {
            get
            {
                return _selectedDomain;
            }
            set
            {
                // A change is accepted only when no domain search is running. An assignment that
                // arrives while Search runs for an earlier domain change is dropped, not queued.
                if ((_selectedDomain != value) && !_inDomainSearch)
                {
                    _selectedDomain = value;
                    OnPropertyChanged("SelectedDomain");
                    // Re-run the search for the newly selected domain.
                    if (!_inDomainSearch)
                    {
                        // The flag is raised before Search, so any assignment that reaches this
                        // setter while Initialize replaces AvailableDomains is ignored. It is
                        // lowered once Search returns.
                        _inDomainSearch = true;
                        // A different domain gives a different result set, so paging restarts at
                        // the first page.
                        GotoPage = 1;
                        Search();
                        _inDomainSearch = false;
                    }
                }
            }
        }

        public MyObservableCollection<CatalogProductUsingShoppingDO> AvailableProducts
        {
            get
            {
                return _availableProducts;
            }
            private set
            {
                if (_availableProducts != value)
                {
                    _availableProducts = value;
                    OnPropertyChanged("AvailableProducts");
                }
            }
        }

        public CatalogProductUsingShoppingDO SelectedProduct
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
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public FindProductsUsingShoppingViewModel(BaseViewModel owner, SiteCodeType siteCode, string categoryID = null) 
            : base(owner)
        {
            Header = "Search eBay Catalog";
            _siteCode = siteCode;
            _categoryID = categoryID;
            // Assigned to the field directly, so no notification is raised while the object is
            // still being built.
            _gotoPage = 1;
            // Goes through the setter so bindings start with DomainNamesVisibility collapsed.
            AvailableDomains = null;
            var fields = new List<string> { ShoppingService.ProductIDCodeType.UPC.ToString(),
                                            ShoppingService.ProductIDCodeType.ISBN.ToString(),
                                            ShoppingService.ProductIDCodeType.EAN.ToString(),
                                            ShoppingService.ProductIDCodeType.MPN.ToString(),
                                            ShoppingService.ProductIDCodeType.Reference.ToString()
                                          };
            AvailableSearchFields = fields;
            // UPC, the first entry, is the default search field.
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
            GotoPage = 1;
            // Written to the field, bypassing the setter. Clearing the domain this way raises no
            // notification and does not trigger the setter's own search, so this search runs
            // across all domains.
            _selectedDomain = null;
            Search();
        }

        private void Search()
        {
            // Whitespace-only input counts as empty. The error replaces any earlier status and no
            // request is sent.
            if (string.IsNullOrWhiteSpace(_searchValue))
            {
                Message = new ErrorMessageType("Keyword(s) must be entered.");
                return;
            }

            Message = new InfoMessageType("Searching. Please stand by...");

            // Enum.Parse throws if the selected field is not the exact name of a ProductIDCodeType
            // member.
            var selectedIdCode = (ShoppingService.ProductIDCodeType)Enum.Parse(typeof(ShoppingService.ProductIDCodeType), _selectedSearchField);
            var siteCode = SiteCodeType.US;
            // For eBay Motors, the site comes from the "Site" column of the first row returned for
            // the default seller account, and that row must exist. An empty value there leaves the
            // search on US, and a non-empty one must name a SiteCodeType member. Every other site
            // code is used as given.
            if (_siteCode == eBayAPIManager.ebaySvc.SiteCodeType.eBayMotors)
            {
                var dt = DbManager.GetDefaultSellerAccount(null, null);
                var siteName = dt.Rows[0]["Site"] as string;
                if (!string.IsNullOrWhiteSpace(siteName))
                {
                    siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), siteName);
                }
            }
            else
            {
                siteCode = _siteCode;
            }
            // The domain filter is sent as a one-element array holding the selected domain's name,
            // or as null when no domain is selected.
            var productResponse = ApiManager.FindProductsUsingShoppingService(siteCode, selectedIdCode, _searchValue, (_selectedDomain != null) ? new string[] { _selectedDomain.Name } : null, _categoryID, _gotoPage);

            if (productResponse.IsSuccessful())
            {
                // Initialize runs before the message is set, so the counts and product list are
                // already refreshed when the "products found" text appears.
                var fp = productResponse.ApiResponse as ShoppingService.FindProductsResponseType;
                Initialize(fp);
                Message = new InfoMessageType(fp.TotalProducts + " products found");
            }
            else
            {
                Message = new ErrorMessageType(productResponse.GetFirstErrorMessage);
            }
        }

        /// <summary>
        /// Builds a new collection for every call and assigns it once at the end, so bound views
        /// see a single replacement. A null response yields an empty list and leaves the domains
        /// and counts as they were.
        /// </summary>
        internal void Initialize(ShoppingService.FindProductsResponseType productResponse)
        {
            var availableProducts = MyObservableCollection<CatalogProductUsingShoppingDO>.CreateObservableCollection();
            if (productResponse != null)
            {
                if ((productResponse.DomainHistogram != null) && (productResponse.DomainHistogram.Domain != null))
                {
                    // Domains are replaced only when the response carries a histogram; otherwise
                    // the previously shown domains stay selectable.
                    AvailableDomains = productResponse.DomainHistogram.Domain;
                }
                // ApproximatePages is used only when the service marks it as present; otherwise
                // TotalPages keeps its earlier value.
                if (productResponse.ApproximatePagesSpecified)
                {
                    TotalPages = productResponse.ApproximatePages;
                }
                TotalEntries = productResponse.TotalProducts;
                if (productResponse.Product != null)
                {
                    
                    foreach (var eProduct in productResponse.Product)
                    {
                        var product = new CatalogProductUsingShoppingDO(eProduct);
                        availableProducts.Add(product);
                    }
                }
            }
            AvailableProducts = availableProducts;
        }

        /// <summary>
        /// The use and decline commands are both enabled as soon as any product is listed, whether
        /// or not one is selected. Using with no selection publishes a null product, the same as
        /// declining.
        /// </summary>
        private bool CanUseSelectedProduct()
        {
            return ((AvailableProducts != null) && (AvailableProducts.Count > 0));
        }

        private void UseSelectedProduct()
        {
            FireeBayProductSelected();
            CloseCommand.Execute(null);
        }

        private bool CanDoNotUseSelectedProduct()
        {
            return ((AvailableProducts != null) && (AvailableProducts.Count > 0));
        }

        private void DoNotUseSelectedProduct()
        {
            // Written to the field without notifying the view, so the event below carries null.
            _selectedProduct = null;
            FireeBayProductSelected();
            CloseCommand.Execute(null);
        }

        /// <summary>
        /// Paging is offered only when the last response reported more than one page.
        /// DisplaySelectedPage then searches for the page GotoPage holds and keeps the current
        /// domain.
        /// </summary>
        private bool CanDisplaySelectedPage()
        {
            return (_totalPages > 1);
        }

        private void DisplaySelectedPage()
        {
            Search();
        }
        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Sends the event with this view model as sender. A null selection produces an event whose
        /// CatalogProduct is null.
        /// </summary>
        private void FireeBayProductSelected()
        {
            var e = new eBayCatalogProductSelectedEventObj((_selectedProduct != null) ? _selectedProduct.CatalogProduct : null);
            EventBus<eBayCatalogProductSelectedEventObj>.Instance.SendMessage(this, e);
        }

        /// <summary>
        /// Returns the site given at construction, not the one Search may substitute for eBay
        /// Motors.
        /// </summary>
        internal eBayAPIManager.ebaySvc.SiteCodeType GetSite()
        {
            return _siteCode;
        }
        #endregion
    }

    /// <summary>
    /// An event payload tagged eBayProductSelected. It exposes the chosen catalog product through a
    /// read-only property, or null when the user declined.
    /// </summary>
    public class eBayCatalogProductSelectedEventObj: EventObj
    {
        #region Private Members
        private ShoppingService.CatalogProductType _catalogProduct;
        #endregion

        #region Public properties
        public eBayCatalogProductSelectedEventObj(ShoppingService.CatalogProductType catalogProduct)
            : base(EventTypeEnum.eBayProductSelected)
        {
            _catalogProduct = catalogProduct;
        }

        public ShoppingService.CatalogProductType CatalogProduct
        {
            get
            {
                return _catalogProduct;
            }
        }
        #endregion
    }
}
