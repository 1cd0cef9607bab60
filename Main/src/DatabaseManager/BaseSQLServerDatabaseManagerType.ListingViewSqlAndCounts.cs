/*
 * Builds SQL Server query text for the listing and listing-template views: the column list of the
 * listings view, COUNT queries, and many WHERE clauses that pick listings by state.
 * GetListingsViewSQL takes the view's column CSV and rewrites selected prefixed column names into
 * computed subqueries or aliases by plain string splicing. It then joins the result to the FROM
 * clause from GetListingsViewSQLFromClause, with SetSQLForIntlSiteVisibility and
 * InsertProfileNameField as its splicing helpers. The WHERE-clause builders are layered: narrower
 * ones start from a broader clause, such as the active-listing or ended-listing clause, and append
 * AND terms, so a change to a base clause reaches every builder that calls it. Fragments are
 * qualified with the prefix that GetTablePrefix returns for their table.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Main;
using Main.DataObject;
using eBayAPIManager.ebaySvc;
using MySql.Data.MySqlClient;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Returns the full SELECT for the named listings view. The column CSV is edited in place:
        /// each special column is found by its prefixed name, cut out with Substring around its
        /// first occurrence, and replaced by an expression with its own alias, so the result set
        /// keeps the expected column names. The flag is passed straight to GetViewColumnsAsCSV.
        /// </summary>
        public string GetListingsViewSQL(string viewName, bool generateColumnListOnlyForPrimaryTable = false)
        {

            // Every later step searches this string for exact '<prefix>.<column>' text, so the CSV
            // must use the same prefixes that GetTablePrefix returns here.
            string columns = GetViewColumnsAsCSV(ViewTypeEnum.ListingView, viewName, generateColumnListOnlyForPrimaryTable);

            //Columns to apply special handling
            string listingTableName = GetTablePrefix(TableNamesEnum.Listing);
            string productsTableName = GetTablePrefix(TableNamesEnum.Products);
            string picturesTableName = GetTablePrefix(TableNamesEnum.Pictures);

            // The Thumbnail name is a leading substring of Thumbnail_From_LocalPath, which is why
            // the longer one is replaced first further down.
            string thumbnailColumn = picturesTableName + ".Thumbnail";
            string thumbnailColumn2 = picturesTableName + ".Thumbnail_From_LocalPath";

            string intlSiteVisibilityNA = listingTableName + ".InternationalSiteVisibilityNA";
            string intlSiteVisibilityUK = listingTableName + ".InternationalSiteVisibilityUK";
            string intlSiteVisibilityAU = listingTableName + ".InternationalSiteVisibilityAU";

            string folderIdsColumnName = listingTableName + ".Folder IDs";
            string folderNamesColumnName = listingTableName + ".Folder Names";

            string sellerDesignerIDColumnName = listingTableName + ".SiteIDAndListingDesignerThemeID";
            string sellerStorefrontCategoryIDColumnName = listingTableName + ".eBayUserIDAndStorefront_StoreCategoryID";
            string sellerStorefrontCategory2IDColumnName = listingTableName + ".eBayUserIDAndStorefront_StoreCategory2ID";

            string productHeightColumnName = productsTableName + ".Height";
            string productLengthColumnName = productsTableName + ".Length";
            string productWidthColumnName = productsTableName + ".Width";

            string productWeightMajorColumnName = productsTableName + ".WeightMajor";
            string productWeightMinorColumnName = productsTableName + ".WeightMinor";

            // Each of the three visibility columns becomes a computed BIT column. The helper looks
            // the column up again and cuts at that index, so this Contains check must come before
            // each call; an absent column would give IndexOf -1.
            if (columns.Contains(intlSiteVisibilityNA))
            {
                columns = SetSQLForIntlSiteVisibility(TableNamesEnum.Listing, columns, "InternationalSiteVisibilityNA");
            }
            if (columns.Contains(intlSiteVisibilityUK))
            {
                columns = SetSQLForIntlSiteVisibility(TableNamesEnum.Listing, columns, "InternationalSiteVisibilityUK");
            }

            if (columns.Contains(intlSiteVisibilityAU))
            {
                columns = SetSQLForIntlSiteVisibility(TableNamesEnum.Listing, columns, "InternationalSiteVisibilityAU");
            }

            // Folder IDs and Folder Names contain a space in their names; each is replaced by a
            // constant empty-string column under the same bracketed alias, so the column still
            // exists in the result.
            if (columns.Contains(folderIdsColumnName))
            {
                // Splice pattern used throughout: y1 is everything before the first match and z1
                // everything after it, so only that first occurrence is replaced and the
                // surrounding commas stay intact. Example: 'a,<prefix>.Folder IDs,b' becomes
                // 'a,(SELECT '') AS [Folder IDs],b'.
                int x1 = columns.IndexOf(folderIdsColumnName);
                string y1 = columns.Substring(0, x1);
                string z1 = columns.Substring(x1 + folderIdsColumnName.Length);

                string new1 = "(SELECT '') AS [Folder IDs]";
                columns = y1 + new1 + z1;
            }
            if (columns.Contains(folderNamesColumnName))
            {
                int x1 = columns.IndexOf(folderNamesColumnName);
                string y1 = columns.Substring(0, x1);
                string z1 = columns.Substring(x1 + folderNamesColumnName.Length);

                string new1 = "(SELECT '') AS [Folder Names]";
                columns = y1 + new1 + z1;
            }

            // Combines Site and ListingDesigner_ThemeID as 'Site:ThemeID'. The CONVERT turns the
            // theme ID into text so that + concatenates rather than adds. Both columns are
            // unqualified, so they resolve against the outer row.
            if (columns.Contains(sellerDesignerIDColumnName))
            {
                int x1 = columns.IndexOf(sellerDesignerIDColumnName);
                string y1 = columns.Substring(0, x1);
                string z1 = columns.Substring(x1 + sellerDesignerIDColumnName.Length);

                string new1 = "(SELECT (Site + ':' + CONVERT(NVARCHAR(100), ListingDesigner_ThemeID))) AS [SiteIDAndListingDesignerThemeID]";
                columns = y1 + new1 + z1;
            }

            // Same 'eBayUserID:CategoryID' pattern for the primary store category; the next block
            // repeats it for the second store category.
            if (columns.Contains(sellerStorefrontCategoryIDColumnName))
            {
                int x1 = columns.IndexOf(sellerStorefrontCategoryIDColumnName);
                string y1 = columns.Substring(0, x1);
                string z1 = columns.Substring(x1 + sellerStorefrontCategoryIDColumnName.Length);

                string new1 = "(SELECT (eBayUserID + ':' + CONVERT(NVARCHAR(100), Storefront_StoreCategoryID))) AS [eBayUserIDAndStorefront_StoreCategoryID]";
                columns = y1 + new1 + z1;
            }

            if (columns.Contains(sellerStorefrontCategory2IDColumnName))
            {
                int x1 = columns.IndexOf(sellerStorefrontCategory2IDColumnName);
                string y1 = columns.Substring(0, x1);
                string z1 = columns.Substring(x1 + sellerStorefrontCategory2IDColumnName.Length);

                string new1 = "(SELECT (eBayUserID + ':' + CONVERT(NVARCHAR(100), Storefront_StoreCategory2ID))) AS [eBayUserIDAndStorefront_StoreCategory2ID]";
                columns = y1 + new1 + z1;
            }

            // Package dimensions are chosen per product: with MeasurementSystem 'English' the
            // plain column is returned, any other value gives the Metric one, e.g. PackageHeight
            // versus MetricPackageHeight. The subquery correlates on p.ProductID, so the outer
            // query needs a row source named p.
            if (columns.Contains(productHeightColumnName))
            {
                int x1 = columns.IndexOf(productHeightColumnName);
                string y1 = columns.Substring(0, x1);
                string z1 = columns.Substring(x1 + productHeightColumnName.Length);

                string new1 = "(SELECT (CASE WHEN MeasurementSystem = 'English' THEN PackageHeight ELSE MetricPackageHeight END) FROM Products WHERE ProductID = p.ProductID) AS [Height]";
                columns = y1 + new1 + z1;
            }

            if (columns.Contains(productLengthColumnName))
            {
                int x1 = columns.IndexOf(productLengthColumnName);
                string y1 = columns.Substring(0, x1);
                string z1 = columns.Substring(x1 + productLengthColumnName.Length);

                string new1 = "(SELECT (CASE WHEN MeasurementSystem = 'English' THEN PackageLength ELSE MetricPackageLength END) FROM Products WHERE ProductID = p.ProductID) AS [Length]";
                columns = y1 + new1 + z1;
            }


            if (columns.Contains(productWidthColumnName))
            {
                int x1 = columns.IndexOf(productWidthColumnName);
                string y1 = columns.Substring(0, x1);
                string z1 = columns.Substring(x1 + productWidthColumnName.Length);

                string new1 = "(SELECT (CASE WHEN MeasurementSystem = 'English' THEN PackageWidth ELSE MetricPackageWidth END) FROM Products WHERE ProductID = p.ProductID) AS [Width]";
                columns = y1 + new1 + z1;
            }

            // WeightMajor and WeightMinor follow the same English-or-metric choice as the
            // dimensions above.
            if (columns.Contains(productWeightMajorColumnName))
            {
                int x1 = columns.IndexOf(productWeightMajorColumnName);
                string y1 = columns.Substring(0, x1);
                string z1 = columns.Substring(x1 + productWeightMajorColumnName.Length);

                string new1 = "(SELECT (CASE WHEN MeasurementSystem = 'English' THEN WeightMajor ELSE MetricWeightMajor END) FROM Products WHERE ProductID = p.ProductID) AS [WeightMajor]";
                columns = y1 + new1 + z1;
            }

            if (columns.Contains(productWeightMinorColumnName))
            {
                int x1 = columns.IndexOf(productWeightMinorColumnName);
                string y1 = columns.Substring(0, x1);
                string z1 = columns.Substring(x1 + productWeightMinorColumnName.Length);

                string new1 = "(SELECT (CASE WHEN MeasurementSystem = 'English' THEN WeightMinor ELSE MetricWeightMinor END) FROM Products WHERE ProductID = p.ProductID) AS [WeightMinor]";
                columns = y1 + new1 + z1;
            }

            //In case thumbnail columns did not get retrieved as part of primaryColumns, then retrieve them
            if (columns.Contains(thumbnailColumn2))
            {
                // Thumbnail_From_LocalPath is served from the pictures LocalPath column. This
                // block runs before the Thumbnail one because '<prefix>.Thumbnail' is also found
                // inside '<prefix>.Thumbnail_From_LocalPath'; after this rewrite the longer name
                // no longer follows the prefix, so the next block cannot match inside it.
                int x1 = columns.IndexOf(thumbnailColumn2);
                string y1 = columns.Substring(0, x1);
                string z1 = columns.Substring(x1 + thumbnailColumn2.Length);

                string new1 = picturesTableName + ".LocalPath AS Thumbnail_From_LocalPath";
                columns = y1 + new1 + z1;
            }

            //In case thumbnail columns did not get retrieved as part of primaryColumns, then retrieve them
            if (columns.Contains(thumbnailColumn))
            {
                // Thumbnail is served from the pictures UploadedPath column.
                int x1 = columns.IndexOf(thumbnailColumn);
                string y1 = columns.Substring(0, x1);
                string z1 = columns.Substring(x1 + thumbnailColumn.Length);

                string new1 = picturesTableName + ".UploadedPath AS Thumbnail";
                columns = y1 + new1 + z1;
            }


            //Picture location columns are shown as the local path thumbnail
            for (int i = 1; i <= 12; ++i)
            {
                // PictureLoc1 to PictureLoc12 are each rewritten, first occurrence only, to
                // LocalPath under the Thumbnail alias. Because '<prefix>.PictureLoc1' is also a
                // leading substring of PictureLoc10 to PictureLoc12, the i = 1 pass matches
                // whichever of those appears first in the list.
                string picturesTableCol = picturesTableName + ".PictureLoc" + i;
                if (columns.Contains(picturesTableCol))
                {
                    int x1 = columns.IndexOf(picturesTableCol);
                    string y1 = columns.Substring(0, x1);
                    string z1 = columns.Substring(x1 + picturesTableCol.Length);

                    string new1 = picturesTableName + ".LocalPath AS Thumbnail";
                    columns = y1 + new1 + z1;
                }
            }

            #region For CustomFields
            // Custom field columns sit between the start and end markers. Each pass finds the next
            // start marker from startIndex and the first end marker after it; the loop stops when
            // either is missing, so an unclosed marker leaves the rest of the list unchanged.
            int startIndex = 0;
            while (true)
            {
                startIndex = columns.IndexOf(MainNonUIConstantsType.CUSTOM_FIELD_START_MARKER, startIndex);
                if (startIndex < 0)
                    break;

                int endIndex = columns.IndexOf(MainNonUIConstantsType.CUSTOM_FIELD_END_MARKER, startIndex);
                if (endIndex < 0)
                    break;

                string x1 = columns.Substring(0, startIndex);
                string z1 = columns.Substring(endIndex + MainNonUIConstantsType.CUSTOM_FIELD_END_MARKER.Length);
                // tmp is the text from one character past the start index up to the end marker.
                // The field name is what follows the first '.', or all of tmp when there is no
                // dot, since IndexOf then returns -1 and Substring(0) keeps everything.
                string tmp = columns.Substring(startIndex + 1, endIndex - startIndex - 1);
                int index1 = tmp.IndexOf(".");
                string customFieldName = tmp.Substring(index1 + 1);
                // The alias comes from BLManager's mapping of the custom field name; the column
                // value is an empty constant and the alias is written in single quotes.
                string returnAlias = Main.ViewModel.BLManager.GetDBColumnNameForCustomFieldName(customFieldName);
                string new1 = "(SELECT '') AS '" + returnAlias + "'";

                columns = x1 + new1 + z1;
                // Resumes the search just after the inserted text, so the new fragment is never
                // rescanned and each marker pair is handled once.
                startIndex = (x1 + new1).Length;
            }
            #endregion For CustomFields

            // Maps a column name to the table whose display name InsertProfileNameField should add
            // next to that column.
            Dictionary<string, TableNamesEnum> columnsInForeginTablesToGetProfileNameFor = new Dictionary<string, TableNamesEnum>();

            // With a wildcard anywhere in the list, no profile-name subqueries are inserted and
            // CFNamesAndValues is not appended.
            if (!columns.Contains("*"))
            {
                foreach (string columnName in columnsInForeginTablesToGetProfileNameFor.Keys)
                {
                    if (columns.Contains(columnName))
                    {
                        columns = InsertProfileNameField(columnsInForeginTablesToGetProfileNameFor[columnName], columnName, columns);
                    }
                }

                // Appended with a leading comma, so columns must already hold at least one column
                // here.
                columns += "," + listingTableName + ".CFNamesAndValues";
            }

            // The column list is followed by a single space and the FROM clause from
            // GetListingsViewSQLFromClause.
            string listingsViewSQL = "SELECT " + columns + " " + GetListingsViewSQLFromClause();
            return listingsViewSQL;
        }

        /// <summary>
        /// Replaces '&lt;prefix&gt;.&lt;intlFieldName&gt;' with a BIT column that is true when
        /// CrossBorderTrade contains the mapped code: NA maps to 'NA', UK to 'GB', AU to 'AU'. The
        /// cut length is field name length + prefix length + 1 for the dot, exactly the searched
        /// text. Callers must confirm the column is present, since IndexOf returns -1 otherwise.
        /// </summary>
        private string SetSQLForIntlSiteVisibility(TableNamesEnum forTable, string listOfColumnsToDisplay, string intlFieldName)
        {
            string prefix = GetTablePrefix(forTable);

            int x1 = listOfColumnsToDisplay.IndexOf(prefix + "." + intlFieldName);
            string y1 = listOfColumnsToDisplay.Substring(0, x1);
            string z1 = listOfColumnsToDisplay.Substring(x1 + (intlFieldName.Length + prefix.Length + 1));

            string countryCode = string.Empty;
            if (intlFieldName.Equals("InternationalSiteVisibilityNA"))
            {
                countryCode = "NA";
            }
            else if (intlFieldName.Equals("InternationalSiteVisibilityUK"))
            {
                countryCode = "GB"; 
            }
            else if (intlFieldName.Equals("InternationalSiteVisibilityAU"))
            {
                countryCode = "AU";
            }

            // Example: for InternationalSiteVisibilityUK, a CrossBorderTrade value containing 'GB'
            // makes CHARINDEX positive, giving CAST('true' AS BIT), which is 1, under the alias
            // [InternationalSiteVisibilityUK].
            string createColumnForIntlSiteVisibility = "(SELECT CAST(CASE WHEN (CHARINDEX('" + countryCode + "', CrossBorderTrade) > 0) THEN 'true' ELSE 'false' END AS BIT)) AS [" + intlFieldName + "]";
            listOfColumnsToDisplay = y1 + createColumnForIntlSiteVisibility + z1;

            return listOfColumnsToDisplay;
        }

        /// <summary>
        /// Inserts, right after columnName in the list, a subquery returning the display name for
        /// that ID, leaving the ID column itself in place. The if chain maps each recognised ID
        /// column to its lookup table and alias; any other name returns the list unchanged.
        /// tableName picks the prefix of the table holding the ID.
        /// </summary>
        private string InsertProfileNameField(TableNamesEnum tableName, string columnName, string listOfColumnsToDisplay)
        {
            string onTable = null;
            string columnAlias = null;

            if (columnName.Equals("AdTemplateID"))
            {
                onTable = TableNamesEnum.AdTemplates.ToString();
                columnAlias = "AdTemplate";
            }
            else if (columnName.Equals("PrimaryCategoryID"))
            {
                onTable = TableNamesEnum.eBayCategories.ToString();
                columnAlias = "PrimaryCategory";
            }
            else if (columnName.Equals("SecondaryCategory_CategoryID"))
            {
                onTable = TableNamesEnum.eBayCategories.ToString();
                columnAlias = "SecondaryCategory";
            }
            else if (columnName.Equals("Storefront_StoreCategoryID"))
            {
                onTable = TableNamesEnum.StoreCategories.ToString();
                columnAlias = "PrimaryStoreCategory";
            }
            else if (columnName.Equals("Storefront_StoreCategory2ID"))
            {
                onTable = TableNamesEnum.StoreCategories.ToString();
                columnAlias = "SecondaryStoreCategory";
            }
            else if (columnName.Equals("WLPaymentProfileID"))
            {
                onTable = TableNamesEnum.eBayPaymentProfiles.ToString();
                columnAlias = "PaymentProfile";
            }
            else if (columnName.Equals("WLShippingProfileID"))
            {
                onTable = TableNamesEnum.eBayShippingProfiles.ToString();
                columnAlias = "ShippingProfile";
            }
            else if (columnName.Equals("WLReturnProfileID"))
            {
                onTable = TableNamesEnum.eBayReturnPolicyProfiles.ToString();
                columnAlias = "ReturnProfile";
            }
            else if (columnName.Equals("ConsignorID"))
            {
                onTable = TableNamesEnum.Consignors.ToString();
                columnAlias = "ConsignorName";
            }
            else if (columnName.Equals("ConsignorPolicyID"))
            {
                onTable = TableNamesEnum.ConsignorPolicies.ToString();
                columnAlias = "PolicyName";
            }
            else
            {
                return listOfColumnsToDisplay;
            }

            string prefix = GetTablePrefix(tableName);
            // part1 runs through the end of the first occurrence of columnName and part2 is the
            // rest; commas are trimmed from their joining ends so the method can add its own ', '
            // separators. Example: 'x,<prefix>.AdTemplateID,y' gives 'x,<prefix>.AdTemplateID,
            // (SELECT Title FROM AdTemplates WHERE TemplateID = <prefix>.AdTemplateID) AS
            // [AdTemplate], y'.
            int index = listOfColumnsToDisplay.IndexOf(columnName);
            string part1 = listOfColumnsToDisplay.Substring(0, index + columnName.Length).TrimEnd(",".ToCharArray());
            string part2 = listOfColumnsToDisplay.Substring(index + columnName.Length).TrimStart(",".ToCharArray());

            if (!string.IsNullOrWhiteSpace(part1)) 
                listOfColumnsToDisplay = (part1 + ", ");

            if (onTable == TableNamesEnum.AdTemplates.ToString())
            {
                listOfColumnsToDisplay += "(SELECT Title FROM " + onTable + " WHERE TemplateID = " + prefix + "." + columnName + ") AS [" + columnAlias + "]";
            }
            else if (onTable == TableNamesEnum.eBayCategories.ToString())
            {
                // Category names are per site, so the lookup matches both CategoryID and the
                // listing's Site.
                listOfColumnsToDisplay += "(SELECT CategoryName FROM " + onTable + " WHERE CategoryID = " + prefix + "." + columnName + " AND SiteID = " + prefix + ".Site) AS [" + columnAlias + "]";
            }
            else if (onTable == TableNamesEnum.StoreCategories.ToString())
            {
                // Store categories are per seller, so the lookup matches CategoryID and the
                // listing's eBayUserID.
                listOfColumnsToDisplay += "(SELECT Name FROM " + onTable + " WHERE CategoryID = " + prefix + "." + columnName + " AND eBayUserID = " + prefix + ".eBayUserID) AS [" + columnAlias + "]";
            }
            else if (
                onTable == TableNamesEnum.eBayPaymentProfiles.ToString() ||
                onTable == TableNamesEnum.eBayShippingProfiles.ToString() ||
                onTable == TableNamesEnum.eBayReturnPolicyProfiles.ToString())
            {
                // Profiles belong to a seller and a site: a listing on the eBayMotors site uses
                // profiles stored under the US site, any other site uses its own. The enum values
                // are written into the SQL as their names.
                listOfColumnsToDisplay += 
                    "(SELECT ProfileName FROM " + onTable + 
                    " WHERE eBayUserID = " + prefix + ".eBayUserID" + 
                    " AND ((" + prefix + ".Site != '" + SiteCodeType.eBayMotors + "' AND SiteID = " + prefix + ".Site) OR (" + 
                    prefix + ".Site = '" + SiteCodeType.eBayMotors + "' AND SiteID = '" + SiteCodeType.US + "')) AND WLProfileID = " + 
                    prefix + "." + columnName + ") AS [" + columnAlias + "]";
			}
			else if (onTable == TableNamesEnum.Consignors.ToString())
            {
                listOfColumnsToDisplay += "(SELECT ConsignorName FROM " + onTable + " WHERE ConsignorID = " + prefix + "." + columnName + ") AS [" + columnAlias + "]";
            }
            else if (onTable == TableNamesEnum.ConsignorPolicies.ToString())
            {
                listOfColumnsToDisplay += "(SELECT PolicyName FROM " + onTable + " WHERE ConsignorPolicyID = " + prefix + "." + columnName + ") AS [" + columnAlias + "]";
            }

            // An empty remainder means the column was last in the list, so no trailing separator
            // is added.
            if (!string.IsNullOrWhiteSpace(part2)) 
                listOfColumnsToDisplay += (", " + part2);

            return listOfColumnsToDisplay;
        }

        #region ListingTemplates
        /// <summary>
        /// Counts rows of the template view's FROM clause; COUNT(*) with no GROUP BY returns one
        /// row holding 0 when nothing matches.
        /// </summary>
        public string GetListingTemplatesViewCountSQL()
        {
            string sql = "SELECT COALESCE(COUNT(*),0) " + GetListingTemplatesViewSQLFromClause();
            return sql;
        }

        /// <summary>
        /// Uses the dedicated count FROM clause, not the one of the listings view.
        /// </summary>
        public string GetListingsViewCountSQL()
        {
            string sql = "SELECT COALESCE(COUNT(*),0) " + GetListingsCountViewSQLFromClause();
            return sql;
        }

        /// <summary>
        /// Returns '1 = 1', a condition true for every row, so all templates match and further AND
        /// terms can be appended.
        /// </summary>
        public string GetCountOfListingTemplatesWhereClause()
        {
            string listingTemplateTablePrefix = GetTablePrefix(TableNamesEnum.ListingTemplates);
            string whereClause;
            whereClause = "1 = 1";
            return whereClause;
        }
        #endregion

        #region Listings
        /// <summary>
        /// Without archived listings only rows with IsArchived 'false' match; with them, '1 = 1'
        /// matches every row.
        /// </summary>
        public string GetCountOfListingsWhereClause(bool includeArchivedListings)
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string whereClause;

            whereClause = (includeArchivedListings) ? "1 = 1" : listingTablePrefix + ".IsArchived = 'false'";

            return whereClause;
        }

        /// <summary>
        /// Saved listings are unarchived, unprocessed 'WL-' items whose ScheduleTime lies more than
        /// 365 days after the current UTC time, the range that the scheduled clause below excludes.
        /// ScheduleTime is left unqualified.
        /// </summary>
        public string GetCountOfSavedListingsWhereClause()
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);

            string whereClause = listingTablePrefix + ".IsArchived = 'false'";
            whereClause += " AND (" + listingTablePrefix + ".eBayItemID LIKE 'WL-%' AND " + listingTablePrefix + ".WLScheduleProcessedOn IS NULL)";

            whereClause += " AND ScheduleTime > DATEADD(DAY, 365, GETUTCDATE())";

            return whereClause;
        }

        /// <summary>
        /// Scheduled listings come in two kinds. The 'WL-' kind is unprocessed with no ScheduleTime
        /// or one at most 365 days ahead; the other kind has a future StartTime and an eBayItemID
        /// not starting with 'WL-'. byWL true keeps the first, false the second, null either,
        /// joined by OR in parentheses so the archive filter applies to both.
        /// </summary>
        public string GetCountOfScheduledListingsWhereClause(bool includeArchivedListings = false, bool? byWL = null)
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string whereClause = (includeArchivedListings) ? "1 = 1" : listingTablePrefix + ".IsArchived = 'false'";

            string whereClauseFromWL = "(" + listingTablePrefix + ".eBayItemID LIKE 'WL-%' AND " + listingTablePrefix + ".WLScheduleProcessedOn IS NULL " +
                "AND (ScheduleTime IS NULL OR ScheduleTime <= DATEADD(DAY, 365, GETUTCDATE())))";

            string whereClauseFromWC = "(" + listingTablePrefix + ".StartTime > GetUTCDate() AND " + listingTablePrefix + ".eBayItemID NOT LIKE 'WL-%')";

            if (byWL != null)
            {
                if ((bool)byWL)
                {
                    whereClause += " AND " + whereClauseFromWL;
                }
                else
                {
                    whereClause += " AND " + whereClauseFromWC;
                }
            }
            else
            {
                whereClause += " AND (" + whereClauseFromWL + " OR " + whereClauseFromWC + ")";
            }

            return whereClause;
        }

        /// <summary>
        /// Base of the active-listing clauses: StartTime not in the future and status Active. Each
        /// nullable filter adds one AND term when set and nothing when null, so callers pass null
        /// explicitly to drop the stock filter, whose default is true.
        /// </summary>
        public string GetCountOfActiveListingsWhereClause(ListingTypeCodeType? listingType = null, bool? forInStockOnly = true, 
			bool? withGalleryError = null, bool? forOnSaleOnly = null)
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string whereClause = listingTablePrefix + ".StartTime <= GetUTCDate() AND " + listingTablePrefix + ".ListingStatus = '" + ListingStatusCodeType.Active + "'";
            if (listingType.HasValue)
            {
                whereClause += " AND " + listingTablePrefix + ".ListingType = '" + listingType.ToString() + "'";
            }

            if (forInStockOnly.HasValue)
            {
                // Stock is judged on two paths joined by OR: a listing with no ListingVariations
                // rows by QuantityAvailable, one with variations by whether some variation has
                // Quantity > 0 and QuantitySold below it (in stock) or at least equal to it (out
                // of stock).
                whereClause += " AND ((" + listingTablePrefix + ".ListingID NOT IN " +
                        "(SELECT DISTINCT ListingID FROM ListingVariations)";
                if (forInStockOnly.Value)
                    whereClause += " AND " + listingTablePrefix + ".QuantityAvailable > 0";
                else
                    whereClause += " AND " + listingTablePrefix + ".QuantityAvailable = 0";

                whereClause += ") OR (";
                // Example: a listing with variations of 5 sold out of 5 and 1 sold out of 3 passes
                // the in-stock test through the second variation and the out-of-stock test through
                // the first.
                if (forInStockOnly.Value)
                    whereClause += listingTablePrefix + ".ListingID IN " +
                        "(SELECT DISTINCT ListingID FROM ListingVariations WHERE QuantitySold < Quantity AND Quantity > 0 )";
                else
                    whereClause += listingTablePrefix + ".ListingID IN " +
                        "(SELECT DISTINCT ListingID FROM ListingVariations WHERE QuantitySold >= Quantity AND Quantity > 0 )";

                whereClause += "))";
            }

            // Gallery error state is read from whether PictureDetails_GalleryErrorInfo is null.
            if (withGalleryError.HasValue)
            {
                if (withGalleryError.Value)
                    whereClause += " AND " + listingTablePrefix + ".PictureDetails_GalleryErrorInfo IS NOT NULL";
                else
                    whereClause += " AND " + listingTablePrefix + ".PictureDetails_GalleryErrorInfo IS NULL";
            }

			// On sale means the listing's eBayItemID appears in PromotedListings.
			if (forOnSaleOnly.HasValue)
			{
				if (forOnSaleOnly.Value)
					whereClause += " AND " + listingTablePrefix + ".eBayItemID IN (SELECT DISTINCT eBayItemID FROM PromotedListings)";
				else
					whereClause += " AND " + listingTablePrefix + ".eBayItemID NOT IN (SELECT DISTINCT eBayItemID FROM PromotedListings)";
			}

			return whereClause;
        }

        /// <summary>
        /// Adds a Site equality to the active clause when siteCode is set. forOnSaleOnly is not
        /// passed on, so no sale filter is applied.
        /// </summary>
        public string GetCountOfActiveListingsWhereClauseForSite(SiteCodeType? siteCode, ListingTypeCodeType? listingType = null, 
            bool? forInStockOnly = true, bool? withGalleryError = null)
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            // Builds on the full active clause, so its defaults apply; here forInStockOnly still
            // defaults to true unless a caller passes null.
            string whereClause = GetCountOfActiveListingsWhereClause(listingType, forInStockOnly, withGalleryError);

            if (siteCode.HasValue)
            {
                whereClause += " AND " + listingTablePrefix + ".Site = '" + siteCode.ToString() + "'";
            }
            return whereClause;
        }

        /// <summary>
        /// false selects out-of-stock listings by the rules in GetCountOfActiveListingsWhereClause,
        /// with no gallery or sale filter.
        /// </summary>
        public string GetCountOfActiveButOutOfStockListingsWhereClause()
        {
            string whereClause = GetCountOfActiveListingsWhereClause(null, false, null);
            return whereClause;
        }

        /// <summary>
        /// null skips the stock filter, so in-stock and out-of-stock listings with a gallery error
        /// both match.
        /// </summary>
        public string GetCountOfActiveWithErrorInGalleryPictureWhereClause()
        {
            string whereClause = GetCountOfActiveListingsWhereClause(null, null, true);
            return whereClause;
        }

        /// <summary>
        /// Missing SKU means the product SKU is null and, through the LEFT OUTER JOIN, some joined
        /// variation SKU is null too. A listing without variations joins one all-null variation
        /// row, so its product SKU alone decides. Passing null drops the stock filter.
        /// </summary>
        public string GetCountOfActiveWithMissingSKUWhereClause(SiteCodeType? siteCode)
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string whereClause = GetCountOfActiveListingsWhereClause(null, null, null);
            whereClause += " AND " + listingTablePrefix + ".ListingID IN " +
                "(SELECT l.ListingID FROM Listing l INNER JOIN Products p ON p.ProductID = l.ProductID LEFT OUTER JOIN ListingVariations lv ON lv.ListingID = l.ListingID"
                + " WHERE " + (siteCode.HasValue ? "l.Site = '" + siteCode.ToString() + "'" : "1 = 1") + " AND p.SKU IS NULL AND lv.SKU IS NULL)";
            return whereClause;
        }

        /// <summary>
        /// The innermost query pools product SKUs and variation SKUs of active listings for the
        /// site with UNION ALL, keeping repeats, and keeps SKUs seen more than once; the outer
        /// query selects active listings whose product SKU is among them. Example: two active
        /// listings whose products both carry SKU A give two A rows, a count of 2, so both are
        /// selected.
        /// </summary>
        public string GetCountOfActiveWithDuplicateSKUsWhereClause(SiteCodeType? siteCode)
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string whereClause = GetCountOfActiveListingsWhereClause(null, null, null);
            whereClause += " AND " + listingTablePrefix + ".ListingID IN (";

            //Get all Listing ids for the active listings where the SKU is duplicated
            whereClause += "SELECT l.ListingID FROM Listing l INNER JOIN Products p ON p.ProductID = l.ProductID WHERE " + GetCountOfActiveListingsWhereClauseForSite(siteCode, null, null) + " AND p.SKU IN " +
                "(SELECT SKU FROM " +
                    "(SELECT p.SKU AS 'SKU' FROM Listing l INNER JOIN Products p ON p.ProductID = l.ProductID WHERE " + GetCountOfActiveListingsWhereClauseForSite(siteCode, null, null) + " AND p.SKU IS NOT NULL UNION ALL " +
                    "SELECT lv.SKU FROM Listing l INNER JOIN ListingVariations lv ON lv.ListingID = l.ListingID WHERE " + GetCountOfActiveListingsWhereClauseForSite(siteCode, null, null) + " AND lv.SKU IS NOT NULL)" +
                    " AS X GROUP BY X.SKU HAVING COUNT(*) > 1)";

            whereClause += ")";
            return whereClause;
        }

        /// <summary>
        /// Placeholder EAN values (null, empty or 'Does Not Apply') are excluded at both levels;
        /// listings are kept when their product EAN occurs on more than one active listing for the
        /// site.
        /// </summary>
        public string GetCountOfActiveWithDuplicateEANsWhereClause(SiteCodeType? siteCode)
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string productsTablePrefix = GetTablePrefix(TableNamesEnum.Products);
            string whereClause = GetCountOfActiveListingsWhereClause(null, null, null);

            whereClause += " AND (" + productsTablePrefix + ".EAN IS NOT NULL AND p.EAN != '' AND p.EAN != 'Does Not Apply')";
            whereClause += " AND " + productsTablePrefix + ".EAN IN (";

            //Get all EANs of the active listings that are duplicated
            whereClause += "SELECT " + productsTablePrefix + ".EAN FROM Listing " + listingTablePrefix + " INNER JOIN Products " + productsTablePrefix + " ON " + productsTablePrefix + ".ProductID = " + listingTablePrefix + ".ProductID WHERE " +
                GetCountOfActiveListingsWhereClauseForSite(siteCode, null, null) + " AND (" + productsTablePrefix + ".EAN IS NOT NULL AND p.EAN != '' AND p.EAN != 'Does Not Apply')" +
                "GROUP BY p.EAN HAVING COUNT(*) > 1";

            whereClause += ")";
            return whereClause;
        }

        /// <summary>
        /// Ended means unarchived with status Completed or Ended; the sold and unsold clauses below
        /// build on it.
        /// </summary>
        public string GetCountOfEndedListingsWhereClause()
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string whereClause = listingTablePrefix + ".IsArchived = 'false'";
            whereClause += " AND (" + listingTablePrefix + ".ListingStatus = '" + ListingStatusCodeType.Completed.ToString() + "' OR " + listingTablePrefix + ".ListingStatus = '" + ListingStatusCodeType.Ended.ToString() + "')";
            return whereClause;
        }

        /// <summary>
        /// Picks unarchived listings whose EndTime has passed while their stored status is still
        /// Active.
        /// </summary>
        public string GetCountOfEndedListingsWithActiveStatusWhereClause()
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string whereClause = listingTablePrefix + ".IsArchived = 'false'";
            whereClause += " AND " + listingTablePrefix + ".EndTime < GetUTCDate()";
            whereClause += " AND " + listingTablePrefix + ".ListingStatus = '" + ListingStatusCodeType.Active.ToString() + "'";
            return whereClause;
        }

        /// <summary>
        /// Active listings whose eBayUserID, ListingType, Title, Country, Currency and StartPrice
        /// together match at least one other active listing. The six values are joined into one
        /// string and tested with IN against the keys of groups with more than one row.
        /// </summary>
        public string GetCountOfPotentialDuplicatesWhereClause()
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);

            // Finding anser here --> https://stackoverflow.com/questions/9120918/combine-fields-in-sql-server-with-a-single-string-separator-as-in-mysql?rq=1
            string sqlServerProductVersion = GetSqlServerProductVersion();
            string whereClause = null;
            // Versions starting '9.' or '10.' get the + form with StartPrice converted to
            // NVARCHAR, because CONCAT exists only from SQL Server version 11 on. With +, a NULL
            // in any of the six columns makes the whole key NULL, so that row never matches;
            // CONCAT treats NULLs as empty strings.
            if (sqlServerProductVersion.StartsWith("9.") || sqlServerProductVersion.StartsWith("10."))
            {
                whereClause = listingTablePrefix + ".ListingStatus = 'Active' AND (" + listingTablePrefix + ".eBayUserID + " + listingTablePrefix + ".ListingType + " + listingTablePrefix + ".Title + " + listingTablePrefix + ".Country + " + listingTablePrefix + ".Currency + CONVERT(NVARCHAR(20), " + listingTablePrefix + ".StartPrice)) IN " +
                  "(SELECT (eBayUserID + ListingType + Title + Country + Currency + CONVERT(NVARCHAR(20), StartPrice)) FROM Listing WHERE ListingStatus = 'Active' GROUP BY eBayUserID, ListingType, Title, Country, Currency, StartPrice HAVING COUNT(*) > 1)";
            }
            else
            {
                whereClause = listingTablePrefix + ".ListingStatus = 'Active' AND CONCAT(" + listingTablePrefix + ".eBayUserID, " + listingTablePrefix + ".ListingType, " + listingTablePrefix + ".Title, " + listingTablePrefix + ".Country, " + listingTablePrefix + ".Currency, " + listingTablePrefix + ".StartPrice) IN " +
                  "(SELECT CONCAT(eBayUserID, ListingType, Title, Country, Currency, StartPrice) FROM Listing WHERE ListingStatus = 'Active' GROUP BY eBayUserID, ListingType, Title, Country, Currency, StartPrice HAVING COUNT(*) > 1)";
            }

            return whereClause;
        }

        /// <summary>
        /// Same duplicate test and version choice as for listings, over all ListingTemplates rows
        /// with no status or archive filter.
        /// </summary>
        public string GetCountOfPotentialDuplicateTemplatesWhereClause()
        {
            string listingTemplatesTablePrefix = GetTablePrefix(TableNamesEnum.ListingTemplates);

            // Finding anser here --> https://stackoverflow.com/questions/9120918/combine-fields-in-sql-server-with-a-single-string-separator-as-in-mysql?rq=1
            string sqlServerProductVersion = GetSqlServerProductVersion();
            string whereClause = null;
            if (sqlServerProductVersion.StartsWith("9.") || sqlServerProductVersion.StartsWith("10."))
            {
                whereClause = "(" + listingTemplatesTablePrefix + ".eBayUserID + " + listingTemplatesTablePrefix + ".ListingType + " + listingTemplatesTablePrefix + ".Title + " + listingTemplatesTablePrefix + ".Country + " + listingTemplatesTablePrefix + ".Currency + CONVERT(NVARCHAR(20), " + listingTemplatesTablePrefix + ".StartPrice)) IN " +
                  "(SELECT (eBayUserID + ListingType + Title + Country + Currency + CONVERT(NVARCHAR(20), StartPrice)) FROM ListingTemplates " +
                  "GROUP BY eBayUserID, ListingType, Title, Country, Currency, StartPrice HAVING COUNT(*) > 1)";
            }
            else
            {
                whereClause = "CONCAT(" + listingTemplatesTablePrefix + ".eBayUserID, " + listingTemplatesTablePrefix + ".ListingType, " + listingTemplatesTablePrefix + ".Title, " + listingTemplatesTablePrefix + ".Country, " + listingTemplatesTablePrefix + ".Currency, " + listingTemplatesTablePrefix + ".StartPrice) IN " +
                  "(SELECT CONCAT(eBayUserID, ListingType, Title, Country, Currency, StartPrice) FROM ListingTemplates " +
                  "GROUP BY eBayUserID, ListingType, Title, Country, Currency, StartPrice HAVING COUNT(*) > 1)";
            }

            return whereClause;
        }

        /// <summary>
        /// Sold: ended with any quantity sold on eBay or marked as sold off eBay.
        /// </summary>
        public string GetCountOfSoldListingsWhereClause()
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string whereClause = GetCountOfEndedListingsWhereClause();
            whereClause += " AND (" + listingTablePrefix + ".QuantitySold > 0 OR " + listingTablePrefix + ".MarkedAsSoldOffeBay = 'true')";
            return whereClause;
        }

        /// <summary>
        /// Sold off eBay only: nothing sold on eBay but marked as sold elsewhere.
        /// </summary>
        public string GetCountOfSoldOffeBayListingsWhereClause()
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string whereClause = GetCountOfEndedListingsWhereClause();
            whereClause += " AND (" + listingTablePrefix + ".QuantitySold = 0 AND " + listingTablePrefix + ".MarkedAsSoldOffeBay = 'true')";
            return whereClause;
        }

        /// <summary>
        /// Unsold: nothing sold and not marked as sold off eBay; the auction and fixed-price
        /// clauses narrow this further.
        /// </summary>
        public string GetCountOfUnsoldListingsWhereClause()
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string whereClause = GetCountOfEndedListingsWhereClause();
            whereClause += " AND (" + listingTablePrefix + ".QuantitySold = 0 AND " + listingTablePrefix + ".MarkedAsSoldOffeBay = 'false')";
            return whereClause;
        }

        /// <summary>
        /// Includes partly sold listings: Quantity 5 with QuantitySold 2 qualifies, 5 of 5 does
        /// not. Listings marked as sold off eBay are left out.
        /// </summary>
        public string GetCountOfUnsoldOrPartiallySoldListingsWhereClause()
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string whereClause = GetCountOfEndedListingsWhereClause();
            whereClause += " AND (" + listingTablePrefix + ".QuantitySold < " + listingTablePrefix + ".Quantity AND " + listingTablePrefix + ".MarkedAsSoldOffeBay = 'false')";
            return whereClause;
        }

        /// <summary>
        /// Both the Auction and Chinese listing types count as auctions here.
        /// </summary>
        public string GetCountOfUnsoldAuctionListingsWhereClause()
        {
            string whereClause = GetCountOfUnsoldListingsWhereClause();
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            whereClause += " AND (" + listingTablePrefix + ".ListingType = '" + ListingTypeCodeType.Auction.ToString() + "' OR " + listingTablePrefix + ".ListingType = '" + ListingTypeCodeType.Chinese.ToString() + "')";
            return whereClause;
        }

        public string GetCountOfUnsoldFixedPriceListingsWhereClause()
        {
            string whereClause = GetCountOfUnsoldListingsWhereClause();
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            whereClause += " AND " + listingTablePrefix + ".ListingType = '" + ListingTypeCodeType.FixedPriceItem.ToString() + "'";
            return whereClause;
        }

        /// <summary>
        /// Leaves out listings whose eBayItemID already appears as some listing's RelistedItemID,
        /// that is, listings already relisted. The IS NOT NULL in the subquery matters: one NULL in
        /// a NOT IN list makes the test unknown for every row.
        /// </summary>
        public string GetCountOfRelistableListingsWhereClause()
        {
            string whereClause = GetCountOfUnsoldOrPartiallySoldListingsWhereClause();
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            whereClause += " AND " + listingTablePrefix + ".eBayItemID NOT IN (SELECT DISTINCT RelistedItemID  FROM Listing WHERE RelistedItemID IS NOT NULL)";
            return whereClause;
        }

        /// <summary>
        /// Adds two terms to the unsold-auction clause: the listing ended less than 45 days ago,
        /// since subtracting a number from a datetime in SQL Server subtracts days, and MAX over
        /// listings relisting it is NULL, meaning none did. The correlated subquery refers to the
        /// outer listing as l.
        /// </summary>
        public string GetCountOfEligibleForRelistFeeCreditListingsWhereClause()
        {
            string whereClause = GetCountOfUnsoldAuctionListingsWhereClause();
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            whereClause += " AND " + listingTablePrefix + ".EndTime > GetUtcDate() - 45"
                + " AND " + @"(SELECT MAX(ListingID) FROM Listing tmp WHERE tmp.RelistedItemID = l.eBayItemID) IS NULL";
            return whereClause;
        }

        public string GetCountOfUnArchivedListingTemplatesWhereClause()
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.ListingTemplates);
            string whereClause = listingTablePrefix + ".IsArchived = 'false'";
            return whereClause;
        }

        /// <summary>
        /// Unarchived templates that recorded a SubmissionError and have never produced a listing.
        /// </summary>
        internal string GetCountOfListingTemplatesWithSubmissionErrorWhereClause()
        {
            string listingTemplatesTablePrefix = GetTablePrefix(TableNamesEnum.ListingTemplates);
            string whereClause = GetCountOfUnArchivedListingTemplatesWhereClause();
            whereClause += " AND " + listingTemplatesTablePrefix + ".SubmissionError IS NOT NULL AND DateLastListingCreated IS NULL";
            return whereClause;
        }

        /// <summary>
        /// Archived counterpart of the unarchived template clause above.
        /// </summary>
        public string GetCountOfArchivedListingTemplatesWhereClause()
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.ListingTemplates);
            string whereClause = listingTablePrefix + ".IsArchived = 'true'";
            return whereClause;
        }

        /// <summary>
        /// Archived listings only, with no status filter.
        /// </summary>
        public string GetCountOfArchivedListingsWhereClause()
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string whereClause = listingTablePrefix + ".IsArchived = 'true'";
            return whereClause;
        }


        /// <summary>
        /// Unarchived listings flagged as posted to Facebook; the next method matches the same rows
        /// with the flag 'false'.
        /// </summary>
        public string GetCountOfListingsPostedToFacebookWhereClause()
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string whereClause = listingTablePrefix + ".IsArchived = 'false' AND ";
            whereClause += listingTablePrefix + ".SentToFacebook = 'true'";
            return whereClause;
        }


        public string GetCountOfListingsNotPostedToFacebookWhereClause()
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string whereClause = listingTablePrefix + ".IsArchived = 'false' AND ";
            whereClause += listingTablePrefix + ".SentToFacebook = 'false'";
            return whereClause;
        }

        /// <summary>
        /// Unarchived listings flagged as sent to Twitter.
        /// </summary>
        public string GetCountOfListingsTweetedWhereClause()
        {
            string listingTablePrefix = GetTablePrefix(TableNamesEnum.Listing);
            string whereClause = listingTablePrefix + ".IsArchived = 'false' AND ";
            whereClause += listingTablePrefix + ".SentToTwitter = 'true'";
            return whereClause;
        }

        #endregion Listings
    }
}
