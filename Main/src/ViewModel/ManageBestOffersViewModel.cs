/*
 * Loads the best offers from the database once, when constructed, into a view for a grid that only
 * this class can replace.
 */
using System.Data;

namespace Main.ViewModel
{
    /// <summary>
    /// The buyers' best offers imported from eBay that still wait for an answer.
    /// </summary>
    public class ManageBestOffersViewModel : BaseViewModel
    {
        #region Fields
        private DataView _bestOffers;
        #endregion

        #region Constructor
        public ManageBestOffersViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Best Offers";
            DataTable dtBestOffers = DbManager.GetAllBestOffersAsSpecified();
            // A null table leaves BestOffers null instead of throwing, so the grid simply shows
            // nothing.
            BestOffers = dtBestOffers == null ? null : dtBestOffers.DefaultView;
        }
        #endregion

        #region Properties
        public DataView BestOffers
        {
            get { return _bestOffers; }
            private set { SetNotifyingProperty(() => BestOffers, ref _bestOffers, value); }
        }
        #endregion
    }
}
