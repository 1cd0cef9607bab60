/*
 * Builds the SQL text that the dashboard counts and grid views run against the listing, template,
 * product, inventory and order tables, and reads and writes the Shopify product tables. Most
 * methods return WHERE fragments joined with AND, using "1 = 1" when a site filter is absent so
 * the chain stays valid. The view builders pair one shared FROM clause with either a column list
 * or a COUNT, so a grid and its count read the same joined rows. Site filters use positional
 * parameters (@p1, sometimes @p2), which callers must bind in that order. SaveShopifyProduct
 * stores the product row first, then its metafields, images, options and variants, stamping each
 * with the product's SysId.
 */
namespace Main.DatabaseManager
{
 using Common;
 using Main.DataObject;
 using Main.ViewModel;
 using System;
 using System.Collections.Generic;
 using System.Data;
 using System.Data.Common;

 public abstract partial class BaseSQLServerDatabaseManagerType
 {
  #region GetCountOfXXX SQL Methods
  /// <summary>
  /// Matches unarchived listings whose SentToTwitter flag is still false. The result has no leading
  /// AND, so the caller adds the joining keyword.
  /// </summary>
  public string GetCountOfListingsNotTweetedWhereClause ()
        {
            string listingTableName = GetTablePrefix (TableNamesEnum.Listing);
            string sqlToBeExecuted = listingTableName + ".IsArchived = 'false' AND ";
            sqlToBeExecuted += listingTableName + ".SentToTwitter = 'false'";
            return sqlToBeExecuted;
        }

        /// <summary>
        /// Matches unarchived listings whose eBayItemID starts with the literal prefix WL- and that
        /// carry a non-null WLSchedulingError.
        /// </summary>
        public string GetCountOfRelistingErrorsWhereClause ()
        {
            string listingTableName = GetTablePrefix (TableNamesEnum.Listing);
            string sqlToBeExecuted = listingTableName + ".IsArchived = 'false'";
            sqlToBeExecuted += " AND " + listingTableName + ".eBayItemID LIKE 'WL-%' AND " + listingTableName + ".WLSchedulingError IS NOT NULL";
            return sqlToBeExecuted;
        }

        /// <summary>
        /// includeArchivedListings picks one archive state rather than widening the filter. With
        /// true, only archived rows match; with false, only unarchived ones. Bids mean BidCount
        /// &gt; 0, and ListingStatus is compared with the enum's name, quoted as a string literal.
        /// </summary>
        public string GetCountOfActiveListingsWithBidsWhereClause (eBayAPIManager.ebaySvc.SiteCodeType? siteCode, bool includeArchivedListings = false)
        {
            string listingTableName = GetTablePrefix (TableNamesEnum.Listing);
            string sqlToBeExecuted = (includeArchivedListings ? listingTableName + ".IsArchived = 'true'" : listingTableName + ".IsArchived = 'false'") + " AND ";
            // With no siteCode the tail becomes "1 = 1", so the trailing AND still forms valid SQL
            // and nothing binds to @p1. With a siteCode, the caller must bind the site to @p1.
            sqlToBeExecuted += listingTableName + ".BidCount > 0 AND " + listingTableName + ".ListingStatus = '" + eBayAPIManager.ebaySvc.ListingStatusCodeType.Active + "' AND "
            + ((siteCode != null) ? listingTableName + ".Site = @p1" : "1 = 1");
            return sqlToBeExecuted;
        }

        public string GetCountOfListingsEndedThisMonthWithSaleWhereClause (eBayAPIManager.ebaySvc.SiteCodeType? siteCode)
        {
            string transactionsTableName = GetTablePrefix (TableNamesEnum.Transactions);
            string sqlToBeExecuted = transactionsTableName + ".CreatedDate >= @p1 AND " + ((siteCode != null) ? transactionsTableName + ".ListingSiteID = @p2" : "1 = 1");
            return sqlToBeExecuted;
        }

        /// <summary>
        /// Same archive and site pattern as the bids clause. The condition here is BestOfferEnabled
        /// = 'true', and ListingStatus is not checked.
        /// </summary>
        public string GetCountOfListingsWithBestOfferWhereClause (eBayAPIManager.ebaySvc.SiteCodeType? siteCode, bool includeArchivedListings = false)
        {
            string listingTableName = GetTablePrefix (TableNamesEnum.Listing);
            string sqlToBeExecuted = (includeArchivedListings ? listingTableName + ".IsArchived = 'true'" : listingTableName + ".IsArchived = 'false'") + " AND ";
            sqlToBeExecuted += listingTableName + ".BestOfferEnabled = 'true' AND ";
            sqlToBeExecuted += (siteCode != null) ? listingTableName + ".Site = @p1" : "1 = 1";
            return sqlToBeExecuted;
        }

        public string GetCountOfActiveListingsHiddenFromeBaySearchWhereClause (eBayAPIManager.ebaySvc.SiteCodeType? siteCode, bool includeArchivedListings = false)
        {
            string listingTableName = GetTablePrefix (TableNamesEnum.Listing);
            string sqlToBeExecuted = (includeArchivedListings ? listingTableName + ".IsArchived = 'true'" : listingTableName + ".IsArchived = 'false'") + " AND ";
            sqlToBeExecuted += listingTableName + ".HideFromSearch = 'true' AND " + listingTableName + ".ListingStatus = '" + eBayAPIManager.ebaySvc.ListingStatusCodeType.Active + "' AND "
            + ((siteCode != null) ? listingTableName + ".Site = @p1" : "1 = 1");
            return sqlToBeExecuted;
        }

        /// <summary>
        /// References both the listing and the rule table prefixes, so the query that uses it must
        /// join ListingRules. A rule counts as pending while its ExecutionTime IS NULL.
        /// </summary>
        public string GetCountOfListingsWithPendingAutomationRulesWhereClause (eBayAPIManager.ebaySvc.SiteCodeType? siteCode, bool includeArchivedListings = false)
        {
            string listingTableName = GetTablePrefix (TableNamesEnum.Listing);
            string ruleTableName = GetTablePrefix (TableNamesEnum.ListingRules);
            string sqlToBeExecuted = (includeArchivedListings ? listingTableName + ".IsArchived = 'true'" : listingTableName + ".IsArchived = 'false'") + " AND ";
            sqlToBeExecuted += ruleTableName + ".ExecutionTime IS NULL AND ";
            // The if/else builds the same "Site = @p1" or "1 = 1" tail that the other clauses
            // build inline.
            if (siteCode != null)
            {
                sqlToBeExecuted += listingTableName + ".Site = @p1";
            }
            else
            {
                sqlToBeExecuted += "1 = 1";
            }
            return sqlToBeExecuted;
        }

        //Covers also Pending Templates
        internal string GetCountOfWorkInProgressTemplatesWhereClause ()
        {
            // Extends the un-archived templates clause. A template counts as work in progress
            // while it has never produced a listing and is not marked WaitingToUpload. Together
            // with the waiting and submitted clauses, this splits un-archived templates into three
            // groups by WaitingToUpload and DateLastListingCreated.
            string templateTableName = GetTablePrefix (TableNamesEnum.ListingTemplates);
            string sqlToBeExecuted = GetCountOfUnArchivedListingTemplatesWhereClause ();
            sqlToBeExecuted += " AND DateLastListingCreated IS NULL AND WaitingToUpload != 'true'";
            return sqlToBeExecuted;
        }

        /// <summary>
        /// Matches un-archived templates whose WaitingToUpload flag is 'true', regardless of
        /// DateLastListingCreated.
        /// </summary>
        internal string GetCountOfWaitingToUploadTemplatesWhereClause ()
        {
            string templateTableName = GetTablePrefix (TableNamesEnum.ListingTemplates);
            string sqlToBeExecuted = GetCountOfUnArchivedListingTemplatesWhereClause ();
            sqlToBeExecuted += " AND WaitingToUpload = 'true'";
            return sqlToBeExecuted;
        }

        /// <summary>
        /// Matches templates that have created at least one listing (DateLastListingCreated set)
        /// and are not waiting to upload.
        /// </summary>
        internal string GetCountOfSubmittedTemplatesWhereClause ()
        {
            string templateTableName = GetTablePrefix (TableNamesEnum.ListingTemplates);
            string sqlToBeExecuted = GetCountOfUnArchivedListingTemplatesWhereClause ();
            sqlToBeExecuted += " AND DateLastListingCreated IS NOT NULL AND WaitingToUpload != 'true'";
            return sqlToBeExecuted;
        }

        /// <summary>
        /// Sets or clears WaitingToUpload on many templates in one UPDATE. A null or empty list
        /// returns before any SQL is built, so an empty "IN ()" list is never sent.
        /// </summary>
        internal void AddToOrRemoveFromWaitingToUpload (List<long> listOfListingTemplateIDs, bool isAdding)
        {
            if (listOfListingTemplateIDs == null || listOfListingTemplateIDs.Count == 0)
            {
                return;
            }

            string templatesIDsCSV = UtilsType.CollectionToCSV (listOfListingTemplateIDs, false);
            // The ID list is written directly into the IN list, while the flag values go through
            // parameters. The WaitingToUpload = @p2 condition limits the update to rows whose flag
            // actually changes.
            string sqlToBeExecuted = "UPDATE " + TableNamesEnum.ListingTemplates + " SET WaitingToUpload = @p1 WHERE ListingTemplateID IN (" + templatesIDsCSV + ") AND WaitingToUpload = @p2";

            DbParameter[] dbParameters = GetDbParameters (2);
            // @p1 holds the new value and @p2 its opposite. Example: isAdding = true updates only
            // rows with WaitingToUpload = false and sets them to true; isAdding = false does the
            // reverse.
            dbParameters[0].Value = isAdding;
            dbParameters[1].Value = !isAdding;

            ExecuteSQL (sqlToBeExecuted, dbParameters);
        }

        /// <summary>
        /// Joins Products to Inventory, description, ProductPictures and Pictures with left joins.
        /// The Sno = 1 test sits in the WHERE rather than in the join, so a product whose first
        /// picture row is missing drops out of both the view and its count.
        /// </summary>
        static string GetProductsViewWithDescriptionSQLFromClause ()
        {
            string productTableName = GetTablePrefix(TableNamesEnum.Products);
            string inventoryTableName = GetTablePrefix(TableNamesEnum.Inventory);
            string productDescriptionTableName = GetTablePrefix(TableNamesEnum.ProductsDescription);
            string productPicturesTableName = GetTablePrefix(TableNamesEnum.ProductPictures);
            string picturesTableName = GetTablePrefix(TableNamesEnum.Pictures);

            string fromClause = "FROM " + TableNamesEnum.Products + " " + productTableName + " LEFT OUTER JOIN "
                + TableNamesEnum.Inventory + " " + inventoryTableName + " ON " + inventoryTableName + ".InventoryID = " + productTableName + ".InventoryID "
                + "LEFT OUTER JOIN " + TableNamesEnum.ProductsDescription + " " + productDescriptionTableName + " ON " + productDescriptionTableName + ".ProductID = " + productTableName + ".ProductID " //Take only the first picture as Thumbnail
                + "LEFT OUTER JOIN " + TableNamesEnum.ProductPictures + " " + productPicturesTableName + " ON " + productPicturesTableName + ".ProductID = " + productTableName + ".ProductID "
                + "LEFT OUTER JOIN " + TableNamesEnum.Pictures + " " + picturesTableName + " ON " + picturesTableName + ".PictureID = " + productPicturesTableName + ".PictureID"
                + SharedNonUIConstantsType.WHERE + " " + productPicturesTableName + ".Sno = 1";
            return fromClause;
        }

        /// <summary>
        /// Column list comes from the saved ProductView definition named viewName; the FROM and
        /// WHERE come from the shared helper above.
        /// </summary>
        public string GetProductsViewWithDescriptionSQL (string viewName = null)
        {
            string columnsToBeFectchedCSV = GetViewColumnsAsCSV(ViewTypeEnum.ProductView, viewName);
            string sqlToBeExecuted = "SELECT " + columnsToBeFectchedCSV + " " + GetProductsViewWithDescriptionSQLFromClause();
            return sqlToBeExecuted;
        }

        /// <summary>
        /// Uses the same FROM clause as the view, so the count matches the rows the grid shows.
        /// COALESCE turns a missing count into 0.
        /// </summary>
        public string GetProductsViewWithDescriptionCountSQL ()
        {
            string productTableName = GetTablePrefix(TableNamesEnum.Products);
            string sqlToBeExecuted = "SELECT COALESCE(COUNT(" + productTableName + ".ProductID),0) " + GetProductsViewWithDescriptionSQLFromClause();
            return sqlToBeExecuted;
        }

        /// <summary>
        /// Unlike the description variant, the first-picture condition sits in the ON clause.
        /// Products with no pictures still appear, with null picture columns.
        /// </summary>
        static string GetProductsViewSQLFromClause ()
        {
            string productTableName = GetTablePrefix(TableNamesEnum.Products);
            string inventoryTableName = GetTablePrefix(TableNamesEnum.Inventory);
            string productPicturesTableName = GetTablePrefix(TableNamesEnum.ProductPictures);
            string picturesTableName = GetTablePrefix(TableNamesEnum.Pictures);

            //In the below query(present from OpenCart and hence found to work for them). When I did a left join with both TableNamesEnum.Inventory and TableNamesEnum.ProductPictures with the ON clause as "ON (productsTableName.InventoryID = inventoryTableName.InventoryID OR productsTableName.ProductID = productPicturesTableName.ProductID)" I found that it was only returning the first row and not all the rows of the joined tables!!
            string fromClause = "FROM " + TableNamesEnum.Products + " " + productTableName 
                + " LEFT OUTER JOIN " + TableNamesEnum.Inventory + " " + inventoryTableName + " ON " + inventoryTableName + ".InventoryID = " + productTableName + ".InventoryID" //Take only the first picture as Thumbnail
                + " LEFT OUTER JOIN " + TableNamesEnum.ProductPictures + " " + productPicturesTableName + " ON (" + productPicturesTableName + ".ProductID = " + productTableName + ".ProductID AND (" + productPicturesTableName + ".Sno = null OR " + productPicturesTableName + ".Sno = 1)) " 
                + " LEFT OUTER JOIN " + TableNamesEnum.Pictures + " " + picturesTableName + " ON " + picturesTableName + ".PictureID = " + productPicturesTableName + ".PictureID"
                + " WHERE (" + productTableName + ".RevisedIntoProductID IS NULL AND " + productTableName + ".MergedIntoProductID IS NULL AND " + productTableName + ".ProductID NOT IN (SELECT DISTINCT RevisedFromProductID FROM Products WHERE RevisedFromProductID IS NOT NULL))";
            return fromClause;
        }

        /// <summary>
        /// Pairs the ProductView column list with the FROM clause that excludes revised and merged
        /// products.
        /// </summary>
        public string GetProductsViewSQL (string viewName = null)
        {
            string columnsToBeFectchedCSV = GetViewColumnsAsCSV(ViewTypeEnum.ProductView, viewName);
            string sqlToBeExecuted = "SELECT " + columnsToBeFectchedCSV + " " + GetProductsViewSQLFromClause();
            return sqlToBeExecuted;
        }
        /// <summary>
        /// Counts ProductID over the same filtered join as GetProductsViewSQL, so the totals agree.
        /// </summary>
        public string GetProductsViewCountSQL ()
        {
            string productTableName = GetTablePrefix(TableNamesEnum.Products);
            string sqlToBeExecuted = "SELECT COALESCE(COUNT(" + productTableName + ".ProductID),0) " + GetProductsViewSQLFromClause();
            return sqlToBeExecuted;
        }


        /// <summary>
        /// No product filter; "1 = 1" lets the caller append it after AND like any other fragment.
        /// </summary>
        public string GetCountOfProductsWhereClause ()
        {
            string sqlToBeExecuted = "1 = 1";
            return sqlToBeExecuted;
        }

        public string GetCountOfProductsTrackingInventoryWhereClause()
        {
            string productsTableName = GetTablePrefix(TableNamesEnum.Products);
            string sqlToBeExecuted = productsTableName + ".TrackInventory = 'true'";
            return sqlToBeExecuted;
        }

        public string GetCountOfProductsNotTrackingInventoryWhereClause()
        {
            string productsTableName = GetTablePrefix(TableNamesEnum.Products);
            string sqlToBeExecuted = productsTableName + ".TrackInventory = 'false'";
            return sqlToBeExecuted;
        }

        /// <summary>
        /// The three quantity clauses all require TrackInventory = 'true' and split on
        /// QtyAvailableToList being zero, negative or positive. The query must join Inventory under
        /// its table prefix.
        /// </summary>
        public string GetCountOfProductsWithQtyAvailableToListEqualsToZeroWhereClause()
        {
            string productsTableName = GetTablePrefix(TableNamesEnum.Products);
            string inventoryTableName = GetTablePrefix(TableNamesEnum.Inventory);
            string sqlToBeExecuted = productsTableName + ".TrackInventory = 'true' AND " + inventoryTableName + ".QtyAvailableToList = 0";
            return sqlToBeExecuted;
        }

        public string GetCountOfProductsWithQtyAvailableToListLessThanZeroWhereClause()
        {
            string productsTableName = GetTablePrefix(TableNamesEnum.Products);
            string inventoryTableName = GetTablePrefix(TableNamesEnum.Inventory);
            string sqlToBeExecuted = productsTableName + ".TrackInventory = 'true' AND " + inventoryTableName + ".QtyAvailableToList < 0";
            return sqlToBeExecuted;
        }

        public string GetCountOfProductsWithQtyAvailableToListMoreThanZeroWhereClause()
        {
            string productsTableName = GetTablePrefix(TableNamesEnum.Products);
            string inventoryTableName = GetTablePrefix(TableNamesEnum.Inventory);
            string sqlToBeExecuted = productsTableName + ".TrackInventory = 'true' AND " + inventoryTableName + ".QtyAvailableToList > 0";
            return sqlToBeExecuted;
        }

        /// <summary>
        /// A product counts as not yet listed when its ProductID does not appear in any LISTING
        /// row.
        /// </summary>
        public string GetCountOfProductsNoyYetListedWhereClause()
        {
            string productsTableName = GetTablePrefix(TableNamesEnum.Products);
            string sqlToBeExecuted = productsTableName + ".ProductID NOT IN (SELECT DISTINCT ProductID FROM LISTING)";
            return sqlToBeExecuted;
        }

        /// <summary>
        /// Matches products whose IsObsolete flag is 'true'.
        /// </summary>
        public string GetCountOfProductsMarkedObsoleteWhereClause()
        {
            string productsTableName = GetTablePrefix(TableNamesEnum.Products);
            string sqlToBeExecuted = productsTableName + ".IsObsolete = 'true'";
            return sqlToBeExecuted;
        }

        /// <summary>
        /// Returns one product row per inventory record. Only the highest ProductID in each
        /// InventoryID group is kept, then filtered to TrackInventory = 'true' and ordered by
        /// Title. Example: if products 4 and 8 share InventoryID 2, only product 8 appears. The
        /// optional connection and transaction are passed on so this read can run inside a caller's
        /// transaction.
        /// </summary>
        public DataTable GetAllProductsTrackingInventory(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string productsTableName = GetTablePrefix(TableNamesEnum.Products);
            string inventoryTableName = GetTablePrefix(TableNamesEnum.Inventory);
            string sqlToBeExecuted = "SELECT * FROM " + TableNamesEnum.Inventory + " " + inventoryTableName + " INNER JOIN " + TableNamesEnum.Products + " " + productsTableName + " ON " + productsTableName + ".InventoryID = " + inventoryTableName + ".InventoryID WHERE " + productsTableName + ".ProductID IN (SELECT MAX(ProductID) FROM " + TableNamesEnum.Products + " GROUP BY InventoryID) AND " + productsTableName + ".TrackInventory = 'true' ORDER BY " + productsTableName + ".Title";
            DataTable dt = ExecuteSelectSQL(sqlToBeExecuted, dbConnection: dbConnection, dbTransaction: dbTransaction);
            // The result table is named after Inventory, even though it also carries product
            // columns.
            dt.TableName = TableNamesEnum.Inventory.ToString();
            return dt;
        }
        #endregion

        #region Transactions Methods
        /// <summary>
        /// Static FROM clause for the transaction grid. The inner joins keep only transactions that
        /// have an order, a listing matched by itemID = eBayItemID, and that listing's product. The
        /// shipping address is left-joined, so orders without one remain.
        /// </summary>
        public static string GetTransactionsViewSQLFromClause ()
        {
            string transactionsTableName = GetTablePrefix(TableNamesEnum.Transactions);
            string ordersTableName = GetTablePrefix(TableNamesEnum.Orders);
            string listingTableName = GetTablePrefix(TableNamesEnum.Listing);
            string productsTableName = GetTablePrefix(TableNamesEnum.Products);
            string addressTableName = GetTablePrefix(TableNamesEnum.Addresses);

            string fromClause = "FROM " + TableNamesEnum.Transactions + " " + transactionsTableName + " INNER JOIN " + TableNamesEnum.Orders + " " + ordersTableName
                + " ON " + ordersTableName + ".OrderID = " + transactionsTableName + ".OrderID "
                + "INNER JOIN " + TableNamesEnum.Listing + " " + listingTableName
                + " ON " + transactionsTableName + ".itemID = " + listingTableName + ".eBayItemID "
                + "INNER JOIN " + TableNamesEnum.Products + " " + productsTableName + " ON " + productsTableName + ".ProductID = " + listingTableName + ".ProductID "
                + "LEFT OUTER JOIN " + TableNamesEnum.Addresses + " " + addressTableName + " ON " + addressTableName + ".AddressID = " + ordersTableName + ".ShippingAddressID "
                + SharedNonUIConstantsType.WHERE + "1 = 1";
            return fromClause;
        }

        public string GetTransactionsViewSQL (string viewName, eBayAPIManager.ebaySvc.SiteCodeType? siteCode = null)
        {
            string columnsToBeFectchedCSV = GetViewColumnsAsCSV(ViewTypeEnum.TransactionView, viewName);

            string transactionsTableName = GetTablePrefix(TableNamesEnum.Transactions);
            string picturesTableName = GetTablePrefix(TableNamesEnum.Pictures);
            string addressTableName = GetTablePrefix(TableNamesEnum.Addresses);

            string thumbnailColumn = picturesTableName + ".Thumbnail";
            string thumbnail_From_LocalPathColumn = picturesTableName + ".Thumbnail_From_LocalPath";
            string folderIDsColumn = transactionsTableName + ".Folder IDs";
            string folderNamesColumn = transactionsTableName + ".Folder Names";

            //Handle the columns that are from Picture table - this is because the individual pictures are stored in ProductPictures table which links to columns in Picture and ties it to the product
            //Thumbnail - This is always the first Picture in the list of Product Pictures
            if (columnsToBeFectchedCSV.Contains(thumbnail_From_LocalPathColumn))
            {
                // Each replacement cuts the CSV at the first occurrence of the name and splices in
                // the subquery, so only that first occurrence changes.
                int startIndex = columnsToBeFectchedCSV.IndexOf(thumbnail_From_LocalPathColumn);
                string str1 = columnsToBeFectchedCSV.Substring(0, startIndex);
                string str2 = columnsToBeFectchedCSV.Substring(startIndex + thumbnail_From_LocalPathColumn.Length);

                // Correlated subquery that resolves the product's first picture (Sno = 1) through
                // ProductPictures, using the literal alias l for the listing row.
                string replacedString = "(SELECT LocalPath FROM Pictures WHERE PictureID = (SELECT PictureID FROM ProductPictures WHERE ProductID = l.ProductID AND Sno = 1)) AS Thumbnail_From_LocalPath";

                columnsToBeFectchedCSV = str1 + replacedString + str2;
            }
            if (columnsToBeFectchedCSV.Contains(thumbnailColumn))
            {
                int startIndex = columnsToBeFectchedCSV.IndexOf(thumbnailColumn);
                string str1 = columnsToBeFectchedCSV.Substring(0, startIndex);
                string str2 = columnsToBeFectchedCSV.Substring(startIndex + thumbnailColumn.Length);

                // Same lookup as above but returns UploadedPath and keeps the column alias
                // Thumbnail.
                string replacedString = "(SELECT UploadedPath FROM Pictures WHERE PictureID = (SELECT PictureID FROM ProductPictures WHERE ProductID = l.ProductID AND Sno = 1)) AS Thumbnail";

                columnsToBeFectchedCSV = str1 + replacedString + str2;
            }


            if (columnsToBeFectchedCSV.Contains(folderIDsColumn))
            {
                int startIndex = columnsToBeFectchedCSV.IndexOf(folderIDsColumn);
                string str1 = columnsToBeFectchedCSV.Substring(0, startIndex);
                string str2 = columnsToBeFectchedCSV.Substring(startIndex + folderIDsColumn.Length);

                // Folder IDs and Folder Names are filled with empty strings under their bracketed
                // names, so the result still has those columns.
                string replacedString = "(SELECT '') AS [Folder IDs]";

                columnsToBeFectchedCSV = str1 + replacedString + str2;
            }
            if (columnsToBeFectchedCSV.Contains(folderNamesColumn))
            {
                int startIndex = columnsToBeFectchedCSV.IndexOf(folderNamesColumn);
                string str1 = columnsToBeFectchedCSV.Substring(0, startIndex);
                string str2 = columnsToBeFectchedCSV.Substring(startIndex + folderNamesColumn.Length);

                string replacedString = "(SELECT '') AS [Folder Names]";

                columnsToBeFectchedCSV = str1 + replacedString + str2;
            }

            // PictureLoc1 to PictureLoc12 each become a subquery for the LocalPath of the picture
            // at that Sno. Example: i = 3 yields "... AND Sno = 3)) AS PictureLoc3".
            for (int i = 1; i <= 12; i++)
            {
                string databasePictureLocPath = picturesTableName + ".PictureLoc" + i;
                if (columnsToBeFectchedCSV.Contains(databasePictureLocPath))
                {
                    int startIndex = columnsToBeFectchedCSV.IndexOf(databasePictureLocPath);
                    string str1 = columnsToBeFectchedCSV.Substring(0, startIndex);
                    string str2 = columnsToBeFectchedCSV.Substring(startIndex + databasePictureLocPath.Length);

                    string replacedString = "(SELECT LocalPath FROM Pictures WHERE PictureID = (SELECT PictureID FROM ProductPictures WHERE ProductID = l.ProductID AND Sno = " + i + ")) AS PictureLoc" + i;
                    columnsToBeFectchedCSV = str1 + replacedString + str2;
                }
            }

            //Custom Fields
            for (int startIndex = 0; ;)
            {
                startIndex = columnsToBeFectchedCSV.IndexOf(MainNonUIConstantsType.CUSTOM_FIELD_START_MARKER, startIndex);
                if (startIndex < 0) { break; }
                int endIndex = columnsToBeFectchedCSV.IndexOf(MainNonUIConstantsType.CUSTOM_FIELD_END_MARKER, startIndex);
                if (endIndex < 0) { break; }
                string str1 = columnsToBeFectchedCSV.Substring(0, startIndex);
                string str2 = columnsToBeFectchedCSV.Substring(endIndex + MainNonUIConstantsType.CUSTOM_FIELD_END_MARKER.Length);
                // Takes the text from one character past the start marker position up to the end
                // marker. The part after the first dot is the field name. Example: a span holding
                // "t.Color" yields the name Color, which BLManager maps to its database column
                // name.
                string customFieldString = columnsToBeFectchedCSV.Substring(startIndex + 1, endIndex - startIndex - 1); //HARDCODED Fix
                int index = customFieldString.IndexOf(".");
                string customFieldName = customFieldString.Substring(index + 1);
                string customFieldDBColumnName = BLManager.GetDBColumnNameForCustomFieldName(customFieldName);
                string replacedString = "(SELECT '') AS '" + customFieldDBColumnName + "'"; //Tests with: SELECT (TestField) FROM ebayListing
                columnsToBeFectchedCSV = str1 + replacedString + str2;
                // Scanning resumes right after the inserted text. Otherwise the next search could
                // start inside the replacement or before it.
                startIndex = (str1 + replacedString).Length;
            }

            //Build a Dictionary with TableName.FieldName as key and the TableNamesEnum as value
            Dictionary<string, TableNamesEnum> tableNamesAndFieldsDictionary = new Dictionary<string, TableNamesEnum>();

            //if "*" is in columnsToBeFectched, then no point in altering the query that gets generated!
            if (!columnsToBeFectchedCSV.Contains("*"))
            {
                //If tableNamesAndFieldsDictionary is present in columnsToBeFectched
                foreach (string columnName in tableNamesAndFieldsDictionary.Keys)
                {
                    if (columnsToBeFectchedCSV.Contains(columnName))
                    {
                        columnsToBeFectchedCSV = InsertProfileNameField(tableNamesAndFieldsDictionary[columnName], columnName, columnsToBeFectchedCSV);
                    }
                }

                //Dont wrap under the If because CFNames and Values column will be nullor emptry string if there are no Custom Fields for this particular row/listing!!!
                columnsToBeFectchedCSV += "," + transactionsTableName + ".CFNamesAndValues";
            }



            // The shared FROM ends in a predicate, so the site clause is added with " AND ". With
            // a siteCode, the caller binds @p1.
            string sqlToBeExecuted = "SELECT " + columnsToBeFectchedCSV + " " + GetTransactionsViewSQLFromClause();
            sqlToBeExecuted += " AND " + GetCountOfTransactionsWhereClause(siteCode);
            return sqlToBeExecuted;
        }

        /// <summary>
        /// With groupByBuyerUserID the SELECT also returns BuyerUserID, but no GROUP BY is added
        /// here. The caller must append a where clause built with groupByBuyerUserID = true, which
        /// ends in GROUP BY.
        /// </summary>
        public string GetTransactionsViewCountSQL(eBayAPIManager.ebaySvc.SiteCodeType? siteCode = null, bool groupByBuyerUserID = false)
        {
            string transactionsTableName = GetTablePrefix(TableNamesEnum.Transactions);
            string ordersTableName = GetTablePrefix(TableNamesEnum.Orders);
            string listingTableName = GetTablePrefix(TableNamesEnum.Listing);
            string sqlToBeExecuted = string.Empty;
            if (groupByBuyerUserID)
            {
                sqlToBeExecuted = "SELECT " + ordersTableName + ".BuyerUserID, COALESCE(COUNT(*),0) ";
            }
            else
            {
                sqlToBeExecuted = "SELECT COALESCE(COUNT(*),0) ";
            }
            sqlToBeExecuted += GetTransactionsViewSQLFromClause();
            sqlToBeExecuted += " AND " + GetCountOfTransactionsWhereClause(siteCode);
            return sqlToBeExecuted;
        }

        public string GetCountOfTransactionsWhereClause(eBayAPIManager.ebaySvc.SiteCodeType? siteCode = null)
        {
            string transactionsTableName = GetTablePrefix(TableNamesEnum.Transactions);
            string ordersTableName = GetTablePrefix(TableNamesEnum.Orders);
            string sqlToBeExecuted = (siteCode != null) ? ordersTableName + ".ListingSiteID  = @p1" : "1 = 1";
            return sqlToBeExecuted;

        }

        /// <summary>
        /// Matches archived orders; the site filter from the base clause still applies.
        /// </summary>
        public string GetCountOfArchivedOrdersWhereClause(eBayAPIManager.ebaySvc.SiteCodeType? siteCode = null)
        {
            string ordersTableName = GetTablePrefix(TableNamesEnum.Orders);
            string sqlToBeExecuted = GetCountOfTransactionsWhereClause(siteCode) + " AND " + ordersTableName + ".IsArchived = 'true'";
            return sqlToBeExecuted;
        }

        /// <summary>
        /// Matches unarchived orders that are neither paid nor shipped. The optional day bounds
        /// compare whole days since CreatedTime against the current UTC date, and null or values of
        /// 0 or less are ignored. Example: unpaidDaysStart = 3 and unpaidDaysEnd = 7 keep orders
        /// created 3 to 7 days ago.
        /// </summary>
        public string GetCountOfAllUnPaidUnshippedOrdersWhereClause(eBayAPIManager.ebaySvc.SiteCodeType? siteCode = null, bool includeArchivedSales = false, bool onlyArchivedSales = false, int? unpaidDaysStart = null, int? unpaidDaysEnd = null, string buyerUserID =null, bool groupByBuyerUserID = false)
        {
            string ordersTableName = GetTablePrefix(TableNamesEnum.Orders);
            string transactionsTableName = GetTablePrefix(TableNamesEnum.Transactions);
            string sqlToBeExecuted = GetCountOfTransactionsWhereClause(siteCode) + " AND " + ordersTableName + ".IsArchived = 'false'";
            sqlToBeExecuted += " AND " + ordersTableName + ".IsPaid = 'false' AND " + ordersTableName + ".IsShipped = 'false'";

            if (unpaidDaysStart != null && unpaidDaysStart > 0)
            {
                sqlToBeExecuted += " AND DATEDIFF(day, " + ordersTableName + ".CreatedTime, GETUTCDATE()) >= " + unpaidDaysStart.Value;
            }
            if (unpaidDaysEnd != null && unpaidDaysEnd > 0)
            {
                sqlToBeExecuted += " AND DATEDIFF(day, " + ordersTableName + ".CreatedTime, GETUTCDATE()) <= " + unpaidDaysEnd.Value;
            }

            if (!string.IsNullOrWhiteSpace(buyerUserID))
            {
                // The buyer ID is written inline with each single quote doubled. Example: a'b
                // becomes 'a''b'.
                sqlToBeExecuted += " AND " + ordersTableName + ".BuyerUserID = '" + buyerUserID.Replace("'", "''") + "'";
            }

            // GROUP BY is appended last, so this fragment must close the statement. Nothing can
            // follow it, and the SELECT must include BuyerUserID, as GetTransactionsViewCountSQL
            // does when grouping.
            if (groupByBuyerUserID)
            {
                sqlToBeExecuted += " GROUP BY " + ordersTableName + ".BuyerUserID";
            }

            return sqlToBeExecuted;
        }

        /// <summary>
        /// Matches unarchived orders that are paid but not shipped. Optional day bounds are
        /// measured from PaidTime rather than CreatedTime, and null or values of 0 or less are
        /// ignored.
        /// </summary>
        public string GetCountOfAllPaidUnshippedOrdersWhereClause(eBayAPIManager.ebaySvc.SiteCodeType? siteCode = null, bool includeArchivedSales = false, bool onlyArchivedSales = false, int? paidDaysStart = null, int? paidDaysEnd = null)
        {
            string ordersTableName = GetTablePrefix(TableNamesEnum.Orders);
            string transactionsTableName = GetTablePrefix(TableNamesEnum.Transactions);
            string sqlToBeExecuted = GetCountOfTransactionsWhereClause(siteCode) + " AND " + ordersTableName + ".IsArchived = 'false'";
            sqlToBeExecuted += " AND " + ordersTableName + ".IsPaid = 'true' AND " + ordersTableName + ".IsShipped = 'false'";

            if (paidDaysStart != null && paidDaysStart > 0)
            {
                sqlToBeExecuted += " AND DATEDIFF(day, " + ordersTableName + ".PaidTime, GETUTCDATE()) >= " + paidDaysStart.Value;
            }
            if (paidDaysEnd != null && paidDaysEnd > 0)
            {
                sqlToBeExecuted += " AND DATEDIFF(day, " + ordersTableName + ".PaidTime, GETUTCDATE()) <= " + paidDaysEnd.Value;
            }
            return sqlToBeExecuted;
        }

        /// <summary>
        /// Matches unarchived orders flagged as both paid and shipped, with the optional site
        /// filter.
        /// </summary>
        public string GetCountOfAllPaidAndShippedOrdersWhereClause (eBayAPIManager.ebaySvc.SiteCodeType? siteCode = null, bool includeArchivedSales = false, bool onlyArchivedSales = false)
        {
            string ordersTableName = GetTablePrefix(TableNamesEnum.Orders);
            string transactionsTableName = GetTablePrefix(TableNamesEnum.Transactions);
            string sqlToBeExecuted = GetCountOfTransactionsWhereClause(siteCode) + " AND " + ordersTableName + ".IsArchived = 'false'";
            sqlToBeExecuted += " AND " + ordersTableName + ".IsPaid = 'true' AND " + ordersTableName + ".IsShipped = 'true'";

            return sqlToBeExecuted;
        }

        /// <summary>
        /// Matches unarchived orders with IsReimbursed = 'true', whatever their paid or shipped
        /// state.
        /// </summary>
        public string GetCountOfReimbursedOrdersWhereClause(eBayAPIManager.ebaySvc.SiteCodeType? siteCode = null, bool includeArchivedSales = false, bool onlyArchivedSales = false)
        {
            string ordersTableName = GetTablePrefix(TableNamesEnum.Orders);
            string transactionsTableName = GetTablePrefix(TableNamesEnum.Transactions);
            string sqlToBeExecuted = GetCountOfTransactionsWhereClause(siteCode) + " AND " + ordersTableName + ".IsArchived = 'false'";
            sqlToBeExecuted += " AND " + ordersTableName + ".IsReimbursed = 'true'";

            return sqlToBeExecuted;
        }

        #endregion

        #region Shopify
  /// <summary>
  /// Reads the ShopifyProduct row whose local key SysId equals sysId. The result is empty if there
  /// is none.
  /// </summary>
  public DataTable GetShopifyProductBySysId(long sysId)
  {
   string sqlToBeExecuted = "SELECT * FROM " + ShopifyTableNamesEnum.ShopifyProduct + " WHERE SysId = @p1";

   DbParameter[] dbParameters = GetDbParameters(1);
   dbParameters[0].Value = sysId;

   DataTable dt = ExecuteSelectSQL(sqlToBeExecuted, dbParameters);
   dt.TableName = ShopifyTableNamesEnum.ShopifyProduct.ToString();

   return dt;
  }

  /// <summary>
  /// Returns every ShopifyProduct row whose Published column is false, binding the flag as a
  /// parameter.
  /// </summary>
  public DataTable GetAllUnpublishedShopifyProducts()
  {
   string sqlToBeExecuted = "SELECT * FROM " + ShopifyTableNamesEnum.ShopifyProduct + " WHERE Published = @p1";

   DbParameter[] dbParameters = GetDbParameters(1);
   dbParameters[0].Value = false;

   DataTable dt = ExecuteSelectSQL(sqlToBeExecuted, dbParameters);
   dt.TableName = ShopifyTableNamesEnum.ShopifyProduct.ToString();

   return dt;
  }

  /// <summary>
  /// Upserts one product. It looks up the row by Id when Id is set, otherwise by SysId. It writes
  /// all fields, saves, and reads back SysId, then saves the child records. Children come after the
  /// parent because each needs the parent's SysId as its SP_SysId.
  /// </summary>
  public void SaveShopifyProduct(ShopifyShared.Model.ShopifyProduct sp)
  {
   string sqlToBeExecuted = string.Empty;

   if (sp.Id.HasValue)
   {
    sqlToBeExecuted = "SELECT * FROM " + ShopifyTableNamesEnum.ShopifyProduct + " WHERE Id = @p1";
   }
   else
   {
    sqlToBeExecuted = "SELECT * FROM " + ShopifyTableNamesEnum.ShopifyProduct + " WHERE SysId = @p1";
   }

   DbParameter[] dbParameters = GetDbParameters(1);

   if (sp.Id.HasValue)
   {
    dbParameters[0].Value = sp.Id.Value;
   }
   else
   {
    dbParameters[0].Value = sp.SysId;
   }

   DataTable dt = ExecuteSelectSQL(sqlToBeExecuted, dbParameters);

   DataRow dr = null;
   bool isInsert = false;
   // No match means an insert. Id is copied only when set, so a product without Id gets a new row
   // keyed only by the generated SysId.
   if (dt.Rows.Count == 0)
   {
    isInsert = true;
    dr = dt.NewRow();
    if (sp.Id.HasValue)
    {
     SetFieldValue(dr, "Id", sp.Id.Value);
    }
   }
   else
   {
    dr = dt.Rows[0];
   }

   SetFieldValue(dr, "Title", sp.Title);
   SetFieldValue(dr, "BodyHtml", sp.BodyHtml);
   SetFieldValue(dr, "CreatedAt", sp.CreatedAt);
   SetFieldValue(dr, "GiftCard", sp.GiftCard);
   SetFieldValue(dr, "Handle", sp.Handle);
   SetFieldValue(dr, "MetafieldsGlobalDescriptionTag", sp.MetafieldsGlobalDescriptionTag);
   SetFieldValue(dr, "MetafieldsGlobalTitleTag", sp.MetafieldsGlobalTitleTag);
   SetFieldValue(dr, "ProductType", sp.ProductType);
   SetFieldValue(dr, "Published", sp.Published);
   SetFieldValue(dr, "PublishedAt", sp.PublishedAt);
   SetFieldValue(dr, "PublishedScope", sp.PublishedScope);
   SetFieldValue(dr, "Tags", sp.Tags);
   SetFieldValue(dr, "TemplateSuffix", sp.TemplateSuffix);
   SetFieldValue(dr, "UpdatedAt", sp.UpdatedAt);
   SetFieldValue(dr, "Vendor", sp.Vendor);

   // CreationSource is stored as its string form, not as a number.
   SetFieldValue(dr, "CreationSource", sp.CreationSource.ToString());

   // DateCreated is set only on insert, so updates keep the original value; DateLastUpdated is
   // refreshed every time.
   if (isInsert)
   {
    SetFieldValue(dr, "DateCreated", System.DateTime.UtcNow);
   }
   SetFieldValue(dr, "DateLastUpdated", System.DateTime.UtcNow);

   if (isInsert)
   {
    dt.Rows.Add(dr);
   }

   // Inserts name SysId as the identity column, while updates pass an empty name because the
   // existing row already has its key.
   if (isInsert)
   {
    SaveChanges(dt, ShopifyTableNamesEnum.ShopifyProduct.ToString(), identityColumnName: "SysId");
   }
   else
   {
    SaveChanges(dt, ShopifyTableNamesEnum.ShopifyProduct.ToString(), identityColumnName: "");
   }
   // The children below take this SysId from the row after SaveChanges. On insert, that is the
   // value produced for the identity column.
   sp.SysId = Convert.ToInt64(dr["SysId"]);

   // Metafields are tagged with SysType "Product", the value GetAllShopifyMetafieldsForSysId
   // filters on to read them back.
   foreach (ShopifyShared.Model.ShopifyMetafield shopifyMetafield in sp.Metafields)
   {
    shopifyMetafield.SP_SysId = sp.SysId;
    shopifyMetafield.SP_SysType = "Product";
    SaveMetafield(shopifyMetafield);
   }

   foreach (ShopifyShared.Model.ShopifyProductImage productImage in sp.Images)
   {
    productImage.SP_SysId = sp.SysId;
    SaveShopifyProductImage(productImage);
   }

   foreach (ShopifyShared.Model.ShopifyProductOption productOption in sp.Options)
   {
    productOption.SP_SysId = sp.SysId;
    SaveShopifyProductOption(productOption);
   }

   foreach (ShopifyShared.Model.ShopifyProductVariant productVariant in sp.Variants)
   {
    productVariant.SP_SysId = sp.SysId;
    SaveShopifyProductVariant(productVariant);
   }
  }

  public void DeleteShopifyProduct(long sysId)
  {
   string sqlToBeExecuted = "DELETE FROM " + ShopifyTableNamesEnum.ShopifyProduct + " WHERE SysId = @p1";

   DbParameter[] dbParameters = GetDbParameters(1);
   dbParameters[0].Value = sysId;

   ExecuteSQL(sqlToBeExecuted, dbParameters);
  }

  /// <summary>
  /// Returns all image rows attached to one product through SP_SysId.
  /// </summary>
  public DataTable GetAllShopifyProductImagesForSysId(long sysId)
  {
   string sqlToBeExecuted = "SELECT * FROM " + ShopifyTableNamesEnum.ShopifyProductImage + " WHERE SP_SysId = @p1";

   DbParameter[] dbParameters = GetDbParameters(1);
   dbParameters[0].Value = sysId;

   DataTable dt = ExecuteSelectSQL(sqlToBeExecuted, dbParameters);
   dt.TableName = ShopifyTableNamesEnum.ShopifyProductImage.ToString();

   return dt;
  }

  /// <summary>
  /// Upserts one image. It matches on Id when set, otherwise on ImageId, and uses the same insert
  /// or update and date-stamp rules as SaveShopifyProduct.
  /// </summary>
  public void SaveShopifyProductImage(ShopifyShared.Model.ShopifyProductImage spi)
  {
   string sqlToBeExecuted = string.Empty;

   if (spi.Id.HasValue)
   {
    sqlToBeExecuted = "SELECT * FROM " + ShopifyTableNamesEnum.ShopifyProductImage + " WHERE Id = @p1";
   }
   else
   {
    sqlToBeExecuted = "SELECT * FROM " + ShopifyTableNamesEnum.ShopifyProductImage + " WHERE ImageId = @p1";
   }

   DbParameter[] dbParameters = GetDbParameters(1);

   if (spi.Id.HasValue)
   {
    dbParameters[0].Value = spi.Id.Value;
   }
   else
   {
    dbParameters[0].Value = spi.ImageId;
   }

   DataTable dt = ExecuteSelectSQL(sqlToBeExecuted, dbParameters);

   DataRow dr = null;
   bool isInsert = false;
   if (dt.Rows.Count == 0)
   {
    isInsert = true;
    dr = dt.NewRow();
    if (spi.Id.HasValue)
    {
     SetFieldValue(dr, "Id", spi.Id.Value);
    }
   }
   else
   {
    dr = dt.Rows[0];
   }

   // VariantIds is stored as one comma-separated string. Example: variants 11 and 12 become
   // "11,12", and an empty list stores an empty string.
   string commaSeperatedVariantIds = string.Join(",", spi.VariantIds);

   SetFieldValue(dr, "SP_SysId", spi.SP_SysId);
   SetFieldValue(dr, "ProductId", spi.ProductId);
   SetFieldValue(dr, "AltText", spi.AltText);
   SetFieldValue(dr, "CreatedAt", spi.CreatedAt);
   SetFieldValue(dr, "Position", spi.Position);
   SetFieldValue(dr, "Src", spi.Src);
   SetFieldValue(dr, "UpdatedAt", spi.UpdatedAt);
   SetFieldValue(dr, "VariantIds", commaSeperatedVariantIds);

   if (isInsert)
   {
    SetFieldValue(dr, "DateCreated", System.DateTime.UtcNow);
   }
   SetFieldValue(dr, "DateLastUpdated", System.DateTime.UtcNow);

   if (isInsert)
   {
    dt.Rows.Add(dr);
   }

   // The identity column name is empty here, and no key is read back after saving an image.
   SaveChanges(dt, ShopifyTableNamesEnum.ShopifyProductImage.ToString(), identityColumnName: "");
  }

  /// <summary>
  /// Removes every image row belonging to the product with this SysId in one statement.
  /// </summary>
  public void DeleteAllShopifyProductImages(long sysId)
  {
   string sqlToBeExecuted = "DELETE FROM " + ShopifyTableNamesEnum.ShopifyProductImage + " WHERE SP_SysId = @p1";

   DbParameter[] dbParameters = GetDbParameters(1);
   dbParameters[0].Value = sysId;

   ExecuteSQL(sqlToBeExecuted, dbParameters);
  }

  /// <summary>
  /// Metafields are keyed by owner SysId and owner type, so the same SysId under a different
  /// SP_SysType returns different rows. Products use the type "Product".
  /// </summary>
  public DataTable GetAllShopifyMetafieldsForSysId(long sysId, string sysType)
  {
   string sqlToBeExecuted = "SELECT * FROM " + ShopifyTableNamesEnum.ShopifyMetafield + " WHERE SP_SysId = @p1 AND SP_SysType=@p2";

   DbParameter[] dbParameters = GetDbParameters(2);
   dbParameters[0].Value = sysId;
   dbParameters[1].Value = sysType;

   DataTable dt = ExecuteSelectSQL(sqlToBeExecuted, dbParameters);
   dt.TableName = ShopifyTableNamesEnum.ShopifyMetafield.ToString();

   return dt;
  }
  #endregion
 }
}
