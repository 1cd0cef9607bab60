/*
 * Wraps several seller calls to the eBay SOAP service, plus one ProductMetadataService call, and
 * every method follows the same path. It fills a response object with performance inputs, builds a
 * typed request, gets a service proxy from PrepareCall, and invokes it in a bounded retry loop. A
 * reply is stored on the response object and processed, then request and response are written as
 * XML logs whose names come from GetXMLLogFileName. When every attempt fails, the last exception
 * text is recorded as an error and the object is returned, not thrown. Exceptions from anywhere
 * else in the try are logged, tagged with a per-method Source and rethrown, while a finally block
 * always logs the elapsed time.
 */
using Common;
using eBayAPIManager.ebaySvc;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;

namespace eBayAPIManager
{
    public partial class eBayAPIManagerType
    {
        #region Seller API Methods

        #region Official System Messages API Methods

        #region GetUser

        /// <summary>
        /// The GetUser API call is used to retrieve information about a seller account.
        /// </summary>
        public MyApiResponseType GetUser(SiteCodeType eBaySiteId)
        {
            // The response object is created before the try so that the finally block can put
            // timing on it even when the method throws. EntityName and the SiteId input label this
            // call's performance record.
            var resObj = new MyApiResponseType();
            resObj.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.User;
            resObj.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            // Reflection gives the running method's name, here "GetUser". That name prefixes the
            // start, timing and end log lines, so it stays correct if this block is copied into
            // another method.
            var debugString = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // The stopwatch starts before the try, so the elapsed time covers request building,
            // every retry attempt with its one-second waits, response processing and the XML
            // logging.
            var stopWatch = Common.StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", debugString));

            // These are declared outside the try so the catch block can tell how far execution
            // got. A non-null response means the service answered and the failure came later; a
            // non-null request with a null response means it failed before a reply arrived.
            GetUserRequestType request = null;
            GetUserResponseType response = null;

            try
            {
                request = new GetUserRequestType();
                request.Version = eBayAPIVersion;
                // DetailLevel is a one-element array holding the enum's default value, so exactly
                // one detail level entry is serialized.
                request.DetailLevel = new DetailLevelCodeType[1];
                // The request is attached to resObj before the service call, so the returned
                // object carries the request even when every attempt fails.
                resObj.ApiRequest = request;
                request.IncludeFeatureEligibility = true;
                // The XML serializer emits IncludeFeatureEligibility only when its Specified flag
                // is true. Setting just the bool would leave the element out of the request.
                request.IncludeFeatureEligibilitySpecified = true;
                // PrepareCall receives the call name as the enum's string and the site. The proxy
                // it returns is reused for every attempt in the loop below.
                eBayAPIInterfaceService apiService = PrepareCall(eBayAPIManagerType.eBayAPICallName.GetUser.ToString(), eBaySiteId);
                var numcall = 0;
                string responseException = null;
                // Each pass of this loop makes one attempt and leaves via break on the first
                // reply. If MAX_API_FAILURE_COUNT were 3 and the first two attempts threw, each
                // would be followed by a one-second wait and the third reply would end the loop.
                // If all three threw, response stays null and responseException holds the third
                // message. A limit of zero or less makes no call at all, leaving both null.
                while (numcall < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    numcall++;
                    try
                    {
                        response = apiService.GetUser(request);
                        break;
                    }
                    catch (Exception ex1)
                    {
                        // Only the latest failure text is kept; each new failure overwrites the
                        // message from the attempt before it.
                        responseException = ex1.Message;

                        //if the call has reached a limit we would exit
                        if (ex1.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            // A message equal to API_CALL_USAGE_LIMIT_REACHED, compared after
                            // lower-casing both sides, ends retrying at once. Response is still
                            // null, so the failure branch below records that limit message.
                            break;
                        }
                        // Any other failure waits one second before the next attempt. The wait
                        // also happens after the final failed attempt, just before the loop
                        // condition stops it.
                        Thread.Sleep(1000);
                    }
                }

                // A non-null response only means the service answered. Whether that answer counts
                // as successful is read from resObj after processing, and that result also goes
                // into the log file name.
                if (response != null)
                {
                    resObj.ApiResponse = response;
                    // The suffix is computed after ProcessApiResponse, so IsSuccessful() is read
                    // on the processed object. Keep this order when editing.
                    ProcessApiResponse(resObj);
                    // Request and response share one suffix, built from the response type name and
                    // the success flag, so both XML logs of one call are named alike.
                    string suffix = GetXMLLogFileName(eBaySiteId, response.GetType().Name, resObj.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, suffix);
                    LogManagerType.LogApiCallAsXML(LogManager, response, suffix);
                }
                else
                {
                    // All attempts failed. The last exception text becomes an error on the
                    // returned object instead of an exception, so callers must inspect resObj
                    // rather than wait for a throw.
                    resObj.AddErrorMessage(responseException);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // Only the request is logged on this path. Its name uses the request type with
                    // success fixed to false, and the failure text is passed along with it.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), responseException);
                }

            }
            catch (Exception e)
            {
                // This catch sees failures outside the retry loop: request building, PrepareCall,
                // response processing or logging. It logs whichever message object exists,
                // preferring the response when the service had already answered.
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, resObj.IsSuccessful()), e.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), e.Message);
                }

                // The exception is noted on resObj, then Source is overwritten with this method's
                // tag. A new plain Exception with the same message is thrown, carrying the tagged
                // original as InnerException, so the original type and stack trace are found
                // there.
                resObj.AddExceptionMessage(e);
                e.Source = Common.DataObject.MessageSource.eBayAPIManager_GetUser.ToString();
                throw new Exception(e.Message, e);

            }
            finally
            {  // This code will always run - insert our call elapsed time (which will be the total time of both the call and the mapping).
                // The finally runs on both the return path and the rethrow path, so every call
                // produces a timing line and an end line. TotalMilliseconds is stored on resObj,
                // while TotalSeconds goes into the log text.
                TimeSpan Total = Common.StopWatchType.Stop(stopWatch); // Stop watch and get elapsed time.
                resObj.PerformanceDataObject.TotalExecutionTimeInMS = Total.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", debugString, (Total.TotalSeconds.ToString() + " secs")));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", debugString));
            }

            // This return covers both the success path and the exhausted-retry path; only
            // exceptions outside the loop skip it.
            return resObj;
        }

        #endregion

        #region GetBuyerDetails

        /// <summary>
        /// The GetBuyerDetails API call is used to retrieve buyer-related information on specified item.
        /// </summary>
        public MyApiResponseType GetBuyerDetails(SiteCodeType eBaySiteId, string itemID, string buyerUserID)
        {
            // This method follows the same flow as GetUser and even invokes the GetUser operation.
            // The request additionally names one item and one user, so the reply concerns that
            // user in the context of that item.
            var resObj = new MyApiResponseType();
            resObj.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.BuyerDetails;
            resObj.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
            // itemID and buyerUserID are dereferenced here, before the try and before the
            // stopwatch starts. A null for either throws a NullReferenceException straight to the
            // caller, with none of this method's logging or timing.
            resObj.PerformanceDataObject.AddInput("ItemID", itemID.ToString());
            resObj.PerformanceDataObject.AddInput("Buyer UserID", buyerUserID.ToString());

            var debugString = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var stopWatch = Common.StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", debugString));

            // The GetUser request and response types are reused because the service operation
            // called below is GetUser.
            GetUserRequestType request = null;
            GetUserResponseType response = null;

            try
            {
                request = new GetUserRequestType();
                request.Version = eBayAPIVersion;
                request.DetailLevel = new DetailLevelCodeType[1];
                resObj.ApiRequest = request;
                // ItemID and UserID are the only fields that differ from GetUser's request. Both
                // are strings, so no Specified flag accompanies them.
                request.ItemID = itemID;
                request.UserID = buyerUserID;
                request.IncludeFeatureEligibility = true;
                request.IncludeFeatureEligibilitySpecified = true;
                // The call name given to PrepareCall is GetUser, matching the proxy operation
                // invoked inside the loop.
                eBayAPIInterfaceService apiService = PrepareCall(eBayAPIManagerType.eBayAPICallName.GetUser.ToString(), eBaySiteId);
                var numcall = 0;
                string responseException = null;
                // Retries work as in GetUser: up to MAX_API_FAILURE_COUNT attempts, a one-second
                // wait after each non-limit failure, and an immediate stop on the usage-limit
                // message.
                while (numcall < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    numcall++;
                    try
                    {
                        response = apiService.GetUser(request);
                        break;
                    }
                    catch (Exception ex1)
                    {
                        responseException = ex1.Message;

                        //if the call has reached a limit we would exit
                        if (ex1.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }

                if (response != null)
                {
                    resObj.ApiResponse = response;
                    // The reply is processed before IsSuccessful() is read for the shared request
                    // and response file name.
                    ProcessApiResponse(resObj);
                    string suffix = GetXMLLogFileName(eBaySiteId, response.GetType().Name, resObj.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, suffix);
                    LogManagerType.LogApiCallAsXML(LogManager, response, suffix);
                }
                else
                {
                    // No attempt produced a reply, so the last failure text is returned on resObj
                    // and the method still completes normally.
                    resObj.AddErrorMessage(responseException);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), responseException);
                }
                
            }
            catch (Exception e)
            {
                // As in GetUser, this catch logs the response if the service answered, otherwise
                // the request, with the exception message attached.
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, resObj.IsSuccessful()), e.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), e.Message);
                }

                resObj.AddExceptionMessage(e);
                // The Source tag names GetBuyerDetails rather than GetUser, so wrapped exceptions
                // identify this method even though the underlying operation is the same.
                e.Source = Common.DataObject.MessageSource.eBayAPIManager_GetBuyerDetails.ToString();
                throw new Exception(e.Message, e);

            }
            finally
            {  // This code will always run - insert our call elapsed time (which will be the total time of both the call and the mapping).
                // Elapsed time is recorded on both the normal and the exception path.
                TimeSpan Total = Common.StopWatchType.Stop(stopWatch); // Stop watch and get elapsed time.
                resObj.PerformanceDataObject.TotalExecutionTimeInMS = Total.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", debugString, (Total.TotalSeconds.ToString() + " secs")));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", debugString));
            }

            return resObj;
        }

        #endregion

        #endregion

        #region Seller Account Methods

        #region GetStore

        /// <summary>
        /// Retrieves information about the user's eBay Store if the seller has one. Information about the
        /// custom category structure that the seller has set up is returned. 
        /// </summary>
        public MyApiResponseType GetStore(SiteCodeType eBaySiteId)
        {
            // This method uses the same pattern with the GetStore request, and only the site is
            // recorded as an input. The request carries nothing beyond version and detail level.
            var resObj = new MyApiResponseType();
            resObj.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.Store;
            resObj.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            var debugString = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var stopWatch = Common.StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", debugString));

            GetStoreRequestType request = null;
            GetStoreResponseType response = null;

            try
            {
                request = new GetStoreRequestType();
                request.Version = eBayAPIVersion;
                request.DetailLevel = new DetailLevelCodeType[1];
                resObj.ApiRequest = request;

                // The call name passed to PrepareCall matches the GetStore operation invoked in
                // the loop.
                eBayAPIInterfaceService apiService = PrepareCall(eBayAPIManagerType.eBayAPICallName.GetStore.ToString(), eBaySiteId);
                var numcall = 0;
                string responseException = null;
                // Up to MAX_API_FAILURE_COUNT attempts are made. The usage-limit message stops
                // them early; other failures wait one second and go on.
                while (numcall < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    numcall++;
                    try
                    {
                        response = apiService.GetStore(request);
                        break;
                    }
                    catch (Exception ex1)
                    {
                        responseException = ex1.Message;

                        //if the call has reached a limit we would exit
                        if (ex1.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }

                if (response != null)
                {
                    resObj.ApiResponse = response;
                    // The store reply is processed before the success flag is read for the log
                    // file name.
                    ProcessApiResponse(resObj);
                    string suffix = GetXMLLogFileName(eBaySiteId, response.GetType().Name, resObj.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, suffix);
                    LogManagerType.LogApiCallAsXML(LogManager, response, suffix);
                }
                else
                {
                    // Exhausted retries are reported as an error on resObj, not thrown.
                    resObj.AddErrorMessage(responseException);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), responseException);
                }

            }
            catch (Exception e)
            {
                // As in the methods above, this catch logs the response if one exists, otherwise
                // the request, with the failure text.
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, resObj.IsSuccessful()), e.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), e.Message);
                }

                resObj.AddExceptionMessage(e);
                e.Source = Common.DataObject.MessageSource.eBayAPIManager_GetStore.ToString();
                // Unlike the other methods, this one rethrows the caught exception itself with
                // throw;. Callers therefore get its original type and stack trace, with Source
                // already replaced by the GetStore tag.
                throw;

            }
            finally
            {  // This code will always run - insert our call elapsed time (which will be the total time of both the call and the mapping).
                // Timing is stored and logged here whether the method returned or rethrew.
                TimeSpan Total = Common.StopWatchType.Stop(stopWatch); // Stop watch and get elapsed time.
                resObj.PerformanceDataObject.TotalExecutionTimeInMS = Total.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", debugString, (Total.TotalSeconds.ToString() + " secs")));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", debugString));
            }

            return resObj;
        }

        #endregion

        #endregion

        #region Seller Marketing Methods

        #region Promotional Sale Methods

        #region GetPromotionalSaleDetails

        /// <summary>
        /// This call returns the configuration details of a specified promotional sale.
        /// </summary>
        /// <param name="promotionalSaleID">If the PromotionalSaleID field is not provided, the details of all of the caller's promotional sales are returned.</param>
        public MyApiResponseType GetPromotionalSaleDetails(SiteCodeType eBaySiteId, long? promotionalSaleID)
        {
            // Fetches promotional sale details through the same call-retry-log pattern. The
            // optional sale ID controls both what is requested and how the log files are named.
            var resObj = new MyApiResponseType();
            resObj.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.GetPromotionalSaleDetails;
            resObj.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
            // A missing ID is recorded as the text "Not specified"; when present, the nullable's
            // ToString gives the number, such as "12345".
            resObj.PerformanceDataObject.AddInput("PromotionalSaleID", promotionalSaleID.HasValue ? promotionalSaleID.ToString() : "Not specified");

            var debugString = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var stopWatch = Common.StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", debugString));

            GetPromotionalSaleDetailsRequestType request = null;
            GetPromotionalSaleDetailsResponseType response = null;

            try
            {
                request = new GetPromotionalSaleDetailsRequestType();
                request.Version = eBayAPIVersion;
                request.DetailLevel = new DetailLevelCodeType[1];
                // The ID and its Specified flag are set only when a value is given. Otherwise the
                // serializer omits the element, which the parameter doc describes as requesting
                // all of the caller's promotional sales.
                if (promotionalSaleID.HasValue)
                {
                    request.PromotionalSaleID = promotionalSaleID.Value;
                    request.PromotionalSaleIDSpecified = true;
                }
                resObj.ApiRequest = request;

                // PrepareCall gets the GetPromotionalSaleDetails call name, matching the proxy
                // method used in the loop.
                eBayAPIInterfaceService apiService = PrepareCall(eBayAPIManagerType.eBayAPICallName.GetPromotionalSaleDetails.ToString(), eBaySiteId);
                var numcall = 0;
                string responseException = null;
                // Retry limits and the usage-limit early exit match GetUser's loop.
                while (numcall < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    numcall++;
                    try
                    {
                        response = apiService.GetPromotionalSaleDetails(request);
                        break;
                    }
                    catch (Exception ex1)
                    {
                        responseException = ex1.Message;

                        //if the call has reached a limit we would exit
                        if (ex1.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        // Unlike GetUser and GetStore, each non-limit failure is written to the
                        // exception log, a label first and then the exception. Every failed
                        // attempt therefore leaves a trace, not just the last one.
                        LogManagerType.LogException(LogManager, "GetPromotionalSaleDetails exception: ");
                        LogManagerType.LogException(LogManager, ex1);
                        Thread.Sleep(1000);
                    }
                }

                if (response != null)
                {
                    resObj.ApiResponse = response;
                    ProcessApiResponse(resObj);
                    // The sale ID is passed as an extra argument to GetXMLLogFileName, or an empty
                    // string when none was given. ID 12345 yields "12345", so logs for different
                    // sales get different names.
                    string suffix = GetXMLLogFileName(eBaySiteId, response.GetType().Name, resObj.IsSuccessful(), promotionalSaleID.HasValue ? promotionalSaleID.Value.ToString():"");
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, suffix);
                    LogManagerType.LogApiCallAsXML(LogManager, response, suffix);
                }
                else
                {
                    // When all attempts failed, the error goes on resObj. The request log still
                    // receives the sale ID argument, so it pairs with the success-path naming.
                    resObj.AddErrorMessage(responseException);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, promotionalSaleID.HasValue ? promotionalSaleID.Value.ToString() : ""), responseException);
                }

            }
            catch (Exception e)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    // The catch-path log names use the same ID-or-empty argument as the success
                    // and failure paths.
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, resObj.IsSuccessful(), promotionalSaleID.HasValue ? promotionalSaleID.Value.ToString() : ""), e.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, promotionalSaleID.HasValue ? promotionalSaleID.Value.ToString() : ""), e.Message);
                }

                resObj.AddExceptionMessage(e);
                e.Source = Common.DataObject.MessageSource.eBayAPIManager_GetPromotionalSaleDetails.ToString();
                // The original exception, tagged with this method's Source, travels as
                // InnerException of the new Exception.
                throw new Exception(e.Message, e);

            }
            finally
            {  // This code will always run - insert our call elapsed time (which will be the total time of both the call and the mapping).
                // Elapsed time is stored and logged on every exit path.
                TimeSpan Total = Common.StopWatchType.Stop(stopWatch); // Stop watch and get elapsed time.
                resObj.PerformanceDataObject.TotalExecutionTimeInMS = Total.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", debugString, (Total.TotalSeconds.ToString() + " secs")));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", debugString));
            }

            return resObj;
        }

        #endregion

        #region SetPromotionalSale

        /// <summary>
        /// This call is used to create and configure promotional sales events, and to edit and delete existing promotional sales,
        /// </summary>
        public MyApiResponseType SetPromotionalSale(SiteCodeType eBaySiteId, ModifyActionCodeType action, PromotionalSaleType promotionalSale)
        {
            // Sends one caller-built sale object together with an action, through the same retry
            // and logging pattern. Only the site is recorded as a performance input.
            var resObj = new MyApiResponseType();
            resObj.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.SetPromotionalSale;
            resObj.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            var debugString = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var stopWatch = Common.StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", debugString));

            SetPromotionalSaleRequestType request = null;
            SetPromotionalSaleResponseType response = null;

            try
            {
                request = new SetPromotionalSaleRequestType();
                request.Version = eBayAPIVersion;
                request.DetailLevel = new DetailLevelCodeType[1];
                // Action is an enum field, so ActionSpecified must be true for the serializer to
                // include it in the request.
                request.Action = action;
                request.ActionSpecified = true;
                // promotionalSale is sent as given. It must not be null, because its
                // PromotionalSaleIDSpecified and PromotionalSaleID are read again for each log
                // file name below.
                request.PromotionalSaleDetails = promotionalSale;
                resObj.ApiRequest = request;

                // The call name handed to PrepareCall matches the SetPromotionalSale operation.
                eBayAPIInterfaceService apiService = PrepareCall(eBayAPIManagerType.eBayAPICallName.SetPromotionalSale.ToString(), eBaySiteId);
                var numcall = 0;
                string responseException = null;
                // Same bounded retry loop as above, ending on a reply, on the usage-limit message,
                // or after MAX_API_FAILURE_COUNT attempts.
                while (numcall < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    numcall++;
                    try
                    {
                        response = apiService.SetPromotionalSale(request);
                        break;
                    }
                    catch (Exception ex1)
                    {
                        responseException = ex1.Message;

                        //if the call has reached a limit we would exit
                        if (ex1.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        // Each non-limit failure is logged with a label and the exception before
                        // the one-second wait.
                        LogManagerType.LogException(LogManager, "SetPromotionalSale exception: ");
                        LogManagerType.LogException(LogManager, ex1);
                        Thread.Sleep(1000);
                    }
                }

                if (response != null)
                {
                    resObj.ApiResponse = response;
                    ProcessApiResponse(resObj);
                    // When the caller's sale object has its ID specified, that ID goes into the
                    // file name. A sale without an ID passes an empty string instead.
                    string suffix = GetXMLLogFileName(eBaySiteId, response.GetType().Name, resObj.IsSuccessful(), promotionalSale.PromotionalSaleIDSpecified ? promotionalSale.PromotionalSaleID.ToString() : "");
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, suffix);
                    LogManagerType.LogApiCallAsXML(LogManager, response, suffix);
                }
                else
                {
                    // Exhausted retries leave the last failure text on resObj, and the request log
                    // uses the same ID-or-empty naming.
                    resObj.AddErrorMessage(responseException);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, promotionalSale.PromotionalSaleIDSpecified ? promotionalSale.PromotionalSaleID.ToString() : ""), responseException);
                }

            }
            catch (Exception e)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    // The catch path reuses the sale object's ID flag for the file name of the
                    // message it logs.
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, resObj.IsSuccessful(), promotionalSale.PromotionalSaleIDSpecified ? promotionalSale.PromotionalSaleID.ToString() : ""), e.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, promotionalSale.PromotionalSaleIDSpecified ? promotionalSale.PromotionalSaleID.ToString() : ""), e.Message);
                }

                resObj.AddExceptionMessage(e);
                e.Source = Common.DataObject.MessageSource.eBayAPIManager_SetPromotionalSale.ToString();
                // The caught exception is tagged with the SetPromotionalSale source and wrapped in
                // a new Exception with the same message.
                throw new Exception(e.Message, e);

            }
            finally
            {  // This code will always run - insert our call elapsed time (which will be the total time of both the call and the mapping).
                // Timing runs whether the call succeeded, failed every attempt, or threw.
                TimeSpan Total = Common.StopWatchType.Stop(stopWatch); // Stop watch and get elapsed time.
                resObj.PerformanceDataObject.TotalExecutionTimeInMS = Total.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", debugString, (Total.TotalSeconds.ToString() + " secs")));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", debugString));
            }

            return resObj;
        }

        #endregion

        #region ApplyPromotionToListings

        /// <summary>
        /// This call is used to apply a specified promotional sale to listings,
        /// or to remove a promotional sale from listings. When listings are
        /// included in a promotional sale, they are considered promotional
        /// and buyers will be able to take advantage of the promotion.
        /// </summary>
        public MyApiResponseType ApplyPromotionToListings(SiteCodeType eBaySiteId, ModifyActionCodeType action, long promotionalSaleID, List<string> eBayItemIDs)
        {
            // Uses the SetPromotionalSaleListings operation and its entity name. The performance
            // record stores only the action, not the site, sale ID or item IDs.
            var resObj = new MyApiResponseType();
            resObj.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.SetPromotionalSaleListings;
            resObj.PerformanceDataObject.AddInput("modifyActionCodeType", action.ToString());

            var debugString = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var stopWatch = Common.StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", debugString));

            SetPromotionalSaleListingsRequestType request = null;
            SetPromotionalSaleListingsResponseType response = null;

            try
            {
                // The request is created first so that a failure while filling it is still logged
                // from the catch block with the request.
                request = new SetPromotionalSaleListingsRequestType();
                request.Version = eBayAPIVersion;
                request.DetailLevel = new DetailLevelCodeType[1];
                request.Action = action;
                request.ActionSpecified = true;
                // promotionalSaleID is non-nullable, so the ID is always sent and its Specified
                // flag is always set.
                request.PromotionalSaleID = promotionalSaleID;
                request.PromotionalSaleIDSpecified = true;
                // The item list is copied into a new array inside an ItemIDArrayType. A null list
                // throws inside the try and is logged with the partly built request; an empty list
                // sends an empty array.
                request.PromotionalSaleItemIDArray = new ItemIDArrayType();
                request.PromotionalSaleItemIDArray.ItemID = eBayItemIDs.ToArray();
                resObj.ApiRequest = request;

                // PrepareCall gets the SetPromotionalSaleListings call name, which is the
                // operation invoked in the loop rather than this method's name.
                eBayAPIInterfaceService apiService = PrepareCall(eBayAPIManagerType.eBayAPICallName.SetPromotionalSaleListings.ToString(), eBaySiteId);
                var numcall = 0;
                string responseException = null;
                // Retries follow the same rules as the other calls.
                while (numcall < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    numcall++;
                    try
                    {
                        response = apiService.SetPromotionalSaleListings(request);
                        break;
                    }
                    catch (Exception ex1)
                    {
                        responseException = ex1.Message;

                        //if the call has reached a limit we would exit
                        if (ex1.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        // Failed attempts other than the usage limit are logged individually, then
                        // the loop waits a second.
                        LogManagerType.LogException(LogManager, "SetPromotionalSaleListings exception: ");
                        LogManagerType.LogException(LogManager, ex1);
                        Thread.Sleep(1000);
                    }
                }

                if (response != null)
                {
                    resObj.ApiResponse = response;
                    ProcessApiResponse(resObj);
                    // The sale ID always goes into the log file name, so every log of this call
                    // names its sale.
                    string suffix = GetXMLLogFileName(eBaySiteId, response.GetType().Name, resObj.IsSuccessful(), promotionalSaleID.ToString());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, suffix);
                    LogManagerType.LogApiCallAsXML(LogManager, response, suffix);
                }
                else
                {
                    // When every attempt failed, the last failure text is added to resObj and the
                    // request is logged under the sale-ID name with success false.
                    resObj.AddErrorMessage(responseException);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, promotionalSaleID.ToString()), responseException);
                }

            }
            catch (Exception e)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    // The catch-path file names also carry the sale ID.
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, resObj.IsSuccessful(), promotionalSaleID.ToString()), e.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, promotionalSaleID.ToString()), e.Message);
                }

                resObj.AddExceptionMessage(e);
                e.Source = Common.DataObject.MessageSource.eBayAPIManager_ApplyPromotionToListings.ToString();
                // The Source tag names ApplyPromotionToListings, not the service operation, before
                // the exception is wrapped.
                throw new Exception(e.Message, e);

            }
            finally
            {  // This code will always run - insert our call elapsed time (which will be the total time of both the call and the mapping).
                // Elapsed time is stored and logged on every exit.
                TimeSpan Total = Common.StopWatchType.Stop(stopWatch); // Stop watch and get elapsed time.
                resObj.PerformanceDataObject.TotalExecutionTimeInMS = Total.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", debugString, (Total.TotalSeconds.ToString() + " secs")));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", debugString));
            }

            return resObj;

        }

        #endregion

        #endregion

        #endregion

        #endregion

        #region ProductMetadataService Methods

        #region GetCompatibilitySearchDataVersion

        /// <summary>
        /// Queries the ProductMetadataService for one category's compatibility search data version.
        /// It uses the same retry and logging pattern, but with a different proxy, response type
        /// and response processor.
        /// </summary>
        public MyProductMetadataResponseType GetCompatibilitySearchDataVersion(SiteCodeType eBaySiteId, string categoryId)
        {
            // MyProductMetadataResponseType is used instead of MyApiResponseType. Only EntityName
            // is recorded, with no site or category inputs.
            var resObj = new MyProductMetadataResponseType();
            resObj.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.ProductMetadataService;

            var debugString = System.Reflection.MethodBase.GetCurrentMethod().Name;
            var stopWatch = Common.StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", debugString));

            eBayAPIManager.ProductMetadataService.GetProductSearchDataVersionRequest request = null;
            eBayAPIManager.ProductMetadataService.GetProductSearchDataVersionResponse response = null;

            try
            {
                // Only categoryId is set. Unlike the requests above, no Version or DetailLevel is
                // assigned.
                request = new eBayAPIManager.ProductMetadataService.GetProductSearchDataVersionRequest();
                request.categoryId = categoryId;
                resObj.ApiRequest = request;

                // PrepareCallForProductMetadataService takes the site first and the call name
                // second, the reverse of PrepareCall's argument order.
                eBayAPIManager.ProductMetadataService.ProductMetadataService apiService = PrepareCallForProductMetadataService(eBaySiteId, eBayAPIManagerType.eBayAPIProductMetadataCallName.getCompatibilitySearchDataVersion.ToString());
                var numcall = 0;
                string responseException = null;
                // Retries follow GetUser's rules, with no per-attempt exception logging.
                while (numcall < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    numcall++;
                    try
                    {
                        response = apiService.getCompatibilitySearchDataVersion(request);
                        break;
                    }
                    catch (Exception ex1)
                    {
                        responseException = ex1.Message;

                        //if the call has reached a limit we would exit
                        if (ex1.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }

                if (response != null)
                {
                    resObj.ApiResponse = response;
                    // The reply goes through ProcessProductMetadataServiceApiResponse rather than
                    // ProcessApiResponse, and IsSuccessful() is read afterwards for the file name.
                    ProcessProductMetadataServiceApiResponse(resObj);
                    string suffix = GetXMLLogFileName(eBaySiteId, response.GetType().Name, resObj.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, suffix);
                    LogManagerType.LogApiCallAsXML(LogManager, response, suffix);
                }
                else
                {
                    // Exhausted retries put the last failure text on resObj and log only the
                    // request, named with success false.
                    resObj.AddErrorMessage(responseException);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), responseException);
                }

            }
            catch (Exception e)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    // As elsewhere, the catch logs the response if the service answered, otherwise
                    // the request.
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, resObj.IsSuccessful()), e.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), e.Message);
                }

                resObj.AddExceptionMessage(e);
                e.Source = Common.DataObject.MessageSource.eBayAPIManager_GetCompatibilitySearchDataVersion.ToString();
                // The Source tag is set for this method and the exception is rethrown wrapped in a
                // new Exception with the same message.
                throw new Exception(e.Message, e);

            }
            finally
            {  // This code will always run - log our call elapsed time.
                // Timing is only logged here. Unlike the other methods, no TotalExecutionTimeInMS
                // is set on the response object.
                TimeSpan Total = Common.StopWatchType.Stop(stopWatch); // Stop watch and get elapsed time.
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", debugString, (Total.TotalSeconds.ToString() + " secs")));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", debugString));
            }

            // The object is returned both on success and after exhausted retries, so callers must
            // check it for an error message.
            return resObj;
        }

        #endregion

        #endregion

    }
}
