/*
 * Wraps several eBay Trading API calls in one envelope: relisting a fixed-price item, ending an
 * item, listing bidders, reading shipping discount profiles, reading messages and their details,
 * reading Best Offers, and accepting one. Each of the seven full wrappers builds a typed request
 * and records its inputs in the PerformanceDataObject of a fresh MyApiResponseType. It then gets a
 * service proxy from PrepareCall and calls it in a retry loop bounded by MAX_API_FAILURE_COUNT,
 * which stops early when the failure message equals API_CALL_USAGE_LIMIT_REACHED. A returned
 * response goes to ProcessApiResponse and is logged as XML together with its request; when no
 * response arrives, the last error message is added to the envelope instead. A stopwatch started
 * at entry is stopped in each finally block, and RelistFixedPriceItem keeps caught exceptions in
 * the envelope, while the other six wrappers record them and rethrow them wrapped in a new
 * Exception.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Web.Services;
using Common;
using eBayAPIManager.ebaySvc;

#endregion

namespace eBayAPIManager
{
    public partial class eBayAPIManagerType
    {
        #region Public Methods

        /// <summary>
        /// Relists FixedPrice items on behalf of seller.
        /// </summary>
        /// <param name="item">eBay ItemTypeobject with required property values.</param>
        /// <param name="eBaySiteId">eBay site for which we are making API call.</param>
        /// <param name="deletedFields">Fields that should be deleted in the update.</param>
        /// <returns>
        /// The response from the API.
        /// </returns>
        private MyApiResponseType RelistFixedPriceItem(ItemType item, SiteCodeType eBaySiteId,
            List<string> deletedFields)
        {
            // Create Object for Request
            MyApiResponseType myApiResponse = new MyApiResponseType();

            #region Method Start Logging
            // The entity name and inputs are set before anything can fail, so the performance
            // record names this call even if building the request or reaching the service throws.
            myApiResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.eBay_API;
            myApiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
            // Reflection gives the running method's name, here RelistFixedPriceItem, which is used
            // only in the start, duration and end log lines.
            string MethodName = MethodBase.GetCurrentMethod().Name;
            // The returned ID must be handed back to StopWatchType.Stop in the finally block; it
            // is the only link between this start and its stop.
            int StopWatchEntityID = StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, String.Format("Method Start executing: {0}.", MethodName));
            #endregion

            #region Relist Item
            // Both are declared outside the try so the outer catch can tell how far the call got:
            // a non-null response means the failure came after the service answered, while a
            // non-null request alone means it came while preparing the call.
            RelistFixedPriceItemRequestType request = null;
            RelistFixedPriceItemResponseType response = null;
            try
            {
                // Define Request callback, which is specialized for given API call
                request = new RelistFixedPriceItemRequestType();
                request.Version = this.eBayAPIVersion;
                // ReturnAll asks the service for the fullest detail level in its response.
                request.DetailLevel = new DetailLevelCodeType[] { DetailLevelCodeType.ReturnAll };
                // DeletedField is sent only when the list has at least one name; a null or empty
                // list leaves the request field unset rather than sending an empty array.
                if (deletedFields != null && deletedFields.Count > 0)
                {
                    request.DeletedField = deletedFields.ToArray();
                }
                // The caller's item object is attached as given, so it must already hold the
                // ItemID and any changed fields the relist needs.
                request.Item = item;
                // The request is attached to the envelope before the call, so a caller can inspect
                // what was sent even when no response ever arrives.
                myApiResponse.ApiRequest = request;

                // PrepareCall receives the call name as the enum's text (RelistFixedPriceItem),
                // the site and 0; the proxy it returns is reused for every retry below.
                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.RelistFixedPriceItem.ToString(), eBaySiteId, 0);

                // Retry loop: attempts are counted up to MAX_API_FAILURE_COUNT. A success breaks
                // out at once, and a failure whose message equals API_CALL_USAGE_LIMIT_REACHED,
                // ignoring case, also ends the loop at once with no wait. Any other failure waits
                // one second and tries again. With a limit of 3 and three ordinary failures, the
                // service is called three times and the thread sleeps about three seconds,
                // including once after the last attempt.
                int currentCount = 0;
                int maxTryCount = ApiNonUIConstants.MAX_API_FAILURE_COUNT;
                // Holds the message of the latest failed attempt; it stays null if the limit is
                // zero or less, because the loop then never runs and response also stays null.
                string exceptionMessage = null;
                while (currentCount < maxTryCount)
                {
                    // Counted before the attempt, so the loop test caps the total number of
                    // service calls rather than the number of retries after the first.
                    currentCount++;
                    try
                    {
                        // The same request object is sent on each attempt; nothing in it is
                        // rebuilt between tries.
                        response = service.RelistFixedPriceItem(request);
                        break;
                    }
                    catch (Exception ex2)
                    {
                        // Overwritten on each failure, so only the last failure's message reaches
                        // the envelope and the log.
                        exceptionMessage = ex2.Message;
                        // The match is whole-string and case-insensitive: a message that merely
                        // contains the limit text among other words does not match and is retried.
                        if (ex2.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            // Blocks the calling thread for a fixed one second; the delay does not
                            // grow from one attempt to the next.
                            Thread.Sleep(1000);
                        }
                    }
                }

                //Process result from eBayAPIInterfaceClient
                if (response != null)
                {
                    //Process the response
                    myApiResponse.ApiResponse = response;
                    // ProcessApiResponse must run before the log file name is built, because
                    // IsSuccessful on the next line reads the outcome recorded on the envelope.
                    ProcessApiResponse(myApiResponse);

                    // Request and response are written under this one name so the pair can be
                    // found together; the name is built from the site, the response type name, the
                    // success flag and item.ItemID, so item must not be null.
                    string xmlLogFile = GetXMLLogFileName(eBaySiteId, response.GetType().Name, myApiResponse.IsSuccessful(), item.ItemID);
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    // The request is written before the response, so the shared file reads in call
                    // order.
                    LogManagerType.LogApiCallAsXML(LogManager, request, xmlLogFile);
                    LogManagerType.LogApiCallAsXML(LogManager, response, xmlLogFile);
                }
                else
                {
                    // A null response after the loop means every attempt failed or the usage limit
                    // was hit; the last exception message becomes the envelope's error.
                    myApiResponse.AddErrorMessage(exceptionMessage);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // With no response to name the file after, the name comes from the request
                    // type name and the success flag is fixed to false; the exception message is
                    // passed along with the request XML.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, item.ItemID), exceptionMessage);
                }

            }
            catch (Exception ex)
            {
                // Only exceptions raised outside the retry loop reach here, such as from
                // PrepareCall, ProcessApiResponse, GetXMLLogFileName or logging, because the inner
                // catch absorbs failures of the service call itself.
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    // The response is logged with ex.Message; IsSuccessful reflects whatever
                    // outcome the envelope held when the exception interrupted processing.
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, myApiResponse.IsSuccessful(), item.ItemID), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // Reached when the request was built but no response exists, as when
                    // PrepareCall throws; the request is logged with a false outcome. If the
                    // request constructor itself threw, neither branch logs anything.
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, item.ItemID), ex.Message);
                }
                // The exception is stored on the envelope and not rethrown, so callers of this
                // method learn of failure only by inspecting the returned MyApiResponseType.
                myApiResponse.AddExceptionMessage(ex);
                // Source is assigned after AddExceptionMessage has already run, and nothing is
                // thrown afterwards in this method.
                ex.Source = Common.DataObject.MessageSource.CS_EbayAPIManager.ToString();
            }
            finally
            {
                // Runs on every exit path, including an exception, so each logged start is paired
                // with a duration line and an end line.
                TimeSpan totalTimeSpan = StopWatchType.Stop(StopWatchEntityID);
                // Milliseconds go to the performance record while the text log shows seconds; 2500
                // ms is recorded as 2500 and logged as 2.5 secs.
                myApiResponse.PerformanceDataObject.TotalExecutionTimeInMS = totalTimeSpan.TotalMilliseconds;
                // TotalSeconds is printed with its full fraction, giving a line such as "Call
                // RelistFixedPriceItem took 2.5 secs."
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", MethodName, totalTimeSpan.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", MethodName));
            }
            #endregion

            // Reached on success, after a failed retry loop and after a caught exception alike, so
            // the caller always gets an envelope back.
            return myApiResponse;
        }

        /// <summary>
        /// End item publicly.
        /// </summary>
        /// <param name="itemID">Specifies the ID of the eBay Item that you are trying to relist.</param>
        /// <param name="endReason">The end reasons to be passed.</param>
        /// <param name="eBaySiteId">eBay site for which we are making API call.</param>
        /// <returns>
        /// The response from the API.
        /// </returns>
        public MyApiResponseType EndItem(string itemID, EndReasonCodeType endReason, SiteCodeType eBaySiteId)
        {
            // Create Object for Request
            MyApiResponseType myApiResponse = new MyApiResponseType();

            #region Method Start Logging
            // itemID must be non-null: ToString runs on it here before the try block and before
            // the stopwatch starts, so a null would throw before any call logging or timing.
            myApiResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.End_Item;
            myApiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
            myApiResponse.PerformanceDataObject.AddInput("ItemID", itemID.ToString());
            // ToString on the enum gives the member's name for the performance record.
            myApiResponse.PerformanceDataObject.AddInput("End Reason", endReason.ToString());
            string MethodName = MethodBase.GetCurrentMethod().Name;
            int StopWatchEntityID = StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, String.Format("Method Start executing: {0}.", MethodName));
            #endregion

            #region EndItem
            EndItemRequestType request = null;
            EndItemResponseType response = null;
            try
            {
                // Define Request callback, which is specialized for given API call
                request = new EndItemRequestType();
                request.Version = this.eBayAPIVersion;
                // ReturnAll is requested as in the other wrappers, even though this call's purpose
                // is a state change.
                request.DetailLevel = new DetailLevelCodeType[] { DetailLevelCodeType.ReturnAll };
                request.ItemID = itemID;
                request.EndingReason = endReason;
                // EndingReason is a value type in the generated request class; setting
                // EndingReasonSpecified to true is what makes the serializer include it, and
                // without the flag the reason would be left out of the request.
                request.EndingReasonSpecified = true;
                myApiResponse.ApiRequest = request;

                // The call name given to PrepareCall is the enum name EndItem, matching the
                // service method invoked in the loop.
                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.EndItem.ToString(), eBaySiteId, 0);

                int currentCount = 0;
                int maxTryCount = ApiNonUIConstants.MAX_API_FAILURE_COUNT;
                string exceptionMessage = null;
                // The same bounded retry as in RelistFixedPriceItem: stop on success or on the
                // usage-limit message, otherwise wait one second and try again.
                while (currentCount < maxTryCount)
                {
                    currentCount++;
                    try
                    {
                        response = service.EndItem(request);
                        break;
                    }
                    catch (Exception ex2)
                    {
                        exceptionMessage = ex2.Message;
                        if (ex2.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                }

                //Process result from eBayAPIInterfaceClient
                if (response != null)
                {
                    //Process the response
                    myApiResponse.ApiResponse = response;
                    ProcessApiResponse(myApiResponse);

                    // The log name carries itemID, so EndItem logs can be told apart per listing
                    // as well as by outcome.
                    string xmlLogFile = GetXMLLogFileName(eBaySiteId, response.GetType().Name, myApiResponse.IsSuccessful(), itemID);
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, xmlLogFile);
                    LogManagerType.LogApiCallAsXML(LogManager, response, xmlLogFile);
                }
                else
                {
                    // exceptionMessage is null here only when the loop never ran; AddErrorMessage
                    // then receives null.
                    myApiResponse.AddErrorMessage(exceptionMessage);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, itemID), exceptionMessage);
                }

            }
            catch (Exception ex)
            {
                // As in RelistFixedPriceItem, this branch logs whichever of response or request
                // exists before the exception is recorded.
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, myApiResponse.IsSuccessful(), itemID), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, itemID), ex.Message);
                }
                myApiResponse.AddExceptionMessage(ex);
                ex.Source = Common.DataObject.MessageSource.CS_EbayAPIManager.ToString();
                // Unlike RelistFixedPriceItem, the exception is rethrown wrapped in a new
                // Exception with the same message; the caught one, with its Source set, becomes
                // the InnerException, and the envelope filled above is not returned to the caller.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // The finally block still stops the stopwatch and logs the duration before the
                // wrapped exception leaves the method.
                TimeSpan totalTimeSpan = StopWatchType.Stop(StopWatchEntityID);
                myApiResponse.PerformanceDataObject.TotalExecutionTimeInMS = totalTimeSpan.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", MethodName, totalTimeSpan.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", MethodName));
            }
            #endregion

            // Returned only when no exception escaped the try block; a retry loop that ended
            // without a response still returns here, carrying the error added in the else branch.
            return myApiResponse;
        }

        /// <summary>
        /// This call retreives a list of bidder details for a Dutch auction listing,
        /// including Second Chance Offer recipients. Only listing sellers and active
        /// members of eBay Stores will have their responses from the API call returned.
        /// </summary>
        /// <param name="eBaySiteId">eBay site for which we are making API call.</param>
        /// <param name="itemID">ID of the listing that you are querying for bidders.</param>
        /// <returns></returns>
        public MyApiResponseType GetAllBidders(SiteCodeType eBaySiteId, string itemID)
        {
            // Create Object for Request
            MyApiResponseType myApiResponse = new MyApiResponseType();

            #region Method Start Logging
            // The entity name differs per wrapper, which keeps performance records for bidder
            // lookups apart from the other calls.
            myApiResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.Bidding_Detail;
            myApiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
            // As in EndItem, itemID is dereferenced before the try block and must not be null.
            myApiResponse.PerformanceDataObject.AddInput("ItemID", itemID.ToString());
            string MethodName = MethodBase.GetCurrentMethod().Name;
            int StopWatchEntityID = StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, String.Format("Method Start executing: {0}.", MethodName));
            #endregion

            #region GetAllBidders
            GetAllBiddersRequestType request = null;
            GetAllBiddersResponseType response = null;
            try
            {
                // Define Request callback, which is specialized for given API call
                request = new GetAllBiddersRequestType();
                request.Version = this.eBayAPIVersion;
                request.DetailLevel = new DetailLevelCodeType[] { DetailLevelCodeType.ReturnAll };
                request.CallMode = GetAllBiddersModeCodeType.ViewAll; // there are other types of mode which we can use
                // ViewAll is the mode sent; CallModeSpecified must be true or the enum value is
                // not serialized into the request.
                request.CallModeSpecified = true;
                // The item ID is passed to the request exactly as received, without a blank check.
                request.ItemID = itemID;
                myApiResponse.ApiRequest = request;

                // The site reaches the request only through PrepareCall; the request object itself
                // carries no site field here.
                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.GetAllBidders.ToString(), eBaySiteId, 0);

                int currentCount = 0;
                int maxTryCount = ApiNonUIConstants.MAX_API_FAILURE_COUNT;
                string exceptionMessage = null;
                while (currentCount < maxTryCount)
                {
                    currentCount++;
                    try
                    {
                        // Each attempt of the loop sends the same request; the sleep and the
                        // usage-limit exit work as in the methods above.
                        response = service.GetAllBidders(request);
                        break;
                    }
                    catch (Exception ex2)
                    {
                        exceptionMessage = ex2.Message;
                        if (ex2.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                }

                //Process result from eBayAPIInterfaceClient
                if (response != null)
                {
                    //Process the response
                    myApiResponse.ApiResponse = response;
                    ProcessApiResponse(myApiResponse);

                    // null is passed in place of an item ID, so these log names are built from the
                    // site, the response type and the outcome only.
                    string xmlLogFile = GetXMLLogFileName(eBaySiteId, response.GetType().Name, myApiResponse.IsSuccessful(),null);
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, xmlLogFile);
                    LogManagerType.LogApiCallAsXML(LogManager, response, xmlLogFile);
                }
                else
                {
                    // When every attempt failed, the envelope gets the last message and only the
                    // request is logged, named after GetAllBiddersRequestType.
                    myApiResponse.AddErrorMessage(exceptionMessage);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false,null), exceptionMessage);
                }

            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, myApiResponse.IsSuccessful(),null), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false,null), ex.Message);
                }
                myApiResponse.AddExceptionMessage(ex);
                ex.Source = Common.DataObject.MessageSource.CS_EbayAPIManager.ToString();
                // Rethrown wrapped, as in EndItem, after the request or response has been logged
                // with the exception message.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                TimeSpan totalTimeSpan = StopWatchType.Stop(StopWatchEntityID);
                myApiResponse.PerformanceDataObject.TotalExecutionTimeInMS = totalTimeSpan.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", MethodName, totalTimeSpan.TotalSeconds.ToString() + " secs"));
                // The end line is written even when the wrapped exception is propagating.
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", MethodName));
            }
            #endregion

            // Reached only without an escaping exception; a usage-limit stop also ends here, with
            // its message as the error.
            return myApiResponse;
        }

        /// <summary>
        /// Retrieves the profiles and policies associated with a listing eligible for the Promotional Shipping program.
        /// </summary>
        /// <param name="eBaySiteId">eBay site for which we are making API call.</param>
        /// <returns></returns>
        public MyApiResponseType GetShippingDiscountProfiles(SiteCodeType eBaySiteId)
        {
            // Create Object for Request
            MyApiResponseType myApiResponse = new MyApiResponseType();

            #region Method Start Logging
            // Only the site is recorded, since this request carries no item ID, filter or paging
            // value.
            myApiResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.Promotional_Shipping;
            myApiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
            string MethodName = MethodBase.GetCurrentMethod().Name;
            int StopWatchEntityID = StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, String.Format("Method Start executing: {0}.", MethodName));
            #endregion

            #region GetShippingDiscountProfiles
            GetShippingDiscountProfilesRequestType request = null;
            GetShippingDiscountProfilesResponseType response = null;
            try
            {
                // Define Request callback, which is specialized for given API call
                request = new GetShippingDiscountProfilesRequestType();
                request.Version = this.eBayAPIVersion;
                request.DetailLevel = new DetailLevelCodeType[] { DetailLevelCodeType.ReturnAll };
                // Besides the envelope, the request holds only the version and detail level, so
                // the result depends on the site and whatever PrepareCall applies.
                myApiResponse.ApiRequest = request;

                // The call name sent to PrepareCall matches the service method used in the loop
                // below.
                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.GetShippingDiscountProfiles.ToString(), eBaySiteId, 0);

                int currentCount = 0;
                int maxTryCount = ApiNonUIConstants.MAX_API_FAILURE_COUNT;
                string exceptionMessage = null;
                // Bounded retry as in the other wrappers; a usage-limit message stops it without
                // sleeping.
                while (currentCount < maxTryCount)
                {
                    currentCount++;
                    try
                    {
                        response = service.GetShippingDiscountProfiles(request);
                        break;
                    }
                    catch (Exception ex2)
                    {
                        exceptionMessage = ex2.Message;
                        if (ex2.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                }

                //Process result from eBayAPIInterfaceClient
                if (response != null)
                {
                    //Process the response
                    myApiResponse.ApiResponse = response;
                    // The outcome recorded here feeds IsSuccessful, which becomes part of the XML
                    // log name on the next line.
                    ProcessApiResponse(myApiResponse);

                    string xmlLogFile = GetXMLLogFileName(eBaySiteId, response.GetType().Name, myApiResponse.IsSuccessful(),null);
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, xmlLogFile);
                    LogManagerType.LogApiCallAsXML(LogManager, response, xmlLogFile);
                }
                else
                {
                    // A null response leaves the envelope with the last failure message and no
                    // ApiResponse.
                    myApiResponse.AddErrorMessage(exceptionMessage);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false,null), exceptionMessage);
                }

            }
            catch (Exception ex)
            {
                // Reached only by exceptions outside the retry loop, after which the wrapped
                // exception is thrown.
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, myApiResponse.IsSuccessful(),null), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, null), ex.Message);
                }
                myApiResponse.AddExceptionMessage(ex);
                ex.Source = Common.DataObject.MessageSource.CS_EbayAPIManager.ToString();
                // The caller receives a new Exception whose InnerException is the caught one.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Timing is recorded on the envelope even on the exception path, though that
                // envelope is not returned in that case.
                TimeSpan totalTimeSpan = StopWatchType.Stop(StopWatchEntityID);
                myApiResponse.PerformanceDataObject.TotalExecutionTimeInMS = totalTimeSpan.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", MethodName, totalTimeSpan.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", MethodName));
            }
            #endregion

            // Returned after success or after a retry loop that produced no response.
            return myApiResponse;
        }

        /// <summary>
        /// This method displays special announcements and messages that are relevant to the user in the Posts Board, the default message center in eBay Motors.
        /// </summary>
        /// <param name="eBaySiteId"> eBay site for which we are making API call.</param>
        /// <param name="startTime">Filters the response by date range. If you do not supply an EndTime value, or you supply a value which is later than the time of the request,the API call uses the time of the request as the end of the range.</param>
        /// <param name="endTime">Filters the response by date range. If you call GetMyMessages without supplying StartTime and EndTime values you get a 90th-day history of messages.</param>
        /// <param name="pageNumber">Used to return the desired page of items from the complete data set</param>
        /// <returns></returns>
        public MyApiResponseType GetMyMessages(SiteCodeType eBaySiteId,DateTime? startTime = null, DateTime? endTime = null, int pageNumber = 1 )
        {
            // Create Object for Request
            MyApiResponseType myApiResponse = new MyApiResponseType();

            #region Method Start Logging
            // Absent times are recorded as empty strings, and the page number is always recorded
            // because it defaults to 1.
            myApiResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.Posts_Board;
            myApiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
            // DateTime.ToString uses the current culture's format, so the recorded text depends on
            // the thread's culture.
            myApiResponse.PerformanceDataObject.AddInput("StartTime", startTime.HasValue ? startTime.Value.ToString() : String.Empty );
            myApiResponse.PerformanceDataObject.AddInput("EndTime", endTime.HasValue ? endTime.Value.ToString() : String.Empty);
            myApiResponse.PerformanceDataObject.AddInput("Page number", pageNumber.ToString() );
            string MethodName = MethodBase.GetCurrentMethod().Name;
            int StopWatchEntityID = StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, String.Format("Method Start executing: {0}.", MethodName));
            #endregion

            #region GetMyMessages
            GetMyMessagesRequestType request = null;
            GetMyMessagesResponseType response = null;
            try
            {
                // Define Request callback, which is specialized for given API call
                request = new GetMyMessagesRequestType();
                request.Version = this.eBayAPIVersion;
                // ReturnHeaders asks for message headers only; full message bodies are fetched by
                // GetMyMessageDetails with ReturnMessages and explicit IDs.
                request.DetailLevel = new DetailLevelCodeType[] { DetailLevelCodeType.ReturnHeaders };
                // StartTime and EndTime are value types, so each is sent only when its Specified
                // flag is set; a null argument leaves that bound out of the request rather than
                // sending a default DateTime.
                if (startTime.HasValue)
                {
                    // Example: startTime set and endTime null sends StartTime with
                    // StartTimeSpecified true and omits EndTime, so the end of the range is left
                    // to the service.
                    request.StartTime = startTime.Value;
                    request.StartTimeSpecified = true;
                }
                if (endTime.HasValue)
                {
                    request.EndTime = endTime.Value;
                    request.EndTimeSpecified = true;
                }
                // Pagination is always sent with a page number but never with EntriesPerPage.
                // pageNumber is passed through unchecked, so 0 or a negative value goes out as
                // given.
                request.Pagination = new PaginationType();
                request.Pagination.PageNumber = pageNumber;
                request.Pagination.PageNumberSpecified = true;
                myApiResponse.ApiRequest = request;

                // The call name is GetMyMessages, the same one GetMyMessageDetails uses.
                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.GetMyMessages.ToString(), eBaySiteId, 0);

                int currentCount = 0;
                int maxTryCount = ApiNonUIConstants.MAX_API_FAILURE_COUNT;
                string exceptionMessage = null;
                while (currentCount < maxTryCount)
                {
                    currentCount++;
                    try
                    {
                        response = service.GetMyMessages(request);
                        break;
                    }
                    catch (Exception ex2)
                    {
                        exceptionMessage = ex2.Message;
                        if (ex2.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                }

                //Process result from eBayAPIInterfaceClient
                if (response != null)
                {
                    //Process the response
                    myApiResponse.ApiResponse = response;
                    ProcessApiResponse(myApiResponse);

                    // The log name carries no item or message ID, so header fetches for different
                    // pages share naming by site, type and outcome.
                    string xmlLogFile = GetXMLLogFileName(eBaySiteId, response.GetType().Name, myApiResponse.IsSuccessful(),null);
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, xmlLogFile);
                    LogManagerType.LogApiCallAsXML(LogManager, response, xmlLogFile);
                }
                else
                {
                    // A failed loop leaves the envelope with the last message; the request logged
                    // alongside shows which time range and page were asked for.
                    myApiResponse.AddErrorMessage(exceptionMessage);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, null), exceptionMessage);
                }

            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, myApiResponse.IsSuccessful(), null), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, null), ex.Message);
                }
                myApiResponse.AddExceptionMessage(ex);
                ex.Source = Common.DataObject.MessageSource.CS_EbayAPIManager.ToString();
                // Rethrown wrapped, so the caller sees the failure as an exception rather than
                // through the envelope.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                TimeSpan totalTimeSpan = StopWatchType.Stop(StopWatchEntityID);
                myApiResponse.PerformanceDataObject.TotalExecutionTimeInMS = totalTimeSpan.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", MethodName, totalTimeSpan.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", MethodName));
            }
            #endregion

            // Returned after success or after a loop that ended without a response.
            return myApiResponse;
        }

        /// <summary>
        /// This method displays special announcements and messages that are relevant to the user in the Posts Board, the default message center in eBay Motors.
        /// </summary>
        /// <param name="eBaySiteId"> eBay site for which we are making API call.</param>
        /// <param name="messageIDs">Used to retrieve message detail for the list of strings provided by the application in this field.</param>
        /// <returns></returns>
        public MyApiResponseType GetMyMessageDetails(SiteCodeType eBaySiteId, List<string> messageIDs)
        {
            // Create Object for Request
            MyApiResponseType myApiResponse = new MyApiResponseType();

            #region Method Start Logging
            // This wrapper calls the same service operation as GetMyMessages, but is recorded
            // under its own entity name.
            myApiResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.Posts_Board_Detail;
            myApiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
            // messageIDs must be non-null, because ToArray runs here before the try block. The IDs
            // are joined by StringArrayToCSV with a comma separator for the performance record.
            myApiResponse.PerformanceDataObject.AddInput("Message IDs", Common.UtilsType.StringArrayToCSV(messageIDs.ToArray(),true,true,",") );
            string MethodName = MethodBase.GetCurrentMethod().Name;
            int StopWatchEntityID = StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, String.Format("Method Start executing: {0}.", MethodName));
            #endregion

            #region GetMyMessages
            // The same request and response types as GetMyMessages are used; only the detail level
            // and the list of IDs differ.
            GetMyMessagesRequestType request = null;
            GetMyMessagesResponseType response = null;
            try
            {
                // Define Request callback, which is specialized for given API call
                request = new GetMyMessagesRequestType();
                request.Version = this.eBayAPIVersion;
                // ReturnMessages with MessageIDs asks for the content of the listed messages; no
                // time range or pagination is sent.
                request.DetailLevel = new DetailLevelCodeType[] { DetailLevelCodeType.ReturnMessages };
                // List.ToArray copies the IDs, so changes made to messageIDs after this line do
                // not alter what is sent.
                request.MessageIDs = messageIDs.ToArray();
                myApiResponse.ApiRequest = request;

                // PrepareCall is given the GetMyMessages call name because this wrapper invokes
                // the same service operation.
                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.GetMyMessages.ToString(), eBaySiteId, 0);

                int currentCount = 0;
                int maxTryCount = ApiNonUIConstants.MAX_API_FAILURE_COUNT;
                string exceptionMessage = null;
                while (currentCount < maxTryCount)
                {
                    currentCount++;
                    try
                    {
                        // The retry works as in GetMyMessages; an empty ID list is still sent.
                        response = service.GetMyMessages(request);
                        break;
                    }
                    catch (Exception ex2)
                    {
                        exceptionMessage = ex2.Message;
                        if (ex2.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                }

                //Process result from eBayAPIInterfaceClient
                if (response != null)
                {
                    //Process the response
                    myApiResponse.ApiResponse = response;
                    ProcessApiResponse(myApiResponse);

                    string xmlLogFile = GetXMLLogFileName(eBaySiteId, response.GetType().Name, myApiResponse.IsSuccessful(),null);
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, xmlLogFile);
                    LogManagerType.LogApiCallAsXML(LogManager, response, xmlLogFile);
                }
                else
                {
                    // If every attempt failed, the request logged here holds the full list of IDs
                    // that were asked for.
                    myApiResponse.AddErrorMessage(exceptionMessage);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false,null), exceptionMessage);
                }

            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, myApiResponse.IsSuccessful(), null), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, null), ex.Message);
                }
                myApiResponse.AddExceptionMessage(ex);
                ex.Source = Common.DataObject.MessageSource.CS_EbayAPIManager.ToString();
                // Rethrown wrapped, as in the other read wrappers.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                TimeSpan totalTimeSpan = StopWatchType.Stop(StopWatchEntityID);
                myApiResponse.PerformanceDataObject.TotalExecutionTimeInMS = totalTimeSpan.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", MethodName, totalTimeSpan.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", MethodName));
            }
            #endregion

            // Returned after success or after a loop that ended without a response.
            return myApiResponse;
        }

        /// <summary>
        /// Retrieves the Best Offers that have been made by buyers on a specific listing.
        /// </summary>
        /// <param name="eBaySiteId">eBay site for which we are making API call.</param>
        /// <param name="itemID">Identifies the Item for which to retrieve Best Offers for. Not requried if bestOfferID is specified.</param>
        /// <param name="bestOfferID">Used in the multi-leg Best Offer process between the seller and buyer. Best Offers can fail when initially submitted by a buyer. The seller can then send a counter offer, which the buyer can choose to accept, reject, or respond to with their own counter offer.</param>
        /// <param name="entriesPerPage">Number of Best Offers to return per page.</param>
        /// <param name="pageNumber">Page number to retrieve the genatlogs for.</param>
        /// <returns></returns>
        public MyApiResponseType GetBestOffers(SiteCodeType eBaySiteId, string itemID = null, string bestOfferID = null, int? entriesPerPage = null, int? pageNumber = null)
        {
            // Create Object for Request
            MyApiResponseType myApiResponse = new MyApiResponseType();

            #region Method Start Logging
            myApiResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.eBay_Best_Offers;
            myApiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
            // Blank or whitespace IDs and missing paging values are recorded as "Not specified";
            // for a nullable int holding 25, ToString gives "25".
            myApiResponse.PerformanceDataObject.AddInput("Best Offer ID", !string.IsNullOrWhiteSpace(bestOfferID) ? bestOfferID : "Not specified");
            myApiResponse.PerformanceDataObject.AddInput("Item ID", !string.IsNullOrWhiteSpace(itemID) ? itemID : "Not specified");
            myApiResponse.PerformanceDataObject.AddInput("Entries Per Page", entriesPerPage.HasValue ? entriesPerPage.ToString() : "Not specified");
            myApiResponse.PerformanceDataObject.AddInput("Page Number", pageNumber.HasValue ? pageNumber.ToString() : "Not specified");
            string MethodName = MethodBase.GetCurrentMethod().Name;
            int StopWatchEntityID = StopWatchType.Start();

            LogManagerType.LogAPICalls(LogManager, String.Format("Method Start executing: {0}.", MethodName));
            #endregion

            #region GetBestOffers
            GetBestOffersRequestType request = null;
            GetBestOffersResponseType response = null;
            try
            {
                // Define Request callback, which is specialized for given API call
                request = new GetBestOffersRequestType();
                request.Version = this.eBayAPIVersion;
                request.DetailLevel = new DetailLevelCodeType[] { DetailLevelCodeType.ReturnAll };
                // bestOfferID takes precedence: when it is non-blank, only BestOfferID is sent and
                // any itemID is ignored. Otherwise ItemID is sent as passed, which may be null,
                // together with a status filter asking for offers of every status.
                if (!string.IsNullOrWhiteSpace(bestOfferID))
                {
                    request.BestOfferID = bestOfferID;
                }
                else
                {
                    request.ItemID = itemID;
                    request.BestOfferStatus = BestOfferStatusCodeType.All;
                    // Without BestOfferStatusSpecified the All filter would not be serialized.
                    request.BestOfferStatusSpecified = true;
                }

                // Pagination is created only when a paging value is given. Example: entriesPerPage
                // 25 and pageNumber null give one PaginationType with EntriesPerPage 25 and
                // PageNumberSpecified false, while both null leave Pagination unset.
                if (entriesPerPage.HasValue)
                {
                    if (request.Pagination == null)
                    {
                        request.Pagination = new PaginationType();
                    }
                    request.Pagination.EntriesPerPage = entriesPerPage.Value;
                    request.Pagination.EntriesPerPageSpecified = true;
                }
                if (pageNumber.HasValue)
                {
                    // This check keeps the page number on the same object the previous block
                    // created, so an EntriesPerPage set there is not lost.
                    if (request.Pagination == null)
                    {
                        request.Pagination = new PaginationType();
                    }
                    request.Pagination.PageNumber = pageNumber.Value;
                    request.Pagination.PageNumberSpecified = true;
                }
                myApiResponse.ApiRequest = request;

                // The call name given to PrepareCall is GetBestOffers, matching the service method
                // below.
                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.GetBestOffers.ToString(), eBaySiteId, 0);

                int currentCount = 0;
                int maxTryCount = ApiNonUIConstants.MAX_API_FAILURE_COUNT;
                string exceptionMessage = null;
                while (currentCount < maxTryCount)
                {
                    currentCount++;
                    try
                    {
                        // The same request, with whichever ID and paging were chosen above, is
                        // resent on every retry.
                        response = service.GetBestOffers(request);
                        break;
                    }
                    catch (Exception ex2)
                    {
                        exceptionMessage = ex2.Message;
                        if (ex2.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                }

                //Process result from eBayAPIInterfaceClient
                if (response != null)
                {
                    //Process the response
                    myApiResponse.ApiResponse = response;
                    ProcessApiResponse(myApiResponse);

                    // null is passed in place of an item ID even when itemID was supplied, so the
                    // log name is built from the site, type and outcome only.
                    string xmlLogFile = GetXMLLogFileName(eBaySiteId, response.GetType().Name, myApiResponse.IsSuccessful(), null);
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, xmlLogFile);
                    LogManagerType.LogApiCallAsXML(LogManager, response, xmlLogFile);
                }
                else
                {
                    // On a failed loop, the logged request shows whether the lookup went by offer
                    // ID or by item ID.
                    myApiResponse.AddErrorMessage(exceptionMessage);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, null), exceptionMessage);
                }

            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, myApiResponse.IsSuccessful(), null), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, null), ex.Message);
                }
                myApiResponse.AddExceptionMessage(ex);
                ex.Source = Common.DataObject.MessageSource.CS_EbayAPIManager.ToString();
                // Rethrown wrapped, as in the other read wrappers; the caller does not receive the
                // envelope.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                TimeSpan totalTimeSpan = StopWatchType.Stop(StopWatchEntityID);
                myApiResponse.PerformanceDataObject.TotalExecutionTimeInMS = totalTimeSpan.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", MethodName, totalTimeSpan.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", MethodName));
            }
            #endregion

            // Returned after success or after a retry loop that produced no response.
            return myApiResponse;
        }

        /// <summary>
        /// Accepts Best Offers that have been made by buyers on a specific listing.
        /// </summary>
        /// <param name="eBaySiteId">eBay site for which we are making API call.</param>
        /// <param name="itemID">Identifies the Item whose Best Offer is accepted.</param>
        /// <param name="bestOfferID">Used in the multi-leg Best Offer process between the seller and buyer.</param>
        public MyApiResponseType AcceptBestOffer(SiteCodeType eBaySiteId, string itemID, string bestOfferID)
        {
            // Does no logging, timing or retrying of its own. It passes the site, item ID, offer
            // ID, true, and null for the four trailing arguments to AcceptOrDeclineBestOffer, and
            // returns that result unchanged.
            return AcceptOrDeclineBestOffer(eBaySiteId, itemID, bestOfferID, true, null, null, null, null);
        }
        #endregion
    }
}
