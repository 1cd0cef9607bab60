// Own code of the maker's ShopifyShared assembly: a Shopify product with its variants, images, options and metafields; the JSON names are Shopify's
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ShopifyShared.Model
{
    /// <summary>
    /// Where a product was made
    /// </summary>
    public enum CreationSourceEnum
    {
        EBAY_LISTING_DETAIL_IMPORT,
        EXCEL_IMPORT,
        SHOPIFY_IMPORT
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum WeightUnitEnum
    {
        [EnumMember(Value = "g")] GR,
        [EnumMember(Value = "kg")] KG,
        [EnumMember(Value = "lb")] LB,
        [EnumMember(Value = "oz")] OZ
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum InventoryManagementEnum
    {
        [EnumMember(Value = "shopify")] SHOPIFY
    }

    public class ShopifyProduct
    {
        public ShopifyProduct(CreationSourceEnum creationSource)
        {
            this.CreationSource = creationSource;
        }

        /// <summary>
        /// The product's key in the local database
        /// </summary>
        [JsonIgnore] public long SysId { get; set; }
        [JsonIgnore] public CreationSourceEnum CreationSource { get; set; }
        /// <summary>
        /// Set once every field and list is filled
        /// </summary>
        [JsonIgnore] public bool IsInitialized { get; set; }

        [JsonProperty("id")] public long? Id { get; set; }
        [JsonProperty("title")] public string Title { get; set; }
        [JsonProperty("body_html")] public string BodyHtml { get; set; }
        [JsonProperty("created_at")] public DateTime? CreatedAt { get; set; }
        [JsonProperty("gift_card")] public bool GiftCard { get; set; }
        [JsonProperty("handle")] public string Handle { get; set; }
        [JsonProperty("metafields_global_description_tag")] public string MetafieldsGlobalDescriptionTag { get; set; }
        [JsonProperty("metafields_global_title_tag")] public string MetafieldsGlobalTitleTag { get; set; }
        [JsonProperty("product_type")] public string ProductType { get; set; }
        [JsonProperty("published")] public bool Published { get; set; }
        [JsonProperty("published_at")] public DateTime? PublishedAt { get; set; }
        [JsonProperty("published_scope")] public string PublishedScope { get; set; }
        [JsonProperty("tags")] public string Tags { get; set; }
        [JsonProperty("template_suffix")] public string TemplateSuffix { get; set; }
        [JsonProperty("updated_at")] public DateTime? UpdatedAt { get; set; }
        [JsonProperty("vendor")] public string Vendor { get; set; }
        [JsonProperty("variants")] public List<ShopifyProductVariant> Variants { get; set; } = new List<ShopifyProductVariant>();
        [JsonProperty("images")] public List<ShopifyProductImage> Images { get; set; } = new List<ShopifyProductImage>();
        [JsonProperty("options")] public List<ShopifyProductOption> Options { get; set; } = new List<ShopifyProductOption>();
        [JsonProperty("metafields")] public List<ShopifyMetafield> Metafields { get; set; } = new List<ShopifyMetafield>();
    }

    public class ShopifyProductVariant
    {
        [JsonIgnore] public long SP_SysId { get; set; }
        /// <summary>
        /// The variant's key in the local database
        /// </summary>
        [JsonIgnore] public long VariantId { get; set; }

        [JsonProperty("id")] public long? Id { get; set; }
        [JsonProperty("product_id")] public long? ProductId { get; set; }
        [JsonProperty("barcode")] public string Barcode { get; set; }
        [JsonProperty("compare_at_price")] public decimal? CompareAtPrice { get; set; }
        [JsonProperty("created_at")] public DateTime? CreatedAt { get; set; }
        [JsonProperty("fulfillment_service")] public string FulfillmentService { get; set; }
        [JsonProperty("grams")] public decimal? Grams { get; set; }
        [JsonProperty("inventory_management")] public InventoryManagementEnum? InventoryManagement { get; set; }
        [JsonProperty("inventory_policy")] public string InventoryPolicy { get; set; }
        [JsonProperty("inventory_quantity")] public long? InventoryQuantity { get; set; }
        [JsonProperty("old_inventory_quantity")] public long? OldInventoryQuantity { get; set; }
        [JsonProperty("option1")] public string Option1 { get; set; }
        [JsonProperty("option2")] public string Option2 { get; set; }
        [JsonProperty("option3")] public string Option3 { get; set; }
        [JsonProperty("position")] public long? Position { get; set; }
        [JsonProperty("price")] public decimal? Price { get; set; }
        [JsonProperty("requires_shipping")] public bool RequiresShipping { get; set; }
        [JsonProperty("sku")] public string SKU { get; set; }
        [JsonProperty("taxable")] public bool Taxable { get; set; }
        [JsonProperty("tax_code")] public string TaxCode { get; set; }
        [JsonProperty("title")] public string Title { get; set; }
        [JsonProperty("updated_at")] public DateTime? UpdatedAt { get; set; }
        [JsonProperty("weight")] public decimal? Weight { get; set; }
        [JsonProperty("weight_unit")] public WeightUnitEnum WeightUnit { get; set; }
    }

    public class ShopifyProductImage
    {
        [JsonIgnore] public long SP_SysId { get; set; }
        /// <summary>
        /// The image's key in the local database
        /// </summary>
        [JsonIgnore] public long ImageId { get; set; }

        [JsonProperty("id")] public long? Id { get; set; }
        [JsonProperty("product_id")] public long? ProductId { get; set; }
        [JsonProperty("alt")] public string AltText { get; set; }
        [JsonProperty("created_at")] public DateTime? CreatedAt { get; set; }
        [JsonProperty("position")] public long Position { get; set; }
        [JsonProperty("src")] public string Src { get; set; }
        [JsonProperty("updated_at")] public DateTime? UpdatedAt { get; set; }
        [JsonProperty("variant_ids")] public List<long> VariantIds { get; set; } = new List<long>();
    }

    public class ShopifyProductOption
    {
        [JsonIgnore] public long SP_SysId { get; set; }

        [JsonProperty("id")] public long? Id { get; set; }
        [JsonProperty("product_id")] public long? ProductId { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("position")] public int Position { get; set; }
        [JsonProperty("values")] public List<string> Values { get; set; } = new List<string>();
    }

    public class ShopifyMetafield
    {
        [JsonIgnore] public long SP_SysId { get; set; }
        /// <summary>
        /// What the metafield belongs to in the local database, e.g. "Product"
        /// </summary>
        [JsonIgnore] public string SP_SysType { get; set; }
        /// <summary>
        /// The metafield's key in the local database
        /// </summary>
        [JsonIgnore] public long MetafieldId { get; set; }

        [JsonProperty("id")] public long? Id { get; set; }
        [JsonProperty("created_at")] public DateTime? CreatedAt { get; set; }
        [JsonProperty("description")] public string Description { get; set; }
        [JsonProperty("key")] public string Key { get; set; }
        [JsonProperty("namespace")] public string Namespace { get; set; }
        [JsonProperty("owner_id")] public long? OwnerId { get; set; }
        [JsonProperty("owner_resource")] public string OwnerResource { get; set; }
        [JsonProperty("updated_at")] public DateTime? UpdatedAt { get; set; }
        [JsonProperty("value")] public string Value { get; set; }
        [JsonProperty("value_type")] public string ValueType { get; set; }
    }
}
