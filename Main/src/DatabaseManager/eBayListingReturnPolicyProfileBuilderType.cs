/*
 * Copies each eBay item's return policy options into a return policy profile keyed by eBay item
 * ID. Items with no return policy are skipped.
 */
using System.Collections.Generic;
using Main.DataObject;
using eBayAPIManager.ebaySvc;
using Common;

namespace Main.DatabaseManager {
    public class eBayListingReturnPolicyProfileBuilderType {
        //Creates a Dictionary built from a list of eBay ItemTypes
        public static Dictionary<string, ReturnPolicyProfileDOType> CreateListingReturnPolicyProfileDOs(ItemType[] items) {
            // No capacity is preset because skipped items make the final count unknown; a repeated
            // ItemID among items with policies makes Add throw ArgumentException.
            Dictionary<string, ReturnPolicyProfileDOType> itemsDictionary = new Dictionary<string, ReturnPolicyProfileDOType>();
            foreach (ItemType item in items) {
                if (item.ReturnPolicy == null)
                    continue;
                ReturnPolicyProfileDOType returnPolicyDO = new ReturnPolicyProfileDOType();
                // Values are copied as they come, with no conversion of blank text to null.
                returnPolicyDO.Description = item.ReturnPolicy.Description;
                returnPolicyDO.RefundOption = item.ReturnPolicy.RefundOption;
                returnPolicyDO.ReturnsAcceptedOption = item.ReturnPolicy.ReturnsAcceptedOption;
                returnPolicyDO.ReturnsWithinOption = item.ReturnPolicy.ReturnsWithinOption;
                returnPolicyDO.ShippingCostPaidByOption = item.ReturnPolicy.ShippingCostPaidByOption;
                returnPolicyDO.WarrantyDurationOption = item.ReturnPolicy.WarrantyDurationOption;
                returnPolicyDO.WarrantyOfferedOption = item.ReturnPolicy.WarrantyOfferedOption;
                returnPolicyDO.WarrantyTypeOption = item.ReturnPolicy.WarrantyTypeOption;
                returnPolicyDO.RestockingFeeValueOption = item.ReturnPolicy.RestockingFeeValueOption;
                itemsDictionary.Add(item.ItemID, returnPolicyDO);
            }
            return itemsDictionary;
        }        
    }
}
