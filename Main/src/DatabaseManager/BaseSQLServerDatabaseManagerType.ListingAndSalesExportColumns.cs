/*
 * Builds the list of columns offered when exporting listings, and provides small SQL queries and
 * updates over listings, products, listing templates and storage locations. Each query is a SQL
 * string passed to ExecuteSelectSQL, ExecuteSQL or SaveChanges. Its @p1, @p2 and later
 * placeholders are filled by position from the array GetDbParameters returns, so placeholder
 * numbers and array slots must stay in step. Most methods take an optional connection and
 * transaction and pass them through, so a caller can run them inside its own transaction. The
 * count queries return 0 or false when the query yields a null or empty table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Common;
using MySql.Data.MySqlClient;
using Main.DataObject;
using eBayAPIManager.ebaySvc;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
      
        /// <summary>
        /// Builds the export column list table by table: Listing, Products, AdTemplates,
        /// ProductsDescription, Consignors, ConsignorPolicies, StorageLocations, then fixed entries
        /// for folders, pictures, custom fields, categories, profiles, item specifics and
        /// variations. The order of the blocks is the order of DisplayIndex, so moving a block
        /// renumbers every column after it. Database columns named in a table's hidden list are
        /// still returned but flagged IsHidden. Synthetic entries such as "Folder IDs" or "Picture
        /// URL3" are added by name only, with no lookup in the schema.
        /// </summary>
        public List<ViewColumnDO> GetListOfAvailableColumnsForExportOfListings(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Entries are appended in display order; nothing sorts this list later in the method.
            var result = new List<ViewColumnDO>();

           
            // One variable is reused for every entry, so each block must assign a new ViewColumnDO
            // before setting its fields; otherwise it would overwrite the entry just added.
            ViewColumnDO viewColumnDO = null;
            // A single counter runs across all tables. If Listing has 120 columns they get 0 to
            // 119, and the first Products column gets 120. Every entry therefore has a unique
            // index, and the indexes have no gaps.
            int displayIndex = 0;
            // Only the Columns of the table fetched with this filter are read below; its rows are
            // never used. The filter only has to name the table's key column.
            string whereClause = "ListingID = -1";
            var listingDataTable = this.GetEmptyDataTable(TableNamesEnum.Listing, whereClause, dbConnection, dbTransaction);
            // Names are stored lowercased, and the column name is lowercased before the lookup
            // below. "GalleryURL" therefore matches a schema column spelled "galleryurl" or
            // "GALLERYURL".
            var listingHiddenCols = new List<string>();
            listingHiddenCols.Add("FreeAddedCategory_CategoryID".ToLower());
            listingHiddenCols.Add("ConvertedCurrentPrice".ToLower());
            listingHiddenCols.Add("IntegratedMerchantCreditCardEnabled".ToLower());
            listingHiddenCols.Add("ThirdPartyCheckoutIntegration".ToLower());
            listingHiddenCols.Add("ShipToLocations".ToLower());
            listingHiddenCols.Add("ExcludeShipToLocations".ToLower());
            listingHiddenCols.Add("ApplicationData".ToLower());
            listingHiddenCols.Add("ItemPolicyViolation_PolicyID".ToLower());
            listingHiddenCols.Add("ItemPolicyViolation_PolicyText".ToLower());
            listingHiddenCols.Add("ListingCheckoutRedirectPreference_ProStoresStoreName".ToLower());
            listingHiddenCols.Add("ListingCheckoutRedirectPreference_SellerThirdPartyUsername".ToLower());
            listingHiddenCols.Add("ListingEnhancement".ToLower());
            listingHiddenCols.Add("ListingSubtype2".ToLower());
            listingHiddenCols.Add("GalleryURL".ToLower());
            listingHiddenCols.Add("PictureDetails_GalleryErrorInfo".ToLower());
            listingHiddenCols.Add("PictureDetails_GalleryStatus".ToLower());
            listingHiddenCols.Add("ViewItemURL".ToLower());
            listingHiddenCols.Add("FeeXML".ToLower());
            listingHiddenCols.Add("IsFlagged".ToLower());
            listingHiddenCols.Add("CFNamesAndValues".ToLower());
            listingHiddenCols.Add("DateLastModifiedByWL".ToLower());
            listingHiddenCols.Add("ApplyShippingDiscount".ToLower());
            listingHiddenCols.Add("AutoPay".ToLower());
            listingHiddenCols.Add("BuyerResponsibleForShipping".ToLower());
            listingHiddenCols.Add("CategoryBasedAttributesPrefill".ToLower());
            listingHiddenCols.Add("CategoryMappingAllowed".ToLower());
            listingHiddenCols.Add("DisableBuyerRequirements".ToLower());
            listingHiddenCols.Add("GetItFast".ToLower());
            listingHiddenCols.Add("ListingDesigner_OptimalPictureSize".ToLower());
            listingHiddenCols.Add("DispatchTimeMax".ToLower());
            listingHiddenCols.Add("PaymentMethods".ToLower());
            listingHiddenCols.Add("PayPalEmailAddress".ToLower());
            listingHiddenCols.Add("GalleryDuration".ToLower());
            listingHiddenCols.Add("GalleryType".ToLower());
            listingHiddenCols.Add("BTListingID".ToLower());
            listingHiddenCols.Add("RelistFromeBayItemID".ToLower());
            listingHiddenCols.Add("OutOfStock".ToLower());
            listingHiddenCols.Add("FolderID".ToLower());
            listingHiddenCols.Add("Country".ToLower());
            listingHiddenCols.Add("Location".ToLower());
            listingHiddenCols.Add("PostalCode".ToLower());
            listingHiddenCols.Add("MadeForOutletComparisonPrice".ToLower());
            listingHiddenCols.Add("MinimumAdvertisedPrice".ToLower());
            listingHiddenCols.Add("MinimumAdvertisedPriceExposure".ToLower());
            listingHiddenCols.Add("OriginalRetailPrice".ToLower());
            listingHiddenCols.Add("PricingTreatment".ToLower());
            listingHiddenCols.Add("SoldOffeBay".ToLower());
            listingHiddenCols.Add("SoldOneBay".ToLower());
            listingHiddenCols.Add("SelectedValuesForEachVariationName".ToLower());
            listingHiddenCols.Add("PhotoDisplay".ToLower());
            listingHiddenCols.Add("SentToTwitter".ToLower());
            listingHiddenCols.Add("SentToFacebook".ToLower());
            listingHiddenCols.Add("VATDetails_BusinessSeller".ToLower());
            listingHiddenCols.Add("VATDetails_RestrictedToBusiness".ToLower());
            listingHiddenCols.Add("SentToFacebook".ToLower());

            // Each schema column becomes one entry in the schema's column order. Its DisplayIndex
            // is taken before the counter moves on.
            foreach(DataColumn dc in listingDataTable.Columns)
            {
                viewColumnDO = new ViewColumnDO();
                viewColumnDO.TableName = TableNamesEnum.Listing;
                viewColumnDO.ColumnName = dc.ColumnName;
                viewColumnDO.DisplayIndex = displayIndex++;
                result.Add(viewColumnDO);
                // List.Contains compares strings with ordinal equality, so the lowercasing on both
                // sides is what makes this lookup ignore case.
                var colName = dc.ColumnName.ToLower();
                if (listingHiddenCols.Contains(colName.ToLower()))
                {
                    viewColumnDO.IsHidden = true;
                }
            }
            // Products is read the same way as Listing. Names found in both tables, such as
            // CFNamesAndValues and FolderID, appear as two separate entries that differ only by
            // TableName.
            whereClause = "ProductID = -1";
            var productDataTable = this.GetEmptyDataTable(TableNamesEnum.Products, whereClause, dbConnection, dbTransaction);
            // Hiding ProductID and Title here hides only the Products copies. The Listing entries
            // are tracked separately and keep their own IsHidden value.
            var productsHiddenCols = new List<string>();
            productsHiddenCols.Add("ProductID".ToLower());
            productsHiddenCols.Add("Title".ToLower());
            productsHiddenCols.Add("CFNamesAndValues".ToLower());
            productsHiddenCols.Add("ConsignorID".ToLower());
            productsHiddenCols.Add("ConsignorPolicyID".ToLower());
            productsHiddenCols.Add("FolderID".ToLower());
            productsHiddenCols.Add("MergedIntoProductID".ToLower());
            productsHiddenCols.Add("RevisedFromProductID".ToLower());
            productsHiddenCols.Add("RevisedIntoProductID".ToLower());
            productsHiddenCols.Add("TotalQtyInwards".ToLower());
            productsHiddenCols.Add("TotalQtySold".ToLower());
            productsHiddenCols.Add("TotalQtySoldAndShipped".ToLower());
            productsHiddenCols.Add("TotalQtyShippedReturned".ToLower());
            productsHiddenCols.Add("TotalQtyInStock".ToLower());
            productsHiddenCols.Add("TotalQtyScheduled".ToLower());
            productsHiddenCols.Add("TotalQtyActive".ToLower());
            productsHiddenCols.Add("TotalQtyToShip".ToLower());
            productsHiddenCols.Add("TotalQtyAvailableToList".ToLower());
            productsHiddenCols.Add("NumListings".ToLower());
            productsHiddenCols.Add("InventoryCountsUpdatedOn".ToLower());
            productsHiddenCols.Add("CISNameValueGroupID".ToLower());
            productsHiddenCols.Add("eBayProductReferenceID".ToLower());
            productsHiddenCols.Add("eBayProductID".ToLower());
            productsHiddenCols.Add("eBayProductDetailsURL".ToLower());
            productsHiddenCols.Add("OpeningQty".ToLower());
            productsHiddenCols.Add("InventoryID".ToLower());
            productsHiddenCols.Add("IsObsolete".ToLower());
            productsHiddenCols.Add("TrackInventory".ToLower());          

            // Indexes keep counting on from the last Listing column, so Products columns always
            // follow all Listing columns.
            foreach (DataColumn dc in productDataTable.Columns)
            {
                viewColumnDO = new ViewColumnDO();
                viewColumnDO.TableName = TableNamesEnum.Products;
                viewColumnDO.ColumnName = dc.ColumnName;
                viewColumnDO.DisplayIndex = displayIndex++;
                result.Add(viewColumnDO);
                var colName = dc.ColumnName.ToLower();
                if (productsHiddenCols.Contains(colName.ToLower()))
                {
                    viewColumnDO.IsHidden = true;
                }
            }

            

            // AdTemplates columns are collected with the same schema-only lookup on TemplateID.
            whereClause = "TemplateID = -1";
            var adTemplatesDataTable = this.GetEmptyDataTable(TableNamesEnum.AdTemplates, whereClause, dbConnection, dbTransaction);
            var adTemplatesHiddenCols = new List<string>();
            adTemplatesHiddenCols.Add("TemplateID".ToLower());
            adTemplatesHiddenCols.Add("BTTemplateID".ToLower());
            adTemplatesHiddenCols.Add("Title".ToLower());          

            // Same pattern: every column is listed, and those in adTemplatesHiddenCols are flagged
            // hidden.
            foreach (DataColumn dc in adTemplatesDataTable.Columns)
            {
                viewColumnDO = new ViewColumnDO();
                viewColumnDO.TableName = TableNamesEnum.AdTemplates;
                viewColumnDO.ColumnName = dc.ColumnName;
                viewColumnDO.DisplayIndex = displayIndex++;
                result.Add(viewColumnDO);
                var colName = dc.ColumnName.ToLower();
                if (adTemplatesHiddenCols.Contains(colName.ToLower()))
                {
                    viewColumnDO.IsHidden = true;
                }
            }

            // This column is not in the AdTemplates schema. It is added by name and takes the next
            // index after the last AdTemplates column.
            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.AdTemplates;
            viewColumnDO.ColumnName = "Description Template Title";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            
            // ProductsDescription is keyed by ProductID too. Only its ProductID column is hidden,
            // so the other description columns stay visible.
            whereClause = "ProductID = -1";
            var productsDescriptionDataTable = this.GetEmptyDataTable(TableNamesEnum.ProductsDescription, whereClause, dbConnection, dbTransaction);
            var productsDescriptionHiddenCols = new List<string>();
            productsDescriptionHiddenCols.Add("ProductID".ToLower());          

            // Same per-column loop, this time tagged with TableNamesEnum.ProductsDescription.
            foreach (DataColumn dc in productsDescriptionDataTable.Columns)
            {
                viewColumnDO = new ViewColumnDO();
                viewColumnDO.TableName = TableNamesEnum.ProductsDescription;
                viewColumnDO.ColumnName = dc.ColumnName;
                viewColumnDO.DisplayIndex = displayIndex++;
                result.Add(viewColumnDO);
                var colName = dc.ColumnName.ToLower();
                if (productsDescriptionHiddenCols.Contains(colName.ToLower()))
                {
                    viewColumnDO.IsHidden = true;
                }
            }

            // Consignor contact and address fields are listed but hidden, which leaves the rest of
            // the consignor columns visible by default.
            whereClause = "ConsignorID = -1";
            var consignorDataTable = this.GetEmptyDataTable(TableNamesEnum.Consignors, whereClause, dbConnection, dbTransaction);
            var consignorHiddenCols = new List<string>();
            consignorHiddenCols.Add("ConsignorID".ToLower());
            consignorHiddenCols.Add("AddressLine1".ToLower());
            consignorHiddenCols.Add("AddressLine2".ToLower());
            consignorHiddenCols.Add("AddressLine3".ToLower());
            consignorHiddenCols.Add("City".ToLower());
            consignorHiddenCols.Add("State".ToLower());
            consignorHiddenCols.Add("ZipCode".ToLower());
            consignorHiddenCols.Add("Country".ToLower());
            consignorHiddenCols.Add("Tel01".ToLower());
            consignorHiddenCols.Add("Tel02".ToLower());
            consignorHiddenCols.Add("Email01".ToLower());
            consignorHiddenCols.Add("Email02".ToLower());
            consignorHiddenCols.Add("WebPage".ToLower());
            consignorHiddenCols.Add("BTConsignorID".ToLower());
            consignorHiddenCols.Add("Notes".ToLower());
            consignorHiddenCols.Add("CFNamesAndValues".ToLower());

            // Same per-column loop, this time tagged with TableNamesEnum.Consignors.
            foreach (DataColumn dc in consignorDataTable.Columns)
            {
                viewColumnDO = new ViewColumnDO();
                viewColumnDO.TableName = TableNamesEnum.Consignors;
                viewColumnDO.ColumnName = dc.ColumnName;
                viewColumnDO.DisplayIndex = displayIndex++;
                result.Add(viewColumnDO);
                var colName = dc.ColumnName.ToLower();
                if (consignorHiddenCols.Contains(colName.ToLower()))
                {
                    viewColumnDO.IsHidden = true;
                }
            }

            // Consignor policy columns are read from the schema; the ID, per-listing charge and
            // date columns are hidden.
            whereClause = "ConsignorPolicyID = -1";
            var consignorPoliciesDataTable = this.GetEmptyDataTable(TableNamesEnum.ConsignorPolicies, whereClause, dbConnection, dbTransaction);
            var consignorPoliciesHiddenCols = new List<string>();
            consignorPoliciesHiddenCols.Add("ConsignorPolicyID".ToLower());
            consignorPoliciesHiddenCols.Add("AmountToChargeForEachListing".ToLower());
            consignorPoliciesHiddenCols.Add("DateCreated".ToLower());
            consignorPoliciesHiddenCols.Add("DateLastUpdated".ToLower());

            // Same per-column loop, this time tagged with TableNamesEnum.ConsignorPolicies.
            foreach (DataColumn dc in consignorPoliciesDataTable.Columns)
            {
                viewColumnDO = new ViewColumnDO();
                viewColumnDO.TableName = TableNamesEnum.ConsignorPolicies;
                viewColumnDO.ColumnName = dc.ColumnName;
                viewColumnDO.DisplayIndex = displayIndex++;
                result.Add(viewColumnDO);
                var colName = dc.ColumnName.ToLower();
                if (consignorPoliciesHiddenCols.Contains(colName.ToLower()))
                {
                    viewColumnDO.IsHidden = true;
                }
            }

            // Storage locations are keyed by LocationID. Both LocationID and LocationName are
            // hidden.
            whereClause = "LocationID = -1";
            var storageLocationsDataTable = this.GetEmptyDataTable(TableNamesEnum.StorageLocations, whereClause, dbConnection, dbTransaction);
            var storageLocationsHiddenCols = new List<string>();
            storageLocationsHiddenCols.Add("LocationID".ToLower());
            storageLocationsHiddenCols.Add("LocationName".ToLower());

            foreach (DataColumn dc in storageLocationsDataTable.Columns)
            {
                viewColumnDO = new ViewColumnDO();
                viewColumnDO.TableName = TableNamesEnum.StorageLocations;
                viewColumnDO.ColumnName = dc.ColumnName;
                viewColumnDO.DisplayIndex = displayIndex++;
                result.Add(viewColumnDO);
                var colName = dc.ColumnName.ToLower();
                if (storageLocationsHiddenCols.Contains(colName.ToLower()))
                {
                    viewColumnDO.IsHidden = true;
                }
            }

            // The three folder columns are the only entries in this method that set
            // IsEditableInGrid. All other entries keep whatever default ViewColumnDO gives it.
            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.Folders;
            viewColumnDO.ColumnName = "Folder IDs";
            viewColumnDO.DisplayIndex = displayIndex++;
            viewColumnDO.IsEditableInGrid = false;
            result.Add(viewColumnDO);

            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.Folders;
            viewColumnDO.ColumnName = "Folder Names";
            viewColumnDO.DisplayIndex = displayIndex++;
            viewColumnDO.IsEditableInGrid = false;
            result.Add(viewColumnDO);

            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.Folders;
            viewColumnDO.ColumnName = "Folder Paths";
            viewColumnDO.DisplayIndex = displayIndex++;
            viewColumnDO.IsEditableInGrid = false;
            result.Add(viewColumnDO);

            // Adds "Picture Loc1" to "Picture Loc12". The three picture loops together add 36
            // columns, grouped by kind rather than by picture number: all Locs, then all URLs,
            // then all Names.
            for (int i = 0; i < 12; i++)
            {
                viewColumnDO = new ViewColumnDO();
                viewColumnDO.TableName = TableNamesEnum.Pictures;
                viewColumnDO.ColumnName = "Picture Loc" + (i + 1);
                viewColumnDO.DisplayIndex = displayIndex++;
                result.Add(viewColumnDO);
            }

            // URL columns follow all twelve Loc columns, so "Picture URL1" comes right after
            // "Picture Loc12".
            for (int i = 0; i < 12; i++)
            {
                viewColumnDO = new ViewColumnDO();
                viewColumnDO.TableName = TableNamesEnum.Pictures;
                viewColumnDO.ColumnName = "Picture URL" + (i + 1);
                viewColumnDO.DisplayIndex = displayIndex++;
                result.Add(viewColumnDO);
            }

            // Name columns close the picture group, ending with "Picture Name12".
            for (int i = 0; i < 12; i++)
            {
                viewColumnDO = new ViewColumnDO();
                viewColumnDO.TableName = TableNamesEnum.Pictures;
                viewColumnDO.ColumnName = "Picture Name" + (i + 1);
                viewColumnDO.DisplayIndex = displayIndex++;
                result.Add(viewColumnDO);
            }

            // Product custom fields become columns named after their CFName value, one per row, in
            // the row order of the returned table.
            var productCustomFieldsDataTable = GetAllCustomFieldsOfType(CustomFieldTypeEnum.Products, dbConnection, dbTransaction);
            // A null or empty result adds no custom-field columns, and the index counter is not
            // advanced.
            if(productCustomFieldsDataTable != null && productCustomFieldsDataTable.Rows.Count > 0)
            {
                foreach(DataRow dr in productCustomFieldsDataTable.Rows)
                {
                    viewColumnDO = new ViewColumnDO();
                    viewColumnDO.TableName = TableNamesEnum.CustomFields;
                    // The "as string" cast yields null when the cell is DBNull or not a string, so
                    // an entry can end up with a null ColumnName.
                    viewColumnDO.ColumnName = dr["CFName"] as string;
                    viewColumnDO.DisplayIndex = displayIndex++;
                    result.Add(viewColumnDO);
                }
            }

            // Category, store-category, profile and item-specifics entries are fixed names with no
            // schema lookup. They follow the custom fields, so their indexes shift with the number
            // of custom fields.
            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.eBayCategories;
            viewColumnDO.ColumnName = "PrimaryCategoryName";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.eBayCategories;
            viewColumnDO.ColumnName = "SecondaryCategoryName";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.StoreCategories;
            viewColumnDO.ColumnName = "StoreCategory1Name";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.StoreCategories;
            viewColumnDO.ColumnName = "StoreCategory2Name";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            // The three business-policy profile names each get their own table tag: payment,
            // shipping and return.
            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.eBayPaymentProfiles;
            viewColumnDO.ColumnName = "Payment Profile Name";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.eBayShippingProfiles;
            viewColumnDO.ColumnName = "Shipping Profile Name";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.eBayReturnPolicyProfiles;
            viewColumnDO.ColumnName = "Return Profile Name";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            // Item specifics are exported as one combined column rather than one column per
            // specific.
            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.ListingItemSpecifics;
            viewColumnDO.ColumnName = "Item Specifics";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            // Six variation columns follow, tagged ListingVariations, and then three tagged
            // ListingVariationPictures.
            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.ListingVariations;
            viewColumnDO.ColumnName = "Variation ID";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.ListingVariations;
            viewColumnDO.ColumnName = "Variation Price";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.ListingVariations;
            viewColumnDO.ColumnName = "Variation Quantity";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.ListingVariations;
            viewColumnDO.ColumnName = "Variation Quantity Sold";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.ListingVariations;
            viewColumnDO.ColumnName = "Variation SKU";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.ListingVariations;
            viewColumnDO.ColumnName = "Variation Specifics";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            // Variation picture columns use plural names, "Locs" and "URLs", alongside a singular
            // "Name", one column each.
            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.ListingVariationPictures;
            viewColumnDO.ColumnName = "Variation Picture Locs";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.ListingVariationPictures;
            viewColumnDO.ColumnName = "Variation Picture URLs";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            viewColumnDO = new ViewColumnDO();
            viewColumnDO.TableName = TableNamesEnum.ListingVariationPictures;
            viewColumnDO.ColumnName = "Variation Picture Name";
            viewColumnDO.DisplayIndex = displayIndex++;
            result.Add(viewColumnDO);

            // The caller gets every column, hidden ones included, and uses IsHidden to filter.
            return result;
        }

        /// <summary>
        /// Builds and returns a new empty list; no columns are added, and the connection arguments
        /// are not used.
        /// </summary>
        public List<ViewColumnDO> GetListOfAvailableColumnsForExportOfSales(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            var result = new List<ViewColumnDO>();

            return result;
        }

        /// <summary>
        /// Returns eBayItemID and eBayUserID for listings with no stored FeeXML whose item ID does
        /// not start with 'WL-' and does not appear as an ItemID in AccountEntries.
        /// </summary>
        public DataTable GetAlleBayItemIDsWithouteBayFees(long maxItemsToFetch = 0
                                            , DbConnection dbConnection = null
                                            , DbTransaction dbTransaction = null)
        {
            string selectSQL = null;
            // A positive limit adds TOP n. Zero or a negative value takes the other branch and
            // returns every match. For example, 50 gives "SELECT TOP 50 eBayItemID, ...".
            if (maxItemsToFetch > 0)
            {
                selectSQL = "SELECT TOP " + maxItemsToFetch + " eBayItemID, eBayUserID FROM "
                            + TableNamesEnum.Listing.ToString() 
                            + " WHERE FeeXML IS NULL AND eBayItemID NOT LIKE 'WL-%' AND eBayItemID NOT IN (SELECT DISTINCT ItemID FROM AccountEntries)";
            }
            else
            {
                selectSQL = "SELECT eBayItemID, eBayUserID FROM "
                            + TableNamesEnum.Listing.ToString() 
                            + " WHERE FeeXML IS NULL AND eBayItemID NOT LIKE 'WL-%' AND eBayItemID NOT IN (SELECT DISTINCT ItemID FROM AccountEntries)";
            }

            // The limit is a long and is written directly into the SQL text; the query has no
            // parameters.
            DataTable dataTable = this.ExecuteSelectSQL(selectSQL, null, dbConnection, dbTransaction, true);
            return dataTable;
        }

        /// <summary>
        /// Reports whether at least one Listing row has the given eBayItemID.
        /// </summary>
        public bool IsItemInDb(string itemID
                , DbConnection dbConnection = null
                , DbTransaction dbTransaction = null)
        {

            // COUNT(*) always returns one row, so the count is read from cell [0][0].
            string selectSQL = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.Listing + " WHERE eBayItemID = @p1";
            DbParameter[] cmdParameters = this.GetDbParameters(1);
            cmdParameters[0].Value = itemID;
            DataTable dataTable = this.ExecuteSelectSQL(selectSQL, cmdParameters, dbConnection, dbTransaction, true);
            // A null or empty result table is treated as "not present" rather than raising an
            // error.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return false;
            }
            // Any count above zero is true, so duplicate rows for one item ID still give true.
            return System.Convert.ToInt64(dataTable.Rows[0][0]) > 0;
        }

        /// <summary>
        /// Counts ListingTemplates rows that reference the product, returning 0 when the query
        /// yields no table or no rows.
        /// </summary>
        public int GetCountOfListingTemplatesForProduct(long productID
                , DbConnection dbConnection = null
                , DbTransaction dbTransaction = null)
        {
            string selectSQL = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.ListingTemplates + " WHERE ProductID = @p1" ;
            DbParameter[] cmdParameters = this.GetDbParameters(1);
            cmdParameters[0].Value = productID;
            DataTable dataTable = this.ExecuteSelectSQL(selectSQL, cmdParameters, dbConnection, dbTransaction, true);
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return 0;
            }
            // Convert.ToInt32 throws on counts above Int32.MaxValue; none of these count methods
            // catch that.
            return System.Convert.ToInt32(dataTable.Rows[0][0]);
        }

        /// <summary>
        /// Returns full Products rows whose ProductID is used by no listing and no listing
        /// template. It takes no connection or transaction, so it cannot join a caller's
        /// transaction.
        /// </summary>
        public DataTable GetAllUnusedProducts()
        {
            string selectSQL = "SELECT * FROM " + TableNamesEnum.Products 
                                + " WHERE ProductID NOT IN ("
                                    + "SELECT ProductID FROM " + TableNamesEnum.Listing 
                                    + " UNION "
                                    + "SELECT ProductID FROM " + TableNamesEnum.ListingTemplates 
                                + ")";
            // UNION merges the two ID lists and drops duplicates before the NOT IN test.
            return this.ExecuteSelectSQL(selectSQL);
        }

        /// <summary>
        /// Counts Listing rows that reference the product; a null or empty result gives 0.
        /// </summary>
        public int GetCountOfListingsForProduct(long productID
                , DbConnection dbConnection = null
                , DbTransaction dbTransaction = null)
        {
            string selectSQL = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.Listing 
                                + " WHERE ProductID = @p1";
            DbParameter[] cmdParameters = this.GetDbParameters(1);
            cmdParameters[0].Value = productID;
            DataTable dataTable = this.ExecuteSelectSQL(selectSQL, cmdParameters, dbConnection, dbTransaction, true);
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return 0;
            }
            return System.Convert.ToInt32(dataTable.Rows[0][0]);
        }

        /// <summary>
        /// Writes the best-offer count onto every Listing row with this eBayItemID.
        /// </summary>
        private void UpdateListingBestOfferCount(string eBayItemID
                            , int bestOfferCount
                            , DbConnection dbConnection = null
                            , DbTransaction dbTransaction = null)
        {
            // @p1 is the count and @p2 the item ID, matching array slots 0 and 1 below.
            string updateSQL = "UPDATE " + TableNamesEnum.Listing + " SET BestOfferCount = @p1 WHERE eBayItemID = @p2";
            DbParameter[] cmdParameters = this.GetDbParameters(2);
            cmdParameters[0].Value = bestOfferCount;
            cmdParameters[1].Value = eBayItemID;
            this.ExecuteSQL(updateSQL, cmdParameters, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Returns the distinct category IDs that listings on one site use as either primary or
        /// secondary category.
        /// </summary>
        public DataTable GetAllCategoriesInUse(SiteCodeType siteCode
                 , DbConnection dbConnection = null
                 , DbTransaction dbTransaction = null)
        {
            // The single result column is named CategoryID by the alias in the first SELECT. UNION
            // removes duplicates, so a category used as primary on one listing and secondary on
            // another appears once.
            string selectSQL = "SELECT PrimaryCategoryID As CategoryID FROM Listing WHERE Site = @p1 AND PrimaryCategoryID IS NOT NULL"
                                + " UNION "
                                + "SELECT SecondaryCategory_CategoryID FROM Listing WHERE Site = @p2 AND SecondaryCategory_CategoryID IS NOT NULL";

            // The site is bound twice because each half of the UNION has its own placeholder. Both
            // values are the enum name, such as "US", compared against the Site column.
            DbParameter[] cmdParameters = this.GetDbParameters(2);
            cmdParameters[0].Value = siteCode.ToString();
            cmdParameters[1].Value = siteCode.ToString();
            DataTable dataTable = this.ExecuteSelectSQL(selectSQL, cmdParameters, dbConnection, dbTransaction, true);
            // The result is renamed after the Listing table.
            dataTable.TableName = TableNamesEnum.Listing.ToString();
            return dataTable;
        }
        


        /// <summary>
        /// Sums Quantity over the product's listings that count as scheduled: either a 'WL-' item
        /// ID whose schedule has not been processed, or a start time later than now.
        /// </summary>
        public int GetQtyScheduled(long productID
                , DbConnection dbConnection = null
                , DbTransaction dbTransaction = null)
        {
            // UTC is used, so StartTime must be stored in UTC for the "starts later" comparison to
            // hold.
            DateTime currDateTime = System.DateTime.UtcNow;
            // The two conditions are ORed, so a listing meeting both is still counted once. For
            // example, quantities 3 and 5 on two matching listings give 8.
            string selectSQL = "SELECT SUM(Quantity) FROM " + TableNamesEnum.Listing
                                + " WHERE ProductID = @p1 AND (("
                                    + "eBayItemID LIKE 'WL-%' AND WLScheduleProcessedOn IS NULL"
                                + ") OR ("
                                    + "StartTime > @p2"
                                + "))"
                                ;

            // @p1 is the product ID and @p2 the current UTC time, in array slots 0 and 1.
            DbParameter[] cmdParameters = this.GetDbParameters(2);
            cmdParameters[0].Value = productID;
            cmdParameters[1].Value = currDateTime;
            DataTable dataTable = this.ExecuteSelectSQL(selectSQL, cmdParameters, dbConnection, dbTransaction, true);

            // When no row matches, SUM returns NULL. Convert.ToInt32 on DBNull throws
            // InvalidCastException, which lands in the catch.
            try
            {
                return System.Convert.ToInt32(dataTable.Rows[0][0]);
            }
            catch (System.Exception)
            {
                // Zero is returned for no matching listings, and equally for any other failure
                // while reading the value, such as a null table.
                return 0;
            }
        }

        /// <summary>
        /// Sums unsold quantity over the product's listings that have started, have not ended, and
        /// carry Active status.
        /// </summary>
        public int GetQtyActive(long productID
                , DbConnection dbConnection = null
                , DbTransaction dbTransaction = null)
        {
            // Each listing adds Quantity minus QuantitySold. For example, 10 with 4 sold plus 5
            // with 5 sold gives 6 + 0 = 6. The status is compared to the enum name written into
            // the SQL text.
            string selectSQL = "SELECT SUM(Quantity - QuantitySold) FROM " + TableNamesEnum.Listing
                                + " WHERE ProductID = @p1 AND StartTime <= @p2 AND EndTime >= @p3 AND ListingStatus = '"
                                + ListingStatusCodeType.Active.ToString() + "'"
                                ;

            // Start and end bounds are bound as two parameters, each from its own UtcNow reading.
            DbParameter[] cmdParameters = this.GetDbParameters(3);
            cmdParameters[0].Value = productID;
            cmdParameters[1].Value = System.DateTime.UtcNow;
            cmdParameters[2].Value = System.DateTime.UtcNow;
            DataTable dataTable = this.ExecuteSelectSQL(selectSQL, cmdParameters, dbConnection, dbTransaction, true);

            // A NULL sum from no matching rows makes the conversion throw, and the catch returns
            // 0.
            try
            {
                return System.Convert.ToInt32(dataTable.Rows[0][0]);
            }
            catch (System.Exception)
            {
                return 0;
            }
        }



        /// <summary>
        /// Builds a WHERE fragment for counting listings by status, optionally narrowed to one
        /// site.
        /// </summary>
        public string GetCountOfListingsWithStatusWhereClause(ListingStatusCodeType listingStatus, SiteCodeType? siteCode)
        {
            //p1: listingStatus
            //p2: siteCode (optional)
            return "ListingStatus = @p1 AND " + (siteCode.HasValue ? "Site = @p2" : "1 = 1");
        }


        /// <summary>
        /// Counts listings matching the scheduled-listing condition from
        /// GetCountOfScheduledListingsWhereClause, called with both flags true. Returns 0 when the
        /// result is null or empty.
        /// </summary>
        public int GetCountOfWLScheduledListings(DbConnection dbConnection = null
                                            , DbTransaction dbTransaction = null)
        {
            int retVal = 0;

            // The alias is placed after the table name, so the where fragment can refer to columns
            // through it.
            string tableAlias = GetTablePrefix(TableNamesEnum.Listing);
            string selectSQL = "SELECT COALESCE(COUNT(*),0) FROM "
                                   + TableNamesEnum.Listing + " " + tableAlias
                                   + " WHERE "
                                   + this.GetCountOfScheduledListingsWhereClause(true, true);

            // No parameters are supplied, so the fragment has to be complete SQL with no
            // placeholders.
            DataTable dataTable = this.ExecuteSelectSQL(selectSQL, null, dbConnection, dbTransaction, true);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                retVal = System.Convert.ToInt32(dataTable.Rows[0][0]);
            }

            return retVal;
        }


        /// <summary>
        /// Counts Listing rows with this ProductID. It runs the same count query as
        /// GetCountOfListingsForProduct and gives the same value.
        /// </summary>
        public int GetCntOfListingsUsingProduct(long productID
                                 , DbConnection dbConnection = null
                                 , DbTransaction dbTransaction = null)
        {
            int retVal = 0;
            // Uses the same count shape as above, with the product ID bound to @p1.
            string selectSQL = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.Listing 
                                + " WHERE ProductID = @p1";
            DbParameter[] cmdParameters = this.GetDbParameters(1);
            cmdParameters[0].Value = productID;

            DataTable dataTable = this.ExecuteSelectSQL(selectSQL, cmdParameters, dbConnection, dbTransaction, true);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                retVal = System.Convert.ToInt32(dataTable.Rows[0][0]);
            }
            return retVal;
        }

        /// <summary>
        /// Returns item ID, user ID and product ID for listings whose EndTime has passed but whose
        /// status is still Active, limited to sellers present in eBaySellerAccounts.
        /// </summary>
        public DataTable GetAllListingsThatAreEndedButHaveActiveStatus(long maxListingsToProcess = 250)
        {
            string tableAlias = GetTablePrefix(TableNamesEnum.Listing);
            string topStr = "";
            // The default limit gives "TOP (250)". Zero or a negative value leaves topStr empty,
            // so every match is returned.
            if (maxListingsToProcess > 0)
            {
                topStr = "TOP (" + maxListingsToProcess + ")";
            }
            // The seller filter is a subquery on eBaySellerAccounts.UserID. Listings whose seller
            // has no account row are left out even when they have ended.
            string selectSQL = "SELECT " + topStr + " eBayItemID, eBayUserID, ProductID FROM "
                                       + TableNamesEnum.Listing + " " + tableAlias + " "
                                        + Common.SharedNonUIConstantsType.WHERE + tableAlias 
                                        + ".EndTime < @p1 AND " 
                                        + tableAlias + ".ListingStatus = '"
                                       + ListingStatusCodeType.Active.ToString()
                                       + "' AND eBayUserID IN (SELECT UserID FROM " + TableNamesEnum.eBaySellerAccounts + ")";

            // The single parameter is the current UTC time, compared with EndTime.
            DbParameter[] cmdParameters = this.GetDbParameters(1);
            cmdParameters[0].Value = System.DateTime.UtcNow;

            // No connection or transaction is passed, so this query runs outside any transaction a
            // caller holds.
            DataTable dataTable = this.ExecuteSelectSQL(selectSQL, cmdParameters);
            return dataTable;
        }


        /// <summary>
        /// Sets UPC on one product row.
        /// </summary>
        private void UpdateUPCForProduct(long productID, string upc)
        {

            var updateSQL = "UPDATE " + TableNamesEnum.Products + " SET UPC = @p1 WHERE ProductID = @p2";
            DbParameter[] cmdParameters = this.GetDbParameters(2);
            cmdParameters[0].Value = upc;
            cmdParameters[1].Value = productID;
            // A failure is written to the console and not rethrown, so the caller gets no sign
            // that the update did not happen.
            try
            {
                this.ExecuteSQL(updateSQL, cmdParameters);
            }
            catch (System.Exception)
            {
                // The message includes both the UPC and the product ID, so the failed row can be
                // identified from the output.
                System.Console.WriteLine("Failed to update UPC: " + upc + " for Product ID: " + productID);
            }
        }


        /// <summary>
        /// Returns each distinct Country, PostalCode and Location combination found across all
        /// listings.
        /// </summary>
        public DataTable GetAllUniqueStorageLocations(DbConnection dbConnection = null
                                            , DbTransaction dbTransaction = null)
        {
            // DISTINCT treats NULLs as equal, so listings that share a country and have no postal
            // code collapse into one row.
            string selectSQL = "SELECT DISTINCT Country, PostalCode, Location FROM " + TableNamesEnum.Listing;

            DataTable dataTable = this.ExecuteSelectSQL(selectSQL, null, dbConnection, dbTransaction, true);
            
            // The table is renamed after Listing before it is returned.
            dataTable.TableName = TableNamesEnum.Listing.ToString();
            return dataTable;
        }




        /// <summary>
        /// Finds every listing whose Country, PostalCode and Location match the given location
        /// object and sets their StorageLocationID to its LocationID. It returns the result of
        /// saving those rows.
        /// </summary>
        public bool UpdateListingsLocationID(StorageLocationDO storageLocationDO
                                , DbConnection dbConnection = null
                                , DbTransaction dbTransaction = null)
        {

            // A null object or a blank Country returns false before any query runs.
            if (storageLocationDO == null)
                return false;

            if (string.IsNullOrWhiteSpace(storageLocationDO.Country))
                return false;

            // Country always binds to @p1. Later placeholders are numbered only for the fields
            // that are not null.
            var selectSQL = "SELECT * FROM " + TableNamesEnum.Listing + " WHERE Country = @p1";
            // cmdIndex counts parameters. Each optional field uses cmdIndex + 1 as its placeholder
            // number and then increments it.
            int cmdIndex = 1;
            if (storageLocationDO.PostalCode != null)
            {
                // For example, a non-null PostalCode with a null Location gives "Country = @p1 AND
                // PostalCode = @p2 AND Location IS NULL" and two parameters.
                selectSQL = selectSQL + " AND PostalCode = @p" + (cmdIndex + 1);
                cmdIndex++;
            }
            else
            {
                // A null postal code matches only NULL columns. An empty string is not null, so it
                // takes the equality branch and matches only '' values.
                selectSQL += " AND PostalCode IS NULL";
            }

            // Location gets @p2 when PostalCode is null and @p3 otherwise, so its number depends
            // on the step above.
            if (storageLocationDO.Location != null)
            {
                selectSQL = selectSQL + " AND Location = @p" + (cmdIndex + 1);
                cmdIndex++;
            }
            else
            {
                selectSQL += " AND Location IS NULL";
            }
            // The array size equals the final parameter count, from 1 to 3.
            var cmdParameters = this.GetDbParameters(cmdIndex);
            // Values are filled under the same null checks, in the same order as the placeholders
            // were numbered, so slot i holds @p(i+1).
            int i = 0;
            cmdParameters[i++].Value = storageLocationDO.Country;
            if (storageLocationDO.PostalCode != null)
            {
                cmdParameters[i++].Value = storageLocationDO.PostalCode;
            }
            if (storageLocationDO.Location != null)
            {
                cmdParameters[i++].Value = storageLocationDO.Location;
            }

            // Full Listing rows are fetched so they can be edited in memory and written back.
            DataTable dataTable = this.ExecuteSelectSQL(selectSQL, cmdParameters, dbConnection, dbTransaction, true);

            // Every matched listing gets the same location ID. When no rows match, nothing is
            // changed and SaveChanges receives an empty table.
            foreach (DataRow dr in dataTable.Rows)
            {
                dr["StorageLocationID"] = storageLocationDO.LocationID;
            }

            // The caller's connection and transaction are passed to the save as well, so the read
            // and the write can run in one transaction.
            return this.SaveChanges(dataTable, TableNamesEnum.Listing.ToString(), dbConnection, dbTransaction);
        }

        /// <summary>
        /// Returns the ID of an existing storage location matching the three values, or saves a new
        /// one and returns its ID. It returns 0 when creation throws.
        /// </summary>
        public long FindOrCreateStorageLocationID(string country, string postalCode, string location)
        {
            long retVal = 0;

            // Only the first matching row is used if the lookup returns more than one.
            var dataTable = this.GetStorageLocation(country, postalCode, location);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // A match returns at once, and nothing is created.
                retVal = Convert.ToInt64(dataTable.Rows[0]["LocationID"]);
                return retVal;
            }
            //create new rcd in master table and return back the newly created location ID
            try
            {
                // The new location takes the given values unchanged, including nulls.
                var storageLocation = new StorageLocationDO();
                storageLocation.Country = country;
                storageLocation.PostalCode = postalCode;
                storageLocation.Location = location;
                // For example, country "US", no postal code and location "Shelf A" give
                // "Country:US, PostalCode: , Location: Shelf A". Nulls become empty text in the
                // name only.
                storageLocation.LocationName = "Country:" + storageLocation.Country + ", PostalCode: " + (storageLocation.PostalCode != null ? storageLocation.PostalCode : "")
                                                   + ", Location: " + (storageLocation.Location != null ? storageLocation.Location : string.Empty);
                // LocationID is read from the object after this save, so the returned ID is
                // whatever value the save leaves there.
                this.SaveStorageLocation(storageLocation);
                retVal = storageLocation.LocationID;
            }
            catch (Exception)
            {

            }

            // Zero means no existing row was found and the save threw, since that exception is
            // swallowed.
            return retVal;
        }

    }


}
