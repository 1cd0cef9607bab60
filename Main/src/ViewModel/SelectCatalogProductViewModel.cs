using System;
using Common;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    /// <summary>
    /// Selection of an eBay catalog product for one site. The product picked in the eBay catalog
    /// search (FindProductsUsingShoppingViewModel) arrives through the event bus, and its details
    /// page is offered as SelectedCatalogProductDetailsURL.
    /// </summary>
    public class SelectCatalogProductViewModel : BaseViewModel
    {
        #region Private Members

        private SiteCodeType _siteCode;
        private string _selectedCatalogProductDetailsURL;

        #endregion

        #region Constructor

        public SelectCatalogProductViewModel(BaseViewModel owner, SiteCodeType siteCode)
            : base(owner)
        {
            Header = "Select Catalog Product";
            _siteCode = siteCode;
            EventBus<eBayCatalogProductSelectedEventObj>.Instance.MessageHandler += new EventHandler<EventBusEventArgs<eBayCatalogProductSelectedEventObj>>(OneBayCatalogProductSelectedEvent);
        }

        public override void Cleanup()
        {
            EventBus<eBayCatalogProductSelectedEventObj>.Instance.MessageHandler -= new EventHandler<EventBusEventArgs<eBayCatalogProductSelectedEventObj>>(OneBayCatalogProductSelectedEvent);
            base.Cleanup();
        }

        #endregion

        #region Public properties

        public string SelectedCatalogProductDetailsURL
        {
            get { return _selectedCatalogProductDetailsURL; }
            set { SetNotifyingProperty(() => SelectedCatalogProductDetailsURL, ref _selectedCatalogProductDetailsURL, value); }
        }

        #endregion

        #region Public methods

        internal SiteCodeType GetSite()
        {
            return _siteCode;
        }

        #endregion

        #region Event handlers

        private void OneBayCatalogProductSelectedEvent(object sender, EventBusEventArgs<eBayCatalogProductSelectedEventObj> e)
        {
            // A search closed without a selection sends no product.
            if (e.Message == null || e.Message.CatalogProduct == null)
            {
                return;
            }
            SelectedCatalogProductDetailsURL = e.Message.CatalogProduct.DetailsURL;
        }

        #endregion
    }
}
