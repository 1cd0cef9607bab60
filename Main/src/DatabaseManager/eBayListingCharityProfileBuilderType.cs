/*
 * Builds charity data objects for eBay items, keyed by item ID. CreateListingCharityProfileDOs
 * runs CreateListingCharityProfileDO over each item and keeps only non-null results, so items
 * without a charity listing get no entry.
 */
using System;
using System.Collections.Generic;
using eBayAPIManager.ebaySvc;
using Main.DataObject;

namespace Main.DatabaseManager
{
    public class eBayListingCharityProfileBuilderType
    {
        /// <summary>
        /// items must not be null, since its Length sizes the dictionary. Two charity items with
        /// the same ItemID make Dictionary.Add throw ArgumentException.
        /// </summary>
        public static IDictionary<string, eBayCharityProfileDOType> CreateListingCharityProfileDOs(ItemType[] items)
        {
            IDictionary<string, eBayCharityProfileDOType> dictionary = new Dictionary<string, eBayCharityProfileDOType>(items.Length);

            foreach(ItemType item in items)
            {
                eBayCharityProfileDOType dt = CreateListingCharityProfileDO(item);
                if(dt != null)
                    dictionary.Add(item.ItemID, dt);
            }
            
            return dictionary;
        }

        internal static eBayCharityProfileDOType CreateListingCharityProfileDO(ItemType item)
        {
            // Returns null unless the item has a Charity object whose CharityListing flag was
            // sent.
            if(item.Charity == null) return null;
            if(!item.Charity.CharityListingSpecified) return null;

            eBayCharityProfileDOType dt = new eBayCharityProfileDOType();

            dt.CharityID = item.Charity.CharityID;
            dt.CharityName = item.Charity.CharityName;

            // The charity number is converted with Convert.ToInt32.
            if(item.Charity.CharityNumberSpecified)
                dt.CharityNumber = Convert.ToInt32(item.Charity.CharityNumber);

            if(item.Charity.DonationPercentSpecified)
                dt.DonationPercent = item.Charity.DonationPercent;

            dt.LogoURL = item.Charity.LogoURL;

            if(item.Charity.StatusSpecified)
                dt.Status = item.Charity.Status.ToString();

            return dt;
        }
    }
}
