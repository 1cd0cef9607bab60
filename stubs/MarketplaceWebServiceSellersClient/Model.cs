// Stand-in for the model of Amazon's MWS Sellers client library (MarketplaceWebServiceSellers.Model): the requests and answers of ListMarketplaceParticipations and the marketplace entry Main stores.
using System.Collections.Generic;

namespace MarketplaceWebServiceSellers.Model
{
    #region Requests

    public class ListMarketplaceParticipationsRequest
    {
        public string SellerId { get; set; }
    }

    public class ListMarketplaceParticipationsByNextTokenRequest
    {
        public string SellerId { get; set; }
        public string NextToken { get; set; }
    }

    #endregion

    #region Responses

    public class ListMarketplaceParticipationsResponse
    {
        public ListMarketplaceParticipationsResult ListMarketplaceParticipationsResult { get; set; }
        public bool IsSetListMarketplaceParticipationsResult() { return ListMarketplaceParticipationsResult != null; }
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

    public class ListMarketplaceParticipationsByNextTokenResponse
    {
        public ListMarketplaceParticipationsByNextTokenResult ListMarketplaceParticipationsByNextTokenResult { get; set; }
        public bool IsSetListMarketplaceParticipationsByNextTokenResult() { return ListMarketplaceParticipationsByNextTokenResult != null; }
    }

    public class ListMarketplaceParticipationsByNextTokenResult : ListMarketplaceParticipationsResult
    {
    }

    #endregion

    #region Marketplaces and participations

    public class ListMarketplaces
    {
        public List<Marketplace> Marketplace { get; set; }
        public bool IsSetMarketplace() { return Marketplace != null && Marketplace.Count > 0; }
    }

    public class Marketplace
    {
        public string MarketplaceId { get; set; }
        public string Name { get; set; }
        public string DefaultCountryCode { get; set; }
        public string DefaultCurrencyCode { get; set; }
        public string DefaultLanguageCode { get; set; }
        public string DomainName { get; set; }
    }

    public class ListParticipations
    {
        public List<Participation> Participation { get; set; }
    }

    /// <summary>
    /// Only the marketplace and seller ids are kept here, whereas the MWS Participation also says
    /// whether the seller has suspended listings in that marketplace.
    /// </summary>
    public class Participation
    {
        public string MarketplaceId { get; set; }
        public string SellerId { get; set; }
    }

    #endregion
}
