/*
 * Checks MWSReportsAPIManager against the ReportData table of MarketplaceWebServiceReportsClient,
 * which is filled before each test with the listings report of seller A2SELLER. A listings report
 * request comes back done at once, with a request id and a generated report id that the list calls
 * and GetReport then use. Unknown report ids and unknown next tokens raise
 * MarketplaceWebServiceReportsException.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MarketplaceWebServiceReports;
using MarketplaceWebServiceReports.Model;
using MWSClientCsRuntime;
using Xunit;

namespace MarketplaceWebServiceOrders.Tests
{
    public class MWSReportsAPIManagerTests
    {
        private const string SellerId = "A2SELLER";
        /// <summary>
        /// A tab-separated header and one row, with CRLF line ends; GetReport must hand back these
        /// characters unchanged.
        /// </summary>
        private const string Listings = "seller-sku\tprice\r\nSKU-1\t9.99\r\n";

        public MWSReportsAPIManagerTests()
        {
            // Maps each report type to its content for this seller.
            MarketplaceWebServiceReportsClient.ReportData[SellerId] = new Dictionary<string, string> { { "_GET_MERCHANT_LISTINGS_DATA_", Listings } };
        }

        private static MWSReportsAPIManager NewManager()
        {
            return new MWSReportsAPIManager("key", "secret", "TestApp", "04.00.000", SellerId, MarketplaceEnum.US, null);
        }

        [Fact]
        public void RequestReport_ActiveListingsReport_RequestsTheListingsReport()
        {
            ReportRequestInfo info = NewManager().RequestReport_ActiveListingsReport().RequestReportResult.ReportRequestInfo;

            Assert.Equal("_GET_MERCHANT_LISTINGS_DATA_", info.ReportType);
            Assert.Equal("_DONE_", info.ReportProcessingStatus);
        }

        [Fact]
        public void ListsReportRequestsAndReports()
        {
            MWSReportsAPIManager manager = NewManager();
            string requestId = manager.RequestReport_ActiveListingsReport().RequestReportResult.ReportRequestInfo.ReportRequestId;

            // Without ids the requests of the last 15 days are listed, with ids just those.
            Assert.Contains(manager.GetReportRequestList(null, null, null).GetReportRequestListResult.ReportRequestInfo, r => r.ReportRequestId == requestId);
            // With an id given, only that one request is listed.
            Assert.Equal(requestId, manager.GetReportRequestList(new List<string> { requestId }, null, null).GetReportRequestListResult.ReportRequestInfo.Single().ReportRequestId);
            Assert.Equal(requestId, manager.GetReportList(new List<string> { requestId }).GetReportListResult.ReportInfo.Single().ReportRequestId);
        }

        [Fact]
        public void GetReport_WritesTheReportIntoTheStream()
        {
            MWSReportsAPIManager manager = NewManager();
            // GeneratedReportId, not ReportRequestId, is the id that GetReport takes.
            string reportId = manager.RequestReport_ActiveListingsReport().RequestReportResult.ReportRequestInfo.GeneratedReportId;

            using (MemoryStream report = new MemoryStream())
            {
                manager.GetReport(reportId, report);
                // The reader starts at the stream's current position, so this passes only if
                // GetReport leaves the position at the start of what it wrote.
                Assert.Equal(Listings, new StreamReader(report).ReadToEnd());
            }
        }

        [Fact]
        public void ServiceErrorsAreRethrown()
        {
            MWSReportsAPIManager manager = NewManager();

            Assert.Throws<MarketplaceWebServiceReportsException>(() => manager.GetReport("0", new MemoryStream()));
            Assert.Throws<MarketplaceWebServiceReportsException>(() => manager.GetReportRequestListByNextTokenRequest("no-such-token"));
        }
    }
}
