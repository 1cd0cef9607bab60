/*
 * Whether a name change may add new names, change existing ones, or both.
 */
namespace Main.ViewModel
{
    public enum CISNameChangeMode { AddOnly, ChangeOnly, AddOrChange };
}
