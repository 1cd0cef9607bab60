using Common.DataObject;
using eBayAPIManager.ebaySvc;

namespace Main.DataObject
{
    /// <summary>
    /// A property name by which eBay searches compatible vehicles, with its display name and order.
    /// </summary>
    public class eBayCompatibilitySearchNamesDOType : BaseDOType
    {
        public SiteCodeType SiteID { get; set; }
        public string CompatibleVehicleType { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public int DisplaySequence { get; set; }
    }
}
