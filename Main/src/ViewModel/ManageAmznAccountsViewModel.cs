using System.Data;

namespace Main.ViewModel
{
    /// <summary>
    /// The Amazon seller accounts held in the database, ordered by seller id.
    /// </summary>
    public class ManageAmznAccountsViewModel : BaseViewModel
    {
        #region Constructor

        public ManageAmznAccountsViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Manage Amazon Accounts";
            AmznSellerAccounts = DbManager.GetAllAmznSellerAccounts().DefaultView;
        }

        #endregion

        #region Public properties

        public DataView AmznSellerAccounts { get; private set; }

        #endregion
    }
}
