using Common.DataObject;
using eBayAPIManager.ShoppingService;

namespace Main
{
    /// <summary>
    /// A product found in eBay's catalogue through the shopping service.
    /// </summary>
    public class CatalogProductUsingShoppingDO : BaseDOType
    {
        public CatalogProductType CatalogProduct { get; set; }

        public CatalogProductUsingShoppingDO(CatalogProductType catalogProduct)
        {
            this.CatalogProduct = catalogProduct;
        }
    }
}
