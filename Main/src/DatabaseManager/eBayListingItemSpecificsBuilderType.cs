/*
 * Flattens an eBay item's item specifics into one data object per name and value. It then adds the
 * variation names the item specifics do not already cover, marked as used by variations.
 * CreateListingItemSpecificDOs calls this for each item and stores every result, even an empty
 * list, under the item ID, so a repeated ItemID makes Dictionary.Add throw.
 */
using System;
using System.Collections.Generic;
using eBayAPIManager.ebaySvc;
using Main.DataObject;


namespace Main.DatabaseManager
{
    public class eBayListingItemSpecificsBuilderType
    {
        public static IDictionary<string, List<eBayListingItemSpecificsDOType>> CreateListingItemSpecificDOs(ItemType[] items)
        {
            IDictionary<string, List<eBayListingItemSpecificsDOType>> dictionary = new Dictionary<string, List<eBayListingItemSpecificsDOType>>(items.Length);

            foreach(ItemType item in items)
            {
                List<eBayListingItemSpecificsDOType> dt = CreateListingItemSpecificDO(item);
                dictionary.Add(item.ItemID, dt);
            }
            return dictionary;
        }


        internal static List<eBayListingItemSpecificsDOType> CreateListingItemSpecificDO(ItemType item)
        {
            List<eBayListingItemSpecificsDOType> dts = new List<eBayListingItemSpecificsDOType>();
            string itemID = item.ItemID;

            if(item.ItemSpecifics != null)
            {
                foreach(NameValueListType nameValuePair in item.ItemSpecifics)
                {
                    // A name with several values yields one row per value, all sharing the same
                    // name and source.
                    foreach(string value in nameValuePair.Value)
                    {
                        eBayListingItemSpecificsDOType dt = new eBayListingItemSpecificsDOType();
                        dt.eBayItemID       = itemID;
                        dt.Name             = nameValuePair.Name;
                        dt.Value            = value;

                        if(nameValuePair.SourceSpecified)
                            dt.Source = nameValuePair.Source.ToString();

                        dts.Add(dt);
                    }
                }
            }

            if(item.Variations != null && item.Variations.VariationSpecificsSet != null)
            {
                foreach(NameValueListType nvl in item.Variations.VariationSpecificsSet)
                {
                    // The search covers every row built so far, including rows added for earlier
                    // variation names, and the name match is case-sensitive.
                    eBayListingItemSpecificsDOType existItemSpecific = null;
                    foreach(eBayListingItemSpecificsDOType dt in dts)
                    {
                        if(dt.Name.Equals(nvl.Name))
                        {
                            existItemSpecific = dt;
                            break;
                        }
                    }
                    // A variation name already present contributes none of its values. For
                    // example, item specifics Color [Red] plus a variation Color [Red, Blue] keep
                    // just the Red row, while a new variation Size [S, M] adds two rows.
                    if(existItemSpecific == null)
                    {
                        foreach(string value in nvl.Value)
                        {
                            existItemSpecific = new eBayListingItemSpecificsDOType();
                            existItemSpecific.eBayItemID = itemID;

                            existItemSpecific.Name = nvl.Name;
                            existItemSpecific.Value = value;

                            if(nvl.SourceSpecified)
                                existItemSpecific.Source = nvl.Source.ToString();

                            // This marks rows that came only from the variation set, so they can
                            // be told apart from rows the seller listed as item specifics.
                            existItemSpecific.IsUsedByVariations = true;

                            dts.Add(existItemSpecific);
                        }
                    }
                }
            }

            return dts;
        }
    }
}
