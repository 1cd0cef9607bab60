using Common.DataObject;
using eBayAPIManager.ebaySvc;

namespace Main.DataObject
{
    /// <summary>
    /// A category of a site that eBay has replaced by another.
    /// </summary>
    public class eBayCategoryMappingsDOType : BaseDOType
    {
        public SiteCodeType SiteID { get; set; }
        public string OldCategoryID { get; set; }
        public string NewCategoryID { get; set; }
    }
}
