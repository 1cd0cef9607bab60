/*
 * Checks paging of MWSSellersAPIManager's marketplace participations. The constructor registers 16
 * marketplaces for seller A3SELLER in the static tables of MarketplaceWebServiceSellersClient. The
 * first call must return 15 of them and a next token, and the next-token call must return the
 * sixteenth with no further token.
 */
using System.Collections.Generic;
using System.Linq;
using MarketplaceWebServiceSellers;
using MarketplaceWebServiceSellers.Model;
using MWSClientCsRuntime;
using Xunit;

namespace MarketplaceWebServiceOrders.Tests
{
    public class MWSSellersAPIManagerTests
    {
        private const string SellerId = "A3SELLER";

        public MWSSellersAPIManagerTests()
        {
            for (int i = 1; i <= 16; i++)
            {
                // The seller id inside each marketplace id keeps these keys apart from entries
                // that other tests put in the shared static tables.
                string marketplaceId = "MP-" + SellerId + "-" + i;
                MarketplaceWebServiceSellersClient.Marketplaces[marketplaceId] = new Marketplace { MarketplaceId = marketplaceId };
                MarketplaceWebServiceSellersClient.Participations[marketplaceId] = new List<string> { SellerId };
            }
        }

        private static MWSSellersAPIManager NewManager()
        {
            return new MWSSellersAPIManager("key", "secret", "TestApp", "04.00.000", SellerId, MarketplaceEnum.US, null);
        }

        [Fact]
        public void ListMarketplaceParticipations_FollowsNextToken()
        {
            MWSSellersAPIManager manager = NewManager();

            ListMarketplaceParticipationsResult first = manager.ListMarketplaceParticipations().ListMarketplaceParticipationsResult;
            ListMarketplaceParticipationsByNextTokenResult next = manager.ListMarketplaceParticipationsByNextToken(first.NextToken).ListMarketplaceParticipationsByNextTokenResult;

            Assert.Equal(15, first.ListMarketplaces.Marketplace.Count);
            Assert.Equal("MP-" + SellerId + "-16", next.ListMarketplaces.Marketplace.Single().MarketplaceId);
            Assert.False(next.IsSetNextToken());
        }

        [Fact]
        public void ServiceErrorsAreRethrown()
        {
            // An unknown next token raises the service exception instead of returning an empty
            // page.
            Assert.Throws<MarketplaceWebServiceSellersException>(() => NewManager().ListMarketplaceParticipationsByNextToken("no-such-token"));
        }
    }
}
