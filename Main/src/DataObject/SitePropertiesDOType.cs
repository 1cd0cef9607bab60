using Common.DataObject;
using System;
using eBayAPIManager.ebaySvc;

namespace Main.DataObject
{
    /// <summary>
    /// What is known of an eBay site: its category version and reserve price rules.
    /// </summary>
    public class SitePropertiesDOType : BaseDOType
    {
        public SiteCodeType SiteCode { get; set; }
        public long? LatestCategoryVersion { get; set; }
        public double? MinimumReservePrice { get; set; }
        public bool? ReduceReserveAllowed { get; set; }
        public bool? ReservePriceAllowed { get; set; }
        public DateTime? LastUpdatedOn { get; set; }
        public string AttributeSystemVersion { get; set; }
    }
}
