/*
 * Holds one product's Amazon listing data as plain settable properties with no logic: title and
 * description, five Platinum, Bullet and Keyword slots each plus GenericKeywords, package size and
 * weight, product identifiers, brand details, a storage bin, image paths and CFNamesAndValues.
 * Nothing here checks or converts a value, so any format rules belong to the code that fills and
 * reads it.
 */
using Common.DataObject;
using System;

namespace Main.DataObject
{
    /// <summary>
    /// A product as listed on Amazon.
    /// </summary>
    public class AmznProductDO : BaseDOType
    {
        public long ProductID { get; set; }
        public bool IsImported { get; set; }
        public string SKU { get; set; }
        public string AmznTitle { get; set; }
        public string AmznDescription { get; set; }
        public string Platinum1 { get; set; }
        public string Platinum2 { get; set; }
        public string Platinum3 { get; set; }
        public string Platinum4 { get; set; }
        public string Platinum5 { get; set; }
        public string Bullet1 { get; set; }
        public string Bullet2 { get; set; }
        public string Bullet3 { get; set; }
        public string Bullet4 { get; set; }
        public string Bullet5 { get; set; }
        public string Keyword1 { get; set; }
        public string Keyword2 { get; set; }
        public string Keyword3 { get; set; }
        public string Keyword4 { get; set; }
        public string Keyword5 { get; set; }
        public string GenericKeywords { get; set; }
        public string MeasurementSystem { get; set; }
        /// <summary>
        /// Nullable, so an unset size or weight stays null instead of reading as zero.
        /// </summary>
        public decimal? PackageLength { get; set; }
        public decimal? PackageWidth { get; set; }
        public decimal? PackageHeight { get; set; }
        public decimal? WeightMajor { get; set; }
        public decimal? WeightMinor { get; set; }
        public string ASIN { get; set; }
        public string UPC { get; set; }
        public string ISBN_10 { get; set; }
        public string ISBN_13 { get; set; }
        public string EAN { get; set; }
        public string Brand { get; set; }
        public string MPN { get; set; }
        public string Mfg { get; set; }
        public string StorageLocationBin { get; set; }
        /// <summary>
        /// These counts sit beside the path strings, but nothing in this class keeps them in step,
        /// so code that sets one must set the other.
        /// </summary>
        public int NumOfLocalPaths { get; set; }
        public int NumOfUploadedPaths { get; set; }
        public string LocalPaths { get; set; }
        public string UploadedPaths { get; set; }
        public string CFNamesAndValues { get; set; }
    }
}
