using System;
using System.IO;
using System.Threading;
using Common;

namespace MWSClientCsRuntime
{
    /// <summary>
    /// Helpers shared by the MWS API managers: the marketplace id and service URL of each
    /// marketplace, and the names of the per-call XML log files.
    /// </summary>
    public static class AmznUtils
    {
        private static readonly object _xmlLogFileNameLock = new object();

        /// <summary>
        /// The MarketplaceId that MWS requests and report options carry for the marketplace.
        /// </summary>
        public static string GetMarketPlaceID(MarketplaceEnum marketplace)
        {
            switch (marketplace)
            {
                case MarketplaceEnum.CA: return "A2EUQ1WTGCTBG2";
                case MarketplaceEnum.CN: return "AAHKV2X7AFYLW";
                case MarketplaceEnum.DE: return "A1PA6795UKMFR9";
                case MarketplaceEnum.ES: return "A1RKKUPIHCS9HS";
                case MarketplaceEnum.FR: return "A13V1IB3VIYZZH";
                case MarketplaceEnum.IN: return "A21TJRUUN4KGV";
                case MarketplaceEnum.IT: return "APJ6JRA9NG5V4";
                case MarketplaceEnum.JP: return "A1VC38T7YXB528";
                case MarketplaceEnum.MX: return "A1AM78C64UM0Y8";
                case MarketplaceEnum.UK: return "A1F83G8C2ARO7P";
                case MarketplaceEnum.US: return "ATVPDKIKX0DER";
                default: throw new ArgumentOutOfRangeException("marketplace", marketplace, null);
            }
        }

        /// <summary>
        /// The MWS endpoint serving the marketplace. The European marketplaces share one.
        /// </summary>
        public static string GetServiceURL(MarketplaceEnum marketplace)
        {
            switch (marketplace)
            {
                case MarketplaceEnum.CA: return "https://mws.amazonservices.ca";
                case MarketplaceEnum.CN: return "https://mws.amazonservices.com.cn";
                case MarketplaceEnum.IN: return "https://mws.amazonservices.in";
                case MarketplaceEnum.JP: return "https://mws.amazonservices.jp";
                case MarketplaceEnum.MX: return "https://mws.amazonservices.com.mx";
                case MarketplaceEnum.US: return "https://mws.amazonservices.com";
                case MarketplaceEnum.DE:
                case MarketplaceEnum.ES:
                case MarketplaceEnum.FR:
                case MarketplaceEnum.IT:
                case MarketplaceEnum.UK: return "https://mws-eu.amazonservices.com";
                default: throw new ArgumentOutOfRangeException("marketplace", marketplace, null);
            }
        }

        /// <summary>
        /// Builds a per-call log file path in the directory of the configured log file, as the eBay
        /// manager does. Returns an empty string when there is no log manager or API call logging
        /// is off. The name is marketplace_sellerId_apiCallName, then "_id_" plus the identifier
        /// when one is given, then "_dt_" plus UTC ticks, then "_OK" when the result is set or
        /// "_ERROR". Example: "US_S1_GetReport_id_123_dt_&lt;ticks&gt;_OK.txt".
        /// </summary>
        public static string GetXMLLogFileName(LogManagerType logManager, string sellerId, string marketplace, string apiCallName, bool isResultSet, string identifier = null)
        {
            if (logManager == null || !logManager.IsEnabled(LogCategory.ApiCall))
            {
                return string.Empty;
            }
            var dirName = Path.GetDirectoryName(logManager.LogConfig.LogFileName);
            var result = string.Empty;
            // The lock makes the exists check and the file creation one step for all threads, so
            // two callers cannot be handed the same name.
            lock (_xmlLogFileNameLock)
            {
                while (true)
                {
                    result = marketplace + "_" + sellerId + "_" + apiCallName;
                    if (!string.IsNullOrWhiteSpace(identifier))
                    {
                        result += "_id_" + identifier;
                    }
                    result += "_dt_" + DateTime.UtcNow.Ticks.ToString() + (isResultSet ? "_OK" : "_ERROR") + ".txt";
                    result = Path.Combine(dirName, result);
                    if (!File.Exists(result))
                    {
                        // Creating the empty file reserves the name; request and response are then
                        // appended to it.
                        File.AppendAllText(result, string.Empty);
                        break;
                    }
                    Thread.Sleep(50);
                }
            }
            return result;
        }
    }
}
