// Stand-in for the model of Amazon's MWS Orders client library (MarketplaceWebServiceOrders.Model): the requests, answers, orders and items the wrappers and Main use.
using System;
using System.Collections.Generic;
using MWSClientCsRuntime;

namespace MarketplaceWebServiceOrders.Model
{
    public class ResponseHeaderMetadata : MwsResponseHeaderMetadata
    {
        public ResponseHeaderMetadata(string requestId, DateTime timestamp)
            : base(requestId, timestamp)
        { }

        public ResponseHeaderMetadata(MwsResponseHeaderMetadata rhmd)
            : base(rhmd)
        { }
    }

    #region Requests

    /// <summary>
    /// The library's ListOrdersRequest also takes filters such as OrderStatus, FulfillmentChannel
    /// and MaxResultsPerPage, and its model classes offer fluent With... setters; this stub has
    /// only the members shown.
    /// </summary>
    public class ListOrdersRequest
    {
        private DateTime? _createdAfter;
        private DateTime? _createdBefore;
        private DateTime? _lastUpdatedAfter;
        private DateTime? _lastUpdatedBefore;

        public string SellerId { get; set; }
        public List<string> MarketplaceId { get; set; }
        public DateTime CreatedAfter { get { return _createdAfter.GetValueOrDefault(); } set { _createdAfter = value; } }
        public DateTime CreatedBefore { get { return _createdBefore.GetValueOrDefault(); } set { _createdBefore = value; } }
        public DateTime LastUpdatedAfter { get { return _lastUpdatedAfter.GetValueOrDefault(); } set { _lastUpdatedAfter = value; } }
        public DateTime LastUpdatedBefore { get { return _lastUpdatedBefore.GetValueOrDefault(); } set { _lastUpdatedBefore = value; } }

        public bool IsSetCreatedAfter() { return _createdAfter.HasValue; }
        public bool IsSetCreatedBefore() { return _createdBefore.HasValue; }
        public bool IsSetLastUpdatedAfter() { return _lastUpdatedAfter.HasValue; }
        public bool IsSetLastUpdatedBefore() { return _lastUpdatedBefore.HasValue; }
    }

    public class ListOrdersByNextTokenRequest
    {
        public string SellerId { get; set; }
        public string NextToken { get; set; }
    }

    public class ListOrderItemsRequest
    {
        public string SellerId { get; set; }
        public string AmazonOrderId { get; set; }
    }

    public class ListOrderItemsByNextTokenRequest
    {
        public string SellerId { get; set; }
        public string NextToken { get; set; }
    }

    public class GetOrderRequest
    {
        public string SellerId { get; set; }
        public List<string> AmazonOrderId { get; set; }
    }

    public class GetServiceStatusRequest
    {
        public string SellerId { get; set; }
    }

    #endregion

    #region Responses

    /// <summary>
    /// The library's response classes also carry ResponseMetadata and ResponseHeaderMetadata, which
    /// hold the request id, timestamp and quota figures; these stub responses hold only their
    /// result.
    /// </summary>
    public class ListOrdersResponse
    {
        public ListOrdersResult ListOrdersResult { get; set; }
        public bool IsSetListOrdersResult() { return ListOrdersResult != null; }
    }

    public class ListOrdersResult
    {
        public List<Order> Orders { get; set; }
        public string NextToken { get; set; }
        public bool IsSetOrders() { return Orders != null && Orders.Count > 0; }
        public bool IsSetNextToken() { return NextToken != null; }
    }

    public class ListOrdersByNextTokenResponse
    {
        public ListOrdersByNextTokenResult ListOrdersByNextTokenResult { get; set; }
        public bool IsSetListOrdersByNextTokenResult() { return ListOrdersByNextTokenResult != null; }
    }

    public class ListOrdersByNextTokenResult
    {
        public List<Order> Orders { get; set; }
        public string NextToken { get; set; }
        public bool IsSetOrders() { return Orders != null && Orders.Count > 0; }
        public bool IsSetNextToken() { return NextToken != null; }
    }

    public class ListOrderItemsResponse
    {
        public ListOrderItemsResult ListOrderItemsResult { get; set; }
        public bool IsSetListOrderItemsResult() { return ListOrderItemsResult != null; }
    }

    public class ListOrderItemsResult
    {
        public List<OrderItem> OrderItems { get; set; }
        public string NextToken { get; set; }
        public bool IsSetOrderItems() { return OrderItems != null && OrderItems.Count > 0; }
        public bool IsSetNextToken() { return NextToken != null; }
    }

    public class ListOrderItemsByNextTokenResponse
    {
        public ListOrderItemsByNextTokenResult ListOrderItemsByNextTokenResult { get; set; }
        public bool IsSetListOrderItemsByNextTokenResult() { return ListOrderItemsByNextTokenResult != null; }
    }

    public class ListOrderItemsByNextTokenResult
    {
        public List<OrderItem> OrderItems { get; set; }
        public string NextToken { get; set; }
        public bool IsSetOrderItems() { return OrderItems != null && OrderItems.Count > 0; }
        public bool IsSetNextToken() { return NextToken != null; }
    }

    public class GetOrderResponse
    {
        public GetOrderResult GetOrderResult { get; set; }
        public bool IsSetGetOrderResult() { return GetOrderResult != null; }
    }

    public class GetOrderResult
    {
        public List<Order> Orders { get; set; }
        public bool IsSetOrders() { return Orders != null && Orders.Count > 0; }
    }

    public class GetServiceStatusResponse
    {
        public GetServiceStatusResult GetServiceStatusResult { get; set; }
    }

    /// <summary>
    /// The library's GetServiceStatusResult also carries a MessageId and a list of Messages; this
    /// stub keeps only Status and Timestamp.
    /// </summary>
    public class GetServiceStatusResult
    {
        public string Status { get; set; }
        public DateTime Timestamp { get; set; }
    }

    #endregion

    #region Orders and items

    public class Order
    {
        private DateTime? _purchaseDate;
        private DateTime? _lastUpdateDate;
        private DateTime? _earliestShipDate;
        private DateTime? _latestShipDate;
        private DateTime? _earliestDeliveryDate;
        private DateTime? _latestDeliveryDate;

        public string AmazonOrderId { get; set; }
        public string SellerOrderId { get; set; }
        public DateTime PurchaseDate { get { return _purchaseDate.GetValueOrDefault(); } set { _purchaseDate = value; } }
        public DateTime LastUpdateDate { get { return _lastUpdateDate.GetValueOrDefault(); } set { _lastUpdateDate = value; } }
        public string OrderStatus { get; set; }
        public string FulfillmentChannel { get; set; }
        public string SalesChannel { get; set; }
        public string OrderChannel { get; set; }
        public string ShipServiceLevel { get; set; }
        public Address ShippingAddress { get; set; }
        public Money OrderTotal { get; set; }
        public decimal NumberOfItemsShipped { get; set; }
        public decimal NumberOfItemsUnshipped { get; set; }
        public string PaymentMethod { get; set; }
        public string MarketplaceId { get; set; }
        public string BuyerEmail { get; set; }
        public string BuyerName { get; set; }
        public string ShipmentServiceLevelCategory { get; set; }
        public bool ShippedByAmazonTFM { get; set; }
        public string TFMShipmentStatus { get; set; }
        public string CbaDisplayableShippingLabel { get; set; }
        public string OrderType { get; set; }
        public DateTime EarliestShipDate { get { return _earliestShipDate.GetValueOrDefault(); } set { _earliestShipDate = value; } }
        public DateTime LatestShipDate { get { return _latestShipDate.GetValueOrDefault(); } set { _latestShipDate = value; } }
        public DateTime EarliestDeliveryDate { get { return _earliestDeliveryDate.GetValueOrDefault(); } set { _earliestDeliveryDate = value; } }
        public DateTime LatestDeliveryDate { get { return _latestDeliveryDate.GetValueOrDefault(); } set { _latestDeliveryDate = value; } }
        public bool IsBusinessOrder { get; set; }
        public string PurchaseOrderNumber { get; set; }
        public bool IsPrime { get; set; }
        public bool IsPremiumOrder { get; set; }

        public bool IsSetPurchaseDate() { return _purchaseDate.HasValue; }
        public bool IsSetLastUpdateDate() { return _lastUpdateDate.HasValue; }
        public bool IsSetEarliestShipDate() { return _earliestShipDate.HasValue; }
        public bool IsSetLatestShipDate() { return _latestShipDate.HasValue; }
        public bool IsSetEarliestDeliveryDate() { return _earliestDeliveryDate.HasValue; }
        public bool IsSetLatestDeliveryDate() { return _latestDeliveryDate.HasValue; }
    }

    public class Address
    {
        public string Name { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string District { get; set; }
        public string StateOrRegion { get; set; }
        public string PostalCode { get; set; }
        public string CountryCode { get; set; }
        public string Phone { get; set; }
    }

    public class Money
    {
        public string CurrencyCode { get; set; }
        public string Amount { get; set; }
    }

    public class OrderItem
    {
        public string ASIN { get; set; }
        public string SellerSKU { get; set; }
        public string OrderItemId { get; set; }
        public BuyerCustomizedInfoDetail BuyerCustomizedInfo { get; set; }
        public string Title { get; set; }
        public decimal QuantityOrdered { get; set; }
        public decimal QuantityShipped { get; set; }
        public PointsGrantedDetail PointsGranted { get; set; }
        public Money ItemPrice { get; set; }
        public Money ShippingPrice { get; set; }
        public Money GiftWrapPrice { get; set; }
        public Money ItemTax { get; set; }
        public Money ShippingTax { get; set; }
        public Money GiftWrapTax { get; set; }
        public Money ShippingDiscount { get; set; }
        public Money PromotionDiscount { get; set; }
        public List<string> PromotionIds { get; set; }
        public Money CODFee { get; set; }
        public Money CODFeeDiscount { get; set; }
        public string GiftMessageText { get; set; }
        public string GiftWrapLevel { get; set; }
        public InvoiceData InvoiceData { get; set; }
        public string ConditionNote { get; set; }
        public string ConditionId { get; set; }
        public string ConditionSubtypeId { get; set; }
        public string ScheduledDeliveryStartDate { get; set; }
        public string ScheduledDeliveryEndDate { get; set; }
        public string PriceDesignation { get; set; }

        public bool IsSetScheduledDeliveryStartDate() { return ScheduledDeliveryStartDate != null; }
        public bool IsSetScheduledDeliveryEndDate() { return ScheduledDeliveryEndDate != null; }
    }

    public class BuyerCustomizedInfoDetail
    {
        public string CustomizedURL { get; set; }
    }

    public class PointsGrantedDetail
    {
        public decimal PointsNumber { get; set; }
        public Money PointsMonetaryValue { get; set; }
    }

    public class InvoiceData
    {
        public string InvoiceRequirement { get; set; }
        public string BuyerSelectedInvoiceCategory { get; set; }
        public string InvoiceTitle { get; set; }
        public string InvoiceInformation { get; set; }
    }

    #endregion
}
