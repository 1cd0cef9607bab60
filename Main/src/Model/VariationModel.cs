using System.Collections.Generic;

namespace Main.Model
{
    /// <summary>
    /// One variation of the seller's listing input: its value for each variation specific name,
    /// its SKU, price, quantities, product identifiers and notes.
    /// </summary>
    public class VariationModel
    {
        internal Dictionary<string, string> VariationNamesAndValues = new Dictionary<string, string>();
        internal bool Delete;
        internal string SKU;
        internal double StartPrice;
        internal int? Quantity;
        internal int? UnitsAvailable;
        internal double? UnitCost;
        internal string VariationTitle;
        internal string PrivateNotes;
        internal string UPC;
        internal string ISBN;
        internal string EAN;
    }
}
