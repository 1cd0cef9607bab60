namespace eBayAPIManager.SellerProfilesManagementService {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RemoveSellerProfilesResponse : BaseResponse {
        
        private SellerProfileResponseStatus[] sellerProfileResponseStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sellerProfileResponseStatus")]
        public SellerProfileResponseStatus[] sellerProfileResponseStatus {
            get {
                return this.sellerProfileResponseStatusField;
            }
            set {
                this.sellerProfileResponseStatusField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSellerProfilesResponse : BaseResponse {
        
        private PaymentProfile[] paymentProfileListField;
        
        private ReturnPolicyProfile[] returnPolicyProfileListField;
        
        private ShippingPolicyProfile[] shippingPolicyProfileField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public PaymentProfile[] paymentProfileList {
            get {
                return this.paymentProfileListField;
            }
            set {
                this.paymentProfileListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public ReturnPolicyProfile[] returnPolicyProfileList {
            get {
                return this.returnPolicyProfileListField;
            }
            set {
                this.returnPolicyProfileListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public ShippingPolicyProfile[] shippingPolicyProfile {
            get {
                return this.shippingPolicyProfileField;
            }
            set {
                this.shippingPolicyProfileField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ShippingPolicyProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ReturnPolicyProfile))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PaymentProfile))]
    public partial class SellerProfile {
        
        private string profileNameField;
        
        private long profileIdField;
        
        private bool profileIdFieldSpecified;
        
        private ProfileType profileTypeField;
        
        private bool profileTypeFieldSpecified;
        
        private long profileVersionField;
        
        private bool profileVersionFieldSpecified;
        
        private string profileDescField;
        
        private System.DateTime deletedDateField;
        
        private bool deletedDateFieldSpecified;
        
        private int siteIdField;
        
        private bool siteIdFieldSpecified;
        
        private CategoryGroup[] categoryGroupsField;
        
        /// <remarks/>
        public string profileName {
            get {
                return this.profileNameField;
            }
            set {
                this.profileNameField = value;
            }
        }
        
        /// <remarks/>
        public long profileId {
            get {
                return this.profileIdField;
            }
            set {
                this.profileIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool profileIdSpecified {
            get {
                return this.profileIdFieldSpecified;
            }
            set {
                this.profileIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ProfileType profileType {
            get {
                return this.profileTypeField;
            }
            set {
                this.profileTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool profileTypeSpecified {
            get {
                return this.profileTypeFieldSpecified;
            }
            set {
                this.profileTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long profileVersion {
            get {
                return this.profileVersionField;
            }
            set {
                this.profileVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool profileVersionSpecified {
            get {
                return this.profileVersionFieldSpecified;
            }
            set {
                this.profileVersionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string profileDesc {
            get {
                return this.profileDescField;
            }
            set {
                this.profileDescField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime deletedDate {
            get {
                return this.deletedDateField;
            }
            set {
                this.deletedDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deletedDateSpecified {
            get {
                return this.deletedDateFieldSpecified;
            }
            set {
                this.deletedDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int siteId {
            get {
                return this.siteIdField;
            }
            set {
                this.siteIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool siteIdSpecified {
            get {
                return this.siteIdFieldSpecified;
            }
            set {
                this.siteIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("categoryGroup", IsNullable=false)]
        public CategoryGroup[] categoryGroups {
            get {
                return this.categoryGroupsField;
            }
            set {
                this.categoryGroupsField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PaymentProfile : SellerProfile {
        
        private PaymentInfo paymentInfoField;
        
        /// <remarks/>
        public PaymentInfo paymentInfo {
            get {
                return this.paymentInfoField;
            }
            set {
                this.paymentInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PaymentInfo {
        
        private string[] acceptedPaymentMethodField;
        
        private bool immediatePayField;
        
        private bool immediatePayFieldSpecified;
        
        private string paymentInstructionsField;
        
        private string paypalEmailAddressField;
        
        private DepositDetails depositDetailsField;
        
        private int daysToFullPaymentField;
        
        private bool daysToFullPaymentFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("acceptedPaymentMethod", DataType="token")]
        public string[] acceptedPaymentMethod {
            get {
                return this.acceptedPaymentMethodField;
            }
            set {
                this.acceptedPaymentMethodField = value;
            }
        }
        
        /// <remarks/>
        public bool immediatePay {
            get {
                return this.immediatePayField;
            }
            set {
                this.immediatePayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool immediatePaySpecified {
            get {
                return this.immediatePayFieldSpecified;
            }
            set {
                this.immediatePayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string paymentInstructions {
            get {
                return this.paymentInstructionsField;
            }
            set {
                this.paymentInstructionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string paypalEmailAddress {
            get {
                return this.paypalEmailAddressField;
            }
            set {
                this.paypalEmailAddressField = value;
            }
        }
        
        /// <remarks/>
        public DepositDetails depositDetails {
            get {
                return this.depositDetailsField;
            }
            set {
                this.depositDetailsField = value;
            }
        }
        
        /// <remarks/>
        public int daysToFullPayment {
            get {
                return this.daysToFullPaymentField;
            }
            set {
                this.daysToFullPaymentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool daysToFullPaymentSpecified {
            get {
                return this.daysToFullPaymentFieldSpecified;
            }
            set {
                this.daysToFullPaymentFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DepositDetails {
        
        private int daysToFullPaymentField;
        
        private bool daysToFullPaymentFieldSpecified;
        
        private int hoursToDepositField;
        
        private bool hoursToDepositFieldSpecified;
        
        private Amount depositAmountField;
        
        /// <remarks/>
        public int daysToFullPayment {
            get {
                return this.daysToFullPaymentField;
            }
            set {
                this.daysToFullPaymentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool daysToFullPaymentSpecified {
            get {
                return this.daysToFullPaymentFieldSpecified;
            }
            set {
                this.daysToFullPaymentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int hoursToDeposit {
            get {
                return this.hoursToDepositField;
            }
            set {
                this.hoursToDepositField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hoursToDepositSpecified {
            get {
                return this.hoursToDepositFieldSpecified;
            }
            set {
                this.hoursToDepositFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public Amount depositAmount {
            get {
                return this.depositAmountField;
            }
            set {
                this.depositAmountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Amount {
        
        private string currencyIdField;
        
        private double valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string currencyId {
            get {
                return this.currencyIdField;
            }
            set {
                this.currencyIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CategoryGroup {
        
        private bool defaultField;
        
        private string nameField;
        
        private bool eTRSField;
        
        private bool eTRSFieldSpecified;
        
        /// <remarks/>
        public bool @default {
            get {
                return this.defaultField;
            }
            set {
                this.defaultField = value;
            }
        }
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public bool ETRS {
            get {
                return this.eTRSField;
            }
            set {
                this.eTRSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ETRSSpecified {
            get {
                return this.eTRSFieldSpecified;
            }
            set {
                this.eTRSFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ShippingPolicyProfile : SellerProfile {
        
        private ShippingPolicyInfo shippingPolicyInfoField;
        
        /// <remarks/>
        public ShippingPolicyInfo shippingPolicyInfo {
            get {
                return this.shippingPolicyInfoField;
            }
            set {
                this.shippingPolicyInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ShippingPolicyInfo {
        
        private string shippingPolicyNameField;
        
        private string domesticShippingTypeField;
        
        private string intlShippingTypeField;
        
        private int dispatchTimeMaxField;
        
        private bool dispatchTimeMaxFieldSpecified;
        
        private string dispatchTimeReasonField;
        
        private string shippingOptionField;
        
        private string[] excludeShipToLocationField;
        
        private ShippingProfileDiscountInfo shippingProfileDiscountInfoField;
        
        private FreightShipping freightShippingField;
        
        private string[] shipToLocationsField;
        
        private ShippingPolicyInfoService[] domesticShippingPolicyInfoServiceField;
        
        private ShippingPolicyInfoService[] intlShippingPolicyInfoServiceField;
        
        private Insurance insuranceField;
        
        private string intlRateTableField;
        
        private string domesticRateTableField;
        
        private Amount packagingHandlingCostsField;
        
        private Amount internationalPackagingHandlingCostsField;
        
        private IsoCurrencyCode shippingPolicyCurrencyField;
        
        private ShippingPolicyIdentity shippingPolicyIdentityField;
        
        private bool globalShippingField;
        
        private bool globalShippingFieldSpecified;
        
        private bool eligibleForPickupDropOffField;
        
        private bool eligibleForPickupDropOffFieldSpecified;
        
        /// <remarks/>
        public string shippingPolicyName {
            get {
                return this.shippingPolicyNameField;
            }
            set {
                this.shippingPolicyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string domesticShippingType {
            get {
                return this.domesticShippingTypeField;
            }
            set {
                this.domesticShippingTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string intlShippingType {
            get {
                return this.intlShippingTypeField;
            }
            set {
                this.intlShippingTypeField = value;
            }
        }
        
        /// <remarks/>
        public int dispatchTimeMax {
            get {
                return this.dispatchTimeMaxField;
            }
            set {
                this.dispatchTimeMaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dispatchTimeMaxSpecified {
            get {
                return this.dispatchTimeMaxFieldSpecified;
            }
            set {
                this.dispatchTimeMaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string dispatchTimeReason {
            get {
                return this.dispatchTimeReasonField;
            }
            set {
                this.dispatchTimeReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string shippingOption {
            get {
                return this.shippingOptionField;
            }
            set {
                this.shippingOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("excludeShipToLocation", DataType="token")]
        public string[] excludeShipToLocation {
            get {
                return this.excludeShipToLocationField;
            }
            set {
                this.excludeShipToLocationField = value;
            }
        }
        
        /// <remarks/>
        public ShippingProfileDiscountInfo shippingProfileDiscountInfo {
            get {
                return this.shippingProfileDiscountInfoField;
            }
            set {
                this.shippingProfileDiscountInfoField = value;
            }
        }
        
        /// <remarks/>
        public FreightShipping freightShipping {
            get {
                return this.freightShippingField;
            }
            set {
                this.freightShippingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("shipToLocations", DataType="token")]
        public string[] shipToLocations {
            get {
                return this.shipToLocationsField;
            }
            set {
                this.shipToLocationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("domesticShippingPolicyInfoService")]
        public ShippingPolicyInfoService[] domesticShippingPolicyInfoService {
            get {
                return this.domesticShippingPolicyInfoServiceField;
            }
            set {
                this.domesticShippingPolicyInfoServiceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("intlShippingPolicyInfoService")]
        public ShippingPolicyInfoService[] intlShippingPolicyInfoService {
            get {
                return this.intlShippingPolicyInfoServiceField;
            }
            set {
                this.intlShippingPolicyInfoServiceField = value;
            }
        }
        
        /// <remarks/>
        public Insurance insurance {
            get {
                return this.insuranceField;
            }
            set {
                this.insuranceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string intlRateTable {
            get {
                return this.intlRateTableField;
            }
            set {
                this.intlRateTableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string domesticRateTable {
            get {
                return this.domesticRateTableField;
            }
            set {
                this.domesticRateTableField = value;
            }
        }
        
        /// <remarks/>
        public Amount packagingHandlingCosts {
            get {
                return this.packagingHandlingCostsField;
            }
            set {
                this.packagingHandlingCostsField = value;
            }
        }
        
        /// <remarks/>
        public Amount internationalPackagingHandlingCosts {
            get {
                return this.internationalPackagingHandlingCostsField;
            }
            set {
                this.internationalPackagingHandlingCostsField = value;
            }
        }
        
        /// <remarks/>
        public IsoCurrencyCode shippingPolicyCurrency {
            get {
                return this.shippingPolicyCurrencyField;
            }
            set {
                this.shippingPolicyCurrencyField = value;
            }
        }
        
        /// <remarks/>
        public ShippingPolicyIdentity shippingPolicyIdentity {
            get {
                return this.shippingPolicyIdentityField;
            }
            set {
                this.shippingPolicyIdentityField = value;
            }
        }
        
        /// <remarks/>
        public bool GlobalShipping {
            get {
                return this.globalShippingField;
            }
            set {
                this.globalShippingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GlobalShippingSpecified {
            get {
                return this.globalShippingFieldSpecified;
            }
            set {
                this.globalShippingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool EligibleForPickupDropOff {
            get {
                return this.eligibleForPickupDropOffField;
            }
            set {
                this.eligibleForPickupDropOffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EligibleForPickupDropOffSpecified {
            get {
                return this.eligibleForPickupDropOffFieldSpecified;
            }
            set {
                this.eligibleForPickupDropOffFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ShippingProfileDiscountInfo {
        
        private long domesticFlatCalcDiscountProfileIdField;
        
        private bool domesticFlatCalcDiscountProfileIdFieldSpecified;
        
        private long intlFlatCalcDiscountProfileIdField;
        
        private bool intlFlatCalcDiscountProfileIdFieldSpecified;
        
        private bool applyDomesticPromoShippingProfileField;
        
        private bool applyDomesticPromoShippingProfileFieldSpecified;
        
        private bool applyIntlPromoShippingProfileField;
        
        private bool applyIntlPromoShippingProfileFieldSpecified;
        
        /// <remarks/>
        public long domesticFlatCalcDiscountProfileId {
            get {
                return this.domesticFlatCalcDiscountProfileIdField;
            }
            set {
                this.domesticFlatCalcDiscountProfileIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool domesticFlatCalcDiscountProfileIdSpecified {
            get {
                return this.domesticFlatCalcDiscountProfileIdFieldSpecified;
            }
            set {
                this.domesticFlatCalcDiscountProfileIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long intlFlatCalcDiscountProfileId {
            get {
                return this.intlFlatCalcDiscountProfileIdField;
            }
            set {
                this.intlFlatCalcDiscountProfileIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intlFlatCalcDiscountProfileIdSpecified {
            get {
                return this.intlFlatCalcDiscountProfileIdFieldSpecified;
            }
            set {
                this.intlFlatCalcDiscountProfileIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool applyDomesticPromoShippingProfile {
            get {
                return this.applyDomesticPromoShippingProfileField;
            }
            set {
                this.applyDomesticPromoShippingProfileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool applyDomesticPromoShippingProfileSpecified {
            get {
                return this.applyDomesticPromoShippingProfileFieldSpecified;
            }
            set {
                this.applyDomesticPromoShippingProfileFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool applyIntlPromoShippingProfile {
            get {
                return this.applyIntlPromoShippingProfileField;
            }
            set {
                this.applyIntlPromoShippingProfileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool applyIntlPromoShippingProfileSpecified {
            get {
                return this.applyIntlPromoShippingProfileFieldSpecified;
            }
            set {
                this.applyIntlPromoShippingProfileFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class FreightShipping {
        
        private string originPickupLocationTypeField;
        
        private bool originPickupInsideField;
        
        private bool packagingHelpRequiredField;
        
        private string commodityTypeField;
        
        private double freightShippingClassField;
        
        private string destPickupLocationTypeField;
        
        private bool destPickupInsideField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string originPickupLocationType {
            get {
                return this.originPickupLocationTypeField;
            }
            set {
                this.originPickupLocationTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool originPickupInside {
            get {
                return this.originPickupInsideField;
            }
            set {
                this.originPickupInsideField = value;
            }
        }
        
        /// <remarks/>
        public bool packagingHelpRequired {
            get {
                return this.packagingHelpRequiredField;
            }
            set {
                this.packagingHelpRequiredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string commodityType {
            get {
                return this.commodityTypeField;
            }
            set {
                this.commodityTypeField = value;
            }
        }
        
        /// <remarks/>
        public double freightShippingClass {
            get {
                return this.freightShippingClassField;
            }
            set {
                this.freightShippingClassField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string destPickupLocationType {
            get {
                return this.destPickupLocationTypeField;
            }
            set {
                this.destPickupLocationTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool destPickupInside {
            get {
                return this.destPickupInsideField;
            }
            set {
                this.destPickupInsideField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ShippingPolicyInfoService {
        
        private string[] shipToLocationField;
        
        private string shippingServiceField;
        
        private int sortOrderIdField;
        
        private bool sortOrderIdFieldSpecified;
        
        private bool freeShippingField;
        
        private bool freeShippingFieldSpecified;
        
        private Amount codFeeField;
        
        private bool fastShippingField;
        
        private bool fastShippingFieldSpecified;
        
        private Amount shippingServiceAdditionalCostField;
        
        private Amount shippingServiceCostField;
        
        private Amount shippingSurchargeField;
        
        private bool buyerResponsibleForShippingField;
        
        private bool buyerResponsibleForShippingFieldSpecified;
        
        private bool buyerResponsibleForPickupField;
        
        private bool buyerResponsibleForPickupFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("shipToLocation", DataType="token")]
        public string[] shipToLocation {
            get {
                return this.shipToLocationField;
            }
            set {
                this.shipToLocationField = value;
            }
        }
        
        /// <remarks/>
        public string shippingService {
            get {
                return this.shippingServiceField;
            }
            set {
                this.shippingServiceField = value;
            }
        }
        
        /// <remarks/>
        public int sortOrderId {
            get {
                return this.sortOrderIdField;
            }
            set {
                this.sortOrderIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sortOrderIdSpecified {
            get {
                return this.sortOrderIdFieldSpecified;
            }
            set {
                this.sortOrderIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool freeShipping {
            get {
                return this.freeShippingField;
            }
            set {
                this.freeShippingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool freeShippingSpecified {
            get {
                return this.freeShippingFieldSpecified;
            }
            set {
                this.freeShippingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public Amount codFee {
            get {
                return this.codFeeField;
            }
            set {
                this.codFeeField = value;
            }
        }
        
        /// <remarks/>
        public bool fastShipping {
            get {
                return this.fastShippingField;
            }
            set {
                this.fastShippingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fastShippingSpecified {
            get {
                return this.fastShippingFieldSpecified;
            }
            set {
                this.fastShippingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public Amount shippingServiceAdditionalCost {
            get {
                return this.shippingServiceAdditionalCostField;
            }
            set {
                this.shippingServiceAdditionalCostField = value;
            }
        }
        
        /// <remarks/>
        public Amount shippingServiceCost {
            get {
                return this.shippingServiceCostField;
            }
            set {
                this.shippingServiceCostField = value;
            }
        }
        
        /// <remarks/>
        public Amount shippingSurcharge {
            get {
                return this.shippingSurchargeField;
            }
            set {
                this.shippingSurchargeField = value;
            }
        }
        
        /// <remarks/>
        public bool buyerResponsibleForShipping {
            get {
                return this.buyerResponsibleForShippingField;
            }
            set {
                this.buyerResponsibleForShippingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool buyerResponsibleForShippingSpecified {
            get {
                return this.buyerResponsibleForShippingFieldSpecified;
            }
            set {
                this.buyerResponsibleForShippingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool buyerResponsibleForPickup {
            get {
                return this.buyerResponsibleForPickupField;
            }
            set {
                this.buyerResponsibleForPickupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool buyerResponsibleForPickupSpecified {
            get {
                return this.buyerResponsibleForPickupFieldSpecified;
            }
            set {
                this.buyerResponsibleForPickupFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Insurance {
        
        private Amount domesticInsuranceFeeField;
        
        private string domesticInsuranceOptionField;
        
        private string intlInsuranceOptionField;
        
        private Amount intlInsuranceFeeField;
        
        /// <remarks/>
        public Amount domesticInsuranceFee {
            get {
                return this.domesticInsuranceFeeField;
            }
            set {
                this.domesticInsuranceFeeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string domesticInsuranceOption {
            get {
                return this.domesticInsuranceOptionField;
            }
            set {
                this.domesticInsuranceOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string intlInsuranceOption {
            get {
                return this.intlInsuranceOptionField;
            }
            set {
                this.intlInsuranceOptionField = value;
            }
        }
        
        /// <remarks/>
        public Amount intlInsuranceFee {
            get {
                return this.intlInsuranceFeeField;
            }
            set {
                this.intlInsuranceFeeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ShippingPolicyIdentity {
        
        private long shippingPolicyIdField;
        
        private bool shippingPolicyIdFieldSpecified;
        
        private long shippingPolicyVersionIdField;
        
        private bool shippingPolicyVersionIdFieldSpecified;
        
        /// <remarks/>
        public long shippingPolicyId {
            get {
                return this.shippingPolicyIdField;
            }
            set {
                this.shippingPolicyIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool shippingPolicyIdSpecified {
            get {
                return this.shippingPolicyIdFieldSpecified;
            }
            set {
                this.shippingPolicyIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public long shippingPolicyVersionId {
            get {
                return this.shippingPolicyVersionIdField;
            }
            set {
                this.shippingPolicyVersionIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool shippingPolicyVersionIdSpecified {
            get {
                return this.shippingPolicyVersionIdFieldSpecified;
            }
            set {
                this.shippingPolicyVersionIdFieldSpecified = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ReturnPolicyProfile : SellerProfile {
        
        private ReturnPolicyInfo returnPolicyInfoField;
        
        /// <remarks/>
        public ReturnPolicyInfo returnPolicyInfo {
            get {
                return this.returnPolicyInfoField;
            }
            set {
                this.returnPolicyInfoField = value;
            }
        }
    }
}
