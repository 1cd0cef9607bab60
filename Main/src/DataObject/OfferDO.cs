/*
 * Holds one bid or offer as settable properties with no logic. Values that may be absent are
 * nullable, so a missing bid, quantity or time stays null rather than 0.
 */
using Common.DataObject;
using System;

namespace Main.DataObject
{
    /// <summary>
    /// A bid or offer on an item.
    /// </summary>
    public class OfferDO : BaseDOType
    {
        public string ItemID { get; set; }
        public string UserID { get; set; }
        public string Action { get; set; }
        public string Currency { get; set; }
        /// <summary>
        /// MaxBid, HighestBid and ConvertedPrice are doubles, so amounts carry binary
        /// floating-point rounding.
        /// </summary>
        public double? MaxBid { get; set; }
        public int? Quantity { get; set; }
        public bool? SecondChanceEnabled { get; set; }
        public DateTime? TimeBid { get; set; }
        public double? HighestBid { get; set; }
        public double? ConvertedPrice { get; set; }
    }
}
