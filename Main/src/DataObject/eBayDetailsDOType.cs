using Common.DataObject;
using System;

namespace Main.DataObject
{
    /// <summary>
    /// One entry of the eBay details of a site: its type, id, description and extra information.
    /// </summary>
    public class eBayDetailsDOType : BaseDOType
    {
        public string SiteID { get; set; }
        public string DetailType { get; set; }
        public string DetailID { get; set; }
        public string Description { get; set; }
        public string ExtraInfo { get; set; }
        public string Version { get; set; }
        public DateTime? UpdateTime { get; set; }
    }
}
