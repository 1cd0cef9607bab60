// Stands in for the Shopify API client (ShopifyAPIAdapterLibrary: ShopifyAPIClient, ShopifyAuthorizationState, JsonDataTranslator) and for the store it reaches, kept in memory
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ShopifyPlugin
{
    /// <summary>
    /// The shop and the credentials a client signs in with
    /// </summary>
    public class ShopifyAuthorizationState
    {
        public ShopifyAuthorizationState(bool isPrivateApp)
        {
            this.IsPrivateApp = isPrivateApp;
        }

        public bool IsPrivateApp { get; }
        public string ShopName { get; set; }
        public string APIKey { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Turns objects into the JSON sent and the JSON received into objects
    /// </summary>
    public class JsonDataTranslator
    {
        public string Encode(object data)
        {
            return JsonConvert.SerializeObject(data);
        }

        public object Decode(string encodedData)
        {
            return JObject.Parse(encodedData);
        }
    }

    /// <summary>
    /// Calls the store's REST API: each request and answer goes through the translator as text
    /// </summary>
    public class ShopifyAPIClient
    {
        private readonly ShopifyAuthorizationState state;
        private readonly JsonDataTranslator translator;

        public ShopifyAPIClient(ShopifyAuthorizationState state, JsonDataTranslator translator)
        {
            this.state = state;
            this.translator = translator;
        }

        public object Get(string path, NameValueCollection callParams)
        {
            return this.Call("GET", path, callParams, null);
        }

        public object Post(string path, object data)
        {
            return this.Call("POST", path, null, data);
        }

        public object Put(string path, object data)
        {
            return this.Call("PUT", path, null, data);
        }

        private object Call(string method, string path, NameValueCollection callParams, object data)
        {
            // Any non-blank shop name, key and password pass this check, and IsPrivateApp is never
            // read, whereas Shopify checks the credentials against the shop and answers a wrong
            // key or password with 401.
            if (string.IsNullOrWhiteSpace(this.state.ShopName) || string.IsNullOrWhiteSpace(this.state.APIKey) || string.IsNullOrWhiteSpace(this.state.Password))
            {
                throw new InvalidOperationException("401 Unauthorized: the shop, API key and password are required.");
            }
            JObject request = data == null ? null : (JObject)this.translator.Decode(this.translator.Encode(data));
            // The answer comes from a store kept in this process's memory, one per shop name,
            // where the real client sends an HTTPS request to the shop, so errors arrive here as
            // InvalidOperationException rather than a WebException from the HTTP call.
            string response = this.translator.Encode(ShopInMemory.For(this.state.ShopName).Answer(method, path, callParams, request));
            return this.translator.Decode(response);
        }
    }

    /// <summary>
    /// A store's products, answering the API's product and variant requests
    /// </summary>
    internal class ShopInMemory
    {
        private static readonly Dictionary<string, ShopInMemory> Shops = new Dictionary<string, ShopInMemory>(StringComparer.OrdinalIgnoreCase);
        private readonly List<JObject> products = new List<JObject>();
        private long lastId;

        internal static ShopInMemory For(string shopName)
        {
            lock (Shops)
            {
                if (!Shops.TryGetValue(shopName, out ShopInMemory shop))
                {
                    shop = Shops[shopName] = new ShopInMemory();
                }
                return shop;
            }
        }

        internal JObject Answer(string method, string path, NameValueCollection callParams, JObject request)
        {
            lock (this.products)
            {
                Match product = Regex.Match(path, @"^/admin/products/(\d+)\.json$");
                Match variant = Regex.Match(path, @"^/admin/variants/(\d+)\.json$");
                if (method == "GET" && path == "/admin/products.json")
                {
                    int page = int.Parse(callParams?["page"] ?? "1");
                    int limit = int.Parse(callParams?["limit"] ?? "50");
                    return new JObject { ["products"] = new JArray(this.products.Skip((page - 1) * limit).Take(limit)) };
                }
                if (method == "POST" && path == "/admin/products.json")
                {
                    return new JObject { ["product"] = this.Create((JObject)request["product"]) };
                }
                if (method == "GET" && product.Success)
                {
                    return new JObject { ["product"] = this.products.FirstOrDefault(p => (string)p["id"] == product.Groups[1].Value) ?? throw NotFound(path) };
                }
                if (method == "PUT" && variant.Success)
                {
                    JObject stored = (JObject)this.products.SelectMany(p => p["variants"]).FirstOrDefault(v => (string)v["id"] == variant.Groups[1].Value) ?? throw NotFound(path);
                    JObject changes = (JObject)request["variant"];
                    if (changes["inventory_quantity"] != null)
                    {
                        stored["old_inventory_quantity"] = stored["inventory_quantity"];
                    }
                    stored.Merge(changes);
                    stored["updated_at"] = DateTime.UtcNow;
                    return new JObject { ["variant"] = stored };
                }
                // Only four requests are answered here: listing products, creating one, reading
                // one and updating a variant. Every other path or method gets 404, though
                // Shopify's API serves many more.
                throw NotFound(path);
            }
        }

        private JObject Create(JObject product)
        {
            if (string.IsNullOrWhiteSpace((string)product["title"]))
            {
                throw new InvalidOperationException("422 Unprocessable Entity: title can't be blank.");
            }
            DateTime now = DateTime.UtcNow;
            long productId = ++this.lastId;
            product["id"] = productId;
            product["created_at"] = now;
            product["updated_at"] = now;
            if (string.IsNullOrWhiteSpace((string)product["handle"]))
            {
                product["handle"] = Regex.Replace(((string)product["title"]).ToLowerInvariant(), "[^a-z0-9]+", "-").Trim('-');
            }
            foreach (string children in new[] { "variants", "images", "options", "metafields" })
            {
                foreach (JObject child in product[children] as JArray ?? new JArray())
                {
                    child["id"] = ++this.lastId;
                    child[children == "metafields" ? "owner_id" : "product_id"] = productId;
                    if (children == "metafields")
                    {
                        child["owner_resource"] = "product";
                    }
                    child["created_at"] = now;
                    child["updated_at"] = now;
                }
            }
            this.products.Add(product);
            return product;
        }

        private static Exception NotFound(string path)
        {
            return new InvalidOperationException("404 Not Found: " + path);
        }
    }
}
