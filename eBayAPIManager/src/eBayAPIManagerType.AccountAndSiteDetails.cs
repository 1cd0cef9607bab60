/*
 * Wraps several eBay Trading API calls for one partial class: charities, account activity,
 * official time, API access rules, site details, description templates and category version. Each
 * public method records its inputs in a MyApiResponseType, asks PrepareCall for a proxy bound to
 * the call name and site, retries the call a bounded number of times, then stores and processes
 * the response. Every call writes start, end and timing lines through LogManagerType and logs
 * request and response XML to a per-call file named by GetXMLLogFileName. The instance fields
 * LogManager, UserID and eBayAPIVersion feed every call, and _xmlLogFileNameLock serialises
 * file-name creation across threads.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Reflection;
using System.IO;
using Common;
using Common.DataObject;
//default name space of the service reference or proxy
//  it is defined within service references
using eBayAPIManager.ebaySvc;
using System.Threading;
using System.Threading.Tasks;

namespace eBayAPIManager
{
    /// <summary>
    /// Implementation of all implemeneted methods to execute eBay APIs
    /// </summary>
    public partial class eBayAPIManagerType
    {
        /// <summary>
        /// Builds a unique text file path in the directory of the configured log file for one API
        /// call's XML log, or returns an empty string when there is no LogManager or API-call
        /// logging is off. The name joins site, UserID, call name, an optional identifier, the
        /// current UTC ticks and, when a success flag is given, an _OK or _ERROR suffix. For
        /// example, site US, user u1, call GetAccountResponseType, identifier 123, ticks 5000 and
        /// success true give "US_u1_GetAccountResponseType_id_123_dt_5000_OK.txt".
        /// </summary>
        private string GetXMLLogFileName(SiteCodeType siteId, string apiCallName, bool? isResponseSuccessful = null, string identifier = null)
        {
            // Callers pass the empty result on to LogApiCallAsXML, so with logging disabled no
            // file is created here.
            if (LogManager == null || !LogManager.IsEnabled(LogCategory.ApiCall))
            {
                return string.Empty;
            }
            // Only the directory part of the configured log file name is kept. If that name has no
            // directory part, GetDirectoryName returns an empty string, and Path.Combine then
            // leaves the generated name relative to the current directory.
            var fileName = Path.GetDirectoryName(LogManager.LogConfig.LogFileName);
            var result = string.Empty;
            var loop = true;
            // The lock makes the exists-check and the file creation one step for threads sharing
            // this lock object. Without it, two calls in the same tick could both see a free name
            // and write into the same file.
            lock (_xmlLogFileNameLock)
            {
                while (loop)
                {
                    // A null success flag means the outcome is not yet known, so no _OK or _ERROR
                    // suffix is added. A blank or whitespace identifier drops the "_id_" part.
                    if (!isResponseSuccessful.HasValue)
                    {
                        if (string.IsNullOrWhiteSpace(identifier))
                        {
                            result = siteId.ToString() + "_" + this.UserID + "_" + apiCallName + "_dt_" + DateTime.UtcNow.Ticks.ToString() + ".txt";
                        }
                        else
                        {
                            result = siteId.ToString() + "_" + this.UserID + "_" + apiCallName + "_id_" + identifier + "_dt_" + DateTime.UtcNow.Ticks.ToString() + ".txt";
                        }
                    }
                    else
                    {
                        
                        if (string.IsNullOrWhiteSpace(identifier))
                        {
                            result = siteId.ToString() + "_" + this.UserID + "_" + apiCallName + "_dt_" + DateTime.UtcNow.Ticks.ToString() + (isResponseSuccessful.Value ? "_OK" : "_ERROR") + ".txt";
                        }
                        else
                        {
                            result = siteId.ToString() + "_" + this.UserID + "_" + apiCallName + "_id_" + identifier + "_dt_" + DateTime.UtcNow.Ticks.ToString() + (isResponseSuccessful.Value ? "_OK" : "_ERROR") + ".txt";
                        }
                        
                    }
                    result = Path.Combine(fileName, result);
                    // When a file with this name already exists, the loop repeats. Because
                    // DateTime.UtcNow.Ticks is part of the name, the next pass builds a different
                    // name after the pause.
                    loop = File.Exists(result);
                    if (loop)
                    {
                        // Fifty milliseconds is long enough for the tick value to move on, so the
                        // rebuilt name differs from the one that collided.
                        Thread.Sleep(50);
                    }
                    else
                    {
                        // Creating an empty file reserves the name before the lock is released, so
                        // a later caller sees File.Exists as true and picks another name.
                        File.AppendAllText(result, string.Empty);
                        break;
                    }
                }
            }
            return result;
        }

        #region GetCharities
        /// <summary>
        /// Fetches charities, optionally filtered by a name prefix, with descriptions included, and
        /// returns them wrapped in a MyApiResponseType. Retries that all fail leave an error
        /// message in the result without throwing. Any other exception is logged and rethrown
        /// wrapped in a new Exception.
        /// </summary>
        public MyApiResponseType GetCharities(SiteCodeType eBaySiteId, string charityNameStartingWith = null)
        {
            var ret = new MyApiResponseType();
            ret.PerformanceDataObject.EntityName = EntityNameEnum.GenericEntity;
            ret.AddInput("eBaySiteId", eBaySiteId.ToString());

            // The method name is read by reflection, so the start, timing and end log lines carry
            // the name of whichever method is running.
            var methodName = MethodBase.GetCurrentMethod().Name;
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));

            // The token returned here is handed to StopWatchType.Stop in the finally block, so the
            // elapsed time is measured even when the method throws.
            int timerToken = StopWatchType.Start();

            // Request and response are declared outside the try so the catch block can log
            // whichever of them exists when a later step throws.
            GetCharitiesRequestType request = null;
            GetCharitiesResponseType response = null;
            try
            {
                //***************************** 
                //Try to make API call
                //***************************** 
                var eBayProxy = PrepareCall(eBayAPICallName.GetCharities.ToString(), eBaySiteId);

                // PrepareCall runs before the request is built here. If it throws, request is
                // still null, and the catch block logs no XML for this call.
                request = new GetCharitiesRequestType();
                request.Version = this.eBayAPIVersion;
                // A null prefix leaves CharityName unset in the request, so no name filter is
                // applied.
                request.CharityName = charityNameStartingWith;
                request.IncludeDescription = true;
                // Generated proxy types follow the XmlSerializer pattern: a value-type member such
                // as IncludeDescription is written only when its matching Specified flag is true.
                request.IncludeDescriptionSpecified = true;
                ret.ApiRequest = request;

                // The call is attempted up to MAX_API_FAILURE_COUNT times. Only the last
                // exception's message is kept, for use when every attempt fails. With a limit of 3
                // and three failures, the loop makes three calls and sleeps three seconds in
                // total, since it also pauses after the final failure.
                var ctr = 0;
                string exceptionFromApi = null;
                while (ctr < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    ctr++;
                    try
                    {
                        response = eBayProxy.GetCharities(request);
                        break;
                    }
                    catch (Exception ex)
                    {
                        exceptionFromApi = ex.Message;
                        // A message equal to API_CALL_USAGE_LIMIT_REACHED, compared without regard
                        // to case, ends the retries at once, because repeating the call cannot
                        // succeed until the usage quota resets.
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        // Any other failure waits one second before the next attempt.
                        Thread.Sleep(1000);
                    }
                }
                // A non-null response means one attempt returned. ProcessApiResponse runs before
                // the log file is named, so IsSuccessful can choose the _OK or _ERROR suffix.
                if (response != null)
                {
                    ret.ApiResponse = response;
                    ProcessApiResponse(ret);
                    // Request and response share one file name, so both XML documents are written
                    // to the same file.
                    var xmlLogFileName = this.GetXMLLogFileName(eBaySiteId, response.GetType().Name, ret.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, xmlLogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, xmlLogFileName);
                }
                else
                {
                    // All attempts failed or the usage limit was hit. The last exception message
                    // becomes an error on the result, and the request alone is logged to an _ERROR
                    // file. Execution then falls through to the finally block and returns
                    // normally.
                    ret.AddErrorMessage(exceptionFromApi);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), exceptionFromApi);
                }
            }
            catch (Exception ex)
            {
                // This catch handles exceptions from PrepareCall, ProcessApiResponse or logging,
                // not from the proxy call itself, which the retry loop catches. It logs the
                // response if one was received, otherwise the request if it was built.
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, ret.IsSuccessful()), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), ex.Message);
                }
                ret.AddExceptionMessage(ex);
                ex.Source = MessageSource.Post.ToString();
                // The caller gets only the new exception, whose inner exception is the original
                // with its Source changed. The messages added to ret just above are not returned,
                // because ret is not.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // The finally block stores the elapsed milliseconds on the result's performance
                // data and logs the duration in seconds, whether the method returns or throws.
                TimeSpan executionTimeInMilliSeconds = StopWatchType.Stop(timerToken);
                ret.PerformanceDataObject.TotalExecutionTimeInMS = executionTimeInMilliSeconds.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, executionTimeInMilliSeconds.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }
            return ret;
        }
        #endregion

        #region GetAccount
        /// <summary>
        /// Fetches one page of account activity for an optional date range and optional item ID.
        /// Outside production it returns only the recorded inputs and makes no call. A null start
        /// or end date is recorded as "Not specified" in the inputs.
        /// </summary>
        public MyApiResponseType GetAccount(SiteCodeType eBaySiteId, DateTime? startDate, DateTime? endDate, string itemID, int pageNumber)
        {
            var ret = new MyApiResponseType();
            ret.PerformanceDataObject.EntityName = EntityNameEnum.TransactionLog;
            ret.AddInput("eBaySiteId", eBaySiteId.ToString());
            ret.AddInput("StartDate", startDate.HasValue ? startDate.Value.ToString() : "Not specified");
            ret.AddInput("EndDate", endDate.HasValue ? endDate.Value.ToString() : "Not specified");
            // The early return comes before the start log line and before the timer starts, so a
            // non-production call leaves no timing or start/end entries and has no request or
            // response.
            if (this.IsNotInProductionEnvironment())
            {
                return ret;
            }
            var methodName = MethodBase.GetCurrentMethod().Name;
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));

            int timerToken = StopWatchType.Start();

            GetAccountRequestType request = null;
            GetAccountResponseType response = null;
            try
            {
                //***************************** 
                //Try to make API call
                //***************************** 
                var eBayProxy = PrepareCall(eBayAPICallName.GetAccount.ToString(), eBaySiteId);

                request = new GetAccountRequestType();
                request.Version = this.eBayAPIVersion;
                request.IncludeConversionRate = true;
                request.IncludeConversionRateSpecified = true;
                // BeginDate and EndDate are sent only when given, because their Specified flags
                // stay false otherwise. A call with neither date sends no date range at all.
                if (startDate.HasValue)
                {
                    request.BeginDate = startDate.Value;
                    request.BeginDateSpecified = true;
                }
                if (endDate.HasValue)
                {
                    request.EndDate = endDate.Value;
                    request.EndDateSpecified = true;
                }
                // A blank or whitespace item ID leaves ItemID unset in the request.
                if (!string.IsNullOrWhiteSpace(itemID))
                {
                    request.ItemID = itemID;
                }
                // The page number is always sent, whatever its value. Callers page through results
                // by calling again with the next number.
                request.Pagination = new PaginationType();
                request.Pagination.PageNumber = pageNumber;
                request.Pagination.PageNumberSpecified = true;

                ret.ApiRequest = request;

                var ctr = 0;
                string exceptionFromApi = null;
                while (ctr < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    ctr++;
                    try
                    {
                        response = eBayProxy.GetAccount(request);
                        break;
                    }
                    catch (Exception ex)
                    {
                        exceptionFromApi = ex.Message;
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }
                if (response != null)
                {
                    ret.ApiResponse = response;
                    ProcessApiResponse(ret);
                    // itemID is passed as the identifier, so the log file name gains an "_id_"
                    // part whenever itemID is not blank.
                    var xmlLogFileName = this.GetXMLLogFileName(eBaySiteId, response.GetType().Name, ret.IsSuccessful(), itemID);
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, xmlLogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, xmlLogFileName);
                }
                else
                {
                    ret.AddErrorMessage(exceptionFromApi);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, itemID), exceptionFromApi);
                }
            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, ret.IsSuccessful(), itemID), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false, itemID), ex.Message);
                }
                // An exception whose message equals INTERNAL_ERROR_TO_APPLICATION is logged but
                // not rethrown. The method then returns ret with whatever it held at that point.
                // Every other exception is added to ret and rethrown wrapped.
                if (!ex.Message.Equals(this.INTERNAL_ERROR_TO_APPLICATION))
                {
                    ret.AddExceptionMessage(ex);
                    ex.Source = MessageSource.Post.ToString();
                    throw new Exception(ex.Message, ex);
                }
            }
            finally
            {
                TimeSpan executionTimeInMilliSeconds = StopWatchType.Stop(timerToken);
                ret.PerformanceDataObject.TotalExecutionTimeInMS = executionTimeInMilliSeconds.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, executionTimeInMilliSeconds.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }
            return ret;
        }
        /// <summary>
        /// Treats the configured Trading API endpoint as non-production when it contains ".qa." or
        /// ".sandbox.", compared case-insensitively. Any other endpoint counts as production.
        /// GetAccount uses this to skip its call outside production.
        /// </summary>
        private bool IsNotInProductionEnvironment()
        {
            if (this.eBayTradingApiEndPoint.ToLower().Contains(".qa.") || this.eBayTradingApiEndPoint.ToLower().Contains(".sandbox."))
            {
                return true;
            }
            else
                return false;
        }
        #endregion

        #region GeteBayOfficialTime
        /// <summary>
        /// Asks eBay for its official time on the given site and returns the response wrapped in a
        /// MyApiResponseType. Failure handling matches the other calls: exhausted retries give an
        /// error message, other exceptions are rethrown wrapped.
        /// </summary>
        public MyApiResponseType GeteBayOfficialTime(SiteCodeType eBaySiteId)
        {
            var ret = new MyApiResponseType();
            ret.PerformanceDataObject.EntityName = EntityNameEnum.OfficialTime;
            ret.AddInput("eBaySiteId", eBaySiteId.ToString());

            var methodName = MethodBase.GetCurrentMethod().Name;
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));

            int timerToken = StopWatchType.Start();

            GeteBayOfficialTimeRequestType request = null;
            GeteBayOfficialTimeResponseType response = null;
            try
            {
                // The request is built before PrepareCall here. If PrepareCall throws, the catch
                // block still finds a non-null request and logs its XML.
                request = new GeteBayOfficialTimeRequestType();
                request.Version = this.eBayAPIVersion;

                ret.ApiRequest = request;

                //***************************** 
                //Try to make API call
                //***************************** 
                var eBayProxy = PrepareCall(eBayAPICallName.GeteBayOfficialTime.ToString(), eBaySiteId);

                var ctr = 0;
                string exceptionFromApi = null;
                while (ctr < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    ctr++;
                    try
                    {
                        response = eBayProxy.GeteBayOfficialTime(request);
                        break;
                    }
                    catch (Exception ex)
                    {
                        exceptionFromApi = ex.Message;
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }
                if (response != null)
                {
                    ret.ApiResponse = response;
                    ProcessApiResponse(ret);
                    var xmlLogFileName = this.GetXMLLogFileName(eBaySiteId, response.GetType().Name, ret.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, xmlLogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, xmlLogFileName);
                }
                else
                {
                    ret.AddErrorMessage(exceptionFromApi);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), exceptionFromApi);
                }
            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, ret.IsSuccessful()), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), ex.Message);
                }
                ret.AddExceptionMessage(ex);
                ex.Source = MessageSource.Post.ToString();
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // The elapsed time is only logged here. It is not copied into the result's
                // performance data as GetCharities does.
                TimeSpan executionTimeInMilliSeconds = StopWatchType.Stop(timerToken);
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, executionTimeInMilliSeconds.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }
            return ret;
        }
        #endregion

        #region GetApiAccessRules
        /// <summary>
        /// Retrieves the API access rules for the given site, wrapped in a MyApiResponseType, using
        /// the same retry, logging and error handling as the other calls here.
        /// </summary>
        public MyApiResponseType GetApiAccessRules(SiteCodeType eBaySiteId)
        {
            var ret = new MyApiResponseType();
            ret.PerformanceDataObject.EntityName = EntityNameEnum.EBAYAPIACCESSRULE;
            ret.AddInput("eBaySiteId", eBaySiteId.ToString());

            var methodName = MethodBase.GetCurrentMethod().Name;
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));

            int timerToken = StopWatchType.Start();

            GetApiAccessRulesRequestType request = null;
            GetApiAccessRulesResponseType response = null;
            try
            {
                // As in GeteBayOfficialTime, the request exists before PrepareCall, so a
                // PrepareCall failure still gets the request logged.
                request = new GetApiAccessRulesRequestType();
                request.Version = this.eBayAPIVersion;
                ret.ApiRequest = request;

                //***************************** 
                //Try to make API call
                //***************************** 
                var eBayProxy = PrepareCall(eBayAPICallName.GetApiAccessRules.ToString(), eBaySiteId);

                var ctr = 0;
                string exceptionFromApi = null;
                while (ctr < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    ctr++;
                    try
                    {
                        response = eBayProxy.GetApiAccessRules(request);
                        break;
                    }
                    catch (Exception ex)
                    {
                        exceptionFromApi = ex.Message;
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }
                if (response != null)
                {
                    ret.ApiResponse = response;
                    ProcessApiResponse(ret);
                    var xmlLogFileName = this.GetXMLLogFileName(eBaySiteId, response.GetType().Name, ret.IsSuccessful());

                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, xmlLogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, xmlLogFileName);
                }
                else
                {
                    ret.AddErrorMessage(exceptionFromApi);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), exceptionFromApi);
                }
            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, ret.IsSuccessful()), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), ex.Message);
                }
                ret.AddExceptionMessage(ex);
                ex.Source = MessageSource.Post.ToString();
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // The duration is logged but not stored in PerformanceDataObject for this call.
                TimeSpan executionTimeInMilliSeconds = StopWatchType.Stop(timerToken);
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, executionTimeInMilliSeconds.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }
            return ret;
        }
        #endregion

        #region GeteBayDetails
        /// <summary>
        /// Fetches site-wide reference details for a site. The caller can pick which detail names
        /// to request, otherwise a fixed set of 24 is used.
        /// </summary>
        public MyApiResponseType GeteBayDetails(SiteCodeType eBaySiteId, DetailNameCodeType[] detailNames = null)
        {
            var ret = new MyApiResponseType();
            ret.PerformanceDataObject.EntityName = EntityNameEnum.SitePreference;
            ret.AddInput("eBaySiteId", eBaySiteId.ToString());

            var methodName = MethodBase.GetCurrentMethod().Name;
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));

            int timerToken = StopWatchType.Start();

            GeteBayDetailsRequestType request = null;
            GeteBayDetailsResponseType response = null;
            try
            {
                request = new GeteBayDetailsRequestType();
                request.Version = this.eBayAPIVersion;

                // A null or empty array falls back to the fixed list below, so an empty array
                // never reaches eBay as a request for no details.
                if(detailNames!=null && detailNames.Length > 0)
                {
                    request.DetailName = detailNames;
                }
                else
                { 
                    //specify all the details for proper coverage of details
                    request.DetailName = new DetailNameCodeType[]
                    {
                        DetailNameCodeType.BuyerRequirementDetails,
                        DetailNameCodeType.CountryDetails,
                        DetailNameCodeType.CurrencyDetails,
                        DetailNameCodeType.DispatchTimeMaxDetails,
                        DetailNameCodeType.ExcludeShippingLocationDetails,
                        DetailNameCodeType.ItemSpecificDetails,
                        DetailNameCodeType.ListingFeatureDetails,
                        DetailNameCodeType.ListingStartPriceDetails,
                        DetailNameCodeType.PaymentOptionDetails,
                        DetailNameCodeType.RecoupmentPolicyDetails,
                        DetailNameCodeType.RegionDetails,
                        DetailNameCodeType.RegionOfOriginDetails,
                        DetailNameCodeType.ReturnPolicyDetails,
                        DetailNameCodeType.ShippingCarrierDetails,
                        DetailNameCodeType.ShippingCategoryDetails,
                        DetailNameCodeType.ShippingLocationDetails,
                        DetailNameCodeType.ShippingPackageDetails,
                        DetailNameCodeType.ShippingServiceDetails,
                        DetailNameCodeType.SiteDetails,
                        DetailNameCodeType.TaxJurisdiction,
                        DetailNameCodeType.TimeZoneDetails,
                        DetailNameCodeType.UnitOfMeasurementDetails,
                        DetailNameCodeType.URLDetails,
                        DetailNameCodeType.VariationDetails,
                    };
                }
                // ret.ApiRequest is assigned after DetailName is filled, so the stored request
                // shows the detail names that were actually sent.
                ret.ApiRequest = request;

                //***************************** 
                //Try to make API call
                //***************************** 
                var eBayProxy = PrepareCall(eBayAPICallName.GeteBayDetails.ToString(), eBaySiteId);

                var ctr = 0;
                string exceptionFromApi = null;
                while (ctr < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    ctr++;
                    try
                    {
                        response = eBayProxy.GeteBayDetails(request);
                        break;
                    }
                    catch (Exception ex)
                    {
                        exceptionFromApi = ex.Message;
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }

                if (response != null)
                {
                    ret.ApiResponse = response;
                    ProcessApiResponse(ret);
                    var xmlLogFileName = this.GetXMLLogFileName(eBaySiteId, response.GetType().Name, ret.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, xmlLogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, xmlLogFileName);
                }
                else
                {
                    ret.AddErrorMessage(exceptionFromApi);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), exceptionFromApi);
                }
            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    // In this branch the response XML is logged without the exception message,
                    // unlike the request branch below.
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, ret.IsSuccessful()));
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), ex.Message);
                }
                ret.AddExceptionMessage(ex);
                ex.Source = MessageSource.Post.ToString();
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                TimeSpan executionTimeInMilliSeconds = StopWatchType.Stop(timerToken);
                ret.PerformanceDataObject.TotalExecutionTimeInMS = executionTimeInMilliSeconds.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, executionTimeInMilliSeconds.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }
            return ret;
        }
        #endregion

        #region GetDescriptionTemplates
        /// <summary>
        /// Fetches description templates for a site, optionally limited to one category, and wraps
        /// them in a MyApiResponseType. The retry and logging flow matches the other calls.
        /// </summary>
        public MyApiResponseType GetDescriptionTemplates(SiteCodeType eBaySiteId, string categoryID = null)
        {
            // eBayMotors is replaced with US before anything else. The recorded input, the proxy
            // site and the log file name all use US for such calls.
            if (eBaySiteId == SiteCodeType.eBayMotors)
            {
                eBaySiteId = SiteCodeType.US;
            }
            var ret = new MyApiResponseType();
            ret.PerformanceDataObject.EntityName = EntityNameEnum.DescriptionTemplate;
            // The site input is stored under the key "Site" here, not "eBaySiteId". A null
            // categoryID is still added as an input.
            ret.AddInput("Site", eBaySiteId.ToString());
            ret.AddInput("categoryID", categoryID);

            var methodName = MethodBase.GetCurrentMethod().Name;

            int timerToken = StopWatchType.Start();
            LogManagerType.LogAPICalls(LogManager, string.Format("Method Start executing: {0}.", methodName));

            GetDescriptionTemplatesRequestType request = null;
            GetDescriptionTemplatesResponseType response = null;
            try
            {
                request = new GetDescriptionTemplatesRequestType();
                request.Version = this.eBayAPIVersion;
                // DetailLevel is sent as a one-element array holding the default value of
                // DetailLevelCodeType.
                request.DetailLevel = new DetailLevelCodeType[1];
                // A null categoryID leaves the category unset in the request.
                request.CategoryID = categoryID;
                ret.ApiRequest = request;

                //***************************** 
                //Try to make API call
                //***************************** 
                var eBayProxy = PrepareCall(eBayAPICallName.GetDescriptionTemplates.ToString(), eBaySiteId);

                var ctr = 0;
                string exceptionFromApi = null;
                while (ctr < ApiNonUIConstants.MAX_API_FAILURE_COUNT)
                {
                    ctr++;
                    try
                    {
                        response = eBayProxy.GetDescriptionTemplates(request);
                        break;
                    }
                    catch (Exception ex)
                    {
                        exceptionFromApi = ex.Message;
                        if (ex.Message.ToLower().Equals(API_CALL_USAGE_LIMIT_REACHED.ToLower()))
                        {
                            break;
                        }
                        Thread.Sleep(1000);
                    }
                }
                if (response != null)
                {
                    ret.ApiResponse = response;
                    ProcessApiResponse(ret);
                    var xmlLogFileName = this.GetXMLLogFileName(eBaySiteId, response.GetType().Name, ret.IsSuccessful());
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, xmlLogFileName);
                    LogManagerType.LogApiCallAsXML(LogManager, response, xmlLogFileName);
                }
                else
                {
                    ret.AddErrorMessage(exceptionFromApi);
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), exceptionFromApi);
                }
            }
            catch (Exception ex)
            {
                if (response != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, response, GetXMLLogFileName(eBaySiteId, response.GetType().Name, ret.IsSuccessful()), ex.Message);
                }
                else if (request != null)
                {
                    LogManagerType.LogAPICalls(LogManager, "Started eBay API Call...");
                    LogManagerType.LogApiCallAsXML(LogManager, request, GetXMLLogFileName(eBaySiteId, request.GetType().Name, false), ex.Message);
                }
                ret.AddExceptionMessage(ex);
                ex.Source = MessageSource.Post.ToString();
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                TimeSpan executionTimeInMilliSeconds = StopWatchType.Stop(timerToken);
                ret.PerformanceDataObject.TotalExecutionTimeInMS = executionTimeInMilliSeconds.TotalMilliseconds;
                LogManagerType.LogAPICalls(LogManager, String.Format("Call {0} took {1}.", methodName, executionTimeInMilliSeconds.TotalSeconds.ToString() + " secs"));
                LogManagerType.LogAPICalls(LogManager, String.Format("Method End executing: {0}.", methodName));
            }
            return ret;
        }
        #endregion


        #region GetCategoriesVersion

        /// <summary>
        /// Delegates to GetCategories with no parent-category filter and the version-only flag set
        /// to true, returning that result unchanged.
        /// </summary>
        public MyApiResponseType GetCategoriesVersion(SiteCodeType eBaySiteId)
        {
            return this.GetCategories(eBaySiteId, null, true);
        }
        #endregion

        #region Async calls for GetCategories
        /// <summary>
        /// Retrievs all categories, that fall under categoryParent if defined.
        /// Otherwise gets all eBay mkretplace categories.
        /// GetCategories must not be called from within MVC Controller action method.
        /// Get Exception - Thread was being aborted 
        ///     https://msdn.microsoft.com/en-us/library/system.threading.threadabortexception(v=vs.110).aspx
        ///     When does HttpServerUtility.Transfer() raise ThreadAbortException ?
        ///     When HttpServerUtility.Transfer() is called, the CLR calls Thread.Abort() on the Thread to abort the current Thread and stop the current execution.
        /// So use this method from within MVC actions as following.
        /// task = GetCategoriesAsync();
        /// apiResopnse = task.Result;
        /// </summary>
        /// <param name="eBaySiteId"></param>
        /// <param name="categoryParent"></param>
        /// <param name="onlyVersionInfo"></param>
        /// <returns></returns>
        public async Task<MyApiResponseType> GetCategoriesAsync(SiteCodeType eBaySiteId, string[] categoryParent = null, bool onlyVersionInfo = false)
        {
            // Runs the synchronous GetCategories on a thread-pool task started by
            // Task.Factory.StartNew, so the blocking API call runs off the calling thread.
            var task = Task.Factory.StartNew<MyApiResponseType>(() =>
            {
                return this.GetCategories(eBaySiteId, categoryParent, onlyVersionInfo);
            });

            // Awaiting the task returns its result, or rethrows an exception thrown inside
            // GetCategories. Callers that read task.Result instead receive such an exception
            // wrapped in an AggregateException.
            return await task;
        }
        #endregion
    }
}
