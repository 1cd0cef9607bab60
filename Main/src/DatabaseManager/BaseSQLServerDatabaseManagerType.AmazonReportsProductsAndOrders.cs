/*
 * Reads and writes the Amazon seller, report, product, listing, inventory and order tables, plus a
 * few eBay account-entry and transaction lookups, all through the shared helpers of this partial
 * class on SQL Server. Most queries use @p1, @p2 and so on as placeholders, in the same order as
 * the array returned by GetDbParameters. Each query then goes to ExecuteSelectSQL, and the
 * resulting DataTable is renamed after its source table. The save methods select a row by its key,
 * reuse that row or create a new one, set every column through SetFieldValue, add the row only if
 * it is new, and hand the table to SaveChanges. Several methods build SQL fragments instead of
 * running queries. These fragments must agree on the table aliases that GetTablePrefix hands out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Main.DataObject;
using System.Data;
using Main;
using MarketplaceWebServiceReports.Model;
using System.Data.Common;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Builds a de-duplicated list of marketplace enum names from the seller account rows. For
        /// each row it takes the MWSEnabledOn marketplace first, then every country whose
        /// IsAuthorizedToSellOn flag is true, checking the flags in a fixed order from CA to US.
        /// The list keeps the order in which names were first seen.
        /// </summary>
        public List<string> GetMarketplacesConfigured(string sellerId)
        {
            List<string> retVal = new List<string>();
            string sql = @"SELECT * FROM " + TableNamesEnum.AmznSellerAccounts;
            DbParameter[] dbParameters = null;
            // A null, empty or whitespace sellerId adds no filter, so the rows of every seller
            // account are read and merged into one list.
            if (!string.IsNullOrWhiteSpace(sellerId))
            {
                sql += " WHERE SellerId = @p1";
                dbParameters = GetDbParameters(1);
                dbParameters[0].Value = sellerId;
            }

            DataTable sellerAccountsDT = ExecuteSelectSQL(sql, dbParameters);

            foreach (DataRow dr in sellerAccountsDT.Rows)
            {
                string marketplaceString = Convert.ToString(dr["MWSEnabledOn"]);
                // MWSEnabledOn must hold text that Enum.Parse accepts for MarketplaceEnum. An
                // empty or null cell becomes an empty string, and that string, like any unknown
                // name, makes Enum.Parse throw and abort the whole method.
                MWSClientCsRuntime.MarketplaceEnum MarketPlaceEnum = (MWSClientCsRuntime.MarketplaceEnum)Enum.Parse(typeof(MWSClientCsRuntime.MarketplaceEnum), marketplaceString);
                // Names are compared as strings. A marketplace that appears in several rows, or
                // both as MWSEnabledOn and as a flag, is therefore listed once.
                if (!retVal.Contains(MarketPlaceEnum.ToString()))
                {
                    retVal.Add(MarketPlaceEnum.ToString());
                }

                // Each flag cell goes through Convert.ToBoolean, so every IsAuthorizedToSellOn
                // column must hold a value that converts to bool for every row.
                if (Convert.ToBoolean(dr["IsAuthorizedToSellOnCA"]))
                {
                    if (!retVal.Contains(MWSClientCsRuntime.MarketplaceEnum.CA.ToString()))
                    {
                        retVal.Add(MWSClientCsRuntime.MarketplaceEnum.CA.ToString());
                    }
                }
                if (Convert.ToBoolean(dr["IsAuthorizedToSellOnCN"]))
                {
                    if (!retVal.Contains(MWSClientCsRuntime.MarketplaceEnum.CN.ToString()))
                    {
                        retVal.Add(MWSClientCsRuntime.MarketplaceEnum.CN.ToString());
                    }
                }
                if (Convert.ToBoolean(dr["IsAuthorizedToSellOnDE"]))
                {
                    if (!retVal.Contains(MWSClientCsRuntime.MarketplaceEnum.DE.ToString()))
                    {
                        retVal.Add(MWSClientCsRuntime.MarketplaceEnum.DE.ToString());
                    }
                }
                if (Convert.ToBoolean(dr["IsAuthorizedToSellOnES"]))
                {
                    if (!retVal.Contains(MWSClientCsRuntime.MarketplaceEnum.ES.ToString()))
                    {
                        retVal.Add(MWSClientCsRuntime.MarketplaceEnum.ES.ToString());
                    }
                }
                if (Convert.ToBoolean(dr["IsAuthorizedToSellOnFR"]))
                {
                    if (!retVal.Contains(MWSClientCsRuntime.MarketplaceEnum.FR.ToString()))
                    {
                        retVal.Add(MWSClientCsRuntime.MarketplaceEnum.FR.ToString());
                    }
                }
                if (Convert.ToBoolean(dr["IsAuthorizedToSellOnIN"]))
                {
                    if (!retVal.Contains(MWSClientCsRuntime.MarketplaceEnum.IN.ToString()))
                    {
                        retVal.Add(MWSClientCsRuntime.MarketplaceEnum.IN.ToString());
                    }
                }
                if (Convert.ToBoolean(dr["IsAuthorizedToSellOnIT"]))
                {
                    if (!retVal.Contains(MWSClientCsRuntime.MarketplaceEnum.IT.ToString()))
                    {
                        retVal.Add(MWSClientCsRuntime.MarketplaceEnum.IT.ToString());
                    }
                }
                if (Convert.ToBoolean(dr["IsAuthorizedToSellOnJP"]))
                {
                    if (!retVal.Contains(MWSClientCsRuntime.MarketplaceEnum.JP.ToString()))
                    {
                        retVal.Add(MWSClientCsRuntime.MarketplaceEnum.JP.ToString());
                    }
                }
                if (Convert.ToBoolean(dr["IsAuthorizedToSellOnMX"]))
                {
                    if (!retVal.Contains(MWSClientCsRuntime.MarketplaceEnum.MX.ToString()))
                    {
                        retVal.Add(MWSClientCsRuntime.MarketplaceEnum.MX.ToString());
                    }
                }
                if (Convert.ToBoolean(dr["IsAuthorizedToSellOnUK"]))
                {
                    if (!retVal.Contains(MWSClientCsRuntime.MarketplaceEnum.UK.ToString()))
                    {
                        retVal.Add(MWSClientCsRuntime.MarketplaceEnum.UK.ToString());
                    }
                }
                if (Convert.ToBoolean(dr["IsAuthorizedToSellOnUS"]))
                {
                    if (!retVal.Contains(MWSClientCsRuntime.MarketplaceEnum.US.ToString()))
                    {
                        retVal.Add(MWSClientCsRuntime.MarketplaceEnum.US.ToString());
                    }
                }
            }

            // Example: row one has MWSEnabledOn US and the CA flag set; row two has MWSEnabledOn
            // UK and the US flag set. The result is US, CA, UK, because the second US is skipped
            // by the Contains check.
            return retVal;
        }

        /// <summary>
        /// Returns only the body of a WHERE clause for the AmznOrder table, with no leading WHERE
        /// keyword. Values are written into the text as SQL literals, not as parameters, so the
        /// string can be appended to the query built by GetAmznTransactionsViewSQLFromClause.
        /// </summary>
        public string GetCountOfAmznOrderItemsWhereClause(string sellerId, MWSClientCsRuntime.MarketplaceEnum? marketplace, MWSClientCsRuntime.AmznOrderStatusEnum? orderStatus,
            bool? isArchived)
        {
            string whereClause = string.Empty;
            // Every condition is qualified with the AmznOrder alias from GetTablePrefix, so the
            // query this is appended to must alias AmznOrder the same way, as the transactions
            // view FROM clause does.
            string tablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.AmznOrder);

            // The clause starts as an always-true condition, so each optional filter can be added
            // with a leading AND. When every argument is null, the clause matches all rows.
            whereClause = "1 = 1";

            if (!string.IsNullOrWhiteSpace(sellerId))
            {
                // Single quotes inside the seller id are doubled so the value stays within its
                // literal. For example, A'B becomes ao.SellerId = 'A''B'.
                whereClause += " AND " + tablePrefix + ".SellerId = '" + sellerId.Replace("'", "''") + "'";
            }

            if (marketplace != null)
            {
                // The marketplace enum is turned into the marketplace id string stored in the
                // column through AmznUtils.GetMarketPlaceID, rather than being written by its enum
                // name.
                whereClause += " AND " + tablePrefix + ".MarketplaceId = '" + MWSClientCsRuntime.AmznUtils.GetMarketPlaceID((MWSClientCsRuntime.MarketplaceEnum)marketplace) + "'";
            }

            if (orderStatus != null)
            {
                whereClause += " AND " + tablePrefix + ".OrderStatus = '" + orderStatus + "'";
            }

            if (isArchived != null)
            {
                // bool? formats as True or False, so the condition compares IsArchived with the
                // literal 'True' or 'False'.
                whereClause += " AND " + tablePrefix + ".IsArchived = '" + isArchived.ToString() + "'";
            }

            return whereClause;
        }

        #region ReportRequests

        /// <summary>
        /// Inserts or updates the single AmznReportRequests row that marketplaceId, sellerId and
        /// rri.ReportRequestId identify together. Every column is rewritten from rri on each call.
        /// </summary>
        public void SaveReportRequest(string sellerId, string marketplaceId, ReportRequestInfo rri)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.AmznReportRequests + " WHERE MarketplaceId = @p1 AND SellerId = @p2 AND ReportRequestId = @p3";
            DbParameter[] dbParameters = GetDbParameters(3);
            dbParameters[0].Value = marketplaceId;
            dbParameters[1].Value = sellerId;
            dbParameters[2].Value = rri.ReportRequestId;

            DataTable reportRequestsDT = ExecuteSelectSQL(sql, dbParameters);

            // A null table from the select ends the method quietly, and nothing is saved.
            if (reportRequestsDT == null)
            {
                return;
            }

            DataRow reportRequestDR = null;
            bool addRow = false;
            // No match means a new detached row is created. It is added to the table only after
            // all its fields are set, further down.
            if (reportRequestsDT.Rows.Count == 0)
            {
                reportRequestDR = reportRequestsDT.NewRow();
                addRow = true;
            }
            else
            {
                reportRequestDR = reportRequestsDT.Rows[0];
            }
            SetFieldValue(reportRequestDR, "MarketplaceId", marketplaceId);
            SetFieldValue(reportRequestDR, "SellerId", sellerId);
            SetFieldValue(reportRequestDR, "ReportRequestId", rri.ReportRequestId);
            SetFieldValue(reportRequestDR, "ReportType", rri.ReportType);
            // Optional fields that are not set on rri are written as null, or false for Scheduled.
            // Saving a request that lacks a field clears any value stored earlier for that column.
            SetFieldValue(reportRequestDR, "StartDate", rri.IsSetStartDate() ? rri.StartDate : default(DateTime?));
            SetFieldValue(reportRequestDR, "EndDate", rri.IsSetEndDate() ? rri.EndDate : default(DateTime?));
            SetFieldValue(reportRequestDR, "Scheduled", rri.IsSetScheduled() ? rri.Scheduled : false);
            SetFieldValue(reportRequestDR, "SubmittedDate", rri.IsSetSubmittedDate() ? rri.SubmittedDate : default(DateTime?));
            SetFieldValue(reportRequestDR, "ReportProcessingStatus", rri.IsSetReportProcessingStatus() ? rri.ReportProcessingStatus : null);
            SetFieldValue(reportRequestDR, "GeneratedReportId", rri.IsSetGeneratedReportId() ? rri.GeneratedReportId : null);
            SetFieldValue(reportRequestDR, "StartedProcessingDate", rri.IsSetStartedProcessingDate() ? rri.StartedProcessingDate : default(DateTime?));
            SetFieldValue(reportRequestDR, "CompletedDate", rri.IsSetCompletedDate() ? rri.CompletedDate : default(DateTime?));

            if (addRow)
            {
                reportRequestsDT.Rows.Add(reportRequestDR);
            }

            // SaveChanges receives the whole table. Its return value is ignored here, unlike in
            // SaveAmznProduct.
            SaveChanges(reportRequestsDT, TableNamesEnum.AmznReportRequests.ToString());
        }

        /// <summary>
        /// Inserts or updates the AmznReportsSchedule row for one seller, marketplace and report
        /// type. That makes ReportType the key, so there is one schedule row per report type for
        /// each seller and marketplace. Schedule and ScheduledDate are copied without checking
        /// whether they are set.
        /// </summary>
        public void SaveReportSchedule(string sellerId, string marketplaceId, ReportSchedule rs)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.AmznReportsSchedule + " WHERE MarketplaceId = @p1 AND SellerId = @p2 AND ReportType = @p3";
            DbParameter[] dbParameters = GetDbParameters(3);
            dbParameters[0].Value = marketplaceId;
            dbParameters[1].Value = sellerId;
            dbParameters[2].Value = rs.ReportType;

            DataTable reportScheduleDT = ExecuteSelectSQL(sql, dbParameters);

            if (reportScheduleDT == null)
            {
                return;
            }

            DataRow reportScheduleDR = null;
            bool addRow = false;
            if (reportScheduleDT.Rows.Count == 0)
            {
                reportScheduleDR = reportScheduleDT.NewRow();
                addRow = true;
            }
            else
            {
                reportScheduleDR = reportScheduleDT.Rows[0];
            }
            SetFieldValue(reportScheduleDR, "MarketplaceId", marketplaceId);
            SetFieldValue(reportScheduleDR, "SellerId", sellerId);
            SetFieldValue(reportScheduleDR, "ReportType", rs.ReportType);
            SetFieldValue(reportScheduleDR, "Schedule", rs.Schedule);
            SetFieldValue(reportScheduleDR, "ScheduledDate", rs.ScheduledDate);

            if (addRow)
            {
                reportScheduleDT.Rows.Add(reportScheduleDR);
            }

            SaveChanges(reportScheduleDT, TableNamesEnum.AmznReportsSchedule.ToString());
        }

        //Pass null in order to not have that parameter applied.
        public DataTable GetAllAmznReportRequests(string sellerId, string marketplaceId, string reportType, MWSClientCsRuntime.ReportProcessingStatusEnum? reportProcessingStatus)
        {
            // The always-true condition lets each optional filter be added as AND. With no
            // filters, every request row is returned.
            string sql = "SELECT * FROM " + TableNamesEnum.AmznReportRequests + " WHERE 1=1";
            int parameterCounter = 0;
            if (!string.IsNullOrWhiteSpace(sellerId))
            {
                // Placeholders are numbered in the order their filters are added. For example,
                // with only marketplaceId and status given, the SQL gets MarketplaceId = @p1 and
                // ReportProcessingStatus = @p2.
                sql = sql + " AND SellerId = @p" + (parameterCounter + 1);
                parameterCounter++;
            }
            if (!string.IsNullOrWhiteSpace(marketplaceId))
            {
                sql = sql + " AND MarketplaceId = @p" + (parameterCounter + 1);
                parameterCounter++;
            }
            if (!string.IsNullOrWhiteSpace(reportType))
            {
                sql = sql + " AND ReportType = @p" + (parameterCounter + 1);
                parameterCounter++;
            }
            if (reportProcessingStatus != null)
            {
                sql = sql + " AND ReportProcessingStatus = @p" + (parameterCounter + 1);
                parameterCounter++;
            }

            // The second pass must test the same conditions in the same order as the first pass.
            // Only then does array index n hold the value for placeholder @p(n+1); reordering just
            // one pass would bind values to the wrong columns.
            DbParameter[] dbParameters = null;
            if (parameterCounter > 0)
            {
                dbParameters = GetDbParameters(parameterCounter);
                // The counter is reset to serve as the array index while values are filled in.
                parameterCounter = 0;
                if (!string.IsNullOrWhiteSpace(sellerId))
                {
                    dbParameters[parameterCounter].Value = sellerId;
                    parameterCounter++;
                }
                if (!string.IsNullOrWhiteSpace(marketplaceId))
                {
                    dbParameters[parameterCounter].Value = marketplaceId;
                    parameterCounter++;
                }
                if (!string.IsNullOrWhiteSpace(reportType))
                {
                    dbParameters[parameterCounter].Value = reportType;
                    parameterCounter++;
                }
                if (reportProcessingStatus != null)
                {
                    // The status is compared by its enum name, so the column is expected to store
                    // the name text.
                    dbParameters[parameterCounter].Value = reportProcessingStatus.ToString();
                    parameterCounter++;
                }
            }

            // When no filter is given, dbParameters stays null and the query runs with no
            // parameters.
            DataTable amznReportRequestsDT = ExecuteSelectSQL(sql, dbParameters);

            return amznReportRequestsDT;
        }

        /// <summary>
        /// Returns each distinct ReportType found in the request table, sorted by the database.
        /// Types that appear only in the schedule table are not included.
        /// </summary>
        public List<string> GetAllAmznReportTypes()
        {
            string sql = "SELECT DISTINCT ReportType FROM " + TableNamesEnum.AmznReportRequests + " ORDER BY ReportType";
            DataTable reportTypesDT = ExecuteSelectSQL(sql);
            List<string> reportTypes = new List<string>();
            foreach (DataRow dr in reportTypesDT.Rows)
            {
                reportTypes.Add(Convert.ToString(dr["ReportType"]));
            }
            return reportTypes;
        }

        #endregion

        #region Products

        /// <summary>
        /// Returns the AmznProducts rows whose ProductID matches, which is an empty table when none
        /// match. The table is named after AmznProducts so callers can tell which table it came
        /// from.
        /// </summary>
        internal DataTable GetAmznProductByID(long amznProductID)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.AmznProducts + " WHERE ProductID = @p1";
            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = amznProductID;

            DataTable amznProductDT = ExecuteSelectSQL(sql, dbParameters);
            amznProductDT.TableName = TableNamesEnum.AmznProducts.ToString();
            return amznProductDT;
        }

        /// <summary>
        /// Matches on SKU alone, so several rows come back if several products share a SKU.
        /// </summary>
        internal DataTable GetAmznProductBySKU(string sku)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.AmznProducts + " WHERE SKU = @p1";
            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = sku;

            DataTable amznProductDT = ExecuteSelectSQL(sql, dbParameters);
            amznProductDT.TableName = TableNamesEnum.AmznProducts.ToString();
            return amznProductDT;
        }

        //Save product
        internal bool SaveAmznProduct(Main.DataObject.AmznProductDO amznProductDO)
        {
            // The product is looked up by ProductID. A match is updated; otherwise a new row is
            // inserted.
            string sql = "SELECT * FROM " + TableNamesEnum.AmznProducts + " WHERE ProductID = @p1";

            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = amznProductDO.ProductID;

            DataTable amznProductDT = ExecuteSelectSQL(sql, dbParameters);

            DataRow amznProductDR = null;
            bool addRow = false;
            // Only the first matching row is updated. A new row gets CreatedAt and IsImported set
            // once, and later saves never change these two columns.
            if (amznProductDT.Rows.Count > 0)
            {
                amznProductDR = amznProductDT.Rows[0];
            }
            else
            {
                amznProductDR = amznProductDT.NewRow();

                // Timestamps are taken as UTC. The cast to DateTime? picks the same nullable type
                // used for other date fields.
                SetFieldValue(amznProductDR, "CreatedAt", (DateTime?)DateTime.UtcNow);
                SetFieldValue(amznProductDR, "IsImported", amznProductDO.IsImported);
                addRow = true;
            }

            // From here on, every column is overwritten from the data object on both insert and
            // update. A null property therefore replaces any stored value.
            SetFieldValue(amznProductDR, "SKU", amznProductDO.SKU);

            SetFieldValue(amznProductDR, "Title", amznProductDO.AmznTitle);
            SetFieldValue(amznProductDR, "Description", amznProductDO.AmznDescription);

            SetFieldValue(amznProductDR, "Platinum1", amznProductDO.Platinum1);
            SetFieldValue(amznProductDR, "Platinum2", amznProductDO.Platinum2);
            SetFieldValue(amznProductDR, "Platinum3", amznProductDO.Platinum3);
            SetFieldValue(amznProductDR, "Platinum4", amznProductDO.Platinum4);
            SetFieldValue(amznProductDR, "Platinum5", amznProductDO.Platinum5);

            SetFieldValue(amznProductDR, "Bullet1", amznProductDO.Bullet1);
            SetFieldValue(amznProductDR, "Bullet2", amznProductDO.Bullet2);
            SetFieldValue(amznProductDR, "Bullet3", amznProductDO.Bullet3);
            SetFieldValue(amznProductDR, "Bullet4", amznProductDO.Bullet4);
            SetFieldValue(amznProductDR, "Bullet5", amznProductDO.Bullet5);

            SetFieldValue(amznProductDR, "Keyword1", amznProductDO.Keyword1);
            SetFieldValue(amznProductDR, "Keyword2", amznProductDO.Keyword2);
            SetFieldValue(amznProductDR, "Keyword3", amznProductDO.Keyword3);
            SetFieldValue(amznProductDR, "Keyword4", amznProductDO.Keyword4);
            SetFieldValue(amznProductDR, "Keyword5", amznProductDO.Keyword5);

            SetFieldValue(amznProductDR, "GenericKeywords", amznProductDO.GenericKeywords);
            SetFieldValue(amznProductDR, "MeasurementSystem", amznProductDO.MeasurementSystem);
            SetFieldValue(amznProductDR, "PackageLength", amznProductDO.PackageLength);
            SetFieldValue(amznProductDR, "PackageWidth", amznProductDO.PackageWidth);
            SetFieldValue(amznProductDR, "PackageHeight", amznProductDO.PackageHeight);
            SetFieldValue(amznProductDR, "WeightMajor", amznProductDO.WeightMajor);
            SetFieldValue(amznProductDR, "WeightMinor", amznProductDO.WeightMinor);
            SetFieldValue(amznProductDR, "ASIN", amznProductDO.ASIN);
            SetFieldValue(amznProductDR, "UPC", amznProductDO.UPC);
            // The ISBN column receives the object's ISBN_10 value, while ISBN_13 has a column of
            // its own.
            SetFieldValue(amznProductDR, "ISBN", amznProductDO.ISBN_10);
            SetFieldValue(amznProductDR, "ISBN_13", amznProductDO.ISBN_13);
            SetFieldValue(amznProductDR, "EAN", amznProductDO.EAN);
            SetFieldValue(amznProductDR, "Brand", amznProductDO.Brand);
            SetFieldValue(amznProductDR, "MPN", amznProductDO.MPN);
            SetFieldValue(amznProductDR, "Mfg", amznProductDO.Mfg);
            SetFieldValue(amznProductDR, "StorageLocationBin", amznProductDO.StorageLocationBin);

            SetFieldValue(amznProductDR, "NumOfLocalPaths", amznProductDO.NumOfLocalPaths);
            SetFieldValue(amznProductDR, "NumOfUploadedPaths", amznProductDO.NumOfUploadedPaths);

            SetFieldValue(amznProductDR, "LocalPaths", amznProductDO.LocalPaths);
            SetFieldValue(amznProductDR, "UploadedPaths", amznProductDO.UploadedPaths);

            SetFieldValue(amznProductDR, "CFNamesAndValues", amznProductDO.CFNamesAndValues);

            // LastUpdatedAt is refreshed on every save, including the first, so a new row starts
            // with CreatedAt and LastUpdatedAt almost equal.
            SetFieldValue(amznProductDR, "LastUpdatedAt", (DateTime?)DateTime.UtcNow);

            if (addRow)
            {
                amznProductDT.Rows.Add(amznProductDR);
            }

            // Returns the result of SaveChanges for the AmznProducts table.
            return SaveChanges(amznProductDT, TableNamesEnum.AmznProducts.ToString());
        }

        /// <summary>
        /// Looks up a listing by seller, marketplace and listing id together. The result is an
        /// empty table when none match.
        /// </summary>
        internal DataTable GetAmznListingById(string sellerId, string marketplaceId, string listingId)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.AmznListing + " WHERE SellerId = @p1 AND MarketplaceId = @p2 AND ListingId = @p3";
            DbParameter[] dbParameters = GetDbParameters(3);
            dbParameters[0].Value = sellerId;
            dbParameters[1].Value = marketplaceId;
            dbParameters[2].Value = listingId;
            DataTable amznInventoryDT = ExecuteSelectSQL(sql, dbParameters);
            amznInventoryDT.TableName = TableNamesEnum.AmznListing.ToString();
            return amznInventoryDT;
        }

        /// <summary>
        /// Looks up inventory rows by seller, marketplace and SKU together. The table is named
        /// after AmznInventory.
        /// </summary>
        internal DataTable GetAmznInventoryBySKU(string sellerId, string marketplaceId, string sku)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.AmznInventory + " WHERE SellerId = @p1 AND MarketplaceId = @p2 AND SKU = @p3";
            DbParameter[] dbParameters = GetDbParameters(3);
            dbParameters[0].Value = sellerId;
            dbParameters[1].Value = marketplaceId;
            dbParameters[2].Value = sku;
            DataTable amznInventoryDT = ExecuteSelectSQL(sql, dbParameters);
            amznInventoryDT.TableName = TableNamesEnum.AmznInventory.ToString();
            return amznInventoryDT;
        }


        #endregion

        #region View

        /// <summary>
        /// Builds a row-count query over the same joined FROM clause the transactions view uses.
        /// Callers can then append the same filter text to both queries so the count matches the
        /// listed rows.
        /// </summary>
        public string GetAmznTransactionsViewCountSQL()
        {
            string amznOrderItemTablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.AmznOrderItem);
            string amznOrderTablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.AmznOrder);

            string sql = string.Empty;

            // COUNT(*) with no GROUP BY always returns one row, and COALESCE keeps the value
            // numeric.
            sql = "SELECT COALESCE(COUNT(*),0) ";

            sql += GetAmznTransactionsViewSQLFromClause();

            return sql;
        }

        /// <summary>
        /// Static helper for the FROM part shared by the view query and the count query.
        /// AmznOrderItem is aliased aoi and AmznOrder ao, the aliases GetTablePrefix gives these
        /// two tables.
        /// </summary>
        public static string GetAmznTransactionsViewSQLFromClause()
        {
            string amznOrderItemTablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.AmznOrderItem);
            string amznOrderTablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.AmznOrder);

            // With an inner join, order items without a matching order and orders without items
            // are both left out. The text ends with the shared WHERE constant followed by 1 = 1,
            // so callers append conditions with a leading AND, for example from
            // GetCountOfAmznOrderItemsWhereClause.
            string sql = "FROM " + TableNamesEnum.AmznOrderItem + " " + amznOrderItemTablePrefix + " INNER JOIN " + TableNamesEnum.AmznOrder + " " + amznOrderTablePrefix +
                " ON " + amznOrderTablePrefix + ".AmazonOrderId = " + amznOrderItemTablePrefix + ".AmazonOrderId " + Common.SharedNonUIConstantsType.WHERE + "1 = 1";

            return sql;
        }

        /// <summary>
        /// Builds the select list from the column set stored for the named Amazon transaction view,
        /// then appends the shared FROM clause. The columns must therefore be valid against the aoi
        /// and ao aliases.
        /// </summary>
        public string GetAmznTransactionsViewSQL(string viewName)
        {
            string columns = GetViewColumnsAsCSV(ViewTypeEnum.AmznTransactionView, viewName, false);
            string amznOrderItemTablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.AmznOrderItem);

            string sql = "SELECT " + columns + " " + GetAmznTransactionsViewSQLFromClause();

            return sql;
        }

        //Each column object returned is a complete column object and does not require any further processing and is ready to use.
        public List<ViewColumnDO> GetListOfAvailableColumnsForAmznTransactionsView(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // The item table's columns are listed first, then the order table's. DisplayIndex
            // keeps counting across both, so every column gets a unique, increasing position.
            List<ViewColumnDO> columnDOsList = new List<ViewColumnDO>();
            ViewColumnDO columnDO = null;
            int columnDisplayIndex = 0;
            string whereClause = string.Empty;

            //////////////////////
            //Amazon Order Item///
            //////////////////////
            whereClause = "AmznOrderItemId IS NULL";
            // The where clause on the key column serves only to get the table's column schema;
            // only the Columns collection of the result is read.
            DataTable amazonOrderItemMetaDT = GetEmptyDataTable(TableNamesEnum.AmznOrderItem, whereClause, dbConnection, dbTransaction);
            string amznOrderItemTablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.AmznOrderItem);
            List<string> amznOrderItemHiddenColumnNames = new List<string>();
            // Names are compared in lower case. AmazonOrderId from the item table is hidden
            // because the join key also comes from the order table.
            amznOrderItemHiddenColumnNames.Add("AmazonOrderId".ToLower());
            List<string> amznOrderItemEditableColumns = new List<string>();

            foreach (DataColumn dc in amazonOrderItemMetaDT.Columns)
            {
                columnDO = new ViewColumnDO();
                columnDO.TableName = TableNamesEnum.AmznOrderItem;
                columnDO.ColumnName = dc.ColumnName;
                columnDO.DisplayIndex = columnDisplayIndex++;
                columnDO.IsEditableInGrid = false;

                columnDOsList.Add(columnDO);

                string lowerAmznOrderItemColumnName = dc.ColumnName.ToLower();

                // A column is either hidden or editable, never both; the hidden check wins. Since
                // the editable list is empty, every item column stays read-only.
                if (amznOrderItemHiddenColumnNames.Contains(lowerAmznOrderItemColumnName.ToLower()))
                {
                    columnDO.IsHidden = true;
                }
                else if (amznOrderItemEditableColumns.Contains(lowerAmznOrderItemColumnName.ToLower()))
                {
                    columnDO.IsEditableInGrid = true;
                }
                else
                {
                    //if there are any columns that will need additional property setting, do it here
                }
            }

            //////////////////
            //Amazon Order////
            //////////////////
            whereClause = "AmazonOrderId IS NULL";
            DataTable amzOrderMetaDT = GetEmptyDataTable(TableNamesEnum.AmznOrder, whereClause, dbConnection, dbTransaction);
            string amazonOrderTablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.AmznOrder);
            List<string> amazonOrderHiddenColumnNames = new List<string>();
            // The item editable list is emptied and reused as the editable list for order columns.
            // The order hidden list is also empty, so every order column is visible and read-only.
            amznOrderItemEditableColumns.Clear();

            foreach (DataColumn dc in amzOrderMetaDT.Columns)
            {
                columnDO = new ViewColumnDO();
                columnDO.TableName = TableNamesEnum.AmznOrder;
                columnDO.ColumnName = dc.ColumnName;
                // Example: if the item table has 10 columns, they take indexes 0 to 9, and the
                // order columns continue from 10.
                columnDO.DisplayIndex = columnDisplayIndex++;
                columnDO.IsEditableInGrid = false;

                columnDOsList.Add(columnDO);

                string lowerAmznOrderColumnName = dc.ColumnName.ToLower();

                if (amazonOrderHiddenColumnNames.Contains(lowerAmznOrderColumnName.ToLower()))
                {
                    columnDO.IsHidden = true;
                }
                else if (amznOrderItemEditableColumns.Contains(lowerAmznOrderColumnName.ToLower()))
                {
                    columnDO.IsEditableInGrid = true;
                }
                else
                {
                    //if there are any columns that will need additional property setting, do it here
                }
            }

            // Each column object carries its table, name, index and flags, and needs no further
            // setup.
            return columnDOsList;
        }

        #endregion

        #region Update amazon order Data

        /// <summary>
        /// Sets IsArchived on every AmznOrder row whose AmazonOrderId is in the list.
        /// </summary>
        internal void UpdateArchivedStatusForAmznOrders(List<string> listOfAmznOrderIds, bool toArchive)
        {
            string sqlList = Common.UtilsType.CollectionToCSV(listOfAmznOrderIds, true);

            // The ids are written into the IN list as text produced by CollectionToCSV. Only the
            // archive flag is passed as a parameter.
            string sql = "UPDATE " + TableNamesEnum.AmznOrder + " SET IsArchived = @p1 WHERE AmazonOrderId IN (" + sqlList + ")";

            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = toArchive;

            ExecuteSQL(sql, dbParameters);
        }

        #endregion

        /// <summary>
        /// Returns the AmznOrder rows for one AmazonOrderId. A connection and transaction can be
        /// passed in so the read runs inside a caller's transaction.
        /// </summary>
        public DataTable GetAmznOrderByID(string amazonOrderId, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.AmznOrder.ToString() + " WHERE AmazonOrderId = @p1";
            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = amazonOrderId;

            DataTable amznOrderDT = ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction);
            amznOrderDT.TableName = TableNamesEnum.AmznOrder.ToString();

            return amznOrderDT;
        }

        /// <summary>
        /// Returns every order item whose AmazonOrderId matches, which is an empty table when the
        /// order has no items. The table is named AmznOrderItem.
        /// </summary>
        public DataTable GetAllAmznTransactionsForOrder(string amznOrderId, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.AmznOrderItem.ToString() + " WHERE AmazonOrderId = @p1";
            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = amznOrderId;

            DataTable amznOrderItemDT = ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction);
            amznOrderItemDT.TableName = TableNamesEnum.AmznOrderItem.ToString();

            return amznOrderItemDT;
        }

        /// <summary>
        /// Looks up order items by their own item id rather than by order id. The optional
        /// connection and transaction are passed through as in the other order reads.
        /// </summary>
        public DataTable GetAmznOrderItemByOrderItemId(string amznOrderItemId, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.AmznOrderItem.ToString() + " WHERE AmznOrderItemId = @p1";
            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = amznOrderItemId;

            DataTable amznOrderItemDT = ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction);
            amznOrderItemDT.TableName = TableNamesEnum.AmznOrderItem.ToString();

            return amznOrderItemDT;
        }

        /// <summary>
        /// Reads the SQL Server instance's ProductVersion property from the first cell of the
        /// single result row and returns it as a string.
        /// </summary>
        public string GetSqlServerProductVersion()
        {
            string sql = "SELECT SERVERPROPERTY('ProductVersion')";

            DataTable reader = ExecuteSelectSQL(sql);

            DataRow dr = reader.Rows[0];
            string sqlServerVersion = Convert.ToString(dr[0]);

            return sqlServerVersion;
        }

        /// <summary>
        /// Maps a table to the short alias used in built SQL text, such as ao for AmznOrder and aoi
        /// for AmznOrderItem. The join clause and the where-clause builder both depend on these two
        /// aliases.
        /// </summary>
        public static string GetTablePrefix(TableNamesEnum tableNamesEnum)
        {
            string tablePrefix = string.Empty;

            switch (tableNamesEnum)
            {
                case TableNamesEnum.Addresses: { tablePrefix = "adr"; break; }
                case TableNamesEnum.AdTemplates: { tablePrefix = "adt"; break; }
                case TableNamesEnum.AutoListRule: { tablePrefix = "alr"; break; }
                case TableNamesEnum.Disputes: { tablePrefix = "d"; break; }
                case TableNamesEnum.eBayMessages: { tablePrefix = "em"; break; }
                case TableNamesEnum.eBayPaymentProfiles: { tablePrefix = "epp"; break; }
                case TableNamesEnum.eBayReturnPolicyProfiles: { tablePrefix = "erp"; break; }
                case TableNamesEnum.eBayShippingProfiles: { tablePrefix = "esp"; break; }
                case TableNamesEnum.Folders: { tablePrefix = "f"; break; }
                case TableNamesEnum.FolderContents: { tablePrefix = "fc"; break; }
                case TableNamesEnum.Inventory: { tablePrefix = "i"; break; }
                case TableNamesEnum.Listing: { tablePrefix = "l"; break; }
                case TableNamesEnum.ListingBestOffers: { tablePrefix = "lbo"; break; }
                case TableNamesEnum.ListingTemplates: { tablePrefix = "lt"; break; }
                case TableNamesEnum.ListingTemplatesWithAutoListRule: { tablePrefix = "ltwalr"; break; }
                case TableNamesEnum.ListingTemplateVariationPictures: { tablePrefix = "ltvp"; break; }
                case TableNamesEnum.ListingRules: { tablePrefix = "lr"; break; }
                case TableNamesEnum.ListingVariationPictures: { tablePrefix = "lvp"; break; }
                case TableNamesEnum.Orders: { tablePrefix = "o"; break; }
                case TableNamesEnum.AmznOrder: { tablePrefix = "ao"; break; }
                case TableNamesEnum.AmznOrderItem: { tablePrefix = "aoi"; break; }
                case TableNamesEnum.AmznProducts: { tablePrefix = "ap"; break; }
                case TableNamesEnum.Pictures: { tablePrefix = "pi"; break; }
                case TableNamesEnum.ProductPictures: { tablePrefix = "pp"; break; }
                case TableNamesEnum.Products: { tablePrefix = "p"; break; }
                case TableNamesEnum.ProductsDescription: { tablePrefix = "pd"; break; }
                case TableNamesEnum.Transactions: { tablePrefix = "t"; break; }
            }

            // A table with no case in the switch gets an empty string, so prefixed SQL is only
            // usable for the tables listed.
            return tablePrefix;
        }

        #region eBay Helper Functions

        /// <summary>
        /// Returns an item's account entries ordered by date, optionally from fromDate onward. Runs
        /// on the caller's connection and transaction.
        /// </summary>
        public DataTable GetAllAccountEntriesForItem(string ebayItemID, DateTime? fromDate, 
            DbConnection dbConnection, DbTransaction dbTransaction)
        {
            DbParameter[] dbParameters = null;
            string sql = "SELECT * FROM " + TableNamesEnum.AccountEntries + " WHERE ItemID = @p1";

            // The parameter array has two slots when a start date is given and one otherwise. The
            // second placeholder and the second value are added under the same condition, so they
            // stay in step.
            if (fromDate != null)
            {
                sql = sql + " AND Date >= @p2";
                dbParameters = GetDbParameters(2);
            }
            else
            {
                dbParameters = GetDbParameters(1);
            }

            // ORDER BY follows the optional date filter, because SQL requires it after the WHERE
            // conditions. Entries come out oldest first.
            sql = sql + " ORDER BY DATE";

            dbParameters[0].Value = ebayItemID;

            if (fromDate != null)
            {
                dbParameters[1].Value = (DateTime)fromDate;
            }

            DataTable accountEntriesDT = ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction);
            accountEntriesDT.TableName = TableNamesEnum.AccountEntries.ToString();

            return accountEntriesDT;
        }

        /// <summary>
        /// Returns the earliest CreatedDate among the item's transactions, or null when the item
        /// has none.
        /// </summary>
        private DateTime? GetDateOfFirstSaleFromItem(string eBayItemID,
            DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // The Transactions table name is written directly in the SQL instead of through
            // TableNamesEnum.
            string sql = "SELECT Min(CreatedDate) FROM Transactions WHERE ItemID = @p1";
            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = eBayItemID;

            DataTable transactionsDT = ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction);
            transactionsDT.TableName = TableNamesEnum.Transactions.ToString();

            // MIN over no rows still returns one row holding NULL, which arrives as DBNull.Value.
            // That case, an empty table and a null table all map to null.
            if (transactionsDT == null || transactionsDT.Rows.Count == 0 || transactionsDT.Rows[0][0] == DBNull.Value)
            {
                return null;
            }
            else
            {
                return Convert.ToDateTime(transactionsDT.Rows[0][0]);
            }
        }

        /// <summary>
        /// Finds account entries that match on all five of date, entry type, item id, reference
        /// number and memo. The result can show whether an identical entry already exists.
        /// </summary>
        private DataTable GetAccountEntry(DateTime date, string entryType, string itemID,
            string refNumber, string memo, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.AccountEntries + " WHERE [Date] = @p1 AND" +
                " EntryType = @p2 AND ItemID = @p3 AND RefNumber = @p4 AND [Memo] = @p5";

            DbParameter[] dbParameters = GetDbParameters(5);
            dbParameters[0].Value = date;
            dbParameters[1].Value = entryType;
            dbParameters[2].Value = itemID;
            dbParameters[3].Value = refNumber;
            // A null memo is sent as an empty string, so it matches rows whose Memo is an empty
            // string.
            dbParameters[4].Value = memo != null ? memo : string.Empty;

            DataTable accountEntriesDT = ExecuteSelectSQL(sql, dbParameters, dbConnection, dbTransaction);
            accountEntriesDT.TableName = TableNamesEnum.AccountEntries.ToString();
            return accountEntriesDT;
        }

        #endregion
    }
}
