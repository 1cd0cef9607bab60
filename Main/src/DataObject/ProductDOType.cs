/*
 * Carries a product's data as settable properties. Init fills only the id, the stock-tracking flag
 * and the quantity from a data row, and leaves every other member as it was. Package dimensions
 * and weights are kept in three sets (plain, Metric... and Mapped...), all nullable decimals, so
 * an unknown size stays null.
 */
using Common.DataObject;
using System;
using System.Data;

namespace Main.DataObject
{
    /// <summary>
    /// A product: its texts, identifiers, package sizes and weights, stock and consignor; the
    /// Mapped... members hold the package values as a listing gave them.
    /// </summary>
    public class ProductDOType : BaseDOType
    {
        /// <summary>
        /// ProductID is a non-nullable long, so it reads 0 until Init or a caller sets it.
        /// </summary>
        public long ProductID { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string Description { get; set; }
        public string ConditionDescription { get; set; }
        public int? LotSize { get; set; }
        public string MeasurementSystem { get; set; }
        public decimal? PackageLength { get; set; }
        public decimal? PackageWidth { get; set; }
        public decimal? PackageHeight { get; set; }
        public decimal? WeightMajor { get; set; }
        public decimal? WeightMinor { get; set; }
        public decimal? MetricPackageLength { get; set; }
        public decimal? MetricPackageWidth { get; set; }
        public decimal? MetricPackageHeight { get; set; }
        public decimal? MetricWeightMajor { get; set; }
        public decimal? MetricWeightMinor { get; set; }
        public decimal? MappedPackageLength { get; set; }
        public decimal? MappedPackageWidth { get; set; }
        public decimal? MappedPackageHeight { get; set; }
        public decimal? MappedWeightMajor { get; set; }
        public decimal? MappedWeightMinor { get; set; }
        public string UPC { get; set; }
        public string ISBN { get; set; }
        public string ISBN_13 { get; set; }
        public string EAN { get; set; }
        public string ASIN { get; set; }
        public string Brand { get; set; }
        public string MPN { get; set; }
        public string eBayProductReferenceID { get; set; }
        public string eBayProductID { get; set; }
        public string eBayProductDetailsURL { get; set; }
        /// <summary>
        /// TrackInventory and QtyInStock are not nullable, so they keep their defaults of false and
        /// 0 when Init finds DBNull in the row.
        /// </summary>
        public bool TrackInventory { get; set; }
        public string SKU { get; set; }
        public int QtyInStock { get; set; }
        public decimal? AverageUnitCost { get; set; }
        public bool IsObsolete { get; set; }
        public long? ConsignorID { get; set; }
        public long? ConsignorPolicyID { get; set; }
        public long? AdTemplateID { get; set; }
        public string CFNamesAndValues { get; set; }
        public string StorageLocationBin { get; set; }
        public long? InventoryID { get; set; }

        /// <summary>
        /// Takes the product's id, stock tracking and quantity from its stored Products row; the
        /// quantity is kept in the TotalQtyInStock column.
        /// </summary>
        public void Init(DataRow productRow)
        {
            // Convert.ToInt64 throws on DBNull, so the row must hold a ProductID value. Indexing a
            // row by a column the table lacks throws ArgumentException, so all three columns must
            // exist.
            this.ProductID = Convert.ToInt64(productRow["ProductID"]);
            // TrackInventory and TotalQtyInStock may be DBNull, and these checks then keep the
            // current value. For example, a DBNull quantity on a fresh object leaves QtyInStock at
            // 0.
            if (productRow["TrackInventory"] != DBNull.Value)
            {
                this.TrackInventory = Convert.ToBoolean(productRow["TrackInventory"]);
            }
            if (productRow["TotalQtyInStock"] != DBNull.Value)
            {
                // Convert.ToInt32 also accepts a stored decimal or long. It rounds a decimal to
                // the nearest even number (2.5 becomes 2), and it throws OverflowException for a
                // value beyond the Int32 range.
                this.QtyInStock = Convert.ToInt32(productRow["TotalQtyInStock"]);
            }
        }
    }
}
