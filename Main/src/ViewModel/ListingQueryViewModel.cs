/*
 * Builds the list of fields a listing search lets the user pick criteria from, and stores it in
 * AvailableQueryFields when the view model is created. One database connection is opened and used
 * to read a setting, seller accounts, payment, shipping and return profiles, and product custom
 * fields. Together with cached store categories, package types and fixed enum values, these become
 * key-to-value dictionaries attached to fields as pick lists. Field descriptors for the Listing,
 * Products, ProductsDescription and Pictures tables are then added, some only when flags on
 * MainWindowViewModel.Instance are set. The finished list is sorted by Title, with this class
 * serving as the comparer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using eBayAPIManager.ebaySvc;
using Main.DatabaseManager;
using Main.DataObject;


namespace Main.ViewModel
{
    /// <summary>
    /// To specify what fields/columns should be available to user when selecting search criteria
    /// </summary>
    public class ListingQueryViewModel : SearchViewModel, IComparer<QueryFieldDO>
    {
        #region Constructor

        /// <summary>
        /// The base constructor runs first. BuildQueryFields then does all its database reads right
        /// here, so creating this view model blocks on them, and any exception they throw escapes
        /// from the constructor.
        /// </summary>
        public ListingQueryViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.AvailableQueryFields = BuildQueryFields();
        }

        #endregion




        #region Private functions
        /// <summary>
        /// Gathers every lookup dictionary first and only then adds the field descriptors, so each
        /// dictionary exists before the field that uses it is built. Fields are added in groups:
        /// fixed Listing fields, optional and fixed Products fields, description, picture path and
        /// tax-table fields, then one per custom field. The add order does not decide the final
        /// order, because the list is sorted by title at the end.
        /// </summary>
        private List<QueryFieldDO> BuildQueryFields()
        {
            List<QueryFieldDO> queryFields = new List<QueryFieldDO>();
            // All DbManager reads below share this one connection. The using block disposes it
            // when building finishes, and also when any read throws.
            using (DbConnection conn = DbManager.GetConnection(true))
            {
                // No transaction is ever started. Every DbManager call below receives null, so the
                // reads run outside any transaction.
                DbTransaction trans = null;
                #region Listing Status
                // Each lookup pairs a key with the value stored for it. For listing status both
                // are the same enum name, so "Active" maps to "Active". Only these three statuses
                // are offered.
                Dictionary<object, object> listingStatus = new Dictionary<object, object>();
                listingStatus.Add(ListingStatusCodeType.Active.ToString(), ListingStatusCodeType.Active.ToString());
                listingStatus.Add(ListingStatusCodeType.Completed.ToString(), ListingStatusCodeType.Completed.ToString());
                listingStatus.Add(ListingStatusCodeType.Ended.ToString(), ListingStatusCodeType.Ended.ToString());
                #endregion
                #region Site
                // The SelectedSites setting is read as one comma-separated string. It is split
                // without trimming or dropping empty parts, so "US, UK" yields "US" and " UK", and
                // a trailing comma adds an empty key.
                string selectedSites = DbManager.GetSettingValue(SettingNameEnum.SelectedSites, null, conn, trans);
                string[] selectedSitesArray = selectedSites.Split(",".ToCharArray());
                Dictionary<object, object> selectedSitesSelection = new Dictionary<object, object>();
                foreach (string site in selectedSitesArray)
                {
                    // Dictionary.Add throws ArgumentException if the same site appears twice in
                    // the setting, which would abort building the whole field list.
                    selectedSitesSelection.Add(site, site);
                }
                #endregion
                #region Listing Type
                // Only these three listing types are offered, each mapped to its own enum name.
                Dictionary<object, object> listingType = new Dictionary<object, object>();
                listingType.Add(ListingTypeCodeType.Chinese.ToString(), ListingTypeCodeType.Chinese.ToString());
                listingType.Add(ListingTypeCodeType.FixedPriceItem.ToString(), ListingTypeCodeType.FixedPriceItem.ToString());
                listingType.Add(ListingTypeCodeType.StoresFixedPrice.ToString(), ListingTypeCodeType.StoresFixedPrice.ToString());
                #endregion
                #region Listing Duration
                // Durations are kept as text, with GTC alongside the day counts. The matching
                // field at ListingDuration is typed String, so "7" is compared as a string, not a
                // number.
                Dictionary<object, object> listingDuration = new Dictionary<object, object>();
                listingDuration.Add("1", "1");
                listingDuration.Add("3", "3");
                listingDuration.Add("5", "5");
                listingDuration.Add("7", "7");
                listingDuration.Add("10", "10");
                listingDuration.Add("14", "14");
                listingDuration.Add("30", "30");
                listingDuration.Add("GTC", "GTC");
                #endregion
                #region Best Offer Status
                // Unlike the listing status and listing type lookups, this one holds every member
                // of the enum, each mapped to its own name.
                BestOfferStatusCodeType[] boStatuses = (BestOfferStatusCodeType[])(Enum.GetValues(typeof(BestOfferStatusCodeType)));
                Dictionary<object, object> boStatusesList = new Dictionary<object, object>();
                foreach (BestOfferStatusCodeType item in boStatuses)
                {
                    boStatusesList.Add(item.ToString(), item.ToString());
                }
                #endregion
                #region eBay User ID
                // UserID is both key and value. If UserID is DBNull, "as string" gives null and
                // Dictionary.Add throws ArgumentNullException. Two accounts with the same UserID
                // also make Add throw.
                DataTable eBaySellerAccounts = DbManager.GetAllSellerAccounts(false, conn, trans);
                Dictionary<object, object> eBaySellerUsers = new Dictionary<object, object>();
                foreach (DataRow account in eBaySellerAccounts.Rows)
                    eBaySellerUsers.Add(account["UserID"] as string, account["UserID"] as string);
                #endregion
                #region Payment Profile
                // Profile names are the keys and WLProfileID values, converted to long, are the
                // values. This matches the Number type of the WLPaymentProfileID field it is
                // attached to. A DBNull ID makes Convert.ToInt64 throw, and a repeated
                // ProfileNameEx makes Add throw.
                DataTable paymentProfiles = DbManager.GetAllPaymentProfiles(null, null, false, true, conn, trans);
                Dictionary<object, object> paymentProfilesList = new Dictionary<object, object>();
                foreach (DataRow profile in paymentProfiles.Rows)
                    paymentProfilesList.Add(profile["ProfileNameEx"] as string, Convert.ToInt64(profile["WLProfileID"]));
                #endregion
                #region Shipping Profile
                // Built the same way as the payment profiles: a ProfileNameEx key mapped to a long
                // WLProfileID. It feeds the WLShippingProfileID field.
                DataTable shippingProfiles = DbManager.GetAllShippingProfiles(null, null, null, false, true, conn, trans);
                Dictionary<object, object> shippingProfilesList = new Dictionary<object, object>();
                foreach (DataRow profile in shippingProfiles.Rows)
                    shippingProfilesList.Add(profile["ProfileNameEx"] as string, Convert.ToInt64(profile["WLProfileID"]));
                #endregion
                #region Return Profile
                // Built the same way again, with a ProfileNameEx key and a long WLProfileID value,
                // and it feeds the WLReturnProfileID field.
                DataTable returnPolicyProfilees = DbManager.GetAllReturnPolicyProfiles(null, null, false, true, conn, trans);
                Dictionary<object, object> returnProfilesList = new Dictionary<object, object>();
                foreach (DataRow profile in returnPolicyProfilees.Rows)
                    returnProfilesList.Add(profile["ProfileNameEx"] as string, Convert.ToInt64(profile["WLProfileID"]));
                #endregion
                #region Store Category
                // Store categories come from CachedDataType, not from the open connection. Each
                // category Name maps to a long CategoryID. This single dictionary instance serves
                // both store category fields further down.
                Dictionary<object, object> storeCategoreyList = new Dictionary<object, object>();
                foreach (DataRowView storeCategory in CachedDataType.AvailableStoreCategories)
                    storeCategoreyList.Add(storeCategory["Name"] as string, Convert.ToInt64(storeCategory["CategoryID"]));
                #endregion
                #region Package Type
                // Package types also come from CachedDataType. Key and value are both read from
                // the ShippingPackage column.
                Dictionary<object, object> packageTypeList = new Dictionary<object, object>();
                foreach (DataRowView pkgType in CachedDataType.AvailablePackageTypes)
                    packageTypeList.Add(pkgType["ShippingPackage"] as string, Convert.ToString(pkgType["ShippingPackage"]));
                #endregion
                // Every fixed field passes false as the last argument. Only the custom fields
                // added at the end pass true. Fields given a null lookup have no pick-list
                // dictionary attached.
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "ListingID", "Listing ID", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "eBayItemID", "eBay Item ID", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "Title", "Title", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "ListingStatus", "Listing Status", DataTypeEnum.String, listingStatus, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "Site", "Site", DataTypeEnum.String, selectedSitesSelection, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "PrimaryCategoryID", "Primary Category ID", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "SecondaryCategory_CategoryID", "Secondary Category ID", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "ListingType", "Listing Type", DataTypeEnum.String, listingType, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "ListingDuration", "Listing Duration", DataTypeEnum.String, listingDuration, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "Quantity", "Quantity", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "QuantitySold", "Quantity Sold", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "QuantityAvailable", "Quantity available", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "Currency", "Currency", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "StartPrice", "Start Price", DataTypeEnum.Amount, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "CurrentPrice", "Current Price", DataTypeEnum.Amount, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "BuyItNowPrice", "Buy It Now Price", DataTypeEnum.Amount, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "ReservePrice", "Reserve Price", DataTypeEnum.Amount, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "OriginalPrice", "Original Price", DataTypeEnum.Amount, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "BestOfferAmount", "Best Offer Amount", DataTypeEnum.Amount, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "BestOfferAutoAcceptPrice", "Best Offer Auto Accept Price", DataTypeEnum.Amount, null, false));
                // The MinimumBestOfferPrice field is shown under the title "Best Offer Auto
                // Decline Price", so searches by that title filter on this field.
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "MinimumBestOfferPrice", "Best Offer Auto Decline Price", DataTypeEnum.Amount, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "BestOfferCount", "Best Offer Count", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "BestOfferStatus", "Best Offer Status", DataTypeEnum.String, boStatusesList, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "TotalQuestionCount", "Total Question Count", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "WatchCount", "Watch Count", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "ScheduleTime", "Schedule Time", DataTypeEnum.Date, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "StartTime", "Start Time", DataTypeEnum.Date, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "EndTime", "End Time", DataTypeEnum.Date, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "AdminEnded", "Admin Ended?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "AutoPay", "Auto Pay?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "BestOfferEnabled", "Best Offer Enabled?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "BuyerResponsibleForShipping", "Buyer Responsible For Shipping?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "GetItFast", "Get It Fast?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "PrivateListing", "Private Listing?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "Adult", "Adult Listing?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "HasPublicMessages", "Has Public Messages?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "HasReservePrice", "Has Reserve Price?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "HasUnansweredQuestions", "Has Unanswered Questions?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "ReserveMet", "Reserve Met?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "SecondChanceEligible", "Second Chance Eligible?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "DispatchTimeMax", "Maximum Dispatch Time", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "PaymentMethods", "Payment Methods", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "PayPalEmailAddress", "PayPal Email Address", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "ShipToLocations", "Ship-To-Locations", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "ExcludeShipToLocations", "Exclude Ship-To-Locations", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "HitCount", "Hit Count", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "BidCount", "Bid Count", DataTypeEnum.Number, null, false));
                // The seller UserID lookup built earlier is attached here, so this field's choices
                // are limited to the accounts that were read.
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "eBayUserID", "eBay User ID", DataTypeEnum.String, eBaySellerUsers, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "ProductID", "Product ID", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "CharityID", "Charity ID", DataTypeEnum.Number, null, false));
                // The three profile fields are typed Number, and their lookups map profile names
                // to long IDs. A user picks a name, and the ID is what the field holds.
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "WLPaymentProfileID", "Payment Profile", DataTypeEnum.Number, paymentProfilesList, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "WLShippingProfileID", "Shipping Profile", DataTypeEnum.Number, shippingProfilesList, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "WLReturnProfileID", "Return Policy Profile", DataTypeEnum.Number, returnProfilesList, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "StorageLocationID", "Storage Location ID", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "ConsignorID", "Consignor ID", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "ConsignorPolicyID", "Consignor Policy ID", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "HideFromSearch", "Hidden from eBay Search", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "ReasonHideFromSearch", "Reason why hidden from eBay Search", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "IsArchived", "Is Archived?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "FolderCount", "Folder count", DataTypeEnum.Number, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "Notes", "Notes", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "DateCreated", "Date Created", DataTypeEnum.Date, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "AutoList", "Auto List?", DataTypeEnum.Bool, null, false));
                // This field and the next one share the same storeCategoreyList instance, so both
                // offer the same categories.
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "Storefront_StoreCategoryID", "Store Category - 1", DataTypeEnum.String, storeCategoreyList, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "Storefront_StoreCategory2ID", "Store Category - 2", DataTypeEnum.String, storeCategoreyList, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "ShippingIrregular", "Shipping Irregular?", DataTypeEnum.Bool, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "ShippingPackage", "Shipping Package", DataTypeEnum.String, packageTypeList, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "MarkedAsSoldOffeBay", "Sold Off-eBay?", DataTypeEnum.Bool, null, false));
                // The description template ID field is only offered when the main window view
                // model reports that templates are available to the user. This reads
                // MainWindowViewModel.Instance, so that instance has to exist before this view
                // model is built.
                if ((MainWindowViewModel.Instance).IsADTemplatesAvailableToUser)
                {
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "ADTemplateID", "Description TemplateID", DataTypeEnum.Number, null, false));
                }
                // From here on, most fields belong to the Products table rather than Listing.
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "SKU", "SKU", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "UPC", "UPC", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "EAN", "EAN", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "ISBN-10", "ISBN-10", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "ISBN-13", "ISBN-13", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Brand", "Brand", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "MPN", "MPN", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "AverageUnitCost", "Average Unit Cost", DataTypeEnum.Number, null, false));
                // The Amazon product fields, twenty in all, are added only when
                // ShowAmznProductDetails is set. When it is off, they are missing from the list
                // entirely, not merely hidden.
                if (MainWindowViewModel.Instance.ShowAmznProductDetails)
                {
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "ASIN", "ASIN", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Mfg", "Mfg", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "AmznTitle", "Amazon Title", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Bullet1", "Amazon Bullet1", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Bullet2", "Amazon Bullet2", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Bullet3", "Amazon Bullet3", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Bullet4", "Amazon Bullet4", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Bullet5", "Amazon Bullet5", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Platinum1", "Amazon Platinum1", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Platinum2", "Amazon Platinum2", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Platinum3", "Amazon Platinum3", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Platinum4", "Amazon Platinum4", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Platinum5", "Amazon Platinum5", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Keyword1", "Amazon Keyword1", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Keyword2", "Amazon Keyword2", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Keyword3", "Amazon Keyword3", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Keyword4", "Amazon Keyword4", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "Keyword5", "Amazon Keyword5", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "GenericKeywords", "Amazon Generic Keywords", DataTypeEnum.String, null, false));
                    queryFields.Add(new QueryFieldDO(TableNamesEnum.Products, "AmznDescription", "Amazon Description", DataTypeEnum.String, null, false));
                }
                // The description text is the only field from ProductsDescription, and the picture
                // path below is the only field from Pictures.
                queryFields.Add(new QueryFieldDO(TableNamesEnum.ProductsDescription, "Description", "Description", DataTypeEnum.String, null, false));
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Pictures, "LocalPath", "Picture directory", DataTypeEnum.String, null, false));
                // This Listing field is added after the product fields. Its position in the final
                // list still comes from the sort.
                queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, "UseTaxTable", "Use Tax Table?", DataTypeEnum.Bool, null, false));
                #region Custom Data Fields
                // Product-type custom fields are read on the same connection. Each one becomes a
                // String field with no lookup.
                DataTable cfTbl = DbManager.GetAllCustomFieldsOfType(CustomFieldTypeEnum.Products, conn, trans);
                // A null table or a table with no rows adds no custom fields and lets building
                // continue.
                if (cfTbl != null && cfTbl.Rows.Count > 0)
                {
                    foreach (DataRow cfRow in cfTbl.Rows)
                    {
                        // The same composed text is used both as the field name and as its title.
                        // For example, a CFName of "Color" gives "Custom Field: Color" for both.
                        // If CFName is DBNull, it concatenates as empty text, giving just "Custom
                        // Field: ".
                        string title = "Custom Field: " + cfRow["CFName"];
                        queryFields.Add(new QueryFieldDO(TableNamesEnum.Listing, title, title, DataTypeEnum.String, null, true));
                    }
                }
                #endregion Custom Data Fields
                // Sorting passes this instance as the IComparer, so the order comes from Compare.
                // List.Sort is not stable, so fields with equal titles may come out in either
                // order.
                queryFields.Sort(this);
            }
            return queryFields;
        }
        #endregion

        #region IComparer<QueryFieldDO>
        /// <summary>
        /// Orders fields by Title using String.CompareTo, a culture-sensitive comparison with the
        /// current culture. Letters count before case, so "eBay Item ID" sorts before "End Time"
        /// because b comes before n. An ordinal comparison would put the capital E first. A null
        /// Title on x throws NullReferenceException, while a null Title on y makes CompareTo return
        /// a positive number.
        /// </summary>
        public int Compare(QueryFieldDO x, QueryFieldDO y)
        {
            return x.Title.CompareTo(y.Title);
        }
        #endregion
    }


}
