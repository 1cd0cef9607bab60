/*
 * Turns eBay items into picture data objects keyed by eBay item ID. Each item's picture URLs
 * become its uploaded paths, paired one for one with empty local paths.
 */
using System.Collections.Generic;
using Main.DataObject;
using eBayAPIManager.ebaySvc;

namespace Main.DatabaseManager {

    public static class ProductPicturesBuilderType {
        //Creates an IDictionary built from a list of eBay ItemTypes
        public static IDictionary<string, ProductPictureDOType> CreateProductPictureDOs(ItemType[] items) {
            // Capacity is sized to the item count; a repeated ItemID makes Add throw
            // ArgumentException.
            IDictionary<string, ProductPictureDOType> itemsDictionary = new Dictionary<string, ProductPictureDOType>(items.Length);
            foreach (ItemType item in items) {
                ProductPictureDOType itemDO = CreateProductPictureDO(item);
                if (itemDO != null)
                    itemsDictionary.Add(item.ItemID, itemDO);
            }
            return itemsDictionary;
        }

        internal static ProductPictureDOType CreateProductPictureDO(ItemType item) {
            ProductPictureDOType productPictureDO = new ProductPictureDOType();
            if (item.PictureDetails != null && item.PictureDetails.PictureURL != null) {
                productPictureDO.UploadedPaths = item.PictureDetails.PictureURL;
                // LocalPaths matches UploadedPaths in length so index i names the same picture in
                // both; three URLs give three empty local paths.
                productPictureDO.LocalPaths = new string[productPictureDO.UploadedPaths.Length];
                for (int i = 0; i < productPictureDO.LocalPaths.Length; i++) {
                    productPictureDO.LocalPaths[i] = string.Empty;
                }
            } else {
                // Items without picture details get two empty arrays rather than null.
                productPictureDO.UploadedPaths = new string[0];
                productPictureDO.LocalPaths = new string[0];
            }
            return productPictureDO;
        }
    }
}
