using Common.DataObject;

namespace Main.DataObject
{
    /// <summary>
    /// One compatibility of a listing: its names and values and notes.
    /// </summary>
    public class eBayListingCompatibilityDOType : BaseDOType
    {
        public string eBayItemID { get; set; }
        public string CompatibilityNamesAndValues { get; set; }
        public string CompatibilityNotes { get; set; }
        public bool isDeleted { get; set; }
    }
}
