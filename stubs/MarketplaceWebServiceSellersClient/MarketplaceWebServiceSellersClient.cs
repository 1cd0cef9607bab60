// Stand-in for Amazon's MWS Sellers client library (client, config, ListMarketplaceParticipations and ByNextToken): the sellers' marketplaces are held in memory; nothing goes over the network.
using System;
using System.Collections.Generic;
using System.Linq;
using MarketplaceWebServiceSellers.Model;

namespace MarketplaceWebServiceSellers.Model
{
    public class ListMarketplaces
    {
        public List<Marketplace> Marketplace { get; set; }
        public bool IsSetMarketplace() { return Marketplace != null && Marketplace.Count > 0; }
    }

    public class Participation
    {
        public string MarketplaceId { get; set; }
        public string SellerId { get; set; }
    }

    public class ListParticipations
    {
        public List<Participation> Participation { get; set; }
    }

    public class ListMarketplaceParticipationsRequest
    {
        public string SellerId { get; set; }
    }

    public class ListMarketplaceParticipationsByNextTokenRequest
    {
        public string SellerId { get; set; }
        public string NextToken { get; set; }
    }

    public class ListMarketplaceParticipationsResult
    {
        public ListParticipations ListParticipations { get; set; }
        public ListMarketplaces ListMarketplaces { get; set; }
        public string NextToken { get; set; }
        public bool IsSetListParticipations() { return ListParticipations != null; }
        public bool IsSetListMarketplaces() { return ListMarketplaces != null; }
        public bool IsSetNextToken() { return NextToken != null; }
    }

    public class ListMarketplaceParticipationsByNextTokenResult : ListMarketplaceParticipationsResult
    {
    }

    public class ListMarketplaceParticipationsResponse
    {
        public ListMarketplaceParticipationsResult ListMarketplaceParticipationsResult { get; set; }
        public bool IsSetListMarketplaceParticipationsResult() { return ListMarketplaceParticipationsResult != null; }
    }

    public class ListMarketplaceParticipationsByNextTokenResponse
    {
        public ListMarketplaceParticipationsByNextTokenResult ListMarketplaceParticipationsByNextTokenResult { get; set; }
        public bool IsSetListMarketplaceParticipationsByNextTokenResult() { return ListMarketplaceParticipationsByNextTokenResult != null; }
    }
}

namespace MarketplaceWebServiceSellers
{
    public class MarketplaceWebServiceSellersConfig
    {
        public string ServiceURL { get; set; }
    }

    /// <summary>
    /// Answers from the marketplaces put in Marketplaces (by marketplace id) and the seller ids put
    /// in Participations (by marketplace id). All clients of the process share them, as they would
    /// share the service. Lists come 15 entries a page; a NextToken leads to the rest.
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
                Fill(result, request.SellerId, Page(found));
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
                    throw new ArgumentException("Invalid NextToken: " + request.NextToken);
                }
                pages.Remove(request.NextToken);
                ListMarketplaceParticipationsByNextTokenResult result = new ListMarketplaceParticipationsByNextTokenResult();
                Fill(result, request.SellerId, Page(rest));
                return new ListMarketplaceParticipationsByNextTokenResponse { ListMarketplaceParticipationsByNextTokenResult = result };
            }
        }

        private static Tuple<List<Marketplace>, string> Page(List<Marketplace> entries)
        {
            if (entries.Count <= MaxResultsPerPage)
            {
                return Tuple.Create(entries, (string)null);
            }
            string nextToken = Guid.NewGuid().ToString("N");
            pages.Add(nextToken, entries.GetRange(MaxResultsPerPage, entries.Count - MaxResultsPerPage));
            return Tuple.Create(entries.GetRange(0, MaxResultsPerPage), nextToken);
        }

        private static void Fill(ListMarketplaceParticipationsResult result, string sellerId, Tuple<List<Marketplace>, string> page)
        {
            result.ListMarketplaces = new ListMarketplaces { Marketplace = page.Item1 };
            result.ListParticipations = new ListParticipations
            {
                Participation = page.Item1.Select(m => new Participation { MarketplaceId = m.MarketplaceId, SellerId = sellerId }).ToList()
            };
            result.NextToken = page.Item2;
        }
    }
}
