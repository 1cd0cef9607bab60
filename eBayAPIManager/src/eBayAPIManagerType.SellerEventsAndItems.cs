using System;
using System.Reflection;
using System.Xml.Serialization;
using System.Collections.ObjectModel;
using System.Web.Services.Protocols;
using System.Security.Cryptography;
using System.Net.Security;
using System.ServiceModel; 

using eBayAPIManager.ebaySvc;

using Common;
using Common.DataObject;

namespace eBayAPIManager
{
    public partial class eBayAPIManagerType
    {
        #region GetSellerEvents
        /// <summary>
        /// This method returns ItemIDs for any item on the site with
        /// changes (e.g. end time updates) on the given dates/time.
        /// We assume that since the last poll, we may have had 
        /// changes to more than 200.0 items (which is max number of items
        /// eBay will return per call)  And so therefore if the call 
        /// leads to more than 200 items returned, we will go into a loop
        /// splitting the time in half until the requests can be processed
        /// </summary>
        /// <param name="itemIDsToReturn">By reference - return list of
        /// ItemIDs with changes in the date range</param>
        /// <param name="eBaySiteId">Site on which to poll</param>
        /// <param name="modDateFrom">Modified Items start date</param>
        /// <param name="modDateTo">Modified Items end date</param>
        public MyApiResponseType GetSellerEvents(out Collection<string> itemIDsToReturn, SiteCodeType eBaySiteId,
            DateTime modDateFrom, DateTime modDateTo, out DateTime processedUpto)
        {
            //Initialize the return value
            MyApiResponseType result = new MyApiResponseType();

            //Performance Capturing Code
            result.PerformanceDataObject.EntityName = EntityNameEnum.GetSellerEvents;
            result.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());
            result.PerformanceDataObject.AddInput("Mod date from", modDateFrom.ToString());
            result.PerformanceDataObject.AddInput("Mod date till", modDateTo.ToString());

            string methodName = MethodBase.GetCurrentMethod().Name;
            int stopWatchID = StopWatchType.Start();
            LogManagerType.LogAPICalls(this.LogManager, string.Format("Method Start executing: {0}.", methodName));

            //Initialize the try-catch-finally block compentents
            itemIDsToReturn = new Collection<string>();

            try
            {
                // Set before any call, so the out value is assigned even when the first call
                // fails. In that case it equals modDateFrom, and the caller starts its next poll
                // from the same point.
                processedUpto = modDateFrom;

                //This loop in conjunction with the try catch block,
                //will try to make the call for the min duration.  If
                //there is an error specifically that we have more than
                //200 items, then it will adjust the time range and 
                //repeat the call. If the call is succesful, it will
                //add the ItemIDs in the response to the itemsReturn
                //collection and at the end of the loop will update the 
                //out parameter processedUpto which tells the calling 
                //method upto which time the call has been succesfully 
                //processed.
                DateTime tempEnd = modDateTo;
                DateTime tempStart = modDateFrom;
                int maxItemsInCall = 0;
                int maxItemsReturned = 0;
                // Runs only while the window is non-empty and inside the requested range. If
                // tempStart reaches tempEnd, the loop ends without another call, so a range that
                // was never processed still returns with processedUpto unchanged.
                while (tempEnd <= modDateTo && tempStart < tempEnd)
                {
                    //Perform the call for this time period
                    MyApiResponseType results = GetSellerEventsInDateRange(eBaySiteId, tempStart,
                        tempEnd);

                    if (results.IsSuccessful())
                    {
                        processedUpto = tempEnd;

                        if (((GetSellerEventsResponseType)results.ApiResponse).ItemArray != null &&
                            ((GetSellerEventsResponseType)results.ApiResponse).ItemArray.Length > 0)
                        {
                            foreach (ItemType ebayItem in ((GetSellerEventsResponseType)results.ApiResponse).ItemArray)
                            {
                                itemIDsToReturn.Add(ebayItem.ItemID);
                            }

                            // After the first window that returns any items, the loop stops, even
                            // when modDateTo has not been reached. The caller must use
                            // processedUpto, not modDateTo, as the start of its next poll.
                            // Example: for 10:00 to 12:00, if the half window 10:00 to 11:00
                            // returns items, processedUpto is 11:00 and 11:00 to 12:00 is left for
                            // the next call.
                            break;
                        }
                        else
                        {
                            // An empty window counts as processed, so the rest of the range is
                            // tried in one call. Example: after 10:00 to 10:30 comes back empty,
                            // the next call covers 10:30 to modDateTo.
                            tempStart = tempEnd;
                            tempEnd = modDateTo;
                        }
                    }
                    else
                    {
                        // Reset on every failure, so a value from an earlier error cannot make a
                        // later, unrelated error look like a too-many-items error.
                        maxItemsInCall = 0;
                        GetSellerEventsResponseType localResult = results.ApiResponse as GetSellerEventsResponseType;

                        //If the result obtained is null due to an exception then break it out
                        if (localResult == null)
                        {
                            break;
                        }

                        //If the response contains multiple errors, break out of the
                        //loop and consider the response as our result.
                        if (localResult.Errors.Length > 1)
                        {
                            result.MergeResponse(results);
                            break;
                        }

                        ErrorType error = localResult.Errors[0];

                        if (error.ErrorParameters != null)
                        {
                            foreach (ErrorParameterType parameter in error.ErrorParameters)
                            {
                                // Parameter "0" drives the split decision. The value read from
                                // parameter "1" into maxItemsReturned is never used afterwards.
                                if (parameter.ParamID.Equals("0"))
                                {
                                    maxItemsInCall = Convert.ToInt32(parameter.Value);
                                }
                                else if (parameter.ParamID.Equals("1"))
                                {
                                    maxItemsReturned = Convert.ToInt32(parameter.Value);
                                }
                            }
                        }

                        // Only an error that carries a nonzero parameter "0" leads to a split. Any
                        // other single error is merged into the result and ends the loop, with
                        // processedUpto left at the last successful end.
                        if (maxItemsInCall == 0)
                        {
                            result.MergeResponse(results);
                            break;
                        }
                        else
                        {
                            DateTime currentEnd = tempEnd;
                            TimeSpan difference = currentEnd - tempStart;

                            // Halves the current window, always measured from the same tempStart.
                            // Example: 10:00 to 12:00 becomes 10:00 to 11:00, then 10:00 to 10:30,
                            // until a call succeeds. Nothing sets a lower bound, so a window with
                            // many changes in the same instant keeps shrinking.
                            tempEnd = tempStart.AddTicks(difference.Ticks / 2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.AddExceptionMessage(ex);

                ex.Source = MessageSource.eBayAPIManager.ToString();

                // Throws a new exception that keeps the original as InnerException, so callers see
                // the message and can still reach the original stack.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // The finally block runs on both return and throw, so timing and the end-of-method
                // log line are written even when an exception escapes.
                TimeSpan timeSpent = StopWatchType.Stop(stopWatchID);

                result.PerformanceDataObject.TotalExecutionTimeInMS = timeSpent.TotalMilliseconds;

                LogManagerType.LogAPICalls(this.LogManager, string.Format("Call {0} took {1}.",
                    methodName, timeSpent.TotalSeconds.ToString() + " secs"));

                LogManagerType.LogAPICalls(this.LogManager, string.Format("Method End executing: {0}.", methodName));
            }

            return result;
        }
        /// <summary>
        /// Method to return the list of ItemIDs with modification 
        /// times during the specified time range.  This is uualy a 
        /// small period of time (ecah call usually returns no items)
        /// </summary>
        /// <param name="eBaySiteId">SiteCodeType.US, Site code of
        /// the site where we are making the call</param>
        /// <param name="modDateFrom">DateTime, Beginning of date
        /// range to query</param>
        /// <param name="modDateTo">DateTime, End of date
        /// range to query</param>
        private MyApiResponseType GetSellerEventsInDateRange(SiteCodeType eBaySiteId, DateTime modDateFrom,
            DateTime modDateTo)
        {
            //Initialize the return value
            MyApiResponseType result = new MyApiResponseType();

            //Performance Capturing Code
            result.PerformanceDataObject.EntityName = EntityNameEnum.GetSellerEvents;
            result.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());
            result.PerformanceDataObject.AddInput("Mod date from", modDateFrom.ToString());
            result.PerformanceDataObject.AddInput("Mod date till", modDateTo.ToString());

            string methodName = MethodBase.GetCurrentMethod().Name;
            int stopWatchID = StopWatchType.Start();
            LogManagerType.LogAPICalls(this.LogManager, string.Format("Method Start executing: {0}.", methodName));

            //Initialize the try-catch-finally block compentents
            GetSellerEventsRequestType request = null;
            GetSellerEventsResponseType response = null;

            try
            {
                //This code block will set the Request object properties, 
                //call the eBay SOAP API, and save the request and
                //response objects as XML into a file.  After the call
                //if the response was a success it will load the 
                //response object into the output depending on 
                //whether the specific method wants the response object 
                //to be returned in a raw or processed format, otherwise 
                //it will return the result as an exception.
                request = new GetSellerEventsRequestType();
                request.Version = this.eBayAPIVersion;

                // Each bool is sent only when its matching Specified flag is true; the generated
                // SOAP serializer omits the field otherwise. Setting a value without its flag has
                // no effect on the request.
                request.HideVariations = true;
                request.HideVariationsSpecified = true;
                request.IncludeVariationSpecifics = false;
                request.IncludeVariationSpecificsSpecified = true;
                request.IncludeWatchCount = false;
                request.IncludeWatchCountSpecified = true;
                // Both bounds are always sent, so every call is limited to the window chosen by
                // the splitting loop.
                request.ModTimeFrom = modDateFrom;
                request.ModTimeFromSpecified = true;
                request.ModTimeTo = modDateTo;
                request.ModTimeToSpecified = true;

                result.ApiRequest = request;

                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.GetSellerEvents.ToString(),
                    eBaySiteId, 0, null);

                int retryCount = 0;
                string lastErrorMessage = null;
                // The loop allows one attempt only, so the call is never repeated. The one-second
                // sleep after a failure only delays the return.
                while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCount++;

                    try
                    {
                        response = service.GetSellerEvents(request);
                        break;
                    }
                    catch (Exception ex)
                    {
                        lastErrorMessage = ex.Message;

                        // The usage-limit message is compared without regard to case. Matching it
                        // skips the sleep, because waiting one second cannot clear a call-limit
                        // error.
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }

                        System.Threading.Thread.Sleep(1000);
                    }
                }
                // A null response means the service call threw. The caught message becomes the
                // result's error and only the request is saved as XML.
                if (response != null)
                {
                    result.ApiResponse = response;

                    // Runs before the log file name is built, because the name depends on
                    // IsSuccessful(), which is only meaningful once the response has been
                    // processed.
                    ProcessApiResponse(result);

                    // The request and the response are written under the same file name, so both
                    // halves of one call can be found together.
                    string fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name,
                        result.IsSuccessful(), null);

                    LogManagerType.LogAPICalls(this.LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, request, fileName, null);

                    LogManagerType.LogApiCallAsXML(this.LogManager, response, fileName, null);
                }
                else
                {
                    result.AddErrorMessage(lastErrorMessage);
                    LogManagerType.LogAPICalls(this.LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, request,
                        GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, null), lastErrorMessage);
                }
            }
            catch (Exception ex)
            {
                // Saves whichever side of the exchange exists when a later step throws. If the
                // call returned, the response is saved; otherwise the request, which is the only
                // data left.
                if (response != null)
                {
                    LogManagerType.LogAPICalls(this.LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, response,
                        GetXMLLogFileName(eBaySiteId, response.GetType().Name, result.IsSuccessful(), null), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(this.LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, request,
                        GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, null), ex.Message);
                }

                result.AddExceptionMessage(ex);

                ex.Source = MessageSource.eBayAPIManager.ToString();

                throw new Exception(ex.Message, ex);
            }
            finally
            {
                TimeSpan timeSpent = StopWatchType.Stop(stopWatchID);

                result.PerformanceDataObject.TotalExecutionTimeInMS = timeSpent.TotalMilliseconds;

                LogManagerType.LogAPICalls(this.LogManager, string.Format("Call {0} took {1}.",
                    methodName, timeSpent.TotalSeconds.ToString() + " secs"));

                LogManagerType.LogAPICalls(this.LogManager, string.Format("Method End executing: {0}.", methodName));
            }

            return result;
        }
        #endregion

        #region GetSellerTransactions
        /// <summary>
        /// This method calls in the Get Seller Transactions method which pulls information about
        /// orders put into eBay - there are two runtimes that may use this call.  One first pulls
        /// down information about the last thirty days of orders through this method.  Going through
        /// all the eBay sites. Then the second runtime which uses getSellerEvents and then uses this
        /// call to pull the order information seems more efficent comparing to the previous method, 
        /// which would pull down information about all the orders from the past thirty days.
        /// </summary>
        /// <param name="eBaySiteId">Site we are requesting the information from</param>
        /// <param name="modDateFrom">Modificed start date, if null - no time start</param>
        /// <param name="modDateTo">Modificed end date, if null - no time end</param>
        /// <param name="pageNumber">Page number of the response</param> 
        /// <returns>My API Response Type containing the GetSellerTransactionsResponseType response object</returns>
        public MyApiResponseType GetSellerTransactionsInDateRange(SiteCodeType eBaySiteId, DateTime? modDateFrom,
            DateTime? modDateTo, int pageNumber = 1)
        {
            //Initialize the return value
            MyApiResponseType result = new MyApiResponseType();

            //Performance Capturing Code
            result.PerformanceDataObject.EntityName = EntityNameEnum.GetSellerTransactions;
            result.PerformanceDataObject.AddInput("Site", eBaySiteId.ToString());
            result.PerformanceDataObject.AddInput("Mod date from", modDateFrom.HasValue ?
                modDateFrom.Value.ToString() : "Not specified");
            result.PerformanceDataObject.AddInput("Mod date till", modDateTo.HasValue ?
                modDateTo.Value.ToString() : "Not specified");

            string methodName = MethodBase.GetCurrentMethod().Name;
            int stopWatchID = StopWatchType.Start();
            LogManagerType.LogAPICalls(this.LogManager, string.Format("Method Start executing: {0}.", methodName));

            //Initialize the try-catch-finally block compentents
            GetSellerTransactionsRequestType request = null;
            GetSellerTransactionsResponseType response = null;

            try
            {
                //This code block will set the Request object properties, 
                //call the eBay SOAP API, and save the request and
                //response objects as XML into a file.  After the call
                //if the response was a success it will load the 
                //response object into the output depending on 
                //whether the specific method wants the response object 
                //to be returned in a raw or processed format, otherwise 
                //it will return the result as an exception.
                request = new GetSellerTransactionsRequestType();
                request.Version = this.eBayAPIVersion;
                // A bound is sent only when a value is given. A null bound leaves that end of the
                // time range open in the request.
                if (modDateFrom.HasValue)
                {
                    request.ModTimeFrom = modDateFrom.Value;
                    request.ModTimeFromSpecified = true;
                }
                if (modDateTo.HasValue)
                {
                    request.ModTimeTo = modDateTo.Value;
                    request.ModTimeToSpecified = true;
                }
                // A new request never has Pagination set, so this branch always runs here.
                // PageNumberSpecified must be true for the page number to be sent.
                if (request.Pagination == null)
                {
                    request.Pagination = new PaginationType();
                }
                request.Pagination.PageNumber = pageNumber;
                request.Pagination.PageNumberSpecified = true;
                // Asks for the containing order on each transaction so that order data comes back
                // with the same call.
                request.IncludeContainingOrder = true;
                request.IncludeContainingOrderSpecified = true;

                result.ApiRequest = request;

                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.GetSellerTransactions.ToString(),
                    eBaySiteId, 0, null);

                int retryCount = 0;
                string lastErrorMessage = null;
                while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCount++;

                    try
                    {
                        response = service.GetSellerTransactions(request);
                        break;
                    }
                    catch (Exception ex)
                    {
                        lastErrorMessage = ex.Message;

                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }

                        System.Threading.Thread.Sleep(1000);
                    }
                }
                if (response != null)
                {
                    result.ApiResponse = response;

                    ProcessApiResponse(result);

                    string fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name,
                        result.IsSuccessful(), null);

                    LogManagerType.LogAPICalls(this.LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, request, fileName, null);

                    LogManagerType.LogApiCallAsXML(this.LogManager, response, fileName, null);
                }
                else
                {
                    result.AddErrorMessage(lastErrorMessage);
                    LogManagerType.LogAPICalls(this.LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, request,
                        GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, null), lastErrorMessage);
                }
            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(this.LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, response,
                        GetXMLLogFileName(eBaySiteId, response.GetType().Name, result.IsSuccessful(), null), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(this.LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, request,
                        GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, null), ex.Message);
                }

                result.AddExceptionMessage(ex);

                ex.Source = MessageSource.eBayAPIManager.ToString();

                throw new Exception(ex.Message, ex);
            }
            finally
            {
                TimeSpan timeSpent = StopWatchType.Stop(stopWatchID);

                result.PerformanceDataObject.TotalExecutionTimeInMS = timeSpent.TotalMilliseconds;

                LogManagerType.LogAPICalls(this.LogManager, string.Format("Call {0} took {1}.",
                    methodName, timeSpent.TotalSeconds.ToString() + " secs"));

                LogManagerType.LogAPICalls(this.LogManager, string.Format("Method End executing: {0}.", methodName));
            }

            return result;
        }
        #endregion

        #region GetMyeBaySelling

        /// <summary>
        /// This call is used to retrieve the items listed on a seller's "summary" view
        /// on his my eBay page.  It uses pagination and a limit of 200 items per page. 
        /// Default to page 1 if no page number given.  Also default the settings for
        /// each list that we need as well as the amount of days to query and add the
        /// it to the response.
        /// </summary>
        /// <param name="eBaySiteId">SiteCodeType, site to return the information from</param>
        /// <param name="pageNumber">int, nullable, the page number we want to return for each list</param>
        /// <returns>MyApiResponseType which contains the GetMyeBaySellingResponseType response object</returns>
        public MyApiResponseType GetMyeBaySelling(SiteCodeType eBaySiteId, int? pageNumber = null)
        {
            //Initialize the return value
            MyApiResponseType result = new MyApiResponseType();

            //Performance Capturing Code
            result.PerformanceDataObject.EntityName = EntityNameEnum.MyEBaySelling;
            result.PerformanceDataObject.AddInput("Page Number", pageNumber.HasValue ?
                pageNumber.ToString() : "Not specified");

            string methodName = MethodBase.GetCurrentMethod().Name;
            int stopWatchID = StopWatchType.Start();
            LogManagerType.LogAPICalls(this.LogManager, string.Format("Method Start executing: {0}.", methodName));

            //Initialize the try-catch-finally block compentents
            GetMyeBaySellingRequestType request = null;
            GetMyeBaySellingResponseType response = null;

            try
            {
                //This code block will set the Request object properties, 
                //call the eBay SOAP API, and save the request and
                //response objects as XML into a file.  After the call
                //if the response was a success it will load the 
                //response object into the output depending on 
                //whether the specific method wants the response object 
                //to be returned in a raw or processed format, otherwise 
                //it will return the result as an exception.
                PaginationType paginationType = new PaginationType();
                // Defaults to page 1 when no page is given. The same PaginationType instance is
                // shared by all six lists, so each list asks for the same page number.
                paginationType.PageNumber = pageNumber.HasValue ? pageNumber.Value : 1;
                paginationType.PageNumberSpecified = true;

                request = new GetMyeBaySellingRequestType();
                request.Version = this.eBayAPIVersion;
                // A one-element array holds the enum's default value, so one detail level is sent,
                // taken from that default.
                request.DetailLevel = new DetailLevelCodeType[1];

                request.HideVariations = false;
                request.HideVariationsSpecified = true;

                // A new request never has these lists set, so each branch creates one. Every list
                // is then included and customised the same way.
                if (request.ActiveList == null)
                {
                    request.ActiveList = new ItemListCustomizationType();
                }
                SetDefaultsForItemListCustomization(ItemListType.ActiveList, request.ActiveList,
                    paginationType);

                if (request.DeletedFromSoldList == null)
                {
                    request.DeletedFromSoldList = new ItemListCustomizationType();
                }
                SetDefaultsForItemListCustomization(ItemListType.DeletedFromSoldList, request.DeletedFromSoldList,
                    paginationType);

                if (request.DeletedFromUnsoldList == null)
                {
                    request.DeletedFromUnsoldList = new ItemListCustomizationType();
                }
                SetDefaultsForItemListCustomization(ItemListType.DeletedFromUnsoldList, request.DeletedFromUnsoldList,
                    paginationType);

                if (request.ScheduledList == null)
                {
                    request.ScheduledList = new ItemListCustomizationType();
                }
                SetDefaultsForItemListCustomization(ItemListType.ScheduledList, request.ScheduledList,
                    paginationType);

                if (request.SoldList == null)
                {
                    request.SoldList = new ItemListCustomizationType();
                }
                SetDefaultsForItemListCustomization(ItemListType.SoldList, request.SoldList, paginationType);

                if (request.UnsoldList == null)
                {
                    request.UnsoldList = new ItemListCustomizationType();
                }
                SetDefaultsForItemListCustomization(ItemListType.UnsoldList, request.UnsoldList, paginationType);

                result.ApiRequest = request;

                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.GetMyeBaySelling.ToString(),
                    eBaySiteId, 0, null);

                int retryCount = 0;
                string lastErrorMessage = null;
                while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCount++;

                    try
                    {
                        response = service.GetMyeBaySelling(request);
                        break;
                    }
                    catch (Exception ex)
                    {
                        lastErrorMessage = ex.Message;

                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }

                        System.Threading.Thread.Sleep(1000);
                    }
                }
                if (response != null)
                {
                    result.ApiResponse = response;

                    ProcessApiResponse(result);

                    string fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name,
                        result.IsSuccessful(), null);

                    LogManagerType.LogAPICalls(this.LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, request, fileName, null);

                    LogManagerType.LogApiCallAsXML(this.LogManager, response, fileName, null);
                }
                else
                {
                    result.AddErrorMessage(lastErrorMessage);
                    LogManagerType.LogAPICalls(this.LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, request,
                        GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, null), lastErrorMessage);
                }
            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(this.LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, response,
                        GetXMLLogFileName(eBaySiteId, response.GetType().Name, result.IsSuccessful(), null), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(this.LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, request,
                        GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, null), ex.Message);
                }

                result.AddExceptionMessage(ex);

                ex.Source = MessageSource.eBayAPIManager.ToString();

                throw new Exception(ex.Message, ex);
            }
            finally
            {
                TimeSpan timeSpent = StopWatchType.Stop(stopWatchID);

                result.PerformanceDataObject.TotalExecutionTimeInMS = timeSpent.TotalMilliseconds;

                LogManagerType.LogAPICalls(this.LogManager, string.Format("Call {0} took {1}.",
                    methodName, timeSpent.TotalSeconds.ToString() + " secs"));

                LogManagerType.LogAPICalls(this.LogManager, string.Format("Method End executing: {0}.", methodName));
            }

            return result;
        }
        /// <summary>
        /// This method sets the defaults for the list include customization object
        /// </summary>
        /// <param name="listType">which ItemList type we are setting the defaults for</param>
        /// <param name="list">the database list object we want to set the defaults for</param>
        /// <param name="paginationType">the paginations we are setting the defaults for</param>
        private void SetDefaultsForItemListCustomization(ItemListType listType, ItemListCustomizationType list,
            PaginationType paginationType)
        {
            list.Include = true;
            list.IncludeSpecified = true;
            list.IncludeNotes = true;
            list.IncludeNotesSpecified = true;
            // The shared pagination object is stored by reference, so a later change to it would
            // affect every list that uses it.
            list.Pagination = paginationType;
            list.Sort = ItemSortTypeCodeType.ItemID;
            list.SortSpecified = true;

            // Active and scheduled lists are sent with no day range. Every other list, such as
            // sold, unsold or deleted, is limited to the last 60 days.
            if ((listType != ItemListType.ScheduledList) && (listType != ItemListType.ActiveList))
            {
                list.DurationInDays = 60;
                list.DurationInDaysSpecified = true;
            }
        }
        #endregion

        #region GetItem
        /// <summary>
        /// This method gets information about an item through it's item ID.
        /// </summary>
        /// <param name="eBaySiteId">Site which the eBay item belongs to</param>
        /// <param name="itemID">eBay Item ID</param>
        /// <param name="includeCrossPromotion">Name says it all</param>
        /// <param name="includeItemCompatibilityList">Name says it all</param>
        /// <param name="includeItemSpecifics">Name says it all</param> 
        /// <param name="includeWatchCount">Name says it all</param> 
        /// <returns>MyApiResponseType which contains the GetItemResponseType response object</returns>
        public MyApiResponseType GetItem(SiteCodeType eBaySiteId, string itemID,
            bool includeCrossPromotion = false,
            bool includeItemCompatibilityList = true,
            bool includeItemSpecifics = true,
            bool includeWatchCount = true)
        {
            //Initialize the return value
            MyApiResponseType result = new MyApiResponseType();

            //Performance Capturing Code
            result.PerformanceDataObject.EntityName = EntityNameEnum.Item;
            result.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
            // Throws NullReferenceException when itemID is null. This happens before the try, so
            // nothing is timed, logged or saved for that call.
            result.PerformanceDataObject.AddInput("ItemID", itemID.ToString());
            result.PerformanceDataObject.AddInput("Include Cross Promotion", includeCrossPromotion.ToString());
            result.PerformanceDataObject.AddInput("Include Item CompatibilityList",
                includeItemCompatibilityList.ToString());
            result.PerformanceDataObject.AddInput("Include Item Specifics", includeItemSpecifics.ToString());
            result.PerformanceDataObject.AddInput("Include Watch Count", includeWatchCount.ToString());

            string methodName = MethodBase.GetCurrentMethod().Name;
            int stopWatchID = StopWatchType.Start();
            LogManagerType.LogAPICalls(this.LogManager, string.Format("Method Start executing: {0}.", methodName));

            //Initialize the try-catch-finally block compentents
            GetItemRequestType request = null;
            GetItemResponseType response = null;

            try
            {
                //This code block will set the Request object properties, 
                //call the eBay SOAP API, and save the request and
                //response objects as XML into a file.  After the call
                //if the response was a success it will load the 
                //response object into the output depending on 
                //whether the specific method wants the response object 
                //to be returned in a raw or processed format, otherwise 
                //it will return the result as an exception.
                request = new GetItemRequestType();
                request.Version = this.eBayAPIVersion;
                request.DetailLevel = new DetailLevelCodeType[1];
                request.ItemID = itemID;

                // Each option is sent only when true. A false flag is not sent as false; the field
                // is left out of the request.
                if (includeCrossPromotion)
                {
                    request.IncludeCrossPromotion = true;
                    request.IncludeCrossPromotionSpecified = true;
                }
                if (includeItemCompatibilityList)
                {
                    request.IncludeItemCompatibilityList = true;
                    request.IncludeItemCompatibilityListSpecified = true;
                }
                if (includeItemSpecifics)
                {
                    request.IncludeItemSpecifics = true;
                    request.IncludeItemSpecificsSpecified = true;
                }
                // The tax table is always requested, whatever the caller passes.
                request.IncludeTaxTable = true;
                request.IncludeTaxTableSpecified = true;
                if (includeWatchCount)
                {
                    request.IncludeWatchCount = true;
                    request.IncludeWatchCountSpecified = true;
                }

                result.ApiRequest = request;

                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.GetItem.ToString(), eBaySiteId, 0, null);

                int retryCount = 0;
                string lastErrorMessage = null;
                while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCount++;

                    try
                    {
                        response = service.GetItem(request);
                        break;
                    }
                    catch (Exception ex)
                    {
                        lastErrorMessage = ex.Message;

                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            // Unlike the other calls, failures here are also written to the
                            // exception log, unless the message matches the usage limit.
                            LogManagerType.LogException(this.LogManager, "GetItem exception: ");
                            LogManagerType.LogException(this.LogManager, ex);
                        }

                        System.Threading.Thread.Sleep(1000);
                    }
                }
                if (response != null)
                {
                    result.ApiResponse = response;

                    ProcessApiResponse(result);

                    // The item ID becomes part of the log file name, so the saved XML for each
                    // item can be found by its ID.
                    string fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name,
                        result.IsSuccessful(), itemID);

                    LogManagerType.LogAPICalls(this.LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, request, fileName, null);

                    LogManagerType.LogApiCallAsXML(this.LogManager, response, fileName, null);
                }
                else
                {
                    result.AddErrorMessage(lastErrorMessage);
                    LogManagerType.LogAPICalls(this.LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, request,
                        GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, itemID), lastErrorMessage);
                }
            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(this.LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, response,
                        GetXMLLogFileName(eBaySiteId, response.GetType().Name, result.IsSuccessful(), itemID), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(this.LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, request,
                        GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, itemID), ex.Message);
                }

                result.AddExceptionMessage(ex);

                ex.Source = MessageSource.eBayAPIManager.ToString();

                throw new Exception(ex.Message, ex);
            }
            finally
            {
                TimeSpan timeSpent = StopWatchType.Stop(stopWatchID);

                result.PerformanceDataObject.TotalExecutionTimeInMS = timeSpent.TotalMilliseconds;

                LogManagerType.LogAPICalls(this.LogManager, string.Format("Call {0} took {1}.",
                    methodName, timeSpent.TotalSeconds.ToString() + " secs"));

                LogManagerType.LogAPICalls(this.LogManager, string.Format("Method End executing: {0}.", methodName));
            }

            return result;
        }
        #endregion

        #region ValidateAddItemVeririfcationRequest
        /// <summary>
        /// Sends the item to the check-only VerifyAddItem call. Unlike the other methods here, an
        /// exception is recorded in the result and not rethrown, so callers must inspect the result
        /// to see the failure.
        /// </summary>
        public MyApiResponseType VerifyAddItem(ItemType item, SiteCodeType eBaySiteId)
        {
            //Initialize the return value
            MyApiResponseType result = new MyApiResponseType();

            //Performance Capturing Code
            result.PerformanceDataObject.EntityName = EntityNameEnum.VerifyAdd;
            result.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            string methodName = MethodBase.GetCurrentMethod().Name;
            int stopWatchID = StopWatchType.Start();
            LogManagerType.LogAPICalls(this.LogManager, string.Format("Method Start executing: {0}.", methodName));

            //Initialize the try-catch-finally block compentents
            VerifyAddItemRequestType request = null;
            VerifyAddItemResponseType response = null;

            try
            {
                //This code block will set the Request object properties, 
                //call the eBay SOAP API, and save the request and
                //response objects as XML into a file.  After the call
                //if the response was a success it will load the 
                //response object into the output depending on 
                //whether the specific method wants the response object 
                //to be returned in a raw or processed format, otherwise 
                //it will return the result as an exception.
                request = new VerifyAddItemRequestType();
                request.Version = this.eBayAPIVersion;
                request.DetailLevel = new DetailLevelCodeType[1];
                request.Item = item;

                result.ApiRequest = request;

                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.VerifyAddItem.ToString(), eBaySiteId, 0, null);

                int retryCount = 0;
                string lastErrorMessage = null;
                while (retryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCount++;

                    try
                    {
                        response = service.VerifyAddItem(request);
                        break;
                    }
                    catch (Exception ex)
                    {
                        lastErrorMessage = ex.Message;

                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }

                        System.Threading.Thread.Sleep(1000);
                    }
                }
                if (response != null)
                {
                    result.ApiResponse = response;

                    ProcessApiResponse(result);

                    string fileName = GetXMLLogFileName(eBaySiteId, response.GetType().Name,
                        result.IsSuccessful(), item.ItemID);

                    LogManagerType.LogAPICalls(this.LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, request, fileName, null);

                    LogManagerType.LogApiCallAsXML(this.LogManager, response, fileName, null);
                }
                else
                {
                    result.AddErrorMessage(lastErrorMessage);

                    LogManagerType.LogAPICalls(this.LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, request,
                        GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, item.ItemID), lastErrorMessage);
                }
            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(this.LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, response,
                        GetXMLLogFileName(eBaySiteId, response.GetType().Name, result.IsSuccessful(), item.ItemID), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(this.LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(this.LogManager, request,
                        GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, item.ItemID), ex.Message);
                }

                result.AddExceptionMessage(ex);

                // Source is set, but with no rethrow the exception ends here, and the method
                // returns the result with its exception message.
                ex.Source = MessageSource.eBayAPIManager.ToString();
            }
            finally
            {
                TimeSpan timeSpent = StopWatchType.Stop(stopWatchID);

                result.PerformanceDataObject.TotalExecutionTimeInMS = timeSpent.TotalMilliseconds;

                LogManagerType.LogAPICalls(this.LogManager, string.Format("Call {0} took {1}.",
                    methodName, timeSpent.TotalSeconds.ToString() + " secs"));

                LogManagerType.LogAPICalls(this.LogManager, string.Format("Method End executing: {0}.", methodName));
            }

            return result;
        }
        #endregion
    }
}
