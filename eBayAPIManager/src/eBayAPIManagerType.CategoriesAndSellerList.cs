/*
 * Wraps six eBay category and seller-list calls that share one pattern. Each records its inputs on
 * a new MyApiResponseType, builds the typed request and gets a service from PrepareCall. It then
 * calls the service in a bounded retry loop. A returned response is attached to the result, passed
 * through ProcessApiResponse, and logged as XML with its request under a name from
 * GetXMLLogFileName. If no attempt succeeds, the last error message is stored instead. Exceptions
 * raised outside the retry loop are logged, added to the result and rethrown wrapped, and a
 * finally block always stops the stopwatch and logs the duration. Two async wrappers run
 * synchronous calls on a task.
 */
using System;
using System.Threading;
using System.ServiceModel;
using System.Data.SqlClient;
using System.Reflection;
using System.Net.Mail;
using System.Linq;
using System.Threading.Tasks;

using Common;
using DataObject = Common.DataObject;

using eBayAPIManager.ebaySvc;

namespace eBayAPIManager
{
    public partial class eBayAPIManagerType
    {
        #region Ebay API Calls


        /// <summary>
        /// Fetches the category tree for a site, optionally limited to the given parent IDs; a null
        /// categoryParent leaves the request without a parent filter. With onlyVersionInfo true the
        /// request carries no DetailLevel, so ReturnAll is not asked for. The returned result holds
        /// the request, the response and any messages. A failure thrown outside the retry loop
        /// leaves as a new Exception wrapping the original, and in that case no result is returned.
        /// </summary>
        public MyApiResponseType GetCategories(SiteCodeType eBaySiteId, String[] categoryParent = null, Boolean onlyVersionInfo = false)
        {
            // Kept because eBaySiteId is overwritten for eBay Motors below; the success-path log
            // name uses this caller value, while the failure paths use the overwritten one.
            SiteCodeType originalSiteId = eBaySiteId;
            MyApiResponseType result = new MyApiResponseType();
 
            result.PerformanceDataObject.EntityName = DataObject.EntityNameEnum.Category;
            // Inputs are recorded before any work starts, so they are already on the result if a
            // later step throws.
            result.AddInput("eBaySiteId", eBaySiteId.ToString());
            result.AddInput("categoryParent", UtilsType.StringArrayToCSV(categoryParent));
            result.AddInput("onlyVersionInfo", onlyVersionInfo.ToString());


            // Reflection supplies this method's own name for the start, duration and end log
            // lines.
            String methodName = MethodBase.GetCurrentMethod().Name;
            // The returned Int32 is a token that the finally block hands back to
            // StopWatchType.Stop to get the elapsed time.
            Int32 time = StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, String.Format("Method Start executing: {0}.", methodName));

            // Declared outside the try so the catch can tell how far the call got: a non-null
            // response means the service answered, while a non-null request only means it was
            // built.
            GetCategoriesRequestType request = null;
            GetCategoriesResponseType response = null;
            try
            {
                // Construct the request object.
                request = new GetCategoriesRequestType();
                request.Version = eBayAPIVersion;
                // Set the Level of detail returned in the Response
                request.CategoryParent = categoryParent;
                // When only version information is wanted, DetailLevel stays unset, so ReturnAll
                // is not requested.
                if (!onlyVersionInfo)
                {
                    request.DetailLevel = new DetailLevelCodeType[] { DetailLevelCodeType.ReturnAll };
                }

                // eBay Motors categories are fetched through the US site. The numeric Motors ID
                // goes into CategorySiteID, and only then is eBaySiteId switched to US for
                // PrepareCall. Reversing these two steps would put the US number into
                // CategorySiteID.
                if (eBaySiteId == SiteCodeType.eBayMotors)
                {
                    request.CategorySiteID = Convert.ToString(GetNumericSiteId(eBaySiteId));
                    eBaySiteId = SiteCodeType.US;
                }
                // ViewAllNodes is a value-type field, so ViewAllNodesSpecified must also be true
                // or the serialized request leaves the value out.
                request.ViewAllNodes = true;
                request.ViewAllNodesSpecified = true;

                // Stored on the result before the call, so the request is available to callers and
                // loggers even when every attempt fails.
                result.ApiRequest = request;

                // Execute the request
                eBayAPIInterfaceService service = PrepareCall(eBayAPIManagerType.eBayAPICallName.GetCategories.ToString(), eBaySiteId, 0, null);
                // retryCnt is incremented before each attempt, so at most MAX_API_FAILURE_COUNT
                // calls are made. With a count of 3, three failures mean three calls and three
                // one-second sleeps, the last just before the loop ends. A successful call breaks
                // out at once with response set.
                Int32 retryCnt = 0;
                String errMsg = null;
                while(retryCnt < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCnt++;
                    try
                    {
                        response = service.GetCategories(request);
                        break;
                    }
                    catch (Exception exc)
                    {
                        errMsg = exc.Message;
                        // The usage-limit message is matched case-insensitively by lowering both
                        // sides. Retrying cannot help in that case, so the loop stops without
                        // sleeping and response stays null.
                        if (exc.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            // Any other failure blocks the calling thread for one second before
                            // the next attempt; errMsg keeps only the most recent failure's
                            // message.
                            System.Threading.Thread.Sleep(1000);
                            //retry again.
                        }
                    }
                }

                // Null here means every attempt failed or the usage limit was hit. If
                // MAX_API_FAILURE_COUNT is zero or less, the loop never ran and errMsg is still
                // null when stored below.
                if (response != null)
                {
                    result.ApiResponse = response;
                    // IsSuccessful is read for the log file name only after ProcessApiResponse has
                    // run on the attached response.
                    ProcessApiResponse(result);

                    // Request and response go to the same file name, built from the caller's
                    // original site so a Motors call is not named as US.
                    var fileName = GetXMLLogFileName(originalSiteId, response.GetType().Name, result.IsSuccessful());

                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, fileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, fileName);
                }
                else
                {                    
                    // Without a response only the request can be logged; the last error text is
                    // stored on the result and also written next to the logged request.
                    result.AddErrorMessage(errMsg);

                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), errMsg);
                }
            }
            catch (Exception ex)
            {
                // Reached for failures outside the retry loop, such as in PrepareCall,
                // ProcessApiResponse or the logging itself. Logs the response if there is one,
                // otherwise the request; if the request was never built, nothing is written as
                // XML.
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, result.IsSuccessful()), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), ex.Message);
                }

                // Recorded on the result, though that result is not returned on this path because
                // the exception is rethrown below.
                result.AddExceptionMessage(ex);

                // Source is set on the original exception, which becomes the InnerException of the
                // new one. The outer exception repeats the message, and the original stack trace
                // stays reachable through the inner exception.
                ex.Source = DataObject.MessageSource.MiddleWare.ToString();
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs on success and on the rethrow alike, so every call logs its duration and
                // end marker.
                TimeSpan elapsedTime = StopWatchType.Stop(time);

                result.PerformanceDataObject.TotalExecutionTimeInMS = elapsedTime.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, elapsedTime.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }

            return result;
        }

        /// <summary>
        /// Runs the synchronous GetCategoryFeatures on a thread-pool thread through Task.Run, so
        /// the blocking service call and retry sleeps occupy that thread instead of the caller's.
        /// Exceptions surface when the task is awaited.
        /// </summary>
        public async Task<MyApiResponseType> GetCategoryFeaturesAsync(SiteCodeType eBaySiteId, String categoryID = null, Boolean viewAllNodes = true)
        {
            return await Task.Run(()=>{
            return GetCategoryFeatures(eBaySiteId, categoryID, viewAllNodes);
            });
        }

        /// <summary>
        /// Fetches feature settings for one category, or for the site as a whole when categoryID is
        /// null, always with ReturnAll detail. The site goes to PrepareCall unchanged, eBay Motors
        /// included, and one site value names every log file. Retry, logging and wrap-and-rethrow
        /// behave as in GetCategories.
        /// </summary>
        public MyApiResponseType GetCategoryFeatures(SiteCodeType eBaySiteId, String categoryID = null, Boolean viewAllNodes = true)
        {
            MyApiResponseType result = new MyApiResponseType();

            result.PerformanceDataObject.EntityName = DataObject.EntityNameEnum.CategoryFeatures;
            result.AddInput("eBaySiteId", eBaySiteId.ToString());
            result.AddInput("categoryID", categoryID);
            result.AddInput("viewAllNodes", viewAllNodes.ToString());

            String methodName = MethodBase.GetCurrentMethod().Name;
            Int32 time = StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, String.Format("Method Start executing: {0}.", methodName));

            GetCategoryFeaturesRequestType request = null;
            GetCategoryFeaturesResponseType response = null;
            try
            {
                // Construct the request object.
                request = new GetCategoryFeaturesRequestType();
                request.Version = eBayAPIVersion;
                // Set the Level of detail returned in the Response
                request.DetailLevel = new DetailLevelCodeType[] { DetailLevelCodeType.ReturnAll };
                request.CategoryID = categoryID;
                request.ViewAllNodes = viewAllNodes;
                // Set unconditionally so the serializer still emits ViewAllNodes when the caller
                // passes false.
                request.ViewAllNodesSpecified = true;

                result.ApiRequest = request;

                // Execute the request
                eBayAPIInterfaceService service = PrepareCall(eBayAPIManagerType.eBayAPICallName.GetCategoryFeatures.ToString(), eBaySiteId, 0, null);
                // Same bounded retry as in GetCategories: up to MAX_API_FAILURE_COUNT attempts,
                // one-second pauses, and an immediate stop on the usage-limit message.
                Int32 retryCnt = 0;
                String errMsg = null;
                while (retryCnt < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCnt++;
                    try
                    {
                        response = service.GetCategoryFeatures(request);
                        break;
                    }
                    catch (Exception exc)
                    {
                        errMsg = exc.Message;
                        if (exc.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(1000);
                            //retry again.
                        }
                    }
                }

                if (response != null)
                {
                    result.ApiResponse = response;
                    ProcessApiResponse(result);

                    // Both request and response are logged under one name built from the site, the
                    // response type name and the success flag.
                    var fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name, result.IsSuccessful());

                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, fileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, fileName);
                }
                else
                {
                    result.AddErrorMessage(errMsg);

                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), errMsg);
                }
            }
            catch (Exception ex)
            {
                // A response can be set here only if the failure came after the retry loop, for
                // example in ProcessApiResponse or logging.
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, result.IsSuccessful()), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), ex.Message);
                }

                result.AddExceptionMessage(ex);

                ex.Source = DataObject.MessageSource.MiddleWare.ToString();
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs on every exit path, including the rethrow from the catch, so the duration
                // and end lines are always logged.
                TimeSpan elapsedTime = StopWatchType.Stop(time);

                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, elapsedTime.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }

            return result;
        }
        /// <summary>
        /// Requests item-specific names and values for a set of leaf categories, one
        /// CategoryItemSpecificsType per ID in the order given. leafCategoryIDs must not be null:
        /// its Length is read inside the try, so a null array lands in the outer catch, where the
        /// already-built request is logged before the exception is rethrown wrapped. A given
        /// dateLastUpdated is sent as LastUpdateTime; otherwise no time filter is sent.
        /// </summary>
        public MyApiResponseType GetCategorySpecifics(SiteCodeType eBaySiteId, String[] leafCategoryIDs, DateTime? dateLastUpdated = null)
        {

            MyApiResponseType result = new MyApiResponseType();

            result.PerformanceDataObject.EntityName = DataObject.EntityNameEnum.CategorySpecifics;
            result.AddInput("eBaySiteId", eBaySiteId.ToString());
            result.AddInput("leafCategoryIDs", UtilsType.StringArrayToCSV(leafCategoryIDs));

            String methodName = MethodBase.GetCurrentMethod().Name;
            Int32 time = StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, String.Format("Method Start executing: {0}.", methodName));

            GetCategorySpecificsRequestType request = null;
            GetCategorySpecificsResponseType response = null;
            try
            {
                // Construct the request object.
                request = new GetCategorySpecificsRequestType();
                request.Version = eBayAPIVersion;
                // Set the Level of detail returned in the Response
                request.DetailLevel = new DetailLevelCodeType[] { DetailLevelCodeType.ReturnAll };
                // The array is sized to the input, so an empty ID list produces an empty array.
                // Duplicate IDs are not removed and become separate entries.
                CategoryItemSpecificsType[] categorySpecific = new CategoryItemSpecificsType[leafCategoryIDs.Length];
                Int32 index = 0;
                foreach (String catID in leafCategoryIDs)
                {
                    categorySpecific[index] = new CategoryItemSpecificsType();
                    // index++ is a post-increment: the entry just created gets the ID, then index
                    // moves on. IDs "1" and "2" fill slots 0 and 1.
                    categorySpecific[index++].CategoryID = catID;
                }
                request.CategorySpecific = categorySpecific;
                // Without a value, LastUpdateTimeSpecified stays false and the time field is left
                // out of the request.
                if (dateLastUpdated.HasValue)
                {
                    request.LastUpdateTime = dateLastUpdated.Value;
                    request.LastUpdateTimeSpecified = true;
                }

                // Names are capped at 5000 and values per name at Int32.MaxValue (2147483647);
                // each limit needs its Specified flag set, or it is not sent.
                request.MaxNames = 5000;
                request.MaxNamesSpecified = true;
                request.MaxValuesPerName = Int32.MaxValue;
                request.MaxValuesPerNameSpecified = true;


                result.ApiRequest = request;

                // Execute the request
                eBayAPIInterfaceService service = PrepareCall(eBayAPIManagerType.eBayAPICallName.GetCategorySpecifics.ToString(), eBaySiteId, 0, null);
                // Same bounded retry as the other calls, with one-second pauses and an immediate
                // stop on the usage-limit message.
                Int32 retryCnt = 0;
                String errMsg = null;
                while (retryCnt < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCnt++;
                    try
                    {
                        response = service.GetCategorySpecifics(request);
                        break;
                    }
                    catch (Exception exc)
                    {
                        errMsg = exc.Message;
                        if (exc.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(1000);
                            //retry again.
                        }
                    }
                }

                if (response != null)
                {
                    result.ApiResponse = response;
                    // The response is attached before processing and logging, matching the order
                    // used in GetCategories.
                    ProcessApiResponse(result);

                    var fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name, result.IsSuccessful());

                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, fileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, fileName);
                }
                else
                {
                    // errMsg holds the last failure's text; the request is logged with a false
                    // success flag in its file name.
                    result.AddErrorMessage(errMsg);

                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), errMsg);
                }
            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, result.IsSuccessful()), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), ex.Message);
                }

                result.AddExceptionMessage(ex);

                ex.Source = DataObject.MessageSource.MiddleWare.ToString();
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs on every exit path, so PerformanceDataObject gets the elapsed time even
                // when the method throws.
                TimeSpan elapsedTime = StopWatchType.Stop(time);

                result.PerformanceDataObject.TotalExecutionTimeInMS = elapsedTime.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, elapsedTime.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }

            return result;
        }

        /// <summary>
        /// Runs GetCategoryMappings through Task.Factory.StartNew. Because the lambda returns a
        /// value, the task already yields a MyApiResponseType and needs no unwrapping. StartNew
        /// uses the current task scheduler, which is the thread pool unless a custom scheduler is
        /// active.
        /// </summary>
        public async Task<MyApiResponseType> GetCategoryMappingsAsync(SiteCodeType eBaySiteId)
        {
            return await Task.Factory.StartNew(() => {
                return GetCategoryMappings(eBaySiteId);
            });
        }
        /// <summary>
        /// Fetches the category mapping table for a site with ReturnAll detail. The only input
        /// recorded is the site, added directly on PerformanceDataObject. The site goes to
        /// PrepareCall unchanged, and retry, logging and wrap-and-rethrow behave as in the other
        /// calls.
        /// </summary>
        public MyApiResponseType GetCategoryMappings(SiteCodeType eBaySiteId)
        {
            MyApiResponseType result = new MyApiResponseType();
            result.PerformanceDataObject.EntityName = DataObject.EntityNameEnum.CategoryMappings;
            result.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            String methodName = MethodBase.GetCurrentMethod().Name;
            Int32 time = StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, String.Format("Method Start executing: {0}.", methodName));

            GetCategoryMappingsRequestType request = null;
            GetCategoryMappingsResponseType response = null;
            try
            {
                // Construct the request object.
                request = new GetCategoryMappingsRequestType();
                request.Version = eBayAPIVersion;
                // Set the Level of detail returned in the Response
                request.DetailLevel = new DetailLevelCodeType[] { DetailLevelCodeType.ReturnAll };

                result.ApiRequest = request;

                // Execute the request
                eBayAPIInterfaceService service = PrepareCall(eBayAPIManagerType.eBayAPICallName.GetCategoryMappings.ToString(), eBaySiteId, 0, null);
                // Same bounded retry: at most MAX_API_FAILURE_COUNT attempts, with a one-second
                // pause after each failure other than the usage-limit message.
                Int32 retryCnt = 0;
                String errMsg = null;
                while (retryCnt < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCnt++;
                    try
                    {
                        response = service.GetCategoryMappings(request);
                        break;
                    }
                    catch (Exception exc)
                    {
                        errMsg = exc.Message;
                        if (exc.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(1000);
                            //retry again.
                        }
                    }
                }

                if (response != null)
                {
                    result.ApiResponse = response;
                    ProcessApiResponse(result);

                    var fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name, result.IsSuccessful());

                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, fileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, fileName);
                }
                else
                {
                    // With no response, the last error message goes onto the result and next to
                    // the logged request.
                    result.AddErrorMessage(errMsg);

                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), errMsg);
                }
            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, result.IsSuccessful()), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), ex.Message);
                }

                result.AddExceptionMessage(ex);

                ex.Source = DataObject.MessageSource.MiddleWare.ToString();
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                TimeSpan elapsedTime = StopWatchType.Stop(time);

                result.PerformanceDataObject.TotalExecutionTimeInMS = elapsedTime.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, elapsedTime.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }

            return result;
        }

        /// <summary>
        /// Asks eBay for categories matching a keyword query. eBay Motors is replaced by US before
        /// anything else, so the recorded input, the prepared call and all log names use US.
        /// queryKeywords may be null; it is passed to the request as given and is not recorded as
        /// an input.
        /// </summary>
        public MyApiResponseType GetSuggestedCategories(SiteCodeType eBaySiteId, String queryKeywords = null)
        {
            if (eBaySiteId == SiteCodeType.eBayMotors)
            {
                eBaySiteId = SiteCodeType.US;
            }

            MyApiResponseType result = new MyApiResponseType();

            result.PerformanceDataObject.EntityName = DataObject.EntityNameEnum.SuggestedCategory;
            result.AddInput("eBaySiteId", eBaySiteId.ToString());

            String methodName = MethodBase.GetCurrentMethod().Name;
            // The start line is logged before the stopwatch starts, so its cost is not part of the
            // measured time.
            LogManagerType.LogAPICalls(LogManager, String.Format("Method Start executing: {0}.", methodName));
            Int32 time = StopWatchType.Start();

            GetSuggestedCategoriesRequestType request = null;
            GetSuggestedCategoriesResponseType response = null;
            try
            {
                // Here the service is prepared before the request is built. If PrepareCall throws,
                // request is still null, so the catch writes no XML and only records and rethrows
                // the exception.
                eBayAPIInterfaceService service = PrepareCall(eBayAPIManagerType.eBayAPICallName.GetSuggestedCategories.ToString(), eBaySiteId, 0, null);

                // Construct the request object.
                request = new GetSuggestedCategoriesRequestType();
                request.Version = eBayAPIVersion;
                request.Query = queryKeywords;

                result.ApiRequest = request;

                // Execute the request
                Int32 retryCnt = 0;
                String errMsg = null;
                // Same bounded retry as the other calls; a usage-limit message ends it immediately
                // without a pause.
                while (retryCnt < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCnt++;
                    try
                    {
                        response = service.GetSuggestedCategories(request);
                        break;
                    }
                    catch (Exception exc)
                    {
                        errMsg = exc.Message;
                        if (exc.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(1000);
                            //retry again.
                        }
                    }
                }

                if (response != null)
                {
                    result.ApiResponse = response;
                    ProcessApiResponse(result);

                    // The file name uses the remapped site, so Motors queries are logged as US.
                    var fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name, result.IsSuccessful());

                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, fileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, fileName);

                }
                else
                {
                    result.AddErrorMessage(errMsg);

                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), errMsg);
                }
            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, result.IsSuccessful()), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), ex.Message);
                }

                result.AddExceptionMessage(ex);

                ex.Source = DataObject.MessageSource.MiddleWare.ToString();
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs on every exit path, so the elapsed time is stored and logged even on a
                // rethrow.
                TimeSpan elapsedTime = StopWatchType.Stop(time);

                result.PerformanceDataObject.TotalExecutionTimeInMS = elapsedTime.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, elapsedTime.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }

            return result;
        }

        /// <summary>
        /// Retrieves one page of the seller's listings, filtered by a single time window on either
        /// start time or end time, never both. The first non-null of startDateFrom, startDateTo,
        /// endDateFrom and endDateTo decides which window is built. When a From bound wins, its
        /// matching To bound is used if supplied; all other dates are ignored. With no dates, the
        /// window covers end times in the last 120 days. pageNumber defaults to 1.
        /// </summary>
        public MyApiResponseType GetSellerList(SiteCodeType eBaySiteId, DateTime? startDateFrom = null, DateTime? startDateTo = null, DateTime? endDateFrom = null, DateTime? endDateTo = null, Int32? pageNumber = null)
        {
            MyApiResponseType result = new MyApiResponseType();

            result.PerformanceDataObject.EntityName = DataObject.EntityNameEnum.Listing;
            result.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());
            // A missing date is recorded as the text "Not specified", so the input list always
            // holds six entries: site, four dates and page.
            result.PerformanceDataObject.AddInput("Start date from", startDateFrom.HasValue ? startDateFrom.Value.ToString() : "Not specified");
            result.PerformanceDataObject.AddInput("Start date till", startDateTo.HasValue ? startDateTo.Value.ToString() : "Not specified");
            result.PerformanceDataObject.AddInput("End date from", endDateFrom.HasValue ? endDateFrom.Value.ToString() : "Not specified");
            result.PerformanceDataObject.AddInput("End date till", endDateTo.HasValue ? endDateTo.Value.ToString() : "Not specified");
            result.PerformanceDataObject.AddInput("Page Number", pageNumber.HasValue ? pageNumber.ToString() : "Not specified");

            String methodName = MethodBase.GetCurrentMethod().Name;
            Int32 time = StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, String.Format("Method Start executing: {0}.", methodName));

            GetSellerListRequestType request = null;
            GetSellerListResponseType response = null;
            try
            {
                // Construct the request object.
                request = new GetSellerListRequestType();
                request.Version = eBayAPIVersion;


                // Assigned only after the date and paging fields are filled in.
                eBayAPIInterfaceService service;
                #region Set dates for GetSellerList
                // Start-time window. With only a From bound, To becomes From plus 120 days, but no
                // later than now plus 120 days. From = 10 days ago gives To = now + 110 days; From
                // = 10 days ahead would give now + 130 and is capped to now + 120.
                if (startDateFrom.HasValue)
                {
                    request.StartTimeFrom = startDateFrom.Value;
                    request.StartTimeFromSpecified = true;

                    // A caller-supplied To bound is used as is, with no cap and no check that it
                    // falls after From.
                    if (startDateTo.HasValue)
                    {
                        request.StartTimeTo = startDateTo.Value;
                        request.StartTimeToSpecified = true;
                    }
                    else
                    {
                        DateTime newStartDate = startDateFrom.Value.AddDays(120);
                        DateTime now = DateTime.UtcNow.AddDays(120);

                        if (newStartDate > now)
                        {
                            newStartDate = now;
                        }

                        request.StartTimeTo = newStartDate;
                        request.StartTimeToSpecified = true;
                    }
                }
                else if (startDateTo.HasValue)
                {
                    // Only a To bound: From becomes To minus 120 days, but no earlier than now
                    // minus 120 days. To = 30 days ago gives 150 days ago, which is raised to 120
                    // days ago, leaving a 90-day window.
                    request.StartTimeTo = startDateTo.Value;
                    request.StartTimeToSpecified = true;

                    DateTime newStartDate = startDateTo.Value.AddDays(-120);
                    DateTime now = DateTime.UtcNow.AddDays(-120);

                    if (newStartDate < now)
                    {
                        newStartDate = now;
                    }

                    request.StartTimeFrom = newStartDate;
                    request.StartTimeFromSpecified = true;
                }
                else if (endDateFrom.HasValue)
                {
                    // End-time window, built the same way as the start-time one; reached only when
                    // neither start bound was supplied.
                    request.EndTimeFrom = endDateFrom.Value;
                    request.EndTimeFromSpecified = true;

                    if (endDateTo.HasValue)
                    {
                        request.EndTimeTo = endDateTo.Value;
                        request.EndTimeToSpecified = true;
                    }
                    else
                    {
                        // Same cap as for start times: endDateFrom plus 120 days, but no later
                        // than now plus 120 days. endDateFrom = 5 days ago gives now + 115 days,
                        // which stays under the cap.
                        DateTime newEndDate = endDateFrom.Value.AddDays(120);
                        DateTime now = DateTime.UtcNow.AddDays(120);

                        if (newEndDate > now)
                        {
                            newEndDate = now;
                        }

                        request.EndTimeTo = newEndDate;
                        request.EndTimeToSpecified = true;
                    }
                }
                else if (endDateTo.HasValue)
                {
                    // Only an end To bound: From is To minus 120 days, raised to now minus 120
                    // days if that would be earlier.
                    request.EndTimeTo = endDateTo.Value;
                    request.EndTimeToSpecified = true;

                    DateTime newEndDate = endDateTo.Value.AddDays(-120);
                    DateTime now = DateTime.UtcNow.AddDays(-120);

                    if (newEndDate < now)
                    {
                        newEndDate = now;
                    }

                    request.EndTimeFrom = newEndDate;
                    request.EndTimeFromSpecified = true;
                }
                else
                {
                    // No dates at all: listings whose end time falls between 120 days ago and the
                    // current UTC time.
                    DateTime now = DateTime.UtcNow;
                    DateTime sendDate = now.AddDays(-120);

                    request.EndTimeTo = now;
                    request.EndTimeToSpecified = true;
                    request.EndTimeFrom = sendDate;
                    request.EndTimeFromSpecified = true;
                }
                #endregion

                // Works whether Pagination arrives empty or already populated; the page number and
                // its Specified flag are set in both cases.
                if (request.Pagination == null)
                {
                    request.Pagination = new PaginationType();
                }

                // A missing page number means page 1. A supplied value is sent unchecked, so zero
                // or a negative number reaches the service as given.
                if (pageNumber.HasValue)
                {
                    request.Pagination.PageNumber = pageNumber.Value;
                }
                else
                {
                    request.Pagination.PageNumber = 1;
                }

                request.Pagination.PageNumberSpecified = true;

                request.Sort = 2;

                result.ApiRequest = request;

                // Execute the request
                service = PrepareCall(eBayAPIManagerType.eBayAPICallName.GetSellerList.ToString(), eBaySiteId, 0, null);
                Int32 retryCnt = 0;
                String errMsg = null;
                while (retryCnt < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCnt++;
                    try
                    {
                        response = service.GetSellerList(request);
                        break;
                    }
                    catch (Exception exc)
                    {
                        errMsg = exc.Message;
                        if (exc.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            // Each failure other than the usage-limit message also goes to the
                            // exception log, first a label line and then the exception itself,
                            // before the one-second pause.
                            LogManagerType.LogException(LogManager, "GetSellerList exception: ");
                            LogManagerType.LogException(LogManager, exc);
                            System.Threading.Thread.Sleep(1000);
                            //retry again.
                        }
                    }
                }

                if (response != null)
                {
                    result.ApiResponse = response;
                    ProcessApiResponse(result);

                    // The page number is passed as an extra argument to GetXMLLogFileName here and
                    // in every other log name in this method.
                    var fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name, result.IsSuccessful(), pageNumber.ToString());

                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, fileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, fileName);
                }
                else
                {
                    // Only the last failure's message is kept; earlier ones appear only in the
                    // exception log written inside the loop.
                    result.AddErrorMessage(errMsg);

                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, pageNumber.ToString()), errMsg);
                }
            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, result.IsSuccessful(), pageNumber.ToString()), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, pageNumber.ToString()), ex.Message);
                }

                result.AddExceptionMessage(ex);

                ex.Source = DataObject.MessageSource.MiddleWare.ToString();
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs on every exit, so PerformanceDataObject always receives the elapsed time
                // before the result is returned or the exception leaves.
                TimeSpan elapsedTime = StopWatchType.Stop(time);

                result.PerformanceDataObject.TotalExecutionTimeInMS = elapsedTime.TotalMilliseconds;

                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, elapsedTime.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }

            return result;
        }

        #endregion
    }
}
