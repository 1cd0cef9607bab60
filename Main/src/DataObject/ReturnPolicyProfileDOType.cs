/*
 * Holds a listing's return policy as nine string properties with no logic. Each option is kept as
 * text and is not checked here against any fixed set of choices.
 */
using Common.DataObject;

namespace Main.DataObject
{
    /// <summary>
    /// The return policy of a listing as eBay gives it.
    /// </summary>
    public class ReturnPolicyProfileDOType : BaseDOType
    {
        public string Description { get; set; }
        public string RefundOption { get; set; }
        public string ReturnsAcceptedOption { get; set; }
        public string ReturnsWithinOption { get; set; }
        public string ShippingCostPaidByOption { get; set; }
        public string WarrantyDurationOption { get; set; }
        public string WarrantyOfferedOption { get; set; }
        public string WarrantyTypeOption { get; set; }
        public string RestockingFeeValueOption { get; set; }
    }
}
