/*
 * Names the database tables as enum members, with one enum for the general, eBay and Amazon tables
 * and a separate one for the Shopify product tables. Each member's ToString gives its name exactly
 * as spelled, including casing such as the eBay and Amzn prefixes and singular or plural forms.
 * Numeric values are implicit and positional.
 */
namespace Main.DatabaseManager
{
    /// <summary>
    /// Members are grouped by area rather than sorted, so AutoListRule is 0 and each later member
    /// is one higher; inserting a member mid-list renumbers everything after it.
    /// </summary>
    public enum TableNamesEnum
    {
        AutoListRule,
        CharityProfiles,
        CISNamesAndValues,
        eBayCategories,
        eBayCategoryFeatures,
        eBayCategoryMappings,
        eBayCategorySpecificsNames,
        eBayCategorySpecificsValues,
        eBayCharities,
        eBayCompatibilitySearchDataVersion,
        eBayCompatibilitySearchNames,
        eBayCompatibilitySearchValues,
        eBayDescTemplateGroups,
        eBayDescTemplates,
        eBayDetails,
        eBayReturnPolicies,
        eBaySellerAccounts,
        eBayShippingService,
        eBaySiteProperties,
        Listing,
        ListingBestOffers,
        ListingBRD,
        ListingCompatibilities,
        ListingItemSpecifics,
        ProductPictures,
        ListingVariations,
        ListingVariationPictures,
        Messages,
        PerformanceData,
        Pictures,
        Products,
        Queue,
        eBayReturnPolicyProfiles,
        ShippingServiceOptions,
        eBayShippingProfiles,
        Settings ,
        Transactions,
        Users,
        AccountEntries,
        Orders,
        Addresses,
        ClientComputerSessions,
        StoreCategories,
        eBayPaymentProfiles,
        eBayShippingPolicyInfoService,
        eBayListingDurations,
        Views,
        ViewColumns,
        ListingAutomationRules, 
        ListingRules,
        Suppliers,
        Purchases,
        PurchaseTransactions,
        eBayMessages,
        eBayOffers,
        StorageLocations,
        Consignors,
        ConsignorPolicies,
        CustomFields, 
        Disputes, 
        DisputeMessages, 
        DisputeSummary, 
        Inventory,
        Folders, 
        ProductsDescription, 
        DashboardCounts, 

        AdTemplates, 
        PropertyNameAndValueGroups, 
        PropertyNamesAndValues, 
        AdTemplateTags,
        TwitterAccounts, 
        ListingsTweeted, 
        FacebookAccounts, 
        ListingsPosted, 
        FolderContents, 
        InvoiceTemplates, 
        InvoiceTemplateTags, 
        ConsignorPolicyRates, 
        eBayShippingDiscountProfiles, 
        Jobs,

        /// <summary>
        /// The listing-template tables mirror the listing tables, so ListingItemSpecifics pairs
        /// with ListingTemplateItemSpecifics.
        /// </summary>
        ListingTemplates,
        ListingTemplateCompatibilities,
        ListingTemplateItemSpecifics,
        ListingTemplateVariationPictures,
        ListingTemplateVariations,
        Promotions,        
        PromotedListings,
        ListingShippingCostOverride,
        ListingTemplateShippingCostOverride,
        ListingTemplatesWithAutoListRule,

        /// <summary>
        /// The Amazon tables, all prefixed Amzn, close the list.
        /// </summary>
        AmznCategories,
        AmznInventory,
        AmznListing,
        AmznOrder,
        AmznOrderItem,
        AmznProducts,
        AmznSellerAccounts,
        AmznSellerMarketplaces,
        AmznReportRequests,
        AmznReportsSchedule

    }

    /// <summary>
    /// This is a separate enum whose numbers restart at zero, so ShopifyProduct and AutoListRule
    /// both have value 0, and casting either to int cannot tell them apart.
    /// </summary>
    public enum ShopifyTableNamesEnum
    {
        ShopifyProduct,
        ShopifyProductOption,
        ShopifyProductVariant,
        ShopifyProductImage,
        ShopifyMetafield
    }
}
