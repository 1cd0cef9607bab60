using Common.DataObject;
using System.Collections.Generic;

namespace Main.DataObject
{
    /// <summary>
    /// The pictures of a product, in order; _ names the columns of the ProductPictures table.
    /// </summary>
    public class ProductPictureDOType : BaseDOType
    {
        public long ProductID { get; set; }
        public string[] UploadedPaths { get; set; }
        public string[] LocalPaths { get; set; }
        public List<long> PictureIDs { get; set; }

        public static class _
        {
            public const string ProductID = "ProductID";
            public const string PictureID = "PictureID";
            public const string Sno = "Sno";
        }
    }
}
