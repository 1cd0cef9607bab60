/*
 * Reads and writes the queue, settings and storage-location tables through the shared helpers
 * ExecuteSelectSQL, ExecuteCountSQL, GetDbParameters, SetFieldValue and SaveChanges. Settings are
 * name/value rows keyed by SettingName plus an optional SiteID. GetSettingValue and SaveSettings
 * are the single read and upsert paths that the typed getters, the scheduling plan and the
 * customer/package writer all go through. Both catch their own exceptions through HandleException,
 * so a failed read comes back as an empty string and callers treat blank as "not set". Most
 * methods take an optional connection and transaction and pass them straight through, so a caller
 * can group several calls on one connection.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Data.Common;

using Common;
using Common.DataObject;
using Main.DataObject;
using Main.NormeVel;
using eBayAPIManager.ebaySvc;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Builds the query from the optional status. A value adds a WHERE on its enum name, and
        /// null returns every queue row. Only Ready is sorted by StartTime then ScheduledTime,
        /// oldest first. Any other status, including null, is sorted newest EndTime first.
        /// </summary>
        public DataTable GetAllQueueEntries(CurrentStatusCodeType? currentStatus = CurrentStatusCodeType.Ready, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // The enum is concatenated, so the table name in the SQL is the member's name.
            string sqlStatement = "SELECT * FROM " + TableNamesEnum.Queue;

            DataTable dt = null;

            if (currentStatus.HasValue)
                sqlStatement += " WHERE CurrentStatus = '" + currentStatus.Value + "'";
            // A null status also takes the else branch here, because null never equals Ready.
            if (currentStatus == CurrentStatusCodeType.Ready)
                sqlStatement += " ORDER BY StartTime, ScheduledTime";
            else
                sqlStatement += " ORDER BY EndTime DESC";

            dt = ExecuteSelectSQL(sqlStatement, null, dbConnection, dbTransaction);

            return dt;
        }

        /// <summary>
        /// GROUP BY RequestCode collapses the result to one row per distinct request code among
        /// Completed entries. For example, five completed rows of two codes give two rows.
        /// </summary>
        public DataTable GetAllUniqueCompletedQueueRequests(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlStatement = "SELECT RequestCode FROM " + TableNamesEnum.Queue + " WHERE CurrentStatus = @p1 GROUP BY RequestCode";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = CurrentStatusCodeType.Completed.ToString();

            DataTable dt = ExecuteSelectSQL(sqlStatement, parameters, dbConnection, dbTransaction);
            return dt;
        }

        /// <summary>
        /// Returns true when no ImportListingsForTheWeek row is in any state other than Completed.
        /// A queue that holds no such rows at all also yields a count of 0, and so also returns
        /// true.
        /// </summary>
        internal bool AreAllImportListingsOneTimeEntriesCompleted()
        {
            string sqlStatement = "SELECT COUNT(*) FROM " + TableNamesEnum.Queue + " WHERE RequestCode = @p1 AND CurrentStatus != @p2";
            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = RequestCodeType.ImportListingsForTheWeek.ToString();
            parameters[1].Value = CurrentStatusCodeType.Completed.ToString();

            return (ExecuteCountSQL(sqlStatement, parameters) == 0);
        }

        /// <summary>
        /// Same count test as the import-listings check, applied to RefreshFeesForTheWeek rows. An
        /// empty result, meaning no rows of that code, counts as all completed.
        /// </summary>
        internal bool AreAllRefreshFeesOneTimeEntriesCompleted()
        {
            string sqlStatement = "SELECT COUNT(*) FROM " + TableNamesEnum.Queue + " WHERE RequestCode = @p1 AND CurrentStatus != @p2";
            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = RequestCodeType.RefreshFeesForTheWeek.ToString();
            parameters[1].Value = CurrentStatusCodeType.Completed.ToString();

            return (ExecuteCountSQL(sqlStatement, parameters) == 0);
        }

        /// <summary>
        /// Groups on CompletionStatus rather than CurrentStatus, giving the distinct request codes
        /// that finished with the given outcome. Success is the default.
        /// </summary>
        public DataTable GetAllUniqueQueueRequestsWithCompletionStatus(CompletionStatusCodeType completionStatusCode = CompletionStatusCodeType.Success, 
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlStatement = "SELECT RequestCode FROM " + TableNamesEnum.Queue + " WHERE CompletionStatus = @p1 GROUP BY RequestCode";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = completionStatusCode.ToString();

            DataTable dt = ExecuteSelectSQL(sqlStatement, parameters, dbConnection, dbTransaction);
            return dt;
        }

        /// <summary>
        /// Looks up one setting and returns its SettingValue as a string. It returns an empty
        /// string when no row matches or when the query throws, because the exception is handed to
        /// HandleException and not rethrown. If several rows match, only the first row's value is
        /// used.
        /// </summary>
        public string GetSettingValue(string settingName, 
            SiteCodeType? siteCode = null,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Only the timing fields of this response object are filled in, and it isn't returned.
            // The method's result is just the string.
            MySqlResponseType ret = new MySqlResponseType();
            ret.PerformanceDataObject.EntityName = EntityNameEnum.Settings;
            DateTime startTime = DateTime.UtcNow;
            string val = string.Empty;
            try
            {
                string sqlStatement;
                DbParameter[] parameters;
                // A site code restricts the match to that SiteID. Without one, only rows whose
                // SiteID IS NULL match, so global and per-site values with the same name are kept
                // apart.
                if (siteCode.HasValue)
                {
                    sqlStatement = "SELECT * FROM " + TableNamesEnum.Settings + " WHERE SettingName = @p1 AND SiteID = @p2";
                    parameters = GetDbParameters(2);
                    parameters[0].Value = settingName.ToString();
                    parameters[1].Value = siteCode.Value.ToString();
                }
                else
                {
                    sqlStatement = "SELECT * FROM " + TableNamesEnum.Settings + " WHERE SettingName = @p1 AND SiteID IS NULL";
                    parameters = GetDbParameters(1);
                    parameters[0].Value = settingName.ToString();
                }

                DataTable dt = ExecuteSelectSQL(sqlStatement, parameters, dbConnection, dbTransaction);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Convert.ToString turns a DBNull value into an empty string, so a stored NULL
                    // reads the same as a missing row.
                    val = Convert.ToString(dt.Rows[0]["SettingValue"]);
                }
            }
            catch (Exception e)
            {
                HandleException(e);
            }
            finally
            {
                ret.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
            return val;
        }

        /// <summary>
        /// Convenience overload. The enum member's name is the SettingName stored in the table.
        /// </summary>
        public string GetSettingValue(SettingNameEnum settingName, SiteCodeType? siteCode = null,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string val = GetSettingValue(settingName.ToString(), siteCode, dbConnection, dbTransaction);
            return val;
        }

        /// <summary>
        /// Any non-blank stored value counts as configured. The value itself is never parsed.
        /// </summary>
        public Boolean IsSystemSuccessfullyConfigured()
        {
            string val = GetSettingValue(SettingNameEnum.SystemSuccessfullyConfiguredOn);
            return (!string.IsNullOrWhiteSpace(val));
        }

        /// <summary>
        /// Defaults to Never when the setting is missing or blank. A stored value must be an exact
        /// member name, because Enum.Parse without ignoreCase is case-sensitive, and a name that
        /// isn't a member throws out of this method.
        /// </summary>
        public SendErrorReportsToCSEnum GetSendErrorReportsToCSOption()
        {
            SendErrorReportsToCSEnum val = SendErrorReportsToCSEnum.Never;
            string sVal = GetSettingValue(SettingNameEnum.SendErrorReportsToCSOption);
            if (!string.IsNullOrWhiteSpace(sVal))
                val = (SendErrorReportsToCSEnum)Enum.Parse(typeof(SendErrorReportsToCSEnum), sVal);
            return val;
        }

        /// <summary>
        /// Upserts one setting row: it loads any existing row for the name and site, updates it or
        /// adds a new one, then writes the table back with SaveChanges. A blank or whitespace
        /// siteID is treated as a global setting. Errors go to HandleException and are not
        /// rethrown, so the returned response carries only timing data and doesn't signal failure.
        /// </summary>
        public MySqlResponseType SaveSettings(string settingName, string settingValue, string siteID = null,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            MySqlResponseType ret = new MySqlResponseType();
            ret.PerformanceDataObject.EntityName = EntityNameEnum.Settings;
            DateTime startTime = DateTime.UtcNow;
                
            try
            {
                string sqlStatement;
                DbParameter[] parameters;
                if (!string.IsNullOrWhiteSpace(siteID))
                {
                    sqlStatement = "SELECT * FROM " + TableNamesEnum.Settings.ToString() + " WHERE SettingName = @p1 AND SiteID = @p2";
                    parameters = GetDbParameters(2);
                    parameters[0].Value = settingName;
                    parameters[1].Value = siteID;
                }
                else
                {
                    sqlStatement = "SELECT * FROM " + TableNamesEnum.Settings.ToString() + " WHERE SettingName = @p1 AND SiteID IS NULL";
                    parameters = GetDbParameters(1);
                    parameters[0].Value = settingName;
                }

                DataTable dt = ExecuteSelectSQL(sqlStatement, parameters, dbConnection, dbTransaction);

                DataRow[] rows;
                // Filters the loaded rows again with DataTable.Select. Single quotes are doubled
                // because the filter is a DataTable expression literal; for example, O'Brien
                // becomes 'O''Brien'.
                if (!string.IsNullOrWhiteSpace(siteID))
                    rows = dt.Select(string.Format("SettingName = '{0}' AND SiteID = '{1}'", settingName.Replace("'", "''"), siteID.Replace("'", "''")));
                else
                    rows = dt.Select(string.Format("SettingName = '{0}' AND SiteID IS NULL", settingName.Replace("'", "''")));
                DataRow dr;
                bool addRow = false;
                // When a matching row exists, the first one is edited in place. Otherwise a new
                // row from the same schema is created and only added after its fields are set.
                if (rows.Length > 0)
                {
                    dr = rows[0];
                }
                else
                {
                    dr = dt.NewRow();
                    addRow = true;
                }

                SetFieldValue(dr, "SettingName", settingName);
                    SetFieldValue(dr, "SettingValue", settingValue);
                    // A global setting gets string.Empty written to SiteID rather than a null.
                    if (!string.IsNullOrWhiteSpace(siteID))
                        SetFieldValue(dr, "SiteID", siteID);
                    else
                        SetFieldValue(dr, "SiteID", string.Empty);

                if (addRow)
                    dt.Rows.Add(dr);

                // The one SaveChanges call covers both the update and the insert case, since the
                // new row is in dt by now.
                SaveChanges(dt, TableNamesEnum.Settings.ToString(), dbConnection, dbTransaction);
            }
            catch (Exception e)
            {
                HandleException(e);
            }
            finally
            {
                ret.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
            return ret;
        }

        /// <summary>
        /// Adapts the data object to the string overload. SettingName becomes its enum name, and a
        /// SiteID without a value becomes null, which selects the global-setting path.
        /// </summary>
        public MySqlResponseType SaveSettings(SettingsDOType settingsDO,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            return SaveSettings(settingsDO.SettingName.ToString(), settingsDO.SettingValue, settingsDO.SiteID.HasValue ? settingsDO.SiteID.ToString() : null, dbConnection, dbTransaction);
        }

        #region scheduling
        /// <summary>
        /// Writes the default run interval for each scheduled system task as a global setting.
        /// Every value except the backup interval is overwritten on each call. All writes share one
        /// connection that the using block disposes at the end.
        /// </summary>
        public void SaveSystemTasksSchedulingPlan()
        {
            DbConnection dbConnection = GetConnection();
            // No transaction is opened, and the null is passed to every SaveSettings call. Since
            // SaveSettings catches its own errors, one failed write doesn't stop the rest.
            DbTransaction dbTransaction = null;
            using (dbConnection)
            {
                SettingsDOType settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.RefreshCharitiesFrequency;
                // Intervals are stored as hours. TimeSpan.FromDays(7).TotalHours is 168, cast to
                // int and stored as "168". One day gives "24".
                settingsDO.SettingValue = ((int)TimeSpan.FromDays(7).TotalHours).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.RefresheBayDetailsFrequency;
                settingsDO.SettingValue = ((int)TimeSpan.FromDays(7).TotalHours).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.RefreshCategoriesFrequency;
                settingsDO.SettingValue = ((int)TimeSpan.FromDays(1).TotalHours).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.RefreshCategorySpecificsFrequency;
                settingsDO.SettingValue = ((int)TimeSpan.FromDays(1).TotalHours).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.RefreshDescriptionTemplatesFrequency;
                settingsDO.SettingValue = ((int)TimeSpan.FromDays(7).TotalHours).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.UploadPicturesToeBayFrequency;
                // Sub-hour intervals are stored as fractions of an hour in the same unit: 30.0 /
                // 60 is 0.5, so "0.5" means thirty minutes. The floating-point division keeps it
                // from truncating to 0.
                settingsDO.SettingValue = (30.0 / 60).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.ClearOldMessagesFrequency;
                settingsDO.SettingValue = ((int)TimeSpan.FromDays(7).TotalHours).ToString(); 
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.RefreshCompatibilitiesFrequency;
                settingsDO.SettingValue = ((int)TimeSpan.FromDays(7).TotalHours).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.ImportListingsFrequency;
                settingsDO.SettingValue = (30.0 / 60).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.RefreshListingsFrequency;
                // 3.0 / 60 is 0.05 hours, which is three minutes.
                settingsDO.SettingValue = (3.0 / 60).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.RefreshOrdersFrequency;
                settingsDO.SettingValue = (3.0 / 60).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.ImportBestOffersFrequency;
                settingsDO.SettingValue = (30.0 / 60).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.ImportOrdersFrequency;
                settingsDO.SettingValue = (30.0 / 60).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.RefreshFeesFrequency;
                settingsDO.SettingValue = ((int)TimeSpan.FromDays(1).TotalHours).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.ComputeTotalTransactionFeesFrequency;
                settingsDO.SettingValue = ((int)TimeSpan.FromDays(1).TotalHours).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.RefreshFeedbackReceivedFrequency;
                settingsDO.SettingValue = ((int)TimeSpan.FromDays(1).TotalHours).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.GetUserPreferencesFrequency;
                settingsDO.SettingValue = ((int)TimeSpan.FromDays(1).TotalHours).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.GetSellerProfilesFrequency;
                settingsDO.SettingValue = ((int)TimeSpan.FromDays(1).TotalHours).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.RefreshStoreFrequency;
                settingsDO.SettingValue = ((int)TimeSpan.FromDays(1).TotalHours).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.RefreshPromotionalSaleDetailsFrequency;
                settingsDO.SettingValue = ((int)TimeSpan.FromDays(1).TotalHours).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.ExecuteAutomationRulesFrequency;
                // 0.17 hours is written directly, which is roughly ten minutes.
                settingsDO.SettingValue = (0.17).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.UpdateInventoryCountsFrequency;
                settingsDO.SettingValue = ((int)TimeSpan.FromDays(7).TotalHours).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.GetMyMessagesFrequency;
                // TimeSpan.FromHours(1).TotalHours is 1, stored as "1".
                settingsDO.SettingValue = ((int)TimeSpan.FromHours(1).TotalHours).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.GetDisputesSummaryFrequency;
                settingsDO.SettingValue = ((int)TimeSpan.FromHours(1).TotalHours).ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                // The backup interval is written only when no value exists yet, so a previously
                // stored interval survives repeated calls while the other intervals are reset.
                string val = GetSettingValue(SettingNameEnum.BackupDatabaseFrequency, dbConnection: dbConnection, dbTransaction: dbTransaction);
                if (string.IsNullOrWhiteSpace(val))
                {
                    settingsDO = new SettingsDOType();
                    settingsDO.SettingName = SettingNameEnum.BackupDatabaseFrequency;
                    settingsDO.SettingValue = ((int)TimeSpan.FromDays(7).TotalHours).ToString();
                    SaveSettings(settingsDO, dbConnection, dbTransaction);
                }
            }
        }  
        #endregion
        
        #region customer id
        /// <summary>
        /// Stores the customer identity, package codes, subscription and billing details as
        /// separate global settings on one shared connection. No transaction is opened, and each
        /// SaveSettings call catches its own errors, so a failure on one value doesn't stop the
        /// later ones.
        /// </summary>
        public void SaveCustomerIdAndPackageCode(long customerId, string customerUserId, string packageCode, 
            string twPackageCode, string fbPackageCode,
            Boolean hasSubscribedForDataExport, Boolean hasSubscribedForNoLogo, 
            SubscriptionLevelEnum subscriptionLevel,
            BillingMethodEnum billingMethod, int billingPlanID, string nbrSitesCode, string nbrAccsCode, DateTime billingStartDate,
            string totalListingspackageCode)
        {
            DbConnection dbConnection = GetConnection();
            DbTransaction dbTransaction = null;
            using (dbConnection)
            {
                SettingsDOType settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.CustomerId;
                settingsDO.SettingValue = customerId.ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.CustomerUserId;
                settingsDO.SettingValue = customerUserId.ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.PackageCode;
                settingsDO.SettingValue = packageCode;
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.TwPackageCode;
                settingsDO.SettingValue = twPackageCode;
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.FbPackageCode;
                settingsDO.SettingValue = fbPackageCode;
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.HasSubscribedForDE;
                // The flag is stored as one of two fixed opaque strings, not as true or false.
                // GetDataExportPackageCode returns whichever string is stored, so any check has to
                // compare against these same literals.
                settingsDO.SettingValue = (hasSubscribedForDataExport ? "23n2332k42nmdsidurwermsdnd" : "5m35mdmsdmsdms4rm3mrmrmwef");
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.HasSubscribedForNoLogo;
                // Same pattern as the data-export flag: one of two fixed strings stands for the
                // boolean, and GetNoLogoPackageCode returns it unchanged.
                settingsDO.SettingValue = (hasSubscribedForNoLogo ? "2342323sefosof1" : "345xzcklla12312");
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.SubscriptionLevel;

                // Each listed subscription level maps to its own fixed code string. Any level not
                // listed falls through to the last string, and GetSubscriptionLevel returns the
                // stored code, not the enum name.
                if (subscriptionLevel == SubscriptionLevelEnum.Beginner)
                    settingsDO.SettingValue = "8ALWOPS901MALOPzaqopHiO01PALPQOPXl";
                else if (subscriptionLevel == SubscriptionLevelEnum.Bronze)
                    settingsDO.SettingValue = "SDWKWPQMMWKKS90QMWK4MMS89MKSILWO78";
                else if (subscriptionLevel == SubscriptionLevelEnum.Silver)
                    settingsDO.SettingValue = "912NASAKIW9120PWOSMSKWMMKSSLLEMQOP";
                else if (subscriptionLevel == SubscriptionLevelEnum.Gold)
                    settingsDO.SettingValue = "JUQOPLWEMJILIEOPWKAILOWIOSP99101RR";
                else if (subscriptionLevel == SubscriptionLevelEnum.Platinum)
                    settingsDO.SettingValue = "SKSDSIWEOPXCMKDMWEKALPASAOW9010DMM";
                else if (subscriptionLevel == SubscriptionLevelEnum.Diamond)
                    settingsDO.SettingValue = "ISOQWPXMJSDMPPASWSLOPMM3910JSKLLPW";
                else if (subscriptionLevel == SubscriptionLevelEnum.Enterprise)
                    settingsDO.SettingValue = "7AHWLOP10SWLGHDMXVBQLPowmlpooaq23P";
                else
                    settingsDO.SettingValue = "AASAKQWNN2323M121M10Q9SDSJSWIAKLWE";

                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.BMV;
                // Only BasedOnNumberOfActiveListings selects the active-listings constant. Every
                // other billing method stores the subscription-level constant.
                settingsDO.SettingValue = (billingMethod == BillingMethodEnum.BasedOnNumberOfActiveListings ? MainNonUIConstantsType.BILLING_METHOD_BASED_ON_ACTIVE_LISTINGS : MainNonUIConstantsType.BILLING_METHOD_BASED_ON_SUBSCRIPTION_LEVEL);
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.BPID;
                settingsDO.SettingValue = billingPlanID.ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.NS;
                settingsDO.SettingValue = nbrSitesCode;
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.NA;
                settingsDO.SettingValue = nbrAccsCode;
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.BillingStartDate;
                // Stored as DateTime.Ticks. For example, a stored "638000000000000000" reads back
                // with new DateTime(long.Parse(value)), and the DateTimeKind is not kept.
                settingsDO.SettingValue = billingStartDate.Ticks.ToString();
                SaveSettings(settingsDO, dbConnection, dbTransaction);

                settingsDO = new SettingsDOType();
                settingsDO.SettingName = SettingNameEnum.NLPackageCode;
                settingsDO.SettingValue = totalListingspackageCode;
                SaveSettings(settingsDO, dbConnection, dbTransaction);
            }
        }

        /// <summary>
        /// Returns 0 when the setting is missing, blank or not a valid long. long.Parse throws on
        /// an empty string, and the empty catch turns that into the default.
        /// </summary>
        public long GetCustomerId(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            long customerId = 0;
            string val = GetSettingValue(SettingNameEnum.CustomerId, dbConnection: dbConnection, dbTransaction: dbTransaction);
            try
            {
                customerId = long.Parse(val);
            }
            catch (Exception)
            {
            }
            return customerId;
        }

        /// <summary>
        /// Unlike GetCustomerId, these getters take the connection and transaction without
        /// defaults. They return the raw stored string, or empty when unset.
        /// </summary>
        public string GetCustomerUserId(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            return GetSettingValue(SettingNameEnum.CustomerUserId, dbConnection: dbConnection, dbTransaction: dbTransaction);
        }

        public string GetPackageCode(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            return GetSettingValue(SettingNameEnum.PackageCode, dbConnection: dbConnection, dbTransaction: dbTransaction);
        }

        public string GetMaxNbrOfListingsPackageCode(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            return GetSettingValue(SettingNameEnum.NLPackageCode, dbConnection: dbConnection, dbTransaction: dbTransaction);
        }

        public string GetFbPackageCode(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            return GetSettingValue(SettingNameEnum.FbPackageCode, dbConnection: dbConnection, dbTransaction: dbTransaction);
        }

        public string GetTwPackageCode(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            return GetSettingValue(SettingNameEnum.TwPackageCode, dbConnection: dbConnection, dbTransaction: dbTransaction);
        }

        /// <summary>
        /// Returns the opaque string written for the data-export flag, not a boolean.
        /// </summary>
        public string GetDataExportPackageCode(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            return GetSettingValue(SettingNameEnum.HasSubscribedForDE, dbConnection: dbConnection, dbTransaction: dbTransaction);
        }

        public string GetNoLogoPackageCode(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            return GetSettingValue(SettingNameEnum.HasSubscribedForNoLogo, dbConnection: dbConnection, dbTransaction: dbTransaction);
        }

        /// <summary>
        /// The NS setting holds the nbrSitesCode string saved with the customer details. It is
        /// returned without parsing.
        /// </summary>
        public string GetMaxNbrOfSitesAllowed(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            return GetSettingValue(SettingNameEnum.NS, dbConnection: dbConnection, dbTransaction: dbTransaction);
        }

        public string GetMaxNbrOfeBayAccsAllowed(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            return GetSettingValue(SettingNameEnum.NA, dbConnection: dbConnection, dbTransaction: dbTransaction);
        }

        public string GetSubscriptionLevel(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            return GetSettingValue(SettingNameEnum.SubscriptionLevel, dbConnection: dbConnection, dbTransaction: dbTransaction);
        }
        #endregion 
        /// <summary>
        /// Reads the comma-separated SelectedSites setting. A blank value gives an empty array.
        /// Without the flag, the split array is returned as stored, duplicates included.
        /// </summary>
        public string[] GetSitesConfigured(bool ignoreeBayMotorsIfUSPresent = false, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sitesKey = GetSettingValue(SettingNameEnum.SelectedSites, dbConnection: dbConnection, dbTransaction: dbTransaction);
            if (string.IsNullOrWhiteSpace(sitesKey))
                return new string[0];

            // Splitting "US,eBayMotors,UK" gives three codes. Spaces are not trimmed, so "US, UK"
            // yields " UK".
            string[] siteCodes = sitesKey.Split(",".ToCharArray());

            if (!ignoreeBayMotorsIfUSPresent)
                return siteCodes;
            else
            {
                // Deduplication and the eBayMotors removal happen only when both eBayMotors and US
                // are present. If the flag is set but that pair isn't, the original split array,
                // with any duplicates, is returned at the end.
                HashSet<string> hashSiteCodes = new HashSet<string>();
                foreach (string siteCode in siteCodes)
                    hashSiteCodes.Add(siteCode);

                if (hashSiteCodes.Contains(SiteCodeType.eBayMotors.ToString()) && hashSiteCodes.Contains(SiteCodeType.US.ToString()))
                {
                    // For example, "US,eBayMotors,UK" becomes a two-element array of US and UK.
                    // Its order follows HashSet enumeration, which the collection doesn't
                    // guarantee to match the input.
                    hashSiteCodes.Remove(SiteCodeType.eBayMotors.ToString());
                    siteCodes = new string[hashSiteCodes.Count];

                    int i = 0;
                    foreach (string siteCode in hashSiteCodes)
                        siteCodes[i++] = siteCode;
                }
                return siteCodes;
            }

        }
        #region StorageLocations
        /// <summary>
        /// Upserts a storage location. It first looks up the row by LocationID and, failing that,
        /// by country, postal code and location. When a row is found its LocationID is copied into
        /// the data object, so a later matching save updates that row instead of adding another.
        /// After an insert, the generated LocationID is read back into the data object when
        /// SaveChanges reports success.
        /// </summary>
        public void SaveStorageLocation(StorageLocationDO storageLocationDO,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            DataTable dt = GetStorageLocationByID(storageLocationDO.LocationID, dbConnection, dbTransaction);
            if (dt == null || dt.Rows.Count == 0)
            {
                // GetStorageLocation returns null when the country is blank. In that case dt keeps
                // the empty by-ID result, and a new row is built from its schema.
                DataTable dtByAddress = GetStorageLocation(storageLocationDO.Country, storageLocationDO.PostalCode, storageLocationDO.Location, dbConnection, dbTransaction);
                if (dtByAddress != null)
                    dt = dtByAddress;
            }
            
            DataRow dr;
            bool addRow = false;
            if (dt != null && dt.Rows.Count > 0)
            {
                dr = dt.Rows[0];
                storageLocationDO.LocationID = (long)dr["LocationID"];
            }
            else
            {
                dr = dt.NewRow();
                addRow = true;
            }

            // An existing row is marked unchanged before the field assignments, so only the edits
            // below count as modifications for SaveChanges.
            if (!addRow)
                dr.AcceptChanges();

            SetFieldValue(dr, "LocationName", storageLocationDO.LocationName);
            SetFieldValue(dr, "Country", storageLocationDO.Country);
            SetFieldValue(dr, "PostalCode", storageLocationDO.PostalCode);
            SetFieldValue(dr, "Location", storageLocationDO.Location);

            bool saved = false;
            if (addRow)
            {
                dt.Rows.Add(dr);

                // Only the insert path passes the "LocationID" column name to SaveChanges. The
                // check after the save reads that column back from the new row.
                saved = SaveChanges(dt, TableNamesEnum.StorageLocations.ToString(), dbConnection, dbTransaction, "LocationID");
            }
            else
                saved = SaveChanges(dt, TableNamesEnum.StorageLocations.ToString(), dbConnection, dbTransaction);

            if (saved && addRow && dr["LocationID"] != DBNull.Value)
                storageLocationDO.LocationID = (long)dr["LocationID"];
        }  

        /// <summary>
        /// Returns every location ordered by name. The DataTable is named after the table, as in
        /// the other storage-location lookups.
        /// </summary>
        public DataTable GetAllStorageLocations(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlStatement = "SELECT * FROM " + TableNamesEnum.StorageLocations + " ORDER BY LocationName";
            DataTable dt = ExecuteSelectSQL(sqlStatement, null, dbConnection, dbTransaction);
            dt.TableName = TableNamesEnum.StorageLocations.ToString();
            return dt;
        }

        public DataTable GetStorageLocationByID(long locationID,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlStatement = "SELECT * FROM " + TableNamesEnum.StorageLocations + " WHERE LocationID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = locationID;
            DataTable dt = ExecuteSelectSQL(sqlStatement, parameters, dbConnection, dbTransaction);
            dt.TableName = TableNamesEnum.StorageLocations.ToString();
            return dt;
        }

        /// <summary>
        /// Finds locations by address. A blank country returns null rather than a table. A null
        /// postal code or location matches rows where that column is NULL or empty. Any non-null
        /// value, including an empty string, is matched with a parameter.
        /// </summary>
        public DataTable GetStorageLocation(string country, string postalCode, string location, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (string.IsNullOrWhiteSpace(country))
                return null;
            string sqlStatement = "SELECT * FROM " + TableNamesEnum.StorageLocations + " WHERE Country = @p1";
            // pIndex counts the parameters added so far, with country always @p1. Each optional
            // column takes the next number. With postalCode null and location "A", the SQL ends
            // "Location = @p2" and pIndex is 2.
            int pIndex = 1;
            if (postalCode != null)
            {
                sqlStatement += " AND PostalCode = @p" + (pIndex + 1);
                pIndex++;
            }
            else
                sqlStatement += " AND (PostalCode IS NULL OR PostalCode = '')";

            if (location != null)
            {
                sqlStatement += " AND Location = @p" + (pIndex + 1);
                pIndex++;
            }
            else
                sqlStatement += " AND (Location IS NULL OR Location = '')";

            // The array is sized from the final count and filled in the same order the
            // placeholders were appended, so @p1, @p2 and @p3 line up with country, postal code
            // and location.
            DbParameter[] parameters = GetDbParameters(pIndex);
            int i = 0;
            parameters[i++].Value = country;
            if (postalCode != null)
                parameters[i++].Value = postalCode;
            if (location != null)
                parameters[i++].Value = location;

            DataTable dt = ExecuteSelectSQL(sqlStatement, parameters, dbConnection, dbTransaction);
            dt.TableName = TableNamesEnum.StorageLocations.ToString();
            return dt;
        }
        #endregion StorageLocations

        /// <summary>
        /// Matches a single store category by both the eBay user ID and the category ID, so the
        /// same CategoryID under another user isn't returned. The table is named after the
        /// StoreCategories table.
        /// </summary>
        public DataTable GetStoreCategoryByID(string eBayUserID, long storeCategoryID,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlStatement = "SELECT * FROM " + TableNamesEnum.StoreCategories + " WHERE eBayUserID = @p1 AND CategoryID = @p2";
            DbParameter[] parameters = GetDbParameters(2);
            parameters[0].Value = eBayUserID;
            parameters[1].Value = storeCategoryID;
            DataTable dt = ExecuteSelectSQL(sqlStatement, parameters, dbConnection, dbTransaction);
            dt.TableName = TableNamesEnum.StoreCategories.ToString();
            return dt;
        }
    }
}
