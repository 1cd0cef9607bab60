/*
 * Builds product data objects from eBay items, keyed by eBay item ID. Each item's product ID comes
 * from the supplied map, or else from a database lookup of the listing by item ID. A found ID
 * loads the stored product row as the starting point; with none, the product starts untracked with
 * the item's quantity. Item fields then overwrite description, condition, SKU, title, identifiers
 * and package measurements. An ad template ID is derived from the description when none is set.
 */
using System;
using System.Collections.Generic;
using Main.DataObject;
using eBayAPIManager.ebaySvc;
using MeasurementSystemCodeType = eBayAPIManager.ebaySvc.MeasurementSystemCodeType;
using Common;
using Main.DatabaseManager;
using Main.ViewModel;

namespace Main.DatabaseManager {

    public class eBayListingProductBuilderType {
        //Creates an IDictionary built from a list of eBay ItemTypes
        public static IDictionary<string, ProductDOType> CreateListingProductDOs(ItemType[] items, IDictionary<string, long> itemIdsToProductIds) {
            LogManagerType.LogDebug(BaseViewModel.LogManager, "CreateListingProductDOs() -> started");

            IDictionary<string, ProductDOType> itemsDictionary = new Dictionary<string, ProductDOType>(items.Length);
            foreach (ItemType item in items) {
                // TryGetValue leaves 0 on a miss, so 0 means "not mapped" and triggers the
                // database lookup below.
                long refProductId = 0;
                if (itemIdsToProductIds != null) {
                    // Get the product id that matches the item id
                    itemIdsToProductIds.TryGetValue(item.ItemID, out refProductId);
                }
                // The long converts to long?, so from this caller refProductId is never null; an
                // unmapped item arrives as 0.
                ProductDOType productDo = CreateListingProductDO(item, refProductId);
                // A repeated ItemID in items makes Add throw ArgumentException.
                itemsDictionary.Add(item.ItemID, productDo);
            }
            return itemsDictionary;
        }

        //Creates an ProductDO object built from an eBay ItemType
        internal static ProductDOType CreateListingProductDO(ItemType item, long? refProductId) {
            ProductDOType productDo = new ProductDOType();

            long productId = 0;
            if (refProductId != null) {
                productId = (long)refProductId;
            } else {
                LogManagerType.LogDebug(BaseViewModel.LogManager, "CreateListingProductDO() -> refProductId is null");
            }
            //look up eBay Item ID in the database
            BaseSQLServerDatabaseManagerType dbManager = BaseViewModel.DbManager;
            if (productId == 0) {
                // Only the first matching listing row is used; its ProductID column supplies the
                // product ID.
                var eBayListingData = dbManager.GetListingByeBayItemID(item.ItemID);
                if (eBayListingData != null && eBayListingData.Rows.Count > 0)
                    productId = Convert.ToInt64(eBayListingData.Rows[0]["ProductID"]);
            }

            // If the product row is missing, productDo keeps its defaults and the else branch
            // below does not run either.
            if (productId > 0) {
                LogManagerType.LogDebug(BaseViewModel.LogManager, "CreateListingProductDOs() -> Found Product ID: " + productId + " for Item ID: " +
                                       item.ItemID);
                var productData = dbManager.GetProductByID(productId);
                if (productData != null && productData.Rows.Count > 0)
                    productDo.Init(productData.Rows[0]);
            } else {
                productDo.TrackInventory = false;
                // An item without a specified quantity is stocked as 1.
                productDo.QtyInStock = item.QuantitySpecified ? item.Quantity : 1;
            }

            // Blank descriptions are stored as null, while the raw item.Description is still what
            // is passed on for template creation.
            productDo.Description = string.IsNullOrWhiteSpace(item.Description) ? null : item.Description;

            // A template already loaded from the product row is kept; only a missing one is
            // created from the description.
            if (productDo.AdTemplateID == null) {
                //Set new AdTemplate
                productDo.AdTemplateID = BLManager.CreateAdTemplateFromeBayDescription(item.Description);
            }

            productDo.ConditionDescription = string.IsNullOrWhiteSpace(item.ConditionDescription) ? null : item.ConditionDescription;
            productDo.SKU = string.IsNullOrWhiteSpace(item.SKU) ? null : item.SKU;
            // Unlike SKU and condition, which are overwritten with null when blank, a blank
            // subtitle leaves the loaded value in place.
            if (!string.IsNullOrWhiteSpace(item.SubTitle)) {
                productDo.SubTitle = item.SubTitle;
            }
            // The seller-provided title wins over the listing title whenever it is not blank.
            if (string.IsNullOrWhiteSpace(item.SellerProvidedTitle)) {
                productDo.Title = item.Title;
            } else {
                productDo.Title = item.SellerProvidedTitle;
            }
            if (item.ProductListingDetails != null) {
                productDo.UPC = string.IsNullOrWhiteSpace(item.ProductListingDetails.UPC) ? null : item.ProductListingDetails.UPC;
                // A 10-character value goes to ISBN; any other length, such as 13 characters, goes
                // to ISBN_13.
                if (!string.IsNullOrWhiteSpace(item.ProductListingDetails.ISBN)) {
                    // Sort the ISBN by its length so we know
                    // whether it's an ISBN-10 or an ISBN-13
                    if (item.ProductListingDetails.ISBN.Length == 10)
                        productDo.ISBN = item.ProductListingDetails.ISBN;
                    else
                        productDo.ISBN_13 = item.ProductListingDetails.ISBN;
                }
                productDo.EAN = string.IsNullOrWhiteSpace(item.ProductListingDetails.EAN) ? null : item.ProductListingDetails.EAN;
                // Without BrandMPN, Brand and MPN keep whatever the loaded product row set.
                if (item.ProductListingDetails.BrandMPN != null) {
                    productDo.Brand = string.IsNullOrWhiteSpace(item.ProductListingDetails.BrandMPN.Brand) ? null : item.ProductListingDetails.BrandMPN.Brand;
                    productDo.MPN = string.IsNullOrWhiteSpace(item.ProductListingDetails.BrandMPN.MPN) ? null : item.ProductListingDetails.BrandMPN.MPN;
                }
                productDo.eBayProductReferenceID = string.IsNullOrWhiteSpace(item.ProductListingDetails.ProductReferenceID) ? null : item.ProductListingDetails.ProductReferenceID;
                productDo.eBayProductDetailsURL = string.IsNullOrWhiteSpace(item.ProductListingDetails.DetailsURL) ? null : item.ProductListingDetails.DetailsURL;
            }

            //Shipping Package Details
            if (item.ShippingPackageDetails != null) {
                //MeasurementSystem
                string defMeasurementSystem = string.Empty;
                // The fallback system is English for the US and eBay Motors sites and Metric for
                // every other site; it applies only if no unit is specified below.
                if (item.Site == SiteCodeType.US || item.Site == SiteCodeType.eBayMotors) {
                    defMeasurementSystem = MeasurementSystemCodeType.English.ToString();
                }
                else {
                    defMeasurementSystem = MeasurementSystemCodeType.Metric.ToString();
                }
                // The first specified unit wins in this order: package unit, length, width, depth,
                // major weight, minor weight.
                if (item.ShippingPackageDetails.MeasurementUnitSpecified == true) {
                    productDo.MeasurementSystem = item.ShippingPackageDetails.MeasurementUnit.ToString();
                }
                else if (item.ShippingPackageDetails.PackageLength != null && item.ShippingPackageDetails.PackageLength.measurementSystemSpecified == true) {
                    productDo.MeasurementSystem = item.ShippingPackageDetails.PackageLength.measurementSystem.ToString();
                }
                else if (item.ShippingPackageDetails.PackageWidth != null && item.ShippingPackageDetails.PackageWidth.measurementSystemSpecified == true) {
                    productDo.MeasurementSystem = item.ShippingPackageDetails.PackageWidth.measurementSystem.ToString();
                }
                else if (item.ShippingPackageDetails.PackageDepth != null && item.ShippingPackageDetails.PackageDepth.measurementSystemSpecified == true) {
                    productDo.MeasurementSystem = item.ShippingPackageDetails.PackageDepth.measurementSystem.ToString();
                }
                else if (item.ShippingPackageDetails.WeightMajor != null && item.ShippingPackageDetails.WeightMajor.measurementSystemSpecified == true) {
                    productDo.MeasurementSystem = item.ShippingPackageDetails.WeightMajor.measurementSystem.ToString();
                }
                else if (item.ShippingPackageDetails.WeightMinor != null && item.ShippingPackageDetails.WeightMinor.measurementSystemSpecified == true) {
                    productDo.MeasurementSystem = item.ShippingPackageDetails.WeightMinor.measurementSystem.ToString();
                }
                else {
                    productDo.MeasurementSystem = defMeasurementSystem;
                }

                // Each dimension present is copied independently; missing ones keep their loaded
                // values.
                if (item.ShippingPackageDetails.PackageLength != null) {
                    productDo.MappedPackageLength = item.ShippingPackageDetails.PackageLength.Value;
                }
                if (item.ShippingPackageDetails.PackageWidth != null) {
                    productDo.MappedPackageWidth = item.ShippingPackageDetails.PackageWidth.Value;
                }
                if (item.ShippingPackageDetails.PackageDepth != null) {
                    // The eBay package depth is stored as the mapped package height.
                    productDo.MappedPackageHeight = item.ShippingPackageDetails.PackageDepth.Value;
                }
                if (item.ShippingPackageDetails.WeightMajor != null) {
                    productDo.MappedWeightMajor = item.ShippingPackageDetails.WeightMajor.Value;
                }
                if (item.ShippingPackageDetails.WeightMinor != null) {
                    productDo.MappedWeightMinor = item.ShippingPackageDetails.WeightMinor.Value;
                }
            }

            // A second attempt at a template ID, using a different BLManager call on the same
            // description, when creation above left it null.
            if (productDo.AdTemplateID == null) {
                productDo.AdTemplateID = BLManager.ExtractADTemplateID(item.Description);
            }
            return productDo;
        }
    }
}
