namespace eBayAPIManager.ebaySvc
{
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class FeatureDefinitionsType {
        
        private ListingDurationDefinitionsType listingDurationsField;
        
        private ShippingTermRequiredDefinitionType shippingTermsRequiredField;
        
        private BestOfferEnabledDefinitionType bestOfferEnabledField;
        
        private DutchBINEnabledDefinitionType dutchBINEnabledField;
        
        private UserConsentRequiredDefinitionType userConsentRequiredField;
        
        private HomePageFeaturedEnabledDefinitionType homePageFeaturedEnabledField;
        
        private ProPackEnabledDefinitionType proPackEnabledField;
        
        private BasicUpgradePackEnabledDefinitionType basicUpgradePackEnabledField;
        
        private ValuePackEnabledDefinitionType valuePackEnabledField;
        
        private ProPackPlusEnabledDefinitionType proPackPlusEnabledField;
        
        private AdFormatEnabledDefinitionType adFormatEnabledField;
        
        private BestOfferCounterEnabledDefinitionType bestOfferCounterEnabledField;
        
        private BestOfferAutoDeclineEnabledDefinitionType bestOfferAutoDeclineEnabledField;
        
        private LocalMarketSpecialitySubscriptionDefinitionType localMarketSpecialitySubscriptionField;
        
        private LocalMarketRegularSubscriptionDefinitionType localMarketRegularSubscriptionField;
        
        private LocalMarketPremiumSubscriptionDefinitionType localMarketPremiumSubscriptionField;
        
        private LocalMarketNonSubscriptionDefinitionType localMarketNonSubscriptionField;
        
        private ExpressEnabledDefinitionType expressEnabledField;
        
        private ExpressPicturesRequiredDefinitionType expressPicturesRequiredField;
        
        private ExpressConditionRequiredDefinitionType expressConditionRequiredField;
        
        private MinimumReservePriceDefinitionType minimumReservePriceField;
        
        private TCREnabledDefinitionType transactionConfirmationRequestEnabledField;
        
        private SellerContactDetailsEnabledDefinitionType sellerContactDetailsEnabledField;
        
        private StoreInventoryEnabledDefinitionType storeInventoryEnabledField;
        
        private SkypeMeTransactionalEnabledDefinitionType skypeMeTransactionalEnabledField;
        
        private SkypeMeNonTransactionalEnabledDefinitionType skypeMeNonTransactionalEnabledField;
        
        private LocalListingDistancesRegularDefinitionType localListingDistancesRegularField;
        
        private LocalListingDistancesSpecialtyDefinitionType localListingDistancesSpecialtyField;
        
        private LocalListingDistancesNonSubscriptionDefinitionType localListingDistancesNonSubscriptionField;
        
        private ClassifiedAdPaymentMethodEnabledDefinitionType classifiedAdPaymentMethodEnabledField;
        
        private ClassifiedAdShippingMethodEnabledDefinitionType classifiedAdShippingMethodEnabledField;
        
        private ClassifiedAdBestOfferEnabledDefinitionType classifiedAdBestOfferEnabledField;
        
        private ClassifiedAdCounterOfferEnabledDefinitionType classifiedAdCounterOfferEnabledField;
        
        private ClassifiedAdAutoDeclineEnabledDefinitionType classifiedAdAutoDeclineEnabledField;
        
        private ClassifiedAdContactByPhoneEnabledDefinitionType classifiedAdContactByPhoneEnabledField;
        
        private ClassifiedAdContactByEmailEnabledDefintionType classifiedAdContactByEmailEnabledField;
        
        private SafePaymentRequiredDefinitionType safePaymentRequiredField;
        
        private ClassifiedAdPayPerLeadEnabledDefinitionType classifiedAdPayPerLeadEnabledField;
        
        private ItemSpecificsEnabledDefinitionType itemSpecificsEnabledField;
        
        private PaisaPayFullEscrowEnabledDefinitionType paisaPayFullEscrowEnabledField;
        
        private ISBNIdentifierEnabledDefinitionType iSBNIdentifierEnabledField;
        
        private UPCIdentifierEnabledDefinitionType uPCIdentifierEnabledField;
        
        private EANIdentifierEnabledDefinitionType eANIdentifierEnabledField;
        
        private BrandMPNIdentifierEnabledDefinitionType brandMPNIdentifierEnabledField;
        
        private BestOfferAutoAcceptEnabledDefinitionType bestOfferAutoAcceptEnabledField;
        
        private ClassifiedAdAutoAcceptEnabledDefinitionType classifiedAdAutoAcceptEnabledField;
        
        private CrossBorderTradeNorthAmericaEnabledDefinitionType crossBorderTradeNorthAmericaEnabledField;
        
        private CrossBorderTradeGBEnabledDefinitionType crossBorderTradeGBEnabledField;
        
        private CrossBorderTradeAustraliaEnabledDefinitionType crossBorderTradeAustraliaEnabledField;
        
        private PayPalBuyerProtectionEnabledDefinitionType payPalBuyerProtectionEnabledField;
        
        private BuyerGuaranteeEnabledDefinitionType buyerGuaranteeEnabledField;
        
        private CombinedFixedPriceTreatmentEnabledDefinitionType combinedFixedPriceTreatmentEnabledField;
        
        private ListingEnhancementDurationDefinitionType galleryFeaturedDurationsField;
        
        private INEscrowWorkflowTimelineDefinitionType iNEscrowWorkflowTimelineField;
        
        private PayPalRequiredDefinitionType payPalRequiredField;
        
        private eBayMotorsProAdFormatEnabledDefinitionType eBayMotorsProAdFormatEnabledField;
        
        private eBayMotorsProContactByPhoneEnabledDefinitionType eBayMotorsProContactByPhoneEnabledField;
        
        private eBayMotorsProPhoneCountDefinitionType eBayMotorsProPhoneCountField;
        
        private eBayMotorsProContactByAddressEnabledDefinitionType eBayMotorsProContactByAddressEnabledField;
        
        private eBayMotorsProStreetCountDefinitionType eBayMotorsProStreetCountField;
        
        private eBayMotorsProCompanyNameEnabledDefinitionType eBayMotorsProCompanyNameEnabledField;
        
        private eBayMotorsProContactByEmailEnabledDefinitionType eBayMotorsProContactByEmailEnabledField;
        
        private eBayMotorsProBestOfferEnabledDefinitionType eBayMotorsProBestOfferEnabledField;
        
        private eBayMotorsProAutoAcceptEnabledDefinitionType eBayMotorsProAutoAcceptEnabledField;
        
        private eBayMotorsProAutoDeclineEnabledDefinitionType eBayMotorsProAutoDeclineEnabledField;
        
        private eBayMotorsProPaymentMethodCheckOutEnabledDefinitionType eBayMotorsProPaymentMethodCheckOutEnabledField;
        
        private eBayMotorsProShippingMethodEnabledDefinitionType eBayMotorsProShippingMethodEnabledField;
        
        private eBayMotorsProCounterOfferEnabledDefinitionType eBayMotorsProCounterOfferEnabledField;
        
        private eBayMotorsProSellerContactDetailsEnabledDefinitionType eBayMotorsProSellerContactDetailsEnabledField;
        
        private LocalMarketAdFormatEnabledDefinitionType localMarketAdFormatEnabledField;
        
        private LocalMarketContactByPhoneEnabledDefinitionType localMarketContactByPhoneEnabledField;
        
        private LocalMarketPhoneCountDefinitionType localMarketPhoneCountField;
        
        private LocalMarketContactByAddressEnabledDefinitionType localMarketContactByAddressEnabledField;
        
        private LocalMarketStreetCountDefinitionType localMarketStreetCountField;
        
        private LocalMarketCompanyNameEnabledDefinitionType localMarketCompanyNameEnabledField;
        
        private LocalMarketContactByEmailEnabledDefinitionType localMarketContactByEmailEnabledField;
        
        private LocalMarketBestOfferEnabledDefinitionType localMarketBestOfferEnabledField;
        
        private LocalMarketAutoAcceptEnabledDefinitionType localMarketAutoAcceptEnabledField;
        
        private LocalMarketAutoDeclineEnabledDefinitionType localMarketAutoDeclineEnabledField;
        
        private LocalMarketPaymentMethodCheckOutEnabledDefinitionType localMarketPaymentMethodCheckOutEnabledField;
        
        private LocalMarketShippingMethodEnabledDefinitionType localMarketShippingMethodEnabledField;
        
        private LocalMarketCounterOfferEnabledDefinitionType localMarketCounterOfferEnabledField;
        
        private LocalMarketSellerContactDetailsEnabledDefinitionType localMarketSellerContactDetailsEnabledField;
        
        private ClassifiedAdPhoneCountDefinitionType classifiedAdPhoneCountField;
        
        private ClassifiedAdContactByAddressEnabledDefinitionType classifiedAdContactByAddressEnabledField;
        
        private ClassifiedAdStreetCountDefinitionType classifiedAdStreetCountField;
        
        private ClassifiedAdCompanyNameEnabledDefinitionType classifiedAdCompanyNameEnabledField;
        
        private SpecialitySubscriptionDefinitionType specialitySubscriptionField;
        
        private RegularSubscriptionDefinitionType regularSubscriptionField;
        
        private PremiumSubscriptionDefinitionType premiumSubscriptionField;
        
        private NonSubscriptionDefinitionType nonSubscriptionField;
        
        private ReturnPolicyEnabledDefinitionType returnPolicyEnabledField;
        
        private HandlingTimeEnabledDefinitionType handlingTimeEnabledField;
        
        private PayPalRequiredForStoreOwnerDefinitionType payPalRequiredForStoreOwnerField;
        
        private ReviseQuantityAllowedDefinitionType reviseQuantityAllowedField;
        
        private RevisePriceAllowedDefinitionType revisePriceAllowedField;
        
        private StoreOwnerExtendedListingDurationsEnabledDefinitionType storeOwnerExtendedListingDurationsEnabledField;
        
        private StoreOwnerExtendedListingDurationsDefinitionType storeOwnerExtendedListingDurationsField;
        
        private PaymentMethodDefinitionType paymentMethodField;
        
        private Group1MaxFlatShippingCostDefinitionType group1MaxFlatShippingCostField;
        
        private Group2MaxFlatShippingCostDefinitionType group2MaxFlatShippingCostField;
        
        private Group3MaxFlatShippingCostDefinitionType group3MaxFlatShippingCostField;
        
        private MaxFlatShippingCostCBTExemptDefinitionType maxFlatShippingCostCBTExemptField;
        
        private MaxFlatShippingCostDefinitionType maxFlatShippingCostField;
        
        private VariationsEnabledDefinitionType variationsEnabledField;
        
        private AttributeConversionEnabledFeatureDefinitionType attributeConversionEnabledField;
        
        private FreeGalleryPlusEnabledDefinitionType freeGalleryPlusEnabledField;
        
        private FreePicturePackEnabledDefinitionType freePicturePackEnabledField;
        
        private ItemCompatibilityEnabledDefinitionType itemCompatibilityEnabledField;
        
        private MaxItemCompatibilityDefinitionType maxItemCompatibilityField;
        
        private MinItemCompatibilityDefinitionType minItemCompatibilityField;
        
        private ConditionEnabledDefinitionType conditionEnabledField;
        
        private ConditionValuesDefinitionType conditionValuesField;
        
        private ValueCategoryDefinitionType valueCategoryField;
        
        private ProductCreationEnabledDefinitionType productCreationEnabledField;
        
        private EANEnabledDefinitionType eANEnabledField;
        
        private ISBNEnabledDefinitionType iSBNEnabledField;
        
        private UPCEnabledDefinitionType uPCEnabledField;
        
        private CompatibleVehicleTypeDefinitionType compatibleVehicleTypeField;
        
        private MaxGranularFitmentCountDefinitionType maxGranularFitmentCountField;
        
        private PaymentOptionsGroupEnabledDefinitionType paymentOptionsGroupField;
        
        private ProfileCategoryGroupDefinitionType shippingProfileCategoryGroupField;
        
        private ProfileCategoryGroupDefinitionType paymentProfileCategoryGroupField;
        
        private ProfileCategoryGroupDefinitionType returnPolicyProfileCategoryGroupField;
        
        private VINSupportedDefinitionType vINSupportedField;
        
        private VRMSupportedDefinitionType vRMSupportedField;
        
        private SellerProvidedTitleSupportedDefinitionType sellerProvidedTitleSupportedField;
        
        private DepositSupportedDefinitionType depositSupportedField;
        
        private GlobalShippingEnabledDefinitionType globalShippingEnabledField;
        
        private AdditionalCompatibilityEnabledDefinitionType additionalCompatibilityEnabledField;
        
        private System.Xml.XmlElement[] anyField;
        
        private PickupDropOffEnabledDefinitionType pickupDropOffEnabledField;
        
        private DigitalGoodDeliveryEnabledDefinitionType digitalGoodDeliveryEnabledField;
        
        private EpidSupportedDefinitionType epidSupportedField;
        
        private KTypeSupportedDefinitionType kTypeSupportedField;
        
        /// <remarks/>
        public ListingDurationDefinitionsType ListingDurations {
            get {
                return this.listingDurationsField;
            }
            set {
                this.listingDurationsField = value;
            }
        }
        
        /// <remarks/>
        public ShippingTermRequiredDefinitionType ShippingTermsRequired {
            get {
                return this.shippingTermsRequiredField;
            }
            set {
                this.shippingTermsRequiredField = value;
            }
        }
        
        /// <remarks/>
        public BestOfferEnabledDefinitionType BestOfferEnabled {
            get {
                return this.bestOfferEnabledField;
            }
            set {
                this.bestOfferEnabledField = value;
            }
        }
        
        /// <remarks/>
        public DutchBINEnabledDefinitionType DutchBINEnabled {
            get {
                return this.dutchBINEnabledField;
            }
            set {
                this.dutchBINEnabledField = value;
            }
        }
        
        /// <remarks/>
        public UserConsentRequiredDefinitionType UserConsentRequired {
            get {
                return this.userConsentRequiredField;
            }
            set {
                this.userConsentRequiredField = value;
            }
        }
        
        /// <remarks/>
        public HomePageFeaturedEnabledDefinitionType HomePageFeaturedEnabled {
            get {
                return this.homePageFeaturedEnabledField;
            }
            set {
                this.homePageFeaturedEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ProPackEnabledDefinitionType ProPackEnabled {
            get {
                return this.proPackEnabledField;
            }
            set {
                this.proPackEnabledField = value;
            }
        }
        
        /// <remarks/>
        public BasicUpgradePackEnabledDefinitionType BasicUpgradePackEnabled {
            get {
                return this.basicUpgradePackEnabledField;
            }
            set {
                this.basicUpgradePackEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ValuePackEnabledDefinitionType ValuePackEnabled {
            get {
                return this.valuePackEnabledField;
            }
            set {
                this.valuePackEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ProPackPlusEnabledDefinitionType ProPackPlusEnabled {
            get {
                return this.proPackPlusEnabledField;
            }
            set {
                this.proPackPlusEnabledField = value;
            }
        }
        
        /// <remarks/>
        public AdFormatEnabledDefinitionType AdFormatEnabled {
            get {
                return this.adFormatEnabledField;
            }
            set {
                this.adFormatEnabledField = value;
            }
        }
        
        /// <remarks/>
        public BestOfferCounterEnabledDefinitionType BestOfferCounterEnabled {
            get {
                return this.bestOfferCounterEnabledField;
            }
            set {
                this.bestOfferCounterEnabledField = value;
            }
        }
        
        /// <remarks/>
        public BestOfferAutoDeclineEnabledDefinitionType BestOfferAutoDeclineEnabled {
            get {
                return this.bestOfferAutoDeclineEnabledField;
            }
            set {
                this.bestOfferAutoDeclineEnabledField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketSpecialitySubscriptionDefinitionType LocalMarketSpecialitySubscription {
            get {
                return this.localMarketSpecialitySubscriptionField;
            }
            set {
                this.localMarketSpecialitySubscriptionField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketRegularSubscriptionDefinitionType LocalMarketRegularSubscription {
            get {
                return this.localMarketRegularSubscriptionField;
            }
            set {
                this.localMarketRegularSubscriptionField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketPremiumSubscriptionDefinitionType LocalMarketPremiumSubscription {
            get {
                return this.localMarketPremiumSubscriptionField;
            }
            set {
                this.localMarketPremiumSubscriptionField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketNonSubscriptionDefinitionType LocalMarketNonSubscription {
            get {
                return this.localMarketNonSubscriptionField;
            }
            set {
                this.localMarketNonSubscriptionField = value;
            }
        }
        
        /// <remarks/>
        public ExpressEnabledDefinitionType ExpressEnabled {
            get {
                return this.expressEnabledField;
            }
            set {
                this.expressEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ExpressPicturesRequiredDefinitionType ExpressPicturesRequired {
            get {
                return this.expressPicturesRequiredField;
            }
            set {
                this.expressPicturesRequiredField = value;
            }
        }
        
        /// <remarks/>
        public ExpressConditionRequiredDefinitionType ExpressConditionRequired {
            get {
                return this.expressConditionRequiredField;
            }
            set {
                this.expressConditionRequiredField = value;
            }
        }
        
        /// <remarks/>
        public MinimumReservePriceDefinitionType MinimumReservePrice {
            get {
                return this.minimumReservePriceField;
            }
            set {
                this.minimumReservePriceField = value;
            }
        }
        
        /// <remarks/>
        public TCREnabledDefinitionType TransactionConfirmationRequestEnabled {
            get {
                return this.transactionConfirmationRequestEnabledField;
            }
            set {
                this.transactionConfirmationRequestEnabledField = value;
            }
        }
        
        /// <remarks/>
        public SellerContactDetailsEnabledDefinitionType SellerContactDetailsEnabled {
            get {
                return this.sellerContactDetailsEnabledField;
            }
            set {
                this.sellerContactDetailsEnabledField = value;
            }
        }
        
        /// <remarks/>
        public StoreInventoryEnabledDefinitionType StoreInventoryEnabled {
            get {
                return this.storeInventoryEnabledField;
            }
            set {
                this.storeInventoryEnabledField = value;
            }
        }
        
        /// <remarks/>
        public SkypeMeTransactionalEnabledDefinitionType SkypeMeTransactionalEnabled {
            get {
                return this.skypeMeTransactionalEnabledField;
            }
            set {
                this.skypeMeTransactionalEnabledField = value;
            }
        }
        
        /// <remarks/>
        public SkypeMeNonTransactionalEnabledDefinitionType SkypeMeNonTransactionalEnabled {
            get {
                return this.skypeMeNonTransactionalEnabledField;
            }
            set {
                this.skypeMeNonTransactionalEnabledField = value;
            }
        }
        
        /// <remarks/>
        public LocalListingDistancesRegularDefinitionType LocalListingDistancesRegular {
            get {
                return this.localListingDistancesRegularField;
            }
            set {
                this.localListingDistancesRegularField = value;
            }
        }
        
        /// <remarks/>
        public LocalListingDistancesSpecialtyDefinitionType LocalListingDistancesSpecialty {
            get {
                return this.localListingDistancesSpecialtyField;
            }
            set {
                this.localListingDistancesSpecialtyField = value;
            }
        }
        
        /// <remarks/>
        public LocalListingDistancesNonSubscriptionDefinitionType LocalListingDistancesNonSubscription {
            get {
                return this.localListingDistancesNonSubscriptionField;
            }
            set {
                this.localListingDistancesNonSubscriptionField = value;
            }
        }
        
        /// <remarks/>
        public ClassifiedAdPaymentMethodEnabledDefinitionType ClassifiedAdPaymentMethodEnabled {
            get {
                return this.classifiedAdPaymentMethodEnabledField;
            }
            set {
                this.classifiedAdPaymentMethodEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ClassifiedAdShippingMethodEnabledDefinitionType ClassifiedAdShippingMethodEnabled {
            get {
                return this.classifiedAdShippingMethodEnabledField;
            }
            set {
                this.classifiedAdShippingMethodEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ClassifiedAdBestOfferEnabledDefinitionType ClassifiedAdBestOfferEnabled {
            get {
                return this.classifiedAdBestOfferEnabledField;
            }
            set {
                this.classifiedAdBestOfferEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ClassifiedAdCounterOfferEnabledDefinitionType ClassifiedAdCounterOfferEnabled {
            get {
                return this.classifiedAdCounterOfferEnabledField;
            }
            set {
                this.classifiedAdCounterOfferEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ClassifiedAdAutoDeclineEnabledDefinitionType ClassifiedAdAutoDeclineEnabled {
            get {
                return this.classifiedAdAutoDeclineEnabledField;
            }
            set {
                this.classifiedAdAutoDeclineEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ClassifiedAdContactByPhoneEnabledDefinitionType ClassifiedAdContactByPhoneEnabled {
            get {
                return this.classifiedAdContactByPhoneEnabledField;
            }
            set {
                this.classifiedAdContactByPhoneEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ClassifiedAdContactByEmailEnabledDefintionType ClassifiedAdContactByEmailEnabled {
            get {
                return this.classifiedAdContactByEmailEnabledField;
            }
            set {
                this.classifiedAdContactByEmailEnabledField = value;
            }
        }
        
        /// <remarks/>
        public SafePaymentRequiredDefinitionType SafePaymentRequired {
            get {
                return this.safePaymentRequiredField;
            }
            set {
                this.safePaymentRequiredField = value;
            }
        }
        
        /// <remarks/>
        public ClassifiedAdPayPerLeadEnabledDefinitionType ClassifiedAdPayPerLeadEnabled {
            get {
                return this.classifiedAdPayPerLeadEnabledField;
            }
            set {
                this.classifiedAdPayPerLeadEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ItemSpecificsEnabledDefinitionType ItemSpecificsEnabled {
            get {
                return this.itemSpecificsEnabledField;
            }
            set {
                this.itemSpecificsEnabledField = value;
            }
        }
        
        /// <remarks/>
        public PaisaPayFullEscrowEnabledDefinitionType PaisaPayFullEscrowEnabled {
            get {
                return this.paisaPayFullEscrowEnabledField;
            }
            set {
                this.paisaPayFullEscrowEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ISBNIdentifierEnabledDefinitionType ISBNIdentifierEnabled {
            get {
                return this.iSBNIdentifierEnabledField;
            }
            set {
                this.iSBNIdentifierEnabledField = value;
            }
        }
        
        /// <remarks/>
        public UPCIdentifierEnabledDefinitionType UPCIdentifierEnabled {
            get {
                return this.uPCIdentifierEnabledField;
            }
            set {
                this.uPCIdentifierEnabledField = value;
            }
        }
        
        /// <remarks/>
        public EANIdentifierEnabledDefinitionType EANIdentifierEnabled {
            get {
                return this.eANIdentifierEnabledField;
            }
            set {
                this.eANIdentifierEnabledField = value;
            }
        }
        
        /// <remarks/>
        public BrandMPNIdentifierEnabledDefinitionType BrandMPNIdentifierEnabled {
            get {
                return this.brandMPNIdentifierEnabledField;
            }
            set {
                this.brandMPNIdentifierEnabledField = value;
            }
        }
        
        /// <remarks/>
        public BestOfferAutoAcceptEnabledDefinitionType BestOfferAutoAcceptEnabled {
            get {
                return this.bestOfferAutoAcceptEnabledField;
            }
            set {
                this.bestOfferAutoAcceptEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ClassifiedAdAutoAcceptEnabledDefinitionType ClassifiedAdAutoAcceptEnabled {
            get {
                return this.classifiedAdAutoAcceptEnabledField;
            }
            set {
                this.classifiedAdAutoAcceptEnabledField = value;
            }
        }
        
        /// <remarks/>
        public CrossBorderTradeNorthAmericaEnabledDefinitionType CrossBorderTradeNorthAmericaEnabled {
            get {
                return this.crossBorderTradeNorthAmericaEnabledField;
            }
            set {
                this.crossBorderTradeNorthAmericaEnabledField = value;
            }
        }
        
        /// <remarks/>
        public CrossBorderTradeGBEnabledDefinitionType CrossBorderTradeGBEnabled {
            get {
                return this.crossBorderTradeGBEnabledField;
            }
            set {
                this.crossBorderTradeGBEnabledField = value;
            }
        }
        
        /// <remarks/>
        public CrossBorderTradeAustraliaEnabledDefinitionType CrossBorderTradeAustraliaEnabled {
            get {
                return this.crossBorderTradeAustraliaEnabledField;
            }
            set {
                this.crossBorderTradeAustraliaEnabledField = value;
            }
        }
        
        /// <remarks/>
        public PayPalBuyerProtectionEnabledDefinitionType PayPalBuyerProtectionEnabled {
            get {
                return this.payPalBuyerProtectionEnabledField;
            }
            set {
                this.payPalBuyerProtectionEnabledField = value;
            }
        }
        
        /// <remarks/>
        public BuyerGuaranteeEnabledDefinitionType BuyerGuaranteeEnabled {
            get {
                return this.buyerGuaranteeEnabledField;
            }
            set {
                this.buyerGuaranteeEnabledField = value;
            }
        }
        
        /// <remarks/>
        public CombinedFixedPriceTreatmentEnabledDefinitionType CombinedFixedPriceTreatmentEnabled {
            get {
                return this.combinedFixedPriceTreatmentEnabledField;
            }
            set {
                this.combinedFixedPriceTreatmentEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ListingEnhancementDurationDefinitionType GalleryFeaturedDurations {
            get {
                return this.galleryFeaturedDurationsField;
            }
            set {
                this.galleryFeaturedDurationsField = value;
            }
        }
        
        /// <remarks/>
        public INEscrowWorkflowTimelineDefinitionType INEscrowWorkflowTimeline {
            get {
                return this.iNEscrowWorkflowTimelineField;
            }
            set {
                this.iNEscrowWorkflowTimelineField = value;
            }
        }
        
        /// <remarks/>
        public PayPalRequiredDefinitionType PayPalRequired {
            get {
                return this.payPalRequiredField;
            }
            set {
                this.payPalRequiredField = value;
            }
        }
        
        /// <remarks/>
        public eBayMotorsProAdFormatEnabledDefinitionType eBayMotorsProAdFormatEnabled {
            get {
                return this.eBayMotorsProAdFormatEnabledField;
            }
            set {
                this.eBayMotorsProAdFormatEnabledField = value;
            }
        }
        
        /// <remarks/>
        public eBayMotorsProContactByPhoneEnabledDefinitionType eBayMotorsProContactByPhoneEnabled {
            get {
                return this.eBayMotorsProContactByPhoneEnabledField;
            }
            set {
                this.eBayMotorsProContactByPhoneEnabledField = value;
            }
        }
        
        /// <remarks/>
        public eBayMotorsProPhoneCountDefinitionType eBayMotorsProPhoneCount {
            get {
                return this.eBayMotorsProPhoneCountField;
            }
            set {
                this.eBayMotorsProPhoneCountField = value;
            }
        }
        
        /// <remarks/>
        public eBayMotorsProContactByAddressEnabledDefinitionType eBayMotorsProContactByAddressEnabled {
            get {
                return this.eBayMotorsProContactByAddressEnabledField;
            }
            set {
                this.eBayMotorsProContactByAddressEnabledField = value;
            }
        }
        
        /// <remarks/>
        public eBayMotorsProStreetCountDefinitionType eBayMotorsProStreetCount {
            get {
                return this.eBayMotorsProStreetCountField;
            }
            set {
                this.eBayMotorsProStreetCountField = value;
            }
        }
        
        /// <remarks/>
        public eBayMotorsProCompanyNameEnabledDefinitionType eBayMotorsProCompanyNameEnabled {
            get {
                return this.eBayMotorsProCompanyNameEnabledField;
            }
            set {
                this.eBayMotorsProCompanyNameEnabledField = value;
            }
        }
        
        /// <remarks/>
        public eBayMotorsProContactByEmailEnabledDefinitionType eBayMotorsProContactByEmailEnabled {
            get {
                return this.eBayMotorsProContactByEmailEnabledField;
            }
            set {
                this.eBayMotorsProContactByEmailEnabledField = value;
            }
        }
        
        /// <remarks/>
        public eBayMotorsProBestOfferEnabledDefinitionType eBayMotorsProBestOfferEnabled {
            get {
                return this.eBayMotorsProBestOfferEnabledField;
            }
            set {
                this.eBayMotorsProBestOfferEnabledField = value;
            }
        }
        
        /// <remarks/>
        public eBayMotorsProAutoAcceptEnabledDefinitionType eBayMotorsProAutoAcceptEnabled {
            get {
                return this.eBayMotorsProAutoAcceptEnabledField;
            }
            set {
                this.eBayMotorsProAutoAcceptEnabledField = value;
            }
        }
        
        /// <remarks/>
        public eBayMotorsProAutoDeclineEnabledDefinitionType eBayMotorsProAutoDeclineEnabled {
            get {
                return this.eBayMotorsProAutoDeclineEnabledField;
            }
            set {
                this.eBayMotorsProAutoDeclineEnabledField = value;
            }
        }
        
        /// <remarks/>
        public eBayMotorsProPaymentMethodCheckOutEnabledDefinitionType eBayMotorsProPaymentMethodCheckOutEnabled {
            get {
                return this.eBayMotorsProPaymentMethodCheckOutEnabledField;
            }
            set {
                this.eBayMotorsProPaymentMethodCheckOutEnabledField = value;
            }
        }
        
        /// <remarks/>
        public eBayMotorsProShippingMethodEnabledDefinitionType eBayMotorsProShippingMethodEnabled {
            get {
                return this.eBayMotorsProShippingMethodEnabledField;
            }
            set {
                this.eBayMotorsProShippingMethodEnabledField = value;
            }
        }
        
        /// <remarks/>
        public eBayMotorsProCounterOfferEnabledDefinitionType eBayMotorsProCounterOfferEnabled {
            get {
                return this.eBayMotorsProCounterOfferEnabledField;
            }
            set {
                this.eBayMotorsProCounterOfferEnabledField = value;
            }
        }
        
        /// <remarks/>
        public eBayMotorsProSellerContactDetailsEnabledDefinitionType eBayMotorsProSellerContactDetailsEnabled {
            get {
                return this.eBayMotorsProSellerContactDetailsEnabledField;
            }
            set {
                this.eBayMotorsProSellerContactDetailsEnabledField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketAdFormatEnabledDefinitionType LocalMarketAdFormatEnabled {
            get {
                return this.localMarketAdFormatEnabledField;
            }
            set {
                this.localMarketAdFormatEnabledField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketContactByPhoneEnabledDefinitionType LocalMarketContactByPhoneEnabled {
            get {
                return this.localMarketContactByPhoneEnabledField;
            }
            set {
                this.localMarketContactByPhoneEnabledField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketPhoneCountDefinitionType LocalMarketPhoneCount {
            get {
                return this.localMarketPhoneCountField;
            }
            set {
                this.localMarketPhoneCountField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketContactByAddressEnabledDefinitionType LocalMarketContactByAddressEnabled {
            get {
                return this.localMarketContactByAddressEnabledField;
            }
            set {
                this.localMarketContactByAddressEnabledField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketStreetCountDefinitionType LocalMarketStreetCount {
            get {
                return this.localMarketStreetCountField;
            }
            set {
                this.localMarketStreetCountField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketCompanyNameEnabledDefinitionType LocalMarketCompanyNameEnabled {
            get {
                return this.localMarketCompanyNameEnabledField;
            }
            set {
                this.localMarketCompanyNameEnabledField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketContactByEmailEnabledDefinitionType LocalMarketContactByEmailEnabled {
            get {
                return this.localMarketContactByEmailEnabledField;
            }
            set {
                this.localMarketContactByEmailEnabledField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketBestOfferEnabledDefinitionType LocalMarketBestOfferEnabled {
            get {
                return this.localMarketBestOfferEnabledField;
            }
            set {
                this.localMarketBestOfferEnabledField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketAutoAcceptEnabledDefinitionType LocalMarketAutoAcceptEnabled {
            get {
                return this.localMarketAutoAcceptEnabledField;
            }
            set {
                this.localMarketAutoAcceptEnabledField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketAutoDeclineEnabledDefinitionType LocalMarketAutoDeclineEnabled {
            get {
                return this.localMarketAutoDeclineEnabledField;
            }
            set {
                this.localMarketAutoDeclineEnabledField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketPaymentMethodCheckOutEnabledDefinitionType LocalMarketPaymentMethodCheckOutEnabled {
            get {
                return this.localMarketPaymentMethodCheckOutEnabledField;
            }
            set {
                this.localMarketPaymentMethodCheckOutEnabledField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketShippingMethodEnabledDefinitionType LocalMarketShippingMethodEnabled {
            get {
                return this.localMarketShippingMethodEnabledField;
            }
            set {
                this.localMarketShippingMethodEnabledField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketCounterOfferEnabledDefinitionType LocalMarketCounterOfferEnabled {
            get {
                return this.localMarketCounterOfferEnabledField;
            }
            set {
                this.localMarketCounterOfferEnabledField = value;
            }
        }
        
        /// <remarks/>
        public LocalMarketSellerContactDetailsEnabledDefinitionType LocalMarketSellerContactDetailsEnabled {
            get {
                return this.localMarketSellerContactDetailsEnabledField;
            }
            set {
                this.localMarketSellerContactDetailsEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ClassifiedAdPhoneCountDefinitionType ClassifiedAdPhoneCount {
            get {
                return this.classifiedAdPhoneCountField;
            }
            set {
                this.classifiedAdPhoneCountField = value;
            }
        }
        
        /// <remarks/>
        public ClassifiedAdContactByAddressEnabledDefinitionType ClassifiedAdContactByAddressEnabled {
            get {
                return this.classifiedAdContactByAddressEnabledField;
            }
            set {
                this.classifiedAdContactByAddressEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ClassifiedAdStreetCountDefinitionType ClassifiedAdStreetCount {
            get {
                return this.classifiedAdStreetCountField;
            }
            set {
                this.classifiedAdStreetCountField = value;
            }
        }
        
        /// <remarks/>
        public ClassifiedAdCompanyNameEnabledDefinitionType ClassifiedAdCompanyNameEnabled {
            get {
                return this.classifiedAdCompanyNameEnabledField;
            }
            set {
                this.classifiedAdCompanyNameEnabledField = value;
            }
        }
        
        /// <remarks/>
        public SpecialitySubscriptionDefinitionType SpecialitySubscription {
            get {
                return this.specialitySubscriptionField;
            }
            set {
                this.specialitySubscriptionField = value;
            }
        }
        
        /// <remarks/>
        public RegularSubscriptionDefinitionType RegularSubscription {
            get {
                return this.regularSubscriptionField;
            }
            set {
                this.regularSubscriptionField = value;
            }
        }
        
        /// <remarks/>
        public PremiumSubscriptionDefinitionType PremiumSubscription {
            get {
                return this.premiumSubscriptionField;
            }
            set {
                this.premiumSubscriptionField = value;
            }
        }
        
        /// <remarks/>
        public NonSubscriptionDefinitionType NonSubscription {
            get {
                return this.nonSubscriptionField;
            }
            set {
                this.nonSubscriptionField = value;
            }
        }
        
        /// <remarks/>
        public ReturnPolicyEnabledDefinitionType ReturnPolicyEnabled {
            get {
                return this.returnPolicyEnabledField;
            }
            set {
                this.returnPolicyEnabledField = value;
            }
        }
        
        /// <remarks/>
        public HandlingTimeEnabledDefinitionType HandlingTimeEnabled {
            get {
                return this.handlingTimeEnabledField;
            }
            set {
                this.handlingTimeEnabledField = value;
            }
        }
        
        /// <remarks/>
        public PayPalRequiredForStoreOwnerDefinitionType PayPalRequiredForStoreOwner {
            get {
                return this.payPalRequiredForStoreOwnerField;
            }
            set {
                this.payPalRequiredForStoreOwnerField = value;
            }
        }
        
        /// <remarks/>
        public ReviseQuantityAllowedDefinitionType ReviseQuantityAllowed {
            get {
                return this.reviseQuantityAllowedField;
            }
            set {
                this.reviseQuantityAllowedField = value;
            }
        }
        
        /// <remarks/>
        public RevisePriceAllowedDefinitionType RevisePriceAllowed {
            get {
                return this.revisePriceAllowedField;
            }
            set {
                this.revisePriceAllowedField = value;
            }
        }
        
        /// <remarks/>
        public StoreOwnerExtendedListingDurationsEnabledDefinitionType StoreOwnerExtendedListingDurationsEnabled {
            get {
                return this.storeOwnerExtendedListingDurationsEnabledField;
            }
            set {
                this.storeOwnerExtendedListingDurationsEnabledField = value;
            }
        }
        
        /// <remarks/>
        public StoreOwnerExtendedListingDurationsDefinitionType StoreOwnerExtendedListingDurations {
            get {
                return this.storeOwnerExtendedListingDurationsField;
            }
            set {
                this.storeOwnerExtendedListingDurationsField = value;
            }
        }
        
        /// <remarks/>
        public PaymentMethodDefinitionType PaymentMethod {
            get {
                return this.paymentMethodField;
            }
            set {
                this.paymentMethodField = value;
            }
        }
        
        /// <remarks/>
        public Group1MaxFlatShippingCostDefinitionType Group1MaxFlatShippingCost {
            get {
                return this.group1MaxFlatShippingCostField;
            }
            set {
                this.group1MaxFlatShippingCostField = value;
            }
        }
        
        /// <remarks/>
        public Group2MaxFlatShippingCostDefinitionType Group2MaxFlatShippingCost {
            get {
                return this.group2MaxFlatShippingCostField;
            }
            set {
                this.group2MaxFlatShippingCostField = value;
            }
        }
        
        /// <remarks/>
        public Group3MaxFlatShippingCostDefinitionType Group3MaxFlatShippingCost {
            get {
                return this.group3MaxFlatShippingCostField;
            }
            set {
                this.group3MaxFlatShippingCostField = value;
            }
        }
        
        /// <remarks/>
        public MaxFlatShippingCostCBTExemptDefinitionType MaxFlatShippingCostCBTExempt {
            get {
                return this.maxFlatShippingCostCBTExemptField;
            }
            set {
                this.maxFlatShippingCostCBTExemptField = value;
            }
        }
        
        /// <remarks/>
        public MaxFlatShippingCostDefinitionType MaxFlatShippingCost {
            get {
                return this.maxFlatShippingCostField;
            }
            set {
                this.maxFlatShippingCostField = value;
            }
        }
        
        /// <remarks/>
        public VariationsEnabledDefinitionType VariationsEnabled {
            get {
                return this.variationsEnabledField;
            }
            set {
                this.variationsEnabledField = value;
            }
        }
        
        /// <remarks/>
        public AttributeConversionEnabledFeatureDefinitionType AttributeConversionEnabled {
            get {
                return this.attributeConversionEnabledField;
            }
            set {
                this.attributeConversionEnabledField = value;
            }
        }
        
        /// <remarks/>
        public FreeGalleryPlusEnabledDefinitionType FreeGalleryPlusEnabled {
            get {
                return this.freeGalleryPlusEnabledField;
            }
            set {
                this.freeGalleryPlusEnabledField = value;
            }
        }
        
        /// <remarks/>
        public FreePicturePackEnabledDefinitionType FreePicturePackEnabled {
            get {
                return this.freePicturePackEnabledField;
            }
            set {
                this.freePicturePackEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ItemCompatibilityEnabledDefinitionType ItemCompatibilityEnabled {
            get {
                return this.itemCompatibilityEnabledField;
            }
            set {
                this.itemCompatibilityEnabledField = value;
            }
        }
        
        /// <remarks/>
        public MaxItemCompatibilityDefinitionType MaxItemCompatibility {
            get {
                return this.maxItemCompatibilityField;
            }
            set {
                this.maxItemCompatibilityField = value;
            }
        }
        
        /// <remarks/>
        public MinItemCompatibilityDefinitionType MinItemCompatibility {
            get {
                return this.minItemCompatibilityField;
            }
            set {
                this.minItemCompatibilityField = value;
            }
        }
        
        /// <remarks/>
        public ConditionEnabledDefinitionType ConditionEnabled {
            get {
                return this.conditionEnabledField;
            }
            set {
                this.conditionEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ConditionValuesDefinitionType ConditionValues {
            get {
                return this.conditionValuesField;
            }
            set {
                this.conditionValuesField = value;
            }
        }
        
        /// <remarks/>
        public ValueCategoryDefinitionType ValueCategory {
            get {
                return this.valueCategoryField;
            }
            set {
                this.valueCategoryField = value;
            }
        }
        
        /// <remarks/>
        public ProductCreationEnabledDefinitionType ProductCreationEnabled {
            get {
                return this.productCreationEnabledField;
            }
            set {
                this.productCreationEnabledField = value;
            }
        }
        
        /// <remarks/>
        public EANEnabledDefinitionType EANEnabled {
            get {
                return this.eANEnabledField;
            }
            set {
                this.eANEnabledField = value;
            }
        }
        
        /// <remarks/>
        public ISBNEnabledDefinitionType ISBNEnabled {
            get {
                return this.iSBNEnabledField;
            }
            set {
                this.iSBNEnabledField = value;
            }
        }
        
        /// <remarks/>
        public UPCEnabledDefinitionType UPCEnabled {
            get {
                return this.uPCEnabledField;
            }
            set {
                this.uPCEnabledField = value;
            }
        }
        
        /// <remarks/>
        public CompatibleVehicleTypeDefinitionType CompatibleVehicleType {
            get {
                return this.compatibleVehicleTypeField;
            }
            set {
                this.compatibleVehicleTypeField = value;
            }
        }
        
        /// <remarks/>
        public MaxGranularFitmentCountDefinitionType MaxGranularFitmentCount {
            get {
                return this.maxGranularFitmentCountField;
            }
            set {
                this.maxGranularFitmentCountField = value;
            }
        }
        
        /// <remarks/>
        public PaymentOptionsGroupEnabledDefinitionType PaymentOptionsGroup {
            get {
                return this.paymentOptionsGroupField;
            }
            set {
                this.paymentOptionsGroupField = value;
            }
        }
        
        /// <remarks/>
        public ProfileCategoryGroupDefinitionType ShippingProfileCategoryGroup {
            get {
                return this.shippingProfileCategoryGroupField;
            }
            set {
                this.shippingProfileCategoryGroupField = value;
            }
        }
        
        /// <remarks/>
        public ProfileCategoryGroupDefinitionType PaymentProfileCategoryGroup {
            get {
                return this.paymentProfileCategoryGroupField;
            }
            set {
                this.paymentProfileCategoryGroupField = value;
            }
        }
        
        /// <remarks/>
        public ProfileCategoryGroupDefinitionType ReturnPolicyProfileCategoryGroup {
            get {
                return this.returnPolicyProfileCategoryGroupField;
            }
            set {
                this.returnPolicyProfileCategoryGroupField = value;
            }
        }
        
        /// <remarks/>
        public VINSupportedDefinitionType VINSupported {
            get {
                return this.vINSupportedField;
            }
            set {
                this.vINSupportedField = value;
            }
        }
        
        /// <remarks/>
        public VRMSupportedDefinitionType VRMSupported {
            get {
                return this.vRMSupportedField;
            }
            set {
                this.vRMSupportedField = value;
            }
        }
        
        /// <remarks/>
        public SellerProvidedTitleSupportedDefinitionType SellerProvidedTitleSupported {
            get {
                return this.sellerProvidedTitleSupportedField;
            }
            set {
                this.sellerProvidedTitleSupportedField = value;
            }
        }
        
        /// <remarks/>
        public DepositSupportedDefinitionType DepositSupported {
            get {
                return this.depositSupportedField;
            }
            set {
                this.depositSupportedField = value;
            }
        }
        
        /// <remarks/>
        public GlobalShippingEnabledDefinitionType GlobalShippingEnabled {
            get {
                return this.globalShippingEnabledField;
            }
            set {
                this.globalShippingEnabledField = value;
            }
        }
        
        /// <remarks/>
        public AdditionalCompatibilityEnabledDefinitionType AdditionalCompatibilityEnabled {
            get {
                return this.additionalCompatibilityEnabledField;
            }
            set {
                this.additionalCompatibilityEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        /// <remarks/>
        public PickupDropOffEnabledDefinitionType PickupDropOffEnabled {
            get {
                return this.pickupDropOffEnabledField;
            }
            set {
                this.pickupDropOffEnabledField = value;
            }
        }
        
        /// <remarks/>
        public DigitalGoodDeliveryEnabledDefinitionType DigitalGoodDeliveryEnabled {
            get {
                return this.digitalGoodDeliveryEnabledField;
            }
            set {
                this.digitalGoodDeliveryEnabledField = value;
            }
        }
        
        /// <remarks/>
        public EpidSupportedDefinitionType EpidSupported {
            get {
                return this.epidSupportedField;
            }
            set {
                this.epidSupportedField = value;
            }
        }
        
        /// <remarks/>
        public KTypeSupportedDefinitionType KTypeSupported {
            get {
                return this.kTypeSupportedField;
            }
            set {
                this.kTypeSupportedField = value;
            }
        }
    }
}
