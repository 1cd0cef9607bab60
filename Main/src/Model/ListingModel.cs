/*
 * Holds a seller's listing choices as plain fields and copies them onto an eBay API ItemType, one
 * group of item properties per method. The caller fills the fields, then passes the same ItemType
 * through the UpdateItemWith methods and UpdateItem. Most methods create a sub-object only when it
 * is missing and set each value together with its matching Specified flag, so sub-objects written
 * by one method survive the others. Order still matters: prices and variation amounts copy
 * item.Currency, which UpdateItemWithFormatAndPricing sets, and UpdateItemWithShippingProfile
 * always ends by calling the shipping cost step. Null or blank fields are either skipped or
 * replaced by fixed defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using eBayAPIManager.ebaySvc;
using System.Windows.Documents;

namespace Main.Model
{
    /// <summary>
    /// Fields are assigned directly by callers with no checks at assignment, so limits such as the
    /// 80-character title apply only when a method copies the value onto the item.
    /// </summary>
    public class ListingModel
    {
        /// <summary>
        /// Used only when the item has no Seller yet; a Seller already on the item keeps its own
        /// UserID.
        /// </summary>
        internal string eBayUserID;
        internal SiteCodeType SelectedSite;
        internal string ProductTitle;
        internal string SubTitle;
        internal string Description;
        internal string SKU;
        /// <summary>
        /// Sent only when greater than 1, so 0 or 1 leaves LotSize unset on the item.
        /// </summary>
        internal int LotSize;
        /// <summary>
        /// Must be a member name of MeasurementSystemCodeType, because Enum.Parse reads it whenever
        /// dimensions or weights create the package details.
        /// </summary>
        internal string SelectedMeasurementSystem;
        /// <summary>
        /// When any dimension is set, a null one is sent as 0; PackageHeight maps to the item's
        /// PackageDepth.
        /// </summary>
        internal decimal? PackageLength;
        internal decimal? PackageWidth;
        internal decimal? PackageHeight;
        /// <summary>
        /// Both weight parts are sent together, so if only one is set the other goes out as 0.
        /// </summary>
        internal decimal? WeightMajor;
        internal decimal? WeightMinor;
        internal string UPC;
        internal string ISBN;
        /// <summary>
        /// Preferred over ISBN when both are filled, since only one of the two reaches the item's
        /// ISBN.
        /// </summary>
        internal string ISBN_13;
        internal string EAN;

        internal string Brand;
        internal string MPN;
        internal string ConditionDescription;
        internal string eBayProductReferenceID;
        internal bool IncludeeBayProductDetails;
        internal bool IncludeStockPhotoURL;

        /// <summary>
        /// Each row must carry an UploadedPath column; its value, read as a string, becomes one
        /// picture URL in row order.
        /// </summary>
        internal System.Data.DataTable _dtPictures;
        internal string _selectedCategoryID;
        internal string _selectedSecondaryCategoryID;
        internal long? SelectedStoreCategory1;
        internal long? SelectedStoreCategory2;
        internal int? ConditionID;
        internal int? ThemeID;
        internal HitCounterCodeType? HitCounter;
        internal GalleryTypeCodeType? GalleryType;
        /// <summary>
        /// Member name of CurrencyCodeType, parsed once for the item currency and again for
        /// shipping cost overrides.
        /// </summary>
        internal string SelectedCurrency;
        internal bool IsFixedPrice; // else is Auction
        public double? FixedPrice;
        public double? StartPrice;
        public double? BINPrice;
        public double? ReservePrice;
        /// <summary>
        /// For auctions UpdateItemWithFormatAndPricing writes 1 into this field, and the 1 stays on
        /// the model after the call.
        /// </summary>
        public int? Quantity;
        /// <summary>
        /// Accepts GTC, a value already starting with Days_, or a bare number such as 7, which
        /// becomes Days_7.
        /// </summary>
        internal string Duration;
        /// <summary>
        /// Best Offer is turned on only when both this and IsBestOfferSelected are true.
        /// </summary>
        internal bool IsBestOfferEnabled;
        internal bool IsBestOfferSelected;
        internal bool IsBestOfferAutoAcceptEnabled;
        internal double? BestOfferAutoAcceptAmount;
        internal bool IsBestOfferAutoDeclineEnabled;
        internal double? BestOfferAutoDeclineAmount;
        internal bool IsPrivate;
        internal float? SalesTaxPercent;
        internal string SalesTaxState;
        internal bool ShippingIncludedInTax;
        internal bool UseTaxTable;
        /// <summary>
        /// Null leaves the tracking method unset; true selects SKU and false selects ItemID.
        /// </summary>
        internal bool? IsInventoryTrackingMethodSetToSKU;
        internal bool IsCheckoutEnabled;
        internal bool IsBindingAuction;
        internal CountryCodeType Country;
        internal string Location;
        internal string PostalCode;
        internal string Notes;
        /// <summary>
        /// Each selected flag adds one region code, GB, NA or AU, to the item's CrossBorderTrade.
        /// </summary>
        internal bool CrossBorderTradeUKSelected = false;
        internal bool CrossBorderTradeNASelected = false;
        internal bool CrossBorderTradeAUSelected = false;
        /// <summary>
        /// Only values above zero are sent, converted to float.
        /// </summary>
        internal decimal? VATPercent;
        internal long? PaymentProfileID;
        internal bool? IsIregularPackage;
        internal ShippingPackageCodeType ShippingPackage;
        internal long? ShippingProfileID;
        /// <summary>
        /// The five shipping lists are parallel: the additional cost and surcharge at index n
        /// belong to the cost at index n, so each companion list needs at least as many entries as
        /// its cost list.
        /// </summary>
        private List<double> DomesticShippingServiceCost;
        private List<double?> DomesticShippingServiceAdditionalCost;
        private List<double?> DomesticShippingSurcharge;
        private List<double> InternationalShippingServiceCost;
        private List<double?> InternationalShippingServiceAdditionalCost;
        internal long? ReturnProfileID;
        /// <summary>
        /// Maps a specific name to its values; an entry whose only value is blank is dropped when
        /// sent.
        /// </summary>
        internal Dictionary<string, List<string>> ItemSpecifics;
        internal string PictureVariationName;
        /// <summary>
        /// Keys are values of the specific named by PictureVariationName, each mapped to that
        /// value's picture URLs.
        /// </summary>
        internal Dictionary<string, List<string>> VariationPictures;
        internal List<VariationModel> Variations;
        /// <summary>
        /// The whole set of variation names with all their allowed values, as opposed to the single
        /// value each VariationModel carries.
        /// </summary>
        internal Dictionary<string, List<string>> VariationNamesAndValues = null;
        /// <summary>
        /// Maps an old variation specific name to its new name; each pair becomes one
        /// ModifyNameType.
        /// </summary>
        internal Dictionary<string, string> VariationOldNameToNewName = null;

        /// <summary>
        /// Instances can be built only inside this assembly and start with every field at its
        /// default until callers assign them.
        /// </summary>
        internal ListingModel()
        {

        }

        /// <summary>
        /// Sets the site on every call but creates the Seller only when missing, so an existing
        /// Seller keeps its own UserID.
        /// </summary>
        public void UpdateItemWithSiteAndSeller(ItemType item)
        {
            if(item == null)
            {
                throw new ArgumentNullException("Parameter ItemType is null");
            }

            if(item.Seller == null)
            {
                item.Seller = new UserType();
                item.Seller.UserID = eBayUserID;
            }

            item.Site = SelectedSite;
            item.SiteSpecified = true;
        }

        internal void UpdateItemWithProductDetails(ItemType item)
        {
            // Titles over 80 characters are cut to their first 80, so a 95-character title keeps
            // characters 0 to 79; null or blank titles pass through unchanged.
            item.Title = ProductTitle;
            if (!string.IsNullOrWhiteSpace(item.Title) && item.Title.Length > 80)
            {
                item.Title = item.Title.Substring(0, 80);
            }
            // Same truncation at 55 characters; a null subtitle stays null.
            item.SubTitle = SubTitle != null && SubTitle.Length > 55 ? SubTitle.Substring(0, 55) : SubTitle;
            item.Description = Description;
            item.SKU = SKU;
            if (LotSize > 1)
            {
                item.LotSize = LotSize;
                item.LotSizeSpecified = true;
            }

            // Any one dimension is enough to send all three, with the missing ones as 0: length 10
            // and height 5 with no width send 10, 0, 5.
            if (PackageLength.HasValue || PackageWidth.HasValue || PackageHeight.HasValue)
            {
                decimal length = PackageLength.HasValue ? PackageLength.Value : 0M;
                decimal width = PackageWidth.HasValue ? PackageWidth.Value : 0M;
                decimal height = PackageHeight.HasValue ? PackageHeight.Value : 0M;

                // The measurement unit is set only when this method creates the package details,
                // so existing package details keep the unit they already have.
                if (item.ShippingPackageDetails == null)
                {
                    item.ShippingPackageDetails = new ShipPackageDetailsType();
                    item.ShippingPackageDetails.MeasurementUnit = (MeasurementSystemCodeType)Enum.Parse(typeof(MeasurementSystemCodeType), SelectedMeasurementSystem);
                    item.ShippingPackageDetails.MeasurementUnitSpecified = true;
                }

                // Each call replaces the three measure objects rather than editing them.
                item.ShippingPackageDetails.PackageLength = new MeasureType();
                item.ShippingPackageDetails.PackageLength.Value = length;
                item.ShippingPackageDetails.PackageWidth = new MeasureType();
                item.ShippingPackageDetails.PackageWidth.Value = width;
                item.ShippingPackageDetails.PackageDepth = new MeasureType();
                item.ShippingPackageDetails.PackageDepth.Value = height;
            }

            if (WeightMajor.HasValue || WeightMinor.HasValue)
            {
                decimal weightMajor = WeightMajor.HasValue ? WeightMajor.Value : 0M;
                decimal weightMinor = WeightMinor.HasValue ? WeightMinor.Value : 0M;

                // Weights alone can create the package details when no dimension was given,
                // parsing the unit the same way.
                if (item.ShippingPackageDetails == null)
                {
                    item.ShippingPackageDetails = new ShipPackageDetailsType();
                    item.ShippingPackageDetails.MeasurementUnit = (MeasurementSystemCodeType)Enum.Parse(typeof(MeasurementSystemCodeType), SelectedMeasurementSystem);
                    item.ShippingPackageDetails.MeasurementUnitSpecified = true;
                }
                item.ShippingPackageDetails.WeightMajor = new MeasureType();
                item.ShippingPackageDetails.WeightMajor.Value = weightMajor;
                item.ShippingPackageDetails.WeightMinor = new MeasureType();
                item.ShippingPackageDetails.WeightMinor.Value = weightMinor;
            }

            // Product identifiers are written when at least one of UPC, ISBN, ISBN_13 or EAN is
            // non-blank, or when Brand and MPN are both non-blank; a Brand without an MPN does not
            // open this block.
            if (!(string.IsNullOrWhiteSpace(UPC) && string.IsNullOrWhiteSpace(ISBN) && string.IsNullOrWhiteSpace(ISBN_13) && string.IsNullOrWhiteSpace(EAN))
                || (!string.IsNullOrWhiteSpace(Brand) && !string.IsNullOrWhiteSpace(MPN)))
            {
                if(item.ProductListingDetails == null)
                {
                    item.ProductListingDetails = new ProductListingDetailsType();
                }

                // Each identifier is set only when non-blank, so an empty field does not clear an
                // identifier already on the item.
                if(!string.IsNullOrWhiteSpace(UPC))
                {
                    item.ProductListingDetails.UPC = UPC;
                }

                // With both filled, only ISBN_13 is sent.
                if(!string.IsNullOrWhiteSpace(ISBN_13))
                {
                    item.ProductListingDetails.ISBN = ISBN_13;
                }
                else if(!string.IsNullOrWhiteSpace(ISBN))
                {
                    item.ProductListingDetails.ISBN = ISBN;
                }

                if (!string.IsNullOrWhiteSpace(EAN))
                {
                    item.ProductListingDetails.EAN = EAN;
                }

                // Brand and MPN travel as a pair; one without the other is not sent even when the
                // block runs because of another identifier.
                if(!string.IsNullOrWhiteSpace(Brand) && !string.IsNullOrWhiteSpace(MPN))
                {
                    item.ProductListingDetails.BrandMPN = new eBayAPIManager.ebaySvc.BrandMPNType();
                    item.ProductListingDetails.BrandMPN.Brand = Brand;
                    item.ProductListingDetails.BrandMPN.MPN = MPN;
                }
            }

            if (!string.IsNullOrWhiteSpace(ConditionDescription))
            {
                item.ConditionDescription = ConditionDescription;
            }

            // Runs independently of the identifier block and may create ProductListingDetails
            // itself; both include flags are always sent with the reference ID, as false when
            // unset.
            if(!string.IsNullOrWhiteSpace(eBayProductReferenceID))
            {
                if(item.ProductListingDetails == null)
                {
                    item.ProductListingDetails = new ProductListingDetailsType();
                }

                item.ProductListingDetails.ProductReferenceID = eBayProductReferenceID;
                item.ProductListingDetails.IncludeeBayProductDetails = IncludeeBayProductDetails;
                item.ProductListingDetails.IncludeeBayProductDetailsSpecified = true;
                item.ProductListingDetails.IncludeStockPhotoURL = IncludeStockPhotoURL;
                item.ProductListingDetails.IncludeStockPhotoURLSpecified = true;
            }
        }

        /// <summary>
        /// Replaces any existing PictureURL array with one URL per row and sets the PicturePack
        /// display; with no rows it returns before touching PictureDetails. The return value is
        /// true on every path.
        /// </summary>
        bool UpdateItemWithPictures(ItemType item)
        {
            if(_dtPictures.Rows.Count == 0)
            {
                return true;
            }

            if(item.PictureDetails == null)
            {
                item.PictureDetails = new PictureDetailsType();
            }

            // The array is sized to the row count and filled by the running index i, so URL order
            // follows row order.
            item.PictureDetails.PictureURL = new string[_dtPictures.Rows.Count];
            int i = 0;
            foreach(System.Data.DataRow dr in _dtPictures.Rows)
            {
                item.PictureDetails.PictureURL[i++] = dr["UploadedPath"] as string;
            }

            item.PictureDetails.PhotoDisplay = PhotoDisplayCodeType.PicturePack;
            item.PictureDetails.PhotoDisplaySpecified = true;


            return true;
        }

        /// <summary>
        /// Always replaces PrimaryCategory, adds SecondaryCategory only for a non-blank ID, and
        /// creates the Storefront only when a store category is given.
        /// </summary>
        public void UpdateItemWithCategories(ItemType item)
        {
            if(item == null)
            {
                throw new ArgumentNullException("Parameter ItemType is null");
            }

            item.PrimaryCategory = new eBayAPIManager.ebaySvc.CategoryType();
            item.PrimaryCategory.CategoryID = _selectedCategoryID;

            if(!string.IsNullOrWhiteSpace(_selectedSecondaryCategoryID))
            {
                item.SecondaryCategory = new eBayAPIManager.ebaySvc.CategoryType();
                item.SecondaryCategory.CategoryID = _selectedSecondaryCategoryID;
            }

            if(SelectedStoreCategory1 != null)
            {
                // Both store categories share one Storefront, created by whichever check runs
                // first.
                if(item.Storefront == null)
                {
                    item.Storefront = new StorefrontType();
                }
                item.Storefront.StoreCategoryID = SelectedStoreCategory1.Value;
            }

            if (SelectedStoreCategory2 != null)
            {
                if (item.Storefront == null)
                {
                    item.Storefront = new StorefrontType();
                }
                item.Storefront.StoreCategory2ID = SelectedStoreCategory2.Value;
            }
        }

        /// <summary>
        /// Unlike the other three settings, the condition is left unset when ConditionID is null;
        /// theme falls back to 0, hit counter to NoHitCounter and gallery type to None, and each of
        /// those three is flagged as specified either way.
        /// </summary>
        internal void UpdateItemWithCategorySpecificProperties(ItemType item)
        {
            if(ConditionID != null)
            {
                item.ConditionID = ConditionID.Value;
                item.ConditionIDSpecified = true;
            }

            // ListingDesigner is created even when ThemeID is null, because the theme is always
            // sent.
            if(item.ListingDesigner == null)
            {
                item.ListingDesigner = new ListingDesignerType();
            }

            if(ThemeID != null)
            {
                item.ListingDesigner.ThemeID = ThemeID.Value;
            }
            else
            {
                item.ListingDesigner.ThemeID = 0;
            }
            item.ListingDesigner.ThemeIDSpecified = true;

            if (HitCounter != null)
            {
                item.HitCounter = HitCounter.Value;
            }
            else
            {
                item.HitCounter = HitCounterCodeType.NoHitCounter;
            }
            item.HitCounterSpecified = true;

            // PictureDetails may not exist yet if UpdateItemWithPictures found no pictures.
            // UpdateItemWithPictures keeps an existing PictureDetails, so the gallery type survives
            // either call order.
            if(item.PictureDetails == null)
            {
                item.PictureDetails = new PictureDetailsType();
            }

            if(GalleryType != null)
            {
                item.PictureDetails.GalleryType = GalleryType.Value;
            }
            else
            {
                item.PictureDetails.GalleryType = GalleryTypeCodeType.None;
            }

            item.PictureDetails.GalleryTypeSpecified = true;
        }

        /// <summary>
        /// Writes listing format, prices, quantity, duration, Best Offer, tax, tracking, location
        /// and cross-border settings. Each amount copies item.Currency when it is built, so a null
        /// SelectedCurrency leaves the amounts with whatever currency the item already has.
        /// </summary>
        internal void UpdateItemWithFormatAndPricing(ItemType item)
        {
            if(item.ListingDetails == null)
            {
                item.ListingDetails = new ListingDetailsType();
            }

            // Enum.Parse throws when the name is not a CurrencyCodeType member; a null name skips
            // the currency.
            if(SelectedCurrency != null)
            {
                item.Currency = (CurrencyCodeType)Enum.Parse(typeof(CurrencyCodeType), SelectedCurrency);
                item.CurrencySpecified = true;
            }

            // Fixed price sends FixedPrice as the StartPrice; BINPrice and ReservePrice are
            // ignored in this branch.
            if(IsFixedPrice)
            {
                item.ListingType = ListingTypeCodeType.FixedPriceItem;
                item.ListingTypeSpecified = true;

                if(FixedPrice != null)
                {
                    item.StartPrice = new AmountType();
                    item.StartPrice.Value = FixedPrice.Value;
                    item.StartPrice.currencyID = item.Currency;
                }
            }
            else
            {
                // Auctions use the Chinese listing type, with start, Buy It Now and reserve prices
                // each added only when set.
                item.ListingType = ListingTypeCodeType.Chinese;
                item.ListingTypeSpecified = true;

                if (StartPrice != null)
                {
                    item.StartPrice = new AmountType();
                    item.StartPrice.Value = StartPrice.Value;
                    item.StartPrice.currencyID = item.Currency;
                }

                if(BINPrice != null)
                {
                    item.BuyItNowPrice = new AmountType();
                    item.BuyItNowPrice.Value = BINPrice.Value;
                    item.BuyItNowPrice.currencyID = item.Currency;
                }

                if(ReservePrice != null)
                {
                    item.ReservePrice = new AmountType();
                    item.ReservePrice.Value = ReservePrice.Value;
                    item.ReservePrice.currencyID = item.Currency;
                }

                // This sends quantity 1 for every auction and also writes 1 back into the model's
                // Quantity field.
                Quantity = 1;
            }

            // Null, zero or negative quantities leave Quantity unset on the item.
            if(Quantity != null && Quantity.Value > 0)
            {
                item.Quantity = Convert.ToInt32(Quantity);
                item.QuantitySpecified = true;
            }

            // For example GTC stays GTC, Days_30 stays Days_30, and 30 becomes Days_30; a null or
            // blank duration leaves ListingDuration as it was.
            if(!string.IsNullOrWhiteSpace(Duration))
            {
                if(Duration.Equals("GTC"))
                {
                    item.ListingDuration = Duration;
                }
                else if(Duration.StartsWith("Days_"))
                {
                    item.ListingDuration = Duration;
                }
                else
                {
                    item.ListingDuration = "Days_" + Duration;
                }
            }

            // Created on every call so the enabled flag can be sent explicitly as true or false.
            if(item.BestOfferDetails == null)
            {
                item.BestOfferDetails = new BestOfferDetailsType();
            }

            if(IsBestOfferEnabled && IsBestOfferSelected)
            {
                item.BestOfferDetails.BestOfferEnabled = true;
                item.BestOfferDetails.BestOfferEnabledSpecified = true;

                // Auto-accept and auto-decline prices go under ListingDetails, not
                // BestOfferDetails, and each needs its enabled flag plus a value above zero; an
                // auto-decline amount of 0 is not sent.
                if(IsBestOfferAutoAcceptEnabled && BestOfferAutoAcceptAmount != null && BestOfferAutoAcceptAmount.Value > 0)
                {
                    item.ListingDetails.BestOfferAutoAcceptPrice = new AmountType();
                    item.ListingDetails.BestOfferAutoAcceptPrice.Value = BestOfferAutoAcceptAmount.Value;
                    item.ListingDetails.BestOfferAutoAcceptPrice.currencyID = item.Currency;
                }

                if(IsBestOfferAutoDeclineEnabled && BestOfferAutoDeclineAmount != null && BestOfferAutoDeclineAmount.Value > 0)
                {
                    item.ListingDetails.MinimumBestOfferPrice = new AmountType();
                    item.ListingDetails.MinimumBestOfferPrice.Value = BestOfferAutoDeclineAmount.Value;
                    item.ListingDetails.MinimumBestOfferPrice.currencyID = item.Currency;
                }
            }
            else
            {
                item.BestOfferDetails.BestOfferEnabled = false;
                item.BestOfferDetails.BestOfferEnabledSpecified = true;
            }

            item.PrivateListing = IsPrivate;
            item.PrivateListingSpecified = true;

            // Sales tax and its ShippingDetails container are created only when a percent is
            // given; the state and the shipping-included flag go with it, even when SalesTaxState
            // is null.
            if(SalesTaxPercent != null)
            {
                if (item.ShippingDetails == null)
                {
                    item.ShippingDetails = new ShippingDetailsType();
                }

                if (item.ShippingDetails.SalesTax == null)
                {
                    item.ShippingDetails.SalesTax = new SalesTaxType();
                }

                item.ShippingDetails.SalesTax.SalesTaxPercent = SalesTaxPercent.Value;
                item.ShippingDetails.SalesTax.SalesTaxPercentSpecified = true;
                item.ShippingDetails.SalesTax.SalesTaxState = SalesTaxState;
                item.ShippingDetails.SalesTax.ShippingIncludedInTax = ShippingIncludedInTax;
                item.ShippingDetails.SalesTax.ShippingIncludedInTaxSpecified = true;
            }

            item.UseTaxTable = UseTaxTable;
            item.UseTaxTableSpecified = true;

            if(IsInventoryTrackingMethodSetToSKU != null)
            {
                if(IsInventoryTrackingMethodSetToSKU.Value)
                {
                    item.InventoryTrackingMethod = InventoryTrackingMethodCodeType.SKU;
                }
                else
                {
                    item.InventoryTrackingMethod = InventoryTrackingMethodCodeType.ItemID;
                }
                item.InventoryTrackingMethodSpecified = true;
            }

            // Binding auction and checkout are sent only when true; false leaves them unspecified
            // rather than sending false.
            if(IsBindingAuction)
            {
                item.ListingDetails.BindingAuction = IsBindingAuction;
                item.ListingDetails.BindingAuctionSpecified = true;
            }

            if(IsCheckoutEnabled)
            {
                item.ListingDetails.CheckoutEnabled = IsCheckoutEnabled;
                item.ListingDetails.CheckoutEnabledSpecified = true;
            }

            // Country is always flagged as specified, so its enum default is sent when Country was
            // never assigned.
            item.Country = Country;
            item.CountrySpecified = true;
            item.Location = Location;
            item.PostalCode = PostalCode;
            item.PrivateNotes = Notes;

            // For example, UK and AU selected give CrossBorderTrade of GB then AU; with nothing
            // selected the item's existing array is left untouched.
            List<string> crossBorderTrades = new List<string>();

            if(CrossBorderTradeUKSelected)
            {
                crossBorderTrades.Add("GB");
            }

            if(CrossBorderTradeNASelected)
            {
                crossBorderTrades.Add("NA");
            }

            if(CrossBorderTradeAUSelected)
            {
                crossBorderTrades.Add("AU");
            }

            if(crossBorderTrades.Count > 0)
            {
                item.CrossBorderTrade = new string[crossBorderTrades.Count];
                int i = 0;
                foreach(string crossBorderTrade in crossBorderTrades)
                {
                    item.CrossBorderTrade[i++] = crossBorderTrade;
                }
            }

            // VATDetails is replaced on each call with a positive percent; zero or null leaves any
            // existing VATDetails as it is.
            if(VATPercent != null && VATPercent.Value > 0.0M)
            {
                item.VATDetails = new VATDetailsType();
                item.VATDetails.VATPercent = (float)VATPercent.Value;
                item.VATDetails.VATPercentSpecified = true;
            }
        }

        /// <summary>
        /// The payment profile container exists after every call, but the profile ID and its flag
        /// are set only when PaymentProfileID has a value.
        /// </summary>
        internal void UpdateItemWithPaymentProfile(ItemType item)
        {
            if(item == null)
            {
                item = new ItemType();
            }

            if(item.SellerProfiles == null)
            {
                item.SellerProfiles = new SellerProfilesType();
            }

            if(item.SellerProfiles.SellerPaymentProfile == null)
            {
                item.SellerProfiles.SellerPaymentProfile = new SellerPaymentProfileType();
            }

            if(PaymentProfileID != null)
            {
                item.SellerProfiles.SellerPaymentProfile.PaymentProfileID = PaymentProfileID.Value;
                item.SellerProfiles.SellerPaymentProfile.PaymentProfileIDSpecified = true;
            }
        }

        /// <summary>
        /// Sets the irregular-package flag, package type and shipping profile ID; the finally block
        /// runs the shipping cost step after this body even when the body throws, and such an
        /// exception still propagates afterwards.
        /// </summary>
        internal void UpdateItemWithShippingProfile(ItemType item)
        {
            try
            {
                if (item == null)
                {
                    item = new ItemType();
                }

                if (item.ShippingPackageDetails == null)
                {
                    item.ShippingPackageDetails = new ShipPackageDetailsType();
                }

                if (IsIregularPackage != null)
                {
                    item.ShippingPackageDetails.ShippingIrregular = IsIregularPackage.Value;
                    item.ShippingPackageDetails.ShippingIrregularSpecified = true;
                }

                // ShippingPackage is sent on every call, including its enum default when never
                // assigned.
                item.ShippingPackageDetails.ShippingPackage = ShippingPackage;
                item.ShippingPackageDetails.ShippingPackageSpecified = true;

                if (item.SellerProfiles == null)
                {
                    item.SellerProfiles = new SellerProfilesType();
                }

                if (item.SellerProfiles.SellerShippingProfile == null)
                {
                    item.SellerProfiles.SellerShippingProfile = new SellerShippingProfileType();
                }

                if (ShippingProfileID != null)
                {
                    item.SellerProfiles.SellerShippingProfile.ShippingProfileID = ShippingProfileID.Value;
                    item.SellerProfiles.SellerShippingProfile.ShippingProfileIDSpecified = true;
                }
            }
            finally
            {
                UpdateItemWithShippingCosts(item);
            }
        }

        /// <summary>
        /// Builds one override per domestic cost followed by one per international cost and
        /// replaces the item's override array with them. Priorities are 1-based and restart for
        /// international: domestic costs 5 and 8 with an international cost 20 give Domestic 1,
        /// Domestic 2, International 1.
        /// </summary>
        void UpdateItemWithShippingCosts(ItemType item)
        {
            // With both cost lists null the method returns before touching the item, leaving any
            // existing override list as it is.
            if (DomesticShippingServiceCost == null && InternationalShippingServiceCost == null)
            {
                return;
            }

            // let us save the shipping costs
            if (item == null)
            {
                item = new ItemType();
            }

            if (item.ShippingServiceCostOverrideList == null)
            {
                item.ShippingServiceCostOverrideList = new ShippingServiceCostOverrideListType();
            }


            List<ShippingServiceCostOverrideType> list = new List<ShippingServiceCostOverrideType>();

            // The integer cast is the currency kept when SelectedCurrency is null or not a
            // CurrencyCodeType name, because the empty catch swallows that parse failure.
            CurrencyCodeType Currency = (CurrencyCodeType)175;
            try
            {
                Currency = (CurrencyCodeType)Enum.Parse(typeof(CurrencyCodeType), SelectedCurrency);
            }
            catch(Exception) { }

            if (DomesticShippingServiceCost != null)
            {
                int i = 0;

                foreach (var cost in DomesticShippingServiceCost)
                {
                    // i is incremented before use, so it serves as the 1-based priority while i-1
                    // indexes the parallel additional-cost and surcharge lists.
                    i++;
                    ShippingServiceCostOverrideType shp = new ShippingServiceCostOverrideType();
                    shp.ShippingServiceType = ShippingServiceType.Domestic;
                    shp.ShippingServiceTypeSpecified = true;
                    shp.ShippingServicePriority = i;
                    shp.ShippingServicePrioritySpecified = true;
                    shp.ShippingServiceCost = new AmountType();
                    shp.ShippingServiceCost.Value = cost;
                    shp.ShippingServiceCost.currencyID = Currency;

                    // A null entry means no extra amount for that service, but the entry must
                    // still exist at that index.
                    if (DomesticShippingServiceAdditionalCost[i-1].HasValue)
                    {
                        shp.ShippingServiceAdditionalCost = new AmountType();
                        shp.ShippingServiceAdditionalCost.Value = DomesticShippingServiceAdditionalCost[i-1].Value;
                        shp.ShippingServiceAdditionalCost.currencyID = Currency;
                    }

                    if (DomesticShippingSurcharge[i - 1].HasValue)
                    {
                        shp.ShippingSurcharge = new AmountType();
                        shp.ShippingSurcharge.Value = DomesticShippingSurcharge[i - 1].Value;
                        shp.ShippingSurcharge.currencyID = Currency;
                    }

                    list.Add(shp);
                }
            }

            if (InternationalShippingServiceCost != null)
            {
                int i = 0;

                foreach (var cost in InternationalShippingServiceCost)
                {
                    i++;
                    ShippingServiceCostOverrideType shp = new ShippingServiceCostOverrideType();
                    shp.ShippingServiceType = ShippingServiceType.International;
                    shp.ShippingServiceTypeSpecified = true;
                    shp.ShippingServicePriority = i;
                    shp.ShippingServicePrioritySpecified = true;
                    shp.ShippingServiceCost = new AmountType();
                    shp.ShippingServiceCost.Value = cost;
                    shp.ShippingServiceCost.currencyID = Currency;

                    // International services take an additional cost but no surcharge.
                    if (InternationalShippingServiceAdditionalCost[i-1].HasValue)
                    {
                        shp.ShippingServiceAdditionalCost = new AmountType();
                        shp.ShippingServiceAdditionalCost.Value = InternationalShippingServiceAdditionalCost[i-1].Value;
                        shp.ShippingServiceAdditionalCost.currencyID = Currency;
                    }

                    list.Add(shp);
                }
            }

            // When the non-null cost lists are all empty, an empty array replaces the existing
            // overrides.
            item.ShippingServiceCostOverrideList.ShippingServiceCostOverride = list.ToArray();
        }

        /// <summary>
        /// The return profile container exists after every call, with an ID only when
        /// ReturnProfileID is set.
        /// </summary>
        internal void UpdateItemWithReturnPolicyProfile(ItemType item)
        {
            if(item == null)
            {
                item = new ItemType();
            }

            if(item.SellerProfiles == null)
            {
                item.SellerProfiles = new SellerProfilesType();
            }

            if (item.SellerProfiles.SellerReturnProfile == null)
            {
                item.SellerProfiles.SellerReturnProfile = new SellerReturnProfileType();
            }

            if (ReturnProfileID != null)
            {
                item.SellerProfiles.SellerReturnProfile.ReturnProfileID = ReturnProfileID.Value;
                item.SellerProfiles.SellerReturnProfile.ReturnProfileIDSpecified = true;
            }
        }

        /// <summary>
        /// item specifics
        /// </summary>
        /// <param name="item"></param>
        void UpdateItemWithItemSpecifics(ItemType item)
        {
            // A null or empty dictionary leaves item.ItemSpecifics unchanged.
            if(ItemSpecifics == null || ItemSpecifics.Count == 0)
            {
                return; // don't have any information
            }

            List<NameValueListType> list = new List<NameValueListType>();
            foreach(var x in ItemSpecifics.Keys)
            {
                NameValueListType y = new NameValueListType();
                y.Name = x;
                y.Value = ItemSpecifics[x].ToArray();

                // Only an entry with exactly one blank value is dropped; an entry with an empty
                // list passes and is sent with no values. Brand with a single empty string is
                // skipped, while Color with Red and an empty string is kept.
                if(y.Value.Length == 1 && string.IsNullOrWhiteSpace(y.Value[0]))
                {
                    continue;
                }
                else
                    list.Add(y);
            }

            // When every entry was dropped, the item keeps whatever ItemSpecifics it had.
            if(list.Count > 0)
            {
                item.ItemSpecifics = list.ToArray();
            }
        }

        /// <summary>
        /// Writes the variation part of the item in a fixed sequence: the full name and value set,
        /// then each variation, then the variation pictures. Each step creates item.Variations when
        /// missing; Variations and VariationPictures must be non-null, since the last two steps
        /// iterate them without a check.
        /// </summary>
        internal void UpdateItem(ItemType item)
        {
            UpdateVariationSpecificsSet(item);
            UpdateVariationsData(item);
            UpdateVariationPictures(item);
        }

        /// <summary>
        /// update variation specific name and values
        /// eg. Color: Red, Green, Yellow
        /// </summary>
        /// <param name="item"></param>
        void UpdateVariationSpecificsSet(ItemType item)
        {
            // Null or empty input, or input whose entries each hold a single blank value, leaves
            // item.Variations untouched here.
            if(VariationNamesAndValues == null || VariationNamesAndValues.Count == 0)
            {
                return; // don't have any information
            }

            List<NameValueListType> list = new List<NameValueListType>();
            foreach (var x in VariationNamesAndValues.Keys)
            {
                NameValueListType y = new NameValueListType();
                y.Name = x;
                y.Value = VariationNamesAndValues[x].ToArray();

                // For example Color with Red and Green is kept, while Size with one empty string
                // is dropped.
                if (y.Value.Length == 1 && string.IsNullOrWhiteSpace(y.Value[0]))
                {
                    continue;
                }
                else
                    list.Add(y);
            }

            if (list.Count > 0)
            {
                if(item.Variations == null)
                {
                    item.Variations = new VariationsType();
                }

                item.Variations.VariationSpecificsSet = list.ToArray();
            }
        }

        /// <summary>
        /// each variation details
        /// </summary>
        /// <param name="item"></param>
        void UpdateVariationsData(ItemType item)
        {
            if(item.Variations == null)
            {
                item.Variations = new VariationsType();
            }

            // Renames are sent only when the map has entries, each with the old name in Name and
            // the new one in NewName.
            List<ModifyNameType> modifyNames = new List<ModifyNameType>();
            if (VariationOldNameToNewName != null)
            {
                foreach (var x in VariationOldNameToNewName.Keys)
                {
                    ModifyNameType mn = new ModifyNameType();
                    mn.Name = x;
                    mn.NewName = VariationOldNameToNewName[x];
                    modifyNames.Add(mn);
                }
            }

            if(modifyNames.Count > 0)
            {
                item.Variations.ModifyNameList = modifyNames.ToArray();
            }

            List<VariationType> list = new List<VariationType>();
            // Each VariationModel becomes one VariationType, and each of its name and value pairs
            // becomes a NameValueList holding that single value, such as Color with just Red.
            foreach(VariationModel variation in Variations)
            {
                VariationType x = new VariationType();

                List<NameValueListType> y = new List<NameValueListType>();

                foreach(var k in variation.VariationNamesAndValues.Keys)
                {
                    NameValueListType z = new NameValueListType();
                    z.Name = k;
                    z.Value = new string[] { variation.VariationNamesAndValues[k] };
                    y.Add(z);
                }

                x.VariationSpecifics = y.ToArray();
                // Delete, SKU and StartPrice are copied for every variation without checks.
                x.Delete = variation.Delete;
                x.SKU = variation.SKU;

                x.StartPrice = new AmountType();
                x.StartPrice.Value = variation.StartPrice;
                // Variation prices take item.Currency, so the currency must be set on the item, as
                // UpdateItemWithFormatAndPricing does, before this runs.
                x.StartPrice.currencyID = item.Currency;

                // Quantity, units available and unit cost are each sent only when the model value
                // is non-null.
                if(variation.Quantity != null)
                {
                    x.Quantity = variation.Quantity.Value;
                    x.QuantitySpecified = true;
                }

                if(variation.UnitsAvailable != null)
                {
                    x.UnitsAvailable = variation.UnitsAvailable.Value;
                    x.UnitsAvailableSpecified = true;
                }

                if(variation.UnitCost != null)
                {
                    x.UnitCost = new AmountType();
                    x.UnitCost.Value = variation.UnitCost.Value;
                    x.UnitCost.currencyID = item.Currency;
                }

                x.VariationTitle = variation.VariationTitle;
                x.PrivateNotes = variation.PrivateNotes;

                // The test comes down to any of UPC, ISBN or EAN being non-blank; when it holds,
                // all three are copied as they stand, blank ones included.
                if (!(string.IsNullOrWhiteSpace(variation.UPC) && string.IsNullOrWhiteSpace(variation.ISBN)) || (!string.IsNullOrWhiteSpace(variation.EAN)))
                {
                    x.VariationProductListingDetails = new VariationProductListingDetailsType()
                    {
                        UPC = variation.UPC,
                        ISBN = variation.ISBN,
                        EAN = variation.EAN
                    };
                }

                list.Add(x);
            }

            // Replaces the item's whole variation array, so variations not in Variations are not
            // carried over from an earlier array.
            item.Variations.Variation = list.ToArray();
        }

        /// <summary>
        /// Keeps a single picture set: slot 0 of Pictures is replaced on every call, reusing an
        /// existing array or creating a one-element one.
        /// </summary>
        void UpdateVariationPictures(ItemType item)
        {
            if (item.Variations == null)
            {
                item.Variations = new VariationsType();
            }

            if(item.Variations.Pictures == null)
            {
                item.Variations.Pictures = new PicturesType[1];
            }

            item.Variations.Pictures[0] = new eBayAPIManager.ebaySvc.PicturesType();
            item.Variations.Pictures[0].VariationSpecificName = PictureVariationName;

            List<VariationSpecificPictureSetType> list = new List<VariationSpecificPictureSetType>();

            // Each key becomes one picture set holding that key's URLs; a key Red with two URLs
            // yields one set for Red with those two URLs, in list order.
            foreach(var x in VariationPictures.Keys)
            {
                VariationSpecificPictureSetType y = new VariationSpecificPictureSetType();
                y.VariationSpecificValue = x;
                y.PictureURL = VariationPictures[x].ToArray();
                list.Add(y);
            }

            item.Variations.Pictures[0].VariationSpecificPictureSet = list.ToArray();
        }
    }
}
