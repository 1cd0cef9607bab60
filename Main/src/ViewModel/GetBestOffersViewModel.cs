/*
 * Downloads the Best Offers for a set of eBay items and stores them in the database, one item at a
 * time. The public GetOffers loads every seller account once. For each item ID it then calls the
 * private GetOffers with the owning seller's eBay user ID. That method builds an API client from
 * the seller's auth token, finds the item's site from its listing row, and pages through
 * GetBestOffers, saving each successful page and every call's performance data. Between items, the
 * public method updates counters that the next item uses to report progress and an estimate of the
 * remaining time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Main.DatabaseManager;
using eBayAPIManager;
using ebaySvc = eBayAPIManager.ebaySvc;
using Common;

namespace Main.ViewModel
{
    public class GetBestOffersViewModel : BaseViewModel
    {
        #region Private Members

        /// <summary>
        /// Maps each eBay item ID to the eBay user ID of the seller account that owns it.
        /// </summary>
        private IDictionary<string, string> _itemIdsToProcess;
        /// <summary>
        /// Only checked for null: when it is set, progress is reported, but the messages go to this
        /// view model's Message property.
        /// </summary>
        private IProgressMessageHandler _progressMessageHandler;
        private double nbrOfItemsToProcess;
        private double nbrOfItemsProcessed;
        private double timeTakenSoFarInMS;
        private double expectedTimeRemainingInMS;
        /// <summary>
        /// Loaded once per batch, so looking up each item's seller needs no further query.
        /// </summary>
        private DataTable _dtSellerAccounts;

        #endregion

        #region Constructor

        public GetBestOffersViewModel(BaseViewModel owner) : base(owner)
        {
            Header = "Get Best Offers";
        }

        #endregion

        #region Public methods

        internal void GetOffers(IDictionary<string, string> itemIdsToProcess, IProgressMessageHandler progressMessageHandler)
        {
            _itemIdsToProcess = itemIdsToProcess;
            _progressMessageHandler = progressMessageHandler;
            _dtSellerAccounts = DbManager.GetAllSellerAccounts(false, null, null);
            nbrOfItemsToProcess = _itemIdsToProcess.Count;
            nbrOfItemsProcessed = 0;
            timeTakenSoFarInMS = 0;
            expectedTimeRemainingInMS = 0;
            DateTime globalDTStart = DateTime.UtcNow;
            foreach (var itemId in _itemIdsToProcess.Keys)
            {
                var eBayUserID = _itemIdsToProcess[itemId];
                GetOffers(itemId, eBayUserID);
                nbrOfItemsProcessed += 1;
                timeTakenSoFarInMS = (DateTime.UtcNow - globalDTStart).TotalMilliseconds;
                // The average time per finished item, multiplied by the items still left. Example:
                // with 4 items, 2 finished after 10,000 ms gives 5,000 × 2 = 10,000 ms, shown to
                // the user as 10 seconds.
                expectedTimeRemainingInMS = (timeTakenSoFarInMS / nbrOfItemsProcessed) * (nbrOfItemsToProcess - nbrOfItemsProcessed);
            }
        }

        private void GetOffers(string itemID, string eBayUserID)
        {
            if (_progressMessageHandler != null)
            {
                // The first item has no timing yet, so its message omits the estimate. Item
                // numbers in the message are 1-based.
                if (nbrOfItemsProcessed > 0)
                {
                    this.Message = new InfoMessageType("Processing BestOffers for Item " + (nbrOfItemsProcessed + 1) + " of " + nbrOfItemsToProcess + ". Expected time remaining (in secs): " +
                                                        Math.Round(expectedTimeRemainingInMS / 1000));
                }
                else
                {
                    this.Message = new InfoMessageType("Processing BestOffers for Item " + (nbrOfItemsProcessed + 1) + " of " + nbrOfItemsToProcess + ".");
                }
            }

            // Get the authToken
            var eBayUser = DbManager.GetSellerAccountDataRow(_dtSellerAccounts, eBayUserID);
            // The seller account row must carry the "eBayAuthToken" column used to authorise every
            // call for this item.
            var api = ApiManager.CreateInstanceWithAuthToken(eBayUser["eBayAuthToken"] as string, eBayUserID);
            // Get the Item's site from Listings
            var dtListings = DbManager.GetListingByeBayItemID(itemID, null, null);
            // The item must have at least one listing row, and its "Site" column must name a
            // SiteCodeType member.
            var drListing = dtListings.Rows[0];

            var siteCode = (ebaySvc.SiteCodeType)Enum.Parse(typeof(ebaySvc.SiteCodeType), drListing["Site"] as string);
            // Call eBay's API
            int pageNbr = 0;
            bool lastPage = false;
            while (!lastPage)
            {
                // Each pass assumes it is fetching the last page until the response proves
                // otherwise.
                lastPage = true;
                pageNbr += 1;
                // Pages are 1-based. Performance data for each page call is saved afterwards,
                // whether the call succeeded or not.
                MyApiResponseType bestOffersApiResponse = api.GetBestOffers(siteCode, itemID, null, null, pageNbr);
                if (bestOffersApiResponse.IsSuccessful())
                {
                    //save the response to the DB table
                    MySqlResponseType response;
                    var bestOffers = bestOffersApiResponse.ApiResponse as ebaySvc.GetBestOffersResponseType;
                    DbManager.SaveBestOffers(out response, drListing["eBayItemID"] as string, bestOffers);
                    // The database result is merged into the API response, so one object carries
                    // the outcome of both steps.
                    bestOffersApiResponse.MergeResponse(response);
                }
                // Save the Performance Data to the DB
                DbManager.SavePerformanceData(bestOffersApiResponse.PerformanceDataObject, null, null);
                // Go to the next page if need be.
                var bestOffersList = bestOffersApiResponse.ApiResponse as ebaySvc.GetBestOffersResponseType;
                if (bestOffersList.PaginationResult != null)
                {
                    if (bestOffersList.PaginationResult.TotalNumberOfPagesSpecified)
                    {
                        // Another page is requested only when the service reports a total page
                        // count above the page just fetched. For example, with 3 pages the loop
                        // fetches pages 1, 2 and 3 and then stops.
                        if (bestOffersList.PaginationResult.TotalNumberOfPages > pageNbr)
                        {
                            lastPage = false;
                        }
                    }
                }
            }
        }
        #endregion

    }
}
