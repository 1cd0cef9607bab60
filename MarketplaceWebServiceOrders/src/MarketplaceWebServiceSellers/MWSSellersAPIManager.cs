using System;
using System.Threading;

using MarketplaceWebServiceSellers.Model;
using MWSClientCsRuntime;

namespace MarketplaceWebServiceSellers
{
    public class MWSSellersAPIManager
    {
        private string sellerId;
        private MarketplaceEnum mwsMarketPlace;
        private Common.LogManagerType LogManager;

        private MarketplaceWebServiceSellersClient client;

        #region Common Functionality

        /// <summary>
        /// Builds one client bound to the service URL for the chosen marketplace.
        /// </summary>
        public MWSSellersAPIManager(string accessKey, string secretKey, string appName, string appVersion, string sellerId, MarketplaceEnum mwsMarketPlace, Common.LogManagerType logManager)
        {
            this.sellerId = sellerId;
            this.mwsMarketPlace = mwsMarketPlace;
            this.LogManager = logManager;
            var config = new MarketplaceWebServiceSellersConfig();
            // The URL is fixed here, so this manager talks to one marketplace for its whole
            // lifetime.
            config.ServiceURL = AmznUtils.GetServiceURL(this.mwsMarketPlace);
            client = new MarketplaceWebServiceSellersClient(accessKey, secretKey, appName, appVersion, config);
        }

        /// <summary>
        /// The marketplaces the seller takes part in; a NextToken in the result leads to the rest.
        /// </summary>
        public ListMarketplaceParticipationsResponse ListMarketplaceParticipations()
        {
            ListMarketplaceParticipationsRequest request = new ListMarketplaceParticipationsRequest();
            request.SellerId = this.sellerId;
            return Invoke("ListMarketplaceParticipations", request, client.ListMarketplaceParticipations, r => r.IsSetListMarketplaceParticipationsResult());
        }

        /// <summary>
        /// Takes the NextToken from the previous page; the seller ID is sent again with it.
        /// </summary>
        public ListMarketplaceParticipationsByNextTokenResponse ListMarketplaceParticipationsByNextToken(string nextToken)
        {
            ListMarketplaceParticipationsByNextTokenRequest request = new ListMarketplaceParticipationsByNextTokenRequest();
            request.SellerId = this.sellerId;
            request.NextToken = nextToken;
            return Invoke("ListMarketplaceParticipationsByNextToken", request, client.ListMarketplaceParticipationsByNextToken, r => r.IsSetListMarketplaceParticipationsByNextTokenResult());
        }

        /// <summary>
        /// As in the orders and reports managers: a throttled call is sent again after one minute,
        /// the request and response are logged as XML, and any other service error is printed to
        /// the console and rethrown.
        /// </summary>
        private TResponse Invoke<TRequest, TResponse>(string apiCallName, TRequest request, Func<TRequest, TResponse> call, Func<TResponse, bool> isResultSet)
        {
            while (true)
            {
                try
                {
                    TResponse response = call(request);
                    // The log path is built only after a successful call and is told whether the
                    // result element is set, so failed or throttled attempts write no XML log.
                    var strPath = AmznUtils.GetXMLLogFileName(LogManager, this.sellerId, this.mwsMarketPlace.ToString(), apiCallName, isResultSet(response), null);
                    Common.LogManagerType.LogAPICalls(LogManager, "Ended Amazon API Call...");
                    Common.LogManagerType.LogApiCallAsXML(LogManager, request, strPath);
                    Common.LogManagerType.LogApiCallAsXML(LogManager, response, strPath);
                    return response;
                }
                catch (MarketplaceWebServiceSellersException ex)
                {
                    // Only errors whose message contains "throttled", in any letter case, are
                    // retried; an empty or whitespace message counts as a real failure. There is
                    // no retry limit, so a call that stays throttled keeps this loop running.
                    if (string.IsNullOrWhiteSpace(ex.Message) || !ex.Message.ToLower().Contains("throttled"))
                    {
                        HandleException(ex);
                        // A bare throw keeps the service exception's original stack trace for the
                        // caller.
                        throw;
                    }
                    // 60 * 1000 ms = 60,000 ms, one minute; the same request object is then sent
                    // again unchanged.
                    Thread.Sleep(60 * 1000);
                }
            }
        }

        private void HandleException(MarketplaceWebServiceSellersException ex)
        {
            MWSClientCsRuntime.MwsResponseHeaderMetadata rhmd = ex.ResponseHeaderMetadata;
            Console.WriteLine("Service Exception:");
            // Header metadata can be absent, so request ID and timestamp are printed only when it
            // exists.
            if (rhmd != null)
            {
                Console.WriteLine("RequestId: " + rhmd.RequestId);
                Console.WriteLine("Timestamp: " + rhmd.Timestamp);
            }
            Console.WriteLine("Message: " + ex.Message);
            Console.WriteLine("StatusCode: " + ex.StatusCode);
            Console.WriteLine("ErrorCode: " + ex.ErrorCode);
            Console.WriteLine("ErrorType: " + ex.ErrorType);
        }

        #endregion
    }
}
