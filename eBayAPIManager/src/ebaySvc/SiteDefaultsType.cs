namespace eBayAPIManager.ebaySvc
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.6.1586.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Xml.Serialization.XmlType(Namespace = "urn:ebay:apis:eBLBaseComponents")]
    public class SiteDefaultsType
    {
        private AttributeConversionEnabledCodeType attributeConversionEnabledField;

        private bool attributeConversionEnabledFieldSpecified;

        private bool bestOfferAutoAcceptEnabledField;

        private bool bestOfferAutoAcceptEnabledFieldSpecified;

        private bool bestOfferAutoDeclineEnabledField;

        private bool bestOfferAutoDeclineEnabledFieldSpecified;

        private bool bestOfferCounterEnabledField;

        private bool bestOfferCounterEnabledFieldSpecified;

        private bool bestOfferEnabledField;

        private bool bestOfferEnabledFieldSpecified;

        private bool brandMPNIdentifierEnabledField;

        private bool brandMPNIdentifierEnabledFieldSpecified;

        private AdFormatEnabledCodeType adFormatEnabledField;

        private bool adFormatEnabledFieldSpecified;

        private bool eBayMotorsProAutoAcceptEnabledField;

        private bool eBayMotorsProAutoAcceptEnabledFieldSpecified;

        private bool eBayMotorsProAutoDeclineEnabledField;

        private bool eBayMotorsProAutoDeclineEnabledFieldSpecified;

        private ClassifiedAdBestOfferEnabledCodeType eBayMotorsProBestOfferEnabledField;

        private bool eBayMotorsProBestOfferEnabledFieldSpecified;

        private ClassifiedAdPaymentMethodEnabledCodeType eBayMotorsProPaymentMethodCheckOutEnabledField;

        private bool eBayMotorsProPaymentMethodCheckOutEnabledFieldSpecified;

        private bool eBayMotorsProShippingMethodEnabledField;

        private bool eBayMotorsProShippingMethodEnabledFieldSpecified;

        private bool eBayMotorsProCompanyNameEnabledField;

        private bool eBayMotorsProCompanyNameEnabledFieldSpecified;

        private bool eBayMotorsProContactByAddressEnabledField;

        private bool eBayMotorsProContactByAddressEnabledFieldSpecified;

        private bool eBayMotorsProContactByEmailEnabledField;

        private bool eBayMotorsProContactByEmailEnabledFieldSpecified;

        private bool eBayMotorsProContactByPhoneEnabledField;

        private bool eBayMotorsProContactByPhoneEnabledFieldSpecified;

        private bool eBayMotorsProCounterOfferEnabledField;

        private bool eBayMotorsProCounterOfferEnabledFieldSpecified;

        private int eBayMotorsProPhoneCountField;

        private bool eBayMotorsProPhoneCountFieldSpecified;

        private bool eBayMotorsProSellerContactDetailsEnabledField;

        private bool eBayMotorsProSellerContactDetailsEnabledFieldSpecified;

        private int eBayMotorsProStreetCountField;

        private bool eBayMotorsProStreetCountFieldSpecified;

        private AdFormatEnabledCodeType eBayMotorsProAdFormatEnabledField;

        private bool eBayMotorsProAdFormatEnabledFieldSpecified;

        private INEscrowWorkflowTimelineCodeType iNEscrowWorkflowTimelineField;

        private bool iNEscrowWorkflowTimelineFieldSpecified;

        private bool iSBNIdentifierEnabledField;

        private bool iSBNIdentifierEnabledFieldSpecified;

        private bool payPalRequiredForStoreOwnerField;

        private bool payPalRequiredForStoreOwnerFieldSpecified;

        private bool buyerGuaranteeEnabledField;

        private bool buyerGuaranteeEnabledFieldSpecified;

        private AmountType group1MaxFlatShippingCostField;

        private AmountType group2MaxFlatShippingCostField;

        private AmountType group3MaxFlatShippingCostField;

        private bool crossBorderTradeGBEnabledField;

        private bool crossBorderTradeGBEnabledFieldSpecified;

        private bool depositSupportedField;

        private bool depositSupportedFieldSpecified;

        private bool kTypeSupportedField;

        private bool kTypeSupportedFieldSpecified;

        private AmountType maxFlatShippingCostField;

        private bool maxFlatShippingCostCBTExemptField;

        private bool maxFlatShippingCostCBTExemptFieldSpecified;

        private bool digitalGoodDeliveryEnabledField;

        private bool digitalGoodDeliveryEnabledFieldSpecified;

        private bool transactionConfirmationRequestEnabledField;

        private bool transactionConfirmationRequestEnabledFieldSpecified;

        private bool uPCIdentifierEnabledField;

        private bool uPCIdentifierEnabledFieldSpecified;

        private bool vINSupportedField;

        private bool vINSupportedFieldSpecified;

        private bool vRMSupportedField;

        private bool vRMSupportedFieldSpecified;

        private bool basicUpgradePackEnabledField;

        private bool basicUpgradePackEnabledFieldSpecified;

        private bool pickupDropOffEnabledField;

        private bool pickupDropOffEnabledFieldSpecified;

        private bool proPackEnabledField;

        private bool proPackEnabledFieldSpecified;

        private bool proPackPlusEnabledField;

        private bool proPackPlusEnabledFieldSpecified;

        private bool valuePackEnabledField;

        private bool valuePackEnabledFieldSpecified;

        private bool reviseQuantityAllowedField;

        private bool reviseQuantityAllowedFieldSpecified;

        private bool revisePriceAllowedField;

        private bool revisePriceAllowedFieldSpecified;

        private bool userConsentRequiredField;

        private bool userConsentRequiredFieldSpecified;

        private ListingDurationReferenceType[] listingDurationField;

        private ListingEnhancementDurationReferenceType galleryFeaturedDurationsField;

        private bool shippingTermsRequiredField;

        private bool shippingTermsRequiredFieldSpecified;

        private bool expressConditionRequiredField;

        private bool expressConditionRequiredFieldSpecified;

        private bool expressEnabledField;

        private bool expressEnabledFieldSpecified;

        private bool expressPicturesRequiredField;

        private bool expressPicturesRequiredFieldSpecified;

        private bool additionalCompatibilityEnabledField;

        private bool additionalCompatibilityEnabledFieldSpecified;

        private bool sellerProvidedTitleSupportedField;

        private bool sellerProvidedTitleSupportedFieldSpecified;

        private ConditionEnabledCodeType conditionEnabledField;

        private bool conditionEnabledFieldSpecified;

        private ItemCompatibilityEnabledCodeType itemCompatibilityEnabledField;

        private bool itemCompatibilityEnabledFieldSpecified;

        private ConditionValuesType conditionValuesField;

        private ProductCreationEnabledCodeType productCreationEnabledField;

        private bool productCreationEnabledFieldSpecified;

        private ProductIdentiferEnabledCodeType eANEnabledField;

        private bool eANEnabledFieldSpecified;

        private bool eANIdentifierEnabledField;

        private bool eANIdentifierEnabledFieldSpecified;

        private ProductIdentiferEnabledCodeType iSBNEnabledField;

        private bool iSBNEnabledFieldSpecified;

        private ProductIdentiferEnabledCodeType uPCEnabledField;

        private bool uPCEnabledFieldSpecified;

        private int maxGranularFitmentCountField;

        private bool maxGranularFitmentCountFieldSpecified;

        private int minItemCompatibilityField;

        private bool minItemCompatibilityFieldSpecified;

        private int maxItemCompatibilityField;

        private bool maxItemCompatibilityFieldSpecified;

        private string compatibleVehicleTypeField;

        private PaymentOptionsGroupEnabledCodeType paymentOptionsGroupField;

        private bool paymentOptionsGroupFieldSpecified;

        private ClassifiedAdBestOfferEnabledCodeType classifiedAdBestOfferEnabledField;

        private bool classifiedAdBestOfferEnabledFieldSpecified;

        private bool classifiedAdCompanyNameEnabledField;

        private bool classifiedAdCompanyNameEnabledFieldSpecified;

        private bool classifiedAdContactByAddressEnabledField;

        private bool classifiedAdContactByAddressEnabledFieldSpecified;

        private bool classifiedAdContactByEmailEnabledField;

        private bool classifiedAdContactByEmailEnabledFieldSpecified;

        private bool classifiedAdContactByPhoneEnabledField;

        private bool classifiedAdContactByPhoneEnabledFieldSpecified;

        private bool safePaymentRequiredField;

        private bool safePaymentRequiredFieldSpecified;

        private bool classifiedAdPayPerLeadEnabledField;

        private bool classifiedAdPayPerLeadEnabledFieldSpecified;

        private bool classifiedAdAutoAcceptEnabledField;

        private bool classifiedAdAutoAcceptEnabledFieldSpecified;

        private bool classifiedAdAutoDeclineEnabledField;

        private bool classifiedAdAutoDeclineEnabledFieldSpecified;

        private ClassifiedAdPaymentMethodEnabledCodeType classifiedAdPaymentMethodEnabledField;

        private bool classifiedAdPaymentMethodEnabledFieldSpecified;

        private bool classifiedAdShippingMethodEnabledField;

        private bool classifiedAdShippingMethodEnabledFieldSpecified;

        private int classifiedAdPhoneCountField;

        private bool classifiedAdPhoneCountFieldSpecified;

        private bool classifiedAdCounterOfferEnabledField;

        private bool classifiedAdCounterOfferEnabledFieldSpecified;

        private int classifiedAdStreetCountField;

        private bool classifiedAdStreetCountFieldSpecified;

        private GeographicExposureCodeType specialitySubscriptionField;

        private bool specialitySubscriptionFieldSpecified;

        private GeographicExposureCodeType regularSubscriptionField;

        private bool regularSubscriptionFieldSpecified;

        private GeographicExposureCodeType premiumSubscriptionField;


        private bool premiumSubscriptionFieldSpecified;


        private bool crossBorderTradeAustraliaEnabledField;


        private bool crossBorderTradeAustraliaEnabledFieldSpecified;


        private bool crossBorderTradeNorthAmericaEnabledField;

        private bool crossBorderTradeNorthAmericaEnabledFieldSpecified;
        private BuyerPaymentMethodCodeType[] paymentMethodField;

        private bool epidSupportedField;

        private bool epidSupportedFieldSpecified;

        private ClassifiedAdPaymentMethodEnabledCodeType localMarketPaymentMethodCheckOutEnabledField;

        private bool localMarketPaymentMethodCheckOutEnabledFieldSpecified;

        private bool paisaPayFullEscrowEnabledField;

        private bool paisaPayFullEscrowEnabledFieldSpecified;

        private bool payPalBuyerProtectionEnabledField;

        private bool payPalBuyerProtectionEnabledFieldSpecified;

        private GeographicExposureCodeType nonSubscriptionField;

        private bool nonSubscriptionFieldSpecified;

        private bool globalShippingEnabledField;

        private bool globalShippingEnabledFieldSpecified;

        private bool storeInventoryEnabledField;

        private bool storeInventoryEnabledFieldSpecified;

        private bool freeGalleryPlusEnabledField;

        private bool freeGalleryPlusEnabledFieldSpecified;

        private bool freePicturePackEnabledField;

        private bool freePicturePackEnabledFieldSpecified;

        private bool dutchBINEnabledField;

        private bool dutchBINEnabledFieldSpecified;

        private bool homePageFeaturedEnabledField;

        private bool homePageFeaturedEnabledFieldSpecified;

        private bool localMarketSpecialitySubscriptionField;

        private bool localMarketSpecialitySubscriptionFieldSpecified;

        private bool localMarketRegularSubscriptionField;

        private bool localMarketRegularSubscriptionFieldSpecified;

        private bool localMarketPremiumSubscriptionField;

        private bool localMarketPremiumSubscriptionFieldSpecified;

        private bool localMarketNonSubscriptionField;

        private bool localMarketNonSubscriptionFieldSpecified;

        private double minimumReservePriceField;

        private bool minimumReservePriceFieldSpecified;

        private bool sellerContactDetailsEnabledField;

        private bool sellerContactDetailsEnabledFieldSpecified;

        private bool skypeMeTransactionalEnabledField;

        private bool skypeMeTransactionalEnabledFieldSpecified;

        private bool skypeMeNonTransactionalEnabledField;

        private bool skypeMeNonTransactionalEnabledFieldSpecified;

        private string localListingDistancesRegularField;

        private string localListingDistancesSpecialtyField;

        private string localListingDistancesNonSubscriptionField;

        private ItemSpecificsEnabledCodeType itemSpecificsEnabledField;

        private bool itemSpecificsEnabledFieldSpecified;

        private bool combinedFixedPriceTreatmentEnabledField;

        private bool combinedFixedPriceTreatmentEnabledFieldSpecified;

        private bool payPalRequiredField;

        private bool payPalRequiredFieldSpecified;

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

        private bool localMarketShippingMethodEnabledField;

        private bool localMarketShippingMethodEnabledFieldSpecified;

        private bool localMarketCounterOfferEnabledField;

        private bool localMarketCounterOfferEnabledFieldSpecified;

        private bool localMarketSellerContactDetailsEnabledField;

        private bool localMarketSellerContactDetailsEnabledFieldSpecified;

        private bool storeOwnerExtendedListingDurationsEnabledField;

        private bool storeOwnerExtendedListingDurationsEnabledFieldSpecified;

        private StoreOwnerExtendedListingDurationsType storeOwnerExtendedListingDurationsField;

        private bool returnPolicyEnabledField;

        private bool returnPolicyEnabledFieldSpecified;

        private bool handlingTimeEnabledField;

        private bool handlingTimeEnabledFieldSpecified;

        private bool variationsEnabledField;

        private bool variationsEnabledFieldSpecified;

        private bool valueCategoryField;

        private bool valueCategoryFieldSpecified;

        private ProfileCategoryGroupCodeType shippingProfileCategoryGroupField;

        private bool shippingProfileCategoryGroupFieldSpecified;

        private ProfileCategoryGroupCodeType paymentProfileCategoryGroupField;

        private bool paymentProfileCategoryGroupFieldSpecified;

        private ProfileCategoryGroupCodeType returnPolicyProfileCategoryGroupField;

        private bool returnPolicyProfileCategoryGroupFieldSpecified;

        private System.Xml.XmlElement[] anyField;

        [System.Xml.Serialization.XmlElement("ListingDuration")]
        public ListingDurationReferenceType[] ListingDuration
        {
            get { return listingDurationField; }
            set { listingDurationField = value; }
        }

        public bool ShippingTermsRequired
        {
            get { return shippingTermsRequiredField; }
            set { shippingTermsRequiredField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ShippingTermsRequiredSpecified
        {
            get { return shippingTermsRequiredFieldSpecified; }
            set { shippingTermsRequiredFieldSpecified = value; }
        }

        public bool BestOfferEnabled
        {
            get { return bestOfferEnabledField; }
            set { bestOfferEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool BestOfferEnabledSpecified
        {
            get { return bestOfferEnabledFieldSpecified; }
            set { bestOfferEnabledFieldSpecified = value; }
        }

        public bool DutchBINEnabled
        {
            get { return dutchBINEnabledField; }
            set { dutchBINEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool DutchBINEnabledSpecified
        {
            get { return dutchBINEnabledFieldSpecified; }
            set { dutchBINEnabledFieldSpecified = value; }
        }

        public bool UserConsentRequired
        {
            get { return userConsentRequiredField; }
            set { userConsentRequiredField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool UserConsentRequiredSpecified
        {
            get { return userConsentRequiredFieldSpecified; }
            set { userConsentRequiredFieldSpecified = value; }
        }

        public bool HomePageFeaturedEnabled
        {
            get { return homePageFeaturedEnabledField; }
            set { homePageFeaturedEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool HomePageFeaturedEnabledSpecified
        {
            get { return homePageFeaturedEnabledFieldSpecified; }
            set { homePageFeaturedEnabledFieldSpecified = value; }
        }

        public bool ProPackEnabled
        {
            get { return proPackEnabledField; }
            set { proPackEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ProPackEnabledSpecified
        {
            get { return proPackEnabledFieldSpecified; }
            set { proPackEnabledFieldSpecified = value; }
        }

        public bool BasicUpgradePackEnabled
        {
            get { return basicUpgradePackEnabledField; }
            set { basicUpgradePackEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool BasicUpgradePackEnabledSpecified
        {
            get { return basicUpgradePackEnabledFieldSpecified; }
            set { basicUpgradePackEnabledFieldSpecified = value; }
        }

        public bool ValuePackEnabled
        {
            get { return valuePackEnabledField; }
            set { valuePackEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ValuePackEnabledSpecified
        {
            get { return valuePackEnabledFieldSpecified; }
            set { valuePackEnabledFieldSpecified = value; }
        }

        public bool ProPackPlusEnabled
        {
            get { return proPackPlusEnabledField; }
            set { proPackPlusEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ProPackPlusEnabledSpecified
        {
            get { return proPackPlusEnabledFieldSpecified; }
            set { proPackPlusEnabledFieldSpecified = value; }
        }

        public AdFormatEnabledCodeType AdFormatEnabled
        {
            get { return adFormatEnabledField; }
            set { adFormatEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool AdFormatEnabledSpecified
        {
            get { return adFormatEnabledFieldSpecified; }
            set { adFormatEnabledFieldSpecified = value; }
        }

        public bool BestOfferCounterEnabled
        {
            get { return bestOfferCounterEnabledField; }
            set { bestOfferCounterEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool BestOfferCounterEnabledSpecified
        {
            get { return bestOfferCounterEnabledFieldSpecified; }
            set { bestOfferCounterEnabledFieldSpecified = value; }
        }

        public bool BestOfferAutoDeclineEnabled
        {
            get { return bestOfferAutoDeclineEnabledField; }
            set { bestOfferAutoDeclineEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool BestOfferAutoDeclineEnabledSpecified
        {
            get { return bestOfferAutoDeclineEnabledFieldSpecified; }
            set { bestOfferAutoDeclineEnabledFieldSpecified = value; }
        }

        public bool LocalMarketSpecialitySubscription
        {
            get { return localMarketSpecialitySubscriptionField; }
            set { localMarketSpecialitySubscriptionField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketSpecialitySubscriptionSpecified
        {
            get { return localMarketSpecialitySubscriptionFieldSpecified; }
            set { localMarketSpecialitySubscriptionFieldSpecified = value; }
        }

        public bool LocalMarketRegularSubscription
        {
            get { return localMarketRegularSubscriptionField; }
            set { localMarketRegularSubscriptionField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketRegularSubscriptionSpecified
        {
            get { return localMarketRegularSubscriptionFieldSpecified; }
            set { localMarketRegularSubscriptionFieldSpecified = value; }
        }

        public bool LocalMarketPremiumSubscription
        {
            get { return localMarketPremiumSubscriptionField; }
            set { localMarketPremiumSubscriptionField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketPremiumSubscriptionSpecified
        {
            get { return localMarketPremiumSubscriptionFieldSpecified; }
            set { localMarketPremiumSubscriptionFieldSpecified = value; }
        }

        public bool LocalMarketNonSubscription
        {
            get { return localMarketNonSubscriptionField; }
            set { localMarketNonSubscriptionField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketNonSubscriptionSpecified
        {
            get { return localMarketNonSubscriptionFieldSpecified; }
            set { localMarketNonSubscriptionFieldSpecified = value; }
        }

        public bool ExpressEnabled
        {
            get { return expressEnabledField; }
            set { expressEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ExpressEnabledSpecified
        {
            get { return expressEnabledFieldSpecified; }
            set { expressEnabledFieldSpecified = value; }
        }

        public bool ExpressPicturesRequired
        {
            get { return expressPicturesRequiredField; }
            set { expressPicturesRequiredField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ExpressPicturesRequiredSpecified
        {
            get { return expressPicturesRequiredFieldSpecified; }
            set { expressPicturesRequiredFieldSpecified = value; }
        }

        public bool ExpressConditionRequired
        {
            get { return expressConditionRequiredField; }
            set { expressConditionRequiredField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ExpressConditionRequiredSpecified
        {
            get { return expressConditionRequiredFieldSpecified; }
            set { expressConditionRequiredFieldSpecified = value; }
        }

        public double MinimumReservePrice
        {
            get { return minimumReservePriceField; }
            set { minimumReservePriceField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool MinimumReservePriceSpecified
        {
            get { return minimumReservePriceFieldSpecified; }
            set { minimumReservePriceFieldSpecified = value; }
        }

        public bool SellerContactDetailsEnabled
        {
            get { return sellerContactDetailsEnabledField; }
            set { sellerContactDetailsEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool SellerContactDetailsEnabledSpecified
        {
            get { return sellerContactDetailsEnabledFieldSpecified; }
            set { sellerContactDetailsEnabledFieldSpecified = value; }
        }

        public bool TransactionConfirmationRequestEnabled
        {
            get { return transactionConfirmationRequestEnabledField; }
            set { transactionConfirmationRequestEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool TransactionConfirmationRequestEnabledSpecified
        {
            get { return transactionConfirmationRequestEnabledFieldSpecified; }
            set { transactionConfirmationRequestEnabledFieldSpecified = value; }
        }

        public bool StoreInventoryEnabled
        {
            get { return storeInventoryEnabledField; }
            set { storeInventoryEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool StoreInventoryEnabledSpecified
        {
            get { return storeInventoryEnabledFieldSpecified; }
            set { storeInventoryEnabledFieldSpecified = value; }
        }

        public bool SkypeMeTransactionalEnabled
        {
            get { return skypeMeTransactionalEnabledField; }
            set { skypeMeTransactionalEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool SkypeMeTransactionalEnabledSpecified
        {
            get { return skypeMeTransactionalEnabledFieldSpecified; }
            set { skypeMeTransactionalEnabledFieldSpecified = value; }
        }

        public bool SkypeMeNonTransactionalEnabled
        {
            get { return skypeMeNonTransactionalEnabledField; }
            set { skypeMeNonTransactionalEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool SkypeMeNonTransactionalEnabledSpecified
        {
            get { return skypeMeNonTransactionalEnabledFieldSpecified; }
            set { skypeMeNonTransactionalEnabledFieldSpecified = value; }
        }

        public string LocalListingDistancesRegular
        {
            get { return localListingDistancesRegularField; }
            set { localListingDistancesRegularField = value; }
        }

        public string LocalListingDistancesSpecialty
        {
            get { return localListingDistancesSpecialtyField; }
            set { localListingDistancesSpecialtyField = value; }
        }

        public string LocalListingDistancesNonSubscription
        {
            get { return localListingDistancesNonSubscriptionField; }
            set { localListingDistancesNonSubscriptionField = value; }
        }

        public ClassifiedAdPaymentMethodEnabledCodeType ClassifiedAdPaymentMethodEnabled
        {
            get { return classifiedAdPaymentMethodEnabledField; }
            set { classifiedAdPaymentMethodEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ClassifiedAdPaymentMethodEnabledSpecified
        {
            get { return classifiedAdPaymentMethodEnabledFieldSpecified; }
            set { classifiedAdPaymentMethodEnabledFieldSpecified = value; }
        }

        public bool ClassifiedAdShippingMethodEnabled
        {
            get { return classifiedAdShippingMethodEnabledField; }
            set { classifiedAdShippingMethodEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ClassifiedAdShippingMethodEnabledSpecified
        {
            get { return classifiedAdShippingMethodEnabledFieldSpecified; }
            set { classifiedAdShippingMethodEnabledFieldSpecified = value; }
        }

        public ClassifiedAdBestOfferEnabledCodeType ClassifiedAdBestOfferEnabled
        {
            get { return classifiedAdBestOfferEnabledField; }
            set { classifiedAdBestOfferEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ClassifiedAdBestOfferEnabledSpecified
        {
            get { return classifiedAdBestOfferEnabledFieldSpecified; }
            set { classifiedAdBestOfferEnabledFieldSpecified = value; }
        }

        public bool ClassifiedAdCounterOfferEnabled
        {
            get { return classifiedAdCounterOfferEnabledField; }
            set { classifiedAdCounterOfferEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ClassifiedAdCounterOfferEnabledSpecified
        {
            get { return classifiedAdCounterOfferEnabledFieldSpecified; }
            set { classifiedAdCounterOfferEnabledFieldSpecified = value; }
        }

        public bool ClassifiedAdAutoDeclineEnabled
        {
            get { return classifiedAdAutoDeclineEnabledField; }
            set { classifiedAdAutoDeclineEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ClassifiedAdAutoDeclineEnabledSpecified
        {
            get { return classifiedAdAutoDeclineEnabledFieldSpecified; }
            set { classifiedAdAutoDeclineEnabledFieldSpecified = value; }
        }

        public bool ClassifiedAdContactByPhoneEnabled
        {
            get { return classifiedAdContactByPhoneEnabledField; }
            set { classifiedAdContactByPhoneEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ClassifiedAdContactByPhoneEnabledSpecified
        {
            get { return classifiedAdContactByPhoneEnabledFieldSpecified; }
            set { classifiedAdContactByPhoneEnabledFieldSpecified = value; }
        }

        public bool ClassifiedAdContactByEmailEnabled
        {
            get { return classifiedAdContactByEmailEnabledField; }
            set { classifiedAdContactByEmailEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ClassifiedAdContactByEmailEnabledSpecified
        {
            get { return classifiedAdContactByEmailEnabledFieldSpecified; }
            set { classifiedAdContactByEmailEnabledFieldSpecified = value; }
        }

        public bool SafePaymentRequired
        {
            get { return safePaymentRequiredField; }
            set { safePaymentRequiredField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool SafePaymentRequiredSpecified
        {
            get { return safePaymentRequiredFieldSpecified; }
            set { safePaymentRequiredFieldSpecified = value; }
        }

        public bool ClassifiedAdPayPerLeadEnabled
        {
            get { return classifiedAdPayPerLeadEnabledField; }
            set { classifiedAdPayPerLeadEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ClassifiedAdPayPerLeadEnabledSpecified
        {
            get { return classifiedAdPayPerLeadEnabledFieldSpecified; }
            set { classifiedAdPayPerLeadEnabledFieldSpecified = value; }
        }

        public ItemSpecificsEnabledCodeType ItemSpecificsEnabled
        {
            get { return itemSpecificsEnabledField; }
            set { itemSpecificsEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ItemSpecificsEnabledSpecified
        {
            get { return itemSpecificsEnabledFieldSpecified; }
            set { itemSpecificsEnabledFieldSpecified = value; }
        }

        public bool PaisaPayFullEscrowEnabled
        {
            get { return paisaPayFullEscrowEnabledField; }
            set { paisaPayFullEscrowEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool PaisaPayFullEscrowEnabledSpecified
        {
            get { return paisaPayFullEscrowEnabledFieldSpecified; }
            set { paisaPayFullEscrowEnabledFieldSpecified = value; }
        }

        public bool ISBNIdentifierEnabled
        {
            get { return iSBNIdentifierEnabledField; }
            set { iSBNIdentifierEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ISBNIdentifierEnabledSpecified
        {
            get { return iSBNIdentifierEnabledFieldSpecified; }
            set { iSBNIdentifierEnabledFieldSpecified = value; }
        }

        public bool UPCIdentifierEnabled
        {
            get { return uPCIdentifierEnabledField; }
            set { uPCIdentifierEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool UPCIdentifierEnabledSpecified
        {
            get { return uPCIdentifierEnabledFieldSpecified; }
            set { uPCIdentifierEnabledFieldSpecified = value; }
        }

        public bool EANIdentifierEnabled
        {
            get { return eANIdentifierEnabledField; }
            set { eANIdentifierEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool EANIdentifierEnabledSpecified
        {
            get { return eANIdentifierEnabledFieldSpecified; }
            set { eANIdentifierEnabledFieldSpecified = value; }
        }

        public bool BrandMPNIdentifierEnabled
        {
            get { return brandMPNIdentifierEnabledField; }
            set { brandMPNIdentifierEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool BrandMPNIdentifierEnabledSpecified
        {
            get { return brandMPNIdentifierEnabledFieldSpecified; }
            set { brandMPNIdentifierEnabledFieldSpecified = value; }
        }

        public bool ClassifiedAdAutoAcceptEnabled
        {
            get { return classifiedAdAutoAcceptEnabledField; }
            set { classifiedAdAutoAcceptEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ClassifiedAdAutoAcceptEnabledSpecified
        {
            get { return classifiedAdAutoAcceptEnabledFieldSpecified; }
            set { classifiedAdAutoAcceptEnabledFieldSpecified = value; }
        }

        public bool BestOfferAutoAcceptEnabled
        {
            get { return bestOfferAutoAcceptEnabledField; }
            set { bestOfferAutoAcceptEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool BestOfferAutoAcceptEnabledSpecified
        {
            get { return bestOfferAutoAcceptEnabledFieldSpecified; }
            set { bestOfferAutoAcceptEnabledFieldSpecified = value; }
        }

        public bool CrossBorderTradeNorthAmericaEnabled
        {
            get { return crossBorderTradeNorthAmericaEnabledField; }
            set { crossBorderTradeNorthAmericaEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool CrossBorderTradeNorthAmericaEnabledSpecified
        {
            get { return crossBorderTradeNorthAmericaEnabledFieldSpecified; }
            set { crossBorderTradeNorthAmericaEnabledFieldSpecified = value; }
        }

        public bool CrossBorderTradeGBEnabled
        {
            get { return crossBorderTradeGBEnabledField; }
            set { crossBorderTradeGBEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool CrossBorderTradeGBEnabledSpecified
        {
            get { return crossBorderTradeGBEnabledFieldSpecified; }
            set { crossBorderTradeGBEnabledFieldSpecified = value; }
        }

        public bool CrossBorderTradeAustraliaEnabled
        {
            get { return crossBorderTradeAustraliaEnabledField; }
            set { crossBorderTradeAustraliaEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool CrossBorderTradeAustraliaEnabledSpecified
        {
            get { return crossBorderTradeAustraliaEnabledFieldSpecified; }
            set { crossBorderTradeAustraliaEnabledFieldSpecified = value; }
        }

        public bool PayPalBuyerProtectionEnabled
        {
            get { return payPalBuyerProtectionEnabledField; }
            set { payPalBuyerProtectionEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool PayPalBuyerProtectionEnabledSpecified
        {
            get { return payPalBuyerProtectionEnabledFieldSpecified; }
            set { payPalBuyerProtectionEnabledFieldSpecified = value; }
        }

        public bool BuyerGuaranteeEnabled
        {
            get { return buyerGuaranteeEnabledField; }
            set { buyerGuaranteeEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool BuyerGuaranteeEnabledSpecified
        {
            get { return buyerGuaranteeEnabledFieldSpecified; }
            set { buyerGuaranteeEnabledFieldSpecified = value; }
        }

        public INEscrowWorkflowTimelineCodeType INEscrowWorkflowTimeline
        {
            get { return iNEscrowWorkflowTimelineField; }
            set { iNEscrowWorkflowTimelineField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool INEscrowWorkflowTimelineSpecified
        {
            get { return iNEscrowWorkflowTimelineFieldSpecified; }
            set { iNEscrowWorkflowTimelineFieldSpecified = value; }
        }

        public bool CombinedFixedPriceTreatmentEnabled
        {
            get { return combinedFixedPriceTreatmentEnabledField; }
            set { combinedFixedPriceTreatmentEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool CombinedFixedPriceTreatmentEnabledSpecified
        {
            get { return combinedFixedPriceTreatmentEnabledFieldSpecified; }
            set { combinedFixedPriceTreatmentEnabledFieldSpecified = value; }
        }

        public ListingEnhancementDurationReferenceType GalleryFeaturedDurations
        {
            get { return galleryFeaturedDurationsField; }
            set { galleryFeaturedDurationsField = value; }
        }

        public bool PayPalRequired
        {
            get { return payPalRequiredField; }
            set { payPalRequiredField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool PayPalRequiredSpecified
        {
            get { return payPalRequiredFieldSpecified; }
            set { payPalRequiredFieldSpecified = value; }
        }

        public AdFormatEnabledCodeType eBayMotorsProAdFormatEnabled
        {
            get { return eBayMotorsProAdFormatEnabledField; }
            set { eBayMotorsProAdFormatEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eBayMotorsProAdFormatEnabledSpecified
        {
            get { return eBayMotorsProAdFormatEnabledFieldSpecified; }
            set { eBayMotorsProAdFormatEnabledFieldSpecified = value; }
        }

        public bool eBayMotorsProContactByPhoneEnabled
        {
            get { return eBayMotorsProContactByPhoneEnabledField; }
            set { eBayMotorsProContactByPhoneEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eBayMotorsProContactByPhoneEnabledSpecified
        {
            get { return eBayMotorsProContactByPhoneEnabledFieldSpecified; }
            set { eBayMotorsProContactByPhoneEnabledFieldSpecified = value; }
        }

        public int eBayMotorsProPhoneCount
        {
            get { return eBayMotorsProPhoneCountField; }
            set { eBayMotorsProPhoneCountField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eBayMotorsProPhoneCountSpecified
        {
            get { return eBayMotorsProPhoneCountFieldSpecified; }
            set { eBayMotorsProPhoneCountFieldSpecified = value; }
        }

        public bool eBayMotorsProContactByAddressEnabled
        {
            get { return eBayMotorsProContactByAddressEnabledField; }
            set { eBayMotorsProContactByAddressEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eBayMotorsProContactByAddressEnabledSpecified
        {
            get { return eBayMotorsProContactByAddressEnabledFieldSpecified; }
            set { eBayMotorsProContactByAddressEnabledFieldSpecified = value; }
        }

        public int eBayMotorsProStreetCount
        {
            get { return eBayMotorsProStreetCountField; }
            set { eBayMotorsProStreetCountField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eBayMotorsProStreetCountSpecified
        {
            get { return eBayMotorsProStreetCountFieldSpecified; }
            set { eBayMotorsProStreetCountFieldSpecified = value; }
        }

        public bool eBayMotorsProCompanyNameEnabled
        {
            get { return eBayMotorsProCompanyNameEnabledField; }
            set { eBayMotorsProCompanyNameEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eBayMotorsProCompanyNameEnabledSpecified
        {
            get { return eBayMotorsProCompanyNameEnabledFieldSpecified; }
            set { eBayMotorsProCompanyNameEnabledFieldSpecified = value; }
        }

        public bool eBayMotorsProContactByEmailEnabled
        {
            get { return eBayMotorsProContactByEmailEnabledField; }
            set { eBayMotorsProContactByEmailEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eBayMotorsProContactByEmailEnabledSpecified
        {
            get { return eBayMotorsProContactByEmailEnabledFieldSpecified; }
            set { eBayMotorsProContactByEmailEnabledFieldSpecified = value; }
        }

        public ClassifiedAdBestOfferEnabledCodeType eBayMotorsProBestOfferEnabled
        {
            get { return eBayMotorsProBestOfferEnabledField; }
            set { eBayMotorsProBestOfferEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eBayMotorsProBestOfferEnabledSpecified
        {
            get { return eBayMotorsProBestOfferEnabledFieldSpecified; }
            set { eBayMotorsProBestOfferEnabledFieldSpecified = value; }
        }

        public bool eBayMotorsProAutoAcceptEnabled
        {
            get { return eBayMotorsProAutoAcceptEnabledField; }
            set { eBayMotorsProAutoAcceptEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eBayMotorsProAutoAcceptEnabledSpecified
        {
            get { return eBayMotorsProAutoAcceptEnabledFieldSpecified; }
            set { eBayMotorsProAutoAcceptEnabledFieldSpecified = value; }
        }

        public bool eBayMotorsProAutoDeclineEnabled
        {
            get { return eBayMotorsProAutoDeclineEnabledField; }
            set { eBayMotorsProAutoDeclineEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eBayMotorsProAutoDeclineEnabledSpecified
        {
            get { return eBayMotorsProAutoDeclineEnabledFieldSpecified; }
            set { eBayMotorsProAutoDeclineEnabledFieldSpecified = value; }
        }

        public ClassifiedAdPaymentMethodEnabledCodeType eBayMotorsProPaymentMethodCheckOutEnabled
        {
            get { return eBayMotorsProPaymentMethodCheckOutEnabledField; }
            set { eBayMotorsProPaymentMethodCheckOutEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eBayMotorsProPaymentMethodCheckOutEnabledSpecified
        {
            get { return eBayMotorsProPaymentMethodCheckOutEnabledFieldSpecified; }
            set { eBayMotorsProPaymentMethodCheckOutEnabledFieldSpecified = value; }
        }

        public bool eBayMotorsProShippingMethodEnabled
        {
            get { return eBayMotorsProShippingMethodEnabledField; }
            set { eBayMotorsProShippingMethodEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eBayMotorsProShippingMethodEnabledSpecified
        {
            get { return eBayMotorsProShippingMethodEnabledFieldSpecified; }
            set { eBayMotorsProShippingMethodEnabledFieldSpecified = value; }
        }

        public bool eBayMotorsProCounterOfferEnabled
        {
            get { return eBayMotorsProCounterOfferEnabledField; }
            set { eBayMotorsProCounterOfferEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eBayMotorsProCounterOfferEnabledSpecified
        {
            get { return eBayMotorsProCounterOfferEnabledFieldSpecified; }
            set { eBayMotorsProCounterOfferEnabledFieldSpecified = value; }
        }

        public bool eBayMotorsProSellerContactDetailsEnabled
        {
            get { return eBayMotorsProSellerContactDetailsEnabledField; }
            set { eBayMotorsProSellerContactDetailsEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool eBayMotorsProSellerContactDetailsEnabledSpecified
        {
            get { return eBayMotorsProSellerContactDetailsEnabledFieldSpecified; }
            set { eBayMotorsProSellerContactDetailsEnabledFieldSpecified = value; }
        }

        public AdFormatEnabledCodeType LocalMarketAdFormatEnabled
        {
            get { return localMarketAdFormatEnabledField; }
            set { localMarketAdFormatEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketAdFormatEnabledSpecified
        {
            get { return localMarketAdFormatEnabledFieldSpecified; }
            set { localMarketAdFormatEnabledFieldSpecified = value; }
        }

        public bool LocalMarketContactByPhoneEnabled
        {
            get { return localMarketContactByPhoneEnabledField; }
            set { localMarketContactByPhoneEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketContactByPhoneEnabledSpecified
        {
            get { return localMarketContactByPhoneEnabledFieldSpecified; }
            set { localMarketContactByPhoneEnabledFieldSpecified = value; }
        }

        public int LocalMarketPhoneCount
        {
            get { return localMarketPhoneCountField; }
            set { localMarketPhoneCountField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketPhoneCountSpecified
        {
            get { return localMarketPhoneCountFieldSpecified; }
            set { localMarketPhoneCountFieldSpecified = value; }
        }

        public bool LocalMarketContactByAddressEnabled
        {
            get { return localMarketContactByAddressEnabledField; }
            set { localMarketContactByAddressEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketContactByAddressEnabledSpecified
        {
            get { return localMarketContactByAddressEnabledFieldSpecified; }
            set { localMarketContactByAddressEnabledFieldSpecified = value; }
        }

        public int LocalMarketStreetCount
        {
            get { return localMarketStreetCountField; }
            set { localMarketStreetCountField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketStreetCountSpecified
        {
            get { return localMarketStreetCountFieldSpecified; }
            set { localMarketStreetCountFieldSpecified = value; }
        }

        public bool LocalMarketCompanyNameEnabled
        {
            get { return localMarketCompanyNameEnabledField; }
            set { localMarketCompanyNameEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketCompanyNameEnabledSpecified
        {
            get { return localMarketCompanyNameEnabledFieldSpecified; }
            set { localMarketCompanyNameEnabledFieldSpecified = value; }
        }

        public bool LocalMarketContactByEmailEnabled
        {
            get { return localMarketContactByEmailEnabledField; }
            set { localMarketContactByEmailEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketContactByEmailEnabledSpecified
        {
            get { return localMarketContactByEmailEnabledFieldSpecified; }
            set { localMarketContactByEmailEnabledFieldSpecified = value; }
        }

        public ClassifiedAdBestOfferEnabledCodeType LocalMarketBestOfferEnabled
        {
            get { return localMarketBestOfferEnabledField; }
            set { localMarketBestOfferEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketBestOfferEnabledSpecified
        {
            get { return localMarketBestOfferEnabledFieldSpecified; }
            set { localMarketBestOfferEnabledFieldSpecified = value; }
        }

        public bool LocalMarketAutoAcceptEnabled
        {
            get { return localMarketAutoAcceptEnabledField; }
            set { localMarketAutoAcceptEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketAutoAcceptEnabledSpecified
        {
            get { return localMarketAutoAcceptEnabledFieldSpecified; }
            set { localMarketAutoAcceptEnabledFieldSpecified = value; }
        }

        public bool LocalMarketAutoDeclineEnabled
        {
            get { return localMarketAutoDeclineEnabledField; }
            set { localMarketAutoDeclineEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketAutoDeclineEnabledSpecified
        {
            get { return localMarketAutoDeclineEnabledFieldSpecified; }
            set { localMarketAutoDeclineEnabledFieldSpecified = value; }
        }

        public ClassifiedAdPaymentMethodEnabledCodeType LocalMarketPaymentMethodCheckOutEnabled
        {
            get { return localMarketPaymentMethodCheckOutEnabledField; }
            set { localMarketPaymentMethodCheckOutEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketPaymentMethodCheckOutEnabledSpecified
        {
            get { return localMarketPaymentMethodCheckOutEnabledFieldSpecified; }
            set { localMarketPaymentMethodCheckOutEnabledFieldSpecified = value; }
        }

        public bool LocalMarketShippingMethodEnabled
        {
            get { return localMarketShippingMethodEnabledField; }
            set { localMarketShippingMethodEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketShippingMethodEnabledSpecified
        {
            get { return localMarketShippingMethodEnabledFieldSpecified; }
            set { localMarketShippingMethodEnabledFieldSpecified = value; }
        }

        public bool LocalMarketCounterOfferEnabled
        {
            get { return localMarketCounterOfferEnabledField; }
            set { localMarketCounterOfferEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketCounterOfferEnabledSpecified
        {
            get { return localMarketCounterOfferEnabledFieldSpecified; }
            set { localMarketCounterOfferEnabledFieldSpecified = value; }
        }

        public bool LocalMarketSellerContactDetailsEnabled
        {
            get { return localMarketSellerContactDetailsEnabledField; }
            set { localMarketSellerContactDetailsEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool LocalMarketSellerContactDetailsEnabledSpecified
        {
            get { return localMarketSellerContactDetailsEnabledFieldSpecified; }
            set { localMarketSellerContactDetailsEnabledFieldSpecified = value; }
        }

        public int ClassifiedAdPhoneCount
        {
            get { return classifiedAdPhoneCountField; }
            set { classifiedAdPhoneCountField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ClassifiedAdPhoneCountSpecified
        {
            get { return classifiedAdPhoneCountFieldSpecified; }
            set { classifiedAdPhoneCountFieldSpecified = value; }
        }

        public bool ClassifiedAdContactByAddressEnabled
        {
            get { return classifiedAdContactByAddressEnabledField; }
            set { classifiedAdContactByAddressEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ClassifiedAdContactByAddressEnabledSpecified
        {
            get { return classifiedAdContactByAddressEnabledFieldSpecified; }
            set { classifiedAdContactByAddressEnabledFieldSpecified = value; }
        }

        public int ClassifiedAdStreetCount
        {
            get { return classifiedAdStreetCountField; }
            set { classifiedAdStreetCountField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ClassifiedAdStreetCountSpecified
        {
            get { return classifiedAdStreetCountFieldSpecified; }
            set { classifiedAdStreetCountFieldSpecified = value; }
        }

        public bool ClassifiedAdCompanyNameEnabled
        {
            get { return classifiedAdCompanyNameEnabledField; }
            set { classifiedAdCompanyNameEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ClassifiedAdCompanyNameEnabledSpecified
        {
            get { return classifiedAdCompanyNameEnabledFieldSpecified; }
            set { classifiedAdCompanyNameEnabledFieldSpecified = value; }
        }

        public GeographicExposureCodeType SpecialitySubscription
        {
            get { return specialitySubscriptionField; }
            set { specialitySubscriptionField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool SpecialitySubscriptionSpecified
        {
            get { return specialitySubscriptionFieldSpecified; }
            set { specialitySubscriptionFieldSpecified = value; }
        }

        public GeographicExposureCodeType RegularSubscription
        {
            get { return regularSubscriptionField; }
            set { regularSubscriptionField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool RegularSubscriptionSpecified
        {
            get { return regularSubscriptionFieldSpecified; }
            set { regularSubscriptionFieldSpecified = value; }
        }

        public GeographicExposureCodeType PremiumSubscription
        {
            get { return premiumSubscriptionField; }
            set { premiumSubscriptionField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool PremiumSubscriptionSpecified
        {
            get { return premiumSubscriptionFieldSpecified; }
            set { premiumSubscriptionFieldSpecified = value; }
        }

        public GeographicExposureCodeType NonSubscription
        {
            get { return nonSubscriptionField; }
            set { nonSubscriptionField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool NonSubscriptionSpecified
        {
            get { return nonSubscriptionFieldSpecified; }
            set { nonSubscriptionFieldSpecified = value; }
        }

        public bool PayPalRequiredForStoreOwner
        {
            get { return payPalRequiredForStoreOwnerField; }
            set { payPalRequiredForStoreOwnerField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool PayPalRequiredForStoreOwnerSpecified
        {
            get { return payPalRequiredForStoreOwnerFieldSpecified; }
            set { payPalRequiredForStoreOwnerFieldSpecified = value; }
        }

        public bool ReviseQuantityAllowed
        {
            get { return reviseQuantityAllowedField; }
            set { reviseQuantityAllowedField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ReviseQuantityAllowedSpecified
        {
            get { return reviseQuantityAllowedFieldSpecified; }
            set { reviseQuantityAllowedFieldSpecified = value; }
        }

        public bool RevisePriceAllowed
        {
            get { return revisePriceAllowedField; }
            set { revisePriceAllowedField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool RevisePriceAllowedSpecified
        {
            get { return revisePriceAllowedFieldSpecified; }
            set { revisePriceAllowedFieldSpecified = value; }
        }

        public bool StoreOwnerExtendedListingDurationsEnabled
        {
            get { return storeOwnerExtendedListingDurationsEnabledField; }
            set { storeOwnerExtendedListingDurationsEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool StoreOwnerExtendedListingDurationsEnabledSpecified
        {
            get { return storeOwnerExtendedListingDurationsEnabledFieldSpecified; }
            set { storeOwnerExtendedListingDurationsEnabledFieldSpecified = value; }
        }

        public StoreOwnerExtendedListingDurationsType StoreOwnerExtendedListingDurations
        {
            get { return storeOwnerExtendedListingDurationsField; }
            set { storeOwnerExtendedListingDurationsField = value; }
        }

        public bool ReturnPolicyEnabled
        {
            get { return returnPolicyEnabledField; }
            set { returnPolicyEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ReturnPolicyEnabledSpecified
        {
            get { return returnPolicyEnabledFieldSpecified; }
            set { returnPolicyEnabledFieldSpecified = value; }
        }

        public bool HandlingTimeEnabled
        {
            get { return handlingTimeEnabledField; }
            set { handlingTimeEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool HandlingTimeEnabledSpecified
        {
            get { return handlingTimeEnabledFieldSpecified; }
            set { handlingTimeEnabledFieldSpecified = value; }
        }

        public AmountType MaxFlatShippingCost
        {
            get { return maxFlatShippingCostField; }
            set { maxFlatShippingCostField = value; }
        }

        public bool MaxFlatShippingCostCBTExempt
        {
            get { return maxFlatShippingCostCBTExemptField; }
            set { maxFlatShippingCostCBTExemptField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool MaxFlatShippingCostCBTExemptSpecified
        {
            get { return maxFlatShippingCostCBTExemptFieldSpecified; }
            set { maxFlatShippingCostCBTExemptFieldSpecified = value; }
        }

        public AmountType Group1MaxFlatShippingCost
        {
            get { return group1MaxFlatShippingCostField; }
            set { group1MaxFlatShippingCostField = value; }
        }

        public AmountType Group2MaxFlatShippingCost
        {
            get { return group2MaxFlatShippingCostField; }
            set { group2MaxFlatShippingCostField = value; }
        }

        public AmountType Group3MaxFlatShippingCost
        {
            get { return group3MaxFlatShippingCostField; }
            set { group3MaxFlatShippingCostField = value; }
        }

        [System.Xml.Serialization.XmlElement("PaymentMethod")]
        public BuyerPaymentMethodCodeType[] PaymentMethod
        {
            get { return paymentMethodField; }
            set { paymentMethodField = value; }
        }

        public bool VariationsEnabled
        {
            get { return variationsEnabledField; }
            set { variationsEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool VariationsEnabledSpecified
        {
            get { return variationsEnabledFieldSpecified; }
            set { variationsEnabledFieldSpecified = value; }
        }

        public AttributeConversionEnabledCodeType AttributeConversionEnabled
        {
            get { return attributeConversionEnabledField; }
            set { attributeConversionEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool AttributeConversionEnabledSpecified
        {
            get { return attributeConversionEnabledFieldSpecified; }
            set { attributeConversionEnabledFieldSpecified = value; }
        }

        public bool FreeGalleryPlusEnabled
        {
            get { return freeGalleryPlusEnabledField; }
            set { freeGalleryPlusEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool FreeGalleryPlusEnabledSpecified
        {
            get { return freeGalleryPlusEnabledFieldSpecified; }
            set { freeGalleryPlusEnabledFieldSpecified = value; }
        }

        public bool FreePicturePackEnabled
        {
            get { return freePicturePackEnabledField; }
            set { freePicturePackEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool FreePicturePackEnabledSpecified
        {
            get { return freePicturePackEnabledFieldSpecified; }
            set { freePicturePackEnabledFieldSpecified = value; }
        }

        public ItemCompatibilityEnabledCodeType ItemCompatibilityEnabled
        {
            get { return itemCompatibilityEnabledField; }
            set { itemCompatibilityEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ItemCompatibilityEnabledSpecified
        {
            get { return itemCompatibilityEnabledFieldSpecified; }
            set { itemCompatibilityEnabledFieldSpecified = value; }
        }

        public int MinItemCompatibility
        {
            get { return minItemCompatibilityField; }
            set { minItemCompatibilityField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool MinItemCompatibilitySpecified
        {
            get { return minItemCompatibilityFieldSpecified; }
            set { minItemCompatibilityFieldSpecified = value; }
        }

        public int MaxItemCompatibility
        {
            get { return maxItemCompatibilityField; }
            set { maxItemCompatibilityField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool MaxItemCompatibilitySpecified
        {
            get { return maxItemCompatibilityFieldSpecified; }
            set { maxItemCompatibilityFieldSpecified = value; }
        }

        public ConditionEnabledCodeType ConditionEnabled
        {
            get { return conditionEnabledField; }
            set { conditionEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ConditionEnabledSpecified
        {
            get { return conditionEnabledFieldSpecified; }
            set { conditionEnabledFieldSpecified = value; }
        }

        public ConditionValuesType ConditionValues
        {
            get { return conditionValuesField; }
            set { conditionValuesField = value; }
        }

        public bool ValueCategory
        {
            get { return valueCategoryField; }
            set { valueCategoryField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ValueCategorySpecified
        {
            get { return valueCategoryFieldSpecified; }
            set { valueCategoryFieldSpecified = value; }
        }

        public ProductCreationEnabledCodeType ProductCreationEnabled
        {
            get { return productCreationEnabledField; }
            set { productCreationEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ProductCreationEnabledSpecified
        {
            get { return productCreationEnabledFieldSpecified; }
            set { productCreationEnabledFieldSpecified = value; }
        }

        public ProductIdentiferEnabledCodeType EANEnabled
        {
            get { return eANEnabledField; }
            set { eANEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool EANEnabledSpecified
        {
            get { return eANEnabledFieldSpecified; }
            set { eANEnabledFieldSpecified = value; }
        }

        public ProductIdentiferEnabledCodeType ISBNEnabled
        {
            get { return iSBNEnabledField; }
            set { iSBNEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ISBNEnabledSpecified
        {
            get { return iSBNEnabledFieldSpecified; }
            set { iSBNEnabledFieldSpecified = value; }
        }

        public ProductIdentiferEnabledCodeType UPCEnabled
        {
            get { return uPCEnabledField; }
            set { uPCEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool UPCEnabledSpecified
        {
            get { return uPCEnabledFieldSpecified; }
            set { uPCEnabledFieldSpecified = value; }
        }

        public int MaxGranularFitmentCount
        {
            get { return maxGranularFitmentCountField; }
            set { maxGranularFitmentCountField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool MaxGranularFitmentCountSpecified
        {
            get { return maxGranularFitmentCountFieldSpecified; }
            set { maxGranularFitmentCountFieldSpecified = value; }
        }

        public string CompatibleVehicleType
        {
            get { return compatibleVehicleTypeField; }
            set { compatibleVehicleTypeField = value; }
        }

        public PaymentOptionsGroupEnabledCodeType PaymentOptionsGroup
        {
            get { return paymentOptionsGroupField; }
            set { paymentOptionsGroupField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool PaymentOptionsGroupSpecified
        {
            get { return paymentOptionsGroupFieldSpecified; }
            set { paymentOptionsGroupFieldSpecified = value; }
        }

        public ProfileCategoryGroupCodeType ShippingProfileCategoryGroup
        {
            get { return shippingProfileCategoryGroupField; }
            set { shippingProfileCategoryGroupField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ShippingProfileCategoryGroupSpecified
        {
            get { return shippingProfileCategoryGroupFieldSpecified; }
            set { shippingProfileCategoryGroupFieldSpecified = value; }
        }

        public ProfileCategoryGroupCodeType PaymentProfileCategoryGroup
        {
            get { return paymentProfileCategoryGroupField; }
            set { paymentProfileCategoryGroupField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool PaymentProfileCategoryGroupSpecified
        {
            get { return paymentProfileCategoryGroupFieldSpecified; }
            set { paymentProfileCategoryGroupFieldSpecified = value; }
        }

        public ProfileCategoryGroupCodeType ReturnPolicyProfileCategoryGroup
        {
            get { return returnPolicyProfileCategoryGroupField; }
            set { returnPolicyProfileCategoryGroupField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool ReturnPolicyProfileCategoryGroupSpecified
        {
            get { return returnPolicyProfileCategoryGroupFieldSpecified; }
            set { returnPolicyProfileCategoryGroupFieldSpecified = value; }
        }

        public bool VINSupported
        {
            get { return vINSupportedField; }
            set { vINSupportedField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool VINSupportedSpecified
        {
            get { return vINSupportedFieldSpecified; }
            set { vINSupportedFieldSpecified = value; }
        }

        public bool VRMSupported
        {
            get { return vRMSupportedField; }
            set { vRMSupportedField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool VRMSupportedSpecified
        {
            get { return vRMSupportedFieldSpecified; }
            set { vRMSupportedFieldSpecified = value; }
        }

        public bool SellerProvidedTitleSupported
        {
            get { return sellerProvidedTitleSupportedField; }
            set { sellerProvidedTitleSupportedField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool SellerProvidedTitleSupportedSpecified
        {
            get { return sellerProvidedTitleSupportedFieldSpecified; }
            set { sellerProvidedTitleSupportedFieldSpecified = value; }
        }

        public bool DepositSupported
        {
            get { return depositSupportedField; }
            set { depositSupportedField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool DepositSupportedSpecified
        {
            get { return depositSupportedFieldSpecified; }
            set { depositSupportedFieldSpecified = value; }
        }

        public bool GlobalShippingEnabled
        {
            get { return globalShippingEnabledField; }
            set { globalShippingEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool GlobalShippingEnabledSpecified
        {
            get { return globalShippingEnabledFieldSpecified; }
            set { globalShippingEnabledFieldSpecified = value; }
        }

        public bool AdditionalCompatibilityEnabled
        {
            get { return additionalCompatibilityEnabledField; }
            set { additionalCompatibilityEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool AdditionalCompatibilityEnabledSpecified
        {
            get { return additionalCompatibilityEnabledFieldSpecified; }
            set { additionalCompatibilityEnabledFieldSpecified = value; }
        }

        [System.Xml.Serialization.XmlAnyElement]
        public System.Xml.XmlElement[] Any
        {
            get { return anyField; }
            set { anyField = value; }
        }

        public bool PickupDropOffEnabled
        {
            get { return pickupDropOffEnabledField; }
            set { pickupDropOffEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool PickupDropOffEnabledSpecified
        {
            get { return pickupDropOffEnabledFieldSpecified; }
            set { pickupDropOffEnabledFieldSpecified = value; }
        }

        public bool DigitalGoodDeliveryEnabled
        {
            get { return digitalGoodDeliveryEnabledField; }
            set { digitalGoodDeliveryEnabledField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool DigitalGoodDeliveryEnabledSpecified
        {
            get { return digitalGoodDeliveryEnabledFieldSpecified; }
            set { digitalGoodDeliveryEnabledFieldSpecified = value; }
        }

        public bool EpidSupported
        {
            get { return epidSupportedField; }
            set { epidSupportedField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool EpidSupportedSpecified
        {
            get { return epidSupportedFieldSpecified; }
            set { epidSupportedFieldSpecified = value; }
        }

        public bool KTypeSupported
        {
            get { return kTypeSupportedField; }
            set { kTypeSupportedField = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool KTypeSupportedSpecified
        {
            get { return kTypeSupportedFieldSpecified; }
            set { kTypeSupportedFieldSpecified = value; }
        }
    }
}
