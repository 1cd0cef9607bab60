/*
 * Wraps the ProductService proxy so that SOA headers can be set once and sent on later calls. The
 * constructor points Url at the given endpoint and builds a template POST request through the base
 * class. Each SetHeader… method passes its value to SetHeader, which writes it onto that template.
 * The GetWebRequest override then has ServiceRequests.CopyHeaders copy the template onto each new
 * request the proxy builds. Headers must be set before an operation is invoked to reach it, and
 * they stay on the template for every later call.
 */
using System;
using System.Web.Services;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Net;

namespace eBayAPIManager
{
    public class ProductServiceEx : ProductService.ProductService
    {
        /// <summary>
        /// Header names that SetHeader sends for the SOA values; the content type is set through
        /// the ContentType property instead of by name.
        /// </summary>
        public const string CONTENT_TYPE = "CONTENT-TYPE";

        public const string X_EBAY_SOA_GLOBAL_ID = "X-EBAY-SOA-GLOBAL-ID";
        public const string X_EBAY_SOA_MESSAGE_ENCODING = "X-EBAY-SOA-MESSAGE-ENCODING";
        public const string X_EBAY_SOA_MESSAGE_PROTOCOL = "X-EBAY-SOA-MESSAGE-PROTOCOL";
        public const string X_EBAY_SOA_SERVICE_NAME = "X-EBAY-SOA-SERVICE-NAME";
        public const string X_EBAY_SOA_OPERATION_NAME = "X-EBAY-SOA-OPERATION-NAME";
        public const string X_EBAY_SOA_REQUEST_DATA_FORMAT = "X-EBAY-SOA-REQUEST-DATA-FORMAT";
        public const string X_EBAY_SOA_RESPONSE_DATA_FORMAT = "X-EBAY-SOA-RESPONSE-DATA-FORMAT";
        public const string X_EBAY_SOA_SECURITY_TOKEN = "X-EBAY-SOA-SECURITY-TOKEN";
        public const string X_EBAY_SOA_SERVICE_VERSION = "X-EBAY-SOA-SERVICE-VERSION";

        /// <summary>
        /// Template request that holds every header set so far; it is never sent itself, only
        /// copied from in GetWebRequest.
        /// </summary>
        private WebRequest webRequest;

        public ProductServiceEx(string endPoint)
            : base()
        {
            // Url is assigned first so the template below is built for the given endpoint.
            Url = endPoint;
            // base. is needed here because the override reads webRequest, which is still null at
            // this point and would be passed to CopyHeaders.
            webRequest = base.GetWebRequest(new Uri(Url));
            webRequest.Method = "POST";
        }

        /// <summary>
        /// Every call made through this wrapper gets a new request that copies the method, headers
        /// and content type set beforehand on the one built in the constructor. The uri argument is ignored.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            // The new request is built from the current Url, so changing Url after construction
            // changes where later calls go, while the template keeps its original address.
            return ServiceRequests.CopyHeaders(webRequest, base.GetWebRequest(new Uri(Url)));
        }

        public void SetHeaderContentType(string headerValue)
        {
            SetHeader(ServiceHeaderNames.CONTENT_TYPE, headerValue);
        }

        public void SetHeaderGlobalID(string headerValue)
        {
            SetHeader(ServiceHeaderNames.X_EBAY_SOA_GLOBAL_ID, headerValue);
        }
        public void SetHeaderMessageEncoding(string headerValue)
        {
            SetHeader(ServiceHeaderNames.X_EBAY_SOA_MESSAGE_ENCODING, headerValue);
        }
        public void SetHeaderMessageProtocol(string headerValue)
        {
            SetHeader(ServiceHeaderNames.X_EBAY_SOA_MESSAGE_PROTOCOL, headerValue);
        }
        public void SetHeaderServiceName(string headerValue)
        {
            SetHeader(ServiceHeaderNames.X_EBAY_SOA_SERVICE_NAME, headerValue);
        }
        public void SetHeaderOperationName(string headerValue)
        {
            SetHeader(ServiceHeaderNames.X_EBAY_SOA_OPERATION_NAME, headerValue);
        }
        public void SetHeaderRequestDataFormat(string headerValue)
        {
            SetHeader(ServiceHeaderNames.X_EBAY_SOA_REQUEST_DATA_FORMAT, headerValue);
        }
        public void SetHeaderResponseDataFormat(string headerValue)
        {
            SetHeader(ServiceHeaderNames.X_EBAY_SOA_RESPONSE_DATA_FORMAT, headerValue);
        }
        public void SetHeaderSecurityAppName(string headerValue)
        {
            SetHeader(ServiceHeaderNames.X_EBAY_SOA_SECURITY_APPNAME, headerValue);
        }
        public void SetHeaderSecurityToken(string headerValue)
        {
            SetHeader(ServiceHeaderNames.X_EBAY_SOA_SECURITY_TOKEN, headerValue);
        }
        public void SetHeaderServiceVersion(string headerValue)
        {
            SetHeader(ServiceHeaderNames.X_EBAY_SOA_SERVICE_VERSION, headerValue);
        }

        /// <summary>
        /// Maps each enum value to the template's ContentType property or to a named entry in its
        /// Headers collection; nothing is sent until a call copies the template.
        /// </summary>
        private void SetHeader(ServiceHeaderNames headerName, string headerValue)
        {

            switch (headerName)
            {
                case ServiceHeaderNames.CONTENT_TYPE:
                    // Assignment replaces any earlier content type, so calling
                    // SetHeaderContentType again takes the latest value.
                    webRequest.ContentType = headerValue;
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_GLOBAL_ID:
                    // Headers.Add appends rather than replaces, so calling the same setter twice,
                    // for example with two global IDs, leaves both values under one header name.
                    webRequest.Headers.Add(X_EBAY_SOA_GLOBAL_ID, headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_MESSAGE_ENCODING:
                    webRequest.Headers.Add(X_EBAY_SOA_MESSAGE_ENCODING, headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_MESSAGE_PROTOCOL:
                    webRequest.Headers.Add(X_EBAY_SOA_MESSAGE_PROTOCOL, headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_SERVICE_NAME:
                    webRequest.Headers.Add(X_EBAY_SOA_SERVICE_NAME, headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_OPERATION_NAME:
                    webRequest.Headers.Add(X_EBAY_SOA_OPERATION_NAME, headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_REQUEST_DATA_FORMAT:
                    webRequest.Headers.Add(X_EBAY_SOA_REQUEST_DATA_FORMAT, headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_RESPONSE_DATA_FORMAT:
                    webRequest.Headers.Add(X_EBAY_SOA_RESPONSE_DATA_FORMAT, headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_SECURITY_APPNAME:
                    // The app-name header has no constant in this class, so its name is written
                    // here as a literal.
                    webRequest.Headers.Add("X-EBAY-SOA-SECURITY-APPNAME", headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_SECURITY_TOKEN:
                    webRequest.Headers.Add(X_EBAY_SOA_SECURITY_TOKEN, headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_SERVICE_VERSION:
                    webRequest.Headers.Add(X_EBAY_SOA_SERVICE_VERSION, headerValue);
                    break;
                // Enum values without a case reach this branch and leave the template unchanged.
                default:
                    break;
            }
        }
    }
}
