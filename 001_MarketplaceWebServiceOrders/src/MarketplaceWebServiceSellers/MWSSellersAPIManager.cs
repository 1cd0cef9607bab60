using System;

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
            config.ServiceURL = AmznUtils.GetServiceURL(this.mwsMarketPlace);
            client = new MarketplaceWebServiceSellersClient(accessKey, secretKey, appName, appVersion, config);
        }

        #endregion

        /// <summary>
        /// The marketplaces the seller takes part in; a NextToken in the result leads to the rest.
        /// </summary>
        public ListMarketplaceParticipationsResponse ListMarketplaceParticipations()
        {
            ListMarketplaceParticipationsRequest request = new ListMarketplaceParticipationsRequest();
            request.SellerId = this.sellerId;
            return client.ListMarketplaceParticipations(request);
        }

        public ListMarketplaceParticipationsByNextTokenResponse ListMarketplaceParticipationsByNextToken(string nextToken)
        {
            ListMarketplaceParticipationsByNextTokenRequest request = new ListMarketplaceParticipationsByNextTokenRequest();
            request.SellerId = this.sellerId;
            request.NextToken = nextToken;
            return client.ListMarketplaceParticipationsByNextToken(request);
        }
    }
}
