/*
 * Builds the ordered catalogue of columns that a listing-template export can offer, as a list of
 * ViewColumnDO entries each tagged with its source table. Real columns are read from the schemas
 * of seven tables, fetched through GetEmptyDataTable in a fixed order. Names that appear in that
 * table's lowercase exclusion list are kept but flagged IsHidden. Computed entries follow: folder,
 * picture, custom-field, category, business-profile, item-specific and variation columns. One
 * counter runs through every section, so DisplayIndex values are gapless from zero and match each
 * entry's position in the returned list.
 */
using Main.DataObject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// The result depends only on the current schemas of the seven tables and on the product
        /// custom-field rows, not on any template data. Hidden entries are not removed: they keep
        /// their place and index, so whatever consumes this list has to check IsHidden to leave
        /// them out. The optional connection and transaction are passed unchanged to every lookup
        /// made below.
        /// </summary>
        public List<ViewColumnDO> GetListOfAvailableColumnsForExportOfListingTemplates(DbConnection dbConnection = null,
            DbTransaction dbTransaction = null)
        {
            // Entries are appended strictly in display order; the list index and DisplayIndex of
            // each entry stay equal because both advance together.
            List<ViewColumnDO> columnNamesCollection = new List<ViewColumnDO>();
            // A single variable is reused for every entry; each section assigns a fresh instance
            // before setting its fields.
            ViewColumnDO columnName = null;
            // Numbering starts at zero, so the first listing-template column gets DisplayIndex 0.
            const int DISPLAYINDEX_STARTINGVALUE = 0;
            // Shared by every section and post-incremented once per added entry, so indices never
            // repeat or skip. For example, if ListingTemplates had 120 columns they would take 0
            // to 119 and the first Products column would take 120.
            int displayIndex = DISPLAYINDEX_STARTINGVALUE;

            // A filter on ID -1 is passed with each schema lookup, and only the Columns of the
            // returned table are read here, never its rows. The variable is reassigned before each
            // later lookup, which is why it is not a constant.
            string WHERECLAUSE_FOR_RETURNING_NO_DATA = "ListingTemplateID = -1";

            // Fetches the ListingTemplates table shape; its column order decides the order of the
            // first block of entries.
            DataTable templateSchemagTable = GetEmptyDataTable(TableNamesEnum.ListingTemplates, WHERECLAUSE_FOR_RETURNING_NO_DATA,
                dbConnection, dbTransaction);
            // Exclusion names are stored lowercased so the check in the loop is case-insensitive.
            // A name that does not exist in the table simply never matches and has no effect.
            List<string> colNamesNotRequired = new List<string>();
            colNamesNotRequired.Add("FreeAddedCategory_CategoryID".ToLower());
            colNamesNotRequired.Add("ConvertedCurrentPrice".ToLower());

            colNamesNotRequired.Add("IntegratedMerchantCreditCardEnabled".ToLower());
            colNamesNotRequired.Add("ThirdPartyCheckoutIntegration".ToLower());
            colNamesNotRequired.Add("ShipToLocations".ToLower());
            colNamesNotRequired.Add("ExcludeShipToLocations".ToLower());
            colNamesNotRequired.Add("ApplicationData".ToLower());
            colNamesNotRequired.Add("ItemPolicyViolation_PolicyID".ToLower());
            colNamesNotRequired.Add("ItemPolicyViolation_PolicyText".ToLower());
            colNamesNotRequired.Add("ListingCheckoutRedirectPreference_ProStoresStoreName".ToLower());
            colNamesNotRequired.Add("ListingCheckoutRedirectPreference_SellerThirdPartyUsername".ToLower());
            colNamesNotRequired.Add("ListingEnhancement".ToLower());
            colNamesNotRequired.Add("ListingSubtype2".ToLower());
            colNamesNotRequired.Add("GalleryURL".ToLower());
            colNamesNotRequired.Add("PictureDetails_GalleryErrorInfo".ToLower());
            colNamesNotRequired.Add("PictureDetails_GalleryStatus".ToLower());
            colNamesNotRequired.Add("ViewItemURL".ToLower());
            colNamesNotRequired.Add("FeeXML".ToLower());
            colNamesNotRequired.Add("IsFlagged".ToLower());
            colNamesNotRequired.Add("CFNamesAndValues".ToLower());
            colNamesNotRequired.Add("DateLastModifiedByWL".ToLower());
            colNamesNotRequired.Add("ApplyShippingDiscount".ToLower());
            colNamesNotRequired.Add("AutoPay".ToLower());
            colNamesNotRequired.Add("BuyerResponsibleForShipping".ToLower());
            colNamesNotRequired.Add("CategoryBasedAttributesPrefill".ToLower());
            colNamesNotRequired.Add("CategoryMappingAllowed".ToLower());
            colNamesNotRequired.Add("DisableBuyerRequirements".ToLower());
            colNamesNotRequired.Add("GetItFast".ToLower());
            colNamesNotRequired.Add("ListingDesigner_OptimalPictureSize".ToLower());
            colNamesNotRequired.Add("DispatchTimeMax".ToLower());
            colNamesNotRequired.Add("PaymentMethods".ToLower());
            colNamesNotRequired.Add("PayPalEmailAddress".ToLower());
            colNamesNotRequired.Add("GalleryDuration".ToLower());
            colNamesNotRequired.Add("GalleryType".ToLower());
            colNamesNotRequired.Add("BTListingID".ToLower());
            colNamesNotRequired.Add("RelistFromeBayItemID".ToLower());
            colNamesNotRequired.Add("OutOfStock".ToLower());
            colNamesNotRequired.Add("FolderID".ToLower());
            colNamesNotRequired.Add("Country".ToLower());
            colNamesNotRequired.Add("Location".ToLower());
            colNamesNotRequired.Add("PostalCode".ToLower());
            colNamesNotRequired.Add("SelectedValuesForEachVariationName".ToLower());
            colNamesNotRequired.Add("VATDetails_BusinessSeller".ToLower());
            colNamesNotRequired.Add("VATDetails_RestrictedToBusiness".ToLower());

            // Walks the columns in the order the DataTable holds them, creating one entry per
            // column whether or not it is excluded.
            foreach (DataColumn column in templateSchemagTable.Columns)
            {
                columnName = new ViewColumnDO();
                columnName.TableName = TableNamesEnum.ListingTemplates;
                columnName.ColumnName = column.ColumnName;
                // Post-increment hands out the current value and then advances it, so this entry
                // gets the next free index.
                columnName.DisplayIndex = displayIndex++;
                // The entry is added before the exclusion check, so a hidden column still occupies
                // a slot and consumes a display index.
                columnNamesCollection.Add(columnName);

                var columnNameL = column.ColumnName.ToLower();
                // Both sides are lowercased, so a schema column named GalleryURL becomes
                // galleryurl and matches the stored galleryurl entry.
                if (colNamesNotRequired.Contains(columnNameL.ToLower()))
                {
                    columnName.IsHidden = true;
                }
            }

            #region Columns of related tables

            // Same schema-only pattern for Products, filtered on ProductID instead of
            // ListingTemplateID.
            WHERECLAUSE_FOR_RETURNING_NO_DATA = "ProductID = -1";
            DataTable productEmptyTable = GetEmptyDataTable(TableNamesEnum.Products, WHERECLAUSE_FOR_RETURNING_NO_DATA,
                dbConnection, dbTransaction);
            // Several names here, such as Title, FolderID and CFNamesAndValues, also appear in
            // other tables' lists. Each list is checked only against its own table, and TableName
            // keeps same-named columns from different tables apart in the result.
            List<string> productColsNotRequired = new List<string>();

            productColsNotRequired.Add("ProductID".ToLower());
            productColsNotRequired.Add("Title".ToLower());
            productColsNotRequired.Add("CFNamesAndValues".ToLower());
            productColsNotRequired.Add("ConsignorID".ToLower());
            productColsNotRequired.Add("ConsignorPolicyID".ToLower());
            productColsNotRequired.Add("FolderID".ToLower());
            productColsNotRequired.Add("MergedIntoProductID".ToLower());
            productColsNotRequired.Add("RevisedFromProductID".ToLower());
            productColsNotRequired.Add("RevisedIntoProductID".ToLower());
            productColsNotRequired.Add("TotalQtyInwards".ToLower());
            productColsNotRequired.Add("TotalQtySold".ToLower());
            productColsNotRequired.Add("TotalQtySoldAndShipped".ToLower());
            productColsNotRequired.Add("TotalQtyShippedReturned".ToLower());
            productColsNotRequired.Add("TotalQtyInStock".ToLower());
            productColsNotRequired.Add("TotalQtyScheduled".ToLower());
            productColsNotRequired.Add("TotalQtyActive".ToLower());
            productColsNotRequired.Add("TotalQtyToShip".ToLower());
            productColsNotRequired.Add("TotalQtyAvailableToList".ToLower());
            productColsNotRequired.Add("NumListings".ToLower());
            productColsNotRequired.Add("InventoryCountsUpdatedOn".ToLower());
            productColsNotRequired.Add("CISNameValueGroupID".ToLower());
            productColsNotRequired.Add("eBayProductReferenceID".ToLower());
            productColsNotRequired.Add("eBayProductID".ToLower());
            productColsNotRequired.Add("eBayProductDetailsURL".ToLower());
            productColsNotRequired.Add("OpeningQty".ToLower());
            productColsNotRequired.Add("InventoryID".ToLower());
            productColsNotRequired.Add("IsObsolete".ToLower());
            productColsNotRequired.Add("TrackInventory".ToLower());

            // Numbering continues from where the listing-template block stopped; the counter is
            // never reset between tables.
            foreach (DataColumn column in productEmptyTable.Columns)
            {
                columnName = new ViewColumnDO();
                columnName.TableName = TableNamesEnum.Products;
                columnName.ColumnName = column.ColumnName;
                columnName.DisplayIndex = displayIndex++;
                columnNamesCollection.Add(columnName);

                var columnNameL = column.ColumnName.ToLower();
                if (productColsNotRequired.Contains(columnNameL.ToLower()))
                {
                    columnName.IsHidden = true;
                }
            }

            // AdTemplates is keyed by TemplateID, so the filter names that column.
            WHERECLAUSE_FOR_RETURNING_NO_DATA = "TemplateID = -1";
            DataTable adTemplateEmptyTable = GetEmptyDataTable(TableNamesEnum.AdTemplates,
                WHERECLAUSE_FOR_RETURNING_NO_DATA,
                dbConnection, dbTransaction);
            // Only the identifiers and Title are hidden; every other ad-template column remains
            // visible.
            List<string> adtempColsNotRequired = new List<string>();

            adtempColsNotRequired.Add("TemplateID".ToLower());
            adtempColsNotRequired.Add("BTTemplateID".ToLower());
            adtempColsNotRequired.Add("Title".ToLower());

            foreach (DataColumn column in adTemplateEmptyTable.Columns)
            {
                columnName = new ViewColumnDO();
                columnName.TableName = TableNamesEnum.AdTemplates;
                columnName.ColumnName = column.ColumnName;
                columnName.DisplayIndex = displayIndex++;
                columnNamesCollection.Add(columnName);

                var columnNameL = column.ColumnName.ToLower();
                if (adtempColsNotRequired.Contains(columnNameL.ToLower()))
                {
                    columnName.IsHidden = true;
                }
            }
            // A computed entry with no schema column behind it, placed directly after the
            // ad-template columns and tagged AdTemplates. IsHidden is not set here, unlike in the
            // schema loops.
            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.AdTemplates;
            columnName.ColumnName = "Description Template Title";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            // ProductsDescription is filtered on ProductID, the same key column as Products.
            WHERECLAUSE_FOR_RETURNING_NO_DATA = "ProductID = -1";
            DataTable descriptionEmptyTable = GetEmptyDataTable(TableNamesEnum.ProductsDescription,
                WHERECLAUSE_FOR_RETURNING_NO_DATA,
                dbConnection, dbTransaction);
            List<string> proddescColsNotRequired = new List<string>();

            // Only the key column is hidden; all other description columns remain visible.
            proddescColsNotRequired.Add("ProductID".ToLower());

            foreach (DataColumn column in descriptionEmptyTable.Columns)
            {
                columnName = new ViewColumnDO();
                columnName.TableName = TableNamesEnum.ProductsDescription;
                columnName.ColumnName = column.ColumnName;
                columnName.DisplayIndex = displayIndex++;
                columnNamesCollection.Add(columnName);

                var columnNameL = column.ColumnName.ToLower();
                if (proddescColsNotRequired.Contains(columnNameL.ToLower()))
                {
                    columnName.IsHidden = true;
                }
            }

            // Consignors is filtered on its own ConsignorID key.
            WHERECLAUSE_FOR_RETURNING_NO_DATA = "ConsignorID = -1";
            DataTable consignorsEmptyTable = GetEmptyDataTable(TableNamesEnum.Consignors,
                WHERECLAUSE_FOR_RETURNING_NO_DATA,
                dbConnection, dbTransaction);
            // Identifier, address, phone, email, web, notes and custom-field columns are hidden,
            // so the consignor columns left visible are those not named here.
            List<string> consignorColsNotRequired = new List<string>();

            consignorColsNotRequired.Add("ConsignorID".ToLower());
            consignorColsNotRequired.Add("AddressLine1".ToLower());
            consignorColsNotRequired.Add("AddressLine2".ToLower());
            consignorColsNotRequired.Add("AddressLine3".ToLower());
            consignorColsNotRequired.Add("City".ToLower());
            consignorColsNotRequired.Add("State".ToLower());
            consignorColsNotRequired.Add("ZipCode".ToLower());
            consignorColsNotRequired.Add("Country".ToLower());
            consignorColsNotRequired.Add("Tel01".ToLower());
            consignorColsNotRequired.Add("Tel02".ToLower());
            consignorColsNotRequired.Add("Email01".ToLower());
            consignorColsNotRequired.Add("Email02".ToLower());
            consignorColsNotRequired.Add("WebPage".ToLower());
            consignorColsNotRequired.Add("BTConsignorID".ToLower());
            consignorColsNotRequired.Add("Notes".ToLower());
            consignorColsNotRequired.Add("CFNamesAndValues".ToLower());

            foreach (DataColumn column in consignorsEmptyTable.Columns)
            {
                columnName = new ViewColumnDO();
                columnName.TableName = TableNamesEnum.Consignors;
                columnName.ColumnName = column.ColumnName;
                columnName.DisplayIndex = displayIndex++;
                columnNamesCollection.Add(columnName);

                var columnNameL = column.ColumnName.ToLower();
                if (consignorColsNotRequired.Contains(columnNameL.ToLower()))
                {
                    columnName.IsHidden = true;
                }
            }

            // ConsignorPolicies is filtered on ConsignorPolicyID.
            WHERECLAUSE_FOR_RETURNING_NO_DATA = "ConsignorPolicyID = -1";
            DataTable consignorPoliciesEmptyTable = GetEmptyDataTable(TableNamesEnum.ConsignorPolicies,
                WHERECLAUSE_FOR_RETURNING_NO_DATA,
                dbConnection, dbTransaction);
            // The key and the two date-stamp columns are hidden.
            List<string> consignorPoliciesColsNotRequired = new List<string>();
            consignorPoliciesColsNotRequired.Add("ConsignorPolicyID".ToLower());
            consignorPoliciesColsNotRequired.Add("DateCreated".ToLower());
            consignorPoliciesColsNotRequired.Add("DateLastUpdated".ToLower());

            foreach (DataColumn column in consignorPoliciesEmptyTable.Columns)
            {
                columnName = new ViewColumnDO();
                columnName.TableName = TableNamesEnum.ConsignorPolicies;
                columnName.ColumnName = column.ColumnName;
                columnName.DisplayIndex = displayIndex++;
                columnNamesCollection.Add(columnName);

                var columnNameL = column.ColumnName.ToLower();
                if (consignorPoliciesColsNotRequired.Contains(columnNameL.ToLower()))
                {
                    columnName.IsHidden = true;
                }
            }

            // StorageLocations is keyed by LocationID, so the filter names that column.
            WHERECLAUSE_FOR_RETURNING_NO_DATA = "LocationID = -1";
            DataTable storageLocationsEmptyTable = GetEmptyDataTable(TableNamesEnum.StorageLocations,
                WHERECLAUSE_FOR_RETURNING_NO_DATA,
                dbConnection, dbTransaction);
            // Both LocationID and LocationName are hidden; any other storage-location columns stay
            // visible.
            List<string> storageColsNotRequired = new List<string>();
            storageColsNotRequired.Add("LocationID".ToLower());
            storageColsNotRequired.Add("LocationName".ToLower());
            foreach (DataColumn column in storageLocationsEmptyTable.Columns)
            {
                columnName = new ViewColumnDO();
                columnName.TableName = TableNamesEnum.StorageLocations;
                columnName.ColumnName = column.ColumnName;
                columnName.DisplayIndex = displayIndex++;
                columnNamesCollection.Add(columnName);

                var columnNameL = column.ColumnName.ToLower();
                if (storageColsNotRequired.Contains(columnNameL.ToLower()))
                {
                    columnName.IsHidden = true;
                }
            }

            // Three computed folder entries tagged Folders. They are the only entries in this
            // method that set IsEditableInGrid to false.
            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.Folders;
            columnName.ColumnName = "Folder IDs";
            columnName.DisplayIndex = displayIndex++;
            columnName.IsEditableInGrid = false;
            columnNamesCollection.Add(columnName);

            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.Folders;
            columnName.ColumnName = "Folder Names";
            columnName.DisplayIndex = displayIndex++;
            columnName.IsEditableInGrid = false;
            columnNamesCollection.Add(columnName);

            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.Folders;
            columnName.ColumnName = "Folder Paths";
            columnName.DisplayIndex = displayIndex++;
            columnName.IsEditableInGrid = false;
            columnNamesCollection.Add(columnName);

            // Adds twelve location slots. The zero-based counter i is shifted by one, so the names
            // run from Picture Loc1 to Picture Loc12.
            for (int i = 0; i < 12; i++)
            {
                columnName = new ViewColumnDO();
                columnName.TableName = TableNamesEnum.Pictures;
                columnName.ColumnName = "Picture Loc" + (i + 1);
                columnName.DisplayIndex = displayIndex++;
                columnNamesCollection.Add(columnName);
            }

            // All twelve URL slots come after all twelve location slots rather than interleaved.
            // If Picture Loc1 got index k, Picture Loc12 got k+11 and Picture URL1 gets k+12.
            for (int i = 0; i < 12; i++)
            {
                columnName = new ViewColumnDO();
                columnName.TableName = TableNamesEnum.Pictures;
                columnName.ColumnName = "Picture URL" + (i + 1);
                columnName.DisplayIndex = displayIndex++;
                columnNamesCollection.Add(columnName);
            }

            // The name slots close the picture block, which therefore adds 36 entries in total:
            // Loc, then URL, then Name, each numbered 1 to 12.
            for (int i = 0; i < 12; i++)
            {
                columnName = new ViewColumnDO();
                columnName.TableName = TableNamesEnum.Pictures;
                columnName.ColumnName = "Picture Name" + (i + 1);
                columnName.DisplayIndex = displayIndex++;
                columnNamesCollection.Add(columnName);
            }

            // Reads the custom fields defined for products; each row becomes one entry, so the
            // length of the result varies with how many are defined.
            DataTable cfNamesTable = GetAllCustomFieldsOfType(CustomFieldTypeEnum.Products, dbConnection, dbTransaction);
            // A null or empty table adds nothing, and numbering continues unchanged into the
            // category entries below.
            if (cfNamesTable != null && cfNamesTable.Rows.Count > 0)
            {
                foreach (DataRow dr in cfNamesTable.Rows)
                {
                    columnName = new ViewColumnDO();
                    columnName.TableName = TableNamesEnum.CustomFields;
                    // The as cast yields null when the CFName value is not a string, for example a
                    // database null, so such an entry gets a null ColumnName.
                    columnName.ColumnName = dr["CFName"] as string;
                    columnName.DisplayIndex = displayIndex++;
                    columnNamesCollection.Add(columnName);
                }
            }

            // Primary and secondary category names are computed entries tagged eBayCategories
            // rather than ListingTemplates columns.
            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.eBayCategories;
            columnName.ColumnName = "PrimaryCategoryName";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.eBayCategories;
            columnName.ColumnName = "SecondaryCategoryName";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            // Store category names are tagged StoreCategories, in order: category 1, then category
            // 2.
            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.StoreCategories;
            columnName.ColumnName = "StoreCategory1Name";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.StoreCategories;
            columnName.ColumnName = "StoreCategory2Name";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            // The payment, shipping and return profile names are each tagged with their own
            // profile table, one entry apiece.
            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.eBayPaymentProfiles;
            columnName.ColumnName = "Payment Profile Name";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.eBayShippingProfiles;
            columnName.ColumnName = "Shipping Profile Name";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.eBayReturnPolicyProfiles;
            columnName.ColumnName = "Return Profile Name";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            // Item specifics are offered as a single combined column, not one column per specific.
            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.ListingTemplateItemSpecifics;
            columnName.ColumnName = "Item Specifics";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            // Six variation entries follow in fixed order: ID, price, quantity, quantity sold, SKU
            // and specifics, all tagged ListingTemplateVariations.
            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.ListingTemplateVariations;
            columnName.ColumnName = "Variation ID";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.ListingTemplateVariations;
            columnName.ColumnName = "Variation Price";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.ListingTemplateVariations;
            columnName.ColumnName = "Variation Quantity";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.ListingTemplateVariations;
            columnName.ColumnName = "Variation Quantity Sold";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.ListingTemplateVariations;
            columnName.ColumnName = "Variation SKU";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.ListingTemplateVariations;
            columnName.ColumnName = "Variation Specifics";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            // The three variation-picture entries close the list, tagged
            // ListingTemplateVariationPictures; their names are used exactly as written.
            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.ListingTemplateVariationPictures;
            columnName.ColumnName = "Variation Picture Locs";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.ListingTemplateVariationPictures;
            columnName.ColumnName = "Variation Picture URLs";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);

            columnName = new ViewColumnDO();
            columnName.TableName = TableNamesEnum.ListingTemplateVariationPictures;
            columnName.ColumnName = "Variation Picture Name";
            columnName.DisplayIndex = displayIndex++;
            columnNamesCollection.Add(columnName);
            #endregion

            // The count is the seven schema column counts plus the fixed computed entries plus one
            // per product custom field. The last entry's DisplayIndex is one less than that count.
            return columnNamesCollection;
        }
    }
}
