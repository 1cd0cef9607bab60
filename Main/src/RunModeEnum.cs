/*
 * Chooses whether a run only computes counts or shows products, templates, listings or sales.
 */
namespace Main
{
    public enum RunModeEnum
    {
        ComputeCounts,
        ShowProducts, 
        ShowListingTemplates,
        ShowListings,
        ShowSales
    }
}
