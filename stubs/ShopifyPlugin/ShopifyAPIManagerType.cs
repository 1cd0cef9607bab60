// Own code of the maker's ShopifyPlugin assembly: the program's calls to a Shopify store
using System.Collections.Specialized;
using System.Linq;
using Newtonsoft.Json.Linq;
using ShopifyShared.Model;
using ShopifyShared.Utils;

namespace ShopifyPlugin
{
    public class ShopifyAPIManagerType
    {
        private const int PageSize = 50;
        private readonly ShopifyAPIClient client;

        public ShopifyAPIManagerType(ShopifyAPIClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Creates the product with its variants, images, options and metafields; gives the product as the store keeps it
        /// </summary>
        public ShopifyProduct CreateProduct(ShopifyProduct product)
        {
            JObject response = (JObject)this.client.Post("/admin/products.json", new JObject { ["product"] = JObject.FromObject(product) });
            return ProductModelCreator.CreateModel((JObject)response["product"]);
        }

        /// <summary>
        /// The page'th page of the store's products, from 1, under "products"; a page past the last is empty
        /// </summary>
        public JObject GetAllProducts(int page)
        {
            return (JObject)this.client.Get("/admin/products.json", new NameValueCollection { { "page", page.ToString() }, { "limit", PageSize.ToString() } });
        }

        /// <summary>
        /// Sets the stock of the product's variant at the position; null when the product has no variant there
        /// </summary>
        public JObject UpdateQuantity(long productId, int quantity, int variantsPosition)
        {
            JObject response = (JObject)this.client.Get("/admin/products/" + productId + ".json", null);
            JToken variant = response["product"]["variants"].FirstOrDefault(v => (int?)v["position"] == variantsPosition);
            if (variant == null)
            {
                return null;
            }
            return (JObject)this.client.Put("/admin/variants/" + (long)variant["id"] + ".json",
                new JObject { ["variant"] = new JObject { ["id"] = variant["id"], ["inventory_quantity"] = quantity } });
        }
    }
}
