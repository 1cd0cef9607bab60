/*
 * Refreshes eBay promotional sale details for seller accounts and stores them in the Promotions
 * and PromotedListings tables. RefreshPromotionalSaleDetailsForSpecifiedSellers sets the account
 * list and calls RefreshPromotionalSaleDetails once per account. That method looks up the
 * account's credentials and skips accounts that are not store owners. For the others it calls
 * GetPromotionalSaleDetails and passes the result to the save methods. Each sale becomes one
 * Promotions row, and its promoted item IDs are added to or removed from PromotedListings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Common;

namespace Main.UseCaseHandlers
{
    /// <summary>
    /// This class is responsible for handling a GetPromotionalSaleDetails call
    /// </summary>
    public class RefreshPromotionalSaleDetailsUseCaseHandler : BaseUseCaseHandler
    {
        /// <summary>
        /// A null or empty list means every account in the database. Only failed per-account
        /// responses are merged, so when all accounts succeed the returned response carries no
        /// errors.
        /// </summary>
        internal UseCaseResponseType RefreshPromotionalSaleDetailsForSpecifiedSellers(List<string> listOfSellerAccounts, IProgressMessageHandler progressMessageHandler)
        {
            if (progressMessageHandler != null)
                progressMessageHandler.ShowProgressMessage(new InfoMessageType("Refreshing sales promotions..."));
                    
            var useCaseResponse = new UseCaseResponseType();

            // populate list of all sellers if caller didn't do it
            if (listOfSellerAccounts == null || listOfSellerAccounts.Count == 0)
            {
                // The parameter is replaced with a new list here, so an empty list passed by the
                // caller is left unchanged.
                listOfSellerAccounts = new List<string>();

                // get list of seller accounts
                var dataTable = DbManager.GetAllSellerAccounts();
                foreach (DataRow dbRow in dataTable.Rows)
                {
                    var eBayUserID = dbRow["UserID"] as string;
                    listOfSellerAccounts.Add(eBayUserID);
                }
            }

            // a sales promotion is specific to an account, so we need to call it for each each account in the system
            foreach (var eBayUserID in listOfSellerAccounts)
            {
                // Accounts are handled independently, so a failure for one account is recorded and
                // the loop continues with the next.
                var response = RefreshPromotionalSaleDetails(eBayUserID, progressMessageHandler);
                if (!response.IsSuccessful())
                    useCaseResponse.MergeResponse(response);
            }
            
            if (progressMessageHandler != null)
                progressMessageHandler.ShowProgressMessage(null);

            return useCaseResponse;
        }
                
        /// <summary>
        /// Returns an error when the user ID has no seller row. It returns an empty response, with
        /// no API call, when the account is not a store owner or its StoreOwner value cannot be
        /// read. API failures are merged into the response before anything is saved, so the stored
        /// data keeps its earlier values.
        /// </summary>
        internal UseCaseResponseType RefreshPromotionalSaleDetails(string eBayUserID, IProgressMessageHandler progressMessageHandler)
        {
            var useCaseResponse = new UseCaseResponseType();

            // get credentials
            var sellerAccountsDataTable = DbManager.GetAllSellerAccounts();
            var selectedDataRow = DbManager.GetSellerAccountDataRow(sellerAccountsDataTable, eBayUserID);
            if (selectedDataRow == null)
            {
                useCaseResponse.AddErrorMessage("Invalid eBay UserID: " + eBayUserID);
                return useCaseResponse;
            }

            // can only call GetPromotionalSaleDetails if StoreOwner is true
            var isStoreOwner = false;
            // Convert.ToBoolean throws on DBNull or on text other than true/false. The empty catch
            // turns any such value into false, and the account is skipped without an error
            // message.
            try { isStoreOwner = Convert.ToBoolean(selectedDataRow["StoreOwner"]); }
            catch (Exception) { } // do nothing
            if (!isStoreOwner)
                return useCaseResponse;

            if (progressMessageHandler != null)
                progressMessageHandler.ShowProgressMessage(new InfoMessageType("Refreshing sales promotions for seller account: " + eBayUserID));

            // create the context
            var authToken = selectedDataRow["eBayAuthToken"] as string;
            // Enum.Parse needs the Site column to hold the exact name of a SiteCodeType member. A
            // null or unknown value throws here, and this method does not catch it.
            var siteIDIntegerValue = (eBayAPIManager.ebaySvc.SiteCodeType)Enum.Parse(typeof(eBayAPIManager.ebaySvc.SiteCodeType), selectedDataRow["Site"] as string);
            var context = ApiManager.CreateInstanceWithAuthToken(authToken, eBayUserID);

            // call GetPromotionalSaleDetails
            var response = context.GetPromotionalSaleDetails(siteIDIntegerValue, null);

            if (!response.IsSuccessful())
            {
                useCaseResponse.MergeResponse(response);
                return useCaseResponse;
            }

            // The "as" cast gives null if ApiResponse is some other type, and the save method then
            // returns without writing.
            var getPromotionalSaleDetailsResponseType = response.ApiResponse as eBayAPIManager.ebaySvc.GetPromotionalSaleDetailsResponseType;
            
            // save result in database for this account
            SavePromotionalSaleDetailsResponseInDb(eBayUserID, getPromotionalSaleDetailsResponseType);

            if (progressMessageHandler != null)
                progressMessageHandler.ShowProgressMessage(null);

            return useCaseResponse;
        }

        /// <summary>
        /// Save the response in the database
        /// </summary>
        /// <param name="eBayUserID"></param>
        /// <param name="response"></param>
        private void SavePromotionalSaleDetailsResponseInDb(string eBayUserID, eBayAPIManager.ebaySvc.GetPromotionalSaleDetailsResponseType response)
        {
            // validations
            if (response == null || response.PromotionalSaleDetails == null)
                return;
                        
            foreach (var promotionalSale in response.PromotionalSaleDetails)
            {
                SavePromotionalSaleInDb(eBayUserID, promotionalSale);                
            }
        }

        /// <summary>
        /// Inserts or updates the Promotions row for one sale, then syncs its promoted listings. A
        /// null table from the lookup skips both steps.
        /// </summary>
        private void SavePromotionalSaleInDb(string eBayUserID, eBayAPIManager.ebaySvc.PromotionalSaleType promotionalSale)
        {
            var promotionsDataTable = DbManager.GetPromotionsByID(eBayUserID, promotionalSale.PromotionalSaleID);
            if (promotionsDataTable == null)
                return;

            DataRow promotionsDataRow = null;
            // When no row exists for this user and sale ID, a new row is added. Otherwise the
            // first row found is overwritten in place.
            if (promotionsDataTable.Rows.Count == 0)
            {
                promotionsDataRow = promotionsDataTable.NewRow();
                promotionsDataTable.Rows.Add(promotionsDataRow);
            }
            else
            {
                promotionsDataRow = promotionsDataTable.Rows[0];
            }

            promotionsDataRow["eBayUserID"] = eBayUserID;
            promotionsDataRow["PromotionalSaleID"] = promotionalSale.PromotionalSaleID;
            promotionsDataRow["PromotionalSaleName"] = promotionalSale.PromotionalSaleName;
            

            // Each optional API field has a Specified flag. When the flag is false, the column is
            // set to DBNull so a value stored earlier does not stay behind.
            if (promotionalSale.PromotionalSaleStartTimeSpecified)
                promotionsDataRow["PromotionalSaleStartTime"] = promotionalSale.PromotionalSaleStartTime;
            else
                promotionsDataRow["PromotionalSaleStartTime"] = DBNull.Value;

            if (promotionalSale.PromotionalSaleEndTimeSpecified)
                promotionsDataRow["PromotionalSaleEndTime"] = promotionalSale.PromotionalSaleEndTime;
            else
                promotionsDataRow["PromotionalSaleEndTime"] = DBNull.Value;

            if (promotionalSale.PromotionalSaleType1Specified)
                promotionsDataRow["PromotionalSaleType"] = promotionalSale.PromotionalSaleType1;
            else
                promotionsDataRow["PromotionalSaleType"] = DBNull.Value;

            if (promotionalSale.StatusSpecified)
                promotionsDataRow["Status"] = promotionalSale.Status;
            else
                promotionsDataRow["Status"] = DBNull.Value;

            if (promotionalSale.DiscountTypeSpecified)
                promotionsDataRow["DiscountType"] = promotionalSale.DiscountType;
            else
                promotionsDataRow["DiscountType"] = DBNull.Value;

            if (promotionalSale.DiscountValueSpecified)
                promotionsDataRow["DiscountValue"] = promotionalSale.DiscountValue;
            else
                promotionsDataRow["DiscountValue"] = DBNull.Value;

            // Promotions is saved before the listing sync begins, so a failure later in the method
            // leaves the promotion row already written.
            DbManager.SaveChanges(promotionsDataTable, DatabaseManager.TableNamesEnum.Promotions.ToString(), null, null, "");

            // save promoted listings (that is all the ebayitemids that are promoted by this sales promo)
            if (promotionalSale.PromotionalSaleItemIDArray != null)
            {
                var promotedListingsDataTable = DbManager.GetAllPromotedListingsByID(eBayUserID, promotionalSale.PromotionalSaleID);
                var existingItemIDPromotedListingsDataRowMapping = new Dictionary<string, DataRow>();
                foreach (DataRow dataRow in promotedListingsDataTable.Rows)
                {
                    // Dictionary.Add throws if two stored rows share the same eBayItemID.
                    existingItemIDPromotedListingsDataRowMapping.Add(Convert.ToString(dataRow["eBayItemID"]), dataRow);
                }
                
                // need to use a hash set because eBay uses the same item ID for promoted US and Canada items - this would
                // cause an error when saving the data set to the DB because it would try to enter a row with the same PK.
                var currentPromotedItemIDHashSet = new HashSet<string>();

                // add any new itemIDs
                if (promotionalSale.PromotionalSaleItemIDArray.ItemID != null)
                {
                    foreach (var itemID in promotionalSale.PromotionalSaleItemIDArray.ItemID)
                    {
                        // HashSet.Add returns false for a repeat, so each ID is handled once. For
                        // example, with incoming IDs A, A, B and stored IDs B, C: one row for A is
                        // added, B is left as it is, and C is deleted below.
                        if (!currentPromotedItemIDHashSet.Add(itemID))
                            continue;   // this ID was already handled earlier in this list
                        
                        if (existingItemIDPromotedListingsDataRowMapping.ContainsKey(itemID))
                            continue;   // this row exists already

                        var promotedListingsDataRow = promotedListingsDataTable.NewRow();
                        promotedListingsDataRow["eBayUserID"] = eBayUserID;
                        promotedListingsDataRow["PromotionalSaleID"] = promotionalSale.PromotionalSaleID;
                        promotedListingsDataRow["eBayItemID"] = itemID;
                        promotedListingsDataTable.Rows.Add(promotedListingsDataRow);
                    }
                }

                // delete any old itemIDs
                foreach (var itemID in existingItemIDPromotedListingsDataRowMapping.Keys)
                {
                    // Delete only marks the row; the removal reaches the database through the
                    // SaveChanges call after this loop.
                    if (!currentPromotedItemIDHashSet.Contains(itemID))
                        existingItemIDPromotedListingsDataRowMapping[itemID].Delete();
                }

                DbManager.SaveChanges(promotedListingsDataTable, DatabaseManager.TableNamesEnum.PromotedListings.ToString(), null, null, "");
            }
        }
    }
}
