/*
 * Defines the data exchanged with the NormeVel service: login and subscription responses, a client
 * metrics request, a customer record and one named client setting. Data lives in private fields
 * marked OptionalField and is read and written through DataMember properties. Each such setter
 * stores a value only when it differs from the current one, comparing value types with Equals and
 * strings or objects with ReferenceEquals, and then raises PropertyChanged with the property's
 * name. CustomerDOType and ClientSettingDOType also keep an ExtensionData bag for members no
 * property matches, and LoginResponse links to a CustomerDOType through Customer.
 */
namespace Main.NormeVel {
    
    public partial class LoginResponse {
        
        /// <summary>
        /// OptionalField lets a stream that lacks this field still deserialize: StatusCode is left
        /// at the enum's value 0 instead of the read failing. Every field below marked this way
        /// behaves the same, each keeping its type's default.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private STATUS_CODE StatusCodeField;
        
        /// <summary>
        /// Error text of a login; null when not set or absent from the stream.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;
        
        /// <summary>
        /// Reference to the customer record of a login; it stays null unless assigned or read from
        /// the stream, so code reading Customer must check for null before using its members.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private CustomerDOType CustomerField;
        
        /// <summary>
        /// DataMember takes the property's own name as the member name in the contract, so renaming
        /// StatusCode changes the name the other side must send and read.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public STATUS_CODE StatusCode {
            get {
                return this.StatusCodeField;
            }
            set {
                // Equals on a value type compares contents: assigning the code already held stores
                // nothing and raises no event, so listeners hear only real changes.
                if ((this.StatusCodeField.Equals(value) != true)) {
                    this.StatusCodeField = value;
                    // The event is raised after the field is stored, so a listener that reads
                    // StatusCode while handling it sees the new value.
                    this.RaisePropertyChanged("StatusCode");
                }
            }
        }
        
        /// <summary>
        /// ErrorMessage is independent of StatusCode: setting one neither clears nor checks the
        /// other.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                // Strings compare by reference, not by text: a different string instance with the
                // same characters, such as one built at run time, still counts as a change and
                // raises ErrorMessage, while null assigned over null raises nothing.
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true)) {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }
        
        /// <summary>
        /// The property type is CustomerDOType, so a login response carries the whole customer
        /// record, limits and subscription flags included, in one object.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CustomerDOType Customer {
            get {
                return this.CustomerField;
            }
            set {
                // Only replacing the whole object raises Customer; changing a member inside the
                // CustomerDOType it points to raises that object's own PropertyChanged instead,
                // not this one.
                if ((object.ReferenceEquals(this.CustomerField, value) != true)) {
                    this.CustomerField = value;
                    this.RaisePropertyChanged("Customer");
                }
            }
        }
    }
    
    public partial class GetSubscriptionResponse {
        
        /// <summary>
        /// Error text of a subscription request; a stream without it leaves ErrorMessage null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;
        
        /// <summary>
        /// Carries the same member name as LoginResponse.ErrorMessage, but the two are separate
        /// members of separate types and are set independently.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                // Same reference test as in LoginResponse: assigning the same instance twice
                // raises at most one event, on the first assignment.
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true)) {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }
    }
    
    public partial class SaveClientMetricsRequest {
        
        /// <summary>
        /// Numeric counters default to 0, so a counter the caller never sets reads as 0 and cannot
        /// be told apart from a counted zero.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumComputersField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumSitesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumProductsField;
        
        /// <summary>
        /// From here the listing, order and transaction counters are long, while the site, product,
        /// account and profile counters are int; a count above 2,147,483,647 fits only in the long
        /// ones.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumInventoryProductsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumListingsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumActiveListingsField;
        
        /// <summary>
        /// NumWLScheduledistings and NumeBayScheduledistings are used as spelled: the contract name
        /// follows the property name, so changing the spelling on one side only would stop the
        /// value from being matched.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumWLScheduledistingsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumeBayScheduledistingsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumListingsWithLogoField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumListingsWithVariationsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumListingsWithCompatibilitiesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumListingsWithBestOfferField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumTransactionsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumOrdersField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumCategoriesUsedField;
        
        /// <summary>
        /// Sale amounts are decimal so currency sums stay exact: 0.10 + 0.20 gives 0.30, where
        /// double gives 0.30000000000000004. Each currency has a SaleAmount and NumOrders pair, in
        /// the order USD, CAD, AUD, GBP, EUR.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal SaleAmount_USDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumOrders_USDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal SaleAmount_CADField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumOrders_CADField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal SaleAmount_AUDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumOrders_AUDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal SaleAmount_GBPField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumOrders_GBPField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal SaleAmount_EURField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long NumOrders_EURField;
        
        /// <summary>
        /// The two string fields here default to null, unlike the numeric counters around them,
        /// which default to 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DBConnectionStringField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SQLServerPropertiesField;
        
        /// <summary>
        /// The account, custom field, template, rule, consignor and profile counts from this point
        /// on are all int.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumTwitterAccountsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumFacebookAccountsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumProductCustomFieldsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumAdTemplatesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumAutomationRulesDefinedField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumUniqueListingsWithPendingAutomationRuleField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumConsignorsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumConsignorPoliciesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumListingsWithConsignorField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumPaymentProfilesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumShippingProfilesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int NumReturnPolicyProfilesField;
        
        /// <summary>
        /// DBSizeInMB is an int; the type does no unit conversion, so the caller supplies the size
        /// already as a whole number of megabytes.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DBSizeInMBField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumComputers {
            get {
                return this.NumComputersField;
            }
            set {
                // Example: with NumComputers at 2, setting 2 returns without an event; setting 3
                // stores 3 and raises NumComputers once.
                if ((this.NumComputersField.Equals(value) != true)) {
                    this.NumComputersField = value;
                    this.RaisePropertyChanged("NumComputers");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumSites {
            get {
                return this.NumSitesField;
            }
            set {
                // NumSites and NumProducts are int like NumComputers; a long count cannot be
                // assigned to them without an explicit cast.
                if ((this.NumSitesField.Equals(value) != true)) {
                    this.NumSitesField = value;
                    this.RaisePropertyChanged("NumSites");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumProducts {
            get {
                return this.NumProductsField;
            }
            set {
                if ((this.NumProductsField.Equals(value) != true)) {
                    this.NumProductsField = value;
                    this.RaisePropertyChanged("NumProducts");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumInventoryProducts {
            get {
                return this.NumInventoryProductsField;
            }
            set {
                // long.Equals compares the 64-bit values, so 5,000,000,000 over 5,000,000,000
                // raises nothing, a value none of the int properties could hold.
                if ((this.NumInventoryProductsField.Equals(value) != true)) {
                    this.NumInventoryProductsField = value;
                    this.RaisePropertyChanged("NumInventoryProducts");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumListings {
            get {
                return this.NumListingsField;
            }
            set {
                // NumListings and NumActiveListings are separate counters; nothing here keeps
                // NumActiveListings at or below NumListings.
                if ((this.NumListingsField.Equals(value) != true)) {
                    this.NumListingsField = value;
                    this.RaisePropertyChanged("NumListings");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumActiveListings {
            get {
                return this.NumActiveListingsField;
            }
            set {
                if ((this.NumActiveListingsField.Equals(value) != true)) {
                    this.NumActiveListingsField = value;
                    this.RaisePropertyChanged("NumActiveListings");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumWLScheduledistings {
            get {
                return this.NumWLScheduledistingsField;
            }
            set {
                if ((this.NumWLScheduledistingsField.Equals(value) != true)) {
                    this.NumWLScheduledistingsField = value;
                    this.RaisePropertyChanged("NumWLScheduledistings");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumeBayScheduledistings {
            get {
                return this.NumeBayScheduledistingsField;
            }
            set {
                if ((this.NumeBayScheduledistingsField.Equals(value) != true)) {
                    this.NumeBayScheduledistingsField = value;
                    this.RaisePropertyChanged("NumeBayScheduledistings");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumListingsWithLogo {
            get {
                return this.NumListingsWithLogoField;
            }
            set {
                if ((this.NumListingsWithLogoField.Equals(value) != true)) {
                    this.NumListingsWithLogoField = value;
                    this.RaisePropertyChanged("NumListingsWithLogo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumListingsWithVariations {
            get {
                return this.NumListingsWithVariationsField;
            }
            set {
                // The NumListingsWith counters for logo, variations, compatibilities and best
                // offer are each stored on their own; nothing here relates them to NumListings or
                // to each other.
                if ((this.NumListingsWithVariationsField.Equals(value) != true)) {
                    this.NumListingsWithVariationsField = value;
                    this.RaisePropertyChanged("NumListingsWithVariations");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumListingsWithCompatibilities {
            get {
                return this.NumListingsWithCompatibilitiesField;
            }
            set {
                if ((this.NumListingsWithCompatibilitiesField.Equals(value) != true)) {
                    this.NumListingsWithCompatibilitiesField = value;
                    this.RaisePropertyChanged("NumListingsWithCompatibilities");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumListingsWithBestOffer {
            get {
                return this.NumListingsWithBestOfferField;
            }
            set {
                if ((this.NumListingsWithBestOfferField.Equals(value) != true)) {
                    this.NumListingsWithBestOfferField = value;
                    this.RaisePropertyChanged("NumListingsWithBestOffer");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumTransactions {
            get {
                return this.NumTransactionsField;
            }
            set {
                // NumTransactions and NumOrders are kept apart; nothing here derives one from the
                // other.
                if ((this.NumTransactionsField.Equals(value) != true)) {
                    this.NumTransactionsField = value;
                    this.RaisePropertyChanged("NumTransactions");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumOrders {
            get {
                return this.NumOrdersField;
            }
            set {
                // The event name passed is a fixed string; renaming the property without changing
                // this string would leave bindings to the new name without notices.
                if ((this.NumOrdersField.Equals(value) != true)) {
                    this.NumOrdersField = value;
                    this.RaisePropertyChanged("NumOrders");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumCategoriesUsed {
            get {
                return this.NumCategoriesUsedField;
            }
            set {
                if ((this.NumCategoriesUsedField.Equals(value) != true)) {
                    this.NumCategoriesUsedField = value;
                    this.RaisePropertyChanged("NumCategoriesUsed");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal SaleAmount_USD {
            get {
                return this.SaleAmount_USDField;
            }
            set {
                // decimal.Equals ignores scale: with 5.0m stored, setting 5.00m counts as equal,
                // so the field keeps 5.0m and no event fires; the stored scale can differ from the
                // last value assigned.
                if ((this.SaleAmount_USDField.Equals(value) != true)) {
                    this.SaleAmount_USDField = value;
                    this.RaisePropertyChanged("SaleAmount_USD");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumOrders_USD {
            // The per-currency order counts are separate from NumOrders, and nothing here checks
            // that NumOrders_USD through NumOrders_EUR add up to it.
            get {
                return this.NumOrders_USDField;
            }
            set {
                if ((this.NumOrders_USDField.Equals(value) != true)) {
                    this.NumOrders_USDField = value;
                    this.RaisePropertyChanged("NumOrders_USD");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal SaleAmount_CAD {
            get {
                return this.SaleAmount_CADField;
            }
            set {
                if ((this.SaleAmount_CADField.Equals(value) != true)) {
                    this.SaleAmount_CADField = value;
                    this.RaisePropertyChanged("SaleAmount_CAD");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumOrders_CAD {
            get {
                return this.NumOrders_CADField;
            }
            set {
                if ((this.NumOrders_CADField.Equals(value) != true)) {
                    this.NumOrders_CADField = value;
                    this.RaisePropertyChanged("NumOrders_CAD");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal SaleAmount_AUD {
            get {
                return this.SaleAmount_AUDField;
            }
            set {
                // decimal keeps 28 to 29 significant digits; a sum past decimal.MaxValue throws
                // OverflowException where it is computed, before it reaches this setter.
                if ((this.SaleAmount_AUDField.Equals(value) != true)) {
                    this.SaleAmount_AUDField = value;
                    this.RaisePropertyChanged("SaleAmount_AUD");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumOrders_AUD {
            get {
                return this.NumOrders_AUDField;
            }
            set {
                if ((this.NumOrders_AUDField.Equals(value) != true)) {
                    this.NumOrders_AUDField = value;
                    this.RaisePropertyChanged("NumOrders_AUD");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal SaleAmount_GBP {
            get {
                return this.SaleAmount_GBPField;
            }
            set {
                if ((this.SaleAmount_GBPField.Equals(value) != true)) {
                    this.SaleAmount_GBPField = value;
                    this.RaisePropertyChanged("SaleAmount_GBP");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumOrders_GBP {
            get {
                return this.NumOrders_GBPField;
            }
            set {
                if ((this.NumOrders_GBPField.Equals(value) != true)) {
                    this.NumOrders_GBPField = value;
                    this.RaisePropertyChanged("NumOrders_GBP");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal SaleAmount_EUR {
            get {
                return this.SaleAmount_EURField;
            }
            set {
                if ((this.SaleAmount_EURField.Equals(value) != true)) {
                    this.SaleAmount_EURField = value;
                    this.RaisePropertyChanged("SaleAmount_EUR");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long NumOrders_EUR {
            get {
                return this.NumOrders_EURField;
            }
            set {
                if ((this.NumOrders_EURField.Equals(value) != true)) {
                    this.NumOrders_EURField = value;
                    this.RaisePropertyChanged("NumOrders_EUR");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DBConnectionString {
            get {
                return this.DBConnectionStringField;
            }
            set {
                // A connection string rebuilt with the same text is a new instance, so it is
                // stored again and raises DBConnectionString.
                if ((object.ReferenceEquals(this.DBConnectionStringField, value) != true)) {
                    this.DBConnectionStringField = value;
                    this.RaisePropertyChanged("DBConnectionString");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SQLServerProperties {
            get {
                return this.SQLServerPropertiesField;
            }
            set {
                // Free text like DBConnectionString; the reference test means a freshly built
                // string raises SQLServerProperties even when its text is unchanged.
                if ((object.ReferenceEquals(this.SQLServerPropertiesField, value) != true)) {
                    this.SQLServerPropertiesField = value;
                    this.RaisePropertyChanged("SQLServerProperties");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumTwitterAccounts {
            get {
                return this.NumTwitterAccountsField;
            }
            set {
                if ((this.NumTwitterAccountsField.Equals(value) != true)) {
                    this.NumTwitterAccountsField = value;
                    this.RaisePropertyChanged("NumTwitterAccounts");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumFacebookAccounts {
            get {
                return this.NumFacebookAccountsField;
            }
            set {
                if ((this.NumFacebookAccountsField.Equals(value) != true)) {
                    this.NumFacebookAccountsField = value;
                    this.RaisePropertyChanged("NumFacebookAccounts");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumProductCustomFields {
            get {
                return this.NumProductCustomFieldsField;
            }
            set {
                if ((this.NumProductCustomFieldsField.Equals(value) != true)) {
                    this.NumProductCustomFieldsField = value;
                    this.RaisePropertyChanged("NumProductCustomFields");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumAdTemplates {
            get {
                return this.NumAdTemplatesField;
            }
            set {
                if ((this.NumAdTemplatesField.Equals(value) != true)) {
                    this.NumAdTemplatesField = value;
                    this.RaisePropertyChanged("NumAdTemplates");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumAutomationRulesDefined {
            get {
                return this.NumAutomationRulesDefinedField;
            }
            set {
                if ((this.NumAutomationRulesDefinedField.Equals(value) != true)) {
                    this.NumAutomationRulesDefinedField = value;
                    this.RaisePropertyChanged("NumAutomationRulesDefined");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumUniqueListingsWithPendingAutomationRule {
            get {
                return this.NumUniqueListingsWithPendingAutomationRuleField;
            }
            set {
                if ((this.NumUniqueListingsWithPendingAutomationRuleField.Equals(value) != true)) {
                    this.NumUniqueListingsWithPendingAutomationRuleField = value;
                    this.RaisePropertyChanged("NumUniqueListingsWithPendingAutomationRule");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumConsignors {
            get {
                return this.NumConsignorsField;
            }
            set {
                // NumConsignors, NumConsignorPolicies and NumListingsWithConsignor are independent
                // ints; the type does not tie policies or listings to the consignor count.
                if ((this.NumConsignorsField.Equals(value) != true)) {
                    this.NumConsignorsField = value;
                    this.RaisePropertyChanged("NumConsignors");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumConsignorPolicies {
            get {
                return this.NumConsignorPoliciesField;
            }
            set {
                if ((this.NumConsignorPoliciesField.Equals(value) != true)) {
                    this.NumConsignorPoliciesField = value;
                    this.RaisePropertyChanged("NumConsignorPolicies");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumListingsWithConsignor {
            get {
                return this.NumListingsWithConsignorField;
            }
            set {
                if ((this.NumListingsWithConsignorField.Equals(value) != true)) {
                    this.NumListingsWithConsignorField = value;
                    this.RaisePropertyChanged("NumListingsWithConsignor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumPaymentProfiles {
            get {
                return this.NumPaymentProfilesField;
            }
            set {
                // Payment, shipping and return policy profile counts are separate ints, one per
                // profile kind, each with its own event name.
                if ((this.NumPaymentProfilesField.Equals(value) != true)) {
                    this.NumPaymentProfilesField = value;
                    this.RaisePropertyChanged("NumPaymentProfiles");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumShippingProfiles {
            get {
                return this.NumShippingProfilesField;
            }
            set {
                if ((this.NumShippingProfilesField.Equals(value) != true)) {
                    this.NumShippingProfilesField = value;
                    this.RaisePropertyChanged("NumShippingProfiles");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int NumReturnPolicyProfiles {
            get {
                return this.NumReturnPolicyProfilesField;
            }
            set {
                if ((this.NumReturnPolicyProfilesField.Equals(value) != true)) {
                    this.NumReturnPolicyProfilesField = value;
                    this.RaisePropertyChanged("NumReturnPolicyProfiles");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DBSizeInMB {
            get {
                return this.DBSizeInMBField;
            }
            set {
                // Last member of the request; nothing here checks that counters are non-negative,
                // so a negative size is stored and raised like any other change.
                if ((this.DBSizeInMBField.Equals(value) != true)) {
                    this.DBSizeInMBField = value;
                    this.RaisePropertyChanged("DBSizeInMB");
                }
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3752.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/NormeVel")]
    public partial class CustomerDOType : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized excludes the extension bag when the object is serialized field by field
        /// under its Serializable attribute.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Every data field here is OptionalField: a stream that lacks one leaves its type's
        /// default, for example 0 for CustomerId, null for the strings and false for the flags.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long CustomerIdField;
        
        /// <summary>
        /// The name parts are separate strings; nothing here joins them or requires MiddleInitial
        /// to be one character.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MiddleInitialField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailAddressField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CompanyNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TelephoneNumberField;
        
        /// <summary>
        /// UserId is a string, separate from the long CustomerId; NormeVelManager.LoginToWLAccount
        /// likewise takes both a user id string and a long customer id.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserIdField;
        
        /// <summary>
        /// Status, SubscriptionLevel and BillingMethod are enums; when absent they hold the enum
        /// value 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private AccountStatusEnum StatusField;
        
        /// <summary>
        /// bool flags default to false when absent, so a missing flag reads the same as one sent as
        /// false.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsGrantedFreeSubsForLifeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsReferralAccountOnlyField;
        
        /// <summary>
        /// Limits are plain ints; nothing in this type enforces them or treats any value, 0
        /// included, as unlimited, and a missing limit reads as 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxNbrOfActiveListingsAllowedField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxNbrOfListingsAllowedField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxNbrOfPostsAllowedField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxNbrOfTweetsAllowedField;
        
        /// <summary>
        /// The dates are not nullable: a missing one reads as DateTime.MinValue, not null, so
        /// callers that test for no date must compare with MinValue.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateCreatedField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime BillingStartDateField;
        
        /// <summary>
        /// Each HasSubscribedFor flag is an independent bool; the record holds any mix of them, and
        /// SubscriptionLevel is stored apart from them.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasSubscribedForWLDesktopSolutionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasSubscribedForFBIntegrationField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasSubscribedForTWIntegrationField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasSubscribedForDataExportField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasSubscribedForNoLogoField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private SubscriptionLevelEnum SubscriptionLevelField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private BillingMethodEnum BillingMethodField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int BillingPlanIDField;
        
        /// <summary>
        /// MaxNbrOfSitesAllowed and MaxNbrOfeBayAccountsAllowed sit after the billing fields but
        /// are limits like the MaxNbrOf fields above, with the same default of 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxNbrOfSitesAllowedField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxNbrOfeBayAccountsAllowedField;
        
        /// <summary>
        /// During deserialization a data contract reader puts members that match no property here
        /// into ExtensionData, and writing the object out again sends them back, so data from a
        /// newer contract survives a read and write. Browsable(false) hides it from property grids.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                // Unlike the data members, this setter stores without comparing and raises no
                // PropertyChanged.
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long CustomerId {
            get {
                return this.CustomerIdField;
            }
            set {
                // Example: with CustomerId at 42, setting 42 is silent; setting 43 stores 43 and
                // raises CustomerId.
                if ((this.CustomerIdField.Equals(value) != true)) {
                    this.CustomerIdField = value;
                    this.RaisePropertyChanged("CustomerId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                // Reference test: a name read from a new stream is a new instance, so assigning it
                // raises FirstName even when the text is unchanged.
                if ((object.ReferenceEquals(this.FirstNameField, value) != true)) {
                    this.FirstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MiddleInitial {
            get {
                return this.MiddleInitialField;
            }
            set {
                if ((object.ReferenceEquals(this.MiddleInitialField, value) != true)) {
                    this.MiddleInitialField = value;
                    this.RaisePropertyChanged("MiddleInitial");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LastNameField, value) != true)) {
                    this.LastNameField = value;
                    this.RaisePropertyChanged("LastName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EmailAddress {
            get {
                return this.EmailAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailAddressField, value) != true)) {
                    this.EmailAddressField = value;
                    this.RaisePropertyChanged("EmailAddress");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyName {
            get {
                return this.CompanyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyNameField, value) != true)) {
                    this.CompanyNameField = value;
                    this.RaisePropertyChanged("CompanyName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TelephoneNumber {
            get {
                return this.TelephoneNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.TelephoneNumberField, value) != true)) {
                    this.TelephoneNumberField = value;
                    this.RaisePropertyChanged("TelephoneNumber");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserId {
            get {
                return this.UserIdField;
            }
            set {
                if ((object.ReferenceEquals(this.UserIdField, value) != true)) {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public AccountStatusEnum Status {
            get {
                return this.StatusField;
            }
            set {
                // Enum Equals compares the underlying value, so assigning the member already held
                // raises nothing; an int cast to the enum with the same value also counts as
                // equal.
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsGrantedFreeSubsForLife {
            get {
                return this.IsGrantedFreeSubsForLifeField;
            }
            set {
                // A flag raises only when it flips: true over true is silent, false over true
                // stores false and raises IsGrantedFreeSubsForLife.
                if ((this.IsGrantedFreeSubsForLifeField.Equals(value) != true)) {
                    this.IsGrantedFreeSubsForLifeField = value;
                    this.RaisePropertyChanged("IsGrantedFreeSubsForLife");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsReferralAccountOnly {
            get {
                return this.IsReferralAccountOnlyField;
            }
            set {
                if ((this.IsReferralAccountOnlyField.Equals(value) != true)) {
                    this.IsReferralAccountOnlyField = value;
                    this.RaisePropertyChanged("IsReferralAccountOnly");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxNbrOfActiveListingsAllowed {
            get {
                return this.MaxNbrOfActiveListingsAllowedField;
            }
            set {
                // No range check: a negative limit is stored and raised like any other change.
                if ((this.MaxNbrOfActiveListingsAllowedField.Equals(value) != true)) {
                    this.MaxNbrOfActiveListingsAllowedField = value;
                    this.RaisePropertyChanged("MaxNbrOfActiveListingsAllowed");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxNbrOfListingsAllowed {
            get {
                return this.MaxNbrOfListingsAllowedField;
            }
            set {
                // MaxNbrOfListingsAllowed and MaxNbrOfActiveListingsAllowed are separate; nothing
                // here keeps the active limit at or below the total one.
                if ((this.MaxNbrOfListingsAllowedField.Equals(value) != true)) {
                    this.MaxNbrOfListingsAllowedField = value;
                    this.RaisePropertyChanged("MaxNbrOfListingsAllowed");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxNbrOfPostsAllowed {
            get {
                return this.MaxNbrOfPostsAllowedField;
            }
            set {
                if ((this.MaxNbrOfPostsAllowedField.Equals(value) != true)) {
                    this.MaxNbrOfPostsAllowedField = value;
                    this.RaisePropertyChanged("MaxNbrOfPostsAllowed");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxNbrOfTweetsAllowed {
            get {
                return this.MaxNbrOfTweetsAllowedField;
            }
            set {
                if ((this.MaxNbrOfTweetsAllowedField.Equals(value) != true)) {
                    this.MaxNbrOfTweetsAllowedField = value;
                    this.RaisePropertyChanged("MaxNbrOfTweetsAllowed");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateCreated {
            get {
                return this.DateCreatedField;
            }
            set {
                // DateTime.Equals compares ticks only and ignores Kind: a UTC value with the same
                // ticks as a stored Local one counts as equal, so the field keeps the old Kind and
                // no event fires.
                if ((this.DateCreatedField.Equals(value) != true)) {
                    this.DateCreatedField = value;
                    this.RaisePropertyChanged("DateCreated");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime BillingStartDate {
            get {
                return this.BillingStartDateField;
            }
            set {
                // A value that differs by a single tick, 100 nanoseconds, counts as a change and
                // raises BillingStartDate.
                if ((this.BillingStartDateField.Equals(value) != true)) {
                    this.BillingStartDateField = value;
                    this.RaisePropertyChanged("BillingStartDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasSubscribedForWLDesktopSolution {
            get {
                return this.HasSubscribedForWLDesktopSolutionField;
            }
            set {
                if ((this.HasSubscribedForWLDesktopSolutionField.Equals(value) != true)) {
                    this.HasSubscribedForWLDesktopSolutionField = value;
                    this.RaisePropertyChanged("HasSubscribedForWLDesktopSolution");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasSubscribedForFBIntegration {
            get {
                return this.HasSubscribedForFBIntegrationField;
            }
            set {
                if ((this.HasSubscribedForFBIntegrationField.Equals(value) != true)) {
                    this.HasSubscribedForFBIntegrationField = value;
                    this.RaisePropertyChanged("HasSubscribedForFBIntegration");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasSubscribedForTWIntegration {
            get {
                return this.HasSubscribedForTWIntegrationField;
            }
            set {
                if ((this.HasSubscribedForTWIntegrationField.Equals(value) != true)) {
                    this.HasSubscribedForTWIntegrationField = value;
                    this.RaisePropertyChanged("HasSubscribedForTWIntegration");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasSubscribedForDataExport {
            get {
                return this.HasSubscribedForDataExportField;
            }
            set {
                if ((this.HasSubscribedForDataExportField.Equals(value) != true)) {
                    this.HasSubscribedForDataExportField = value;
                    this.RaisePropertyChanged("HasSubscribedForDataExport");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasSubscribedForNoLogo {
            get {
                return this.HasSubscribedForNoLogoField;
            }
            set {
                if ((this.HasSubscribedForNoLogoField.Equals(value) != true)) {
                    this.HasSubscribedForNoLogoField = value;
                    this.RaisePropertyChanged("HasSubscribedForNoLogo");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public SubscriptionLevelEnum SubscriptionLevel {
            get {
                return this.SubscriptionLevelField;
            }
            set {
                // SubscriptionLevel raises only on a different enum value; the type draws no link
                // between it, BillingMethod and the HasSubscribedFor flags.
                if ((this.SubscriptionLevelField.Equals(value) != true)) {
                    this.SubscriptionLevelField = value;
                    this.RaisePropertyChanged("SubscriptionLevel");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public BillingMethodEnum BillingMethod {
            get {
                return this.BillingMethodField;
            }
            set {
                // BillingMethod is an enum, while MainNonUIConstantsType keeps billing method
                // names as the strings BasedOnActiveListings and BasedOnSubscriptionLevel; nothing
                // here converts between the two forms.
                if ((this.BillingMethodField.Equals(value) != true)) {
                    this.BillingMethodField = value;
                    this.RaisePropertyChanged("BillingMethod");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int BillingPlanID {
            get {
                return this.BillingPlanIDField;
            }
            set {
                // BillingPlanID is a plain int compared with Equals; 0 is both the default and a
                // value that can be set, so the two cannot be told apart.
                if ((this.BillingPlanIDField.Equals(value) != true)) {
                    this.BillingPlanIDField = value;
                    this.RaisePropertyChanged("BillingPlanID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxNbrOfSitesAllowed {
            get {
                return this.MaxNbrOfSitesAllowedField;
            }
            set {
                if ((this.MaxNbrOfSitesAllowedField.Equals(value) != true)) {
                    this.MaxNbrOfSitesAllowedField = value;
                    this.RaisePropertyChanged("MaxNbrOfSitesAllowed");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxNbrOfeBayAccountsAllowed {
            get {
                return this.MaxNbrOfeBayAccountsAllowedField;
            }
            set {
                // Last data member of the customer record; the store-then-notify order means
                // listeners see the new value.
                if ((this.MaxNbrOfeBayAccountsAllowedField.Equals(value) != true)) {
                    this.MaxNbrOfeBayAccountsAllowedField = value;
                    this.RaisePropertyChanged("MaxNbrOfeBayAccountsAllowed");
                }
            }
        }
        
        /// <summary>
        /// Listeners attach here, for example a binding; with none attached, RaisePropertyChanged
        /// does nothing and setters only store the value.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The handler is read once into a local, so a listener removed on another thread
            // between the null check and the call cannot leave a null delegate to invoke.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // Listeners run synchronously on the setter's thread in the order they were added;
                // an exception from one skips the rest and leaves the setter after the field has
                // already changed.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3752.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/NormeVel")]
    public partial class ClientSettingDOType : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// As in CustomerDOType, NonSerialized keeps the extension bag out of field-by-field
        /// serialization.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// A setting is a name and a value, both strings; either reads as null when absent from the
        /// stream, and nothing here requires names to be unique across settings.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SettingNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SettingValueField;
        
        /// <summary>
        /// Holds members that match neither SettingName nor SettingValue, so a setting with more
        /// members than these two keeps them across a read and write.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SettingName {
            get {
                return this.SettingNameField;
            }
            set {
                // Reference test on the name: the same instance assigned again is silent, while
                // equal text in a new instance raises SettingName.
                if ((object.ReferenceEquals(this.SettingNameField, value) != true)) {
                    this.SettingNameField = value;
                    this.RaisePropertyChanged("SettingName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SettingValue {
            get {
                return this.SettingValueField;
            }
            set {
                // The value is kept as text; any conversion to a number or flag is up to the
                // reader of the setting.
                if ((object.ReferenceEquals(this.SettingValueField, value) != true)) {
                    this.SettingValueField = value;
                    this.RaisePropertyChanged("SettingValue");
                }
            }
        }
        
        /// <summary>
        /// Separate from CustomerDOType's event; each object raises only for its own two data
        /// members.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Copy to a local before the null check, so a listener removed concurrently cannot
            // turn the call into a null invoke.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // The sender is this object and the event's PropertyName is the string passed,
                // SettingName or SettingValue.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
