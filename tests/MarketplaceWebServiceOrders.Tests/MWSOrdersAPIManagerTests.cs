/*
 * Drives MWSOrdersAPIManager against the Orders and OrderItems tables of
 * MarketplaceWebServiceOrdersClient, which the constructor fills for seller A1SELLER before each
 * test. The tests check paging by next token, and that a logged call writes a file holding the
 * response. They also check that item and order lookups return what was filled, and that service
 * errors come out as MarketplaceWebServiceOrdersException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Common;
using MarketplaceWebServiceOrders.Model;
using MWSClientCsRuntime;
using Xunit;

// Mono's runtime can crash when several test classes load assemblies at once, so the classes run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MarketplaceWebServiceOrders.Tests
{
    public class MWSOrdersAPIManagerTests
    {
        private const string SellerId = "A1SELLER";
        /// <summary>
        /// Both the orders and the manager carry this US marketplace id.
        /// </summary>
        private static readonly string UsMarketplaceId = AmznUtils.GetMarketPlaceID(MarketplaceEnum.US);

        /// <summary>
        /// xUnit builds a new instance for each test, so the seller's orders are reset before each
        /// one; the client's tables are static and shared, so each test class keys its data by its
        /// own seller id.
        /// </summary>
        public MWSOrdersAPIManagerTests()
        {
            DateTime purchased = DateTime.UtcNow.AddHours(-1);
            // There are 101 orders, one more than the first page of 100 the test expects, so
            // exactly one is left for the next-token call. They were placed an hour ago, inside
            // the one-day window the listing asks for.
            MarketplaceWebServiceOrdersClient.Orders[SellerId] = Enumerable.Range(1, 101)
                .Select(i => new Order { AmazonOrderId = "111-" + i, MarketplaceId = UsMarketplaceId, PurchaseDate = purchased, LastUpdateDate = purchased })
                .ToList();
            MarketplaceWebServiceOrdersClient.OrderItems["111-1"] = new List<OrderItem> { new OrderItem { SellerSKU = "SKU-1" }, new OrderItem { SellerSKU = "SKU-2" } };
        }

        private static MWSOrdersAPIManager NewManager(LogManagerType logManager = null)
        {
            return new MWSOrdersAPIManager("key", "secret", "TestApp", "04.00.000", SellerId, MarketplaceEnum.US, new List<string> { UsMarketplaceId }, logManager);
        }

        [Fact]
        public void ListOrders_FollowsNextTokenAndLogsTheCall()
        {
            // A fresh folder for each run, so the Single below sees only this call's log file.
            string logFolder = Path.Combine(Path.GetTempPath(), "MWSOrdersAPIManagerTests", Guid.NewGuid().ToString("N"));
            MWSOrdersAPIManager manager = NewManager(new LogManagerType(Path.Combine(logFolder, "log.txt"), true));

            ListOrdersResponse first = manager.ListOrders(null, null, DateTime.UtcNow.AddDays(-1), null);
            ListOrdersByNextTokenResponse next = manager.ListOrdersByNextToken(first.ListOrdersResult.NextToken);

            Assert.Equal(100, first.ListOrdersResult.Orders.Count);
            Assert.Equal("111-101", next.ListOrdersByNextTokenResult.Orders.Single().AmazonOrderId);
            Assert.False(next.ListOrdersByNextTokenResult.IsSetNextToken());
            // The log file name holds marketplace, seller id and call name, and ends in _OK for a
            // successful call; 111-100 is the last order of the first page, so the file holds the
            // whole response.
            string log = Directory.GetFiles(logFolder, "US_" + SellerId + "_ListOrders_dt_*_OK.txt").Single();
            Assert.Contains("111-100", File.ReadAllText(log));
        }

        [Fact]
        public void ListOrderItems_ReturnsTheOrdersItems()
        {
            ListOrderItemsResponse response = NewManager().ListOrderItems("111-1");

            Assert.Equal(new[] { "SKU-1", "SKU-2" }, response.ListOrderItemsResult.OrderItems.Select(i => i.SellerSKU));
        }

        [Fact]
        public void GetOrder_ReturnsTheGivenOrders()
        {
            GetOrderResponse response = NewManager().GetOrder(new List<string> { "111-2", "111-3" });

            Assert.Equal(new[] { "111-2", "111-3" }, response.GetOrderResult.Orders.Select(o => o.AmazonOrderId));
        }

        [Fact]
        public void ServiceErrorsAreRethrown()
        {
            MWSOrdersAPIManager manager = NewManager();

            // Without CreatedAfter or LastUpdatedAfter the service refuses the request.
            MarketplaceWebServiceOrdersException ex = Assert.Throws<MarketplaceWebServiceOrdersException>(() => manager.ListOrders(null, null, null, null));
            // The error code of the service's answer is kept on the exception.
            Assert.Equal("MissingParameter", ex.ErrorCode);
            Assert.Throws<MarketplaceWebServiceOrdersException>(() => manager.ListOrdersByNextToken("no-such-token"));
            Assert.Throws<MarketplaceWebServiceOrdersException>(() => manager.ListOrderItems("999-unknown"));
        }
    }
}
