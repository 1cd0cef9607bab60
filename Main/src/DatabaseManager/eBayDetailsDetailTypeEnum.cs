namespace Main.DatabaseManager
{
    /// <summary>
    /// The kinds of eBay details kept in the eBayDetails table; the name is stored in its
    /// DetailType column.
    /// </summary>
    public enum eBayDetailsDetailTypeEnum
    {
        CountryDetails,
        CurrencyDetails,
        DispatchTimeMaxDetails,
        ExcludeShippingLocationDetails,
        ItemSpecificDetails,
        ListingFeatureDetails,
        ListingStartPriceDetails,
        PaymentOptionDetails,
        RecoupmentPolicyDetails,
        RegionDetails,
        RegionOfOriginDetails,
        ShippingCategoryDetails,
        ShippingLocationDetails,
        ShippingPackageDetails,
        ShippingServiceDetails_DeprecationDetails,
        ShippingServiceDetails_ShippingServicePackageDetails,
        SiteDetails,
        TaxJurisdiction,
        TimeZoneDetails,
        URLDetails,
        UnitOfMeasurementDetails,
        VariationDetails,
    }
}
