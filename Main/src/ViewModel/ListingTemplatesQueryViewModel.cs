/*
 * Builds, once per view model, the list of fields that a query over listing templates can test,
 * and stores it in AvailableQueryFields. BuildQueryFields opens one database connection and uses
 * it to read the selected-sites setting, the seller accounts and the product custom fields,
 * passing a null transaction to each read. Sites, listing types and seller user IDs become
 * dictionaries that map each value to itself; these are handed to the fields that offer a fixed
 * set of choices, and every other field gets null. Before it is returned, the finished list is
 * sorted by title with this class's own Compare.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using eBayAPIManager.ebaySvc;
using Main.DatabaseManager;
using Main.DataObject;

namespace Main.ViewModel
{
    /// <summary>
    /// The fields of a listing template, and of the product behind it, that a search or a smart
    /// folder over listing templates can test.
    /// </summary>
    public class ListingTemplatesQueryViewModel : SearchViewModel, IComparer<QueryFieldDO>
    {
        #region Constructor

        public ListingTemplatesQueryViewModel(BaseViewModel owner)
            : base(owner)
        {
            // The list is read from the database here, at construction, and nothing in this class
            // rebuilds it afterwards.
            this.AvailableQueryFields = BuildQueryFields();
        }

        #endregion

        #region Private functions

        /// <summary>
        /// The template, product, description and custom fields, sorted by title. Fields with a
        /// fixed set of values carry their choices.
        /// </summary>
        private List<QueryFieldDO> BuildQueryFields()
        {
            List<QueryFieldDO> queryFields = new List<QueryFieldDO>();
            // Disposing the connection at the end of the block comes after every read and the
            // sort; the returned list needs no connection once built.
            using (DbConnection conn = DbManager.GetConnection(true))
            {
                // No transaction is begun, so each read below gets null and runs on conn alone.
                DbTransaction trans = null;

                // Each site maps to itself. For example, the setting "US,UK" yields US→US and
                // UK→UK. Entries are not trimmed, a repeated entry overwrites itself instead of
                // throwing, and an empty or blank setting leaves the dictionary empty rather than
                // null.
                Dictionary<object, object> selectedSitesSelection = new Dictionary<object, object>();
                string selectedSites = DbManager.GetSettingValue(SettingNameEnum.SelectedSites, null, conn, trans);
                if (!string.IsNullOrWhiteSpace(selectedSites))
                {
                    foreach (string site in selectedSites.Split(",".ToCharArray()))
                    {
                        selectedSitesSelection[site] = site;
                    }
                }

                // Only these two listing types are offered as choices, each keyed and valued by
                // its enum name.
                Dictionary<object, object> listingType = new Dictionary<object, object>();
                listingType.Add(ListingTypeCodeType.Chinese.ToString(), ListingTypeCodeType.Chinese.ToString());
                listingType.Add(ListingTypeCodeType.FixedPriceItem.ToString(), ListingTypeCodeType.FixedPriceItem.ToString());

                Dictionary<object, object> eBaySellerUsers = new Dictionary<object, object>();
                DataTable eBaySellerAccounts = DbManager.GetAllSellerAccounts(false, conn, trans);
                if (eBaySellerAccounts != null)
                {
                    foreach (DataRow account in eBaySellerAccounts.Rows)
                    {
                        // Assigning through the indexer, rather than calling Add, means a UserID
                        // returned twice gives one choice instead of an exception.
                        eBaySellerUsers[account["UserID"] as string] = account["UserID"] as string;
                    }
                }

                // Every built-in field passes false as its last argument; only the custom fields
                // below pass true. A null choices argument means the field has no list of values.
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "ListingTemplateID", "Listing Template ID", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "Title", "Title", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "Site", "Site", DataTypeEnum.String, selectedSitesSelection, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "PrimaryCategoryID", "Primary Category ID", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "SecondaryCategory_CategoryID", "Secondary Category ID", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "ListingType", "Listing Type", DataTypeEnum.String, listingType, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "ListingDuration", "Listing Duration", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "Quantity", "Quantity", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "Currency", "Currency", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "StartPrice", "Start Price", DataTypeEnum.Amount, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "BuyItNowPrice", "Buy It Now Price", DataTypeEnum.Amount, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "ReservePrice", "Reserve Price", DataTypeEnum.Amount, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "BestOfferEnabled", "Best Offer Enabled?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "ConditionDisplayName", "Condition", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "eBayUserID", "eBay User ID", DataTypeEnum.String, eBaySellerUsers, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "ProductID", "Product ID", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "ConsignorID", "Consignor ID", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "ConsignorPolicyID", "Consignor Policy ID", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "IsArchived", "Is Archived?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "OutOfStock", "Out Of Stock?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "Notes", "Notes", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "DateLastModified", "Date Last Modified", DataTypeEnum.Date, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "DateLastListingCreated", "Date Last Listing Created", DataTypeEnum.Date, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, "SubmissionError", "Submission Error", DataTypeEnum.String, null, false));

                // These fields are tagged Products, and Description is tagged ProductsDescription,
                // rather than ListingTemplates; the table argument differs from the template
                // fields above.
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "SKU", "SKU", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "UPC", "UPC", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "EAN", "EAN", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Brand", "Brand", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "MPN", "MPN", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "StorageLocationBin", "Storage Location Bin", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "AverageUnitCost", "Average Unit Cost", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ProductsDescription, "Description", "Description", DataTypeEnum.String, null, false));

                // Each products-type custom field becomes one string field, and a null table adds
                // none.
                DataTable cfTbl = DbManager.GetAllCustomFieldsOfType(CustomFieldTypeEnum.Products, conn, trans);
                if (cfTbl != null)
                {
                    foreach (DataRow cfRow in cfTbl.Rows)
                    {
                        // The same text is both field name and title: a custom field named Color
                        // yields "Custom Field: Color" for both. The field is tagged
                        // ListingTemplates with true as the last argument.
                        string title = "Custom Field: " + cfRow["CFName"];
                        queryFields.Add(new QueryFieldDO(TableNamesEnum.ListingTemplates, title, title, DataTypeEnum.String, null, true));
                    }
                }

                // Passing this makes List.Sort use Compare below, so the order depends only on
                // Title, whatever table a field belongs to.
                queryFields.Sort(this);
            }
            return queryFields;
        }

        #endregion

        #region IComparer<QueryFieldDO>

        /// <summary>
        /// string.CompareTo is culture-sensitive. So "Condition" sorts before "Currency" (o before
        /// u), and "Currency" sorts before "Custom Field: Color" (r before s).
        /// </summary>
        public int Compare(QueryFieldDO x, QueryFieldDO y)
        {
            return x.Title.CompareTo(y.Title);
        }

        #endregion
    }
}
