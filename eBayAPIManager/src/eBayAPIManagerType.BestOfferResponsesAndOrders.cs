/*
 * Wraps five eBay Trading API calls: answering a best offer, fetching orders, fetching an order's
 * transactions, fetching an item's transactions, and revising an order's checkout status. Every
 * method follows the same pattern. It records its inputs on a new MyApiResponseType, starts a
 * stopwatch slot, builds the request and gets a service from PrepareCall, then calls the service
 * inside a retry loop. A returned response goes through ProcessApiResponse, and the request and
 * response are logged as XML to a shared file name. Any other exception is logged, recorded on the
 * response and rethrown wrapped, and a finally block always stores the elapsed time.
 */
using System;
using System.Data;
using System.Reflection;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Reflection;
using System.Threading;
using Common;
using Common.DataObject;
using System.ServiceModel;
using System.ServiceModel.Channels;
using eBayAPIManager.ebaySvc;

namespace eBayAPIManager
{
    public partial class eBayAPIManagerType
    {
        #region Response to Best Offers

        /// <summary>
        /// Sends false as toAccept, so the request takes the decline branch; the four counter-offer
        /// arguments are null and that branch never reads them.
        /// </summary>
        public MyApiResponseType DeclineBestOffer(SiteCodeType eBaySiteId, string itemID, string bestOfferID)
        {
            return AcceptOrDeclineBestOffer(eBaySiteId, itemID, bestOfferID, false, null, null, null, null);
        }
		
		/// <summary>
		/// A null toAccept means counter offer. In that case currencyID, counterOfferPrice and
		/// counterOfferQuantity must all have values, or their .Value throws
		/// InvalidOperationException inside the try; the outer catch then logs the half-built
		/// request and rethrows it wrapped.
		/// </summary>
		public MyApiResponseType AcceptOrDeclineBestOffer(SiteCodeType eBaySiteId,
		                                                  string itemID,
		                                                  string bestOfferID, 
		                                                 bool? toAccept,
		                                                 CurrencyCodeType? currencyID,
		                                                 double? counterOfferPrice,
		                                                 int? counterOfferQuantity,
		                                                  string sellerResponse
		                                                 )
		{			
		
			MyApiResponseType response = new MyApiResponseType();
			
			response.PerformanceDataObject.EntityName = EntityNameEnum.BestOffer;
			response.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
			response.PerformanceDataObject.AddInput("Item ID", itemID);
			response.PerformanceDataObject.AddInput("BestOfferID", bestOfferID);
			// Mirrors the branch chosen below: null records "Counter", true "Accept", false
			// "Decline".
			response.PerformanceDataObject.AddInput("Accept, Decline or Counter", toAccept != null ? (toAccept.Value ? "Accept" : "Decline") : "Counter");
			
			
			// The method name found by reflection is used only in the start, duration and end log
			// lines.
			string strCurrentMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
			// The returned index identifies this timing slot, and StopWatchType.Stop in the
			// finally block must receive the same index.
			int intStartIndex = StopWatchType.Start();
			LogManagerType.LogAPICalls(LogManager, string.Format(@"Method Start executing: {0}." , strCurrentMethodName));

       
	         // Declared outside the try so the outer catch can tell whether a response arrived,
	         // only a request was built, or neither.
	         RespondToBestOfferRequestType   apiRequest = null;
			 RespondToBestOfferResponseType apiResponse = null;
	
            try
            {
               apiRequest = new RespondToBestOfferRequestType();
                apiRequest.Version = eBayAPIVersion;
                apiRequest.DetailLevel = new DetailLevelCodeType[] { DetailLevelCodeType.ReturnAll };
				// The API takes an array of offer IDs; this call always answers exactly one.
				apiRequest.BestOfferID=  new string[] { bestOfferID };				
				apiRequest.ItemID=  itemID;
				if (toAccept != null)
				{
					if (toAccept.Value)
						apiRequest.Action = BestOfferActionCodeType.Accept;
					else
						apiRequest.Action = BestOfferActionCodeType.Decline;
				}
				else
				{
					apiRequest.Action = BestOfferActionCodeType.Counter;
					apiRequest.CounterOfferPrice = new AmountType();
					apiRequest.CounterOfferPrice.currencyID = currencyID.Value;
					apiRequest.CounterOfferPrice.Value = counterOfferPrice.Value;
					apiRequest.CounterOfferQuantity = counterOfferQuantity.Value;
					// XmlSerializer writes a value-type member only when its matching Specified
					// flag is true, so without this line the quantity would be left out of the
					// request.
					apiRequest.CounterOfferQuantitySpecified = true;
					apiRequest.SellerResponse = sellerResponse;
				}
				
				// Set after both branches, so the action is sent whichever of accept, decline or
				// counter was chosen.
				apiRequest.ActionSpecified = true;
				// Stored before the call so the response object carries the request even when
				// every attempt fails.
				response.ApiRequest = apiRequest;
			
				
			

			
				eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.RespondToBestOffer.ToString(), eBaySiteId, 0, null);
				int intRetryCount = 0;
				string strErrMessage = null;
				// The counter is raised before each attempt, so there are at most
				// MAX_API_FAILURE_COUNT calls. For example, with a limit of 3 and three ordinary
				// failures, there are three calls and three one-second sleeps, including one after
				// the last failure.
				while (intRetryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
				{
					intRetryCount++;
					try
					{
						apiResponse = service.RespondToBestOffer(apiRequest);
						break;
					}
					catch (Exception ex)
					{
						strErrMessage = ex.Message;
						// A usage-limit message, compared case-insensitively, ends the loop at
						// once with no sleep, and strErrMessage keeps that message.
						if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
							break;
						System.Threading.Thread.Sleep(1000);

					}
				}
			
					
			
				// A null response here means every attempt threw. A non-null one is processed
				// first, and the success flag is read afterwards to build the log file name.
				if (apiResponse != null)
				{
					response.ApiResponse = apiResponse;
					ProcessApiResponse(response);
					string xmlFileName = GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), null);
					LogManagerType.LogAPICalls(LogManager,"Ended eBay API Call...");
				
					// Request and response share one file name, so both land in the same log entry
					// set.
					LogManagerType.LogApiCallAsXML(LogManager, apiRequest, xmlFileName , null);
					LogManagerType.LogApiCallAsXML(LogManager, apiResponse, xmlFileName, null);
					
				}
				else
				{
					// No exception escapes on this path: the last attempt's message is added as an
					// error, and the caller must inspect the returned response to see the failure.
					response.AddErrorMessage(strErrMessage);
					LogManagerType.LogAPICalls(LogManager,"Started eBay API Call...");
					LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, null), strErrMessage );
				}

			}  
			catch(Exception ex)
			{
				// Reached for failures outside the retry loop, such as building the request,
				// PrepareCall, processing or logging. Whatever got furthest (response, otherwise
				// request) is logged with the exception message.
				if (apiResponse != null)
				{
					LogManagerType.LogAPICalls(LogManager,"Ended eBay API Call...");
					LogManagerType.LogApiCallAsXML(LogManager, apiResponse, GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), null), ex.Message);
				}
				else if (apiRequest != null)
				{
					LogManagerType.LogAPICalls(LogManager,"Started eBay API Call...");
					LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, null), ex.Message);
				}
				// The exception is recorded on a response object that is not returned, because the
				// method rethrows right after.
				response.AddExceptionMessage(ex);	
				ex.Source = MessageSource.eBayLibrary.ToString();
				// Callers receive a plain Exception whose InnerException is the original, with
				// Source set to the library marker.
				throw new Exception(ex.Message, ex);
			}
			finally
			{
				// Runs on success, on the error-message path and on rethrow, so the timing slot is
				// always stopped and the duration always logged.
				TimeSpan iSpan = StopWatchType.Stop(intStartIndex);
				response.PerformanceDataObject.TotalExecutionTimeInMS = iSpan.TotalMilliseconds;
				LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}." , strCurrentMethodName , iSpan.TotalSeconds.ToString() + " secs"));
				LogManagerType.LogAPICalls(LogManager,string.Format(@"Method End executing: {0}." , strCurrentMethodName));
			}
			
			return response;
		}
		#endregion
		
		#region GetOrders
		/// <summary>
		/// createTimeFrom and createTimeTo are USING UTC DateTime
		/// </summary>
		/// <param name="orderIDs"></param>
		/// <param name="eBaySiteId"></param>
		/// <param name="createTimeFrom"></param>
		/// <param name="createTimeTo"></param>
		/// <param name="includeFinalValueFee"></param>
		/// <param name="inRefreshMode"></param>
		/// <returns></returns>
        public MyApiResponseType GetOrders(SiteCodeType eBaySiteId, string[] orderIDs = null, DateTime? createTimeFrom = null, DateTime? createTimeTo = null, bool? includeFinalValueFee = true, bool inRefreshMode = false, int pageNumber = 1, DetailLevelCodeType detailLevel = DetailLevelCodeType.ReturnAll)
        {
            // Picks one filter in priority order. A non-empty orderIDs wins and the dates are
            // ignored; otherwise a start date, then an end date alone, then neither decides the
            // window. inRefreshMode switches every date from the creation-time fields to the
            // modification-time fields.
            MyApiResponseType response = new MyApiResponseType();
			
			response.PerformanceDataObject.EntityName = EntityNameEnum.Order;			
			response.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());			
			response.PerformanceDataObject.AddInput("orderIDs", UtilsType.StringArrayToCSV(orderIDs, true, true));						
			response.PerformanceDataObject.AddInput("createTimeFrom", createTimeFrom != null ? createTimeFrom.ToString() : "Not specified");						
			response.PerformanceDataObject.AddInput("createTimeTo", createTimeTo != null ? createTimeTo.ToString() : "Not specified");
			response.PerformanceDataObject.AddInput("includeFinalValueFee", includeFinalValueFee != null ? includeFinalValueFee.ToString() : "Not specified");
			response.PerformanceDataObject.AddInput("Pagenumber", pageNumber.ToString());
			response.PerformanceDataObject.AddInput("In Refresh Mode",inRefreshMode.ToString() );

			
			string strCurrentMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
			int intStartIndex = StopWatchType.Start();
			LogManagerType.LogAPICalls(LogManager, string.Format(@"Method Start executing: {0}." , strCurrentMethodName));

       
	         GetOrdersRequestType  apiRequest = null;
			 GetOrdersResponseType apiResponse = null;
	
            try
            {
                apiRequest = new GetOrdersRequestType();
                apiRequest.Version = eBayAPIVersion;
                // Unlike the other calls here, the detail level comes from the caller, defaulting
                // to ReturnAll.
                apiRequest.DetailLevel = new DetailLevelCodeType[] { detailLevel };
                // With null, IncludeFinalValueFeeSpecified stays false, so the flag is left out of
                // the request entirely.
                if (includeFinalValueFee != null)
                {
                    apiRequest.IncludeFinalValueFee = includeFinalValueFee.Value;
                    apiRequest.IncludeFinalValueFeeSpecified = true;
                }
                // An empty array is treated like null, so the request falls through to a date
                // window.
                if (orderIDs != null && orderIDs.Length > 0)
                    apiRequest.OrderIDArray = orderIDs;
                else if (createTimeFrom != null)
                {
					if (inRefreshMode)
					{
						apiRequest.ModTimeFrom = createTimeFrom.Value;
						apiRequest.ModTimeFromSpecified = true;
					}
					else
					{
						apiRequest.CreateTimeFrom = createTimeFrom.Value;                   
						apiRequest.CreateTimeFromSpecified = true;
					}
					
                    if (createTimeTo != null)
                    {
                        if (inRefreshMode)
						{
							apiRequest.ModTimeTo = createTimeTo.Value;                   
                        	apiRequest.ModTimeToSpecified = true;
						}
						else
						{
							apiRequest.CreateTimeTo = createTimeTo.Value;                   
                        	apiRequest.CreateTimeToSpecified = true;
						}
                    }
                    else
                    {
                        // Start only: end is start plus 90 days minus one hour, in both modes. For
                        // example, a start 10 days ago gives an end 80 days ahead, so it is pulled
                        // back to the current UTC time.
                        DateTime dteStop = createTimeFrom.Value.AddDays(90);

                        DateTime dteEnd = dteStop.AddHours(-1);

                        // Compared against DateTime.UtcNow, so the start is expected in UTC.
                        if(dteEnd > DateTime.UtcNow)
                           dteEnd = DateTime.UtcNow;
						
						if (inRefreshMode)
						{
							apiRequest.ModTimeTo = dteEnd;
							apiRequest.ModTimeToSpecified = true;
						}
						else
						{
							apiRequest.CreateTimeTo = dteEnd;
							apiRequest.CreateTimeToSpecified = true;
						}                     
                    }
                }
                else if (createTimeTo != null)
                {
                    // End only: the start is derived from the end, 30 days back plus one hour in
                    // refresh mode, 90 days back plus one hour otherwise. For example, an end at
                    // noon in refresh mode yields a start 29 days and 23 hours earlier, at 13:00.
                    if (inRefreshMode)
					{
						apiRequest.ModTimeTo = createTimeTo.Value;                   
                        apiRequest.ModTimeToSpecified = true;
					}
					else
					{
						apiRequest.CreateTimeTo = createTimeTo.Value;                   
                        apiRequest.CreateTimeToSpecified = true;
					}

                    DateTime dtStart = DateTime.MinValue;

					if (inRefreshMode)
					{
						dtStart = createTimeTo.Value.AddDays(-30).AddHours(1);
						apiRequest.ModTimeFrom = dtStart;
						apiRequest.ModTimeFromSpecified = true;
					}
					else
					{
						dtStart = createTimeTo.Value.AddDays(-90).AddHours(1);
						apiRequest.CreateTimeFrom = dtStart;
						apiRequest.CreateTimeFromSpecified = true;
					}
                   

                }
                else
                {
                				
                    // Neither date given: the window ends at the current UTC time and is sized as
                    // in the end-only case, 30 or 90 days minus one hour.
                    DateTime dtStop = DateTime.UtcNow;
                    
                    DateTime dtStart = DateTime.MinValue;

					if (inRefreshMode)
					{
						dtStart = dtStop.AddDays(-30).AddHours(1);

						apiRequest.ModTimeTo = dtStop;
						apiRequest.ModTimeToSpecified = true;
						apiRequest.ModTimeFrom = dtStart;
						apiRequest.ModTimeFromSpecified = true;
						apiRequest.ModTimeTo = dtStop;
					}
					else
					{
						dtStart = dtStop.AddDays(-90).AddHours(1);
	
						apiRequest.CreateTimeTo = dtStop;
						apiRequest.CreateTimeToSpecified = true;
						apiRequest.CreateTimeFrom = dtStart;
						apiRequest.CreateTimeFromSpecified = true;
						
					}

                 

                }


                // Exactly one page is requested per call; this method does not loop over pages or
                // read whether more remain.
                apiRequest.Pagination = new PaginationType();
                apiRequest.Pagination.PageNumber = pageNumber;
                apiRequest.Pagination.PageNumberSpecified = true;
				
				// Set after all filters and paging are applied, so the stored request matches what
				// is sent.
				response.ApiRequest = apiRequest;
				
				eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.GetOrders.ToString(), eBaySiteId, 0, null);
				int intRetryCount = 0;
				string strErrMessage = null;
				while (intRetryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
				{
					intRetryCount++;
					try
					{
						apiResponse = service.GetOrders(apiRequest);
						break;
					}
					catch (Exception ex)
					{
						strErrMessage = ex.Message;
						if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
							break;
						System.Threading.Thread.Sleep(1000);

					}
				}
            


				if (apiResponse != null)
				{
					response.ApiResponse = apiResponse;
					ProcessApiResponse(response);
					// The page number goes into the log file name, so each page of a multi-page
					// fetch is logged separately.
					string xmlFileName = GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), pageNumber.ToString());
					LogManagerType.LogAPICalls(LogManager,"Ended eBay API Call...");
				
					LogManagerType.LogApiCallAsXML(LogManager, apiRequest, xmlFileName , null);
					LogManagerType.LogApiCallAsXML(LogManager, apiResponse, xmlFileName, null);
					
				}
				else
				{
					// As with the other calls, exhausted retries return a response carrying the
					// last error message instead of throwing.
					response.AddErrorMessage(strErrMessage);
					LogManagerType.LogAPICalls(LogManager,"Started eBay API Call...");
					LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, pageNumber.ToString()), strErrMessage );
				}

            }
            catch (Exception ex)
            {

				if (apiResponse != null)
				{
					LogManagerType.LogAPICalls(LogManager,"Ended eBay API Call...");
					LogManagerType.LogApiCallAsXML(LogManager, apiResponse, GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), pageNumber.ToString()), ex.Message);
				}
				else if (apiRequest != null)
				{
					LogManagerType.LogAPICalls(LogManager,"Started eBay API Call...");
					LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, pageNumber.ToString()), ex.Message);
				}
				response.AddExceptionMessage(ex);	
				ex.Source = MessageSource.eBayLibrary.ToString();
				throw new Exception(ex.Message, ex);
            }
			finally
			{
				TimeSpan iSpan = StopWatchType.Stop(intStartIndex);
				response.PerformanceDataObject.TotalExecutionTimeInMS = iSpan.TotalMilliseconds;
				LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}." , strCurrentMethodName , iSpan.TotalSeconds.ToString() + " secs"));
				LogManagerType.LogAPICalls(LogManager,string.Format(@"Method End executing: {0}." , strCurrentMethodName));
			}
			
			return response;

        }
		#endregion
		
		#region GetOrderTransactions
		/// <summary>
		/// orderIDs is passed to the request as given, with no date window and no check for null or
		/// empty. Paging, filtering and retrying otherwise match GetOrders without the date logic.
		/// </summary>
		public MyApiResponseType GetOrderTransactions(SiteCodeType eBaySiteId, string[] orderIDs = null)
        {
            MyApiResponseType response = new MyApiResponseType();
			
			response.PerformanceDataObject.EntityName = EntityNameEnum.GetOrderTransactions;			
			response.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());			
			response.PerformanceDataObject.AddInput("orderIDs", UtilsType.StringArrayToCSV(orderIDs, true, true));						
			
			string strCurrentMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
			int intStartIndex = StopWatchType.Start();
			LogManagerType.LogAPICalls(LogManager, string.Format(@"Method Start executing: {0}." , strCurrentMethodName));

       
	         GetOrderTransactionsRequestType  apiRequest = null;
			 GetOrderTransactionsResponseType apiResponse = null;
	
            try
            {
				apiRequest = new GetOrderTransactionsRequestType();
                apiRequest.Version = eBayAPIVersion;
                apiRequest.DetailLevel = new DetailLevelCodeType[] { DetailLevelCodeType.ReturnAll };
            
                // Unlike GetOrders, an empty or null array is not replaced by any fallback filter.
                apiRequest.OrderIDArray = orderIDs;
				
				
				response.ApiRequest = apiRequest;
				
				eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.GetOrderTransactions.ToString(), eBaySiteId, 0, null);
				int intRetryCount = 0;
				string strErrMessage = null;
				while (intRetryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
				{
					intRetryCount++;
					try
					{
						apiResponse = service.GetOrderTransactions(apiRequest);
						break;
					}
					catch (Exception ex)
					{
						strErrMessage = ex.Message;
						if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
							break;
						System.Threading.Thread.Sleep(1000);

					}
				}
            


				if (apiResponse != null)
				{
					response.ApiResponse = apiResponse;
					ProcessApiResponse(response);
					// No extra key is passed for the log file name, so successive calls for
					// different orders are not told apart by it.
					string xmlFileName = GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), null);
					LogManagerType.LogAPICalls(LogManager,"Ended eBay API Call...");
				
					LogManagerType.LogApiCallAsXML(LogManager, apiRequest, xmlFileName , null);
					LogManagerType.LogApiCallAsXML(LogManager, apiResponse, xmlFileName, null);
					
				}
				else
				{
					response.AddErrorMessage(strErrMessage);
					LogManagerType.LogAPICalls(LogManager,"Started eBay API Call...");
					LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, null), strErrMessage );
				}

            }
            catch (Exception ex)
            {

				if (apiResponse != null)
				{
					LogManagerType.LogAPICalls(LogManager,"Ended eBay API Call...");
					LogManagerType.LogApiCallAsXML(LogManager, apiResponse, GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), null), ex.Message);
				}
				else if (apiRequest != null)
				{
					LogManagerType.LogAPICalls(LogManager,"Started eBay API Call...");
					LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, null), ex.Message);
				}
				response.AddExceptionMessage(ex);	
				ex.Source = MessageSource.eBayLibrary.ToString();
				throw new Exception(ex.Message, ex);
            }
			finally
			{
				TimeSpan iSpan = StopWatchType.Stop(intStartIndex);
				response.PerformanceDataObject.TotalExecutionTimeInMS = iSpan.TotalMilliseconds;
				LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}." , strCurrentMethodName , iSpan.TotalSeconds.ToString() + " secs"));
				LogManagerType.LogAPICalls(LogManager,string.Format(@"Method End executing: {0}." , strCurrentMethodName));
			}
			
			return response;

        }
		#endregion
		#region GetItemTransactions
			/// <summary>
			/// Asks for one item's transactions modified up to endDate. No ModTimeFrom is set, so
			/// the lower bound is whatever the service applies by default.
			/// </summary>
			public MyApiResponseType GetItemTransactions(SiteCodeType eBaySiteId, string itemID, DateTime endDate)
       {
           MyApiResponseType response = new MyApiResponseType();
		   
		   response.PerformanceDataObject.EntityName = EntityNameEnum.ItemTransactions;			
		   response.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());			
		   response.PerformanceDataObject.AddInput("ItemID",itemID );						
      	   response.PerformanceDataObject.AddInput("Mod Date To", endDate.ToString());
					
			
			string strCurrentMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
			int intStartIndex = StopWatchType.Start();
			LogManagerType.LogAPICalls(LogManager, string.Format(@"Method Start executing: {0}." , strCurrentMethodName));

	         GetItemTransactionsRequestType  apiRequest = null;
			 GetItemTransactionsResponseType apiResponse = null;


            try
            {
                apiRequest = new GetItemTransactionsRequestType();
                apiRequest.Version = eBayAPIVersion;
                apiRequest.DetailLevel = new DetailLevelCodeType[] { DetailLevelCodeType.ReturnAll };
                apiRequest.ItemID = itemID;
				// Each returned transaction also carries the order that contains it.
				apiRequest.IncludeContainingOrder = true;
				apiRequest.IncludeContainingOrderSpecified = true;
				// endDate is sent as given, with no UTC conversion or cap at the current time as
				// GetOrders applies.
				apiRequest.ModTimeTo = endDate;
				apiRequest.ModTimeToSpecified = true;
				
				
				response.ApiRequest = apiRequest;
				
				eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.GetItemTransactions.ToString(), eBaySiteId, 0, null);
				int intRetryCount = 0;
				string strErrMessage = null;
				while (intRetryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
				{
					intRetryCount++;
					try
					{
						apiResponse = service.GetItemTransactions(apiRequest);
						break;
					}
					catch (Exception ex)
					{
						strErrMessage = ex.Message;
						if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
							break;
						System.Threading.Thread.Sleep(1000);

					}
				}
            


				if (apiResponse != null)
				{
					response.ApiResponse = apiResponse;
					ProcessApiResponse(response);
					// The item ID keys the log file name, keeping logs for different items apart.
					string xmlFileName = GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), itemID);
					LogManagerType.LogAPICalls(LogManager,"Ended eBay API Call...");
				
					LogManagerType.LogApiCallAsXML(LogManager, apiRequest, xmlFileName , null);
					LogManagerType.LogApiCallAsXML(LogManager, apiResponse, xmlFileName, null);
					
				}
				else
				{
					response.AddErrorMessage(strErrMessage);
					LogManagerType.LogAPICalls(LogManager,"Started eBay API Call...");
					LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, itemID), strErrMessage );
				}

            }
            catch (Exception ex)
            {

				if (apiResponse != null)
				{
					LogManagerType.LogAPICalls(LogManager,"Ended eBay API Call...");
					LogManagerType.LogApiCallAsXML(LogManager, apiResponse, GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), itemID), ex.Message);
				}
				else if (apiRequest != null)
				{
					LogManagerType.LogAPICalls(LogManager,"Started eBay API Call...");
					LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, itemID), ex.Message);
				}
				response.AddExceptionMessage(ex);	
				ex.Source = MessageSource.eBayLibrary.ToString();
				throw new Exception(ex.Message, ex);

            }
			finally
			{
				TimeSpan iSpan = StopWatchType.Stop(intStartIndex);
				response.PerformanceDataObject.TotalExecutionTimeInMS = iSpan.TotalMilliseconds;
				LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}." , strCurrentMethodName , iSpan.TotalSeconds.ToString() + " secs"));
				LogManagerType.LogAPICalls(LogManager,string.Format(@"Method End executing: {0}." , strCurrentMethodName));
			}

            return response;

        }
		
		#endregion

        #region OrderPaid
        /// <summary>
        /// drOrder must have an "OrderID" column, and a "Currency" column when amountPaid is given.
        /// A missing column makes the DataRow indexer throw. At the AddInput line this happens
        /// before the timer starts and outside the try, so nothing is logged and no time is
        /// recorded.
        /// </summary>
        public MyApiResponseType MarkOrderAsPaid(SiteCodeType eBaySiteId, DataRow drOrder, decimal? amountPaid, BuyerPaymentMethodCodeType? paymentMethod)
        {
            MyApiResponseType response = new MyApiResponseType();
			
			response.PerformanceDataObject.EntityName = EntityNameEnum.PaymentConfirmation;
			response.PerformanceDataObject.AddInput("SiteId", eBaySiteId.ToString());
			// The as string cast yields null when the cell is DBNull or not a string, and that
			// null is recorded as the input.
			response.PerformanceDataObject.AddInput("OrderId", drOrder["OrderID"] as string);
			response.PerformanceDataObject.AddInput("AmountPaid", amountPaid != null ? amountPaid.Value.ToString() : "Not specified");
			response.PerformanceDataObject.AddInput("PaymentMethod", paymentMethod != null ? paymentMethod.Value.ToString() : "Not specified");
			
            string strCurrentMethodName = System.Reflection.MethodBase.GetCurrentMethod().Name;
			int intStartIndex = StopWatchType.Start();
			
			LogManagerType.LogAPICalls(LogManager, string.Format(@"Method Start executing: {0}." , strCurrentMethodName));
       
	         ReviseCheckoutStatusRequestType  apiRequest = null;
			 ReviseCheckoutStatusResponseType apiResponse = null;
	
            try
            {
                apiRequest = new ReviseCheckoutStatusRequestType();
                apiRequest.Version = eBayAPIVersion;
                apiRequest.DetailLevel = new DetailLevelCodeType[] { DetailLevelCodeType.ReturnAll };

                // A null amount sends neither amount nor checkout status, so a call with only a
                // payment method changes the method without marking checkout complete.
                if (amountPaid != null)
                {
                    apiRequest.AmountPaid = new AmountType();
                    // AmountType's value is a double, so the decimal amount is converted before it
                    // is sent.
                    apiRequest.AmountPaid.Value = Convert.ToDouble(amountPaid);

                    // The currency text must match a CurrencyCodeType member name exactly. Null or
                    // unmatched text makes Enum.Parse throw, and the outer catch logs the request
                    // and rethrows it wrapped.
                    apiRequest.AmountPaid.currencyID = (CurrencyCodeType)Enum.Parse(typeof(CurrencyCodeType), drOrder["Currency"] as string);
                    // Marking the order Complete is tied to supplying an amount; the two are set
                    // together.
                    apiRequest.CheckoutStatus = CompleteStatusCodeType.Complete;
                    apiRequest.CheckoutStatusSpecified = true;
                }
                // A null paymentMethod leaves PaymentMethodUsedSpecified false, so no method is
                // sent.
                if (paymentMethod != null)
                {
                    apiRequest.PaymentMethodUsed = paymentMethod.Value;
                    apiRequest.PaymentMethodUsedSpecified = true;
                }
                    

                // Set in every case, after the optional fields; the same cell was already read for
                // the input record above.
                apiRequest.OrderID = drOrder["OrderID"] as string;
				
				response.ApiRequest = apiRequest;
				
				
				eBayAPIInterfaceService service = PrepareCall(eBayAPICallName.ReviseCheckoutStatus.ToString(), eBaySiteId, 0, null);
				int intRetryCount = 0;
				string strErrMessage = null;
				while (intRetryCount < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
				{
					intRetryCount++;
					try
					{
						apiResponse = service.ReviseCheckoutStatus(apiRequest);
						break;
					}
					catch (Exception ex)
					{
						strErrMessage = ex.Message;
						if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
							break;
						System.Threading.Thread.Sleep(1000);

					}
				}
            
				
				if (apiResponse != null)
				{
					response.ApiResponse = apiResponse;
					ProcessApiResponse(response);
					string xmlFileName = GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), null);
					LogManagerType.LogAPICalls(LogManager,"Ended eBay API Call...");
				
					LogManagerType.LogApiCallAsXML(LogManager, apiRequest, xmlFileName , null);
					LogManagerType.LogApiCallAsXML(LogManager, apiResponse, xmlFileName, null);
					
				}
				else
				{
					// Exhausted retries, or a usage-limit stop, return normally with only an error
					// message, so the caller cannot assume the order was marked as paid.
					response.AddErrorMessage(strErrMessage);
					LogManagerType.LogAPICalls(LogManager,"Started eBay API Call...");
					LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, null), strErrMessage );
				}

            }
            catch (Exception ex)
            {
				if (apiResponse != null)
				{
					LogManagerType.LogAPICalls(LogManager,"Ended eBay API Call...");
					LogManagerType.LogApiCallAsXML(LogManager, apiResponse, GetXMLLogFileName(eBaySiteId, apiResponse.GetType().Name, response.IsSuccessful(), null), ex.Message);
				}
				else if (apiRequest != null)
				{
					LogManagerType.LogAPICalls(LogManager,"Started eBay API Call...");
					LogManagerType.LogApiCallAsXML(LogManager, apiRequest, GetXMLLogFileName(eBaySiteId, apiRequest.GetType().Name, false, null), ex.Message);
				}
				response.AddExceptionMessage(ex);	
				ex.Source = MessageSource.eBayLibrary.ToString();
				throw new Exception(ex.Message, ex);
            }
			finally
			{
				// Stopped here on every path out of the try, including the wrapped rethrow, so the
				// timing slot opened at the start is always closed.
				TimeSpan iSpan = StopWatchType.Stop(intStartIndex);
				response.PerformanceDataObject.TotalExecutionTimeInMS = iSpan.TotalMilliseconds;
				LogManagerType.LogAPICalls(LogManager, string.Format("Call {0} took {1}." , strCurrentMethodName , iSpan.TotalSeconds.ToString() + " secs"));
				LogManagerType.LogAPICalls(LogManager,string.Format(@"Method End executing: {0}." , strCurrentMethodName));
			}
			
			return response;

        }
        #endregion

    }
}
