/*
 * Converts one eBay ItemType returned by the trading API into a flat eBayListingDOType row.
 * CreateListingDO copies most fields only when the item carries them, meaning a non-null object or
 * a true ...Specified flag. It turns enums into their names and arrays into delimited strings, so
 * anything absent keeps the data object's default. It also reads through the supplied database
 * manager: seller profile IDs are mapped to local profile IDs, and a storage location ID is found
 * or created from country, postal code and location. It ends by calling FillInListingDetails and
 * FillInListingStatus, which add the ListingDetails and SellingStatus groups onto the same object.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using eBayAPIManager.ebaySvc;
using Main.DataObject;


namespace Main.DatabaseManager
{
    public class eBayListingBuilderType
    {
        /// <summary>
        /// timeRequestProcessed becomes DateLastRefreshed as given, and productId only decides
        /// whether DateLastModifiedByWL is stamped. dbManager must not be null, because the storage
        /// location lookup near the end runs for every item, not just those with seller profiles.
        /// </summary>
        internal static eBayListingDOType CreateListingDO(ItemType item, DateTime? timeRequestProcessed, long? productId, BaseSQLServerDatabaseManagerType dbManager)
        {
            eBayListingDOType dt = new eBayListingDOType();
            StringBuilder strBdr = new StringBuilder();

            dt.DateLastRefreshed = timeRequestProcessed;
            dt.eBayItemID = item.ItemID;
            
            // Get the seller provided title if it's available
            if (string.IsNullOrWhiteSpace(item.SellerProvidedTitle))
                dt.Title = item.Title;
            else
                dt.Title = item.SellerProvidedTitle;


            if(item.Seller != null)
                dt.eBayUserID = item.Seller.UserID;

            // The generated SOAP types pair value-type fields with a ...Specified flag, as
            // XmlSerializer does. When the flag is false the copy is skipped, so the data object
            // keeps its default instead of a meaningless false or zero; the same pattern repeats
            // throughout.
            if(item.AutoPaySpecified)
                dt.AutoPay = item.AutoPay;

            // Best offer related fields
            if(item.BestOfferDetails != null)
            {
                if(item.BestOfferDetails.BestOffer != null)
                    dt.BestOfferAmount = item.BestOfferDetails.BestOffer.Value;

                if(item.BestOfferDetails.BestOfferCountSpecified)
                    dt.BestOfferCount = item.BestOfferDetails.BestOfferCount;

                // Unlike its neighbours, BestOfferEnabled has no flag check and is copied whenever
                // BestOfferDetails exists.
                dt.BestOfferEnabled = item.BestOfferDetails.BestOfferEnabled;

                if(item.BestOfferDetails.BestOfferStatusSpecified)
                    dt.BestOfferStatus = item.BestOfferDetails.BestOfferStatus.ToString();
            }

            // Bidding detail related fields
            if(item.BiddingDetails != null)
            {
                if(item.BiddingDetails.MaxBid != null)
                    dt.MaxBid = item.BiddingDetails.MaxBid.Value;
            }

            if(item.BuyerResponsibleForShippingSpecified)
                dt.BuyerResponsibleForShipping = item.BuyerResponsibleForShipping;

            if(item.BuyItNowPrice != null)
                dt.BuyItNowPrice = item.BuyItNowPrice.Value;

            // These two booleans are copied with no Specified check, so an item that omits them
            // stores false.
            dt.CategoryBasedAttributesPrefill = item.CategoryBasedAttributesPrefill;

            dt.CategoryMappingAllowed = item.CategoryMappingAllowed;

            if(item.ConditionDisplayName != null)
                dt.ConditionDisplayName = item.ConditionDisplayName;

            if(item.ConditionIDSpecified)
                dt.ConditionID = item.ConditionID;

            if(item.CountrySpecified)
                dt.Country = item.Country.ToString();

            if(item.CurrencySpecified)
                dt.Currency = item.Currency.ToString();

            if(item.DisableBuyerRequirementsSpecified)
                dt.DisableBuyerRequirements = item.DisableBuyerRequirements;

            if(item.FreeAddedCategory != null)
                dt.FreeAddedCategory_CategoryID = item.FreeAddedCategory.CategoryID;

            if(item.GetItFastSpecified)
                dt.GetItFast = item.GetItFast;

            if(item.GiftIconSpecified)
                dt.GiftIcon = item.GiftIcon;

            if(item.HitCountSpecified)
                dt.HitCount = item.HitCount;

            if(item.HitCounterSpecified)
                dt.HitCounter = item.HitCounter.ToString();

            if(item.IntegratedMerchantCreditCardEnabledSpecified)
                dt.IntegratedMerchantCreditCardEnabled = item.IntegratedMerchantCreditCardEnabled;

            if(item.ItemPolicyViolation != null)
            {
                // PolicyText is taken only together with a specified PolicyID; a violation object
                // without an ID leaves both fields unset.
                if(item.ItemPolicyViolation.PolicyIDSpecified)
                {
                    dt.ItemPolicyViolation_PolicyID = item.ItemPolicyViolation.PolicyID;
                    dt.ItemPolicyViolation_PolicyText = item.ItemPolicyViolation.PolicyText;
                }
            }

            if(item.ListingDesigner != null)
            {
                if(item.ListingDesigner.LayoutIDSpecified)
                    dt.ListingDesigner_LayoutID = item.ListingDesigner.LayoutID;

                if(item.ListingDesigner.OptimalPictureSizeSpecified)
                    dt.ListingDesigner_OptimalPictureSize = item.ListingDesigner.OptimalPictureSize;

                if(item.ListingDesigner.ThemeIDSpecified)
                    dt.ListingDesigner_ThemeID = item.ListingDesigner.ThemeID;
            }

            if(item.DispatchTimeMaxSpecified)
                dt.DispatchTimeMax = item.DispatchTimeMax;

            if(item.ListingTypeSpecified)
            {
                // "Chinese" type has the same meaning as "Auction" type.
                // So "Auction" is changed to "Chinese" when retrieving items from eBay.
                if (item.ListingType == ListingTypeCodeType.Auction)
                {
                    dt.ListingType = ListingTypeCodeType.Chinese.ToString();
                }
                else
                {
                    dt.ListingType = item.ListingType.ToString();
                }
            }

            if(item.ListingDuration != null)
                dt.ListingDuration = item.ListingDuration;

            if(item.ListingEnhancement != null)
            {
                strBdr = new StringBuilder();
                foreach(var enhancement in item.ListingEnhancement)
                {
                    strBdr.Append(enhancement.ToString());
                    strBdr.Append(",");
                }
                // Every enhancement name is followed by a comma, so two enhancements A and B give
                // "A,B," with a trailing comma.
                dt.ListingEnhancement = strBdr.ToString();
            }

            // A specified ListingSubtype2 overwrites the ListingType set above, so the subtype
            // name is what gets stored in that case.
            if(item.ListingSubtype2Specified)
                dt.ListingType = item.ListingSubtype2.ToString();
            
            dt.Location = item.Location;

            if(item.PaymentMethods != null)
            {
                // Starting from an empty string and adding a comma only when text already exists
                // puts separators only between entries, e.g. two methods X and Y give "X,Y". A
                // null PaymentMethods array leaves the field unset rather than empty.
                dt.PaymentMethods = string.Empty;
                foreach(BuyerPaymentMethodCodeType paymentMethod in item.PaymentMethods)
                {
                    if(dt.PaymentMethods != null && dt.PaymentMethods.ToString().Length > 0)
                        dt.PaymentMethods += ",";

                    dt.PaymentMethods += paymentMethod.ToString();
                }
            }

            dt.PayPalEmailAddress = item.PayPalEmailAddress;

            if(item.PictureDetails != null)
            {
                dt.GalleryDuration = item.PictureDetails.GalleryDuration;
                dt.PictureDetails_GalleryErrorInfo = item.PictureDetails.GalleryErrorInfo;

                if(item.PictureDetails.GalleryStatusSpecified)
                    dt.PictureDetails_GalleryStatus = item.PictureDetails.GalleryStatus.ToString();

                if(item.PictureDetails.GalleryTypeSpecified)
                    dt.GalleryType = item.PictureDetails.GalleryType.ToString();

                if(item.PictureDetails.PhotoDisplaySpecified)
                    dt.PhotoDisplay = item.PictureDetails.PhotoDisplay.ToString();

                if(item.PictureDetails.PictureSourceSpecified)
                    dt.PictureSource = item.PictureDetails.PictureSource.ToString();
            }
            
            dt.PostalCode = item.PostalCode;

            if(item.PrimaryCategory != null)
                dt.PrimaryCategoryId = item.PrimaryCategory.CategoryID;

            if(item.PrivateListingSpecified)
                dt.PrivateListing = item.PrivateListing;

            if(item.QuantitySpecified)
                dt.Quantity = item.Quantity;

            if(item.ReservePrice != null)
                dt.ReservePrice = item.ReservePrice.Value;

            if(item.SecondaryCategory != null)
                dt.SecondaryCategory_CategoryID = item.SecondaryCategory.CategoryID;

            if(item.ScheduleTimeSpecified)
                dt.ScheduleTime = item.ScheduleTime;

            // Same join as PaymentMethods: locations A, B, C become "A,B,C", and a null array
            // leaves the field unset.
            if(item.ShipToLocations != null)
            {
                dt.ShipToLocations = string.Empty;
                foreach(string strLoc in item.ShipToLocations)
                {
                    if(dt.ShipToLocations != null && dt.ShipToLocations.ToString().Length > 0)
                        dt.ShipToLocations += ",";

                    dt.ShipToLocations += strLoc;
                }
            }

            // The site is carried over by its enum name through Enum.Parse, which throws
            // ArgumentException if that name has no SiteCodeType member.
            if(item.SiteSpecified)
                dt.Site = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), item.Site.ToString());
            
            if(item.StartPrice != null)
                dt.StartPrice = item.StartPrice.Value;

            if(item.Storefront != null)
            {
                dt.Storefront_StoreCategory2ID = item.Storefront.StoreCategory2ID;
                dt.Storefront_StoreCategoryID = item.Storefront.StoreCategoryID;
                dt.Storefront_StoreURL = item.Storefront.StoreURL;
            }

            if(item.TotalQuestionCountSpecified)
                dt.TotalQuestionCount = item.TotalQuestionCount;

            // Foreach item variations detail
            if(item.Variations != null)
            {
                // Initialize picture variation value set
                if(item.Variations.VariationSpecificsSet != null && item.Variations.VariationSpecificsSet.Length > 0)
                {
                    // The first variation name becomes the name whose values the variation
                    // pictures are keyed on.
                    dt.PictureVariationSpecificName = item.Variations.VariationSpecificsSet[0].Name;

                    // bFirst places Environment.NewLine between entries only, not before the first
                    // one.
                    bool bFirst = true;
                    dt.SelectedValuesForEachVariationName = string.Empty;
                    foreach(NameValueListType keyValue in item.Variations.VariationSpecificsSet)
                    {
                        StringBuilder strBuilder = new StringBuilder();
                        foreach(string varationProps in keyValue.Value)
                        {
                            if(strBuilder.Length > 0)
                                strBuilder.Append(";|;");

                            strBuilder.Append(varationProps);
                        }
                        if(!bFirst)
                            dt.SelectedValuesForEachVariationName += Environment.NewLine;
                        else
                            bFirst = false;
                        // Each name is written as Name?|?values, with values joined by ;|; and
                        // lines joined by new lines. For example, Color [Red, Blue] and Size [S]
                        // become "Color?|?Red;|;Blue", a newline, then "Size?|?S".
                        dt.SelectedValuesForEachVariationName = dt.SelectedValuesForEachVariationName + keyValue.Name + "?|?" + strBuilder.ToString();
                    }
                }
            }

            if(item.WatchCountSpecified)
                dt.WatchCount = item.WatchCount;


            // Each of the three profile kinds is handled on its own. The eBay profile ID is stored
            // first; then the local WLProfileID is read from the first matching row, if any. When
            // no row comes back, the WL...ProfileID stays unset while the eBay ID is kept.
            if(item.SellerProfiles != null)
            {
                if(item.SellerProfiles.SellerPaymentProfile != null && item.SellerProfiles.SellerPaymentProfile.PaymentProfileIDSpecified)
                {
                    dt.PaymentProfileID = item.SellerProfiles.SellerPaymentProfile.PaymentProfileID;


                    // The lookup is scoped by site, profile ID and seller user ID.
                    DataTable dtPaymentProfile = dbManager.GetPaymentProfileByID(item.Site, dt.PaymentProfileID.Value, item.Seller.UserID, null, null);
                    if(dtPaymentProfile != null && dtPaymentProfile.Rows.Count > 0)
                        dt.WLPaymentProfileID = Convert.ToInt64(dtPaymentProfile.Rows[0]["WLProfileID"]);
                }

                if(item.SellerProfiles.SellerReturnProfile != null && item.SellerProfiles.SellerReturnProfile.ReturnProfileIDSpecified)
                {
                    dt.ReturnProfileID = item.SellerProfiles.SellerReturnProfile.ReturnProfileID;

                    DataTable dtReturnProfile = dbManager.GetReturnPolicyProfileByID(item.Site, dt.ReturnProfileID.Value, item.Seller.UserID, null, null);
                    if(dtReturnProfile != null && dtReturnProfile.Rows.Count > 0)
                        dt.WLReturnProfileID = Convert.ToInt64(dtReturnProfile.Rows[0]["WLProfileID"]);
                }

                if(item.SellerProfiles.SellerShippingProfile != null && item.SellerProfiles.SellerShippingProfile.ShippingProfileIDSpecified)
                {
                    dt.ShippingProfileID = item.SellerProfiles.SellerShippingProfile.ShippingProfileID;

                    DataTable dtShippingProfile = dbManager.GetShippingProfileByID(item.Site, dt.ShippingProfileID.Value, item.Seller.UserID, null, null);
                    if(dtShippingProfile != null && dtShippingProfile.Rows.Count > 0)
                        dt.WLShippingProfileID = Convert.ToInt64(dtShippingProfile.Rows[0]["WLProfileID"]);
                }
            }

            // The condition tests only that the CharityListing flag was sent, not its value.
            if(item.Charity != null && item.Charity.CharityListingSpecified)
            {
                dt.CharityID = item.Charity.CharityID;
                
                if(item.Charity.DonationPercentSpecified)
                    dt.DonationPercent = Convert.ToDecimal(item.Charity.DonationPercent);
            }


            // This must run after Country, PostalCode and Location are filled above, since the
            // lookup is keyed on those three. It is called for every item, even when all three are
            // null.
            long storageLocationId = dbManager.FindOrCreateStorageLocationID(dt.Country, dt.PostalCode, dt.Location);
            dt.StorageLocationID = storageLocationId;

            if(item.HideFromSearchSpecified)
                dt.HideFromSearch = item.HideFromSearch;

            if(item.ReasonHideFromSearchSpecified)
                dt.ReasonHideFromSearch = item.ReasonHideFromSearch.ToString();

            // Only the SKU tracking method sets this flag; any other or unspecified method leaves
            // the default.
            if(item.InventoryTrackingMethodSpecified && item.InventoryTrackingMethod == InventoryTrackingMethodCodeType.SKU)
                dt.IsInventoryTrackingMethodSKU = true;

            // A null, zero or negative productId leaves DateLastModifiedByWL untouched.
            if(productId != null && productId.Value > 0)
                dt.DateLastModifiedByWL = DateTime.UtcNow;

            // Unlike PaymentMethods, this field is always reset to an empty string first, so an
            // item with no cross-border trade entries stores "" rather than nothing.
            dt.CrossBorderTrade = string.Empty;
            if(item.CrossBorderTrade != null)
            {
                foreach(string strCrossBorderTrade in item.CrossBorderTrade)
                {
                    if(dt.CrossBorderTrade != null && dt.CrossBorderTrade.ToString().Length > 0)
                        dt.CrossBorderTrade += ",";

                    dt.CrossBorderTrade += strCrossBorderTrade;
                }
            }

            if(item.DiscountPriceInfo != null)
            {
                if(item.DiscountPriceInfo.MadeForOutletComparisonPrice != null)
                    dt.MadeForOutletComparisonPrice = Convert.ToDecimal(item.DiscountPriceInfo.MadeForOutletComparisonPrice.Value);

                if(item.DiscountPriceInfo.MinimumAdvertisedPrice != null)
                    dt.MinimumAdvertisedPrice = Convert.ToDecimal(item.DiscountPriceInfo.MinimumAdvertisedPrice.Value);

                if(item.DiscountPriceInfo.MinimumAdvertisedPriceExposureSpecified)
                    dt.MinimumAdvertisedPriceExposure = Convert.ToString(item.DiscountPriceInfo.MinimumAdvertisedPriceExposure);

                if(item.DiscountPriceInfo.OriginalRetailPrice != null)
                    dt.OriginalRetailPrice = Convert.ToDecimal(item.DiscountPriceInfo.OriginalRetailPrice.Value);

                if(item.DiscountPriceInfo.PricingTreatmentSpecified)
                    dt.PricingTreatment = item.DiscountPriceInfo.PricingTreatment.ToString();

                dt.SoldOffeBay = item.DiscountPriceInfo.SoldOffeBay;
                dt.SoldOneBay = item.DiscountPriceInfo.SoldOneBay;
            }

            // if item description contains 'Powered by Wonder Lister', this item has been flagged!
            if(!string.IsNullOrWhiteSpace(item.Description))
            {
                int pos = -1;
                int counter = 0;
                // Each search starts one character past the previous hit, so every occurrence is
                // counted, overlapping ones included. For example, a description holding the
                // phrase twice loops twice and gives counter 2.
                while((pos = item.Description.IndexOf("Powered by Wonder Lister", pos + 1)) != -1)
                {
                    counter++;
                }
                if(counter > 0)
                    dt.IsFlagged = true;
                // flaggedCount is written only for non-blank descriptions; a blank description
                // leaves both it and IsFlagged at their defaults.
                dt.flaggedCount = counter;
            }

            if(item.VATDetails != null)
            {
                // Here an unspecified value is stored as false or 0 rather than left at the
                // default, but only when VATDetails is present.
                dt.VATDetails_BusinessSeller = (item.VATDetails.BusinessSellerSpecified ? item.VATDetails.BusinessSeller : false);
                dt.VATDetails_RestrictedToBusiness = (item.VATDetails.RestrictedToBusinessSpecified ? item.VATDetails.RestrictedToBusiness : false);
                dt.VATDetails_VATID = item.VATDetails.VATID;
                dt.VATDetails_VATPercent = (item.VATDetails.VATPercentSpecified ? Convert.ToDecimal(item.VATDetails.VATPercent) : 0);
                dt.VATDetails_VATSite = item.VATDetails.VATSite;
            }

            // Calculate tax calculation column
            if(item.UseTaxTableSpecified && item.UseTaxTable)
            {
                dt.UseTaxTable = item.UseTaxTable;
            }
            else
            {
                // This branch is reached when UseTaxTable is unspecified or false. The flag is
                // then derived from whether ShippingDetails carries a non-empty TaxTable, and the
                // sales tax fields are read only on this path.
                if(item.ShippingDetails != null)
                {
                    if(item.ShippingDetails.TaxTable != null && item.ShippingDetails.TaxTable.Length > 0)
                        dt.UseTaxTable = true;
                    else
                        dt.UseTaxTable = false;


                    if(item.ShippingDetails.SalesTax != null)
                    {
                        // A sales tax percent of zero or less is treated as no sales tax, so state
                        // and shipping-included stay unset.
                        if(item.ShippingDetails.SalesTax.SalesTaxPercentSpecified && item.ShippingDetails.SalesTax.SalesTaxPercent > 0)
                        {
                            dt.SalesTaxPercent = Convert.ToSingle(item.ShippingDetails.SalesTax.SalesTaxPercent);
                            dt.SalesTaxState = item.ShippingDetails.SalesTax.SalesTaxState;

                            if(item.ShippingDetails.SalesTax.ShippingIncludedInTaxSpecified)
                                dt.ShippingIncludedInTax = item.ShippingDetails.SalesTax.ShippingIncludedInTax;
                        }
                    }
                }
                else
                {
                    // With no ShippingDetails at all, UseTaxTable is set to true.
                    dt.UseTaxTable = true;
                }
            }

            // Calculate listing details, listing status columns
            FillInListingDetails(dt, item);
            // Both helpers write onto dt after all other fields, so they take precedence for any
            // field they also set.
            FillInListingStatus(dt, item);

            return dt;
        }

        /// <summary>
        /// Copies the ListingDetails group plus a few item-level fields onto dataObj.
        /// </summary>
        static void FillInListingDetails(eBayListingDOType dataObj, ItemType item)
        {
            // Because of this early return, RelistParentID and ShippingPackageDetails, which live
            // on item itself, are copied only when ListingDetails exists.
            if(item.ListingDetails == null) return;

            if(item.ListingDetails.AdultSpecified)
                dataObj.Adult = item.ListingDetails.Adult;

            if(item.ListingDetails.BestOfferAutoAcceptPrice != null)
                dataObj.BestOfferAutoAcceptPrice = item.ListingDetails.BestOfferAutoAcceptPrice.Value;

            if(item.ListingDetails.BindingAuctionSpecified)
                dataObj.BindingAuction = item.ListingDetails.BindingAuction;

            if(item.ListingDetails.CheckoutEnabledSpecified)
                dataObj.CheckoutEnabled = item.ListingDetails.CheckoutEnabled;
            
            if(item.ListingDetails.EndTimeSpecified)
                dataObj.EndTime = item.ListingDetails.EndTime;

            if(item.ListingDetails.HasPublicMessagesSpecified)
                dataObj.HasPublicMessages = item.ListingDetails.HasPublicMessages;

            if(item.ListingDetails.HasReservePriceSpecified)
                dataObj.HasReservePrice = item.ListingDetails.HasReservePrice;

            if(item.ListingDetails.HasUnansweredQuestionsSpecified)
                dataObj.HasUnansweredQuestions = item.ListingDetails.HasUnansweredQuestions;


            if(item.ListingDetails.MinimumBestOfferPrice != null)
                dataObj.MinimumBestOfferPrice = item.ListingDetails.MinimumBestOfferPrice.Value;


            if(item.ListingDetails.PayPerLeadEnabledSpecified)
                dataObj.PayPerLeadEnabled = item.ListingDetails.PayPerLeadEnabled;


            // The relist parent ID is stored in text form.
            if(item.RelistParentIDSpecified)
                dataObj.RelistedItemID = item.RelistParentID.ToString();


            if(item.ListingDetails.StartTimeSpecified)
                dataObj.StartTime = item.ListingDetails.StartTime;

            if(item.ListingDetails.ViewItemURL != null)
                dataObj.ViewItemURL = item.ListingDetails.ViewItemURL;

            // Copied without a null check, so a missing value overwrites any earlier one with
            // null.
            dataObj.SecondChanceOriginalItemID = item.ListingDetails.SecondChanceOriginalItemID;

            // Shipping package details
            if(item.ShippingPackageDetails != null)
            {
                if(item.ShippingPackageDetails.ShippingPackageSpecified)
                    dataObj.ShippingPackage = item.ShippingPackageDetails.ShippingPackage.ToString();

                if(item.ShippingPackageDetails.ShippingIrregularSpecified)
                    dataObj.ShippingIrregular = item.ShippingPackageDetails.ShippingIrregular;
            }
        }

        static void FillInListingStatus(eBayListingDOType dataObj, ItemType item)
        {
            // With no SellingStatus, none of the price, bid, quantity or status fields are
            // touched.
            if(item.SellingStatus == null) return;

            if(item.SellingStatus.AdminEndedSpecified)
                dataObj.AdminEnded = item.SellingStatus.AdminEnded;

            if(item.SellingStatus.BidCountSpecified)
                dataObj.BidCount = item.SellingStatus.BidCount;

            if(item.SellingStatus.CurrentPrice != null)
                dataObj.CurrentPrice = item.SellingStatus.CurrentPrice.Value;

            if(item.SellingStatus.ConvertedCurrentPrice != null)
                dataObj.ConvertedCurrentPrice = item.SellingStatus.ConvertedCurrentPrice.Value;

            if(item.SellingStatus.LeadCountSpecified)
                dataObj.LeadCount = item.SellingStatus.LeadCount;

            if(item.SellingStatus.ListingStatusSpecified)
                dataObj.ListingStatus = item.SellingStatus.ListingStatus.ToString();


            if(item.SellingStatus.MinimumToBid != null)
                dataObj.MinimumToBid = item.SellingStatus.MinimumToBid.Value;


            if(item.SellingStatus.ReserveMetSpecified)
                dataObj.ReserveMet = item.SellingStatus.ReserveMet;


            if(item.SellingStatus.SecondChanceEligibleSpecified)
                dataObj.SecondChanceEligible = item.SellingStatus.SecondChanceEligible;

            if(item.SellingStatus.QuantitySoldSpecified)
                dataObj.QuantitySold = item.SellingStatus.QuantitySold;

            if(item.SellingStatus.PromotionalSaleDetails != null)
                dataObj.OriginalPrice = item.SellingStatus.PromotionalSaleDetails.OriginalPrice.Value;

        }

    }
}
