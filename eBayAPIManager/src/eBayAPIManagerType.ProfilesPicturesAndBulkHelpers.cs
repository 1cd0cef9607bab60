/*
 * Sends several eBay calls and prepares bulk job data. Seller-profile add/set and product search
 * use generated SOAP clients and share one pattern: build a request, retry the call, process the
 * reply into a My... response wrapper, log request and response as XML, and record the elapsed
 * time in a finally block. Picture upload is a hand-built multipart HTTP POST whose XML reply is
 * parsed for the hosted URL and its use-by date. The bulk helpers turn request objects into a
 * single BulkDataExchangeRequests XML document, gzip it into a FileAttachment, set the SOA HTTP
 * headers, and read the acknowledgement and error data back from bulk responses.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Reflection;
using eBayAPIManager.SellerProfilesManagementService;
using eBayAPIManager.ShoppingService;
using eBayAPIManager.FT;
using eBayAPIManager.BDX;
using eBayAPIManager.ebaySvc;
using System.IO;
using System.Net;
using System.Xml;
using System.ServiceModel.Channels;
using System.ServiceModel;
using Common.DataObject;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using System.Threading;
using System.Runtime.InteropServices;
using Exception = System.Exception;
using SiteCodeType = eBayAPIManager.ebaySvc.SiteCodeType;
using ErrorData = eBayAPIManager.BDX.ErrorData;
using ErrorSeverity = eBayAPIManager.BDX.ErrorSeverity;
using AckValue = eBayAPIManager.BDX.AckValue;
using System.IO.Compression;

namespace eBayAPIManager
{
    public partial class eBayAPIManagerType
    {
        /// <summary>
        /// Adds the payment, return and shipping policies in one call and returns a wrapper holding
        /// the request, response, messages and timing. If every attempt fails, it still returns the
        /// wrapper with an error message. Any other exception is logged and rethrown wrapped, so
        /// the caller gets no wrapper back.
        /// </summary>
        public MySellerProfilesManagementServiceResponseType AddSellerProfile(SiteCodeType eBaySiteId, PaymentProfile paymentProfile, ReturnPolicyProfile returnPolicyProfile, ShippingPolicyProfile shippingPolicyProfile)
        {
            // eBay Motors is sent with the US site code. The swap happens before the site is
            // recorded or used, so the performance input, the service call and the log file names
            // all show US.
            if (eBaySiteId == SiteCodeType.eBayMotors) { eBaySiteId = SiteCodeType.US; }

            #region Performance Data
            // The wrapper is created before the try block so the finally block can always store
            // the elapsed time in it.
            MySellerProfilesManagementServiceResponseType myResponse = new MySellerProfilesManagementServiceResponseType();
            myResponse.PerformanceDataObject.EntityName = EntityNameEnum.SellerProfile;
            myResponse.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());

            string currentMethodName = MethodInfo.GetCurrentMethod().Name;
            // The token returned by StopWatchType.Start is handed back to StopWatchType.Stop in
            // the finally block to get the elapsed span.
            int methodStartTime = StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", currentMethodName));
            #endregion

            // These are declared outside the try so the catch can tell how far the call got. A
            // non-null response means the service answered; a non-null request only means the
            // request was built.
            AddSellerProfileRequest request = null;
            AddSellerProfileResponse response = null;

            try
            {
                #region Create request
                request = new AddSellerProfileRequest();
                request.paymentProfile = paymentProfile;
                request.returnPolicyProfile = returnPolicyProfile;
                request.shippingPolicyProfile = shippingPolicyProfile;
                #endregion
                myResponse.ApiRequest = request;

                // The client is prepared once, outside the retry loop, so every attempt reuses the
                // same client instance.
                SellerProfilesManagementService.SellerProfilesManagementService sellerProfilesManagementService = PrepareCallForSellerProfilesManagementService(eBayAPICallName.addSellerProfile.ToString(), eBaySiteId, 0);
                int retryCount = 0;
                string exceptionMessage = null;
                // The loop makes up to MAX_API_FAILURE_COUNT attempts and breaks at the first
                // success. Each failed attempt waits one second, including the last one. Example:
                // with a limit of 3 and three failures, about 3 seconds are spent sleeping, and
                // only the third exception's message is kept.
                while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCount += 1;
                    try
                    {
                        response = sellerProfilesManagementService.addSellerProfile(request);
                        break;
                    }
                    catch (Exception ex)
                    {
                        exceptionMessage = ex.Message;
                        // A message equal to API_CALL_USAGE_LIMIT_REACHED, compared
                        // case-insensitively, ends the loop at once without the wait. The response
                        // stays null, so the failure branch below reports this message.
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower())) { break; }//fail fast
                        Thread.Sleep(1000);
                    }
                }
                // A null response means every attempt threw. Exceptions inside the loop are caught
                // there and never reach the outer catch.
                if (response != null)
                {
                    myResponse.ApiResponse = response;
                    ProcessSellerProfilesManagementServiceResponse(myResponse);
                    string xmlLogFileName = this.GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    // The request and response are logged under one shared file name so the pair
                    // can be found together.
                    LogManagerType.LogApiCallAsXML(LogManager, request, xmlLogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, xmlLogFileName);
                }
                else
                {
                    // Only the last attempt's exception message is reported. The request is logged
                    // on its own under a file name marked as unsuccessful.
                    myResponse.AddErrorMessage(exceptionMessage);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, this.GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), exceptionMessage);
                }
            }
            catch (Exception ex)
            {
                // Reaching here means an exception was thrown outside the retry loop, for example
                // while preparing the client, processing the response or logging.
                if (response != null)
                {
                    //got response
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, this.GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful()), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, this.GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), ex.Message);
                }
                // The exception is recorded in the wrapper, but this path never returns the
                // wrapper. The caller receives a new Exception with the same message and the
                // original as its inner exception, after the original's Source has been
                // overwritten.
                myResponse.AddExceptionMessage(ex);
                ex.Source = MessageSource.eLister.ToString();
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                //Log Performance data
                TimeSpan ts = StopWatchType.Stop(methodStartTime);
                // This runs on both the return path and the rethrow path, so timing and the
                // end-of-method log lines are written even when the method throws.
                myResponse.PerformanceDataObject.TotalExecutionTimeInMS = ts.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", currentMethodName, ts.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", currentMethodName));
            }

            return myResponse;
        }

        /// <summary>
        /// Follows the same flow as AddSellerProfile but calls setSellerProfile and tags the
        /// performance data as SetSellerProfile. Its retry, logging and rethrow steps are copies of
        /// that method's steps.
        /// </summary>
        public MySellerProfilesManagementServiceResponseType SetSellerProfile(SiteCodeType eBaySiteId, PaymentProfile paymentProfile, ReturnPolicyProfile returnPolicyProfile, ShippingPolicyProfile shippingPolicyProfile)
        {
            if (eBaySiteId == SiteCodeType.eBayMotors) { eBaySiteId = SiteCodeType.US; }

            #region Performance Data
            MySellerProfilesManagementServiceResponseType myResponse = new MySellerProfilesManagementServiceResponseType();
            myResponse.PerformanceDataObject.EntityName = EntityNameEnum.SetSellerProfile;
            myResponse.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());

            string currentMethodName = MethodInfo.GetCurrentMethod().Name;
            int methodStartTime = StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", currentMethodName));
            #endregion

            SetSellerProfileRequest request = null;
            SetSellerProfileResponse response = null;

            try
            {
                #region Create request
                request = new SetSellerProfileRequest();
                request.paymentProfile = paymentProfile;
                request.returnPolicyProfile = returnPolicyProfile;
                request.shippingPolicyProfile = shippingPolicyProfile;
                #endregion
                myResponse.ApiRequest = request;

                // The operation name passed here must match the service call made in the loop
                // below.
                SellerProfilesManagementService.SellerProfilesManagementService sellerProfilesManagementService = PrepareCallForSellerProfilesManagementService(eBayAPICallName.setSellerProfile.ToString(), eBaySiteId, 0);
                int retryCount = 0;
                string exceptionMessage = null;
                while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCount += 1;
                    try
                    {
                        response = sellerProfilesManagementService.setSellerProfile(request);
                        break;
                    }
                    catch (Exception ex)
                    {
                        exceptionMessage = ex.Message;
                        // Hitting the usage limit ends retrying immediately, exactly as in
                        // AddSellerProfile.
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower())) { break; }//fail fast
                        Thread.Sleep(1000);
                    }
                }
                if (response != null)
                {
                    myResponse.ApiResponse = response;
                    ProcessSellerProfilesManagementServiceResponse(myResponse);
                    string xmlLogFileName = this.GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, xmlLogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, xmlLogFileName);
                }
                else
                {
                    myResponse.AddErrorMessage(exceptionMessage);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, this.GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), exceptionMessage);
                }
            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    //got response
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, this.GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful()), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, this.GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), ex.Message);
                }
                myResponse.AddExceptionMessage(ex);
                ex.Source = MessageSource.eLister.ToString();
                // As in AddSellerProfile, the wrapper holding the recorded exception is not
                // returned on this path.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                //Log Performance data
                TimeSpan ts = StopWatchType.Stop(methodStartTime);
                myResponse.PerformanceDataObject.TotalExecutionTimeInMS = ts.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", currentMethodName, ts.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", currentMethodName));
            }

            return myResponse;
        }


        /// <summary>
        /// Repeats single uploads up to MAX_UPLOAD_PICTURE_API_FAILURE_COUNT times, one second
        /// apart, until a non-blank link comes back. The out values are those of the last attempt.
        /// After all attempts fail it returns the last attempt's empty string; it returns null only
        /// if the limit is zero or less.
        /// </summary>
        public string UploadPicture(string imagefile, SiteCodeType siteCode, out string errorMessage, out string errorCode, out decimal? uploadTimeInSecs, out DateTime? useByDate)
        {
            errorMessage = string.Empty;
            errorCode = string.Empty;
            uploadTimeInSecs = null;
            useByDate = null;

            string strPictureLink = null;
            int count = 0;
            // The start time is taken once, before the loop, so uploadTimeInSecs includes failed
            // attempts and their waits. Example: two failures and then a success, each attempt
            // taking 2 s, give about 2+1+2+1+2 = 8 s.
            DateTime startTime = DateTime.Now;
            while (count < ApiNonUIConstants.MAX_UPLOAD_PICTURE_API_FAILURE_COUNT)
            {
                count += 1;
                LogManagerType.LogDebug(LogManager, "Uploading picture: " + imagefile + ", RetryCount: " + count);
                // Each attempt overwrites errorMessage, errorCode and useByDate. After a success
                // they hold that attempt's values.
                strPictureLink = this.UploadPictureOnce(imagefile, siteCode, out errorMessage, out errorCode, out useByDate);
                if (!string.IsNullOrWhiteSpace(strPictureLink))
                {
                    uploadTimeInSecs = Convert.ToDecimal(DateTime.Now.Subtract(startTime).TotalSeconds);
                    LogManagerType.LogDebug(LogManager, "Success Uploading picture: " + imagefile + ", RetryCount: " + count);
                    break;
                }
                LogManagerType.LogDebug(LogManager, "Failed Uploading picture: " + imagefile + ", RetryCount: " + count + ", Error: " + errorMessage);
                // This wait also runs after the final failed attempt, which delays the return by
                // one second.
                Thread.Sleep(1000);
            }

            return strPictureLink;
        }

        /// <summary>
        /// Upload images to EPS
        /// </summary>
        /// <param name="imagefile">The image file for uploading</param>
        /// <param name="errorMessage">Gives the Error message</param>
        /// <param name="useByDate">Use By Date of the uploaded image</param>
        /// <returns>Image URL</returns>
        private string UploadPictureOnce(string imagefile, SiteCodeType siteCode, out string errorMessage, out string errorCode, out DateTime? useByDate)
        {
            // Returns the hosted picture URL, or an empty string when the service rejects the
            // upload or any step inside the try fails. Those failures are reported only through
            // errorMessage and errorCode, never thrown.
            errorMessage = string.Empty;
            errorCode = string.Empty;
            useByDate = null;

            string currentMethodName = MethodInfo.GetCurrentMethod().Name;
            int methodStartTime = StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", currentMethodName));

            string pictureLink = string.Empty;

            #region Read image file stream
            // The file is read before the try block. A missing or unreadable file therefore throws
            // out of this method, and out of UploadPicture, instead of being turned into
            // errorMessage.
            FileStream stream = new FileStream(imagefile, FileMode.Open, FileAccess.Read);
            stream.Seek(0, SeekOrigin.Begin);
            BinaryReader reader = new BinaryReader(stream);
            byte[] bytData = reader.ReadBytes((int)stream.Length);
            reader.Close();
            stream.Close();
            #endregion

            #region Create HTTPRequest
            // The call is made over plain HTTP. Credentials, site and call name travel in
            // X-EBAY-API headers, and the body is multipart with one XML part and one binary image
            // part.
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(eBayEPSURL);
            HttpWebResponse webResponse = null;
            // This boundary separates the body parts and must match the one named in the
            // Content-Type header below.
            string sBoundary = "MIME_boundary";
            string sCrLf = "\r\n";

            webRequest.Headers.Add("X-EBAY-API-COMPATIBILITY-LEVEL", eBayAPIVersion);
            webRequest.Headers.Add("X-EBAY-API-DEV-NAME", eBayDevId);
            webRequest.Headers.Add("X-EBAY-API-APP-NAME", eBayAppId);
            webRequest.Headers.Add("X-EBAY-API-CERT-NAME", eBayCertId);
            // The site enum is turned into the numeric id the header expects.
            webRequest.Headers.Add("X-EBAY-API-SITEID", GetNumericSiteId(siteCode).ToString());
            webRequest.Headers.Add("X-EBAY-API-DETAIL-LEVEL", "0");
            webRequest.Headers.Add("X-EBAY-API-CALL-NAME", "UploadSiteHostedPictures");

            webRequest.ContentType = "multipart/form-data; boundary=" + sBoundary;
            webRequest.Method = "POST";
            webRequest.ProtocolVersion = HttpVersion.Version10;
            #endregion

            #region Create Header and Footer Value
            string strAuthToken = eBayToken;
            // The body is written as three byte sections in order. This text comes first: the
            // opening boundary, the XML request part carrying the auth token and asking for the
            // Supersize picture set, then the headers of the image part. The raw image bytes and
            // the closing boundary follow.
            string sPostData =
            "--" + sBoundary + sCrLf +
            "Content-Disposition: form-data; name=document" + sCrLf +
            "Content-Type: text/xml; charset=\"UTF-8\"" + sCrLf + sCrLf +
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<UploadSiteHostedPicturesRequest xmlns=\"urn:ebay:apis:eBLBaseComponents\">" +
            "<RequesterCredentials>" +
            "<eBayAuthToken>" + strAuthToken + "</eBayAuthToken>" +
            "</RequesterCredentials>" +
            "<PictureSet>Supersize</PictureSet>" +
            "</UploadSiteHostedPicturesRequest>" + sCrLf +
            "--" + sBoundary + sCrLf +
            "Content-Disposition: form-data; name=image; filename=image" + sCrLf +
            "Content-Type: application/octet-stream" + sCrLf +
            "Content-Transfer-Encoding: binary" + sCrLf + sCrLf;

            // The closing delimiter is the boundary followed by two hyphens, which ends the
            // multipart body.
            string sPostFooter = sCrLf + "--" + sBoundary + "--" + sCrLf;
            #endregion

            #region Total Content Length value Calculation
            byte[] bytPostData = Encoding.ASCII.GetBytes(sPostData);
            byte[] bytPostFooter = Encoding.ASCII.GetBytes(sPostFooter);
            // ContentLength must equal exactly the bytes written below. Example: a 600-byte header
            // section, a 50,000-byte image and the 21-byte footer give 50,621. ASCII encoding
            // yields one byte per character, so the counts match the strings' lengths.
            int iCntLength = bytPostData.Length + bytPostFooter.Length + bytData.Length;

            webRequest.ContentLength = iCntLength;
            #endregion

            #region HTTP Request
            string xmlResponse;
            bool blnResult = true; //This value represent overall Result of operation

            try
            {
                // The sections are written in the same order they were counted for ContentLength.
                // Closing the stream completes the body before GetResponse is called.
                Stream stmRequest = webRequest.GetRequestStream();

                stmRequest.Write(bytPostData, 0, bytPostData.Length);
                stmRequest.Write(bytData, 0, bytData.Length);
                stmRequest.Write(bytPostFooter, 0, bytPostFooter.Length);
                stmRequest.Close();

                // A non-success HTTP status makes GetResponse throw, and the catch turns that into
                // errorMessage.
                webResponse = (HttpWebResponse)webRequest.GetResponse();
                StreamReader srResponseReader = new StreamReader(webResponse.GetResponseStream(), Encoding.UTF8);
                xmlResponse = srResponseReader.ReadToEnd();
                webResponse.Close();

                #region Interpret returned xml response and Retrieve picture link and UseByDate
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.LoadXml(xmlResponse);
                // Only the first Ack element is examined. The while loop always ends with break,
                // so it runs at most once and acts as an if on the element being present.
                XmlNodeList nodeListRes = xmldoc.GetElementsByTagName("Ack", "urn:ebay:apis:eBLBaseComponents");

                while (0 < nodeListRes.Count)
                {
                    string strErrCode = nodeListRes[0].InnerText;

                    // Success and Warning both count as success. Any other value marks failure and
                    // copies the first LongMessage, prefixed with the ack value and a colon, plus
                    // the first ErrorCode.
                    if (!strErrCode.Equals("Success"))
                    {
                        if (!strErrCode.Equals("Warning"))
                        {
                            blnResult = false;
                            XmlNodeList nodeListResErrMsgL = xmldoc.GetElementsByTagName("LongMessage", "urn:ebay:apis:eBLBaseComponents");
                            if (0 < nodeListResErrMsgL.Count)
                            {
                                errorMessage = strErrCode + ": " + nodeListResErrMsgL[0].InnerText;
                            }

                            XmlNodeList nodeListErrCode = xmldoc.GetElementsByTagName("ErrorCode", "urn:ebay:apis:eBLBaseComponents");
                            if (0 < nodeListErrCode.Count)
                            {
                                errorCode = nodeListErrCode[0].InnerText;
                            }
                        }
                    }
                    break;
                }

                /* If the API call returns an error, an empty string is returned */
                if (blnResult)
                {
                    // If no Ack element exists, blnResult stays true and this lookup still runs. A
                    // missing FullURL throws inside the try, leaving pictureLink empty. If FullURL
                    // is present but UseByDate is missing, the link is kept and returned while
                    // errorMessage is also set.
                    XmlNodeList nodeListPrictureURL = xmldoc.GetElementsByTagName("FullURL", "urn:ebay:apis:eBLBaseComponents");
                    pictureLink = nodeListPrictureURL[0].InnerText;

                    nodeListPrictureURL = xmldoc.GetElementsByTagName("UseByDate", "urn:ebay:apis:eBLBaseComponents");
                    useByDate = Convert.ToDateTime(nodeListPrictureURL[0].InnerText);
                }

                #endregion

            }
            catch (Exception ex)
            {
                // A failure inside the try is reported only by its message. errorCode stays empty
                // unless the ack branch set it first.
                errorMessage = ex.Message;
            }
            finally
            {
                //Log Performance data
                TimeSpan ts = StopWatchType.Stop(methodStartTime);
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", currentMethodName, ts.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", currentMethodName));
            }
            #endregion

            return pictureLink;
        }


        /// <summary>
        /// App level Call for FindProducts
        /// </summary>
        /// <param name="eBaySiteId"></param>
        /// <param name="productIDCodeType"></param>
        public MyShoppingServiceResponseType FindProductsUsingShoppingService(SiteCodeType eBaySiteId, ProductIDCodeType productIDCodeType, string searchValue, string[] domainNames = null, string categoryId = null, int pageNumber = 1)
        {
            #region Performance Data
            // Searches the shopping service for products. The request is built from one of three
            // criteria, then the retry, process, log and rethrow steps match the seller-profile
            // calls.
            MyShoppingServiceResponseType myResponse = new MyShoppingServiceResponseType();
            myResponse.PerformanceDataObject.EntityName = EntityNameEnum.ShippingServices;
            myResponse.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());

            string currentMethodName = MethodInfo.GetCurrentMethod().Name;
            int methodStartTime = StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", currentMethodName));
            #endregion

            FindProductsRequestType request = null;
            FindProductsResponseType response = null;

            try
            {
                #region Create request
                request = new FindProductsRequestType();
                // The criteria are exclusive and checked in order. A non-blank categoryId wins and
                // searchValue is ignored. Otherwise Keywords searches by text. Otherwise
                // searchValue is sent as a product id of the given type.
                if (!string.IsNullOrWhiteSpace(categoryId))
                {
                    request.CategoryID = categoryId;
                }
                else if (productIDCodeType == ProductIDCodeType.Keywords)
                {
                    request.QueryKeywords = searchValue;
                    // With explicit domain names the search is limited to them; without them, the
                    // DomainHistogram selector is requested instead.
                    if (domainNames != null)
                    {
                        request.DomainName = domainNames;
                    }
                    else
                    {
                        request.IncludeSelector = "DomainHistogram";
                    }
                }
                else
                {
                    request.ProductID = new ProductIDType();
                    request.ProductID.type = productIDCodeType;
                    // XmlSerializer proxies emit an optional value-type field only when its
                    // matching ...Specified flag is true. Without this flag the id type would be
                    // left out of the request.
                    request.ProductID.typeSpecified = true;
                    request.ProductID.Value = searchValue;
                }

                // Each page holds 20 entries. The default pageNumber of 1 asks for the first page,
                // and page 3 covers entries 41 to 60.
                request.MaxEntries = 20;
                request.MaxEntriesSpecified = true;
                request.PageNumber = pageNumber;
                request.PageNumberSpecified = true;
                #endregion
                myResponse.ApiRequest = request;

                Shopping shoppingService = PrepareCallForShoppingService(eBayAPICallName.findProducts.ToString(), eBaySiteId, 0);
                int retryCount = 0;
                string exceptionMessage = null;
                // Uses the same attempt limit, one-second wait and fail-fast rule as the
                // seller-profile calls.
                while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCount += 1;
                    try
                    {
                        response = shoppingService.FindProducts(request);
                        break;
                    }
                    catch (Exception ex)
                    {
                        exceptionMessage = ex.Message;
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower())) { break; }//fail fast
                        Thread.Sleep(1000);
                    }
                }
                if (response != null)
                {
                    myResponse.ApiResponse = response;
                    ProcessShoppingServiceResponse(myResponse);
                    string xmlLogFileName = this.GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, xmlLogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, xmlLogFileName);
                }
                else
                {
                    myResponse.AddErrorMessage(exceptionMessage);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, this.GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), exceptionMessage);
                }
            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    //got response
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, this.GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful()), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, this.GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), ex.Message);
                }
                myResponse.AddExceptionMessage(ex);
                ex.Source = MessageSource.eLister.ToString();
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                //Log Performance data
                TimeSpan ts = StopWatchType.Stop(methodStartTime);
                myResponse.PerformanceDataObject.TotalExecutionTimeInMS = ts.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", currentMethodName, ts.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", currentMethodName));
            }
            return myResponse;
        }

        /// <summary>
        /// Builds the base SOA headers for a WCF HTTP message property: the token, XML request and
        /// response formats, and the SOAP 1.2 protocol. The per-call service and operation headers
        /// are added separately by modifyHTTPHeaders.
        /// </summary>
        private HttpRequestMessageProperty setHTTPHeaders()
        {
            HttpRequestMessageProperty httpRequest = new HttpRequestMessageProperty();
            httpRequest.Headers.Add("X-EBAY-SOA-SECURITY-TOKEN", eBayToken);
            httpRequest.Headers.Add("X-EBAY-SOA-REQUEST-DATA-FORMAT", "XML");
            httpRequest.Headers.Add("X-EBAY-SOA-RESPONSE-DATA-FORMAT", "XML");
            httpRequest.Headers.Add("X-EBAY-SOA-MESSAGE-PROTOCOL", "SOAP12");
            return httpRequest;
        }

        private HttpRequestMessageProperty modifyHTTPHeaders(HttpRequestMessageProperty httpRequest, ServiceNamesEnum serviceName, eBayAPICallName operation)
        {
            // Removing before adding keeps a single value per header when the same property is
            // reused for another operation. Add on an existing name would otherwise append a
            // second value.
            httpRequest.Headers.Remove("X-EBAY-SOA-SERVICE-NAME");
            httpRequest.Headers.Remove("X-EBAY-SOA-OPERATION-NAME");
            httpRequest.Headers.Remove("X-EBAY-SOA-SERVICE-VERSION");

            httpRequest.Headers.Add("X-EBAY-SOA-SERVICE-NAME", serviceName.ToString());
            httpRequest.Headers.Add("X-EBAY-SOA-OPERATION-NAME", operation.ToString());
            // Only the bulk data exchange and file transfer services get a version header. For any
            // other service that header stays removed.
            if (serviceName == ServiceNamesEnum.BulkDataExchangeService)
            {
                httpRequest.Headers.Add("X-EBAY-SOA-SERVICE-VERSION", "1.0.0");
            }
            else if (serviceName == ServiceNamesEnum.FileTransferService)
            {
                httpRequest.Headers.Add("X-EBAY-SOA-SERVICE-VERSION", "1.0.0");
            }

            return httpRequest;
        }

        /// <summary>
        /// Serializes each request and concatenates them, one per line, inside one
        /// BulkDataExchangeRequests envelope whose Header carries the numeric site id and a fixed
        /// version. The group list holds a single StringBuilder, so the result always has exactly
        /// one string. Empty input gives an envelope containing only the Header.
        /// </summary>
        private List<string> ConvertAPIRequestsToXMLString(SiteCodeType eBaySiteId, List<object> apiRequests)
        {
            List<StringBuilder> requestsXMLGroup = new List<StringBuilder>();
            StringBuilder requestsXML = new StringBuilder();
            requestsXMLGroup.Add(requestsXML);
            foreach (object apiRequest in apiRequests)
            {
                // ConvertObjectToXML strips each fragment's declaration and rewrites its root
                // element so the fragment can sit inside the envelope.
                string xmlString = ConvertObjectToXML(apiRequest) + Environment.NewLine;
                requestsXML.Append(xmlString);
            }

            List<string> jobRequests = new List<string>();
            long siteId = GetNumericSiteId(eBaySiteId);
            foreach (StringBuilder xmlGroup in requestsXMLGroup)
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlDeclaration xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                // The new document has no element yet, so root is null and InsertBefore places the
                // declaration as the first child.
                XmlElement root = xmlDoc.DocumentElement;
                xmlDoc.InsertBefore(xmldecl, root);

                XmlNode root1 = xmlDoc.CreateElement("BulkDataExchangeRequests");
                xmlDoc.AppendChild(root1);
                XmlNode headerNode = xmlDoc.CreateElement("Header");
                root1.AppendChild(headerNode);
                XmlNode siteIDNode = xmlDoc.CreateElement("SiteID");
                headerNode.AppendChild(siteIDNode);
                XmlNode siteIDTextNode = xmlDoc.CreateTextNode(siteId.ToString());
                siteIDNode.AppendChild(siteIDTextNode);
                XmlNode versionNode = xmlDoc.CreateElement("Version");
                headerNode.AppendChild(versionNode);
                XmlNode versionTextNode = xmlDoc.CreateTextNode("991");
                versionNode.AppendChild(versionTextNode);

                // The document fragment parses the concatenated requests as a sequence of sibling
                // elements. Setting InnerXml throws if the text is not well-formed.
                XmlNode node3 = xmlDoc.CreateDocumentFragment();
                node3.InnerXml = xmlGroup.ToString();
                root1.AppendChild(node3);

                string xmlString = null;
                using (StringWriter sw = new StringWriter())
                {
                    using (XmlWriter xw = XmlWriter.Create(sw))
                    {
                        // The writer is flushed before the StringWriter is read, because XmlWriter
                        // buffers its output.
                        xmlDoc.WriteTo(xw);
                        xw.Flush();
                        xmlString = sw.GetStringBuilder().ToString();
                    }
                }
                xmlDoc = null;
                jobRequests.Add(xmlString);
            }
            return jobRequests;
        }

        /// <summary>
        /// Turns a generated request object into a bare request element: serialize it, drop the
        /// declaration, drop "Type" from the root name, strip the xmlns declarations, then put the
        /// eBay default namespace back on the root. Example: a root tag "AddItemRequestType" with
        /// xsi and xsd declarations becomes "AddItemRequest" carrying only
        /// xmlns="urn:ebay:apis:eBLBaseComponents", and its closing tag loses "Type" too.
        /// </summary>
        private static string ConvertObjectToXML(object objToConvertIntoXML)
        {
            #region Convert Object to XML String
            StringBuilder sb = new StringBuilder();
            using (StringWriter sw = new StringWriter(sb))
            {
                XmlSerializer serializer = new XmlSerializer(objToConvertIntoXML.GetType());
                serializer.Serialize(sw, objToConvertIntoXML);
                sw.Close();
            }

            string responseXML = sb.ToString();
            #endregion

            #region Remove XML Declaration
            // Everything up to and including the first ">" is the declaration written by
            // XmlSerializer.
            int xmlDeclIndex = responseXML.IndexOf(">");
            responseXML = responseXML.Remove(0, xmlDeclIndex + 1);
            #endregion

            #region Remove "Type" from Request element name
            // This requires the root tag name to end in "Type" followed by a space, and the last
            // closing tag to end in "Type>". Otherwise IndexOf returns -1 and Remove throws.
            // Removing 4 characters deletes exactly "Type".
            int typeIndex = responseXML.IndexOf("Type ");
            responseXML = responseXML.Remove(typeIndex, 4);

            int typeLastIndex = responseXML.LastIndexOf("Type>");
            responseXML = responseXML.Remove(typeLastIndex, 4);
            #endregion

            #region Remove namespaces declaration
            // Each pass deletes from " xmlns" up to, but not including, the next ">". Any
            // attributes after the first xmlns on that tag go too, and child elements lose their
            // xmlns declarations as well. The loop ends when no " xmlns", or no ">" after it,
            // remains.
            int start;
            do
            {
                start = responseXML.IndexOf(" xmlns");
                if (start == -1) { break; }
                int stop = responseXML.IndexOf(">", start);
                if (stop == -1) { break; }
                responseXML = responseXML.Remove(start, (stop - start));
            } while (true);
            #endregion

            #region Add eBay standard xmlns
            // This finds the root's opening tag, which now ends in "Request>". partA keeps
            // everything through "Request" (index plus 7), and partB resumes after the ">" at
            // index plus 7, so the namespace attribute is spliced in just before ">". The root
            // name must end in "Request".
            int rootIndex = responseXML.IndexOf("Request>");
            string partA = responseXML.Substring(0, rootIndex + 7);
            string partB = responseXML.Substring(rootIndex + 8);
            responseXML = partA + " xmlns=\"urn:ebay:apis:eBLBaseComponents\">" + partB;
            #endregion

            return responseXML;
        }

        /// <summary>
        /// Reads the whole file into Data and sets Size to the file length. SizeSpecified must be
        /// true for the serializer to send Size.
        /// </summary>
        private FileAttachment GetFileAttachment(string fileName)
        {
            FileAttachment attachment = new FileAttachment();
            FileStream stream = File.OpenRead(fileName);
            byte[] buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);
            attachment.Data = buffer;
            attachment.SizeSpecified = true;
            attachment.Size = stream.Length;

            stream.Close();
            return attachment;
        }

        /// <summary>
        /// Writes the request XML to a job file under the common application data folder, then
        /// returns an attachment holding gzip of the XML's UTF-8 bytes, made in memory. Example:
        /// jobID "J1", reference "R2", site US and number 0 give "JobRequest_J1_R2_US_0.xml".
        /// </summary>
        private FileAttachment GetFileAttachmentFromString(SiteCodeType eBaySiteId, string jobID, string fileReferenceID, string xmlRequests, int fileNumber)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "WonderLister\\Jobs\\");
            // CreateDirectory also creates any missing parent folders. The check skips the call
            // when the folder already exists.
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            string fileName = "JobRequest_" + jobID + "_" + fileReferenceID + "_" + eBaySiteId.ToString() + "_" + fileNumber;
            string fileFullPath = Path.Combine(folder, fileName);
            string inputPath = fileFullPath + ".xml";
            string outputPath = fileFullPath + ".gz";
            // WriteAllText overwrites any earlier file of the same name, so a repeated job,
            // reference, site and number reuse one file.
            File.WriteAllText(inputPath, xmlRequests);

            #region Create byte stream from archive file
            byte[] bytData;
            using (FileStream sourceFile = new System.IO.FileStream(inputPath, FileMode.Open, FileAccess.Read, FileShare.None, 32768))
            {
                bytData = new byte[sourceFile.Length];
                sourceFile.Read(bytData, 0, (int)(sourceFile.Length));
                sourceFile.Close();
            }

            byte[] bytDataA = null;
            using (MemoryStream bytesFrom = new MemoryStream())
            {
                // The GZipStream must be disposed before ToArray so the final compressed block and
                // the gzip footer get written. leaveOpen is false, but ToArray still works on a
                // closed MemoryStream.
                using (GZipStream gzipCompress = new GZipStream(bytesFrom, CompressionLevel.Fastest, false))
                {
                    using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(xmlRequests)))
                    {
                        stream.CopyTo(gzipCompress);
                    }
                }
                bytDataA = bytesFrom.ToArray();
            }


            #endregion

            FileAttachment attachment = new FileAttachment();
            attachment.Data = bytDataA;
            attachment.SizeSpecified = true;
            // Size is the compressed length, not the length of the XML text.
            attachment.Size = bytDataA.Length;
            return attachment;
        }

        /// <summary>
        /// Compresses the string's UTF-16 code units with gzip and returns Base64 of a 4-byte
        /// length prefix followed by the compressed bytes. Example: "abc" gives 6 raw bytes, so the
        /// prefix holds 6 in the machine's byte order. An empty string gives a prefix of 0 plus an
        /// empty gzip stream.
        /// </summary>
        public static string CompressString(string str)
        {
            var bytes = new byte[str.Length * 2];
            // BlockCopy copies the raw char memory, two bytes per char, so the byte count is
            // str.Length * 2 with no encoding step. A null str throws.
            Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            using (var ms = new MemoryStream())
            {
                // leaveOpen true keeps ms usable after the gzip stream is disposed, and disposing
                // flushes the compressed data into ms.
                using (var gs = new GZipStream(ms, CompressionMode.Compress, true))
                {
                    gs.Write(bytes, 0, bytes.Length);
                }
                // Writing left the position at the end, so it is reset before reading the
                // compressed bytes back.
                ms.Position = 0;

                var compressed = new byte[ms.Length];
                ms.Read(compressed, 0, compressed.Length);

                var zipped = new byte[compressed.Length + 4];
                Buffer.BlockCopy(compressed, 0, zipped, 4, compressed.Length);
                // The prefix stores the uncompressed byte count, not the compressed length.
                Buffer.BlockCopy(BitConverter.GetBytes(bytes.Length), 0, zipped, 0, 4);
                return Convert.ToBase64String(zipped);
            }
        }

        /// <summary>
        /// Writes attachment.Data to fileName unchanged, replacing any existing file. A null Data
        /// makes the write throw.
        /// </summary>
        private void saveFileAttachment(FileAttachment attachment, string fileName)
        {
            FileStream stream = File.Create(fileName);
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(attachment.Data);
            writer.Close();
            stream.Close();
        }

        /// <summary>
        /// Copies the bulk response's errors and warnings into the wrapper and reports whether the
        /// call succeeded. A null ApiResponse counts as failure, with a fixed message.
        /// </summary>
        private bool ProcessBulkDataExchangeServiceResponse(BulkDataExchangeServiceResponseType response)
        {
            if (response.ApiResponse == null)
            {
                response.AddErrorMessage("NULL Response returned from API");
                return false;
            }
            else
            {
                if (response.ApiResponse.errorMessage != null)
                {
                    foreach (ErrorData errorMessageItem in response.ApiResponse.errorMessage)
                    {
                        // Messages with any severity other than Error or Warning are dropped.
                        if (errorMessageItem.severity == ErrorSeverity.Error)
                        {
                            response.AddErrorMessage(errorMessageItem.message);
                        }
                        else if (errorMessageItem.severity == ErrorSeverity.Warning)
                        {
                            response.AddWarningMessage(errorMessageItem.message);
                        }
                    }
                }

                // Success and Warning return true even if error-severity messages were added
                // above. Every other ack value returns false.
                if (response.ApiResponse.ack != AckValue.Success && response.ApiResponse.ack != AckValue.Warning)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
    }
}
