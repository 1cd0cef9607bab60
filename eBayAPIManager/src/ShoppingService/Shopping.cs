using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
namespace eBayAPIManager.ShoppingService
{
    [GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0"), DebuggerStepThroughAttribute(), DesignerCategoryAttribute("code"), WebServiceBindingAttribute(Name="ShoppingBinding", Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class Shopping : SoapHttpClientProtocol
    {
        public Shopping()
        {
            this.Url = "http://open.api.ebay.com/shopping";
        }

        [SoapDocumentMethodAttribute("", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Bare)]
        [return: XmlElementAttribute("FindProductsResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public FindProductsResponseType FindProducts([XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] FindProductsRequestType FindProductsRequest)
        {
            object[] results = this.Invoke("FindProducts", new object[] { FindProductsRequest });
            return ((FindProductsResponseType)(results[0]));
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), DebuggerStepThroughAttribute(), DesignerCategoryAttribute("code"), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents"), XmlIncludeAttribute(typeof(FindProductsRequestType))]
    public class AbstractRequestType
    {
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), DebuggerStepThroughAttribute(), DesignerCategoryAttribute("code"), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents"), XmlIncludeAttribute(typeof(FindProductsResponseType))]
    public class AbstractResponseType
    {
        public AckCodeType Ack { get; set; }

        [XmlIgnoreAttribute()]
        public bool AckSpecified { get; set; }

        [XmlElementAttribute("Errors")]
        public ErrorType[] Errors { get; set; }
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), DebuggerStepThroughAttribute(), DesignerCategoryAttribute("code"), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class ErrorType
    {
        public string LongMessage { get; set; }

        public SeverityCodeType SeverityCode { get; set; }
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum AckCodeType
    {
        Success,
        Failure,
        Warning,
        PartialFailure,
        CustomCode,
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum SeverityCodeType
    {
        Error,
        Warning,
        CustomCode,
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), DebuggerStepThroughAttribute(), DesignerCategoryAttribute("code"), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class FindProductsRequestType : AbstractRequestType
    {
        public string QueryKeywords { get; set; }

        public int MaxEntries { get; set; }

        [XmlIgnoreAttribute()]
        public bool MaxEntriesSpecified { get; set; }

        [XmlElementAttribute("DomainName")]
        public string[] DomainName { get; set; }

        public string CategoryID { get; set; }

        public int PageNumber { get; set; }

        [XmlIgnoreAttribute()]
        public bool PageNumberSpecified { get; set; }

        public ProductIDType ProductID { get; set; }

        public string IncludeSelector { get; set; }
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), DebuggerStepThroughAttribute(), DesignerCategoryAttribute("code"), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class ProductIDType
    {
        [XmlAttributeAttribute()]
        public ProductIDCodeType type { get; set; }

        [XmlIgnoreAttribute()]
        public bool typeSpecified { get; set; }

        [XmlTextAttribute()]
        public string Value { get; set; }
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum ProductIDCodeType
    {
        Reference,
        ISBN,
        UPC,
        EAN,
        MPN,
        Keywords,
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), DebuggerStepThroughAttribute(), DesignerCategoryAttribute("code"), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class FindProductsResponseType : AbstractResponseType
    {
        public HistogramType DomainHistogram { get; set; }

        public int ApproximatePages { get; set; }

        [XmlIgnoreAttribute()]
        public bool ApproximatePagesSpecified { get; set; }

        [XmlElementAttribute("Product")]
        public CatalogProductType[] Product { get; set; }

        public int TotalProducts { get; set; }

        [XmlIgnoreAttribute()]
        public bool TotalProductsSpecified { get; set; }
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), DebuggerStepThroughAttribute(), DesignerCategoryAttribute("code"), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class HistogramType
    {
        [XmlElementAttribute("Domain")]
        public HistogramEntryType[] Domain { get; set; }
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), DebuggerStepThroughAttribute(), DesignerCategoryAttribute("code"), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class HistogramEntryType
    {
        [XmlAttributeAttribute("name")]
        public string Name { get; set; }
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), DebuggerStepThroughAttribute(), DesignerCategoryAttribute("code"), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class CatalogProductType
    {
        public string Title { get; set; }

        [XmlElementAttribute("ProductID")]
        public ProductIDType[] ProductID { get; set; }

        [XmlElementAttribute(DataType="anyURI")]
        public string StockPhotoURL { get; set; }

        [XmlElementAttribute(DataType="anyURI")]
        public string DetailsURL { get; set; }
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum SiteCodeType
    {
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum FeedbackRatingStarCodeType
    {
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum UserStatusCodeType
    {
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum SellerBusinessCodeType
    {
    }

    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public enum SellerLevelCodeType
    {
    }
}
