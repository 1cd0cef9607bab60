using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Web.Services.Protocols;

namespace eBayAPIManager {
    public enum ServiceHeaderNames {
        CONTENT_TYPE,
        X_EBAY_SOA_GLOBAL_ID,
        X_EBAY_SOA_MESSAGE_ENCODING,
        X_EBAY_SOA_MESSAGE_PROTOCOL,
        X_EBAY_SOA_SERVICE_NAME,
        X_EBAY_SOA_OPERATION_NAME,
        X_EBAY_SOA_REQUEST_DATA_FORMAT,
        X_EBAY_SOA_RESPONSE_DATA_FORMAT,
        X_EBAY_SOA_SECURITY_APPNAME,
        X_EBAY_SOA_SECURITY_TOKEN,
        X_EBAY_SOA_SERVICE_VERSION
    }

    public enum ServiceNamesEnum {
        BulkDataExchangeService,
        FileTransferService
    }

    public enum UploadJobTypeEnum {
        AddFixedPriceItem,
        AddItem,
        EndFixedPriceItem,
        EndItem,
        OrderAck,
        RelistFixedPriceItem,
        RelistItem,
        ReviseFixedPriceItem,
        ReviseItem,
        ReviseInventoryStatus,
        SetShipmentTrackingInfo,
        UploadSiteHostedPictures,
        VerifyAddFixedPriceItem,
        VerifyItem
    }

    public enum DownloadJobTypeEnum {
        ActiveInventoryReport,
        FeeSettlementReport,
        SoldReport
    }

    /// <summary>
    /// A sent request can't be sent again, so the service wrappers keep their headers on one
    /// request and give each call a fresh one that carries them.
    /// </summary>
    internal static class ServiceRequests {
        /// <summary>
        /// Copies the method, content type and the headers that may be set directly from template
        /// onto request, and returns request.
        /// </summary>
        internal static System.Net.WebRequest CopyHeaders(System.Net.WebRequest template, System.Net.WebRequest request) {
            request.Method = template.Method;
            request.ContentType = template.ContentType;
            foreach (string name in template.Headers.AllKeys) {
                if (!System.Net.WebHeaderCollection.IsRestricted(name))
                    request.Headers[name] = template.Headers[name];
            }
            return request;
        }
    }
}

namespace eBayAPIManager.BDX {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1064.2")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebay.com/marketplace/services")]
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
