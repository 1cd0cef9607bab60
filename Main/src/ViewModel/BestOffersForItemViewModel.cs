using System.Data;

namespace Main.ViewModel
{
    /// <summary>
    /// The best offers stored for one eBay item, as a screen of the main window.
    /// </summary>
    public class BestOffersForItemViewModel : BaseViewModel
    {
        private DataView _bestOffers;

        public BestOffersForItemViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Best Offers";
        }

        public DataView BestOffers
        {
            get { return _bestOffers; }
            private set { SetNotifyingProperty(() => BestOffers, ref _bestOffers, value); }
        }

        /// <summary>
        /// Reads the best offers of the item; refreshing them from eBay is done from the listings
        /// grid.
        /// </summary>
        internal void Initialize(string eBayItemID)
        {
            Header = "Best Offers for " + eBayItemID;
            ViewTitle = "Best offers received for eBay item " + eBayItemID;
            DataTable dt = DbManager.GetAllBestOffersForeBayItemID(eBayItemID);
            BestOffers = dt == null ? null : dt.AsDataView();
        }
    }
}
