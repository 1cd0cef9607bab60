using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Common;
using Main.DataObject;
using Main.Helper;
using Main.View;

namespace Main.ViewModel
{
    /// <summary>
    /// The folders of a manage screen (listings or listing templates): choosing one shows its
    /// items in the owner's grid; the folders are created, edited, renamed and deleted in the
    /// folder editor; each folder shows how many items it holds.
    /// </summary>
    public class NewFoldersViewModel : BaseViewModel, IImplementsFolderManagement
    {
        #region Fields
        private readonly FolderTypeEnum _folderType;
        private MyObservableCollection<FolderDO> _folders;
        private FolderDO _selectedFolder;
        private FolderDO _currentFolder;
        private RelayCommand _recomputeCountsCommand;
        private RelayCommand _createSubFolderCommand;
        private RelayCommand _editFolderCommand;
        private RelayCommand _renameFolderCommand;
        private RelayCommand _deleteFolderCommand;
        #endregion

        #region Constructor
        public NewFoldersViewModel(BaseViewModel owner, FolderTypeEnum folderType)
            : base(owner)
        {
            Header = "Folders";
            _folderType = folderType;
            Initialize();
        }
        #endregion

        #region Properties
        public MyObservableCollection<FolderDO> Folders
        {
            get { return _folders; }
            private set { SetNotifyingProperty(() => Folders, ref _folders, value); }
        }

        /// <summary>
        /// The folder whose items the owner's grid shows. Set again for the same folder, it shows
        /// them again.
        /// </summary>
        public FolderDO SelectedFolder
        {
            get { return _selectedFolder; }
            set
            {
                _selectedFolder = value;
                OnPropertyChanged("SelectedFolder");
                ShowFolderContents(value);
            }
        }

        /// <summary>
        /// The folder the context menu was opened on.
        /// </summary>
        public FolderDO CurrentFolder
        {
            get { return _currentFolder; }
            set { SetNotifyingProperty(() => CurrentFolder, ref _currentFolder, value); }
        }

        public RelayCommand RecomputeCountsCommand
        {
            get { return _recomputeCountsCommand ?? (_recomputeCountsCommand = new RelayCommand(p => RecomputeCounts())); }
        }

        /// <summary>
        /// Without a folder under the context menu, a new root folder is created. The new folder
        /// buttons pass "User" or "RuleBased": a root user folder, or a root rule based folder
        /// whose conditions the folder editor asks for. A new root folder needs the subscription
        /// level of user defined folders.
        /// </summary>
        public RelayCommand CreateSubFolderCommand
        {
            get { return _createSubFolderCommand ?? (_createSubFolderCommand = new RelayCommand(p => CreateSubFolder(p == null && CurrentFolder != null ? CurrentFolder : CanUseUserDefinedFolders() ? new FolderDO(Owner) { FolderType = _folderType, IsRuleBased = "RuleBased".Equals(p) } : null))); }
        }

        public RelayCommand EditFolderCommand
        {
            get { return _editFolderCommand ?? (_editFolderCommand = new RelayCommand(p => EditFolder(CurrentFolder))); }
        }

        public RelayCommand RenameFolderCommand
        {
            get { return _renameFolderCommand ?? (_renameFolderCommand = new RelayCommand(p => RenameFolder(CurrentFolder))); }
        }

        public RelayCommand DeleteFolderCommand
        {
            get { return _deleteFolderCommand ?? (_deleteFolderCommand = new RelayCommand(p => DeleteFolder(CurrentFolder))); }
        }

        private ContentTypeEnum ContentType
        {
            get { return _folderType == FolderTypeEnum.ListingTemplates ? ContentTypeEnum.LT : _folderType == FolderTypeEnum.Sales ? ContentTypeEnum.SL : ContentTypeEnum.LI; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the folders of the type again, then their counts.
        /// </summary>
        internal void Initialize()
        {
            MyObservableCollection<FolderDO> folders = MyObservableCollection<FolderDO>.CreateObservableCollection();
            DataTable dtFolders = DbManager.GetFoldersView(_folderType);
            if (dtFolders != null)
            {
                foreach (DataRow drFolder in dtFolders.Rows)
                {
                    FolderDO folder = new FolderDO(Owner);
                    folder.FolderID = Convert.ToInt64(drFolder["FolderID"]);
                    folder.ParentFolderID = drFolder["ParentFolderID"] as long?;
                    folder.Title = drFolder["Title"] as string;
                    folder.FolderType = _folderType;
                    folder.IsSystem = Convert.ToBoolean(drFolder["IsSystem"]);
                    folder.IsRuleBased = Convert.ToBoolean(drFolder["IsRuleBased"]);
                    folder.DisplayOrder = Convert.ToInt32(drFolder["DisplayOrder"]);
                    folder.SQLStatement = drFolder["SQLStatement"] as string;
                    folder.CountSQLStatement = drFolder["CountSQLStatement"] as string;
                    folder.ToolTip = folder.Title;
                    folders.Add(folder);
                }
            }
            Folders = folders;
            RecomputeCounts();
        }

        /// <summary>
        /// Counts again the items of every folder.
        /// </summary>
        private void RecomputeCounts()
        {
            if (_folders == null)
            {
                return;
            }
            foreach (FolderDO folder in _folders)
            {
                if (folder.IsRuleBased || folder.IsSystem)
                {
                    ComputeCountForFolder(folder, null, null);
                }
            }
            RefreshCounts();
        }

        /// <summary>
        /// Counts again the items put into the user folders.
        /// </summary>
        internal void RefreshCounts()
        {
            if (_folders == null)
            {
                return;
            }
            Dictionary<long, int> countsByFolderID = BLManager.GetCountOfItemsInEachUserDefinedFolder(ContentType, null, null);
            foreach (FolderDO folder in _folders)
            {
                if (folder.IsRuleBased || folder.IsSystem)
                {
                    continue;
                }
                int count;
                folder.ItemCount = countsByFolderID != null && countsByFolderID.TryGetValue(folder.FolderID, out count) ? count : 0;
            }
        }

        /// <summary>
        /// Counts the items meeting the folder's count condition, with the count query the
        /// condition gives for listings, listing templates or sales.
        /// </summary>
        public void ComputeCountForFolder(FolderDO folderDO, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            if (string.IsNullOrWhiteSpace(folderDO.CountSQLStatement))
            {
                return;
            }
            folderDO.ItemCount = DbManager.ExecuteCountSQL(GetCountSQL(folderDO.CountSQLStatement), null, dbConnection, dbTransaction);
        }

        private string GetCountSQL(string sqlCondition)
        {
            return _folderType == FolderTypeEnum.ListingTemplates
                ? BLManager.TransformSqlConditionForListingTemplates(sqlCondition, null, null, null, true)
                : _folderType == FolderTypeEnum.Sales
                ? BLManager.TransformSqlConditionForSales(sqlCondition, null, null, null, true)
                : BLManager.TransformSqlConditionForListings(sqlCondition, null, null, null, true);
        }

        /// <summary>
        /// Shows the items of the folder in the owner's grid: those its statement selects, or,
        /// for a user folder, those put into it.
        /// </summary>
        private void ShowFolderContents(FolderDO folder)
        {
            if (folder == null)
            {
                return;
            }
            string whereClause;
            List<object> whereClauseParameters = null;
            string idColumnName = _folderType == FolderTypeEnum.ListingTemplates ? "ListingTemplateID" : _folderType == FolderTypeEnum.Sales ? "OrderLineItemID" : "ListingID";
            // The id of the grid's main table: the views also join tables holding the same column.
            string qualifiedIDColumnName = Main.DatabaseManager.BaseSQLServerDatabaseManagerType.GetTablePrefix(_folderType == FolderTypeEnum.ListingTemplates
                ? Main.DatabaseManager.TableNamesEnum.ListingTemplates : _folderType == FolderTypeEnum.Sales ? Main.DatabaseManager.TableNamesEnum.Transactions : Main.DatabaseManager.TableNamesEnum.Listing) + "." + idColumnName;
            if (folder.IsRuleBased || folder.IsSystem)
            {
                // The items its count query counts ("SELECT COALESCE(COUNT(*),0) FROM (ids) AS X"),
                // with the statement's SKU, UPC, description, picture and folder count subqueries.
                string countSQL = string.IsNullOrWhiteSpace(folder.SQLStatement) ? null : GetCountSQL(folder.SQLStatement);
                whereClause = countSQL == null ? null : qualifiedIDColumnName + " IN (SELECT X." + idColumnName + countSQL.Substring(countSQL.IndexOf(" FROM (")) + ")";
            }
            else
            {
                whereClause = qualifiedIDColumnName + " IN (SELECT ContentID FROM " + Main.DatabaseManager.TableNamesEnum.FolderContents + " WHERE FolderID = @p1 AND ContentType = @p2)";
                whereClauseParameters = new List<object> { folder.FolderID, ContentType.ToString() };
            }

            if (Owner is ManageListingsViewModel)
            {
                (Owner as ManageListingsViewModel).ShowListingsViewModelObj.Initialize(whereClause, whereClauseParameters, null, true);
            }
            else if (Owner is ManageListingTemplatesViewModel)
            {
                (Owner as ManageListingTemplatesViewModel).ShowListingTemplatesViewModelObj.Initialize(whereClause, whereClauseParameters, null, true);
            }
            else if (Owner is ManageSalesViewModel)
            {
                (Owner as ManageSalesViewModel).ShowSalesViewModelObj.Initialize(whereClause, whereClauseParameters, null, null);
            }
        }

        /// <summary>
        /// Makes the folder chosen in the view's picker the parent of the selected folder.
        /// </summary>
        internal void SetParent(long parentFolderID)
        {
            DbManager.SetParentFolder(_selectedFolder.FolderID, parentFolderID, null, null);
            Initialize();
        }

        /// <summary>
        /// Puts the items dropped on a user folder into it; the ids come as comma separated text.
        /// </summary>
        internal void AddItemsToFolder(long folderID, string idsAsCsv)
        {
            if (!CanUseUserDefinedFolders())
            {
                return;
            }
            List<string> contentIDs = new List<string>();
            foreach (string id in idsAsCsv.Split(','))
            {
                if (!string.IsNullOrWhiteSpace(id))
                {
                    contentIDs.Add(id.Trim());
                }
            }
            if (contentIDs.Count == 0)
            {
                return;
            }
            int added = DbManager.AddItemsToFolder(folderID, contentIDs, ContentType, null, null);
            // -1: the folder has sub folders, which AddItemsToFolder refuses.
            Owner.Message = added < 0
                ? (AbstractMessageType)new ErrorMessageType("Items can only be put into a folder that has no sub folders.")
                : new InfoMessageType(added + " item(s) added to the folder.");
            RefreshCounts();
        }

        /// <summary>
        /// Whether the subscription level allows user defined folders; if not, the owner shows
        /// the level needed, as Add to Folder does.
        /// </summary>
        private bool CanUseUserDefinedFolders()
        {
            //Check if user has access to this subscription level required
            if (!MainWindowViewModel.Instance.IsUserDefinedFoldersAvailableToUser)
            {
                Owner.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.UserDefinedFolders);
                return false;
            }
            return true;
        }

        public void CreateSubFolder(FolderDO folderDO)
        {
            OpenFolderEditor(CommandNameEnum.CreateSubFolder, folderDO);
        }

        public void EditFolder(FolderDO folderDO)
        {
            OpenFolderEditor(CommandNameEnum.EditFolder, folderDO);
        }

        public void RenameFolder(FolderDO folderDO)
        {
            OpenFolderEditor(CommandNameEnum.RenameFolder, folderDO);
        }

        public void DeleteFolder(FolderDO folderDO)
        {
            OpenFolderEditor(CommandNameEnum.DeleteFolder, folderDO);
        }

        /// <summary>
        /// The editor belongs to the owner screen, which it tells to load the folders again.
        /// System folders are not edited.
        /// </summary>
        private void OpenFolderEditor(CommandNameEnum commandName, FolderDO folderDO)
        {
            if (folderDO == null || folderDO.IsSystem)
            {
                return;
            }
            FolderEditorViewModel folderEditorViewModel = new FolderEditorViewModel(Owner, commandName, folderDO);
            FolderEditorDlg folderEditorDlg = new FolderEditorDlg { DataContext = folderEditorViewModel };
            folderEditorViewModel.RequestClose += (sender, e) => folderEditorDlg.Close();
            folderEditorDlg.ShowDialog();
        }
        #endregion
    }
}
