namespace eBayAPIManager.SellerProfilesManagementService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SellerProfilesManagementServiceSOAPBinding", Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    public partial class SellerProfilesManagementService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public SellerProfilesManagementService() {
            this.Url = "https://svcs.ebay.com/services/selling/v1/SellerProfilesManagementService";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.ebay.com/marketplace/selling/v1/services/addSellerProfile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("addSellerProfileResponse", Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
        public AddSellerProfileResponse addSellerProfile([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")] AddSellerProfileRequest addSellerProfileRequest) {
            object[] results = this.Invoke("addSellerProfile", new object[] {
                        addSellerProfileRequest});
            return ((AddSellerProfileResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.ebay.com/marketplace/selling/v1/services/setSellerProfile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("setSellerProfileResponse", Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
        public SetSellerProfileResponse setSellerProfile([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")] SetSellerProfileRequest setSellerProfileRequest) {
            object[] results = this.Invoke("setSellerProfile", new object[] {
                        setSellerProfileRequest});
            return ((SetSellerProfileResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.ebay.com/marketplace/selling/v1/services/getSellerProfiles", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("getSellerProfilesResponse", Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
        public GetSellerProfilesResponse getSellerProfiles([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")] GetSellerProfilesRequest getSellerProfilesRequest) {
            object[] results = this.Invoke("getSellerProfiles", new object[] {
                        getSellerProfilesRequest});
            return ((GetSellerProfilesResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.ebay.com/marketplace/selling/v1/services/removeProfile", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("removeProfileResponse", Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
        public RemoveProfileResponse removeProfile([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")] RemoveProfileRequest removeProfileRequest) {
            object[] results = this.Invoke("removeProfile", new object[] {
                        removeProfileRequest});
            return ((RemoveProfileResponse)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    public partial class AddSellerProfileRequest : BaseRequest {
        
        private PaymentProfile paymentProfileField;
        
        private ReturnPolicyProfile returnPolicyProfileField;
        
        private ShippingPolicyProfile shippingPolicyProfileField;
        
        /// <remarks/>
        public PaymentProfile paymentProfile {
            get {
                return this.paymentProfileField;
            }
            set {
                this.paymentProfileField = value;
            }
        }
        
        /// <remarks/>
        public ReturnPolicyProfile returnPolicyProfile {
            get {
                return this.returnPolicyProfileField;
            }
            set {
                this.returnPolicyProfileField = value;
            }
        }
        
        /// <remarks/>
        public ShippingPolicyProfile shippingPolicyProfile {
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
    public partial class SetSellerProfileRequest : BaseRequest {
        
        private PaymentProfile paymentProfileField;
        
        private ReturnPolicyProfile returnPolicyProfileField;
        
        private ShippingPolicyProfile shippingPolicyProfileField;
        
        /// <remarks/>
        public PaymentProfile paymentProfile {
            get {
                return this.paymentProfileField;
            }
            set {
                this.paymentProfileField = value;
            }
        }
        
        /// <remarks/>
        public ReturnPolicyProfile returnPolicyProfile {
            get {
                return this.returnPolicyProfileField;
            }
            set {
                this.returnPolicyProfileField = value;
            }
        }
        
        /// <remarks/>
        public ShippingPolicyProfile shippingPolicyProfile {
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
    public partial class GetSellerProfilesRequest : BaseRequest {
        
        private bool includeDetailsField;
        
        private bool includeDetailsFieldSpecified;
        
        private long[] profileIdField;
        
        /// <remarks/>
        public bool includeDetails {
            get {
                return this.includeDetailsField;
            }
            set {
                this.includeDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool includeDetailsSpecified {
            get {
                return this.includeDetailsFieldSpecified;
            }
            set {
                this.includeDetailsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("profileId")]
        public long[] profileId {
            get {
                return this.profileIdField;
            }
            set {
                this.profileIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    public partial class RemoveProfileRequest : BaseRequest {
        
        private long profileIdField;
        
        /// <remarks/>
        public long profileId {
            get {
                return this.profileIdField;
            }
            set {
                this.profileIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    public partial class AddSellerProfileResponse : BaseResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    public partial class SetSellerProfileResponse : BaseResponse {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    public partial class RemoveProfileResponse : BaseResponse {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddSellerProfileRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetSellerProfileRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSellerProfilesRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RemoveProfileRequest))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    public partial class BaseRequest {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AddSellerProfileResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SetSellerProfileResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSellerProfilesResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RemoveProfileResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RemoveSellerProfilesResponse))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    public partial class BaseResponse {
        
        private AckValue ackField;
        
        private ErrorData[] errorMessageField;
        
        /// <remarks/>
        public AckValue ack {
            get {
                return this.ackField;
            }
            set {
                this.ackField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("error", IsNullable=false)]
        public ErrorData[] errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    public partial class ErrorData {
        
        private ErrorSeverity severityField;
        
        private string messageField;
        
        /// <remarks/>
        public ErrorSeverity severity {
            get {
                return this.severityField;
            }
            set {
                this.severityField = value;
            }
        }
        
        /// <remarks/>
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    public enum ErrorSeverity {
        
        /// <remarks/>
        Error,
        
        /// <remarks/>
        Warning,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    public enum AckValue {
        
        /// <remarks/>
        Success,
        
        /// <remarks/>
        Failure,
        
        /// <remarks/>
        Warning,
        
        /// <remarks/>
        PartialFailure,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    public enum ProfileType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PAYMENT")]
        PaymentPolicyProfile,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RETURN_POLICY")]
        ReturnPolicyProfile,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SHIPPING")]
        ShippingPolicyProfile,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    public enum IsoCurrencyCode {
        
        /// <remarks/>
        AUD,
        
        /// <remarks/>
        CAD,
        
        /// <remarks/>
        CHF,
        
        /// <remarks/>
        CNY,
        
        /// <remarks/>
        EUR,
        
        /// <remarks/>
        GBP,
        
        /// <remarks/>
        HKD,
        
        /// <remarks/>
        INR,
        
        /// <remarks/>
        MYR,
        
        /// <remarks/>
        PHP,
        
        /// <remarks/>
        PLN,
        
        /// <remarks/>
        SEK,
        
        /// <remarks/>
        SGD,
        
        /// <remarks/>
        TWD,
        
        /// <remarks/>
        USD,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    public partial class ReturnPolicyInfo {
        
        private string refundOptionField;
        
        private string returnsWithinOptionField;
        
        private string returnsAcceptedOptionField;
        
        private string descriptionField;
        
        private string warrantyOfferedOptionField;
        
        private string warrantyTypeOptionField;
        
        private string warrantyDurationOptionField;
        
        private string shippingCostPaidByOptionField;
        
        private string restockingFeeValueField;
        
        private string holidayReturnsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string refundOption {
            get {
                return this.refundOptionField;
            }
            set {
                this.refundOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string returnsWithinOption {
            get {
                return this.returnsWithinOptionField;
            }
            set {
                this.returnsWithinOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string returnsAcceptedOption {
            get {
                return this.returnsAcceptedOptionField;
            }
            set {
                this.returnsAcceptedOptionField = value;
            }
        }
        
        /// <remarks/>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string warrantyOfferedOption {
            get {
                return this.warrantyOfferedOptionField;
            }
            set {
                this.warrantyOfferedOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string warrantyTypeOption {
            get {
                return this.warrantyTypeOptionField;
            }
            set {
                this.warrantyTypeOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string warrantyDurationOption {
            get {
                return this.warrantyDurationOptionField;
            }
            set {
                this.warrantyDurationOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string shippingCostPaidByOption {
            get {
                return this.shippingCostPaidByOptionField;
            }
            set {
                this.shippingCostPaidByOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string restockingFeeValue {
            get {
                return this.restockingFeeValueField;
            }
            set {
                this.restockingFeeValueField = value;
            }
        }
        
        /// <remarks/>
        public string holidayReturns {
            get {
                return this.holidayReturnsField;
            }
            set {
                this.holidayReturnsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/selling/v1/services")]
    public partial class SellerProfileResponseStatus {
    }
}
