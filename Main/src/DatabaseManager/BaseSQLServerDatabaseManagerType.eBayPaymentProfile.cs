/*
 * Reads payment profile rows from eBayPaymentProfiles. GetAllPaymentProfiles builds its query from
 * optional filters and always limits rows to users listed in eBaySellerAccounts. The three lookups
 * fetch by site and user plus profile ID, WL profile ID or profile name. Each of the four methods
 * maps the Ignore site code to US before querying, so a site-independent request reads the rows
 * stored under US.
 */
using System.Data;
using System.Data.Common;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {

        /// <summary>
        /// Gets all payment profiles
        /// </summary>
        /// <param name="siteCode"></param>
        /// <returns></returns>
        public DataTable GetAllPaymentProfiles(eBayAPIManager.ebaySvc.SiteCodeType? siteCode = null, string eBayUserID = null, bool includeDeletedProfiles = false, bool onlyIDAndNameEx = false, System.Data.Common.DbConnection dbConnection = null, System.Data.Common.DbTransaction dbTransaction = null)
        {
            // Ignore is replaced by US, so the SiteID filter below is bound to 'US'.
            bool globalSite = false;
            if (siteCode.HasValue)
            {
                if (siteCode == eBayAPIManager.ebaySvc.SiteCodeType.Ignore)
                {
                    globalSite = true;
                    siteCode = eBayAPIManager.ebaySvc.SiteCodeType.US;
                }
            }

            string sql = string.Empty;

            if (onlyIDAndNameEx)
            {
                // The short form returns IDs plus a display text; for example, GivenName Std, site
                // US, user u1 and WLProfileID 42 give 'Std [Site: US, eBayUserID: u1, ID: 42]'.
                sql = "SELECT WLProfileID, eBayUserID, SiteID, ProfileID, GivenName, " +
                    "(GivenName + ' [Site: ' + SiteID + ', eBayUserID: ' + eBayUserID + ', ID: ' + CONVERT(NVARCHAR(50), WLProfileID) + ']') AS ProfileNameEx" ;
            }
            else
            {
                sql = "SELECT *";
            }
            // The subquery keeps only profiles whose eBayUserID appears in eBaySellerAccounts,
            // whatever other filters apply.
            sql += " FROM " + TableNamesEnum.eBayPaymentProfiles + " WHERE eBayUserID IN (SELECT UserID FROM eBaySellerAccounts) ";


            // Placeholders are numbered in the order filters are appended, and i names the next
            // one. With site and user given, they are @p1 and @p2 and i ends at 3.
            int i = 1;
            if (siteCode.HasValue)
            {               
                sql += " AND SiteID = @p" + (i++);
            }
            if (!string.IsNullOrWhiteSpace(eBayUserID))
            {
                sql += " AND eBayUserID = @p" + (i++);
            }

            if (!includeDeletedProfiles)
            {
                sql += " AND DeletedDate IS NULL";
            }

            sql += " ORDER BY GivenName";
            // After the decrement, i is the number of placeholders used, from 0 to 2. With none, a
            // null parameter array is passed.
            i--;
            DbParameter[] dbParaemeters = null;
            if (i > 0)
            {
                dbParaemeters = GetDbParameters(i);

                // Values must be bound in the same order the filters were appended, so the same
                // two conditions are checked again here.
                i = 0;
                if (siteCode.HasValue)
                {                    
                    // ToString on the nullable returns the enum name of its value, for example
                    // 'US'.
                    dbParaemeters[i++].Value = siteCode.ToString();
                }
                if (!string.IsNullOrWhiteSpace(eBayUserID))
                {
                    dbParaemeters[i++].Value = eBayUserID;
                }
            }

            DataTable dtData = this.ExecuteSelectSQL(sql, dbParaemeters, dbConnection, dbTransaction);
            return dtData;
        }

        /// <summary>
        /// Gets a payment profile via the paymentProfileID and siteCode
        /// </summary>
        /// <param name="siteCode"></param>
        /// <param name="paymentProfileID"></param>
        /// <returns></returns>
        public DataTable GetPaymentProfileByID(eBayAPIManager.ebaySvc.SiteCodeType siteCode, long paymentProfileID, string eBayUserID, System.Data.Common.DbConnection dbConnection = null, System.Data.Common.DbTransaction dbTransaction = null)
        {
            // Ignore is treated as US. Site, profile ID and eBay user must all match, and an empty
            // table is returned when none does. Unlike GetAllPaymentProfiles, deleted profiles are
            // not filtered out and no seller-account check applies.
            if (siteCode == eBayAPIManager.ebaySvc.SiteCodeType.Ignore)
            {
                siteCode = eBayAPIManager.ebaySvc.SiteCodeType.US;
            }

            string sql = "SELECT * FROM " + TableNamesEnum.eBayPaymentProfiles + " WHERE SiteID = @p1 AND ProfileID = @p2 AND eBayUserID = @p3";
            DbParameter[] dbParaemeters = GetDbParameters(3);
            dbParaemeters[0].Value = siteCode.ToString();
            dbParaemeters[1].Value = paymentProfileID;
            dbParaemeters[2].Value = eBayUserID;
            DataTable dtData = this.ExecuteSelectSQL(sql, dbParaemeters, dbConnection, dbTransaction);
            return dtData;
        }

        /// <summary>
        /// Gets a payment profiles via the saler profile wlid
        /// </summary>
        /// <param name="siteCode"></param>
        /// <param name="wlPaymentProfileID"></param>
        /// <returns></returns>
        public DataTable GetPaymentProfileByWLID(eBayAPIManager.ebaySvc.SiteCodeType siteCode, long wlPaymentProfileID, string eBayUserID, System.Data.Common.DbConnection dbConnection = null, System.Data.Common.DbTransaction dbTransaction = null)
        {
            // Same as the lookup by ProfileID, but matches WLProfileID, the value
            // GetAllPaymentProfiles shows as ID in ProfileNameEx.
            if (siteCode == eBayAPIManager.ebaySvc.SiteCodeType.Ignore)
            {
                siteCode = eBayAPIManager.ebaySvc.SiteCodeType.US;
            }

            string sql = "SELECT * FROM " + TableNamesEnum.eBayPaymentProfiles + " WHERE SiteID = @p1 AND WLProfileID = @p2 AND eBayUserID = @p3";
            DbParameter[] dbParaemeters = GetDbParameters(3);
            dbParaemeters[0].Value = siteCode.ToString();
            dbParaemeters[1].Value = wlPaymentProfileID;
            dbParaemeters[2].Value = eBayUserID;
            DataTable dtData = this.ExecuteSelectSQL(sql, dbParaemeters, dbConnection, dbTransaction);
            return dtData;
        }

        /// <summary>
        /// Gets a payment profiles via the saler profile name
        /// </summary>
        /// <param name="siteCode"></param>
        /// <param name="paymentProfileName"></param>
        /// <returns></returns>
        public DataTable GetPaymentProfileByName(eBayAPIManager.ebaySvc.SiteCodeType siteCode, string paymentProfileName, string eBayUserID, System.Data.Common.DbConnection dbConnection = null, System.Data.Common.DbTransaction dbTransaction = null)
        {
            // Ignore is treated as US, and ProfileName is matched by equality together with site
            // and user, so the result can hold any number of rows.
            if (siteCode == eBayAPIManager.ebaySvc.SiteCodeType.Ignore)
            {
                siteCode = eBayAPIManager.ebaySvc.SiteCodeType.US;
            }

            string sql = "SELECT * FROM " + TableNamesEnum.eBayPaymentProfiles + " WHERE SiteID = @p1 AND ProfileName = @p2 AND eBayUserID = @p3";
            DbParameter[] dbParaemeters = GetDbParameters(3);
            dbParaemeters[0].Value = siteCode.ToString();
            dbParaemeters[1].Value = paymentProfileName;
            dbParaemeters[2].Value = eBayUserID;
            DataTable dtData = this.ExecuteSelectSQL(sql, dbParaemeters, dbConnection, dbTransaction);
            return dtData;
        }
    }
}
