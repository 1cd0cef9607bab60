using Common.DataObject;
using eBayAPIManager.ebaySvc;

namespace Main.DataObject
{
    /// <summary>
    /// A setting: its name, its value and, for a site specific setting, the site.
    /// </summary>
    public class SettingsDOType : BaseDOType
    {
        public SettingNameEnum SettingName { get; set; }
        public string SettingValue { get; set; }
        public SiteCodeType? SiteID { get; set; }
    }
}
