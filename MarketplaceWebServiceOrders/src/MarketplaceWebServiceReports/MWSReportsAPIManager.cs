using MarketplaceWebServiceReports.Model;
using MWSClientCsRuntime;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MarketplaceWebServiceReports
{
    /// <summary>
    /// MWSReportsAPI
    /// USING V2009-01-01 API
    /// </summary>
    public class MWSReportsAPIManager
    {
        private readonly MarketplaceWebServiceReports client;
        private MarketplaceEnum mwsMarketPlace;
        string accessKey = "";
        string secretKey = "";
        string appName = "";
        string appVersion = "";
        string sellerId;
        Common.LogManagerType LogManager;
        /// <summary>
        /// Not used by any method of this class; log file names are obtained from AmznUtils without
        /// taking this lock.
        /// </summary>
        object _xmlLogFileNameLock = new object();

        /// <summary>
        /// Constructor MWSReportsAPIManager
        /// </summary>
        /// <param name="accessKey"></param>
        /// <param name="secretKey"></param>
        /// <param name="appName"></param>
        /// <param name="appVersion"></param>
        /// <param name="sellerId"></param>
        /// <param name="mwsMarketPlace"></param>
        /// <param name="logManager"></param>
        public MWSReportsAPIManager(string accessKey, string secretKey, string appName, string appVersion, string sellerId, MarketplaceEnum mwsMarketPlace, Common.LogManagerType logManager)
        {
            this.accessKey = accessKey;
            this.secretKey = secretKey;
            this.appName = appName;
            this.appVersion = appVersion;
            this.sellerId = sellerId;
            this.mwsMarketPlace = mwsMarketPlace;
            this.LogManager = logManager;

            // The service endpoint is chosen once from the marketplace given here; the client is
            // not rebuilt, so one manager serves one marketplace for its whole life.
            MarketplaceWebServiceReportsConfig config_ = new MarketplaceWebServiceReportsConfig();
            config_.ServiceURL = AmznUtils.GetServiceURL(mwsMarketPlace);
            // The client is created once and shared by every call of this manager.
            client = new MarketplaceWebServiceReportsClient(accessKey, secretKey, appName, appVersion, config_);
        }
        #region REQUEST REPORTS
        /// <summary>
        /// Request report => _GET_XML_BROWSE_TREE_DATA_
        /// </summary>
        /// <param name="rootNodesOnly"></param>
        /// <param name="browseNodeId"></param>
        /// <returns></returns>
        public RequestReportResponse RequestReport_BrowseTreeGuideReport(bool rootNodesOnly, string browseNodeId)
        {
            RequestReportResponse invokeResponse = null;
            try
            {
                // Only MarketplaceWebServiceReportsException is caught and reported here; any
                // other exception type passes through without being written to the console.
                invokeResponse = InvokeRequestReport_BrowseTreeGuideReport(rootNodesOnly, browseNodeId);
            }
            catch (MarketplaceWebServiceReportsException ex)
            {
                HandleException(ex);
                // Rethrows with "throw ex", which resets the exception's stack trace to this
                // method; the original throw site inside the Invoke method is lost. The same
                // pattern repeats in every public wrapper below.
                throw ex;
            }
            finally
            {
            }
            return invokeResponse;
        }

        /// <summary>
        /// Request report => _GET_XML_BROWSE_TREE_DATA_
        /// 
        /// _GET_XML_BROWSE_TREE_DATA_ Report for retrieving the Amazon Browse Tree Guide, one category tree per marketplace
        /// 
        /// Report Options. Specifies additional options for report processing. The schema for this element is http://ws.amazon.com/schemas/2009-01-01/MarketplaceWebServiceReports.xsd, and the element is ReportOptions.
        /// http://docs.developer.amazonservices.com/en_UK/reports/Reports_ReportType.html 
        /// </summary>
        /// <param name="rootNodesOnly"></param>
        /// <param name="browseNodeId"></param>
        /// <returns></returns>
        RequestReportResponse InvokeRequestReport_BrowseTreeGuideReport(bool rootNodesOnly, string browseNodeId)
        {
            RequestReportRequest request = new RequestReportRequest();
            request.Merchant = sellerId;
            request.ReportType = ReportTypeEnum._GET_XML_BROWSE_TREE_DATA_.ToString();

            string mpId = AmznUtils.GetMarketPlaceID(mwsMarketPlace);
            // The options string always starts with the marketplace ID of the marketplace given to
            // the constructor; further options are appended with ";" separators.
            request.ReportOptions = string.Format("MarketplaceId={0}", mpId);
            // RootNodesOnly takes precedence: when it is true, browseNodeId is ignored even if
            // supplied. A null, empty or whitespace browseNodeId adds no option. Example: with
            // rootNodesOnly false and browseNodeId "123" the options become
            // "MarketplaceId=<id>;BrowseNodeId=123".
            if (rootNodesOnly)
            {
                request.ReportOptions += ";RootNodesOnly=true";
            }
            else if (!string.IsNullOrWhiteSpace(browseNodeId))
            {
                request.ReportOptions += ";BrowseNodeId=" + browseNodeId;
            }

            RequestReportResponse response = null;
            MarketplaceWebServiceReportsException final_ex = null;
            bool throttleLimits = true;
            // Retry loop: the flag is cleared at the top of each pass and set again only when the
            // service message mentions throttling, so a throttled call is retried after a 60
            // second pause with no upper limit on attempts. Any other service exception ends the
            // loop and is kept in final_ex to be rethrown after the loop.
            while (throttleLimits)
            {
                throttleLimits = false;
                try
                {
                    response = client.RequestReport(request);
                }
                catch (MarketplaceWebServiceReportsException ex)
                {
                    // Throttling is detected only by a case-insensitive search for "throttled" in
                    // the exception message, not by error code. An exception with a null or blank
                    // message is never treated as throttled and is rethrown at once.
                    if (!string.IsNullOrWhiteSpace(ex.Message) && ex.Message.ToLower().Contains("throttled".ToLower()))
                    {
                        // try it again after 60 secsonds
                        throttleLimits = true;
                        // Blocks the calling thread for the full pause; a caller on a UI or
                        // request thread stalls for at least 60 seconds per throttled attempt.
                        System.Threading.Thread.Sleep(60 * 1000);
                    }
                    else
                    {
                        final_ex = ex;
                    }
                }
            }

            // finished?
            if (response != null)
            {
                string log_file = AmznUtils.GetXMLLogFileName(LogManager, sellerId, mwsMarketPlace.ToString(),
                    "RequestReport_BrowseTreeReport", response.IsSetRequestReportResult());
                Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                // GREEN
                Common.LogManagerType.LogApiCallAsXML(LogManager, request, log_file);
                // RED
                Common.LogManagerType.LogApiCallAsXML(LogManager, response, log_file);
            }
            else
            {
                // If the loop ended without a response and without a stored exception, the method
                // returns null rather than throwing, so callers must check for a null response.
                if (final_ex != null)
                {
                    throw final_ex;
                }
            }

            return response;
        }

        /// <summary>
        /// Request report => _GET_FLAT_FILE_OPEN_LISTINGS_DATA_
        /// </summary>
        /// <returns></returns>
        public RequestReportResponse RequestReport_ProductInventoryReport()
        {
            RequestReportResponse invokeResponse = null;
            try
            {
                invokeResponse = InvokeRequestReport_ProductInventoryReport();
            }
            catch (MarketplaceWebServiceReportsException ex)
            {
                HandleException(ex);
                throw ex;
            }
            finally
            {
            }
            return invokeResponse;
        }

        /// <summary>
        /// Request report => _GET_FLAT_FILE_OPEN_LISTINGS_DATA_
        /// 
        /// _GET_FLAT_FILE_OPEN_LISTINGS_DATA_ 	Product inventory report as a tab delimited file.
        /// </summary>
        /// <returns></returns>
        RequestReportResponse InvokeRequestReport_ProductInventoryReport()
        {
            RequestReportRequest request = new RequestReportRequest();
            request.Merchant = sellerId;
            request.ReportType = ReportTypeEnum._GET_FLAT_FILE_OPEN_LISTINGS_DATA_.ToString();

            string mpId = AmznUtils.GetMarketPlaceID(mwsMarketPlace);
            request.ReportOptions = string.Format("MarketplaceId={0}", mpId);

            RequestReportResponse response = null;
            MarketplaceWebServiceReportsException final_ex = null;
            bool throttleLimits = true;
            while (throttleLimits)
            {
                throttleLimits = false;
                try
                {
                    response = client.RequestReport(request);
                }
                catch (MarketplaceWebServiceReportsException ex)
                {
                    if (!string.IsNullOrWhiteSpace(ex.Message) && ex.Message.ToLower().Contains("throttled".ToLower()))
                    {
                        // try it again after 60 secsonds
                        throttleLimits = true;
                        System.Threading.Thread.Sleep(60 * 1000);
                    }
                    else
                    {
                        final_ex = ex;
                    }
                }
            }

            // finished?
            if (response != null)
            {
                string log_file = AmznUtils.GetXMLLogFileName(LogManager, sellerId, mwsMarketPlace.ToString(),
                    "RequestReport_ProductInventoryReport", response.IsSetRequestReportResult());
                Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                // GREEN
                Common.LogManagerType.LogApiCallAsXML(LogManager, request, log_file);
                // RED
                Common.LogManagerType.LogApiCallAsXML(LogManager, response, log_file);
            }
            else
            {
                if (final_ex != null)
                {
                    throw final_ex;
                }
            }

            return response;
        }

        /// <summary>
        /// Request report => _GET_MERCHANT_LISTINGS_DATA_
        /// </summary>
        /// <returns></returns>
        public RequestReportResponse RequestReport_ActiveListingsReport()
        {
            RequestReportResponse invokeResponse = null;
            try
            {
                invokeResponse = InvokeRequestReport_ActiveListingsReport();
            }
            catch (MarketplaceWebServiceReportsException ex)
            {
                HandleException(ex);
                throw ex;
            }
            finally
            {
            }
            return invokeResponse;
        }

        /// <summary>
        /// Request report => _GET_MERCHANT_LISTINGS_DATA_
        /// 
        ///_GET_MERCHANT_LISTINGS_DATA_ Report as a tab-delimited file of general active inventory listings information.
        /// </summary>
        /// <returns></returns>
        RequestReportResponse InvokeRequestReport_ActiveListingsReport()
        {
            RequestReportRequest request = new RequestReportRequest();
            request.Merchant = sellerId;
            request.ReportType = ReportTypeEnum._GET_MERCHANT_LISTINGS_DATA_.ToString();

            string mpId = AmznUtils.GetMarketPlaceID(mwsMarketPlace);
            request.ReportOptions = string.Format("MarketplaceId={0}", mpId);

            RequestReportResponse response = null;
            MarketplaceWebServiceReportsException final_ex = null;
            bool throttleLimits = true;
            while (throttleLimits)
            {
                throttleLimits = false;
                try
                {
                    // GET_MERCHANT_LISTINGS_DATA
                    response = client.RequestReport(request);
                }
                catch (MarketplaceWebServiceReportsException ex)
                {
                    if (!string.IsNullOrWhiteSpace(ex.Message) && ex.Message.ToLower().Contains("throttled".ToLower()))
                    {
                        // try it again after 60 secsonds
                        throttleLimits = true;
                        System.Threading.Thread.Sleep(60 * 1000);
                    }
                    else
                    {
                        final_ex = ex;
                    }
                }
            }

            // finished?
            if (response != null)
            {
                string log_file = AmznUtils.GetXMLLogFileName(LogManager, sellerId, mwsMarketPlace.ToString(),
                    "RequestReport_ActiveListingsReport", response.IsSetRequestReportResult());
                Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                // GREEN
                Common.LogManagerType.LogApiCallAsXML(LogManager, request, log_file);
                // RED
                Common.LogManagerType.LogApiCallAsXML(LogManager, response, log_file);
            }
            else
            {
                if (final_ex != null)
                {
                    throw final_ex;
                }
            }

            return response;
        }
        #endregion REQUEST REPORTS

        #region GET REPORTS
        // The GetReportRequestList operation returns information about report requests placed in the last 90 days.
        /// <summary>
        /// Get Report Request List
        /// </summary>
        /// <param name="reportRequestIdsInComplete"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public GetReportRequestListResponse GetReportRequestList(List<string> reportRequestIdsInComplete, DateTime? fromDate = null, DateTime? toDate = null)
        {
            GetReportRequestListResponse invokeResponse = null;
            try
            {
                invokeResponse = InvokeGetReportRequestList(reportRequestIdsInComplete, fromDate, toDate);
            }
            catch (MarketplaceWebServiceReportsException ex)
            {
                HandleException(ex);
                throw ex;
            }
            finally
            {
            }
            return invokeResponse;
        }

        // The GetReportRequestList operation returns information about report requests placed in the last 90 days.
        /// <summary>
        /// Get Report Request List
        /// Note: If you supply a list of ReportRequestIdList values in your request, 
        /// then Amazon MWS ignores all other parameters and returns the static list.
        /// </summary>
        /// <param name="reportRequestIdsInComplete"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        GetReportRequestListResponse InvokeGetReportRequestList(List<string> reportRequestIdsInComplete, DateTime? fromDate, DateTime? toDate)
        {
            // 100 maximum request limit 
            int nMaxCount = 100;

            // Creates the request to send to MWS Report with desired values.
            GetReportRequestListRequest request = new GetReportRequestListRequest();
            request.Merchant = sellerId;
            // Page size is fixed at 100, the service maximum; further pages must be fetched with
            // GetReportRequestListByNextTokenRequest using the token from the response.
            request.MaxCount = nMaxCount;

            // Set the report request id list to the request
            if (reportRequestIdsInComplete != null && reportRequestIdsInComplete.Count > 0)
            {   // RequestsIDS
                request.ReportRequestIdList = new IdList();
                request.ReportRequestIdList.Id = reportRequestIdsInComplete;
            }
            else
            {   // TimeWindow for requests!
                // If no toDate specified, use now
                if (toDate == null)
                {
                    // Defaults the window end to the current UTC time when no toDate is supplied.
                    toDate = DateTime.SpecifyKind(DateTime.UtcNow, DateTimeKind.Utc);
                }
                // If no fromDate specified, use 15 days prior to toDate
                if (fromDate == null)
                {
                    // Defaults the window start to 15 days before toDate. Example: toDate 20 March
                    // 12:00 UTC gives fromDate 5 March 12:00 UTC. The result is marked UTC
                    // whatever kind toDate had, so a local toDate passed in is not converted, only
                    // relabelled.
                    fromDate = DateTime.SpecifyKind(toDate.Value.AddDays(-15), DateTimeKind.Utc);
                }
                // Precondition: We got a fromDate and toDate to use in the call

                // Set the request to query by date
                if (fromDate != null) { request.RequestedFromDate = fromDate.Value; }
                if (toDate != null) { request.RequestedToDate = toDate.Value; }
            }

            GetReportRequestListResponse response = null;
            MarketplaceWebServiceReportsException final_ex = null;
            bool throttleLimits = true;
            while (throttleLimits)
            {
                throttleLimits = false;
                try
                {
                    response = client.GetReportRequestList(request);
                }
                catch (MarketplaceWebServiceReportsException ex)
                {
                    if (!string.IsNullOrWhiteSpace(ex.Message) && ex.Message.ToLower().Contains("throttled".ToLower()))
                    {
                        // try it again after 45 secsonds
                        throttleLimits = true;
                        // List operations pause 45 seconds when throttled, shorter than the 60
                        // second pause used for report requests and downloads.
                        System.Threading.Thread.Sleep(45 * 1000);
                    }
                    else
                    {
                        final_ex = ex;
                    }
                }
            }

            // finished?
            if (response != null)
            {
                string log_file = AmznUtils.GetXMLLogFileName(LogManager, sellerId, mwsMarketPlace.ToString(),
                    "GetReportRequestList", response.IsSetGetReportRequestListResult());
                Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                // GREEN
                Common.LogManagerType.LogApiCallAsXML(LogManager, request, log_file);
                // RED
                Common.LogManagerType.LogApiCallAsXML(LogManager, response, log_file);
            }
            else
            {
                if (final_ex != null)
                {
                    throw final_ex;
                }
            }

            return response;
        }

        /// <summary>
        /// Gradual Update of Report Request List
        /// </summary>
        /// <param name="nextToken"></param>
        /// <returns></returns>
        public GetReportRequestListByNextTokenResponse GetReportRequestListByNextTokenRequest(string nextToken)
        {
            GetReportRequestListByNextTokenResponse invokeResponse = null;
            try
            {
                invokeResponse = InvokeGetReportRequestListByNextTokenRequest(nextToken);
            }
            catch (MarketplaceWebServiceReportsException ex)
            {
                HandleException(ex);
                throw ex;
            }
            finally
            {
            }
            return invokeResponse;
        }

        /// <summary>
        /// Gradual Update of Report Request List
        /// </summary>
        /// <param name="nextToken"></param>
        /// <returns></returns>
        GetReportRequestListByNextTokenResponse InvokeGetReportRequestListByNextTokenRequest(string nextToken)
        {
            GetReportRequestListByNextTokenRequest request = new GetReportRequestListByNextTokenRequest();
            request.Merchant = sellerId;
            // The token must come from a previous GetReportRequestList or by-next-token response;
            // it is passed through unchecked, so a null or stale token is left to the service to
            // reject.
            request.NextToken = nextToken;

            GetReportRequestListByNextTokenResponse response = null;
            MarketplaceWebServiceReportsException final_ex = null;
            bool throttleLimits = true;
            while (throttleLimits)
            {
                throttleLimits = false;
                try
                {
                    response = client.GetReportRequestListByNextToken(request);
                }
                catch (MarketplaceWebServiceReportsException ex)
                {
                    if (!string.IsNullOrWhiteSpace(ex.Message) && ex.Message.ToLower().Contains("throttled".ToLower()))
                    {
                        // try it again after 45 secsonds
                        throttleLimits = true;
                        System.Threading.Thread.Sleep(45 * 1000);
                    }
                    else
                    {
                        final_ex = ex;
                    }
                }
            }

            // finished?
            if (response != null)
            {
                string log_file = AmznUtils.GetXMLLogFileName(LogManager, sellerId, mwsMarketPlace.ToString(),
                    "GetReportRequestListByNextToken", response.IsSetGetReportRequestListByNextTokenResult());
                Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                // GREEN
                Common.LogManagerType.LogApiCallAsXML(LogManager, request, log_file);
                // RED
                Common.LogManagerType.LogApiCallAsXML(LogManager, response, log_file);
            }
            else
            {
                if (final_ex != null)
                {
                    throw final_ex;
                }
            }

            return response;
        }
        
        /// <summary>
        /// Get Report Schedule List
        /// </summary>
        /// <returns></returns>
        public GetReportScheduleListResponse GetReportScheduleList()
        {
            GetReportScheduleListResponse invokeResponse = null;
            try
            {
                invokeResponse = InvokeGetReportScheduleList();
            }
            catch (MarketplaceWebServiceReportsException ex)
            {
                HandleException(ex);
                throw ex;
            }
            finally
            {
            }
            return invokeResponse;
        }

        // The GetReportScheduleList operation returns information about report schedules for the seller and the specified report type.
        // Returns a list of report requests using the NextToken, which was supplied by a previous request to either GetReportScheduleListByNextToken or GetReportScheduleList,
        // where the report coordinator associates a report type with a NextToken. GetReportScheduleListByNextToken works with 
        GetReportScheduleListResponse InvokeGetReportScheduleList()
        {
            // Creates the request to send to MWS Report with desired values.
            GetReportScheduleListRequest request = new GetReportScheduleListRequest();
            // No report type filter is set, so the schedules for all report types of this seller
            // are returned.
            request.Merchant = sellerId;

            GetReportScheduleListResponse response = null;
            MarketplaceWebServiceReportsException final_ex = null;
            bool throttleLimits = true;
            while (throttleLimits)
            {
                throttleLimits = false;
                try
                {
                    response = client.GetReportScheduleList(request);
                }
                catch (MarketplaceWebServiceReportsException ex)
                {
                    if (!string.IsNullOrWhiteSpace(ex.Message) && ex.Message.ToLower().Contains("throttled".ToLower()))
                    {
                        // try it again after 45 secsonds
                        throttleLimits = true;
                        System.Threading.Thread.Sleep(45 * 1000);
                    }
                    else
                    {
                        final_ex = ex;
                    }
                }
            }

            // finished?
            if (response != null)
            {
                string log_file = AmznUtils.GetXMLLogFileName(LogManager, sellerId, mwsMarketPlace.ToString(),
                    "GetReportScheduleList", response.IsSetGetReportScheduleListResult());
                Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                // GREEN
                Common.LogManagerType.LogApiCallAsXML(LogManager, request, log_file);
                // RED
                Common.LogManagerType.LogApiCallAsXML(LogManager, response, log_file);
            }
            else
            {
                if (final_ex != null)
                {
                    throw final_ex;
                }
            }

            return response;
        }

        /// <summary>
        /// The GetReportScheduleListByNextToken operation returns a list of report requests using the NextToken, 
        /// which was supplied by a previous request to either GetReportScheduleListByNextToken or GetReportScheduleList, 
        /// where the report coordinator associates a report type with a NextToken.
        /// GetReportScheduleListByNextToken works with 
        /// </summary>
        /// <param name="nextToken"></param>
        /// <returns></returns>
        public GetReportScheduleListByNextTokenResponse GetReportScheduleListByNextToken(string nextToken)
        {
            GetReportScheduleListByNextTokenResponse invokeResponse = null;
            try
            {
                invokeResponse = InvokeGetReportScheduleListByNextToken(nextToken);
            }
            catch (MarketplaceWebServiceReportsException ex)
            {
                HandleException(ex);
                throw ex;
            }
            finally
            {
            }
            return invokeResponse;
        }

        // The GetReportScheduleListByNextToken operation returns information about report schedules for the seller and the specified report type.
        // Returns a list of report requests using the NextToken, which was supplied by a previous request to either GetReportScheduleListByNextToken or GetReportScheduleList,
        // where the report coordinator associates a report type with a NextToken. GetReportScheduleListByNextToken works with 
        GetReportScheduleListByNextTokenResponse InvokeGetReportScheduleListByNextToken(string nextToken)
        {
            // Creates the request to send to MWS Report with desired values.
            GetReportScheduleListByNextTokenRequest request = new GetReportScheduleListByNextTokenRequest();
            request.Merchant = sellerId;
            // The token must come from a previous GetReportScheduleList or by-next-token response
            // and is passed through unchecked.
            request.NextToken = nextToken;

            GetReportScheduleListByNextTokenResponse response = null;
            MarketplaceWebServiceReportsException final_ex = null;
            bool throttleLimits = true;
            while (throttleLimits)
            {
                throttleLimits = false;
                try
                {
                    response = client.GetReportScheduleListByNextToken(request);
                }
                catch (MarketplaceWebServiceReportsException ex)
                {
                    if (!string.IsNullOrWhiteSpace(ex.Message) && ex.Message.ToLower().Contains("throttled".ToLower()))
                    {
                        // try it again after 45 secsonds
                        throttleLimits = true;
                        System.Threading.Thread.Sleep(45 * 1000);
                    }
                    else
                    {
                        final_ex = ex;
                    }
                }
            }
            // finished?
            if (response != null)
            {
                string log_file = AmznUtils.GetXMLLogFileName(LogManager, sellerId, mwsMarketPlace.ToString(),
                    "GetReportScheduleListByNextToken", response.IsSetGetReportScheduleListByNextTokenResult());
                Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                // GREEN
                Common.LogManagerType.LogApiCallAsXML(LogManager, request, log_file);
                // RED
                Common.LogManagerType.LogApiCallAsXML(LogManager, response, log_file);
            }
            else
            {
                if (final_ex != null)
                {
                    throw final_ex;
                }
            }

            return response;
        }
        
        /// <summary>
        /// Get Report List
        /// </summary>
        /// <param name="reportRequestIds"></param>
        /// <returns></returns>
        public GetReportListResponse GetReportList(List<string> reportRequestIds)
        {
            GetReportListResponse invokeResponse = null;
            try
            {
                invokeResponse = InvokeGetReportList(reportRequestIds);
            }
            catch (MarketplaceWebServiceReportsException ex)
            {
                HandleException(ex);
                throw ex;
            }
            finally
            {
            }
            return invokeResponse;
        }

        /// <summary>
        /// Get Report List
        /// The GetReportList operation returns information about reports whose ReportProcessingStatus is "_DONE_" for the authenticated merchant.
        /// Number of Results
        /// The report coordinator returns a default maximum of 100 report result records, but you can return as few as 10 report result records 
        /// by setting the MaxCount parameter to a value in the range of 10 to 100.
        /// If you supply a list of ReportRequestIdList values in your request, then Amazon MWS ignores all other parameters and returns the static list.
        /// </summary>
        /// <param name="reportRequestIds"></param>
        /// <returns></returns>
        GetReportListResponse InvokeGetReportList(List<string> reportRequestIds)
        {
            GetReportListRequest request = new GetReportListRequest();
            request.Merchant = sellerId;
            // Asks for up to 100 reports per page; when more exist the response carries a token
            // for GetReportListByNextToken.
            request.MaxCount = 100;
            // (Optional) If you supply a list of ReportRequestIdList values in your request, 
            // then Amazon MWS ignores all other parameters and returns the static list.
            // Set the report request id list to the request
            if (reportRequestIds != null && reportRequestIds.Count > 0)
            {
                request.ReportRequestIdList = new IdList();
                request.ReportRequestIdList.Id = reportRequestIds;
            }

            GetReportListResponse response = null;
            MarketplaceWebServiceReportsException final_ex = null;
            bool throttleLimits = true;
            while (throttleLimits)
            {
                throttleLimits = false;
                try
                {
                    response = client.GetReportList(request);
                }
                catch (MarketplaceWebServiceReportsException ex)
                {
                    if (!string.IsNullOrWhiteSpace(ex.Message) && ex.Message.ToLower().Contains("throttled".ToLower()))
                    {
                        // try it again after 60 secsonds
                        throttleLimits = true;
                        System.Threading.Thread.Sleep(60 * 1000);
                    }
                    else
                    {
                        final_ex = ex;
                    }
                }
            }

            // finished?
            if (response != null)
            {
                string log_file = AmznUtils.GetXMLLogFileName(LogManager, sellerId, mwsMarketPlace.ToString(),
                    "GetReportList", response.IsSetGetReportListResult());
                Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                // GREEN
                Common.LogManagerType.LogApiCallAsXML(LogManager, request, log_file);
                // RED
                Common.LogManagerType.LogApiCallAsXML(LogManager, response, log_file);
            }
            else
            {
                if (final_ex != null)
                {
                    throw final_ex;
                }
            }

            return response;
        }

        /// <summary>
        /// Returns a list of reports using the NextToken, which was supplied by a previous request to either GetReportListByNextToken or GetReportList.
        /// 
        /// Note: You should use GetReportListByNextToken to complete a series of actions that you began by calling GetReportList.
        /// The maximum number of results per page is controlled by MaxCount. The report coordinator returns a maximum of 100 report result records. 
        /// You can return as few as 10 report result records per page by setting MaxCount to a value within the range of 10 to 100. 
        /// If there are more reports in the list than MaxCounts permits (the first time you make this request), Amazon MWS includes a Token string 
        /// in the response and sets HasNext to "true". If Amazon MWS doesn't return all reports with the response, call GetReportListByNextToken and provide this token. 
        /// Continue calling GetReportListByNextToken for subsequent pages of results until HasNext is "false".
        /// </summary>
        /// <param name="nextToken"></param>
        /// <returns></returns>
        public GetReportListByNextTokenResponse GetReportListByNextToken(string nextToken)
        {
            GetReportListByNextTokenResponse invokeResponse = null;
            try
            {
                invokeResponse = InvokeGetReportListByNextToken(nextToken);
            }
            catch (MarketplaceWebServiceReportsException ex)
            {
                HandleException(ex);
                throw ex;
            }
            finally
            {
            }
            return invokeResponse;
        }

        /// <summary>
        /// Get Report List By Next Token
        /// </summary>
        /// <param name="nextToken"></param>
        /// <returns></returns>
        GetReportListByNextTokenResponse InvokeGetReportListByNextToken(string nextToken)
        {
            GetReportListByNextTokenRequest request = new GetReportListByNextTokenRequest();
            request.Merchant = sellerId;
            // The token must come from a previous GetReportList or by-next-token response and is
            // passed through unchecked.
            request.NextToken = nextToken;

            GetReportListByNextTokenResponse response = null;
            MarketplaceWebServiceReportsException final_ex = null;
            bool throttleLimits = true;
            while (throttleLimits)
            {
                throttleLimits = false;
                try
                {
                    response = client.GetReportListByNextToken(request);
                }
                catch (MarketplaceWebServiceReportsException ex)
                {
                    if (!string.IsNullOrWhiteSpace(ex.Message) && ex.Message.ToLower().Contains("throttled".ToLower()))
                    {
                        // try it again after 60 secsonds
                        throttleLimits = true;
                        System.Threading.Thread.Sleep(60 * 1000);
                    }
                    else
                    {
                        final_ex = ex;
                    }
                }
            }

            // finished?
            if (response != null)
            {
                string log_file = AmznUtils.GetXMLLogFileName(LogManager, sellerId, mwsMarketPlace.ToString(),
                    "GetReportListByNextToken", response.IsSetGetReportListByNextTokenResult());
                Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                // GREEN
                Common.LogManagerType.LogApiCallAsXML(LogManager, request, log_file);
                // RED
                Common.LogManagerType.LogApiCallAsXML(LogManager, response, log_file);
            }
            else
            {
                if (final_ex != null)
                {
                    throw final_ex;
                }
            }

            return response;
        }

        /// <summary>
        /// Get Report
        /// </summary>
        /// <param name="reportId"></param>
        /// <param name="report"></param>
        /// <returns></returns>
        public GetReportResponse GetReport(string reportId, Stream report)
        {
            GetReportResponse invokeResponse = null;
            try
            {
                invokeResponse = InvokeGetReport(reportId, report);
            }
            catch (MarketplaceWebServiceReportsException ex)
            {
                HandleException(ex);
                throw ex;
            }
            finally
            {
            }
            return invokeResponse;
        }

        /// <summary>
        /// Get Report
        /// The GetReport operation returns the contents of a report.
        /// </summary>
        /// <param name="reportId"></param>
        /// <param name="report"></param>
        /// <returns></returns>
        GetReportResponse InvokeGetReport(string reportId, Stream report)
        {
            GetReportRequest request = new GetReportRequest();
            request.Merchant = sellerId;
            request.ReportId = reportId;
            // The report content is written into the caller's stream. The stream is not created,
            // positioned or closed here, so the caller owns it and must rewind it before reading
            // and dispose it afterwards.
            request.Report = report;

            GetReportResponse response = null;
            MarketplaceWebServiceReportsException final_ex = null;
            bool throttleLimits = true;
            while (throttleLimits)
            {
                throttleLimits = false;
                try
                {
                    // Make the call to MWS with request
                    response = client.GetReport(request);
                }
                catch (MarketplaceWebServiceReportsException ex)
                {
                    if (!string.IsNullOrWhiteSpace(ex.Message) && ex.Message.ToLower().Contains("throttled".ToLower()))
                    {
                        // try it again after 60 secsonds
                        throttleLimits = true;
                        System.Threading.Thread.Sleep(60 * 1000);
                    }
                    else
                    {
                        final_ex = ex;
                    }
                }
            }

            // finished?
            if (response != null)
            {
                string log_file = AmznUtils.GetXMLLogFileName(LogManager, sellerId, mwsMarketPlace.ToString(),
                    "GetReport", response.IsSetGetReportResult(), reportId);
                // Only the per-call log names and the pause length differ between the Invoke
                // methods; the retry, logging and rethrow steps are the same in each.
                Common.LogManagerType.LogAPICalls(LogManager, "Ended eBay API Call...");
                // GREEN
                Common.LogManagerType.LogApiCallAsXML(LogManager, request, log_file);
                // RED
                Common.LogManagerType.LogApiCallAsXML(LogManager, response, log_file);
            }
            else
            {
                if (final_ex != null)
                {
                    throw final_ex;
                }
            }

            return response;
        }
        #endregion GET REPORTS
        #region Private & Support Methods
        /// <summary>
        /// Writes the details of a service exception to the console
        /// </summary>
        /// <param name="ex"></param>
        void HandleException(MarketplaceWebServiceReportsException ex)
        {
            ResponseHeaderMetadata rhmd = ex.ResponseHeaderMetadata;
            // Output goes only to the console, so in a service or other process without a console
            // these details are not kept anywhere.
            Console.WriteLine("Service Exception:");
            // Header metadata can be null when the failure happened before a response arrived; the
            // request ID and timestamp are then skipped.
            if (rhmd != null)
            {
                Console.WriteLine("RequestId: " + rhmd.RequestId);
                Console.WriteLine("Timestamp: " + rhmd.Timestamp);
            }
            Console.WriteLine("Message: " + ex.Message);
            Console.WriteLine("StatusCode: " + ex.StatusCode);
            Console.WriteLine("ErrorCode: " + ex.ErrorCode);
            Console.WriteLine("ErrorType: " + ex.ErrorType);
        }
        #endregion SUPPORT METHODS
    }
}
