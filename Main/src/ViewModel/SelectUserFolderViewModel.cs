using System.Data;
using Main.DataObject;

namespace Main.ViewModel
{
    /// <summary>
    /// The user folders of a type, rule based or not, by their full path, to choose a new parent
    /// for a folder; the folder itself and its children are left out.
    /// </summary>
    public class SelectUserFolderViewModel : BaseViewModel
    {
        private DataView _availableFolders;
        private DataRowView _selectedFolder;

        public SelectUserFolderViewModel(FolderTypeEnum folderType, bool isRuleBased, long folderIDToMove)
            : base(null)
        {
            Header = "Select Parent Folder";
            DataTable dtFolders = DbManager.GetAllUserFolderPaths(folderType, isRuleBased, folderIDToMove, null, null);
            AvailableFolders = dtFolders == null ? null : dtFolders.AsDataView();
        }

        public DataView AvailableFolders
        {
            get { return _availableFolders; }
            private set { SetNotifyingProperty(() => AvailableFolders, ref _availableFolders, value); }
        }

        public DataRowView SelectedFolder
        {
            get { return _selectedFolder; }
            set { SetNotifyingProperty(() => SelectedFolder, ref _selectedFolder, value); }
        }
    }
}
