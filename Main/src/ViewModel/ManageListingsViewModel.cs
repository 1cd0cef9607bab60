using System;
using Main.DataObject;

namespace Main.ViewModel
{
    /// <summary>
    /// The manage-listings screen: the listing folders on the left, the listings grid of the chosen
    /// folder (or search) in the middle and the quick editor on the right.
    /// </summary>
    public class ManageListingsViewModel : BaseViewModel
    {
        #region Fields
        private ShowListingsViewModel _showListingsViewModelObj;
        private NewFoldersViewModel _newFoldersViewModelObj;
        #endregion

        #region Constructor
        public ManageListingsViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Manage Listings";
            this.ShowListingsViewModelObj = new ShowListingsViewModel(this);
            // The simple editor beside the grid is open from the start and follows the selection.
            this.ShowListingsViewModelObj.ShowQuickListerEditor = true;
            this.NewFoldersViewModelObj = new NewFoldersViewModel(this, FolderTypeEnum.Listings);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The listings grid.
        /// </summary>
        public ShowListingsViewModel ShowListingsViewModelObj
        {
            get { return _showListingsViewModelObj; }
            private set { SetNotifyingProperty(() => ShowListingsViewModelObj, ref _showListingsViewModelObj, value); }
        }

        /// <summary>
        /// The listing folders; choosing one shows its listings in the grid.
        /// </summary>
        public NewFoldersViewModel NewFoldersViewModelObj
        {
            get { return _newFoldersViewModelObj; }
            private set { SetNotifyingProperty(() => NewFoldersViewModelObj, ref _newFoldersViewModelObj, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Recomputes the listing counts of all folders.
        /// </summary>
        internal void RecomputeCounts()
        {
            if (NewFoldersViewModelObj != null)
            {
                NewFoldersViewModelObj.RecomputeCountsCommand.ExecuteInCallingThread(null);
            }
        }

        /// <summary>
        /// Recomputes the counts of the user-defined folders after listings were added to or taken
        /// out of one.
        /// </summary>
        internal void RecomputeCountsForUDF()
        {
            if (NewFoldersViewModelObj != null)
            {
                NewFoldersViewModelObj.RefreshCounts();
            }
        }

        /// <summary>
        /// Drops the local changes to the selected listings by reading them again from eBay.
        /// </summary>
        internal void UndoChangesToSelectedListings()
        {
            ShowListingsViewModelObj.RefreshSelectedListingsCommand.ExecuteInCallingThread(null);
        }

        public override void Cleanup()
        {
            if (ShowListingsViewModelObj != null)
            {
                ShowListingsViewModelObj.Cleanup();
            }
            if (NewFoldersViewModelObj != null)
            {
                NewFoldersViewModelObj.Cleanup();
            }
            base.Cleanup();
        }
        #endregion
    }
}
