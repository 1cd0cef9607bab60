/*
 * Exercises eBayAPIManager's SOAP proxies against SoapStandIn, a local HttpListener that answers
 * with a fixed SOAP body and records the headers and body of the last request. Each test points
 * the proxy's Url at the listener and makes one or two calls. It then checks both what was sent
 * (call-name and token headers, serialized fields) and what was read back, including Failure and
 * Warning acks and responses that carry extra elements around the data asked for. Two tests check
 * eBayAPIManagerType's static site-id lookups and site list formatting with no network.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using eBayAPIManager.ebaySvc;
using Spms = eBayAPIManager.SellerProfilesManagementService;
using Shopping = eBayAPIManager.ShoppingService;
using Xunit;

// Mono's runtime can crash when several test classes load assemblies at once, so the classes run one by one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace eBayAPIManager.Tests
{
    public class eBayAPIManagerTests
    {
        /// <summary>
        /// Answers one request (or the given number) on 127.0.0.1 with the given SOAP body and keeps what the last one sent.
        /// </summary>
        private sealed class SoapStandIn : IDisposable
        {
            /// <summary>
            /// The listener accepts requests under Url only and runs until Dispose.
            /// </summary>
            private readonly HttpListener _listener = new HttpListener();
            /// <summary>
            /// This is the serving loop. The Headers and RequestBody getters wait on it, so they
            /// block until the requested number of requests has been answered, and rethrow, wrapped
            /// in an AggregateException, anything the loop threw. A test must therefore make
            /// exactly that many calls before reading them.
            /// </summary>
            private readonly Task _served;
            /// <summary>
            /// Case-insensitive because HTTP header names are, so a lookup such as
            /// X-EBAY-API-CALL-NAME matches however the client spelled it.
            /// </summary>
            private readonly Dictionary<string, string> _headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            /// <summary>
            /// Only the last request's body is kept; each request overwrites it.
            /// </summary>
            private string _requestBody;
            public string Url { get; }
            public Dictionary<string, string> Headers { get { _served.Wait(); return _headers; } }
            public string RequestBody { get { _served.Wait(); return _requestBody; } }

            /// <summary>
            /// requests sets how many calls the listener answers before its task ends; every call
            /// gets the same responseBody.
            /// </summary>
            public SoapStandIn(string responseBody, int requests = 1)
            {
                // Binding a TcpListener to port 0 lets the system pick a free port; the probe is
                // stopped straight away so HttpListener can take that port.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                Url = "http://127.0.0.1:" + port + "/";
                // HttpListener prefixes must end with a slash, as Url does.
                _listener.Prefixes.Add(Url);
                _listener.Start();
                // Requests are served on a pool thread, so the constructor returns and the test
                // can make its calls.
                _served = Task.Run(() =>
                {
                    for (int i = 0; i < requests; i++)
                    {
                        // GetContext blocks until the next request arrives.
                        var context = _listener.GetContext();
                        // Clearing first means Headers reflect only the latest request, which lets
                        // the two-call tests show that the second call sent its headers again.
                        _headers.Clear();
                        foreach (string name in context.Request.Headers.AllKeys) _headers[name] = context.Request.Headers[name];
                        using (var reader = new StreamReader(context.Request.InputStream)) _requestBody = reader.ReadToEnd();
                        // The given body is wrapped in a SOAP 1.1 Envelope and Body before it is
                        // encoded.
                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + responseBody + "</soap:Body></soap:Envelope>");
                        context.Response.ContentType = "text/xml; charset=utf-8";
                        // The content length comes from the UTF-8 byte count, not the character
                        // count.
                        context.Response.ContentLength64 = bytes.Length;
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        // Closing sends the response and ends this exchange before the loop waits
                        // for the next request.
                        context.Response.Close();
                    }
                });
            }

            public void Dispose()
            {
                // Closing the listener stops it from taking requests; it does not wait for the
                // serving task.
                _listener.Close();
            }
        }

        [Fact]
        public void SiteIds_MapBothWaysAndUnknownIdIsCustomCode()
        {
            const string endPoint = "http://127.0.0.1/";
            // The constructed manager is not kept; the checks below use only the static lookups.
            new eBayAPIManagerType(endPoint, "app", "dev", "cert", "ru", endPoint, "1.4.0", endPoint, "1.6.0", endPoint,
                endPoint, "1.0.0", endPoint, "991", endPoint, endPoint, "1.5.0", endPoint, "1.1.0", null);

            // UK maps to numeric site 3, and 100 maps back to eBayMotors.
            Assert.Equal(3, eBayAPIManagerType.GetNumericSiteId(SiteCodeType.UK));
            Assert.Equal(SiteCodeType.eBayMotors, eBayAPIManagerType.GetSiteCodeType(100));
            // An id with no site falls back to CustomCode instead of throwing, but CustomCode has
            // no numeric id, so the reverse lookup throws KeyNotFoundException.
            Assert.Equal(SiteCodeType.CustomCode, eBayAPIManagerType.GetSiteCodeType(999));
            Assert.Throws<KeyNotFoundException>(() => eBayAPIManagerType.GetNumericSiteId(SiteCodeType.CustomCode));
        }

        [Fact]
        public void GetSitesSelectedAsCSV_JoinsNamesAndEmptyForNone()
        {
            // Names are joined with a comma and a space in list order; a null list gives an empty
            // string.
            Assert.Equal("US, UK", eBayAPIManagerType.GetSitesSelectedAsCSV(new List<SiteCodeType> { SiteCodeType.US, SiteCodeType.UK }));
            Assert.Equal(string.Empty, eBayAPIManagerType.GetSitesSelectedAsCSV(null));
        }

        [Fact]
        public void UploadPicture_PostsImageAndReadsLinkAndUseByDate()
        {
            using (var standIn = new SoapStandIn("<UploadSiteHostedPicturesResponse xmlns=\"urn:ebay:apis:eBLBaseComponents\"><Ack>Warning</Ack>" +
                "<SiteHostedPictureDetails><FullURL>http://i.example/p.jpg</FullURL><UseByDate>2030-01-02T00:00:00</UseByDate></SiteHostedPictureDetails></UploadSiteHostedPicturesResponse>"))
            {
                // The picture file only has to exist and hold some bytes to post.
                string image = Path.GetTempFileName();
                File.WriteAllBytes(image, new byte[] { 1, 2, 3 });
                // The final argument is the auth token that the request body must carry.
                var manager = new eBayAPIManagerType(standIn.Url, "app", "dev", "cert", "ru", standIn.Url, "1.4.0", standIn.Url, "1.6.0", standIn.Url,
                    standIn.Url, "1.0.0", standIn.Url, "991", standIn.Url, standIn.Url, "1.5.0", standIn.Url, "1.1.0", null, "token-1");

                // The response's Ack is Warning, and the call still returns the link and use-by
                // date with an empty error message.
                string link = manager.UploadPicture(image, SiteCodeType.UK, out string errorMessage, out string errorCode, out decimal? seconds, out DateTime? useByDate);
                // The file is deleted before the asserts run, so a failing assert leaves no file
                // behind.
                File.Delete(image);

                Assert.Equal("http://i.example/p.jpg", link);
                Assert.Equal(new DateTime(2030, 1, 2), useByDate);
                Assert.Equal(string.Empty, errorMessage);
                Assert.Equal("UploadSiteHostedPictures", standIn.Headers["X-EBAY-API-CALL-NAME"]);
                // The site-id header carries UK's numeric id, the same 3 that GetNumericSiteId
                // gives.
                Assert.Equal("3", standIn.Headers["X-EBAY-API-SITEID"]);
                Assert.Contains("<eBayAuthToken>token-1</eBayAuthToken>", standIn.RequestBody);
            }
        }

        [Fact]
        public void SellerProfilesManagementServiceEx_SendsHeadersAndReadsErrors()
        {
            using (var standIn = new SoapStandIn("<getSellerProfilesResponse xmlns=\"http://www.ebay.com/marketplace/selling/v1/services\"><ack>Failure</ack>" +
                "<errorMessage><error><errorId>1</errorId><severity>Error</severity><message>Invalid token</message></error></errorMessage></getSellerProfilesResponse>"))
            {
                // The wrapper sends the operation name and token set below as the X-EBAY-SOA HTTP
                // headers that are checked afterwards.
                var service = new SellerProfilesManagementServiceEx(standIn.Url);
                service.SetHeaderOperationName("getSellerProfiles");
                service.SetHeaderSecurityToken("token-1");
                // includeDetailsSpecified must be true for XmlSerializer to write includeDetails
                // at all.
                var response = service.getSellerProfiles(new Spms.GetSellerProfilesRequest { includeDetails = true, includeDetailsSpecified = true });

                // A Failure ack and its error list are read into the response instead of being
                // raised as an exception.
                Assert.Equal(Spms.AckValue.Failure, response.ack);
                Assert.Equal(Spms.ErrorSeverity.Error, response.errorMessage[0].severity);
                Assert.Equal("Invalid token", response.errorMessage[0].message);
                Assert.Equal("getSellerProfiles", standIn.Headers["X-EBAY-SOA-OPERATION-NAME"]);
                Assert.Equal("token-1", standIn.Headers["X-EBAY-SOA-SECURITY-TOKEN"]);
                Assert.Contains("<includeDetails>true</includeDetails>", standIn.RequestBody);
            }
        }

        [Fact]
        public void SellerProfilesManagementServiceEx_SecondCallSendsAgainWithTheHeaders()
        {
            // The listener answers two calls, and its Headers hold only those of the second call.
            using (var standIn = new SoapStandIn("<getSellerProfilesResponse xmlns=\"http://www.ebay.com/marketplace/selling/v1/services\"><ack>Success</ack></getSellerProfilesResponse>", 2))
            {
                var service = new SellerProfilesManagementServiceEx(standIn.Url);
                service.SetHeaderOperationName("getSellerProfiles");
                service.SetHeaderSecurityToken("token-1");
                service.getSellerProfiles(new Spms.GetSellerProfilesRequest());
                // Headers set once must still go out on this second call; the asserts read this
                // call's headers.
                var response = service.getSellerProfiles(new Spms.GetSellerProfilesRequest());

                Assert.Equal(Spms.AckValue.Success, response.ack);
                Assert.Equal("getSellerProfiles", standIn.Headers["X-EBAY-SOA-OPERATION-NAME"]);
                Assert.Equal("token-1", standIn.Headers["X-EBAY-SOA-SECURITY-TOKEN"]);
            }
        }

        [Fact]
        public void ProductWrappers_SecondCallSendsAgainWithTheHeaders()
        {
            // Both product services answer in this namespace.
            const string services = "http://www.ebay.com/marketplace/marketplacecatalog/v1/services";
            // ProductServiceEx is tested here and ProductMetadataServiceEx below, each with its
            // own listener that answers two calls.
            using (var standIn = new SoapStandIn("<findProductsResponse xmlns=\"" + services + "\"><ack>Success</ack></findProductsResponse>", 2))
            {
                var service = new ProductServiceEx(standIn.Url);
                service.SetHeaderOperationName("findProducts");
                service.findProducts(new ProductService.FindProductsRequest());

                Assert.Equal(ProductService.AckValue.Success, service.findProducts(new ProductService.FindProductsRequest()).ack);
                Assert.Equal("findProducts", standIn.Headers["X-EBAY-SOA-OPERATION-NAME"]);
            }
            using (var standIn = new SoapStandIn("<getCompatibilitySearchDataVersionResponse xmlns=\"" + services + "\"><ack>Success</ack></getCompatibilitySearchDataVersionResponse>", 2))
            {
                var service = new ProductMetadataServiceEx(standIn.Url);
                service.SetHeaderOperationName("getCompatibilitySearchDataVersion");
                // The operation name set once must be sent again on the second call, whose headers
                // are checked below.
                service.getCompatibilitySearchDataVersion(new ProductMetadataService.GetProductSearchDataVersionRequest());

                Assert.Equal(ProductMetadataService.AckValue.Success,
                    service.getCompatibilitySearchDataVersion(new ProductMetadataService.GetProductSearchDataVersionRequest()).ack);
                Assert.Equal("getCompatibilitySearchDataVersion", standIn.Headers["X-EBAY-SOA-OPERATION-NAME"]);
            }
        }

        [Fact]
        public void SellerProfilesManagementService_ReadsProfilesAndTheirType()
        {
            using (var standIn = new SoapStandIn("<getSellerProfilesResponse xmlns=\"http://www.ebay.com/marketplace/selling/v1/services\"><ack>Success</ack>" +
                "<paymentProfileList><PaymentProfile><profileName>Pay</profileName><profileId>5</profileId><profileType>PAYMENT</profileType></PaymentProfile></paymentProfileList></getSellerProfilesResponse>"))
            {
                // The plain generated proxy, without the Ex wrapper, reaches the listener through
                // Url alone.
                var response = new Spms.SellerProfilesManagementService { Url = standIn.Url }.getSellerProfiles(new Spms.GetSellerProfilesRequest());

                Assert.Equal(5, response.paymentProfileList[0].profileId);
                // The XML text PAYMENT reads as the enum member PaymentPolicyProfile.
                Assert.Equal(Spms.ProfileType.PaymentPolicyProfile, response.paymentProfileList[0].profileType);
            }
        }

        [Fact]
        public void Shopping_FindProductsReadsDomainHistogram()
        {
            using (var standIn = new SoapStandIn("<FindProductsResponse xmlns=\"urn:ebay:apis:eBLBaseComponents\"><Ack>Success</Ack>" +
                "<DomainHistogram><Domain name=\"Phones\" count=\"2\"/></DomainHistogram><TotalProducts>2</TotalProducts></FindProductsResponse>"))
            {
                var request = new Shopping.FindProductsRequestType { QueryKeywords = "phone", IncludeSelector = "DomainHistogram" };
                // The Shopping proxy needs only Url set, with no token or headers.
                var response = new Shopping.Shopping { Url = standIn.Url }.FindProducts(request);

                Assert.Contains("<QueryKeywords>phone</QueryKeywords>", standIn.RequestBody);
                Assert.Equal(Shopping.AckCodeType.Success, response.Ack);
                // The domain name comes from the name attribute of Domain, not from a child
                // element.
                Assert.Equal("Phones", response.DomainHistogram.Domain[0].Name);
                Assert.Equal(2, response.TotalProducts);
            }
        }

        [Fact]
        public void Trading_SendsCredentialsAndReadsFailedResponse()
        {
            using (var standIn = new SoapStandIn("<AddDisputeResponse xmlns=\"urn:ebay:apis:eBLBaseComponents\"><Ack>Failure</Ack>" +
                "<Errors><LongMessage>Auth token is invalid.</LongMessage><SeverityCode>Error</SeverityCode><ErrorParameters ParamID=\"0\"><Value>25</Value></ErrorParameters></Errors></AddDisputeResponse>"))
            {
                // The callname query parameter is part of the URL the proxy posts to.
                var proxy = new eBayAPIInterfaceService { Url = standIn.Url + "wsapi?callname=AddDispute" };
                // RequesterCredentials is written into the SOAP header, where the token is looked
                // for below.
                proxy.RequesterCredentials = new CustomSecurityHeaderType { eBayAuthToken = "token-1", Credentials = new UserIdPasswordType { AppId = "app" } };
                // DisputeReasonSpecified must be true or the reason is not serialized.
                var response = proxy.AddDispute(new AddDisputeRequestType { OrderLineItemID = "110-220", DisputeReason = DisputeReasonCodeType.BuyerHasNotPaid, DisputeReasonSpecified = true });

                Assert.Contains("<eBayAuthToken>token-1</eBayAuthToken>", standIn.RequestBody);
                Assert.Contains("<DisputeReason>BuyerHasNotPaid</DisputeReason>", standIn.RequestBody);
                // AckSpecified shows that Ack was present in the response and was not left at its
                // default.
                Assert.True(response.AckSpecified);
                Assert.Equal(AckCodeType.Failure, response.Ack);
                Assert.Equal(SeverityCodeType.Error, response.Errors[0].SeverityCode);
                // Value is read from the child element, while ParamID stays an attribute.
                Assert.Equal("25", response.Errors[0].ErrorParameters[0].Value);
            }
        }

        [Fact]
        public void GetItem_ReadsTheItemPastElementsItsTypesLack()
        {
            using (var standIn = new SoapStandIn("<GetItemResponse xmlns=\"urn:ebay:apis:eBLBaseComponents\"><Ack>Success</Ack><Build>E1085</Build>" +
                "<HardExpirationWarning>2027-01-01 00:00:00</HardExpirationWarning><Item><BuyerProtection>ItemEligible</BuyerProtection>" +
                "<ItemID>110</ItemID><Title>Desk lamp</Title></Item></GetItemResponse>"))
            {
                var proxy = new eBayAPIInterfaceService { Url = standIn.Url + "wsapi?callname=GetItem" };
                // The response places HardExpirationWarning beside Item, and BuyerProtection ahead
                // of ItemID inside it; the item's ID and title must still be read past them.
                var item = proxy.GetItem(new GetItemRequestType { ItemID = "110" }).Item;

                Assert.Equal("110", item.ItemID);
                Assert.Equal("Desk lamp", item.Title);
            }
        }

        [Fact]
        public void Trading_ReadsTheAnswerAfterTheVersionAndBuildThatEveryResponseCarries()
        {
            using (var standIn = new SoapStandIn("<GetBestOffersResponse xmlns=\"urn:ebay:apis:eBLBaseComponents\"><Timestamp>2026-12-14T03:00:00Z</Timestamp>" +
                "<Ack>Success</Ack><Version>1085</Version><Build>E1085_CORE_API</Build><ItemBestOffersArray><ItemBestOffers><Role>Seller</Role>" +
                "<BestOfferArray><BestOffer><BestOfferID>77</BestOfferID></BestOffer></BestOfferArray><Item><ItemID>110</ItemID></Item></ItemBestOffers></ItemBestOffersArray>" +
                "<PaginationResult><TotalNumberOfPages>2</TotalNumberOfPages></PaginationResult></GetBestOffersResponse>"))
            {
                var proxy = new eBayAPIInterfaceService { Url = standIn.Url + "wsapi?callname=GetBestOffers" };
                // Timestamp, Version and Build come before the payload; the best offers, the item
                // and the page count that follow must still be read.
                var response = proxy.GetBestOffers(new GetBestOffersRequestType());

                Assert.Equal("110", response.ItemBestOffersArray[0].Item.ItemID);
                Assert.Equal("77", response.ItemBestOffersArray[0].BestOfferArray[0].BestOfferID);
                // TotalNumberOfPages is read as a number, not as text.
                Assert.Equal(2, response.PaginationResult.TotalNumberOfPages);
            }
        }
    }
}
