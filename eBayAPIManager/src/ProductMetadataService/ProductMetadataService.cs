namespace eBayAPIManager.ProductMetadataService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ProductMetadataServiceSOAPBinding", Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class ProductMetadataService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public ProductMetadataService() {
            this.Url = "http://svcs.ebay.com/services/marketplacecatalog/ProductMetadataService/v1";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.ebay.com/marketplace/marketplacecatalog/v1/services/getCompatibilitySearchNames", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("getCompatibilitySearchNamesResponse", Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
        public GetProductSearchNamesResponse getCompatibilitySearchNames([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")] GetCompatibilitySearchNamesRequest getCompatibilitySearchNamesRequest) {
            object[] results = this.Invoke("getCompatibilitySearchNames", new object[] {
                        getCompatibilitySearchNamesRequest});
            return ((GetProductSearchNamesResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.ebay.com/marketplace/marketplacecatalog/v1/services/getCompatibilitySearchValuesBulk", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("getCompatibilitySearchValuesBulkResponse", Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
        public GetCompatibilitySearchValuesBulkResponse getCompatibilitySearchValuesBulk([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")] GetProductSearchValuesBulkRequest getCompatibilitySearchValuesBulkRequest) {
            object[] results = this.Invoke("getCompatibilitySearchValuesBulk", new object[] {
                        getCompatibilitySearchValuesBulkRequest});
            return ((GetCompatibilitySearchValuesBulkResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.ebay.com/marketplace/marketplacecatalog/v1/services/getProductSearchNames", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("getProductSearchNamesResponse", Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
        public GetProductSearchNamesResponse getProductSearchNames([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")] GetProductSearchNamesRequest getProductSearchNamesRequest) {
            object[] results = this.Invoke("getProductSearchNames", new object[] {
                        getProductSearchNamesRequest});
            return ((GetProductSearchNamesResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.ebay.com/marketplace/marketplacecatalog/v1/services/getCompatibilitySearchDataVersion", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("getCompatibilitySearchDataVersionResponse", Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
        public GetProductSearchDataVersionResponse getCompatibilitySearchDataVersion([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")] GetProductSearchDataVersionRequest getCompatibilitySearchDataVersionRequest) {
            object[] results = this.Invoke("getCompatibilitySearchDataVersion", new object[] {
                        getCompatibilitySearchDataVersionRequest});
            return ((GetProductSearchDataVersionResponse)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class GetCompatibilitySearchNamesRequest : BaseServiceRequest {
        
        private string categoryIdField;
        
        private string[] datasetField;
        
        /// <remarks/>
        public string categoryId {
            get {
                return this.categoryIdField;
            }
            set {
                this.categoryIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dataset", DataType="token")]
        public string[] dataset {
            get {
                return this.datasetField;
            }
            set {
                this.datasetField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class GetProductSearchNamesRequest : BaseServiceRequest {
        
        private string categoryIdField;
        
        private string[] datasetField;
        
        /// <remarks/>
        public string categoryId {
            get {
                return this.categoryIdField;
            }
            set {
                this.categoryIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("dataset", DataType="token")]
        public string[] dataset {
            get {
                return this.datasetField;
            }
            set {
                this.datasetField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class GetProductSearchNamesResponse : BaseServiceResponse {
        
        private Properties[] propertiesField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("properties")]
        public Properties[] properties {
            get {
                return this.propertiesField;
            }
            set {
                this.propertiesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class Properties {
        
        private PropertyNameDetails[] propertyNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("propertyName")]
        public PropertyNameDetails[] propertyName {
            get {
                return this.propertyNameField;
            }
            set {
                this.propertyNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class PropertyNameDetails {
        
        private string propertyNameField;
        
        private string propertyDisplayNameField;
        
        private PropertyNameMetadata propertyNameMetadataField;
        
        /// <remarks/>
        public string propertyName {
            get {
                return this.propertyNameField;
            }
            set {
                this.propertyNameField = value;
            }
        }
        
        /// <remarks/>
        public string propertyDisplayName {
            get {
                return this.propertyDisplayNameField;
            }
            set {
                this.propertyDisplayNameField = value;
            }
        }
        
        /// <remarks/>
        public PropertyNameMetadata propertyNameMetadata {
            get {
                return this.propertyNameMetadataField;
            }
            set {
                this.propertyNameMetadataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class PropertyNameMetadata {
        
        private int displaySequenceField;
        
        /// <remarks/>
        public int displaySequence {
            get {
                return this.displaySequenceField;
            }
            set {
                this.displaySequenceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class GetProductSearchValuesBulkRequest : BaseServiceRequest {
        
        private string categoryIdField;
        
        private string[] propertyNameField;
        
        /// <remarks/>
        public string categoryId {
            get {
                return this.categoryIdField;
            }
            set {
                this.categoryIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("propertyName")]
        public string[] propertyName {
            get {
                return this.propertyNameField;
            }
            set {
                this.propertyNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class GetCompatibilitySearchValuesBulkResponse : BaseServiceResponse {
        
        private PropertyValuesTree propertyValuesTreeField;
        
        /// <remarks/>
        public PropertyValuesTree propertyValuesTree {
            get {
                return this.propertyValuesTreeField;
            }
            set {
                this.propertyValuesTreeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class PropertyValuesTree {
        
        private PropertyNameValue[] childPropertyNameValueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("childPropertyNameValue")]
        public PropertyNameValue[] childPropertyNameValue {
            get {
                return this.childPropertyNameValueField;
            }
            set {
                this.childPropertyNameValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class PropertyNameValue {
        
        private string propertyNameField;
        
        private Value valueField;
        
        private PropertyNameValue[] childPropertyNameValueField;
        
        /// <remarks/>
        public string propertyName {
            get {
                return this.propertyNameField;
            }
            set {
                this.propertyNameField = value;
            }
        }
        
        /// <remarks/>
        public Value value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("childPropertyNameValue")]
        public PropertyNameValue[] childPropertyNameValue {
            get {
                return this.childPropertyNameValueField;
            }
            set {
                this.childPropertyNameValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class Value {
        
        private object itemField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("text", typeof(StringValue))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class StringValue {
        
        private string valueField;
        
        /// <remarks/>
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class GetProductSearchDataVersionRequest : BaseServiceRequest {
        
        private string categoryIdField;
        
        /// <remarks/>
        public string categoryId {
            get {
                return this.categoryIdField;
            }
            set {
                this.categoryIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class GetProductSearchDataVersionResponse : BaseServiceResponse {
        
        private DataVersionDetails namesDetailsField;
        
        private DataVersionDetails valueDetailsField;
        
        /// <remarks/>
        public DataVersionDetails namesDetails {
            get {
                return this.namesDetailsField;
            }
            set {
                this.namesDetailsField = value;
            }
        }
        
        /// <remarks/>
        public DataVersionDetails valueDetails {
            get {
                return this.valueDetailsField;
            }
            set {
                this.valueDetailsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class DataVersionDetails {
        
        private string versionField;
        
        /// <remarks/>
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetCompatibilitySearchNamesRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetProductSearchNamesRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetProductSearchValuesBulkRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetProductSearchDataVersionRequest))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class BaseServiceRequest {
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetProductSearchNamesResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetCompatibilitySearchValuesBulkResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetProductSearchDataVersionResponse))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public partial class BaseServiceResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
    public enum ErrorSeverity {
        
        /// <remarks/>
        Error,
        
        /// <remarks/>
        Warning,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/marketplacecatalog/v1/services")]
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
}
