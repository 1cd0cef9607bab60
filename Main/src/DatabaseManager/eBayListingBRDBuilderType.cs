/*
 * Converts the buyer requirement details of eBay API items into flat eBayListingBRDDOType records
 * keyed by eBay item id. CreateListingBRDDOs walks the item array, maps each item with
 * CreateListingBRDDO and keeps only non-null results. Items without buyer requirements are
 * therefore dropped, and the list can be shorter than the input or empty. The mapper copies a
 * value only when its parent group is present and its Specified flag is true, leaving the record's
 * property at its default otherwise; enum periods are stored as their names.
 */
using eBayAPIManager;
using Main.DataObject;
using System.Collections.Generic;

namespace Main.DatabaseManager
{
    public class eBayListingBRDBuilderType
    {
        /// <summary>
        /// The returned records keep the order of the input array.
        /// </summary>
        public static List<eBayListingBRDDOType> CreateListingBRDDOs(eBayAPIManager.ebaySvc.ItemType[] items)
        {
            var listingBuyerRequirementsData = new List<eBayListingBRDDOType>();
            
            foreach (var item in items)
            {
                eBayListingBRDDOType ebayListingBuyerRequirementsData = CreateListingBRDDO(item);

                if (ebayListingBuyerRequirementsData != null)
                {
                    listingBuyerRequirementsData.Add(ebayListingBuyerRequirementsData);
                }
            } // foreach

            return listingBuyerRequirementsData;
        }

        internal static eBayListingBRDDOType CreateListingBRDDO(eBayAPIManager.ebaySvc.ItemType item)
        {
            // No record is made for an item with no buyer requirements, and the list builder skips
            // the null.
            if (item.BuyerRequirementDetails == null)
            {
                return null;
            }

            var ebayListingBuyerRequirementsData = new eBayListingBRDDOType();
            ebayListingBuyerRequirementsData.eBayItemId = item.ItemID;

            // Specified flags tell whether a value-type field was actually present in the
            // response; without the check, an absent value would copy as false or 0.
            if (item.BuyerRequirementDetails.LinkedPayPalAccountSpecified)
            {
                ebayListingBuyerRequirementsData.LinkedPayPalAccount = item.BuyerRequirementDetails.LinkedPayPalAccount;
            }

            // MaximumBuyerPolicyViolations
            if (item.BuyerRequirementDetails.MaximumBuyerPolicyViolations != null)
            {
                // Count and Period are checked independently, so a record can carry one without
                // the other.
                if (item.BuyerRequirementDetails.MaximumBuyerPolicyViolations.CountSpecified)
                {
                    ebayListingBuyerRequirementsData.MaximumBuyerPolicyViolationsCount = item.BuyerRequirementDetails.MaximumBuyerPolicyViolations.Count;
                }

                if (item.BuyerRequirementDetails.MaximumBuyerPolicyViolations.PeriodSpecified)
                {
                    // Period is an enum and is stored by its member name, not its numeric value.
                    ebayListingBuyerRequirementsData.MaximumBuyerPolicyViolationsPeriod =  item.BuyerRequirementDetails.MaximumBuyerPolicyViolations.Period.ToString();
                }
            }

            // MaximumItemRequirements
            if (item.BuyerRequirementDetails.MaximumItemRequirements != null)
            {
                // MaximumItemRequirements maps into two prefixed properties; a missing group
                // leaves both at their defaults.
                if (item.BuyerRequirementDetails.MaximumItemRequirements.MaximumItemCountSpecified)
                {
                    ebayListingBuyerRequirementsData.MaximumItemRequirements_ItemCount = item.BuyerRequirementDetails.MaximumItemRequirements.MaximumItemCount;
                }

                if (item.BuyerRequirementDetails.MaximumItemRequirements.MinimumFeedbackScoreSpecified)
                {
                    ebayListingBuyerRequirementsData.MaximumItemRequirements_MinFeedbackScore = item.BuyerRequirementDetails.MaximumItemRequirements.MinimumFeedbackScore;
                }
            }

            // MaximumUnpaidItemStrikesInfo
            if (item.BuyerRequirementDetails.MaximumUnpaidItemStrikesInfo != null)
            {
                if (item.BuyerRequirementDetails.MaximumUnpaidItemStrikesInfo.CountSpecified)
                {
                    ebayListingBuyerRequirementsData.MaximumUnpaidItemStrikes_Count = item.BuyerRequirementDetails.MaximumUnpaidItemStrikesInfo.Count;
                }

                if (item.BuyerRequirementDetails.MaximumUnpaidItemStrikesInfo.PeriodSpecified)
                {
                    ebayListingBuyerRequirementsData.MaximumUnpaidItemStrikes_Period = item.BuyerRequirementDetails.MaximumUnpaidItemStrikesInfo.Period.ToString();
                }
            }

            // MinimumFeedbackScore
            if (item.BuyerRequirementDetails.MinimumFeedbackScoreSpecified)
            {
                // This top-level MinimumFeedbackScore is separate from the ones nested under
                // MaximumItemRequirements and VerifiedUserRequirements, and it fills its own
                // property.
                ebayListingBuyerRequirementsData.MinimumFeedbackScore = item.BuyerRequirementDetails.MinimumFeedbackScore;
            }

            // ShipToRegistrationCountry
            if (item.BuyerRequirementDetails.ShipToRegistrationCountrySpecified)
            {
                ebayListingBuyerRequirementsData.ShipToRegistrationCountry = item.BuyerRequirementDetails.ShipToRegistrationCountry;
            }

            // VerifiedUserRequirements
            if(item.BuyerRequirementDetails.VerifiedUserRequirements != null)
            {
                // Each nested group is null-checked before its Specified flags are read, since
                // reading a flag on a missing group would throw.
                if (item.BuyerRequirementDetails.VerifiedUserRequirements.MinimumFeedbackScoreSpecified)
                {
                    ebayListingBuyerRequirementsData.VerifiedUserRequirements_MinimumFeedbackScore = item.BuyerRequirementDetails.VerifiedUserRequirements.MinimumFeedbackScore;
                }

                if (item.BuyerRequirementDetails.VerifiedUserRequirements.VerifiedUserSpecified)
                {
                    ebayListingBuyerRequirementsData.VerifiedUserRequirements_VerifiedUser = item.BuyerRequirementDetails.VerifiedUserRequirements.VerifiedUser;
                }
            }

            // ZeroFeedbackScore
            if (item.BuyerRequirementDetails.ZeroFeedbackScoreSpecified)
            {
                ebayListingBuyerRequirementsData.ZeroFeedbackScore = item.BuyerRequirementDetails.ZeroFeedbackScore;
            }

            // The item id is always set, even when no requirement value was specified.
            return ebayListingBuyerRequirementsData;
        }
    }
}
