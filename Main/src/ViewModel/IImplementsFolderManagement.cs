/*
 * Contract for view models that manage folders: creating, editing, renaming and deleting folders,
 * and counting a folder's contents.
 */
using Main.DataObject;
using System.Data.Common;

namespace Main.ViewModel
{
    interface IImplementsFolderManagement
    {       
        void CreateSubFolder(FolderDO folderDO);
        void EditFolder(FolderDO folderDO);
        void RenameFolder(FolderDO folderDO);
        void DeleteFolder(FolderDO folderDO);
        /// <summary>
        /// Takes the caller's connection and transaction, so counting runs inside the caller's unit
        /// of work.
        /// </summary>
        void ComputeCountForFolder(FolderDO folderDO, DbConnection dbConnection, DbTransaction dbTransaction);
    }
}
