using Main.DataObject;

namespace Main.ViewModel
{
    /// <summary>
    /// The manage-listing-templates screen: the template folders on the left and the templates
    /// grid of the chosen folder (or search).
    /// </summary>
    public class ManageListingTemplatesViewModel : BaseViewModel
    {
        #region Fields
        private ShowListingTemplatesViewModel _showListingTemplatesViewModelObj;
        private NewFoldersViewModel _newFoldersViewModelObj;
        #endregion

        #region Constructor
        public ManageListingTemplatesViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Manage Listing Templates";
            this.ShowListingTemplatesViewModelObj = new ShowListingTemplatesViewModel(this);
            this.NewFoldersViewModelObj = new NewFoldersViewModel(this, FolderTypeEnum.ListingTemplates);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The listing templates grid.
        /// </summary>
        public ShowListingTemplatesViewModel ShowListingTemplatesViewModelObj
        {
            get { return _showListingTemplatesViewModelObj; }
            private set { SetNotifyingProperty(() => ShowListingTemplatesViewModelObj, ref _showListingTemplatesViewModelObj, value); }
        }

        /// <summary>
        /// The listing template folders; choosing one shows its templates in the grid.
        /// </summary>
        public NewFoldersViewModel NewFoldersViewModelObj
        {
            get { return _newFoldersViewModelObj; }
            private set { SetNotifyingProperty(() => NewFoldersViewModelObj, ref _newFoldersViewModelObj, value); }
        }
        #endregion

        public override void Cleanup()
        {
            if (ShowListingTemplatesViewModelObj != null)
            {
                ShowListingTemplatesViewModelObj.Cleanup();
            }
            if (NewFoldersViewModelObj != null)
            {
                NewFoldersViewModelObj.Cleanup();
            }
            base.Cleanup();
        }
    }
}
