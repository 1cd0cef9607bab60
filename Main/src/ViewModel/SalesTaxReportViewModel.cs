namespace Main.ViewModel
{
    /// <summary>
    /// The sales between two dates with the sales tax collected on each, ending with a totals
    /// row. The screen shows their tax columns.
    /// </summary>
    public class SalesTaxReportViewModel : BaseSalesReportViewModel
    {
        #region Constructor
        public SalesTaxReportViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Sales Tax Report";
        }
        #endregion
    }
}
