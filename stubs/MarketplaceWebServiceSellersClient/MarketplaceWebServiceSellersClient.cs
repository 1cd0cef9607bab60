// Stand-in for Amazon's MWS Sellers client library (MarketplaceWebServiceSellers client, config and exception): the sellers' marketplaces are held in memory; nothing goes over the network.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MarketplaceWebServiceSellers.Model;
using MWSClientCsRuntime;

namespace MarketplaceWebServiceSellers
{
    public class MarketplaceWebServiceSellersConfig
    {
        public string ServiceURL { get; set; }
    }

    public class MarketplaceWebServiceSellersException : MwsException
    {
        public MarketplaceWebServiceSellersException(string message, HttpStatusCode statusCode, string errorCode, string errorType, MwsResponseHeaderMetadata rhmd)
            : base((int)statusCode, message, errorCode, errorType, null, rhmd)
        { }
    }

    /// <summary>
    /// Answers from the marketplaces put in Marketplaces (by marketplace id) and the seller ids put
    /// in Participations (by marketplace id). All clients of the process share them, as they would
    /// share the service. Lists come 15 marketplaces a page; a NextToken leads to the rest.
    /// </summary>
    public class MarketplaceWebServiceSellersClient
    {
        private const int MaxResultsPerPage = 15;

        public static readonly Dictionary<string, Marketplace> Marketplaces = new Dictionary<string, Marketplace>();
        public static readonly Dictionary<string, List<string>> Participations = new Dictionary<string, List<string>>();

        private static readonly Dictionary<string, List<Marketplace>> pages = new Dictionary<string, List<Marketplace>>();

        public MarketplaceWebServiceSellersClient(string accessKey, string secretKey, string applicationName, string applicationVersion, MarketplaceWebServiceSellersConfig config)
        {
        }

        public ListMarketplaceParticipationsResponse ListMarketplaceParticipations(ListMarketplaceParticipationsRequest request)
        {
            lock (Marketplaces)
            {
                List<Marketplace> found = Marketplaces.Values.Where(m => Participations.TryGetValue(m.MarketplaceId, out List<string> sellers) && sellers.Contains(request.SellerId)).ToList();
                ListMarketplaceParticipationsResult result = new ListMarketplaceParticipationsResult();
                Fill(result, request.SellerId, found);
                return new ListMarketplaceParticipationsResponse { ListMarketplaceParticipationsResult = result };
            }
        }

        public ListMarketplaceParticipationsByNextTokenResponse ListMarketplaceParticipationsByNextToken(ListMarketplaceParticipationsByNextTokenRequest request)
        {
            lock (Marketplaces)
            {
                List<Marketplace> rest;
                if (request.NextToken == null || !pages.TryGetValue(request.NextToken, out rest))
                {
                    throw new MarketplaceWebServiceSellersException("Invalid NextToken: " + request.NextToken, HttpStatusCode.BadRequest, "InvalidParameterValue", "Sender",
                        new MwsResponseHeaderMetadata(Guid.NewGuid().ToString(), DateTime.UtcNow));
                }
                pages.Remove(request.NextToken);
                ListMarketplaceParticipationsByNextTokenResult result = new ListMarketplaceParticipationsByNextTokenResult();
                Fill(result, request.SellerId, rest);
                return new ListMarketplaceParticipationsByNextTokenResponse { ListMarketplaceParticipationsByNextTokenResult = result };
            }
        }

        /// <summary>
        /// Puts the first page of marketplaces, with the seller's participation in each, in the
        /// result and keeps the rest under a new NextToken.
        /// </summary>
        private static void Fill(ListMarketplaceParticipationsResult result, string sellerId, List<Marketplace> entries)
        {
            List<Marketplace> page = entries;
            if (entries.Count > MaxResultsPerPage)
            {
                result.NextToken = Guid.NewGuid().ToString("N");
                pages.Add(result.NextToken, entries.GetRange(MaxResultsPerPage, entries.Count - MaxResultsPerPage));
                page = entries.GetRange(0, MaxResultsPerPage);
            }
            result.ListMarketplaces = new ListMarketplaces { Marketplace = page };
            result.ListParticipations = new ListParticipations
            {
                Participation = page.Select(m => new Participation { MarketplaceId = m.MarketplaceId, SellerId = sellerId }).ToList()
            };
        }
    }
}
