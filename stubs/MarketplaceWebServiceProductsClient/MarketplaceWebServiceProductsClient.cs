// Stand-in for Amazon's MWS Products client library (client, config, GetMatchingProduct and GetMatchingProductForId with their model): the catalog is held in memory; nothing goes over the network.
using System;
using System.Collections.Generic;
using System.Linq;
using MarketplaceWebServiceProducts.Model;

namespace MarketplaceWebServiceProducts.Model
{
    public class ASINIdentifier
    {
        public string MarketplaceId { get; set; }
        public string ASIN { get; set; }
    }

    public class SellerSKUIdentifier
    {
        public string MarketplaceId { get; set; }
        public string SellerId { get; set; }
        public string SellerSKU { get; set; }
    }

    public class IdentifierType
    {
        public ASINIdentifier MarketplaceASIN { get; set; }
        public SellerSKUIdentifier SKUIdentifier { get; set; }
        public bool IsSetMarketplaceASIN() { return MarketplaceASIN != null; }
        public bool IsSetSKUIdentifier() { return SKUIdentifier != null; }
    }

    /// <summary>
    /// The product's attributes: XML elements such as ItemAttributes
    /// </summary>
    public class AttributeSetList
    {
        public List<object> Any { get; set; }
        public bool IsSetAny() { return Any != null && Any.Count > 0; }
    }

    public class Product
    {
        public IdentifierType Identifiers { get; set; }
        public AttributeSetList AttributeSets { get; set; }
        public bool IsSetIdentifiers() { return Identifiers != null; }
        public bool IsSetAttributeSets() { return AttributeSets != null; }
    }

    public class ProductList
    {
        public List<Product> Product { get; set; }
        public bool IsSetProduct() { return Product != null && Product.Count > 0; }
    }

    public class ASINListType
    {
        public List<string> ASIN { get; set; }
    }

    public class IdListType
    {
        public List<string> Id { get; set; }
    }

    public class GetMatchingProductRequest
    {
        public string SellerId { get; set; }
        public string MarketplaceId { get; set; }
        public ASINListType ASINList { get; set; }
    }

    public class GetMatchingProductForIdRequest
    {
        public string SellerId { get; set; }
        public string MarketplaceId { get; set; }
        public string IdType { get; set; }
        public IdListType IdList { get; set; }
    }

    public class GetMatchingProductResult
    {
        public string ASIN { get; set; }
        public string status { get; set; }
        public Product Product { get; set; }
    }

    public class GetMatchingProductForIdResult
    {
        public string Id { get; set; }
        public string IdType { get; set; }
        public string status { get; set; }
        public ProductList Products { get; set; }
        public bool IsSetId() { return Id != null; }
        public bool IsSetIdType() { return IdType != null; }
        public bool IsSetstatus() { return status != null; }
        public bool IsSetProducts() { return Products != null; }
    }

    public class GetMatchingProductResponse
    {
        public List<GetMatchingProductResult> GetMatchingProductResult { get; set; }
        public bool IsSetGetMatchingProductResult() { return GetMatchingProductResult != null && GetMatchingProductResult.Count > 0; }
    }

    public class GetMatchingProductForIdResponse
    {
        public List<GetMatchingProductForIdResult> GetMatchingProductForIdResult { get; set; }
        public bool IsSetGetMatchingProductForIdResult() { return GetMatchingProductForIdResult != null && GetMatchingProductForIdResult.Count > 0; }
    }
}

namespace MarketplaceWebServiceProducts
{
    public class MarketplaceWebServiceProductsConfig
    {
        public string ServiceURL { get; set; }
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

        public GetMatchingProductResponse GetMatchingProduct(GetMatchingProductRequest request)
        {
            List<string> asins = request.ASINList?.ASIN ?? new List<string>();
            if (asins.Count == 0 || asins.Count > MaxASINs)
            {
                throw new ArgumentException("From 1 to " + MaxASINs + " ASIN values must be specified.");
            }
            lock (Catalog)
            {
                return new GetMatchingProductResponse
                {
                    GetMatchingProductResult = asins.Select(asin =>
                    {
                        Product product = Matching(request.MarketplaceId, "ASIN", asin).FirstOrDefault();
                        return new GetMatchingProductResult { ASIN = asin, status = product == null ? "ClientError" : "Success", Product = product };
                    }).ToList()
                };
            }
        }

        public GetMatchingProductForIdResponse GetMatchingProductForId(GetMatchingProductForIdRequest request)
        {
            List<string> ids = request.IdList?.Id ?? new List<string>();
            if (ids.Count == 0 || ids.Count > MaxIds)
            {
                throw new ArgumentException("From 1 to " + MaxIds + " Id values must be specified.");
            }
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

        /// <summary>
        /// The marketplace's products with the id: an ASIN, or a seller SKU for "SellerSKU"
        /// </summary>
        private static IEnumerable<Product> Matching(string marketplaceId, string idType, string id)
        {
            return Catalog.Where(p => p.Identifiers?.MarketplaceASIN?.MarketplaceId == marketplaceId
                && (idType == "SellerSKU" ? p.Identifiers.SKUIdentifier?.SellerSKU == id : p.Identifiers.MarketplaceASIN.ASIN == id));
        }
    }
}
