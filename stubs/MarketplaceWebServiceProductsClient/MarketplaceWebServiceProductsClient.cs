// Stand-in for Amazon's MWS Products client library (MarketplaceWebServiceProducts client, config and exception): the catalog is held in memory; nothing goes over the network.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using MarketplaceWebServiceProducts.Model;
using MWSClientCsRuntime;

namespace MarketplaceWebServiceProducts
{
    public class MarketplaceWebServiceProductsConfig
    {
        public string ServiceURL { get; set; }
    }

    public class MarketplaceWebServiceProductsException : MwsException
    {
        public MarketplaceWebServiceProductsException(string message, HttpStatusCode statusCode, string errorCode, string errorType, MwsResponseHeaderMetadata rhmd)
            : base((int)statusCode, message, errorCode, errorType, null, rhmd)
        { }
    }

    /// <summary>
    /// Answers from the products put in Catalog. All clients of the process share it, as they would
    /// share the service. An id with no product in the marketplace gives status "ClientError".
    /// </summary>
    public class MarketplaceWebServiceProductsClient
    {
        private const int MaxASINs = 10;
        private const int MaxIds = 5;

        public static readonly List<Product> Catalog = new List<Product>();

        public MarketplaceWebServiceProductsClient(string accessKey, string secretKey, string applicationName, string applicationVersion, MarketplaceWebServiceProductsConfig config)
        {
        }

        /// <summary>
        /// One result for each ASIN, in the order asked; the product is null where none matches.
        /// </summary>
        public GetMatchingProductResponse GetMatchingProduct(GetMatchingProductRequest request)
        {
            List<string> asins = CheckedIds(request.ASINList?.ASIN, MaxASINs, "ASIN");
            lock (Catalog)
            {
                return new GetMatchingProductResponse
                {
                    GetMatchingProductResult = asins.Select(asin => new GetMatchingProductResult { Product = Matching(request.MarketplaceId, "ASIN", asin).FirstOrDefault() }).ToList()
                };
            }
        }

        public GetMatchingProductForIdResponse GetMatchingProductForId(GetMatchingProductForIdRequest request)
        {
            List<string> ids = CheckedIds(request.IdList?.Id, MaxIds, "Id");
            lock (Catalog)
            {
                return new GetMatchingProductForIdResponse
                {
                    GetMatchingProductForIdResult = ids.Select(id =>
                    {
                        List<Product> products = Matching(request.MarketplaceId, request.IdType, id).ToList();
                        return new GetMatchingProductForIdResult
                        {
                            Id = id,
                            IdType = request.IdType,
                            status = products.Count == 0 ? "ClientError" : "Success",
                            Products = products.Count == 0 ? null : new ProductList { Product = products }
                        };
                    }).ToList()
                };
            }
        }

        private static List<string> CheckedIds(List<string> ids, int max, string name)
        {
            if (ids == null || ids.Count == 0 || ids.Count > max)
            {
                throw new MarketplaceWebServiceProductsException("From 1 to " + max + " " + name + " values must be specified.", HttpStatusCode.BadRequest, "InvalidParameterValue", "Sender",
                    new MwsResponseHeaderMetadata(Guid.NewGuid().ToString(), DateTime.UtcNow));
            }
            return ids;
        }

        /// <summary>
        /// The marketplace's products with the id: an ASIN, or a seller SKU for "SellerSKU".
        /// </summary>
        private static IEnumerable<Product> Matching(string marketplaceId, string idType, string id)
        {
            return Catalog.Where(p => p.Identifiers?.MarketplaceASIN?.MarketplaceId == marketplaceId
                && (idType == "SellerSKU" ? p.Identifiers.SKUIdentifier?.SellerSKU == id : p.Identifiers.MarketplaceASIN.ASIN == id));
        }
    }
}
