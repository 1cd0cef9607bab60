// Stand-in for the model of Amazon's MWS Sellers client library (MarketplaceWebServiceSellers.Model): the marketplace entry Main stores.
namespace MarketplaceWebServiceSellers.Model
{
    public class Marketplace
    {
        public string MarketplaceId { get; set; }
        public string Name { get; set; }
        public string DefaultCountryCode { get; set; }
        public string DefaultCurrencyCode { get; set; }
        public string DefaultLanguageCode { get; set; }
        public string DomainName { get; set; }
    }
}
