/*
 * Stores and reads seller account rows and seller business-policy data (shipping policy services
 * plus shipping, payment and return profiles) in SQL tables. The save methods select the existing
 * row with positional @pN parameters, fill a new or existing DataRow through SetFieldValue, then
 * hand the whole DataTable to SaveChanges. They report elapsed time through a MySqlResponseType
 * returned as an out parameter, and on an exception they call HandleException and return false.
 * The read methods build a SELECT and return the DataTable from ExecuteSelectSQL. Most public
 * methods take an optional connection and transaction and pass them straight to the base helpers,
 * so a caller can group calls. The profile lookups treat a CustomCode site as None.
 */
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using eBayAPIManager.SellerProfilesManagementService;
using Main.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType : BaseDatabaseManager
    {
        #region SellerAccount
        /// <summary>
        /// Inserts or updates the seller account row for userId from a GetUser response, then
        /// registers its site. It returns true once the row is saved. It returns false when
        /// SaveChanges fails or an exception is handled. When the response reports a changed user
        /// ID, it saves a second row under the new ID. The out mySqlResponse is then replaced by
        /// the one from that nested call.
        /// </summary>
        public bool SaveSellerAccount(out MySqlResponseType mySqlResponse, string userId, string eBayAuthToken, DateTime? hardExpirationTime, GetUserResponseType getUserResponse, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // The response object is created before the try so the finally block can always stamp
            // the elapsed time, even when the exception path runs.
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.SellerAccount;
            mySqlResponse.PerformanceDataObject.AddInput("eBayUserId", userId);
            DateTime perfStart = DateTime.UtcNow;
            try
            {
                string sqlSelect = "SELECT * FROM " + TableNamesEnum.eBaySellerAccounts + " WHERE UserID = @p1";
                DbParameter[] oDbParameters = GetDbParameters(1);
                oDbParameters[0].Value = userId;
                DataTable dtSellerAccount = this.ExecuteSelectSQL(sqlSelect, oDbParameters, dbConnection, dbTransaction);
                // The key is set before UpdateSellerAccountData edits or appends a row, so the
                // in-memory table rejects a second row with the same UserId.
                dtSellerAccount.PrimaryKey = new DataColumn[] { dtSellerAccount.Columns["UserId"] };
                this.UpdateSellerAccountData(dtSellerAccount, userId, eBayAuthToken, hardExpirationTime, getUserResponse);
                bool saved = this.SaveChanges(dtSellerAccount, TableNamesEnum.eBaySellerAccounts.ToString(), dbConnection, dbTransaction);

				// On a failed save the site registration and rename handling are skipped. On
				// success Rows[0] below always exists, because UpdateSellerAccountData either
				// found a row or appended one.
				if (!saved)
				{
					return false;
				}

                // Check and see if this sites needs to be added to the 'ManageSites' tab
                this.AddToListOfSitesIfNecessary(dtSellerAccount.Rows[0]["Site"] as string);


                // All three tests must hold: the flag is specified, it is true, and the reported
                // ID differs from userId. Example: saving "oldname" with a response UserID of
                // "newname" stores NewUserID "newname" on the old row and then saves a row for
                // "newname".
                if (getUserResponse.User.UserIDChangedSpecified && getUserResponse.User.UserIDChanged && userId != getUserResponse.User.UserID)
                {
                    // With a null table this loads every account and follows NewUserID links.
                    // Because the old row now carries NewUserID, the lookup returns the new ID's
                    // row if one already exists, otherwise the old row.
                    DataRow sellerAccountDataRow = this.GetSellerAccountDataRow(null, userId);
                    // DBNull becomes null. The nested save then writes HardExpirationTime only
                    // when a stored value existed, because UpdateSellerAccountData skips the
                    // column for null.
                    hardExpirationTime = sellerAccountDataRow["HardExpirationTime"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(sellerAccountDataRow["HardExpirationTime"]);
                    // In the nested call userId already equals the response's UserID, so the
                    // rename test fails there and the recursion stops after one level. Its return
                    // value is not used.
                    this.SaveSellerAccount(out mySqlResponse, getUserResponse.User.UserID, eBayAuthToken, hardExpirationTime, getUserResponse, dbConnection, dbTransaction);
                }

                return true;
            }
            catch (Exception exc)
            {
                // HandleException is called and control falls through to the final return false,
                // after the finally block records the time.
                this.HandleException(exc);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - perfStart).TotalMilliseconds;
            }
            return false;
        }

        /// <summary>
        /// Creates a ManageSitesViewModel with a null argument, selects the given site on it and
        /// runs its save command synchronously on the current thread.
        /// </summary>
        private void AddToListOfSitesIfNecessary(string site)
        {
            ManageSitesViewModel result = new ManageSitesViewModel(null);
            result.SelectSite(site);
            result.SaveSitesCommand.ExecuteInCallingThread();
        }

        /// <summary>
        /// Copies the GetUser fields onto the matching row of dtSellerAccount, or onto a new row
        /// appended at the end. Nothing is written to the database here; the caller's SaveChanges
        /// does that. Fields whose Specified flag is false become null for dates and numbers, or an
        /// empty string for enum text.
        /// </summary>
        private void UpdateSellerAccountData(DataTable dtSellerAccount, string userId, string eBayAuthToken, DateTime? hardExpirationTime, GetUserResponseType getUserResponse)
        {
            // Single quotes are doubled for the DataTable.Select filter syntax, e.g. O'Brien
            // becomes UserId = 'O''Brien'. A null userId formats as UserId = ''.
            DataRow[] drow = dtSellerAccount.Select(string.Format("UserId = '{0}'", userId == null ? null : userId.Replace("'", "''")));
            DataRow dr = null;
            bool addNew = false;
            if (drow.Length > 0)
            {
                dr = drow[0];
            }
            else
            {
                // NewRow only creates a detached row with the table's columns. It joins the table
                // at the end, after UserID is set, so the key constraint sees a filled key.
                dr = dtSellerAccount.NewRow();
                addNew = true;
            }

				SetFieldValue(dr, "UserID", userId);
                SetFieldValue(dr, "eBayAuthToken", eBayAuthToken);
                SetFieldValue(dr, "Site", getUserResponse.User.Site.ToString());
                // A null hardExpirationTime leaves the column untouched, so an update keeps
                // whatever expiration was already stored.
                if (hardExpirationTime.HasValue == true)
                {
                    SetFieldValue(dr, "HardExpirationTime", hardExpirationTime);
                }
                SetFieldValue(dr, "BillingEmail", getUserResponse.User.BillingEmail);
                SetFieldValue(dr, "Email", getUserResponse.User.Email);
                // The Specified flags decide between the value and a blank: an unspecified
                // RegistrationDate or FeedbackScore is stored as null, and an unspecified
                // FeedbackRatingStar as an empty string.
                SetFieldValue(dr, "RegistrationDate", getUserResponse.User.RegistrationDateSpecified ? getUserResponse.User.RegistrationDate : (DateTime?)null);
                SetFieldValue(dr, "FeedbackRatingStar", getUserResponse.User.FeedbackRatingStarSpecified ? getUserResponse.User.FeedbackRatingStar.ToString() : string.Empty);
                SetFieldValue(dr, "FeedbackScore", getUserResponse.User.FeedbackScoreSpecified ? getUserResponse.User.FeedbackScore : (int?)null);
                SetFieldValue(dr, "MotorsDealer", getUserResponse.User.MotorsDealer);
                SetFieldValue(dr, "PayPalAccountLevel", getUserResponse.User.PayPalAccountLevelSpecified ? getUserResponse.User.PayPalAccountLevel.ToString() : string.Empty);
                SetFieldValue(dr, "PayPalAccountStatus", getUserResponse.User.PayPalAccountStatusSpecified ? getUserResponse.User.PayPalAccountStatus.ToString() : string.Empty);
                SetFieldValue(dr, "PayPalAccountType", getUserResponse.User.PayPalAccountTypeSpecified ? getUserResponse.User.PayPalAccountType.ToString() : string.Empty);
                // These columns are written only when SellerInfo (and, for the eligibility
                // columns, FeatureEligibility) is present. Otherwise an updated row keeps its
                // previous values for them.
                if (getUserResponse.User.SellerInfo != null)
                {
                    SetFieldValue(dr, "DomesticRateTable", getUserResponse.User.SellerInfo.DomesticRateTable);
                    if (getUserResponse.User.SellerInfo.FeatureEligibility != null)
                    {
                        SetFieldValue(dr, "QualifiedForAuctionOneDayDuration", getUserResponse.User.SellerInfo.FeatureEligibility.QualifiedForAuctionOneDayDuration);
                        SetFieldValue(dr, "QualifiesForBuyItNow", getUserResponse.User.SellerInfo.FeatureEligibility.QualifiesForBuyItNow);
                        SetFieldValue(dr, "QualifiesForBuyItNowMultiple", getUserResponse.User.SellerInfo.FeatureEligibility.QualifiesForBuyItNowMultiple);
                        SetFieldValue(dr, "QualifiesForVariations", getUserResponse.User.SellerInfo.FeatureEligibility.QualifiesForVariations);
                    }
                    SetFieldValue(dr, "StoreOwner", getUserResponse.User.SellerInfo.StoreOwner);
                    SetFieldValue(dr, "StoreSite", getUserResponse.User.SellerInfo.StoreSiteSpecified ? getUserResponse.User.SellerInfo.StoreSite.ToString() : string.Empty);
                    SetFieldValue(dr, "StoreURL", getUserResponse.User.SellerInfo.StoreURL);
                    SetFieldValue(dr, "TopRatedSeller", getUserResponse.User.SellerInfo.TopRatedSeller);
                }
                // The IDs are joined with commas and no spaces, e.g. ["a","b"] gives "a,b"; an
                // empty array gives an empty string.
                if (getUserResponse.User.SkypeID != null)
                {
                    System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                    foreach (string skype in getUserResponse.User.SkypeID)
                    {
                        if (strBuilder.Length > 0)
                        {
                            strBuilder.Append(",");
                        }
                        strBuilder.Append(skype);
                    }
                    SetFieldValue(dr, "SkypeID", strBuilder.ToString());
                }
                // Subscriptions are stored as their enum names joined by commas, built the same
                // way as SkypeID.
                if (getUserResponse.User.UserSubscription != null)
                {
                    System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                    foreach (EBaySubscriptionTypeCodeType userSubscription in getUserResponse.User.UserSubscription)
                    {
                        if (strBuilder.Length > 0)
                        {
                            strBuilder.Append(",");
                        }
                        strBuilder.Append(userSubscription.ToString());
                    }
                    SetFieldValue(dr, "UserSubscription", strBuilder.ToString());
                }
                // Uses the same rename test as SaveSellerAccount. The old row records the new ID,
                // and every other case stores an empty string.
                SetFieldValue(dr, "NewUserID", getUserResponse.User.UserIDChangedSpecified && getUserResponse.User.UserIDChanged && userId != getUserResponse.User.UserID ? getUserResponse.User.UserID : string.Empty);
                if (getUserResponse.User.RegistrationAddress != null)
                {
                    SetFieldValue(dr, "BusinessName", getUserResponse.User.RegistrationAddress.CompanyName);
                    SetFieldValue(dr, "CityName", getUserResponse.User.RegistrationAddress.CityName);
                    // The country is stored as its enum name; the display name goes separately
                    // into CountryName.
                    SetFieldValue(dr, "Country", getUserResponse.User.RegistrationAddress.Country.ToString());
                    SetFieldValue(dr, "CountryName", getUserResponse.User.RegistrationAddress.CountryName);
                    SetFieldValue(dr, "Name", getUserResponse.User.RegistrationAddress.Name);
                    SetFieldValue(dr, "Phone", getUserResponse.User.RegistrationAddress.Phone);
                    SetFieldValue(dr, "PostalCode", getUserResponse.User.RegistrationAddress.PostalCode);
                    SetFieldValue(dr, "StateOrProvince", getUserResponse.User.RegistrationAddress.StateOrProvince);
                    SetFieldValue(dr, "Street", getUserResponse.User.RegistrationAddress.Street);
                    SetFieldValue(dr, "Street1", getUserResponse.User.RegistrationAddress.Street1);
                    SetFieldValue(dr, "Street2", getUserResponse.User.RegistrationAddress.Street2);
                }
                // A new row gets DateCreated and an existing row gets LastUpdatedOn, both in UTC.
                // A row never has both set in the same pass.
                if (addNew)
                {
                    SetFieldValue(dr, "DateCreated", DateTime.UtcNow);
                }
                else
                {
                    SetFieldValue(dr, "LastUpdatedOn", DateTime.UtcNow);
                }

            if (addNew)
            {
                // The row is added only after all fields are filled, so the table never holds a
                // half-populated new row.
                dtSellerAccount.Rows.Add(dr);
            }
        }

        /// <summary>
        /// This stores the user's seller profile and global shipping preferences on the seller account
        /// </summary>
        public bool UpdateSellerAccount(out MySqlResponseType mySqlResponse, string userId, GetUserPreferencesResponseType getUserPreferencesResponse, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Returns false without an error message when the preferences response is null. It
            // adds an error message and returns false when no account row exists for userId.
            // Columns are assigned directly on the first row rather than through SetFieldValue.
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.UpdateSellerAccount;
            mySqlResponse.PerformanceDataObject.AddInput("eBayUserId", userId);
            DateTime perfStart = DateTime.UtcNow;
            try
            {
                // The null check sits inside the try so the finally block still records the
                // timing.
                if (getUserPreferencesResponse == null)
                {
                    return false;
                }
                string sqlSelect = "SELECT * FROM " + TableNamesEnum.eBaySellerAccounts + " WHERE UserID = @p1";
                DbParameter[] oDbParameters = GetDbParameters(1);
                oDbParameters[0].Value = userId;
                DataTable dtSellerAccount = this.ExecuteSelectSQL(sqlSelect, oDbParameters, dbConnection, dbTransaction);
                if (dtSellerAccount.Rows.Count == 0)
                {
                    mySqlResponse.AddErrorMessage("UserId: " + userId + " not found in local database.");
                    return false;
                }
                dtSellerAccount.PrimaryKey = new DataColumn[] { dtSellerAccount.Columns["UserId"] };
                DataRow dr = dtSellerAccount.Rows[0];
                // SellerProfileOptedIn is written only when the preferences object exists and its
                // opted-in flag is specified; otherwise the stored value stays.
                if (getUserPreferencesResponse.SellerProfilePreferences != null && getUserPreferencesResponse.SellerProfilePreferences.SellerProfileOptedInSpecified)
                {
                    dr["SellerProfileOptedIn"] = getUserPreferencesResponse.SellerProfilePreferences.SellerProfileOptedIn;
                    // Any supported seller profile forces the column to true. Example:
                    // SellerProfileOptedIn false with one SupportedSellerProfiles entry is stored
                    // as true.
                    if (getUserPreferencesResponse.SellerProfilePreferences.SupportedSellerProfiles != null && getUserPreferencesResponse.SellerProfilePreferences.SupportedSellerProfiles.Length > 0)
                    {
                        dr["SellerProfileOptedIn"] = true;
                    }
                }
                // The global shipping preference is written only when its Specified flag is set,
                // so an absent value keeps the stored one.
                if (getUserPreferencesResponse.OfferGlobalShippingProgramPreferenceSpecified)
                {
                    dr["OfferGlobalShippingProgramPreference"] = getUserPreferencesResponse.OfferGlobalShippingProgramPreference;
                }
                // The key set above lets SaveChanges receive the table with UserId as its primary
                // key, as in SaveSellerAccount. Its result is returned directly.
                return this.SaveChanges(dtSellerAccount, TableNamesEnum.eBaySellerAccounts.ToString(), dbConnection, dbTransaction);
            }
            catch (Exception exc)
            {
                this.HandleException(exc);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - perfStart).TotalMilliseconds;
            }
            return false;
        }

        /// <summary>
        /// Returns every seller account row, with the UserID column passed through
        /// BLManager.ConvertToLowerCase.
        /// </summary>
        public DataTable GetAllSellerAccounts(bool includeOLdAccounts = false, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlSelect = null;
            if (includeOLdAccounts == true)
            {
                sqlSelect = "SELECT * FROM " + TableNamesEnum.eBaySellerAccounts;
            }
            else
            {
                sqlSelect = "SELECT * FROM " + TableNamesEnum.eBaySellerAccounts;
            }
            DataTable dt = this.ExecuteSelectSQL(sqlSelect, null, dbConnection, dbTransaction);
            BLManager.ConvertToLowerCase(dt, "UserID");
            // The table is named after the enum text, the same name the save methods here pass to
            // SaveChanges for this table.
            dt.TableName = TableNamesEnum.eBaySellerAccounts.ToString();
            return dt;
        }

        /// <summary>
        /// Returns at most one row: the earliest-created account whose NewUserID is NULL. The
        /// result is empty when there is none. TOP 1 is SQL Server syntax.
        /// </summary>
        public DataTable GetDefaultSellerAccount(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlSelect = "SELECT TOP 1 * FROM " + TableNamesEnum.eBaySellerAccounts + " WHERE NewUserID IS NULL ORDER BY DateCreated";
            DataTable dt = this.ExecuteSelectSQL(sqlSelect, null, dbConnection, dbTransaction);
            return dt;
        }

        /// <summary>
        /// Finds the account row for eBayUserId by a case-insensitive match on UserID, then follows
        /// NewUserID links. Example: "old" matches a row with NewUserID "new", so the search
        /// repeats for "new". If a "new" row exists it is returned, otherwise the "old" row is. The
        /// result is null when nothing matches at all. A null table loads all accounts first.
        /// </summary>
        public DataRow GetSellerAccountDataRow(DataTable dtSellerAccounts, string eBayUserId)
        {
            if (dtSellerAccounts == null)
            {
                dtSellerAccounts = GetAllSellerAccounts(true);
            }
            var ret = (DataRow)null;
            bool loop = true;
            var originalUserId = eBayUserId;
            string newUserId = null;
            while (loop)
            {
                // The loop runs again only when the matched row carries a NewUserID; a row without
                // one ends the search.
                loop = false;
                foreach (DataRow dr in dtSellerAccounts.Rows)
                {
                    if ((dr["UserID"] as string).ToLower().Equals(eBayUserId.ToLower()))
                    {
                        ret = dr;
                        if (dr["NewUserID"] != DBNull.Value)
                        {
                            eBayUserId = dr["NewUserID"] as string;
                            newUserId = eBayUserId;
                            loop = true;
                        }
                        // Only the first matching row is used in each pass.
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Exact UserID match through a parameter; the table is empty when the account is not
        /// stored.
        /// </summary>
        public DataTable GetSellerAccountByUserID(string userID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sqlSelect = "SELECT * FROM " + TableNamesEnum.eBaySellerAccounts + " WHERE UserID = @p1";
            DbParameter[] oDbParameters = GetDbParameters(1);
            oDbParameters[0].Value = userID;
            DataTable dt = this.ExecuteSelectSQL(sqlSelect, oDbParameters, dbConnection, dbTransaction);
            return dt;
        }
        #endregion SellerAccount

        #region Shipping

        /// <summary>
        /// Joins the stored policy services with the shipping service catalog on site and service
        /// code. This adds each service's Description and SurchargeApplicable. Rows are filtered by
        /// user, site name, WLProfileID and the domestic flag, then ordered by SortOrderID. A
        /// service with no catalog entry for that site drops out of the result.
        /// </summary>
        private DataTable GetAllShippingPolicyInfoService(string eBayUserID, SiteCodeType siteCode, long wlProfileID, bool isDomestic, DbConnection dbConnection, DbTransaction dbTransaction)
		{
            string sqlSelect = "SELECT spis.*, ss.Description As ShippingServiceDescription, ss.SurchargeApplicable FROM " + TableNamesEnum.eBayShippingPolicyInfoService 
                + " spis, " + TableNamesEnum.eBayShippingService + " ss WHERE ss.SiteID = spis.SiteID AND ss.ShippingService = spis.ShippingService AND spis.eBayUserID = @p1 AND spis.SiteID = @p2 AND spis.WLProfileID = "
                + "@p3 AND spis.IsDomestic = @p4 ORDER BY spis.SortOrderID";
            DbParameter[] oDbParameters = GetDbParameters(4);
            oDbParameters[0].Value = eBayUserID;
			oDbParameters[1].Value = siteCode.ToString();
			oDbParameters[2].Value = wlProfileID;
			oDbParameters[3].Value = isDomestic;
            DataTable dt = this.ExecuteSelectSQL(sqlSelect, oDbParameters, dbConnection, dbTransaction);
            return dt;
        }

        /// <summary>
        /// Domestic variant of GetAllShippingPolicyInfoService, with isDomestic fixed to true.
        /// </summary>
        public DataTable GetAllDomesticShippingPolicyInfoService(string eBayUserID, SiteCodeType siteCode, long wlProfileID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
		{
			return GetAllShippingPolicyInfoService(eBayUserID, siteCode, wlProfileID, true, dbConnection, dbTransaction);
		}

		/// <summary>
		/// International variant of GetAllShippingPolicyInfoService, with isDomestic fixed to
		/// false.
		/// </summary>
		public DataTable GetAllInternationalShippingPolicyInfoService(string eBayUserID, SiteCodeType siteCode, long wlProfileID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
		{
            return GetAllShippingPolicyInfoService(eBayUserID, siteCode, wlProfileID, false, dbConnection, dbTransaction);
		}

        /// <summary>
        /// Inserts or updates one shipping policy service row. The row is keyed by user, site,
        /// ProfileID, domestic flag and sortOrderId, so each sort position of a profile holds one
        /// service. Null amounts are stored as 0 and unspecified flags as false. WLProfileID is
        /// copied from the matching shipping profile when one is found.
        /// </summary>
        private bool SaveShippingPolicyInfoService(out MySqlResponseType mySqlResponse, string eBayUserID, SiteCodeType siteCode, long profileID, bool isDomestic, ShippingPolicyInfoService shippingPolicyInfoService, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            mySqlResponse = new MySqlResponseType();
            mySqlResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.ShippingPolicyInfoService;
            DateTime perfStart = DateTime.UtcNow;
            try
            {
                string sqlSelect = "SELECT * FROM " + TableNamesEnum.eBayShippingPolicyInfoService + " WHERE eBayUserID = @p1 AND SiteID = @p2 AND ProfileID = @p3 AND IsDomestic = @p4 AND SortOrderID = @p5";
                DbParameter[] oDbParameters = GetDbParameters(5);
                oDbParameters[0].Value = eBayUserID;
                oDbParameters[1].Value = siteCode.ToString();
                oDbParameters[2].Value = profileID;
                oDbParameters[3].Value = isDomestic;
                oDbParameters[4].Value = shippingPolicyInfoService.sortOrderId;
                DataTable dtSellerAccount = this.ExecuteSelectSQL(sqlSelect, oDbParameters, dbConnection, dbTransaction);
                var dr = (DataRow)null;
                bool addNew = false;
                // Despite its name, dtSellerAccount holds shipping policy service rows, at most
                // one thanks to the full key in the WHERE clause.
                if (dtSellerAccount != null && dtSellerAccount.Rows.Count > 0)
                {
                    dr = dtSellerAccount.Rows[0];
                }
                else
                {
                    dr = dtSellerAccount.NewRow();
                    addNew = true;
                }
                if (!addNew)
                {
                    // An existing row is accepted before the edits, so the SetFieldValue calls
                    // below are its only pending changes when SaveChanges runs.
                    dr.AcceptChanges();
                }
                SetFieldValue(dr, "eBayUserID", eBayUserID);
                SetFieldValue(dr, "SiteID", siteCode.ToString());
                SetFieldValue(dr, "ProfileID", profileID);
                SetFieldValue(dr, "IsDomestic", isDomestic);
                SetFieldValue(dr, "SortOrderId", shippingPolicyInfoService.sortOrderId);
                SetFieldValue(dr, "ShippingService", shippingPolicyInfoService.shippingService);
                // A missing amount object is stored as 0, e.g. a null
                // shippingServiceAdditionalCost saves 0 rather than NULL.
                SetFieldValue(dr, "ShippingServiceCost", shippingPolicyInfoService.shippingServiceCost != null ? shippingPolicyInfoService.shippingServiceCost.Value : 0);
                SetFieldValue(dr, "ShippingServiceAdditionalCost", shippingPolicyInfoService.shippingServiceAdditionalCost != null ? shippingPolicyInfoService.shippingServiceAdditionalCost.Value : 0);
                SetFieldValue(dr, "ShippingSurcharge", shippingPolicyInfoService.shippingSurcharge != null ? shippingPolicyInfoService.shippingSurcharge.Value : 0);
                SetFieldValue(dr, "CODFee", shippingPolicyInfoService.codFee != null ? shippingPolicyInfoService.codFee.Value : 0);
                SetFieldValue(dr, "FreeShipping", shippingPolicyInfoService.freeShippingSpecified ? shippingPolicyInfoService.freeShipping : false);
                SetFieldValue(dr, "FastShipping", shippingPolicyInfoService.fastShippingSpecified ? shippingPolicyInfoService.fastShipping : false);
                SetFieldValue(dr, "BuyerResponsibleForShipping", shippingPolicyInfoService.buyerResponsibleForShippingSpecified  ? shippingPolicyInfoService.buyerResponsibleForShipping : false);
                SetFieldValue(dr, "BuyerResponsibleForPickup", shippingPolicyInfoService.buyerResponsibleForPickupSpecified ? shippingPolicyInfoService.buyerResponsibleForPickup : false);
                // Ship-to locations are flattened with Common.UtilsType.StringArrayToCSV; a null
                // array stores an empty string.
                SetFieldValue(dr, "ShipToLocationsAsCSV", shippingPolicyInfoService.shipToLocation != null ?  Common.UtilsType.StringArrayToCSV(shippingPolicyInfoService.shipToLocation) : string.Empty);
                // GetShippingProfileByID maps CustomCode to None before querying the profile
                // table.
                DataTable dtSellerShippingProfile = GetShippingProfileByID(siteCode, profileID, eBayUserID, null, null);
                if (dtSellerShippingProfile != null && dtSellerShippingProfile.Rows.Count > 0)
                {
                    // WLProfileID is set only when the profile row exists. Otherwise a new row
                    // leaves it unset and an existing row keeps its old value.
                    SetFieldValue(dr, "WLProfileID", Convert.ToInt64(dtSellerShippingProfile.Rows[0]["WLProfileID"]));
                }
                if (addNew)
                {
                    dtSellerAccount.Rows.Add(dr);
                }
                return this.SaveChanges(dtSellerAccount, TableNamesEnum.eBayShippingPolicyInfoService.ToString(), dbConnection, dbTransaction);
            }
            catch (Exception exc)
            {
                this.HandleException(exc);
            }
            finally
            {
                mySqlResponse.PerformanceDataObject.TotalExecutionTimeInMS = (DateTime.UtcNow - perfStart).TotalMilliseconds;
            }
            return false;
        }

        /// <summary>
        /// Builds a filtered query over shipping profiles, limited to users listed in
        /// eBaySellerAccounts and sorted by GivenName. With onlyIDAndNameEx it returns a short
        /// projection with a display name. Example: GivenName "Std", SiteID "US", user "bob" and
        /// WLProfileID 7 give "Std [Site: US, eBayUserID: bob, ID: 7]".
        /// </summary>
        public DataTable GetAllShippingProfiles(SiteCodeType? siteCode = null, string eBayUserID = null, string currency = null, bool includeDeletedProfiles = false, bool onlyIDAndNameEx = false, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
			bool useNoSiteProfile = false;
			if (siteCode.HasValue == true)
			{
				// CustomCode is queried as SiteCodeType.None, the same mapping the single-profile
				// lookups below use.
				if ((siteCode == SiteCodeType.CustomCode) == true)
				{
					useNoSiteProfile = true;
					siteCode = SiteCodeType.None;
				}
			}
            string sqlSelect = string.Empty;
            if (onlyIDAndNameEx == true)
            {
                sqlSelect = @"SELECT WLProfileID, eBayUserID, SiteID, ProfileID, GivenName, (GivenName + ' [Site: ' + SiteID + ', eBayUserID: ' + eBayUserID + ', ID: ' + CONVERT(NVARCHAR(50), WLProfileID) + ']') AS ProfileNameEx";
            }
            else
            {
                sqlSelect = @"SELECT *";
            }
            sqlSelect += " FROM " + TableNamesEnum.eBayShippingProfiles + " WHERE eBayUserID IN (SELECT UserID FROM eBaySellerAccounts) ";
            // parmCounter holds the next placeholder number. Example: with a site and a currency
            // but no user, the filters read @p1 and @p2, and the counter ends at 3.
            int parmCounter = 1;
		        if (siteCode.HasValue == true)
		        {
					sqlSelect += " AND SiteID = @p" + parmCounter++;
			}
			if (string.IsNullOrWhiteSpace(eBayUserID) == false)
			{
					sqlSelect += " AND eBayUserID = @p" + parmCounter++;
			}
			if (string.IsNullOrWhiteSpace(currency) == false)
			{
					sqlSelect += " AND CurrencyID = @p" + parmCounter++;
			}
			// Soft-deleted profiles, those with a DeletedDate, are left out unless
			// includeDeletedProfiles is true.
			if (includeDeletedProfiles == false)
			{
				sqlSelect += " AND DeletedDate IS NULL";
			}
            sqlSelect += " ORDER BY GivenName";
            // After the decrement the counter equals the number of placeholders used; 0 means the
            // query runs with a null parameter array.
            parmCounter--;
            DbParameter[] oDbParameters = null;
            if (parmCounter > 0)
            {
                oDbParameters = GetDbParameters(parmCounter);
                // The counter is reused as a zero-based index. Values must be filled in the same
                // order the filters were appended, or they would bind to the wrong placeholders.
                parmCounter = 0;
                if (siteCode.HasValue == true)
                {
						    oDbParameters[parmCounter++].Value = siteCode.ToString();
                }
				if (string.IsNullOrWhiteSpace(eBayUserID) == false)
				{
						oDbParameters[parmCounter++].Value = eBayUserID;
				}
				if (string.IsNullOrWhiteSpace(currency) == false)
				{
						oDbParameters[parmCounter++].Value = currency;
				}
			}
            DataTable dt = this.ExecuteSelectSQL(sqlSelect, oDbParameters, dbConnection, dbTransaction);
            return dt;
        }

        //Removes the given profiles of a seller and site from the database.
        public void DeleteAllProfilesByIDsIn(ProfileType profileType, SiteCodeType siteCode, string eBayUserID, HashSet<long> profileIDsToDelete)
        {
            // Each ID runs its own DELETE with fresh parameters through ExecuteSQL, without a
            // caller connection or transaction. An empty set deletes nothing. A profile type other
            // than payment, return or shipping returns without deleting anything.
            if (siteCode == SiteCodeType.CustomCode)
            {
                siteCode = SiteCodeType.None;
            }
            string tableName = null;
            if (profileType == ProfileType.PaymentPolicyProfile)
            {
                tableName = TableNamesEnum.eBayPaymentProfiles.ToString();
            }
            else if (profileType == ProfileType.ReturnPolicyProfile)
            {
                tableName = TableNamesEnum.eBayReturnPolicyProfiles.ToString();

            }
            else if (profileType == ProfileType.ShippingPolicyProfile)
            {
                tableName = TableNamesEnum.eBayShippingProfiles.ToString();
            }
            else { return; }
            string sqlDelete = "DELETE FROM " + tableName + " WHERE SiteID = @p1 AND eBayUserID = @p2 AND ProfileID = @p3";
            foreach (long profileIDToDelete in profileIDsToDelete)
            {
                DbParameter[] oDbParameters = GetDbParameters(3);
                oDbParameters[0].Value = siteCode.ToString();
                oDbParameters[1].Value = eBayUserID;
                oDbParameters[2].Value = profileIDToDelete;
                this.ExecuteSQL(sqlDelete, oDbParameters);
            }
        }

        /// <summary>
        /// Returns the ProfileIDs stored for one user and site in the table chosen by profileType;
        /// duplicate IDs collapse in the set. It returns null for an unhandled profile type and an
        /// empty set when no rows match.
        /// </summary>
        public HashSet<long> GetAllProfileIDs(ProfileType profileType, SiteCodeType siteCode, string eBayUserID)
        {
            if (siteCode == SiteCodeType.CustomCode)
            {
                siteCode = SiteCodeType.None;
            }
            string sqlSelect = null;
            string tableName = null;
            if (profileType == ProfileType.PaymentPolicyProfile)
            {
                tableName = TableNamesEnum.eBayPaymentProfiles.ToString();
            }
            else if (profileType == ProfileType.ReturnPolicyProfile)
            {
                tableName = TableNamesEnum.eBayReturnPolicyProfiles.ToString();

            }
            else if (profileType == ProfileType.ShippingPolicyProfile)
            {
                tableName = TableNamesEnum.eBayShippingProfiles.ToString();
            }
            else { return null; }
            sqlSelect = "SELECT * FROM " + tableName + " WHERE SiteID = @p1 AND eBayUserID = @p2";
            DbParameter[] oDbParameters = GetDbParameters(2);
            oDbParameters[0].Value = siteCode.ToString();
            oDbParameters[1].Value = eBayUserID;
            DataTable dt = this.ExecuteSelectSQL(sqlSelect, oDbParameters);
            HashSet<long> results = new HashSet<long> ();
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    results.Add(Convert.ToInt64(dr["ProfileID"]));
                }
            }
            return results;
        }

        /// <summary>
        /// Looks up a shipping profile by its ProfileID for one user and site. The table is empty
        /// when nothing matches.
        /// </summary>
        public DataTable GetShippingProfileByID(SiteCodeType siteCode, long shippingProfileID, string eBayUserID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (siteCode == SiteCodeType.CustomCode)
            {
                siteCode = SiteCodeType.None;
            }
            string sqlSelect = "SELECT * FROM " + TableNamesEnum.eBayShippingProfiles + " WHERE SiteID = @p1 AND ProfileID = @p2 AND eBayUserID = @p3";
            DbParameter[] oDbParameters = GetDbParameters(3);
            oDbParameters[0].Value = siteCode.ToString();
            oDbParameters[1].Value = shippingProfileID; ;
            oDbParameters[2].Value = eBayUserID;
            DataTable dt = this.ExecuteSelectSQL(sqlSelect, oDbParameters, dbConnection, dbTransaction);
            return dt;
        }

        /// <summary>
        /// Same lookup as GetShippingProfileByID but keyed on WLProfileID instead of ProfileID.
        /// </summary>
        public DataTable GetShippingProfileByWLID(SiteCodeType siteCode, long wlShippingProfileID, string eBayUserID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (siteCode == SiteCodeType.CustomCode)
            {
                siteCode = SiteCodeType.None;
            }
            string sqlSelect = "SELECT * FROM " + TableNamesEnum.eBayShippingProfiles + " WHERE SiteID = @p1 AND WLProfileID = @p2 AND eBayUserID = @p3";
            DbParameter[] oDbParameters = GetDbParameters(3);
            oDbParameters[0].Value = siteCode.ToString();
            oDbParameters[1].Value = wlShippingProfileID;
            oDbParameters[2].Value = eBayUserID;
            DataTable dt = this.ExecuteSelectSQL(sqlSelect, oDbParameters, dbConnection, dbTransaction);
            return dt;
        }

        /// <summary>
        /// Same lookup keyed on the ProfileName column; it can return several rows if the name
        /// repeats for that user and site.
        /// </summary>
        public DataTable GetShippingProfileByName(SiteCodeType siteCode, string shippingProfileName, string eBayUserID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (siteCode == SiteCodeType.CustomCode)
            {
                siteCode = SiteCodeType.None;
            }
            string sqlSelect = "SELECT * FROM " + TableNamesEnum.eBayShippingProfiles + " WHERE SiteID = @p1 AND ProfileName = @p2 AND eBayUserID = @p3";
            DbParameter[] oDbParameters = GetDbParameters(3);
            oDbParameters[0].Value = siteCode.ToString();
            oDbParameters[1].Value = shippingProfileName;
            oDbParameters[2].Value = eBayUserID;
            DataTable dt = this.ExecuteSelectSQL(sqlSelect, oDbParameters, dbConnection, dbTransaction);
            return dt;
        }

        #endregion Shipping
    }
}
