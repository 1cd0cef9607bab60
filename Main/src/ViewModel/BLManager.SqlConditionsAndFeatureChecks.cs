/*
 * Turns a saved filter condition into full SQL over the eBay or Amazon sales views, either as a
 * row query or wrapped as a row count. It also lowercases a DataTable column, applies the
 * auto-archive listings policy, checks feature access against the subscription level, and builds a
 * fixed per-tier string that embeds a number derived from the customer id. Both Transform methods
 * split the condition on its top-level operator and rejoin the pieces with that operator. The eBay
 * one first rewrites SKU, UPC, picture path and description pieces into subqueries on other
 * tables. The two archive methods share one connection: the bulk method reads the policy once and
 * hands each repeated listing's item id to the single-item method, which finds the title and SKU
 * and archives the matches; feature checks fill a shared static map on first use.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Controls;

using Main.DatabaseManager;
using Main.NormeVel;
using Common;

namespace Main.ViewModel
{
    public partial class BLManager : BaseViewModel
    {
        #region Business Logic [2014-12-06]

        #region Transformation of SQL Conditions object to SQL conditions strings [2016-04-25]

        /// <summary>
        /// Builds eBay sales SQL from a condition made of parenthesized pieces joined by AND or OR.
        /// Pieces on SKU, UPC, picture path or description are rewritten to reach other tables. The
        /// site and seller filter for the given site code and eBay user is added. With
        /// generateCountSQL the result is one scalar COUNT query; otherwise it is the transactions
        /// view SQL for forViewName, extended with these conditions.
        /// </summary>
        internal static string TransformSqlConditionForSales(string sqlCondition, eBayAPIManager.ebaySvc.SiteCodeType? siteCode, string eBayUserID, string forViewName, bool generateCountSQL = false)
        {
            string[] arrayOfSqlConditions = null;
            bool useAndOperator = false;
            // The operator is picked by looking for an operator followed by "(", and AND wins when
            // both appear. For example "(p.Title LIKE 'a%') AND (p.SKU = 'X')" splits into two
            // pieces that are later rejoined with AND. A condition with neither operator is kept
            // as one piece.
            if (sqlCondition.Contains("AND ("))
            {
                arrayOfSqlConditions = sqlCondition.Split(new string[] { " AND " }, StringSplitOptions.RemoveEmptyEntries);
                useAndOperator = true;
            }
            else if (sqlCondition.Contains("OR ("))
            {
                arrayOfSqlConditions = sqlCondition.Split(new string[] { " OR " }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                arrayOfSqlConditions = new string[] { sqlCondition };
            }

            // Holds complete conditions for separate queries that are later attached with UNION;
            // only SKU pieces add to it.
            List<string> listOfAdditionalSQLToRunOnAnotherTable = new List<string>();
            // Built once and reused by the main query and by every SKU branch, so all of them
            // filter on the same site and seller.
            string siteAndSellerWhereClause = GetSiteAndSellerWhereClause(TableNamesEnum.Orders, siteCode.ToString(), eBayUserID);
            string prefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.Listing);
            for (int i = 0; i < arrayOfSqlConditions.Length; i++)
            {
                string s = arrayOfSqlConditions[i];
                // Only the piece's leading text is tested, so each piece must start with "("
                // followed by the aliased column for its rewrite to apply.
                if (s.StartsWith("(p.SKU"))
                {
                    // TrimStart and TrimEnd strip every leading and trailing parenthesis, not just
                    // one. "(p.SKU = 'A1')" becomes "p.SKU = 'A1'", then "SKU = 'A1'" after every
                    // "p." is removed. It ends as prefix.ListingID IN (SELECT DISTINCT ListingID
                    // FROM ListingVariations WHERE SKU = 'A1').
                    string sqlCond = s.TrimStart("(".ToCharArray());
                    sqlCond = sqlCond.TrimEnd(")".ToCharArray());
                    sqlCond = sqlCond.Replace("p.", "");
                    sqlCond = prefix + ".ListingID IN (SELECT DISTINCT ListingID FROM ListingVariations WHERE " + sqlCond + ")";
                    if (!String.IsNullOrWhiteSpace(siteAndSellerWhereClause))
                    {
                        // The SKU branch is a separate query, so it needs its own copy of the site
                        // and seller filter; the main query gets the same filter further down.
                        sqlCond += " AND " + siteAndSellerWhereClause;
                    }
                    // The array entry is not replaced, so the piece still filters the main query
                    // on the product SKU. The variation SKU match comes in through this extra
                    // UNION branch.
                    listOfAdditionalSQLToRunOnAnotherTable.Add(sqlCond);
                }
                else if (s.StartsWith("(p.UPC"))
                {
                    string sqlCond = s.TrimStart("(".ToCharArray());
                    sqlCond = sqlCond.TrimEnd(")".ToCharArray());
                    // "(p.UPC = '123')" becomes "Name = 'UPC' AND Value  = '123'", which matches
                    // the item-specific row named UPC.
                    sqlCond = sqlCond.Replace("p.UPC", "Name = 'UPC' AND Value ");
                    // The untouched piece s is kept and ORed with the item-specifics subquery, so
                    // a listing matches on either its product UPC or a UPC item specific. The
                    // whole thing is wrapped in parentheses so it can sit inside an AND or OR
                    // chain.
                    sqlCond = "(" + s + " OR " + prefix + ".ListingID IN (SELECT DISTINCT ListingID FROM ListingItemSpecifics WHERE " + sqlCond + "))";
                    arrayOfSqlConditions[i] = sqlCond;
                }
                else if (s.StartsWith("(pi.LocalPath"))
                {
                    //(pi.LocalPath LIKE '' OR pi.LocalPath LIKE '')
                    string sqlCond = s.TrimStart("(".ToCharArray());
                    sqlCond = sqlCond.TrimEnd(")".ToCharArray());
                    sqlCond = sqlCond.Replace("pi.LocalPath", "LocalPath");
                    // Finds the products whose pictures match the path test in two steps: first
                    // Pictures by LocalPath, then ProductPictures by PictureID. The result
                    // replaces the piece in the main condition.
                    sqlCond = "(p.ProductID IN (SELECT DISTINCT ProductID FROM ProductPictures WHERE PictureID IN (SELECT DISTINCT PictureID FROM Pictures WHERE " + sqlCond + ")))";
                    arrayOfSqlConditions[i] = sqlCond;
                }
                else if (s.StartsWith("(pd.Description"))
                {
                    //(pd.Description LIKE '' OR pd.Description LIKE '')
                    string sqlCond = s.TrimStart("(".ToCharArray());
                    sqlCond = sqlCond.TrimEnd(")".ToCharArray());
                    sqlCond = sqlCond.Replace("pd.", "");
                    // Matches products by their row in ProductsDescription. Every "pd." is removed
                    // so the test applies to that table's own column.
                    sqlCond = "(p.ProductID IN (SELECT DISTINCT ProductID FROM ProductsDescription WHERE " + sqlCond + "))";
                    arrayOfSqlConditions[i] = sqlCond;
                }
            }

            string sqlOfConditionsOnOriginatingTable = string.Empty;
            foreach (var s in arrayOfSqlConditions)
            {
                // An operator goes in only once something has been written, so the joined text
                // never starts with AND or OR.
                if (String.IsNullOrWhiteSpace(sqlOfConditionsOnOriginatingTable) == false)
                {
                    if (useAndOperator == true)
                    {
                        sqlOfConditionsOnOriginatingTable += " AND ";
                    }
                    else
                    {
                        sqlOfConditionsOnOriginatingTable += " OR ";
                    }
                }
                sqlOfConditionsOnOriginatingTable += s;
            }

            string sqlQueryConstructedFromConditions = string.Empty;
            if (generateCountSQL == true)
            {
                string tblPrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.Transactions);
                // The count query selects only the line-item id. The conditions are added with "
                // AND ", so the clause returned for the FROM part must already end inside a WHERE.
                string commonPartOfSQL = "SELECT " + tblPrefix + ".OrderLineItemID " + BaseSQLServerDatabaseManagerType.GetTransactionsViewSQLFromClause();
                sqlQueryConstructedFromConditions = commonPartOfSQL + " AND " + sqlOfConditionsOnOriginatingTable;
                if (!String.IsNullOrWhiteSpace(siteAndSellerWhereClause))
                {
                    sqlQueryConstructedFromConditions += " AND " + siteAndSellerWhereClause;
                }
                foreach (var additionalSQL in listOfAdditionalSQLToRunOnAnotherTable)
                {
                    // UNION removes duplicate rows, so a line item matched by both the main query
                    // and a SKU branch is counted once.
                    sqlQueryConstructedFromConditions += " UNION " + commonPartOfSQL + " AND " + additionalSQL;
                }
                // The unioned selects become the derived table X, and the outer query returns a
                // single number.
                sqlQueryConstructedFromConditions = "SELECT COALESCE(COUNT(*),0) FROM (" + sqlQueryConstructedFromConditions + ") AS X";
            }
            else
            {
                // The view SQL is fetched again for every UNION branch. Each branch therefore
                // repeats the full select of the same view and lines up column for column with the
                // main query.
                sqlQueryConstructedFromConditions = DbManager.GetTransactionsViewSQL(forViewName) + " AND " + sqlOfConditionsOnOriginatingTable;
                if (!String.IsNullOrWhiteSpace(siteAndSellerWhereClause))
                {
                    sqlQueryConstructedFromConditions += " AND " + siteAndSellerWhereClause;
                }
                foreach (var additionalSQL in listOfAdditionalSQLToRunOnAnotherTable)
                {
                    sqlQueryConstructedFromConditions += " UNION " + DbManager.GetTransactionsViewSQL(forViewName) + " AND " + additionalSQL;
                }
            }
            return sqlQueryConstructedFromConditions;
        }

        /// <summary>
        /// Amazon counterpart of TransformSqlConditionForSales. The condition is split and rejoined
        /// the same way, but no piece is rewritten into a subquery. The marketplace and seller
        /// filter is taken from the Amazon order table, and counts use the Amazon order item id.
        /// </summary>
        internal static string TransformSqlConditionForAmznSales(string sqlCondition, string marketplaceId, string sellerId, string forViewName, bool generateCountSQL = false)
        {
            string[] arrayOfSqlConditions = null;
            bool useAndOperator = false;
            // Same rule as the eBay method: AND is chosen when both operators appear, and a
            // condition with neither becomes a single piece.
            if (sqlCondition.Contains("AND ("))
            {
                arrayOfSqlConditions = sqlCondition.Split(new string[] { " AND " }, StringSplitOptions.RemoveEmptyEntries);
                useAndOperator = true;
            }
            else if (sqlCondition.Contains("OR ("))
            {
                arrayOfSqlConditions = sqlCondition.Split(new string[] { " OR " }, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                arrayOfSqlConditions = new string[] { sqlCondition };
            }

            List<string> listOfAdditionalSQLToRunOnAnotherTable = new List<string>();
            // Appended only when it is not blank, after the joined conditions, in both the count
            // and the row query.
            string whereClause = GetSiteAndSellerWhereClause(TableNamesEnum.AmznOrder, marketplaceId, sellerId);

            string sqlOfConditionsOnOriginatingTable = string.Empty;
            foreach (var s in arrayOfSqlConditions)
            {
                if (String.IsNullOrWhiteSpace(sqlOfConditionsOnOriginatingTable) == false)
                {
                    if (useAndOperator == true)
                    {
                        sqlOfConditionsOnOriginatingTable += " AND ";
                    }
                    else
                    {
                        sqlOfConditionsOnOriginatingTable += " OR ";
                    }
                }
                sqlOfConditionsOnOriginatingTable += s;
            }

            string sqlQueryConstructedFromConditions = string.Empty;
            if (generateCountSQL == true)
            {
                string tblPrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.AmznOrderItem);
                // Assumes the Amazon FROM clause already holds a WHERE, because the conditions
                // follow with " AND ".
                string commonPartOfSQL = "SELECT " + tblPrefix + ".AmznOrderItemId " + BaseSQLServerDatabaseManagerType.GetAmznTransactionsViewSQLFromClause();
                sqlQueryConstructedFromConditions = commonPartOfSQL + " AND " + sqlOfConditionsOnOriginatingTable;
                if (!String.IsNullOrWhiteSpace(whereClause))
                {
                    sqlQueryConstructedFromConditions += " AND " + whereClause;
                }
                foreach (var additionalSQL in listOfAdditionalSQLToRunOnAnotherTable)
                {
                    sqlQueryConstructedFromConditions += " UNION " + commonPartOfSQL + " AND " + additionalSQL;
                }
                // Wraps the select of AmznOrderItemId values so one scalar count comes back.
                sqlQueryConstructedFromConditions = "SELECT COALESCE(COUNT(*),0) FROM (" + sqlQueryConstructedFromConditions + ") AS X";
            }
            else
            {
                // The row query is the Amazon transactions view SQL for forViewName, narrowed by
                // the joined conditions.
                sqlQueryConstructedFromConditions = DbManager.GetAmznTransactionsViewSQL(forViewName) + " AND " + sqlOfConditionsOnOriginatingTable;
                if (!String.IsNullOrWhiteSpace(whereClause))
                {
                    sqlQueryConstructedFromConditions += " AND " + whereClause;
                }
                foreach (var additionalSQL in listOfAdditionalSQLToRunOnAnotherTable)
                {
                    sqlQueryConstructedFromConditions += " UNION " + DbManager.GetAmznTransactionsViewSQL(forViewName) + " AND " + additionalSQL;
                }
            }
            return sqlQueryConstructedFromConditions;
        }

        #endregion

        /// <summary>
        /// Lowercases every non-null value of one column in place. A null table or a missing column
        /// does nothing, and DBNull cells stay DBNull.
        /// </summary>
        internal static void ConvertToLowerCase(DataTable dataTable, string columnName)
        {
            if (dataTable == null) return;
            if (!dataTable.Columns.Contains(columnName)) return;
            foreach (DataRow row in dataTable.Rows)
            {
                if (row[columnName] != DBNull.Value)
                {
                    // Values that are not strings are turned into text first, so the column gets
                    // string values. ToLower follows the current culture.
                    row[columnName] = Convert.ToString(row[columnName]).ToLower();
                }
            }
            // Commits the edits, so changed rows read as Unchanged and nothing marks them for a
            // later update through a data adapter.
            dataTable.AcceptChanges();
        }

        /// <summary>
        /// Applies the stored auto-archive policy to every listing the database reports as
        /// repeating. owner, if given, shows progress in its Message and is cleared at the end.
        /// Every call passes a null transaction, so each step runs on the connection without an
        /// enclosing transaction.
        /// </summary>
        internal static void ExecuteAutoArchiveListingsPolicyOnAllExistingListings(BaseViewModel owner)
        {
            DbConnection dbConnection = DbManager.GetConnection(true);
            DbTransaction dbTransaction = null;
            // The using block disposes the connection on every exit, including the early returns.
            // Those returns happen before any progress message is set, so nothing is left to
            // clear.
            using (dbConnection)
            {
                string s = DbManager.GetSettingValue(DataObject.SettingNameEnum.AutoArchiveListingsPolicy, null, dbConnection, dbTransaction);
                if (string.IsNullOrWhiteSpace(s)) return;
                // Enum.Parse needs the stored text to be an exact member name and throws
                // ArgumentException otherwise. A blank setting returns before this point.
                DataObject.AutoArchiveListingsPolicyEnum autoArchiveListingsPolicy = (DataObject.AutoArchiveListingsPolicyEnum)Enum.Parse(typeof(DataObject.AutoArchiveListingsPolicyEnum), s);
                if (autoArchiveListingsPolicy == DataObject.AutoArchiveListingsPolicyEnum.None) return;

                DataTable dataTable = null;
                // The policy picks the query that lists repeating listings. A value other than
                // Title, SKU or TitleAndSKU leaves dataTable null, and the check below returns.
                if (autoArchiveListingsPolicy == DataObject.AutoArchiveListingsPolicyEnum.Title)
                {
                    dataTable = DbManager.GetAllListingsWithRepeatingTitle(dbConnection, dbTransaction);
                }
                else if (autoArchiveListingsPolicy == DataObject.AutoArchiveListingsPolicyEnum.SKU)
                {
                    dataTable = DbManager.GetAllListingsRepeatingSKU(dbConnection, dbTransaction);
                }
                else if (autoArchiveListingsPolicy == DataObject.AutoArchiveListingsPolicyEnum.TitleAndSKU)
                {
                    dataTable = DbManager.GetAllListingsRepeatingTitleAndSKU(dbConnection, dbTransaction);
                }

                if (dataTable == null || dataTable.Rows.Count <= 0) return;
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    if (owner != null)
                    {
                        // i is zero-based, so the first row shows as 0 out of the row count.
                        owner.Message = new InfoMessageType(String.Format("Executing auto archive policy for {0}/{1}. Please stand by...", i, dataTable.Rows.Count));
                    }
                    string eBayItemID = Convert.ToString(dataTable.Rows[i]["eBayItemID"]);
                    // The parsed policy is passed in, so the single-listing method does not read
                    // the setting again for each row. Every row needs an eBayItemID column.
                    ExecuteAutoArchiveListingsPolicy(eBayItemID, autoArchiveListingsPolicy, dbConnection, dbTransaction);
                }
            }

            if (owner != null)
            {
                owner.Message = null;
            }
        }

        /// <summary>
        /// Archives every listing that shares a title, a SKU, or both with the listing for
        /// eBayItemID. When the policy is null it is read from settings, and a blank or None
        /// setting stops the call. A non-null policy other than Title, SKU or TitleAndSKU, None
        /// included, archives nothing.
        /// </summary>
        internal static void ExecuteAutoArchiveListingsPolicy(string eBayItemID, DataObject.AutoArchiveListingsPolicyEnum? autoArchiveListingsPolicy, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            if (autoArchiveListingsPolicy == null)
            {
                string s = DbManager.GetSettingValue(DataObject.SettingNameEnum.AutoArchiveListingsPolicy, null, dbConnection, dbTransaction);
                if (string.IsNullOrWhiteSpace(s)) return;
                autoArchiveListingsPolicy = (DataObject.AutoArchiveListingsPolicyEnum)Enum.Parse(typeof(DataObject.AutoArchiveListingsPolicyEnum), s);
                if (autoArchiveListingsPolicy == DataObject.AutoArchiveListingsPolicyEnum.None) return;
            }

            //Get All Listings By eBayItemID
            DataTable dtListingByeBayItemID = DbManager.GetListingByeBayItemID(eBayItemID, dbConnection, dbTransaction);
            if (dtListingByeBayItemID == null || dtListingByeBayItemID.Rows.Count == 0)
            {
                return;
            }
            // If several listings share the item id, only the first row returned supplies the
            // title and product.
            DataRow drListingRow = dtListingByeBayItemID.Rows[0];

            //Get TITLE & SKU
            string title = Convert.ToString(drListingRow["Title"]);

            int updatedCount = 0;
            // The Title policy needs only the listing row. The other policies also need the
            // product's SKU, so they load the product first.
            if (autoArchiveListingsPolicy == DataObject.AutoArchiveListingsPolicyEnum.Title)
            {
                updatedCount = DbManager.ArchiveAllListingsMatchingTitle(title, dbConnection, dbTransaction);
            }
            else
            {
                // Convert.ToInt64 throws on DBNull, so the listing row must carry a ProductID.
                long productID = Convert.ToInt64(drListingRow["ProductID"]);
                DataTable dtProduct = DbManager.GetProductByID(productID, dbConnection, dbTransaction);
                // With no product row there is no SKU to match, and nothing is archived.
                if (dtProduct == null || dtProduct.Rows.Count == 0)
                {
                    return;
                }
                string sku = Convert.ToString(dtProduct.Rows[0]["SKU"]);
                if (autoArchiveListingsPolicy == DataObject.AutoArchiveListingsPolicyEnum.SKU)
                {
                    updatedCount = DbManager.ArchiveAllListingsMatchingSKU(sku, dbConnection, dbTransaction);
                }
                else if (autoArchiveListingsPolicy == DataObject.AutoArchiveListingsPolicyEnum.TitleAndSKU)
                {
                    updatedCount = DbManager.ArchiveAllListingsMatchingTitleAndSKU(title, sku, dbConnection, dbTransaction);
                }
            }
        }

        /// <summary>
        /// Returns whether the current subscription level unlocks a feature. The minimum-level map
        /// is filled on first use, while it is still empty. Features absent from the map count as
        /// available. Otherwise the current level must be at least the mapped minimum, compared by
        /// the enum's numeric order.
        /// </summary>
        internal static bool IsFeatureAvailableToUser(FeatureIDEnum featureID)
        {
            if (mapOfMinSubscriptionLevelNeededByFeatureID.Count == 0)
            {
                BuildMapOfMinSubscriptionLevelNeededByFeatureID();
            }
            SubscriptionLevelEnum minimumSubscriptionLeveNeeded;
            if (mapOfMinSubscriptionLevelNeededByFeatureID.TryGetValue(featureID, out minimumSubscriptionLeveNeeded) == false)
            {
                return true; //By Default 06/06/2014 The feature is available
            }
            else if (MainWindowViewModel.SubscriptionLevel >= minimumSubscriptionLeveNeeded)
            {
                return true;
            }

            //Handle exception
            if (featureID == FeatureIDEnum.ConsignorModule)
            {
                if (MainWindowViewModel.CustomerId == MainWindowViewModel.CUSTOMERID_GARVAVIK)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region eBay Item Us [2019-07-02]

        /// <summary>
        /// Returns a fixed string chosen by the active-listings tier, with a number derived from
        /// the customer id placed inside it. Each tier value (50, 100, 250, 500, 1000, 2500, 5000,
        /// 7500, 10000 and int.MaxValue) has its own string. Any other tier value gets one fixed
        /// string with no customer part.
        /// </summary>
        internal static string EncodeMaxNbrOfActiveListings(long customerId, int maxNbrOfActiveListingsAllowed)
        {
            // Subtracts the id from long.MaxValue and writes the result in decimal by ToString.
            // For example, customerId 5 gives 9223372036854775802, and customerId 0 gives
            // long.MaxValue itself.
            long customerIDHex = long.MaxValue - customerId;
            if (maxNbrOfActiveListingsAllowed == 50)
            {
                return "PolafgakaKKASOPma21345xadjquqap023ZZ!GTyandlqipsplo39ajallpqmqASkdsmasdsadmasXXLPa" + customerIDHex.ToString() + "LkaspPpasa@9000!MlaowmaPPasklweoirewioasdsadkl/asdAJKSDKlll232QERxz03sdewe56aPaPlahJUASSKOyhMMMklo340as0-saasasoplqweqKKSDKAkskdkLSLDL23341KJASDKASksdkasdLASL383AKKUKLkKSKoallASlopIKLaksdakjAKSDKLllalLLALLlasaooq929kasdlaASAL02342KLASL12jhjqwejLAlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslAhMMMksk21ASLDLplqweqK233mIQWAhMMMk1AhMMMklo340asL122jhjqipspl21AhMMMklklo34429kalkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KADZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121A";
            }
            else if (maxNbrOfActiveListingsAllowed == 100)
            {
                return "LkaspPpasa@9000!MlaowmaPPasklweoirewioasdsadkl/asdAJKSDKlll232QERxz03sdewe56aPaPla" + customerIDHex.ToString() + "hJUASSKOyhMMMklo340as0-saasasoplqweqKKSDKAkskdkLSLDL23341KJASDKASksdkasdLASL383AKKUKLkKSKoallASlopIKLaksdakjAKSDKLllalLLALLlasaooq929kasdlaASAL02342KLASL12jhjqwejLAlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslAhMMMksk21ASLDLplqweqK233mIQWAhMMMk1AhMMMklo340asL122jhjqipspl21AhMMMklklo34429kalkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KADZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121APolafgakaKKASOPma21345xadjquqap023ZZ!GTyandlqipsplo39ajallpqmqASkdsmasdsadmasXXLPa";
            }
            else if (maxNbrOfActiveListingsAllowed == 250)
            {
                return "hJUASSKOyhMMMklo340as0-saasasoplqweqKKSDKAkskdkLSLDL23341KJASDKASksdkasdLASL383AKK" + customerIDHex.ToString() + "UKLkKSKoallASlopIKLaksdakjAKSDKLllalLLALLlasaooq929kasdlaASAL02342KLASL12jhjqwejLAlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslAhMMMksk21ASLDLplqweqK233mIQWAhMMMk1AhMMMklo340asL122jhjqipspl21AhMMMklklo34429kalkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KADZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121APolafgakaKKASOPma21345xadjquqap023ZZ!GTyandlqipsplo39ajallpqmqASkdsmasdsadmasXXLPaLkaspPpasa@9000!MlaowmaPPasklweoirewioasdsadkl/asdAJKSDKlll232QERxz03sdewe56aPaPla";
            }
            else if (maxNbrOfActiveListingsAllowed == 500)
            {
                return "UKLkKSKoallASlopIKLaksdakjAKSDKLllalLLALLlasaooq929kasdlaASAL02342KLASL12jhjqwejLA" + customerIDHex.ToString() + "lkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslAhMMMksk21ASLDLplqweqK233mIQWAhMMMk1AhMMMklo340asL122jhjqipspl21AhMMMklklo34429kalkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KADZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121APolafgakaKKASOPma21345xadjquqap023ZZ!GTyandlqipsplo39ajallpqmqASkdsmasdsadmasXXLPaLkaspPpasa@9000!MlaowmaPPasklweoirewioasdsadkl/asdAJKSDKlll232QERxz03sdewe56aPaPlahJUASSKOyhMMMklo340as0-saasasoplqweqKKSDKAkskdkLSLDL23341KJASDKASksdkasdLASL383AKK";
            }
            else if (maxNbrOfActiveListingsAllowed == 1000)
            {
                return "lkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21A" + customerIDHex.ToString() + "lkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslAhMMMksk21ASLDLplqweqK233mIQWAhMMMk1AhMMMklo340asL122jhjqipspl21AhMMMklklo34429kalkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KADZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121APolafgakaKKASOPma21345xadjquqap023ZZ!GTyandlqipsplo39ajallpqmqASkdsmasdsadmasXXLPaLkaspPpasa@9000!MlaowmaPPasklweoirewioasdsadkl/asdAJKSDKlll232QERxz03sdewe56aPaPlahJUASSKOyhMMMklo340as0-saasasoplqweqKKSDKAkskdkLSLDL23341KJASDKASksdkasdLASL383AKKUKLkKSKoallASlopIKLaksdakjAKSDKLllalLLALLlasaooq929kasdlaASAL02342KLASL12jhjqwejLA";
            }
            else if (maxNbrOfActiveListingsAllowed == 2500)
            {
                return "lkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kas" + customerIDHex.ToString() + "lkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslAhMMMksk21ASLDLplqweqK233mIQWAhMMMk1AhMMMklo340asL122jhjqipspl21AhMMMklklo34429kalkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KADZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121APolafgakaKKASOPma21345xadjquqap023ZZ!GTyandlqipsplo39ajallpqmqASkdsmasdsadmasXXLPaLkaspPpasa@9000!MlaowmaPPasklweoirewioasdsadkl/asdAJKSDKlll232QERxz03sdewe56aPaPlahJUASSKOyhMMMklo340as0-saasasoplqweqKKSDKAkskdkLSLDL23341KJASDKASksdkasdLASL383AKKUKLkKSKoallASlopIKLaksdakjAKSDKLllalLLALLlasaooq929kasdlaASAL02342KLASL12jhjqwejLAlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21A";
            }
            else if (maxNbrOfActiveListingsAllowed == 5000)
            {
                return "lkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKs" + customerIDHex.ToString() + "lAhMMMksk21ASLDLplqweqK233mIQWAhMMMk1AhMMMklo340asL122jhjqipspl21AhMMMklklo34429kalkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KADZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121APolafgakaKKASOPma21345xadjquqap023ZZ!GTyandlqipsplo39ajallpqmqASkdsmasdsadmasXXLPaLkaspPpasa@9000!MlaowmaPPasklweoirewioasdsadkl/asdAJKSDKlll232QERxz03sdewe56aPaPlahJUASSKOyhMMMklo340as0-saasasoplqweqKKSDKAkskdkLSLDL23341KJASDKASksdkasdLASL383AKKUKLkKSKoallASlopIKLaksdakjAKSDKLllalLLALLlasaooq929kasdlaASAL02342KLASL12jhjqwejLAlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kas";
            }
            else if (maxNbrOfActiveListingsAllowed == 7500)
            {
                return "lAhMMMksk21ASLDLplqweqK233mIQWAhMMMk1AhMMMklo340asL122jhjqipspl21AhMMMklklo34429ka" + customerIDHex.ToString() + "lkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KADZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121APolafgakaKKASOPma21345xadjquqap023ZZ!GTyandlqipsplo39ajallpqmqASkdsmasdsadmasXXLPaLkaspPpasa@9000!MlaowmaPPasklweoirewioasdsadkl/asdAJKSDKlll232QERxz03sdewe56aPaPlahJUASSKOyhMMMklo340as0-saasasoplqweqKKSDKAkskdkLSLDL23341KJASDKASksdkasdLASL383AKKUKLkKSKoallASlopIKLaksdakjAKSDKLllalLLALLlasaooq929kasdlaASAL02342KLASL12jhjqwejLAlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKs";
            }
            else if (maxNbrOfActiveListingsAllowed == 10000)
            {
                return "lkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KA" + customerIDHex.ToString() + "DZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121APolafgakaKKASOPma21345xadjquqap023ZZ!GTyandlqipsplo39ajallpqmqASkdsmasdsadmasXXLPaLkaspPpasa@9000!MlaowmaPPasklweoirewioasdsadkl/asdAJKSDKlll232QERxz03sdewe56aPaPlahJUASSKOyhMMMklo340as0-saasasoplqweqKKSDKAkskdkLSLDL23341KJASDKASksdkasdLASL383AKKUKLkKSKoallASlopIKLaksdakjAKSDKLllalLLALLlasaooq929kasdlaASAL02342KLASL12jhjqwejLAlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslAhMMMksk21ASLDLplqweqK233mIQWAhMMMk1AhMMMklo340asL122jhjqipspl21AhMMMklklo34429ka";
            }
            else if (maxNbrOfActiveListingsAllowed == int.MaxValue)
            {
                return "DZZ!G23429allMMklo340as009KASkasdklask2kfgakaKKASOPmGlIQWOllll9121A9KAQWOllll9121A" + customerIDHex.ToString() + "PolafgakaKKASOPma21345xadjquqap023ZZ!GTyandlqipsplo39ajallpqmqASkdsmasdsadmasXXLPaLkaspPpasa@9000!MlaowmaPPasklweoirewioasdsadkl/asdAJKSDKlll232QERxz03sdewe56aPaPlahJUASSKOyhMMMklo340as0-saasasoplqweqKKSDKAkskdkLSLDL23341KJASDKASksdkasdLASL383AKKUKLkKSKoallASlopIKLaksdakjAKSDKLllalLLALLlasaooq929kasdlaASAL02342KLASL12jhjqwejLAlkasklsdklIQWOllll9121ASDAD123ASDASKLOQWkasjk942309KASLDKasdl2423KALDKkasdklask21AlkasklsdklIQWOljukassakasjk942309KASkasdklask21ASLDL233maPPaskquqap023ZZ!G23429kaslkao39ajallpqmquqaOljukassakasjkklask21Kdklask21AhMMMklo340asL12jhjqwe429kaSlopIKslAhMMMksk21ASLDLplqweqK233mIQWAhMMMk1AhMMMklo340asL122jhjqipspl21AhMMMklklo34429kalkao39ajallpklaASp023ZZ!GTyanfgakaKKAuqk2llll9121ASDZZ!G23429340asL12jhjk94230S9KA";
            }
            else
            {
                // Unlisted tier values land here, so the result does not vary with customerId.
                return "dklIQWOl29allMMksdlaASA42KLASL12Skasdkl1dklIQWOlASLDL2aKKASOPma2134Pqu9KAllll9121A";
            }
        }
        #endregion
    }
}
