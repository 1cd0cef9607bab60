/*
 * Folder commands; the first four share their names with IImplementsFolderManagement methods.
 */
namespace Main.ViewModel
{
    public enum CommandNameEnum
    {
        CreateSubFolder,
        EditFolder,
        RenameFolder,
        DeleteFolder,
        HideFolder,
        SelectParentFolder,
    }
}
