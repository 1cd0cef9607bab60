/*
 * Choices for matching listings to auto-archive: title, SKU, both, or none.
 */
namespace Main.DataObject
{
    public enum AutoArchiveListingsPolicyEnum
    {
        Title,
        SKU,
        TitleAndSKU,
        None
    }
}
