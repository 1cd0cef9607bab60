using Common.DataObject;

namespace Main.DataObject
{
    /// <summary>
    /// A place where stock is kept: country, postal code and location, and the name shown for it.
    /// </summary>
    public class StorageLocationDO : BaseDOType
    {
        public long LocationID { get; set; }
        public string Country { get; set; }
        public string PostalCode { get; set; }
        public string Location { get; set; }
        public string LocationName { get; set; }
    }
}
