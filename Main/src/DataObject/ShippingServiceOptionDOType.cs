/*
 * Holds one shipping service as settable properties with no logic. IsDomestic is the only
 * non-nullable member, so it reads false when unset.
 */
using Common.DataObject;
using System;

namespace Main.DataObject
{
    /// <summary>
    /// One shipping service offered by a listing, domestic or international.
    /// </summary>
    public class ShippingServiceOptionDOType : BaseDOType
    {
        public bool IsDomestic { get; set; }
        public bool? ExpeditedService { get; set; }
        public bool? FreeShipping { get; set; }
        public double? ShippingInsuranceCost { get; set; }
        public string ShippingService { get; set; }
        public double? ShippingServiceAdditionalCost { get; set; }
        public double? ShippingServiceCost { get; set; }
        public int? ShippingServicePriority { get; set; }
        public double? ShippingSurcharge { get; set; }
        /// <summary>
        /// ShippingTimeMin and ShippingTimeMax form a range, and nothing here checks that min is no
        /// greater than max.
        /// </summary>
        public int? ShippingTimeMax { get; set; }
        public int? ShippingTimeMin { get; set; }
        public string ShipToLocation { get; set; }
    }
}
