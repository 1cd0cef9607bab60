/*
 * Builds clients for several eBay web services and checks their replies. The constructor stores
 * endpoints, versions, application keys and an optional user token, and picks sandbox or
 * production config names. On first construction it also fills two static maps between site codes
 * and numeric site ids. The PrepareCall methods turn a call name and site into a service object
 * with its URL or headers, timeout and credentials, using those maps and GetGlobalID. The Process
 * response methods copy a reply's errors and warnings into a wrapper and report whether its
 * acknowledgement counts as success; static helpers convert sites to CSV text, numeric ids and
 * currency lists.
 */
using System.Collections.Generic;
using System.Linq;

namespace eBayAPIManager {
    public partial class eBayAPIManagerType {

        /// <summary>
        /// Logger handed in by the constructor and passed unchanged to instances made by
        /// CreateInstanceWithAuthToken, so each of them writes to the same log manager object.
        /// </summary>
        private Common.LogManagerType LogManager;
        private const string INVALID_AUTH_TOKEN = "Auth token is invalid.";
        /// <summary>
        /// Chosen once, during construction, by setBDXconfigName; it holds either the sandbox or
        /// the production name.
        /// </summary>
        private string BDXconfigName;
        /// <summary>
        /// Chosen once, during construction, by setFTconfigName, in the same way as BDXconfigName.
        /// </summary>
        private string FTconfigName;
        private const string API_CALL_USAGE_LIMIT_REACHED = "Call usage limit has been reached.";

        /// <summary>
        /// Unlike the two message constants around it, this is an instance field rather than a
        /// const.
        /// </summary>
        private string INTERNAL_ERROR_TO_APPLICATION = "Internal error to the application.";

        /// <summary>
        /// Trading API version sent as the version query parameter in every URL that PrepareCall
        /// builds; it is fixed in code rather than taken from the constructor.
        /// </summary>
        public string eBayAPIVersion {
            get {
                return "991";
            }
        }

        /// <summary>
        /// PrepareCall appends a query string starting with "?" directly to this value, so the
        /// stored address is used exactly as given.
        /// </summary>
        public string eBayTradingApiEndPoint { get; private set; }

        /// <summary>
        /// App id, dev id and cert id are sent together as the application credentials in
        /// PrepareCall; the app id also goes into the Trading and Shopping URLs and into the
        /// product services' app name header.
        /// </summary>
        public string eBayAppId { get; private set; }

        public string eBayDevId { get; private set; }

        public string eBayCertId { get; private set; }

        public string RuName { get; private set; }

        /// <summary>
        /// Each service has its own endpoint and version pair; the product, metadata and seller
        /// profiles preparers send the version in a header, while the Shopping preparer puts it in
        /// the URL.
        /// </summary>
        public string eBayProductServiceEndPoint { get; private set; }

        public string eBayProductServiceVersion { get; private set; }

        public string eBayProductMetdadataServiceEndPoint { get; private set; }

        public string eBayProductMetadataServiceVersion { get; private set; }

        public string eBaySellerProfilesManagementServiceEndPoint { get; private set; }

        public string eBaySellerProfilesManagementServiceVersion { get; private set; }

        public string eBayShoppingServiceEndPoint { get; private set; }

        public string eBayShoppingServiceVersion { get; private set; }

        public string eBaySignInURL { get; private set; }

        /// <summary>
        /// Unlike the endpoints above, the bulk data exchange and file transfer settings and the
        /// EPS URL have public setters, so callers can change them after construction.
        /// </summary>
        public string BulkDataExchangeServiceEndPoint { get; set; }

        public string BulkDataExchangeServiceVersion { get; set; }

        public string FileTransferServiceEndPoint { get; set; }

        public string FileTransferServiceVersion { get; set; }

        public string eBayEPSURL { get; set; }

        /// <summary>
        /// Default token for Trading and seller profiles calls; it can only be set through the
        /// constructor, so serving a different user needs a new instance from
        /// CreateInstanceWithAuthToken or a sellerToken passed to PrepareCall.
        /// </summary>
        public string eBayToken { get; private set; }

        public string UserID { get; private set; }

        /// <summary>
        /// Joins site code names with a comma and a space; for [US, UK] the loop gives "US, UK, ",
        /// Trim turns that into "US, UK," and Remove drops the last character, leaving "US, UK".
        /// </summary>
        public static string GetSitesSelectedAsCSV(List<ebaySvc.SiteCodeType> sitesSelected) {
            string csvString = string.Empty;

            // The early return matters: on an empty string the Remove below would get an index of
            // -1 and throw.
            if (sitesSelected == null || sitesSelected.Count == 0) return csvString;
            
            foreach(var item in sitesSelected) {
                csvString = csvString + item.ToString() + ", ";
            }
            // Trim must run before Remove, so the last character removed is the comma rather than
            // the trailing space.
            csvString = csvString.Trim();
            // Remove the trailing comma
            csvString = csvString.Remove(csvString.Length - 1);
            
            return csvString;
        }

        /// <summary>
        /// Stores every setting as given without checking it; the token and user id are optional
        /// and stay null when left out.
        /// </summary>
        public eBayAPIManagerType(string eBayEndPoint,
                                    string eBayAppId,
                                    string eBayDevId,
                                    string eBayCertId,
                                    string RuName,
                                    string eBayProductServiceEndPoint,
                                    string eBayProductServiceVersion,
                                    string eBayProductMetdadataServiceEndPoint,
                                    string eBayProductMetadataServiceVersion,
                                    string eBayEPSURL,
                                    string eBaySellerProfilesManagementServiceEndPoint,
                                    string eBaySellerProfilesManagementServiceVersion,
                                    string eBayShoppingServiceEndPoint,
                                    string eBayShoppingServiceVersion,
                                    string eBaySignInURL,
                                    string BulkDataExchangeServiceEndPoint,
                                    string BulkDataExchangeServiceVersion,
                                    string FileTransferServiceEndPoint,
                                    string FileTransferServiceVersion,
                                    Common.LogManagerType logManager,
                                    string eBayAuthToken = null,
                                    string userID = null) {
            // The eBayEndPoint argument is stored as the Trading API endpoint used by PrepareCall.
            this.eBayTradingApiEndPoint = eBayEndPoint;
            this.eBayAppId = eBayAppId;
            this.eBayDevId = eBayDevId;
            this.eBayCertId = eBayCertId;
            this.RuName = RuName;
            this.eBayProductServiceEndPoint = eBayProductServiceEndPoint;
            this.eBayProductServiceVersion = eBayProductServiceVersion;
            this.eBayProductMetdadataServiceEndPoint = eBayProductMetdadataServiceEndPoint;
            this.eBayProductMetadataServiceVersion = eBayProductMetadataServiceVersion;

            this.eBayEPSURL = eBayEPSURL;
            this.eBaySellerProfilesManagementServiceEndPoint = eBaySellerProfilesManagementServiceEndPoint;
            this.eBaySellerProfilesManagementServiceVersion = eBaySellerProfilesManagementServiceVersion;
            this.eBayShoppingServiceEndPoint = eBayShoppingServiceEndPoint;
            this.eBayShoppingServiceVersion = eBayShoppingServiceVersion;
            this.eBaySignInURL = eBaySignInURL;
            this.BulkDataExchangeServiceEndPoint = BulkDataExchangeServiceEndPoint;
            this.BulkDataExchangeServiceVersion = BulkDataExchangeServiceVersion;
            this.FileTransferServiceEndPoint = FileTransferServiceEndPoint;
            this.FileTransferServiceVersion = FileTransferServiceVersion;
            this.LogManager = logManager;
            this.UserID = userID;
            this.eBayToken = eBayAuthToken;
            // Config names are picked once per instance, after all fields have been assigned.
            setBDXconfigName();
            setFTconfigName();

            // The site maps are static and shared by all instances, so only the first construction
            // fills them; adding an existing key again would throw, which this Count check
            // prevents on later constructions.
            if (mapOfSiteCodeTypeToNumericSiteId.Count == 0) {
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.Australia, 15);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.Austria, 16);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.Belgium_Dutch, 123);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.Belgium_French, 23);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.Canada, 2);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.CanadaFrench, 210);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.eBayMotors, 100);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.France, 71);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.Germany, 77);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.HongKong, 201);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.India, 203);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.Ireland, 205);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.Italy, 101);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.Malaysia, 207);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.Netherlands, 146);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.Philippines, 211);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.Poland, 212);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.Singapore, 216);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.Spain, 186);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.Switzerland, 193);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.UK, 3);
                mapOfSiteCodeTypeToNumericSiteId.Add(ebaySvc.SiteCodeType.US, 0);

                // Reverse map filled inside the same check, so both maps are populated together;
                // each pair must mirror a forward entry, e.g. UK maps to 3 above and 3 maps back
                // to UK here.
                mapOfNumericSiteIdToSiteCodeType.Add(15, ebaySvc.SiteCodeType.Australia);
                mapOfNumericSiteIdToSiteCodeType.Add(16, ebaySvc.SiteCodeType.Austria);
                mapOfNumericSiteIdToSiteCodeType.Add(123, ebaySvc.SiteCodeType.Belgium_Dutch);
                mapOfNumericSiteIdToSiteCodeType.Add(23, ebaySvc.SiteCodeType.Belgium_French);
                mapOfNumericSiteIdToSiteCodeType.Add(2, ebaySvc.SiteCodeType.Canada);
                mapOfNumericSiteIdToSiteCodeType.Add(210, ebaySvc.SiteCodeType.CanadaFrench);
                mapOfNumericSiteIdToSiteCodeType.Add(100, ebaySvc.SiteCodeType.eBayMotors);
                mapOfNumericSiteIdToSiteCodeType.Add(71, ebaySvc.SiteCodeType.France);
                mapOfNumericSiteIdToSiteCodeType.Add(77, ebaySvc.SiteCodeType.Germany);
                mapOfNumericSiteIdToSiteCodeType.Add(201, ebaySvc.SiteCodeType.HongKong);
                mapOfNumericSiteIdToSiteCodeType.Add(203, ebaySvc.SiteCodeType.India);
                mapOfNumericSiteIdToSiteCodeType.Add(205, ebaySvc.SiteCodeType.Ireland);
                mapOfNumericSiteIdToSiteCodeType.Add(101, ebaySvc.SiteCodeType.Italy);
                mapOfNumericSiteIdToSiteCodeType.Add(207, ebaySvc.SiteCodeType.Malaysia);
                mapOfNumericSiteIdToSiteCodeType.Add(146, ebaySvc.SiteCodeType.Netherlands);
                mapOfNumericSiteIdToSiteCodeType.Add(211, ebaySvc.SiteCodeType.Philippines);
                mapOfNumericSiteIdToSiteCodeType.Add(212, ebaySvc.SiteCodeType.Poland);
                mapOfNumericSiteIdToSiteCodeType.Add(216, ebaySvc.SiteCodeType.Singapore);
                mapOfNumericSiteIdToSiteCodeType.Add(186, ebaySvc.SiteCodeType.Spain);
                mapOfNumericSiteIdToSiteCodeType.Add(193, ebaySvc.SiteCodeType.Switzerland);
                mapOfNumericSiteIdToSiteCodeType.Add(3, ebaySvc.SiteCodeType.UK);
                mapOfNumericSiteIdToSiteCodeType.Add(0, ebaySvc.SiteCodeType.US);
            }
        }

        /// <summary>
        /// The result is stored rather than recomputed, so it reflects the environment check as it
        /// stood when the instance was built.
        /// </summary>
        private void setBDXconfigName() {
            if (IsNotInProductionEnvironment()) {
                this.BDXconfigName = "BDXSandbox";
            }
            else {
                this.BDXconfigName = "BDXProduction";
            }
        }

        /// <summary>
        /// Same choice as setBDXconfigName, made for the file transfer config name.
        /// </summary>
        private void setFTconfigName () {
            if (IsNotInProductionEnvironment()) {
                this.FTconfigName = "FTSSandbox";
            } else {
                this.FTconfigName = "FTSProduction";
            }
        }

        /// <summary>
        /// Gets the numeric site id corresponding to an eBay site.
        /// </summary>
        /// <param name="siteCode">eBay Trigram Site Code</param>
        /// <returns>Numeric site ID</returns>
        public static long GetNumericSiteId(ebaySvc.SiteCodeType siteCode) {
            // The indexer throws KeyNotFoundException for a code missing from the map, such as
            // CustomCode, or if no instance has yet been built to fill the map; PrepareCall and
            // PrepareCallForShoppingService rely on this lookup for their siteid parameter.
            return eBayAPIManagerType.mapOfSiteCodeTypeToNumericSiteId[siteCode];
        }

        /// <summary>
        /// Reverse lookup that never throws: an id absent from the map comes back as CustomCode,
        /// which GetNumericSiteId cannot map back to a number.
        /// </summary>
        public static ebaySvc.SiteCodeType GetSiteCodeType(long sideId) {
            if (eBayAPIManagerType.mapOfNumericSiteIdToSiteCodeType.ContainsKey(sideId))
                return eBayAPIManagerType.mapOfNumericSiteIdToSiteCodeType[sideId];
            else
                    return ebaySvc.SiteCodeType.CustomCode;
        }

        /// <summary>
        /// Gives the global id passed to SetHeaderGlobalID by the product, product metadata and
        /// seller profiles preparers; any code not listed here, such as CustomCode, yields
        /// string.Empty.
        /// </summary>
        private string GetGlobalID(ebaySvc.SiteCodeType eBaySiteId) {
            string GlobalID = string.Empty;
            switch (eBaySiteId) {
                case ebaySvc.SiteCodeType.Australia:
                    GlobalID = "EBAY-AU";
                    break;
                case ebaySvc.SiteCodeType.Austria:
                    GlobalID = "EBAY-AT";
                    break;
                case ebaySvc.SiteCodeType.Belgium_Dutch:
                    GlobalID = "EBAY-NLBE";
                    break;
                case ebaySvc.SiteCodeType.Belgium_French:
                    GlobalID = "EBAY-FRBE";
                    break;
                case ebaySvc.SiteCodeType.Canada:
                    GlobalID = "EBAY-ENCA";
                    break;
                case ebaySvc.SiteCodeType.CanadaFrench:
                    GlobalID = "EBAY-FRCA";
                    break;
                case ebaySvc.SiteCodeType.eBayMotors:
                    GlobalID = "EBAY-MOTOR";
                    break;
                case ebaySvc.SiteCodeType.France:
                    GlobalID = "EBAY-FR";
                    break;
                case ebaySvc.SiteCodeType.Germany:
                    GlobalID = "EBAY-DE";
                    break;
                case ebaySvc.SiteCodeType.HongKong:
                    GlobalID = "EBAY-HK";
                    break;
                case ebaySvc.SiteCodeType.India:
                    GlobalID = "EBAY-IN";
                    break;
                case ebaySvc.SiteCodeType.Ireland:
                    GlobalID = "EBAY-IE";
                    break;
                case ebaySvc.SiteCodeType.Italy:
                    GlobalID = "EBAY-IT";
                    break;
                case ebaySvc.SiteCodeType.Malaysia:
                    GlobalID = "EBAY-MY";
                    break;
                case ebaySvc.SiteCodeType.Netherlands:
                    GlobalID = "EBAY-NL";
                    break;
                case ebaySvc.SiteCodeType.Philippines:
                    GlobalID = "EBAY-PH";
                    break;
                case ebaySvc.SiteCodeType.Poland:
                    GlobalID = "EBAY-PL";
                    break;
                case ebaySvc.SiteCodeType.Singapore:
                    GlobalID = "EBAY-SG";
                    break;
                case ebaySvc.SiteCodeType.Spain:
                    GlobalID = "EBAY-ES";
                    break;
                case ebaySvc.SiteCodeType.Switzerland:
                    GlobalID = "EBAY-CH";
                    break;
                case ebaySvc.SiteCodeType.UK:
                    GlobalID = "EBAY-GB";
                    break;
                case ebaySvc.SiteCodeType.US:
                    GlobalID = "EBAY-US";
                    break;
            }

            return GlobalID;
        }

        /// <summary>
        /// Returns a new list of currency code names; Canada and CanadaFrench each give two
        /// entries, CAD first and then USD, and every other listed site gives one.
        /// </summary>
        public static List<string> GetSupportedCurrenciesForSite(ebaySvc.SiteCodeType siteCode) {
            List<string> listOfSupportedCurrencies = new List<string>();

            switch (siteCode) {
                case ebaySvc.SiteCodeType.Australia:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.AUD.ToString());
                    break;

                case ebaySvc.SiteCodeType.Austria:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.EUR.ToString());
                    break;

                case ebaySvc.SiteCodeType.Belgium_Dutch:
                case ebaySvc.SiteCodeType.Belgium_French:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.EUR.ToString());
                    break;

                case ebaySvc.SiteCodeType.eBayMotors:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.USD.ToString());
                    break;

                case ebaySvc.SiteCodeType.Canada:
                case ebaySvc.SiteCodeType.CanadaFrench:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.CAD.ToString());
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.USD.ToString());
                    break;

                case ebaySvc.SiteCodeType.France:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.EUR.ToString());
                    break;

                case ebaySvc.SiteCodeType.Germany:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.EUR.ToString());
                    break;

                case ebaySvc.SiteCodeType.HongKong:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.HKD.ToString());
                    break;

                case ebaySvc.SiteCodeType.India:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.INR.ToString());
                    break;

                case ebaySvc.SiteCodeType.Ireland:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.EUR.ToString());
                    break;

                case ebaySvc.SiteCodeType.Italy:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.EUR.ToString());
                    break;

                case ebaySvc.SiteCodeType.Malaysia:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.MYR.ToString());
                    break;

                case ebaySvc.SiteCodeType.Netherlands:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.EUR.ToString());
                    break;

                case ebaySvc.SiteCodeType.Philippines:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.PHP.ToString());
                    break;

                case ebaySvc.SiteCodeType.Poland:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.PLN.ToString());
                    break;

                case ebaySvc.SiteCodeType.Singapore:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.SGD.ToString());
                    break;

                case ebaySvc.SiteCodeType.Spain:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.EUR.ToString());
                    break;

                case ebaySvc.SiteCodeType.Switzerland:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.CHF.ToString());
                    break;

                case ebaySvc.SiteCodeType.UK:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.GBP.ToString());
                    break;

                case ebaySvc.SiteCodeType.US:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.USD.ToString());
                    break;

                // Any unlisted site code, including CustomCode, falls back to USD, so the returned
                // list is never empty.
                default:
                    listOfSupportedCurrencies.Add(ebaySvc.CurrencyCodeType.USD.ToString());
                    break;
            }
            return listOfSupportedCurrencies;
        }

        /// <summary>
        /// Copies every endpoint, version and key of this instance, plus the same log manager, into
        /// a new instance that carries the given token and user id; this instance is left
        /// unchanged, and because the static site maps are already filled, the new constructor
        /// skips refilling them.
        /// </summary>
        public eBayAPIManagerType CreateInstanceWithAuthToken(string eBayAuthToken, string userID) {
            return new eBayAPIManagerType(this.eBayTradingApiEndPoint,
                                    this.eBayAppId,
                                    this.eBayDevId,
                                    this.eBayCertId,
                                    this.RuName,
                                    this.eBayProductServiceEndPoint,
                                    this.eBayProductServiceVersion,
                                    this.eBayProductMetdadataServiceEndPoint,
                                    this.eBayProductMetadataServiceVersion,
                                    this.eBayEPSURL,
                                    this.eBaySellerProfilesManagementServiceEndPoint,
                                    this.eBaySellerProfilesManagementServiceVersion,
                                    this.eBayShoppingServiceEndPoint,
                                    this.eBayShoppingServiceVersion,
                                    this.eBaySignInURL,
                                    this.BulkDataExchangeServiceEndPoint,
                                    this.BulkDataExchangeServiceVersion,
                                    this.FileTransferServiceEndPoint,
                                    this.FileTransferServiceVersion,
                                    this.LogManager,
                                    eBayAuthToken,    // Auth Token
                                    userID);
        }

        /// <summary>
        /// Builds a Trading API client for one call; the site defaults to US, and a sellerToken,
        /// when given, overrides the instance token for this call only.
        /// </summary>
        private ebaySvc.eBayAPIInterfaceService PrepareCall(string callName, ebaySvc.SiteCodeType eBaySiteId = ebaySvc.SiteCodeType.US, int timeOut = 0, string sellerToken = null) {
            // For callName GetItem on UK, this gives the endpoint followed by
            // ?callname=GetItem&siteid=3&appid=, then the app id, then
            // &version=991&routing=default.
            string endpoint = this.eBayTradingApiEndPoint + "?callname=" + callName + "&siteid=" + GetNumericSiteId(eBaySiteId) + "&appid=" + this.eBayAppId + "&version=" + this.eBayAPIVersion + "&routing=default";

            ebaySvc.eBayAPIInterfaceService service = new ebaySvc.eBayAPIInterfaceService();
            // Timeout is in milliseconds; any positive value is used as given, while zero or a
            // negative value falls back to 300000.
            if (timeOut > 0) {
                service.Timeout = timeOut;
            }
            else {
                service.Timeout = 300000; // Five minutes.
            }

            service.Url = endpoint;
            service.RequesterCredentials = new ebaySvc.CustomSecurityHeaderType();

            // Both sides are lowercased, so GetSessionID in any casing is sent with no auth token;
            // every other call gets the seller token when it is non-blank, otherwise this
            // instance's token, which may itself be null.
            if (!callName.ToLower().Equals("GetSessionID".ToLower())) {
                if (string.IsNullOrWhiteSpace(sellerToken)) {
                    service.RequesterCredentials.eBayAuthToken = this.eBayToken;
                }
                else {
                    service.RequesterCredentials.eBayAuthToken = sellerToken;
                }
            }

            // Application credentials are attached on every call, including GetSessionID, whether
            // or not a token was set.
            service.RequesterCredentials.Credentials = new ebaySvc.UserIdPasswordType();
            service.RequesterCredentials.Credentials.AppId = this.eBayAppId;
            service.RequesterCredentials.Credentials.DevId = this.eBayDevId;
            service.RequesterCredentials.Credentials.AuthCert = this.eBayCertId;
            return service;
        }

        /// <summary>
        /// Builds a product service client that names the call through headers rather than a query
        /// string; the timeout follows the same rule as PrepareCall.
        /// </summary>
        private ProductService.ProductService PrepareCallForProductService(string callName,
                                    ebaySvc.SiteCodeType eBaySiteId = ebaySvc.SiteCodeType.US, int timeOut = 0, string sellerToken = null) {
            string eBayGlobalID = GetGlobalID(eBaySiteId);
            var service = new ProductServiceEx(eBayProductServiceEndPoint);

            if (timeOut > 0) {
                service.Timeout = timeOut;
            }
            else {
                service.Timeout = 300000;
            }

            // The headers declare SOAP 1.1 with XML for both request and response; the object is
            // built as ProductServiceEx, which supplies these setters, and returned typed as
            // ProductService.ProductService.
            service.SetHeaderContentType("text/xml");
            service.SetHeaderMessageProtocol("SOAP11");
            service.SetHeaderOperationName(callName);
            service.SetHeaderSecurityAppName(eBayAppId);
            service.SetHeaderServiceName("ProductService");
            service.SetHeaderServiceVersion(eBayProductServiceVersion);
            service.SetHeaderGlobalID(eBayGlobalID);
            service.SetHeaderRequestDataFormat("XML");
            service.SetHeaderResponseDataFormat("XML");
            return service;
        }

        /// <summary>
        /// Unlike the other preparers, this one takes the site first and the call name second and
        /// has no default site; the differing parameter types make a swapped call fail to compile.
        /// </summary>
        private ProductMetadataService.ProductMetadataService PrepareCallForProductMetadataService(ebaySvc.SiteCodeType eBaySiteId,
                                        string callName, int timeOut = 0) {

            string eBayGlobalID = GetGlobalID(eBaySiteId);
            
            var service = new ProductMetadataServiceEx(eBayProductMetdadataServiceEndPoint);

            if (timeOut > 0) {
                service.Timeout = timeOut;
            }
            else {
                service.Timeout = 300000;
            }

            service.SetHeaderContentType("text/xml");
            service.SetHeaderMessageProtocol("SOAP11");
            service.SetHeaderOperationName(callName);
            service.SetHeaderSecurityAppName(eBayAppId);
            service.SetHeaderServiceName("ProductMetadataService");
            service.SetHeaderServiceVersion(eBayProductMetadataServiceVersion);
            service.SetHeaderGlobalID(eBayGlobalID);
            service.SetHeaderRequestDataFormat("XML");
            service.SetHeaderResponseDataFormat("XML");

            return service;
        }

        /// <summary>
        /// Seller profiles client built with the same header scheme as the product preparers; the
        /// site has no default here.
        /// </summary>
        private SellerProfilesManagementService.SellerProfilesManagementService PrepareCallForSellerProfilesManagementService(string callName,
                                        ebaySvc.SiteCodeType eBaySiteId, int timeOut = 0) {
            string eBayGlobalID = GetGlobalID(eBaySiteId);

            var service = new SellerProfilesManagementServiceEx(eBaySellerProfilesManagementServiceEndPoint);

            if (timeOut > 0) {
                service.Timeout = timeOut;
            }
            else {
                service.Timeout = 300000;
            }

            service.SetHeaderContentType("text/xml");
            service.SetHeaderMessageProtocol("SOAP11");
            service.SetHeaderOperationName(callName);
            // Authentication comes from this instance's eBayToken instead of an app name header,
            // so an instance built without a token passes null here.
            service.SetHeaderSecurityToken(this.eBayToken);
            service.SetHeaderServiceName("SellerProfilesManagementService");
            service.SetHeaderServiceVersion(eBaySellerProfilesManagementServiceVersion);
            service.SetHeaderGlobalID(eBayGlobalID);
            service.SetHeaderRequestDataFormat("XML");
            service.SetHeaderResponseDataFormat("XML");

            return service;
        }

        /// <summary>
        /// Builds a Shopping client addressed through the query string, as PrepareCall does, but
        /// using the Shopping version and no routing parameter; for UK the siteid part is 3.
        /// </summary>
        private ShoppingService.Shopping PrepareCallForShoppingService(string callName,
            ebaySvc.SiteCodeType eBaySiteId = ebaySvc.SiteCodeType.US, int timeOut = 0, string sellerToken = null) {
            string endpoint = this.eBayShoppingServiceEndPoint + "?callname=" + callName + "&appid=" + this.eBayAppId +
                        "&version=" + this.eBayShoppingServiceVersion + "&siteid=" + GetNumericSiteId(eBaySiteId);

            var service = new ShoppingService.Shopping();
            if (timeOut > 0) {
                service.Timeout = timeOut;
            }
            else {
                service.Timeout = 300000; // Five minutes.
            }
            service.Url = endpoint;
            // No eBay credentials header is set here; besides the appid in the URL, the request
            // carries only the process's default network credentials.
            service.UseDefaultCredentials = true;

            return service;
        }

        /// <summary>
        /// Checks a Trading reply stored in the wrapper in this order: a missing reply, a missing
        /// Ack, then copying each Error into error messages and each Warning into warning messages,
        /// while other severities are dropped.
        /// </summary>
        private bool ProcessApiResponse(MyApiResponseType response) {
            if (response.ApiResponse == null) {
                response.AddErrorMessage("NULL Response returned from API");
                return false;
            }

            // An unset Ack would read as the enum's default value, so this flag is checked before
            // Ack is trusted.
            if (response.ApiResponse.AckSpecified == false) {
                response.AddErrorMessage("API did not return any Ack Code");
                return false;
            }
            if (response.ApiResponse.Errors != null) {
                foreach (ebaySvc.ErrorType error in response.ApiResponse.Errors) {
                    if (error.SeverityCode == ebaySvc.SeverityCodeType.Error) {
                        response.AddErrorMessage(error.LongMessage);
                    }
                    else if (error.SeverityCode == ebaySvc.SeverityCodeType.Warning) {
                        response.AddWarningMessage(error.LongMessage);
                    }
                }
            }

            // Only Success and Warning count as success; messages were copied first, so a reply
            // with Ack Warning returns true and still leaves its warnings, and any errors, on the
            // wrapper.
            if (response.ApiResponse.Ack != ebaySvc.AckCodeType.Success && response.ApiResponse.Ack != ebaySvc.AckCodeType.Warning) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same flow as ProcessApiResponse for product service replies, except there is no separate
        /// check that an ack was present; the ack value alone decides the result.
        /// </summary>
        private bool ProcessProductServiceResponse(MyProductServiceResponseType response) {
            if (response.ApiResponse == null) {
                response.AddErrorMessage("NULL Response returned from API");
                return false;
            }

            if (response.ApiResponse.errorMessage != null) {
                foreach (ProductService.ErrorData error in response.ApiResponse.errorMessage) {
                    if (error.severity == ProductService.ErrorSeverity.Error) {
                        response.AddErrorMessage(error.message);
                    }
                    else if (error.severity == ProductService.ErrorSeverity.Warning) {
                        response.AddWarningMessage(error.message);
                    }
                }
            }

            // For example, an ack of Failure returns false after its error messages have already
            // been added to the wrapper.
            if (response.ApiResponse.ack != ProductService.AckValue.Success
                && response.ApiResponse.ack != ProductService.AckValue.Warning) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Mirror of ProcessProductServiceResponse for product metadata replies, using that
        /// service's own ErrorData, ErrorSeverity and AckValue types.
        /// </summary>
        private bool ProcessProductMetadataServiceApiResponse(MyProductMetadataResponseType response) {
            if (response.ApiResponse == null) {
                response.AddErrorMessage("NULL Response returned from API");
                return false;
            }

            if (response.ApiResponse.errorMessage != null) {
                foreach (ProductMetadataService.ErrorData error in response.ApiResponse.errorMessage) {
                    if (error.severity == ProductMetadataService.ErrorSeverity.Error) {
                        response.AddErrorMessage(error.message);
                    }
                    else if (error.severity == ProductMetadataService.ErrorSeverity.Warning) {
                        response.AddWarningMessage(error.message);
                    }
                }
            }

            if (response.ApiResponse.ack != ProductMetadataService.AckValue.Success
                && response.ApiResponse.ack != ProductMetadataService.AckValue.Warning) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Mirror of ProcessProductServiceResponse for seller profiles replies, again with that
        /// service's own error and ack types.
        /// </summary>
        private bool ProcessSellerProfilesManagementServiceResponse(MySellerProfilesManagementServiceResponseType response) {
            if (response.ApiResponse == null) {
                response.AddErrorMessage("NULL Response returned from API");
                return false;
            }

            if (response.ApiResponse.errorMessage != null) {
                foreach (SellerProfilesManagementService.ErrorData error in response.ApiResponse.errorMessage) {
                    if (error.severity == SellerProfilesManagementService.ErrorSeverity.Error) {
                        response.AddErrorMessage(error.message);
                    }
                    else if (error.severity == SellerProfilesManagementService.ErrorSeverity.Warning) {
                        response.AddWarningMessage(error.message);
                    }
                }
            }

            if (response.ApiResponse.ack != SellerProfilesManagementService.AckValue.Success
                && response.ApiResponse.ack != SellerProfilesManagementService.AckValue.Warning) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Mirror of ProcessApiResponse for Shopping replies, including the AckSpecified check that
        /// the product and seller profiles checks do not make.
        /// </summary>
        private bool ProcessShoppingServiceResponse(MyShoppingServiceResponseType response) {
            if (response.ApiResponse == null) {
                response.AddErrorMessage("NULL Response returned from API");
                return false;
            }

            if (response.ApiResponse.AckSpecified == false) {
                response.AddErrorMessage("API did not return any Ack Code");
                return false;
            }
            if (response.ApiResponse.Errors != null) {
                foreach (ShoppingService.ErrorType error in response.ApiResponse.Errors) {
                    if (error.SeverityCode == ShoppingService.SeverityCodeType.Error) {
                        response.AddErrorMessage(error.LongMessage);
                    }
                    else if (error.SeverityCode == ShoppingService.SeverityCodeType.Warning) {
                        response.AddWarningMessage(error.LongMessage);
                    }
                }
            }

            // Whatever this returns, the reply's errors and warnings have already been recorded on
            // the wrapper for the caller to read.
            if (response.ApiResponse.Ack != ShoppingService.AckCodeType.Success && response.ApiResponse.Ack != ShoppingService.AckCodeType.Warning) {
                return false;
            }
            return true;
        }
    }
}
