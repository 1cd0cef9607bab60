namespace Main.ViewModel
{
    /// <summary>
    /// The sales between two dates with their amounts, fees and the seller's costs.
    /// </summary>
    public class SalesReportViewModel : BaseSalesReportViewModel
    {
        #region Constructor
        public SalesReportViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Sales Report";
        }
        #endregion
    }
}
