/*
 * Offers the sale promotions read from the database as a DataView and holds the one the user
 * selects, with change notifications on both properties.
 */
using System.Data;
using System.Linq.Expressions;

namespace Main.ViewModel
{
    public class SelectSalePromotionViewModel : BaseViewModel
    {
        private DataView _availableSalesPromotions;
        public DataView AvailableSalesPromotions
        {
            get { return _availableSalesPromotions; }
            // Only code in this class can replace the list, and here only the constructor does;
            // callers change just SelectedSalesPromotion.
            private set
            {
                SetNotifyingProperty(() => this.AvailableSalesPromotions, ref _availableSalesPromotions, value);
            }
        }

        private DataRowView _selectedSalesPromotion;
        public DataRowView SelectedSalesPromotion
        {
            get { return _selectedSalesPromotion; }
            set
            {
                SetNotifyingProperty(() => this.SelectedSalesPromotion, ref _selectedSalesPromotion, value);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="owner"></param>
        public SelectSalePromotionViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Select sale promotion";

            DataTable dt = DbManager.GetAllPromotions(null, false);

            // Wrapping the table in a DataView lets a bound list show its rows;
            // SelectedSalesPromotion then holds one of that view's DataRowViews.
            this.AvailableSalesPromotions = dt.AsDataView();
        }
    }
}
