/*
 * Wraps eBay trading calls that verify a relist, add an item, append to a description, revise a
 * listing and relist one, each returning a MyApiResponseType with timing, the request, the
 * response and any error text. The public entry points send fixed-price listings to separate
 * request types before any timing starts. Every call path runs the same sequence: build the
 * request, call PrepareCall for the service proxy, retry the call in a bounded loop, then run
 * ProcessApiResponse and write XML logs under a file name from GetXMLLogFileName. A finally block
 * records the elapsed time on each path, and only VerifyRelistItem rethrows; the rest report
 * failures inside the returned response.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.Collections.Generic;
using System.Threading;
using System.Web.Services.Protocols;
using Common;
using DataObject = Common.DataObject;

namespace eBayAPIManager
{
    public partial class eBayAPIManagerType
    {
        /// <summary>
        /// Checks a relist against the site without relisting. Unlike the other methods here, an
        /// exception escaping the main try block is rethrown after logging, so the caller gets an
        /// exception instead of a filled response.
        /// </summary>
        public MyApiResponseType VerifyRelistItem(ebaySvc.ItemType item, ebaySvc.SiteCodeType eBaySiteId)
        {
            // The response object is created before the try block so the catch and finally blocks
            // can record errors and timing on it even when building the request fails.
            MyApiResponseType response = new MyApiResponseType();
            response.PerformanceDataObject.EntityName = DataObject.EntityNameEnum.eBay_VerifyRelistItemPerformance;
            response.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            // The method name is read by reflection so the start, duration and end log lines name
            // the method that actually ran.
            string method = MethodBase.GetCurrentMethod().Name;
            // The instance handle from StopWatchType.Start must be passed back to
            // StopWatchType.Stop in the finally block to get this call's elapsed time.
            int startInstance = StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", method));

            // Both are declared outside the try block so the catch block can tell how far the call
            // got: a non-null response means the service answered, and a non-null request with a
            // null response means it did not.
            ebaySvc.VerifyRelistItemRequestType apiRequest = null;
            ebaySvc.VerifyRelistItemResponseType apiResponse = null;

            try
            {
                apiRequest = new ebaySvc.VerifyRelistItemRequestType();
                apiRequest.Version = this.eBayAPIVersion;
                // ReturnAll is requested on every call in this file, together with the API version
                // held by this instance.
                apiRequest.DetailLevel = new ebaySvc.DetailLevelCodeType[] { ebaySvc.DetailLevelCodeType.ReturnAll };
                apiRequest.Item = item;

                response.ApiRequest = apiRequest;
                // PrepareCall is inside the try block, so if it fails the outer catch logs the
                // request that was already built.
                ebaySvc.eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.VerifyRelistItem.ToString(), eBaySiteId);
                int retryCount = 0;
                string apiException = null;
                // At most MAX_API_FAILURE_COUNT attempts are made. A successful call breaks out at
                // once; a failed one keeps its message and waits one second. The wait also follows
                // the last failed attempt, so with a limit of 3, three failures cost three calls
                // and about three seconds of sleep before the loop ends.
                while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCount++;
                    try
                    {
                        // Exceptions from the service call are caught just below and never reach
                        // the outer catch; only their message survives, in apiException.
                        apiResponse = service.VerifyRelistItem(apiRequest);
                        break;
                    }
                    catch (Exception ex)
                    {
                        apiException = ex.Message;
                        // The usage-limit message is compared as a whole string, ignoring case,
                        // and retrying stops at once because waiting one second would not help. A
                        // message that merely contains that text does not match and is retried.
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }
                // A null response here means every attempt threw, or the usage limit stopped the
                // loop. apiException then holds the last message seen.
                if (apiResponse != null)
                {
                    // ApiResponse is assigned before ProcessApiResponse because that method
                    // receives only the wrapper, and IsSuccessful is read afterwards for the log
                    // file name.
                    response.ApiResponse = apiResponse;
                    ProcessApiResponse(response);

                    // Request and response go to one log file, named from the site, the response
                    // type name, the success flag and the item ID, so a matching pair can be found
                    // together.
                    string LogFileName = GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), item.ItemID);
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, LogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, apiResponse, LogFileName);
                }
                else
                {
                    // With no response, the last exception message is recorded as an error and
                    // only the request is logged, under a file named from the request type and
                    // marked unsuccessful.
                    response.AddErrorMessage(apiException);

                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, item.ItemID), apiException);
                }
            }
            catch (Exception ex)
            {
                // Exceptions land here when they come from building the request, from PrepareCall,
                // from ProcessApiResponse or from the logging after a response arrived. The
                // branches log whichever object was last obtained, with the exception message.
                if (apiResponse != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiResponse, GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), item.ItemID), ex.Message);
                }
                else if (apiRequest != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, item.ItemID), ex.Message);
                }
                // The exception is recorded on the response and its Source is set before
                // rethrowing. The response itself never reaches the caller on this path.
                response.AddExceptionMessage(ex);
                ex.Source = DataObject.MessageSource.eBayAPIManager.ToString();
                // The rethrown exception keeps the original message and carries the original as
                // its inner exception.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // The duration is stored in milliseconds on the performance object but logged in
                // seconds. The finally block also runs when the catch rethrows.
                TimeSpan totalDuration = StopWatchType.Stop(startInstance);
                response.PerformanceDataObject.TotalExecutionTimeInMS = totalDuration.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", method, totalDuration.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", method));
            }

            return response;
        }

        /// <summary>
        /// A FixedPriceItem listing is passed straight to AddFixedPriceItem, so its timing and
        /// performance entity are recorded by that method, not here. All other listing types go
        /// through the AddItem call.
        /// </summary>
        public MyApiResponseType AddItem(ebaySvc.ItemType item, ebaySvc.SiteCodeType eBaySiteId)
        {
            if (item.ListingType == ebaySvc.ListingTypeCodeType.FixedPriceItem)
            {
                return AddFixedPriceItem(item, eBaySiteId);
            }
            // The performance entity name and the SiteId input identify this call in the recorded
            // performance data.
            MyApiResponseType response = new MyApiResponseType();
            response.PerformanceDataObject.EntityName = DataObject.EntityNameEnum.eBay_AddItemPerformance;
            response.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            string method = MethodBase.GetCurrentMethod().Name;
            int startInstance = StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", method));

            ebaySvc.AddItemRequestType apiRequest = null;
            ebaySvc.AddItemResponseType apiResponse = null;

            try
            {
                apiRequest = new ebaySvc.AddItemRequestType();
                apiRequest.Version = this.eBayAPIVersion;
                apiRequest.DetailLevel = new ebaySvc.DetailLevelCodeType[] { ebaySvc.DetailLevelCodeType.ReturnAll };
                // A blank UUID is replaced with a new GUID with its hyphens removed: 36 characters
                // become 32 hex digits. The value is written onto the caller's item object, so if
                // the same object is sent again it carries the same UUID.
                if (string.IsNullOrWhiteSpace(item.UUID))
                {
                    Guid guid = Guid.NewGuid();
                    string guidString = guid.ToString();
                    item.UUID = guidString.Replace("-", "");
                }
                apiRequest.Item = item;

                response.ApiRequest = apiRequest;
                ebaySvc.eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.AddItem.ToString(), eBaySiteId);
                int retryCount = 0;
                string apiException = null;
                // Same bounded retry as in VerifyRelistItem: it ends early on success or on an
                // exact, case-insensitive match of the usage-limit message, and sleeps one second
                // after each other failure.
                while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCount++;
                    try
                    {
                        apiResponse = service.AddItem(apiRequest);
                        break;
                    }
                    catch (Exception ex)
                    {
                        apiException = ex.Message;
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }
                if (apiResponse != null)
                {
                    response.ApiResponse = apiResponse;
                    ProcessApiResponse(response);

                    // Here the log file name takes its item ID from the response, because the
                    // request describes a listing that had no ID before this call.
                    string LogFileName = GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), apiResponse.ItemID);
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, LogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, apiResponse, LogFileName);
                }
                else
                {
                    response.AddErrorMessage(apiException);

                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // With no response there is no item ID yet, so an empty ID is passed for the
                    // file name.
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, ""), apiException);
                }
            }
            catch (Exception ex)
            {
                // Exceptions that escape are not rethrown by this method; they are recorded on the
                // response, which the caller receives with the exception message.
                if (apiResponse != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiResponse, GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), apiResponse.ItemID), ex.Message);
                }
                else if (apiRequest != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, ""), ex.Message);
                }
                response.AddExceptionMessage(ex);
                // Source is set on the caught exception, which is not rethrown, so the change only
                // matters to anything else that still holds that exception.
                ex.Source = DataObject.MessageSource.eBayAPIManager.ToString();
            }
            finally
            {
                TimeSpan totalDuration = StopWatchType.Stop(startInstance);
                response.PerformanceDataObject.TotalExecutionTimeInMS = totalDuration.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", method, totalDuration.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", method));
            }

            return response;
        }

        /// <summary>
        /// Reached only from AddItem for FixedPriceItem listings. It has the same flow as AddItem
        /// but uses the fixed-price request and response types, and its log file names carry no
        /// item ID.
        /// </summary>
        private MyApiResponseType AddFixedPriceItem(ebaySvc.ItemType item, ebaySvc.SiteCodeType eBaySiteId)
        {
            MyApiResponseType response = new MyApiResponseType();
            response.PerformanceDataObject.EntityName = DataObject.EntityNameEnum.eBay_AddFixedPriceItemPerformance;
            response.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            string method = MethodBase.GetCurrentMethod().Name;
            int startInstance = StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", method));

            ebaySvc.AddFixedPriceItemRequestType apiRequest = null;
            ebaySvc.AddFixedPriceItemResponseType apiResponse = null;

            try
            {
                apiRequest = new ebaySvc.AddFixedPriceItemRequestType();
                apiRequest.Version = this.eBayAPIVersion;
                apiRequest.DetailLevel = new ebaySvc.DetailLevelCodeType[] { ebaySvc.DetailLevelCodeType.ReturnAll };
                // The same blank-UUID fill as in AddItem, applied again here because AddItem
                // routes fixed-price items to this method before its own fill runs.
                if (string.IsNullOrWhiteSpace(item.UUID))
                {
                    Guid guid = Guid.NewGuid();
                    string guidString = guid.ToString();
                    item.UUID = guidString.Replace("-", "");
                }
                apiRequest.Item = item;

                response.ApiRequest = apiRequest;
                ebaySvc.eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.AddFixedPriceItem.ToString(), eBaySiteId);
                int retryCount = 0;
                string apiException = null;
                // Up to MAX_API_FAILURE_COUNT attempts with a one-second pause after each failure;
                // the usage-limit message ends the retries at once.
                while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCount++;
                    try
                    {
                        apiResponse = service.AddFixedPriceItem(apiRequest);
                        break;
                    }
                    catch (Exception ex)
                    {
                        apiException = ex.Message;
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }
                if (apiResponse != null)
                {
                    response.ApiResponse = apiResponse;
                    ProcessApiResponse(response);

                    // This overload of GetXMLLogFileName takes no item ID, so logs for added
                    // fixed-price items are named only by site, type name and success.
                    string LogFileName = GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, LogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, apiResponse, LogFileName);
                }
                else
                {
                    response.AddErrorMessage(apiException);

                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false), apiException);
                }
            }
            catch (Exception ex)
            {
                if (apiResponse != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiResponse, GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful()), ex.Message);
                }
                else if (apiRequest != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false), ex.Message);
                }
                // The error goes onto the returned response instead of propagating, so callers
                // must check the response to detect a failure.
                response.AddExceptionMessage(ex);
                ex.Source = DataObject.MessageSource.eBayAPIManager.ToString();
            }
            finally
            {
                TimeSpan totalDuration = StopWatchType.Stop(startInstance);
                response.PerformanceDataObject.TotalExecutionTimeInMS = totalDuration.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", method, totalDuration.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", method));
            }

            return response;
        }

        /// <summary>
        /// Appends textToAdd to an existing listing's description, sending only the item ID and the
        /// text, not a full item object.
        /// </summary>
        public MyApiResponseType AddToItemDescription(string itemID, string textToAdd, ebaySvc.SiteCodeType eBaySiteId)
        {
            MyApiResponseType response = new MyApiResponseType();
            response.PerformanceDataObject.EntityName = DataObject.EntityNameEnum.eBay_AddToItemDescriptionPerformance;
            // itemID is dereferenced here, before the try block, so a null ID throws a
            // NullReferenceException that is neither timed nor logged.
            response.PerformanceDataObject.AddInput("ItemID", itemID.ToString());
            response.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            string method = MethodBase.GetCurrentMethod().Name;
            int startInstance = StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", method));

            ebaySvc.AddToItemDescriptionRequestType apiRequest = null;
            ebaySvc.AddToItemDescriptionResponseType apiResponse = null;

            try
            {
                apiRequest = new ebaySvc.AddToItemDescriptionRequestType();
                apiRequest.Version = eBayAPIVersion;
                apiRequest.DetailLevel = new ebaySvc.DetailLevelCodeType[] { ebaySvc.DetailLevelCodeType.ReturnAll };
                apiRequest.ItemID = itemID;
                apiRequest.Description = textToAdd;

                response.ApiRequest = apiRequest;
                ebaySvc.eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.AddToItemDescription.ToString(), eBaySiteId);
                int retryCount = 0;
                string apiException = null;
                // Same retry policy as the other calls: it ends on success or on the usage-limit
                // message, and waits one second after each other failure.
                while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCount++;
                    try
                    {
                        apiResponse = service.AddToItemDescription(apiRequest);
                        break;
                    }
                    catch (Exception ex)
                    {
                        apiException = ex.Message;
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }
                if (apiResponse != null)
                {
                    response.ApiResponse = apiResponse;
                    ProcessApiResponse(response);

                    // The log file name has no item ID even though one is known.
                    string LogFileName = GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, LogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, apiResponse, LogFileName);
                }
                else
                {
                    response.AddErrorMessage(apiException);

                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false), apiException);
                }
            }
            catch (Exception ex)
            {
                if (apiResponse != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiResponse, GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful()), ex.Message);
                }
                else if (apiRequest != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false), ex.Message);
                }

                // The exception is kept on the response and not rethrown, so the finally block's
                // timing is still recorded and the response is returned.
                response.AddExceptionMessage(ex);
                ex.Source = DataObject.MessageSource.eBayAPIManager.ToString();
            }
            finally
            {
                TimeSpan totalDuration = StopWatchType.Stop(startInstance);
                response.PerformanceDataObject.TotalExecutionTimeInMS = totalDuration.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", method, totalDuration.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", method));
            }

            return response;
        }

        /// <summary>
        /// Public entry point. It forwards to the private overload with clearItemSpecifics set to
        /// false, so outside callers cannot set that flag.
        /// </summary>
        public MyApiResponseType ReviseItem(ebaySvc.ItemType item, ebaySvc.SiteCodeType eBaySiteId, List<string> deletedFields, bool autoInsertDeletedFields = true, bool doNotRevisePrice = false)
        {
            return ReviseItem(item, eBaySiteId, deletedFields, autoInsertDeletedFields, doNotRevisePrice, false);
        }

        private MyApiResponseType ReviseItem(ebaySvc.ItemType item, ebaySvc.SiteCodeType eBaySiteId, List<string> deletedFields, bool autoInsertDeletedFields, bool doNotRevisePrice, bool clearItemSpecifics)
        {
            // A null list is replaced with a new one so the additions below have somewhere to go.
            // A non-null list passed by the caller is changed in place and keeps the added paths
            // after the call.
            if (deletedFields == null)
            {
                deletedFields = new List<string>();
            }

            // When enabled, absent values on the item become DeletedField paths in the request, so
            // a revise with these parts empty names them as fields to remove.
            if (autoInsertDeletedFields)
            {
                // PostalCode is added only when blank, and only once: an entry the caller already
                // supplied is not repeated.
                if (string.IsNullOrWhiteSpace(item.PostalCode))
                {
                    if (!deletedFields.Contains("Item.PostalCode"))
                    {
                        deletedFields.Add("Item.PostalCode");
                    }
                }

                // A null ProductListingDetails adds its path to the deleted fields.
                if (item.ProductListingDetails == null)
                {
                    deletedFields.Add("Item.ProductListingDetails");
                }

                // The path is added as written, with a lowercase leading item, unlike the two
                // paths above.
                if (item.ShippingServiceCostOverrideList == null)
                {
                    deletedFields.Add("item.ShippingServiceCostOverrideList");
                }
            }

            // The prices are cleared on the item object before the request is built, so the revise
            // request carries no start price. The caller's item keeps these nulls afterwards.
            if (doNotRevisePrice)
            {
                item.StartPrice = null;
                // For Chinese listings the Buy It Now and reserve prices are cleared too; other
                // listing types keep those two values.
                if (item.ListingType == ebaySvc.ListingTypeCodeType.Chinese)
                {
                    item.BuyItNowPrice = null;
                    item.ReservePrice = null;
                }
            }

            // The field and price adjustments above run before this branch, so fixed-price
            // revisions get them too.
            if (item.ListingType == ebaySvc.ListingTypeCodeType.FixedPriceItem)
            {
                return ReviseFixedPriceItem(item, eBaySiteId, deletedFields);
            }

            MyApiResponseType response = new MyApiResponseType();
            response.PerformanceDataObject.EntityName = DataObject.EntityNameEnum.eBay_ReviseItemPerformance;
            response.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            string method = MethodBase.GetCurrentMethod().Name;
            int startInstance = StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", method));

            ebaySvc.ReviseItemRequestType apiRequest = null;
            ebaySvc.ReviseItemResponseType apiResponse = null;

            try
            {
                apiRequest = new ebaySvc.ReviseItemRequestType();
                apiRequest.Version = this.eBayAPIVersion;
                apiRequest.DetailLevel = new ebaySvc.DetailLevelCodeType[] { ebaySvc.DetailLevelCodeType.ReturnAll };
                // DeletedField is set only when the list has entries; an empty list leaves it
                // unset instead of sending an empty array.
                if (deletedFields != null && deletedFields.Count > 0)
                {
                    apiRequest.DeletedField = deletedFields.ToArray();
                }
                apiRequest.Item = item;

                response.ApiRequest = apiRequest;
                ebaySvc.eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.ReviseItem.ToString(), eBaySiteId);
                int retryCount = 0;
                string apiException = null;
                // Bounded retry with a one-second pause after each failure. The usage-limit
                // message stops it, and a success breaks out on the first good response.
                while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCount++;
                    try
                    {
                        apiResponse = service.ReviseItem(apiRequest);
                        break;
                    }
                    catch (Exception ex)
                    {
                        apiException = ex.Message;
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }
                if (apiResponse != null)
                {
                    response.ApiResponse = apiResponse;
                    ProcessApiResponse(response);

                    // Revisions name their log files with the item ID from the caller's item, on
                    // success and on failure alike.
                    string LogFileName = GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), item.ItemID);
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, LogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, apiResponse, LogFileName);
                }
                else
                {
                    response.AddErrorMessage(apiException);

                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, item.ItemID), apiException);
                }
            }
            catch (Exception ex)
            {
                if (apiResponse != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiResponse, GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), item.ItemID), ex.Message);
                }
                else if (apiRequest != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, item.ItemID), ex.Message);
                }

                // Failures are reported through the returned response; nothing is rethrown from
                // this method.
                response.AddExceptionMessage(ex);
                ex.Source = DataObject.MessageSource.eBayAPIManager.ToString();
            }
            finally
            {
                TimeSpan totalDuration = StopWatchType.Stop(startInstance);
                response.PerformanceDataObject.TotalExecutionTimeInMS = totalDuration.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", method, totalDuration.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", method));
            }

            return response;
        }

        /// <summary>
        /// Reached only from ReviseItem after its deleted-field and price adjustments.
        /// deletedFields is never null on that path, but the check below still guards it.
        /// </summary>
        private MyApiResponseType ReviseFixedPriceItem(ebaySvc.ItemType item, ebaySvc.SiteCodeType eBaySiteId, List<string> deletedFields)
        {
            MyApiResponseType response = new MyApiResponseType();
            response.PerformanceDataObject.EntityName = DataObject.EntityNameEnum.eBay_ReviseFixedPriceItemPerformance;
            response.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            string method = MethodBase.GetCurrentMethod().Name;
            int startInstance = StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", method));

            ebaySvc.ReviseFixedPriceItemRequestType apiRequest = null;
            ebaySvc.ReviseFixedPriceItemResponseType apiResponse = null;

            try
            {
                apiRequest = new ebaySvc.ReviseFixedPriceItemRequestType();
                apiRequest.Version = this.eBayAPIVersion;
                apiRequest.DetailLevel = new ebaySvc.DetailLevelCodeType[] { ebaySvc.DetailLevelCodeType.ReturnAll };
                if (deletedFields != null && deletedFields.Count > 0)
                {
                    apiRequest.DeletedField = deletedFields.ToArray();
                }
                apiRequest.Item = item;

                response.ApiRequest = apiRequest;
                ebaySvc.eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.ReviseFixedPriceItem.ToString(), eBaySiteId);
                int retryCount = 0;
                string apiException = null;
                // Same retry loop as the other calls, with the fixed-price revise call inside it.
                while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCount++;
                    try
                    {
                        apiResponse = service.ReviseFixedPriceItem(apiRequest);
                        break;
                    }
                    catch (Exception ex)
                    {
                        apiException = ex.Message;
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }
                if (apiResponse != null)
                {
                    response.ApiResponse = apiResponse;
                    ProcessApiResponse(response);

                    // The item ID in the file name comes from the submitted item, since a revise
                    // request already names an existing listing.
                    string LogFileName = GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), item.ItemID);
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, LogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, apiResponse, LogFileName);
                }
                else
                {
                    response.AddErrorMessage(apiException);

                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, item.ItemID), apiException);
                }
            }
            catch (Exception ex)
            {
                if (apiResponse != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiResponse, GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), item.ItemID), ex.Message);
                }
                else if (apiRequest != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, item.ItemID), ex.Message);
                }

                // The exception becomes part of the response and the method still returns
                // normally.
                response.AddExceptionMessage(ex);
                ex.Source = DataObject.MessageSource.eBayAPIManager.ToString();
            }
            finally
            {
                TimeSpan totalDuration = StopWatchType.Stop(startInstance);
                response.PerformanceDataObject.TotalExecutionTimeInMS = totalDuration.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", method, totalDuration.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", method));
            }

            return response;
        }

        /// <summary>
        /// Relists an ended listing. Unlike ReviseItem, deletedFields is used exactly as given:
        /// nothing is added to it and a null value is allowed.
        /// </summary>
        public MyApiResponseType RelistItem(ebaySvc.ItemType item, ebaySvc.SiteCodeType eBaySiteId, List<string> deletedFields, bool allowRelistingAsFixedPrice)
        {
            // Fixed-price listings go to RelistFixedPriceItem only when the caller allows it. With
            // the flag false, a FixedPriceItem is sent through the RelistItem call below like any
            // other listing type.
            if (allowRelistingAsFixedPrice && item.ListingType == ebaySvc.ListingTypeCodeType.FixedPriceItem)
            {
                return RelistFixedPriceItem(item, eBaySiteId, deletedFields);
            }

            MyApiResponseType response = new MyApiResponseType();
            response.PerformanceDataObject.EntityName = DataObject.EntityNameEnum.eBay_RelistItemPerformance;
            response.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            string method = MethodBase.GetCurrentMethod().Name;
            int startInstance = StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", method));

            ebaySvc.RelistItemRequestType apiRequest = null;
            ebaySvc.RelistItemResponseType apiResponse = null;

            try
            {
                apiRequest = new ebaySvc.RelistItemRequestType();
                apiRequest.Version = this.eBayAPIVersion;
                apiRequest.DetailLevel = new ebaySvc.DetailLevelCodeType[] { ebaySvc.DetailLevelCodeType.ReturnAll };
                // A null or empty list leaves DeletedField unset, so no fields are named for
                // removal.
                if (deletedFields != null && deletedFields.Count > 0)
                {
                    apiRequest.DeletedField = deletedFields.ToArray();
                }
                apiRequest.Item = item;

                response.ApiRequest = apiRequest;
                ebaySvc.eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.RelistItem.ToString(), eBaySiteId);
                int retryCount = 0;
                string apiException = null;
                // At most MAX_API_FAILURE_COUNT attempts; a usage-limit message ends the loop
                // early, and every other failure waits one second.
                while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCount++;
                    try
                    {
                        apiResponse = service.RelistItem(apiRequest);
                        break;
                    }
                    catch (Exception ex)
                    {
                        apiException = ex.Message;
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }
                if (apiResponse != null)
                {
                    response.ApiResponse = apiResponse;
                    ProcessApiResponse(response);

                    // The item ID from the submitted item names the log file, so relist logs for
                    // the same item ID share the same naming pattern.
                    string LogFileName = GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), item.ItemID);
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, LogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, apiResponse, LogFileName);
                }
                else
                {
                    response.AddErrorMessage(apiException);

                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // On total failure only the request is logged, with the last exception
                    // message, and the response carries that message as an error.
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, item.ItemID), apiException);
                }
            }
            catch (Exception ex)
            {
                if (apiResponse != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiResponse, GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), item.ItemID), ex.Message);
                }
                else if (apiRequest != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, item.ItemID), ex.Message);
                }

                // As with the other non-verify calls, an unexpected exception is recorded on the
                // response and the response is returned to the caller.
                response.AddExceptionMessage(ex);
                ex.Source = DataObject.MessageSource.eBayAPIManager.ToString();
            }
            finally
            {
                TimeSpan totalDuration = StopWatchType.Stop(startInstance);
                response.PerformanceDataObject.TotalExecutionTimeInMS = totalDuration.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", method, totalDuration.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", method));
            }

            return response;
        }
    }
}
