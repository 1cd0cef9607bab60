using System;
using System.Collections.Generic;
using System.Threading;

using MarketplaceWebServiceProducts.Model;
using MWSClientCsRuntime;

namespace MarketplaceWebServiceProducts
{
    public class MWSProductsAPIManager
    {
        private string sellerId;
        private MarketplaceEnum mwsMarketPlace;
        private Common.LogManagerType LogManager;

        private MarketplaceWebServiceProductsClient client;

        #region Common Functionality

        /// <summary>
        /// Builds one client bound to the service URL for the chosen marketplace; every request
        /// asks about that marketplace.
        /// </summary>
        public MWSProductsAPIManager(string accessKey, string secretKey, string appName, string appVersion, string sellerId, MarketplaceEnum mwsMarketPlace, Common.LogManagerType logManager)
        {
            this.sellerId = sellerId;
            this.mwsMarketPlace = mwsMarketPlace;
            this.LogManager = logManager;
            var config = new MarketplaceWebServiceProductsConfig();
            config.ServiceURL = AmznUtils.GetServiceURL(this.mwsMarketPlace);
            client = new MarketplaceWebServiceProductsClient(accessKey, secretKey, appName, appVersion, config);
        }

        /// <summary>
        /// One result for each ASIN, in the order given.
        /// </summary>
        public GetMatchingProductResponse GetMatchingProduct(List<string> asinList)
        {
            GetMatchingProductRequest request = new GetMatchingProductRequest();
            request.SellerId = this.sellerId;
            request.MarketplaceId = AmznUtils.GetMarketPlaceID(this.mwsMarketPlace);
            request.ASINList = new ASINListType { ASIN = asinList };
            return Invoke("GetMatchingProduct", request, client.GetMatchingProduct, r => r.IsSetGetMatchingProductResult());
        }

        /// <summary>
        /// One result for each id of the type (e.g. "ASIN"), with the products that carry it.
        /// </summary>
        public GetMatchingProductForIdResponse GetMatchingProductForId(string idType, List<string> idList)
        {
            GetMatchingProductForIdRequest request = new GetMatchingProductForIdRequest();
            request.SellerId = this.sellerId;
            request.MarketplaceId = AmznUtils.GetMarketPlaceID(this.mwsMarketPlace);
            request.IdType = idType;
            request.IdList = new IdListType { Id = idList };
            return Invoke("GetMatchingProductForId", request, client.GetMatchingProductForId, r => r.IsSetGetMatchingProductForIdResult());
        }

        /// <summary>
        /// As in the orders and reports managers: a throttled call is sent again after 2 seconds,
        /// as the order item calls are, the request and response are logged as XML, and any other
        /// service error is printed to the console and rethrown.
        /// </summary>
        private TResponse Invoke<TRequest, TResponse>(string apiCallName, TRequest request, Func<TRequest, TResponse> call, Func<TResponse, bool> isResultSet)
        {
            while (true)
            {
                try
                {
                    TResponse response = call(request);
                    var strPath = AmznUtils.GetXMLLogFileName(LogManager, this.sellerId, this.mwsMarketPlace.ToString(), apiCallName, isResultSet(response), null);
                    Common.LogManagerType.LogAPICalls(LogManager, "Ended Amazon API Call...");
                    Common.LogManagerType.LogApiCallAsXML(LogManager, request, strPath);
                    Common.LogManagerType.LogApiCallAsXML(LogManager, response, strPath);
                    return response;
                }
                catch (MarketplaceWebServiceProductsException ex)
                {
                    if (string.IsNullOrWhiteSpace(ex.Message) || !ex.Message.ToLower().Contains("throttled"))
                    {
                        HandleException(ex);
                        throw;
                    }
                    Thread.Sleep(2 * 1000);
                }
            }
        }

        private void HandleException(MarketplaceWebServiceProductsException ex)
        {
            MWSClientCsRuntime.MwsResponseHeaderMetadata rhmd = ex.ResponseHeaderMetadata;
            Console.WriteLine("Service Exception:");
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
