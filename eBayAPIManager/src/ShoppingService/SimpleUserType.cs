using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;
using System.Xml.Serialization;
namespace eBayAPIManager.ShoppingService
{
    [GeneratedCodeAttribute("System.Xml", "4.6.1064.2"), SerializableAttribute(), DebuggerStepThroughAttribute(), DesignerCategoryAttribute("code"), XmlTypeAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")]
    public class SimpleUserType
    {
        
        public string UserID { get; set; }

        public bool FeedbackPrivate { get; set; }

        [XmlIgnoreAttribute()]
        public bool FeedbackPrivateSpecified { get; set; }

        public FeedbackRatingStarCodeType FeedbackRatingStar { get; set; }

        [XmlIgnoreAttribute()]
        public bool FeedbackRatingStarSpecified { get; set; }

        public int FeedbackScore { get; set; }

        [XmlIgnoreAttribute()]
        public bool FeedbackScoreSpecified { get; set; }

        public bool UserAnonymized { get; set; }

        [XmlIgnoreAttribute()]
        public bool UserAnonymizedSpecified { get; set; }

        public bool NewUser { get; set; }

        [XmlIgnoreAttribute()]
        public bool NewUserSpecified { get; set; }

        public System.DateTime RegistrationDate { get; set; }

        [XmlIgnoreAttribute()]
        public bool RegistrationDateSpecified { get; set; }

        public SiteCodeType RegistrationSite { get; set; }

        [XmlIgnoreAttribute()]
        public bool RegistrationSiteSpecified { get; set; }

        public UserStatusCodeType Status { get; set; }

        [XmlIgnoreAttribute()]
        public bool StatusSpecified { get; set; }

        public SellerBusinessCodeType SellerBusinessType { get; set; }

        [XmlIgnoreAttribute()]
        public bool SellerBusinessTypeSpecified { get; set; }

        [XmlElement(DataType="anyURI")]
        public string StoreURL { get; set; }

        public string StoreName { get; set; }

        [XmlElement(DataType="anyURI")]
        public string SellerItemsURL { get; set; }

        [XmlElement(DataType="anyURI")]
        public string AboutMeURL { get; set; }

        [XmlElement(DataType="anyURI")]
        public string MyWorldURL { get; set; }

        [XmlElement(DataType="anyURI")]
        public string MyWorldSmallImage { get; set; }

        [XmlElement(DataType="anyURI")]
        public string MyWorldLargeImage { get; set; }

        [XmlElement(DataType="anyURI")]
        public string ReviewsAndGuidesURL { get; set; }

        [XmlElement(DataType="anyURI")]
        public string FeedbackDetailsURL { get; set; }

        public float PositiveFeedbackPercent { get; set; }

        [XmlIgnoreAttribute()]
        public bool PositiveFeedbackPercentSpecified { get; set; }

        public SellerLevelCodeType SellerLevel { get; set; }

        [XmlIgnoreAttribute()]
        public bool SellerLevelSpecified { get; set; }

        public bool TopRatedSeller { get; set; }

        [XmlIgnoreAttribute()]
        public bool TopRatedSellerSpecified { get; set; }

        [XmlAnyElement()]
        public System.Xml.XmlElement[] Any { get; set; }
    }
}
