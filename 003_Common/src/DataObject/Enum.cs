using System;
using System.Linq;

namespace Common.DataObject
{
    /// <summary>
    /// An unset MessageSource defaults to Api, the first member, not General.
    /// </summary>
    public enum MessageSource
    {
        Api,
        Database,
        General,
        AppInterface,
        CS_EbayAPIManager,
        EBayAPIManager,
        MiddleWare,
        Post,
        eBayAPILibrary,
        eBayAPIManager,
        eBayAPIManager_ApplyPromotionToListings,
        eBayAPIManager_GetBuyerDetails,
        eBayAPIManager_GetCompatibilitySearchDataVersion,
        eBayAPIManager_GetPromotionalSaleDetails,
        eBayAPIManager_GetStore,
        eBayAPIManager_GetUser,
        eBayAPIManager_SetPromotionalSale,
        eBayLibrary,
        eLister,
    }
    /// <summary>
    /// Has the same order as Common.MessageTypeEnum (0 Info/Information, 1 Warning, 2 Error, 3
    /// Exception). A numeric cast between the two types therefore pairs like members, and
    /// reordering either one breaks that pairing.
    /// </summary>
    public enum MessageType
    {
        Info,
        Warning,
        Error,
        Exception,
    }

    /// <summary>
    /// The method name that is used while saving/fetching
    /// </summary>
    public enum EntityNameEnum
    {
        /// <summary>
        /// UnKnown comes first so it takes value 0. It is what a default or unassigned
        /// EntityNameEnum holds.
        /// </summary>
        UnKnown,
        GetAllRootCategoriesForSite,
        SaveCharities,
        GetCategoriesVersion,
        GetCategories,
        /// <summary>
        /// ToString and Enum.Parse use the exact member spelling, including the lowercase e in
        /// names such as SaveeBayDetails. Renaming a member changes the text it produces and
        /// accepts.
        /// </summary>
        SaveeBayDetails,
        SaveSiteProperties,
        GetCharities,
        GeteBayOfficialTime,
        GeteBayDetails,
        GetDescriptionTemplates,
        GetCategoryFeatures,
        RefresheBayDetails,
        RefreshCharities,
        RefreshCategorySpecifics,
        RefreshCategories,
        GetCategoriesForSite,
        GetAllLeafCategories,
        GetAllChildrenCategoriesForSite,
        GetCategoryDetailsForSite,
        SaveCategories,
        GetCategorySpecificsNames,
        SaveCategoryFeatures,
        SaveCategorySpecifics,
        GeteBayDetailsForSite,
        GetCategorySpecificsValues,
        SaveListings,
        SaveListingStatuses,
        SaveReturnPolicyProfiles,
        SaveProducts,
        SaveCharityProfiles,
        SaveListingsItemSpecifics,
        SaveListingsCompatibilities,
        SaveListingsVariations,
        SaveProductPictures,
        SaveListingsVariationsPictures,
        SaveShippingProfiles,
        SaveShippingServiceOptions,
        InsertPicture,
        SaveListingDetails,
        SaveeBayCompatibilitySearchNames,
        SaveeBayCompatibilitySearchValues,
        RefreshCompatibilitySearchNamesAndValues,
        GetCategorySpecifics,
        RefreshDescriptionTemplates,
        ImportListings,
        ImportSelectedListings,
        GetSellerList,
        GetItem,
        SaveListingBRDs,
        GetBestOffers,
        GetOrders,
        GetSellerTransactions,
        GetUserPreferences,
        GetUser,
        SaveTransactions,
        SaveSellerAccount,
        SaveSettings,
        GetSettingValue,
        SaveeBayCompatibilitySearchDataVersion,
        SaveeBayDescTemplateGroups,
        SaveeBayDescTemplates,
        GetCategoryMappings,
        RefreshCategoryMappings,
        SaveCategoryMappings,
        SaveListingsDataObjects,
        SaveeBayShippingServices,
        SaveeBayReturnPolicies,
        GetCompatibilitySearchDataVersion,
        GetCompatibilitySearchNames,
        GetCompatibilitySearchValuesBulk,
        FindProducts,
        GetProductSearchNames,
        VerifyAddItem,
        AddItem,
        VerifyRelistItem,
        ReviseItem,
        RelistItem,
        GetAccount,
        RefreshAccount,
        SaveBestOffers,
        AcceptOrDeclineBestOffer,
        SaveOrder,
        SaveOrders,
        ImportOrders,
        ImportSales,
        GetOrdersForSeller,
        GetSellerTransactionsForSeller,
        GetOrderTransactions,
        GetStore,
        RefreshStore,
        SaveStoreCategories,
        GetMyeBaySelling,
        GetSellerProfilesForSeller,
        ReviseFixedPriceItem,
        SavePaymentProfile,
        SavePaymentProfiles,
        SaveReturnPolicyProfile,
        SaveShippingProfile,
        SaveShippingPolicyInfoService,
        GetSellerProfiles,
        RemoveProfile,
        AddSellerProfile,
        SetSellerProfile,
        GetProductDetails,
        GetCategory2CS,
        SaveCategory2CS,
        RefreshCategory2CS,
        GetSuggestedCategories,
        ReviseCheckoutStatus,
        MarkOrderAsShipped,
        LeaveFeedback,
        LeaveFeedbackForTransaction,
        GetFeedback,
        AddShipmentTrackingDetails,
        AddOrder,
        GetSellerEvents,
        SaveListingDurations,
        EndItem,
        GetItemTransactions,
        SendInvoice,
        ImportBestOffers,
        UpdateSellerAccount,
        GetBuyerDetails,
        GetAllBidders,
        GetMyMessages,
        SaveMyMessage,
        SaveOffer,
        RefreshBiddersForItem,
        GetMyMessageDetails,
        AddDispute,
        GetDispute,
        GetUserDisputes,
        GetApiAccessRules,
        GetSellerTransactionsUse,
        SavePicture,
        GetSpecificOrder,
        GetShippingDiscountProfiles,
        AddToItemDescription,
        AddFixedPriceItem,
        RelistFixedPriceItem,
        CreateUploadJob,
        StartUploadJob,
        StartDownloadJob,
        GetJobStatus,
        UploadFile,
        AbortJob,
        GetJobs,
        DownloadFile,
        SaveListingTemplates,
        SaveListingTemplateDataObjects,
        SaveListingTemplateItemSpecifics,
        SaveListingTemplateCompatibilities,
        SaveListingTemplateVariations,
        SaveListingTemplateVariationsPictures,
        SaveListing,
        GetAccountForSpecificInvoice,
        GetPromotionalSaleDetails,
        SetPromotionalSale,
        ApplyPromotionToListings,
        SaveListingsDataObject,
        SaveCharityProfile,
        /// <summary>
        /// New members go after this one. Inserting earlier shifts the implicit value of every
        /// later member.
        /// </summary>
        SaveListingBRD,
        BestOffer,
        Bidding_Detail,
        BuyerDetails,
        Category,
        CategoryFeatures,
        CategoryMappings,
        CategorySpecifics,
        CommunicationULBuyerSellerLeftFeedBack,
        CommunicationULBuyerSellerOrderMarkedAsShipped,
        CommunicationULPaymentAddDispute,
        CommunicationULPaymentGetDispute,
        CommunicationULSellerInitiatedTrackingNumbersUpdated,
        CommunicationULSellerLeftFeedBackOnBuyer,
        DescriptionTemplate,
        Dispute,
        Download,
        EBAYAPIACCESSRULE,
        End_Item,
        GenericEntity,
        Invoice,
        Item,
        ItemTransactions,
        Listing,
        MyEBaySelling,
        OfficialTime,
        Order,
        PaymentConfirmation,
        Posts_Board,
        Posts_Board_Detail,
        ProductMetadataService,
        Product_Metadata_CompatibilitySearchNames,
        Product_Metadata_CompatibilitySearchValuesBulk,
        Product_Metadata_GetProductSearchNames,
        Product_Service_FindProducts,
        Product_Service_ProductDetails,
        Promotional_Shipping,
        SellerProfile,
        SellerProfilesManage_RemoveProfile,
        SellerProfilesManagement_GetSellerProfiles,
        SetPromotionalSaleListings,
        ShippingServices,
        SitePreference,
        Store,
        SuggestedCategory,
        TransactionLog,
        Upload,
        User,
        UserPreference,
        VerifyAdd,
        eBayOrder,
        eBay_API,
        eBay_AddFixedPriceItemPerformance,
        eBay_AddItemPerformance,
        eBay_AddToItemDescriptionPerformance,
        eBay_Best_Offers,
        eBay_RelistItemPerformance,
        eBay_ReviseFixedPriceItemPerformance,
        eBay_ReviseItemPerformance,
        eBay_VerifyRelistItemPerformance,
    }

    /// <summary>
    /// UseCase has value 0 and is therefore the default. Set the entity type explicitly wherever
    /// the source is an API call, SQL or a method.
    /// </summary>
    public enum EntityTypeEnum
    {
        /// <summary>
        /// Came from the BL layer
        /// </summary>
        UseCase,
        /// <summary>
        /// Came from the call APi layer 
        /// </summary>
        ApiCall,
        /// <summary>
        /// Stored procedure call made from the Data retrieval manager or the command interface
        /// common to the service and client use cases
        /// </summary>
        Sql,
        /// <summary>
        /// Covers all the APIs and Core service level methods
        /// </summary>
        Method,
        /// <summary>
        /// Request and response of an eBay API call
        /// </summary>
        API_REQUEST,
        /// <summary>
        /// Request and response of an eBay web service (product, seller profiles, shopping, file transfer)
        /// </summary>
        Service
    }
}
