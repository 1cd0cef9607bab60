/*
 * Checks MWSProductsAPIManager's product lookups against the Catalog of
 * MarketplaceWebServiceProductsClient, which holds one US product with ASIN B000TEST01. Each
 * requested id must get one result, in request order; an unknown id must get a missing product;
 * and more than five ids must raise an exception.
 */
using System.Collections.Generic;
using System.Linq;
using MarketplaceWebServiceProducts;
using MarketplaceWebServiceProducts.Model;
using MWSClientCsRuntime;
using Xunit;

namespace MarketplaceWebServiceOrders.Tests
{
    public class MWSProductsAPIManagerTests
    {
        private static readonly Product Product = new Product
        {
            Identifiers = new IdentifierType { MarketplaceASIN = new ASINIdentifier { MarketplaceId = AmznUtils.GetMarketPlaceID(MarketplaceEnum.US), ASIN = "B000TEST01" } }
        };

        /// <summary>
        /// A static constructor adds the product once for all tests; an instance constructor would
        /// add it again before each test.
        /// </summary>
        static MWSProductsAPIManagerTests()
        {
            MarketplaceWebServiceProductsClient.Catalog.Add(Product);
        }

        private static MWSProductsAPIManager NewManager()
        {
            return new MWSProductsAPIManager("key", "secret", "TestApp", "04.00.000", "A4SELLER", MarketplaceEnum.US, null);
        }

        [Fact]
        public void GetMatchingProduct_ReturnsTheProductOfEachASIN()
        {
            GetMatchingProductResponse response = NewManager().GetMatchingProduct(new List<string> { "B000TEST01", "B000NONE00" });

            // The unknown ASIN still gets a result entry, with a null Product.
            Assert.Equal(new[] { Product, null }, response.GetMatchingProductResult.Select(r => r.Product));
        }

        [Fact]
        public void GetMatchingProductForId_ReturnsStatusAndProductsOfEachId()
        {
            GetMatchingProductForIdResponse response = NewManager().GetMatchingProductForId("ASIN", new List<string> { "B000TEST01", "B000NONE00" });

            // The known id reads Success and the unknown one ClientError, while the call as a
            // whole does not throw.
            Assert.Equal(new[] { "Success", "ClientError" }, response.GetMatchingProductForIdResult.Select(r => r.status));
            // Assert.Same requires the very product object held in the catalog.
            Assert.Same(Product, response.GetMatchingProductForIdResult[0].Products.Product.Single());
        }

        [Fact]
        public void ServiceErrorsAreRethrown()
        {
            // The service takes at most five ids a call.
            Assert.Throws<MarketplaceWebServiceProductsException>(() => NewManager().GetMatchingProductForId("ASIN", Enumerable.Range(1, 6).Select(i => "B" + i).ToList()));
        }
    }
}
