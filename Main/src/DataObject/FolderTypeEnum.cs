/*
 * Kinds of folder content, numbered from zero, so Products is 0.
 */
namespace Main.DataObject
{
    public enum FolderTypeEnum
    {
        Products,
        ListingTemplates,
        Listings,
        Sales,
        AmznSales,
        ShopifyProducts,
    }
}
