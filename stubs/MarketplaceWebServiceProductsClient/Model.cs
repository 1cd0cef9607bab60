// Stand-in for the model of Amazon's MWS Products client library (MarketplaceWebServiceProducts.Model): the requests and answers of GetMatchingProduct and GetMatchingProductForId and the products Main reads.
using System.Collections.Generic;

namespace MarketplaceWebServiceProducts.Model
{
    #region Requests

    public class GetMatchingProductRequest
    {
        public string SellerId { get; set; }
        public string MarketplaceId { get; set; }
        public ASINListType ASINList { get; set; }
    }

    public class ASINListType
    {
        public List<string> ASIN { get; set; }
    }

    public class GetMatchingProductForIdRequest
    {
        public string SellerId { get; set; }
        public string MarketplaceId { get; set; }
        public string IdType { get; set; }
        public IdListType IdList { get; set; }
    }

    public class IdListType
    {
        public List<string> Id { get; set; }
    }

    #endregion

    #region Responses

    public class GetMatchingProductResponse
    {
        public List<GetMatchingProductResult> GetMatchingProductResult { get; set; }
        public bool IsSetGetMatchingProductResult() { return GetMatchingProductResult != null && GetMatchingProductResult.Count > 0; }
    }

    /// <summary>
    /// The library's GetMatchingProductResult also carries the ASIN asked for, a status and an
    /// Error for ids that do not match; this stub keeps only Product, which the stub client leaves
    /// null when nothing matches.
    /// </summary>
    public class GetMatchingProductResult
    {
        public Product Product { get; set; }
    }

    public class GetMatchingProductForIdResponse
    {
        public List<GetMatchingProductForIdResult> GetMatchingProductForIdResult { get; set; }
        public bool IsSetGetMatchingProductForIdResult() { return GetMatchingProductForIdResult != null && GetMatchingProductForIdResult.Count > 0; }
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

    #endregion

    #region Products

    public class ProductList
    {
        public List<Product> Product { get; set; }
        public bool IsSetProduct() { return Product != null && Product.Count > 0; }
    }

    public class Product
    {
        public IdentifierType Identifiers { get; set; }
        public AttributeSetList AttributeSets { get; set; }
        public bool IsSetIdentifiers() { return Identifiers != null; }
        public bool IsSetAttributeSets() { return AttributeSets != null; }
    }

    public class IdentifierType
    {
        public ASINIdentifier MarketplaceASIN { get; set; }
        public SellerSKUIdentifier SKUIdentifier { get; set; }
        public bool IsSetMarketplaceASIN() { return MarketplaceASIN != null; }
        public bool IsSetSKUIdentifier() { return SKUIdentifier != null; }
    }

    public class ASINIdentifier
    {
        public string MarketplaceId { get; set; }
        public string ASIN { get; set; }
    }

    public class SellerSKUIdentifier
    {
        public string SellerId { get; set; }
        public string SellerSKU { get; set; }
    }

    /// <summary>
    /// The product's attributes: XML elements such as ItemAttributes.
    /// </summary>
    public class AttributeSetList
    {
        public List<object> Any { get; set; }
        public bool IsSetAny() { return Any != null && Any.Count > 0; }
    }

    #endregion
}
