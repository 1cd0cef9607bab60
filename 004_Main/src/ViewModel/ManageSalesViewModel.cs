using System;

namespace Main.ViewModel
{
    /// <summary>
    /// The Sales screen: a facade that holds the sales grid (ShowSalesViewModelObj). Callers that
    /// open it for a subset of the sales set the grid's condition themselves; otherwise it shows
    /// all sales.
    /// </summary>
    public class ManageSalesViewModel : BaseViewModel
    {
        /// <param name="showAllSales">False when the caller initializes the sales grid with its own
        /// condition.</param>
        public ManageSalesViewModel(BaseViewModel owner, bool showAllSales = true)
            : base(owner)
        {
            Header = "Sales";
            ShowSalesViewModelObj = new ShowSalesViewModel(this);
            if (showAllSales)
            {
                ShowSalesViewModelObj.Initialize(null, null, null, null);
            }
        }

        public ShowSalesViewModel ShowSalesViewModelObj { get; private set; }
    }
}
