/*
 * Builds the ordered column catalogues that a listing grid and a product export offer to the user,
 * as lists of ViewColumnDO entries. Each method reads the column set of several tables through
 * GetEmptyDataTable and wraps every column in an entry tagged with its table. It numbers the
 * entries with one running DisplayIndex and flags them as hidden or read-only by matching
 * lowercased names against hard-coded lists. It then appends fixed entries that no table schema
 * supplies, and one entry per custom-field row. The optional connection and transaction are passed
 * unchanged to every fetch, so a caller can run all reads on one connection and transaction. The
 * two methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Main.DataObject;
using Main.Helper;
using Main.ViewModel;

namespace Main.DatabaseManager
{
    /// <summary>
    /// ملاحظة: من المهم أن يتم اإقتصار عمل هذا التصنيف على قواعد بيانات سيرفر مايكروسوفت فقط
    /// </summary>
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// يقوم كائن الإدارة بإرجاع قائمة بجميع الأعمدة المتاحة للعرض في جدول الإعلانات
        /// </summary>
        public List<ViewColumnDO> GetListOfAvailableColumnsForListingView(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Entries are appended in this order: Listing schema columns, nine fixed listing
            // entries, Products schema columns, three dimension entries, two thumbnail entries and
            // twelve picture-location entries, ListingRules schema columns, then custom fields.
            // Reordering these blocks reorders the DisplayIndex values the caller receives.
            List<ViewColumnDO> modelCollection = new List<ViewColumnDO>();
            // One scratch reference is reused throughout. Every block assigns a fresh ViewColumnDO
            // before setting properties, so entries already in the list are never overwritten.
            ViewColumnDO model = null;
            // A single counter runs across every table, not per table. For example, if the Listing
            // table has 40 columns they get indexes 0 to 39, and InternationalSiteVisibilityNA
            // then gets 40.
            int displayIndex = 0;

            // The clause goes to GetEmptyDataTable along with the table. This method reads only
            // the returned table's Columns collection and never its rows.
            string whereClause = "ListingID = -1";
            // The order of dtListing.Columns decides the order, and therefore the DisplayIndex, of
            // the listing entries below.
            DataTable dtListing = GetEmptyDataTable(TableNamesEnum.Listing, whereClause, dbConnection, dbTransaction);
            string listingPrefix = GetTablePrefix(TableNamesEnum.Listing);

            // Every name is stored lowercased and compared with the lowercased schema column name,
            // so matching ignores case in both lists. For instance, "PayPalEmailAddress" here and
            // "PaypalEmailAddress" in the read-only list both become "paypalemailaddress" and
            // match the same column.
            List<string> tableColumnNamesOfHideByDefault = new List<string>();
            tableColumnNamesOfHideByDefault.Add("ApplicationData".ToLower());
            tableColumnNamesOfHideByDefault.Add("ApplyShippingDiscount".ToLower());
            tableColumnNamesOfHideByDefault.Add("AutoPay".ToLower());
            tableColumnNamesOfHideByDefault.Add("BTListingID".ToLower());
            tableColumnNamesOfHideByDefault.Add("BuyerResponsibleForShipping".ToLower());
            tableColumnNamesOfHideByDefault.Add("CategoryBasedAttributesPrefill".ToLower());
            tableColumnNamesOfHideByDefault.Add("CategoryMappingAllowed".ToLower());
            tableColumnNamesOfHideByDefault.Add("CFNamesAndValues".ToLower());
            tableColumnNamesOfHideByDefault.Add("ConvertedCurrentPrice".ToLower());
            tableColumnNamesOfHideByDefault.Add("DateLastModifiedByWL".ToLower());
            tableColumnNamesOfHideByDefault.Add("DisableBuyerRequirements".ToLower());
            tableColumnNamesOfHideByDefault.Add("DispatchTimeMax".ToLower());
            tableColumnNamesOfHideByDefault.Add("eBayNotes".ToLower());
            tableColumnNamesOfHideByDefault.Add("ExcludeShipToLocations".ToLower());
            tableColumnNamesOfHideByDefault.Add("FeeXML".ToLower());
            tableColumnNamesOfHideByDefault.Add("FolderID".ToLower());
            tableColumnNamesOfHideByDefault.Add("FreeAddedCategory_CategoryID".ToLower());
            tableColumnNamesOfHideByDefault.Add("GalleryDuration".ToLower());
            tableColumnNamesOfHideByDefault.Add("GalleryType".ToLower());
            tableColumnNamesOfHideByDefault.Add("GalleryURL".ToLower());
            tableColumnNamesOfHideByDefault.Add("GetItFast".ToLower());
            tableColumnNamesOfHideByDefault.Add("IntegratedMerchantCreditCardEnabled".ToLower());
            tableColumnNamesOfHideByDefault.Add("IsFlagged".ToLower());
            tableColumnNamesOfHideByDefault.Add("ItemPolicyViolation_PolicyID".ToLower());
            tableColumnNamesOfHideByDefault.Add("ItemPolicyViolation_PolicyText".ToLower());
            tableColumnNamesOfHideByDefault.Add("ListingCheckoutRedirectPreference_ProStoresStoreName".ToLower());
            tableColumnNamesOfHideByDefault.Add("ListingCheckoutRedirectPreference_SellerThirdPartyUsername".ToLower());
            tableColumnNamesOfHideByDefault.Add("ListingDesigner_LayoutID".ToLower());
            tableColumnNamesOfHideByDefault.Add("ListingDesigner_ThemeID".ToLower());
            tableColumnNamesOfHideByDefault.Add("ListingDesigner_OptimalPictureSize".ToLower());
            tableColumnNamesOfHideByDefault.Add("ListingEnhancement".ToLower());
            tableColumnNamesOfHideByDefault.Add("ListingSubtype2".ToLower());
            tableColumnNamesOfHideByDefault.Add("OutOfStock".ToLower());
            tableColumnNamesOfHideByDefault.Add("PaymentMethods".ToLower());
            tableColumnNamesOfHideByDefault.Add("PayPalEmailAddress".ToLower());
            tableColumnNamesOfHideByDefault.Add("ProductID".ToLower());
            tableColumnNamesOfHideByDefault.Add("RelistFromeBayItemID".ToLower());
            tableColumnNamesOfHideByDefault.Add("ShipToLocations".ToLower());
            tableColumnNamesOfHideByDefault.Add("ThirdPartyCheckoutIntegration".ToLower());
            tableColumnNamesOfHideByDefault.Add("ViewItemURL".ToLower());
            tableColumnNamesOfHideByDefault.Add("VATDetails_BusinessSeller".ToLower());
            tableColumnNamesOfHideByDefault.Add("VATDetails_RestrictedToBusiness".ToLower());
            tableColumnNamesOfHideByDefault.Add("VATDetails_VATID".ToLower());
            tableColumnNamesOfHideByDefault.Add("VATDetails_VATSite".ToLower());
            tableColumnNamesOfHideByDefault.Add("MadeForOutletComparisonPrice".ToLower());
            tableColumnNamesOfHideByDefault.Add("MinimumAdvertisedPrice".ToLower());
            tableColumnNamesOfHideByDefault.Add("MinimumAdvertisedPriceExposure".ToLower());
            tableColumnNamesOfHideByDefault.Add("OriginalRetailPrice".ToLower());
            tableColumnNamesOfHideByDefault.Add("PricingTreatment".ToLower());
            tableColumnNamesOfHideByDefault.Add("SoldOffeBay".ToLower());
            tableColumnNamesOfHideByDefault.Add("SoldOneBay".ToLower());
            tableColumnNamesOfHideByDefault.Add("SelectedValuesForEachVariationName".ToLower());
            tableColumnNamesOfHideByDefault.Add("Storefront_StoreURL".ToLower());
            tableColumnNamesOfHideByDefault.Add("PaymentProfileID".ToLower());
            tableColumnNamesOfHideByDefault.Add("ShippingProfileID".ToLower());
            tableColumnNamesOfHideByDefault.Add("ReturnProfileID".ToLower());
            tableColumnNamesOfHideByDefault.Add("Storefront_StoreCategoryID".ToLower());
            tableColumnNamesOfHideByDefault.Add("Storefront_StoreCategory2ID".ToLower());

            // This list is consulted only when a name is not in the hidden list, because of the
            // else-if below. ApplicationData, which appears in both lists, therefore has only
            // IsHidden set here. The same list object is cleared and refilled later for the
            // Products and ListingRules tables.
            List<string> readOnlyColumns = new List<string>();
            readOnlyColumns.Add("AdminEnded".ToLower());
            readOnlyColumns.Add("Adult".ToLower());
            readOnlyColumns.Add("ApplicationData".ToLower());
            readOnlyColumns.Add("ApplyShippingDiscount".ToLower());
            readOnlyColumns.Add("AutoPay".ToLower());
            readOnlyColumns.Add("BestOfferCount".ToLower());
            readOnlyColumns.Add("BestOfferStatus".ToLower());
            readOnlyColumns.Add("BidCount".ToLower());
            readOnlyColumns.Add("BTListingID".ToLower());
            readOnlyColumns.Add("BuyerResponsibleForShipping".ToLower());
            readOnlyColumns.Add("CategoryBasedAttributesPrefill".ToLower());
            readOnlyColumns.Add("CategoryMappingAllowed".ToLower());
            readOnlyColumns.Add("CFNamesAndValues".ToLower());
            readOnlyColumns.Add("CharityID".ToLower());
            readOnlyColumns.Add("ConditionDisplayName".ToLower());
            readOnlyColumns.Add("ConvertedCurrentPrice".ToLower());
            readOnlyColumns.Add("Country".ToLower());
            readOnlyColumns.Add("CurrentPrice".ToLower());
            readOnlyColumns.Add("DateCreated".ToLower());
            readOnlyColumns.Add("DateLastModifiedByWL".ToLower());
            readOnlyColumns.Add("DateLastRefreshed".ToLower());
            readOnlyColumns.Add("DisableBuyerRequirements".ToLower());
            readOnlyColumns.Add("DispatchTimeMax".ToLower());
            readOnlyColumns.Add("eBayItemID".ToLower());
            readOnlyColumns.Add("eBayNotes".ToLower());
            readOnlyColumns.Add("EndTime".ToLower());
            readOnlyColumns.Add("ExcludeShipToLocations".ToLower());
            readOnlyColumns.Add("FeeXML".ToLower());
            readOnlyColumns.Add("FolderID".ToLower());
            readOnlyColumns.Add("FreeAddedCategory_CategoryID".ToLower());
            readOnlyColumns.Add("GalleryDuration".ToLower());
            readOnlyColumns.Add("GalleryType".ToLower());
            readOnlyColumns.Add("GalleryURL".ToLower());
            readOnlyColumns.Add("GetItFast".ToLower());
            readOnlyColumns.Add("GiftIcon".ToLower());
            readOnlyColumns.Add("HasPublicMessages".ToLower());
            readOnlyColumns.Add("HasReservePrice".ToLower());
            readOnlyColumns.Add("HasUnansweredQuestions".ToLower());
            readOnlyColumns.Add("HideFromSearch".ToLower());
            readOnlyColumns.Add("HitCount".ToLower());
            readOnlyColumns.Add("IntegratedMerchantCreditCardEnabled".ToLower());
            readOnlyColumns.Add("IsFlagged".ToLower());
            readOnlyColumns.Add("ItemPolicyViolation_PolicyID".ToLower());
            readOnlyColumns.Add("ItemPolicyViolation_PolicyText".ToLower());
            readOnlyColumns.Add("LeadCount".ToLower());
            readOnlyColumns.Add("ListingCheckoutRedirectPreference_ProStoresStoreName".ToLower());
            readOnlyColumns.Add("ListingCheckoutRedirectPreference_SellerThirdPartyUsername".ToLower());
            readOnlyColumns.Add("ListingDesigner_LayoutID".ToLower());
            readOnlyColumns.Add("ListingDesigner_OptimalPictureSize".ToLower());
            readOnlyColumns.Add("ListingEnhancement".ToLower());
            readOnlyColumns.Add("ListingID".ToLower());
            readOnlyColumns.Add("ListingStatus".ToLower());
            readOnlyColumns.Add("ListingSubtype2".ToLower());
            readOnlyColumns.Add("Location".ToLower());
            readOnlyColumns.Add("MaxBid".ToLower());
            readOnlyColumns.Add("MinimumToBid".ToLower());
            readOnlyColumns.Add("OriginalPrice".ToLower());
            readOnlyColumns.Add("OutOfStock".ToLower());
            readOnlyColumns.Add("PaymentMethods".ToLower());
            readOnlyColumns.Add("PaypalEmailAddress".ToLower());
            readOnlyColumns.Add("PayPerLeadEnabled".ToLower());
            readOnlyColumns.Add("PhotoDisplay".ToLower());
            readOnlyColumns.Add("PictureDetails_GalleryErrorInfo".ToLower());
            readOnlyColumns.Add("PictureDetails_GalleryStatus".ToLower());
            readOnlyColumns.Add("PictureSource".ToLower());
            readOnlyColumns.Add("PictureVariationSpecificName".ToLower());
            readOnlyColumns.Add("PostalCode".ToLower());
            readOnlyColumns.Add("PrimaryCategoryID".ToLower());
            readOnlyColumns.Add("ProductID".ToLower());
            readOnlyColumns.Add("Quantity".ToLower());
            readOnlyColumns.Add("QuantitySold".ToLower());
            readOnlyColumns.Add("ReasonHideFromSearch".ToLower());
            readOnlyColumns.Add("RelistedItemID".ToLower());
            readOnlyColumns.Add("RelistFromeBayItemID".ToLower());
            readOnlyColumns.Add("ReserveMet".ToLower());
            readOnlyColumns.Add("SecondaryCategory_CategoryID".ToLower());
            readOnlyColumns.Add("SecondChanceEligible".ToLower());
            readOnlyColumns.Add("SecondChanceOriginalItemID".ToLower());
            readOnlyColumns.Add("SentToFacebook".ToLower());
            readOnlyColumns.Add("SentToTwitter".ToLower());
            readOnlyColumns.Add("ShipToLocations".ToLower());
            readOnlyColumns.Add("StartTime".ToLower());
            readOnlyColumns.Add("Storefront_StoreURL".ToLower());
            readOnlyColumns.Add("ThirdPartyCheckoutIntegration".ToLower());
            readOnlyColumns.Add("TotaleBayFees".ToLower());
            readOnlyColumns.Add("TotalQuestionCount".ToLower());
            readOnlyColumns.Add("ViewItemURL".ToLower());
            readOnlyColumns.Add("WatchCount".ToLower());
            readOnlyColumns.Add("WLScheduleProcessedOn".ToLower());
            readOnlyColumns.Add("WLSchedulingError".ToLower());

            // Each schema column of the Listing table yields exactly one entry, whether or not it
            // is hidden.
            foreach (DataColumn dtListingColumn in dtListing.Columns)
            {
                model = new ViewColumnDO();
                model.TableName = TableNamesEnum.Listing;
                model.ColumnName = dtListingColumn.ColumnName;
                // The post-increment hands out the current value and then advances it, so no two
                // entries ever share an index.
                model.DisplayIndex = displayIndex++;
                // The entry is added before its flags are set. Because the list holds the same
                // reference, the flag assignments that follow still show in the returned list.
                modelCollection.Add(model);

                string columnName = dtListingColumn.ColumnName;

                // The hidden test wins: a name in both lists gets IsHidden = true and skips the
                // read-only branch.
                if (tableColumnNamesOfHideByDefault.Contains(columnName.ToLower()))
                {
                    model.IsHidden = true;
                }
                else if (readOnlyColumns.Contains(columnName.ToLower()))
                {
                    // A column found in neither list gets no flag assignment here and keeps
                    // whatever ViewColumnDO starts with.
                    model.IsEditableInGrid = false;
                }
            }

            // The entries from here to the Products block do not come from the table schema but
            // are still tagged as Listing. Three of them also get a ColumnTitle for display; the
            // two folder entries carry no title.
            model = new ViewColumnDO();
            model.TableName = TableNamesEnum.Listing;
            model.ColumnName = "InternationalSiteVisibilityNA";
            model.ColumnTitle = "International Site Visibility - North America";
            model.DisplayIndex = displayIndex++;
            modelCollection.Add(model);

            model = new ViewColumnDO();
            model.TableName = TableNamesEnum.Listing;
            model.ColumnName = "InternationalSiteVisibilityUK";
            model.ColumnTitle = "International Site Visibility - UK";
            model.DisplayIndex = displayIndex++;
            modelCollection.Add(model);

            model = new ViewColumnDO();
            model.TableName = TableNamesEnum.Listing;
            model.ColumnName = "InternationalSiteVisibilityAU";
            model.ColumnTitle = "International Site Visibility - AU";
            model.DisplayIndex = displayIndex++;
            modelCollection.Add(model);

            // Both folder entries use names with spaces and are explicitly marked not editable in
            // the grid.
            model = new ViewColumnDO();
            model.TableName = TableNamesEnum.Listing;
            model.ColumnName = "Folder IDs";
            model.DisplayIndex = displayIndex++;
            model.IsEditableInGrid = false;
            modelCollection.Add(model);

            model = new ViewColumnDO();
            model.TableName = TableNamesEnum.Listing;
            model.ColumnName = "Folder Names";
            model.DisplayIndex = displayIndex++;
            model.IsEditableInGrid = false;
            modelCollection.Add(model);

            // The ColumnName is a composite identifier taken as written, and the readable label
            // comes from ColumnTitle.
            model = new ViewColumnDO();
            model.TableName = TableNamesEnum.Listing;
            model.ColumnName = "SiteIDAndListingDesignerThemeID";
            model.ColumnTitle = "Theme";
            model.DisplayIndex = displayIndex++;
            modelCollection.Add(model);

            // The primary and secondary store-category entries differ only in the name suffix and
            // title, and they take consecutive indexes.
            model = new ViewColumnDO();
            model.TableName = TableNamesEnum.Listing;
            model.ColumnName = "eBayUserIDAndStorefront_StoreCategoryID";
            model.ColumnTitle = "Store Category (Primary)";
            model.DisplayIndex = displayIndex++;
            modelCollection.Add(model);

            model = new ViewColumnDO();
            model.TableName = TableNamesEnum.Listing;
            model.ColumnName = "eBayUserIDAndStorefront_StoreCategory2ID";
            model.ColumnTitle = "Store Category (Secondary)";
            model.DisplayIndex = displayIndex++;
            modelCollection.Add(model);

            // The whereClause variable is reused with a new condition for the Products fetch; only
            // the column set is read from dtProduct.
            whereClause = "ProductID = -1";
            DataTable dtProduct = GetEmptyDataTable(TableNamesEnum.Products, whereClause, dbConnection, dbTransaction);
            string prifxProduct = GetTablePrefix(TableNamesEnum.Products);

            // This hidden list applies only to Products columns, separate from the listing one.
            // Columns such as ProductID or FolderID are hidden again here because they come from a
            // different table.
            List<string> productColumnNamesOfHideByDefault = new List<string>();
            productColumnNamesOfHideByDefault.Add("CFNamesAndValues".ToLower());
            productColumnNamesOfHideByDefault.Add("CISNameValueGroupID".ToLower());
            productColumnNamesOfHideByDefault.Add("ConsignorID".ToLower());
            productColumnNamesOfHideByDefault.Add("ConsignorPolicyID".ToLower());
            productColumnNamesOfHideByDefault.Add("eBayProductDetailsURL".ToLower());
            productColumnNamesOfHideByDefault.Add("eBayProductID".ToLower());
            productColumnNamesOfHideByDefault.Add("eBayProductReferenceID".ToLower());
            productColumnNamesOfHideByDefault.Add("FolderID".ToLower());
            productColumnNamesOfHideByDefault.Add("InventoryCountsUpdatedOn".ToLower());
            productColumnNamesOfHideByDefault.Add("InventoryID".ToLower());
            productColumnNamesOfHideByDefault.Add("IsObsolete".ToLower());
            productColumnNamesOfHideByDefault.Add("MergedIntoProductID".ToLower());
            productColumnNamesOfHideByDefault.Add("MetricPackageHeight".ToLower());
            productColumnNamesOfHideByDefault.Add("MetricPackageLength".ToLower());
            productColumnNamesOfHideByDefault.Add("MetricPackageWidth".ToLower());
            productColumnNamesOfHideByDefault.Add("MetricWeightMajor".ToLower());
            productColumnNamesOfHideByDefault.Add("MetricWeightMinor".ToLower());
            productColumnNamesOfHideByDefault.Add("NumListings".ToLower());
            productColumnNamesOfHideByDefault.Add("OpeningQty".ToLower());
            productColumnNamesOfHideByDefault.Add("PackageHeight".ToLower());
            productColumnNamesOfHideByDefault.Add("PackageLength".ToLower());
            productColumnNamesOfHideByDefault.Add("PackageWidth".ToLower());
            productColumnNamesOfHideByDefault.Add("ProductID".ToLower());
            productColumnNamesOfHideByDefault.Add("RevisedFromProductID".ToLower());
            productColumnNamesOfHideByDefault.Add("RevisedIntoProductID".ToLower());
            productColumnNamesOfHideByDefault.Add("Title".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtyActive".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtyAvailableToList".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtyInStock".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtyInwards".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtyScheduled".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtyShippedReturned".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtySold".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtySoldAndShipped".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtyToShip".ToLower());
            productColumnNamesOfHideByDefault.Add("TrackInventory".ToLower());
            productColumnNamesOfHideByDefault.Add("AmznDescription".ToLower());

            // Clearing is required before reuse. Without it the listing read-only names would
            // carry over, so a Products column named, for example, Quantity would be marked
            // read-only.
            readOnlyColumns.Clear();
            readOnlyColumns.Add("InventoryID".ToLower());

            // Same pattern as the listing loop: one entry per Products column, with the hidden
            // test taking precedence over the read-only test.
            foreach (DataColumn dtPrdColumn in dtProduct.Columns)
            {
                model = new ViewColumnDO();
                model.TableName = TableNamesEnum.Products;
                model.ColumnName = dtPrdColumn.ColumnName;
                model.DisplayIndex = displayIndex++;
                modelCollection.Add(model);

                string columnName = dtPrdColumn.ColumnName;

                if (productColumnNamesOfHideByDefault.Contains(columnName.ToLower()))
                {
                    model.IsHidden = true;
                }
                else if (readOnlyColumns.Contains(columnName.ToLower()))
                {
                    model.IsEditableInGrid = false;
                }
            }

            // Height, Width and Length are fixed entries tagged as Products. They are appended
            // after all Products schema columns, so they sit after the product columns in display
            // order.
            model = new ViewColumnDO();
            model.TableName = TableNamesEnum.Products;
            model.ColumnName = "Height";
            model.DisplayIndex = displayIndex++;
            modelCollection.Add(model);

            model = new ViewColumnDO();
            model.TableName = TableNamesEnum.Products;
            model.ColumnName = "Width";
            model.DisplayIndex = displayIndex++;
            modelCollection.Add(model);

            model = new ViewColumnDO();
            model.TableName = TableNamesEnum.Products;
            model.ColumnName = "Length";
            model.DisplayIndex = displayIndex++;
            modelCollection.Add(model);

            // The picture entries are tagged Pictures even though no Pictures schema is fetched.
            // Their names are fixed strings.
            model = new ViewColumnDO();
            model.TableName = TableNamesEnum.Pictures;
            model.ColumnName = "Thumbnail";
            model.DisplayIndex = displayIndex++;
            modelCollection.Add(model);

            model = new ViewColumnDO();
            model.TableName = TableNamesEnum.Pictures;
            model.ColumnName = "Thumbnail_From_LocalPath";
            model.DisplayIndex = displayIndex++;
            modelCollection.Add(model);

            // i runs from 0 to 11 and the name uses i + 1, giving PictureLoc1 through
            // PictureLoc12. That is twelve entries taking twelve consecutive indexes.
            for (int i = 0; i < 12; i++)
            {
                model = new ViewColumnDO();
                model.TableName = TableNamesEnum.Pictures;
                model.ColumnName = ("PictureLoc" + (i + 1));
                model.DisplayIndex = displayIndex++;
                modelCollection.Add(model);
            }

            // The ListingRules table is fetched with a ListingID condition. As before, only its
            // columns are read.
            whereClause = "ListingID = -1";
            DataTable dtListingRule = GetEmptyDataTable(TableNamesEnum.ListingRules, whereClause, dbConnection, dbTransaction);
            string prefixListingRule = GetTablePrefix(TableNamesEnum.ListingRules);

            List<string> listingRuleHideByDefault = new List<string>();
            listingRuleHideByDefault.Add("eBayItemID".ToLower());
            listingRuleHideByDefault.Add("ListingID".ToLower());

            // The read-only list is cleared again so the product name InventoryID does not affect
            // ListingRules columns; afterwards only the two execution fields are read-only.
            readOnlyColumns.Clear();
            readOnlyColumns.Add("ExecutionTime".ToLower());
            readOnlyColumns.Add("ExecutionStatus".ToLower());

            // One entry per ListingRules column. eBayItemID and ListingID become hidden, and the
            // execution fields become non-editable.
            foreach (DataColumn columnListingRule in dtListingRule.Columns)
            {
                model = new ViewColumnDO();
                model.TableName = TableNamesEnum.ListingRules;
                model.ColumnName = columnListingRule.ColumnName;
                model.DisplayIndex = displayIndex++;
                modelCollection.Add(model);

                string columnName = columnListingRule.ColumnName;

                if (listingRuleHideByDefault.Contains(columnName.ToLower()))
                {
                    model.IsHidden = true;
                }
                else if (readOnlyColumns.Contains(columnName.ToLower()))
                {
                    model.IsEditableInGrid = false;
                }
            }
            
            /////////// add custom fields
            DataTable dtListingCustomFields = GetAllCustomFieldsOfType(CustomFieldTypeEnum.Products, dbConnection, dbTransaction);
            // Every row of the returned custom-field table becomes one more entry, appended after
            // all schema and fixed entries, in row order.
            foreach (DataRow row in dtListingCustomFields.Rows)
            {
                model = new ViewColumnDO();
                model.TableName = TableNamesEnum.CustomFields;
                // The "as" cast yields null when CFName holds DBNull or a non-string value, so
                // such an entry has a null ColumnName.
                model.ColumnName = row["CFName"] as string;
                model.DisplayIndex = displayIndex++;
                // This flag distinguishes custom-field entries from schema columns. It is set only
                // here in this method.
                model.IsCustomField = true;
                modelCollection.Add(model);
            }
            
            // Every entry was added right after taking displayIndex++, so each entry's
            // DisplayIndex equals its zero-based position in the returned list.
            return modelCollection;
        }

        /// <summary>
        /// يقوم كائن الإدارة بإرجاع قائمة بجميع الأعمدة المتاحة للتصدير في جدول المنتجات
        /// </summary>
        public List<ViewColumnDO> GetListOfAvailableColumnsForExportOfProducts(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Entries come in this order: Products, AdTemplates, ProductsDescription, Consignors
            // and ConsignorPolicies schema columns, then one template-title entry, two folder
            // entries, 36 picture entries and the custom fields. Only the two folder entries have
            // their editable flag set here; the other entries get at most IsHidden.
            List<ViewColumnDO> modelCollection = new List<ViewColumnDO>();
            ViewColumnDO model = null;
            // As in the listing method, one counter numbers entries across all tables, starting at
            // 0.
            int displayIndex = 0;

            // Only the Columns of the fetched Products table are used. The clause itself is passed
            // through to GetEmptyDataTable.
            string whereClause = "ProductID = -1";
            DataTable dtProduct = GetEmptyDataTable(TableNamesEnum.Products, whereClause, dbConnection, dbTransaction);

            // The export's own hidden list, shorter than the listing view's. Product columns such
            // as Title, ProductID and the package dimensions are not in it, so this loop does not
            // hide them.
            List<string> productColumnNamesOfHideByDefault = new List<string>();
            productColumnNamesOfHideByDefault.Add("CFNamesAndValues".ToLower());
            productColumnNamesOfHideByDefault.Add("ConsignorID".ToLower());
            productColumnNamesOfHideByDefault.Add("ConsignorPolicyID".ToLower());
            productColumnNamesOfHideByDefault.Add("FolderID".ToLower());
            productColumnNamesOfHideByDefault.Add("MergedIntoProductID".ToLower());
            productColumnNamesOfHideByDefault.Add("RevisedFromProductID".ToLower());
            productColumnNamesOfHideByDefault.Add("RevisedIntoProductID".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtyInwards".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtySold".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtySoldAndShipped".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtyShippedReturned".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtyInStock".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtyScheduled".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtyActive".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtyToShip".ToLower());
            productColumnNamesOfHideByDefault.Add("TotalQtyAvailableToList".ToLower());
            productColumnNamesOfHideByDefault.Add("NumListings".ToLower());
            productColumnNamesOfHideByDefault.Add("InventoryCountsUpdatedOn".ToLower());
            productColumnNamesOfHideByDefault.Add("CISNameValueGroupID".ToLower());
            productColumnNamesOfHideByDefault.Add("eBayProductReferenceID".ToLower());
            productColumnNamesOfHideByDefault.Add("eBayProductID".ToLower());
            productColumnNamesOfHideByDefault.Add("eBayProductDetailsURL".ToLower());
            productColumnNamesOfHideByDefault.Add("OpeningQty".ToLower());

            // Only the hidden test applies here. Columns not in the list get no flag assignment
            // and keep ViewColumnDO's initial values.
            foreach (DataColumn dtPrdColumn in dtProduct.Columns)
            {
                model = new ViewColumnDO();
                model.TableName = TableNamesEnum.Products;
                model.ColumnName = dtPrdColumn.ColumnName;
                model.DisplayIndex = displayIndex++;
                modelCollection.Add(model);

                string columnName = dtPrdColumn.ColumnName;

                if (productColumnNamesOfHideByDefault.Contains(columnName.ToLower()))
                {
                    model.IsHidden = true;
                }
            }

            // The AdTemplates columns come next. TemplateID, BTTemplateID and Title are hidden by
            // the lowercased match below.
            whereClause = "TemplateID = -1";
            DataTable dtAdTemplate = GetEmptyDataTable(TableNamesEnum.AdTemplates, whereClause, dbConnection, dbTransaction);

            List<string> adTemplateColumnNamesOfHideByDefault = new List<string>();
            adTemplateColumnNamesOfHideByDefault.Add("TemplateID".ToLower());
            adTemplateColumnNamesOfHideByDefault.Add("BTTemplateID".ToLower());
            adTemplateColumnNamesOfHideByDefault.Add("Title".ToLower());

            foreach (DataColumn dtAdTempColumn in dtAdTemplate.Columns)
            {
                model = new ViewColumnDO();
                model.TableName = TableNamesEnum.AdTemplates;
                model.ColumnName = dtAdTempColumn.ColumnName;
                model.DisplayIndex = displayIndex++;
                modelCollection.Add(model);

                string columnName = dtAdTempColumn.ColumnName;

                if (adTemplateColumnNamesOfHideByDefault.Contains(columnName.ToLower()))
                {
                    model.IsHidden = true;
                }
            }

            // A fixed entry appended after all AdTemplates schema columns. It takes the next
            // index, before the ProductsDescription columns.
            model = new ViewColumnDO();
            model.TableName = TableNamesEnum.AdTemplates;
            model.ColumnName = "Description Template Title";
            model.DisplayIndex = displayIndex++;
            modelCollection.Add(model);

            // The ProductsDescription columns follow. Only ProductID is hidden, and the rest are
            // shown.
            whereClause = "ProductID = -1";
            DataTable dtProductsDescription = GetEmptyDataTable(TableNamesEnum.ProductsDescription, whereClause, dbConnection, dbTransaction);

            List<string> productDescriptionHideByDefault = new List<string>();
            productDescriptionHideByDefault.Add("ProductID".ToLower());

            foreach (DataColumn dtProdDescColumn in dtProductsDescription.Columns)
            {
                model = new ViewColumnDO();
                model.TableName = TableNamesEnum.ProductsDescription;
                model.ColumnName = dtProdDescColumn.ColumnName;
                model.DisplayIndex = displayIndex++;
                modelCollection.Add(model);

                string columnName = dtProdDescColumn.ColumnName;

                if (productDescriptionHideByDefault.Contains(columnName.ToLower()))
                {
                    model.IsHidden = true;
                }
            }

            // The Consignors columns follow. The ID, address, contact, notes and custom-field
            // columns are hidden, leaving the remaining consignor columns visible.
            whereClause = "ConsignorID = -1";
            DataTable dtConsignors = GetEmptyDataTable(TableNamesEnum.Consignors, whereClause, dbConnection, dbTransaction);

            List<string> consignorHideByDefault = new List<string>();
            consignorHideByDefault.Add("ConsignorID".ToLower());
            consignorHideByDefault.Add("AddressLine1".ToLower());
            consignorHideByDefault.Add("AddressLine2".ToLower());
            consignorHideByDefault.Add("AddressLine3".ToLower());
            consignorHideByDefault.Add("City".ToLower());
            consignorHideByDefault.Add("State".ToLower());
            consignorHideByDefault.Add("ZipCode".ToLower());
            consignorHideByDefault.Add("Country".ToLower());
            consignorHideByDefault.Add("Tel01".ToLower());
            consignorHideByDefault.Add("Tel02".ToLower());
            consignorHideByDefault.Add("Email01".ToLower());
            consignorHideByDefault.Add("Email02".ToLower());
            consignorHideByDefault.Add("WebPage".ToLower());
            consignorHideByDefault.Add("BTConsignorID".ToLower());
            consignorHideByDefault.Add("Notes".ToLower());
            consignorHideByDefault.Add("CFNamesAndValues".ToLower());

            foreach (DataColumn dtConsColumn in dtConsignors.Columns)
            {
                model = new ViewColumnDO();
                model.TableName = TableNamesEnum.Consignors;
                model.ColumnName = dtConsColumn.ColumnName;
                model.DisplayIndex = displayIndex++;
                modelCollection.Add(model);

                string columnName = dtConsColumn.ColumnName;

                if (consignorHideByDefault.Contains(columnName.ToLower()))
                {
                    model.IsHidden = true;
                }
            }

            // The ConsignorPolicies columns follow, with the ID and the two date columns hidden.
            whereClause = "ConsignorPolicyID = -1";
            DataTable dtConsignorPolicies = GetEmptyDataTable(TableNamesEnum.ConsignorPolicies, whereClause, dbConnection, dbTransaction);

            List<string> consignorPolicyHideByDefault = new List<string>();
            consignorPolicyHideByDefault.Add("ConsignorPolicyID".ToLower());
            consignorPolicyHideByDefault.Add("DateCreated".ToLower());
            consignorPolicyHideByDefault.Add("DateLastUpdated".ToLower());

            foreach (DataColumn dtConsPolColumn in dtConsignorPolicies.Columns)
            {
                model = new ViewColumnDO();
                model.TableName = TableNamesEnum.ConsignorPolicies;
                model.ColumnName = dtConsPolColumn.ColumnName;
                model.DisplayIndex = displayIndex++;
                modelCollection.Add(model);

                string columnName = dtConsPolColumn.ColumnName;

                if (consignorPolicyHideByDefault.Contains(columnName.ToLower()))
                {
                    model.IsHidden = true;
                }
            }

            // The folder entries use the same names as in the listing method but are tagged
            // Folders instead of Listing. They are again marked not editable in the grid.
            model = new ViewColumnDO();
            model.TableName = TableNamesEnum.Folders;
            model.ColumnName = "Folder IDs";
            model.DisplayIndex = displayIndex++;
            model.IsEditableInGrid = false;
            modelCollection.Add(model);

            model = new ViewColumnDO();
            model.TableName = TableNamesEnum.Folders;
            model.ColumnName = "Folder Names";
            model.DisplayIndex = displayIndex++;
            model.IsEditableInGrid = false;
            modelCollection.Add(model);

            // Names are "Picture Loc1" to "Picture Loc12", with a space, unlike the listing
            // method's "PictureLoc1". Code matching these entries by name must use the spelling
            // for the right method.
            for (int i = 0; i < 12; i++)
            {
                model = new ViewColumnDO();
                model.TableName = TableNamesEnum.Pictures;
                model.ColumnName = ("Picture Loc" + (i + 1));
                model.DisplayIndex = displayIndex++;
                modelCollection.Add(model);
            }

            // Twelve "Picture URL" entries numbered 1 to 12, following the twelve location
            // entries.
            for (int i = 0; i < 12; i++)
            {
                model = new ViewColumnDO();
                model.TableName = TableNamesEnum.Pictures;
                model.ColumnName = ("Picture URL" + (i + 1));
                model.DisplayIndex = displayIndex++;
                modelCollection.Add(model);
            }

            // Twelve "Picture Name" entries numbered 1 to 12, making 36 picture entries in total,
            // all tagged Pictures.
            for (int i = 0; i < 12; i++)
            {
                model = new ViewColumnDO();
                model.TableName = TableNamesEnum.Pictures;
                model.ColumnName = ("Picture Name" + (i + 1));
                model.DisplayIndex = displayIndex++;
                modelCollection.Add(model);
            }

            /////////// add custom fields
            DataTable dtProductCustomFields = GetAllCustomFieldsOfType(CustomFieldTypeEnum.Products, dbConnection, dbTransaction);
            // A null or empty result adds nothing, so the list then ends with the last
            // picture-name entry.
            if (dtProductCustomFields != null && dtProductCustomFields.Rows.Count > 0)
            {
                foreach (DataRow row in dtProductCustomFields.Rows)
                {
                    model = new ViewColumnDO();
                    model.TableName = TableNamesEnum.CustomFields;
                    // The "as" cast gives a null ColumnName when CFName is DBNull or not a string.
                    // Unlike the listing method, IsCustomField is not set on these entries.
                    model.ColumnName = row["CFName"] as string;
                    model.DisplayIndex = displayIndex++;
                    modelCollection.Add(model);
                }
            }

            // Each entry's DisplayIndex matches its zero-based position in the returned list,
            // because every add follows displayIndex++.
            return modelCollection;
        }
    }
}
