/*
 * Builds, once at construction, the sorted list of fields a sales query can filter on. One
 * database connection is opened and used for three lookups: seller accounts, distinct sale
 * statuses and user-defined sales fields. Fields are grouped by source table: orders,
 * transactions, listings, products, descriptions, pictures and buyer addresses. Some fields carry
 * a dictionary of allowed values, where each key equals its display text. Two flags on the main
 * window view model decide whether optional product fields appear. The finished list is sorted
 * with this class's own comparer before being stored.
 */
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Main.ViewModel
{
    /// <summary>
    /// This class contains methods to create a list sales-related fields available to a query
    /// </summary>
    public class SalesQueryViewModel : SearchViewModel, IComparer<QueryFieldDO>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SalesQueryViewModel(BaseViewModel owner)
            : base(owner)
        {
            // The list is built only here, so the feature flags and database contents are read
            // once; later changes to either show up only in a newly created view model.
            AvailableQueryFields = BuildQueryFields();
        }

        /// <summary>
        /// Lookups, fixed fields and custom fields are all gathered before one sort, so the order
        /// of the Add calls below has no effect on the order the user sees.
        /// </summary>
        private List<QueryFieldDO> BuildQueryFields()
        {
            // The using block disposes the connection when the method returns or throws, after
            // every lookup that shares it has finished.
            using (var connection = DbManager.GetConnection(true))
            {
                // Stays null, so each DbManager call below gets no transaction and runs only on
                // the shared connection.
                DbTransaction trans = null;

                List<QueryFieldDO> queryFields = new List<QueryFieldDO>();

                // Keys and values are the same strings, and the same holds for every option
                // dictionary built here.
                Dictionary<object, object> siteIDListSource = new Dictionary<object, object>();

                foreach (object value in Enum.GetValues(typeof(SiteCodeType)))
                {
                    // Each boxed enum value is cast to the nullable enum before ToString, so the
                    // key is the member name of SiteCodeType, one entry per member.
                    siteIDListSource.Add((value as SiteCodeType?).ToString(), (value as SiteCodeType?).ToString());
                }

                // The false argument is passed through to DbManager as is; each returned row must
                // have a "UserID" column.
                DataTable allSellerAccounts = DbManager.GetAllSellerAccounts(false, connection, trans);

                Dictionary<object, object> sellerIDOptionsList = new Dictionary<object, object>();

                foreach (DataRow dr in allSellerAccounts.Rows)
                {
                    // Dictionary.Add throws on a duplicate or null key, so each account's UserID
                    // must be present and different from every other.
                    sellerIDOptionsList.Add(dr["UserID"] as string, dr["UserID"] as string);
                }

                // A fixed set of four payment states, with no database lookup; "All" is offered as
                // a choice beside the three specific states.
                Dictionary<object, object> paymentStatusOptionsList = new Dictionary<object, object>();
                paymentStatusOptionsList.Add("All", "All");
                paymentStatusOptionsList.Add("Not Paid", "Not Paid");
                paymentStatusOptionsList.Add("Paid, Not Shipped", "Paid, Not Shipped");
                paymentStatusOptionsList.Add("Paid & Shipped", "Paid & Shipped");

                // Only distinct statuses come back, which keeps the Add calls below free of
                // duplicate keys.
                DataTable allSaleStatuses = DbManager.GetListOfUniqueSaleStatuses(connection, trans);
                Dictionary<object, object> saleStatusOptionsList = new Dictionary<object, object>();

                foreach (DataRow dr in allSaleStatuses.Rows)
                {
                    // DBNull "as string" yields null, and a null key would make Dictionary.Add
                    // throw, so rows without a status are skipped.
                    if (dr["SaleStatus"] != DBNull.Value)
                    {
                        saleStatusOptionsList.Add(dr["SaleStatus"] as string, dr["SaleStatus"] as string);
                    }
                }

                // The first argument names the source table, the second the column, the third the
                // label text, and the fourth the data type that decides how values are entered and
                // compared.
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "OrderID", "Order ID", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "SellerUserID", "Seller User ID", DataTypeEnum.String, sellerIDOptionsList));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "SiteID", "Site ID", DataTypeEnum.String, siteIDListSource));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "ActualHandlingCost", "Actual Handling Cost", DataTypeEnum.Amount));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "ActualShippingCost", "Actual Shipping Cost", DataTypeEnum.Amount));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "AdjustmentAmount", "Adjustment Amount", DataTypeEnum.Amount));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "AmountPaid", "Amount Paid", DataTypeEnum.Amount));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "BuyerCheckoutMessage", "Buyer Checkout Message", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "BuyerUserID", "Buyer User ID", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "CheckoutStatus_eBayPaymentStatus", "Payment status", DataTypeEnum.String, paymentStatusOptionsList));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "CheckoutStatus_PaymentMethod", "Payment method", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "CheckoutStatus_Status", "Checkout status", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "CreatedTime", "Date of sale", DataTypeEnum.Date));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "IsMultiLegShipping", "GSP sale?", DataTypeEnum.Bool));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "OrderStatus", "Order Status", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "PaidTime", "Date of payment", DataTypeEnum.Date));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "RefundAmount", "Refund Amount", DataTypeEnum.Amount));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "RefundStatus", "Refund status", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "ShippedTime", "Date of shipment", DataTypeEnum.Date));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "ShippingServiceCost", "Shipping Service Cost", DataTypeEnum.Amount));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "Total", "Total sale amount", DataTypeEnum.Amount));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "SalesTaxPercent", "Sales tax percentage", DataTypeEnum.Number));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Orders, "SalesTaxAmount", "Sales tax amount", DataTypeEnum.Amount));

                // Fields from the transactions table; SaleStatus below gets the option list read
                // from the database above.
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Transactions, "ItemID", "eBay Item ID", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Transactions, "FeedbackLeft", "Feedback left?", DataTypeEnum.Bool));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Transactions, "FeedbackReceived", "Feedback received?", DataTypeEnum.Bool));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Transactions, "TotaleBayFees", "Total eBay Fees", DataTypeEnum.Amount));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Transactions, "FinalValueFee", "Final value Fees", DataTypeEnum.Amount));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Transactions, "QuantityPurchased", "Quantity Purchased", DataTypeEnum.Number));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Transactions, "BuyerEmailAddress", "Buyer Email Address", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Transactions, "ConsignorID", "Consignor ID", DataTypeEnum.Number));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Transactions, "ConsignorPolicyID", "Consignor policy ID", DataTypeEnum.Number));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Transactions, "Notes", "Notes", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Transactions, "PaypalFees", "Paypal Fees", DataTypeEnum.Amount));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Transactions, "SaleStatus", "Sale Status", DataTypeEnum.String, saleStatusOptionsList));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Transactions, "FolderID", "Folder ID", DataTypeEnum.Number));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Transactions, "ItemCost", "Item Cost", DataTypeEnum.Amount));

                // Listing fields, most of them IDs typed as Number or yes/no flags typed as Bool.
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Listing, "ListingID", "Listing ID", DataTypeEnum.Number));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Listing, "Title", "Title", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Listing, "PrimaryCategoryID", "Primary Category ID", DataTypeEnum.Number));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Listing, "SecondaryCategory_CategoryID", "Secondary Category ID", DataTypeEnum.Number));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Listing, "BestOfferEnabled", "Best Offer Enabled?", DataTypeEnum.Bool));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Listing, "GetItFast", "Get It Fast?", DataTypeEnum.Bool));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Listing, "PrivateListing", "Private Listing?", DataTypeEnum.Bool));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Listing, "Adult", "Adult Listing?", DataTypeEnum.Bool));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Listing, "ProductID", "Product ID", DataTypeEnum.Number));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Listing, "CharityID", "Charity ID", DataTypeEnum.Number));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Listing, "WLPaymentProfileID", "Payment Profile ID", DataTypeEnum.Number));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Listing, "WLShippingProfileID", "Shipping Profile ID", DataTypeEnum.Number));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Listing, "WLReturnProfileID", "Return Policy Profile ID", DataTypeEnum.Number));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Listing, "StorageLocationID", "Storage Location ID", DataTypeEnum.Number));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Listing, "IsArchived", "Is Archived?", DataTypeEnum.Bool));

                // The description template field is added only when the main window reports
                // templates available to this user.
                if (MainWindowViewModel.Instance.IsADTemplatesAvailableToUser)
                {
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "ADTemplateID", "Description TemplateID", DataTypeEnum.Number));
                }

                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "SKU", "SKU", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "UPC", "UPC", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "EAN", "EAN", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "ISBN-10", "ISBN-10", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "ISBN-13", "ISBN-13", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Brand", "Brand", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "MPN", "MPN", DataTypeEnum.String));

                // The nineteen Amazon product fields are added only when the main window is set to
                // show Amazon product details.
                if (MainWindowViewModel.Instance.ShowAmznProductDetails)
                {
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "ASIN", "ASIN", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Mfg", "Mfg", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "AmznTitle", "Amazon Title", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Bullet1", "Amazon Bullet1", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Bullet2", "Amazon Bullet2", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Bullet3", "Amazon Bullet3", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Bullet4", "Amazon Bullet4", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Bullet5", "Amazon Bullet5", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Platinum1", "Amazon Platinum1", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Platinum2", "Amazon Platinum2", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Platinum3", "Amazon Platinum3", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Platinum4", "Amazon Platinum4", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Platinum5", "Amazon Platinum5", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Keyword1", "Amazon Keyword1", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Keyword2", "Amazon Keyword2", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Keyword3", "Amazon Keyword3", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Keyword4", "Amazon Keyword4", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "Keyword5", "Amazon Keyword5", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "GenericKeywords", "Amazon Generic Keywords", DataTypeEnum.String));
                    queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Products, "AmznDescription", "Amazon Description", DataTypeEnum.String));
                }

                // Description text and picture folder come from their own tables, not from the
                // products table.
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.ProductsDescription, "Description", "Description", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Pictures, "LocalPath", "Picture directory", DataTypeEnum.String));

                // All five buyer fields come from the addresses table.
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Addresses, "CityName", "Buyer's city name", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Addresses, "StateOrProvince", "Buyer's state", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Addresses, "Country", "Buyer's country code", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Addresses, "CountryName", "Buyer's country name", DataTypeEnum.String));
                queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Addresses, "Name", "Buyer's name", DataTypeEnum.String));

                //add any user-defined text fields
                DataTable cfData = DbManager.GetAllCustomFieldsOfType(CustomFieldTypeEnum.Sales, connection, trans);

                // Also guards against a null table, so a store with no sales custom fields adds
                // nothing here.
                if (cfData != null && cfData.Rows.Count > 0)
                {
                    foreach (DataRow dr in cfData.Rows)
                    {
                        // The prefix keeps custom fields apart from built-in ones; a field named
                        // "Color" becomes "Custom Field: Color".
                        string labelAndTitle = "Custom Field: " + dr["CFName"];
                        // Custom fields are always typed as String, get no option list, and are
                        // attached to the transactions table; the final true argument marks them
                        // apart from the built-in fields.
                        queryFields.Add(new QueryFieldDO(DatabaseManager.TableNamesEnum.Transactions, labelAndTitle, labelAndTitle, DataTypeEnum.String, null, true));
                    }
                }

                // Passes this instance as the IComparer, so the list is ordered by Title through
                // Compare below.
                queryFields.Sort(this);

                return queryFields;
            }
        }

        /// <summary>
        /// Orders two fields by Title alone; fields with equal titles may come out in either order,
        /// since List.Sort is not stable.
        /// </summary>
        public int Compare(QueryFieldDO x, QueryFieldDO y)
        {
            // String.CompareTo is culture-sensitive, and Title must not be null on the left-hand
            // field or this throws.
            return x.Title.CompareTo(y.Title);
        }
    }
}
