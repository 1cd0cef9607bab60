using Common.DataObject;
using System;

namespace Main.DataObject
{
    /// <summary>
    /// One sale in the consignor sales report: the sale, its amounts, the buyer, the consignor and
    /// the commission worked out for it. The Original... members keep the loaded values so that
    /// changes can be told apart.
    /// </summary>
    public class SaleReportItemDO : BaseDOType
    {
        public string OrderLineItemID { get; set; }
        public string ItemID { get; set; }
        public string TransactionID { get; set; }
        public string OrderID { get; set; }
        public DateTime SaleDate { get; set; }
        public string ListingSiteID { get; set; }
        public string TransactionCurrency { get; set; }
        public int Quantity { get; set; }
        public double OrderSubTotal { get; set; }
        public double ItemCost { get; set; }
        public double OriginalItemCost { get; set; }
        public double CMP_ShippingServiceCost { get; set; }
        public double CMP_SalesTaxAmount { get; set; }
        public double CMP_AdjustmentAmount { get; set; }
        public double CMP_TotaleBayFees { get; set; }
        public double CMP_PayPalFees { get; set; }
        public double CMP_FinalValueFee { get; set; }
        public double CMP_HandlingCostToSeller { get; set; }
        public double Original_CMP_HandlingCostToSeller { get; set; }
        public double CMP_ShippingCostToSeller { get; set; }
        public double Original_CMP_ShippingCostToSeller { get; set; }
        public bool IsConsignorSale { get; set; }
        public long ConsignorID { get; set; }
        public long OriginalConsignorID { get; set; }
        public string ConsignorName { get; set; }
        public bool IsConsignorPaid { get; set; }
        public bool OriginalIsConsignorPaid { get; set; }
        public string CheckoutStatus_Status { get; set; }
        public string Name { get; set; }
        public string Street { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string CityName { get; set; }
        public string StateOrProvince { get; set; }
        public string CountryName { get; set; }
        public string PostalCode { get; set; }
        public string Phone { get; set; }
        public string BuyerEmailAddress { get; set; }
        public string ItemTitle { get; set; }
        public string SKU { get; set; }
        public long ConsignorPolicyID { get; set; }
        public long OriginalConsignorPolicyID { get; set; }
        public string PolicyName { get; set; }
        public double? AmountToChargeForEachListing { get; set; }
        public string PolicyType { get; set; }
        public double PercentOrAmount { get; set; }
        public double AdditionalAmountToChargeForPercentBasedSlabRate { get; set; }
        public double ConsignorCommission { get; set; }
        public double SaleAmountUsedForCalculatingCommission { get; set; }
        public double AmountPayableToConsignor { get; set; }
        public int NumTimesListed { get; set; }
        public bool IsDirty { get; set; }

        /// <summary>
        /// What the buyer paid for the item and its shipping, taxes left out.
        /// </summary>
        public double TotalInExcludingTaxes
        {
            get { return this.OrderSubTotal + this.CMP_ShippingServiceCost; }
        }

        /// <summary>
        /// The expenses of the sale: eBay and PayPal fees and the seller's handling and shipping
        /// costs.
        /// </summary>
        public double TotalOut
        {
            get
            {
                return this.CMP_TotaleBayFees + this.CMP_PayPalFees + this.CMP_HandlingCostToSeller
                    + this.CMP_ShippingCostToSeller;
            }
        }
    }
}
