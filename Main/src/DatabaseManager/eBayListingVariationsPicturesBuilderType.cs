/*
 * Flattens each eBay item's variation pictures into one object per picture URL, tagged with the
 * item ID and the variation value it shows. Results are keyed by item ID, and items without
 * variation pictures are left out.
 */
using System.Collections.Generic;
using Main.DataObject;
using eBayAPIManager.ebaySvc;

namespace Main.DatabaseManager {

    public class eBayListingVariationsPicturesBuilderType {
        //Creates an IDictionary built from a list of eBay ItemTypes
        public static IDictionary < string, List < ListingVariationPicturesDOType >> CreateListingVariationPicturesDOs(ItemType[] items) {
            IDictionary<string, List<ListingVariationPicturesDOType>> itemsDictionary = new Dictionary<string, List<ListingVariationPicturesDOType>>(items.Length);
            foreach (ItemType item in items) {
                List<ListingVariationPicturesDOType> itemDO = CreateListingVariationPicturesDO(item);
                if (itemDO != null)
                    itemsDictionary.Add(item.ItemID, itemDO);
            }
            return itemsDictionary;
        }

        internal static List<ListingVariationPicturesDOType> CreateListingVariationPicturesDO(ItemType item) {
            // A null return here keeps the item out of the dictionary.
            if (item.Variations == null || item.Variations.Pictures == null)
                return null;
            string eBayItemID = item.ItemID;
            // Only the first Pictures entry is read; this needs the array to hold at least one
            // element.
            PicturesType variationPictures = item.Variations.Pictures[0];
            List<ListingVariationPicturesDOType> variationPictureDOList = new List<ListingVariationPicturesDOType>();
            // With no picture sets the item still gets an entry holding an empty list.
            if (variationPictures.VariationSpecificPictureSet != null) {
                foreach (VariationSpecificPictureSetType variationValue in variationPictures.VariationSpecificPictureSet) {
                    if (variationValue.PictureURL != null) {
                        // For example, a "Red" set with two URLs and a "Blue" set with one yield
                        // three objects, two of them sharing "Red".
                        foreach (string picURL in variationValue.PictureURL) {
                            ListingVariationPicturesDOType variationPictureDO = new ListingVariationPicturesDOType();
                            variationPictureDO.eBayItemID = eBayItemID;
                            variationPictureDO.VariationSpecificValue = variationValue.VariationSpecificValue;
                            variationPictureDO.PictureURL = picURL;
                            variationPictureDOList.Add(variationPictureDO);
                        }
                    }
                }
            }
            return variationPictureDOList;
        }
    }
}
