// Own code of the maker's ShopifyShared assembly: reads products from a sheet of an Excel workbook laid out as Shopify's product CSV
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Xml.Linq;
using ShopifyShared.Model;

namespace ShopifyShared.Utils
{
    /// <summary>
    /// One product for each Handle; the rows of a handle add its variants, option values and images.
    /// A row that cannot be read is left out and its message kept under its row number.
    /// </summary>
    public class ImportUsingExcel
    {
        private static readonly XNamespace Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        private const string Relationships = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        public Dictionary<int, string> ErrorMessageByRowIndex { get; } = new Dictionary<int, string>();

        public List<ShopifyProduct> Import(string inputFilePath, string worksheetName)
        {
            ErrorMessageByRowIndex.Clear();
            List<ShopifyProduct> products = new List<ShopifyProduct>();
            Dictionary<string, ShopifyProduct> productByHandle = new Dictionary<string, ShopifyProduct>(StringComparer.OrdinalIgnoreCase);
            SortedDictionary<int, Dictionary<string, string>> rows = ReadSheet(inputFilePath, worksheetName);
            foreach (KeyValuePair<int, Dictionary<string, string>> row in rows)
            {
                try
                {
                    Func<string, string> cell = name => row.Value.TryGetValue(name, out string v) && !string.IsNullOrWhiteSpace(v) ? v.Trim() : null;
                    string handle = cell("Handle");
                    if (handle == null)
                    {
                        throw new FormatException("Handle is missing.");
                    }
                    if (!productByHandle.TryGetValue(handle, out ShopifyProduct product))
                    {
                        product = NewProduct(handle, cell);
                        productByHandle.Add(handle, product);
                        products.Add(product);
                    }
                    AddRow(product, cell);
                }
                catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                {
                    ErrorMessageByRowIndex[row.Key] = ex.Message;
                }
            }
            products.ForEach(p => p.IsInitialized = true);
            return products;
        }

        private static ShopifyProduct NewProduct(string handle, Func<string, string> cell)
        {
            if (cell("Title") == null)
            {
                throw new FormatException("Title is missing for the first row of " + handle + ".");
            }
            ShopifyProduct product = new ShopifyProduct(CreationSourceEnum.EXCEL_IMPORT)
            {
                Handle = handle,
                Title = cell("Title"),
                BodyHtml = cell("Body (HTML)"),
                Vendor = cell("Vendor"),
                ProductType = cell("Type"),
                Tags = cell("Tags"),
                Published = ParseBool(cell("Published")),
                GiftCard = ParseBool(cell("Gift Card")),
                MetafieldsGlobalTitleTag = cell("SEO Title"),
                MetafieldsGlobalDescriptionTag = cell("SEO Description")
            };
            for (int i = 1; i <= 3; i++)
            {
                if (cell("Option" + i + " Name") != null)
                {
                    product.Options.Add(new ShopifyProductOption { Name = cell("Option" + i + " Name"), Position = i });
                }
            }
            return product;
        }

        private static void AddRow(ShopifyProduct product, Func<string, string> cell)
        {
            string[] optionValues = Enumerable.Range(1, 3).Select(i => cell("Option" + i + " Value")).ToArray();
            if (optionValues.Any(v => v != null) || cell("Variant SKU") != null || cell("Variant Price") != null)
            {
                ShopifyProductVariant variant = new ShopifyProductVariant
                {
                    Option1 = optionValues[0],
                    Option2 = optionValues[1],
                    Option3 = optionValues[2],
                    SKU = cell("Variant SKU"),
                    Grams = ParseDecimal(cell("Variant Grams")),
                    InventoryManagement = string.Equals(cell("Variant Inventory Tracker"), "shopify", StringComparison.OrdinalIgnoreCase) ? InventoryManagementEnum.SHOPIFY : (InventoryManagementEnum?)null,
                    InventoryQuantity = (long?)ParseDecimal(cell("Variant Inventory Qty")),
                    InventoryPolicy = cell("Variant Inventory Policy"),
                    FulfillmentService = cell("Variant Fulfillment Service"),
                    Price = ParseDecimal(cell("Variant Price")),
                    CompareAtPrice = ParseDecimal(cell("Variant Compare At Price")),
                    RequiresShipping = ParseBool(cell("Variant Requires Shipping")),
                    Taxable = ParseBool(cell("Variant Taxable")),
                    Barcode = cell("Variant Barcode"),
                    TaxCode = cell("Variant Tax Code"),
                    WeightUnit = ParseWeightUnit(cell("Variant Weight Unit")),
                    Position = product.Variants.Count + 1
                };
                variant.Weight = variant.Grams;
                variant.Title = string.Join(" / ", optionValues.Where(v => v != null));
                product.Variants.Add(variant);
                for (int i = 0; i < 3; i++)
                {
                    ShopifyProductOption option = product.Options.FirstOrDefault(o => o.Position == i + 1);
                    if (option != null && optionValues[i] != null && !option.Values.Contains(optionValues[i]))
                    {
                        option.Values.Add(optionValues[i]);
                    }
                }
            }
            if (cell("Image Src") != null)
            {
                product.Images.Add(new ShopifyProductImage
                {
                    Src = cell("Image Src"),
                    AltText = cell("Image Alt Text"),
                    Position = (long?)ParseDecimal(cell("Image Position")) ?? product.Images.Count + 1
                });
            }
        }

        private static bool ParseBool(string text)
        {
            return text != null && (text.Equals("true", StringComparison.OrdinalIgnoreCase) || text == "1");
        }

        private static decimal? ParseDecimal(string text)
        {
            if (text == null)
            {
                return null;
            }
            if (!decimal.TryParse(text, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out decimal value))
            {
                throw new FormatException("'" + text + "' is not a number.");
            }
            return value;
        }

        private static WeightUnitEnum ParseWeightUnit(string text)
        {
            switch ((text ?? "g").ToLowerInvariant())
            {
                case "g": return WeightUnitEnum.GR;
                case "kg": return WeightUnitEnum.KG;
                case "lb": return WeightUnitEnum.LB;
                case "oz": return WeightUnitEnum.OZ;
                default: throw new FormatException("'" + text + "' is not a weight unit.");
            }
        }

        /// <summary>
        /// The rows after the header row, by row number, each cell under its column's header
        /// </summary>
        private static SortedDictionary<int, Dictionary<string, string>> ReadSheet(string path, string worksheetName)
        {
            using (Package package = Package.Open(path, FileMode.Open, FileAccess.Read))
            {
                PackageRelationship documentRel = package.GetRelationshipsByType(Relationships + "/officeDocument").First();
                Uri workbookUri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), documentRel.TargetUri);
                PackagePart workbook = package.GetPart(workbookUri);
                XDocument workbookXml = Load(workbook);
                XElement sheet = workbookXml.Descendants(Main + "sheet").FirstOrDefault(s => (string)s.Attribute("name") == worksheetName)
                    ?? throw new ArgumentException("The workbook has no worksheet " + worksheetName + ".");
                string sheetRelId = (string)sheet.Attribute(XName.Get("id", Relationships));
                XDocument sheetXml = Load(package.GetPart(PackUriHelper.ResolvePartUri(workbookUri, workbook.GetRelationship(sheetRelId).TargetUri)));
                PackageRelationship stringsRel = workbook.GetRelationshipsByType(Relationships + "/sharedStrings").FirstOrDefault();
                List<string> sharedStrings = stringsRel == null ? new List<string>()
                    : Load(package.GetPart(PackUriHelper.ResolvePartUri(workbookUri, stringsRel.TargetUri))).Root.Elements(Main + "si")
                        .Select(si => string.Concat(si.Descendants(Main + "t").Select(t => t.Value))).ToList();

                Dictionary<string, string> headerByColumn = null;
                SortedDictionary<int, Dictionary<string, string>> rows = new SortedDictionary<int, Dictionary<string, string>>();
                foreach (XElement row in sheetXml.Descendants(Main + "row"))
                {
                    Dictionary<string, string> valueByColumn = row.Elements(Main + "c").ToDictionary(
                        c => new string(((string)c.Attribute("r")).TakeWhile(char.IsLetter).ToArray()), c => CellText(c, sharedStrings));
                    if (headerByColumn == null)
                    {
                        headerByColumn = valueByColumn.Where(kv => !string.IsNullOrWhiteSpace(kv.Value)).ToDictionary(kv => kv.Key, kv => kv.Value.Trim());
                        continue;
                    }
                    if (valueByColumn.Values.All(string.IsNullOrWhiteSpace))
                    {
                        continue;
                    }
                    rows[(int)row.Attribute("r")] = valueByColumn.Where(kv => headerByColumn.ContainsKey(kv.Key)).ToDictionary(kv => headerByColumn[kv.Key], kv => kv.Value);
                }
                return rows;
            }
        }

        private static string CellText(XElement c, List<string> sharedStrings)
        {
            switch ((string)c.Attribute("t"))
            {
                case "s":
                    return sharedStrings[(int)c.Element(Main + "v")];
                case "inlineStr":
                    return string.Concat(c.Descendants(Main + "t").Select(t => t.Value));
                case "b":
                    return (string)c.Element(Main + "v") == "1" ? "true" : "false";
                default:
                    return (string)c.Element(Main + "v");
            }
        }

        private static XDocument Load(PackagePart part)
        {
            using (Stream stream = part.GetStream(FileMode.Open, FileAccess.Read))
            {
                return XDocument.Load(stream);
            }
        }
    }
}
