/*
 * Builds the list of fields a product query offers, once in the constructor, and stores it in
 * AvailableQueryFields of the SearchViewModel base. BuildQueryFields adds fixed entries for
 * product columns and the description. It then adds one entry per product custom field, read over
 * a connection it opens and disposes. Finally it sorts the whole list by title, using this class
 * itself as the IComparer.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Main.DatabaseManager;
using Main.DataObject;

namespace Main.ViewModel
{
    /// <summary>
    /// The fields of a product, its description and its custom fields that a search or a smart
    /// folder over products can test.
    /// </summary>
    public class ProductQueryViewModel : SearchViewModel, IComparer<QueryFieldDO>
    {
        #region Constructor

        /// <summary>
        /// The list is built here only, so custom fields added later appear only in an instance
        /// created after that.
        /// </summary>
        public ProductQueryViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.AvailableQueryFields = BuildQueryFields();
        }

        #endregion

        #region Private functions

        /// <summary>
        /// The product, description and custom fields, sorted by title.
        /// </summary>
        private List<QueryFieldDO> BuildQueryFields()
        {
            List<QueryFieldDO> queryFields = new List<QueryFieldDO>();
            // The custom field read uses this connection; the using block disposes it once the
            // list is built, even if the read throws.
            using (DbConnection conn = DbManager.GetConnection(true))
            {
                // No transaction is started: trans stays null and is passed as such to
                // GetAllCustomFieldsOfType.
                DbTransaction trans = null;

                // The last argument is false for these fixed entries and true for the custom
                // fields below. The order of the entries here does not matter, since the list is
                // sorted by title at the end.
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "ProductID", "Product ID", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Title", "Title", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "SubTitle", "Subtitle", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "SKU", "SKU", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "UPC", "UPC", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "ISBN", "ISBN", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "EAN", "EAN", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Brand", "Brand", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "MPN", "MPN", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "ASIN", "ASIN", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "StorageLocationBin", "Storage Location Bin", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "ConditionDescription", "Condition Description", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "LotSize", "Lot Size", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "TrackInventory", "Track Inventory?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "AverageUnitCost", "Average Unit Cost", DataTypeEnum.Amount, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "TotalQtyInStock", "Qty In Stock", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "TotalQtySold", "Qty Sold", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "TotalQtyActive", "Qty Active", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "TotalQtyAvailableToList", "Qty Available To List", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "NumListings", "Number Of Listings", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "IsObsolete", "Is Obsolete?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "ConsignorID", "Consignor ID", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "ConsignorPolicyID", "Consignor Policy ID", DataTypeEnum.Number, null, false));
                // Description alone comes from TableNamesEnum.ProductsDescription; every other
                // entry, custom fields included, uses TableNamesEnum.Products.
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ProductsDescription, "Description", "Description", DataTypeEnum.String, null, false));

                DataTable cfTbl = DbManager.GetAllCustomFieldsOfType(CustomFieldTypeEnum.Products, conn, trans);
                // A null table adds no custom fields; the fixed entries are still returned.
                if (cfTbl != null)
                {
                    foreach (DataRow cfRow in cfTbl.Rows)
                    {
                        // The same text serves as both the second and third argument, so a custom
                        // field named Color gives "Custom Field: Color". Concatenation turns a
                        // DBNull CFName into an empty string, giving "Custom Field: ".
                        string title = "Custom Field: " + cfRow["CFName"];
                        // Every custom field is typed as a string, whatever it holds.
                        queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, title, title, DataTypeEnum.String, null, true));
                    }
                }

                // List.Sort calls Compare below and is not stable, so entries with equal titles
                // may come out in any order.
                queryFields.Sort(this);
            }
            return queryFields;
        }

        #endregion

        #region IComparer<QueryFieldDO>

        /// <summary>
        /// Orders by Title with string.CompareTo, which is culture-sensitive. A null Title on x
        /// throws, so every entry must have a title, as all entries built here do.
        /// </summary>
        public int Compare(QueryFieldDO x, QueryFieldDO y)
        {
            return x.Title.CompareTo(y.Title);
        }

        #endregion
    }
}
