/*
 * Loads the space used by each database from DbManager once, at construction, and exposes that
 * table read-only for display under a fixed header; the table is not refreshed afterwards.
 */
using Common;
using Main.DataObject;
using Main.Helper;
using eBayAPIManager.ebaySvc;
using System.Data;
using System.Windows;

namespace Main.ViewModel
{
    public class ShowSpaceUsedByEachDBViewModel : BaseViewModel
    {
        public DataTable TableOfSpaceUsedByEachDB { get;private set; }

        #region CONSTRUCTORS
        public ShowSpaceUsedByEachDBViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Space used by each database";
            TableOfSpaceUsedByEachDB = DbManager.GetSpaceUsedByEachDB();
        }
        #endregion
    }
}
