/*
 * Tracks client computer sessions in ClientComputerSessions and uses them to pick one session as
 * queue processor. A session counts as the current processor only while its IsQueueProcessor flag
 * is 'True' and its LastPingAt is within MAX_WAIT_FOR_PING_IN_MINS of now. UpdateMyPingTime keeps
 * that window open for a live session. IsInQueueProcessorRole reads the current holder and, if
 * there is none, may promote the caller and then check again. SaveComputerSession always clears
 * the flag, so any save, even a startup, gives up the role.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Net;


namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// This is an upsert keyed by SessionID. A new row also gets the local DNS host name and a
        /// UTC DateAdded, which are never changed on later saves.
        /// </summary>
        public void SaveComputerSession(string sessionID, bool isStartingUp, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string strSql = "SELECT * FROM " + TableNamesEnum.ClientComputerSessions.ToString() + " WHERE SessionID = @p1";

            System.Data.Common.DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = sessionID;

            DataTable dtClientComputerSessions = ExecuteSelectSQL(strSql, dbParameters, dbConnection, dbTransaction);

            DataRow drClientComputerSessions = null;
            bool addingRow = false;
            if (dtClientComputerSessions != null && dtClientComputerSessions.Rows.Count > 0)
            {
                drClientComputerSessions = dtClientComputerSessions.Rows[0];
            }
            else
            {
                drClientComputerSessions = dtClientComputerSessions.NewRow();
                addingRow = true;
            }

            if (addingRow)
            {
                drClientComputerSessions["SessionID"] = sessionID;
                drClientComputerSessions["ComputerName"] = Dns.GetHostName();
                drClientComputerSessions["DateAdded"] = DateTime.UtcNow;
            }

            // Startup sets a new login time and clears the logout time. Shutdown only sets the
            // logout time and keeps the last login.
            if (isStartingUp)
            {
                drClientComputerSessions["LastLoginAt"] = DateTime.UtcNow;
                drClientComputerSessions["LastLogoutAt"] = DBNull.Value;
            }
            else
            {
                drClientComputerSessions["LastLogoutAt"] = DateTime.UtcNow;
            }

            drClientComputerSessions["LastPingAt"] = DateTime.UtcNow;
            drClientComputerSessions["IsQueueProcessor"] = false;

            if (addingRow)
            {
                dtClientComputerSessions.Rows.Add(drClientComputerSessions);
            }

            SaveChanges(dtClientComputerSessions, TableNamesEnum.ClientComputerSessions.ToString(), dbConnection, dbTransaction, "");
        }

        /// <summary>
        /// The flag is stored as the text 'True' or 'False'. The first UPDATE clears every current
        /// holder, including a stale one whose ping has lapsed, so that at most this session is
        /// flagged afterwards.
        /// </summary>
        public bool PromoteMeAsQueueProcessor(string sessionID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            //Unflag any that are currently set
            string strSql = "UPDATE " + TableNamesEnum.ClientComputerSessions.ToString() + " SET IsQueueProcessor = 'False' WHERE IsQueueProcessor = 'True' ";
            this.ExecuteSQL(strSql, null, dbConnection, dbTransaction);

            strSql = "UPDATE " + TableNamesEnum.ClientComputerSessions.ToString() + " SET IsQueueProcessor = 'True' WHERE SessionID = @p1"; 
            System.Data.Common.DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = sessionID;
            // The result is true only when exactly one row has the given SessionID. An unknown
            // session returns false, but the flags of all other sessions have already been
            // cleared.
            return this.ExecuteSQL(strSql, dbParameters, dbConnection, dbTransaction) == 1;
        }

        public bool DemoteMeAsQueueProcessor(string sessionID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string strSql = "UPDATE " + TableNamesEnum.ClientComputerSessions.ToString() + " SET IsQueueProcessor = 'False' WHERE SessionID = @p1";
            System.Data.Common.DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = sessionID;
            return this.ExecuteSQL(strSql, dbParameters, dbConnection, dbTransaction) == 1;
        }

        public void UpdateMyPingTime(string sessionID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string strSql = "UPDATE " + TableNamesEnum.ClientComputerSessions.ToString() + " SET LastPingAt = @p1 WHERE SessionID = @p2";
            System.Data.Common.DbParameter[] dbParameters = GetDbParameters(2);
            dbParameters[0].Value = DateTime.UtcNow;
            dbParameters[1].Value = sessionID;
            this.ExecuteSQL(strSql, dbParameters, dbConnection, dbTransaction);
        }

        /// <summary>
        /// The recursive call passes false, so after a promotion the role is checked once more and
        /// no second promotion is attempted. For example, if no session is flagged and fresh,
        /// promotion succeeds and the recheck finds this session, so the result is true. If another
        /// live session holds the flag, the result is false and nothing changes.
        /// </summary>
        public bool IsInQueueProcessorRole(string sessionID, bool allowPromotionIfNeeded, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string currentSessionID = GetCurrentQueueProcessorSessionID(dbConnection, dbTransaction);
            if (string.IsNullOrWhiteSpace(currentSessionID))
            {
                if (allowPromotionIfNeeded && PromoteMeAsQueueProcessor(sessionID, dbConnection, dbTransaction))
                {
                    return IsInQueueProcessorRole(sessionID, false, dbConnection, dbTransaction);
                }
                return false;
            }
            else if (currentSessionID.Equals(sessionID))
            {
                return true;
            }
            return false;
        }

        private string GetCurrentQueueProcessorSessionID(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // A flagged session whose last ping is older than the cutoff is treated as absent,
            // which lets another session take over.
            string strSql = "SELECT SessionID FROM " + TableNamesEnum.ClientComputerSessions.ToString() + " WHERE IsQueueProcessor = 'True' AND LastPingAt >= @p1";
            System.Data.Common.DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = DateTime.UtcNow.AddMinutes(-MAX_WAIT_FOR_PING_IN_MINS);

            DataTable dtClientComputerSessions = ExecuteSelectSQL(strSql, dbParameters, dbConnection, dbTransaction);

            string sessionID = string.Empty;
            if (dtClientComputerSessions != null && dtClientComputerSessions.Rows.Count > 0)
            {
                // Only the first row is used if several sessions are flagged. A NULL SessionID
                // becomes null through the "as" cast, which the caller treats the same as no
                // processor.
                sessionID = dtClientComputerSessions.Rows[0]["SessionID"] as string;
            }
            return sessionID;
        }

        /// <summary>
        /// Uses the same fresh-flag rule as the session lookup but returns the host name instead.
        /// It returns an empty string when no live processor exists.
        /// </summary>
        public string GetCurrentQueueProcessorComputerName(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string strSql = "SELECT ComputerName FROM " + TableNamesEnum.ClientComputerSessions.ToString() + " WHERE IsQueueProcessor = 'True' AND LastPingAt >= @p1";
            System.Data.Common.DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = DateTime.UtcNow.AddMinutes(-MAX_WAIT_FOR_PING_IN_MINS);

            DataTable dtClientComputerSessions = ExecuteSelectSQL(strSql, dbParameters, dbConnection, dbTransaction);

            string computerName = string.Empty;
            if (dtClientComputerSessions != null && dtClientComputerSessions.Rows.Count > 0)
            {
                computerName = dtClientComputerSessions.Rows[0]["ComputerName"] as string;
            }
            return computerName;
        }
    }
}
