/*
 * Holds a listing's shipping settings as flat properties, with its per-service options in a list
 * of ShippingServiceOptionDOType. Prefixes such as CalculatedShippingRate_, InsuranceDetails_ and
 * SalesTax_ group members that belong together. Every value is nullable or a string, so an unset
 * setting stays null.
 */
using Common.DataObject;
using System;
using System.Collections.Generic;

namespace Main.DataObject
{
    /// <summary>
    /// The shipping details of a listing with its shipping services.
    /// </summary>
    public class ShippingProfileDOType : BaseDOType
    {
        public double? CalculatedShippingRate_InternationalPackagingHandlingCosts { get; set; }
        public string CalculatedShippingRate_MeasurementUnit { get; set; }
        public string CalculatedShippingRate_OriginatingPostalCode { get; set; }
        public double? CalculatedShippingRate_PackagingHandlingCosts { get; set; }
        public bool? CalculatedShippingRate_ShippingIrregular { get; set; }
        public double? CODCost { get; set; }
        public string ExcludeShipToLocation { get; set; }
        public bool? GlobalShipping { get; set; }
        public double? InsuranceDetails_InsuranceFee { get; set; }
        public string InsuranceDetails_InsuranceOption { get; set; }
        public double? InternationalInsuranceDetails_InsuranceFee { get; set; }
        public string InternationalInsuranceDetails_InsuranceOption { get; set; }
        public bool? InternationalPromotionalShippingDiscount { get; set; }
        public string InternationalShippingDiscountProfileID { get; set; }
        public string PaymentInstructions { get; set; }
        public bool? PromotionalShippingDiscount { get; set; }
        public double? SalesTax_SalesTaxPercent { get; set; }
        public string SalesTax_SalesTaxState { get; set; }
        public bool? SalesTax_ShippingIncludedInTax { get; set; }
        public string ShippingDiscountProfileID { get; set; }
        public string ShippingType { get; set; }
        public string ShipToLocation { get; set; }
        /// <summary>
        /// Nothing here creates the list, so it is null until a caller assigns one, and code
        /// reading it must allow for null. Domestic and international services share this list and
        /// are told apart by each option's IsDomestic.
        /// </summary>
        public List<ShippingServiceOptionDOType> ShippingServiceOptions { get; set; }
    }
}
