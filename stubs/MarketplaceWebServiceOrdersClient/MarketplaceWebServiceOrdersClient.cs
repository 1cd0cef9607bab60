// Stand-in for Amazon's MWS Orders client library (MarketplaceWebServiceOrders client and config): the service's orders are held in memory; nothing goes over the network.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MarketplaceWebServiceOrders.Model;
using MWSClientCsRuntime;

namespace MarketplaceWebServiceOrders
{
    public interface MarketplaceWebServiceOrders
    {
        ListOrdersResponse ListOrders(ListOrdersRequest request);
        ListOrdersByNextTokenResponse ListOrdersByNextToken(ListOrdersByNextTokenRequest request);
        ListOrderItemsResponse ListOrderItems(ListOrderItemsRequest request);
        ListOrderItemsByNextTokenResponse ListOrderItemsByNextToken(ListOrderItemsByNextTokenRequest request);
        GetOrderResponse GetOrder(GetOrderRequest request);
        GetServiceStatusResponse GetServiceStatus(GetServiceStatusRequest request);
    }

    public class MarketplaceWebServiceOrdersConfig
    {
        public string ServiceURL { get; set; }
    }

    /// <summary>
    /// Answers from the orders put in Orders (by seller id) and the items put in OrderItems (by
    /// Amazon order id). All clients of the process share them, as they would share the service.
    /// Lists come 100 entries a page; a NextToken leads to the rest.
    /// </summary>
    public class MarketplaceWebServiceOrdersClient : MarketplaceWebServiceOrders
    {
        private const int MaxResultsPerPage = 100;
        private const int MaxAmazonOrderIds = 50;

        public static readonly Dictionary<string, List<Order>> Orders = new Dictionary<string, List<Order>>();
        public static readonly Dictionary<string, List<OrderItem>> OrderItems = new Dictionary<string, List<OrderItem>>();

        private static readonly Dictionary<string, List<Order>> orderPages = new Dictionary<string, List<Order>>();
        private static readonly Dictionary<string, List<OrderItem>> itemPages = new Dictionary<string, List<OrderItem>>();

        /// <summary>
        /// The keys, application name, version and config are all ignored: no request is signed or
        /// sent, and any key is accepted.
        /// </summary>
        public MarketplaceWebServiceOrdersClient(string accessKey, string secretKey, string applicationName, string applicationVersion, MarketplaceWebServiceOrdersConfig config)
        {
        }

        public ListOrdersResponse ListOrders(ListOrdersRequest request)
        {
            // No throttling is applied, so any number of calls succeeds; the real service answers
            // RequestThrottled once a seller's request quota runs out.
            lock (Orders)
            {
                // Giving both CreatedAfter and LastUpdatedAfter is accepted here and filters on
                // both dates; the real service refuses a request that sets both.
                if (!request.IsSetCreatedAfter() && !request.IsSetLastUpdatedAfter())
                {
                    throw Error("Either CreatedAfter or LastUpdatedAfter must be specified.", "MissingParameter");
                }
                if (request.MarketplaceId == null || request.MarketplaceId.Count == 0)
                {
                    throw Error("MarketplaceId must be specified.", "MissingParameter");
                }
                // Only marketplace and date filters are applied; the real ListOrders also narrows
                // by OrderStatus, FulfillmentChannel and similar parameters, and none of those has
                // any effect here.
                List<Order> found = SellerOrders(request.SellerId).Where(o => request.MarketplaceId.Contains(o.MarketplaceId)
                    && (!request.IsSetCreatedAfter() || o.PurchaseDate >= request.CreatedAfter)
                    && (!request.IsSetCreatedBefore() || o.PurchaseDate < request.CreatedBefore)
                    && (!request.IsSetLastUpdatedAfter() || o.LastUpdateDate >= request.LastUpdatedAfter)
                    && (!request.IsSetLastUpdatedBefore() || o.LastUpdateDate < request.LastUpdatedBefore)).ToList();

                ListOrdersResult result = new ListOrdersResult();
                string nextToken;
                result.Orders = Page(orderPages, found, out nextToken);
                result.NextToken = nextToken;
                return new ListOrdersResponse { ListOrdersResult = result };
            }
        }

        public ListOrdersByNextTokenResponse ListOrdersByNextToken(ListOrdersByNextTokenRequest request)
        {
            lock (Orders)
            {
                ListOrdersByNextTokenResult result = new ListOrdersByNextTokenResult();
                string nextToken;
                result.Orders = NextPage(orderPages, request.NextToken, out nextToken);
                result.NextToken = nextToken;
                return new ListOrdersByNextTokenResponse { ListOrdersByNextTokenResult = result };
            }
        }

        public ListOrderItemsResponse ListOrderItems(ListOrderItemsRequest request)
        {
            lock (Orders)
            {
                if (!SellerOrders(request.SellerId).Any(o => o.AmazonOrderId == request.AmazonOrderId))
                {
                    throw Error("Invalid AmazonOrderId: " + request.AmazonOrderId, "InvalidParameterValue");
                }
                List<OrderItem> items;
                OrderItems.TryGetValue(request.AmazonOrderId, out items);

                ListOrderItemsResult result = new ListOrderItemsResult();
                string nextToken;
                result.OrderItems = Page(itemPages, items ?? new List<OrderItem>(), out nextToken);
                result.NextToken = nextToken;
                return new ListOrderItemsResponse { ListOrderItemsResult = result };
            }
        }

        public ListOrderItemsByNextTokenResponse ListOrderItemsByNextToken(ListOrderItemsByNextTokenRequest request)
        {
            lock (Orders)
            {
                ListOrderItemsByNextTokenResult result = new ListOrderItemsByNextTokenResult();
                string nextToken;
                result.OrderItems = NextPage(itemPages, request.NextToken, out nextToken);
                result.NextToken = nextToken;
                return new ListOrderItemsByNextTokenResponse { ListOrderItemsByNextTokenResult = result };
            }
        }

        public GetOrderResponse GetOrder(GetOrderRequest request)
        {
            lock (Orders)
            {
                if (request.AmazonOrderId == null || request.AmazonOrderId.Count == 0 || request.AmazonOrderId.Count > MaxAmazonOrderIds)
                {
                    throw Error("From 1 to " + MaxAmazonOrderIds + " AmazonOrderId values must be specified.", "InvalidParameterValue");
                }
                GetOrderResult result = new GetOrderResult();
                result.Orders = SellerOrders(request.SellerId).Where(o => request.AmazonOrderId.Contains(o.AmazonOrderId)).ToList();
                return new GetOrderResponse { GetOrderResult = result };
            }
        }

        /// <summary>
        /// The service held in this process is always up.
        /// </summary>
        public GetServiceStatusResponse GetServiceStatus(GetServiceStatusRequest request)
        {
            GetServiceStatusResult result = new GetServiceStatusResult { Status = "GREEN", Timestamp = DateTime.UtcNow };
            return new GetServiceStatusResponse { GetServiceStatusResult = result };
        }

        private static List<Order> SellerOrders(string sellerId)
        {
            List<Order> orders;
            return sellerId != null && Orders.TryGetValue(sellerId, out orders) ? orders : new List<Order>();
        }

        /// <summary>
        /// Returns the first page of entries and keeps the rest under a new NextToken.
        /// </summary>
        private static List<T> Page<T>(Dictionary<string, List<T>> pages, List<T> entries, out string nextToken)
        {
            nextToken = null;
            if (entries.Count <= MaxResultsPerPage)
            {
                return entries.ToList();
            }
            nextToken = Guid.NewGuid().ToString("N");
            pages.Add(nextToken, entries.GetRange(MaxResultsPerPage, entries.Count - MaxResultsPerPage));
            return entries.GetRange(0, MaxResultsPerPage);
        }

        private static List<T> NextPage<T>(Dictionary<string, List<T>> pages, string token, out string nextToken)
        {
            List<T> rest;
            if (token == null || !pages.TryGetValue(token, out rest))
            {
                throw Error("Invalid NextToken: " + token, "InvalidParameterValue");
            }
            pages.Remove(token);
            return Page(pages, rest, out nextToken);
        }

        /// <summary>
        /// The orders library's exception, MarketplaceWebServiceOrdersException, is a file of the
        /// wrappers' assembly (MarketplaceWebServiceOrders), which references this one, so the error
        /// is raised as that type found by name.
        /// </summary>
        private static Exception Error(string message, string errorCode)
        {
            ResponseHeaderMetadata rhmd = new ResponseHeaderMetadata(Guid.NewGuid().ToString(), DateTime.UtcNow);
            Type exceptionType = Type.GetType("MarketplaceWebServiceOrders.MarketplaceWebServiceOrdersException, MarketplaceWebServiceOrders");
            if (exceptionType == null)
            {
                return new MwsException((int)HttpStatusCode.BadRequest, message, errorCode, "Sender", null, rhmd);
            }
            return (Exception)Activator.CreateInstance(exceptionType, message, HttpStatusCode.BadRequest, errorCode, "Sender", rhmd.RequestId, null, rhmd);
        }
    }
}
