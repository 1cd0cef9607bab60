/*
 * Holds compile-time settings for calling eBay web services: API version strings, production and
 * sandbox endpoint addresses, account credential values, an upload size cap, failure-count limits
 * and HTTP header names. Every member is a public const, so the class keeps no shared state and
 * needs no call order; callers read the values directly by name. Each PROD_ endpoint has an SBOX_
 * twin with the same suffix, nine of each.
 */
namespace eBayAPIManager

{
    /// <summary>
    /// Because every member is const, its value is copied into each assembly that references it
    /// when that assembly is compiled, so after editing a value, rebuild those callers or they keep
    /// using the old one.
    /// </summary>
    public class ApiNonUIConstants

    {

        #region versions

        /// <summary>
        /// The Trading and Shopping versions are plain numbers, while the other services use dotted
        /// three-part version strings.
        /// </summary>
        public const string EBAY_API_VERSION = "991";

        public const string EBAY_PRODUCT_SERVICE_VERSION = "1.4.0";

        public const string EBAY_PRODUCT_METADATA_SERVICE_VERSION = "1.6.0";

        public const string EBAY_SELLER_PROFILES_MGMT_SERVICE_VERSION = "1.0.0";

        public const string EBAY_SHOPPING_SERVICE_VERSION = "991";

        public const string EBAY_BULK_DATA_EXCHANGE_SERVICE_VERSION = "1.5.0";

        public const string EBAY_FILE_TRANSFER_SERVICE_VERSION = "1.1.0";

        #endregion



        #region production endpoint

        public const string PROD_TRADING_API_ENDPOINT = @"https://api.ebay.com/wsapi";

        public const string PROD_EPS_URL = @"https://api.ebay.com/ws/api.dll";

        public const string PROD_PRODUCT_SERVICE_ENDPOINT = @"http://svcs.ebay.com/services/marketplacecatalog/ProductService/v1";

        public const string PROD_PRODUCT_METADATA_SERVICE_ENDPOINT = @"http://svcs.ebay.com/services/marketplacecatalog/ProductMetadataService/v1";

        /// <summary>
        /// Composite format string for string.Format: {0} takes the RuName and {1} the session ID,
        /// e.g. string.Format(PROD_SIGNIN_URL, ProdTestAccountRuName, sessionId).
        /// </summary>
        public const string PROD_SIGNIN_URL = @"https://signin.ebay.com/ws/eBayISAPI.dll?SignIn&RuName={0}&SessID={1}";

        public const string PROD_SELLER_PROFILES_MGMT_SERVICE_ENDPOINT = @"https://svcs.ebay.com/services/selling/v1/SellerProfilesManagementService";

        public const string PROD_SHOPPING_SERVICE_ENDPOINT = @"http://open.api.ebay.com/shopping";

        public const string PROD_BULK_DATA_EXCHANGE_SERVICE_ENDPOINT = @"https://webservices.ebay.com/BulkDataExchangeService";

        public const string PROD_FILE_XFER_SERVICE_ENDPOINT = @"https://storage.ebay.com/FileTransferService";

        #endregion



        #region sandbox endpoint

        public const string SBOX_TRADING_API_ENDPOINT = @"https://api.sandbox.ebay.com/wsapi";

        public const string SBOX_EPS_URL = @"https://api.sandbox.ebay.com/ws/api.dll";

        public const string SBOX_PRODUCT_SERVICE_ENDPOINT = @"http://svcs.sandbox.ebay.com/services/marketplacecatalog/ProductService/v1";

        public const string SBOX_PRODUCT_METADATA_SERVICE_ENDPOINT = @"http://svcs.sandbox.ebay.com/services/marketplacecatalog/ProductMetadataService/v1";

        /// <summary>
        /// Uses the same two placeholders as PROD_SIGNIN_URL, so one string.Format call works for
        /// either environment.
        /// </summary>
        public const string SBOX_SIGNIN_URL = @"https://signin.sandbox.ebay.com/ws/eBayISAPI.dll?SignIn&RuName={0}&SessID={1}";

        public const string SBOX_SELLER_PROFILES_MGMT_SERVICE_ENDPOINT = @"http://svcs.sandbox.ebay.com/services/selling/v1/SellerProfilesManagementService";

        public const string SBOX_SHOPPING_SERVICE_ENDPOINT = @"http://open.api.sandbox.ebay.com/shopping";

        public const string SBOX_BULK_DATA_EXCHANGE_SERVICE_ENDPOINT = @"https://webservices.sandbox.ebay.com/BulkDataExchangeService";

        public const string SBOX_FILE_XFER_SERVICE_ENDPOINT = @"https://storage.sandbox.ebay.com/FileTransferService";

        #endregion



        #region test account credentials

        /// <summary>
        /// Production credential set; the sandbox set below has the same six members in the same
        /// order under the Sbox prefix.
        /// </summary>
        public const string ProdTestAccountAppid = "YOUR_PROD_APP_ID";

        public const string ProdTestAccountDevID = "YOUR_DEV_ID";

        public const string ProdTestAccountCertID = "YOUR_PROD_CERT_ID";

        public const string ProdTestAccountRuName = "YOUR_PROD_RU_NAME";

        public const string ProdUserID = "";

        public const string ProdTestAccountToken = "";





        public const string SboxTestAccountAppid = "YOUR_SANDBOX_APP_ID";

        public const string SboxTestAccountDevID = "YOUR_DEV_ID";

        public const string SboxTestAccountCertID = "YOUR_SANDBOX_CERT_ID";

        public const string SboxTestAccountRuName = "YOUR_SANDBOX_RU_NAME";

        public const string SboxUserID = "testuser_sample";

        public const string SboxTestAccountToken = "YOUR_SANDBOX_AUTH_TOKEN";

        #endregion



        #region file transfer limits

        /// <summary>
        /// 15 * 1024 * 1024 = 15728640, so the cap is 15 MB counted in binary units rather than
        /// 15,000,000 bytes.
        /// </summary>
        public const long MAX_UPLOAD_FILE_SIZE_IN_BYTES = 15728640; //15 MB



        #endregion



        #region retry limits

        /// <summary>
        /// Picture uploads get their own limit below, 3 failures against 1 for other API calls.
        /// </summary>
        public const int MAX_API_FAILURE_COUNT = 1;



        public const int MAX_UPLOAD_PICTURE_API_FAILURE_COUNT = 3;

        #endregion



        #region consts

        /// <summary>
        /// Header names for HTTP requests; HTTP compares header names without regard to case, so
        /// this upper-case CONTENT-TYPE matches Content-Type.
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

        #endregion

    }

}
