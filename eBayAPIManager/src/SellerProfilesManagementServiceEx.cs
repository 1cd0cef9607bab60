/*
 * Wraps the SellerProfilesManagementService proxy the same way the product wrapper does. The
 * constructor builds a template POST request for the endpoint, the SetHeader… methods write values
 * onto it, and the GetWebRequest override copies it onto each request the proxy sends. Headers
 * therefore have to be set before an operation is called and remain for every later call. This
 * wrapper has no app-name setter, and it fixes the destination to the template's own address.
 */
using System;
using System.Web.Services;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Net;
using eBayAPIManager.SellerProfilesManagementService;

namespace eBayAPIManager
{
    public class SellerProfilesManagementServiceEx : SellerProfilesManagementService.SellerProfilesManagementService
    {
        /// <summary>
        /// Template request that accumulates headers for all calls made through this instance; only
        /// copies of it are sent.
        /// </summary>
        private WebRequest webRequest;

        public SellerProfilesManagementServiceEx(string endPoint)
            : base()
        {
            // Url must be set before the template is built so the template targets the given
            // endpoint.
            Url = endPoint;
            // The base method is called directly because the override would pass the still-null
            // webRequest to CopyHeaders.
            webRequest = base.GetWebRequest(new Uri(Url));
            webRequest.Method = "POST";
        }

        /// <summary>
        /// The uri argument is ignored. Each call returns a new request carrying the headers of the
        /// instance created in the constructor, so headers set through this wrapper apply to every call made with it.
        /// </summary>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            // The address comes from the template's RequestUri, so later changes to Url do not
            // affect where calls go; the endpoint stays the one given to the constructor.
            return ServiceRequests.CopyHeaders(webRequest, base.GetWebRequest(webRequest.RequestUri));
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

        public void SetHeaderSecurityToken(string headerValue)
        {
            SetHeader(ServiceHeaderNames.X_EBAY_SOA_SECURITY_TOKEN, headerValue);
        }
        public void SetHeaderServiceVersion(string headerValue)
        {
            SetHeader(ServiceHeaderNames.X_EBAY_SOA_SERVICE_VERSION, headerValue);
        }
        /// <summary>
        /// Writes the value onto the template only; an enum value with no case here, such as
        /// X_EBAY_SOA_SECURITY_APPNAME, reaches default and changes nothing.
        /// </summary>
        private void SetHeader(ServiceHeaderNames headerName, string headerValue)
        {

            switch (headerName)
            {
                case ServiceHeaderNames.CONTENT_TYPE:
                    // Assignment overwrites any earlier content type, unlike the Headers.Add calls
                    // below.
                    webRequest.ContentType = headerValue;
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_GLOBAL_ID:
                    // Headers.Add does not replace an existing entry, so repeating a setter adds a
                    // second value under the same header name.
                    webRequest.Headers.Add("X-EBAY-SOA-GLOBAL-ID", headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_MESSAGE_ENCODING:
                    webRequest.Headers.Add("X-EBAY-SOA-MESSAGE-ENCODING", headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_MESSAGE_PROTOCOL:
                    webRequest.Headers.Add("X-EBAY-SOA-MESSAGE-PROTOCOL", headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_SERVICE_NAME:
                    webRequest.Headers.Add("X-EBAY-SOA-SERVICE-NAME", headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_OPERATION_NAME:
                    webRequest.Headers.Add("X-EBAY-SOA-OPERATION-NAME", headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_REQUEST_DATA_FORMAT:
                    webRequest.Headers.Add("X-EBAY-SOA-REQUEST-DATA-FORMAT", headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_RESPONSE_DATA_FORMAT:
                    webRequest.Headers.Add("X-EBAY-SOA-RESPONSE-DATA-FORMAT", headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_SECURITY_TOKEN:
                    webRequest.Headers.Add("X-EBAY-SOA-SECURITY-TOKEN", headerValue);
                    break;
                case ServiceHeaderNames.X_EBAY_SOA_SERVICE_VERSION:
                    webRequest.Headers.Add("X-EBAY-SOA-SERVICE-VERSION", headerValue);
                    break;
                // Enum values without a matching case fall through to here and leave the template
                // unchanged.
                default:
                    break;
            }
        }
    }
}
