using System;
using Main.DataObject;

namespace Main.ViewModel
{
    /// <summary>
    /// The Sales screen: the sales folders (NewFoldersViewModelObj) and the sales grid (ShowSalesViewModelObj). Callers that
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
            NewFoldersViewModelObj = new NewFoldersViewModel(this, FolderTypeEnum.Sales);
        }

        public ShowSalesViewModel ShowSalesViewModelObj { get; private set; }

        /// <summary>
        /// The sales folders; choosing one shows its sales in the grid.
        /// </summary>
        public NewFoldersViewModel NewFoldersViewModelObj { get; private set; }
    }
}
