/*
 * Reads and writes the listing-related tables in SQL Server: storage-location usage, automation
 * rules, eBay best offers, compatibilities, item specifics, listing rules, variations with their
 * pictures, and cleanup of old messages and performance data. Each method builds SQL text from a
 * TableNamesEnum table name, fills numbered @p parameters from GetDbParameters, and runs it
 * through ExecuteSelectSQL, ExecuteSQL or ExecuteCountSQL. The optional connection and transaction
 * are passed straight through, so a caller can group several calls into one unit of work. The save
 * methods read, change and write back: they select the existing rows, match each input item to a
 * row, update it or add a new one, and then call SaveChanges. The item-specific, variation-picture
 * and variation savers also add a temporary derived column before matching and remove it before
 * saving.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using eBayAPIManager.ebaySvc;

using Common;
using Common.DataObject;
using Main.DatabaseManager;
using Main.DataObject;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        #region Root-Level Methods

        #region Method: IsStorageLocationInUseByAnyListingOrListingTemplate
        // Checks to see whether the storage location is in use by any Listing or Listing Template
        internal bool IsStorageLocationInUseByAnyListingOrListingTemplate(long storageLocationID)
        {
            // The Listing table is checked first and the method returns as soon as one count is
            // positive, so ListingTemplates is queried only when no listing uses the location.
            string sqlCommand = "SELECT COUNT(*) FROM " + TableNamesEnum.Listing + " WHERE StorageLocationID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = storageLocationID;
            if (ExecuteCountSQL(sqlCommand, parameters) > 0) { return true; }
            sqlCommand = "SELECT COUNT(*) FROM " + TableNamesEnum.ListingTemplates + " WHERE StorageLocationID = @p1";
            parameters = GetDbParameters(1);
            parameters[0].Value = storageLocationID;
            if (ExecuteCountSQL(sqlCommand, parameters) > 0) { return true; }
            // False is returned only when both counts are zero.
            return false;
        }
        #endregion

        #region Method: DeleteStorageLocation
        // Deletes storage location
        internal bool DeleteStorageLocation(long storageLocationID)
        {
            // In this table the key column is LocationID, while the listing tables refer to it as
            // StorageLocationID. This method does not consult
            // IsStorageLocationInUseByAnyListingOrListingTemplate itself.
            string sqlCommand = "DELETE FROM " + TableNamesEnum.StorageLocations + " WHERE LocationID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = storageLocationID;
            // True when at least one row was removed; an unknown ID affects no rows and gives
            // false.
            return ExecuteSQL(sqlCommand, parameters) > 0;
        }
        #endregion

        #endregion

        #region Functions for ListingAutomationRules
        #region Methods GetListingAutomationRuleByID, GetAllListingAutomationRules, DisableListingAutomationRule
        public DataTable GetListingAutomationRuleByID(long ruleID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingAutomationRules + " WHERE RuleID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = ruleID;
            DataTable rulesTable = ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);
            return rulesTable;
        }
        /// <summary>
        /// With the default excludeDisabledRules = true only enabled rules come back; with false
        /// the query has no WHERE clause. Either way the rows are ordered by RuleName.
        /// </summary>
        public DataTable GetAllListingAutomationRules(bool excludeDisabledRules = true, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingAutomationRules;
            if (excludeDisabledRules)
            {
                sqlCommand += " WHERE IsDisabled = @p1";
            }
            sqlCommand += " ORDER BY RuleName";
            DbParameter[] parameters = null;
            if (excludeDisabledRules)
            {
                parameters = GetDbParameters(1);
                // Binding false to IsDisabled keeps only enabled rules. When the filter is off,
                // parameters stays null and that null is what ExecuteSelectSQL receives.
                parameters[0].Value = false;
            }
            DataTable rulesTable = ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);
            return rulesTable;
        }
        public int DisableListingAutomationRule(long ruleID, bool toDisable, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // toDisable = true disables the rule and false re-enables it, through the same
            // statement.
            string sqlCommand = "UPDATE " + TableNamesEnum.ListingAutomationRules + " SET IsDisabled = @p1 WHERE RuleID = @p2";
            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = toDisable;
            parameters[1].Value = ruleID;
            // Returns the affected row count from ExecuteSQL, so 0 means no rule has that ID.
            return this.ExecuteSQL(sqlCommand, parameters, dbConnection, dbTransaction);
        }
        #endregion
        #endregion

        #region Functions for ListingBestOffers

        public bool SaveBestOffers(out MySqlResponseType mySqlResponse, string eBayItemID, GetBestOffersResponseType getBestOffersResponse)
        {
            // The out response is created before any work, so the caller always gets one, even
            // when an exception is handled below.
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.ListingBestOffers;
            mySqlResponse.PerformanceDataObject.AddInput("ItemID", eBayItemID);
            // eBay leaves BestOfferArray out for an item without offers: none are saved and the
            // item's count becomes 0.
            if (getBestOffersResponse.BestOfferArray == null)
            {
                getBestOffersResponse.BestOfferArray = new BestOfferType[0];
            }
            // The count is logged after the null case is replaced, so an item with no offers
            // records 0.
            mySqlResponse.PerformanceDataObject.AddInput("Number of Offers to save", getBestOffersResponse.BestOfferArray.Length.ToString());

            DateTime startTime = DateTime.UtcNow;
            bool success = true;

            try
            {
                // Each offer is upserted on its own. The loop stops at the first failed save, and
                // offers saved before it stay saved.
                foreach (BestOfferType bestOffer in getBestOffersResponse.BestOfferArray)
                {
                    success = SaveBestOffers(eBayItemID, bestOffer);
                    if (!success)
                    {
                        break;
                    }
                }

                // Runs even after a failed save breaks the loop, and always uses the full array
                // length rather than the number actually saved.
                UpdateListingBestOfferCount(eBayItemID, getBestOffersResponse.BestOfferArray.Length);
            }
            catch (Exception ex)
            {
                success = false;
                // An exception from either the per-offer saves or the count update ends with a
                // false result, not a thrown exception.
                HandleException(ex);
            }
            finally
            {
                // Being in finally, the elapsed milliseconds are recorded on success, on failure
                // and on a handled exception.
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
        
            return success;
        }

        /// <summary>
        /// Upserts one offer, keyed by BestOfferID. An existing row is edited in place; otherwise a
        /// new row is built from the same table so its columns match.
        /// </summary>
        private bool SaveBestOffers(string eBayItemID, BestOfferType bestOffer, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingBestOffers.ToString() + " WHERE BestOfferID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = bestOffer.BestOfferID;

            DataTable table = ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);
            table.TableName = TableNamesEnum.ListingBestOffers.ToString();

            DataRow row;

            bool newRow = false;

            if (table != null && table.Rows.Count > 0)
            {
                row = table.Rows[0];
            }
            else
            {
                row = table.NewRow();
                newRow = true;
            }

            SetFieldValue(row, "BestOfferID", bestOffer.BestOfferID);
            SetFieldValue(row, "eBayItemID", eBayItemID);
            // In the eBay SOAP proxy types, a false xxxSpecified flag means the element was absent
            // and the value field only holds its default. Null is stored instead, so a missing
            // time is not saved as DateTime.MinValue.
            SetFieldValue(row, "ExpirationTime", bestOffer.ExpirationTimeSpecified ? bestOffer.ExpirationTime : (DateTime?)null);
            SetFieldValue(row, "BuyerUserID", bestOffer.Buyer != null ? bestOffer.Buyer.UserID : null);
            // Price is an amount object; when it is missing the column gets null, otherwise its
            // numeric Value.
            SetFieldValue(row, "Price", bestOffer.Price == null ? (double?)null : bestOffer.Price.Value);
            // Status is stored as the enum member name. GetAllBestOffersAsSpecified filters with
            // ToString of the same enum, so the two forms match.
            SetFieldValue(row, "Status", bestOffer.StatusSpecified ? bestOffer.Status.ToString() : null);
            SetFieldValue(row, "Quantity", bestOffer.QuantitySpecified ? bestOffer.Quantity : (int?)null);
            SetFieldValue(row, "BuyerMessage", bestOffer.BuyerMessage);
            SetFieldValue(row, "BestOfferCodeType", bestOffer.BestOfferCodeTypeSpecified ? bestOffer.BestOfferCodeType.ToString() : null);

            // Only a new row is added to the table; a found row was changed in place, so
            // SaveChanges treats it as an update.
            if (newRow) { table.Rows.Add(row); }

            return SaveChanges(table, TableNamesEnum.ListingBestOffers.ToString(), dbConnection, dbTransaction);
        }


        /// <summary>
        /// With only default arguments this returns unexpired offers in Pending status for all
        /// items. Each nullable argument left null adds no condition.
        /// </summary>
        public DataTable GetAllBestOffersAsSpecified(bool includeExpired = false, BestOfferStatusCodeType? bestOfferStatus = BestOfferStatusCodeType.Pending, string itemId = null, float? bestOfferStartPrice = null,
                                                     float? bestOfferEndPrice = null, DateTime? bestOfferExpirationTimeStart = null, DateTime? bestOfferExpirationTimeEnd = null,
                                                     DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingBestOffers;

            List<string> whereClauses = new List<string>();

            // The counter is pre-incremented when each condition is added, so the first
            // placeholder is @p1 and the final value equals the number of conditions.
            int parameterNumber = 0;

            if (includeExpired == false)
            {
                // Excludes offers whose ExpirationTime has already passed; the UTC "now" is bound
                // in the second pass.
                whereClauses.Add("ExpirationTime > @p" + (++parameterNumber));
            }

            // Both null and BestOfferStatusCodeType.All mean the status is not filtered.
            if (bestOfferStatus != null && bestOfferStatus != BestOfferStatusCodeType.All)
            {
                whereClauses.Add("Status = @p" + (++parameterNumber));
            }

            // A null, empty or whitespace-only itemId adds no item filter.
            if (string.IsNullOrWhiteSpace(itemId) == false)
            {
                whereClauses.Add("eBayItemID = @p" + (++parameterNumber));
            }

            if (bestOfferStartPrice != null)
            {
                // The price bounds are inclusive and independent, so passing only the start price
                // gives an open-ended "at least" filter.
                whereClauses.Add("Price >= @p" + (++parameterNumber));
            }

            if (bestOfferEndPrice != null)
            {
                whereClauses.Add("Price <= @p" + (++parameterNumber));
            }

            if (bestOfferExpirationTimeStart != null)
            {
                // These expiration bounds apply on top of the unexpired filter when includeExpired
                // is false.
                whereClauses.Add("ExpirationTime >= @p" + (++parameterNumber));
            }

            if (bestOfferExpirationTimeEnd != null)
            {
                whereClauses.Add("ExpirationTime <= @p" + (++parameterNumber));
            }

            // Joins the conditions with AND. For example, the defaults plus itemId "X" give "WHERE
            // ExpirationTime > @p1 AND Status = @p2 AND eBayItemID = @p3".
            if (whereClauses.Count > 0)
            {
                sqlCommand += " WHERE ";
                bool firstClause = true;
                foreach (string clause in whereClauses)
                {
                    if (firstClause == false) { sqlCommand += " AND "; }
                    sqlCommand += clause;
                    if (firstClause) { firstClause = false; }
                }
            }

            // The ORDER BY is always added, so results come back soonest-expiring first, with or
            // without filters.
            sqlCommand += " ORDER BY ExpirationTime";

            DbParameter[] parameters = null;

            if (whereClauses.Count > 0)
            {
                // The counter is reused as a zero-based array index with post-increment. The
                // blocks below must test the same conditions in the same order as above, so that
                // placeholder @pN receives parameters[N-1]. In the example above: [0] = UtcNow,
                // [1] = "Pending", [2] = "X".
                parameterNumber = 0;
                parameters = GetDbParameters(whereClauses.Count);

                if (includeExpired == false)
                {
                    // UTC is used because the stored ExpirationTime values are compared directly
                    // against this cutoff.
                    parameters[parameterNumber++].Value = DateTime.UtcNow;
                }

                if (bestOfferStatus != null && bestOfferStatus != BestOfferStatusCodeType.All)
                {
                    // Binds the enum name, which matches the text written by the private
                    // SaveBestOffers.
                    parameters[parameterNumber++].Value = bestOfferStatus.ToString();
                }

                if (string.IsNullOrWhiteSpace(itemId) == false)
                {
                    parameters[parameterNumber++].Value = itemId;
                }

                if (bestOfferStartPrice != null)
                {
                    parameters[parameterNumber++].Value = bestOfferStartPrice;
                }

                if (bestOfferEndPrice != null)
                {
                    parameters[parameterNumber++].Value = bestOfferEndPrice;
                }

                if (bestOfferExpirationTimeStart != null)
                {
                    parameters[parameterNumber++].Value = bestOfferExpirationTimeStart.Value;
                }

                if (bestOfferExpirationTimeEnd != null)
                {
                    parameters[parameterNumber++].Value = bestOfferExpirationTimeEnd.Value;
                }
            }

            DataTable table = ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);
            // Every best-offer query here names its result table ListingBestOffers, which is the
            // same name the save path uses.
            table.TableName = TableNamesEnum.ListingBestOffers.ToString();
            return table;
        }

        public DataTable GetBestOfferByID(string bestOfferID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingBestOffers + " WHERE BestOfferID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = bestOfferID;
            DataTable table = ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);
            table.TableName = TableNamesEnum.ListingBestOffers.ToString();
            return table;
        }

        public DataTable GetAllBestOffersForeBayItemID(string eBayItemID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Returns every offer for the item, whatever its status or expiration, with the
            // soonest-expiring first.
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingBestOffers + " WHERE eBayItemID = @p1 ORDER BY ExpirationTime";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = eBayItemID;
            DataTable table = ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);
            table.TableName = TableNamesEnum.ListingBestOffers.ToString();
            return table;
        }

        #endregion

        #region Functions for ListingTemplateCompatibilities
        //Method GetListingTemplateCompatibilitiesByListingTemplateID
        public DataTable GetListingTemplateCompatibilitiesByListingTemplateID(long listingTemplateID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // The CompatibilityID ordering gives a stable row order for the template's
            // compatibilities.
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingTemplateCompatibilities + " WHERE ListingTemplateID = @p1 ORDER BY CompatibilityID";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = listingTemplateID;
            return ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);
        }

        #endregion

        #region Functions for ListingCompatibilities
        //Method GetListingCompatibilitiesByListingID
        public DataTable GetListingCompatibilitiesByListingID(long listingID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // The same ordering by CompatibilityID is used for a listing's compatibilities.
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingCompatibilities + " WHERE ListingID = @p1 ORDER BY CompatibilityID";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = listingID;
            return ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);
        }

        #endregion

        #region Functions for ListingItemSpecifics

        //Method  SaveListingsItemSpecifics
        private bool SaveListingsItemSpecifics(long listingID, List<eBayListingItemSpecificsDOType> listingItemSpecifics, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Starts from true, so an empty input list still reaches SaveChanges with only the
            // derived-column bookkeeping applied.
            bool success = true;

            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingItemSpecifics + " WHERE ListingID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = listingID;
            // Loads every item specific already stored for the listing; input items are matched
            // against these rows by Name and Value.
            DataTable dtListingItemSpecifics = ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);

            //Get the column that will be used to indicate that the row should be deleted
            DataColumn dcDerived = AddDeletedColumnToTable(dtListingItemSpecifics);

            foreach (var listingItemSpecific in listingItemSpecifics)
            {
                // In a DataTable.Select filter, string literals are single-quoted, so each
                // apostrophe is doubled: O'Neil becomes 'O''Neil'. The match uses the value as
                // passed in, before the ISBN hyphen stripping further down.
                DataRow[] foundRows = dtListingItemSpecifics.Select(string.Format("Name = '{0}' AND Value = '{1}'", listingItemSpecific.Name.Replace("'", "''"), listingItemSpecific.Value.Replace("'", "''")));
                DataRow row;
                bool createNew = false;

                if (foundRows.Length > 0)
                {
                    row = foundRows[0];
                }
                else
                {
                    row = dtListingItemSpecifics.NewRow();
                    createNew = true;
                }

                //Set the Deleted Column back to false for this row
                row[dcDerived] = false;

                // A found row can already be in the Added state when an earlier input item with
                // the same Name and Value created it in this loop. Calling AcceptChanges on it
                // would mark it Unchanged, and it would then never be inserted.
                if (createNew == false && row.RowState != DataRowState.Added)
                {
                    //If not creating New, then accept changes immediately, and set Deleted column (so go will show row change due to Deleted column)
                    row.AcceptChanges();
                }

                // The name check ignores case. "978-0-12" is stored as "978012". The caller's
                // object is changed as well, because the value is written back to
                // listingItemSpecific.
                if (listingItemSpecific.Name.ToLower() == "isbn")
                {
                    listingItemSpecific.Value = listingItemSpecific.Value.Replace("-", "");
                }

                SetFieldValue(row, "ListingID", listingID);
                SetFieldValue(row, "Name", listingItemSpecific.Name);
                SetFieldValue(row, "Value", listingItemSpecific.Value);
                SetFieldValue(row, "Source", listingItemSpecific.Source);
                // A null IsUsedByVariations is stored as false, not as a database null.
                SetFieldValue(row, "IsUsedByVariations", listingItemSpecific.IsUsedByVariations.HasValue ? listingItemSpecific.IsUsedByVariations.Value : false);

                if (createNew)
                {
                    dtListingItemSpecifics.Rows.Add(row);
                }
            }

            //Prior to saving, delete the column used to indicate that a particular row was deleted
            RemoveDeletedColumnFromTable(dtListingItemSpecifics, dcDerived);

            try
            {
                // Exceptions from SaveChanges are caught here and logged through LogManagerType,
                // and the method returns false instead of throwing.
                success = SaveChanges(dtListingItemSpecifics, TableNamesEnum.ListingItemSpecifics.ToString(), dbConnection, dbTransaction);
            }
            catch (Exception ex)
            {
                success = false;
                LogManagerType.LogException(LogManager, ex);
            }

            return success;
        }

        //Method GetListingTemplateItemSpecifics
        public DataTable GetListingTemplateItemSpecifics(long listingTemplateID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Returns the template's item specifics in no particular order, since the query has no
            // ORDER BY.
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingTemplateItemSpecifics + " WHERE ListingTemplateID = @p1";
            DbParameter[] parameters = this.GetDbParameters(1);
            parameters[0].Value = listingTemplateID;
            DataTable DT = ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);
            return DT;
        }


        //Method GetListingItemSpecifics
        public DataTable GetListingItemSpecifics(long listingID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingItemSpecifics + " WHERE ListingID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = listingID;
            return ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);
        }

        #endregion

        #region Functions for ListingTemplatesWithAutoListRule
        //Method GetListingTemplatesWithAutoListRuleByListingTemplateID
        public DataTable GetListingTemplatesWithAutoListRuleByListingTemplateID(long listingTemplateID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Returns the auto-list rule rows linked to one listing template.
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingTemplatesWithAutoListRule + " WHERE ListingTemplateID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = listingTemplateID;
            DataTable table = ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);
            return table;
        }

        #endregion

        #region Functions for ListingRules

        public DataTable GetListingRuleByListingID(long listingID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Returns every rule row for the listing; SaveListingRule edits only the first of
            // them.
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingRules + " WHERE ListingID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = listingID;
            DataTable table = ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);
            return table;
        }

        //Method SaveListingRule
        public bool SaveListingRule(long listingID, long ruleID,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // A listing keeps one rule row here: an existing first row is reused, so assigning a
            // new rule replaces the old RuleID instead of adding a second row.
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingRules + " WHERE ListingID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = listingID;
            DataTable table = ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);

            DataRow row;

            bool createNew = false;

            if (table != null && table.Rows.Count > 0)
            {
                row = table.Rows[0];
            }
            else
            {
                row = table.NewRow();
                createNew = true;
            }

            if (createNew == false)
            {
                //If not creating New, then accept changes immediately
                row.AcceptChanges();
            }

            SetFieldValue(row, "ListingID", listingID);
            SetFieldValue(row, "RuleID", ruleID);
            // Clearing ExecutionTime makes the row pending again, and that null is the test used
            // by GetAllListingRulesPendingExecution and DeleteUnExecutedListingRule.
            SetFieldValue(row, "ExecutionTime", (DateTime?)null);
            // The eBay item ID and execution status are reset to empty strings, not to null.
            SetFieldValue(row, "eBayItemID", string.Empty);
            SetFieldValue(row, "ExecutionStatus", string.Empty);

            if (createNew) { table.Rows.Add(row); }

            return SaveChanges(table, TableNamesEnum.ListingRules.ToString(), dbConnection, dbTransaction);
        }

        //Method DeleteUnExecutedListingRule
        internal void DeleteUnExecutedListingRule(long listingID,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Only rows that were never executed are removed, so executed rule rows for the
            // listing remain. T-SQL accepts DELETE without FROM.
            string sqlCommand = "DELETE " + TableNamesEnum.ListingRules + " WHERE ListingID = @p1 AND ExecutionTime IS NULL";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = listingID;
            ExecuteSQL(sqlCommand, parameters, dbConnection, dbTransaction);
        }


        //Method GetAllListingRulesPendingExecution
        public DataTable GetAllListingRulesPendingExecution(
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Takes no parameters, so null is passed as the parameter array.
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingRules + " WHERE ExecutionTime IS NULL";
            DataTable table = ExecuteSelectSQL(sqlCommand, null, dbConnection, dbTransaction);
            return table;
        }

        //Method DeleteRuleFromSelectedListings
        public int DeleteRuleFromSelectedListings(long ruleID, Collection<long> listingIDs,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // The listing IDs go into the SQL text as a comma-joined list, while the rule ID is
            // bound as @p1. The return value is the number of rows deleted.
            string concatenatedListingIDs = UtilsType.CollectionToCSV(listingIDs);

            string sqlCommand = "DELETE " + TableNamesEnum.ListingRules + " WHERE RuleID = @p1 AND ListingID IN ("
                + concatenatedListingIDs + ")";

            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = ruleID;
            return ExecuteSQL(sqlCommand, parameters, dbConnection, dbTransaction);
        }

        #endregion

        #region Functions for Listing and ListingTemplate Variations

        #region Method GetListingTemplateVariationPictures
        public DataTable GetListingTemplateVariationPictures(long listingTemplateID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // The comma join with the PictureID condition acts as an inner join, so only variation
            // rows with a matching picture are returned, with the columns of both tables.
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingTemplateVariationPictures + " v"
                + "," + TableNamesEnum.Pictures + " p WHERE p.PictureID = v.PictureID AND v.ListingTemplateID = @p1";
            //this will bring back the corresponding values for the columns of the listing template variations picture table and the pictures table.
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = listingTemplateID;
            return ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);
        }

        #endregion

        #region Method GetListingVariationPictures
        public DataTable GetListingVariationPictures(long listingID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingVariationPictures + " v" 
                + "," + TableNamesEnum.Pictures + " p WHERE p.PictureID = v.PictureID AND v.ListingID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = listingID;
            //this will bring back the corresponding values for the columns of the listing variations picture table and the pictures table.
            return ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);
        }

        #endregion

        #region Method SaveListingsVariationsPictures
        public bool SaveListingsVariationsPictures(long listingID, List<ListingVariationPicturesDOType> listingVariationsPictures,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Set to false by a failed picture insert, which stops the loop and skips the save.
            bool success = true;

            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingVariationPictures + " WHERE ListingID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = listingID;
            DataTable table = ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);

            //Get the column that will be used to indicate that the row should be deleted
            DataColumn dcDerived = AddDeletedColumnToTable(table);

            foreach (var listingVariationPicture in listingVariationsPictures)
            {
                //must insert into the picture table first if it's not already there and get the pictureId before inserting into the listing variation pictures table
                PictureDOType picturesDO = new PictureDOType();
                picturesDO.UploadedPath = listingVariationPicture.PictureURL;
                picturesDO.LocalPath = listingVariationPicture.LocalPicturePath;
                picturesDO.UploadTimeInSecs = listingVariationPicture.UploadTimeInSecs;
                MySqlResponseType temp;
                // InsertPicture is called for every input entry, and its returned ID is what links
                // the variation row to the picture.
                long pictureID = this.InsertPicture(out temp, picturesDO, dbConnection, dbTransaction);
                // An ID of zero or less counts as failure. Picture rows already inserted for
                // earlier entries are not removed by this method.
                if (pictureID <= 0)
                {
                    //served its purpose - can break
                    success = false;
                    break;
                }
                // PictureID is numeric, so it goes into the filter unquoted, while the variation
                // value is quoted with its apostrophes doubled.
                DataRow[] foundRows = table.Select(string.Format("VariationSpecificValue = '{0}' AND PictureID = {1}", listingVariationPicture.VariationSpecificValue.Replace("'", "''"), pictureID));
                DataRow row;
                bool createNew = false;

                if (foundRows.Length > 0)
                {
                    row = foundRows[0];
                }
                else
                {
                    row = table.NewRow();
                    createNew = true;
                }

                //Set the Deleted Column back to false for this row
                row[dcDerived] = false;

                if (createNew == false)
                {
                    //If not creating New, then accept changes immediately, and set Deleted column (so row will show change due to Deleted column)
                    row.AcceptChanges();
                }

                SetFieldValue(row, "ListingID", listingID);
                SetFieldValue(row, "VariationSpecificValue", listingVariationPicture.VariationSpecificValue);
                SetFieldValue(row, "PictureID", pictureID);

                if (createNew)
                {
                    table.Rows.Add(row);
                }
            }

            // Returns before the derived column is removed and before SaveChanges, so no link rows
            // from this call are written.
            if (success == false)
            {
                return false;
            }

            //Prior to saving, delete the column used to indicate that a particular row was deleted
            RemoveDeletedColumnFromTable(table, dcDerived);

            success = SaveChanges(table, TableNamesEnum.ListingVariationPictures.ToString(), dbConnection, dbTransaction);
            return success;
        }

        #endregion

        #region Method GetListingTemplateVariations
        //Method GetListingTemplateVariations
        public DataTable GetListingTemplateVariations(long listingTemplateID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingTemplateVariations
                + " WHERE ListingTemplateID = @p1 Order By VariationID";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = listingTemplateID;
            return ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);
        }

        #endregion

        #region Method GetListingVariations
        //Method GetListingVariations
        public DataTable GetListingVariations(long listingID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingVariations + " WHERE ListingID = @p1 ORDER BY VariationID";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = listingID;
            return ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);
        }

        #endregion

        #region Method SaveListingsVariations
        private bool SaveListingsVariations(long listingID, List<eBayListingVariationDOType> listingVariations,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // The false initial value is always overwritten by the result of SaveChanges.
            bool success = false;

            string sqlCommand = "SELECT * FROM " + TableNamesEnum.ListingVariations + " WHERE ListingID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = listingID;
            DataTable dtListingVariations = ExecuteSelectSQL(sqlCommand, parameters, dbConnection, dbTransaction);

            // Indexes the listing's existing variation rows by key, so each input variation needs
            // only a dictionary lookup. When two stored rows share a key, only the first is kept.
            Dictionary<string, DataRow> dictExistingVariations = new Dictionary<string, DataRow>();
            foreach (DataRow dr in dtListingVariations.Rows)
            {
                StringBuilder sb = new StringBuilder();
                // The key is ListingID and VariationSpecifics, each followed by an underscore:
                // listing 42 with specifics value v gives "42_v_".
                sb.Append(Convert.ToString(dr["ListingID"]) + "_");
                sb.Append(Convert.ToString(dr["VariationSpecifics"]) + "_");
                string key = sb.ToString();
                if (!dictExistingVariations.ContainsKey(key))
                {
                    dictExistingVariations.Add(key, dr);
                }
            }

            //Get the column that will be used to indicate that the row should be deleted
            DataColumn dcDerived = AddDeletedColumnToTable(dtListingVariations);

            foreach (var lv in listingVariations)
            {
                StringBuilder sb = new StringBuilder();
                // Built in the same format from the input, so stored and incoming variations with
                // the same specifics get the same key.
                sb.Append(Convert.ToString(listingID) + "_");
                sb.Append(Convert.ToString(lv.VariationSpecifics) + "_");
                string key = sb.ToString();
                DataRow existListingVariationsDataRow = null;
                bool createNew = false;
                // New rows are not added to the dictionary, so two input entries with the same
                // specifics each produce a separate new row.
                if (dictExistingVariations.ContainsKey(key))
                {
                    existListingVariationsDataRow = dictExistingVariations[key];
                }
                else
                {
                    existListingVariationsDataRow = dtListingVariations.NewRow();
                    createNew = true;
                }

                //Set the Deleted Column back to false for this row
                existListingVariationsDataRow[dcDerived] = false;

                if (createNew == false)
                {
                    //If not creating New, then accept changes immediately, and set Deleted column (so row will show change due to Deleted column)
                    existListingVariationsDataRow.AcceptChanges();
                }

                SetFieldValue(existListingVariationsDataRow, "ListingID", listingID);
                SetFieldValue(existListingVariationsDataRow, "SKU", lv.SKU);
                SetFieldValue(existListingVariationsDataRow, "StartPrice", lv.StartPrice);
                SetFieldValue(existListingVariationsDataRow, "Quantity", lv.Quantity);
                SetFieldValue(existListingVariationsDataRow, "VariationSpecifics", lv.VariationSpecifics);
                SetFieldValue(existListingVariationsDataRow, "QuantitySold", lv.QuantitySold);
                SetFieldValue(existListingVariationsDataRow, "UnitCost", lv.UnitCost);
                SetFieldValue(existListingVariationsDataRow, "UnitsAvailable", lv.UnitsAvailable);
                SetFieldValue(existListingVariationsDataRow, "EAN", lv.EAN);
                SetFieldValue(existListingVariationsDataRow, "ISBN", lv.ISBN);
                SetFieldValue(existListingVariationsDataRow, "UPC", lv.UPC);

                if (createNew)
                {
                    dtListingVariations.Rows.Add(existListingVariationsDataRow);
                }
            }

            //Prior to saving, delete the column used to indicate that a particular row was deleted
            RemoveDeletedColumnFromTable(dtListingVariations, dcDerived);

            success = SaveChanges(dtListingVariations, TableNamesEnum.ListingVariations.ToString(), dbConnection, dbTransaction, "VariationID");
            return success;
        }

        #endregion

        #endregion

        #region Functions for Configuration

        public void SaveMessage(MessageDOType messageDO,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
        }

        public void ClearOldMessages(
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Removes messages older than seven days, using a cutoff of the current UTC time minus
            // 7 days.
            string sqlCommand = "DELETE FROM " + TableNamesEnum.Messages + " WHERE CreationDate < @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = DateTime.UtcNow.AddDays(-1 * 7);
            ExecuteSQL(sqlCommand, parameters, dbConnection, dbTransaction);
        }

        public void ClearOldPerformanceData(
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // The same seven-day UTC window is applied to performance data, using StartTime.
            string sqlCommand = "DELETE FROM " + TableNamesEnum.PerformanceData + " WHERE StartTime < @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = DateTime.UtcNow.AddDays(-1 * 7);
            ExecuteSQL(sqlCommand, parameters, dbConnection, dbTransaction);
        }

        #endregion

    }
}
