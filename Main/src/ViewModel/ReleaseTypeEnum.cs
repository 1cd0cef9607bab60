/*
 * Declares a release type enum whose only member is Production.
 */
namespace Main.ViewModel
{
    public enum ReleaseTypeEnum
    {
        Production
    }
}
