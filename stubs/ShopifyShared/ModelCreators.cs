// Own code of the maker's ShopifyShared assembly: builds the product model from the local database's rows and from the store's JSON
using System;
using System.Data;
using System.Linq;
using Newtonsoft.Json.Linq;
using ShopifyShared.Model;

namespace ShopifyShared.Utils
{
    /// <summary>
    /// Reads a column of a row, DBNull giving the type's default
    /// </summary>
    internal static class RowReader
    {
        internal static T Get<T>(DataRow dr, string column)
        {
            if (!dr.Table.Columns.Contains(column) || dr[column] == DBNull.Value)
            {
                return default(T);
            }
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            return (T)Convert.ChangeType(dr[column], type);
        }

        internal static TEnum? GetEnum<TEnum>(DataRow dr, string column) where TEnum : struct
        {
            string text = Get<string>(dr, column);
            return Enum.TryParse(text, out TEnum value) ? value : (TEnum?)null;
        }
    }

    public static class ProductModelCreator
    {
        /// <summary>
        /// The product of a ShopifyProduct row, without its images, options, variants and metafields
        /// </summary>
        public static ShopifyProduct CreateModel(DataRow dr)
        {
            return new ShopifyProduct(RowReader.GetEnum<CreationSourceEnum>(dr, "CreationSource") ?? CreationSourceEnum.SHOPIFY_IMPORT)
            {
                SysId = RowReader.Get<long>(dr, "SysId"),
                Id = RowReader.Get<long?>(dr, "Id"),
                Title = RowReader.Get<string>(dr, "Title"),
                BodyHtml = RowReader.Get<string>(dr, "BodyHtml"),
                CreatedAt = RowReader.Get<DateTime?>(dr, "CreatedAt"),
                GiftCard = RowReader.Get<bool>(dr, "GiftCard"),
                Handle = RowReader.Get<string>(dr, "Handle"),
                MetafieldsGlobalDescriptionTag = RowReader.Get<string>(dr, "MetafieldsGlobalDescriptionTag"),
                MetafieldsGlobalTitleTag = RowReader.Get<string>(dr, "MetafieldsGlobalTitleTag"),
                ProductType = RowReader.Get<string>(dr, "ProductType"),
                Published = RowReader.Get<bool>(dr, "Published"),
                PublishedAt = RowReader.Get<DateTime?>(dr, "PublishedAt"),
                PublishedScope = RowReader.Get<string>(dr, "PublishedScope"),
                Tags = RowReader.Get<string>(dr, "Tags"),
                TemplateSuffix = RowReader.Get<string>(dr, "TemplateSuffix"),
                UpdatedAt = RowReader.Get<DateTime?>(dr, "UpdatedAt"),
                Vendor = RowReader.Get<string>(dr, "Vendor"),
                IsInitialized = true
            };
        }

        /// <summary>
        /// The product as the store sends it, with its images, options, variants and metafields
        /// </summary>
        public static ShopifyProduct CreateModel(JObject product)
        {
            ShopifyProduct model = product.ToObject<ShopifyProduct>();
            model.CreationSource = CreationSourceEnum.SHOPIFY_IMPORT;
            model.IsInitialized = true;
            return model;
        }
    }

    public static class ImageModelCreator
    {
        public static ShopifyProductImage CreateModel(DataRow dr)
        {
            string variantIds = RowReader.Get<string>(dr, "VariantIds") ?? string.Empty;
            return new ShopifyProductImage
            {
                SP_SysId = RowReader.Get<long>(dr, "SP_SysId"),
                ImageId = RowReader.Get<long>(dr, "ImageId"),
                Id = RowReader.Get<long?>(dr, "Id"),
                ProductId = RowReader.Get<long?>(dr, "ProductId"),
                AltText = RowReader.Get<string>(dr, "AltText"),
                CreatedAt = RowReader.Get<DateTime?>(dr, "CreatedAt"),
                Position = RowReader.Get<long>(dr, "Position"),
                Src = RowReader.Get<string>(dr, "Src"),
                UpdatedAt = RowReader.Get<DateTime?>(dr, "UpdatedAt"),
                VariantIds = variantIds.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(long.Parse).ToList()
            };
        }
    }

    public static class ProductOptionModelCreator
    {
        public static ShopifyProductOption CreateModel(DataRow dr)
        {
            string values = RowReader.Get<string>(dr, "Values") ?? string.Empty;
            return new ShopifyProductOption
            {
                SP_SysId = RowReader.Get<long>(dr, "SP_SysId"),
                Id = RowReader.Get<long?>(dr, "Id"),
                ProductId = RowReader.Get<long?>(dr, "ProductId"),
                Name = RowReader.Get<string>(dr, "Name"),
                Position = RowReader.Get<int>(dr, "Position"),
                Values = values.Split(new[] { "||" }, StringSplitOptions.RemoveEmptyEntries).ToList()
            };
        }
    }

    public static class ProductVariantModelCreator
    {
        public static ShopifyProductVariant CreateModel(DataRow dr)
        {
            return new ShopifyProductVariant
            {
                SP_SysId = RowReader.Get<long>(dr, "SP_SysId"),
                VariantId = RowReader.Get<long>(dr, "VariantId"),
                Id = RowReader.Get<long?>(dr, "Id"),
                ProductId = RowReader.Get<long?>(dr, "ProductId"),
                Barcode = RowReader.Get<string>(dr, "Barcode"),
                CompareAtPrice = RowReader.Get<decimal?>(dr, "CompareAtPrice"),
                CreatedAt = RowReader.Get<DateTime?>(dr, "CreatedAt"),
                FulfillmentService = RowReader.Get<string>(dr, "FulfillmentService"),
                Grams = RowReader.Get<decimal?>(dr, "Grams"),
                InventoryManagement = RowReader.GetEnum<InventoryManagementEnum>(dr, "InventoryManagement"),
                InventoryPolicy = RowReader.Get<string>(dr, "InventoryPolicy"),
                InventoryQuantity = RowReader.Get<long?>(dr, "InventoryQuantity"),
                OldInventoryQuantity = RowReader.Get<long?>(dr, "OldInventoryQuantity"),
                Option1 = RowReader.Get<string>(dr, "Option1"),
                Option2 = RowReader.Get<string>(dr, "Option2"),
                Option3 = RowReader.Get<string>(dr, "Option3"),
                Position = RowReader.Get<long?>(dr, "Position"),
                Price = RowReader.Get<decimal?>(dr, "Price"),
                RequiresShipping = RowReader.Get<bool>(dr, "RequiresShipping"),
                SKU = RowReader.Get<string>(dr, "SKU"),
                Taxable = RowReader.Get<bool>(dr, "Taxable"),
                TaxCode = RowReader.Get<string>(dr, "TaxCode"),
                Title = RowReader.Get<string>(dr, "Title"),
                UpdatedAt = RowReader.Get<DateTime?>(dr, "UpdatedAt"),
                Weight = RowReader.Get<decimal?>(dr, "Weight"),
                WeightUnit = RowReader.GetEnum<WeightUnitEnum>(dr, "WeightUnit") ?? WeightUnitEnum.GR
            };
        }
    }

    public static class MetafieldModelCreator
    {
        public static ShopifyMetafield CreateModel(DataRow dr)
        {
            return new ShopifyMetafield
            {
                SP_SysId = RowReader.Get<long>(dr, "SP_SysId"),
                SP_SysType = RowReader.Get<string>(dr, "SP_SysType"),
                MetafieldId = RowReader.Get<long>(dr, "MetafieldId"),
                Id = RowReader.Get<long?>(dr, "Id"),
                CreatedAt = RowReader.Get<DateTime?>(dr, "CreatedAt"),
                Description = RowReader.Get<string>(dr, "Description"),
                Key = RowReader.Get<string>(dr, "Key"),
                Namespace = RowReader.Get<string>(dr, "Namespace"),
                OwnerId = RowReader.Get<long?>(dr, "OwnerId"),
                OwnerResource = RowReader.Get<string>(dr, "OwnerResource"),
                UpdatedAt = RowReader.Get<DateTime?>(dr, "UpdatedAt"),
                Value = RowReader.Get<string>(dr, "Value"),
                ValueType = RowReader.Get<string>(dr, "ValueType")
            };
        }
    }
}
