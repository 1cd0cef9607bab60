/*
 * Keeps the column names of the Listing and Product tables as string constants, with one nested
 * class per table, so code that reads a row or a grid column spells each name in one place. Each
 * value is the constant's name with the ColName suffix dropped, for example SKUColName holds SKU.
 */
namespace Main.Helper
{
    /// <summary>
    /// Names of table columns, as the rows of the listing views carry them.
    /// </summary>
    public static class TableHelper
    {
        /// <summary>
        /// Columns of the Listing table.
        /// </summary>
        public static class Listing
        {
            /// <summary>
            /// const strings are copied into each caller at build time, so changing a value needs
            /// every caller rebuilt; each value must match the column name exactly as the rows
            /// carry it.
            /// </summary>
            public const string AdTemplateIDColName = "AdTemplateID";
            public const string BestOfferAutoAcceptPriceColName = "BestOfferAutoAcceptPrice";
            public const string BestOfferEnabledColName = "BestOfferEnabled";
            public const string BuyItNowPriceColName = "BuyItNowPrice";
            public const string ConditionDescriptionColName = "ConditionDescription";
            public const string ConditionIDColName = "ConditionID";
            public const string ConsignorIDColName = "ConsignorID";
            public const string ConsignorPolicyIDColName = "ConsignorPolicyID";
            /// <summary>
            /// Spelled eBayItemID with a capital D, as the listing compatibility, item specifics
            /// and variation objects spell it; the buyer requirements object spells its key
            /// eBayItemId, and an ordinal comparison treats the two as different names.
            /// </summary>
            public const string eBayItemIDColName = "eBayItemID";
            public const string eBayUserIDColName = "eBayUserID";
            public const string HeightColName = "Height";
            public const string HitCounterColName = "HitCounter";
            public const string IsObsoleteColName = "IsObsolete";
            public const string LengthColName = "Length";
            public const string ListingDurationColName = "ListingDuration";
            public const string ListingIDColName = "ListingID";
            public const string LotSizeColName = "LotSize";
            public const string MeasurementSystemColName = "MeasurementSystem";
            public const string MinimumBestOfferPriceColName = "MinimumBestOfferPrice";
            public const string OriginalPriceColName = "OriginalPrice";
            public const string QuantityAvailableColName = "QuantityAvailable";
            public const string ReservePriceColName = "ReservePrice";
            public const string ShippingIrregularColName = "ShippingIrregular";
            public const string ShippingPackageColName = "ShippingPackage";
            /// <summary>
            /// Site and SiteIDAndListingDesignerThemeID are two distinct columns; the longer one is
            /// a single name, looked up as one whole string.
            /// </summary>
            public const string SiteColName = "Site";
            public const string SiteIDAndListingDesignerThemeIDColName = "SiteIDAndListingDesignerThemeID";
            public const string SKUColName = "SKU";
            public const string StartPriceColName = "StartPrice";
            public const string StorageLocationBINColName = "StorageLocationBIN";
            public const string StorageLocationIDColName = "StorageLocationID";
            /// <summary>
            /// The underscores in Storefront_StoreCategory2ID, Storefront_StoreCategoryID and
            /// VATDetails_VATPercent are part of the names, in the same flattened style as the data
            /// objects' MaximumUnpaidItemStrikes_Count.
            /// </summary>
            public const string Storefront_StoreCategory2IDColName = "Storefront_StoreCategory2ID";
            public const string Storefront_StoreCategoryIDColName = "Storefront_StoreCategoryID";
            public const string VATDetails_VATPercentColName = "VATDetails_VATPercent";
            /// <summary>
            /// Weight is split over WeightMajor and WeightMinor; these constants carry no unit, and
            /// the pound and ounce factors of MainNonUIConstantsType are separate from them.
            /// </summary>
            public const string WeightMajorColName = "WeightMajor";
            public const string WeightMinorColName = "WeightMinor";
            public const string WidthColName = "Width";
            /// <summary>
            /// One column per profile kind, payment, return and shipping, each holding its own ID.
            /// </summary>
            public const string WLPaymentProfileIDColName = "WLPaymentProfileID";
            public const string WLReturnProfileIDColName = "WLReturnProfileID";
            public const string WLShippingProfileIDColName = "WLShippingProfileID";
        }

        /// <summary>
        /// Columns of the Product table.
        /// </summary>
        public static class Product
        {
            /// <summary>
            /// Product names include three numbered series, Bullet1 to Bullet5, Keyword1 to
            /// Keyword5 and Platinum1 to Platinum5, with one constant per member, so a sixth member
            /// would need a new constant.
            /// </summary>
            public const string AmznTitleColName = "AmznTitle";
            public const string ASINColName = "ASIN";
            public const string AverageUnitCostColName = "AverageUnitCost";
            public const string BrandColName = "Brand";
            public const string Bullet1ColName = "Bullet1";
            public const string Bullet2ColName = "Bullet2";
            public const string Bullet3ColName = "Bullet3";
            public const string Bullet4ColName = "Bullet4";
            public const string Bullet5ColName = "Bullet5";
            public const string EANColName = "EAN";
            public const string GenericKeywordsColName = "GenericKeywords";
            public const string ISBNColName = "ISBN";
            /// <summary>
            /// ISBN and ISBN_13 name two columns; the underscore is part of the name, so ISBN13
            /// would not match it.
            /// </summary>
            public const string ISBN_13ColName = "ISBN_13";
            public const string Keyword1ColName = "Keyword1";
            public const string Keyword2ColName = "Keyword2";
            public const string Keyword3ColName = "Keyword3";
            public const string Keyword4ColName = "Keyword4";
            public const string Keyword5ColName = "Keyword5";
            public const string MfgColName = "Mfg";
            public const string MPNColName = "MPN";
            public const string Platinum1ColName = "Platinum1";
            public const string Platinum2ColName = "Platinum2";
            public const string Platinum3ColName = "Platinum3";
            public const string Platinum4ColName = "Platinum4";
            public const string Platinum5ColName = "Platinum5";
            public const string ProductIDColName = "ProductID";
            public const string SubTitleColName = "SubTitle";
            public const string TitleColName = "Title";
            public const string TrackInventoryColName = "TrackInventory";
            public const string UPCColName = "UPC";
        }
    }
}
