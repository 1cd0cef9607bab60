/*
 * Keeps seller payment profiles, return policy profiles and per-site return policy options in SQL
 * tables, and reads return policy profiles back by ID, WL ID, name or optional filters. Each bulk
 * save loads the profile IDs already stored for the user and site. Under a shared lock it upserts
 * every incoming profile through the single-profile save, then, if asked, deletes the stored IDs
 * the batch did not contain. Each single save selects the row by user, site and profile ID or
 * makes a new one, copies the profile fields in, flattens lists into comma-separated text, and
 * writes the table back with SaveChanges. The profile methods map eBayMotors to US, and every save
 * times itself into a MySqlResponseType.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;

using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using eBayAPIManager.SellerProfilesManagementService;

using Common.DataObject;


namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        #region PaymentProfiles

        /// <summary>
        /// Saves a whole batch of payment profiles for one user and site, in array order, and stops
        /// at the first profile that fails. Returns true only if every profile saved and any
        /// cleanup delete ran without an exception. With deleteRemaining, stored profiles that are
        /// absent from the batch are then removed, so the table ends up mirroring the array.
        /// </summary>
        public bool SavePaymentProfiles(out MySqlResponseType mySqlResponse, SiteCodeType siteCode, string eBayUserID, PaymentProfile[] paymentProfiles, bool deleteRemaining = true,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Motors profiles are stored and looked up under the US site ID. SavePaymentProfile
            // applies the same mapping, so the ID set read here and the rows written there use one
            // site key.
            if (siteCode == SiteCodeType.eBayMotors)
            {
                siteCode = SiteCodeType.US;
            }

            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.Save_Payment_Profiles;

            DateTime startTime = DateTime.UtcNow;
            // Starts as true so that an empty array counts as success. With deleteRemaining, that
            // empty batch then deletes every stored payment profile for the user and site.
            bool isSuccessful = true;
            try
            {
                // Holds every stored payment profile ID for this user and site. Each incoming ID
                // is removed from it, so what remains after the loop is the set to delete.
                // Example: stored {1,2,3} and incoming {2,4} leave {1,3}, and profile 4 is
                // inserted as a new row.
                HashSet<long> profileIDsSet = GetAllProfileIDs(ProfileType.PaymentPolicyProfile, siteCode, eBayUserID);

                // saveProfilesLock is also taken by SaveReturnPolicyProfiles, so payment and
                // return batch saves in this process run one at a time.
                lock (saveProfilesLock)
                {
                    foreach (PaymentProfile paymentProfile in paymentProfiles)
                    {
                        // Removing an ID that is not in the set, such as a brand-new profile, does
                        // nothing.
                        profileIDsSet.Remove(paymentProfile.profileId);

                        MySqlResponseType mySqlResponseSPP = new MySqlResponseType();
                        isSuccessful = SavePaymentProfile(out mySqlResponseSPP, siteCode, eBayUserID, paymentProfile, dbConnection, dbTransaction);
                        // Merging each child response lets the batch response carry the
                        // per-profile performance data as well as its own total time.
                        mySqlResponse.MergeResponse(mySqlResponseSPP);
                        
                        // On failure the remaining profiles are not attempted, and isSuccessful
                        // stays false for the return and for the delete check.
                        if (isSuccessful == false)
                        {
                            break;
                        }
                    }

                    // Deletion runs only after a complete, successful pass, so a partly failed
                    // batch never removes profiles it did not reach.
                    if (deleteRemaining && isSuccessful)
                    {
                        DeleteAllProfilesByIDsIn(ProfileType.PaymentPolicyProfile, siteCode, eBayUserID, profileIDsSet);
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from loading IDs, saving or deleting marks the whole batch as
                // failed, and HandleException deals with the exception itself.
                isSuccessful = false;
                HandleException(e);
            }
            finally
            {
                // Set in finally so the elapsed time is recorded on success, on failure and after
                // an exception.
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }

            return isSuccessful;
        }

        /// <summary>
        /// Upserts one payment profile row keyed by user, site and profile ID. Returns the result
        /// of SaveChanges, or false when anything throws. Unspecified optional values are written
        /// as null, and a missing paymentInfo clears the payment columns.
        /// </summary>
        private bool SavePaymentProfile(out MySqlResponseType mySqlResponse, SiteCodeType siteCode, string eBayUserID, PaymentProfile paymentProfile,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (siteCode == SiteCodeType.eBayMotors)
            {
                siteCode = SiteCodeType.US;
            }

            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.Save_Payment_Profile;

            DateTime startTime = DateTime.UtcNow;
            try
            {
                // Only the first matching row is used if the key matches more than one row.
                String selectSQLString = "SELECT * FROM " + TableNamesEnum.eBayPaymentProfiles + " WHERE eBayUserID = @p1 AND SiteID = @p2 AND ProfileID = @p3";
                DbParameter[] inputParameters = GetDbParameters(3);
                inputParameters[0].Value = eBayUserID;
                inputParameters[1].Value = siteCode.ToString();
                inputParameters[2].Value = paymentProfile.profileId;
                DataTable paymentProfilesDataTable = ExecuteSelectSQL(selectSQLString, inputParameters, dbConnection, dbTransaction);

                DataRow paymentProfilesDataRow;
                bool isNewRow = false;

                if (paymentProfilesDataTable != null && paymentProfilesDataTable.Rows.Count > 0)
                {
                    paymentProfilesDataRow = paymentProfilesDataTable.Rows[0];
                }
                else
                {
                    // A new row comes from the same table, so it carries the table's columns. It
                    // stays detached until it is added at the end.
                    paymentProfilesDataRow = paymentProfilesDataTable.NewRow();
                    isNewRow = true;
                }

                if (isNewRow == false)
                {
                    // This makes the loaded row Unchanged, so only the assignments below leave it
                    // Modified for SaveChanges to write.
                    paymentProfilesDataRow.AcceptChanges();
                }

                SetFieldValue(paymentProfilesDataRow, "eBayUserID", eBayUserID);
                SetFieldValue(paymentProfilesDataRow, "SiteID", siteCode.ToString());
                SetFieldValue(paymentProfilesDataRow, "ProfileID", paymentProfile.profileId);
                SetFieldValue(paymentProfilesDataRow, "ProfileName", paymentProfile.profileName);
                // A false Specified flag means eBay sent no value, so the column gets null instead
                // of the type's default 0. DeletedDate uses the same rule.
                SetFieldValue(paymentProfilesDataRow, "ProfileVersion", (paymentProfile.profileVersionSpecified == false) ? ((long?)null) : paymentProfile.profileVersion);
                SetFieldValue(paymentProfilesDataRow, "ProfileDesc", paymentProfile.profileDesc);
                SetFieldValue(paymentProfilesDataRow, "DeletedDate", (paymentProfile.deletedDateSpecified == false) ? ((DateTime?)null) : paymentProfile.deletedDate);

                bool isThisTheDefaultProfile = false;
                StringBuilder stringBuilder = new StringBuilder();
                // Group names are joined with commas, for example groups A and B give "A,B,",
                // which is trimmed below. If several groups are flagged default, the last one
                // processed is stored as the default name.
                foreach (CategoryGroup categoryGroup in paymentProfile.categoryGroups)
                {
                    stringBuilder.Append(categoryGroup.name);
                    stringBuilder.Append(",");
                    if (categoryGroup.@default == true)
                    {
                        isThisTheDefaultProfile = true;
                        SetFieldValue(paymentProfilesDataRow, "DefaultCategoryGroupName", categoryGroup.name);
                    }
                }

                // With no default group, the column is set to empty so an updated row does not
                // keep a default name from an earlier sync.
                if (isThisTheDefaultProfile == false)
                {
                    SetFieldValue(paymentProfilesDataRow, "DefaultCategoryGroupName", String.Empty);
                }

                // Drops the trailing comma, turning "A,B," into "A,B". An empty list stays an
                // empty string.
                if (stringBuilder.Length > 0)
                {
                    stringBuilder = stringBuilder.Remove(stringBuilder.Length - 1, 1);
                }

                String valueToSave = stringBuilder.ToString();
                SetFieldValue(paymentProfilesDataRow, "CategoryGroupNamesAsCSV", valueToSave);

                // When paymentInfo is missing, the else branch blanks the payment columns so an
                // existing row loses its old payment data.
                if (paymentProfile.paymentInfo != null)
                {
                    stringBuilder = new StringBuilder();

                    // Payment method codes use the same comma format, for example codes X and Y
                    // become "X,Y" after trimming.
                    foreach (String paymentMethodCode in paymentProfile.paymentInfo.acceptedPaymentMethod)
                    {
                        stringBuilder.Append(paymentMethodCode);
                        stringBuilder.Append(",");
                    }

                    if (stringBuilder.Length > 0)
                    {
                        stringBuilder = stringBuilder.Remove(stringBuilder.Length - 1, 1);
                    }

                    valueToSave = stringBuilder.ToString();
                    SetFieldValue(paymentProfilesDataRow, "AcceptedPaymentMethodsAsCSV", valueToSave);

                    SetFieldValue(paymentProfilesDataRow, "ImmediatePay", (paymentProfile.paymentInfo.immediatePaySpecified == false) ? ((Boolean?)null) : paymentProfile.paymentInfo.immediatePay);
                    SetFieldValue(paymentProfilesDataRow, "PaymentInstructions", paymentProfile.paymentInfo.paymentInstructions);
                    SetFieldValue(paymentProfilesDataRow, "PaypalEmailAddress", paymentProfile.paymentInfo.paypalEmailAddress);
                }
                else
                {
                    SetFieldValue(paymentProfilesDataRow, "AcceptedPaymentMethodsAsCSV", String.Empty);
                    SetFieldValue(paymentProfilesDataRow, "ImmediatePay", (Boolean?)null);
                    SetFieldValue(paymentProfilesDataRow, "PaymentInstructions", String.Empty);
                    SetFieldValue(paymentProfilesDataRow, "PaypalEmailAddress", String.Empty);
                }

                // Every path leaves DaysToFullPayment as the top-level daysToFullPayment when its
                // Specified flag is set, and null otherwise. The deposit flag only decides which
                // branch writes the null.
                if (paymentProfile.paymentInfo != null && (paymentProfile.paymentInfo.daysToFullPaymentSpecified == true ||
                    (paymentProfile.paymentInfo.depositDetails != null && paymentProfile.paymentInfo.depositDetails.daysToFullPaymentSpecified == true)))
                {
                    SetFieldValue(paymentProfilesDataRow, "DaysToFullPayment", (paymentProfile.paymentInfo.daysToFullPaymentSpecified == false) ? ((Int32?)null) : paymentProfile.paymentInfo.daysToFullPayment);
                }
                else
                {
                    SetFieldValue(paymentProfilesDataRow, "DaysToFullPayment", (Int32?)null);
                }

                // The deposit columns are written only when depositDetails is present. Otherwise
                // an existing row keeps its earlier deposit values and a new row keeps the column
                // defaults.
                if (paymentProfile.paymentInfo != null && paymentProfile.paymentInfo.depositDetails != null)
                {
                    SetFieldValue(paymentProfilesDataRow, "HoursToDeposit", (paymentProfile.paymentInfo.depositDetails.hoursToDepositSpecified == false) ? ((int?)null) : paymentProfile.paymentInfo.depositDetails.hoursToDeposit);
                    // A missing depositAmount gives null. A present one stores only its numeric
                    // Value, not any other part of the amount.
                    SetFieldValue(paymentProfilesDataRow, "DepositAmount", (paymentProfile.paymentInfo.depositDetails.depositAmount == null) ? ((double?)null) : paymentProfile.paymentInfo.depositDetails.depositAmount.Value);
                }

                // GivenName is filled from profileName only on insert. Later syncs update
                // ProfileName but leave GivenName as it stands in the table.
                if (isNewRow == true)
                {
                    SetFieldValue(paymentProfilesDataRow, "GivenName", paymentProfile.profileName);
                    paymentProfilesDataTable.Rows.Add(paymentProfilesDataRow);
                }

                // SaveChanges writes the table's added or modified row, and its result is this
                // method's result.
                return SaveChanges(paymentProfilesDataTable, TableNamesEnum.eBayPaymentProfiles.ToString(), dbConnection, dbTransaction);
            }
            catch (Exception e)
            {
                HandleException(e);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
            // Reached only after the catch has handled an exception.
            return false;
        }
	
        #endregion PaymentProfiles

        #region ReturnPolicies

        /// <summary>
        /// Returns the stored return policy option rows for a site. Unlike the profile lookups,
        /// eBayMotors is not mapped to US here, so it queries under its own site ID.
        /// </summary>
        public DataTable GetReturnPolicyForSite(SiteCodeType siteCode, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            String selectSQLString = "SELECT * FROM " + TableNamesEnum.eBayReturnPolicies + " WHERE SiteID = @p1";
            DbParameter[] inputParameters = GetDbParameters(1);
            inputParameters[0].Value = siteCode.ToString();
            return ExecuteSelectSQL(selectSQLString, inputParameters, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Replaces the single per-site row of return policy options with the values in
        /// returnPolicyDetails. Returns true when SaveChanges succeeds. A null returnPolicyDetails
        /// also returns true, without touching the table.
        /// </summary>
        public bool SaveeBayReturnPolicies(out MySqlResponseType mySqlResponse, SiteCodeType siteCode, ReturnPolicyDetailsType returnPolicyDetails, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.Save_Return_Policies;
            mySqlResponse.PerformanceDataObject.AddInput("Site", siteCode.ToString());

            DateTime startTime = DateTime.UtcNow;

            bool isSuccessful = false;

            try
            {
                if (returnPolicyDetails == null)
                {
                    // Returning inside the try still runs the finally, so the elapsed time is
                    // recorded for the null case too.
                    return true;
                }

                String selectSQLString = "SELECT * FROM " + TableNamesEnum.eBayReturnPolicies + " WHERE SiteID = @p1";
                DbParameter[] inputParameters = GetDbParameters(1);
                inputParameters[0].Value = siteCode.ToString();

                DataTable returnPolicyDataTable = ExecuteSelectSQL(selectSQLString, inputParameters, dbConnection, dbTransaction);
                // Keying the in-memory table on SiteID enforces one row per site. If the query
                // returned two rows for the site, setting the key throws and the method returns
                // false.
                returnPolicyDataTable.PrimaryKey = new DataColumn[] { returnPolicyDataTable.Columns["SiteID"] };

                // UpdateDataTable_eBayReturnPolicies writes the IsDeleted column, so this step
                // must come before it, and RemoveDeletedColumnFromTable must come after it and
                // before SaveChanges.
                DataColumn deletedDataColumn = AddDeletedColumnToTable(returnPolicyDataTable);
                UpdateDataTable_eBayReturnPolicies(siteCode, returnPolicyDataTable, returnPolicyDetails);
                RemoveDeletedColumnFromTable(returnPolicyDataTable, deletedDataColumn);

                // isSuccessful is changed only here, so any exception above leaves it false.
                isSuccessful = SaveChanges(returnPolicyDataTable, TableNamesEnum.eBayReturnPolicies.ToString(), dbConnection, dbTransaction);
            }
            catch (Exception e)
            {
                HandleException(e);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }

            return isSuccessful;
        }

        /// <summary>
        /// Finds or creates the row for the site and overwrites each options column with the
        /// current lists from eBay. A new row is added to the table only after all of its fields
        /// are set.
        /// </summary>
        private void UpdateDataTable_eBayReturnPolicies(SiteCodeType siteCode, DataTable dataTable, ReturnPolicyDetailsType returnPolicyDetails)
        {
            // The table was loaded for this site alone, so the filter either finds that row or
            // nothing.
            DataRow[] dataRowArray = dataTable.Select(String.Format("SiteID = '{0}'", siteCode.ToString()));
            DataRow siteReturnPoliciesDataRow = null;
            bool isNewRow = false;

            if (dataRowArray.Length > 0)
            {
                siteReturnPoliciesDataRow = dataRowArray[0];
            }
            else
            {
                siteReturnPoliciesDataRow = dataTable.NewRow();
                isNewRow = true;
            }

            // On an existing row this assignment comes before AcceptChanges, so it becomes part of
            // the accepted state, and only the field writes after AcceptChanges leave the row
            // modified.
            siteReturnPoliciesDataRow["IsDeleted"] = false;

            if (isNewRow == false)
            {
                siteReturnPoliciesDataRow.AcceptChanges();
            }

            SetFieldValue(siteReturnPoliciesDataRow, "SiteID", siteCode.ToString());

            // These option lists keep a comma after every item, for example options A and B give
            // "A,B,". A null or empty list gives an empty string, which clears the column.
            StringBuilder stringBuilder = new StringBuilder();
            if (returnPolicyDetails.Refund != null)
            {
                foreach (RefundDetailsType idt in returnPolicyDetails.Refund)
                {
                    stringBuilder.Append(idt.RefundOption);
                    stringBuilder.Append(",");
                }
            }
            SetFieldValue(siteReturnPoliciesDataRow, "RefundDetails", stringBuilder.ToString());

            stringBuilder = new StringBuilder();
            if (returnPolicyDetails.ReturnsWithin != null)
            {
                foreach (ReturnsWithinDetailsType idt in returnPolicyDetails.ReturnsWithin)
                {
                    stringBuilder.Append(idt.ReturnsWithinOption);
                    stringBuilder.Append(",");
                }
            }
            SetFieldValue(siteReturnPoliciesDataRow, "ReturnsWithinDetails", stringBuilder.ToString());

            stringBuilder = new StringBuilder();
            if (returnPolicyDetails.ReturnsAccepted != null)
            {
                foreach (ReturnsAcceptedDetailsType idt in returnPolicyDetails.ReturnsAccepted)
                {
                    stringBuilder.Append(idt.ReturnsAcceptedOption);
                    stringBuilder.Append(",");
                }
            }
            SetFieldValue(siteReturnPoliciesDataRow, "ReturnsAcceptedDetails", stringBuilder.ToString());

            // Description and EAN are flags, written as null when eBay did not specify them.
            SetFieldValue(siteReturnPoliciesDataRow, "Description", (returnPolicyDetails.DescriptionSpecified == false) ? ((Boolean?)null) : returnPolicyDetails.Description);

            stringBuilder = new StringBuilder();
            if (returnPolicyDetails.WarrantyOffered != null)
            {
                foreach (WarrantyOfferedDetailsType idt in returnPolicyDetails.WarrantyOffered)
                {
                    stringBuilder.Append(idt.WarrantyOfferedOption);
                    stringBuilder.Append(",");
                }
            }
            SetFieldValue(siteReturnPoliciesDataRow, "WarrantyOfferedDetails", stringBuilder.ToString());

            stringBuilder = new StringBuilder();
            if (returnPolicyDetails.WarrantyType != null)
            {
                foreach (WarrantyTypeDetailsType idt in returnPolicyDetails.WarrantyType)
                {
                    stringBuilder.Append(idt.WarrantyTypeOption);
                    stringBuilder.Append(",");
                }
            }
            SetFieldValue(siteReturnPoliciesDataRow, "WarrantyTypeDetails", stringBuilder.ToString());

            stringBuilder = new StringBuilder();
            if (returnPolicyDetails.WarrantyDuration != null)
            {
                foreach (WarrantyDurationDetailsType idt in returnPolicyDetails.WarrantyDuration)
                {
                    stringBuilder.Append(idt.WarrantyDurationOption);
                    stringBuilder.Append(",");
                }
            }
            SetFieldValue(siteReturnPoliciesDataRow, "WarrantyDurationDetails", stringBuilder.ToString());

            SetFieldValue(siteReturnPoliciesDataRow, "EAN", (returnPolicyDetails.EANSpecified == false) ? ((Boolean?)null) : returnPolicyDetails.EAN);

            stringBuilder = new StringBuilder();
            if (returnPolicyDetails.ShippingCostPaidBy != null)
            {
                foreach (ShippingCostPaidByDetailsType idt in returnPolicyDetails.ShippingCostPaidBy)
                {
                    stringBuilder.Append(idt.ShippingCostPaidByOption);
                    stringBuilder.Append(",");
                }
            }
            SetFieldValue(siteReturnPoliciesDataRow, "ShippingCostPaidByDetails", stringBuilder.ToString());

            stringBuilder = new StringBuilder();
            if (returnPolicyDetails.RestockingFeeValue != null)
            {
                foreach (RestockingFeeValueDetailsType idt in returnPolicyDetails.RestockingFeeValue)
                {
                    stringBuilder.Append(idt.RestockingFeeValueOption);
                    stringBuilder.Append(",");
                }
            }
            SetFieldValue(siteReturnPoliciesDataRow, "RestockingFeeValueDetails", stringBuilder.ToString());

            // An existing row is already in the table, so only a new row needs to be added here.
            if (isNewRow == true)
            {
                dataTable.Rows.Add(siteReturnPoliciesDataRow);
            }
        }

        /// <summary>
        /// Returns the rows of a user's return policy profile with the given eBay profile ID.
        /// eBayMotors is mapped to US to match how the save methods store these rows.
        /// </summary>
        public DataTable GetReturnPolicyProfileByID(SiteCodeType siteCode, Int64 returnProfileID, String eBayUserID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (siteCode == SiteCodeType.eBayMotors)
            {
                siteCode = SiteCodeType.US;
            }

            String selectSQLString = "SELECT * FROM " + TableNamesEnum.eBayReturnPolicyProfiles + " WHERE SiteID = @p1 AND ProfileID = @p2 AND eBayUserID = @p3";
            DbParameter[] inputParameters = GetDbParameters(3);
            inputParameters[0].Value = siteCode.ToString();
            inputParameters[1].Value = returnProfileID;
            inputParameters[2].Value = eBayUserID;
            DataTable returnPolicyProfilesDataTable = ExecuteSelectSQL(selectSQLString, inputParameters, dbConnection, dbTransaction);
            return returnPolicyProfilesDataTable;
        }

        /// <summary>
        /// Same lookup as by ID, but matches the separate WLProfileID column, which the saves in
        /// this file never write.
        /// </summary>
        public DataTable GetReturnPolicyProfileByWLID(SiteCodeType siteCode, Int64 wlReturnProfileID, String eBayUserID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (siteCode == SiteCodeType.eBayMotors)
            {
                siteCode = SiteCodeType.US;
            }

            String selectSQLString = "SELECT * FROM " + TableNamesEnum.eBayReturnPolicyProfiles + " WHERE SiteID = @p1 AND WLProfileID = @p2 AND eBayUserID = @p3";
            DbParameter[] inputParameters = GetDbParameters(3);
            inputParameters[0].Value = siteCode.ToString();
            inputParameters[1].Value = wlReturnProfileID;
            inputParameters[2].Value = eBayUserID;
            DataTable returnPolicyProfilesDataTable = ExecuteSelectSQL(selectSQLString, inputParameters, dbConnection, dbTransaction);
            return returnPolicyProfilesDataTable;
        }

        /// <summary>
        /// Matches on ProfileName, the eBay name refreshed on every save, not on GivenName. Any
        /// number of rows may come back.
        /// </summary>
        public DataTable GetReturnPolicyProfileByName(SiteCodeType siteCode, String returnProfileName, String eBayUserID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (siteCode == SiteCodeType.eBayMotors)
            {
                siteCode = SiteCodeType.US;
            }

            String selectSQLString = "SELECT * FROM " + TableNamesEnum.eBayReturnPolicyProfiles + " WHERE SiteID = @p1 AND ProfileName = @p2 AND eBayUserID = @p3";
            DbParameter[] inputParameters = GetDbParameters(3);
            inputParameters[0].Value = siteCode.ToString();
            inputParameters[1].Value = returnProfileName;
            inputParameters[2].Value = eBayUserID;
            DataTable returnPolicyProfilesDataTable = ExecuteSelectSQL(selectSQLString, inputParameters, dbConnection, dbTransaction);
            return returnPolicyProfilesDataTable;
        }

        /// <summary>
        /// Builds a filtered query over return policy profiles. It only returns rows whose user
        /// appears in eBaySellerAccounts, optionally filtered by site and user, excludes deleted
        /// profiles unless asked, and sorts by GivenName. With onlyIDAndNameEx it returns key
        /// columns plus a display label instead of all columns.
        /// </summary>
        public DataTable GetAllReturnPolicyProfiles(SiteCodeType? siteCode = null, String eBayUserID = null, Boolean includeDeletedProfiles = false, Boolean onlyIDAndNameEx = false, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            bool shouldWeFetchWidestCommonRetunPolicy = false;

            // A null siteCode means no site filter. Motors is searched under the US site ID.
            if (siteCode.HasValue == true && siteCode == SiteCodeType.eBayMotors)
            {
                shouldWeFetchWidestCommonRetunPolicy = true;
                siteCode = SiteCodeType.US;
            }

            String selectSQLString = String.Empty;
            if (onlyIDAndNameEx == true)
            {
                // Builds a display label, for example GivenName "Std", site US, user u1 and
                // WLProfileID 7 give "Std [Site: US, eBayUserID: u1, ID: 7]". The CONVERT is
                // needed because the ID column is numeric and is joined to text.
                selectSQLString = "SELECT WLProfileID, eBayUserID, SiteID, ProfileID, GivenName, (GivenName + ' [Site: ' + SiteID + ', eBayUserID: ' + eBayUserID + ', ID: ' + CONVERT(NVARCHAR(50), WLProfileID) + ']') AS ProfileNameEx";
            }
            else
            {
                selectSQLString = "SELECT *";
            }

            // The base WHERE clause is always present, so each optional filter below can simply
            // add an AND.
            selectSQLString += " FROM " + TableNamesEnum.eBayReturnPolicyProfiles + " WHERE eBayUserID IN (SELECT UserID FROM eBaySellerAccounts) ";

            // Numbers the placeholders in the order they are added. With both filters the site is
            // @p1 and the user @p2. With only a user filter, the user is @p1.
            int parameterCounter = 1;
         
            if (siteCode.HasValue == true)
            {
                selectSQLString += " AND SiteID = @p" + (parameterCounter++);
            }

            if (String.IsNullOrWhiteSpace(eBayUserID) == false)
            {
                selectSQLString += " AND eBayUserID = @p" + (parameterCounter++);
            }

            // Profiles with a DeletedDate are hidden by default. Passing includeDeletedProfiles
            // returns them as well.
            if (includeDeletedProfiles == false)
            {
                selectSQLString += " AND DeletedDate IS NULL";
            }

            selectSQLString += " ORDER BY GivenName";

            // After the increments the counter is one past the last number used, so this leaves
            // the parameter count. Example: both filters take it from 1 to 3, and the decrement
            // gives 2.
            parameterCounter--;

            DbParameter[] inputParameters = null;

            // With no site or user filter, no parameters are made and ExecuteSelectSQL gets null.
            if (parameterCounter > 0)
            {
                inputParameters = GetDbParameters(parameterCounter);
                // The counter is reused as the array index. The values must be filled in the same
                // order as the placeholders were added: site, then user.
                parameterCounter = 0;
                if (siteCode.HasValue == true)
                {
                    // ToString on a nullable enum that has a value gives the enum name, which is
                    // how SiteID is stored.
                    inputParameters[parameterCounter++].Value = siteCode.ToString();
                }

                if (String.IsNullOrWhiteSpace(eBayUserID) == false)
                {
                    inputParameters[parameterCounter++].Value = eBayUserID;
                }
            }

            DataTable returnPolicyProfilesDataTable = ExecuteSelectSQL(selectSQLString, inputParameters, dbConnection, dbTransaction);
            return returnPolicyProfilesDataTable;
        }

        /// <summary>
        /// Batch counterpart of SaveReturnPolicyProfile. It follows the same upsert,
        /// stop-on-failure and delete-the-rest rules as SavePaymentProfiles, but on the return
        /// policy profile table.
        /// </summary>
        public bool SaveReturnPolicyProfiles(out MySqlResponseType mySqlResponse, SiteCodeType siteCode, String eBayUserID, ReturnPolicyProfile[] returnPolicyProfiles, bool deleteRemaining = true,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (siteCode == SiteCodeType.eBayMotors)
            {
                siteCode = SiteCodeType.US;
            }

            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.Save_Return_Profiles;

            DateTime startTime = DateTime.UtcNow;
            bool isSuccessful = true;

            try
            {
                lock (saveProfilesLock)
                {
                    // The stored IDs are read inside the lock, so batch saves in this process that
                    // share saveProfilesLock cannot change the set between this read and the
                    // delete below.
                    HashSet<long> profileIDsSet = GetAllProfileIDs(ProfileType.ReturnPolicyProfile, siteCode, eBayUserID);

                    foreach (ReturnPolicyProfile returnPolicyProfile in returnPolicyProfiles)
                    {
                        // Example: stored {5,6} and incoming {6} leave {5}. Profile 5 is deleted
                        // only if every save succeeded and deleteRemaining is set.
                        profileIDsSet.Remove(returnPolicyProfile.profileId);

                        MySqlResponseType mySqlResponseSRPP = new MySqlResponseType();
                        isSuccessful = SaveReturnPolicyProfile(out mySqlResponseSRPP, siteCode, eBayUserID, returnPolicyProfile, dbConnection, dbTransaction);
                        mySqlResponse.MergeResponse(mySqlResponseSRPP);
                        
                        if (isSuccessful == false)
                        {
                            // The remaining profiles are skipped, and isSuccessful stays false, so
                            // no delete is run.
                            break;
                        }
                    }

                    if (deleteRemaining && isSuccessful)
                    {
                        DeleteAllProfilesByIDsIn(ProfileType.ReturnPolicyProfile, siteCode, eBayUserID, profileIDsSet);
                    }
                }
            }
            catch (Exception e)
            {
                isSuccessful = false;
                HandleException(e);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }

            return isSuccessful;
        }

        /// <summary>
        /// Upserts one return policy profile row keyed by user, site and profile ID. Returns the
        /// result of SaveChanges, or false on any exception.
        /// </summary>
        public bool SaveReturnPolicyProfile(out MySqlResponseType mySqlResponse, SiteCodeType siteCode, String eBayUserID, ReturnPolicyProfile returnPolicyProfile,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (siteCode == SiteCodeType.eBayMotors)
            {
                siteCode = SiteCodeType.US;
            }

            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = EntityNameEnum.Save_Return_Profile;

            DateTime startTime = DateTime.UtcNow;
            try
            {
                String selectSQLString = "SELECT * FROM " + TableNamesEnum.eBayReturnPolicyProfiles + " WHERE eBayUserID = @p1 AND SiteID = @p2 AND ProfileID = @p3";
                DbParameter[] inputParameters = GetDbParameters(3);
                inputParameters[0].Value = eBayUserID;
                inputParameters[1].Value = siteCode.ToString();
                inputParameters[2].Value = returnPolicyProfile.profileId;
                DataTable returnPolicyProfilesDataTable = ExecuteSelectSQL(selectSQLString, inputParameters, dbConnection, dbTransaction);

                DataRow returnPolicyProfilesDataRow;
                bool isNewRow = false;

                if (returnPolicyProfilesDataTable != null && returnPolicyProfilesDataTable.Rows.Count > 0)
                {
                    returnPolicyProfilesDataRow = returnPolicyProfilesDataTable.Rows[0];
                }
                else
                {
                    returnPolicyProfilesDataRow = returnPolicyProfilesDataTable.NewRow();
                    isNewRow = true;
                }

                if (isNewRow == false)
                {
                    // This makes the loaded row Unchanged, so only the field assignments below
                    // mark it Modified for SaveChanges.
                    returnPolicyProfilesDataRow.AcceptChanges();
                }

                SetFieldValue(returnPolicyProfilesDataRow, "eBayUserID", eBayUserID);
                SetFieldValue(returnPolicyProfilesDataRow, "SiteID", siteCode.ToString());
                SetFieldValue(returnPolicyProfilesDataRow, "ProfileID", returnPolicyProfile.profileId);
                SetFieldValue(returnPolicyProfilesDataRow, "ProfileName", returnPolicyProfile.profileName);
                SetFieldValue(returnPolicyProfilesDataRow, "ProfileVersion", (returnPolicyProfile.profileVersionSpecified == false) ? ((long?)null) : returnPolicyProfile.profileVersion);
                SetFieldValue(returnPolicyProfilesDataRow, "ProfileDesc", returnPolicyProfile.profileDesc);
                SetFieldValue(returnPolicyProfilesDataRow, "DeletedDate", (returnPolicyProfile.deletedDateSpecified == false) ? ((DateTime?)null) : returnPolicyProfile.deletedDate);

                bool isThisTheDefaultProfile = false;
                StringBuilder stringBuilder = new StringBuilder();
                // Builds the comma-separated group names and the default group name the same way
                // as the payment profile save. The last group flagged default wins.
                foreach (CategoryGroup categoryGroup in returnPolicyProfile.categoryGroups)
                {
                    stringBuilder.Append(categoryGroup.name);
                    stringBuilder.Append(",");
                    if (categoryGroup.@default == true)
                    {
                        isThisTheDefaultProfile = true;
                        SetFieldValue(returnPolicyProfilesDataRow, "DefaultCategoryGroupName", categoryGroup.name);
                    }
                }

                if (isThisTheDefaultProfile == false)
                {
                    SetFieldValue(returnPolicyProfilesDataRow, "DefaultCategoryGroupName", String.Empty);
                }

                // Trims the trailing comma, turning "A,B," into "A,B".
                if (stringBuilder.Length > 0)
                {
                    stringBuilder = stringBuilder.Remove(stringBuilder.Length - 1, 1);
                }

                String valueToSave = stringBuilder.ToString();
                SetFieldValue(returnPolicyProfilesDataRow, "CategoryGroupNamesAsCSV", valueToSave);
                // The option fields are copied as eBay sent them. A profile without
                // returnPolicyInfo throws here, and the outer catch makes the method return false.
                SetFieldValue(returnPolicyProfilesDataRow, "Description", returnPolicyProfile.returnPolicyInfo.description);
                SetFieldValue(returnPolicyProfilesDataRow, "ReturnsAcceptedOption", returnPolicyProfile.returnPolicyInfo.returnsAcceptedOption);
                SetFieldValue(returnPolicyProfilesDataRow, "RefundOption", returnPolicyProfile.returnPolicyInfo.refundOption);
                SetFieldValue(returnPolicyProfilesDataRow, "ReturnsWithinOption", returnPolicyProfile.returnPolicyInfo.returnsWithinOption);
                SetFieldValue(returnPolicyProfilesDataRow, "ShippingCostPaidByOption", returnPolicyProfile.returnPolicyInfo.shippingCostPaidByOption);
                SetFieldValue(returnPolicyProfilesDataRow, "RestockingFeeValueOption", returnPolicyProfile.returnPolicyInfo.restockingFeeValue);
                SetFieldValue(returnPolicyProfilesDataRow, "WarrantyOfferedOption", returnPolicyProfile.returnPolicyInfo.warrantyOfferedOption);
                SetFieldValue(returnPolicyProfilesDataRow, "WarrantyDurationOption", returnPolicyProfile.returnPolicyInfo.warrantyDurationOption);
                SetFieldValue(returnPolicyProfilesDataRow, "WarrantyTypeOption", returnPolicyProfile.returnPolicyInfo.warrantyTypeOption);
                // Convert.ToBoolean accepts "true" or "false" in any case, and a blank value is
                // stored as false. Any other text, such as "yes", throws a FormatException that
                // the inner catch turns into false, so the rest of the save still runs.
                try
                {
                    SetFieldValue(returnPolicyProfilesDataRow, "ExtendedHolidayReturns", new System.Nullable<bool>(string.IsNullOrWhiteSpace(returnPolicyProfile.returnPolicyInfo.holidayReturns) == false ? Convert.ToBoolean(returnPolicyProfile.returnPolicyInfo.holidayReturns) : false));
                }
                catch (Exception)
                {
                    SetFieldValue(returnPolicyProfilesDataRow, "ExtendedHolidayReturns", new System.Nullable<bool>(false));
                }

                // GivenName is set from profileName only when the row is first created, so later
                // syncs keep whatever GivenName the table holds.
                if (isNewRow == true)
                {
                    SetFieldValue(returnPolicyProfilesDataRow, "GivenName", returnPolicyProfile.profileName);
                    returnPolicyProfilesDataTable.Rows.Add(returnPolicyProfilesDataRow);
                }

                // SaveChanges writes the added or modified row, and its result is returned.
                return SaveChanges(returnPolicyProfilesDataTable, TableNamesEnum.eBayReturnPolicyProfiles.ToString(), dbConnection, dbTransaction);
            }
            catch (Exception e)
            {
                HandleException(e);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - startTime).TotalMilliseconds;
            }
            // Reached only after an exception was handled in the catch.
            return false;
        }

        #endregion ReturnPolicies
    }
}
