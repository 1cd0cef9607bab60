/*
 * Turns the shipping details of auction listings into shipping profile records, returned in a
 * dictionary keyed by ItemID. One static method walks the items in order and creates a profile for
 * each listing that has ShippingDetails. It copies calculated-rate, COD, exclusion, insurance,
 * discount, sales tax and location data onto that profile, then appends the domestic and then the
 * international service options. Location arrays become comma-joined strings, and the one
 * StringBuilder variable is reassigned before each list, so nothing carries over between lists or
 * listings.
 */
using System.Collections.Generic;
using Main.DataObject;
using eBayAPIManager.ebaySvc;
using Common;
using System.Text;

namespace Main.DatabaseManager {
    /// <summary>
    /// Builds shipping profiles keyed by ItemID, with domestic and international service options.
    /// </summary>
    public class eBayListingShippingProfileBuilderType {
        //Creates an IDictionary built from a list of eBay ItemTypes
        public static IDictionary<string, ShippingProfileDOType> CreateListingShippingProfileDOs(ItemType[] items) {
            // Capacity is the full item count, which is an upper bound, since listings without
            // ShippingDetails add nothing. A null items array fails here with
            // NullReferenceException before any work is done.
            IDictionary<string, ShippingProfileDOType> itemsDictionary = new Dictionary<string, ShippingProfileDOType>(items.Length);
            // This first builder is never appended to; every list below assigns a new one before
            // use.
            StringBuilder sb = new StringBuilder();
            foreach (ItemType item in items) {
                if (item.ShippingDetails == null)
                    continue;
                // Each profile starts from the type's own defaults, and its fields change only
                // where the listing provides a value or where a field is copied unguarded.
                ShippingProfileDOType shippingProfileDO = new ShippingProfileDOType();
                // Listings without ShippingDetails get no entry. A duplicate ItemID makes Add
                // throw.
                itemsDictionary.Add(item.ItemID, shippingProfileDO);
                // Value fields are copied only when their Specified flag is set. Otherwise the
                // profile keeps its own default instead of the proxy's default.
                if (item.ShippingDetails.CalculatedShippingRate != null) {
                    // Amount fields are guarded by a null check rather than a Specified flag, and
                    // only the amount's Value is kept; its currency is not copied into the
                    // profile.
                    if (item.ShippingDetails.CalculatedShippingRate.InternationalPackagingHandlingCosts != null) {
                        shippingProfileDO.CalculatedShippingRate_InternationalPackagingHandlingCosts = item.ShippingDetails.CalculatedShippingRate.InternationalPackagingHandlingCosts.Value;
                    }
                    if (item.ShippingDetails.CalculatedShippingRate.MeasurementUnitSpecified == true) {
                        // Enum values are stored as the member's name through ToString, so the
                        // profile holds text rather than the enum type.
                        shippingProfileDO.CalculatedShippingRate_MeasurementUnit = item.ShippingDetails.CalculatedShippingRate.MeasurementUnit.ToString();
                    }
                    // Reference fields such as the postal code are copied without any guard, so a
                    // null in the listing overwrites the profile's default with null.
                    shippingProfileDO.CalculatedShippingRate_OriginatingPostalCode = item.ShippingDetails.CalculatedShippingRate.OriginatingPostalCode;
                    if (item.ShippingDetails.CalculatedShippingRate.PackagingHandlingCosts != null) {
                        shippingProfileDO.CalculatedShippingRate_PackagingHandlingCosts = item.ShippingDetails.CalculatedShippingRate.PackagingHandlingCosts.Value;
                    }
                    // A false ShippingIrregular is still copied when it is flagged as specified;
                    // only an unspecified flag leaves the profile's default.
                    if (item.ShippingDetails.CalculatedShippingRate.ShippingIrregularSpecified == true) {
                        shippingProfileDO.CalculatedShippingRate_ShippingIrregular = item.ShippingDetails.CalculatedShippingRate.ShippingIrregular;
                    }
                }
                if (item.ShippingDetails.CODCost != null) {
                    shippingProfileDO.CODCost = item.ShippingDetails.CODCost.Value;
                }
                if (item.ShippingDetails.ExcludeShipToLocation != null) {
                    // A fresh builder per list keeps one listing's locations out of the next.
                    // Output has a trailing comma: {"US","CA"} gives "US,CA,".
                    sb = new StringBuilder();
                    // Each location is followed by a comma, so an empty exclusion array yields an
                    // empty string rather than null.
                    foreach (string stLocation in item.ShippingDetails.ExcludeShipToLocation) {
                        sb.Append(stLocation);
                        sb.Append(",");
                    }
                    shippingProfileDO.ExcludeShipToLocation = sb.ToString();
                }
                // GlobalShipping, like the discount flags below, is a boolean guarded by its
                // Specified flag, so an explicit false is copied while an absent value leaves the
                // default.
                if (item.ShippingDetails.GlobalShippingSpecified == true) {
                    shippingProfileDO.GlobalShipping = item.ShippingDetails.GlobalShipping;
                }
                // Domestic and international insurance are handled alike but land in separate
                // prefixed fields; an InsuranceDetails with neither a fee nor a specified option
                // changes nothing.
                if (item.ShippingDetails.InsuranceDetails != null) {
                    if (item.ShippingDetails.InsuranceDetails.InsuranceFee != null) {
                        shippingProfileDO.InsuranceDetails_InsuranceFee = item.ShippingDetails.InsuranceDetails.InsuranceFee.Value;
                    }
                    if (item.ShippingDetails.InsuranceDetails.InsuranceOptionSpecified == true) {
                        shippingProfileDO.InsuranceDetails_InsuranceOption = item.ShippingDetails.InsuranceDetails.InsuranceOption.ToString();
                    }
                }
                if (item.ShippingDetails.InternationalInsuranceDetails != null) {
                    if (item.ShippingDetails.InternationalInsuranceDetails.InsuranceFee != null) {
                        shippingProfileDO.InternationalInsuranceDetails_InsuranceFee = item.ShippingDetails.InternationalInsuranceDetails.InsuranceFee.Value;
                    }
                    if (item.ShippingDetails.InternationalInsuranceDetails.InsuranceOptionSpecified == true) {
                        shippingProfileDO.InternationalInsuranceDetails_InsuranceOption = item.ShippingDetails.InternationalInsuranceDetails.InsuranceOption.ToString();
                    }
                }
                if (item.ShippingDetails.InternationalPromotionalShippingDiscountSpecified == true) {
                    shippingProfileDO.InternationalPromotionalShippingDiscount = item.ShippingDetails.InternationalPromotionalShippingDiscount;
                }
                // Discount profile IDs and payment instructions are copied as they are, including
                // null.
                shippingProfileDO.InternationalShippingDiscountProfileID = item.ShippingDetails.InternationalShippingDiscountProfileID;
                shippingProfileDO.PaymentInstructions = item.ShippingDetails.PaymentInstructions;
                if (item.ShippingDetails.PromotionalShippingDiscountSpecified == true) {
                    shippingProfileDO.PromotionalShippingDiscount = item.ShippingDetails.PromotionalShippingDiscount;
                }
                if (item.ShippingDetails.SalesTax != null) {
                    if (item.ShippingDetails.SalesTax.SalesTaxPercentSpecified == true) {
                        // Decimal to double can lose precision in the last digits.
                        shippingProfileDO.SalesTax_SalesTaxPercent = (double)item.ShippingDetails.SalesTax.SalesTaxPercent;
                    }
                    // The state is copied even when no percent is specified, so a profile can hold
                    // a state alongside the default percent.
                    shippingProfileDO.SalesTax_SalesTaxState = item.ShippingDetails.SalesTax.SalesTaxState;
                    if (item.ShippingDetails.SalesTax.ShippingIncludedInTaxSpecified == true) {
                        shippingProfileDO.SalesTax_ShippingIncludedInTax = item.ShippingDetails.SalesTax.ShippingIncludedInTax;
                    }
                }
                shippingProfileDO.ShippingDiscountProfileID = item.ShippingDetails.ShippingDiscountProfileID;
                // ShippingType has no Specified check here, so when the listing leaves it unset,
                // the name of the enum's default value is stored.
                shippingProfileDO.ShippingType = item.ShippingDetails.ShippingType.ToString();
                // ShipToLocations is read from the item, not from ShippingDetails. With no
                // locations the field is an empty string, not null.
                sb = new StringBuilder();
                if (item.ShipToLocations != null) {
                    foreach (string locItem in item.ShipToLocations) {
                        sb.Append(locItem);
                        sb.Append(",");
                    }
                }
                shippingProfileDO.ShipToLocation = sb.ToString();
                // Domestic and international options share one list, told apart by IsDomestic.
                // Domestic ones come first, each group in listing order.
                shippingProfileDO.ShippingServiceOptions = new List<ShippingServiceOptionDOType>();
                // With no domestic options the loop is skipped and the list stays empty; after
                // this point the list itself is never null.
                if (item.ShippingDetails.ShippingServiceOptions != null) {
                    foreach (ShippingServiceOptionsType srvOption in item.ShippingDetails.ShippingServiceOptions) {
                        ShippingServiceOptionDOType serviceOptionDO = new ShippingServiceOptionDOType();
                        shippingProfileDO.ShippingServiceOptions.Add(serviceOptionDO);
                        // International options carry no expedited, free-shipping, surcharge or
                        // time fields, so those stay at their defaults on international entries.
                        serviceOptionDO.IsDomestic = true;
                        if (srvOption.ExpeditedServiceSpecified == true) {
                            serviceOptionDO.ExpeditedService = srvOption.ExpeditedService;
                        }
                        if (srvOption.FreeShippingSpecified == true) {
                            serviceOptionDO.FreeShipping = srvOption.FreeShipping;
                        }
                        if (srvOption.ShippingInsuranceCost != null) {
                            serviceOptionDO.ShippingInsuranceCost = srvOption.ShippingInsuranceCost.Value;
                        }
                        // The service name is copied unguarded, so it may be null on an option
                        // record.
                        serviceOptionDO.ShippingService = srvOption.ShippingService;
                        if (srvOption.ShippingServiceAdditionalCost != null) {
                            serviceOptionDO.ShippingServiceAdditionalCost = srvOption.ShippingServiceAdditionalCost.Value;
                        }
                        if (srvOption.ShippingServiceCost != null) {
                            serviceOptionDO.ShippingServiceCost = srvOption.ShippingServiceCost.Value;
                        }
                        // Priority is copied only when specified; both loops keep the listing's
                        // own order rather than sorting by priority.
                        if (srvOption.ShippingServicePrioritySpecified == true) {
                            serviceOptionDO.ShippingServicePriority = srvOption.ShippingServicePriority;
                        }
                        if (srvOption.ShippingSurcharge != null) {
                            serviceOptionDO.ShippingSurcharge = srvOption.ShippingSurcharge.Value;
                        }
                        if (srvOption.ShippingTimeMaxSpecified == true) {
                            serviceOptionDO.ShippingTimeMax = srvOption.ShippingTimeMax;
                        }
                        if (srvOption.ShippingTimeMinSpecified == true) {
                            serviceOptionDO.ShippingTimeMin = srvOption.ShippingTimeMin;
                        }
                    }
                }
                // Each international option gets its own ShipToLocation, which domestic records
                // never set; an absent list leaves that field at its default.
                if (item.ShippingDetails.InternationalShippingServiceOption != null) {
                    foreach (InternationalShippingServiceOptionsType srvOption in item.ShippingDetails.InternationalShippingServiceOption) {
                        ShippingServiceOptionDOType serviceOptionDO = new ShippingServiceOptionDOType();
                        shippingProfileDO.ShippingServiceOptions.Add(serviceOptionDO);
                        serviceOptionDO.IsDomestic = false;
                        if (srvOption.ShippingInsuranceCost != null) {
                            serviceOptionDO.ShippingInsuranceCost = srvOption.ShippingInsuranceCost.Value;
                        }
                        serviceOptionDO.ShippingService = srvOption.ShippingService;
                        if (srvOption.ShippingServiceAdditionalCost != null) {
                            serviceOptionDO.ShippingServiceAdditionalCost = srvOption.ShippingServiceAdditionalCost.Value;
                        }
                        if (srvOption.ShippingServiceCost != null) {
                            serviceOptionDO.ShippingServiceCost = srvOption.ShippingServiceCost.Value;
                        }
                        if (srvOption.ShippingServicePrioritySpecified == true) {
                            serviceOptionDO.ShippingServicePriority = srvOption.ShippingServicePriority;
                        }
                        // Only the string array comes from the option; the two boolean arguments
                        // and the separator decide how the helper formats it.
                        if (srvOption.ShipToLocation != null) {
                            // Per-option locations are joined by a helper, not the trailing-comma
                            // loop used for the profile lists.
                            serviceOptionDO.ShipToLocation = UtilsType.StringArrayToCSV(srvOption.ShipToLocation, false, true, ",");
                        }
                    }
                }
            }
            // An empty items array, or one in which no listing has ShippingDetails, returns an
            // empty dictionary, not null.
            return itemsDictionary;
        }
    }
}
