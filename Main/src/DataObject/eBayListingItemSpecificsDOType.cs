using Common.DataObject;

namespace Main.DataObject
{
    /// <summary>
    /// One item specific (name and value) of a listing.
    /// </summary>
    public class eBayListingItemSpecificsDOType : BaseDOType
    {
        public string eBayItemID { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        public string Source { get; set; }
        public bool? IsUsedByVariations { get; set; }
    }
}
