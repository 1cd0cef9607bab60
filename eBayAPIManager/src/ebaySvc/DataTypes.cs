namespace eBayAPIManager.ebaySvc {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AccountEntryType {
        
        private AccountDetailEntryCodeType accountDetailsEntryTypeField;
        
        private bool accountDetailsEntryTypeFieldSpecified;
        
        private string descriptionField;
        
        private AmountType balanceField;
        
        private System.DateTime dateField;
        
        private bool dateFieldSpecified;
        
        private AmountType grossDetailAmountField;
        
        private string itemIDField;
        
        private string memoField;
        
        private AmountType conversionRateField;
        
        private AmountType netDetailAmountField;
        
        private string refNumberField;
        
        private decimal vATPercentField;
        
        private bool vATPercentFieldSpecified;
        
        private string orderLineItemIDField;
        
        private string transactionIDField;
        
        private bool receivedTopRatedDiscountField;
        
        private bool receivedTopRatedDiscountFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AccountDetailEntryCodeType AccountDetailsEntryType {
            get {
                return this.accountDetailsEntryTypeField;
            }
            set {
                this.accountDetailsEntryTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AccountDetailsEntryTypeSpecified {
            get {
                return this.accountDetailsEntryTypeFieldSpecified;
            }
            set {
                this.accountDetailsEntryTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType Balance {
            get {
                return this.balanceField;
            }
            set {
                this.balanceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateSpecified {
            get {
                return this.dateFieldSpecified;
            }
            set {
                this.dateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType GrossDetailAmount {
            get {
                return this.grossDetailAmountField;
            }
            set {
                this.grossDetailAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Memo {
            get {
                return this.memoField;
            }
            set {
                this.memoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ConversionRate {
            get {
                return this.conversionRateField;
            }
            set {
                this.conversionRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType NetDetailAmount {
            get {
                return this.netDetailAmountField;
            }
            set {
                this.netDetailAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string RefNumber {
            get {
                return this.refNumberField;
            }
            set {
                this.refNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public decimal VATPercent {
            get {
                return this.vATPercentField;
            }
            set {
                this.vATPercentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VATPercentSpecified {
            get {
                return this.vATPercentFieldSpecified;
            }
            set {
                this.vATPercentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string OrderLineItemID {
            get {
                return this.orderLineItemIDField;
            }
            set {
                this.orderLineItemIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string TransactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool ReceivedTopRatedDiscount {
            get {
                return this.receivedTopRatedDiscountField;
            }
            set {
                this.receivedTopRatedDiscountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReceivedTopRatedDiscountSpecified {
            get {
                return this.receivedTopRatedDiscountFieldSpecified;
            }
            set {
                this.receivedTopRatedDiscountFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AddressType {
        
        private string nameField;
        
        private string streetField;
        
        private string street1Field;
        
        private string street2Field;
        
        private string cityNameField;
        
        private string countyField;
        
        private string stateOrProvinceField;
        
        private CountryCodeType countryField;
        
        private bool countryFieldSpecified;
        
        private string countryNameField;
        
        private string phoneField;
        
        private CountryCodeType phoneCountryCodeField;
        
        private bool phoneCountryCodeFieldSpecified;
        
        private string phoneCountryPrefixField;
        
        private string phoneAreaOrCityCodeField;
        
        private string phoneLocalNumberField;
        
        private CountryCodeType phone2CountryCodeField;
        
        private bool phone2CountryCodeFieldSpecified;
        
        private string phone2CountryPrefixField;
        
        private string phone2AreaOrCityCodeField;
        
        private string phone2LocalNumberField;
        
        private string postalCodeField;
        
        private string addressIDField;
        
        private AddressOwnerCodeType addressOwnerField;
        
        private bool addressOwnerFieldSpecified;
        
        private string externalAddressIDField;
        
        private string internationalNameField;
        
        private string internationalStateAndCityField;
        
        private string internationalStreetField;
        
        private string companyNameField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private string phone2Field;
        
        private AddressUsageCodeType addressUsageField;
        
        private bool addressUsageFieldSpecified;
        
        private string referenceIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Street {
            get {
                return this.streetField;
            }
            set {
                this.streetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Street1 {
            get {
                return this.street1Field;
            }
            set {
                this.street1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Street2 {
            get {
                return this.street2Field;
            }
            set {
                this.street2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CityName {
            get {
                return this.cityNameField;
            }
            set {
                this.cityNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string County {
            get {
                return this.countyField;
            }
            set {
                this.countyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string StateOrProvince {
            get {
                return this.stateOrProvinceField;
            }
            set {
                this.stateOrProvinceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CountryCodeType Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountrySpecified {
            get {
                return this.countryFieldSpecified;
            }
            set {
                this.countryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CountryName {
            get {
                return this.countryNameField;
            }
            set {
                this.countryNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CountryCodeType PhoneCountryCode {
            get {
                return this.phoneCountryCodeField;
            }
            set {
                this.phoneCountryCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PhoneCountryCodeSpecified {
            get {
                return this.phoneCountryCodeFieldSpecified;
            }
            set {
                this.phoneCountryCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string PhoneCountryPrefix {
            get {
                return this.phoneCountryPrefixField;
            }
            set {
                this.phoneCountryPrefixField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string PhoneAreaOrCityCode {
            get {
                return this.phoneAreaOrCityCodeField;
            }
            set {
                this.phoneAreaOrCityCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string PhoneLocalNumber {
            get {
                return this.phoneLocalNumberField;
            }
            set {
                this.phoneLocalNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CountryCodeType Phone2CountryCode {
            get {
                return this.phone2CountryCodeField;
            }
            set {
                this.phone2CountryCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Phone2CountryCodeSpecified {
            get {
                return this.phone2CountryCodeFieldSpecified;
            }
            set {
                this.phone2CountryCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Phone2CountryPrefix {
            get {
                return this.phone2CountryPrefixField;
            }
            set {
                this.phone2CountryPrefixField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Phone2AreaOrCityCode {
            get {
                return this.phone2AreaOrCityCodeField;
            }
            set {
                this.phone2AreaOrCityCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Phone2LocalNumber {
            get {
                return this.phone2LocalNumberField;
            }
            set {
                this.phone2LocalNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string AddressID {
            get {
                return this.addressIDField;
            }
            set {
                this.addressIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AddressOwnerCodeType AddressOwner {
            get {
                return this.addressOwnerField;
            }
            set {
                this.addressOwnerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AddressOwnerSpecified {
            get {
                return this.addressOwnerFieldSpecified;
            }
            set {
                this.addressOwnerFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ExternalAddressID {
            get {
                return this.externalAddressIDField;
            }
            set {
                this.externalAddressIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string InternationalName {
            get {
                return this.internationalNameField;
            }
            set {
                this.internationalNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string InternationalStateAndCity {
            get {
                return this.internationalStateAndCityField;
            }
            set {
                this.internationalStateAndCityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string InternationalStreet {
            get {
                return this.internationalStreetField;
            }
            set {
                this.internationalStreetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Phone2 {
            get {
                return this.phone2Field;
            }
            set {
                this.phone2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AddressUsageCodeType AddressUsage {
            get {
                return this.addressUsageField;
            }
            set {
                this.addressUsageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AddressUsageSpecified {
            get {
                return this.addressUsageFieldSpecified;
            }
            set {
                this.addressUsageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ReferenceID {
            get {
                return this.referenceIDField;
            }
            set {
                this.referenceIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AmountType {
        
        private CurrencyCodeType currencyIDField;
        
        private double valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public CurrencyCodeType currencyID {
            get {
                return this.currencyIDField;
            }
            set {
                this.currencyIDField = value;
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class AnnouncementMessageType {
        
        private System.DateTime announcementStartTimeField;
        
        private bool announcementStartTimeFieldSpecified;
        
        private System.DateTime eventTimeField;
        
        private bool eventTimeFieldSpecified;
        
        private string messageTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime AnnouncementStartTime {
            get {
                return this.announcementStartTimeField;
            }
            set {
                this.announcementStartTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnnouncementStartTimeSpecified {
            get {
                return this.announcementStartTimeFieldSpecified;
            }
            set {
                this.announcementStartTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime EventTime {
            get {
                return this.eventTimeField;
            }
            set {
                this.eventTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EventTimeSpecified {
            get {
                return this.eventTimeFieldSpecified;
            }
            set {
                this.eventTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string MessageType {
            get {
                return this.messageTypeField;
            }
            set {
                this.messageTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class BestOfferDetailsType {
        
        private int bestOfferCountField;
        
        private bool bestOfferCountFieldSpecified;
        
        private bool bestOfferEnabledField;
        
        private bool bestOfferEnabledFieldSpecified;
        
        private AmountType bestOfferField;
        
        private BestOfferStatusCodeType bestOfferStatusField;
        
        private bool bestOfferStatusFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int BestOfferCount {
            get {
                return this.bestOfferCountField;
            }
            set {
                this.bestOfferCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BestOfferCountSpecified {
            get {
                return this.bestOfferCountFieldSpecified;
            }
            set {
                this.bestOfferCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool BestOfferEnabled {
            get {
                return this.bestOfferEnabledField;
            }
            set {
                this.bestOfferEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BestOfferEnabledSpecified {
            get {
                return this.bestOfferEnabledFieldSpecified;
            }
            set {
                this.bestOfferEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType BestOffer {
            get {
                return this.bestOfferField;
            }
            set {
                this.bestOfferField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public BestOfferStatusCodeType BestOfferStatus {
            get {
                return this.bestOfferStatusField;
            }
            set {
                this.bestOfferStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BestOfferStatusSpecified {
            get {
                return this.bestOfferStatusFieldSpecified;
            }
            set {
                this.bestOfferStatusFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class BestOfferType {
        
        private string bestOfferIDField;
        
        private System.DateTime expirationTimeField;
        
        private bool expirationTimeFieldSpecified;
        
        private UserType buyerField;
        
        private AmountType priceField;
        
        private BestOfferStatusCodeType statusField;
        
        private bool statusFieldSpecified;
        
        private int quantityField;
        
        private bool quantityFieldSpecified;
        
        private string buyerMessageField;
        
        private BestOfferTypeCodeType bestOfferCodeTypeField;
        
        private bool bestOfferCodeTypeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string BestOfferID {
            get {
                return this.bestOfferIDField;
            }
            set {
                this.bestOfferIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime ExpirationTime {
            get {
                return this.expirationTimeField;
            }
            set {
                this.expirationTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpirationTimeSpecified {
            get {
                return this.expirationTimeFieldSpecified;
            }
            set {
                this.expirationTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public UserType Buyer {
            get {
                return this.buyerField;
            }
            set {
                this.buyerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public BestOfferStatusCodeType Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string BuyerMessage {
            get {
                return this.buyerMessageField;
            }
            set {
                this.buyerMessageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public BestOfferTypeCodeType BestOfferCodeType {
            get {
                return this.bestOfferCodeTypeField;
            }
            set {
                this.bestOfferCodeTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BestOfferCodeTypeSpecified {
            get {
                return this.bestOfferCodeTypeFieldSpecified;
            }
            set {
                this.bestOfferCodeTypeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class BiddingDetailsType {
        
        private AmountType maxBidField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType MaxBid {
            get {
                return this.maxBidField;
            }
            set {
                this.maxBidField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class BotBlockRequestType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class BrandMPNType {
        
        private string brandField;
        
        private string mPNField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Brand {
            get {
                return this.brandField;
            }
            set {
                this.brandField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string MPN {
            get {
                return this.mPNField;
            }
            set {
                this.mPNField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class BuyerRequirementDetailsType {
        
        private bool shipToRegistrationCountryField;
        
        private bool shipToRegistrationCountryFieldSpecified;
        
        private bool zeroFeedbackScoreField;
        
        private bool zeroFeedbackScoreFieldSpecified;
        
        private int minimumFeedbackScoreField;
        
        private bool minimumFeedbackScoreFieldSpecified;
        
        private MaximumUnpaidItemStrikesInfoType maximumUnpaidItemStrikesInfoField;
        
        private MaximumBuyerPolicyViolationsType maximumBuyerPolicyViolationsField;
        
        private VerifiedUserRequirementsType verifiedUserRequirementsField;
        
        private MaximumItemRequirementsType maximumItemRequirementsField;
        
        private bool linkedPayPalAccountField;
        
        private bool linkedPayPalAccountFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool ShipToRegistrationCountry {
            get {
                return this.shipToRegistrationCountryField;
            }
            set {
                this.shipToRegistrationCountryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShipToRegistrationCountrySpecified {
            get {
                return this.shipToRegistrationCountryFieldSpecified;
            }
            set {
                this.shipToRegistrationCountryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool ZeroFeedbackScore {
            get {
                return this.zeroFeedbackScoreField;
            }
            set {
                this.zeroFeedbackScoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ZeroFeedbackScoreSpecified {
            get {
                return this.zeroFeedbackScoreFieldSpecified;
            }
            set {
                this.zeroFeedbackScoreFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int MinimumFeedbackScore {
            get {
                return this.minimumFeedbackScoreField;
            }
            set {
                this.minimumFeedbackScoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinimumFeedbackScoreSpecified {
            get {
                return this.minimumFeedbackScoreFieldSpecified;
            }
            set {
                this.minimumFeedbackScoreFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MaximumUnpaidItemStrikesInfoType MaximumUnpaidItemStrikesInfo {
            get {
                return this.maximumUnpaidItemStrikesInfoField;
            }
            set {
                this.maximumUnpaidItemStrikesInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MaximumBuyerPolicyViolationsType MaximumBuyerPolicyViolations {
            get {
                return this.maximumBuyerPolicyViolationsField;
            }
            set {
                this.maximumBuyerPolicyViolationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public VerifiedUserRequirementsType VerifiedUserRequirements {
            get {
                return this.verifiedUserRequirementsField;
            }
            set {
                this.verifiedUserRequirementsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MaximumItemRequirementsType MaximumItemRequirements {
            get {
                return this.maximumItemRequirementsField;
            }
            set {
                this.maximumItemRequirementsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool LinkedPayPalAccount {
            get {
                return this.linkedPayPalAccountField;
            }
            set {
                this.linkedPayPalAccountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LinkedPayPalAccountSpecified {
            get {
                return this.linkedPayPalAccountFieldSpecified;
            }
            set {
                this.linkedPayPalAccountFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class BuyerType {
        
        private AddressType shippingAddressField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AddressType ShippingAddress {
            get {
                return this.shippingAddressField;
            }
            set {
                this.shippingAddressField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class CalculatedShippingDiscountType {
        
        private DiscountNameCodeType discountNameField;
        
        private bool discountNameFieldSpecified;
        
        private DiscountProfileType[] discountProfileField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public DiscountNameCodeType DiscountName {
            get {
                return this.discountNameField;
            }
            set {
                this.discountNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiscountNameSpecified {
            get {
                return this.discountNameFieldSpecified;
            }
            set {
                this.discountNameFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DiscountProfile")]
        public DiscountProfileType[] DiscountProfile {
            get {
                return this.discountProfileField;
            }
            set {
                this.discountProfileField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class CalculatedShippingRateType {
        
        private string originatingPostalCodeField;
        
        private MeasurementSystemCodeType measurementUnitField;
        
        private bool measurementUnitFieldSpecified;
        
        private AmountType packagingHandlingCostsField;
        
        private bool shippingIrregularField;
        
        private bool shippingIrregularFieldSpecified;
        
        private AmountType internationalPackagingHandlingCostsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string OriginatingPostalCode {
            get {
                return this.originatingPostalCodeField;
            }
            set {
                this.originatingPostalCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MeasurementSystemCodeType MeasurementUnit {
            get {
                return this.measurementUnitField;
            }
            set {
                this.measurementUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MeasurementUnitSpecified {
            get {
                return this.measurementUnitFieldSpecified;
            }
            set {
                this.measurementUnitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType PackagingHandlingCosts {
            get {
                return this.packagingHandlingCostsField;
            }
            set {
                this.packagingHandlingCostsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool ShippingIrregular {
            get {
                return this.shippingIrregularField;
            }
            set {
                this.shippingIrregularField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingIrregularSpecified {
            get {
                return this.shippingIrregularFieldSpecified;
            }
            set {
                this.shippingIrregularFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType InternationalPackagingHandlingCosts {
            get {
                return this.internationalPackagingHandlingCostsField;
            }
            set {
                this.internationalPackagingHandlingCostsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class CategoryItemSpecificsType {
        
        private string categoryIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CategoryID {
            get {
                return this.categoryIDField;
            }
            set {
                this.categoryIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class CategoryMappingType {
        
        private string oldIDField;
        
        private string idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string oldID {
            get {
                return this.oldIDField;
            }
            set {
                this.oldIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SuggestedCategoryType {
        
        private CategoryType categoryField;
        
        private int percentItemFoundField;
        
        private bool percentItemFoundFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CategoryType Category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int PercentItemFound {
            get {
                return this.percentItemFoundField;
            }
            set {
                this.percentItemFoundField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PercentItemFoundSpecified {
            get {
                return this.percentItemFoundFieldSpecified;
            }
            set {
                this.percentItemFoundFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class CategoryType {
        
        private bool bestOfferEnabledField;
        
        private bool bestOfferEnabledFieldSpecified;
        
        private bool autoPayEnabledField;
        
        private bool autoPayEnabledFieldSpecified;
        
        private bool b2BVATEnabledField;
        
        private bool b2BVATEnabledFieldSpecified;
        
        private bool catalogEnabledField;
        
        private bool catalogEnabledFieldSpecified;
        
        private string categoryIDField;
        
        private int categoryLevelField;
        
        private bool categoryLevelFieldSpecified;
        
        private string categoryNameField;
        
        private string[] categoryParentIDField;
        
        private bool expiredField;
        
        private bool expiredFieldSpecified;
        
        private bool intlAutosFixedCatField;
        
        private bool intlAutosFixedCatFieldSpecified;
        
        private bool leafCategoryField;
        
        private bool leafCategoryFieldSpecified;
        
        private bool virtualField;
        
        private bool virtualFieldSpecified;
        
        private bool oRPAField;
        
        private bool oRPAFieldSpecified;
        
        private bool oRRAField;
        
        private bool oRRAFieldSpecified;
        
        private bool lSDField;
        
        private bool lSDFieldSpecified;
        
        private bool sellerGuaranteeEligibleField;
        
        private bool sellerGuaranteeEligibleFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool BestOfferEnabled {
            get {
                return this.bestOfferEnabledField;
            }
            set {
                this.bestOfferEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BestOfferEnabledSpecified {
            get {
                return this.bestOfferEnabledFieldSpecified;
            }
            set {
                this.bestOfferEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool AutoPayEnabled {
            get {
                return this.autoPayEnabledField;
            }
            set {
                this.autoPayEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoPayEnabledSpecified {
            get {
                return this.autoPayEnabledFieldSpecified;
            }
            set {
                this.autoPayEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool B2BVATEnabled {
            get {
                return this.b2BVATEnabledField;
            }
            set {
                this.b2BVATEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool B2BVATEnabledSpecified {
            get {
                return this.b2BVATEnabledFieldSpecified;
            }
            set {
                this.b2BVATEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool CatalogEnabled {
            get {
                return this.catalogEnabledField;
            }
            set {
                this.catalogEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CatalogEnabledSpecified {
            get {
                return this.catalogEnabledFieldSpecified;
            }
            set {
                this.catalogEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CategoryID {
            get {
                return this.categoryIDField;
            }
            set {
                this.categoryIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int CategoryLevel {
            get {
                return this.categoryLevelField;
            }
            set {
                this.categoryLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CategoryLevelSpecified {
            get {
                return this.categoryLevelFieldSpecified;
            }
            set {
                this.categoryLevelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CategoryName {
            get {
                return this.categoryNameField;
            }
            set {
                this.categoryNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CategoryParentID")]
        public string[] CategoryParentID {
            get {
                return this.categoryParentIDField;
            }
            set {
                this.categoryParentIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool Expired {
            get {
                return this.expiredField;
            }
            set {
                this.expiredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpiredSpecified {
            get {
                return this.expiredFieldSpecified;
            }
            set {
                this.expiredFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool IntlAutosFixedCat {
            get {
                return this.intlAutosFixedCatField;
            }
            set {
                this.intlAutosFixedCatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IntlAutosFixedCatSpecified {
            get {
                return this.intlAutosFixedCatFieldSpecified;
            }
            set {
                this.intlAutosFixedCatFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool LeafCategory {
            get {
                return this.leafCategoryField;
            }
            set {
                this.leafCategoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeafCategorySpecified {
            get {
                return this.leafCategoryFieldSpecified;
            }
            set {
                this.leafCategoryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool Virtual {
            get {
                return this.virtualField;
            }
            set {
                this.virtualField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VirtualSpecified {
            get {
                return this.virtualFieldSpecified;
            }
            set {
                this.virtualFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool ORPA {
            get {
                return this.oRPAField;
            }
            set {
                this.oRPAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ORPASpecified {
            get {
                return this.oRPAFieldSpecified;
            }
            set {
                this.oRPAFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool ORRA {
            get {
                return this.oRRAField;
            }
            set {
                this.oRRAField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ORRASpecified {
            get {
                return this.oRRAFieldSpecified;
            }
            set {
                this.oRRAFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool LSD {
            get {
                return this.lSDField;
            }
            set {
                this.lSDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LSDSpecified {
            get {
                return this.lSDFieldSpecified;
            }
            set {
                this.lSDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool SellerGuaranteeEligible {
            get {
                return this.sellerGuaranteeEligibleField;
            }
            set {
                this.sellerGuaranteeEligibleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SellerGuaranteeEligibleSpecified {
            get {
                return this.sellerGuaranteeEligibleFieldSpecified;
            }
            set {
                this.sellerGuaranteeEligibleFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class CharityInfoType {
        
        private string nameField;
        
        private string missionField;
        
        private string logoURLField;
        
        private int charityRegionField;
        
        private bool charityRegionFieldSpecified;
        
        private int[] charityDomainField;
        
        private string descriptionField;
        
        private string externalIDField;
        
        private int popularityIndexField;
        
        private bool popularityIndexFieldSpecified;
        
        private string eINField;
        
        private string logoURLSellingField;
        
        private bool showMultipleDonationAmountInCheckoutField;
        
        private bool showMultipleDonationAmountInCheckoutFieldSpecified;
        
        private string idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Mission {
            get {
                return this.missionField;
            }
            set {
                this.missionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string LogoURL {
            get {
                return this.logoURLField;
            }
            set {
                this.logoURLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int CharityRegion {
            get {
                return this.charityRegionField;
            }
            set {
                this.charityRegionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CharityRegionSpecified {
            get {
                return this.charityRegionFieldSpecified;
            }
            set {
                this.charityRegionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CharityDomain")]
        public int[] CharityDomain {
            get {
                return this.charityDomainField;
            }
            set {
                this.charityDomainField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ExternalID {
            get {
                return this.externalIDField;
            }
            set {
                this.externalIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int PopularityIndex {
            get {
                return this.popularityIndexField;
            }
            set {
                this.popularityIndexField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PopularityIndexSpecified {
            get {
                return this.popularityIndexFieldSpecified;
            }
            set {
                this.popularityIndexFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string EIN {
            get {
                return this.eINField;
            }
            set {
                this.eINField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string LogoURLSelling {
            get {
                return this.logoURLSellingField;
            }
            set {
                this.logoURLSellingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool ShowMultipleDonationAmountInCheckout {
            get {
                return this.showMultipleDonationAmountInCheckoutField;
            }
            set {
                this.showMultipleDonationAmountInCheckoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShowMultipleDonationAmountInCheckoutSpecified {
            get {
                return this.showMultipleDonationAmountInCheckoutFieldSpecified;
            }
            set {
                this.showMultipleDonationAmountInCheckoutFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class CharityType {
        
        private string charityNameField;
        
        private int charityNumberField;
        
        private bool charityNumberFieldSpecified;
        
        private float donationPercentField;
        
        private bool donationPercentFieldSpecified;
        
        private string charityIDField;
        
        private string logoURLField;
        
        private CharityStatusCodeType statusField;
        
        private bool statusFieldSpecified;
        
        private bool charityListingField;
        
        private bool charityListingFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CharityName {
            get {
                return this.charityNameField;
            }
            set {
                this.charityNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int CharityNumber {
            get {
                return this.charityNumberField;
            }
            set {
                this.charityNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CharityNumberSpecified {
            get {
                return this.charityNumberFieldSpecified;
            }
            set {
                this.charityNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public float DonationPercent {
            get {
                return this.donationPercentField;
            }
            set {
                this.donationPercentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DonationPercentSpecified {
            get {
                return this.donationPercentFieldSpecified;
            }
            set {
                this.donationPercentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CharityID {
            get {
                return this.charityIDField;
            }
            set {
                this.charityIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string LogoURL {
            get {
                return this.logoURLField;
            }
            set {
                this.logoURLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CharityStatusCodeType Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool CharityListing {
            get {
                return this.charityListingField;
            }
            set {
                this.charityListingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CharityListingSpecified {
            get {
                return this.charityListingFieldSpecified;
            }
            set {
                this.charityListingFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class CheckoutStatusType {
        
        private PaymentStatusCodeType eBayPaymentStatusField;
        
        private bool eBayPaymentStatusFieldSpecified;
        
        private System.DateTime lastModifiedTimeField;
        
        private bool lastModifiedTimeFieldSpecified;
        
        private BuyerPaymentMethodCodeType paymentMethodField;
        
        private bool paymentMethodFieldSpecified;
        
        private CompleteStatusCodeType statusField;
        
        private bool statusFieldSpecified;
        
        private bool integratedMerchantCreditCardEnabledField;
        
        private bool integratedMerchantCreditCardEnabledFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PaymentStatusCodeType eBayPaymentStatus {
            get {
                return this.eBayPaymentStatusField;
            }
            set {
                this.eBayPaymentStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eBayPaymentStatusSpecified {
            get {
                return this.eBayPaymentStatusFieldSpecified;
            }
            set {
                this.eBayPaymentStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime LastModifiedTime {
            get {
                return this.lastModifiedTimeField;
            }
            set {
                this.lastModifiedTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastModifiedTimeSpecified {
            get {
                return this.lastModifiedTimeFieldSpecified;
            }
            set {
                this.lastModifiedTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public BuyerPaymentMethodCodeType PaymentMethod {
            get {
                return this.paymentMethodField;
            }
            set {
                this.paymentMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentMethodSpecified {
            get {
                return this.paymentMethodFieldSpecified;
            }
            set {
                this.paymentMethodFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CompleteStatusCodeType Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool IntegratedMerchantCreditCardEnabled {
            get {
                return this.integratedMerchantCreditCardEnabledField;
            }
            set {
                this.integratedMerchantCreditCardEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IntegratedMerchantCreditCardEnabledSpecified {
            get {
                return this.integratedMerchantCreditCardEnabledFieldSpecified;
            }
            set {
                this.integratedMerchantCreditCardEnabledFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ConditionType {
        
        private int iDField;
        
        private bool iDFieldSpecified;
        
        private string displayNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.iDFieldSpecified;
            }
            set {
                this.iDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DisplayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ConditionValuesType {
        
        private ConditionType[] conditionField;
        
        private string conditionHelpURLField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Condition")]
        public ConditionType[] Condition {
            get {
                return this.conditionField;
            }
            set {
                this.conditionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string ConditionHelpURL {
            get {
                return this.conditionHelpURLField;
            }
            set {
                this.conditionHelpURLField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class CountryDetailsType {
        
        private CountryCodeType countryField;
        
        private bool countryFieldSpecified;
        
        private string descriptionField;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CountryCodeType Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountrySpecified {
            get {
                return this.countryFieldSpecified;
            }
            set {
                this.countryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class CurrencyDetailsType {
        
        private CurrencyCodeType currencyField;
        
        private bool currencyFieldSpecified;
        
        private string descriptionField;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CurrencyCodeType Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrencySpecified {
            get {
                return this.currencyFieldSpecified;
            }
            set {
                this.currencyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    [System.Xml.Serialization.XmlRootAttribute("RequesterCredentials", Namespace="urn:ebay:apis:eBLBaseComponents", IsNullable=false)]
    public partial class CustomSecurityHeaderType : System.Web.Services.Protocols.SoapHeader {
        
        private string eBayAuthTokenField;
        
        private UserIdPasswordType credentialsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string eBayAuthToken {
            get {
                return this.eBayAuthTokenField;
            }
            set {
                this.eBayAuthTokenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public UserIdPasswordType Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class DescriptionTemplateType {
        
        private int groupIDField;
        
        private bool groupIDFieldSpecified;
        
        private int iDField;
        
        private bool iDFieldSpecified;
        
        private string imageURLField;
        
        private string nameField;
        
        private string templateXMLField;
        
        private DescriptionTemplateCodeType typeField;
        
        private bool typeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int GroupID {
            get {
                return this.groupIDField;
            }
            set {
                this.groupIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GroupIDSpecified {
            get {
                return this.groupIDFieldSpecified;
            }
            set {
                this.groupIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.iDFieldSpecified;
            }
            set {
                this.iDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string ImageURL {
            get {
                return this.imageURLField;
            }
            set {
                this.imageURLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string TemplateXML {
            get {
                return this.templateXMLField;
            }
            set {
                this.templateXMLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public DescriptionTemplateCodeType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class DiscountPriceInfoType {
        
        private AmountType originalRetailPriceField;
        
        private AmountType minimumAdvertisedPriceField;
        
        private MinimumAdvertisedPriceExposureCodeType minimumAdvertisedPriceExposureField;
        
        private bool minimumAdvertisedPriceExposureFieldSpecified;
        
        private PricingTreatmentCodeType pricingTreatmentField;
        
        private bool pricingTreatmentFieldSpecified;
        
        private bool soldOneBayField;
        
        private bool soldOneBayFieldSpecified;
        
        private bool soldOffeBayField;
        
        private bool soldOffeBayFieldSpecified;
        
        private AmountType madeForOutletComparisonPriceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType OriginalRetailPrice {
            get {
                return this.originalRetailPriceField;
            }
            set {
                this.originalRetailPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType MinimumAdvertisedPrice {
            get {
                return this.minimumAdvertisedPriceField;
            }
            set {
                this.minimumAdvertisedPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MinimumAdvertisedPriceExposureCodeType MinimumAdvertisedPriceExposure {
            get {
                return this.minimumAdvertisedPriceExposureField;
            }
            set {
                this.minimumAdvertisedPriceExposureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinimumAdvertisedPriceExposureSpecified {
            get {
                return this.minimumAdvertisedPriceExposureFieldSpecified;
            }
            set {
                this.minimumAdvertisedPriceExposureFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PricingTreatmentCodeType PricingTreatment {
            get {
                return this.pricingTreatmentField;
            }
            set {
                this.pricingTreatmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PricingTreatmentSpecified {
            get {
                return this.pricingTreatmentFieldSpecified;
            }
            set {
                this.pricingTreatmentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool SoldOneBay {
            get {
                return this.soldOneBayField;
            }
            set {
                this.soldOneBayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SoldOneBaySpecified {
            get {
                return this.soldOneBayFieldSpecified;
            }
            set {
                this.soldOneBayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool SoldOffeBay {
            get {
                return this.soldOffeBayField;
            }
            set {
                this.soldOffeBayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SoldOffeBaySpecified {
            get {
                return this.soldOffeBayFieldSpecified;
            }
            set {
                this.soldOffeBayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType MadeForOutletComparisonPrice {
            get {
                return this.madeForOutletComparisonPriceField;
            }
            set {
                this.madeForOutletComparisonPriceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class DiscountProfileType {
        
        private string discountProfileIDField;
        
        private string discountProfileNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DiscountProfileID {
            get {
                return this.discountProfileIDField;
            }
            set {
                this.discountProfileIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DiscountProfileName {
            get {
                return this.discountProfileNameField;
            }
            set {
                this.discountProfileNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class DispatchTimeMaxDetailsType {
        
        private int dispatchTimeMaxField;
        
        private bool dispatchTimeMaxFieldSpecified;
        
        private string descriptionField;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int DispatchTimeMax {
            get {
                return this.dispatchTimeMaxField;
            }
            set {
                this.dispatchTimeMaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DispatchTimeMaxSpecified {
            get {
                return this.dispatchTimeMaxFieldSpecified;
            }
            set {
                this.dispatchTimeMaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ErrorParameterType {
        
        private string paramIDField;
        
        private string valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ParamID {
            get {
                return this.paramIDField;
            }
            set {
                this.paramIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ErrorType {
        
        private string longMessageField;
        
        private string errorCodeField;
        
        private SeverityCodeType severityCodeField;
        
        private bool severityCodeFieldSpecified;
        
        private ErrorParameterType[] errorParametersField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string LongMessage {
            get {
                return this.longMessageField;
            }
            set {
                this.longMessageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ErrorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SeverityCodeType SeverityCode {
            get {
                return this.severityCodeField;
            }
            set {
                this.severityCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SeverityCodeSpecified {
            get {
                return this.severityCodeFieldSpecified;
            }
            set {
                this.severityCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ErrorParameters")]
        public ErrorParameterType[] ErrorParameters {
            get {
                return this.errorParametersField;
            }
            set {
                this.errorParametersField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ExcludeShippingLocationDetailsType {
        
        private string descriptionField;
        
        private string locationField;
        
        private string regionField;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ExternalProductIDType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ExternalTransactionType {
        
        private string externalTransactionIDField;
        
        private PaymentTransactionStatusCodeType externalTransactionStatusField;
        
        private bool externalTransactionStatusFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ExternalTransactionID {
            get {
                return this.externalTransactionIDField;
            }
            set {
                this.externalTransactionIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PaymentTransactionStatusCodeType ExternalTransactionStatus {
            get {
                return this.externalTransactionStatusField;
            }
            set {
                this.externalTransactionStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalTransactionStatusSpecified {
            get {
                return this.externalTransactionStatusFieldSpecified;
            }
            set {
                this.externalTransactionStatusFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class FeatureEligibilityType {
        
        private bool qualifiesForBuyItNowField;
        
        private bool qualifiesForBuyItNowFieldSpecified;
        
        private bool qualifiesForBuyItNowMultipleField;
        
        private bool qualifiesForBuyItNowMultipleFieldSpecified;
        
        private bool qualifiedForAuctionOneDayDurationField;
        
        private bool qualifiedForAuctionOneDayDurationFieldSpecified;
        
        private bool qualifiesForVariationsField;
        
        private bool qualifiesForVariationsFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool QualifiesForBuyItNow {
            get {
                return this.qualifiesForBuyItNowField;
            }
            set {
                this.qualifiesForBuyItNowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QualifiesForBuyItNowSpecified {
            get {
                return this.qualifiesForBuyItNowFieldSpecified;
            }
            set {
                this.qualifiesForBuyItNowFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool QualifiesForBuyItNowMultiple {
            get {
                return this.qualifiesForBuyItNowMultipleField;
            }
            set {
                this.qualifiesForBuyItNowMultipleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QualifiesForBuyItNowMultipleSpecified {
            get {
                return this.qualifiesForBuyItNowMultipleFieldSpecified;
            }
            set {
                this.qualifiesForBuyItNowMultipleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool QualifiedForAuctionOneDayDuration {
            get {
                return this.qualifiedForAuctionOneDayDurationField;
            }
            set {
                this.qualifiedForAuctionOneDayDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QualifiedForAuctionOneDayDurationSpecified {
            get {
                return this.qualifiedForAuctionOneDayDurationFieldSpecified;
            }
            set {
                this.qualifiedForAuctionOneDayDurationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool QualifiesForVariations {
            get {
                return this.qualifiesForVariationsField;
            }
            set {
                this.qualifiesForVariationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QualifiesForVariationsSpecified {
            get {
                return this.qualifiesForVariationsFieldSpecified;
            }
            set {
                this.qualifiesForVariationsFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class FeedbackInfoType {
        
        private string commentTextField;
        
        private CommentTypeCodeType commentTypeField;
        
        private bool commentTypeFieldSpecified;
        
        private string targetUserField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CommentText {
            get {
                return this.commentTextField;
            }
            set {
                this.commentTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CommentTypeCodeType CommentType {
            get {
                return this.commentTypeField;
            }
            set {
                this.commentTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CommentTypeSpecified {
            get {
                return this.commentTypeFieldSpecified;
            }
            set {
                this.commentTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string TargetUser {
            get {
                return this.targetUserField;
            }
            set {
                this.targetUserField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class FlatShippingDiscountType {
        
        private DiscountNameCodeType discountNameField;
        
        private bool discountNameFieldSpecified;
        
        private DiscountProfileType[] discountProfileField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public DiscountNameCodeType DiscountName {
            get {
                return this.discountNameField;
            }
            set {
                this.discountNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiscountNameSpecified {
            get {
                return this.discountNameFieldSpecified;
            }
            set {
                this.discountNameFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DiscountProfile")]
        public DiscountProfileType[] DiscountProfile {
            get {
                return this.discountProfileField;
            }
            set {
                this.discountProfileField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class InsuranceDetailsType {
        
        private AmountType insuranceFeeField;
        
        private InsuranceOptionCodeType insuranceOptionField;
        
        private bool insuranceOptionFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType InsuranceFee {
            get {
                return this.insuranceFeeField;
            }
            set {
                this.insuranceFeeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public InsuranceOptionCodeType InsuranceOption {
            get {
                return this.insuranceOptionField;
            }
            set {
                this.insuranceOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsuranceOptionSpecified {
            get {
                return this.insuranceOptionFieldSpecified;
            }
            set {
                this.insuranceOptionFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class InternationalShippingServiceOptionsType {
        
        private string shippingServiceField;
        
        private AmountType shippingServiceCostField;
        
        private AmountType shippingServiceAdditionalCostField;
        
        private int shippingServicePriorityField;
        
        private bool shippingServicePriorityFieldSpecified;
        
        private string[] shipToLocationField;
        
        private AmountType shippingInsuranceCostField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ShippingService {
            get {
                return this.shippingServiceField;
            }
            set {
                this.shippingServiceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ShippingServiceCost {
            get {
                return this.shippingServiceCostField;
            }
            set {
                this.shippingServiceCostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ShippingServiceAdditionalCost {
            get {
                return this.shippingServiceAdditionalCostField;
            }
            set {
                this.shippingServiceAdditionalCostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int ShippingServicePriority {
            get {
                return this.shippingServicePriorityField;
            }
            set {
                this.shippingServicePriorityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingServicePrioritySpecified {
            get {
                return this.shippingServicePriorityFieldSpecified;
            }
            set {
                this.shippingServicePriorityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShipToLocation")]
        public string[] ShipToLocation {
            get {
                return this.shipToLocationField;
            }
            set {
                this.shipToLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ShippingInsuranceCost {
            get {
                return this.shippingInsuranceCostField;
            }
            set {
                this.shippingInsuranceCostField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ItemBestOffersType {
        
        private TradingRoleCodeType roleField;
        
        private bool roleFieldSpecified;
        
        private BestOfferType[] bestOfferArrayField;
        
        private ItemType itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public TradingRoleCodeType Role {
            get {
                return this.roleField;
            }
            set {
                this.roleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoleSpecified {
            get {
                return this.roleFieldSpecified;
            }
            set {
                this.roleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("BestOffer", IsNullable=false)]
        public BestOfferType[] BestOfferArray {
            get {
                return this.bestOfferArrayField;
            }
            set {
                this.bestOfferArrayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ItemType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ItemCompatibilityListType {
        
        private ItemCompatibilityType[] compatibilityField;
        
        private bool replaceAllField;
        
        private bool replaceAllFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Compatibility")]
        public ItemCompatibilityType[] Compatibility {
            get {
                return this.compatibilityField;
            }
            set {
                this.compatibilityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool ReplaceAll {
            get {
                return this.replaceAllField;
            }
            set {
                this.replaceAllField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReplaceAllSpecified {
            get {
                return this.replaceAllFieldSpecified;
            }
            set {
                this.replaceAllFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ItemCompatibilityType {
        
        private NameValueListType[] nameValueListField;
        
        private string compatibilityNotesField;
        
        private bool deleteField;
        
        private bool deleteFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NameValueList")]
        public NameValueListType[] NameValueList {
            get {
                return this.nameValueListField;
            }
            set {
                this.nameValueListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CompatibilityNotes {
            get {
                return this.compatibilityNotesField;
            }
            set {
                this.compatibilityNotesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool Delete {
            get {
                return this.deleteField;
            }
            set {
                this.deleteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeleteSpecified {
            get {
                return this.deleteFieldSpecified;
            }
            set {
                this.deleteFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ItemIDArrayType {
        
        private string[] itemIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ItemID")]
        public string[] ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ItemListCustomizationType {
        
        private bool includeField;
        
        private bool includeFieldSpecified;
        
        private ListingTypeCodeType listingTypeField;
        
        private bool listingTypeFieldSpecified;
        
        private ItemSortTypeCodeType sortField;
        
        private bool sortFieldSpecified;
        
        private int durationInDaysField;
        
        private bool durationInDaysFieldSpecified;
        
        private bool includeNotesField;
        
        private bool includeNotesFieldSpecified;
        
        private PaginationType paginationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool Include {
            get {
                return this.includeField;
            }
            set {
                this.includeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeSpecified {
            get {
                return this.includeFieldSpecified;
            }
            set {
                this.includeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ListingTypeCodeType ListingType {
            get {
                return this.listingTypeField;
            }
            set {
                this.listingTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ListingTypeSpecified {
            get {
                return this.listingTypeFieldSpecified;
            }
            set {
                this.listingTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ItemSortTypeCodeType Sort {
            get {
                return this.sortField;
            }
            set {
                this.sortField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SortSpecified {
            get {
                return this.sortFieldSpecified;
            }
            set {
                this.sortFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int DurationInDays {
            get {
                return this.durationInDaysField;
            }
            set {
                this.durationInDaysField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DurationInDaysSpecified {
            get {
                return this.durationInDaysFieldSpecified;
            }
            set {
                this.durationInDaysFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool IncludeNotes {
            get {
                return this.includeNotesField;
            }
            set {
                this.includeNotesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeNotesSpecified {
            get {
                return this.includeNotesFieldSpecified;
            }
            set {
                this.includeNotesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PaginationType Pagination {
            get {
                return this.paginationField;
            }
            set {
                this.paginationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ItemPolicyViolationType {
        
        private long policyIDField;
        
        private bool policyIDFieldSpecified;
        
        private string policyTextField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public long PolicyID {
            get {
                return this.policyIDField;
            }
            set {
                this.policyIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PolicyIDSpecified {
            get {
                return this.policyIDFieldSpecified;
            }
            set {
                this.policyIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string PolicyText {
            get {
                return this.policyTextField;
            }
            set {
                this.policyTextField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ItemSpecificDetailsType {
        
        private int maxItemSpecificsPerItemField;
        
        private bool maxItemSpecificsPerItemFieldSpecified;
        
        private int maxValuesPerNameField;
        
        private bool maxValuesPerNameFieldSpecified;
        
        private int maxCharactersPerValueField;
        
        private bool maxCharactersPerValueFieldSpecified;
        
        private int maxCharactersPerNameField;
        
        private bool maxCharactersPerNameFieldSpecified;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int MaxItemSpecificsPerItem {
            get {
                return this.maxItemSpecificsPerItemField;
            }
            set {
                this.maxItemSpecificsPerItemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxItemSpecificsPerItemSpecified {
            get {
                return this.maxItemSpecificsPerItemFieldSpecified;
            }
            set {
                this.maxItemSpecificsPerItemFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int MaxValuesPerName {
            get {
                return this.maxValuesPerNameField;
            }
            set {
                this.maxValuesPerNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxValuesPerNameSpecified {
            get {
                return this.maxValuesPerNameFieldSpecified;
            }
            set {
                this.maxValuesPerNameFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int MaxCharactersPerValue {
            get {
                return this.maxCharactersPerValueField;
            }
            set {
                this.maxCharactersPerValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxCharactersPerValueSpecified {
            get {
                return this.maxCharactersPerValueFieldSpecified;
            }
            set {
                this.maxCharactersPerValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int MaxCharactersPerName {
            get {
                return this.maxCharactersPerNameField;
            }
            set {
                this.maxCharactersPerNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxCharactersPerNameSpecified {
            get {
                return this.maxCharactersPerNameFieldSpecified;
            }
            set {
                this.maxCharactersPerNameFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ItemType {
        
        private string applicationDataField;
        
        private bool autoPayField;
        
        private bool autoPayFieldSpecified;
        
        private BestOfferDetailsType bestOfferDetailsField;
        
        private BiddingDetailsType biddingDetailsField;
        
        private AmountType buyItNowPriceField;
        
        private bool categoryMappingAllowedField;
        
        private bool categoryMappingAllowedFieldSpecified;
        
        private CharityType charityField;
        
        private CountryCodeType countryField;
        
        private bool countryFieldSpecified;
        
        private CurrencyCodeType currencyField;
        
        private bool currencyFieldSpecified;
        
        private string descriptionField;
        
        private DescriptionReviseModeCodeType descriptionReviseModeField;
        
        private bool descriptionReviseModeFieldSpecified;
        
        private int giftIconField;
        
        private bool giftIconFieldSpecified;
        
        private HitCounterCodeType hitCounterField;
        
        private bool hitCounterFieldSpecified;
        
        private string itemIDField;
        
        private ListingDetailsType listingDetailsField;
        
        private ListingDesignerType listingDesignerField;
        
        private string listingDurationField;
        
        private ListingEnhancementsCodeType[] listingEnhancementField;
        
        private ListingTypeCodeType listingTypeField;
        
        private bool listingTypeFieldSpecified;
        
        private string locationField;
        
        private int lotSizeField;
        
        private bool lotSizeFieldSpecified;
        
        private BuyerPaymentMethodCodeType[] paymentMethodsField;
        
        private string payPalEmailAddressField;
        
        private CategoryType primaryCategoryField;
        
        private bool privateListingField;
        
        private bool privateListingFieldSpecified;
        
        private ProductListingDetailsType productListingDetailsField;
        
        private int quantityField;
        
        private bool quantityFieldSpecified;
        
        private string privateNotesField;
        
        private long relistParentIDField;
        
        private bool relistParentIDFieldSpecified;
        
        private AmountType reservePriceField;
        
        private System.DateTime scheduleTimeField;
        
        private bool scheduleTimeFieldSpecified;
        
        private CategoryType secondaryCategoryField;
        
        private CategoryType freeAddedCategoryField;
        
        private UserType sellerField;
        
        private SellingStatusType sellingStatusField;
        
        private ShippingDetailsType shippingDetailsField;
        
        private string[] shipToLocationsField;
        
        private SiteCodeType siteField;
        
        private bool siteFieldSpecified;
        
        private AmountType startPriceField;
        
        private StorefrontType storefrontField;
        
        private string subTitleField;
        
        private string titleField;
        
        private string uUIDField;
        
        private VATDetailsType vATDetailsField;
        
        private long watchCountField;
        
        private bool watchCountFieldSpecified;
        
        private long hitCountField;
        
        private bool hitCountFieldSpecified;
        
        private bool disableBuyerRequirementsField;
        
        private bool disableBuyerRequirementsFieldSpecified;
        
        private bool bestOfferEnabledField;
        
        private bool bestOfferEnabledFieldSpecified;
        
        private bool useTaxTableField;
        
        private bool useTaxTableFieldSpecified;
        
        private bool getItFastField;
        
        private bool getItFastFieldSpecified;
        
        private bool buyerResponsibleForShippingField;
        
        private bool buyerResponsibleForShippingFieldSpecified;
        
        private string postalCodeField;
        
        private PictureDetailsType pictureDetailsField;
        
        private int dispatchTimeMaxField;
        
        private bool dispatchTimeMaxFieldSpecified;
        
        private string sKUField;
        
        private bool categoryBasedAttributesPrefillField;
        
        private bool categoryBasedAttributesPrefillFieldSpecified;
        
        private InventoryTrackingMethodCodeType inventoryTrackingMethodField;
        
        private bool inventoryTrackingMethodFieldSpecified;
        
        private bool integratedMerchantCreditCardEnabledField;
        
        private bool integratedMerchantCreditCardEnabledFieldSpecified;
        
        private VariationsType variationsField;
        
        private ItemCompatibilityListType itemCompatibilityListField;
        
        private ItemPolicyViolationType itemPolicyViolationField;
        
        private NameValueListType[] itemSpecificsField;
        
        private int conditionIDField;
        
        private bool conditionIDFieldSpecified;
        
        private string conditionDescriptionField;
        
        private string conditionDisplayNameField;
        
        private long totalQuestionCountField;
        
        private bool totalQuestionCountFieldSpecified;
        
        private string sellerProvidedTitleField;
        
        private ReturnPolicyType returnPolicyField;
        
        private ListingSubtypeCodeType listingSubtype2Field;
        
        private bool listingSubtype2FieldSpecified;
        
        private ShipPackageDetailsType shippingPackageDetailsField;
        
        private ShippingServiceCostOverrideListType shippingServiceCostOverrideListField;
        
        private BuyerRequirementDetailsType buyerRequirementDetailsField;
        
        private bool hideFromSearchField;
        
        private bool hideFromSearchFieldSpecified;
        
        private ReasonHideFromSearchCodeType reasonHideFromSearchField;
        
        private bool reasonHideFromSearchFieldSpecified;
        
        private string[] crossBorderTradeField;
        
        private SellerProfilesType sellerProfilesField;
        
        private DiscountPriceInfoType discountPriceInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ApplicationData {
            get {
                return this.applicationDataField;
            }
            set {
                this.applicationDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool AutoPay {
            get {
                return this.autoPayField;
            }
            set {
                this.autoPayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AutoPaySpecified {
            get {
                return this.autoPayFieldSpecified;
            }
            set {
                this.autoPayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public BestOfferDetailsType BestOfferDetails {
            get {
                return this.bestOfferDetailsField;
            }
            set {
                this.bestOfferDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public BiddingDetailsType BiddingDetails {
            get {
                return this.biddingDetailsField;
            }
            set {
                this.biddingDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType BuyItNowPrice {
            get {
                return this.buyItNowPriceField;
            }
            set {
                this.buyItNowPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool CategoryMappingAllowed {
            get {
                return this.categoryMappingAllowedField;
            }
            set {
                this.categoryMappingAllowedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CategoryMappingAllowedSpecified {
            get {
                return this.categoryMappingAllowedFieldSpecified;
            }
            set {
                this.categoryMappingAllowedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CharityType Charity {
            get {
                return this.charityField;
            }
            set {
                this.charityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CountryCodeType Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountrySpecified {
            get {
                return this.countryFieldSpecified;
            }
            set {
                this.countryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CurrencyCodeType Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrencySpecified {
            get {
                return this.currencyFieldSpecified;
            }
            set {
                this.currencyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public DescriptionReviseModeCodeType DescriptionReviseMode {
            get {
                return this.descriptionReviseModeField;
            }
            set {
                this.descriptionReviseModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DescriptionReviseModeSpecified {
            get {
                return this.descriptionReviseModeFieldSpecified;
            }
            set {
                this.descriptionReviseModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int GiftIcon {
            get {
                return this.giftIconField;
            }
            set {
                this.giftIconField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GiftIconSpecified {
            get {
                return this.giftIconFieldSpecified;
            }
            set {
                this.giftIconFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public HitCounterCodeType HitCounter {
            get {
                return this.hitCounterField;
            }
            set {
                this.hitCounterField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HitCounterSpecified {
            get {
                return this.hitCounterFieldSpecified;
            }
            set {
                this.hitCounterFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ItemID {
            get {
                return this.itemIDField;
            }
            set {
                this.itemIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ListingDetailsType ListingDetails {
            get {
                return this.listingDetailsField;
            }
            set {
                this.listingDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ListingDesignerType ListingDesigner {
            get {
                return this.listingDesignerField;
            }
            set {
                this.listingDesignerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ListingDuration {
            get {
                return this.listingDurationField;
            }
            set {
                this.listingDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ListingEnhancement")]
        public ListingEnhancementsCodeType[] ListingEnhancement {
            get {
                return this.listingEnhancementField;
            }
            set {
                this.listingEnhancementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ListingTypeCodeType ListingType {
            get {
                return this.listingTypeField;
            }
            set {
                this.listingTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ListingTypeSpecified {
            get {
                return this.listingTypeFieldSpecified;
            }
            set {
                this.listingTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int LotSize {
            get {
                return this.lotSizeField;
            }
            set {
                this.lotSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LotSizeSpecified {
            get {
                return this.lotSizeFieldSpecified;
            }
            set {
                this.lotSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PaymentMethods")]
        public BuyerPaymentMethodCodeType[] PaymentMethods {
            get {
                return this.paymentMethodsField;
            }
            set {
                this.paymentMethodsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string PayPalEmailAddress {
            get {
                return this.payPalEmailAddressField;
            }
            set {
                this.payPalEmailAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CategoryType PrimaryCategory {
            get {
                return this.primaryCategoryField;
            }
            set {
                this.primaryCategoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool PrivateListing {
            get {
                return this.privateListingField;
            }
            set {
                this.privateListingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrivateListingSpecified {
            get {
                return this.privateListingFieldSpecified;
            }
            set {
                this.privateListingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ProductListingDetailsType ProductListingDetails {
            get {
                return this.productListingDetailsField;
            }
            set {
                this.productListingDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string PrivateNotes {
            get {
                return this.privateNotesField;
            }
            set {
                this.privateNotesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public long RelistParentID {
            get {
                return this.relistParentIDField;
            }
            set {
                this.relistParentIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RelistParentIDSpecified {
            get {
                return this.relistParentIDFieldSpecified;
            }
            set {
                this.relistParentIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ReservePrice {
            get {
                return this.reservePriceField;
            }
            set {
                this.reservePriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime ScheduleTime {
            get {
                return this.scheduleTimeField;
            }
            set {
                this.scheduleTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ScheduleTimeSpecified {
            get {
                return this.scheduleTimeFieldSpecified;
            }
            set {
                this.scheduleTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CategoryType SecondaryCategory {
            get {
                return this.secondaryCategoryField;
            }
            set {
                this.secondaryCategoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CategoryType FreeAddedCategory {
            get {
                return this.freeAddedCategoryField;
            }
            set {
                this.freeAddedCategoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public UserType Seller {
            get {
                return this.sellerField;
            }
            set {
                this.sellerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SellingStatusType SellingStatus {
            get {
                return this.sellingStatusField;
            }
            set {
                this.sellingStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ShippingDetailsType ShippingDetails {
            get {
                return this.shippingDetailsField;
            }
            set {
                this.shippingDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShipToLocations")]
        public string[] ShipToLocations {
            get {
                return this.shipToLocationsField;
            }
            set {
                this.shipToLocationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SiteCodeType Site {
            get {
                return this.siteField;
            }
            set {
                this.siteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SiteSpecified {
            get {
                return this.siteFieldSpecified;
            }
            set {
                this.siteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType StartPrice {
            get {
                return this.startPriceField;
            }
            set {
                this.startPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public StorefrontType Storefront {
            get {
                return this.storefrontField;
            }
            set {
                this.storefrontField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string SubTitle {
            get {
                return this.subTitleField;
            }
            set {
                this.subTitleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string UUID {
            get {
                return this.uUIDField;
            }
            set {
                this.uUIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public VATDetailsType VATDetails {
            get {
                return this.vATDetailsField;
            }
            set {
                this.vATDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public long WatchCount {
            get {
                return this.watchCountField;
            }
            set {
                this.watchCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WatchCountSpecified {
            get {
                return this.watchCountFieldSpecified;
            }
            set {
                this.watchCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public long HitCount {
            get {
                return this.hitCountField;
            }
            set {
                this.hitCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HitCountSpecified {
            get {
                return this.hitCountFieldSpecified;
            }
            set {
                this.hitCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool DisableBuyerRequirements {
            get {
                return this.disableBuyerRequirementsField;
            }
            set {
                this.disableBuyerRequirementsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DisableBuyerRequirementsSpecified {
            get {
                return this.disableBuyerRequirementsFieldSpecified;
            }
            set {
                this.disableBuyerRequirementsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool BestOfferEnabled {
            get {
                return this.bestOfferEnabledField;
            }
            set {
                this.bestOfferEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BestOfferEnabledSpecified {
            get {
                return this.bestOfferEnabledFieldSpecified;
            }
            set {
                this.bestOfferEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool UseTaxTable {
            get {
                return this.useTaxTableField;
            }
            set {
                this.useTaxTableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseTaxTableSpecified {
            get {
                return this.useTaxTableFieldSpecified;
            }
            set {
                this.useTaxTableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool GetItFast {
            get {
                return this.getItFastField;
            }
            set {
                this.getItFastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GetItFastSpecified {
            get {
                return this.getItFastFieldSpecified;
            }
            set {
                this.getItFastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool BuyerResponsibleForShipping {
            get {
                return this.buyerResponsibleForShippingField;
            }
            set {
                this.buyerResponsibleForShippingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BuyerResponsibleForShippingSpecified {
            get {
                return this.buyerResponsibleForShippingFieldSpecified;
            }
            set {
                this.buyerResponsibleForShippingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PictureDetailsType PictureDetails {
            get {
                return this.pictureDetailsField;
            }
            set {
                this.pictureDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int DispatchTimeMax {
            get {
                return this.dispatchTimeMaxField;
            }
            set {
                this.dispatchTimeMaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DispatchTimeMaxSpecified {
            get {
                return this.dispatchTimeMaxFieldSpecified;
            }
            set {
                this.dispatchTimeMaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool CategoryBasedAttributesPrefill {
            get {
                return this.categoryBasedAttributesPrefillField;
            }
            set {
                this.categoryBasedAttributesPrefillField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CategoryBasedAttributesPrefillSpecified {
            get {
                return this.categoryBasedAttributesPrefillFieldSpecified;
            }
            set {
                this.categoryBasedAttributesPrefillFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public InventoryTrackingMethodCodeType InventoryTrackingMethod {
            get {
                return this.inventoryTrackingMethodField;
            }
            set {
                this.inventoryTrackingMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InventoryTrackingMethodSpecified {
            get {
                return this.inventoryTrackingMethodFieldSpecified;
            }
            set {
                this.inventoryTrackingMethodFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool IntegratedMerchantCreditCardEnabled {
            get {
                return this.integratedMerchantCreditCardEnabledField;
            }
            set {
                this.integratedMerchantCreditCardEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IntegratedMerchantCreditCardEnabledSpecified {
            get {
                return this.integratedMerchantCreditCardEnabledFieldSpecified;
            }
            set {
                this.integratedMerchantCreditCardEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public VariationsType Variations {
            get {
                return this.variationsField;
            }
            set {
                this.variationsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ItemCompatibilityListType ItemCompatibilityList {
            get {
                return this.itemCompatibilityListField;
            }
            set {
                this.itemCompatibilityListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ItemPolicyViolationType ItemPolicyViolation {
            get {
                return this.itemPolicyViolationField;
            }
            set {
                this.itemPolicyViolationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("NameValueList", IsNullable=false)]
        public NameValueListType[] ItemSpecifics {
            get {
                return this.itemSpecificsField;
            }
            set {
                this.itemSpecificsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int ConditionID {
            get {
                return this.conditionIDField;
            }
            set {
                this.conditionIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConditionIDSpecified {
            get {
                return this.conditionIDFieldSpecified;
            }
            set {
                this.conditionIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ConditionDescription {
            get {
                return this.conditionDescriptionField;
            }
            set {
                this.conditionDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ConditionDisplayName {
            get {
                return this.conditionDisplayNameField;
            }
            set {
                this.conditionDisplayNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public long TotalQuestionCount {
            get {
                return this.totalQuestionCountField;
            }
            set {
                this.totalQuestionCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalQuestionCountSpecified {
            get {
                return this.totalQuestionCountFieldSpecified;
            }
            set {
                this.totalQuestionCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string SellerProvidedTitle {
            get {
                return this.sellerProvidedTitleField;
            }
            set {
                this.sellerProvidedTitleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ReturnPolicyType ReturnPolicy {
            get {
                return this.returnPolicyField;
            }
            set {
                this.returnPolicyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ListingSubtypeCodeType ListingSubtype2 {
            get {
                return this.listingSubtype2Field;
            }
            set {
                this.listingSubtype2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ListingSubtype2Specified {
            get {
                return this.listingSubtype2FieldSpecified;
            }
            set {
                this.listingSubtype2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ShipPackageDetailsType ShippingPackageDetails {
            get {
                return this.shippingPackageDetailsField;
            }
            set {
                this.shippingPackageDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ShippingServiceCostOverrideListType ShippingServiceCostOverrideList {
            get {
                return this.shippingServiceCostOverrideListField;
            }
            set {
                this.shippingServiceCostOverrideListField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public BuyerRequirementDetailsType BuyerRequirementDetails {
            get {
                return this.buyerRequirementDetailsField;
            }
            set {
                this.buyerRequirementDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool HideFromSearch {
            get {
                return this.hideFromSearchField;
            }
            set {
                this.hideFromSearchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HideFromSearchSpecified {
            get {
                return this.hideFromSearchFieldSpecified;
            }
            set {
                this.hideFromSearchFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ReasonHideFromSearchCodeType ReasonHideFromSearch {
            get {
                return this.reasonHideFromSearchField;
            }
            set {
                this.reasonHideFromSearchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReasonHideFromSearchSpecified {
            get {
                return this.reasonHideFromSearchFieldSpecified;
            }
            set {
                this.reasonHideFromSearchFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CrossBorderTrade")]
        public string[] CrossBorderTrade {
            get {
                return this.crossBorderTradeField;
            }
            set {
                this.crossBorderTradeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SellerProfilesType SellerProfiles {
            get {
                return this.sellerProfilesField;
            }
            set {
                this.sellerProfilesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public DiscountPriceInfoType DiscountPriceInfo {
            get {
                return this.discountPriceInfoField;
            }
            set {
                this.discountPriceInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ListingCheckoutRedirectPreferenceType {
        
        private string proStoresStoreNameField;
        
        private string sellerThirdPartyUsernameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ProStoresStoreName {
            get {
                return this.proStoresStoreNameField;
            }
            set {
                this.proStoresStoreNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string SellerThirdPartyUsername {
            get {
                return this.sellerThirdPartyUsernameField;
            }
            set {
                this.sellerThirdPartyUsernameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ListingDesignerType {
        
        private int layoutIDField;
        
        private bool layoutIDFieldSpecified;
        
        private bool optimalPictureSizeField;
        
        private bool optimalPictureSizeFieldSpecified;
        
        private int themeIDField;
        
        private bool themeIDFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int LayoutID {
            get {
                return this.layoutIDField;
            }
            set {
                this.layoutIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LayoutIDSpecified {
            get {
                return this.layoutIDFieldSpecified;
            }
            set {
                this.layoutIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool OptimalPictureSize {
            get {
                return this.optimalPictureSizeField;
            }
            set {
                this.optimalPictureSizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OptimalPictureSizeSpecified {
            get {
                return this.optimalPictureSizeFieldSpecified;
            }
            set {
                this.optimalPictureSizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int ThemeID {
            get {
                return this.themeIDField;
            }
            set {
                this.themeIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThemeIDSpecified {
            get {
                return this.themeIDFieldSpecified;
            }
            set {
                this.themeIDFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ListingDetailsType {
        
        private bool adultField;
        
        private bool adultFieldSpecified;
        
        private bool bindingAuctionField;
        
        private bool bindingAuctionFieldSpecified;
        
        private bool checkoutEnabledField;
        
        private bool checkoutEnabledFieldSpecified;
        
        private bool hasReservePriceField;
        
        private bool hasReservePriceFieldSpecified;
        
        private string secondChanceOriginalItemIDField;
        
        private System.DateTime startTimeField;
        
        private bool startTimeFieldSpecified;
        
        private System.DateTime endTimeField;
        
        private bool endTimeFieldSpecified;
        
        private string viewItemURLField;
        
        private bool hasUnansweredQuestionsField;
        
        private bool hasUnansweredQuestionsFieldSpecified;
        
        private bool hasPublicMessagesField;
        
        private bool hasPublicMessagesFieldSpecified;
        
        private AmountType minimumBestOfferPriceField;
        
        private bool payPerLeadEnabledField;
        
        private bool payPerLeadEnabledFieldSpecified;
        
        private AmountType bestOfferAutoAcceptPriceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool Adult {
            get {
                return this.adultField;
            }
            set {
                this.adultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdultSpecified {
            get {
                return this.adultFieldSpecified;
            }
            set {
                this.adultFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool BindingAuction {
            get {
                return this.bindingAuctionField;
            }
            set {
                this.bindingAuctionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BindingAuctionSpecified {
            get {
                return this.bindingAuctionFieldSpecified;
            }
            set {
                this.bindingAuctionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool CheckoutEnabled {
            get {
                return this.checkoutEnabledField;
            }
            set {
                this.checkoutEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckoutEnabledSpecified {
            get {
                return this.checkoutEnabledFieldSpecified;
            }
            set {
                this.checkoutEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool HasReservePrice {
            get {
                return this.hasReservePriceField;
            }
            set {
                this.hasReservePriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasReservePriceSpecified {
            get {
                return this.hasReservePriceFieldSpecified;
            }
            set {
                this.hasReservePriceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string SecondChanceOriginalItemID {
            get {
                return this.secondChanceOriginalItemIDField;
            }
            set {
                this.secondChanceOriginalItemIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime StartTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StartTimeSpecified {
            get {
                return this.startTimeFieldSpecified;
            }
            set {
                this.startTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime EndTime {
            get {
                return this.endTimeField;
            }
            set {
                this.endTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EndTimeSpecified {
            get {
                return this.endTimeFieldSpecified;
            }
            set {
                this.endTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string ViewItemURL {
            get {
                return this.viewItemURLField;
            }
            set {
                this.viewItemURLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool HasUnansweredQuestions {
            get {
                return this.hasUnansweredQuestionsField;
            }
            set {
                this.hasUnansweredQuestionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasUnansweredQuestionsSpecified {
            get {
                return this.hasUnansweredQuestionsFieldSpecified;
            }
            set {
                this.hasUnansweredQuestionsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool HasPublicMessages {
            get {
                return this.hasPublicMessagesField;
            }
            set {
                this.hasPublicMessagesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HasPublicMessagesSpecified {
            get {
                return this.hasPublicMessagesFieldSpecified;
            }
            set {
                this.hasPublicMessagesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType MinimumBestOfferPrice {
            get {
                return this.minimumBestOfferPriceField;
            }
            set {
                this.minimumBestOfferPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool PayPerLeadEnabled {
            get {
                return this.payPerLeadEnabledField;
            }
            set {
                this.payPerLeadEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PayPerLeadEnabledSpecified {
            get {
                return this.payPerLeadEnabledFieldSpecified;
            }
            set {
                this.payPerLeadEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType BestOfferAutoAcceptPrice {
            get {
                return this.bestOfferAutoAcceptPriceField;
            }
            set {
                this.bestOfferAutoAcceptPriceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ListingDurationReferenceType {
        
        private ListingTypeCodeType typeField;
        
        private bool typeFieldSpecified;
        
        private int valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ListingTypeCodeType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public int Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ListingEnhancementDurationReferenceType {
        
        private string[] durationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Duration")]
        public string[] Duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ListingFeatureDetailsType {
        
        private BoldTitleCodeType boldTitleField;
        
        private bool boldTitleFieldSpecified;
        
        private BorderCodeType borderField;
        
        private bool borderFieldSpecified;
        
        private HighlightCodeType highlightField;
        
        private bool highlightFieldSpecified;
        
        private GiftIconCodeType giftIconField;
        
        private bool giftIconFieldSpecified;
        
        private HomePageFeaturedCodeType homePageFeaturedField;
        
        private bool homePageFeaturedFieldSpecified;
        
        private FeaturedFirstCodeType featuredFirstField;
        
        private bool featuredFirstFieldSpecified;
        
        private FeaturedPlusCodeType featuredPlusField;
        
        private bool featuredPlusFieldSpecified;
        
        private ProPackCodeType proPackField;
        
        private bool proPackFieldSpecified;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public BoldTitleCodeType BoldTitle {
            get {
                return this.boldTitleField;
            }
            set {
                this.boldTitleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BoldTitleSpecified {
            get {
                return this.boldTitleFieldSpecified;
            }
            set {
                this.boldTitleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public BorderCodeType Border {
            get {
                return this.borderField;
            }
            set {
                this.borderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BorderSpecified {
            get {
                return this.borderFieldSpecified;
            }
            set {
                this.borderFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public HighlightCodeType Highlight {
            get {
                return this.highlightField;
            }
            set {
                this.highlightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HighlightSpecified {
            get {
                return this.highlightFieldSpecified;
            }
            set {
                this.highlightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public GiftIconCodeType GiftIcon {
            get {
                return this.giftIconField;
            }
            set {
                this.giftIconField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GiftIconSpecified {
            get {
                return this.giftIconFieldSpecified;
            }
            set {
                this.giftIconFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public HomePageFeaturedCodeType HomePageFeatured {
            get {
                return this.homePageFeaturedField;
            }
            set {
                this.homePageFeaturedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HomePageFeaturedSpecified {
            get {
                return this.homePageFeaturedFieldSpecified;
            }
            set {
                this.homePageFeaturedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public FeaturedFirstCodeType FeaturedFirst {
            get {
                return this.featuredFirstField;
            }
            set {
                this.featuredFirstField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FeaturedFirstSpecified {
            get {
                return this.featuredFirstFieldSpecified;
            }
            set {
                this.featuredFirstFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public FeaturedPlusCodeType FeaturedPlus {
            get {
                return this.featuredPlusField;
            }
            set {
                this.featuredPlusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FeaturedPlusSpecified {
            get {
                return this.featuredPlusFieldSpecified;
            }
            set {
                this.featuredPlusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ProPackCodeType ProPack {
            get {
                return this.proPackField;
            }
            set {
                this.proPackField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ProPackSpecified {
            get {
                return this.proPackFieldSpecified;
            }
            set {
                this.proPackFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ListingStartPriceDetailsType {
        
        private string descriptionField;
        
        private ListingTypeCodeType listingTypeField;
        
        private bool listingTypeFieldSpecified;
        
        private AmountType startPriceField;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        private double minBuyItNowPricePercentField;
        
        private bool minBuyItNowPricePercentFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ListingTypeCodeType ListingType {
            get {
                return this.listingTypeField;
            }
            set {
                this.listingTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ListingTypeSpecified {
            get {
                return this.listingTypeFieldSpecified;
            }
            set {
                this.listingTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType StartPrice {
            get {
                return this.startPriceField;
            }
            set {
                this.startPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double MinBuyItNowPricePercent {
            get {
                return this.minBuyItNowPricePercentField;
            }
            set {
                this.minBuyItNowPricePercentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinBuyItNowPricePercentSpecified {
            get {
                return this.minBuyItNowPricePercentFieldSpecified;
            }
            set {
                this.minBuyItNowPricePercentFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class MaximumBuyerPolicyViolationsType {
        
        private int countField;
        
        private bool countFieldSpecified;
        
        private PeriodCodeType periodField;
        
        private bool periodFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountSpecified {
            get {
                return this.countFieldSpecified;
            }
            set {
                this.countFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PeriodCodeType Period {
            get {
                return this.periodField;
            }
            set {
                this.periodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PeriodSpecified {
            get {
                return this.periodFieldSpecified;
            }
            set {
                this.periodFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class MaximumItemRequirementsType {
        
        private int maximumItemCountField;
        
        private bool maximumItemCountFieldSpecified;
        
        private int minimumFeedbackScoreField;
        
        private bool minimumFeedbackScoreFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int MaximumItemCount {
            get {
                return this.maximumItemCountField;
            }
            set {
                this.maximumItemCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaximumItemCountSpecified {
            get {
                return this.maximumItemCountFieldSpecified;
            }
            set {
                this.maximumItemCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int MinimumFeedbackScore {
            get {
                return this.minimumFeedbackScoreField;
            }
            set {
                this.minimumFeedbackScoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinimumFeedbackScoreSpecified {
            get {
                return this.minimumFeedbackScoreFieldSpecified;
            }
            set {
                this.minimumFeedbackScoreFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class MaximumUnpaidItemStrikesInfoType {
        
        private int countField;
        
        private bool countFieldSpecified;
        
        private PeriodCodeType periodField;
        
        private bool periodFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int Count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountSpecified {
            get {
                return this.countFieldSpecified;
            }
            set {
                this.countFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PeriodCodeType Period {
            get {
                return this.periodField;
            }
            set {
                this.periodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PeriodSpecified {
            get {
                return this.periodFieldSpecified;
            }
            set {
                this.periodFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class MeasureType {
        
        private string unitField;
        
        private MeasurementSystemCodeType measurementSystemField;
        
        private bool measurementSystemFieldSpecified;
        
        private decimal valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public MeasurementSystemCodeType measurementSystem {
            get {
                return this.measurementSystemField;
            }
            set {
                this.measurementSystemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool measurementSystemSpecified {
            get {
                return this.measurementSystemFieldSpecified;
            }
            set {
                this.measurementSystemFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ModifyNameType {
        
        private string nameField;
        
        private string newNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string NewName {
            get {
                return this.newNameField;
            }
            set {
                this.newNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class MultiLegShipmentType {
        
        private AddressType shipToAddressField;
        
        private MultiLegShippingServiceType shippingServiceDetailsField;
        
        private int shippingTimeMinField;
        
        private bool shippingTimeMinFieldSpecified;
        
        private int shippingTimeMaxField;
        
        private bool shippingTimeMaxFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AddressType ShipToAddress {
            get {
                return this.shipToAddressField;
            }
            set {
                this.shipToAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MultiLegShippingServiceType ShippingServiceDetails {
            get {
                return this.shippingServiceDetailsField;
            }
            set {
                this.shippingServiceDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int ShippingTimeMin {
            get {
                return this.shippingTimeMinField;
            }
            set {
                this.shippingTimeMinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingTimeMinSpecified {
            get {
                return this.shippingTimeMinFieldSpecified;
            }
            set {
                this.shippingTimeMinFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int ShippingTimeMax {
            get {
                return this.shippingTimeMaxField;
            }
            set {
                this.shippingTimeMaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingTimeMaxSpecified {
            get {
                return this.shippingTimeMaxFieldSpecified;
            }
            set {
                this.shippingTimeMaxFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class MultiLegShippingDetailsType {
        
        private MultiLegShipmentType sellerShipmentToLogisticsProviderField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MultiLegShipmentType SellerShipmentToLogisticsProvider {
            get {
                return this.sellerShipmentToLogisticsProviderField;
            }
            set {
                this.sellerShipmentToLogisticsProviderField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class MultiLegShippingServiceType {
        
        private string shippingServiceField;
        
        private AmountType totalShippingCostField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ShippingService {
            get {
                return this.shippingServiceField;
            }
            set {
                this.shippingServiceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType TotalShippingCost {
            get {
                return this.totalShippingCostField;
            }
            set {
                this.totalShippingCostField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class NameRecommendationType {
        
        private string nameField;
        
        private RecommendationValidationRulesType validationRulesField;
        
        private ValueRecommendationType[] valueRecommendationField;
        
        private string helpURLField;
        
        private string helpTextField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public RecommendationValidationRulesType ValidationRules {
            get {
                return this.validationRulesField;
            }
            set {
                this.validationRulesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ValueRecommendation")]
        public ValueRecommendationType[] ValueRecommendation {
            get {
                return this.valueRecommendationField;
            }
            set {
                this.valueRecommendationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string HelpURL {
            get {
                return this.helpURLField;
            }
            set {
                this.helpURLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string HelpText {
            get {
                return this.helpTextField;
            }
            set {
                this.helpTextField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class NameValueListType {
        
        private string nameField;
        
        private string[] valueField;
        
        private ItemSpecificSourceCodeType sourceField;
        
        private bool sourceFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Value")]
        public string[] Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ItemSpecificSourceCodeType Source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SourceSpecified {
            get {
                return this.sourceFieldSpecified;
            }
            set {
                this.sourceFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class NameValueRelationshipType {
        
        private string parentNameField;
        
        private string parentValueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ParentName {
            get {
                return this.parentNameField;
            }
            set {
                this.parentNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ParentValue {
            get {
                return this.parentValueField;
            }
            set {
                this.parentValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class OfferType {
        
        private BidActionCodeType actionField;
        
        private bool actionFieldSpecified;
        
        private CurrencyCodeType currencyField;
        
        private bool currencyFieldSpecified;
        
        private AmountType maxBidField;
        
        private int quantityField;
        
        private bool quantityFieldSpecified;
        
        private bool secondChanceEnabledField;
        
        private bool secondChanceEnabledFieldSpecified;
        
        private System.DateTime timeBidField;
        
        private bool timeBidFieldSpecified;
        
        private AmountType highestBidField;
        
        private AmountType convertedPriceField;
        
        private UserType userField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public BidActionCodeType Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActionSpecified {
            get {
                return this.actionFieldSpecified;
            }
            set {
                this.actionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CurrencyCodeType Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrencySpecified {
            get {
                return this.currencyFieldSpecified;
            }
            set {
                this.currencyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType MaxBid {
            get {
                return this.maxBidField;
            }
            set {
                this.maxBidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool SecondChanceEnabled {
            get {
                return this.secondChanceEnabledField;
            }
            set {
                this.secondChanceEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SecondChanceEnabledSpecified {
            get {
                return this.secondChanceEnabledFieldSpecified;
            }
            set {
                this.secondChanceEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime TimeBid {
            get {
                return this.timeBidField;
            }
            set {
                this.timeBidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeBidSpecified {
            get {
                return this.timeBidFieldSpecified;
            }
            set {
                this.timeBidFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType HighestBid {
            get {
                return this.highestBidField;
            }
            set {
                this.highestBidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ConvertedPrice {
            get {
                return this.convertedPriceField;
            }
            set {
                this.convertedPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public UserType User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class OrderType {
        
        private string orderIDField;
        
        private OrderStatusCodeType orderStatusField;
        
        private bool orderStatusFieldSpecified;
        
        private AmountType adjustmentAmountField;
        
        private AmountType amountPaidField;
        
        private AmountType amountSavedField;
        
        private CheckoutStatusType checkoutStatusField;
        
        private ShippingDetailsType shippingDetailsField;
        
        private TradingRoleCodeType creatingUserRoleField;
        
        private bool creatingUserRoleFieldSpecified;
        
        private System.DateTime createdTimeField;
        
        private bool createdTimeFieldSpecified;
        
        private BuyerPaymentMethodCodeType[] paymentMethodsField;
        
        private AddressType shippingAddressField;
        
        private ShippingServiceOptionsType shippingServiceSelectedField;
        
        private AmountType subtotalField;
        
        private AmountType totalField;
        
        private ExternalTransactionType[] externalTransactionField;
        
        private TransactionType[] transactionArrayField;
        
        private string buyerUserIDField;
        
        private System.DateTime paidTimeField;
        
        private bool paidTimeFieldSpecified;
        
        private System.DateTime shippedTimeField;
        
        private bool shippedTimeFieldSpecified;
        
        private bool integratedMerchantCreditCardEnabledField;
        
        private bool integratedMerchantCreditCardEnabledFieldSpecified;
        
        private string buyerCheckoutMessageField;
        
        private PaymentHoldStatusCodeType paymentHoldStatusField;
        
        private bool paymentHoldStatusFieldSpecified;
        
        private PaymentHoldDetailType paymentHoldDetailsField;
        
        private AmountType refundAmountField;
        
        private string refundStatusField;
        
        private bool isMultiLegShippingField;
        
        private bool isMultiLegShippingFieldSpecified;
        
        private MultiLegShippingDetailsType multiLegShippingDetailsField;
        
        private PaymentsInformationType monetaryDetailsField;
        
        private string sellerUserIDField;
        
        private CancelStatusCodeType cancelStatusField;
        
        private bool cancelStatusFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string OrderID {
            get {
                return this.orderIDField;
            }
            set {
                this.orderIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public OrderStatusCodeType OrderStatus {
            get {
                return this.orderStatusField;
            }
            set {
                this.orderStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderStatusSpecified {
            get {
                return this.orderStatusFieldSpecified;
            }
            set {
                this.orderStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType AdjustmentAmount {
            get {
                return this.adjustmentAmountField;
            }
            set {
                this.adjustmentAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType AmountPaid {
            get {
                return this.amountPaidField;
            }
            set {
                this.amountPaidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType AmountSaved {
            get {
                return this.amountSavedField;
            }
            set {
                this.amountSavedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CheckoutStatusType CheckoutStatus {
            get {
                return this.checkoutStatusField;
            }
            set {
                this.checkoutStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ShippingDetailsType ShippingDetails {
            get {
                return this.shippingDetailsField;
            }
            set {
                this.shippingDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public TradingRoleCodeType CreatingUserRole {
            get {
                return this.creatingUserRoleField;
            }
            set {
                this.creatingUserRoleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreatingUserRoleSpecified {
            get {
                return this.creatingUserRoleFieldSpecified;
            }
            set {
                this.creatingUserRoleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime CreatedTime {
            get {
                return this.createdTimeField;
            }
            set {
                this.createdTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreatedTimeSpecified {
            get {
                return this.createdTimeFieldSpecified;
            }
            set {
                this.createdTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PaymentMethods")]
        public BuyerPaymentMethodCodeType[] PaymentMethods {
            get {
                return this.paymentMethodsField;
            }
            set {
                this.paymentMethodsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AddressType ShippingAddress {
            get {
                return this.shippingAddressField;
            }
            set {
                this.shippingAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ShippingServiceOptionsType ShippingServiceSelected {
            get {
                return this.shippingServiceSelectedField;
            }
            set {
                this.shippingServiceSelectedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType Subtotal {
            get {
                return this.subtotalField;
            }
            set {
                this.subtotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType Total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ExternalTransaction")]
        public ExternalTransactionType[] ExternalTransaction {
            get {
                return this.externalTransactionField;
            }
            set {
                this.externalTransactionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("Transaction", IsNullable=false)]
        public TransactionType[] TransactionArray {
            get {
                return this.transactionArrayField;
            }
            set {
                this.transactionArrayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string BuyerUserID {
            get {
                return this.buyerUserIDField;
            }
            set {
                this.buyerUserIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime PaidTime {
            get {
                return this.paidTimeField;
            }
            set {
                this.paidTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaidTimeSpecified {
            get {
                return this.paidTimeFieldSpecified;
            }
            set {
                this.paidTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime ShippedTime {
            get {
                return this.shippedTimeField;
            }
            set {
                this.shippedTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippedTimeSpecified {
            get {
                return this.shippedTimeFieldSpecified;
            }
            set {
                this.shippedTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool IntegratedMerchantCreditCardEnabled {
            get {
                return this.integratedMerchantCreditCardEnabledField;
            }
            set {
                this.integratedMerchantCreditCardEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IntegratedMerchantCreditCardEnabledSpecified {
            get {
                return this.integratedMerchantCreditCardEnabledFieldSpecified;
            }
            set {
                this.integratedMerchantCreditCardEnabledFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string BuyerCheckoutMessage {
            get {
                return this.buyerCheckoutMessageField;
            }
            set {
                this.buyerCheckoutMessageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PaymentHoldStatusCodeType PaymentHoldStatus {
            get {
                return this.paymentHoldStatusField;
            }
            set {
                this.paymentHoldStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentHoldStatusSpecified {
            get {
                return this.paymentHoldStatusFieldSpecified;
            }
            set {
                this.paymentHoldStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PaymentHoldDetailType PaymentHoldDetails {
            get {
                return this.paymentHoldDetailsField;
            }
            set {
                this.paymentHoldDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType RefundAmount {
            get {
                return this.refundAmountField;
            }
            set {
                this.refundAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string RefundStatus {
            get {
                return this.refundStatusField;
            }
            set {
                this.refundStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool IsMultiLegShipping {
            get {
                return this.isMultiLegShippingField;
            }
            set {
                this.isMultiLegShippingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsMultiLegShippingSpecified {
            get {
                return this.isMultiLegShippingFieldSpecified;
            }
            set {
                this.isMultiLegShippingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MultiLegShippingDetailsType MultiLegShippingDetails {
            get {
                return this.multiLegShippingDetailsField;
            }
            set {
                this.multiLegShippingDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PaymentsInformationType MonetaryDetails {
            get {
                return this.monetaryDetailsField;
            }
            set {
                this.monetaryDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string SellerUserID {
            get {
                return this.sellerUserIDField;
            }
            set {
                this.sellerUserIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CancelStatusCodeType CancelStatus {
            get {
                return this.cancelStatusField;
            }
            set {
                this.cancelStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CancelStatusSpecified {
            get {
                return this.cancelStatusFieldSpecified;
            }
            set {
                this.cancelStatusFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class PaginationResultType {
        
        private int totalNumberOfPagesField;
        
        private bool totalNumberOfPagesFieldSpecified;
        
        private int totalNumberOfEntriesField;
        
        private bool totalNumberOfEntriesFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int TotalNumberOfPages {
            get {
                return this.totalNumberOfPagesField;
            }
            set {
                this.totalNumberOfPagesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalNumberOfPagesSpecified {
            get {
                return this.totalNumberOfPagesFieldSpecified;
            }
            set {
                this.totalNumberOfPagesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int TotalNumberOfEntries {
            get {
                return this.totalNumberOfEntriesField;
            }
            set {
                this.totalNumberOfEntriesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalNumberOfEntriesSpecified {
            get {
                return this.totalNumberOfEntriesFieldSpecified;
            }
            set {
                this.totalNumberOfEntriesFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class PaginationType {
        
        private int entriesPerPageField;
        
        private bool entriesPerPageFieldSpecified;
        
        private int pageNumberField;
        
        private bool pageNumberFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int EntriesPerPage {
            get {
                return this.entriesPerPageField;
            }
            set {
                this.entriesPerPageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EntriesPerPageSpecified {
            get {
                return this.entriesPerPageFieldSpecified;
            }
            set {
                this.entriesPerPageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int PageNumber {
            get {
                return this.pageNumberField;
            }
            set {
                this.pageNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PageNumberSpecified {
            get {
                return this.pageNumberFieldSpecified;
            }
            set {
                this.pageNumberFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class PaymentHoldDetailType {
        
        private System.DateTime expectedReleaseDateField;
        
        private bool expectedReleaseDateFieldSpecified;
        
        private RequiredSellerActionCodeType[] requiredSellerActionArrayField;
        
        private int numOfReqSellerActionsField;
        
        private bool numOfReqSellerActionsFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime ExpectedReleaseDate {
            get {
                return this.expectedReleaseDateField;
            }
            set {
                this.expectedReleaseDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpectedReleaseDateSpecified {
            get {
                return this.expectedReleaseDateFieldSpecified;
            }
            set {
                this.expectedReleaseDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("RequiredSellerAction", IsNullable=false)]
        public RequiredSellerActionCodeType[] RequiredSellerActionArray {
            get {
                return this.requiredSellerActionArrayField;
            }
            set {
                this.requiredSellerActionArrayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int NumOfReqSellerActions {
            get {
                return this.numOfReqSellerActionsField;
            }
            set {
                this.numOfReqSellerActionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumOfReqSellerActionsSpecified {
            get {
                return this.numOfReqSellerActionsFieldSpecified;
            }
            set {
                this.numOfReqSellerActionsFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class PaymentInformationType {
        
        private PaymentTransactionType[] paymentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Payment")]
        public PaymentTransactionType[] Payment {
            get {
                return this.paymentField;
            }
            set {
                this.paymentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class PaymentOptionDetailsType {
        
        private BuyerPaymentMethodCodeType paymentOptionField;
        
        private bool paymentOptionFieldSpecified;
        
        private string descriptionField;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public BuyerPaymentMethodCodeType PaymentOption {
            get {
                return this.paymentOptionField;
            }
            set {
                this.paymentOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentOptionSpecified {
            get {
                return this.paymentOptionFieldSpecified;
            }
            set {
                this.paymentOptionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class PaymentTransactionType {
        
        private AmountType paymentAmountField;
        
        private AmountType feeOrCreditAmountField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType PaymentAmount {
            get {
                return this.paymentAmountField;
            }
            set {
                this.paymentAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType FeeOrCreditAmount {
            get {
                return this.feeOrCreditAmountField;
            }
            set {
                this.feeOrCreditAmountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class PaymentsInformationType {
        
        private PaymentInformationType paymentsField;
        
        private RefundInformationType refundsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PaymentInformationType Payments {
            get {
                return this.paymentsField;
            }
            set {
                this.paymentsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public RefundInformationType Refunds {
            get {
                return this.refundsField;
            }
            set {
                this.refundsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class PictureDetailsType {
        
        private GalleryTypeCodeType galleryTypeField;
        
        private bool galleryTypeFieldSpecified;
        
        private PhotoDisplayCodeType photoDisplayField;
        
        private bool photoDisplayFieldSpecified;
        
        private string[] pictureURLField;
        
        private PictureSourceCodeType pictureSourceField;
        
        private bool pictureSourceFieldSpecified;
        
        private string galleryDurationField;
        
        private GalleryStatusCodeType galleryStatusField;
        
        private bool galleryStatusFieldSpecified;
        
        private string galleryErrorInfoField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public GalleryTypeCodeType GalleryType {
            get {
                return this.galleryTypeField;
            }
            set {
                this.galleryTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GalleryTypeSpecified {
            get {
                return this.galleryTypeFieldSpecified;
            }
            set {
                this.galleryTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PhotoDisplayCodeType PhotoDisplay {
            get {
                return this.photoDisplayField;
            }
            set {
                this.photoDisplayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PhotoDisplaySpecified {
            get {
                return this.photoDisplayFieldSpecified;
            }
            set {
                this.photoDisplayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PictureURL", DataType="anyURI")]
        public string[] PictureURL {
            get {
                return this.pictureURLField;
            }
            set {
                this.pictureURLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PictureSourceCodeType PictureSource {
            get {
                return this.pictureSourceField;
            }
            set {
                this.pictureSourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PictureSourceSpecified {
            get {
                return this.pictureSourceFieldSpecified;
            }
            set {
                this.pictureSourceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string GalleryDuration {
            get {
                return this.galleryDurationField;
            }
            set {
                this.galleryDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public GalleryStatusCodeType GalleryStatus {
            get {
                return this.galleryStatusField;
            }
            set {
                this.galleryStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GalleryStatusSpecified {
            get {
                return this.galleryStatusFieldSpecified;
            }
            set {
                this.galleryStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string GalleryErrorInfo {
            get {
                return this.galleryErrorInfoField;
            }
            set {
                this.galleryErrorInfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class PicturesType {
        
        private string variationSpecificNameField;
        
        private VariationSpecificPictureSetType[] variationSpecificPictureSetField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string VariationSpecificName {
            get {
                return this.variationSpecificNameField;
            }
            set {
                this.variationSpecificNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("VariationSpecificPictureSet")]
        public VariationSpecificPictureSetType[] VariationSpecificPictureSet {
            get {
                return this.variationSpecificPictureSetField;
            }
            set {
                this.variationSpecificPictureSetField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ProductListingDetailsType {
        
        private bool includeStockPhotoURLField;
        
        private bool includeStockPhotoURLFieldSpecified;
        
        private string productReferenceIDField;
        
        private string detailsURLField;
        
        private string productDetailsURLField;
        
        private string iSBNField;
        
        private string uPCField;
        
        private string eANField;
        
        private BrandMPNType brandMPNField;
        
        private bool includeeBayProductDetailsField;
        
        private bool includeeBayProductDetailsFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool IncludeStockPhotoURL {
            get {
                return this.includeStockPhotoURLField;
            }
            set {
                this.includeStockPhotoURLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeStockPhotoURLSpecified {
            get {
                return this.includeStockPhotoURLFieldSpecified;
            }
            set {
                this.includeStockPhotoURLFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ProductReferenceID {
            get {
                return this.productReferenceIDField;
            }
            set {
                this.productReferenceIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string DetailsURL {
            get {
                return this.detailsURLField;
            }
            set {
                this.detailsURLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string ProductDetailsURL {
            get {
                return this.productDetailsURLField;
            }
            set {
                this.productDetailsURLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ISBN {
            get {
                return this.iSBNField;
            }
            set {
                this.iSBNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string UPC {
            get {
                return this.uPCField;
            }
            set {
                this.uPCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string EAN {
            get {
                return this.eANField;
            }
            set {
                this.eANField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public BrandMPNType BrandMPN {
            get {
                return this.brandMPNField;
            }
            set {
                this.brandMPNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool IncludeeBayProductDetails {
            get {
                return this.includeeBayProductDetailsField;
            }
            set {
                this.includeeBayProductDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeeBayProductDetailsSpecified {
            get {
                return this.includeeBayProductDetailsFieldSpecified;
            }
            set {
                this.includeeBayProductDetailsFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class PromotionalSaleDetailsType {
        
        private AmountType originalPriceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType OriginalPrice {
            get {
                return this.originalPriceField;
            }
            set {
                this.originalPriceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class PromotionalSaleType {
        
        private long promotionalSaleIDField;
        
        private bool promotionalSaleIDFieldSpecified;
        
        private string promotionalSaleNameField;
        
        private ItemIDArrayType promotionalSaleItemIDArrayField;
        
        private PromotionalSaleStatusCodeType statusField;
        
        private bool statusFieldSpecified;
        
        private DiscountCodeType discountTypeField;
        
        private bool discountTypeFieldSpecified;
        
        private double discountValueField;
        
        private bool discountValueFieldSpecified;
        
        private System.DateTime promotionalSaleStartTimeField;
        
        private bool promotionalSaleStartTimeFieldSpecified;
        
        private System.DateTime promotionalSaleEndTimeField;
        
        private bool promotionalSaleEndTimeFieldSpecified;
        
        private PromotionalSaleTypeCodeType promotionalSaleType1Field;
        
        private bool promotionalSaleType1FieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public long PromotionalSaleID {
            get {
                return this.promotionalSaleIDField;
            }
            set {
                this.promotionalSaleIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PromotionalSaleIDSpecified {
            get {
                return this.promotionalSaleIDFieldSpecified;
            }
            set {
                this.promotionalSaleIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string PromotionalSaleName {
            get {
                return this.promotionalSaleNameField;
            }
            set {
                this.promotionalSaleNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ItemIDArrayType PromotionalSaleItemIDArray {
            get {
                return this.promotionalSaleItemIDArrayField;
            }
            set {
                this.promotionalSaleItemIDArrayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PromotionalSaleStatusCodeType Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public DiscountCodeType DiscountType {
            get {
                return this.discountTypeField;
            }
            set {
                this.discountTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiscountTypeSpecified {
            get {
                return this.discountTypeFieldSpecified;
            }
            set {
                this.discountTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public double DiscountValue {
            get {
                return this.discountValueField;
            }
            set {
                this.discountValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiscountValueSpecified {
            get {
                return this.discountValueFieldSpecified;
            }
            set {
                this.discountValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime PromotionalSaleStartTime {
            get {
                return this.promotionalSaleStartTimeField;
            }
            set {
                this.promotionalSaleStartTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PromotionalSaleStartTimeSpecified {
            get {
                return this.promotionalSaleStartTimeFieldSpecified;
            }
            set {
                this.promotionalSaleStartTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime PromotionalSaleEndTime {
            get {
                return this.promotionalSaleEndTimeField;
            }
            set {
                this.promotionalSaleEndTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PromotionalSaleEndTimeSpecified {
            get {
                return this.promotionalSaleEndTimeFieldSpecified;
            }
            set {
                this.promotionalSaleEndTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PromotionalSaleType")]
        public PromotionalSaleTypeCodeType PromotionalSaleType1 {
            get {
                return this.promotionalSaleType1Field;
            }
            set {
                this.promotionalSaleType1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PromotionalSaleType1Specified {
            get {
                return this.promotionalSaleType1FieldSpecified;
            }
            set {
                this.promotionalSaleType1FieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class RecommendationValidationRulesType {
        
        private ValueTypeCodeType valueTypeField;
        
        private bool valueTypeFieldSpecified;
        
        private int minValuesField;
        
        private bool minValuesFieldSpecified;
        
        private int maxValuesField;
        
        private bool maxValuesFieldSpecified;
        
        private SelectionModeCodeType selectionModeField;
        
        private bool selectionModeFieldSpecified;
        
        private NameValueRelationshipType[] relationshipField;
        
        private VariationPictureRuleCodeType variationPictureField;
        
        private bool variationPictureFieldSpecified;
        
        private VariationSpecificsRuleCodeType variationSpecificsField;
        
        private bool variationSpecificsFieldSpecified;
        
        private ValueFormatCodeType valueFormatField;
        
        private bool valueFormatFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ValueTypeCodeType ValueType {
            get {
                return this.valueTypeField;
            }
            set {
                this.valueTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValueTypeSpecified {
            get {
                return this.valueTypeFieldSpecified;
            }
            set {
                this.valueTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int MinValues {
            get {
                return this.minValuesField;
            }
            set {
                this.minValuesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinValuesSpecified {
            get {
                return this.minValuesFieldSpecified;
            }
            set {
                this.minValuesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int MaxValues {
            get {
                return this.maxValuesField;
            }
            set {
                this.maxValuesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxValuesSpecified {
            get {
                return this.maxValuesFieldSpecified;
            }
            set {
                this.maxValuesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SelectionModeCodeType SelectionMode {
            get {
                return this.selectionModeField;
            }
            set {
                this.selectionModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SelectionModeSpecified {
            get {
                return this.selectionModeFieldSpecified;
            }
            set {
                this.selectionModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Relationship")]
        public NameValueRelationshipType[] Relationship {
            get {
                return this.relationshipField;
            }
            set {
                this.relationshipField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public VariationPictureRuleCodeType VariationPicture {
            get {
                return this.variationPictureField;
            }
            set {
                this.variationPictureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VariationPictureSpecified {
            get {
                return this.variationPictureFieldSpecified;
            }
            set {
                this.variationPictureFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public VariationSpecificsRuleCodeType VariationSpecifics {
            get {
                return this.variationSpecificsField;
            }
            set {
                this.variationSpecificsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VariationSpecificsSpecified {
            get {
                return this.variationSpecificsFieldSpecified;
            }
            set {
                this.variationSpecificsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ValueFormatCodeType ValueFormat {
            get {
                return this.valueFormatField;
            }
            set {
                this.valueFormatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValueFormatSpecified {
            get {
                return this.valueFormatFieldSpecified;
            }
            set {
                this.valueFormatFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class RecommendationsType {
        
        private string categoryIDField;
        
        private NameRecommendationType[] nameRecommendationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CategoryID {
            get {
                return this.categoryIDField;
            }
            set {
                this.categoryIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NameRecommendation")]
        public NameRecommendationType[] NameRecommendation {
            get {
                return this.nameRecommendationField;
            }
            set {
                this.nameRecommendationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class RecoupmentPolicyDetailsType {
        
        private string enforcedOnListingSiteField;
        
        private string enforcedOnRegistrationSiteField;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string EnforcedOnListingSite {
            get {
                return this.enforcedOnListingSiteField;
            }
            set {
                this.enforcedOnListingSiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string EnforcedOnRegistrationSite {
            get {
                return this.enforcedOnRegistrationSiteField;
            }
            set {
                this.enforcedOnRegistrationSiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class RefundDetailsType {
        
        private string refundOptionField;
        
        private string descriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string RefundOption {
            get {
                return this.refundOptionField;
            }
            set {
                this.refundOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class RefundInformationType {
        
        private RefundTransactionInfoType[] refundField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Refund")]
        public RefundTransactionInfoType[] Refund {
            get {
                return this.refundField;
            }
            set {
                this.refundField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class RefundTransactionInfoType {
        
        private AmountType refundAmountField;
        
        private AmountType feeOrCreditAmountField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType RefundAmount {
            get {
                return this.refundAmountField;
            }
            set {
                this.refundAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType FeeOrCreditAmount {
            get {
                return this.feeOrCreditAmountField;
            }
            set {
                this.feeOrCreditAmountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class RegionDetailsType {
        
        private string regionIDField;
        
        private string descriptionField;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string RegionID {
            get {
                return this.regionIDField;
            }
            set {
                this.regionIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class RegionOfOriginDetailsType {
        
        private string regionOfOriginField;
        
        private string descriptionField;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string RegionOfOrigin {
            get {
                return this.regionOfOriginField;
            }
            set {
                this.regionOfOriginField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class RestockingFeeValueDetailsType {
        
        private string restockingFeeValueOptionField;
        
        private string descriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string RestockingFeeValueOption {
            get {
                return this.restockingFeeValueOptionField;
            }
            set {
                this.restockingFeeValueOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ReturnPolicyDetailsType {
        
        private RefundDetailsType[] refundField;
        
        private ReturnsWithinDetailsType[] returnsWithinField;
        
        private ReturnsAcceptedDetailsType[] returnsAcceptedField;
        
        private bool descriptionField;
        
        private bool descriptionFieldSpecified;
        
        private WarrantyOfferedDetailsType[] warrantyOfferedField;
        
        private WarrantyTypeDetailsType[] warrantyTypeField;
        
        private WarrantyDurationDetailsType[] warrantyDurationField;
        
        private bool eANField;
        
        private bool eANFieldSpecified;
        
        private ShippingCostPaidByDetailsType[] shippingCostPaidByField;
        
        private RestockingFeeValueDetailsType[] restockingFeeValueField;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Refund")]
        public RefundDetailsType[] Refund {
            get {
                return this.refundField;
            }
            set {
                this.refundField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ReturnsWithin")]
        public ReturnsWithinDetailsType[] ReturnsWithin {
            get {
                return this.returnsWithinField;
            }
            set {
                this.returnsWithinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ReturnsAccepted")]
        public ReturnsAcceptedDetailsType[] ReturnsAccepted {
            get {
                return this.returnsAcceptedField;
            }
            set {
                this.returnsAcceptedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DescriptionSpecified {
            get {
                return this.descriptionFieldSpecified;
            }
            set {
                this.descriptionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WarrantyOffered")]
        public WarrantyOfferedDetailsType[] WarrantyOffered {
            get {
                return this.warrantyOfferedField;
            }
            set {
                this.warrantyOfferedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WarrantyType")]
        public WarrantyTypeDetailsType[] WarrantyType {
            get {
                return this.warrantyTypeField;
            }
            set {
                this.warrantyTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WarrantyDuration")]
        public WarrantyDurationDetailsType[] WarrantyDuration {
            get {
                return this.warrantyDurationField;
            }
            set {
                this.warrantyDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool EAN {
            get {
                return this.eANField;
            }
            set {
                this.eANField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EANSpecified {
            get {
                return this.eANFieldSpecified;
            }
            set {
                this.eANFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShippingCostPaidBy")]
        public ShippingCostPaidByDetailsType[] ShippingCostPaidBy {
            get {
                return this.shippingCostPaidByField;
            }
            set {
                this.shippingCostPaidByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RestockingFeeValue")]
        public RestockingFeeValueDetailsType[] RestockingFeeValue {
            get {
                return this.restockingFeeValueField;
            }
            set {
                this.restockingFeeValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ReturnPolicyType {
        
        private string refundOptionField;
        
        private string returnsWithinOptionField;
        
        private string returnsAcceptedOptionField;
        
        private string descriptionField;
        
        private string warrantyOfferedOptionField;
        
        private string warrantyTypeOptionField;
        
        private string warrantyDurationOptionField;
        
        private string shippingCostPaidByOptionField;
        
        private string restockingFeeValueOptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string RefundOption {
            get {
                return this.refundOptionField;
            }
            set {
                this.refundOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ReturnsWithinOption {
            get {
                return this.returnsWithinOptionField;
            }
            set {
                this.returnsWithinOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ReturnsAcceptedOption {
            get {
                return this.returnsAcceptedOptionField;
            }
            set {
                this.returnsAcceptedOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string WarrantyOfferedOption {
            get {
                return this.warrantyOfferedOptionField;
            }
            set {
                this.warrantyOfferedOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string WarrantyTypeOption {
            get {
                return this.warrantyTypeOptionField;
            }
            set {
                this.warrantyTypeOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string WarrantyDurationOption {
            get {
                return this.warrantyDurationOptionField;
            }
            set {
                this.warrantyDurationOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ShippingCostPaidByOption {
            get {
                return this.shippingCostPaidByOptionField;
            }
            set {
                this.shippingCostPaidByOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string RestockingFeeValueOption {
            get {
                return this.restockingFeeValueOptionField;
            }
            set {
                this.restockingFeeValueOptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ReturnsAcceptedDetailsType {
        
        private string returnsAcceptedOptionField;
        
        private string descriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ReturnsAcceptedOption {
            get {
                return this.returnsAcceptedOptionField;
            }
            set {
                this.returnsAcceptedOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ReturnsWithinDetailsType {
        
        private string returnsWithinOptionField;
        
        private string descriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ReturnsWithinOption {
            get {
                return this.returnsWithinOptionField;
            }
            set {
                this.returnsWithinOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SalesTaxType {
        
        private float salesTaxPercentField;
        
        private bool salesTaxPercentFieldSpecified;
        
        private string salesTaxStateField;
        
        private bool shippingIncludedInTaxField;
        
        private bool shippingIncludedInTaxFieldSpecified;
        
        private AmountType salesTaxAmountField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public float SalesTaxPercent {
            get {
                return this.salesTaxPercentField;
            }
            set {
                this.salesTaxPercentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SalesTaxPercentSpecified {
            get {
                return this.salesTaxPercentFieldSpecified;
            }
            set {
                this.salesTaxPercentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string SalesTaxState {
            get {
                return this.salesTaxStateField;
            }
            set {
                this.salesTaxStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool ShippingIncludedInTax {
            get {
                return this.shippingIncludedInTaxField;
            }
            set {
                this.shippingIncludedInTaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingIncludedInTaxSpecified {
            get {
                return this.shippingIncludedInTaxFieldSpecified;
            }
            set {
                this.shippingIncludedInTaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType SalesTaxAmount {
            get {
                return this.salesTaxAmountField;
            }
            set {
                this.salesTaxAmountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SellerPaymentProfileType {
        
        private long paymentProfileIDField;
        
        private bool paymentProfileIDFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public long PaymentProfileID {
            get {
                return this.paymentProfileIDField;
            }
            set {
                this.paymentProfileIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentProfileIDSpecified {
            get {
                return this.paymentProfileIDFieldSpecified;
            }
            set {
                this.paymentProfileIDFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SellerProfilePreferencesType {
        
        private bool sellerProfileOptedInField;
        
        private bool sellerProfileOptedInFieldSpecified;
        
        private SupportedSellerProfileType[] supportedSellerProfilesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool SellerProfileOptedIn {
            get {
                return this.sellerProfileOptedInField;
            }
            set {
                this.sellerProfileOptedInField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SellerProfileOptedInSpecified {
            get {
                return this.sellerProfileOptedInFieldSpecified;
            }
            set {
                this.sellerProfileOptedInFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("SupportedSellerProfile", IsNullable=false)]
        public SupportedSellerProfileType[] SupportedSellerProfiles {
            get {
                return this.supportedSellerProfilesField;
            }
            set {
                this.supportedSellerProfilesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SellerProfilesType {
        
        private SellerShippingProfileType sellerShippingProfileField;
        
        private SellerReturnProfileType sellerReturnProfileField;
        
        private SellerPaymentProfileType sellerPaymentProfileField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SellerShippingProfileType SellerShippingProfile {
            get {
                return this.sellerShippingProfileField;
            }
            set {
                this.sellerShippingProfileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SellerReturnProfileType SellerReturnProfile {
            get {
                return this.sellerReturnProfileField;
            }
            set {
                this.sellerReturnProfileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SellerPaymentProfileType SellerPaymentProfile {
            get {
                return this.sellerPaymentProfileField;
            }
            set {
                this.sellerPaymentProfileField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SellerReturnProfileType {
        
        private long returnProfileIDField;
        
        private bool returnProfileIDFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public long ReturnProfileID {
            get {
                return this.returnProfileIDField;
            }
            set {
                this.returnProfileIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReturnProfileIDSpecified {
            get {
                return this.returnProfileIDFieldSpecified;
            }
            set {
                this.returnProfileIDFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SellerShippingProfileType {
        
        private long shippingProfileIDField;
        
        private bool shippingProfileIDFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public long ShippingProfileID {
            get {
                return this.shippingProfileIDField;
            }
            set {
                this.shippingProfileIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingProfileIDSpecified {
            get {
                return this.shippingProfileIDFieldSpecified;
            }
            set {
                this.shippingProfileIDFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SellerType {
        
        private bool storeOwnerField;
        
        private bool storeOwnerFieldSpecified;
        
        private string storeURLField;
        
        private SiteCodeType storeSiteField;
        
        private bool storeSiteFieldSpecified;
        
        private bool domesticRateTableField;
        
        private bool domesticRateTableFieldSpecified;
        
        private FeatureEligibilityType featureEligibilityField;
        
        private bool topRatedSellerField;
        
        private bool topRatedSellerFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool StoreOwner {
            get {
                return this.storeOwnerField;
            }
            set {
                this.storeOwnerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StoreOwnerSpecified {
            get {
                return this.storeOwnerFieldSpecified;
            }
            set {
                this.storeOwnerFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string StoreURL {
            get {
                return this.storeURLField;
            }
            set {
                this.storeURLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SiteCodeType StoreSite {
            get {
                return this.storeSiteField;
            }
            set {
                this.storeSiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StoreSiteSpecified {
            get {
                return this.storeSiteFieldSpecified;
            }
            set {
                this.storeSiteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool DomesticRateTable {
            get {
                return this.domesticRateTableField;
            }
            set {
                this.domesticRateTableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DomesticRateTableSpecified {
            get {
                return this.domesticRateTableFieldSpecified;
            }
            set {
                this.domesticRateTableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public FeatureEligibilityType FeatureEligibility {
            get {
                return this.featureEligibilityField;
            }
            set {
                this.featureEligibilityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool TopRatedSeller {
            get {
                return this.topRatedSellerField;
            }
            set {
                this.topRatedSellerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TopRatedSellerSpecified {
            get {
                return this.topRatedSellerFieldSpecified;
            }
            set {
                this.topRatedSellerFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SellingStatusType {
        
        private int bidCountField;
        
        private bool bidCountFieldSpecified;
        
        private AmountType convertedCurrentPriceField;
        
        private AmountType currentPriceField;
        
        private int leadCountField;
        
        private bool leadCountFieldSpecified;
        
        private AmountType minimumToBidField;
        
        private int quantitySoldField;
        
        private bool quantitySoldFieldSpecified;
        
        private bool reserveMetField;
        
        private bool reserveMetFieldSpecified;
        
        private bool secondChanceEligibleField;
        
        private bool secondChanceEligibleFieldSpecified;
        
        private ListingStatusCodeType listingStatusField;
        
        private bool listingStatusFieldSpecified;
        
        private PromotionalSaleDetailsType promotionalSaleDetailsField;
        
        private bool adminEndedField;
        
        private bool adminEndedFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int BidCount {
            get {
                return this.bidCountField;
            }
            set {
                this.bidCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BidCountSpecified {
            get {
                return this.bidCountFieldSpecified;
            }
            set {
                this.bidCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ConvertedCurrentPrice {
            get {
                return this.convertedCurrentPriceField;
            }
            set {
                this.convertedCurrentPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType CurrentPrice {
            get {
                return this.currentPriceField;
            }
            set {
                this.currentPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int LeadCount {
            get {
                return this.leadCountField;
            }
            set {
                this.leadCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LeadCountSpecified {
            get {
                return this.leadCountFieldSpecified;
            }
            set {
                this.leadCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType MinimumToBid {
            get {
                return this.minimumToBidField;
            }
            set {
                this.minimumToBidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int QuantitySold {
            get {
                return this.quantitySoldField;
            }
            set {
                this.quantitySoldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantitySoldSpecified {
            get {
                return this.quantitySoldFieldSpecified;
            }
            set {
                this.quantitySoldFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool ReserveMet {
            get {
                return this.reserveMetField;
            }
            set {
                this.reserveMetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReserveMetSpecified {
            get {
                return this.reserveMetFieldSpecified;
            }
            set {
                this.reserveMetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool SecondChanceEligible {
            get {
                return this.secondChanceEligibleField;
            }
            set {
                this.secondChanceEligibleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SecondChanceEligibleSpecified {
            get {
                return this.secondChanceEligibleFieldSpecified;
            }
            set {
                this.secondChanceEligibleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ListingStatusCodeType ListingStatus {
            get {
                return this.listingStatusField;
            }
            set {
                this.listingStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ListingStatusSpecified {
            get {
                return this.listingStatusFieldSpecified;
            }
            set {
                this.listingStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PromotionalSaleDetailsType PromotionalSaleDetails {
            get {
                return this.promotionalSaleDetailsField;
            }
            set {
                this.promotionalSaleDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool AdminEnded {
            get {
                return this.adminEndedField;
            }
            set {
                this.adminEndedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdminEndedSpecified {
            get {
                return this.adminEndedFieldSpecified;
            }
            set {
                this.adminEndedFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ShipPackageDetailsType {
        
        private MeasurementSystemCodeType measurementUnitField;
        
        private bool measurementUnitFieldSpecified;
        
        private MeasureType packageDepthField;
        
        private MeasureType packageLengthField;
        
        private MeasureType packageWidthField;
        
        private bool shippingIrregularField;
        
        private bool shippingIrregularFieldSpecified;
        
        private ShippingPackageCodeType shippingPackageField;
        
        private bool shippingPackageFieldSpecified;
        
        private MeasureType weightMajorField;
        
        private MeasureType weightMinorField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MeasurementSystemCodeType MeasurementUnit {
            get {
                return this.measurementUnitField;
            }
            set {
                this.measurementUnitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MeasurementUnitSpecified {
            get {
                return this.measurementUnitFieldSpecified;
            }
            set {
                this.measurementUnitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MeasureType PackageDepth {
            get {
                return this.packageDepthField;
            }
            set {
                this.packageDepthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MeasureType PackageLength {
            get {
                return this.packageLengthField;
            }
            set {
                this.packageLengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MeasureType PackageWidth {
            get {
                return this.packageWidthField;
            }
            set {
                this.packageWidthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool ShippingIrregular {
            get {
                return this.shippingIrregularField;
            }
            set {
                this.shippingIrregularField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingIrregularSpecified {
            get {
                return this.shippingIrregularFieldSpecified;
            }
            set {
                this.shippingIrregularFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ShippingPackageCodeType ShippingPackage {
            get {
                return this.shippingPackageField;
            }
            set {
                this.shippingPackageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingPackageSpecified {
            get {
                return this.shippingPackageFieldSpecified;
            }
            set {
                this.shippingPackageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MeasureType WeightMajor {
            get {
                return this.weightMajorField;
            }
            set {
                this.weightMajorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MeasureType WeightMinor {
            get {
                return this.weightMinorField;
            }
            set {
                this.weightMinorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ShipmentTrackingDetailsType {
        
        private string shippingCarrierUsedField;
        
        private string shipmentTrackingNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ShippingCarrierUsed {
            get {
                return this.shippingCarrierUsedField;
            }
            set {
                this.shippingCarrierUsedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ShipmentTrackingNumber {
            get {
                return this.shipmentTrackingNumberField;
            }
            set {
                this.shipmentTrackingNumberField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ShipmentType {
        
        private System.DateTime shippedTimeField;
        
        private bool shippedTimeFieldSpecified;
        
        private ShipmentTrackingDetailsType[] shipmentTrackingDetailsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime ShippedTime {
            get {
                return this.shippedTimeField;
            }
            set {
                this.shippedTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippedTimeSpecified {
            get {
                return this.shippedTimeFieldSpecified;
            }
            set {
                this.shippedTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShipmentTrackingDetails")]
        public ShipmentTrackingDetailsType[] ShipmentTrackingDetails {
            get {
                return this.shipmentTrackingDetailsField;
            }
            set {
                this.shipmentTrackingDetailsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ShippingCategoryDetailsType {
        
        private string shippingCategoryField;
        
        private string descriptionField;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ShippingCategory {
            get {
                return this.shippingCategoryField;
            }
            set {
                this.shippingCategoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ShippingCostPaidByDetailsType {
        
        private string shippingCostPaidByOptionField;
        
        private string descriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ShippingCostPaidByOption {
            get {
                return this.shippingCostPaidByOptionField;
            }
            set {
                this.shippingCostPaidByOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ShippingDetailsType {
        
        private bool globalShippingField;
        
        private bool globalShippingFieldSpecified;
        
        private CalculatedShippingRateType calculatedShippingRateField;
        
        private string paymentInstructionsField;
        
        private SalesTaxType salesTaxField;
        
        private ShippingServiceOptionsType[] shippingServiceOptionsField;
        
        private InternationalShippingServiceOptionsType[] internationalShippingServiceOptionField;
        
        private ShippingTypeCodeType shippingTypeField;
        
        private bool shippingTypeFieldSpecified;
        
        private TaxJurisdictionType[] taxTableField;
        
        private ShipmentTrackingDetailsType[] shipmentTrackingDetailsField;
        
        private string shippingDiscountProfileIDField;
        
        private bool promotionalShippingDiscountField;
        
        private bool promotionalShippingDiscountFieldSpecified;
        
        private string internationalShippingDiscountProfileIDField;
        
        private bool internationalPromotionalShippingDiscountField;
        
        private bool internationalPromotionalShippingDiscountFieldSpecified;
        
        private AmountType cODCostField;
        
        private string[] excludeShipToLocationField;
        
        private InsuranceDetailsType insuranceDetailsField;
        
        private InsuranceDetailsType internationalInsuranceDetailsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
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
        [System.Xml.Serialization.XmlElementAttribute()]
        public CalculatedShippingRateType CalculatedShippingRate {
            get {
                return this.calculatedShippingRateField;
            }
            set {
                this.calculatedShippingRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string PaymentInstructions {
            get {
                return this.paymentInstructionsField;
            }
            set {
                this.paymentInstructionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SalesTaxType SalesTax {
            get {
                return this.salesTaxField;
            }
            set {
                this.salesTaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShippingServiceOptions")]
        public ShippingServiceOptionsType[] ShippingServiceOptions {
            get {
                return this.shippingServiceOptionsField;
            }
            set {
                this.shippingServiceOptionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("InternationalShippingServiceOption")]
        public InternationalShippingServiceOptionsType[] InternationalShippingServiceOption {
            get {
                return this.internationalShippingServiceOptionField;
            }
            set {
                this.internationalShippingServiceOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ShippingTypeCodeType ShippingType {
            get {
                return this.shippingTypeField;
            }
            set {
                this.shippingTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingTypeSpecified {
            get {
                return this.shippingTypeFieldSpecified;
            }
            set {
                this.shippingTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("TaxJurisdiction", IsNullable=false)]
        public TaxJurisdictionType[] TaxTable {
            get {
                return this.taxTableField;
            }
            set {
                this.taxTableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShipmentTrackingDetails")]
        public ShipmentTrackingDetailsType[] ShipmentTrackingDetails {
            get {
                return this.shipmentTrackingDetailsField;
            }
            set {
                this.shipmentTrackingDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ShippingDiscountProfileID {
            get {
                return this.shippingDiscountProfileIDField;
            }
            set {
                this.shippingDiscountProfileIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool PromotionalShippingDiscount {
            get {
                return this.promotionalShippingDiscountField;
            }
            set {
                this.promotionalShippingDiscountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PromotionalShippingDiscountSpecified {
            get {
                return this.promotionalShippingDiscountFieldSpecified;
            }
            set {
                this.promotionalShippingDiscountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string InternationalShippingDiscountProfileID {
            get {
                return this.internationalShippingDiscountProfileIDField;
            }
            set {
                this.internationalShippingDiscountProfileIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool InternationalPromotionalShippingDiscount {
            get {
                return this.internationalPromotionalShippingDiscountField;
            }
            set {
                this.internationalPromotionalShippingDiscountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InternationalPromotionalShippingDiscountSpecified {
            get {
                return this.internationalPromotionalShippingDiscountFieldSpecified;
            }
            set {
                this.internationalPromotionalShippingDiscountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType CODCost {
            get {
                return this.cODCostField;
            }
            set {
                this.cODCostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ExcludeShipToLocation")]
        public string[] ExcludeShipToLocation {
            get {
                return this.excludeShipToLocationField;
            }
            set {
                this.excludeShipToLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public InsuranceDetailsType InsuranceDetails {
            get {
                return this.insuranceDetailsField;
            }
            set {
                this.insuranceDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public InsuranceDetailsType InternationalInsuranceDetails {
            get {
                return this.internationalInsuranceDetailsField;
            }
            set {
                this.internationalInsuranceDetailsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ShippingLocationDetailsType {
        
        private string shippingLocationField;
        
        private string descriptionField;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ShippingLocation {
            get {
                return this.shippingLocationField;
            }
            set {
                this.shippingLocationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ShippingPackageDetailsType {
        
        private int packageIDField;
        
        private bool packageIDFieldSpecified;
        
        private string descriptionField;
        
        private ShippingPackageCodeType shippingPackageField;
        
        private bool shippingPackageFieldSpecified;
        
        private bool defaultValueField;
        
        private bool defaultValueFieldSpecified;
        
        private bool dimensionsSupportedField;
        
        private bool dimensionsSupportedFieldSpecified;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int PackageID {
            get {
                return this.packageIDField;
            }
            set {
                this.packageIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PackageIDSpecified {
            get {
                return this.packageIDFieldSpecified;
            }
            set {
                this.packageIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ShippingPackageCodeType ShippingPackage {
            get {
                return this.shippingPackageField;
            }
            set {
                this.shippingPackageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingPackageSpecified {
            get {
                return this.shippingPackageFieldSpecified;
            }
            set {
                this.shippingPackageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool DefaultValue {
            get {
                return this.defaultValueField;
            }
            set {
                this.defaultValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DefaultValueSpecified {
            get {
                return this.defaultValueFieldSpecified;
            }
            set {
                this.defaultValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool DimensionsSupported {
            get {
                return this.dimensionsSupportedField;
            }
            set {
                this.dimensionsSupportedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DimensionsSupportedSpecified {
            get {
                return this.dimensionsSupportedFieldSpecified;
            }
            set {
                this.dimensionsSupportedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ShippingServiceCostOverrideListType {
        
        private ShippingServiceCostOverrideType[] shippingServiceCostOverrideField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShippingServiceCostOverride")]
        public ShippingServiceCostOverrideType[] ShippingServiceCostOverride {
            get {
                return this.shippingServiceCostOverrideField;
            }
            set {
                this.shippingServiceCostOverrideField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ShippingServiceCostOverrideType {
        
        private int shippingServicePriorityField;
        
        private bool shippingServicePriorityFieldSpecified;
        
        private ShippingServiceType shippingServiceTypeField;
        
        private bool shippingServiceTypeFieldSpecified;
        
        private AmountType shippingServiceCostField;
        
        private AmountType shippingServiceAdditionalCostField;
        
        private AmountType shippingSurchargeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int ShippingServicePriority {
            get {
                return this.shippingServicePriorityField;
            }
            set {
                this.shippingServicePriorityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingServicePrioritySpecified {
            get {
                return this.shippingServicePriorityFieldSpecified;
            }
            set {
                this.shippingServicePriorityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ShippingServiceType ShippingServiceType {
            get {
                return this.shippingServiceTypeField;
            }
            set {
                this.shippingServiceTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingServiceTypeSpecified {
            get {
                return this.shippingServiceTypeFieldSpecified;
            }
            set {
                this.shippingServiceTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ShippingServiceCost {
            get {
                return this.shippingServiceCostField;
            }
            set {
                this.shippingServiceCostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ShippingServiceAdditionalCost {
            get {
                return this.shippingServiceAdditionalCostField;
            }
            set {
                this.shippingServiceAdditionalCostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ShippingSurcharge {
            get {
                return this.shippingSurchargeField;
            }
            set {
                this.shippingSurchargeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ShippingServiceDetailsType {
        
        private string descriptionField;
        
        private bool expeditedServiceField;
        
        private bool expeditedServiceFieldSpecified;
        
        private bool internationalServiceField;
        
        private bool internationalServiceFieldSpecified;
        
        private string shippingServiceField;
        
        private int shippingServiceIDField;
        
        private bool shippingServiceIDFieldSpecified;
        
        private int shippingTimeMaxField;
        
        private bool shippingTimeMaxFieldSpecified;
        
        private int shippingTimeMinField;
        
        private bool shippingTimeMinFieldSpecified;
        
        private ShippingServiceCodeType shippingServiceCodeField;
        
        private bool shippingServiceCodeFieldSpecified;
        
        private ShippingTypeCodeType[] serviceTypeField;
        
        private ShippingPackageCodeType[] shippingPackageField;
        
        private bool dimensionsRequiredField;
        
        private bool dimensionsRequiredFieldSpecified;
        
        private bool validForSellingFlowField;
        
        private bool validForSellingFlowFieldSpecified;
        
        private bool surchargeApplicableField;
        
        private bool surchargeApplicableFieldSpecified;
        
        private string[] shippingCarrierField;
        
        private bool cODServiceField;
        
        private bool cODServiceFieldSpecified;
        
        private AnnouncementMessageType[] deprecationDetailsField;
        
        private int mappedToShippingServiceIDField;
        
        private bool mappedToShippingServiceIDFieldSpecified;
        
        private string costGroupFlatField;
        
        private ShippingServicePackageDetailsType[] shippingServicePackageDetailsField;
        
        private bool weightRequiredField;
        
        private bool weightRequiredFieldSpecified;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        private string shippingCategoryField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool ExpeditedService {
            get {
                return this.expeditedServiceField;
            }
            set {
                this.expeditedServiceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpeditedServiceSpecified {
            get {
                return this.expeditedServiceFieldSpecified;
            }
            set {
                this.expeditedServiceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool InternationalService {
            get {
                return this.internationalServiceField;
            }
            set {
                this.internationalServiceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InternationalServiceSpecified {
            get {
                return this.internationalServiceFieldSpecified;
            }
            set {
                this.internationalServiceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ShippingService {
            get {
                return this.shippingServiceField;
            }
            set {
                this.shippingServiceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int ShippingServiceID {
            get {
                return this.shippingServiceIDField;
            }
            set {
                this.shippingServiceIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingServiceIDSpecified {
            get {
                return this.shippingServiceIDFieldSpecified;
            }
            set {
                this.shippingServiceIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int ShippingTimeMax {
            get {
                return this.shippingTimeMaxField;
            }
            set {
                this.shippingTimeMaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingTimeMaxSpecified {
            get {
                return this.shippingTimeMaxFieldSpecified;
            }
            set {
                this.shippingTimeMaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int ShippingTimeMin {
            get {
                return this.shippingTimeMinField;
            }
            set {
                this.shippingTimeMinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingTimeMinSpecified {
            get {
                return this.shippingTimeMinFieldSpecified;
            }
            set {
                this.shippingTimeMinFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ShippingServiceCodeType ShippingServiceCode {
            get {
                return this.shippingServiceCodeField;
            }
            set {
                this.shippingServiceCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingServiceCodeSpecified {
            get {
                return this.shippingServiceCodeFieldSpecified;
            }
            set {
                this.shippingServiceCodeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ServiceType")]
        public ShippingTypeCodeType[] ServiceType {
            get {
                return this.serviceTypeField;
            }
            set {
                this.serviceTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShippingPackage")]
        public ShippingPackageCodeType[] ShippingPackage {
            get {
                return this.shippingPackageField;
            }
            set {
                this.shippingPackageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool DimensionsRequired {
            get {
                return this.dimensionsRequiredField;
            }
            set {
                this.dimensionsRequiredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DimensionsRequiredSpecified {
            get {
                return this.dimensionsRequiredFieldSpecified;
            }
            set {
                this.dimensionsRequiredFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool ValidForSellingFlow {
            get {
                return this.validForSellingFlowField;
            }
            set {
                this.validForSellingFlowField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidForSellingFlowSpecified {
            get {
                return this.validForSellingFlowFieldSpecified;
            }
            set {
                this.validForSellingFlowFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool SurchargeApplicable {
            get {
                return this.surchargeApplicableField;
            }
            set {
                this.surchargeApplicableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SurchargeApplicableSpecified {
            get {
                return this.surchargeApplicableFieldSpecified;
            }
            set {
                this.surchargeApplicableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShippingCarrier")]
        public string[] ShippingCarrier {
            get {
                return this.shippingCarrierField;
            }
            set {
                this.shippingCarrierField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool CODService {
            get {
                return this.cODServiceField;
            }
            set {
                this.cODServiceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CODServiceSpecified {
            get {
                return this.cODServiceFieldSpecified;
            }
            set {
                this.cODServiceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DeprecationDetails")]
        public AnnouncementMessageType[] DeprecationDetails {
            get {
                return this.deprecationDetailsField;
            }
            set {
                this.deprecationDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int MappedToShippingServiceID {
            get {
                return this.mappedToShippingServiceIDField;
            }
            set {
                this.mappedToShippingServiceIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MappedToShippingServiceIDSpecified {
            get {
                return this.mappedToShippingServiceIDFieldSpecified;
            }
            set {
                this.mappedToShippingServiceIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CostGroupFlat {
            get {
                return this.costGroupFlatField;
            }
            set {
                this.costGroupFlatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShippingServicePackageDetails")]
        public ShippingServicePackageDetailsType[] ShippingServicePackageDetails {
            get {
                return this.shippingServicePackageDetailsField;
            }
            set {
                this.shippingServicePackageDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool WeightRequired {
            get {
                return this.weightRequiredField;
            }
            set {
                this.weightRequiredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WeightRequiredSpecified {
            get {
                return this.weightRequiredFieldSpecified;
            }
            set {
                this.weightRequiredFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ShippingCategory {
            get {
                return this.shippingCategoryField;
            }
            set {
                this.shippingCategoryField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ShippingServiceOptionsType {
        
        private AmountType shippingInsuranceCostField;
        
        private string shippingServiceField;
        
        private AmountType shippingServiceCostField;
        
        private AmountType shippingServiceAdditionalCostField;
        
        private int shippingServicePriorityField;
        
        private bool shippingServicePriorityFieldSpecified;
        
        private bool expeditedServiceField;
        
        private bool expeditedServiceFieldSpecified;
        
        private int shippingTimeMinField;
        
        private bool shippingTimeMinFieldSpecified;
        
        private int shippingTimeMaxField;
        
        private bool shippingTimeMaxFieldSpecified;
        
        private AmountType shippingSurchargeField;
        
        private bool freeShippingField;
        
        private bool freeShippingFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ShippingInsuranceCost {
            get {
                return this.shippingInsuranceCostField;
            }
            set {
                this.shippingInsuranceCostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ShippingService {
            get {
                return this.shippingServiceField;
            }
            set {
                this.shippingServiceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ShippingServiceCost {
            get {
                return this.shippingServiceCostField;
            }
            set {
                this.shippingServiceCostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ShippingServiceAdditionalCost {
            get {
                return this.shippingServiceAdditionalCostField;
            }
            set {
                this.shippingServiceAdditionalCostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int ShippingServicePriority {
            get {
                return this.shippingServicePriorityField;
            }
            set {
                this.shippingServicePriorityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingServicePrioritySpecified {
            get {
                return this.shippingServicePriorityFieldSpecified;
            }
            set {
                this.shippingServicePriorityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool ExpeditedService {
            get {
                return this.expeditedServiceField;
            }
            set {
                this.expeditedServiceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpeditedServiceSpecified {
            get {
                return this.expeditedServiceFieldSpecified;
            }
            set {
                this.expeditedServiceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int ShippingTimeMin {
            get {
                return this.shippingTimeMinField;
            }
            set {
                this.shippingTimeMinField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingTimeMinSpecified {
            get {
                return this.shippingTimeMinFieldSpecified;
            }
            set {
                this.shippingTimeMinFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int ShippingTimeMax {
            get {
                return this.shippingTimeMaxField;
            }
            set {
                this.shippingTimeMaxField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingTimeMaxSpecified {
            get {
                return this.shippingTimeMaxFieldSpecified;
            }
            set {
                this.shippingTimeMaxFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ShippingSurcharge {
            get {
                return this.shippingSurchargeField;
            }
            set {
                this.shippingSurchargeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool FreeShipping {
            get {
                return this.freeShippingField;
            }
            set {
                this.freeShippingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FreeShippingSpecified {
            get {
                return this.freeShippingFieldSpecified;
            }
            set {
                this.freeShippingFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ShippingServicePackageDetailsType {
        
        private ShippingPackageCodeType nameField;
        
        private bool nameFieldSpecified;
        
        private bool dimensionsRequiredField;
        
        private bool dimensionsRequiredFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ShippingPackageCodeType Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NameSpecified {
            get {
                return this.nameFieldSpecified;
            }
            set {
                this.nameFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool DimensionsRequired {
            get {
                return this.dimensionsRequiredField;
            }
            set {
                this.dimensionsRequiredField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DimensionsRequiredSpecified {
            get {
                return this.dimensionsRequiredFieldSpecified;
            }
            set {
                this.dimensionsRequiredFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SiteDetailsType {
        
        private SiteCodeType siteField;
        
        private bool siteFieldSpecified;
        
        private int siteIDField;
        
        private bool siteIDFieldSpecified;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SiteCodeType Site {
            get {
                return this.siteField;
            }
            set {
                this.siteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SiteSpecified {
            get {
                return this.siteFieldSpecified;
            }
            set {
                this.siteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int SiteID {
            get {
                return this.siteIDField;
            }
            set {
                this.siteIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SiteIDSpecified {
            get {
                return this.siteIDFieldSpecified;
            }
            set {
                this.siteIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class StoreType {
        
        private StoreCustomCategoryType[] customCategoriesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("CustomCategory", IsNullable=false)]
        public StoreCustomCategoryType[] CustomCategories {
            get {
                return this.customCategoriesField;
            }
            set {
                this.customCategoriesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class StoreCustomCategoryType {
        
        private long categoryIDField;
        
        private bool categoryIDFieldSpecified;
        
        private string nameField;
        
        private int orderField;
        
        private bool orderFieldSpecified;
        
        private StoreCustomCategoryType[] childCategoryField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public long CategoryID {
            get {
                return this.categoryIDField;
            }
            set {
                this.categoryIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CategoryIDSpecified {
            get {
                return this.categoryIDFieldSpecified;
            }
            set {
                this.categoryIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int Order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderSpecified {
            get {
                return this.orderFieldSpecified;
            }
            set {
                this.orderFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ChildCategory")]
        public StoreCustomCategoryType[] ChildCategory {
            get {
                return this.childCategoryField;
            }
            set {
                this.childCategoryField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class StoreOwnerExtendedListingDurationsType {
        
        private string[] durationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Duration")]
        public string[] Duration {
            get {
                return this.durationField;
            }
            set {
                this.durationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class StorefrontType {
        
        private long storeCategoryIDField;
        
        private bool storeCategoryIDFieldSpecified;
        
        private long storeCategory2IDField;
        
        private bool storeCategory2IDFieldSpecified;
        
        private string storeURLField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public long StoreCategoryID {
            get {
                return this.storeCategoryIDField;
            }
            set {
                this.storeCategoryIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StoreCategoryIDSpecified {
            get {
                return this.storeCategoryIDFieldSpecified;
            }
            set {
                this.storeCategoryIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public long StoreCategory2ID {
            get {
                return this.storeCategory2IDField;
            }
            set {
                this.storeCategory2IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StoreCategory2IDSpecified {
            get {
                return this.storeCategory2IDFieldSpecified;
            }
            set {
                this.storeCategory2IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string StoreURL {
            get {
                return this.storeURLField;
            }
            set {
                this.storeURLField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class SupportedSellerProfileType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class TaxJurisdictionType {
        
        private string jurisdictionIDField;
        
        private string jurisdictionNameField;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string JurisdictionID {
            get {
                return this.jurisdictionIDField;
            }
            set {
                this.jurisdictionIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string JurisdictionName {
            get {
                return this.jurisdictionNameField;
            }
            set {
                this.jurisdictionNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class TaxesType {
        
        private AmountType totalTaxAmountField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType TotalTaxAmount {
            get {
                return this.totalTaxAmountField;
            }
            set {
                this.totalTaxAmountField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ThemeGroupType {
        
        private int groupIDField;
        
        private bool groupIDFieldSpecified;
        
        private string groupNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int GroupID {
            get {
                return this.groupIDField;
            }
            set {
                this.groupIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GroupIDSpecified {
            get {
                return this.groupIDFieldSpecified;
            }
            set {
                this.groupIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string GroupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class TimeZoneDetailsType {
        
        private string timeZoneIDField;
        
        private string standardLabelField;
        
        private string standardOffsetField;
        
        private string daylightSavingsLabelField;
        
        private string daylightSavingsOffsetField;
        
        private bool daylightSavingsInEffectField;
        
        private bool daylightSavingsInEffectFieldSpecified;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string TimeZoneID {
            get {
                return this.timeZoneIDField;
            }
            set {
                this.timeZoneIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string StandardLabel {
            get {
                return this.standardLabelField;
            }
            set {
                this.standardLabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string StandardOffset {
            get {
                return this.standardOffsetField;
            }
            set {
                this.standardOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DaylightSavingsLabel {
            get {
                return this.daylightSavingsLabelField;
            }
            set {
                this.daylightSavingsLabelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DaylightSavingsOffset {
            get {
                return this.daylightSavingsOffsetField;
            }
            set {
                this.daylightSavingsOffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool DaylightSavingsInEffect {
            get {
                return this.daylightSavingsInEffectField;
            }
            set {
                this.daylightSavingsInEffectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DaylightSavingsInEffectSpecified {
            get {
                return this.daylightSavingsInEffectFieldSpecified;
            }
            set {
                this.daylightSavingsInEffectFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class TransactionStatusType {
        
        private PaymentStatusCodeType eBayPaymentStatusField;
        
        private bool eBayPaymentStatusFieldSpecified;
        
        private CheckoutStatusCodeType checkoutStatusField;
        
        private bool checkoutStatusFieldSpecified;
        
        private System.DateTime lastTimeModifiedField;
        
        private bool lastTimeModifiedFieldSpecified;
        
        private BuyerPaymentMethodCodeType paymentMethodUsedField;
        
        private bool paymentMethodUsedFieldSpecified;
        
        private CompleteStatusCodeType completeStatusField;
        
        private bool completeStatusFieldSpecified;
        
        private bool buyerSelectedShippingField;
        
        private bool buyerSelectedShippingFieldSpecified;
        
        private PaymentHoldStatusCodeType paymentHoldStatusField;
        
        private bool paymentHoldStatusFieldSpecified;
        
        private bool integratedMerchantCreditCardEnabledField;
        
        private bool integratedMerchantCreditCardEnabledFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PaymentStatusCodeType eBayPaymentStatus {
            get {
                return this.eBayPaymentStatusField;
            }
            set {
                this.eBayPaymentStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eBayPaymentStatusSpecified {
            get {
                return this.eBayPaymentStatusFieldSpecified;
            }
            set {
                this.eBayPaymentStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CheckoutStatusCodeType CheckoutStatus {
            get {
                return this.checkoutStatusField;
            }
            set {
                this.checkoutStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckoutStatusSpecified {
            get {
                return this.checkoutStatusFieldSpecified;
            }
            set {
                this.checkoutStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime LastTimeModified {
            get {
                return this.lastTimeModifiedField;
            }
            set {
                this.lastTimeModifiedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastTimeModifiedSpecified {
            get {
                return this.lastTimeModifiedFieldSpecified;
            }
            set {
                this.lastTimeModifiedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public BuyerPaymentMethodCodeType PaymentMethodUsed {
            get {
                return this.paymentMethodUsedField;
            }
            set {
                this.paymentMethodUsedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentMethodUsedSpecified {
            get {
                return this.paymentMethodUsedFieldSpecified;
            }
            set {
                this.paymentMethodUsedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CompleteStatusCodeType CompleteStatus {
            get {
                return this.completeStatusField;
            }
            set {
                this.completeStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CompleteStatusSpecified {
            get {
                return this.completeStatusFieldSpecified;
            }
            set {
                this.completeStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool BuyerSelectedShipping {
            get {
                return this.buyerSelectedShippingField;
            }
            set {
                this.buyerSelectedShippingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BuyerSelectedShippingSpecified {
            get {
                return this.buyerSelectedShippingFieldSpecified;
            }
            set {
                this.buyerSelectedShippingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PaymentHoldStatusCodeType PaymentHoldStatus {
            get {
                return this.paymentHoldStatusField;
            }
            set {
                this.paymentHoldStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentHoldStatusSpecified {
            get {
                return this.paymentHoldStatusFieldSpecified;
            }
            set {
                this.paymentHoldStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool IntegratedMerchantCreditCardEnabled {
            get {
                return this.integratedMerchantCreditCardEnabledField;
            }
            set {
                this.integratedMerchantCreditCardEnabledField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IntegratedMerchantCreditCardEnabledSpecified {
            get {
                return this.integratedMerchantCreditCardEnabledFieldSpecified;
            }
            set {
                this.integratedMerchantCreditCardEnabledFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class TransactionType {
        
        private AmountType amountPaidField;
        
        private AmountType adjustmentAmountField;
        
        private AmountType convertedAdjustmentAmountField;
        
        private UserType buyerField;
        
        private ShippingDetailsType shippingDetailsField;
        
        private AmountType convertedAmountPaidField;
        
        private AmountType convertedTransactionPriceField;
        
        private System.DateTime createdDateField;
        
        private bool createdDateFieldSpecified;
        
        private DepositTypeCodeType depositTypeField;
        
        private bool depositTypeFieldSpecified;
        
        private ItemType itemField;
        
        private int quantityPurchasedField;
        
        private bool quantityPurchasedFieldSpecified;
        
        private TransactionStatusType statusField;
        
        private string transactionIDField;
        
        private AmountType transactionPriceField;
        
        private bool bestOfferSaleField;
        
        private bool bestOfferSaleFieldSpecified;
        
        private string buyerCheckoutMessageField;
        
        private AmountType totalPriceField;
        
        private TaxesType taxesField;
        
        private AmountType finalValueFeeField;
        
        private FeedbackInfoType feedbackLeftField;
        
        private FeedbackInfoType feedbackReceivedField;
        
        private OrderType containingOrderField;
        
        private ListingCheckoutRedirectPreferenceType listingCheckoutRedirectPreferenceField;
        
        private string paisaPayIDField;
        
        private string payPalEmailAddressField;
        
        private TransactionPlatformCodeType platformField;
        
        private bool platformFieldSpecified;
        
        private AmountType actualShippingCostField;
        
        private AmountType actualHandlingCostField;
        
        private string orderLineItemIDField;
        
        private bool isMultiLegShippingField;
        
        private bool isMultiLegShippingFieldSpecified;
        
        private bool intangibleItemField;
        
        private bool intangibleItemFieldSpecified;
        
        private System.DateTime invoiceSentTimeField;
        
        private bool invoiceSentTimeFieldSpecified;
        
        private SiteCodeType transactionSiteIDField;
        
        private bool transactionSiteIDFieldSpecified;
        
        private PaidStatusCodeType sellerPaidStatusField;
        
        private bool sellerPaidStatusFieldSpecified;
        
        private PaidStatusCodeType buyerPaidStatusField;
        
        private bool buyerPaidStatusFieldSpecified;
        
        private bool sellerContactBuyerByEmailField;
        
        private bool sellerContactBuyerByEmailFieldSpecified;
        
        private AmountType refundAmountField;
        
        private UnpaidItemType unpaidItemField;
        
        private VariationType variationField;
        
        private AmountType buyerGuaranteePriceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType AmountPaid {
            get {
                return this.amountPaidField;
            }
            set {
                this.amountPaidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType AdjustmentAmount {
            get {
                return this.adjustmentAmountField;
            }
            set {
                this.adjustmentAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ConvertedAdjustmentAmount {
            get {
                return this.convertedAdjustmentAmountField;
            }
            set {
                this.convertedAdjustmentAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public UserType Buyer {
            get {
                return this.buyerField;
            }
            set {
                this.buyerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ShippingDetailsType ShippingDetails {
            get {
                return this.shippingDetailsField;
            }
            set {
                this.shippingDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ConvertedAmountPaid {
            get {
                return this.convertedAmountPaidField;
            }
            set {
                this.convertedAmountPaidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ConvertedTransactionPrice {
            get {
                return this.convertedTransactionPriceField;
            }
            set {
                this.convertedTransactionPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime CreatedDate {
            get {
                return this.createdDateField;
            }
            set {
                this.createdDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreatedDateSpecified {
            get {
                return this.createdDateFieldSpecified;
            }
            set {
                this.createdDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public DepositTypeCodeType DepositType {
            get {
                return this.depositTypeField;
            }
            set {
                this.depositTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DepositTypeSpecified {
            get {
                return this.depositTypeFieldSpecified;
            }
            set {
                this.depositTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ItemType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int QuantityPurchased {
            get {
                return this.quantityPurchasedField;
            }
            set {
                this.quantityPurchasedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantityPurchasedSpecified {
            get {
                return this.quantityPurchasedFieldSpecified;
            }
            set {
                this.quantityPurchasedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public TransactionStatusType Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string TransactionID {
            get {
                return this.transactionIDField;
            }
            set {
                this.transactionIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType TransactionPrice {
            get {
                return this.transactionPriceField;
            }
            set {
                this.transactionPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool BestOfferSale {
            get {
                return this.bestOfferSaleField;
            }
            set {
                this.bestOfferSaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BestOfferSaleSpecified {
            get {
                return this.bestOfferSaleFieldSpecified;
            }
            set {
                this.bestOfferSaleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string BuyerCheckoutMessage {
            get {
                return this.buyerCheckoutMessageField;
            }
            set {
                this.buyerCheckoutMessageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType TotalPrice {
            get {
                return this.totalPriceField;
            }
            set {
                this.totalPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public TaxesType Taxes {
            get {
                return this.taxesField;
            }
            set {
                this.taxesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType FinalValueFee {
            get {
                return this.finalValueFeeField;
            }
            set {
                this.finalValueFeeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public FeedbackInfoType FeedbackLeft {
            get {
                return this.feedbackLeftField;
            }
            set {
                this.feedbackLeftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public FeedbackInfoType FeedbackReceived {
            get {
                return this.feedbackReceivedField;
            }
            set {
                this.feedbackReceivedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public OrderType ContainingOrder {
            get {
                return this.containingOrderField;
            }
            set {
                this.containingOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public ListingCheckoutRedirectPreferenceType ListingCheckoutRedirectPreference {
            get {
                return this.listingCheckoutRedirectPreferenceField;
            }
            set {
                this.listingCheckoutRedirectPreferenceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string PaisaPayID {
            get {
                return this.paisaPayIDField;
            }
            set {
                this.paisaPayIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string PayPalEmailAddress {
            get {
                return this.payPalEmailAddressField;
            }
            set {
                this.payPalEmailAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public TransactionPlatformCodeType Platform {
            get {
                return this.platformField;
            }
            set {
                this.platformField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PlatformSpecified {
            get {
                return this.platformFieldSpecified;
            }
            set {
                this.platformFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ActualShippingCost {
            get {
                return this.actualShippingCostField;
            }
            set {
                this.actualShippingCostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType ActualHandlingCost {
            get {
                return this.actualHandlingCostField;
            }
            set {
                this.actualHandlingCostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string OrderLineItemID {
            get {
                return this.orderLineItemIDField;
            }
            set {
                this.orderLineItemIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool IsMultiLegShipping {
            get {
                return this.isMultiLegShippingField;
            }
            set {
                this.isMultiLegShippingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsMultiLegShippingSpecified {
            get {
                return this.isMultiLegShippingFieldSpecified;
            }
            set {
                this.isMultiLegShippingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool IntangibleItem {
            get {
                return this.intangibleItemField;
            }
            set {
                this.intangibleItemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IntangibleItemSpecified {
            get {
                return this.intangibleItemFieldSpecified;
            }
            set {
                this.intangibleItemFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime InvoiceSentTime {
            get {
                return this.invoiceSentTimeField;
            }
            set {
                this.invoiceSentTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InvoiceSentTimeSpecified {
            get {
                return this.invoiceSentTimeFieldSpecified;
            }
            set {
                this.invoiceSentTimeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SiteCodeType TransactionSiteID {
            get {
                return this.transactionSiteIDField;
            }
            set {
                this.transactionSiteIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TransactionSiteIDSpecified {
            get {
                return this.transactionSiteIDFieldSpecified;
            }
            set {
                this.transactionSiteIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PaidStatusCodeType SellerPaidStatus {
            get {
                return this.sellerPaidStatusField;
            }
            set {
                this.sellerPaidStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SellerPaidStatusSpecified {
            get {
                return this.sellerPaidStatusFieldSpecified;
            }
            set {
                this.sellerPaidStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PaidStatusCodeType BuyerPaidStatus {
            get {
                return this.buyerPaidStatusField;
            }
            set {
                this.buyerPaidStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BuyerPaidStatusSpecified {
            get {
                return this.buyerPaidStatusFieldSpecified;
            }
            set {
                this.buyerPaidStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool SellerContactBuyerByEmail {
            get {
                return this.sellerContactBuyerByEmailField;
            }
            set {
                this.sellerContactBuyerByEmailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SellerContactBuyerByEmailSpecified {
            get {
                return this.sellerContactBuyerByEmailFieldSpecified;
            }
            set {
                this.sellerContactBuyerByEmailFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType RefundAmount {
            get {
                return this.refundAmountField;
            }
            set {
                this.refundAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public UnpaidItemType UnpaidItem {
            get {
                return this.unpaidItemField;
            }
            set {
                this.unpaidItemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public VariationType Variation {
            get {
                return this.variationField;
            }
            set {
                this.variationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType BuyerGuaranteePrice {
            get {
                return this.buyerGuaranteePriceField;
            }
            set {
                this.buyerGuaranteePriceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class URLDetailsType {
        
        private URLTypeCodeType uRLTypeField;
        
        private bool uRLTypeFieldSpecified;
        
        private string uRLField;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public URLTypeCodeType URLType {
            get {
                return this.uRLTypeField;
            }
            set {
                this.uRLTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool URLTypeSpecified {
            get {
                return this.uRLTypeFieldSpecified;
            }
            set {
                this.uRLTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class UnitOfMeasurementDetailsType {
        
        private UnitOfMeasurementType[] unitOfMeasurementField;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UnitOfMeasurement")]
        public UnitOfMeasurementType[] UnitOfMeasurement {
            get {
                return this.unitOfMeasurementField;
            }
            set {
                this.unitOfMeasurementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class UnitOfMeasurementType {
        
        private string[] alternateTextField;
        
        private string suggestedTextField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AlternateText")]
        public string[] AlternateText {
            get {
                return this.alternateTextField;
            }
            set {
                this.alternateTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string SuggestedText {
            get {
                return this.suggestedTextField;
            }
            set {
                this.suggestedTextField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class UnpaidItemType {
        
        private UnpaidItemStatusTypeCodeType statusField;
        
        private bool statusFieldSpecified;
        
        private UnpaidItemCaseOpenTypeCodeType typeField;
        
        private bool typeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public UnpaidItemStatusTypeCodeType Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusSpecified {
            get {
                return this.statusFieldSpecified;
            }
            set {
                this.statusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public UnpaidItemCaseOpenTypeCodeType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class UserIdPasswordType {
        
        private string appIdField;
        
        private string devIdField;
        
        private string authCertField;
        
        private string usernameField;
        
        private string passwordField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string AppId {
            get {
                return this.appIdField;
            }
            set {
                this.appIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DevId {
            get {
                return this.devIdField;
            }
            set {
                this.devIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string AuthCert {
            get {
                return this.authCertField;
            }
            set {
                this.authCertField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class UserType {
        
        private string emailField;
        
        private int feedbackScoreField;
        
        private bool feedbackScoreFieldSpecified;
        
        private FeedbackRatingStarCodeType feedbackRatingStarField;
        
        private bool feedbackRatingStarFieldSpecified;
        
        private AddressType registrationAddressField;
        
        private System.DateTime registrationDateField;
        
        private bool registrationDateFieldSpecified;
        
        private SiteCodeType siteField;
        
        private bool siteFieldSpecified;
        
        private string userIDField;
        
        private bool userIDChangedField;
        
        private bool userIDChangedFieldSpecified;
        
        private BuyerType buyerInfoField;
        
        private SellerType sellerInfoField;
        
        private PayPalAccountLevelCodeType payPalAccountLevelField;
        
        private bool payPalAccountLevelFieldSpecified;
        
        private PayPalAccountTypeCodeType payPalAccountTypeField;
        
        private bool payPalAccountTypeFieldSpecified;
        
        private PayPalAccountStatusCodeType payPalAccountStatusField;
        
        private bool payPalAccountStatusFieldSpecified;
        
        private EBaySubscriptionTypeCodeType[] userSubscriptionField;
        
        private string[] skypeIDField;
        
        private bool motorsDealerField;
        
        private bool motorsDealerFieldSpecified;
        
        private string billingEmailField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int FeedbackScore {
            get {
                return this.feedbackScoreField;
            }
            set {
                this.feedbackScoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FeedbackScoreSpecified {
            get {
                return this.feedbackScoreFieldSpecified;
            }
            set {
                this.feedbackScoreFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public FeedbackRatingStarCodeType FeedbackRatingStar {
            get {
                return this.feedbackRatingStarField;
            }
            set {
                this.feedbackRatingStarField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FeedbackRatingStarSpecified {
            get {
                return this.feedbackRatingStarFieldSpecified;
            }
            set {
                this.feedbackRatingStarFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AddressType RegistrationAddress {
            get {
                return this.registrationAddressField;
            }
            set {
                this.registrationAddressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime RegistrationDate {
            get {
                return this.registrationDateField;
            }
            set {
                this.registrationDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RegistrationDateSpecified {
            get {
                return this.registrationDateFieldSpecified;
            }
            set {
                this.registrationDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SiteCodeType Site {
            get {
                return this.siteField;
            }
            set {
                this.siteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SiteSpecified {
            get {
                return this.siteFieldSpecified;
            }
            set {
                this.siteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool UserIDChanged {
            get {
                return this.userIDChangedField;
            }
            set {
                this.userIDChangedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UserIDChangedSpecified {
            get {
                return this.userIDChangedFieldSpecified;
            }
            set {
                this.userIDChangedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public BuyerType BuyerInfo {
            get {
                return this.buyerInfoField;
            }
            set {
                this.buyerInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SellerType SellerInfo {
            get {
                return this.sellerInfoField;
            }
            set {
                this.sellerInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PayPalAccountLevelCodeType PayPalAccountLevel {
            get {
                return this.payPalAccountLevelField;
            }
            set {
                this.payPalAccountLevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PayPalAccountLevelSpecified {
            get {
                return this.payPalAccountLevelFieldSpecified;
            }
            set {
                this.payPalAccountLevelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PayPalAccountTypeCodeType PayPalAccountType {
            get {
                return this.payPalAccountTypeField;
            }
            set {
                this.payPalAccountTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PayPalAccountTypeSpecified {
            get {
                return this.payPalAccountTypeFieldSpecified;
            }
            set {
                this.payPalAccountTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public PayPalAccountStatusCodeType PayPalAccountStatus {
            get {
                return this.payPalAccountStatusField;
            }
            set {
                this.payPalAccountStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PayPalAccountStatusSpecified {
            get {
                return this.payPalAccountStatusFieldSpecified;
            }
            set {
                this.payPalAccountStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UserSubscription")]
        public EBaySubscriptionTypeCodeType[] UserSubscription {
            get {
                return this.userSubscriptionField;
            }
            set {
                this.userSubscriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SkypeID")]
        public string[] SkypeID {
            get {
                return this.skypeIDField;
            }
            set {
                this.skypeIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool MotorsDealer {
            get {
                return this.motorsDealerField;
            }
            set {
                this.motorsDealerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MotorsDealerSpecified {
            get {
                return this.motorsDealerFieldSpecified;
            }
            set {
                this.motorsDealerFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string BillingEmail {
            get {
                return this.billingEmailField;
            }
            set {
                this.billingEmailField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class VATDetailsType {
        
        private bool businessSellerField;
        
        private bool businessSellerFieldSpecified;
        
        private bool restrictedToBusinessField;
        
        private bool restrictedToBusinessFieldSpecified;
        
        private float vATPercentField;
        
        private bool vATPercentFieldSpecified;
        
        private string vATSiteField;
        
        private string vATIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool BusinessSeller {
            get {
                return this.businessSellerField;
            }
            set {
                this.businessSellerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BusinessSellerSpecified {
            get {
                return this.businessSellerFieldSpecified;
            }
            set {
                this.businessSellerFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool RestrictedToBusiness {
            get {
                return this.restrictedToBusinessField;
            }
            set {
                this.restrictedToBusinessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RestrictedToBusinessSpecified {
            get {
                return this.restrictedToBusinessFieldSpecified;
            }
            set {
                this.restrictedToBusinessFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public float VATPercent {
            get {
                return this.vATPercentField;
            }
            set {
                this.vATPercentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VATPercentSpecified {
            get {
                return this.vATPercentFieldSpecified;
            }
            set {
                this.vATPercentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string VATSite {
            get {
                return this.vATSiteField;
            }
            set {
                this.vATSiteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string VATID {
            get {
                return this.vATIDField;
            }
            set {
                this.vATIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class ValueRecommendationType {
        
        private string valueField;
        
        private RecommendationValidationRulesType validationRulesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public RecommendationValidationRulesType ValidationRules {
            get {
                return this.validationRulesField;
            }
            set {
                this.validationRulesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class VariationDetailsType {
        
        private int maxVariationsPerItemField;
        
        private bool maxVariationsPerItemFieldSpecified;
        
        private int maxNamesPerVariationSpecificsSetField;
        
        private bool maxNamesPerVariationSpecificsSetFieldSpecified;
        
        private int maxValuesPerVariationSpecificsSetNameField;
        
        private bool maxValuesPerVariationSpecificsSetNameFieldSpecified;
        
        private string detailVersionField;
        
        private System.DateTime updateTimeField;
        
        private bool updateTimeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int MaxVariationsPerItem {
            get {
                return this.maxVariationsPerItemField;
            }
            set {
                this.maxVariationsPerItemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxVariationsPerItemSpecified {
            get {
                return this.maxVariationsPerItemFieldSpecified;
            }
            set {
                this.maxVariationsPerItemFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int MaxNamesPerVariationSpecificsSet {
            get {
                return this.maxNamesPerVariationSpecificsSetField;
            }
            set {
                this.maxNamesPerVariationSpecificsSetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxNamesPerVariationSpecificsSetSpecified {
            get {
                return this.maxNamesPerVariationSpecificsSetFieldSpecified;
            }
            set {
                this.maxNamesPerVariationSpecificsSetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int MaxValuesPerVariationSpecificsSetName {
            get {
                return this.maxValuesPerVariationSpecificsSetNameField;
            }
            set {
                this.maxValuesPerVariationSpecificsSetNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxValuesPerVariationSpecificsSetNameSpecified {
            get {
                return this.maxValuesPerVariationSpecificsSetNameFieldSpecified;
            }
            set {
                this.maxValuesPerVariationSpecificsSetNameFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string DetailVersion {
            get {
                return this.detailVersionField;
            }
            set {
                this.detailVersionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.DateTime UpdateTime {
            get {
                return this.updateTimeField;
            }
            set {
                this.updateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpdateTimeSpecified {
            get {
                return this.updateTimeFieldSpecified;
            }
            set {
                this.updateTimeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class VariationProductListingDetailsType {
        
        private string iSBNField;
        
        private string uPCField;
        
        private string eANField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string ISBN {
            get {
                return this.iSBNField;
            }
            set {
                this.iSBNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string UPC {
            get {
                return this.uPCField;
            }
            set {
                this.uPCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string EAN {
            get {
                return this.eANField;
            }
            set {
                this.eANField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class VariationSpecificPictureSetType {
        
        private string variationSpecificValueField;
        
        private string[] pictureURLField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string VariationSpecificValue {
            get {
                return this.variationSpecificValueField;
            }
            set {
                this.variationSpecificValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PictureURL", DataType="anyURI")]
        public string[] PictureURL {
            get {
                return this.pictureURLField;
            }
            set {
                this.pictureURLField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class VariationType {
        
        private string sKUField;
        
        private AmountType startPriceField;
        
        private int quantityField;
        
        private bool quantityFieldSpecified;
        
        private NameValueListType[] variationSpecificsField;
        
        private int unitsAvailableField;
        
        private bool unitsAvailableFieldSpecified;
        
        private AmountType unitCostField;
        
        private SellingStatusType sellingStatusField;
        
        private string variationTitleField;
        
        private bool deleteField;
        
        private bool deleteFieldSpecified;
        
        private string privateNotesField;
        
        private VariationProductListingDetailsType variationProductListingDetailsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType StartPrice {
            get {
                return this.startPriceField;
            }
            set {
                this.startPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuantitySpecified {
            get {
                return this.quantityFieldSpecified;
            }
            set {
                this.quantityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("NameValueList", IsNullable=false)]
        public NameValueListType[] VariationSpecifics {
            get {
                return this.variationSpecificsField;
            }
            set {
                this.variationSpecificsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int UnitsAvailable {
            get {
                return this.unitsAvailableField;
            }
            set {
                this.unitsAvailableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UnitsAvailableSpecified {
            get {
                return this.unitsAvailableFieldSpecified;
            }
            set {
                this.unitsAvailableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public AmountType UnitCost {
            get {
                return this.unitCostField;
            }
            set {
                this.unitCostField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public SellingStatusType SellingStatus {
            get {
                return this.sellingStatusField;
            }
            set {
                this.sellingStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string VariationTitle {
            get {
                return this.variationTitleField;
            }
            set {
                this.variationTitleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool Delete {
            get {
                return this.deleteField;
            }
            set {
                this.deleteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeleteSpecified {
            get {
                return this.deleteFieldSpecified;
            }
            set {
                this.deleteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string PrivateNotes {
            get {
                return this.privateNotesField;
            }
            set {
                this.privateNotesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public VariationProductListingDetailsType VariationProductListingDetails {
            get {
                return this.variationProductListingDetailsField;
            }
            set {
                this.variationProductListingDetailsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class VariationsType {
        
        private VariationType[] variationField;
        
        private PicturesType[] picturesField;
        
        private NameValueListType[] variationSpecificsSetField;
        
        private ModifyNameType[] modifyNameListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Variation")]
        public VariationType[] Variation {
            get {
                return this.variationField;
            }
            set {
                this.variationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Pictures")]
        public PicturesType[] Pictures {
            get {
                return this.picturesField;
            }
            set {
                this.picturesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("NameValueList", IsNullable=false)]
        public NameValueListType[] VariationSpecificsSet {
            get {
                return this.variationSpecificsSetField;
            }
            set {
                this.variationSpecificsSetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute()]
        [System.Xml.Serialization.XmlArrayItemAttribute("ModifyName", IsNullable=false)]
        public ModifyNameType[] ModifyNameList {
            get {
                return this.modifyNameListField;
            }
            set {
                this.modifyNameListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class VeROReportItemType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class VerifiedUserRequirementsType {
        
        private bool verifiedUserField;
        
        private bool verifiedUserFieldSpecified;
        
        private int minimumFeedbackScoreField;
        
        private bool minimumFeedbackScoreFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool VerifiedUser {
            get {
                return this.verifiedUserField;
            }
            set {
                this.verifiedUserField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerifiedUserSpecified {
            get {
                return this.verifiedUserFieldSpecified;
            }
            set {
                this.verifiedUserFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int MinimumFeedbackScore {
            get {
                return this.minimumFeedbackScoreField;
            }
            set {
                this.minimumFeedbackScoreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinimumFeedbackScoreSpecified {
            get {
                return this.minimumFeedbackScoreFieldSpecified;
            }
            set {
                this.minimumFeedbackScoreFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class WarrantyDurationDetailsType {
        
        private string warrantyDurationOptionField;
        
        private string descriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string WarrantyDurationOption {
            get {
                return this.warrantyDurationOptionField;
            }
            set {
                this.warrantyDurationOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class WarrantyOfferedDetailsType {
        
        private string warrantyOfferedOptionField;
        
        private string descriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string WarrantyOfferedOption {
            get {
                return this.warrantyOfferedOptionField;
            }
            set {
                this.warrantyOfferedOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class WarrantyTypeDetailsType {
        
        private string warrantyTypeOptionField;
        
        private string descriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string WarrantyTypeOption {
            get {
                return this.warrantyTypeOptionField;
            }
            set {
                this.warrantyTypeOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public partial class FeedbackDetailType {
        
        private string commentTextField;
        
        private CommentTypeCodeType commentTypeField;
        
        private bool commentTypeFieldSpecified;
        
        private TradingRoleCodeType roleField;
        
        private bool roleFieldSpecified;
        
        private string orderLineItemIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string CommentText {
            get {
                return this.commentTextField;
            }
            set {
                this.commentTextField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public CommentTypeCodeType CommentType {
            get {
                return this.commentTypeField;
            }
            set {
                this.commentTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CommentTypeSpecified {
            get {
                return this.commentTypeFieldSpecified;
            }
            set {
                this.commentTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public TradingRoleCodeType Role {
            get {
                return this.roleField;
            }
            set {
                this.roleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RoleSpecified {
            get {
                return this.roleFieldSpecified;
            }
            set {
                this.roleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public string OrderLineItemID {
            get {
                return this.orderLineItemIDField;
            }
            set {
                this.orderLineItemIDField = value;
            }
        }
    }
}
