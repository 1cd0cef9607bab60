/*
 * Downloads eBay Best Offers and stores them, either for every selected seller account or for the
 * single listing given by an item ID. ImportBestOffers sets the per-run fields (selection,
 * progress handler, response) that the private methods read, picks the path, and saves the run's
 * performance data in a finally block. Both paths end in
 * ImportBestOffersForSpecifiedSellerAccount, which pages through GetBestOffers. It saves each page
 * either under the one item ID or, for a seller-wide call, item by item through
 * SaveBestOffersOfSellersItems. Each page's API response, with any save results merged into it, is
 * then merged into the run's response.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using Common.DataObject;
using Main.DatabaseManager;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;

namespace Main.UseCaseHandlers
{
    public class ImportBestOffersUseCaseHandler : BaseUseCaseHandler
    {
        private List<string> _listOfSellerAccountsSelected { get; set; }
        private bool _forceRefresh;
        private IProgressMessageHandler _progressMessageHandler;
        private UseCaseResponseType _useCaseResponse;
        /// <summary>
        /// Loaded by the all-accounts path and kept for later calls on the same instance. The
        /// single-item path loads it only when it is still null.
        /// </summary>
        private DataTable _dtSellerAccounts;

        public UseCaseResponseType ImportBestOffers(List<string> listOfSellerAccountsSelected, string eBayItemID, bool forceRefresh, IProgressMessageHandler progressMessageHandler = null)
        {
            // These fields pass the run's settings to the private methods, so calls on one
            // instance must not overlap.
            _listOfSellerAccountsSelected = listOfSellerAccountsSelected;
            _forceRefresh = forceRefresh;
            _progressMessageHandler = progressMessageHandler;

            _useCaseResponse = new UseCaseResponseType();
            _useCaseResponse.PerformanceDataObject.EntityName = EntityNameEnum.ImportBestOffers;
            _useCaseResponse.PerformanceDataObject.AddInput("ForceRefresh", forceRefresh.ToString());

            try
            {
                // A null, empty or whitespace item ID selects the seller-wide path.
                if (string.IsNullOrWhiteSpace(eBayItemID))
                {
                    ImportBestOffersForAllSpecifiedSellerAccounts();
                }
                else
                {
                    ImportBestOffersForSpecifiedItem(eBayItemID);
                }
            }
            catch (Exception ex)
            {
                // The error is shown first and then rethrown wrapped with the same message. The
                // finally still saves the performance data.
                if (progressMessageHandler != null)
                {
                    progressMessageHandler.ShowProgressMessage(new ErrorMessageType(ex.Message));
                }
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                DbManager.SavePerformanceData(_useCaseResponse.PerformanceDataObject);
            }
            return _useCaseResponse;
        }

        private void ImportBestOffersForAllSpecifiedSellerAccounts()
        {
            // Always reloads the account table, replacing any earlier copy.
            _dtSellerAccounts = DbManager.GetAllSellerAccounts();

            foreach (DataRow dr in _dtSellerAccounts.Rows)
            {
                string eBayUserID = Convert.ToString(dr["UserID"]);
                bool importForThisAccount = false;
                // The loop runs over database rows, not over the selection. Selected IDs with no
                // account are therefore skipped, and a repeated ID still imports only once.
                // Matching ignores case under the current culture, and a null or empty selection
                // imports every account.
                if (_listOfSellerAccountsSelected != null && _listOfSellerAccountsSelected.Count > 0)
                {
                    foreach (string seller in _listOfSellerAccountsSelected)
                    {
                        if (seller.Equals(eBayUserID, StringComparison.CurrentCultureIgnoreCase))
                        {
                            importForThisAccount = true;
                            break;
                        }
                    }
                }
                else
                {
                    importForThisAccount = true;
                }
                if (!importForThisAccount)
                {
                    continue;
                }

                ImportBestOffersForSpecifiedSellerAccount(eBayUserID);

            }
        }

        private void ImportBestOffersForSpecifiedSellerAccount(string eBayUserID, string eBayItemID = null)
        {
            if (_dtSellerAccounts == null)
            {
                _dtSellerAccounts = DbManager.GetAllSellerAccounts();
            }
            // The account row supplies the token for a per-account API instance. Its Site column
            // must name a SiteCodeType member and sets the site for every page request.
            DataRow dr = DbManager.GetSellerAccountDataRow(_dtSellerAccounts, eBayUserID);

            eBayAPIManager.eBayAPIManagerType eBayAPIManager = ApiManager.CreateInstanceWithAuthToken(dr["eBayAuthToken"] as string, eBayUserID);
            string siteCodeString = Convert.ToString(dr["Site"]);
            SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), siteCodeString);
            // Pages are 1-based: the counter starts at 0 and is incremented just before each call.
            int pageNumber = 0;
            bool gotAllPages = false;
            while (!gotAllPages)
            {
                //do loop until we have reached the total number of pages indicated on paging, 
                //if not then increment page number and do another call
                if (_progressMessageHandler != null)
                {
                    if (string.IsNullOrWhiteSpace(eBayItemID))
                    {
                        _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Importing Best Offers for Seller: " + eBayUserID));
                    }
                    else
                    {
                        _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Importing Best Offers for Item: " + eBayItemID));
                    }
                }
                // Each pass assumes it is the last page until the response's pagination says
                // otherwise, so a failed call or one without pagination ends the loop after a
                // single request.
                gotAllPages = true;
                pageNumber++;
                MyApiResponseType apiResponse = eBayAPIManager.GetBestOffers(siteCode, eBayItemID, null, null, pageNumber);
                if (_progressMessageHandler != null)
                {
                    if (string.IsNullOrWhiteSpace(eBayItemID))
                    {
                        _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Saving Best Offers for Seller: " + eBayUserID));
                    }
                    else
                    {
                        _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Saving Best Offers for Item: " + eBayItemID));
                    }
                }
                // Only successful responses are saved. A failure still flows into the run's
                // response below.
                if (apiResponse.IsSuccessful())
                {
                    if (!string.IsNullOrWhiteSpace(eBayItemID))
                    {
                        MySqlResponseType truncateResponse;
                        DbManager.SaveBestOffers(out truncateResponse, eBayItemID, (apiResponse as MyApiAbstractResponseType).ApiResponse as GetBestOffersResponseType);
                        // The save result is merged into apiResponse, so it reaches the run's
                        // response together with the API result.
                        apiResponse.MergeResponse(truncateResponse);
                    }
                    else
                    {
                        SaveBestOffersOfSellersItems((apiResponse as MyApiAbstractResponseType).ApiResponse as GetBestOffersResponseType, apiResponse);
                    }
                }
                // Failures reach the screen through the run's response.
                _useCaseResponse.MergeResponse(apiResponse);
                // Each page's API call records its own performance data, in addition to the data
                // for the whole run.
                DbManager.SavePerformanceData(apiResponse.PerformanceDataObject);
                GetBestOffersResponseType getBestOffersResponse = (apiResponse as MyApiAbstractResponseType).ApiResponse as GetBestOffersResponseType;
                if (getBestOffersResponse != null && getBestOffersResponse.PaginationResult != null && getBestOffersResponse.PaginationResult.TotalNumberOfPagesSpecified)
                {
                    // Example: with TotalNumberOfPages 3, pages 1, 2 and 3 are requested. After
                    // page 3, the check 3 > 3 is false and the loop ends.
                    if (getBestOffersResponse.PaginationResult.TotalNumberOfPages > pageNumber)
                    {
                        gotAllPages = false;
                    }
                }
            }
        }

        /// <summary>
        /// Without an item ID eBay returns the seller's offers grouped by item in
        /// ItemBestOffersArray; each item's offers are saved under its item ID.
        /// </summary>
        private void SaveBestOffersOfSellersItems(GetBestOffersResponseType getBestOffersResponse, MyApiResponseType apiResponse)
        {
            // A page with no item groups saves nothing.
            if (getBestOffersResponse.ItemBestOffersArray == null)
            {
                return;
            }
            foreach (ItemBestOffersType itemBestOffers in getBestOffersResponse.ItemBestOffersArray)
            {
                // Groups that lack the item or its offers are skipped, because the item ID is the
                // key for the save.
                if (itemBestOffers.Item == null || itemBestOffers.BestOfferArray == null)
                {
                    continue;
                }
                // Each group is wrapped in its own response object, so SaveBestOffers, which takes
                // a whole response, stores only this item's offers.
                GetBestOffersResponseType itemResponse = new GetBestOffersResponseType();
                itemResponse.BestOfferArray = itemBestOffers.BestOfferArray;
                MySqlResponseType saveResponse;
                // A false return adds a message naming the item to the save result. In both cases
                // that result is merged into the page's apiResponse.
                if (!DbManager.SaveBestOffers(out saveResponse, itemBestOffers.Item.ItemID, itemResponse))
                {
                    saveResponse.AddErrorMessage("The best offers for item " + itemBestOffers.Item.ItemID + " could not be saved.");
                }
                apiResponse.MergeResponse(saveResponse);
            }
        }

        private void ImportBestOffersForSpecifiedItem(string eBayItemID)
        {
            // The item must already be stored as a listing; its row gives the seller account whose
            // token is used.
            DataTable dtListings = DbManager.GetListingByeBayItemID(eBayItemID);
            if (dtListings == null || dtListings.Rows.Count == 0)
            {
                if (_progressMessageHandler != null)
                {
                    _progressMessageHandler.ShowProgressMessage(new ErrorMessageType("The ebay ItemID specified is not in the database"));
                }
                return;
            }

            // Only the first matching listing row is used.
            DataRow dr = dtListings.Rows[0];
            ImportBestOffersForSpecifiedSellerAccount(dr["eBayUserID"] as string, eBayItemID);
        }
    }
}
