using Common.DataObject;
using eBayAPIManager.ProductService;

namespace Main
{
    /// <summary>
    /// A product found in eBay's catalogue through the product service.
    /// </summary>
    public class CatalogProductDO : BaseDOType
    {
        public Product Product { get; set; }
        public string ProductReferenceID { get; set; }

        public CatalogProductDO(Product product)
        {
            this.Product = product;
            if (product.productIdentifier != null)
            {
                this.ProductReferenceID = product.productIdentifier.ePID;
            }
        }
    }
}
