// Stand-in for the model of Amazon's MWS Reports client library (MarketplaceWebServiceReports.Model): the requests, answers and report entries the wrappers and Main use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using MWSClientCsRuntime;

namespace MarketplaceWebServiceReports.Model
{
    public class ResponseHeaderMetadata : MwsResponseHeaderMetadata
    {
        public ResponseHeaderMetadata(string requestId, DateTime timestamp)
            : base(requestId, timestamp)
        { }

        public ResponseHeaderMetadata(MwsResponseHeaderMetadata rhmd)
            : base(rhmd)
        { }
    }

    public class IdList
    {
        public List<string> Id { get; set; }
        public bool IsSetId() { return Id != null && Id.Count > 0; }
    }

    #region Requests

    /// <summary>
    /// Carries only the merchant, report type and options, whereas MWS's RequestReport also takes a
    /// start date, an end date and a marketplace id list, for which this stub has no place.
    /// </summary>
    public class RequestReportRequest
    {
        public string Merchant { get; set; }
        public string ReportType { get; set; }
        public string ReportOptions { get; set; }
    }

    /// <summary>
    /// Filters only by request ids, count and requested dates, whereas MWS's GetReportRequestList
    /// can also filter by report types and processing statuses, which this stub cannot express.
    /// </summary>
    public class GetReportRequestListRequest
    {
        private int? _maxCount;
        private DateTime? _requestedFromDate;
        private DateTime? _requestedToDate;

        public string Merchant { get; set; }
        public int MaxCount { get { return _maxCount.GetValueOrDefault(); } set { _maxCount = value; } }
        public IdList ReportRequestIdList { get; set; }
        public DateTime RequestedFromDate { get { return _requestedFromDate.GetValueOrDefault(); } set { _requestedFromDate = value; } }
        public DateTime RequestedToDate { get { return _requestedToDate.GetValueOrDefault(); } set { _requestedToDate = value; } }

        public bool IsSetMaxCount() { return _maxCount.HasValue; }
        public bool IsSetReportRequestIdList() { return ReportRequestIdList != null && ReportRequestIdList.IsSetId(); }
        public bool IsSetRequestedFromDate() { return _requestedFromDate.HasValue; }
        public bool IsSetRequestedToDate() { return _requestedToDate.HasValue; }
    }

    public class GetReportRequestListByNextTokenRequest
    {
        public string Merchant { get; set; }
        public string NextToken { get; set; }
    }

    public class GetReportScheduleListRequest
    {
        public string Merchant { get; set; }
    }

    public class GetReportScheduleListByNextTokenRequest
    {
        public string Merchant { get; set; }
        public string NextToken { get; set; }
    }

    public class GetReportListRequest
    {
        private int? _maxCount;

        public string Merchant { get; set; }
        public int MaxCount { get { return _maxCount.GetValueOrDefault(); } set { _maxCount = value; } }
        public IdList ReportRequestIdList { get; set; }

        public bool IsSetMaxCount() { return _maxCount.HasValue; }
        public bool IsSetReportRequestIdList() { return ReportRequestIdList != null && ReportRequestIdList.IsSetId(); }
    }

    public class GetReportListByNextTokenRequest
    {
        public string Merchant { get; set; }
        public string NextToken { get; set; }
    }

    public class GetReportRequest
    {
        public string Merchant { get; set; }
        public string ReportId { get; set; }

        /// <summary>
        /// Receives the report's content.
        /// </summary>
        [XmlIgnore]
        public Stream Report { get; set; }
    }

    #endregion

    #region Responses

    public class RequestReportResponse
    {
        public RequestReportResult RequestReportResult { get; set; }
        public bool IsSetRequestReportResult() { return RequestReportResult != null; }
    }

    public class RequestReportResult
    {
        public ReportRequestInfo ReportRequestInfo { get; set; }
        public bool IsSetReportRequestInfo() { return ReportRequestInfo != null; }
    }

    public class GetReportRequestListResponse
    {
        public GetReportRequestListResult GetReportRequestListResult { get; set; }
        public bool IsSetGetReportRequestListResult() { return GetReportRequestListResult != null; }
    }

    public class GetReportRequestListResult
    {
        public List<ReportRequestInfo> ReportRequestInfo { get; set; }
        public string NextToken { get; set; }
        public bool IsSetReportRequestInfo() { return ReportRequestInfo != null && ReportRequestInfo.Count > 0; }
        public bool IsSetNextToken() { return NextToken != null; }
    }

    public class GetReportRequestListByNextTokenResponse
    {
        public GetReportRequestListByNextTokenResult GetReportRequestListByNextTokenResult { get; set; }
        public bool IsSetGetReportRequestListByNextTokenResult() { return GetReportRequestListByNextTokenResult != null; }
    }

    public class GetReportRequestListByNextTokenResult
    {
        public List<ReportRequestInfo> ReportRequestInfo { get; set; }
        public string NextToken { get; set; }
        public bool IsSetReportRequestInfo() { return ReportRequestInfo != null && ReportRequestInfo.Count > 0; }
        public bool IsSetNextToken() { return NextToken != null; }
    }

    public class GetReportScheduleListResponse
    {
        public GetReportScheduleListResult GetReportScheduleListResult { get; set; }
        public bool IsSetGetReportScheduleListResult() { return GetReportScheduleListResult != null; }
    }

    public class GetReportScheduleListResult
    {
        public List<ReportSchedule> ReportSchedule { get; set; }
        public string NextToken { get; set; }
        public bool IsSetReportSchedule() { return ReportSchedule != null && ReportSchedule.Count > 0; }
        public bool IsSetNextToken() { return NextToken != null; }
    }

    public class GetReportScheduleListByNextTokenResponse
    {
        public GetReportScheduleListByNextTokenResult GetReportScheduleListByNextTokenResult { get; set; }
        public bool IsSetGetReportScheduleListByNextTokenResult() { return GetReportScheduleListByNextTokenResult != null; }
    }

    public class GetReportScheduleListByNextTokenResult
    {
        public List<ReportSchedule> ReportSchedule { get; set; }
        public string NextToken { get; set; }
        public bool IsSetReportSchedule() { return ReportSchedule != null && ReportSchedule.Count > 0; }
        public bool IsSetNextToken() { return NextToken != null; }
    }

    public class GetReportListResponse
    {
        public GetReportListResult GetReportListResult { get; set; }
        public bool IsSetGetReportListResult() { return GetReportListResult != null; }
    }

    public class GetReportListResult
    {
        public List<ReportInfo> ReportInfo { get; set; }
        public string NextToken { get; set; }
        public bool IsSetReportInfo() { return ReportInfo != null && ReportInfo.Count > 0; }
        public bool IsSetNextToken() { return NextToken != null; }
    }

    public class GetReportListByNextTokenResponse
    {
        public GetReportListByNextTokenResult GetReportListByNextTokenResult { get; set; }
        public bool IsSetGetReportListByNextTokenResult() { return GetReportListByNextTokenResult != null; }
    }

    public class GetReportListByNextTokenResult
    {
        public List<ReportInfo> ReportInfo { get; set; }
        public string NextToken { get; set; }
        public bool IsSetReportInfo() { return ReportInfo != null && ReportInfo.Count > 0; }
        public bool IsSetNextToken() { return NextToken != null; }
    }

    public class GetReportResponse
    {
        public GetReportResult GetReportResult { get; set; }
        public bool IsSetGetReportResult() { return GetReportResult != null; }
    }

    public class GetReportResult
    {
        /// <summary>
        /// Base64 MD5 hash of the report's content.
        /// </summary>
        public string ContentMD5 { get; set; }
    }

    #endregion

    #region Report entries

    public class ReportRequestInfo
    {
        private DateTime? _startDate;
        private DateTime? _endDate;
        private bool? _scheduled;
        private DateTime? _submittedDate;
        private DateTime? _startedProcessingDate;
        private DateTime? _completedDate;

        public string ReportRequestId { get; set; }
        public string ReportType { get; set; }
        public DateTime StartDate { get { return _startDate.GetValueOrDefault(); } set { _startDate = value; } }
        public DateTime EndDate { get { return _endDate.GetValueOrDefault(); } set { _endDate = value; } }
        public bool Scheduled { get { return _scheduled.GetValueOrDefault(); } set { _scheduled = value; } }
        public DateTime SubmittedDate { get { return _submittedDate.GetValueOrDefault(); } set { _submittedDate = value; } }
        public string ReportProcessingStatus { get; set; }
        public string GeneratedReportId { get; set; }
        public DateTime StartedProcessingDate { get { return _startedProcessingDate.GetValueOrDefault(); } set { _startedProcessingDate = value; } }
        public DateTime CompletedDate { get { return _completedDate.GetValueOrDefault(); } set { _completedDate = value; } }

        public bool IsSetReportRequestId() { return ReportRequestId != null; }
        public bool IsSetStartDate() { return _startDate.HasValue; }
        public bool IsSetEndDate() { return _endDate.HasValue; }
        public bool IsSetScheduled() { return _scheduled.HasValue; }
        public bool IsSetSubmittedDate() { return _submittedDate.HasValue; }
        public bool IsSetReportProcessingStatus() { return ReportProcessingStatus != null; }
        public bool IsSetGeneratedReportId() { return GeneratedReportId != null; }
        public bool IsSetStartedProcessingDate() { return _startedProcessingDate.HasValue; }
        public bool IsSetCompletedDate() { return _completedDate.HasValue; }
    }

    public class ReportSchedule
    {
        public string ReportType { get; set; }
        public string Schedule { get; set; }
        public DateTime ScheduledDate { get; set; }
    }

    /// <summary>
    /// Holds only the two ids, whereas MWS's ReportInfo also carries the report type, the date the
    /// report became available and whether it was acknowledged.
    /// </summary>
    public class ReportInfo
    {
        public string ReportId { get; set; }
        public string ReportRequestId { get; set; }
        public bool IsSetReportId() { return ReportId != null; }
    }

    #endregion
}
