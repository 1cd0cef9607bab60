/*
 * Stores and hands out work items in the Queue table. InsertQueueEntry adds entries, optionally
 * skipping a request code that already has a system-created entry. GetNextQueueEntry claims the
 * highest-priority due Ready row, flipping it to InProgress in one transaction, and
 * UpdateQueueEntryStatusToCompleted closes it out later. Request code, priority, status,
 * completion status and site are kept as enum names in the row and parsed back by
 * CreateQueueEntryDO, which deletes rows whose request code no longer parses.
 * InsertSystemTasksInQueue seeds the recurring system tasks and, until a configured-on setting is
 * present, weekly backfill batches; UpdateInProgressQueueEntriesToReady hands every claimed entry
 * back to the queue.
 */
namespace Main.DatabaseManager
{
    using Common;
    using eBayAPIManager.ebaySvc;
    using Main.DataObject;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Net;
    using System.Reflection;

    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// Builds a new Ready row from qedo, saves it, and on success writes the generated EntryID
        /// back into qedo. When checkForExistingEntry finds a matching system entry it returns true
        /// without inserting anything, so true does not prove a row was added. It returns false
        /// when SaveChanges reports failure or an exception is handled.
        /// </summary>
        public bool InsertQueueEntry(QueueEntryDOType qedo, bool checkForExistingEntry = true,
            DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            if (checkForExistingEntry)
            {
                // Both checks count only rows with IsUserCreated 'False'. A one-time entry is
                // skipped if such a row of this request code exists in any status, Completed
                // included. A recurring entry is skipped only while one is not yet Completed. For
                // example, a Completed RefreshOrders row blocks nothing, but a Completed
                // ImportListingsForTheWeek row blocks another one-time entry of that code.
                if (qedo.IsOneTimeOnly)
                {
                    if (DoesSystemEntryExist(qedo.RequestCode))
                        return true;
                }
                else
                {
                    if (DoesActiveSystemEntryExist(qedo.RequestCode))
                        return true;
                }
            }

            string methodName = MethodBase.GetCurrentMethod().Name;
            int callID = StopWatchType.Start();

            try
            {
                // The query is run only to get a DataTable that has the Queue columns, so NewRow
                // can build a row with every field addressable by name.
                string sqlText = $"SELECT * FROM {TableNamesEnum.Queue} WHERE EntryID = 0";
                DataTable dtQueue = ExecuteSelectSQL(sqlText, null, dbConnection, dbTransaction);

                DataRow drQueue = dtQueue.NewRow();
                // Enum values are stored by name. CreateQueueEntryDO turns them back with
                // Enum.Parse, so a stored name must still match a member of its enum.
                drQueue["RequestCode"] = qedo.RequestCode.ToString();
                drQueue["Priority"] = qedo.Priority.ToString();
                // Times are UTC throughout. GetNextQueueEntry compares ScheduledTime with
                // DateTime.UtcNow, so a caller-supplied ScheduledTime must be UTC as well.
                drQueue["CreationTime"] = DateTime.UtcNow;
                drQueue["IsOneTimeOnly"] = qedo.IsOneTimeOnly;
                // Status and completion fields are reset here whatever qedo holds. An entry always
                // starts Ready, and only the status update methods below move it on.
                drQueue["CurrentStatus"] = CurrentStatusCodeType.Ready.ToString();
                drQueue["CompletionStatus"] = DBNull.Value;
                drQueue["CompletionMessage"] = DBNull.Value;
                // When no ScheduledTime is given the column is left at the new row's default.
                // GetNextQueueEntry treats a NULL ScheduledTime as due at once.
                if (qedo.ScheduledTime.HasValue)
                    drQueue["ScheduledTime"] = qedo.ScheduledTime;
                drQueue["StartTime"] = DBNull.Value;
                drQueue["EndTime"] = DBNull.Value;
                drQueue["IsUserCreated"] = qedo.IsUserCreated;
                drQueue["ClientComputerName"] = qedo.ClientComputerName;
                drQueue["ServerComputerName"] = DBNull.Value;
                drQueue["RetryCount"] = qedo.RetryCount;

                // Optional keys are written only when present. Empty or whitespace-only strings
                // count as absent, and SiteID is stored by its enum name.
                if (qedo.SiteID.HasValue)
                    drQueue["SiteID"] = qedo.SiteID.ToString();
                if (!string.IsNullOrWhiteSpace(qedo.eBayUserID))
                    drQueue["eBayUserID"] = qedo.eBayUserID;
                if (!string.IsNullOrWhiteSpace(qedo.CategoryID))
                    drQueue["CategoryID"] = qedo.CategoryID;
                if (!string.IsNullOrWhiteSpace(qedo.eBayItemID))
                    drQueue["eBayItemID"] = qedo.eBayItemID;
                if (!string.IsNullOrWhiteSpace(qedo.TransactionID))
                    drQueue["TransactionID"] = qedo.TransactionID;
                if (!string.IsNullOrWhiteSpace(qedo.OrderLineItemID))
                    drQueue["OrderLineItemID"] = qedo.OrderLineItemID;
                if (!string.IsNullOrWhiteSpace(qedo.OrderID))
                    drQueue["OrderID"] = qedo.OrderID;
                if (qedo.ItemID.HasValue)
                    drQueue["ItemID"] = qedo.ItemID;
                if (qedo.RuleID.HasValue)
                    drQueue["RuleID"] = qedo.RuleID;
                if (qedo.ProductID.HasValue)
                    drQueue["ProductID"] = qedo.ProductID;
                if (qedo.StartDate_01.HasValue)
                    drQueue["StartDate_01"] = qedo.StartDate_01.Value;
                if (qedo.EndDate_01.HasValue)
                    drQueue["EndDate_01"] = qedo.EndDate_01.Value;
                if (qedo.StartDate_02.HasValue)
                    drQueue["StartDate_02"] = qedo.StartDate_02.Value;
                if (qedo.EndDate_02.HasValue)
                    drQueue["EndDate_02"] = qedo.EndDate_02.Value;

                dtQueue.Rows.Add(drQueue);

                // EntryID is passed as the key column, and the generated value is then read back
                // from the same DataRow. That read depends on SaveChanges filling the value into
                // the row.
                bool changesSaved = SaveChanges(dtQueue, TableNamesEnum.Queue.ToString(), dbConnection, dbTransaction, "EntryID");
                if (changesSaved)
                    qedo.EntryID = Convert.ToInt64(drQueue["EntryID"]);

                return changesSaved;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                TimeSpan duration = StopWatchType.Stop(callID);
            }

            // Reached only when an exception was passed to HandleException and control came back
            // here.
            return false;
        }

        /// <summary>
        /// Claims one due entry and returns it, or returns null in these cases: nothing is due, no
        /// connection is available, the row could not be turned into an object, or the claiming
        /// update changed no row. The select and the claim share one transaction. Only a Ready row
        /// can be claimed, so a row whose status has moved on is not handed out twice.
        /// </summary>
        public QueueEntryDOType GetNextQueueEntry()
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            int callID = StopWatchType.Start();
            DbConnection connection = null;
            DbTransaction transaction = null;
            QueueEntryDOType queueEntryDO = null;

            try
            {
                // An entry is due when it is Ready and its ScheduledTime is NULL or not later than
                // now in UTC. Equal priorities fall back to the lowest EntryId, so they run in
                // insertion order.
                string sqlText = $"SELECT TOP 1 * FROM {TableNamesEnum.Queue} WHERE CurrentStatus = @p1 AND (ScheduledTime IS NULL OR ScheduledTime <= @p2) ORDER BY Priority Desc, EntryId";
                DbParameter[] parameters = GetDbParameters(2);
                parameters[0].Value = CurrentStatusCodeType.Ready.ToString();
                parameters[1].Value = DateTime.UtcNow;
                parameters[0].DbType = DbType.String;
                parameters[1].DbType = DbType.DateTime;
                connection = GetConnection();
                if (connection == null)
                    return null;
                if (connection.State != ConnectionState.Open)
                    connection.Open();
                // The read and the status change are committed together, so a failure between them
                // rolls back the claim.
                transaction = connection.BeginTransaction();

                DataTable dtQueue = ExecuteSelectSQL(sqlText, parameters, connection, transaction);

                if (dtQueue != null && dtQueue.Rows.Count > 0)
                {
                    // CreateQueueEntryDO reads the row again by ID on its own connection, not on
                    // this transaction. It may delete the row and return null when the stored
                    // request code is unknown.
                    queueEntryDO = CreateQueueEntryDO(dtQueue.Rows[0]);
                    if (queueEntryDO != null)
                    {
                        // The update matches only while the row is still Ready. If another caller
                        // claimed it first, zero rows change and null is returned.
                        if (!UpdateQueueEntryStatusToInProgress(queueEntryDO, connection, transaction))
                            queueEntryDO = null;
                    }
                }

                // Commit runs even when nothing was claimed, which ends the transaction in every
                // non-failing path.
                transaction.Commit();

                // Note: We ignore all possible exceptions beause we already have a valid entry to return here.
                //       If there is an exception in the code below then it means something is wrong but since we are
                //       able to retrieve the information below previously, we can just ignore the exception completely.
                if (queueEntryDO != null)
                {
                    // Reloads the entry so the returned object carries the InProgress status,
                    // StartTime and ServerComputerName that the claim just wrote.
                    try { SelectQueueEntryById(queueEntryDO, connection, transaction); }
                    catch (Exception ex) { }
                }
            }
            catch (Exception ex)
            {
                // Rolls back a claim that was made before the failure, so the row stays Ready.
                if (transaction != null)
                    transaction.Rollback();
                HandleException(ex);
            }
            finally
            {
                // Runs on every exit, including the early null return when no connection was
                // obtained.
                if (connection != null && connection.State == ConnectionState.Open)
                    connection.Close();
                TimeSpan duration = StopWatchType.Stop(callID);
            }

            return queueEntryDO;
        }

        /// <summary>
        /// Reads every column of one entry on the default connection. A table with no rows means
        /// the ID does not exist.
        /// </summary>
        public DataTable GetQueueEntryByID(long entryID)
        {
            string sqlText = $"SELECT * FROM {TableNamesEnum.Queue} WHERE EntryID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = entryID;

            return ExecuteSelectSQL(sqlText, parameters);
        }

        /// <summary>
        /// Only EntryID is taken from tmpdrQueue. The current row is fetched again from the
        /// database, so the other values in the passed row are ignored. CreateDO fills the plain
        /// fields, and the enum columns stored as names are then parsed one by one. Returns null
        /// when the row is gone or its request code is unknown.
        /// </summary>
        public QueueEntryDOType CreateQueueEntryDO(DataRow tmpdrQueue)
        {
            long queueEntryID = Convert.ToInt64(tmpdrQueue["EntryID"]);
            DataTable dtQueueEntry = GetQueueEntryByID(queueEntryID);
            if (dtQueueEntry == null || dtQueueEntry.Rows.Count == 0) return null;

            DataRow drQueue = dtQueueEntry.Rows[0];

            QueueEntryDOType queueEntryDO = CreateDO<QueueEntryDOType>(drQueue);

            // An unknown request code deletes the row for good instead of leaving it Ready. For
            // example, a row whose code is no longer in RequestCodeType disappears the first time
            // GetNextQueueEntry selects it.
            if (!Enum.IsDefined(typeof(RequestCodeType), Convert.ToString(drQueue["RequestCode"])))
            {
                DeleteQueueEntryByID(queueEntryID);
                return null;
            }

            queueEntryDO.RequestCode = (RequestCodeType)Enum.Parse(typeof(RequestCodeType), Convert.ToString(drQueue["RequestCode"]));
            // Priority and CurrentStatus are parsed without an IsDefined check, so an unknown name
            // raises an exception to the caller.
            queueEntryDO.Priority = (PriorityCodeType)Enum.Parse(typeof(PriorityCodeType), Convert.ToString(drQueue["Priority"]));
            queueEntryDO.CurrentStatus = (CurrentStatusCodeType)Enum.Parse(typeof(CurrentStatusCodeType), Convert.ToString(drQueue["CurrentStatus"]));

            // NULL CompletionStatus and SiteID columns become null on the object instead of a
            // default enum value.
            if (drQueue["CompletionStatus"] != DBNull.Value)
                queueEntryDO.CompletionStatus = (CompletionStatusCodeType)Enum.Parse(typeof(CompletionStatusCodeType), Convert.ToString(drQueue["CompletionStatus"]));
            else
                queueEntryDO.CompletionStatus = null;

            if (drQueue["SiteID"] != DBNull.Value)
                queueEntryDO.SiteID = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), Convert.ToString(drQueue["SiteID"]));
            else
                queueEntryDO.SiteID = null;

            return queueEntryDO;
        }

        /// <summary>
        /// Runs on its own default connection with no transaction, so the delete stands even if a
        /// caller's transaction later rolls back.
        /// </summary>
        private void DeleteQueueEntryByID(long entryID)
        {
            string sqlText = $"DELETE FROM {TableNamesEnum.Queue} WHERE EntryID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = entryID;

            this.ExecuteSQL(sqlText, parameters, null, null);
        }

        /// <summary>
        /// Reloads queueEntryDO in place through CopyFrom, keeping the caller's reference. Returns
        /// true whenever no exception occurs, including when no row matches and the object is left
        /// as it was.
        /// </summary>
        public bool SelectQueueEntryById(QueueEntryDOType queueEntryDO, DbConnection dbConnection, DbTransaction dbTransaction = null)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            int callID = StopWatchType.Start();
            bool result = false;

            try
            {
                string sqlText = $"SELECT * FROM {TableNamesEnum.Queue} WHERE EntryId = @p1";
                DbParameter[] parameters = GetDbParameters(1);
                parameters[0].Value = queueEntryDO.EntryID;

                DataTable dtQueue = ExecuteSelectSQL(sqlText, parameters, dbConnection, dbTransaction);
                if (dtQueue != null && dtQueue.Rows.Count > 0)
                {
                    QueueEntryDOType newQedo = CreateQueueEntryDO(dtQueue.Rows[0]);
                    queueEntryDO.CopyFrom(newQedo);
                }

                result = true;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                TimeSpan duration = StopWatchType.Stop(callID);
            }

            return result;
        }


        /// <summary>
        /// Counts system-created rows (IsUserCreated 'False') of this request code in any status.
        /// If an exception is handled, the result is false, which lets InsertQueueEntry go ahead
        /// and insert.
        /// </summary>
        public bool DoesSystemEntryExist(RequestCodeType requestType)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            int callID = StopWatchType.Start();

            bool result = false;

            DbConnection conn = null;
            DbTransaction transaction = null;
            try
            {
                // COUNT(*) always yields one row, so a request code with no entries reads as 0,
                // not as an empty result.
                string sqlText = $"SELECT COALESCE(COUNT(*),0)  FROM {TableNamesEnum.Queue} WHERE RequestCode = @p1 AND IsUserCreated = 'False'";

                // Opens its own connection and closes it in finally. The transaction stays null,
                // so the count runs outside any caller's transaction.
                conn = GetConnection();
                if (conn.State != ConnectionState.Open) conn.Open();

                DbParameter[] parameters = GetDbParameters(1);
                parameters[0].Value = requestType.ToString();

                DataTable dtResultRows = ExecuteSelectSQL(sqlText, parameters, conn, transaction);

                if (dtResultRows != null && dtResultRows.Rows.Count > 0)
                {
                    result = Convert.ToInt64(dtResultRows.Rows[0][0]) > 0;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                if (conn != null && conn.State == ConnectionState.Open) conn.Close();
                TimeSpan duration = StopWatchType.Stop(callID);
            }

            return result;
        }

        /// <summary>
        /// Same count as DoesSystemEntryExist but leaves out Completed rows, so Ready and
        /// InProgress entries both count as active.
        /// </summary>
        public bool DoesActiveSystemEntryExist(RequestCodeType requestType)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            int callID = StopWatchType.Start();

            bool result = false;

            DbConnection conn = null;
            DbTransaction transaction = null;
            try
            {
                string sqlText = $"SELECT COALESCE(COUNT(*),0)  FROM {TableNamesEnum.Queue} WHERE RequestCode = @p1 AND CurrentStatus != @p2 AND IsUserCreated = 'False'";

                conn = GetConnection();
                if (conn.State != ConnectionState.Open) conn.Open();

                DbParameter[] parameters = GetDbParameters(2);
                parameters[0].Value = requestType.ToString();
                parameters[1].Value = CurrentStatusCodeType.Completed.ToString();

                DataTable dtResultRows = ExecuteSelectSQL(sqlText, parameters, conn, transaction);

                if (dtResultRows != null && dtResultRows.Rows.Count > 0)
                {
                    result = Convert.ToInt64(dtResultRows.Rows[0][0]) > 0;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                if (conn != null && conn.State == ConnectionState.Open) conn.Close();
                TimeSpan duration = StopWatchType.Stop(callID);
            }

            return result;
        }

        /// <summary>
        /// Claims an entry by setting it InProgress with a UTC StartTime and this machine's host
        /// name. The update runs only when the row is still Ready, and the method returns true only
        /// when a row actually changed.
        /// </summary>
        private bool UpdateQueueEntryStatusToInProgress(QueueEntryDOType queueEntryDO, DbConnection conn, DbTransaction transaction)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            int callID = StopWatchType.Start();
            bool result = false;

            try
            {
                string sqlText = $"UPDATE {TableNamesEnum.Queue} SET CurrentStatus = @p1, StartTime = @p2, ServerComputerName = @p3 WHERE CurrentStatus = @p4 AND EntryId = @p5";
                DbParameter[] parameters = GetDbParameters(5);
                parameters[0].Value = CurrentStatusCodeType.InProgress.ToString();
                parameters[1].Value = DateTime.UtcNow;
                parameters[2].Value = Dns.GetHostName();
                parameters[3].Value = CurrentStatusCodeType.Ready.ToString();
                parameters[4].Value = queueEntryDO.EntryID;
                parameters[0].DbType = DbType.String;
                parameters[1].DbType = DbType.DateTime;
                parameters[2].DbType = DbType.String;
                parameters[3].DbType = DbType.String;
                parameters[4].DbType = DbType.Int64;

                if (ExecuteSQL(sqlText, parameters, conn, transaction) > 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                TimeSpan duration = StopWatchType.Stop(callID);
            }

            return result;
        }

        /// <summary>
        /// Marks an entry Completed with a UTC EndTime, its completion status and its message,
        /// whatever its current status is. A null CompletionStatus is written as an empty string,
        /// because Nullable ToString returns an empty string when there is no value.
        /// </summary>
        public bool UpdateQueueEntryStatusToCompleted(QueueEntryDOType queueEntryDO,
            DbConnection conn = null, DbTransaction transaction = null)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            int callID = StopWatchType.Start();
            bool result = false;

            try
            {
                string sqlText = $"UPDATE {TableNamesEnum.Queue} SET CurrentStatus = @p1, EndTime = @p2, CompletionStatus = @p3, CompletionMessage = @p4 WHERE EntryId = @p5";
                DbParameter[] parameters = GetDbParameters(5);
                parameters[0].Value = CurrentStatusCodeType.Completed.ToString();
                parameters[1].Value = DateTime.UtcNow;
                parameters[2].Value = queueEntryDO.CompletionStatus.ToString();
                // Blank or whitespace-only messages are stored as NULL.
                parameters[3].Value = !string.IsNullOrWhiteSpace(queueEntryDO.CompletionMessage) ? queueEntryDO.CompletionMessage : (object)DBNull.Value;
                parameters[4].Value = queueEntryDO.EntryID;
                parameters[0].DbType = DbType.String;
                parameters[1].DbType = DbType.DateTime;
                parameters[2].DbType = DbType.String;
                parameters[3].DbType = DbType.String;
                parameters[4].DbType = DbType.Int64;

                if (ExecuteSQL(sqlText, parameters, conn, transaction) > 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                TimeSpan duration = StopWatchType.Stop(callID);
            }

            return result;
        }

        /// <summary>
        /// Overwrites the first date range and eBay user of an existing entry, on the default
        /// connection. Exceptions go to LogManager instead of HandleException, and the method then
        /// returns false.
        /// </summary>
        internal bool UpdateQueueEntryStartAndEndDatesAndeBayUserID(QueueEntryDOType qedo)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            int callID = StopWatchType.Start();
            bool result = false;

            try
            {
                string sqlText = $"UPDATE {TableNamesEnum.Queue} SET StartDate_01 = @p1, EndDate_01 = @p2, eBayUserID = @p3 WHERE EntryId = @p4";
                DbParameter[] parameters = GetDbParameters(4);
                // A missing StartDate_01 is written as NULL.
                if (qedo.StartDate_01.HasValue)
                    parameters[0].Value = qedo.StartDate_01.Value;
                else
                    parameters[0].Value = DBNull.Value;
                parameters[1].Value = qedo.EndDate_01;
                parameters[2].Value = qedo.eBayUserID;
                parameters[3].Value = qedo.EntryID;
                parameters[0].DbType = DbType.DateTime;
                parameters[1].DbType = DbType.DateTime;
                parameters[2].DbType = DbType.String;
                parameters[3].DbType = DbType.Int64;

                if (ExecuteSQL(sqlText, parameters) > 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                TimeSpan duration = StopWatchType.Stop(callID);
            }

            return result;
        }


        /// <summary>
        /// Puts every InProgress entry back to Ready, whichever server claimed it, and leaves
        /// StartTime and ServerComputerName as they were. Returns true only when at least one row
        /// changed.
        /// </summary>
        public bool UpdateInProgressQueueEntriesToReady(DbConnection conn = null, DbTransaction transaction = null)
        {
            string methodName = MethodBase.GetCurrentMethod().Name;
            int callID = StopWatchType.Start();
            bool result = false;

            try
            {
                string sqlText = $"UPDATE {TableNamesEnum.Queue} SET CurrentStatus = @p1 WHERE CurrentStatus = @p2";
                DbParameter[] parameters = GetDbParameters(2);
                parameters[0].Value = CurrentStatusCodeType.Ready.ToString();
                parameters[1].Value = CurrentStatusCodeType.InProgress.ToString();

                if (ExecuteSQL(sqlText, parameters, conn, transaction) > 0)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                TimeSpan duration = StopWatchType.Stop(callID);
            }

            return result;
        }


        /// <summary>
        /// For each recurring system task, adds a Low-priority entry due one minute from now unless
        /// a non-Completed system entry of that code exists. Repeated calls therefore add nothing
        /// while these entries are pending. InsertQueueEntry runs the same active check again,
        /// because these entries are not one-time.
        /// </summary>
        public void InsertSystemTasksInQueue()
        {
            QueueEntryDOType qedo;

            // All these entries share Low priority and become due about the same time, so
            // GetNextQueueEntry runs them in the order they are inserted here.
            if (!DoesActiveSystemEntryExist(RequestCodeType.GetUserPreferences))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.GetUserPreferences;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }

            if (!DoesActiveSystemEntryExist(RequestCodeType.GetSellerProfiles))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.GetSellerProfiles;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }

            if (!DoesActiveSystemEntryExist(RequestCodeType.RefreshStore))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.RefreshStore;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }

            if (!DoesActiveSystemEntryExist(RequestCodeType.RefreshPromotionalSaleDetails))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.RefreshPromotionalSaleDetails;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }

            if (!DoesActiveSystemEntryExist(RequestCodeType.RefresheBayDetails))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.RefresheBayDetails;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }

            if (!DoesActiveSystemEntryExist(RequestCodeType.RefreshCategories))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.RefreshCategories;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }

            if (!DoesActiveSystemEntryExist(RequestCodeType.RefreshCategorySpecifics))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.RefreshCategorySpecifics;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }

            if (!DoesActiveSystemEntryExist(RequestCodeType.RefreshDescriptionTemplates))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.RefreshDescriptionTemplates;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }

            if (!DoesActiveSystemEntryExist(RequestCodeType.RefreshCompatibilitiesSearchNamesAndValues))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.RefreshCompatibilitiesSearchNamesAndValues;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }

            if (!DoesActiveSystemEntryExist(RequestCodeType.RefreshCharities))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.RefreshCharities;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }

            // The two weekly backfills are created only while the SystemSuccessfullyConfiguredOn
            // setting is blank. They are also skipped if any system entry of that code ever
            // existed, Completed ones included, so each backfill is queued once.
            string strSettingSystemSuccessfullyConfiguredOn = GetSettingValue(SettingNameEnum.SystemSuccessfullyConfiguredOn);
            if (string.IsNullOrWhiteSpace(strSettingSystemSuccessfullyConfiguredOn))
            {
                if (!DoesSystemEntryExist(RequestCodeType.ImportListingsForTheWeek))
                    InsertImportListingsWeeklyQueueEntries();
            }

            if (!DoesActiveSystemEntryExist(RequestCodeType.RefreshOrders))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.RefreshOrders;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }

            if (!DoesActiveSystemEntryExist(RequestCodeType.RefreshFeedbackReceived))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.RefreshFeedbackReceived;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }

            if (string.IsNullOrWhiteSpace(strSettingSystemSuccessfullyConfiguredOn))
            {
                if (!DoesSystemEntryExist(RequestCodeType.RefreshFeesForTheWeek))
                    InsertRefreshFeesWeeklyQueueEntries();
            }

            if (!DoesActiveSystemEntryExist(RequestCodeType.BackupDatabase))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.BackupDatabase;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }

            if (!DoesActiveSystemEntryExist(RequestCodeType.ExecuteAutomationRules))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.ExecuteAutomationRules;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }

            if (!DoesActiveSystemEntryExist(RequestCodeType.ClearOldMessages))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.ClearOldMessages;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }

            if (!DoesActiveSystemEntryExist(RequestCodeType.RefreshListings))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.RefreshListings;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }

            if (!DoesActiveSystemEntryExist(RequestCodeType.RefreshFees))
            {
                qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.RefreshFees;
                qedo.Priority = PriorityCodeType.Low;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                InsertQueueEntry(qedo);
            }
        }

        /// <summary>
        /// Splits the span from now to MAX_DAYS_FOR_DURATION days ahead into back-to-back seven-day
        /// windows and adds one one-time entry per window. The last window can run past the end
        /// date. If MAX_DAYS_FOR_DURATION were 30, windows would start at days 0, 7, 14, 21 and 28,
        /// giving five entries, and the last would end at day 35.
        /// </summary>
        private void InsertImportListingsWeeklyQueueEntries()
        {
            DateTime dtEndDate = DateTime.UtcNow.AddDays(MAX_DAYS_FOR_DURATION);
            DateTime dtStartDate = DateTime.UtcNow;
            while (dtStartDate < dtEndDate)
            {
                QueueEntryDOType qedo = new QueueEntryDOType();
                qedo.RequestCode = RequestCodeType.ImportListingsForTheWeek;
                qedo.Priority = PriorityCodeType.Low;
                qedo.IsOneTimeOnly = true;
                qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);
                qedo.StartDate_01 = dtStartDate;
                qedo.EndDate_01 = dtStartDate.AddDays(7);

                // The existence check is turned off here. Because the entry is one-time,
                // DoesSystemEntryExist would find the first window's row and block every later
                // window.
                this.InsertQueueEntry(qedo, false);

                // The next window starts exactly where this one ended, so neighbouring windows
                // share a boundary instant.
                dtStartDate = qedo.EndDate_01.Value;
            }
        }

        /// <summary>
        /// Walks back 120 days from now in seven-day windows, newest first, adding one one-time
        /// RefreshFeesForTheWeek entry per window for eBayUserID "All". The oldest window is cut
        /// off so it starts exactly at the 120-day limit.
        /// </summary>
        private void InsertRefreshFeesWeeklyQueueEntries()
        {
            DateTime dtUtcNow = DateTime.UtcNow;

            try
            {
                DateTime dtEndDate = dtUtcNow.AddDays(-120);

                DataTable dtSellerAcounts = GetAllSellerAccounts(false);

                DateTime dtInputEndDate = dtUtcNow;
                while (dtInputEndDate > dtEndDate)
                {
                    QueueEntryDOType qedo = new QueueEntryDOType();
                    qedo.RequestCode = RequestCodeType.RefreshFeesForTheWeek;
                    qedo.Priority = PriorityCodeType.Low;
                    qedo.IsOneTimeOnly = true;
                    qedo.ScheduledTime = DateTime.UtcNow.AddMinutes(1);

                    qedo.eBayUserID = "All";

                    qedo.EndDate_01 = dtInputEndDate;

                    // For example, window k ends at now minus 7k days minus k ms. The seventeenth
                    // window starts at now minus 119 days minus 16 ms. The eighteenth window then
                    // starts at the limit, because a full week would cross it, and covers about
                    // one day. After it the loop stops, giving eighteen entries.
                    if (dtInputEndDate.AddDays(-7) < dtEndDate)
                        qedo.StartDate_01 = dtEndDate;
                    else
                        qedo.StartDate_01 = dtInputEndDate.AddDays(-7);

                    // The check is turned off for the same reason as in the listings import: the
                    // first one-time entry would block the rest.
                    this.InsertQueueEntry(qedo, false);

                    // The next window ends 1 ms before this one starts, so the fee windows do not
                    // overlap, unlike the shared boundaries of the listings windows.
                    dtInputEndDate = qedo.StartDate_01.Value.AddMilliseconds(-1);
                }
            }
            finally
            {
            }
        }
    }
}
