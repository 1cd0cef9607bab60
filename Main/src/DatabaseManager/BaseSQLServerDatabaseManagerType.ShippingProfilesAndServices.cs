/*
 * Copies eBay seller shipping policy profiles, the eBay shipping service list for a site, and
 * per-site properties into SQL Server tables. It also reads back domestic or international service
 * lists, a site's category version and a folder row. Each save selects the current rows by key,
 * reuses a found row or creates a new one, writes the columns through SetFieldValue, adds new rows
 * to the table and then calls SaveChanges. The elapsed time goes on the MySqlResponseType in a
 * finally block, and exceptions go to HandleException. SaveShippingProfiles holds saveProfilesLock
 * while it reads the stored profile IDs, saves each incoming profile through SaveShippingProfile
 * and deletes the IDs that did not appear, so this file's ID read, saves and delete happen
 * together under that lock.
 */
using System;
using Common;
using System.Data;
using System.Data.Common;
using Common.DataObject;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using Google.Apis.Util;
using System.Web;
using System.Data.SqlClient;

using eBayAPIManager.SellerProfilesManagementService;
using Main.DataObject;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        #region ShippingProfile

        /// <summary>
        /// Makes the stored shipping profiles for one user and site match the given array. Example:
        /// the database holds IDs {1,2,3} and the input has profiles 2 and 4. After the loop the
        /// set is {1,3}; profile 2 is updated, 4 is inserted, and 1 and 3 are deleted if
        /// deleteRemaining is true. Each per-profile response is merged into mySqlResponse. The
        /// method returns false when a profile save fails or an exception is thrown.
        /// </summary>
        public bool SaveShippingProfiles(out MySqlResponseType mySqlResponse, eBayAPIManager.ebaySvc.SiteCodeType siteCode, string eBayUserID, ShippingPolicyProfile[] shippingPolicyProfiles, bool deleteRemaining = true, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            # region siteCodeOverrideToUS
            // Mapping Motors to US here means the ID lookup, the per-profile saves and the
            // deletion all use the same SiteID value as the US site.
            if (siteCode == eBayAPIManager.ebaySvc.SiteCodeType.eBayMotors)
            { siteCode = eBayAPIManager.ebaySvc.SiteCodeType.US; } // Assuming that Motors profiles are only for US
            #endregion

            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.ShippingProfile;
            DateTime startTime = DateTime.UtcNow;
            bool success = true;
            try
            {
                // The lock covers the whole read, compare and delete sequence, so the ID set read
                // below is not changed by another save that holds the same lock between the read
                // and the delete.
                lock (saveProfilesLock)
                {
                    // Starts as every stored profile ID of this type for the user and site. Each
                    // incoming profile's ID is removed, so only IDs missing from the input remain.
                    HashSet<long> dbProfileIDs = GetAllProfileIDs(eBayAPIManager.SellerProfilesManagementService.ProfileType.ShippingPolicyProfile, siteCode, eBayUserID);
                    foreach (ShippingPolicyProfile shippingPolicyProfile in shippingPolicyProfiles)
                    {
                        // For a new profile the ID is not in the set, and HashSet.Remove then just
                        // returns false.
                        dbProfileIDs.Remove(shippingPolicyProfile.profileId);

                        MySqlResponseType currentMySqlResponse = new MySqlResponseType();
                        // success is overwritten for each profile. A false result breaks the loop
                        // below, so the flag stays false after the loop.
                        success = SaveShippingProfile(out currentMySqlResponse, siteCode, eBayUserID, shippingPolicyProfile, dbConnection, dbTransaction);
                        mySqlResponse.MergeResponse(currentMySqlResponse);
                        // Breaking leaves the rest of the array unsaved and, through the check
                        // below, also skips the deletion of leftover IDs.
                        if (!success) { break; }
                    }
                    if (deleteRemaining && success)
                    {
                        // The rows deleted are only those left in dbProfileIDs, which are the
                        // stored profiles that no incoming profile named.
                        DeleteAllProfilesByIDsIn(eBayAPIManager.SellerProfilesManagementService.ProfileType.ShippingPolicyProfile, siteCode, eBayUserID, dbProfileIDs);
                    }
                }
            }
            catch (Exception ex)
            {
                // Profiles saved before the exception are not rolled back in this method; the
                // caller only receives false.
                success = false;
                HandleException(ex);
            }
            finally
            {
                // Set in finally, so the timing is recorded on the normal path, on the early break
                // and on exceptions alike.
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
            return success;
        }
        /// <summary>
        /// Inserts or updates one profile row, keyed by user, site and profile ID, and then writes
        /// its domestic and international service rows. Returns the SaveChanges result for the
        /// profile row, or false after an exception.
        /// </summary>
        private bool SaveShippingProfile(out MySqlResponseType mySqlResponse, eBayAPIManager.ebaySvc.SiteCodeType siteCode, string eBayUserID, ShippingPolicyProfile shippingProfile, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            # region siteCodeOverrideToUS
            if (siteCode == eBayAPIManager.ebaySvc.SiteCodeType.eBayMotors)
            { siteCode = eBayAPIManager.ebaySvc.SiteCodeType.US; } // Assuming that Motors profiles are only for US
            #endregion

            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.ShippingPolicyProfile;
            DateTime startTime = DateTime.UtcNow;
            try
            {
                // All three key parts are filtered here, and only the first returned row is used.
                string sqlSelect = string.Concat("SELECT * FROM ", TableNamesEnum.eBayShippingProfiles, " WHERE eBayUserID = @p1 AND SiteID = @p2 AND ProfileID = @p3");
                DbParameter[] dbParameters = GetDbParameters(3);
                dbParameters[0].Value = eBayUserID;
                dbParameters[1].Value = siteCode.ToString();
                dbParameters[2].Value = shippingProfile.profileId;
                DataTable dataTable = ExecuteSelectSQL(sqlSelect, dbParameters, dbConnection, dbTransaction);
                DataRow dataRow;
                bool isNew = false;
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    dataRow = dataTable.Rows[0];
                }
                else
                {
                    // When nothing matches, the empty result table still supplies the column
                    // schema for the new row.
                    dataRow = dataTable.NewRow();
                    isNew = true;
                }
                // Resets an existing row to Unchanged before any field is written, so that only
                // the writes below count as changes for SaveChanges.
                if (!isNew) { dataRow.AcceptChanges(); }

                SetFieldValue(dataRow, "eBayUserID", eBayUserID);
                SetFieldValue(dataRow, "SiteID", siteCode.ToString());
                SetFieldValue(dataRow, "ProfileID", shippingProfile.profileId);
                SetFieldValue(dataRow, "ProfileName", shippingProfile.profileName);
                // The generated SOAP types use *Specified flags. When the flag is false, null is
                // stored instead of the field's default value.
                SetFieldValue(dataRow, "ProfileVersion", shippingProfile.profileVersionSpecified ? (long?)shippingProfile.profileVersion : null);
                SetFieldValue(dataRow, "ProfileDesc", shippingProfile.profileDesc);
                SetFieldValue(dataRow, "DeletedDate", shippingProfile.deletedDateSpecified ? (DateTime?)shippingProfile.deletedDate : null);
                // Builds a comma-joined list of group names and records the group flagged as
                // default. If several groups are flagged, the last one wins. Example: "A"
                // (default) and "B" give the CSV "A,B" and the default "A".
                bool defaultCategoryGroupFound = false;
                StringBuilder categoryGroupNamesAsCSV = new StringBuilder();
                foreach (CategoryGroup categoryGroup in shippingProfile.categoryGroups)
                {
                    categoryGroupNamesAsCSV.Append(categoryGroup.name);
                    categoryGroupNamesAsCSV.Append(",");
                    if (categoryGroup.@default)
                    {
                        defaultCategoryGroupFound = true;
                        SetFieldValue(dataRow, "DefaultCategoryGroupName", categoryGroup.name);
                    }
                }
                // Writing an empty string when no group is default overwrites any default name
                // left from an earlier save of this row.
                if (!defaultCategoryGroupFound)
                {
                    SetFieldValue(dataRow, "DefaultCategoryGroupName", string.Empty);
                }
                // Drops the trailing comma added after the last name. The length check skips this
                // when there were no groups.
                if (categoryGroupNamesAsCSV.Length > 0)
                { categoryGroupNamesAsCSV = categoryGroupNamesAsCSV.Remove(categoryGroupNamesAsCSV.Length - 1, 1); }
                SetFieldValue(dataRow, "CategoryGroupNamesAsCSV", categoryGroupNamesAsCSV.ToString());

                // When shippingPolicyInfo is null, none of the policy columns are written. An
                // existing row keeps its earlier values and a new row keeps the column defaults.
                if (shippingProfile.shippingPolicyInfo != null)
                {
                    SetFieldValue(dataRow, "DispatchTimeMax", shippingProfile.shippingPolicyInfo.dispatchTimeMaxSpecified ? shippingProfile.shippingPolicyInfo.dispatchTimeMax : (int?)null);
                    SetFieldValue(dataRow, "DispatchTimeReason", shippingProfile.shippingPolicyInfo.dispatchTimeReason);
                    SetFieldValue(dataRow, "ShippingOption", shippingProfile.shippingPolicyInfo.shippingOption);
                    SetFieldValue(dataRow, "ExcludeShipToLocationsAsCSV", shippingProfile.shippingPolicyInfo.excludeShipToLocation == null ? string.Empty : Common.UtilsType.StringArrayToCSV(shippingProfile.shippingPolicyInfo.excludeShipToLocation));
                    SetFieldValue(dataRow, "ShipToLocationsAsCSV", shippingProfile.shippingPolicyInfo.shipToLocations == null ? string.Empty : Common.UtilsType.StringArrayToCSV(shippingProfile.shippingPolicyInfo.shipToLocations));
                    if (shippingProfile.shippingPolicyInfo.freightShipping != null)
                    {
                    }
                    if (shippingProfile.shippingPolicyInfo.insurance != null)
                    {
                    }
                    SetFieldValue(dataRow, "DomesticShippingType", shippingProfile.shippingPolicyInfo.domesticShippingType);
                    // packagingHandlingCosts is an object with a Value member. A missing object
                    // becomes a null column instead of 0.
                    SetFieldValue(dataRow, "DomesticPackagingHandlingCosts", shippingProfile.shippingPolicyInfo.packagingHandlingCosts == null ? (double?)null : shippingProfile.shippingPolicyInfo.packagingHandlingCosts.Value);
                    SetFieldValue(dataRow, "DomesticRateTable", shippingProfile.shippingPolicyInfo.domesticRateTable);
                    // With no discount info, both domestic discount columns are set to null
                    // explicitly, which clears values stored by an earlier save.
                    if (shippingProfile.shippingPolicyInfo.shippingProfileDiscountInfo != null)
                    {
                        SetFieldValue(dataRow, "DomesticShippingDiscountProfileID", shippingProfile.shippingPolicyInfo.shippingProfileDiscountInfo.domesticFlatCalcDiscountProfileIdSpecified ? shippingProfile.shippingPolicyInfo.shippingProfileDiscountInfo.domesticFlatCalcDiscountProfileId : (long?)null);
                        SetFieldValue(dataRow, "ApplyDomesticPromoShippingProfile", shippingProfile.shippingPolicyInfo.shippingProfileDiscountInfo.applyDomesticPromoShippingProfileSpecified ? shippingProfile.shippingPolicyInfo.shippingProfileDiscountInfo.applyDomesticPromoShippingProfile : (bool?)null);
                    }
                    else
                    {
                        SetFieldValue(dataRow, "DomesticShippingDiscountProfileID", (long?)null);
                        SetFieldValue(dataRow, "ApplyDomesticPromoShippingProfile", (bool?)null);
                    }
                    SetFieldValue(dataRow, "InternationalShippingType", shippingProfile.shippingPolicyInfo.intlShippingType);
                    SetFieldValue(dataRow, "InternationalPackagingHandlingCosts", shippingProfile.shippingPolicyInfo.internationalPackagingHandlingCosts == null ? (double?)null : shippingProfile.shippingPolicyInfo.internationalPackagingHandlingCosts.Value);
                    SetFieldValue(dataRow, "InternationalRateTable", shippingProfile.shippingPolicyInfo.intlRateTable);
                    // Same null-or-value handling as the domestic branch, applied to the
                    // international discount columns.
                    if (shippingProfile.shippingPolicyInfo.shippingProfileDiscountInfo != null)
                    {
                        SetFieldValue(dataRow, "InternationalShippingDiscountProfileID", shippingProfile.shippingPolicyInfo.shippingProfileDiscountInfo.intlFlatCalcDiscountProfileIdSpecified ? shippingProfile.shippingPolicyInfo.shippingProfileDiscountInfo.intlFlatCalcDiscountProfileId : (long?)null);
                        SetFieldValue(dataRow, "ApplyInternationalPromoShippingProfile", shippingProfile.shippingPolicyInfo.shippingProfileDiscountInfo.applyIntlPromoShippingProfileSpecified ? shippingProfile.shippingPolicyInfo.shippingProfileDiscountInfo.applyIntlPromoShippingProfile : (bool?)null);
                    }
                    else
                    {
                        SetFieldValue(dataRow, "InternationalShippingDiscountProfileID", (long?)null);
                        SetFieldValue(dataRow, "ApplyInternationalPromoShippingProfile", (bool?)null);
                    }
                    SetFieldValue(dataRow, "CurrencyID", shippingProfile.shippingPolicyInfo.shippingPolicyCurrency.ToString());
                    // Unlike the other flags, an unspecified GlobalShipping is stored as false,
                    // not null.
                    SetFieldValue(dataRow, "GlobalShipping", (bool?)(shippingProfile.shippingPolicyInfo.GlobalShippingSpecified ? shippingProfile.shippingPolicyInfo.GlobalShipping : false));
                }

                // GivenName is written only on insert. Later updates of the same profile leave
                // whatever value the column holds.
                if (isNew)
                {
                    SetFieldValue(dataRow, "GivenName", shippingProfile.profileName);
                    dataTable.Rows.Add(dataRow);
                }
                // Writes the one insert or update for the profile row, using the caller's
                // connection and transaction.
                bool isSaved = SaveChanges(dataTable, TableNamesEnum.eBayShippingProfiles.ToString(), dbConnection, dbTransaction);
                // Services are saved on the same connection and transaction after the profile row,
                // whose WLProfileID (given by the server to a new row) each service row copies. The
                // boolean marks the domestic list (true) or the international list (false).
                if (isSaved && shippingProfile.shippingPolicyInfo != null)
                {
                    // Either service list may be null independently of the other; each one is
                    // skipped on its own.
                    if (shippingProfile.shippingPolicyInfo.domesticShippingPolicyInfoService != null)
                    {
                        foreach (ShippingPolicyInfoService domesticShippingPolicyInfoService in shippingProfile.shippingPolicyInfo.domesticShippingPolicyInfoService)
                        {
                            MySqlResponseType currentMySqlResponse;
                            // The return value is decided by isSaved alone. The outcome of each
                            // service save does not change it.
                            SaveShippingPolicyInfoService(out currentMySqlResponse, eBayUserID, siteCode, shippingProfile.profileId, true, domesticShippingPolicyInfoService, dbConnection, dbTransaction);
                        }
                    }
                    if (shippingProfile.shippingPolicyInfo.intlShippingPolicyInfoService != null)
                    {
                        foreach (ShippingPolicyInfoService intlShippingPolicyInfoService in shippingProfile.shippingPolicyInfo.intlShippingPolicyInfoService)
                        {
                            MySqlResponseType currentMySqlResponse;
                            SaveShippingPolicyInfoService(out currentMySqlResponse, eBayUserID, siteCode, shippingProfile.profileId, false, intlShippingPolicyInfoService, dbConnection, dbTransaction);
                        }
                    }
                }
                return isSaved;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
            return false;
        }
        #endregion

        #region eBayShippingService

        /// <summary>
        /// Returns the services for the site whose InternationalService is null and whose
        /// ValidForSellingFlow is true, with a computed DescriptionEx column used for sorting.
        /// Example: Description "Standard", min 1, max 3 and ShippingService "X" give "Standard (1
        /// to 3 business days) [X]".
        /// </summary>
        public DataTable GetDomesticShippingServices(eBayAPIManager.ebaySvc.SiteCodeType siteCode, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlServerProductVersion = GetSqlServerProductVersion();

            // The CASE gives '' when both times are null, "(1 business day)" when min and max are
            // both 1, "(2 business days)" when both are 2, and otherwise "(min to max business
            // days)".
            string ShippingTimePortionInExpression = "CASE WHEN ShippingTimeMin IS NULL AND ShippingTimeMax IS NULL THEN '' WHEN ShippingTimeMax = 1 AND ShippingTimeMax = ShippingTimeMin THEN CONCAT('(', ShippingTimeMax, ' business day)') WHEN ShippingTimeMax = ShippingTimeMin THEN CONCAT('(', ShippingTimeMax, ' business days)') ELSE CONCAT('(', ShippingTimeMin, ' to ', ShippingTimeMax, ' business days)') END";

            string sqlSelect = null;
            // Product versions beginning "9." or "10." get the + concatenation form; all others
            // get CONCAT. With +, a null Description or ShippingService makes the whole
            // DescriptionEx null under default settings, while CONCAT treats null as an empty
            // string.
            if (sqlServerProductVersion.StartsWith("9.") || sqlServerProductVersion.StartsWith("10."))
            {
                sqlSelect = string.Concat("SELECT *, (Description + ' ' +", ShippingTimePortionInExpression, "+ ' [' + ShippingService + ']') As DescriptionEx FROM ", TableNamesEnum.eBayShippingService, " WHERE SiteID = @p1 AND InternationalService IS NULL AND ValidForSellingFlow = 'true' ORDER BY DescriptionEx");
            }
            else
            {
                sqlSelect = string.Concat("SELECT *, CONCAT(Description, ' ',", ShippingTimePortionInExpression, ", ' [', ShippingService, ']') As DescriptionEx FROM ", TableNamesEnum.eBayShippingService, " WHERE SiteID = @p1 AND InternationalService IS NULL AND ValidForSellingFlow = 'true' ORDER BY DescriptionEx");
            }

            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = siteCode.ToString();
            return ExecuteSelectSQL(sqlSelect, dbParameters, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Same query as the domestic list except that it keeps only rows whose
        /// InternationalService is 'true'. The version string is read here directly rather than
        /// through the helper.
        /// </summary>
        public DataTable GetInternationalShippingServices(eBayAPIManager.ebaySvc.SiteCodeType siteCode, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlGetServerProductVersion = "SELECT SERVERPROPERTY('ProductVersion')";
            // SERVERPROPERTY('ProductVersion') returns one row with one column. Its string decides
            // which SQL form is built below.
            DataTable dataTable = ExecuteSelectSQL(sqlGetServerProductVersion);
            DataRow dataRow = dataTable.Rows[0];
            string sqlServerProductVersion = Convert.ToString(dataRow[0]);

            string ShippingTimePortionInExpression = "CASE WHEN ShippingTimeMin IS NULL AND ShippingTimeMax IS NULL THEN '' WHEN ShippingTimeMax = 1 AND ShippingTimeMax = ShippingTimeMin THEN CONCAT('(', ShippingTimeMax, ' business day)') WHEN ShippingTimeMax = ShippingTimeMin THEN CONCAT('(', ShippingTimeMax, ' business days)') ELSE CONCAT('(', ShippingTimeMin, ' to ', ShippingTimeMax, ' business days)') END";

            string sqlSelect = null;
            if (sqlServerProductVersion.StartsWith("9.") || sqlServerProductVersion.StartsWith("10."))
            {
                sqlSelect = string.Concat("SELECT *, (Description + ' ' +", ShippingTimePortionInExpression, "+ ' [' + ShippingService + ']') As DescriptionEx FROM ", TableNamesEnum.eBayShippingService, " WHERE SiteID = @p1 AND InternationalService = 'true' AND ValidForSellingFlow = 'true' ORDER BY DescriptionEx");
            }
            else
            {
                sqlSelect = string.Concat("SELECT *, CONCAT(Description, ' ',", ShippingTimePortionInExpression, ", ' [', ShippingService, ']') As DescriptionEx FROM ", TableNamesEnum.eBayShippingService, " WHERE SiteID = @p1 AND InternationalService = 'true' AND ValidForSellingFlow = 'true' ORDER BY DescriptionEx");
            }

            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = siteCode.ToString();
            return ExecuteSelectSQL(sqlSelect, dbParameters, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Updates the stored shipping service list for one site from the eBay details array. It
        /// loads all of the site's rows, keys the table, adds an IsDeleted helper column and
        /// applies each detail. The helper column is then removed and the table saved. Returns the
        /// SaveChanges result, or false after an exception.
        /// </summary>
        public bool SaveeBayShippingServices(out MySqlResponseType mySqlResponse, eBayAPIManager.ebaySvc.SiteCodeType siteCode, eBayAPIManager.ebaySvc.ShippingServiceDetailsType[] shippingServiceDetails, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.eBayShippingService;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            DateTime startTime = DateTime.UtcNow;
            bool success = false;
            try
            {
                // A null array counts as success and writes nothing. The finally block still
                // records the timing.
                if (shippingServiceDetails == null) { return true; }

                string sqlSelect = string.Concat("SELECT * FROM ", TableNamesEnum.eBayShippingService, " WHERE SiteID = @p1");
                DbParameter[] dbParameters = GetDbParameters(1);
                dbParameters[0].Value = siteCode.ToString();
                DataTable dataTable = ExecuteSelectSQL(sqlSelect, dbParameters, dbConnection, dbTransaction);
                // The key on SiteID and ShippingServiceID makes a duplicate row fail on Rows.Add.
                // An input array that repeats an ID does not add a second row: the second pass
                // finds the row added by the first through Select and updates it, so the later
                // values win.
                dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["SiteID"], dataTable.Columns["ShippingServiceID"] };
                // The update step sets IsDeleted to false on each row it touches. Rows from the
                // database that no input detail reaches keep whatever value this helper gave them.
                DataColumn IsDeletedColumn = AddDeletedColumnToTable(dataTable);

                foreach (eBayAPIManager.ebaySvc.ShippingServiceDetailsType shippingServiceData in shippingServiceDetails)
                {
                    UpdateDataTable_eBayShippingServices(siteCode, dataTable, shippingServiceData);
                }
                // The helper column must be gone before SaveChanges, because the database table
                // has no such column.
                RemoveDeletedColumnFromTable(dataTable, IsDeletedColumn); // No need for the IsDeleted column after the remove handling is done

                success = SaveChanges(dataTable, TableNamesEnum.eBayShippingService.ToString(), dbConnection, dbTransaction);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
            return success;
        }

        /// <summary>
        /// Finds or creates the row for one service and writes every column from the eBay details.
        /// The filter puts the site in quotes and the ID as a number, e.g. "SiteID = 'US' AND
        /// ShippingServiceID = 7". Because Select also sees rows added earlier in the same run, an
        /// ID repeated in the input is updated, not added twice.
        /// </summary>
        private void UpdateDataTable_eBayShippingServices(eBayAPIManager.ebaySvc.SiteCodeType siteCode, DataTable dataTable, eBayAPIManager.ebaySvc.ShippingServiceDetailsType shippingServiceDetails)
        {
            DataRow[] dataRows = dataTable.Select(string.Format("SiteID = '{0}' AND ShippingServiceID = {1}", siteCode.ToString(), shippingServiceDetails.ShippingServiceID));
            DataRow dataRow;
            bool isNew = false;
            if (dataRows.Length != 0)
            {
                dataRow = dataRows[0];
            }
            else
            {
                dataRow = dataTable.NewRow();
                isNew = true;
            }
            // The marker is set before AcceptChanges, so on an existing row the mark alone does
            // not leave the row Modified. New rows are detached and skip AcceptChanges.
            dataRow["IsDeleted"] = false;
            if (!isNew) { dataRow.AcceptChanges(); }
            SetFieldValue(dataRow, "SiteID", siteCode.ToString());
            SetFieldValue(dataRow, "ShippingServiceID", shippingServiceDetails.ShippingServiceID);
            SetFieldValue(dataRow, "Description", shippingServiceDetails.Description);
            SetFieldValue(dataRow, "ExpeditedService", shippingServiceDetails.ExpeditedServiceSpecified ? shippingServiceDetails.ExpeditedService : (bool?)null);
            SetFieldValue(dataRow, "InternationalService", shippingServiceDetails.InternationalServiceSpecified ? shippingServiceDetails.InternationalService : (bool?)null);
            SetFieldValue(dataRow, "ShippingService", shippingServiceDetails.ShippingService);
            SetFieldValue(dataRow, "ShippingTimeMax", shippingServiceDetails.ShippingTimeMaxSpecified ? shippingServiceDetails.ShippingTimeMax : (int?)null);
            SetFieldValue(dataRow, "ShippingTimeMin", shippingServiceDetails.ShippingTimeMinSpecified ? shippingServiceDetails.ShippingTimeMin : (int?)null);
            // Stores the enum member's name, or an empty string when the code is not specified.
            SetFieldValue(dataRow, "ShippingServiceCode", shippingServiceDetails.ShippingServiceCodeSpecified ? shippingServiceDetails.ShippingServiceCode.ToString() : string.Empty);
            SetFieldValue(dataRow, "DimensionsRequired", shippingServiceDetails.DimensionsRequiredSpecified ? shippingServiceDetails.DimensionsRequired : (bool?)null);
            SetFieldValue(dataRow, "ValidForSellingFlow", shippingServiceDetails.ValidForSellingFlowSpecified ? shippingServiceDetails.ValidForSellingFlow : (bool?)null);
            SetFieldValue(dataRow, "SurchargeApplicable", shippingServiceDetails.SurchargeApplicableSpecified ? shippingServiceDetails.SurchargeApplicable : (bool?)null);
            SetFieldValue(dataRow, "CODService", shippingServiceDetails.CODServiceSpecified ? shippingServiceDetails.CODService : (bool?)null);
            SetFieldValue(dataRow, "MappedToShippingServiceID", shippingServiceDetails.MappedToShippingServiceIDSpecified ? shippingServiceDetails.MappedToShippingServiceID : (int?)null);
            SetFieldValue(dataRow, "CostGroupFlat", shippingServiceDetails.CostGroupFlat);
            SetFieldValue(dataRow, "WeightRequired", shippingServiceDetails.WeightRequiredSpecified ? shippingServiceDetails.WeightRequired : (bool?)null);
            SetFieldValue(dataRow, "ShippingCategory", shippingServiceDetails.ShippingCategory);
            // The type, package and carrier lists are each built the same way: every value is
            // followed by a comma, and a null list gives "". Example: carriers "A" and "B" give
            // "A,B,". A fresh StringBuilder is used for each list.
            StringBuilder serviceTypes = new StringBuilder();
            if (shippingServiceDetails.ServiceType != null)
            {
                foreach (eBayAPIManager.ebaySvc.ShippingTypeCodeType shippingType in shippingServiceDetails.ServiceType)
                {
                    serviceTypes.Append(shippingType.ToString());
                    serviceTypes.Append(",");
                }
            }
            SetFieldValue(dataRow, "ServiceTypes", serviceTypes.ToString());
            serviceTypes = new StringBuilder();
            if (shippingServiceDetails.ShippingPackage != null)
            {
                foreach (eBayAPIManager.ebaySvc.ShippingPackageCodeType packageType in shippingServiceDetails.ShippingPackage)
                {
                    serviceTypes.Append(packageType.ToString());
                    serviceTypes.Append(",");
                }
            }
            SetFieldValue(dataRow, "ShippingPackages", serviceTypes.ToString());
            serviceTypes = new StringBuilder();
            if (shippingServiceDetails.ShippingCarrier != null)
            {
                foreach (string carrierType in shippingServiceDetails.ShippingCarrier)
                {
                    serviceTypes.Append(carrierType.ToString());
                    serviceTypes.Append(",");
                }
            }
            SetFieldValue(dataRow, "ShippingCarriers", serviceTypes.ToString());

            // A new row joins the table only after all its fields are set, so the key constraint
            // checks the final SiteID and ShippingServiceID.
            if (isNew)
            {
                dataTable.Rows.Add(dataRow);
            }
        }

        #endregion
         
        #region SiteProperties

        /// <summary>
        /// Inserts or updates the single properties row for one site. Nothing is returned, so
        /// callers learn of an exception only through the exception message added to mySqlResponse.
        /// </summary>
        public void SaveSiteProperties(out MySqlResponseType mySqlResponse, SitePropertiesDOType sitePropertiesDO, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.eBaySiteProperties;
            DateTime startTime = DateTime.UtcNow;
            try
            {
                string sqlSelect = string.Concat("SELECT * FROM ", TableNamesEnum.eBaySiteProperties, " WHERE SiteID = @p1");
                DbParameter[] dbParameters = GetDbParameters(1);
                dbParameters[0].Value = sitePropertiesDO.SiteCode.ToString();
                DataTable dataTable = ExecuteSelectSQL(sqlSelect, dbParameters, dbConnection, dbTransaction);
                // The key on SiteID makes a second row for the same site fail when it is added.
                dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns["SiteID"] };

                // The SQL already filtered by site, so this Select finds the same row again, or
                // none.
                DataRow[] dataRows = dataTable.Select(string.Format("SiteID = '{0}'", sitePropertiesDO.SiteCode.ToString()));
                DataRow dataRow;
                bool isNew = false;
                if (dataRows.Length != 0)
                {
                    dataRow = dataRows[0];
                }
                else
                {
                    dataRow = dataTable.NewRow();
                    isNew = true;
                }
                // Resets an existing row before the field writes, as in the profile save.
                if (!isNew) { dataRow.AcceptChanges(); }

                SetFieldValue(dataRow, "SiteID", sitePropertiesDO.SiteCode.ToString());
                SetFieldValue(dataRow, "LatestCategoryVersion", sitePropertiesDO.LatestCategoryVersion);
                SetFieldValue(dataRow, "MinimumReservePrice", sitePropertiesDO.MinimumReservePrice);
                SetFieldValue(dataRow, "ReduceReserveAllowed", sitePropertiesDO.ReduceReserveAllowed);
                SetFieldValue(dataRow, "ReservePriceAllowed", sitePropertiesDO.ReservePriceAllowed);
                SetFieldValue(dataRow, "LastUpdatedOn", sitePropertiesDO.LastUpdatedOn);
                SetFieldValue(dataRow, "AttributeSystemVersion", sitePropertiesDO.AttributeSystemVersion);

                if (isNew)
                {
                    dataTable.Rows.Add(dataRow);
                }
                SaveChanges(dataTable, TableNamesEnum.eBaySiteProperties.ToString(), dbConnection, dbTransaction);
            }
            catch (Exception ex)
            {
                mySqlResponse.AddExceptionMessage(ex);
                HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
        }

        /// <summary>
        /// Returns LatestCategoryVersion from the first row stored for the site. It returns -1 when
        /// there is no row or when an exception was handled. A DBNull value makes Convert.ToInt64
        /// throw InvalidCastException, which is caught, so that case also yields -1.
        /// </summary>
        public long GetCategoriesVersion(out MySqlResponseType mySqlResponse, eBayAPIManager.ebaySvc.SiteCodeType siteCode, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.eBaySite;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());
            DateTime startTime = DateTime.UtcNow;
            try
            {
                string sqlSelect = string.Concat("SELECT * FROM ", TableNamesEnum.eBaySiteProperties, " WHERE SiteID = @p1");
                DbParameter[] dbParameters = GetDbParameters(1);
                dbParameters[0].Value = siteCode.ToString();
                DataTable dataTable = ExecuteSelectSQL(sqlSelect, dbParameters, dbConnection, dbTransaction);
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    return Convert.ToInt64(dataTable.Rows[0]["LatestCategoryVersion"]);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
            return -1;
        }
        #endregion
        #region Drive Related

        /// <summary>
        /// Returns a table holding the folder with this ID, or no rows when the ID is absent. The
        /// table is named after the Folders entry of TableNamesEnum.
        /// </summary>
        public DataTable GetFolderByID(long folderID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlSelect = string.Concat("SELECT * FROM ", TableNamesEnum.Folders, " WHERE FolderID = @p1");
            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = folderID;
            DataTable dataTable = ExecuteSelectSQL(sqlSelect, dbParameters, dbConnection, dbTransaction);
            dataTable.TableName = TableNamesEnum.Folders.ToString();
            return dataTable;
        }
        #endregion

    }
}
