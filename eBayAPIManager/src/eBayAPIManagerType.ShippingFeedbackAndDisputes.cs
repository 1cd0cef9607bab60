using System;
using System.ServiceModel;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.Data;
using eBayAPIManager.ebaySvc;
using System.Threading;
using Common.DataObject;
using Common;
using System.Collections.ObjectModel;
using System.Dynamic;

namespace eBayAPIManager
{
    /// <summary>
    /// Class for exposing methods for performing various activities on eBay.
    /// </summary>
    public partial class eBayAPIManagerType
    {
        /// <summary>
        /// Mark the order as shipped on eBay.
        /// </summary>
        /// <param name="eBaySiteId">eBay Site Id</param>
        /// <param name="drOrder">Order Data Row with valid values of OrderLineID, TransactionId and EBayItemID</param>
        /// <param name="shippedOn">Shipped On</param>
        /// <returns></returns>
        public MyApiResponseType MarkOrderAsShipped(SiteCodeType eBaySiteId, DataRow drOrder, DateTime shippedOn)
        {
            MyApiResponseType apiResponse = new MyApiResponseType();
            apiResponse.PerformanceDataObject.EntityName = EntityNameEnum.CommunicationULBuyerSellerOrderMarkedAsShipped;
            apiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
            // Only the OrderID column of drOrder is read. A DBNull or non-string value becomes
            // null through the "as" cast, both here and in the request.
            apiResponse.PerformanceDataObject.AddInput("OrderId", drOrder["OrderID"] as string);
            apiResponse.PerformanceDataObject.AddInput("ShippedOn", shippedOn.ToString());

            #region Performance Enablement code
            //Pickup the current method name for performance measurement
            string _methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            //Start stop watch to measure execution time of this method
            int _stopWatchId = StopWatchType.Start();
            //Log that we are starting this API call - this will allow us to calc # of calls per day, hourly call count etc.
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", _methodName));
            #endregion

            CompleteSaleRequestType completeSaleReq = null;
            CompleteSaleResponseType completeSaleRes = null;

            try
            {
                completeSaleReq = new CompleteSaleRequestType();
                completeSaleReq.Version = eBayAPIVersion;
                // required for xml formatting
                completeSaleReq.DetailLevel = new DetailLevelCodeType[] { new DetailLevelCodeType() };

                completeSaleReq.Shipment = new ShipmentType();
                // Value-type fields are serialized into the request XML only when their matching
                // Specified flag is true. Without these flags the shipped time and the shipped
                // state would be left out.
                completeSaleReq.Shipment.ShippedTime = shippedOn;
                completeSaleReq.Shipment.ShippedTimeSpecified = true;
                completeSaleReq.Shipped = true;
                completeSaleReq.ShippedSpecified = true;
                // The order is identified by OrderID alone. No line item or item ID is set on this
                // request.
                completeSaleReq.OrderID = drOrder["OrderID"] as string;

                apiResponse.ApiRequest = completeSaleReq;
                // The call name passed here must match the service method invoked below,
                // CompleteSale.
                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.CompleteSale.ToString(), eBaySiteId, 0, null);

                int attemptNumber = 0;
                string errorMessage = null;
                // This loop makes a single attempt, because attemptNumber reaches 1 on the first
                // pass. Raising the bound turns it into a retry loop that pauses one second
                // between attempts.
                while (attemptNumber < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    attemptNumber++;
                    try
                    {
                        completeSaleRes = service.CompleteSale(completeSaleReq);
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Keep the last failure text. If no response arrives, it becomes the error
                        // reported on apiResponse.
                        errorMessage = ex.Message;
                        // No point in continuing with retries. There is no API Hit sent to eBay and we don't want to exceed the no. of hits per day on server-side/client-side.
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        // With a single attempt, this one-second pause still runs after any
                        // failure that is not the usage limit, and it delays the return to the
                        // caller.
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                // A null response means every attempt threw. In that case the failure is stored on
                // apiResponse and is not rethrown, so callers must inspect apiResponse rather than
                // rely on an exception.
                if (completeSaleRes != null)
                {
                    apiResponse.ApiResponse = completeSaleRes;
                    // ProcessApiResponse runs before the log file name is built, because the name
                    // depends on IsSuccessful(), which reads the processed result.
                    ProcessApiResponse(apiResponse);

                    //Needed for logging due to dynamic nature of eBay calls
                    string xmlLogFileName = GetXMLLogFileName(eBaySiteId, completeSaleRes.GetType().Name, apiResponse.IsSuccessful());


                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, completeSaleReq, xmlLogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, completeSaleRes, xmlLogFileName);
                    #endregion
                }
                else
                {
                    // This is the path for a call that failed without a response. It returns
                    // normally, with errorMessage as the only trace, and logs the request under a
                    // failure file name derived from the request type.
                    apiResponse.AddErrorMessage(errorMessage);

                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, completeSaleReq, GetXMLLogFileName(eBaySiteId, completeSaleReq.GetType().Name, false), errorMessage);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // A non-null response here means the call itself returned, and the exception came
                // afterwards from ProcessApiResponse or from logging. So the response, not the
                // request, is logged with the exception text.
                if (completeSaleRes != null)
                {
                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, completeSaleRes, GetXMLLogFileName(eBaySiteId, completeSaleRes.GetType().Name, apiResponse.IsSuccessful()), ex.Message);
                    #endregion
                }
                else if (completeSaleReq != null)
                {
                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, completeSaleReq, GetXMLLogFileName(eBaySiteId, completeSaleReq.GetType().Name, false), ex.Message);
                    #endregion
                }
                // The exception is recorded on apiResponse, but that object is never returned on
                // this path. The caller only receives the wrapping exception below.
                apiResponse.AddExceptionMessage(ex);
                // Source is set on the caught exception, which becomes the InnerException of the
                // rethrown one. The outer exception carries only the message.
                ex.Source = MessageSource.EBayAPIManager.ToString();
                // The finally block still stops the stopwatch and sets the execution time before
                // this exception leaves the method.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                #region Performance Enablement code
                //Stop the stop watch
                TimeSpan totalTimeSpanMeasured = StopWatchType.Stop(_stopWatchId);
                //Set the execution time for the time span measured
                apiResponse.PerformanceDataObject.TotalExecutionTimeInMS = totalTimeSpanMeasured.TotalMilliseconds;

                //Tag the execution details with this method call
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", _methodName, totalTimeSpanMeasured.TotalSeconds.ToString() + " secs"));
                //Log that we have completed the processing of this method
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", _methodName));
                #endregion
            }
            return apiResponse;
        }

        /// <summary>
        /// Add Tracking Number(s) on eBay.
        /// </summary>
        /// <param name="eBaySiteId">eBay Site Id</param>
        /// <param name="orderLineItemID">Order Line Item ID</param>
        /// <param name="shipmentTrackingNumbers">Collection of Shipment Tracking Numbers</param>
        /// <param name="shippingCarriersUsed">Collection of Shipment Carriers</param>
        /// <returns></returns>
        public MyApiResponseType AddShipmentTrackingDetails(SiteCodeType eBaySiteId, string orderLineItemID, Collection<string> shipmentTrackingNumbers, Collection<string> shippingCarriersUsed)
        {
            MyApiResponseType apiResponse = new MyApiResponseType();
            apiResponse.PerformanceDataObject.EntityName = EntityNameEnum.CommunicationULSellerInitiatedTrackingNumbersUpdated;
            apiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
            apiResponse.PerformanceDataObject.AddInput("OrderLineItemID", orderLineItemID);
            // The tracking numbers and carriers are recorded as CSV inputs before the try block.
            // Anything thrown here is not caught or logged by the handlers below.
            apiResponse.PerformanceDataObject.AddInput("ShipmentTrackingNumber", UtilsType.StringCollectionToCSV(shipmentTrackingNumbers, true));
            apiResponse.PerformanceDataObject.AddInput("ShippingCarrierUsed", UtilsType.StringCollectionToCSV(shippingCarriersUsed, true));

            #region Performance Enablement code
            //Pickup the current method name for performance measurement
            string _methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            //Start stop watch to measure execution time of this method
            int _stopWatchId = StopWatchType.Start();
            //Log that we are starting this API call - this will allow us to calc # of calls per day, hourly call count etc.
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", _methodName));
            #endregion

            CompleteSaleRequestType completeSaleReq = null;
            CompleteSaleResponseType completeSaleRes = null;

            try
            {
                completeSaleReq = new CompleteSaleRequestType();
                completeSaleReq.Version = eBayAPIVersion;
                // required for xml formatting
                completeSaleReq.DetailLevel = new DetailLevelCodeType[] { new DetailLevelCodeType() };
                // This request targets a single order line item, unlike MarkOrderAsShipped, which
                // uses OrderID. No Shipped flag is set here, so only the tracking details are
                // sent.
                completeSaleReq.OrderLineItemID = orderLineItemID;

                completeSaleReq.Shipment = new ShipmentType();
                // The array length follows the tracking-number count. An empty collection sends an
                // empty tracking list.
                completeSaleReq.Shipment.ShipmentTrackingDetails = new ShipmentTrackingDetailsType[shipmentTrackingNumbers.Count];
                for (int i = 0; i < shipmentTrackingNumbers.Count; i++)
                {
                    completeSaleReq.Shipment.ShipmentTrackingDetails[i] = new ShipmentTrackingDetailsType();
                    completeSaleReq.Shipment.ShipmentTrackingDetails[i].ShipmentTrackingNumber = shipmentTrackingNumbers[i];
                    // Carriers are paired with tracking numbers by index, so shippingCarriersUsed
                    // needs at least as many entries as shipmentTrackingNumbers. A shorter carrier
                    // list throws ArgumentOutOfRangeException, which reaches the outer catch
                    // before any call is made, and extra carriers are ignored.
                    completeSaleReq.Shipment.ShipmentTrackingDetails[i].ShippingCarrierUsed = shippingCarriersUsed[i];
                }

                apiResponse.ApiRequest = completeSaleReq;
                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.CompleteSale.ToString(), eBaySiteId, 0, null);

                int attemptNumber = 0;
                string errorMessage = null;
                // This loop makes a single attempt, because attemptNumber reaches 1 on the first
                // pass.
                while (attemptNumber < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    attemptNumber++;
                    try
                    {
                        completeSaleRes = service.CompleteSale(completeSaleReq);
                        break;
                    }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                        // No point in continuing with retries. There is no API Hit sent to eBay and we don't want to exceed the no. of hits per day on server-side/client-side.
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        // With a single attempt, this pause only delays returning after a failed
                        // call.
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                // A null response means the call threw. The error is reported on apiResponse and
                // is not rethrown.
                if (completeSaleRes != null)
                {
                    apiResponse.ApiResponse = completeSaleRes;
                    ProcessApiResponse(apiResponse);

                    //Needed for logging due to dynamic nature of eBay calls
                    string xmlLogFileName = GetXMLLogFileName(eBaySiteId, completeSaleRes.GetType().Name, apiResponse.IsSuccessful());


                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, completeSaleReq, xmlLogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, completeSaleRes, xmlLogFileName);
                    #endregion
                }
                else
                {
                    apiResponse.AddErrorMessage(errorMessage);

                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, completeSaleReq, GetXMLLogFileName(eBaySiteId, completeSaleReq.GetType().Name, false), errorMessage);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // A non-null response here means the failure happened after the call returned.
                if (completeSaleRes != null)
                {
                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, completeSaleRes, GetXMLLogFileName(eBaySiteId, completeSaleRes.GetType().Name, apiResponse.IsSuccessful()), ex.Message);
                    #endregion
                }
                else if (completeSaleReq != null)
                {
                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, completeSaleReq, GetXMLLogFileName(eBaySiteId, completeSaleReq.GetType().Name, false), ex.Message);
                    #endregion
                }
                apiResponse.AddExceptionMessage(ex);
                ex.Source = MessageSource.EBayAPIManager.ToString();
                // The finally block records the timing before this wrapped exception propagates.
                // apiResponse is not returned.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                #region Performance Enablement code
                //Stop the stop watch
                TimeSpan totalTimeSpanMeasured = StopWatchType.Stop(_stopWatchId);
                //Set the execution time for the time span measured
                apiResponse.PerformanceDataObject.TotalExecutionTimeInMS = totalTimeSpanMeasured.TotalMilliseconds;

                //Tag the execution details with this method call
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", _methodName, totalTimeSpanMeasured.TotalSeconds.ToString() + " secs"));
                //Log that we have completed the processing of this method
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", _methodName));
                #endregion
            }
            return apiResponse;
        }

        /// <summary>
        /// Leave feedback with a comment.
        /// </summary>
        /// <param name="eBaySiteId">eBay Site Id</param>
        /// <param name="buyerUserID">Buyer UserID. Target user for whom the comment is being left.</param>
        /// <param name="itemID">Item ID</param>
        /// <param name="transactionID">Transaction ID</param>
        /// <param name="commentText">Comment</param>
        /// <param name="commentType">commentType - Positive, Neutral, Negative</param>
        /// <returns></returns>
        public MyApiResponseType LeaveFeedbackForTransaction(SiteCodeType eBaySiteId, string buyerUserID, string itemID, string transactionID, string commentText, CommentTypeCodeType commentType)
        {
            MyApiResponseType apiResponse = new MyApiResponseType();
            apiResponse.PerformanceDataObject.EntityName = EntityNameEnum.CommunicationULSellerLeftFeedBackOnBuyer;
            apiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
            apiResponse.PerformanceDataObject.AddInput("ItemID", itemID);
            apiResponse.PerformanceDataObject.AddInput("TransactionID", transactionID);
            apiResponse.PerformanceDataObject.AddInput("BuyerUserID", buyerUserID);
            // The full comment text is recorded among the performance inputs.
            apiResponse.PerformanceDataObject.AddInput("CommentText", commentText);
            apiResponse.PerformanceDataObject.AddInput("CommentType", commentType.ToString());

            #region Performance Enablement code
            //Pickup the current method name for performance measurement
            string _methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            //Start stop watch to measure execution time of this method
            int _stopWatchId = StopWatchType.Start();
            //Log that we are starting this API call - this will allow us to calc # of calls per day, hourly call count etc.
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", _methodName));
            #endregion

            LeaveFeedbackRequestType leaveFeedbackReq = null;
            LeaveFeedbackResponseType leaveFeedbackRes = null;
            try
            {
                leaveFeedbackReq = new LeaveFeedbackRequestType();
                leaveFeedbackReq.Version = eBayAPIVersion;
                // required for xml formatting
                leaveFeedbackReq.DetailLevel = new DetailLevelCodeType[] { new DetailLevelCodeType() };

                leaveFeedbackReq.CommentText = commentText;
                leaveFeedbackReq.CommentType = commentType;
                // Without CommentTypeSpecified, the enum CommentType would be left out of the
                // serialized request.
                leaveFeedbackReq.CommentTypeSpecified = true;
                leaveFeedbackReq.ItemID = itemID;
                leaveFeedbackReq.TransactionID = transactionID;
                // TargetUser is the buyer receiving the feedback. ItemID and TransactionID
                // identify the sale it refers to.
                leaveFeedbackReq.TargetUser = buyerUserID;

                apiResponse.ApiRequest = leaveFeedbackReq;
                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.LeaveFeedback.ToString(), eBaySiteId, 0, null);

                int attemptNumber = 0;
                string errorMessage = null;
                // This loop makes a single attempt, because attemptNumber reaches 1 on the first
                // pass.
                while (attemptNumber < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    attemptNumber++;
                    try
                    {
                        leaveFeedbackRes = service.LeaveFeedback(leaveFeedbackReq);
                        break;
                    }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                        // No point in continuing with retries. There is no API Hit sent to eBay and we don't want to exceed the no. of hits per day on server-side/client-side.
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                // A null response means the call threw. The error is reported on apiResponse and
                // is not rethrown.
                if (leaveFeedbackRes != null)
                {
                    apiResponse.ApiResponse = leaveFeedbackRes;
                    ProcessApiResponse(apiResponse);

                    //Needed for logging due to dynamic nature of eBay calls
                    string xmlLogFileName = GetXMLLogFileName(eBaySiteId, leaveFeedbackRes.GetType().Name, apiResponse.IsSuccessful());


                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, leaveFeedbackReq, xmlLogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, leaveFeedbackRes, xmlLogFileName);
                    #endregion
                }
                else
                {
                    apiResponse.AddErrorMessage(errorMessage);

                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, leaveFeedbackReq, GetXMLLogFileName(eBaySiteId, leaveFeedbackReq.GetType().Name, false), errorMessage);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // A non-null response here means the failure happened after the call returned.
                if (leaveFeedbackRes != null)
                {
                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, leaveFeedbackRes, GetXMLLogFileName(eBaySiteId, leaveFeedbackRes.GetType().Name, apiResponse.IsSuccessful()), ex.Message);
                    #endregion
                }
                else if (leaveFeedbackReq != null)
                {
                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, leaveFeedbackReq, GetXMLLogFileName(eBaySiteId, leaveFeedbackReq.GetType().Name, false), ex.Message);
                    #endregion
                }
                apiResponse.AddExceptionMessage(ex);
                ex.Source = MessageSource.EBayAPIManager.ToString();
                // The finally block records the timing before this wrapped exception propagates.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                #region Performance Enablement code
                //Stop the stop watch
                TimeSpan totalTimeSpanMeasured = StopWatchType.Stop(_stopWatchId);
                //Set the execution time for the time span measured
                apiResponse.PerformanceDataObject.TotalExecutionTimeInMS = totalTimeSpanMeasured.TotalMilliseconds;

                //Tag the execution details with this method call
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", _methodName, totalTimeSpanMeasured.TotalSeconds.ToString() + " secs"));
                //Log that we have completed the processing of this method
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", _methodName));
                #endregion
            }
            return apiResponse;
        }

        /// <summary>
        /// Gets Feedback Left By Others for Me
        /// </summary>
        /// <param name="eBaySiteId"></param>
        /// <returns></returns>
        public MyApiResponseType GetFeedbackLeftByOthersForMe(SiteCodeType eBaySiteId)
        {
            MyApiResponseType apiResponse = new MyApiResponseType();
            // This uses the same entity name as GetFeedbackLeftByMeForOthers, so the two calls are
            // distinguished in the performance data only by the method name.
            apiResponse.PerformanceDataObject.EntityName = EntityNameEnum.CommunicationULBuyerSellerLeftFeedBack;
            apiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            #region Performance Enablement code
            //Pickup the current method name for performance measurement
            string _methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            //Start stop watch to measure execution time of this method
            int _stopWatchId = StopWatchType.Start();
            //Log that we are starting this API call - this will allow us to calc # of calls per day, hourly call count etc.
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", _methodName));
            #endregion

            GetFeedbackRequestType getFeedbackReq = null;
            GetFeedbackResponseType getFeedbackRes = null;

            try
            {
                getFeedbackReq = new GetFeedbackRequestType();
                // FeedbackReceived selects feedback left for this account. The setting is sent
                // only because FeedbackTypeSpecified is true.
                getFeedbackReq.FeedbackType = FeedbackTypeCodeType.FeedbackReceived;
                getFeedbackReq.FeedbackTypeSpecified = true;
                getFeedbackReq.Version = eBayAPIVersion;
                // required for xml formatting
                getFeedbackReq.DetailLevel = new DetailLevelCodeType[] { new DetailLevelCodeType() };

                apiResponse.ApiRequest = getFeedbackReq;
                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.GetFeedback.ToString(), eBaySiteId, 0, null);

                int attemptNumber = 0;
                string errorMessage = null;
                // This loop makes a single attempt, because attemptNumber reaches 1 on the first
                // pass.
                while (attemptNumber < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    attemptNumber++;
                    try
                    {
                        getFeedbackRes = service.GetFeedback(getFeedbackReq);
                        break;
                    }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                        // No point in continuing with retries. There is no API Hit sent to eBay and we don't want to exceed the no. of hits per day on server-side/client-side.
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                // A null response means the call threw. The error is reported on apiResponse and
                // is not rethrown.
                if (getFeedbackRes != null)
                {
                    apiResponse.ApiResponse = getFeedbackRes;
                    ProcessApiResponse(apiResponse);

                    //Needed for logging due to dynamic nature of eBay calls
                    string xmlLogFileName = GetXMLLogFileName(eBaySiteId, getFeedbackRes.GetType().Name, apiResponse.IsSuccessful());


                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, getFeedbackReq, xmlLogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, getFeedbackRes, xmlLogFileName);
                    #endregion
                }
                else
                {
                    apiResponse.AddErrorMessage(errorMessage);

                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, getFeedbackReq, GetXMLLogFileName(eBaySiteId, getFeedbackReq.GetType().Name, false), errorMessage);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // A non-null response here means the failure happened after the call returned.
                if (getFeedbackRes != null)
                {
                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, getFeedbackRes, GetXMLLogFileName(eBaySiteId, getFeedbackRes.GetType().Name, apiResponse.IsSuccessful()), ex.Message);
                    #endregion
                }
                else if (getFeedbackReq != null)
                {
                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, getFeedbackReq, GetXMLLogFileName(eBaySiteId, getFeedbackReq.GetType().Name, false), ex.Message);
                    #endregion
                }
                apiResponse.AddExceptionMessage(ex);
                ex.Source = MessageSource.EBayAPIManager.ToString();
                // The finally block records the timing before this wrapped exception propagates.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                #region Performance Enablement code
                //Stop the stop watch
                TimeSpan totalTimeSpanMeasured = StopWatchType.Stop(_stopWatchId);
                //Set the execution time for the time span measured
                apiResponse.PerformanceDataObject.TotalExecutionTimeInMS = totalTimeSpanMeasured.TotalMilliseconds;

                //Tag the execution details with this method call
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", _methodName, totalTimeSpanMeasured.TotalSeconds.ToString() + " secs"));
                //Log that we have completed the processing of this method
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", _methodName));
                #endregion
            }
            return apiResponse;
        }

        /// <summary>
        /// Gets Feedback left by Me for Others.
        /// </summary>
        /// <param name="eBaySiteId"></param>
        /// <returns></returns>
        public MyApiResponseType GetFeedbackLeftByMeForOthers(SiteCodeType eBaySiteId)
        {
            MyApiResponseType apiResponse = new MyApiResponseType();
            apiResponse.PerformanceDataObject.EntityName = EntityNameEnum.CommunicationULBuyerSellerLeftFeedBack;
            apiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());

            #region Performance Enablement code
            //Pickup the current method name for performance measurement
            string _methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            //Start stop watch to measure execution time of this method
            int _stopWatchId = StopWatchType.Start();
            //Log that we are starting this API call - this will allow us to calc # of calls per day, hourly call count etc.
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", _methodName));
            #endregion

            GetFeedbackRequestType getFeedbackReq = null;
            GetFeedbackResponseType getFeedbackRes = null;

            try
            {
                getFeedbackReq = new GetFeedbackRequestType();
                // FeedbackLeft selects feedback this account has given. This is the only request
                // field that differs from GetFeedbackLeftByOthersForMe.
                getFeedbackReq.FeedbackType = FeedbackTypeCodeType.FeedbackLeft;
                getFeedbackReq.FeedbackTypeSpecified = true;
                getFeedbackReq.Version = eBayAPIVersion;
                // required for xml formatting
                getFeedbackReq.DetailLevel = new DetailLevelCodeType[] { new DetailLevelCodeType() };

                apiResponse.ApiRequest = getFeedbackReq;
                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.GetFeedback.ToString(), eBaySiteId, 0, null);

                int attemptNumber = 0;
                string errorMessage = null;
                // This loop makes a single attempt, because attemptNumber reaches 1 on the first
                // pass.
                while (attemptNumber < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    attemptNumber++;
                    try
                    {
                        getFeedbackRes = service.GetFeedback(getFeedbackReq);
                        break;
                    }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                        // No point in continuing with retries. There is no API Hit sent to eBay and we don't want to exceed the no. of hits per day on server-side/client-side.
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                // A null response means the call threw. The error is reported on apiResponse and
                // is not rethrown.
                if (getFeedbackRes != null)
                {
                    apiResponse.ApiResponse = getFeedbackRes;
                    ProcessApiResponse(apiResponse);

                    //Needed for logging due to dynamic nature of eBay calls
                    string xmlLogFileName = GetXMLLogFileName(eBaySiteId, getFeedbackRes.GetType().Name, apiResponse.IsSuccessful());


                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, getFeedbackReq, xmlLogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, getFeedbackRes, xmlLogFileName);
                    #endregion
                }
                else
                {
                    apiResponse.AddErrorMessage(errorMessage);

                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, getFeedbackReq, GetXMLLogFileName(eBaySiteId, getFeedbackReq.GetType().Name, false), errorMessage);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // A non-null response here means the failure happened after the call returned.
                if (getFeedbackRes != null)
                {
                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, getFeedbackRes, GetXMLLogFileName(eBaySiteId, getFeedbackRes.GetType().Name, apiResponse.IsSuccessful()), ex.Message);
                    #endregion
                }
                else if (getFeedbackReq != null)
                {
                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, getFeedbackReq, GetXMLLogFileName(eBaySiteId, getFeedbackReq.GetType().Name, false), ex.Message);
                    #endregion
                }
                apiResponse.AddExceptionMessage(ex);
                ex.Source = MessageSource.EBayAPIManager.ToString();
                // The finally block records the timing before this wrapped exception propagates.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                #region Performance Enablement code
                //Stop the stop watch
                TimeSpan totalTimeSpanMeasured = StopWatchType.Stop(_stopWatchId);
                //Set the execution time for the time span measured
                apiResponse.PerformanceDataObject.TotalExecutionTimeInMS = totalTimeSpanMeasured.TotalMilliseconds;

                //Tag the execution details with this method call
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", _methodName, totalTimeSpanMeasured.TotalSeconds.ToString() + " secs"));
                //Log that we have completed the processing of this method
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", _methodName));
                #endregion
            }
            return apiResponse;
        }

        /// <summary>
        /// Creates a dispute against a transaction line item in eBay.
        /// </summary>
        /// <param name="eBaySiteId">eBay Site Id</param>
        /// <param name="orderLineItemID">Value for OrderLineItemID</param>
        /// <param name="disputeExplanation">eBay Dispute Explanation Code</param>
        /// <param name="disputeReason">eBay Dispute Reason Code</param>
        /// <returns></returns>
        public MyApiResponseType AddDispute(SiteCodeType eBaySiteId, string orderLineItemID, DisputeExplanationCodeType disputeExplanation, DisputeReasonCodeType disputeReason)
        {
            MyApiResponseType apiResponse = new MyApiResponseType();
            apiResponse.PerformanceDataObject.EntityName = EntityNameEnum.CommunicationULPaymentAddDispute;
            apiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
            apiResponse.PerformanceDataObject.AddInput("OrderLineItemID", orderLineItemID);
            // These input keys contain spaces, unlike the keys used in the other methods.
            apiResponse.PerformanceDataObject.AddInput("Dispute Explanation", disputeExplanation.ToString());
            apiResponse.PerformanceDataObject.AddInput("Dispute Reason", disputeReason.ToString());

            #region Performance Enablement code
            //Pickup the current method name for performance measurement
            string _methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            //Start stop watch to measure execution time of this method
            int _stopWatchId = StopWatchType.Start();
            //Log that we are starting this API call - this will allow us to calc # of calls per day, hourly call count etc.
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", _methodName));
            #endregion

            AddDisputeRequestType addDisputeRequest = null;
            AddDisputeResponseType addDisputeResponse = null;

            try
            {
                addDisputeRequest = new AddDisputeRequestType();
                addDisputeRequest.Version = eBayAPIVersion;
                // required for xml formatting
                addDisputeRequest.DetailLevel = new DetailLevelCodeType[] { new DetailLevelCodeType() };

                addDisputeRequest.OrderLineItemID = orderLineItemID;
                addDisputeRequest.DisputeExplanation = disputeExplanation;
                // Both dispute enums need their Specified flags, or the explanation and the reason
                // are left out of the request XML.
                addDisputeRequest.DisputeExplanationSpecified = true;
                addDisputeRequest.DisputeReason = disputeReason;
                addDisputeRequest.DisputeReasonSpecified = true;

                apiResponse.ApiRequest = addDisputeRequest;
                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.AddDispute.ToString(), eBaySiteId, 0, null);

                int attemptNumber = 0;
                string errorMessage = null;
                // This loop makes a single attempt, because attemptNumber reaches 1 on the first
                // pass.
                while (attemptNumber < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    attemptNumber++;
                    try
                    {
                        addDisputeResponse = service.AddDispute(addDisputeRequest);
                        break;
                    }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                        // No point in continuing with retries. There is no API Hit sent to eBay and we don't want to exceed the no. of hits per day on server-side/client-side.
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                // A null response means the call threw. The error is reported on apiResponse and
                // is not rethrown.
                if (addDisputeResponse != null)
                {
                    apiResponse.ApiResponse = addDisputeResponse;
                    ProcessApiResponse(apiResponse);

                    //Needed for logging due to dynamic nature of eBay calls
                    string xmlLogFileName = GetXMLLogFileName(eBaySiteId, addDisputeResponse.GetType().Name, apiResponse.IsSuccessful());


                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, addDisputeRequest, xmlLogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, addDisputeResponse, xmlLogFileName);
                    #endregion
                }
                else
                {
                    apiResponse.AddErrorMessage(errorMessage);

                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, addDisputeRequest, GetXMLLogFileName(eBaySiteId, addDisputeRequest.GetType().Name, false), errorMessage);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // A non-null response here means the failure happened after the call returned.
                if (addDisputeResponse != null)
                {
                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, addDisputeResponse, GetXMLLogFileName(eBaySiteId, addDisputeResponse.GetType().Name, apiResponse.IsSuccessful()), ex.Message);
                    #endregion
                }
                else if (addDisputeRequest != null)
                {
                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, addDisputeRequest, GetXMLLogFileName(eBaySiteId, addDisputeRequest.GetType().Name, false), ex.Message);
                    #endregion
                }
                apiResponse.AddExceptionMessage(ex);
                ex.Source = MessageSource.EBayAPIManager.ToString();
                // The finally block records the timing before this wrapped exception propagates.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                #region Performance Enablement code
                //Stop the stop watch
                TimeSpan totalTimeSpanMeasured = StopWatchType.Stop(_stopWatchId);
                //Set the execution time for the time span measured
                apiResponse.PerformanceDataObject.TotalExecutionTimeInMS = totalTimeSpanMeasured.TotalMilliseconds;

                //Tag the execution details with this method call
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", _methodName, totalTimeSpanMeasured.TotalSeconds.ToString() + " secs"));
                //Log that we have completed the processing of this method
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", _methodName));
                #endregion
            }
            return apiResponse;
        }

        /// <summary>
        /// Gets details for a specific dispute.
        /// </summary>
        /// <param name="eBaySiteId">eBay Site Id</param>
        /// <param name="disputeID">eBay Dispute ID</param>
        /// <returns></returns>
        public MyApiResponseType GetDispute(SiteCodeType eBaySiteId, string disputeID)
        {
            MyApiResponseType apiResponse = new MyApiResponseType();
            apiResponse.PerformanceDataObject.EntityName = EntityNameEnum.CommunicationULPaymentGetDispute;
            apiResponse.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
            apiResponse.PerformanceDataObject.AddInput("Dispute ID", disputeID);

            #region Performance Enablement code
            //Pickup the current method name for performance measurement
            string _methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            //Start stop watch to measure execution time of this method
            int _stopWatchId = StopWatchType.Start();
            //Log that we are starting this API call - this will allow us to calc # of calls per day, hourly call count etc.
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", _methodName));
            #endregion

            GetDisputeRequestType getDisputeRequest = null;
            GetDisputeResponseType getDisputeResponse = null;

            try
            {
                getDisputeRequest = new GetDisputeRequestType();
                getDisputeRequest.Version = eBayAPIVersion;
                // required for xml formatting
                getDisputeRequest.DetailLevel = new DetailLevelCodeType[] { new DetailLevelCodeType() };

                // The dispute is looked up by DisputeID alone. No other filter is sent.
                getDisputeRequest.DisputeID = disputeID;

                apiResponse.ApiRequest = getDisputeRequest;
                eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.GetDispute.ToString(), eBaySiteId, 0, null);

                int attemptNumber = 0;
                string errorMessage = null;
                // This loop makes a single attempt, because attemptNumber reaches 1 on the first
                // pass.
                while (attemptNumber < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    attemptNumber++;
                    try
                    {
                        getDisputeResponse = service.GetDispute(getDisputeRequest);
                        break;
                    }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                        // No point in continuing with retries. There is no API Hit sent to eBay and we don't want to exceed the no. of hits per day on server-side/client-side.
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        System.Threading.Thread.Sleep(1000);
                    }
                }

                // A null response means the call threw. The error is reported on apiResponse and
                // is not rethrown.
                if (getDisputeResponse != null)
                {
                    apiResponse.ApiResponse = getDisputeResponse;
                    ProcessApiResponse(apiResponse);

                    //Needed for logging due to dynamic nature of eBay calls
                    string xmlLogFileName = GetXMLLogFileName(eBaySiteId, getDisputeResponse.GetType().Name, apiResponse.IsSuccessful());


                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, getDisputeRequest, xmlLogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, getDisputeResponse, xmlLogFileName);
                    #endregion
                }
                else
                {
                    apiResponse.AddErrorMessage(errorMessage);

                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, getDisputeRequest, GetXMLLogFileName(eBaySiteId, getDisputeRequest.GetType().Name, false), errorMessage);
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // A non-null response here means the failure happened after the call returned.
                if (getDisputeResponse != null)
                {
                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, getDisputeResponse, GetXMLLogFileName(eBaySiteId, getDisputeResponse.GetType().Name, apiResponse.IsSuccessful()), ex.Message);
                    #endregion
                }
                else if (getDisputeRequest != null)
                {
                    #region Performance Enablement code
                    //Log that this API call is ending - this will allow us to calc # of calls per day, hourly call count etc.
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    //Log the api call xml - only if turned on in web.config
                    LogManagerType.LogApiCallAsXML(LogManager, getDisputeRequest, GetXMLLogFileName(eBaySiteId, getDisputeRequest.GetType().Name, false), ex.Message);
                    #endregion
                }
                apiResponse.AddExceptionMessage(ex);
                ex.Source = MessageSource.EBayAPIManager.ToString();
                // The finally block records the timing before this wrapped exception propagates.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                #region Performance Enablement code
                //Stop the stop watch
                TimeSpan totalTimeSpanMeasured = StopWatchType.Stop(_stopWatchId);
                //Set the execution time for the time span measured
                apiResponse.PerformanceDataObject.TotalExecutionTimeInMS = totalTimeSpanMeasured.TotalMilliseconds;

                //Tag the execution details with this method call
                LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}.", _methodName, totalTimeSpanMeasured.TotalSeconds.ToString() + " secs"));
                //Log that we have completed the processing of this method
                LogManagerType.LogAPICalls(LogManager, string.Format("Method End executing: {0}.", _methodName));
                #endregion
            }
            return apiResponse;
        }
    }
}
