using Main.Helper;
using Microsoft.Win32;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using Main.DataObject;

namespace Main.ViewModel
{
    /// <summary>
    /// Lets the user pick one of his own folders, to add the selected records to or to remove them
    /// from; the owner acts on SelectedFolder according to FolderSelectionMode.
    /// </summary>
    public class SelectUserManagedUserFolderViewModel : BaseViewModel
    {
        private DataView _availableFolders;
        private DataRowView _selectedFolder;

        /// <summary>
        /// 
        /// </summary>
        /// <param name="owner"></param>
        public SelectUserManagedUserFolderViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Select folders";
        }

        /// <summary>
        /// Offers the user-managed folders of this type (neither system nor rule-based folders).
        /// </summary>
        public SelectUserManagedUserFolderViewModel(BaseViewModel owner, FolderTypeEnum folderType, FolderSelectionModeEnum folderSelectionMode)
            : this(owner)
        {
            FolderSelectionMode = folderSelectionMode;
            DataTable dt = DbManager.GetAllUserManagedUserFolders(folderType);
            AvailableFolders = dt == null ? null : dt.AsDataView();
        }

        public FolderSelectionModeEnum FolderSelectionMode { get; private set; }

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
