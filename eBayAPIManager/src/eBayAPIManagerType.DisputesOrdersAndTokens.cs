/*
 * Wraps six eBay Trading API calls (GetUserDisputes, AddOrder, SendInvoice, GetSessionID,
 * FetchToken and GetUserPreferences) in one shared pattern that returns a MyApiResponseType
 * holding the request, the response and any error text. Each method builds its request from the
 * caller's arguments plus the shared eBayAPIVersion, gets a service proxy from PrepareCall for the
 * call name and site, then tries the call up to ApiNonUIConstants.MAX_API_FAILURE_COUNT times,
 * stopping early when the failure message equals API_CALL_USAGE_LIMIT_REACHED. A received response
 * goes through ProcessApiResponse and is logged as XML beside the request under one file name from
 * GetXMLLogFileName; with no response, the last error is stored on the wrapper and only the
 * request is logged. Exceptions outside the retry loop are logged, wrapped and rethrown, and a
 * finally block logs elapsed time, which four of the methods also store in PerformanceDataObject.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Linq;
using System.Data;
using eBayAPIManager.ebaySvc;
using Common;
using Common.DataObject;

namespace eBayAPIManager
{
    public partial class eBayAPIManagerType
    {
        /// <summary>
        /// Fetches one page of disputes for a site. When summaryOnly is true the date range and
        /// dispute filter stay unset and only the page number is sent. Otherwise each date that has
        /// a value bounds the modification time, and the filter asks for all involved disputes.
        /// pageNumber also goes into the XML log file names, so each page's request and response
        /// are logged apart.
        /// </summary>
        public MyApiResponseType GetUserDisputes(SiteCodeType eBaySiteId, DateTime? startDate, DateTime? endDate, bool summaryOnly, int pageNumber)
        {
            MyApiResponseType myApiResponse = new MyApiResponseType();
            // The entity name and inputs describe the call on the performance record, so the
            // duration stored in the finally block belongs to a labelled entry.
            myApiResponse.PerformanceDataObject.EntityName = EntityNameEnum.Dispute;
            myApiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
            myApiResponse.PerformanceDataObject.AddInput("Start Date", startDate.ToString());
            myApiResponse.PerformanceDataObject.AddInput("End Date", endDate.ToString());

            // The method's own name, read by reflection, labels the start, duration and end log
            // lines, so the same logging lines work in every method here.
            string CalledMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // The value returned by Start is kept and handed back to StopWatchType.Stop in the
            // finally block to get the elapsed TimeSpan.
            int iStartMinute = StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", CalledMethod));

            //step 1: initialize request and response object to be bubbled up from this method
            GetUserDisputesRequestType myRequest = null;
            // Both are declared outside the try so the catch block can tell how far the call got:
            // a non-null response means the service answered, while a non-null request with a null
            // response means the failure came while building or sending it.
            GetUserDisputesResponseType myResponse = null;

            try
            {
                //step 2: populate request object 
                myRequest = new GetUserDisputesRequestType();
                myRequest.Version = eBayAPIVersion;
                // A new enum array holds default-valued elements, so this sends a single
                // DetailLevel entry equal to the enum's default value.
                myRequest.DetailLevel = new DetailLevelCodeType[1];
                // In summary mode no date bounds or filter are added, leaving only the page number
                // set on the request.
                if (!summaryOnly)
                {
                    if (startDate.HasValue)
                    {
                        // Each optional value is paired with its Specified flag, because
                        // XmlSerializer leaves out a value-typed optional field whose Specified
                        // partner is false; a date set without the flag would not be sent.
                        myRequest.ModTimeFrom = startDate.Value;
                        myRequest.ModTimeFromSpecified = true;
                    }

                    if (endDate.HasValue)
                    {
                        myRequest.ModTimeTo = endDate.Value;
                        myRequest.ModTimeToSpecified = true;
                    }

                    // AllInvolvedDisputes is applied only in the detailed branch, together with
                    // the optional date bounds.
                    myRequest.DisputeFilterType = DisputeFilterTypeCodeType.AllInvolvedDisputes;
                    myRequest.DisputeFilterTypeSpecified = true;
                }

                // A PaginationType is created only when the request has none, so the page number
                // below always has an object to land on.
                if (myRequest.Pagination == null)
                {
                    myRequest.Pagination = new PaginationType();
                }

                // This method fetches exactly the one page it is given and does not loop over
                // pages itself; walking several pages takes one call per page.
                myRequest.Pagination.PageNumber = pageNumber;
                myRequest.Pagination.PageNumberSpecified = true;

                // The request is attached to the wrapper before the call, so it is still there
                // when every attempt fails and no response comes back.
                myApiResponse.ApiRequest = myRequest;

                // The one proxy returned here is reused for every retry attempt below.
                eBayAPIInterfaceService eBayApi = PrepareCall(eBayAPICallName.GetUserDisputes.ToString(), eBaySiteId);

                int retryCtr = 0;
                string errorMessage = null;
                // Each pass counts one attempt, and a successful call breaks out at once. For
                // example, with a limit of 3, two failures followed by a success return the third
                // response. Three failures leave myResponse null with errorMessage holding the
                // last exception's text, which the else branch below reports.
                while (retryCtr < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCtr++;
                    try
                    {

                        myResponse = eBayApi.GetUserDisputes(myRequest);
                        break;
                    }
                    catch (Exception myException)
                    {
                        errorMessage = myException.Message;
                        // The comparison ignores case on both sides. A usage-limit failure ends
                        // the loop straight away without waiting, so no further attempts are spent
                        // against that limit.
                        if (myException.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            // Any other failure pauses one second before the next attempt. The
                            // pause also runs after the final failed attempt, just before the loop
                            // condition ends it.
                            Thread.Sleep(1000);
                        }
                    }
                }

                // Only a returned response takes this branch; exceptions from the service never
                // reach it because the retry loop caught them all.
                if (myResponse != null)
                {
                    myApiResponse.ApiResponse = myResponse;
                    // ProcessApiResponse runs before IsSuccessful is read on the next line, so the
                    // log file name reflects the outcome as the wrapper reports it after
                    // processing.
                    ProcessApiResponse(myApiResponse);

                    // Request and response share one suffix, so their two XML logs pair up by
                    // name; the page number as identifier keeps different pages from sharing it.
                    string suffix = GetXMLLogFileName(eBaySiteId, myResponse.GetType().Name, myApiResponse.IsSuccessful(), pageNumber.ToString());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, suffix);
                    LogManagerType.LogApiCallAsXML(LogManager, myResponse, suffix);
                }
                else
                {
                    // No response means every attempt failed or the usage limit stopped the loop.
                    // The last exception message becomes an error on the wrapper and the method
                    // still returns normally, so callers must check the wrapper rather than expect
                    // an exception.
                    myApiResponse.AddErrorMessage(errorMessage);
                    // The "Started" wording marks that no response exists, and the request is
                    // logged with a failed status and the error text.
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, GetXMLLogFileName(eBaySiteId, myRequest.GetType().Name, isResponseSuccessful: false, identifier: pageNumber.ToString()), errorMessage);
                }
            }
            catch (Exception myException)
            {
                // Reached by failures outside the retry loop, such as in PrepareCall,
                // ProcessApiResponse or logging. The logged object is the furthest one that
                // exists: the response if one came back, else the request.
                if (myResponse != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myResponse, GetXMLLogFileName(eBaySiteId, myResponse.GetType().Name, myApiResponse.IsSuccessful(), pageNumber.ToString()), myException.Message);
                }
                else if (myRequest != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, GetXMLLogFileName(eBaySiteId, myRequest.GetType().Name, false, pageNumber.ToString()), myException.Message);
                }

                // The message is recorded on the local wrapper, but the method then throws instead
                // of returning it. Callers get a new Exception with the same message, and the
                // original, with its Source set to AppInterface, as InnerException.
                myApiResponse.AddExceptionMessage(myException);
                myException.Source = MessageSource.AppInterface.ToString();
                throw new Exception(myException.Message, myException);
            }
            finally
            {
                // Runs on success, on the no-response path and when an exception is rethrown, so
                // every call logs its duration and end line.
                TimeSpan duration = StopWatchType.Stop(iStartMinute);
                myApiResponse.PerformanceDataObject.TotalExecutionTimeInMS = duration.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", CalledMethod, (duration.TotalSeconds.ToString() + " secs")));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", CalledMethod));
            }

            return myApiResponse;
        }

        /// <summary>
        ///     method used to create the newly created order on ebay
        /// </summary>
        /// <param name="eBaySiteId"></param>
        /// <param name="orderWithTransaction"></param>
        /// <returns></returns>
        public MyApiResponseType AddOrder(SiteCodeType eBaySiteId, Collection<DataRowView> orderWithTransaction,
            BuyerPaymentMethodCodeType[] paymentMethods, ShippingServiceOptionsType[] shippingServiceOptions, InternationalShippingServiceOptionsType[] internationalShippingServiceOptions)
        {
            // Builds one seller-created order from existing transactions. Each row of
            // orderWithTransaction supplies an item ID, a transaction ID, a currency and a
            // subtotal. The order total is the sum of the subtotals in the currency read from the
            // last row.
            MyApiResponseType myApiResponse = new MyApiResponseType();
            myApiResponse.PerformanceDataObject.EntityName = EntityNameEnum.eBayOrder;
            myApiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            string CalledMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
            int iStartMinute = StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", CalledMethod));

            //step 1: initialize request and response object to be bubbled up from this method
            AddOrderRequestType myRequest = null;
            AddOrderResponseType myResponse = null;

            try
            {
                //step 2: populate request object 
                myRequest = new AddOrderRequestType();
                myRequest.Version = eBayAPIVersion;
                myRequest.DetailLevel = new DetailLevelCodeType[1];
                myRequest.Order = new OrderType();
                // The order is marked as created by the seller, with the Specified flag set so the
                // role is serialized.
                myRequest.Order.CreatingUserRole = TradingRoleCodeType.Seller;
                myRequest.Order.CreatingUserRoleSpecified = true;
                myRequest.Order.PaymentMethods = paymentMethods;

                myRequest.Order.ShippingDetails = new ShippingDetailsType();
                // Only one shipping list is sent: domestic options when they are given, otherwise
                // the international ones, which may themselves be null. If both are passed, the
                // international ones are dropped.
                if (shippingServiceOptions != null)
                {
                    myRequest.Order.ShippingDetails.ShippingServiceOptions = shippingServiceOptions;
                }
                else
                {
                    myRequest.Order.ShippingDetails.InternationalShippingServiceOption = internationalShippingServiceOptions;
                }

                // The array is sized to the row count, and the counter i fills it in collection
                // order. A null collection throws here and reaches the outer catch before any API
                // call.
                myRequest.Order.TransactionArray = new TransactionType[orderWithTransaction.Count];
                string currency = null;
                double SubTotal = 0;
                int i = 0;

                foreach (DataRowView myRow in orderWithTransaction)
                {
                    // Each row overwrites currency, so the last row's value is used for the whole
                    // total. The rows are not checked for matching currencies.
                    currency = myRow["Currency"] as string;
                    // Subtotals add up as doubles. For example, rows with 12.50 and 7.50 give a
                    // Total of 20.0.
                    SubTotal += Convert.ToDouble(myRow["SubTotal"]);

                    TransactionType transaction = new TransactionType();
                    transaction.Item = new ItemType();
                    // The as-casts give null for a cell that is not a string, such as DBNull, so a
                    // missing ID reaches the request as null instead of throwing.
                    transaction.Item.ItemID = myRow["ItemID"] as string;
                    transaction.TransactionID = myRow["TransactionID"] as string;
                    myRequest.Order.TransactionArray[i++] = transaction;
                }

                myRequest.Order.Total = new AmountType();
                // The currency text must match a CurrencyCodeType member name exactly, such as
                // "USD". An empty collection leaves currency null, and Enum.Parse then throws
                // before PrepareCall. The outer catch logs the built request and rethrows, and no
                // call is made.
                myRequest.Order.Total.currencyID = (CurrencyCodeType)Enum.Parse(typeof(CurrencyCodeType), currency);
                myRequest.Order.Total.Value = SubTotal;

                myApiResponse.ApiRequest = myRequest;

                eBayAPIInterfaceService eBayApi = PrepareCall(eBayAPICallName.AddOrder.ToString(), eBaySiteId);

                int retryCtr = 0;
                string errorMessage = null;
                while (retryCtr < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCtr++;
                    try
                    {
                        myResponse = eBayApi.AddOrder(myRequest);
                        break;
                    }
                    catch (Exception myException)
                    {
                        errorMessage = myException.Message;
                        if (myException.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                }

                if (myResponse != null)
                {
                    myApiResponse.ApiResponse = myResponse;
                    ProcessApiResponse(myApiResponse);

                    // Unlike the disputes call, no identifier is passed, so the file name depends
                    // only on site, type name and success.
                    string suffix = GetXMLLogFileName(eBaySiteId, myResponse.GetType().Name, myApiResponse.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, suffix);
                    LogManagerType.LogApiCallAsXML(LogManager, myResponse, suffix);
                }
                else
                {
                    myApiResponse.AddErrorMessage(errorMessage);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, GetXMLLogFileName(eBaySiteId, myRequest.GetType().Name, false), errorMessage);
                }
            }
            catch (Exception myException)
            {
                if (myResponse != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myResponse, GetXMLLogFileName(eBaySiteId, myResponse.GetType().Name, myApiResponse.IsSuccessful()), myException.Message);
                }
                else if (myRequest != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, GetXMLLogFileName(eBaySiteId, myRequest.GetType().Name, false), myException.Message);
                }

                myApiResponse.AddExceptionMessage(myException);
                myException.Source = MessageSource.AppInterface.ToString();
                throw new Exception(myException.Message, myException);
            }
            finally
            {
                TimeSpan duration = StopWatchType.Stop(iStartMinute);
                myApiResponse.PerformanceDataObject.TotalExecutionTimeInMS = duration.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", CalledMethod, (duration.TotalSeconds.ToString() + " secs")));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", CalledMethod));
            }

            return myApiResponse;
        }

        /// <summary>
        ///     method used to send an invoice for an order on ebay
        /// </summary>
        /// <param name="eBaySiteId"></param>
        /// <param name="orderID"></param>
        /// <returns></returns>
        public MyApiResponseType SendInvoice(SiteCodeType eBaySiteId, string orderID,
            BuyerPaymentMethodCodeType[] paymentMethods, string paypalEmailAddress, ShippingServiceOptionsType[] shippingServiceOptions, InternationalShippingServiceOptionsType[] internationalShippingServiceOptions)
        {
            // Sends an invoice for one order line item. The payment methods, PayPal address and
            // both shipping option arrays go into the request exactly as given, and null arrays
            // are passed through unchanged. The same retry, logging and rethrow rules as the other
            // calls apply.
            MyApiResponseType myApiResponse = new MyApiResponseType();
            myApiResponse.PerformanceDataObject.EntityName = EntityNameEnum.Invoice;
            myApiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            string CalledMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
            int iStartMinute = StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", CalledMethod));

            //step 1: initialize request and response object to be bubbled up from this method
            SendInvoiceRequestType myRequest = null;
            SendInvoiceResponseType myResponse = null;

            try
            {
                //step 2: populate request object 
                myRequest = new SendInvoiceRequestType();
                myRequest.Version = eBayAPIVersion;
                myRequest.DetailLevel = new DetailLevelCodeType[1];
                // The caller's orderID fills OrderLineItemID; it is not looked up or checked here.
                myRequest.OrderLineItemID = orderID;

                // Both domestic and international options are set side by side, unlike AddOrder,
                // which picks only one.
                myRequest.ShippingServiceOptions = shippingServiceOptions;
                myRequest.InternationalShippingServiceOptions = internationalShippingServiceOptions;

                myRequest.PaymentMethods = paymentMethods;
                // The address is copied as given, and a null value is passed on unchanged.
                myRequest.PayPalEmailAddress = paypalEmailAddress;

                myApiResponse.ApiRequest = myRequest;

                eBayAPIInterfaceService eBayApi = PrepareCall(eBayAPICallName.SendInvoice.ToString(), eBaySiteId);

                int retryCtr = 0;
                string errorMessage = null;
                while (retryCtr < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCtr++;
                    try
                    {
                        myResponse = eBayApi.SendInvoice(myRequest);
                        break;
                    }
                    catch (Exception myException)
                    {
                        errorMessage = myException.Message;
                        if (myException.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                }

                // The wrapper gets the response only here; on the no-response path it keeps just
                // the request and the error message.
                if (myResponse != null)
                {
                    myApiResponse.ApiResponse = myResponse;
                    ProcessApiResponse(myApiResponse);

                    string suffix = GetXMLLogFileName(eBaySiteId, myResponse.GetType().Name, myApiResponse.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, suffix);
                    LogManagerType.LogApiCallAsXML(LogManager, myResponse, suffix);
                }
                else
                {
                    myApiResponse.AddErrorMessage(errorMessage);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, GetXMLLogFileName(eBaySiteId, myRequest.GetType().Name, false), errorMessage);
                }
            }
            catch (Exception myException)
            {
                if (myResponse != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myResponse, GetXMLLogFileName(eBaySiteId, myResponse.GetType().Name, myApiResponse.IsSuccessful()), myException.Message);
                }
                else if (myRequest != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, GetXMLLogFileName(eBaySiteId, myRequest.GetType().Name, false), myException.Message);
                }

                myApiResponse.AddExceptionMessage(myException);
                myException.Source = MessageSource.AppInterface.ToString();
                throw new Exception(myException.Message, myException);
            }
            finally
            {
                TimeSpan duration = StopWatchType.Stop(iStartMinute);
                myApiResponse.PerformanceDataObject.TotalExecutionTimeInMS = duration.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", CalledMethod, (duration.TotalSeconds.ToString() + " secs")));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", CalledMethod));
            }

            return myApiResponse;
        }

        /// <summary>
        /// calls the GetSessionID Api
        /// </summary>
        /// <param name="eBaySiteId"></param>
        /// <returns></returns>
        public MyApiResponseType GetSessionID(SiteCodeType eBaySiteId)
        {
            // Asks eBay for a session ID tied to the configured RuName. Unlike the disputes, order
            // and invoice calls, it sets no entity name or inputs on the performance data.
            MyApiResponseType myApiResponse = new MyApiResponseType();

            string calledMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
            int startMinute = StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", calledMethod));

            //step 1: initialize request and response object to be bubbled up from this method
            GetSessionIDRequestType myRequest = null;
            GetSessionIDResponseType myResponse = null;

            try
            {
                //step 2: populate request object 
                myRequest = new GetSessionIDRequestType();
                myRequest.Version = eBayAPIVersion;
                myRequest.DetailLevel = new DetailLevelCodeType[1];
                // RuName comes from a member of this class, not from a parameter, so every session
                // request uses the same configured value.
                myRequest.RuName = RuName;

                myApiResponse.ApiRequest = myRequest;

                eBayAPIInterfaceService eBayApi = PrepareCall(eBayAPICallName.GetSessionID.ToString(), eBaySiteId);

                int retryCtr = 0;
                string errorMessage = null;
                while (retryCtr < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCtr++;
                    try
                    {
                        // This call goes through the same retry loop as the others, stopping early
                        // only on the usage-limit message.
                        myResponse = eBayApi.GetSessionID(myRequest);
                        break;
                    }
                    catch (Exception myException)
                    {
                        errorMessage = myException.Message;
                        if (myException.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                }

                if (myResponse != null)
                {
                    myApiResponse.ApiResponse = myResponse;
                    ProcessApiResponse(myApiResponse);

                    string suffix = GetXMLLogFileName(eBaySiteId, myResponse.GetType().Name, myApiResponse.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, suffix);
                    LogManagerType.LogApiCallAsXML(LogManager, myResponse, suffix);
                }
                else
                {
                    myApiResponse.AddErrorMessage(errorMessage);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, GetXMLLogFileName(eBaySiteId, myRequest.GetType().Name, false), errorMessage);
                }
            }
            catch (Exception myException)
            {
                if (myResponse != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myResponse, GetXMLLogFileName(eBaySiteId, myResponse.GetType().Name, myApiResponse.IsSuccessful()), myException.Message);
                }
                else if (myRequest != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, GetXMLLogFileName(eBaySiteId, myRequest.GetType().Name, false), myException.Message);
                }

                myApiResponse.AddExceptionMessage(myException);
                myException.Source = MessageSource.AppInterface.ToString();
                throw new Exception(myException.Message, myException);
            }
            finally
            {
                // This finally block only logs the duration; it does not store
                // TotalExecutionTimeInMS on the wrapper.
                TimeSpan duration = StopWatchType.Stop(startMinute);
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", calledMethod, (duration.TotalSeconds.ToString() + " secs")));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", calledMethod));
            }

            return myApiResponse;
        }

        /// <summary>
        /// Performs the API FetchToken call.
        /// </summary>
        /// <param name="eBaySiteId"></param>
        /// <param name="sessionID"></param>
        /// <returns></returns>
        public MyApiResponseType FetchToken(SiteCodeType eBaySiteId, string sessionID)
        {
            // Exchanges a session ID for a token. The session ID is the one GetSessionID's
            // response supplies once the user has signed in. Like GetSessionID, it records no
            // entity name, inputs or execution time on the performance data.
            MyApiResponseType myApiResponse = new MyApiResponseType();

            string calledMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
            int startMinute = StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", calledMethod));

            //step 1: initialize request and response object to be bubbled up from this method
            FetchTokenRequestType myRequest = null;
            FetchTokenResponseType myResponse = null;

            try
            {
                //step 2: populate request object 
                myRequest = new FetchTokenRequestType();
                myRequest.Version = eBayAPIVersion;
                myRequest.DetailLevel = new DetailLevelCodeType[1];
                // The session ID is copied as given, with no check for null or empty before the
                // call.
                myRequest.SessionID = sessionID;

                myApiResponse.ApiRequest = myRequest;

                eBayAPIInterfaceService eBayApi = PrepareCall(eBayAPICallName.FetchToken.ToString(), eBaySiteId);

                int retryCtr = 0;
                string errorMessage = null;
                while (retryCtr < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCtr++;
                    try
                    {
                        // The retry loop can send the same FetchToken request several times in a
                        // row when attempts fail.
                        myResponse = eBayApi.FetchToken(myRequest);
                        break;
                    }
                    catch (Exception myException)
                    {
                        errorMessage = myException.Message;
                        if (myException.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                }

                if (myResponse != null)
                {
                    myApiResponse.ApiResponse = myResponse;
                    ProcessApiResponse(myApiResponse);

                    string suffix = GetXMLLogFileName(eBaySiteId, myResponse.GetType().Name, myApiResponse.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, suffix);
                    LogManagerType.LogApiCallAsXML(LogManager, myResponse, suffix);
                }
                else
                {
                    myApiResponse.AddErrorMessage(errorMessage);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    // The failed-request log names the file with a false success flag, whatever
                    // the error was.
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, GetXMLLogFileName(eBaySiteId, myRequest.GetType().Name, false), errorMessage);
                }
            }
            catch (Exception myException)
            {
                if (myResponse != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myResponse, GetXMLLogFileName(eBaySiteId, myResponse.GetType().Name, myApiResponse.IsSuccessful()), myException.Message);
                }
                else if (myRequest != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, GetXMLLogFileName(eBaySiteId, myRequest.GetType().Name, false), myException.Message);
                }

                myApiResponse.AddExceptionMessage(myException);
                myException.Source = MessageSource.AppInterface.ToString();
                throw new Exception(myException.Message, myException);
            }
            finally
            {
                // Only logging happens here; the wrapper's performance data is left without a
                // total time.
                TimeSpan duration = StopWatchType.Stop(startMinute);
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", calledMethod, (duration.TotalSeconds.ToString() + " secs")));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", calledMethod));
            }

            return myApiResponse;
        }

        /// <summary>
        /// calls the GetUserPreferences Api
        /// </summary>
        /// <param name="eBaySiteId"></param>
        /// <returns></returns>
        public MyApiResponseType GetUserPreferences(SiteCodeType eBaySiteId)
        {
            // Asks for the full set of user preferences by switching on every Show flag the
            // request sets. It shares the retry, logging and rethrow pattern and stores the
            // elapsed time like the disputes, order and invoice calls.
            MyApiResponseType myApiResponse = new MyApiResponseType();
            myApiResponse.PerformanceDataObject.EntityName = EntityNameEnum.UserPreference;
            myApiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            string calledMethod = System.Reflection.MethodBase.GetCurrentMethod().Name;
            int startMinute = StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", calledMethod));

            //step 1: initialize request and response object to be bubbled up from this method
            GetUserPreferencesRequestType myRequest = null;
            GetUserPreferencesResponseType myResponse = null;

            try
            {
                //step 2: populate request object 
                myRequest = new GetUserPreferencesRequestType();
                myRequest.Version = eBayAPIVersion;
                myRequest.DetailLevel = new DetailLevelCodeType[1];
                // The wrapper holds a reference to the request, so the flags set on the lines
                // below are still part of what it holds and of what is sent.
                myApiResponse.ApiRequest = myRequest;

                // Each flag chooses one preference group to return. Where a flag has a Specified
                // partner, that partner must also be true, because XmlSerializer omits the value
                // otherwise and eBay would not receive that flag.
                myRequest.ShowBidderNoticePreferences = true;
                myRequest.ShowCombinedPaymentPreferences = true;
                myRequest.ShowDispatchCutoffTimePreferences = true;
                myRequest.ShowDispatchCutoffTimePreferencesSpecified = true;
                myRequest.ShoweBayPLUSPreference = true;
                myRequest.ShoweBayPLUSPreferenceSpecified = true;
                myRequest.ShowEmailShipmentTrackingNumberPreference = true;
                myRequest.ShowEmailShipmentTrackingNumberPreferenceSpecified = true;
                myRequest.ShowEndOfAuctionEmailPreferences = true;
                myRequest.ShowEndOfAuctionEmailPreferencesSpecified = true;
                myRequest.ShowGlobalShippingProgramListingPreference = true;
                myRequest.ShowGlobalShippingProgramListingPreferenceSpecified = true;
                myRequest.ShowGlobalShippingProgramPreference = true;
                myRequest.ShowGlobalShippingProgramPreferenceSpecified = true;
                myRequest.ShowOutOfStockControlPreference = true;
                myRequest.ShowOutOfStockControlPreferenceSpecified = true;
                myRequest.ShowOverrideGSPServiceWithIntlServicePreference = true;
                myRequest.ShowOverrideGSPServiceWithIntlServicePreferenceSpecified = true;
                myRequest.ShowPickupDropoffPreferences = true;
                myRequest.ShowPickupDropoffPreferencesSpecified = true;
                myRequest.ShowProStoresPreferences = true;
                myRequest.ShowProStoresPreferencesSpecified = true;
                myRequest.ShowPurchaseReminderEmailPreferences = true;
                myRequest.ShowPurchaseReminderEmailPreferencesSpecified = true;
                myRequest.ShowRequiredShipPhoneNumberPreference = true;
                myRequest.ShowRequiredShipPhoneNumberPreferenceSpecified = true;
                myRequest.ShowSellerExcludeShipToLocationPreference = true;
                myRequest.ShowSellerExcludeShipToLocationPreferenceSpecified = true;
                myRequest.ShowSellerFavoriteItemPreferences = true;
                myRequest.ShowSellerFavoriteItemPreferencesSpecified = true;
                myRequest.ShowSellerPaymentPreferences = true;
                myRequest.ShowSellerProfilePreferences = true;
                myRequest.ShowSellerProfilePreferences = true;
                myRequest.ShowSellerReturnPreferences = true;
                myRequest.ShowSellerReturnPreferencesSpecified = true;
                myRequest.ShowUnpaidItemAssistanceExclusionList = true;
                myRequest.ShowUnpaidItemAssistanceExclusionListSpecified = true;
                myRequest.ShowUnpaidItemAssistancePreference = true;
                myRequest.ShowUnpaidItemAssistancePreferenceSpecified = true;

                // The proxy is prepared only after every flag is set, so the request is complete
                // before any attempt is made.
                eBayAPIInterfaceService eBayApi = PrepareCall(eBayAPICallName.GetUserPreferences.ToString(), eBaySiteId);

                int retryCtr = 0;
                string errorMessage = null;
                while (retryCtr < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    retryCtr++;
                    try
                    {
                        myResponse = eBayApi.GetUserPreferences(myRequest);
                        break;
                    }
                    catch (Exception myException)
                    {
                        errorMessage = myException.Message;
                        if (myException.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(1000);
                        }
                    }
                }

                if (myResponse != null)
                {
                    myApiResponse.ApiResponse = myResponse;
                    ProcessApiResponse(myApiResponse);

                    // The suffix is built after ProcessApiResponse, so the success flag in the
                    // name matches the wrapper's state at logging time.
                    string suffix = GetXMLLogFileName(eBaySiteId, myResponse.GetType().Name, myApiResponse.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, suffix);
                    LogManagerType.LogApiCallAsXML(LogManager, myResponse, suffix);
                }
                else
                {
                    myApiResponse.AddErrorMessage(errorMessage);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, GetXMLLogFileName(eBaySiteId, myRequest.GetType().Name, false), errorMessage);
                }
            }
            catch (Exception myException)
            {
                if (myResponse != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myResponse, GetXMLLogFileName(eBaySiteId, myResponse.GetType().Name, myApiResponse.IsSuccessful()), myException.Message);
                }
                else if (myRequest != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, myRequest, GetXMLLogFileName(eBaySiteId, myRequest.GetType().Name, false), myException.Message);
                }

                myApiResponse.AddExceptionMessage(myException);
                myException.Source = MessageSource.AppInterface.ToString();
                // As in the other methods, the caller receives the wrapped exception, not
                // myApiResponse; the error text added to the wrapper just before stays on that
                // local object.
                throw new Exception(myException.Message, myException);
            }
            finally
            {
                // Elapsed time is stored on the performance data here as well as logged, and this
                // runs even when the catch rethrows.
                TimeSpan duration = StopWatchType.Stop(startMinute);
                myApiResponse.PerformanceDataObject.TotalExecutionTimeInMS = duration.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", calledMethod, (duration.TotalSeconds.ToString() + " secs")));
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", calledMethod));
            }

            return myApiResponse;
        }
    }
}
