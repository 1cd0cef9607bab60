using System;
using System.Collections.Generic;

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

        #endregion

        /// <summary>
        /// One result for each ASIN, in the order given.
        /// </summary>
        public GetMatchingProductResponse GetMatchingProduct(List<string> asinList)
        {
            GetMatchingProductRequest request = new GetMatchingProductRequest();
            request.SellerId = this.sellerId;
            request.MarketplaceId = AmznUtils.GetMarketPlaceID(this.mwsMarketPlace);
            request.ASINList = new ASINListType { ASIN = asinList };
            return client.GetMatchingProduct(request);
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
            return client.GetMatchingProductForId(request);
        }
    }
}
