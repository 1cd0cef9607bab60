/*
 * Holds one sale as eBay reports it, flattened into settable properties, together with the
 * consignor, consignor policy and listing site attached to it. Prefixes with an underscore
 * (Status_, Taxes_, Variation_, FeedbackLeft_ and others) flatten nested parts of the sale into
 * single members. The only computed member is TotalTransactionPrice, which multiplies the unit
 * price by the quantity bought.
 */
using Common.DataObject;
using System;
using eBayAPIManager.ebaySvc;

namespace Main.DataObject
{
    /// <summary>
    /// A sale (transaction) as eBay gives it, with the consignor of the listing sold.
    /// </summary>
    public class TransactionDOType : BaseDOType
    {
        public string OrderID { get; set; }
        public string OrderLineItemID { get; set; }
        public string ItemID { get; set; }
        public string TransactionID { get; set; }
        /// <summary>
        /// Like the other amounts, these costs are nullable doubles. A missing amount reads as null
        /// rather than 0, and sums of them carry floating-point rounding.
        /// </summary>
        public double? ActualHandlingCost { get; set; }
        public double? ActualShippingCost { get; set; }
        public double? AdjustmentAmount { get; set; }
        public double? AmountPaid { get; set; }
        public bool? BestOfferSale { get; set; }
        public string BuyerCheckoutMessage { get; set; }
        public double? BuyerGuaranteePrice { get; set; }
        public string BuyerPaidStatus { get; set; }
        public double? ConvertedAdjustmentAmount { get; set; }
        public double? ConvertedAmountPaid { get; set; }
        public double? ConvertedTransactionPrice { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string DepositType { get; set; }
        public bool? FeedbackLeft { get; set; }
        public string FeedbackLeft_CommentText { get; set; }
        public string FeedbackLeft_CommentType { get; set; }
        public bool? FeedbackReceived { get; set; }
        public string FeedbackReceived_CommentText { get; set; }
        public string FeedbackReceived_CommentType { get; set; }
        public double? FinalValueFee { get; set; }
        public bool? IntangibleItem { get; set; }
        public DateTime? InvoiceSentTime { get; set; }
        public bool? IsMultiLegShipping { get; set; }
        public string LCRP_ProStoresStoreName { get; set; }
        public string LCRP_SellerThirdPartyUsername { get; set; }
        public string PaisaPayID { get; set; }
        public string PayPalEmailAddress { get; set; }
        public string Platform { get; set; }
        /// <summary>
        /// QuantityPurchased is a factor of TotalTransactionPrice, so a null quantity makes that
        /// total null.
        /// </summary>
        public int? QuantityPurchased { get; set; }
        public double? RefundAmount { get; set; }
        public bool? SellerContactBuyerByEmail { get; set; }
        public string SellerPaidStatus { get; set; }
        public string ShipmentTrackingDetails { get; set; }
        public bool? Status_BuyerSelectedShipping { get; set; }
        public string Status_CheckoutStatus { get; set; }
        public string Status_CompleteStatus { get; set; }
        public string Status_eBayPaymentStatus { get; set; }
        public bool? Status_IntegratedMerchantCreditCardEnabled { get; set; }
        public DateTime? Status_LastTimeModified { get; set; }
        public string Status_PaymentHoldStatus { get; set; }
        public string Status_PaymentMethodUsed { get; set; }
        public double? Taxes_TotalTaxAmount { get; set; }
        public double? TotalPrice { get; set; }
        public double? TransactionPrice { get; set; }
        /// <summary>
        /// TransactionSiteID and ListingSiteID are separate members, so one sale can hold different
        /// sites for the sale and for its listing.
        /// </summary>
        public SiteCodeType? TransactionSiteID { get; set; }
        public string UnpaidItem_Status { get; set; }
        public string UnpaidItem_Type { get; set; }
        public int? Variation_Quantity { get; set; }
        public string Variation_SKU { get; set; }
        public double? Variation_StartPrice { get; set; }
        public double? Variation_UnitCost { get; set; }
        public int? Variation_UnitsAvailable { get; set; }
        public string BuyerEmailAddress { get; set; }
        /// <summary>
        /// ConsignorID and ConsignorPolicyID are nullable and stay null when no consignor is
        /// attached.
        /// </summary>
        public long? ConsignorID { get; set; }
        public long? ConsignorPolicyID { get; set; }
        public SiteCodeType? ListingSiteID { get; set; }
        public string CFNamesAndValues { get; set; }

        /// <summary>
        /// The price of the whole quantity bought.
        /// </summary>
        public double? TotalTransactionPrice
        {
            // Nullable arithmetic is lifted: if TransactionPrice or QuantityPurchased is null, the
            // result is null, not 0. Otherwise the int quantity is converted to double, so a price
            // of 12.5 and a quantity of 3 give 37.5. The value is worked out on each read, so it
            // follows later changes to either member.
            get { return this.TransactionPrice * this.QuantityPurchased; }
        }
    }
}
