using Common.DataObject;
using System;

namespace Main.DataObject
{
    /// <summary>
    /// One variation of a listing: its SKU, price, quantities, product identifiers and specifics.
    /// </summary>
    public class eBayListingVariationDOType : BaseDOType
    {
        public string eBayItemID { get; set; }
        public string SKU { get; set; }
        public double? StartPrice { get; set; }
        public int? Quantity { get; set; }
        public int? QuantitySold { get; set; }
        public double? UnitCost { get; set; }
        public int? UnitsAvailable { get; set; }
        public string EAN { get; set; }
        public string ISBN { get; set; }
        public string UPC { get; set; }
        public string VariationSpecifics { get; set; }
    }
}
