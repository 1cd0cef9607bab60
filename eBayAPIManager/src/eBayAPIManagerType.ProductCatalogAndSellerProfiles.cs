/*
 * Wraps eBay Product Metadata, Product and Seller Profiles Management SOAP operations in methods
 * that share one pattern: build a typed request from the arguments, get a proxy from the matching
 * PrepareCall helper, call the operation in a bounded retry loop, then pass the wrapper holding
 * the raw response to a Process helper. Each method times itself through StopWatchType with the
 * frame index from Start and logs start, duration and end lines plus XML copies of request and
 * response. Exhausted retries become an error message on the returned wrapper, while any other
 * exception is logged, recorded and rethrown wrapped.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Common;
using Common.DataObject;
using System.ServiceModel;
using eBayAPIManager.ebaySvc;
using System.Xml.Serialization;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Threading;

using eBayAPIManager.ProductService;
using eBayAPIManager.ProductMetadataService;
using eBayAPIManager.SellerProfilesManagementService;

namespace eBayAPIManager
{
    public partial class eBayAPIManagerType
    {
        #region Product Metadata Service Calls

        /// <summary>
        /// Core method to call eBay API Product Metadata Group
        /// - getCompatibilitySearchNames
        /// </summary>
        /// <param name="eBaySiteId">eBay Site ID</param>
        public MyProductMetadataResponseType GetCompatibilitySearchNames(SiteCodeType eBaySiteId, string categoryId)
        {
            // The wrapper is created before the try so the catch handler can record an exception
            // on it whatever step failed.
            MyProductMetadataResponseType myResponse = new MyProductMetadataResponseType();
            // EntityName tags the performance record with this operation; no Site input is added
            // in this method.
            myResponse.PerformanceDataObject.EntityName = EntityNameEnum.Product_Metadata_CompatibilitySearchNames;
            // Taken by reflection so the start, duration and end log lines carry this method's
            // name without a literal string.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // Start returns an index for this timing frame; the same index must reach
            // StopWatchType.Stop in the finally block, or the elapsed time read there belongs to
            // another frame.
            int frameIndex = Common.StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));
                        
            // Both are declared outside the try so the catch handler can tell how far the call
            // got: a response means the service answered, a request with no response means the
            // failure came before or during the call.
            ProductMetadataService.GetCompatibilitySearchNamesRequest request = null;
            ProductMetadataService.GetProductSearchNamesResponse response = null;

            try
            {
                // Prepare Request to Call eBay
                request = new eBayAPIManager.ProductMetadataService.GetCompatibilitySearchNamesRequest();
                // A null categoryId throws here, after request already exists, so the catch path
                // logs the empty request and rethrows.
                request.categoryId = categoryId.ToString();
                // Only the Searchable dataset is asked for.
                request.dataset = new string[] { "Searchable" };

                // Stored before the call so the wrapper holds the request even when every attempt
                // fails.
                myResponse.ApiRequest = request;

                // Prepare Call
                ProductMetadataService.ProductMetadataService service = PrepareCallForProductMetadataService(eBaySiteId, eBayAPIProductMetadataCallName.getCompatibilitySearchNames.ToString());

                // limit the calls for now
                int counter = 0;
                string msgString = null;
                // Makes at most MAX_API_FAILURE_COUNT attempts in total. If that limit were 3 and
                // each attempt threw, the loop would sleep three times, about 3 seconds, and exit
                // with response still null. A limit of zero or less makes no attempt, leaving both
                // response and msgString null.
                while (counter < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    // Incremented before the attempt, so the count includes the attempt in
                    // progress.
                    counter++;
                    try
                    {
                        // The break is taken whenever the call returns without throwing, whatever
                        // the response contains; judging its content is left to the Process step.
                        response = service.getCompatibilitySearchNames(request);
                        break;
                    }
                    catch (Exception e)
                    {
                        // Each failure overwrites the previous message, so only the last one
                        // survives to become the wrapper's error text.
                        msgString = e.Message;

                        // Exact whole-message match ignoring case; a message that only contains
                        // the limit text, or differs in spacing, is still retried.
                        if (e.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            // break out of "while" loop since calling is not going to succeed until next day
                            break;
                        }

                        // Fixed one-second pause that blocks the calling thread, and it is also
                        // taken after the final failed attempt.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                // Process Response
                if (response != null)
                {
                    // Attached before processing because the processor receives only the wrapper
                    // and must find the response on it.
                    myResponse.ApiResponse = response;

                    // Runs before the log file name is built, so the success flag in that name
                    // reflects what processing decided.
                    ProcessProductMetadataServiceApiResponse(myResponse);

                    // log request & response messages as files for debugging purpose
                    string fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful());
                    // Request and response are both written under the one name built from the
                    // response type, so a successful pair lands in the same file.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, fileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, fileName);
                }
                else
                {
                    // set error message in this object
                    myResponse.AddErrorMessage(msgString);

                    // log request & response messages as files for debugging purpose
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // Failure path: the name is built from the request type with a fixed false
                    // flag, and the last retry message is logged beside the request.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), msgString);
                }
            }
            catch (Exception e)
            {
                // log request & response messages as files for debugging purpose
                if (response != null)
                {
                    // Reached when an exception escapes after the response arrived, for example
                    // from processing or logging; the success flag is whatever processing had set
                    // by then.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful()), e.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // The request was built but no response exists, so the request is logged with
                    // the exception text; if request construction itself threw, neither branch
                    // logs anything.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), e.Message);
                }
                // Recorded on the wrapper, but the throw below means this wrapper never reaches
                // the caller.
                myResponse.AddExceptionMessage(e);

                // Source is set on the original exception, which becomes the InnerException of the
                // new one; the outer exception repeats the same message.
                e.Source = MessageSource.eBayAPILibrary.ToString();
                throw new Exception(e.Message, e);
            }
            finally
            {
                // The finally block runs on both the return and the rethrow paths, so each start
                // log line gets a matching duration and end line.
                TimeSpan tspan = StopWatchType.Stop(frameIndex);
                // Duration is logged in seconds only; this method does not copy it into
                // PerformanceDataObject.
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, tspan.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }

            // Returned even when every retry failed, so callers must check IsSuccessful or the
            // error messages instead of expecting an exception.
            return myResponse;
        }
        #endregion

        #region Product Metadata Service Calls

        /// <summary>
        /// Core method to call eBay API Product Metadata Group
        /// - getCompatibilitySearchValuesBulk
        /// </summary>
        /// <param name="eBaySiteId">eBay Site ID</param>
        public MyProductMetadataResponseType GetCompatibilitySearchValuesBulk(SiteCodeType eBaySiteId, string categoryId, string[] propertyNames = null)
        {
            // Same flow as the search-names method, with an optional list of property names added
            // to the request.
            MyProductMetadataResponseType myResponse = new MyProductMetadataResponseType();
            // Tagged as the bulk search-values operation; again no Site input is recorded.
            myResponse.PerformanceDataObject.EntityName = EntityNameEnum.Product_Metadata_CompatibilitySearchValuesBulk;
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // Timing frame for this call; paired with the Stop in the finally block.
            int frameIndex = Common.StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));

            // Kept outside the try so the catch handler can choose which of the two to log.
            ProductMetadataService.GetProductSearchValuesBulkRequest request = null;
            ProductMetadataService.GetCompatibilitySearchValuesBulkResponse response = null;

            try
            {
                // Prepare Request to Call eBay
                request = new eBayAPIManager.ProductMetadataService.GetProductSearchValuesBulkRequest();
                // Converting a string with ToString returns the same value; a null categoryId
                // throws here and goes through the catch path.
                request.categoryId = categoryId.ToString();
                // Passed through as given; when the default null is used the property stays null
                // on the request.
                request.propertyName = propertyNames;
                // Saved on the wrapper before calling so a failed run still shows what was sent.
                myResponse.ApiRequest = request;

                // Prepare Call
                ProductMetadataService.ProductMetadataService service = PrepareCallForProductMetadataService(eBaySiteId, eBayAPIProductMetadataCallName.getCompatibilitySearchValuesBulk.ToString());

                // limit the calls for now
                int counter = 0;
                string msgString = null;
                // Same bounded retry as above: at most MAX_API_FAILURE_COUNT attempts, ending
                // early on success or on the usage-limit message.
                while (counter < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    counter++;
                    try
                    {
                        // Any normal return, even one reporting an error, stops retrying.
                        response = service.getCompatibilitySearchValuesBulk(request);
                        break;
                    }
                    catch (Exception e)
                    {
                        // Overwritten on each failure; the last message is the one reported if
                        // nothing succeeds.
                        msgString = e.Message;

                        // Whole-message, case-insensitive comparison; any other failure text is
                        // retried after the pause.
                        if (e.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            // break out of "while" loop since calling is not going to succeed until next day
                            break;
                        }

                        // One-second wait between attempts, also after the last one.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                // Process Response
                if (response != null)
                {
                    // Must be set before processing, which reads the response from the wrapper.
                    myResponse.ApiResponse = response;

                    // Processing fills the wrapper and decides the success flag that the log file
                    // name uses next.
                    ProcessProductMetadataServiceApiResponse(myResponse);

                    // log request & response messages as files for debugging purpose
                    string fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful());
                    // One file name, from the response type and success flag, serves both request
                    // and response.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, fileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, fileName);
                }
                else
                {
                    // set error message in this object
                    myResponse.AddErrorMessage(msgString);

                    // log request & response messages as files for debugging purpose
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // Logged under a name built from the request type and a fixed false flag.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), msgString);
                }
            }
            catch (Exception e)
            {
                // log request & response messages as files for debugging purpose
                if (response != null)
                {
                    // The response exists, so it is logged with the exception message under its
                    // own type name.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful()), e.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // Only the request is available here; nothing is logged if the request was
                    // never created.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), e.Message);
                }
                // Added to a wrapper that is then abandoned by the rethrow below.
                myResponse.AddExceptionMessage(e);

                e.Source = MessageSource.eBayAPILibrary.ToString();
                // The new exception wraps the original, whose Source now names this library.
                throw new Exception(e.Message, e);
            }
            finally
            {
                // Stops this call's timing frame on every exit path.
                TimeSpan tspan = StopWatchType.Stop(frameIndex);
                // Elapsed time is only written to the log here, not to the performance record.
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, tspan.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }

            // Also returned after failed retries; check the wrapper's success state.
            return myResponse;
        }
        #endregion

        #region Product Metadata Service Calls

        /// <summary>
        /// Core method to call eBay API Product Metadata Group
        /// - GetProductSearchNames
        /// </summary>
        /// <param name="eBaySiteId">eBay Site ID</param>
        public MyProductMetadataResponseType GetProductSearchNames(SiteCodeType eBaySiteId, string categoryId)
        {
            // Same call pattern, but this method also records the site and the total time on the
            // performance record.
            MyProductMetadataResponseType myResponse = new MyProductMetadataResponseType();
            myResponse.PerformanceDataObject.EntityName = EntityNameEnum.Product_Metadata_GetProductSearchNames;
            // Site is recorded as a named input on the performance record.
            myResponse.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // The returned frame index is passed back to Stop in the finally block.
            int frameIndex = Common.StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));
            
            // Declared before the try so the catch handler can see how far the call got.
            ProductMetadataService.GetProductSearchNamesRequest request = null;
            ProductMetadataService.GetProductSearchNamesResponse response = null;

            try
            {
                // Prepare Request to Call eBay
                request = new eBayAPIManager.ProductMetadataService.GetProductSearchNamesRequest();
                // Assigned directly without ToString, so a null categoryId does not throw here and
                // is sent as null.
                request.categoryId = categoryId;
                // Limits the names returned to the Searchable dataset.
                request.dataset = new string[] { "Searchable" };

                // Kept on the wrapper so the request is available even if no response arrives.
                myResponse.ApiRequest = request;

                // Prepare Call
                ProductMetadataService.ProductMetadataService service = PrepareCallForProductMetadataService(eBaySiteId, eBayAPICallName.getProductSearchNames.ToString());

                // limit the calls for now
                int counter = 0;
                string msgString = null;
                // At most MAX_API_FAILURE_COUNT attempts; leaves response null when all fail or
                // the usage limit is hit.
                while (counter < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    counter++;
                    try
                    {
                        // Returning without an exception ends the retries regardless of the
                        // response's content.
                        response = service.getProductSearchNames(request);
                        break;
                    }
                    catch (Exception e)
                    {
                        // Last failure wins; earlier messages are lost.
                        msgString = e.Message;

                        // Only an exact case-insensitive match stops retrying early.
                        if (e.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            // break out of "while" loop since calling is not going to succeed until next day
                            break;
                        }

                        // Blocking one-second delay before the next attempt, or before leaving the
                        // loop after the last.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                // Process Response
                if (response != null)
                {
                    // Set before processing so the processor can read it from the wrapper.
                    myResponse.ApiResponse = response;

                    ProcessProductMetadataServiceApiResponse(myResponse);

                    // log request & response messages as files for debugging purpose
                    string fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful());
                    // Request and response go to the same file, named from the response type and
                    // the processed success flag.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, fileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, fileName);
                }
                else
                {
                    // set error message in this object
                    myResponse.AddErrorMessage(msgString);

                    // log request & response messages as files for debugging purpose
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // The request alone is logged, tagged as a failure, with the last retry
                    // message.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), msgString);
                }
            }
            catch (Exception e)
            {
                // log request & response messages as files for debugging purpose
                if (response != null)
                {
                    // Exception after the response arrived: the response is logged with the
                    // exception text.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful()), e.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // Exception before any response: the request is logged if it had been created.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), e.Message);
                }
                // Recorded on the wrapper, which is then dropped by the rethrow.
                myResponse.AddExceptionMessage(e);

                e.Source = MessageSource.eBayAPILibrary.ToString();
                // The caller sees a plain Exception with the same message and the original as its
                // inner exception.
                throw new Exception(e.Message, e);
            }
            finally
            {
                // Runs whether the method returns or rethrows.
                TimeSpan tspan = StopWatchType.Stop(frameIndex);
                // Unlike the two methods above, the elapsed time in milliseconds is stored on the
                // performance record.
                myResponse.PerformanceDataObject.TotalExecutionTimeInMS = tspan.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, tspan.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }

            // Returned on success and on exhausted retries alike.
            return myResponse;
        }
        #endregion



        #region Product Service Calls


        /// <summary>
        /// Core method to call eBay API Product Group
        /// - findProducts
        /// 
        /// Sample request as in http://developer.ebay.com/DevZone/XML/docs/Reference/eBay/findProducts.html
        // (1) With Keywords
        //<findProductsRequest xmlns="http://www.ebay.com/marketplace/catalog/v1/services">
        //  <productSearch>
        //    <invocationId>1</invocationId>
        //    <keywords>canon digital camera</keywords>
        //    <dataset>Searchable</dataset>
        //  </productSearch>
        //</findProductsRequest>
        // ----------------------------------
        // (2) With Prodcut Properties
        //<?xml version="1.0" encoding="UTF-8"?>
        //<findProductsRequest xmlns="http://www.ebay.com/marketplace/catalog/v1/services">
        //  <productSearch>
        //    <invocationId>1</invocationId>
        //    <propertyFilter>
        //      <propertyName>canon</propertyName>
        //      <value>12</value>
        //      <value>DSLR</value>
        //      <value>24</value>
        //      <value>Canon</value>
        //      <value>Aspire</value>
        //      <value>Black</value>
        //    </propertyFilter>
        //  </productSearch>
        //</findProductsRequest>
        /// 
        /// </summary>
        /// <param name="eBaySiteId">eBay Site ID</param>
        /// <param name="keywords">Keywords</param>
        /// <param name="nvpList">NameValuePair list, Input to generate <propertyFilter> </param>
        /// <param name="pageNumber">Page Number</param>
        public MyProductServiceResponseType FindProducts(SiteCodeType eBaySiteId, string keywords, string categoryId, Collection<NameValuePairType> nvpList, int pageNumber = 1)
        {
            // Builds one product search from optional keywords, category and property filters,
            // requesting a single page of results.
            MyProductServiceResponseType myResponse = new MyProductServiceResponseType();
            myResponse.PerformanceDataObject.EntityName = EntityNameEnum.Product_Service_FindProducts;
            // Site is recorded as a performance input.
            myResponse.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // Frame index for this call's timing, stopped in the finally block.
            int frameIndex = Common.StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));
            
            // Held outside the try for the catch handler's logging choice.
            ProductService.FindProductsRequest request = null;
            ProductService.FindProductsResponse response = null;

            try
            {
                // Prepare Request to Call eBay
                request = new eBayAPIManager.ProductService.FindProductsRequest();

                // Exactly one search is sent, so the array has a single slot filled on the next
                // line.
                request.productSearch = new eBayAPIManager.ProductService.ProductRequest[1];
                request.productSearch[0] = new ProductService.ProductRequest();
                // Fixed invocation id for the single search in the request.
                request.productSearch[0].invocationId = "1";
                // Blank, whitespace-only or null values leave categoryId unset rather than sending
                // an empty element.
                if (!string.IsNullOrWhiteSpace(categoryId))
                {
                    request.productSearch[0].categoryId = categoryId;
                }
                // Keywords follow the same rule: only non-blank text is sent. With blank keywords
                // and category and no pairs, the search carries only the dataset and page.
                if(!string.IsNullOrWhiteSpace(keywords))
                {
                    request.productSearch[0].keywords = keywords;
                }
                
                // Results are asked for from the Searchable dataset.
                request.productSearch[0].dataset = new string[] { "Searchable" };

                // create PropertyFilter 
                if (nvpList != null && nvpList.Count > 0)
                {
                    // One PropertyValue per pair, sized from Count so the index below never runs
                    // past the array.
                    PropertyValue[] propertyValues = new PropertyValue[nvpList.Count];
                    int propertyIndex = 0;
                    // Pairs keep their list order; duplicate names are not merged and give
                    // separate filter entries.
                    foreach (NameValuePairType nvp in nvpList)
                    {
                        propertyValues[propertyIndex] = new PropertyValue();
                        propertyValues[propertyIndex].propertyName = nvp.Name;
                        // Each entry carries exactly one value. For pairs Brand=Canon and
                        // Color=Black the filter holds two entries, each with a single value.
                        propertyValues[propertyIndex].value = new ProductService.Value[1];
                        propertyValues[propertyIndex].value[0] = new ProductService.Value();
                        // The pair's value is placed in the generated Item member of the value
                        // object.
                        propertyValues[propertyIndex].value[0].Item = nvp.Value;
                        propertyIndex++;
                    }
                    request.productSearch[0].propertyFilter = propertyValues;
                }

                // set up pagination request for each product
                request.productSearch[0].paginationInput = new eBayAPIManager.ProductService.PaginationInput();
                // pageNumber is taken as given, default 1; no range check is made here.
                request.productSearch[0].paginationInput.pageNumber = pageNumber;
                // XmlSerializer writes a value-type member with a matching Specified flag only
                // when that flag is true, so without this the page number would not be sent.
                request.productSearch[0].paginationInput.pageNumberSpecified = true;

                // Stored before the call so the full request is kept on the wrapper.
                myResponse.ApiRequest = request;

                // Prepare Call
                ProductService.ProductService service = PrepareCallForProductService(eBayAPICallName.findProducts.ToString(), eBaySiteId);

                // limit the calls for now
                int counter = 0;
                string msgString = null;
                // Bounded retry: at most MAX_API_FAILURE_COUNT attempts, stopping on success or on
                // the usage-limit message.
                while (counter < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    counter++;
                    try
                    {
                        // Any normal return ends the loop, whatever the response reports.
                        response = service.findProducts(request);
                        break;
                    }
                    catch (Exception e)
                    {
                        // Only the most recent failure message is kept.
                        msgString = e.Message;

                        // Case-insensitive exact comparison with the whole message.
                        if (e.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            // break out of "while" loop since calling is not going to succeed until next day
                            break;
                        }

                        // One-second blocking wait, including after the final failed attempt.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                // Process Response
                if (response != null)
                {
                    // Attached so ProcessProductServiceResponse can read it from the wrapper.
                    myResponse.ApiResponse = response;

                    // Must run before the file name is built, since the name uses the success
                    // state it sets.
                    ProcessProductServiceResponse(myResponse);

                    // log request & response messages as files for debugging purpose
                    string fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful());
                    // Request and response share one file name taken from the response type.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, fileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, fileName);
                }
                else
                {
                    // set error message in this object
                    myResponse.AddErrorMessage(msgString);

                    // log request & response messages as files for debugging purpose
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // The request is logged under its own type name with a fixed failure flag.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), msgString);
                }

            }
            catch (Exception e)
            {
                // log request & response messages as files for debugging purpose
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    // The exception came after the response arrived, so the response is logged
                    // with its text.
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful()), e.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // The response never arrived, so the request is logged with the exception
                    // text.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), e.Message);
                }
                // Recorded on the wrapper just before the rethrow discards it.
                myResponse.AddExceptionMessage(e);

                e.Source = MessageSource.eBayAPILibrary.ToString();
                // The original exception, with Source set, becomes the inner exception of the one
                // thrown.
                throw new Exception(e.Message, e);
            }
            finally
            {
                // Timing is closed on every exit path.
                TimeSpan tspan = StopWatchType.Stop(frameIndex);
                // Elapsed milliseconds are stored on the performance record as well as logged.
                myResponse.PerformanceDataObject.TotalExecutionTimeInMS = tspan.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, tspan.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }

            // Returned for both success and exhausted retries.
            return myResponse;
        }


        /// <summary>
        /// Core method to call eBay API Product Group
        /// - GetProductDetails
        /// 
        /// Sample request as in http://developer.ebay.com/DevZone/XML/docs/Reference/eBay/getProductDetails.html
        /// 
        /// 
        /// (1) 59410 = Under Armour Womens (HEATGEAR) Sonic Run Compression Tank
        //<getProductDetailsRequest xmlns="http://www.ebay.com/marketplace/catalog/v1/services">
        //  <productDetailsRequest>
        //    <productIdentifier>
        //      <ePID>59410</ePID>
        //    </productIdentifier>
        //    <dataset>Sortable</dataset>
        //  </productDetailsRequest>
        //</getProductDetailsRequest>
        // ----------------------------------
        /// </summary>
        /// <param name="eBaySiteId">eBay Site ID</param>
        public MyProductServiceResponseType GetProductDetails(SiteCodeType eBaySiteId, string ePID)
        {
            // Requests the details of one product identified by an ePID value.
            MyProductServiceResponseType myResponse = new MyProductServiceResponseType();
            myResponse.PerformanceDataObject.EntityName = EntityNameEnum.Product_Service_ProductDetails;
            // Records the site as a performance input.
            myResponse.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // Frame index paired with Stop in the finally block.
            int frameIndex = Common.StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));
            
            // Declared outside the try for use by the catch handler.
            ProductService.GetProductDetailsRequest request = null;
            ProductService.GetProductDetailsResponse response = null;

            try
            {
                // Prepare Request to Call eBay
                request = new eBayAPIManager.ProductService.GetProductDetailsRequest();

                // One details request is sent, so the array has a single element.
                request.productDetailsRequest = new ProductService.ProductDetailsRequestType[1];
                request.productDetailsRequest[0] = new ProductService.ProductDetailsRequestType();
                request.productDetailsRequest[0].productIdentifier = new ProductService.ProductIdentifier();
                // ePID is passed unchanged; a null or empty value is not checked here and goes to
                // the service as is.
                request.productDetailsRequest[0].productIdentifier.ePID = ePID;
                // This operation asks for the Sortable dataset, unlike the Searchable one used
                // elsewhere in this class.
                request.productDetailsRequest[0].dataset = new string[] { "Sortable" };

                // Kept on the wrapper before calling.
                myResponse.ApiRequest = request;

                // Prepare Call
                ProductService.ProductService service = PrepareCallForProductService(eBayAPICallName.getProductDetails.ToString(), eBaySiteId);

                // limit the calls for now
                int counter = 0;
                string msgString = null;
                // At most MAX_API_FAILURE_COUNT attempts, with early exit on success or usage
                // limit.
                while (counter < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    counter++;
                    try
                    {
                        // A normal return ends the retries.
                        response = service.getProductDetails(request);
                        break;
                    }
                    catch (Exception e)
                    {
                        // Overwritten on each failure.
                        msgString = e.Message;

                        // Stops retrying only on an exact case-insensitive match.
                        if (e.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            // break out of "while" loop since calling is not going to succeed until next day
                            break;
                        }

                        // One-second blocking pause after each failure.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                // Process Response
                if (response != null)
                {
                    // Must be on the wrapper before processing reads it.
                    myResponse.ApiResponse = response;

                    // Sets the success state used in the log file name below.
                    ProcessProductServiceResponse(myResponse);

                    // log request & response messages as files for debugging purpose
                    string fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful());
                    // Both messages are written under the one file name built from the response
                    // type.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, fileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, fileName);
                }
                else
                {
                    // set error message in this object
                    myResponse.AddErrorMessage(msgString);

                    // log request & response messages as files for debugging purpose
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // Only the request is logged, marked as failed.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), msgString);
                }

            }
            catch (Exception e)
            {
                // log request & response messages as files for debugging purpose
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    // The response is logged with the exception text when it exists.
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful()), e.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // Otherwise the request is logged, if it was built.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), e.Message);
                }
                // Recorded just before the rethrow, so the caller never sees this wrapper.
                myResponse.AddExceptionMessage(e);

                e.Source = MessageSource.eBayAPILibrary.ToString();
                // Rethrown wrapped, with the original as its inner exception.
                throw new Exception(e.Message, e);
            }
            finally
            {
                // Runs on both return and rethrow.
                TimeSpan tspan = StopWatchType.Stop(frameIndex);
                // Elapsed milliseconds saved on the performance record.
                myResponse.PerformanceDataObject.TotalExecutionTimeInMS = tspan.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, tspan.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }

            // Returned after success or after exhausted retries.
            return myResponse;
        }
        #endregion

        #region Seller Profile Management Calls

        /// <summary>
        /// Core method to call eBay API GetSellerProfiles
        /// Retreives all profiles from the seller.
        /// </summary>
        /// <param name="eBaySiteId"></param>
        public MySellerProfilesManagementServiceResponseType GetSellerProfiles(SiteCodeType eBaySiteId, long[] profileIDs = null)
        {
            // eBayMotors is replaced with US before anything else, so the request, the logged Site
            // input and the log file names all use US.
            if (eBaySiteId == SiteCodeType.eBayMotors)
            {
                eBaySiteId = SiteCodeType.US;
            }
            MySellerProfilesManagementServiceResponseType myResponse = new MySellerProfilesManagementServiceResponseType();
            myResponse.PerformanceDataObject.EntityName = EntityNameEnum.SellerProfilesManagement_GetSellerProfiles;
            // The site recorded here is the one left after the mapping above.
            myResponse.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // Timing frame stopped in the finally block.
            int frameIndex = Common.StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));
            
            // Held outside the try so the catch handler can log whichever exists.
            SellerProfilesManagementService.GetSellerProfilesRequest request = null;
            SellerProfilesManagementService.GetSellerProfilesResponse response = null;

            try
            {
                // Prepare Request to Call eBay
                request = new GetSellerProfilesRequest();
                // Details are always requested; the Specified flag below is needed for
                // XmlSerializer to emit this boolean.
                request.includeDetails = true;
                request.includeDetailsSpecified = true;
                // A null or empty array leaves profileId unset, so no id filter is sent; otherwise
                // every given id is sent.
                if (profileIDs != null && profileIDs.Length != 0)
                {
                    request.profileId = profileIDs;
                }

                // Kept on the wrapper before the call.
                myResponse.ApiRequest = request;

                // Prepare Call
                SellerProfilesManagementService.SellerProfilesManagementService service = PrepareCallForSellerProfilesManagementService(eBayAPICallName.getSellerProfiles.ToString(), eBaySiteId);

                // limit the calls for now
                int counter = 0;
                string msgString = null;
                // At most MAX_API_FAILURE_COUNT attempts, leaving early on success or on the
                // usage-limit message.
                while (counter < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    counter++;
                    try
                    {
                        // Any normal return ends the loop.
                        response = service.getSellerProfiles(request);
                        break;
                    }
                    catch (Exception e)
                    {
                        // Only the latest failure text is kept.
                        msgString = e.Message;

                        // Whole-message comparison ignoring case.
                        if (e.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            // break out of "while" loop since calling is not going to succeed until next day
                            break;
                        }

                        // One-second blocking wait after each failure.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                // Process Response
                if (response != null)
                {
                    // Placed on the wrapper so the processor can read it.
                    myResponse.ApiResponse = response;

                    // Sets the success state used for the log file name.
                    ProcessSellerProfilesManagementServiceResponse(myResponse);

                    // log request & response messages as files for debugging purpose
                    string fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful());
                    // Request and response are written together under one name from the response
                    // type.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, fileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, fileName);
                }
                else
                {
                    // set error message in this object
                    myResponse.AddErrorMessage(msgString);

                    // log request & response messages as files for debugging purpose
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // The request alone is logged, marked as failed.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), msgString);
                }

            }
            catch (Exception e)
            {
                // log request & response messages as files for debugging purpose
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    // The response exists, so it is logged with the exception text.
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful()), e.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // Only the request is available to log.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), e.Message);
                }
                // Recorded on a wrapper that the rethrow then discards.
                myResponse.AddExceptionMessage(e);

                e.Source = MessageSource.eBayAPILibrary.ToString();
                // Thrown wrapped, with the original as inner exception.
                throw new Exception(e.Message, e);
            }
            finally
            {
                // Closes the timing frame on every exit.
                TimeSpan tspan = StopWatchType.Stop(frameIndex);
                // Elapsed milliseconds stored on the performance record.
                myResponse.PerformanceDataObject.TotalExecutionTimeInMS = tspan.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, tspan.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }

            // Returned for success and for exhausted retries.
            return myResponse;
        }


        /// <summary>
        /// Remove a profile.
        /// </summary>
        /// <param name="eBaySiteId"></param>
        /// <param name="profileID"></param>
        /// <returns></returns>
        public MySellerProfilesManagementServiceResponseType RemoveProfile(SiteCodeType eBaySiteId, long profileID)
        {
            // eBayMotors is mapped to US here too, so the removal request is sent for US.
            if (eBaySiteId == SiteCodeType.eBayMotors)
            {
                eBaySiteId = SiteCodeType.US;
            }
            MySellerProfilesManagementServiceResponseType myResponse = new MySellerProfilesManagementServiceResponseType();
            myResponse.PerformanceDataObject.EntityName = EntityNameEnum.SellerProfilesManage_RemoveProfile;
            myResponse.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());
            // The profile id is recorded as a performance input next to the site.
            myResponse.PerformanceDataObject.AddInput("Profile ID", profileID.ToString());
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // Timing frame for this call, stopped in the finally block.
            int frameIndex = Common.StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));
            
            // Declared before the try for the catch handler's use.
            SellerProfilesManagementService.RemoveProfileRequest request = null;
            SellerProfilesManagementService.RemoveProfileResponse response = null;

            try
            {
                // Prepare Request to Call eBay
                request = new SellerProfilesManagementService.RemoveProfileRequest();
                // A single id is sent; it is not checked here, so zero or a negative value goes to
                // the service unchanged.
                request.profileId = profileID;

                // Kept on the wrapper before the call.
                myResponse.ApiRequest = request;

                // Prepare Call
                SellerProfilesManagementService.SellerProfilesManagementService service = PrepareCallForSellerProfilesManagementService(eBayAPICallName.removeProfile.ToString(), eBaySiteId);

                // limit the calls for now
                int counter = 0;
                string msgString = null;
                // At most MAX_API_FAILURE_COUNT attempts; a failed removal that threw is retried,
                // so the same removal may be sent several times.
                while (counter < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    counter++;
                    try
                    {
                        // A normal return stops retrying.
                        response = service.removeProfile(request);
                        break;
                    }
                    catch (Exception e)
                    {
                        // Keeps only the most recent failure message.
                        msgString = e.Message;

                        // Exact case-insensitive match stops retrying early.
                        if (e.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            // break out of "while" loop since calling is not going to succeed until next day
                            break;
                        }

                        // One-second blocking wait after each failure.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
                // Process Response
                if (response != null)
                {
                    // Attached before processing reads it from the wrapper.
                    myResponse.ApiResponse = response;

                    // Sets the success state that feeds the file name below.
                    ProcessSellerProfilesManagementServiceResponse(myResponse);

                    // log request & response messages as files for debugging purpose
                    string fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful());
                    // Both messages share one file name from the response type.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, fileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, fileName);
                }
                else
                {
                    // set error message in this object
                    myResponse.AddErrorMessage(msgString);

                    // log request & response messages as files for debugging purpose
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // Only the request is logged, marked as failed.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), msgString);
                }

            }
            catch (Exception e)
            {
                // log request & response messages as files for debugging purpose
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    // Logs the response with the exception text when it arrived.
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, myResponse.IsSuccessful()), e.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // Logs the request instead when no response arrived.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), e.Message);
                }
                // Recorded just before the rethrow discards this wrapper.
                myResponse.AddExceptionMessage(e);

                e.Source = MessageSource.eBayAPILibrary.ToString();
                // Rethrown wrapped, keeping the original as inner exception.
                throw new Exception(e.Message, e);
            }
            finally
            {
                // Runs on every exit path.
                TimeSpan tspan = StopWatchType.Stop(frameIndex);
                // Elapsed milliseconds saved on the performance record.
                myResponse.PerformanceDataObject.TotalExecutionTimeInMS = tspan.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, tspan.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }

            // Returned after success or exhausted retries; check the wrapper before assuming the
            // profile was removed.
            return myResponse;
        }

        #endregion






    }
}
