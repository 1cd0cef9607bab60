using Common.DataObject;
using System;

namespace Main.DataObject
{
    /// <summary>
    /// The charity a listing donates to and the share it gives.
    /// </summary>
    public class eBayCharityProfileDOType : BaseDOType
    {
        public string CharityID { get; set; }
        public string CharityName { get; set; }
        public int? CharityNumber { get; set; }
        public float? DonationPercent { get; set; }
        public string LogoURL { get; set; }
        public string Status { get; set; }
    }
}
