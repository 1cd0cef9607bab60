/*
 * Converts the variations of one listing into a list of variation records, each stamped with the
 * listing's ItemID. The single method copies price, quantities, cost, product codes and sold count
 * from each variation, guarded by Specified flags or null checks. It also flattens the variation
 * specifics into one delimited string.
 */
using System.Collections.Generic;
using Main.DataObject;
using eBayAPIManager.ebaySvc;
using System.Text;

namespace Main.DatabaseManager {

    public class eBayListingVariationsBuilderType {
        /// <summary>
        /// Returns null, not an empty list, when the listing has no variations, so callers must
        /// check for null.
        /// </summary>
        internal static List<eBayListingVariationDOType> CreateListingVariationDO(ItemType item) {
            if (item.Variations == null)
                return null;
            // The ItemID is read once and stamped on every record, so each variation can be
            // matched back to its listing.
            string eBayItemID = item.ItemID;
            List<eBayListingVariationDOType> variationDOList = new List<eBayListingVariationDOType>();
            foreach (VariationType variation in item.Variations.Variation) {
                eBayListingVariationDOType variationDO = new eBayListingVariationDOType();
                variationDO.eBayItemID = eBayItemID;
                variationDO.SKU = variation.SKU;
                // Only the start price's Value is kept; its currency is dropped.
                variationDO.StartPrice = variation.StartPrice.Value;
                if (variation.QuantitySpecified == true) {
                    variationDO.Quantity = variation.Quantity;
                }
                if (variation.UnitCost != null) {
                    variationDO.UnitCost = variation.UnitCost.Value;
                }
                if (variation.UnitsAvailableSpecified == true) {
                    variationDO.UnitsAvailable = variation.UnitsAvailable;
                }
                // Product codes are copied as given, so blank strings stay blank rather than
                // becoming null.
                if (variation.VariationProductListingDetails != null) {
                    variationDO.EAN = variation.VariationProductListingDetails.EAN;
                    variationDO.ISBN = variation.VariationProductListingDetails.ISBN;
                    variationDO.UPC = variation.VariationProductListingDetails.UPC;
                }
                // Each specific becomes Name=FirstValue followed by "||", and any further values
                // are dropped. Color {Red,Blue} and Size {M} give "Color=Red||Size=M||".
                StringBuilder variationSpecifics = new StringBuilder();
                foreach (NameValueListType variationValue in variation.VariationSpecifics) {
                    variationSpecifics.Append(variationValue.Name);
                    variationSpecifics.Append("=");
                    // The break ends the loop after the first value; an empty Value array appends
                    // nothing, which gives the name with no value, for example Color=||.
                    foreach (string value in variationValue.Value) {
                        variationSpecifics.Append(value);
                        break;
                    }
                    variationSpecifics.Append('|');
                    variationSpecifics.Append('|');
                }
                variationDO.VariationSpecifics = variationSpecifics.ToString();
                // QuantitySold is set only when SellingStatus reports it. Otherwise the record
                // keeps its default.
                if (variation.SellingStatus != null && variation.SellingStatus.QuantitySoldSpecified == true) {
                    variationDO.QuantitySold = variation.SellingStatus.QuantitySold;
                }                
                // Records are added in the listing's variation order.
                variationDOList.Add(variationDO);
            }
            return variationDOList;
        }
    }
}
