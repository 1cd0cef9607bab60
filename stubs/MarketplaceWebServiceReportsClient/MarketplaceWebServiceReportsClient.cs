// Stand-in for Amazon's MWS Reports client library (MarketplaceWebServiceReports client, config and exception): report requests and reports are held in memory; nothing goes over the network.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using MarketplaceWebServiceReports.Model;
using MWSClientCsRuntime;

namespace MarketplaceWebServiceReports
{
    public interface MarketplaceWebServiceReports
    {
        RequestReportResponse RequestReport(RequestReportRequest request);
        GetReportRequestListResponse GetReportRequestList(GetReportRequestListRequest request);
        GetReportRequestListByNextTokenResponse GetReportRequestListByNextToken(GetReportRequestListByNextTokenRequest request);
        GetReportScheduleListResponse GetReportScheduleList(GetReportScheduleListRequest request);
        GetReportScheduleListByNextTokenResponse GetReportScheduleListByNextToken(GetReportScheduleListByNextTokenRequest request);
        GetReportListResponse GetReportList(GetReportListRequest request);
        GetReportListByNextTokenResponse GetReportListByNextToken(GetReportListByNextTokenRequest request);
        GetReportResponse GetReport(GetReportRequest request);
    }

    public class MarketplaceWebServiceReportsConfig
    {
        public string ServiceURL { get; set; }
    }

    public class MarketplaceWebServiceReportsException : MwsException
    {
        public MarketplaceWebServiceReportsException(string message, HttpStatusCode statusCode, string errorCode, string errorType, ResponseHeaderMetadata rhmd)
            : base((int)statusCode, message, errorCode, errorType, null, rhmd)
        { }

        public new ResponseHeaderMetadata ResponseHeaderMetadata
        {
            get { return base.ResponseHeaderMetadata != null ? new ResponseHeaderMetadata(base.ResponseHeaderMetadata) : null; }
        }
    }

    /// <summary>
    /// Makes each requested report at once from the data put in ReportData (by merchant, then
    /// report type): the request is then _DONE_ and its report can be listed and read; without data
    /// it is _DONE_NO_DATA_. Schedules are those put in ReportSchedules (by merchant). All clients of
    /// the process share this state, as they would share the service.
    /// </summary>
    public class MarketplaceWebServiceReportsClient : MarketplaceWebServiceReports
    {
        private const int DefaultMaxCount = 10;
        private const int MaxMaxCount = 100;

        public static readonly Dictionary<string, Dictionary<string, string>> ReportData = new Dictionary<string, Dictionary<string, string>>();
        public static readonly Dictionary<string, List<ReportSchedule>> ReportSchedules = new Dictionary<string, List<ReportSchedule>>();

        private static readonly Dictionary<string, List<ReportRequestInfo>> reportRequests = new Dictionary<string, List<ReportRequestInfo>>();
        private static readonly Dictionary<string, List<ReportInfo>> reports = new Dictionary<string, List<ReportInfo>>();
        private static readonly Dictionary<string, string> reportContents = new Dictionary<string, string>();
        private static readonly Dictionary<string, List<ReportRequestInfo>> requestPages = new Dictionary<string, List<ReportRequestInfo>>();
        private static readonly Dictionary<string, List<ReportSchedule>> schedulePages = new Dictionary<string, List<ReportSchedule>>();
        private static readonly Dictionary<string, List<ReportInfo>> reportPages = new Dictionary<string, List<ReportInfo>>();
        private static long lastId = 50000000;

        /// <summary>
        /// All arguments are ignored here, whereas the library's client signs each request with the
        /// access and secret keys and sends it to config.ServiceURL.
        /// </summary>
        public MarketplaceWebServiceReportsClient(string accessKey, string secretKey, string applicationName, string applicationVersion, MarketplaceWebServiceReportsConfig config)
        {
        }

        /// <summary>
        /// The service throttles this call and returns a RequestThrottled error when a caller
        /// exceeds its quota; this stub accepts any number of calls.
        /// </summary>
        public RequestReportResponse RequestReport(RequestReportRequest request)
        {
            lock (ReportData)
            {
                if (string.IsNullOrEmpty(request.ReportType))
                {
                    throw Error("ReportType must be specified.", "MissingParameter");
                }
                DateTime now = DateTime.UtcNow;
                ReportRequestInfo info = new ReportRequestInfo();
                info.ReportRequestId = (++lastId).ToString();
                info.ReportType = request.ReportType;
                info.Scheduled = false;
                info.SubmittedDate = now;
                info.StartedProcessingDate = now;
                info.CompletedDate = now;

                Dictionary<string, string> merchantData;
                string data;
                if (ReportData.TryGetValue(request.Merchant ?? "", out merchantData) && merchantData.TryGetValue(request.ReportType, out data))
                {
                    // The service answers RequestReport with _SUBMITTED_ and no GeneratedReportId,
                    // and reaches _DONE_ only later; this stub goes straight to a final status, so
                    // callers that poll will never see a pending request.
                    info.ReportProcessingStatus = "_DONE_";
                    info.GeneratedReportId = (++lastId).ToString();
                    reportContents.Add(info.GeneratedReportId, data);
                    MerchantList(reports, request.Merchant).Add(new ReportInfo { ReportId = info.GeneratedReportId, ReportRequestId = info.ReportRequestId });
                }
                else
                {
                    info.ReportProcessingStatus = "_DONE_NO_DATA_";
                }
                MerchantList(reportRequests, request.Merchant).Add(info);
                return new RequestReportResponse { RequestReportResult = new RequestReportResult { ReportRequestInfo = info } };
            }
        }

        /// <summary>
        /// Given request ids, those requests; otherwise those submitted between RequestedFromDate
        /// and RequestedToDate.
        /// </summary>
        public GetReportRequestListResponse GetReportRequestList(GetReportRequestListRequest request)
        {
            lock (ReportData)
            {
                int maxCount = MaxCount(request.IsSetMaxCount(), request.MaxCount);
                List<ReportRequestInfo> found = MerchantList(reportRequests, request.Merchant).Where(r => request.IsSetReportRequestIdList()
                    ? request.ReportRequestIdList.Id.Contains(r.ReportRequestId)
                    : (!request.IsSetRequestedFromDate() || r.SubmittedDate >= request.RequestedFromDate)
                        && (!request.IsSetRequestedToDate() || r.SubmittedDate <= request.RequestedToDate)).ToList();

                GetReportRequestListResult result = new GetReportRequestListResult();
                string nextToken;
                result.ReportRequestInfo = Page(requestPages, found, maxCount, out nextToken);
                result.NextToken = nextToken;
                return new GetReportRequestListResponse { GetReportRequestListResult = result };
            }
        }

        public GetReportRequestListByNextTokenResponse GetReportRequestListByNextToken(GetReportRequestListByNextTokenRequest request)
        {
            lock (ReportData)
            {
                GetReportRequestListByNextTokenResult result = new GetReportRequestListByNextTokenResult();
                string nextToken;
                result.ReportRequestInfo = NextPage(requestPages, request.NextToken, out nextToken);
                result.NextToken = nextToken;
                return new GetReportRequestListByNextTokenResponse { GetReportRequestListByNextTokenResult = result };
            }
        }

        public GetReportScheduleListResponse GetReportScheduleList(GetReportScheduleListRequest request)
        {
            lock (ReportData)
            {
                GetReportScheduleListResult result = new GetReportScheduleListResult();
                string nextToken;
                result.ReportSchedule = Page(schedulePages, MerchantList(ReportSchedules, request.Merchant), MaxMaxCount, out nextToken);
                result.NextToken = nextToken;
                return new GetReportScheduleListResponse { GetReportScheduleListResult = result };
            }
        }

        public GetReportScheduleListByNextTokenResponse GetReportScheduleListByNextToken(GetReportScheduleListByNextTokenRequest request)
        {
            lock (ReportData)
            {
                GetReportScheduleListByNextTokenResult result = new GetReportScheduleListByNextTokenResult();
                string nextToken;
                result.ReportSchedule = NextPage(schedulePages, request.NextToken, out nextToken);
                result.NextToken = nextToken;
                return new GetReportScheduleListByNextTokenResponse { GetReportScheduleListByNextTokenResult = result };
            }
        }

        public GetReportListResponse GetReportList(GetReportListRequest request)
        {
            lock (ReportData)
            {
                int maxCount = MaxCount(request.IsSetMaxCount(), request.MaxCount);
                List<ReportInfo> found = MerchantList(reports, request.Merchant)
                    .Where(r => !request.IsSetReportRequestIdList() || request.ReportRequestIdList.Id.Contains(r.ReportRequestId)).ToList();

                GetReportListResult result = new GetReportListResult();
                string nextToken;
                result.ReportInfo = Page(reportPages, found, maxCount, out nextToken);
                result.NextToken = nextToken;
                return new GetReportListResponse { GetReportListResult = result };
            }
        }

        public GetReportListByNextTokenResponse GetReportListByNextToken(GetReportListByNextTokenRequest request)
        {
            lock (ReportData)
            {
                GetReportListByNextTokenResult result = new GetReportListByNextTokenResult();
                string nextToken;
                result.ReportInfo = NextPage(reportPages, request.NextToken, out nextToken);
                result.NextToken = nextToken;
                return new GetReportListByNextTokenResponse { GetReportListByNextTokenResult = result };
            }
        }

        /// <summary>
        /// Writes the report's content (UTF-8) into request.Report and, where the stream can seek,
        /// sets it back to its start for reading.
        /// </summary>
        public GetReportResponse GetReport(GetReportRequest request)
        {
            lock (ReportData)
            {
                if (!MerchantList(reports, request.Merchant).Any(r => r.ReportId == request.ReportId))
                {
                    throw Error("Invalid ReportId: " + request.ReportId, "InvalidParameterValue");
                }
                byte[] content = Encoding.UTF8.GetBytes(reportContents[request.ReportId]);
                request.Report.Write(content, 0, content.Length);
                if (request.Report.CanSeek)
                {
                    request.Report.Position = 0;
                }

                GetReportResult result = new GetReportResult();
                using (MD5 md5 = MD5.Create())
                {
                    result.ContentMD5 = Convert.ToBase64String(md5.ComputeHash(content));
                }
                return new GetReportResponse { GetReportResult = result };
            }
        }

        private static List<T> MerchantList<T>(Dictionary<string, List<T>> byMerchant, string merchant)
        {
            List<T> list;
            if (!byMerchant.TryGetValue(merchant ?? "", out list))
            {
                list = new List<T>();
                byMerchant.Add(merchant ?? "", list);
            }
            return list;
        }

        private static int MaxCount(bool isSet, int maxCount)
        {
            if (!isSet)
            {
                return DefaultMaxCount;
            }
            if (maxCount < 1 || maxCount > MaxMaxCount)
            {
                throw Error("MaxCount must be from 1 to " + MaxMaxCount + ".", "InvalidParameterValue");
            }
            return maxCount;
        }

        /// <summary>
        /// Returns the first maxCount entries and keeps the rest under a new NextToken.
        /// </summary>
        private static List<T> Page<T>(Dictionary<string, List<T>> pages, List<T> entries, int maxCount, out string nextToken)
        {
            nextToken = null;
            if (entries.Count <= maxCount)
            {
                return entries.ToList();
            }
            nextToken = Guid.NewGuid().ToString("N");
            pages.Add(nextToken, entries.GetRange(maxCount, entries.Count - maxCount));
            return entries.GetRange(0, maxCount);
        }

        /// <summary>
        /// Pages after the first hold up to 100 entries.
        /// </summary>
        private static List<T> NextPage<T>(Dictionary<string, List<T>> pages, string token, out string nextToken)
        {
            List<T> rest;
            if (token == null || !pages.TryGetValue(token, out rest))
            {
                throw Error("Invalid NextToken: " + token, "InvalidParameterValue");
            }
            pages.Remove(token);
            return Page(pages, rest, MaxMaxCount, out nextToken);
        }

        private static MarketplaceWebServiceReportsException Error(string message, string errorCode)
        {
            return new MarketplaceWebServiceReportsException(message, HttpStatusCode.BadRequest, errorCode, "Sender",
                new ResponseHeaderMetadata(Guid.NewGuid().ToString(), DateTime.UtcNow));
        }
    }
}
