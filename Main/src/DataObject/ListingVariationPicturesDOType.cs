using Common.DataObject;
using System;

namespace Main.DataObject
{
    /// <summary>
    /// A picture shown for one value of the variation specific that pictures vary by.
    /// </summary>
    public class ListingVariationPicturesDOType : BaseDOType
    {
        public string eBayItemID { get; set; }
        public string VariationSpecificValue { get; set; }
        public string PictureURL { get; set; }
        public string LocalPicturePath { get; set; }
        public decimal? UploadTimeInSecs { get; set; }
    }
}
