namespace eBayAPIManager.ebaySvc {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Web.Services;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class CategoryFeatureType {
        
        private string categoryIDField;
        
        private ListingDurationReferenceType[] listingDurationField;
        
        private bool shippingTermsRequiredField;
        
        private bool shippingTermsRequiredFieldSpecified;
        
        private bool bestOfferEnabledField;
        
        private bool bestOfferEnabledFieldSpecified;
        
        private bool dutchBINEnabledField;
        
        private bool dutchBINEnabledFieldSpecified;
        
        private bool userConsentRequiredField;
        
        private bool userConsentRequiredFieldSpecified;
        
        private bool homePageFeaturedEnabledField;
        
        private bool homePageFeaturedEnabledFieldSpecified;
        
        private bool proPackEnabledField;
        
        private bool proPackEnabledFieldSpecified;
        
        private bool basicUpgradePackEnabledField;
        
        private bool basicUpgradePackEnabledFieldSpecified;
        
        private bool valuePackEnabledField;
        
        private bool valuePackEnabledFieldSpecified;
        
        private bool proPackPlusEnabledField;
        
        private bool proPackPlusEnabledFieldSpecified;
        
        private AdFormatEnabledCodeType adFormatEnabledField;
        
        private bool adFormatEnabledFieldSpecified;
        
        private bool bestOfferCounterEnabledField;
        
        private bool bestOfferCounterEnabledFieldSpecified;
        
        private bool bestOfferAutoDeclineEnabledField;
        
        private bool bestOfferAutoDeclineEnabledFieldSpecified;
        
        private bool localMarketSpecialitySubscriptionField;
        
        private bool localMarketSpecialitySubscriptionFieldSpecified;
        
        private bool localMarketRegularSubscriptionField;
        
        private bool localMarketRegularSubscriptionFieldSpecified;
        
        private bool localMarketPremiumSubscriptionField;
        
        private bool localMarketPremiumSubscriptionFieldSpecified;
        
        private bool localMarketNonSubscriptionField;
        
        private bool localMarketNonSubscriptionFieldSpecified;
        
        private bool expressEnabledField;
        
        private bool expressEnabledFieldSpecified;
        
        private bool expressPicturesRequiredField;
        
        private bool expressPicturesRequiredFieldSpecified;
        
        private bool expressConditionRequiredField;
        
        private bool expressConditionRequiredFieldSpecified;
        
        private double minimumReservePriceField;
        
        private bool minimumReservePriceFieldSpecified;
        
        private bool sellerContactDetailsEnabledField;
        
        private bool sellerContactDetailsEnabledFieldSpecified;
        
        private bool transactionConfirmationRequestEnabledField;
        
        private bool transactionConfirmationRequestEnabledFieldSpecified;
        
        private bool storeInventoryEnabledField;
        
        private bool storeInventoryEnabledFieldSpecified;
        
        private bool skypeMeTransactionalEnabledField;
        
        private bool skypeMeTransactionalEnabledFieldSpecified;
        
        private bool skypeMeNonTransactionalEnabledField;
        
        private bool skypeMeNonTransactionalEnabledFieldSpecified;
        
        private ClassifiedAdPaymentMethodEnabledCodeType classifiedAdPaymentMethodEnabledField;
        
        private bool classifiedAdPaymentMethodEnabledFieldSpecified;
        
        private bool classifiedAdShippingMethodEnabledField;
        
        private bool classifiedAdShippingMethodEnabledFieldSpecified;
        
        private ClassifiedAdBestOfferEnabledCodeType classifiedAdBestOfferEnabledField;
        
        private bool classifiedAdBestOfferEnabledFieldSpecified;
        
        private bool classifiedAdCounterOfferEnabledField;
        
        private bool classifiedAdCounterOfferEnabledFieldSpecified;
        
        private bool classifiedAdAutoDeclineEnabledField;
        
        private bool classifiedAdAutoDeclineEnabledFieldSpecified;
        
        private bool classifiedAdContactByPhoneEnabledField;
        
        private bool classifiedAdContactByPhoneEnabledFieldSpecified;
        
        private bool classifiedAdContactByEmailEnabledField;
        
        private bool classifiedAdContactByEmailEnabledFieldSpecified;
        
        private bool safePaymentRequiredField;
        
        private bool safePaymentRequiredFieldSpecified;
        
        private bool classifiedAdPayPerLeadEnabledField;
        
        private bool classifiedAdPayPerLeadEnabledFieldSpecified;
        
        private ItemSpecificsEnabledCodeType itemSpecificsEnabledField;
        
        private bool itemSpecificsEnabledFieldSpecified;
        
        private bool paisaPayFullEscrowEnabledField;
        
        private bool paisaPayFullEscrowEnabledFieldSpecified;
        
        private bool brandMPNIdentifierEnabledField;
        
        private bool brandMPNIdentifierEnabledFieldSpecified;
        
        private bool classifiedAdAutoAcceptEnabledField;
        
        private bool classifiedAdAutoAcceptEnabledFieldSpecified;
        
        private bool bestOfferAutoAcceptEnabledField;
        
        private bool bestOfferAutoAcceptEnabledFieldSpecified;
        
        private bool crossBorderTradeNorthAmericaEnabledField;
        
        private bool crossBorderTradeNorthAmericaEnabledFieldSpecified;
        
        private bool crossBorderTradeGBEnabledField;
        
        private bool crossBorderTradeGBEnabledFieldSpecified;
        
        private bool crossBorderTradeAustraliaEnabledField;
        
        private bool crossBorderTradeAustraliaEnabledFieldSpecified;
        
        private bool payPalBuyerProtectionEnabledField;
        
        private bool payPalBuyerProtectionEnabledFieldSpecified;
        
        private bool buyerGuaranteeEnabledField;
        
        private bool buyerGuaranteeEnabledFieldSpecified;
        
        private bool combinedFixedPriceTreatmentEnabledField;
        
        private bool combinedFixedPriceTreatmentEnabledFieldSpecified;
        
        private ListingEnhancementDurationReferenceType galleryFeaturedDurationsField;
        
        private bool payPalRequiredField;
        
        private bool payPalRequiredFieldSpecified;
        
        private AdFormatEnabledCodeType eBayMotorsProAdFormatEnabledField;
        
        private bool eBayMotorsProAdFormatEnabledFieldSpecified;
        
        private bool eBayMotorsProContactByPhoneEnabledField;
        
        private bool eBayMotorsProContactByPhoneEnabledFieldSpecified;
        
        private int eBayMotorsProPhoneCountField;
        
        private bool eBayMotorsProPhoneCountFieldSpecified;
        
        private bool eBayMotorsProContactByAddressEnabledField;
        
        private bool eBayMotorsProContactByAddressEnabledFieldSpecified;
        
        private int eBayMotorsProStreetCountField;
        
        private bool eBayMotorsProStreetCountFieldSpecified;
        
        private bool eBayMotorsProCompanyNameEnabledField;
        
        private bool eBayMotorsProCompanyNameEnabledFieldSpecified;
        
        private bool eBayMotorsProContactByEmailEnabledField;
        
        private bool eBayMotorsProContactByEmailEnabledFieldSpecified;
        
        private ClassifiedAdBestOfferEnabledCodeType eBayMotorsProBestOfferEnabledField;
        
        private bool eBayMotorsProBestOfferEnabledFieldSpecified;
        
        private bool eBayMotorsProAutoAcceptEnabledField;
        
        private bool eBayMotorsProAutoAcceptEnabledFieldSpecified;
        
        private bool eBayMotorsProAutoDeclineEnabledField;
        
        private bool eBayMotorsProAutoDeclineEnabledFieldSpecified;
        
        private ClassifiedAdPaymentMethodEnabledCodeType eBayMotorsProPaymentMethodCheckOutEnabledField;
        
        private bool eBayMotorsProPaymentMethodCheckOutEnabledFieldSpecified;
        
        private bool eBayMotorsProShippingMethodEnabledField;
        
        private bool eBayMotorsProShippingMethodEnabledFieldSpecified;
        
        private bool eBayMotorsProCounterOfferEnabledField;
        
        private bool eBayMotorsProCounterOfferEnabledFieldSpecified;
        
        private bool eBayMotorsProSellerContactDetailsEnabledField;
        
        private bool eBayMotorsProSellerContactDetailsEnabledFieldSpecified;
        
        private AdFormatEnabledCodeType localMarketAdFormatEnabledField;
        
        private bool localMarketAdFormatEnabledFieldSpecified;
        
        private bool localMarketContactByPhoneEnabledField;
        
        private bool localMarketContactByPhoneEnabledFieldSpecified;
        
        private int localMarketPhoneCountField;
        
        private bool localMarketPhoneCountFieldSpecified;
        
        private bool localMarketContactByAddressEnabledField;
        
        private bool localMarketContactByAddressEnabledFieldSpecified;
        
        private int localMarketStreetCountField;
        
        private bool localMarketStreetCountFieldSpecified;
        
        private bool localMarketCompanyNameEnabledField;
        
        private bool localMarketCompanyNameEnabledFieldSpecified;
        
        private bool localMarketContactByEmailEnabledField;
        
        private bool localMarketContactByEmailEnabledFieldSpecified;
        
        private ClassifiedAdBestOfferEnabledCodeType localMarketBestOfferEnabledField;
        
        private bool localMarketBestOfferEnabledFieldSpecified;
        
        private bool localMarketAutoAcceptEnabledField;
        
        private bool localMarketAutoAcceptEnabledFieldSpecified;
        
        private bool localMarketAutoDeclineEnabledField;
        
        private bool localMarketAutoDeclineEnabledFieldSpecified;
        
        private ClassifiedAdPaymentMethodEnabledCodeType localMarketPaymentMethodCheckOutEnabledField;
        
        private bool localMarketPaymentMethodCheckOutEnabledFieldSpecified;
        
        private bool localMarketShippingMethodEnabledField;
        
        private bool localMarketShippingMethodEnabledFieldSpecified;
        
        private bool localMarketCounterOfferEnabledField;
        
        private bool localMarketCounterOfferEnabledFieldSpecified;
        
        private bool localMarketSellerContactDetailsEnabledField;
        
        private bool localMarketSellerContactDetailsEnabledFieldSpecified;
        
        private int classifiedAdPhoneCountField;
        
        private bool classifiedAdPhoneCountFieldSpecified;
        
        private bool classifiedAdContactByAddressEnabledField;
        
        private bool classifiedAdContactByAddressEnabledFieldSpecified;
        
        private int classifiedAdStreetCountField;
        
        private bool classifiedAdStreetCountFieldSpecified;
        
        private bool classifiedAdCompanyNameEnabledField;
        
        private bool classifiedAdCompanyNameEnabledFieldSpecified;
        
        private GeographicExposureCodeType specialitySubscriptionField;
        
        private bool specialitySubscriptionFieldSpecified;
        
        private GeographicExposureCodeType regularSubscriptionField;
        
        private bool regularSubscriptionFieldSpecified;
        
        private GeographicExposureCodeType premiumSubscriptionField;
        
        private bool premiumSubscriptionFieldSpecified;
        
        private GeographicExposureCodeType nonSubscriptionField;
        
        private bool nonSubscriptionFieldSpecified;
        
        private INEscrowWorkflowTimelineCodeType iNEscrowWorkflowTimelineField;
        
        private bool iNEscrowWorkflowTimelineFieldSpecified;
        
        private bool payPalRequiredForStoreOwnerField;
        
        private bool payPalRequiredForStoreOwnerFieldSpecified;
        
        private bool reviseQuantityAllowedField;
        
        private bool reviseQuantityAllowedFieldSpecified;
        
        private bool revisePriceAllowedField;
        
        private bool revisePriceAllowedFieldSpecified;
        
        private bool storeOwnerExtendedListingDurationsEnabledField;
        
        private bool storeOwnerExtendedListingDurationsEnabledFieldSpecified;
        
        private StoreOwnerExtendedListingDurationsType storeOwnerExtendedListingDurationsField;
        
        private bool returnPolicyEnabledField;
        
        private bool returnPolicyEnabledFieldSpecified;
        
        private bool handlingTimeEnabledField;
        
        private bool handlingTimeEnabledFieldSpecified;
        
        private AmountType maxFlatShippingCostField;
        
        private AmountType group1MaxFlatShippingCostField;
        
        private AmountType group2MaxFlatShippingCostField;
        
        private AmountType group3MaxFlatShippingCostField;
        
        private BuyerPaymentMethodCodeType[] paymentMethodField;
        
        private bool variationsEnabledField;
        
        private bool variationsEnabledFieldSpecified;
        
        private AttributeConversionEnabledCodeType attributeConversionEnabledField;
        
        private bool attributeConversionEnabledFieldSpecified;
        
        private bool freeGalleryPlusEnabledField;
        
        private bool freeGalleryPlusEnabledFieldSpecified;
        
        private bool freePicturePackEnabledField;
        
        private bool freePicturePackEnabledFieldSpecified;
        
        private ItemCompatibilityEnabledCodeType itemCompatibilityEnabledField;
        
        private bool itemCompatibilityEnabledFieldSpecified;
        
        private int minItemCompatibilityField;
        
        private bool minItemCompatibilityFieldSpecified;
        
        private int maxItemCompatibilityField;
        
        private bool maxItemCompatibilityFieldSpecified;
        
        private ConditionEnabledCodeType conditionEnabledField;
        
        private bool conditionEnabledFieldSpecified;
        
        private ConditionValuesType conditionValuesField;
        
        private bool valueCategoryField;
        
        private bool valueCategoryFieldSpecified;
        
        private ProductCreationEnabledCodeType productCreationEnabledField;
        
        private bool productCreationEnabledFieldSpecified;
        
        private ProductIdentiferEnabledCodeType eANEnabledField;
        
        private bool eANEnabledFieldSpecified;
        
        private ProductIdentiferEnabledCodeType iSBNEnabledField;
        
        private bool iSBNEnabledFieldSpecified;
        
        private ProductIdentiferEnabledCodeType uPCEnabledField;
        
        private bool uPCEnabledFieldSpecified;
        
        private int maxGranularFitmentCountField;
        
        private bool maxGranularFitmentCountFieldSpecified;
        
        private string compatibleVehicleTypeField;
        
        private PaymentOptionsGroupEnabledCodeType paymentOptionsGroupField;
        
        private bool paymentOptionsGroupFieldSpecified;
        
        private ProfileCategoryGroupCodeType shippingProfileCategoryGroupField;
        
        private bool shippingProfileCategoryGroupFieldSpecified;
        
        private ProfileCategoryGroupCodeType paymentProfileCategoryGroupField;
        
        private bool paymentProfileCategoryGroupFieldSpecified;
        
        private ProfileCategoryGroupCodeType returnPolicyProfileCategoryGroupField;
        
        private bool returnPolicyProfileCategoryGroupFieldSpecified;
        
        private bool vINSupportedField;
        
        private bool vINSupportedFieldSpecified;
        
        private bool vRMSupportedField;
        
        private bool vRMSupportedFieldSpecified;
        
        private bool sellerProvidedTitleSupportedField;
        
        private bool sellerProvidedTitleSupportedFieldSpecified;
        
        private bool depositSupportedField;
        
        private bool depositSupportedFieldSpecified;
        
        private bool globalShippingEnabledField;
        
        private bool globalShippingEnabledFieldSpecified;
        
        private bool additionalCompatibilityEnabledField;
        
        private bool additionalCompatibilityEnabledFieldSpecified;
        
        private System.Xml.XmlElement[] anyField;
        
        private bool pickupDropOffEnabledField;
        
        private bool pickupDropOffEnabledFieldSpecified;
        
        private bool digitalGoodDeliveryEnabledField;
        
        private bool digitalGoodDeliveryEnabledFieldSpecified;
        
        private bool epidSupportedField;
        
        private bool epidSupportedFieldSpecified;
        
        private bool kTypeSupportedField;
        
        private bool kTypeSupportedFieldSpecified;
        
        public string CategoryID {
            get {
                return this.categoryIDField;
            }
            set {
                this.categoryIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ListingDuration")]
        public ListingDurationReferenceType[] ListingDuration {
            get {
                return this.listingDurationField;
            }
            set {
                this.listingDurationField = value;
            }
        }
        
        public bool ShippingTermsRequired {
            get {
                return this.shippingTermsRequiredField;
            }
            set {
                this.shippingTermsRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingTermsRequiredSpecified {
            get {
                return this.shippingTermsRequiredFieldSpecified;
            }
            set {
                this.shippingTermsRequiredFieldSpecified = value;
            }
        }
        
        public bool BestOfferEnabled {
            get {
                return this.bestOfferEnabledField;
            }
            set {
                this.bestOfferEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BestOfferEnabledSpecified {
            get {
                return this.bestOfferEnabledFieldSpecified;
            }
            set {
                this.bestOfferEnabledFieldSpecified = value;
            }
        }
        
        public bool DutchBINEnabled {
            get {
                return this.dutchBINEnabledField;
            }
            set {
                this.dutchBINEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DutchBINEnabledSpecified {
            get {
                return this.dutchBINEnabledFieldSpecified;
            }
            set {
                this.dutchBINEnabledFieldSpecified = value;
            }
        }
        
        public bool UserConsentRequired {
            get {
                return this.userConsentRequiredField;
            }
            set {
                this.userConsentRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UserConsentRequiredSpecified {
            get {
                return this.userConsentRequiredFieldSpecified;
            }
            set {
                this.userConsentRequiredFieldSpecified = value;
            }
        }
        
        public bool HomePageFeaturedEnabled {
            get {
                return this.homePageFeaturedEnabledField;
            }
            set {
                this.homePageFeaturedEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HomePageFeaturedEnabledSpecified {
            get {
                return this.homePageFeaturedEnabledFieldSpecified;
            }
            set {
                this.homePageFeaturedEnabledFieldSpecified = value;
            }
        }
        
        public bool ProPackEnabled {
            get {
                return this.proPackEnabledField;
            }
            set {
                this.proPackEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProPackEnabledSpecified {
            get {
                return this.proPackEnabledFieldSpecified;
            }
            set {
                this.proPackEnabledFieldSpecified = value;
            }
        }
        
        public bool BasicUpgradePackEnabled {
            get {
                return this.basicUpgradePackEnabledField;
            }
            set {
                this.basicUpgradePackEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BasicUpgradePackEnabledSpecified {
            get {
                return this.basicUpgradePackEnabledFieldSpecified;
            }
            set {
                this.basicUpgradePackEnabledFieldSpecified = value;
            }
        }
        
        public bool ValuePackEnabled {
            get {
                return this.valuePackEnabledField;
            }
            set {
                this.valuePackEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValuePackEnabledSpecified {
            get {
                return this.valuePackEnabledFieldSpecified;
            }
            set {
                this.valuePackEnabledFieldSpecified = value;
            }
        }
        
        public bool ProPackPlusEnabled {
            get {
                return this.proPackPlusEnabledField;
            }
            set {
                this.proPackPlusEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProPackPlusEnabledSpecified {
            get {
                return this.proPackPlusEnabledFieldSpecified;
            }
            set {
                this.proPackPlusEnabledFieldSpecified = value;
            }
        }
        
        public AdFormatEnabledCodeType AdFormatEnabled {
            get {
                return this.adFormatEnabledField;
            }
            set {
                this.adFormatEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdFormatEnabledSpecified {
            get {
                return this.adFormatEnabledFieldSpecified;
            }
            set {
                this.adFormatEnabledFieldSpecified = value;
            }
        }
        
        public bool BestOfferCounterEnabled {
            get {
                return this.bestOfferCounterEnabledField;
            }
            set {
                this.bestOfferCounterEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BestOfferCounterEnabledSpecified {
            get {
                return this.bestOfferCounterEnabledFieldSpecified;
            }
            set {
                this.bestOfferCounterEnabledFieldSpecified = value;
            }
        }
        
        public bool BestOfferAutoDeclineEnabled {
            get {
                return this.bestOfferAutoDeclineEnabledField;
            }
            set {
                this.bestOfferAutoDeclineEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BestOfferAutoDeclineEnabledSpecified {
            get {
                return this.bestOfferAutoDeclineEnabledFieldSpecified;
            }
            set {
                this.bestOfferAutoDeclineEnabledFieldSpecified = value;
            }
        }
        
        public bool LocalMarketSpecialitySubscription {
            get {
                return this.localMarketSpecialitySubscriptionField;
            }
            set {
                this.localMarketSpecialitySubscriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketSpecialitySubscriptionSpecified {
            get {
                return this.localMarketSpecialitySubscriptionFieldSpecified;
            }
            set {
                this.localMarketSpecialitySubscriptionFieldSpecified = value;
            }
        }
        
        public bool LocalMarketRegularSubscription {
            get {
                return this.localMarketRegularSubscriptionField;
            }
            set {
                this.localMarketRegularSubscriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketRegularSubscriptionSpecified {
            get {
                return this.localMarketRegularSubscriptionFieldSpecified;
            }
            set {
                this.localMarketRegularSubscriptionFieldSpecified = value;
            }
        }
        
        public bool LocalMarketPremiumSubscription {
            get {
                return this.localMarketPremiumSubscriptionField;
            }
            set {
                this.localMarketPremiumSubscriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketPremiumSubscriptionSpecified {
            get {
                return this.localMarketPremiumSubscriptionFieldSpecified;
            }
            set {
                this.localMarketPremiumSubscriptionFieldSpecified = value;
            }
        }
        
        public bool LocalMarketNonSubscription {
            get {
                return this.localMarketNonSubscriptionField;
            }
            set {
                this.localMarketNonSubscriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketNonSubscriptionSpecified {
            get {
                return this.localMarketNonSubscriptionFieldSpecified;
            }
            set {
                this.localMarketNonSubscriptionFieldSpecified = value;
            }
        }
        
        public bool ExpressEnabled {
            get {
                return this.expressEnabledField;
            }
            set {
                this.expressEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpressEnabledSpecified {
            get {
                return this.expressEnabledFieldSpecified;
            }
            set {
                this.expressEnabledFieldSpecified = value;
            }
        }
        
        public bool ExpressPicturesRequired {
            get {
                return this.expressPicturesRequiredField;
            }
            set {
                this.expressPicturesRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpressPicturesRequiredSpecified {
            get {
                return this.expressPicturesRequiredFieldSpecified;
            }
            set {
                this.expressPicturesRequiredFieldSpecified = value;
            }
        }
        
        public bool ExpressConditionRequired {
            get {
                return this.expressConditionRequiredField;
            }
            set {
                this.expressConditionRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpressConditionRequiredSpecified {
            get {
                return this.expressConditionRequiredFieldSpecified;
            }
            set {
                this.expressConditionRequiredFieldSpecified = value;
            }
        }
        
        public double MinimumReservePrice {
            get {
                return this.minimumReservePriceField;
            }
            set {
                this.minimumReservePriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinimumReservePriceSpecified {
            get {
                return this.minimumReservePriceFieldSpecified;
            }
            set {
                this.minimumReservePriceFieldSpecified = value;
            }
        }
        
        public bool SellerContactDetailsEnabled {
            get {
                return this.sellerContactDetailsEnabledField;
            }
            set {
                this.sellerContactDetailsEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SellerContactDetailsEnabledSpecified {
            get {
                return this.sellerContactDetailsEnabledFieldSpecified;
            }
            set {
                this.sellerContactDetailsEnabledFieldSpecified = value;
            }
        }
        
        public bool TransactionConfirmationRequestEnabled {
            get {
                return this.transactionConfirmationRequestEnabledField;
            }
            set {
                this.transactionConfirmationRequestEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TransactionConfirmationRequestEnabledSpecified {
            get {
                return this.transactionConfirmationRequestEnabledFieldSpecified;
            }
            set {
                this.transactionConfirmationRequestEnabledFieldSpecified = value;
            }
        }
        
        public bool StoreInventoryEnabled {
            get {
                return this.storeInventoryEnabledField;
            }
            set {
                this.storeInventoryEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StoreInventoryEnabledSpecified {
            get {
                return this.storeInventoryEnabledFieldSpecified;
            }
            set {
                this.storeInventoryEnabledFieldSpecified = value;
            }
        }
        
        public bool SkypeMeTransactionalEnabled {
            get {
                return this.skypeMeTransactionalEnabledField;
            }
            set {
                this.skypeMeTransactionalEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SkypeMeTransactionalEnabledSpecified {
            get {
                return this.skypeMeTransactionalEnabledFieldSpecified;
            }
            set {
                this.skypeMeTransactionalEnabledFieldSpecified = value;
            }
        }
        
        public bool SkypeMeNonTransactionalEnabled {
            get {
                return this.skypeMeNonTransactionalEnabledField;
            }
            set {
                this.skypeMeNonTransactionalEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SkypeMeNonTransactionalEnabledSpecified {
            get {
                return this.skypeMeNonTransactionalEnabledFieldSpecified;
            }
            set {
                this.skypeMeNonTransactionalEnabledFieldSpecified = value;
            }
        }
        
        public ClassifiedAdPaymentMethodEnabledCodeType ClassifiedAdPaymentMethodEnabled {
            get {
                return this.classifiedAdPaymentMethodEnabledField;
            }
            set {
                this.classifiedAdPaymentMethodEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClassifiedAdPaymentMethodEnabledSpecified {
            get {
                return this.classifiedAdPaymentMethodEnabledFieldSpecified;
            }
            set {
                this.classifiedAdPaymentMethodEnabledFieldSpecified = value;
            }
        }
        
        public bool ClassifiedAdShippingMethodEnabled {
            get {
                return this.classifiedAdShippingMethodEnabledField;
            }
            set {
                this.classifiedAdShippingMethodEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClassifiedAdShippingMethodEnabledSpecified {
            get {
                return this.classifiedAdShippingMethodEnabledFieldSpecified;
            }
            set {
                this.classifiedAdShippingMethodEnabledFieldSpecified = value;
            }
        }
        
        public ClassifiedAdBestOfferEnabledCodeType ClassifiedAdBestOfferEnabled {
            get {
                return this.classifiedAdBestOfferEnabledField;
            }
            set {
                this.classifiedAdBestOfferEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClassifiedAdBestOfferEnabledSpecified {
            get {
                return this.classifiedAdBestOfferEnabledFieldSpecified;
            }
            set {
                this.classifiedAdBestOfferEnabledFieldSpecified = value;
            }
        }
        
        public bool ClassifiedAdCounterOfferEnabled {
            get {
                return this.classifiedAdCounterOfferEnabledField;
            }
            set {
                this.classifiedAdCounterOfferEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClassifiedAdCounterOfferEnabledSpecified {
            get {
                return this.classifiedAdCounterOfferEnabledFieldSpecified;
            }
            set {
                this.classifiedAdCounterOfferEnabledFieldSpecified = value;
            }
        }
        
        public bool ClassifiedAdAutoDeclineEnabled {
            get {
                return this.classifiedAdAutoDeclineEnabledField;
            }
            set {
                this.classifiedAdAutoDeclineEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClassifiedAdAutoDeclineEnabledSpecified {
            get {
                return this.classifiedAdAutoDeclineEnabledFieldSpecified;
            }
            set {
                this.classifiedAdAutoDeclineEnabledFieldSpecified = value;
            }
        }
        
        public bool ClassifiedAdContactByPhoneEnabled {
            get {
                return this.classifiedAdContactByPhoneEnabledField;
            }
            set {
                this.classifiedAdContactByPhoneEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClassifiedAdContactByPhoneEnabledSpecified {
            get {
                return this.classifiedAdContactByPhoneEnabledFieldSpecified;
            }
            set {
                this.classifiedAdContactByPhoneEnabledFieldSpecified = value;
            }
        }
        
        public bool ClassifiedAdContactByEmailEnabled {
            get {
                return this.classifiedAdContactByEmailEnabledField;
            }
            set {
                this.classifiedAdContactByEmailEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClassifiedAdContactByEmailEnabledSpecified {
            get {
                return this.classifiedAdContactByEmailEnabledFieldSpecified;
            }
            set {
                this.classifiedAdContactByEmailEnabledFieldSpecified = value;
            }
        }
        
        public bool SafePaymentRequired {
            get {
                return this.safePaymentRequiredField;
            }
            set {
                this.safePaymentRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SafePaymentRequiredSpecified {
            get {
                return this.safePaymentRequiredFieldSpecified;
            }
            set {
                this.safePaymentRequiredFieldSpecified = value;
            }
        }
        
        public bool ClassifiedAdPayPerLeadEnabled {
            get {
                return this.classifiedAdPayPerLeadEnabledField;
            }
            set {
                this.classifiedAdPayPerLeadEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClassifiedAdPayPerLeadEnabledSpecified {
            get {
                return this.classifiedAdPayPerLeadEnabledFieldSpecified;
            }
            set {
                this.classifiedAdPayPerLeadEnabledFieldSpecified = value;
            }
        }
        
        public ItemSpecificsEnabledCodeType ItemSpecificsEnabled {
            get {
                return this.itemSpecificsEnabledField;
            }
            set {
                this.itemSpecificsEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemSpecificsEnabledSpecified {
            get {
                return this.itemSpecificsEnabledFieldSpecified;
            }
            set {
                this.itemSpecificsEnabledFieldSpecified = value;
            }
        }
        
        public bool PaisaPayFullEscrowEnabled {
            get {
                return this.paisaPayFullEscrowEnabledField;
            }
            set {
                this.paisaPayFullEscrowEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaisaPayFullEscrowEnabledSpecified {
            get {
                return this.paisaPayFullEscrowEnabledFieldSpecified;
            }
            set {
                this.paisaPayFullEscrowEnabledFieldSpecified = value;
            }
        }
        
        public bool BrandMPNIdentifierEnabled {
            get {
                return this.brandMPNIdentifierEnabledField;
            }
            set {
                this.brandMPNIdentifierEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BrandMPNIdentifierEnabledSpecified {
            get {
                return this.brandMPNIdentifierEnabledFieldSpecified;
            }
            set {
                this.brandMPNIdentifierEnabledFieldSpecified = value;
            }
        }
        
        public bool ClassifiedAdAutoAcceptEnabled {
            get {
                return this.classifiedAdAutoAcceptEnabledField;
            }
            set {
                this.classifiedAdAutoAcceptEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClassifiedAdAutoAcceptEnabledSpecified {
            get {
                return this.classifiedAdAutoAcceptEnabledFieldSpecified;
            }
            set {
                this.classifiedAdAutoAcceptEnabledFieldSpecified = value;
            }
        }
        
        public bool BestOfferAutoAcceptEnabled {
            get {
                return this.bestOfferAutoAcceptEnabledField;
            }
            set {
                this.bestOfferAutoAcceptEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BestOfferAutoAcceptEnabledSpecified {
            get {
                return this.bestOfferAutoAcceptEnabledFieldSpecified;
            }
            set {
                this.bestOfferAutoAcceptEnabledFieldSpecified = value;
            }
        }
        
        public bool CrossBorderTradeNorthAmericaEnabled {
            get {
                return this.crossBorderTradeNorthAmericaEnabledField;
            }
            set {
                this.crossBorderTradeNorthAmericaEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CrossBorderTradeNorthAmericaEnabledSpecified {
            get {
                return this.crossBorderTradeNorthAmericaEnabledFieldSpecified;
            }
            set {
                this.crossBorderTradeNorthAmericaEnabledFieldSpecified = value;
            }
        }
        
        public bool CrossBorderTradeGBEnabled {
            get {
                return this.crossBorderTradeGBEnabledField;
            }
            set {
                this.crossBorderTradeGBEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CrossBorderTradeGBEnabledSpecified {
            get {
                return this.crossBorderTradeGBEnabledFieldSpecified;
            }
            set {
                this.crossBorderTradeGBEnabledFieldSpecified = value;
            }
        }
        
        public bool CrossBorderTradeAustraliaEnabled {
            get {
                return this.crossBorderTradeAustraliaEnabledField;
            }
            set {
                this.crossBorderTradeAustraliaEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CrossBorderTradeAustraliaEnabledSpecified {
            get {
                return this.crossBorderTradeAustraliaEnabledFieldSpecified;
            }
            set {
                this.crossBorderTradeAustraliaEnabledFieldSpecified = value;
            }
        }
        
        public bool PayPalBuyerProtectionEnabled {
            get {
                return this.payPalBuyerProtectionEnabledField;
            }
            set {
                this.payPalBuyerProtectionEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PayPalBuyerProtectionEnabledSpecified {
            get {
                return this.payPalBuyerProtectionEnabledFieldSpecified;
            }
            set {
                this.payPalBuyerProtectionEnabledFieldSpecified = value;
            }
        }
        
        public bool BuyerGuaranteeEnabled {
            get {
                return this.buyerGuaranteeEnabledField;
            }
            set {
                this.buyerGuaranteeEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BuyerGuaranteeEnabledSpecified {
            get {
                return this.buyerGuaranteeEnabledFieldSpecified;
            }
            set {
                this.buyerGuaranteeEnabledFieldSpecified = value;
            }
        }
        
        public bool CombinedFixedPriceTreatmentEnabled {
            get {
                return this.combinedFixedPriceTreatmentEnabledField;
            }
            set {
                this.combinedFixedPriceTreatmentEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CombinedFixedPriceTreatmentEnabledSpecified {
            get {
                return this.combinedFixedPriceTreatmentEnabledFieldSpecified;
            }
            set {
                this.combinedFixedPriceTreatmentEnabledFieldSpecified = value;
            }
        }
        
        public ListingEnhancementDurationReferenceType GalleryFeaturedDurations {
            get {
                return this.galleryFeaturedDurationsField;
            }
            set {
                this.galleryFeaturedDurationsField = value;
            }
        }
        
        public bool PayPalRequired {
            get {
                return this.payPalRequiredField;
            }
            set {
                this.payPalRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PayPalRequiredSpecified {
            get {
                return this.payPalRequiredFieldSpecified;
            }
            set {
                this.payPalRequiredFieldSpecified = value;
            }
        }
        
        public AdFormatEnabledCodeType eBayMotorsProAdFormatEnabled {
            get {
                return this.eBayMotorsProAdFormatEnabledField;
            }
            set {
                this.eBayMotorsProAdFormatEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eBayMotorsProAdFormatEnabledSpecified {
            get {
                return this.eBayMotorsProAdFormatEnabledFieldSpecified;
            }
            set {
                this.eBayMotorsProAdFormatEnabledFieldSpecified = value;
            }
        }
        
        public bool eBayMotorsProContactByPhoneEnabled {
            get {
                return this.eBayMotorsProContactByPhoneEnabledField;
            }
            set {
                this.eBayMotorsProContactByPhoneEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eBayMotorsProContactByPhoneEnabledSpecified {
            get {
                return this.eBayMotorsProContactByPhoneEnabledFieldSpecified;
            }
            set {
                this.eBayMotorsProContactByPhoneEnabledFieldSpecified = value;
            }
        }
        
        public int eBayMotorsProPhoneCount {
            get {
                return this.eBayMotorsProPhoneCountField;
            }
            set {
                this.eBayMotorsProPhoneCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eBayMotorsProPhoneCountSpecified {
            get {
                return this.eBayMotorsProPhoneCountFieldSpecified;
            }
            set {
                this.eBayMotorsProPhoneCountFieldSpecified = value;
            }
        }
        
        public bool eBayMotorsProContactByAddressEnabled {
            get {
                return this.eBayMotorsProContactByAddressEnabledField;
            }
            set {
                this.eBayMotorsProContactByAddressEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eBayMotorsProContactByAddressEnabledSpecified {
            get {
                return this.eBayMotorsProContactByAddressEnabledFieldSpecified;
            }
            set {
                this.eBayMotorsProContactByAddressEnabledFieldSpecified = value;
            }
        }
        
        public int eBayMotorsProStreetCount {
            get {
                return this.eBayMotorsProStreetCountField;
            }
            set {
                this.eBayMotorsProStreetCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eBayMotorsProStreetCountSpecified {
            get {
                return this.eBayMotorsProStreetCountFieldSpecified;
            }
            set {
                this.eBayMotorsProStreetCountFieldSpecified = value;
            }
        }
        
        public bool eBayMotorsProCompanyNameEnabled {
            get {
                return this.eBayMotorsProCompanyNameEnabledField;
            }
            set {
                this.eBayMotorsProCompanyNameEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eBayMotorsProCompanyNameEnabledSpecified {
            get {
                return this.eBayMotorsProCompanyNameEnabledFieldSpecified;
            }
            set {
                this.eBayMotorsProCompanyNameEnabledFieldSpecified = value;
            }
        }
        
        public bool eBayMotorsProContactByEmailEnabled {
            get {
                return this.eBayMotorsProContactByEmailEnabledField;
            }
            set {
                this.eBayMotorsProContactByEmailEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eBayMotorsProContactByEmailEnabledSpecified {
            get {
                return this.eBayMotorsProContactByEmailEnabledFieldSpecified;
            }
            set {
                this.eBayMotorsProContactByEmailEnabledFieldSpecified = value;
            }
        }
        
        public ClassifiedAdBestOfferEnabledCodeType eBayMotorsProBestOfferEnabled {
            get {
                return this.eBayMotorsProBestOfferEnabledField;
            }
            set {
                this.eBayMotorsProBestOfferEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eBayMotorsProBestOfferEnabledSpecified {
            get {
                return this.eBayMotorsProBestOfferEnabledFieldSpecified;
            }
            set {
                this.eBayMotorsProBestOfferEnabledFieldSpecified = value;
            }
        }
        
        public bool eBayMotorsProAutoAcceptEnabled {
            get {
                return this.eBayMotorsProAutoAcceptEnabledField;
            }
            set {
                this.eBayMotorsProAutoAcceptEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eBayMotorsProAutoAcceptEnabledSpecified {
            get {
                return this.eBayMotorsProAutoAcceptEnabledFieldSpecified;
            }
            set {
                this.eBayMotorsProAutoAcceptEnabledFieldSpecified = value;
            }
        }
        
        public bool eBayMotorsProAutoDeclineEnabled {
            get {
                return this.eBayMotorsProAutoDeclineEnabledField;
            }
            set {
                this.eBayMotorsProAutoDeclineEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eBayMotorsProAutoDeclineEnabledSpecified {
            get {
                return this.eBayMotorsProAutoDeclineEnabledFieldSpecified;
            }
            set {
                this.eBayMotorsProAutoDeclineEnabledFieldSpecified = value;
            }
        }
        
        public ClassifiedAdPaymentMethodEnabledCodeType eBayMotorsProPaymentMethodCheckOutEnabled {
            get {
                return this.eBayMotorsProPaymentMethodCheckOutEnabledField;
            }
            set {
                this.eBayMotorsProPaymentMethodCheckOutEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eBayMotorsProPaymentMethodCheckOutEnabledSpecified {
            get {
                return this.eBayMotorsProPaymentMethodCheckOutEnabledFieldSpecified;
            }
            set {
                this.eBayMotorsProPaymentMethodCheckOutEnabledFieldSpecified = value;
            }
        }
        
        public bool eBayMotorsProShippingMethodEnabled {
            get {
                return this.eBayMotorsProShippingMethodEnabledField;
            }
            set {
                this.eBayMotorsProShippingMethodEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eBayMotorsProShippingMethodEnabledSpecified {
            get {
                return this.eBayMotorsProShippingMethodEnabledFieldSpecified;
            }
            set {
                this.eBayMotorsProShippingMethodEnabledFieldSpecified = value;
            }
        }
        
        public bool eBayMotorsProCounterOfferEnabled {
            get {
                return this.eBayMotorsProCounterOfferEnabledField;
            }
            set {
                this.eBayMotorsProCounterOfferEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eBayMotorsProCounterOfferEnabledSpecified {
            get {
                return this.eBayMotorsProCounterOfferEnabledFieldSpecified;
            }
            set {
                this.eBayMotorsProCounterOfferEnabledFieldSpecified = value;
            }
        }
        
        public bool eBayMotorsProSellerContactDetailsEnabled {
            get {
                return this.eBayMotorsProSellerContactDetailsEnabledField;
            }
            set {
                this.eBayMotorsProSellerContactDetailsEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eBayMotorsProSellerContactDetailsEnabledSpecified {
            get {
                return this.eBayMotorsProSellerContactDetailsEnabledFieldSpecified;
            }
            set {
                this.eBayMotorsProSellerContactDetailsEnabledFieldSpecified = value;
            }
        }
        
        public AdFormatEnabledCodeType LocalMarketAdFormatEnabled {
            get {
                return this.localMarketAdFormatEnabledField;
            }
            set {
                this.localMarketAdFormatEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketAdFormatEnabledSpecified {
            get {
                return this.localMarketAdFormatEnabledFieldSpecified;
            }
            set {
                this.localMarketAdFormatEnabledFieldSpecified = value;
            }
        }
        
        public bool LocalMarketContactByPhoneEnabled {
            get {
                return this.localMarketContactByPhoneEnabledField;
            }
            set {
                this.localMarketContactByPhoneEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketContactByPhoneEnabledSpecified {
            get {
                return this.localMarketContactByPhoneEnabledFieldSpecified;
            }
            set {
                this.localMarketContactByPhoneEnabledFieldSpecified = value;
            }
        }
        
        public int LocalMarketPhoneCount {
            get {
                return this.localMarketPhoneCountField;
            }
            set {
                this.localMarketPhoneCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketPhoneCountSpecified {
            get {
                return this.localMarketPhoneCountFieldSpecified;
            }
            set {
                this.localMarketPhoneCountFieldSpecified = value;
            }
        }
        
        public bool LocalMarketContactByAddressEnabled {
            get {
                return this.localMarketContactByAddressEnabledField;
            }
            set {
                this.localMarketContactByAddressEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketContactByAddressEnabledSpecified {
            get {
                return this.localMarketContactByAddressEnabledFieldSpecified;
            }
            set {
                this.localMarketContactByAddressEnabledFieldSpecified = value;
            }
        }
        
        public int LocalMarketStreetCount {
            get {
                return this.localMarketStreetCountField;
            }
            set {
                this.localMarketStreetCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketStreetCountSpecified {
            get {
                return this.localMarketStreetCountFieldSpecified;
            }
            set {
                this.localMarketStreetCountFieldSpecified = value;
            }
        }
        
        public bool LocalMarketCompanyNameEnabled {
            get {
                return this.localMarketCompanyNameEnabledField;
            }
            set {
                this.localMarketCompanyNameEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketCompanyNameEnabledSpecified {
            get {
                return this.localMarketCompanyNameEnabledFieldSpecified;
            }
            set {
                this.localMarketCompanyNameEnabledFieldSpecified = value;
            }
        }
        
        public bool LocalMarketContactByEmailEnabled {
            get {
                return this.localMarketContactByEmailEnabledField;
            }
            set {
                this.localMarketContactByEmailEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketContactByEmailEnabledSpecified {
            get {
                return this.localMarketContactByEmailEnabledFieldSpecified;
            }
            set {
                this.localMarketContactByEmailEnabledFieldSpecified = value;
            }
        }
        
        public ClassifiedAdBestOfferEnabledCodeType LocalMarketBestOfferEnabled {
            get {
                return this.localMarketBestOfferEnabledField;
            }
            set {
                this.localMarketBestOfferEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketBestOfferEnabledSpecified {
            get {
                return this.localMarketBestOfferEnabledFieldSpecified;
            }
            set {
                this.localMarketBestOfferEnabledFieldSpecified = value;
            }
        }
        
        public bool LocalMarketAutoAcceptEnabled {
            get {
                return this.localMarketAutoAcceptEnabledField;
            }
            set {
                this.localMarketAutoAcceptEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketAutoAcceptEnabledSpecified {
            get {
                return this.localMarketAutoAcceptEnabledFieldSpecified;
            }
            set {
                this.localMarketAutoAcceptEnabledFieldSpecified = value;
            }
        }
        
        public bool LocalMarketAutoDeclineEnabled {
            get {
                return this.localMarketAutoDeclineEnabledField;
            }
            set {
                this.localMarketAutoDeclineEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketAutoDeclineEnabledSpecified {
            get {
                return this.localMarketAutoDeclineEnabledFieldSpecified;
            }
            set {
                this.localMarketAutoDeclineEnabledFieldSpecified = value;
            }
        }
        
        public ClassifiedAdPaymentMethodEnabledCodeType LocalMarketPaymentMethodCheckOutEnabled {
            get {
                return this.localMarketPaymentMethodCheckOutEnabledField;
            }
            set {
                this.localMarketPaymentMethodCheckOutEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketPaymentMethodCheckOutEnabledSpecified {
            get {
                return this.localMarketPaymentMethodCheckOutEnabledFieldSpecified;
            }
            set {
                this.localMarketPaymentMethodCheckOutEnabledFieldSpecified = value;
            }
        }
        
        public bool LocalMarketShippingMethodEnabled {
            get {
                return this.localMarketShippingMethodEnabledField;
            }
            set {
                this.localMarketShippingMethodEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketShippingMethodEnabledSpecified {
            get {
                return this.localMarketShippingMethodEnabledFieldSpecified;
            }
            set {
                this.localMarketShippingMethodEnabledFieldSpecified = value;
            }
        }
        
        public bool LocalMarketCounterOfferEnabled {
            get {
                return this.localMarketCounterOfferEnabledField;
            }
            set {
                this.localMarketCounterOfferEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketCounterOfferEnabledSpecified {
            get {
                return this.localMarketCounterOfferEnabledFieldSpecified;
            }
            set {
                this.localMarketCounterOfferEnabledFieldSpecified = value;
            }
        }
        
        public bool LocalMarketSellerContactDetailsEnabled {
            get {
                return this.localMarketSellerContactDetailsEnabledField;
            }
            set {
                this.localMarketSellerContactDetailsEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LocalMarketSellerContactDetailsEnabledSpecified {
            get {
                return this.localMarketSellerContactDetailsEnabledFieldSpecified;
            }
            set {
                this.localMarketSellerContactDetailsEnabledFieldSpecified = value;
            }
        }
        
        public int ClassifiedAdPhoneCount {
            get {
                return this.classifiedAdPhoneCountField;
            }
            set {
                this.classifiedAdPhoneCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClassifiedAdPhoneCountSpecified {
            get {
                return this.classifiedAdPhoneCountFieldSpecified;
            }
            set {
                this.classifiedAdPhoneCountFieldSpecified = value;
            }
        }
        
        public bool ClassifiedAdContactByAddressEnabled {
            get {
                return this.classifiedAdContactByAddressEnabledField;
            }
            set {
                this.classifiedAdContactByAddressEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClassifiedAdContactByAddressEnabledSpecified {
            get {
                return this.classifiedAdContactByAddressEnabledFieldSpecified;
            }
            set {
                this.classifiedAdContactByAddressEnabledFieldSpecified = value;
            }
        }
        
        public int ClassifiedAdStreetCount {
            get {
                return this.classifiedAdStreetCountField;
            }
            set {
                this.classifiedAdStreetCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClassifiedAdStreetCountSpecified {
            get {
                return this.classifiedAdStreetCountFieldSpecified;
            }
            set {
                this.classifiedAdStreetCountFieldSpecified = value;
            }
        }
        
        public bool ClassifiedAdCompanyNameEnabled {
            get {
                return this.classifiedAdCompanyNameEnabledField;
            }
            set {
                this.classifiedAdCompanyNameEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClassifiedAdCompanyNameEnabledSpecified {
            get {
                return this.classifiedAdCompanyNameEnabledFieldSpecified;
            }
            set {
                this.classifiedAdCompanyNameEnabledFieldSpecified = value;
            }
        }
        
        public GeographicExposureCodeType SpecialitySubscription {
            get {
                return this.specialitySubscriptionField;
            }
            set {
                this.specialitySubscriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpecialitySubscriptionSpecified {
            get {
                return this.specialitySubscriptionFieldSpecified;
            }
            set {
                this.specialitySubscriptionFieldSpecified = value;
            }
        }
        
        public GeographicExposureCodeType RegularSubscription {
            get {
                return this.regularSubscriptionField;
            }
            set {
                this.regularSubscriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegularSubscriptionSpecified {
            get {
                return this.regularSubscriptionFieldSpecified;
            }
            set {
                this.regularSubscriptionFieldSpecified = value;
            }
        }
        
        public GeographicExposureCodeType PremiumSubscription {
            get {
                return this.premiumSubscriptionField;
            }
            set {
                this.premiumSubscriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PremiumSubscriptionSpecified {
            get {
                return this.premiumSubscriptionFieldSpecified;
            }
            set {
                this.premiumSubscriptionFieldSpecified = value;
            }
        }
        
        public GeographicExposureCodeType NonSubscription {
            get {
                return this.nonSubscriptionField;
            }
            set {
                this.nonSubscriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NonSubscriptionSpecified {
            get {
                return this.nonSubscriptionFieldSpecified;
            }
            set {
                this.nonSubscriptionFieldSpecified = value;
            }
        }
        
        public INEscrowWorkflowTimelineCodeType INEscrowWorkflowTimeline {
            get {
                return this.iNEscrowWorkflowTimelineField;
            }
            set {
                this.iNEscrowWorkflowTimelineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool INEscrowWorkflowTimelineSpecified {
            get {
                return this.iNEscrowWorkflowTimelineFieldSpecified;
            }
            set {
                this.iNEscrowWorkflowTimelineFieldSpecified = value;
            }
        }
        
        public bool PayPalRequiredForStoreOwner {
            get {
                return this.payPalRequiredForStoreOwnerField;
            }
            set {
                this.payPalRequiredForStoreOwnerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PayPalRequiredForStoreOwnerSpecified {
            get {
                return this.payPalRequiredForStoreOwnerFieldSpecified;
            }
            set {
                this.payPalRequiredForStoreOwnerFieldSpecified = value;
            }
        }
        
        public bool ReviseQuantityAllowed {
            get {
                return this.reviseQuantityAllowedField;
            }
            set {
                this.reviseQuantityAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReviseQuantityAllowedSpecified {
            get {
                return this.reviseQuantityAllowedFieldSpecified;
            }
            set {
                this.reviseQuantityAllowedFieldSpecified = value;
            }
        }
        
        public bool RevisePriceAllowed {
            get {
                return this.revisePriceAllowedField;
            }
            set {
                this.revisePriceAllowedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RevisePriceAllowedSpecified {
            get {
                return this.revisePriceAllowedFieldSpecified;
            }
            set {
                this.revisePriceAllowedFieldSpecified = value;
            }
        }
        
        public bool StoreOwnerExtendedListingDurationsEnabled {
            get {
                return this.storeOwnerExtendedListingDurationsEnabledField;
            }
            set {
                this.storeOwnerExtendedListingDurationsEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StoreOwnerExtendedListingDurationsEnabledSpecified {
            get {
                return this.storeOwnerExtendedListingDurationsEnabledFieldSpecified;
            }
            set {
                this.storeOwnerExtendedListingDurationsEnabledFieldSpecified = value;
            }
        }
        
        public StoreOwnerExtendedListingDurationsType StoreOwnerExtendedListingDurations {
            get {
                return this.storeOwnerExtendedListingDurationsField;
            }
            set {
                this.storeOwnerExtendedListingDurationsField = value;
            }
        }
        
        public bool ReturnPolicyEnabled {
            get {
                return this.returnPolicyEnabledField;
            }
            set {
                this.returnPolicyEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReturnPolicyEnabledSpecified {
            get {
                return this.returnPolicyEnabledFieldSpecified;
            }
            set {
                this.returnPolicyEnabledFieldSpecified = value;
            }
        }
        
        public bool HandlingTimeEnabled {
            get {
                return this.handlingTimeEnabledField;
            }
            set {
                this.handlingTimeEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HandlingTimeEnabledSpecified {
            get {
                return this.handlingTimeEnabledFieldSpecified;
            }
            set {
                this.handlingTimeEnabledFieldSpecified = value;
            }
        }
        
        public AmountType MaxFlatShippingCost {
            get {
                return this.maxFlatShippingCostField;
            }
            set {
                this.maxFlatShippingCostField = value;
            }
        }
        
        public AmountType Group1MaxFlatShippingCost {
            get {
                return this.group1MaxFlatShippingCostField;
            }
            set {
                this.group1MaxFlatShippingCostField = value;
            }
        }
        
        public AmountType Group2MaxFlatShippingCost {
            get {
                return this.group2MaxFlatShippingCostField;
            }
            set {
                this.group2MaxFlatShippingCostField = value;
            }
        }
        
        public AmountType Group3MaxFlatShippingCost {
            get {
                return this.group3MaxFlatShippingCostField;
            }
            set {
                this.group3MaxFlatShippingCostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PaymentMethod")]
        public BuyerPaymentMethodCodeType[] PaymentMethod {
            get {
                return this.paymentMethodField;
            }
            set {
                this.paymentMethodField = value;
            }
        }
        
        public bool VariationsEnabled {
            get {
                return this.variationsEnabledField;
            }
            set {
                this.variationsEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VariationsEnabledSpecified {
            get {
                return this.variationsEnabledFieldSpecified;
            }
            set {
                this.variationsEnabledFieldSpecified = value;
            }
        }
        
        public AttributeConversionEnabledCodeType AttributeConversionEnabled {
            get {
                return this.attributeConversionEnabledField;
            }
            set {
                this.attributeConversionEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AttributeConversionEnabledSpecified {
            get {
                return this.attributeConversionEnabledFieldSpecified;
            }
            set {
                this.attributeConversionEnabledFieldSpecified = value;
            }
        }
        
        public bool FreeGalleryPlusEnabled {
            get {
                return this.freeGalleryPlusEnabledField;
            }
            set {
                this.freeGalleryPlusEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FreeGalleryPlusEnabledSpecified {
            get {
                return this.freeGalleryPlusEnabledFieldSpecified;
            }
            set {
                this.freeGalleryPlusEnabledFieldSpecified = value;
            }
        }
        
        public bool FreePicturePackEnabled {
            get {
                return this.freePicturePackEnabledField;
            }
            set {
                this.freePicturePackEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FreePicturePackEnabledSpecified {
            get {
                return this.freePicturePackEnabledFieldSpecified;
            }
            set {
                this.freePicturePackEnabledFieldSpecified = value;
            }
        }
        
        public ItemCompatibilityEnabledCodeType ItemCompatibilityEnabled {
            get {
                return this.itemCompatibilityEnabledField;
            }
            set {
                this.itemCompatibilityEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ItemCompatibilityEnabledSpecified {
            get {
                return this.itemCompatibilityEnabledFieldSpecified;
            }
            set {
                this.itemCompatibilityEnabledFieldSpecified = value;
            }
        }
        
        public int MinItemCompatibility {
            get {
                return this.minItemCompatibilityField;
            }
            set {
                this.minItemCompatibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinItemCompatibilitySpecified {
            get {
                return this.minItemCompatibilityFieldSpecified;
            }
            set {
                this.minItemCompatibilityFieldSpecified = value;
            }
        }
        
        public int MaxItemCompatibility {
            get {
                return this.maxItemCompatibilityField;
            }
            set {
                this.maxItemCompatibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxItemCompatibilitySpecified {
            get {
                return this.maxItemCompatibilityFieldSpecified;
            }
            set {
                this.maxItemCompatibilityFieldSpecified = value;
            }
        }
        
        public ConditionEnabledCodeType ConditionEnabled {
            get {
                return this.conditionEnabledField;
            }
            set {
                this.conditionEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConditionEnabledSpecified {
            get {
                return this.conditionEnabledFieldSpecified;
            }
            set {
                this.conditionEnabledFieldSpecified = value;
            }
        }
        
        public ConditionValuesType ConditionValues {
            get {
                return this.conditionValuesField;
            }
            set {
                this.conditionValuesField = value;
            }
        }
        
        public bool ValueCategory {
            get {
                return this.valueCategoryField;
            }
            set {
                this.valueCategoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValueCategorySpecified {
            get {
                return this.valueCategoryFieldSpecified;
            }
            set {
                this.valueCategoryFieldSpecified = value;
            }
        }
        
        public ProductCreationEnabledCodeType ProductCreationEnabled {
            get {
                return this.productCreationEnabledField;
            }
            set {
                this.productCreationEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProductCreationEnabledSpecified {
            get {
                return this.productCreationEnabledFieldSpecified;
            }
            set {
                this.productCreationEnabledFieldSpecified = value;
            }
        }
        
        public ProductIdentiferEnabledCodeType EANEnabled {
            get {
                return this.eANEnabledField;
            }
            set {
                this.eANEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EANEnabledSpecified {
            get {
                return this.eANEnabledFieldSpecified;
            }
            set {
                this.eANEnabledFieldSpecified = value;
            }
        }
        
        public ProductIdentiferEnabledCodeType ISBNEnabled {
            get {
                return this.iSBNEnabledField;
            }
            set {
                this.iSBNEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ISBNEnabledSpecified {
            get {
                return this.iSBNEnabledFieldSpecified;
            }
            set {
                this.iSBNEnabledFieldSpecified = value;
            }
        }
        
        public ProductIdentiferEnabledCodeType UPCEnabled {
            get {
                return this.uPCEnabledField;
            }
            set {
                this.uPCEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UPCEnabledSpecified {
            get {
                return this.uPCEnabledFieldSpecified;
            }
            set {
                this.uPCEnabledFieldSpecified = value;
            }
        }
        
        public int MaxGranularFitmentCount {
            get {
                return this.maxGranularFitmentCountField;
            }
            set {
                this.maxGranularFitmentCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxGranularFitmentCountSpecified {
            get {
                return this.maxGranularFitmentCountFieldSpecified;
            }
            set {
                this.maxGranularFitmentCountFieldSpecified = value;
            }
        }
        
        public string CompatibleVehicleType {
            get {
                return this.compatibleVehicleTypeField;
            }
            set {
                this.compatibleVehicleTypeField = value;
            }
        }
        
        public PaymentOptionsGroupEnabledCodeType PaymentOptionsGroup {
            get {
                return this.paymentOptionsGroupField;
            }
            set {
                this.paymentOptionsGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentOptionsGroupSpecified {
            get {
                return this.paymentOptionsGroupFieldSpecified;
            }
            set {
                this.paymentOptionsGroupFieldSpecified = value;
            }
        }
        
        public ProfileCategoryGroupCodeType ShippingProfileCategoryGroup {
            get {
                return this.shippingProfileCategoryGroupField;
            }
            set {
                this.shippingProfileCategoryGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingProfileCategoryGroupSpecified {
            get {
                return this.shippingProfileCategoryGroupFieldSpecified;
            }
            set {
                this.shippingProfileCategoryGroupFieldSpecified = value;
            }
        }
        
        public ProfileCategoryGroupCodeType PaymentProfileCategoryGroup {
            get {
                return this.paymentProfileCategoryGroupField;
            }
            set {
                this.paymentProfileCategoryGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentProfileCategoryGroupSpecified {
            get {
                return this.paymentProfileCategoryGroupFieldSpecified;
            }
            set {
                this.paymentProfileCategoryGroupFieldSpecified = value;
            }
        }
        
        public ProfileCategoryGroupCodeType ReturnPolicyProfileCategoryGroup {
            get {
                return this.returnPolicyProfileCategoryGroupField;
            }
            set {
                this.returnPolicyProfileCategoryGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReturnPolicyProfileCategoryGroupSpecified {
            get {
                return this.returnPolicyProfileCategoryGroupFieldSpecified;
            }
            set {
                this.returnPolicyProfileCategoryGroupFieldSpecified = value;
            }
        }
        
        public bool VINSupported {
            get {
                return this.vINSupportedField;
            }
            set {
                this.vINSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VINSupportedSpecified {
            get {
                return this.vINSupportedFieldSpecified;
            }
            set {
                this.vINSupportedFieldSpecified = value;
            }
        }
        
        public bool VRMSupported {
            get {
                return this.vRMSupportedField;
            }
            set {
                this.vRMSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VRMSupportedSpecified {
            get {
                return this.vRMSupportedFieldSpecified;
            }
            set {
                this.vRMSupportedFieldSpecified = value;
            }
        }
        
        public bool SellerProvidedTitleSupported {
            get {
                return this.sellerProvidedTitleSupportedField;
            }
            set {
                this.sellerProvidedTitleSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SellerProvidedTitleSupportedSpecified {
            get {
                return this.sellerProvidedTitleSupportedFieldSpecified;
            }
            set {
                this.sellerProvidedTitleSupportedFieldSpecified = value;
            }
        }
        
        public bool DepositSupported {
            get {
                return this.depositSupportedField;
            }
            set {
                this.depositSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DepositSupportedSpecified {
            get {
                return this.depositSupportedFieldSpecified;
            }
            set {
                this.depositSupportedFieldSpecified = value;
            }
        }
        
        public bool GlobalShippingEnabled {
            get {
                return this.globalShippingEnabledField;
            }
            set {
                this.globalShippingEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GlobalShippingEnabledSpecified {
            get {
                return this.globalShippingEnabledFieldSpecified;
            }
            set {
                this.globalShippingEnabledFieldSpecified = value;
            }
        }
        
        public bool AdditionalCompatibilityEnabled {
            get {
                return this.additionalCompatibilityEnabledField;
            }
            set {
                this.additionalCompatibilityEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdditionalCompatibilityEnabledSpecified {
            get {
                return this.additionalCompatibilityEnabledFieldSpecified;
            }
            set {
                this.additionalCompatibilityEnabledFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        public bool PickupDropOffEnabled {
            get {
                return this.pickupDropOffEnabledField;
            }
            set {
                this.pickupDropOffEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PickupDropOffEnabledSpecified {
            get {
                return this.pickupDropOffEnabledFieldSpecified;
            }
            set {
                this.pickupDropOffEnabledFieldSpecified = value;
            }
        }
        
        public bool DigitalGoodDeliveryEnabled {
            get {
                return this.digitalGoodDeliveryEnabledField;
            }
            set {
                this.digitalGoodDeliveryEnabledField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DigitalGoodDeliveryEnabledSpecified {
            get {
                return this.digitalGoodDeliveryEnabledFieldSpecified;
            }
            set {
                this.digitalGoodDeliveryEnabledFieldSpecified = value;
            }
        }
        
        public bool EpidSupported {
            get {
                return this.epidSupportedField;
            }
            set {
                this.epidSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EpidSupportedSpecified {
            get {
                return this.epidSupportedFieldSpecified;
            }
            set {
                this.epidSupportedFieldSpecified = value;
            }
        }
        
        public bool KTypeSupported {
            get {
                return this.kTypeSupportedField;
            }
            set {
                this.kTypeSupportedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KTypeSupportedSpecified {
            get {
                return this.kTypeSupportedFieldSpecified;
            }
            set {
                this.kTypeSupportedFieldSpecified = value;
            }
        }
    }
}
