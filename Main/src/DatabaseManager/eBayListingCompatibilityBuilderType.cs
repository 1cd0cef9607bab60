/*
 * Turns each eBay item's compatibility list into one data object per compatibility entry, grouped
 * by item ID. CreateListingCompatibilityDO never returns null, so CreateListingCompatibilityDOs
 * adds a key for every item, with an empty list when there is no compatibility list; a repeated
 * ItemID makes Add throw.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using eBayAPIManager.ebaySvc;
using Main.DataObject;

namespace Main.DatabaseManager
{
    public class eBayListingCompatibilityBuilderType
    {
        public static IDictionary<string, List<eBayListingCompatibilityDOType>> CreateListingCompatibilityDOs(ItemType[] items)
        {
            IDictionary<string, List<eBayListingCompatibilityDOType>> dictionary = new Dictionary<string, List<eBayListingCompatibilityDOType>>(items.Length);

            foreach(ItemType item in items)
            {
                List<eBayListingCompatibilityDOType> dts = CreateListingCompatibilityDO(item);
                if(dts != null)
                    dictionary.Add(item.ItemID, dts);
            }

            return dictionary;
        }

        internal static List<eBayListingCompatibilityDOType> CreateListingCompatibilityDO(ItemType item)
        {
            string itemID = item.ItemID;
            List<eBayListingCompatibilityDOType> dts = new List<eBayListingCompatibilityDOType>();

            // Returning an empty list rather than null is why the caller's null check never drops
            // an item.
            if(item.ItemCompatibilityList == null) return dts;

            foreach(ItemCompatibilityType itemCompatibility in item.ItemCompatibilityList.Compatibility)
            {
                eBayListingCompatibilityDOType dt = new eBayListingCompatibilityDOType();

                dt.eBayItemID            = itemID;

                dt.CompatibilityNotes = itemCompatibility.CompatibilityNotes;
                StringBuilder sb = new StringBuilder();
                // Only the first value of each name is used, and entries with a null Name are
                // skipped. Each pair ends with ||, so Make [Ford] and Year [2010] give
                // "Make=Ford||Year=2010||".
                foreach(NameValueListType namevalue in itemCompatibility.NameValueList)
                {
                    if(namevalue.Name == null) continue;

                    sb.Append(namevalue.Name + "=" + namevalue.Value[0]);
                    sb.Append("||");

                }
                dt.CompatibilityNamesAndValues = sb.ToString();

                // isDeleted is set only when the Delete flag was sent and is true.
                if(itemCompatibility.DeleteSpecified && itemCompatibility.Delete)
                {
                    dt.isDeleted = true;
                }

                dts.Add(dt);
            }

            return dts;
        }
    }
}
