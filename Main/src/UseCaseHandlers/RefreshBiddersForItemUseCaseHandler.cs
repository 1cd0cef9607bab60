/*
 * Fetches every bid on one item from eBay with the seller's stored auth token and saves each bid
 * as an offer record. RefreshBiddersForItem keeps the inputs in fields, records them for
 * performance tracking, and runs RefreshBiddersForSpecifiedItem, which reads those fields and adds
 * errors to the shared response. Exceptions are reported to the progress handler and rethrown
 * wrapped, and the performance data is saved whether or not one occurs.
 */
using Common;
using Common.DataObject;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Main.UseCaseHandlers
{
    class RefreshBiddersForItemUseCaseHandler : BaseUseCaseHandler
    {
        string _eBayUserID {get; set;}
        string _eBayItemID;
        SiteCodeType _siteCode;
        bool _forceRefresh;

        IProgressMessageHandler _progressMessageHandler;

        UseCaseResponseType _useCaseResponse;

        public UseCaseResponseType RefreshBiddersForItem(string eBayUserID, string eBayItemID, SiteCodeType siteCode, bool forceRefresh, 
                                                          IProgressMessageHandler progressMessageHandler = null)
        {
            _eBayUserID = eBayUserID;
            _eBayItemID = eBayItemID;
            _siteCode = siteCode;
            _forceRefresh = forceRefresh;
            _progressMessageHandler = progressMessageHandler;
            _useCaseResponse = new UseCaseResponseType();
            _useCaseResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.Item;
            _useCaseResponse.PerformanceDataObject.AddInput("eBayUserID", eBayUserID.ToString());
            _useCaseResponse.PerformanceDataObject.AddInput("eBayItemID", eBayItemID.ToString());
            _useCaseResponse.PerformanceDataObject.AddInput("siteCode", siteCode.ToString());
            _useCaseResponse.PerformanceDataObject.AddInput("ForceRefresh", forceRefresh.ToString());

            // Anything thrown below is recorded in the response and rethrown wrapped with the same
            // message, so the response is returned only on the non-throwing path; the finally
            // block still saves performance data first.
            try
            {
                RefreshBiddersForSpecifiedItem();
            }
            catch (Exception ex)
            {
                if (progressMessageHandler != null) progressMessageHandler.ShowProgressMessage(new ErrorMessageType(ex.Message));
                _useCaseResponse.AddExceptionMessage(ex);
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Save performance data
                DbManager.SavePerformanceData(_useCaseResponse.PerformanceDataObject);
            }



            return _useCaseResponse;
        }

        private void RefreshBiddersForSpecifiedItem()
        {
            DataTable dtSellerAccount = DbManager.GetSellerAccountByUserID(_eBayUserID);
            // An unknown seller returns with no error added and no offers saved.
            if (dtSellerAccount == null || dtSellerAccount.Rows.Count == 0)
            {
                return;
            }

            // Only the first matching row's auth token is used.
            eBayAPIManagerType eBayAPIManager = ApiManager.CreateInstanceWithAuthToken(dtSellerAccount.Rows[0]["eBayAuthToken"] as string, _eBayUserID);

            // Get the listings from eBay
            MyApiResponseType response = eBayAPIManager.GetAllBidders(_siteCode, _eBayItemID);
            // A failed API call returns with its errors merged into _useCaseResponse.
            if (!response.IsSuccessful() || response.ApiResponse == null)
            {
                _useCaseResponse.MergeResponse(response);
                return;
            }

            GetAllBiddersResponseType getAllBiddersResponse = response.ApiResponse as GetAllBiddersResponseType;

            // Each bid becomes one OfferDO whose ItemID is the requested item and whose UserID
            // comes from the bidder.
            foreach (eBayAPIManager.ebaySvc.OfferType offer in getAllBiddersResponse.BidArray)
            {
                Main.DataObject.OfferDO offerDO = new Main.DataObject.OfferDO();

                    // Required fields
                    offerDO.ItemID = _eBayItemID;
                    offerDO.UserID = offer.User.UserID;


                    // Optional values are copied only when their Specified flag is set or the
                    // amount object is present, so absent ones keep the OfferDO defaults; amounts
                    // contribute only their numeric Value.
                    if (offer.ActionSpecified)
                    {
                        offerDO.Action = offer.Action.ToString();
                    }

                    if (offer.CurrencySpecified)
                    {
                        offerDO.Currency = offer.Currency.ToString();
                    }

                    if (offer.MaxBid != null)
                    {
                        offerDO.MaxBid = offer.MaxBid.Value;
                    }

                    if (offer.QuantitySpecified)
                    {
                        offerDO.Quantity = offer.Quantity;
                    }

                    if (offer.SecondChanceEnabledSpecified)
                    {
                        offerDO.SecondChanceEnabled = offer.SecondChanceEnabled;
                    }

                    if (offer.TimeBidSpecified)
                    {
                        offerDO.TimeBid = offer.TimeBid;
                    }

                    if (offer.HighestBid != null)
                    {
                        offerDO.HighestBid = offer.HighestBid.Value;
                    }

                    if (offer.ConvertedPrice != null)
                    {
                        offerDO.ConvertedPrice = offer.ConvertedPrice.Value;
                    }


                // Save the offer
                DatabaseManager.MySqlResponseType daoResponse;
                DbManager.SaveOffer(out daoResponse, offerDO);
                _useCaseResponse.MergeResponse(daoResponse);
                // HasErrors checks the accumulated response, so saving stops at the first offer
                // whose save adds an error, and offers saved before it remain.
                if (_useCaseResponse.HasErrors())
                {
                    break;
                }
            }

        }
    }
}
