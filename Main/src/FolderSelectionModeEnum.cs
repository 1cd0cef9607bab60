/*
 * Two modes, add or remove, for a folder selection action.
 */
namespace Main
{
    public enum FolderSelectionModeEnum
    {
        Add,
        Remove
    }
}
