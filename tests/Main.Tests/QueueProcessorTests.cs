/*
 * Runs QueueProcessor against InMemoryDatabaseManager, a BaseSQLServerDatabaseManagerType whose
 * connections, commands and adapters answer SQL from DataTables held in a DataSet. A command's
 * ExecuteDbDataReader goes to Select and its ExecuteNonQuery goes to Update, and each turns the
 * @pN parameters into literals in a DataTable filter. The adapter's Update writes rows back by
 * matching their first column. The tests add Ready queue entries, run a pass, and read the
 * resulting statuses straight from the rows they added. The switch test compares the session
 * tables of the DataSet that was left with those of the new one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Main.DatabaseManager;
using Main.ViewModel;
using Xunit;

namespace Main.Tests
{
    /// <summary>
    /// The queue processor takes the ready entries through the database manager's own queue calls
    /// (GetNextQueueEntry, UpdateQueueEntryStatusToCompleted, UpdateInProgressQueueEntriesToReady),
    /// here run against a Queue table held in memory.
    /// </summary>
    public class QueueProcessorTests
    {
        [Fact]
        public void AReadyEntryIsTakenRunThroughItsRequestCodeAndMarkedCompleted()
        {
            InMemoryDatabaseManager db = new InMemoryDatabaseManager();
            DataRow entry = db.AddReadyEntry("BackupDatabase");

            // ProcessReadyEntries returns the number of entries completed in the pass; the
            // BackupDatabase request code ends in the BackupDatabase override below, as the
            // BackupsRequested count confirms.
            int nbrCompleted = new QueueProcessor(db, null, null).ProcessReadyEntries();

            Assert.Equal(1, nbrCompleted);
            Assert.Equal(1, db.BackupsRequested);
            Assert.Equal("Completed", entry["CurrentStatus"]);
            Assert.Equal("Success", entry["CompletionStatus"]);
            // The message carries the path given back through actualBackupFileFullPath, which is
            // BACKUP_FILE.
            Assert.Equal("Database backed up to " + InMemoryDatabaseManager.BACKUP_FILE, entry["CompletionMessage"]);
            // These are read from the same DataRow object that was added, because the adapter
            // overwrites a stored row in place when its EntryID matches.
            Assert.NotEqual(DBNull.Value, entry["EndTime"]);
        }

        [Fact]
        public void AFailedEntryIsPutBackToReadyOnceThePassHasRunTheOthers()
        {
            InMemoryDatabaseManager db = new InMemoryDatabaseManager();
            // With FailingBackups = 1, only the first call reports "disk full" (BackupsRequested 1
            // <= 1); the second call has 2 > 1 and succeeds.
            db.FailingBackups = 1;
            DataRow failing = db.AddReadyEntry("BackupDatabase");
            DataRow next = db.AddReadyEntry("BackupDatabase");

            int nbrCompleted = new QueueProcessor(db, null, null).ProcessReadyEntries();

            // The failed entry was not taken again in the same pass.
            Assert.Equal(1, nbrCompleted);
            // Two backups ran, one for each entry, but only the second entry counts as completed;
            // the failed entry is back to Ready with its CompletionStatus still empty.
            Assert.Equal(2, db.BackupsRequested);
            Assert.Equal("Ready", failing["CurrentStatus"]);
            Assert.Equal(DBNull.Value, failing["CompletionStatus"]);
            Assert.Equal("Completed", next["CurrentStatus"]);
        }

        [Fact]
        public void SwitchDatabaseLogsTheSessionOutOfTheDatabaseLeftAndSavesItInTheNewOne()
        {
            InMemoryDatabaseManager db = new InMemoryDatabaseManager();
            // Keeps the DataSet from before the switch; SwitchDatabase replaces Tables with an
            // empty clone, so databaseLeft goes on holding the old rows.
            DataSet databaseLeft = db.Tables;

            // The delegate handed to QueueProcessor.SwitchDatabase performs the actual switch on
            // the manager.
            new QueueProcessor(db, null, null).SwitchDatabase(() => db.SwitchDatabase("New"));

            // PromoteMeAsQueueProcessor finds the session in the new database.
            DataRow sessionLeft = databaseLeft.Tables["ClientComputerSessions"].Rows[0];
            // Rows[0] exists in the new database only because the processor saved a session there,
            // since the clone started with no rows.
            DataRow session = db.Tables.Tables["ClientComputerSessions"].Rows[0];
            // The session keeps the same SessionID in both databases: the one left is given a
            // LastLogoutAt, and the copy in the new database has none.
            Assert.Equal(sessionLeft["SessionID"], session["SessionID"]);
            Assert.NotEqual(DBNull.Value, sessionLeft["LastLogoutAt"]);
            Assert.Equal(DBNull.Value, session["LastLogoutAt"]);
        }

        /// <summary>
        /// The database manager with its SQL answered by the tables of a DataSet: SELECT [TOP n] *,
        /// UPDATE ... SET ... WHERE, the WHERE and ORDER BY read as DataTable filters; saved rows
        /// replace those of the same first column. Another database has the same tables, empty.
        /// Backups are counted; the first FailingBackups of them fail.
        /// </summary>
        internal class InMemoryDatabaseManager : BaseSQLServerDatabaseManagerType
        {
            /// <summary>
            /// The path the BackupDatabase override returns, which the completion-message assertion
            /// expects.
            /// </summary>
            internal const string BACKUP_FILE = "backup.bak";
            /// <summary>
            /// Holds every table the manager serves; SwitchDatabase replaces the whole DataSet, so
            /// code holding the old reference keeps seeing the old rows.
            /// </summary>
            internal DataSet Tables = new DataSet();
            /// <summary>
            /// Incremented by every BackupDatabase call, whether it fails or not.
            /// </summary>
            internal int BackupsRequested;
            /// <summary>
            /// Calls numbered 1 through FailingBackups fail; the default 0 makes none of them fail.
            /// </summary>
            internal int FailingBackups;

            internal InMemoryDatabaseManager()
            {
                // EntryID counts up from 1, so each added entry gets its own first-column value,
                // the key the adapter uses to find the stored row.
                DataTable queue = Tables.Tables.Add("Queue");
                DataColumn entryID = queue.Columns.Add("EntryID", typeof(long));
                entryID.AutoIncrement = true;
                entryID.AutoIncrementSeed = 1;
                foreach (string name in new[] { "RequestCode", "Priority", "CurrentStatus", "CompletionStatus", "CompletionMessage",
                    "ClientComputerName", "ServerComputerName", "SiteID", "eBayUserID", "CategoryID", "eBayItemID", "OrderLineItemID" })
                {
                    queue.Columns.Add(name, typeof(string));
                }
                foreach (string name in new[] { "CreationTime", "ScheduledTime", "StartTime", "EndTime", "StartDate_01", "EndDate_01" })
                {
                    queue.Columns.Add(name, typeof(DateTime));
                }
                queue.Columns.Add("IsOneTimeOnly", typeof(bool));
                queue.Columns.Add("IsUserCreated", typeof(bool));
                queue.Columns.Add("RetryCount", typeof(int));
                // SessionID is the first column, so the adapter matches saved sessions by it.
                DataTable sessions = Tables.Tables.Add("ClientComputerSessions");
                sessions.Columns.Add("SessionID", typeof(string));
                sessions.Columns.Add("ComputerName", typeof(string));
                foreach (string name in new[] { "DateAdded", "LastLoginAt", "LastLogoutAt", "LastPingAt" })
                {
                    sessions.Columns.Add(name, typeof(DateTime));
                }
                sessions.Columns.Add("IsQueueProcessor", typeof(bool));
            }

            /// <summary>
            /// Adds a Ready, low-priority queue row and returns the row itself, so that a test can
            /// read the processor's later updates from it.
            /// </summary>
            internal DataRow AddReadyEntry(string requestCode)
            {
                DataTable queue = Tables.Tables["Queue"];
                DataRow row = queue.NewRow();
                row["RequestCode"] = requestCode;
                row["Priority"] = "Low";
                row["CurrentStatus"] = "Ready";
                row["CreationTime"] = DateTime.UtcNow;
                // One-time: a recurring task's next run is read from the settings, whose response
                // type needs WPF.
                row["IsOneTimeOnly"] = true;
                row["IsUserCreated"] = false;
                row["RetryCount"] = 0;
                queue.Rows.Add(row);
                return row;
            }

            /// <summary>
            /// Counts the call and reports failure through a non-empty errorMessage for the first
            /// FailingBackups calls; an empty message is a success.
            /// </summary>
            public override void BackupDatabase(string backupFileFullPath, out string errorMessage, out string actualBackupFileFullPath)
            {
                BackupsRequested++;
                errorMessage = BackupsRequested <= FailingBackups ? "disk full" : string.Empty;
                actualBackupFileFullPath = BACKUP_FILE;
            }

            /// <summary>
            /// Both overloads ignore the database name and give a connection that holds only an
            /// open or closed flag.
            /// </summary>
            public override DbConnection GetConnection(bool retry = true) { return new InMemoryConnection(); }
            public override DbConnection GetConnection(string databaseName, bool retry = true) { return new InMemoryConnection(); }
            /// <summary>
            /// Commands made here carry this manager, which is what lets their execution reach
            /// Select and Update.
            /// </summary>
            public override DbCommand GetDbCommand(string sql, DbConnection conn) { return new InMemoryCommand(this, sql) { Connection = conn }; }
            public override DbDataAdapter GetDbDataAdapter(DbCommand cmd) { return new InMemoryAdapter(this, cmd); }
            /// <summary>
            /// No command builder is given; the adapter's Update override writes the rows itself.
            /// </summary>
            public override DbCommandBuilder GetCommandBuilder(DbDataAdapter adapter) { return null; }

            public override DbParameter[] GetDbParameters(int numParameters)
            {
                return Enumerable.Range(1, numParameters).Select(i => (DbParameter)new SqlParameter("@p" + i, DBNull.Value)).ToArray();
            }

            /// <summary>
            /// Serves only SELECT * with an optional TOP n, WHERE and ORDER BY; any other
            /// statement, or a table not in the DataSet, gets an empty table with no columns.
            /// </summary>
            internal DataTable Select(string sql, DbParameterCollection parameters)
            {
                // Group 2 is the TOP count, 3 the table, 4 the WHERE text and 5 the ORDER BY text;
                // the lazy WHERE stops before " ORDER BY". For example "SELECT TOP 1 * FROM Queue
                // WHERE CurrentStatus = @p1 ORDER BY Priority" gives 1, Queue, "CurrentStatus =
                // @p1" and "Priority".
                Match m = Regex.Match(sql, @"^SELECT (TOP (\d+) )?\* FROM (\w+)(?: WHERE (.+?))?(?: ORDER BY (.+))?$", RegexOptions.IgnoreCase);
                DataTable result = new DataTable();
                if (!m.Success || !Tables.Tables.Contains(m.Groups[3].Value))
                {
                    return result;
                }
                DataTable table = Tables.Tables[m.Groups[3].Value];
                // Clone copies only the schema, so the matching rows are imported afterwards.
                result = table.Clone();
                // A group that did not match has an empty Value, which DataTable.Select takes as
                // no filter or no sort.
                IEnumerable<DataRow> rows = table.Select(Filter(m.Groups[4].Value, parameters), m.Groups[5].Value);
                if (m.Groups[2].Success)
                {
                    // TOP is applied after the sort, so it takes the first rows in ORDER BY order.
                    rows = rows.Take(int.Parse(m.Groups[2].Value));
                }
                foreach (DataRow row in rows)
                {
                    // ImportRow copies each row, so changes to the result leave the stored table
                    // as it was until the adapter writes them back.
                    result.ImportRow(row);
                }
                return result;
            }

            /// <summary>
            /// Serves only UPDATE statements with a WHERE whose SET values are all parameter names;
            /// the matched stored rows change in place, and their count becomes ExecuteNonQuery's
            /// result.
            /// </summary>
            internal int Update(string sql, DbParameterCollection parameters)
            {
                Match m = Regex.Match(sql, @"^UPDATE (\w+) SET (.+?) WHERE (.+)$", RegexOptions.IgnoreCase);
                DataRow[] rows = Tables.Tables[m.Groups[1].Value].Select(Filter(m.Groups[3].Value, parameters));
                foreach (DataRow row in rows)
                {
                    foreach (string assignment in m.Groups[2].Value.Split(','))
                    {
                        // Each assignment is read as column = parameter: for "CurrentStatus =
                        // @p1", the CurrentStatus column gets @p1's value.
                        string[] parts = assignment.Split('=');
                        row[parts[0].Trim()] = parameters[parts[1].Trim()].Value;
                    }
                }
                return rows.Length;
            }

            private static string Filter(string where, DbParameterCollection parameters)
            {
                return Regex.Replace(where.Replace("!=", "<>"), @"@p\d+", p => Literal(parameters[p.Value].Value));
            }

            /// <summary>
            /// Writes a value in DataTable expression syntax: dates between # signs as invariant
            /// month/day/year time, strings in single quotes with any inner quote doubled, and
            /// anything else through invariant Convert.ToString, so 3 gives "3".
            /// </summary>
            private static string Literal(object value)
            {
                if (value is DateTime)
                {
                    return "#" + ((DateTime)value).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
                }
                if (value is string)
                {
                    return "'" + ((string)value).Replace("'", "''") + "'";
                }
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }

            /// <summary>
            /// These overrides throw NotSupportedException, so any call to them fails the test at
            /// once.
            /// </summary>
            public override void CreateAllTables(bool dropTableBeforeCreating = false) { throw new NotSupportedException(); }
            public override Task<DbConnection> GetConnectionAsync(string databaseName, bool retry = true) { throw new NotSupportedException(); }
            public override void SetRowUpdatedEventHandler(DbDataAdapter adapter, Action<object, RowUpdatedEventArgs> OnRowUpdated) { throw new NotSupportedException(); }
            public override void RemoveRowUpdatedEventHandler(DbDataAdapter adapter, Action<object, RowUpdatedEventArgs> OnRowUpdated) { throw new NotSupportedException(); }
            public override long GetIdentityValue(DbConnection dbConnection, DbTransaction dbTransaction) { throw new NotSupportedException(); }
            public override int TruncateTable(string tableName) { throw new NotSupportedException(); }
            public override bool CreateDatabase(string DatabaseName, out string errorMessage) { throw new NotSupportedException(); }
            public override bool DoesDatabaseExist(string databaseName) { throw new NotSupportedException(); }
            /// <summary>
            /// The clone keeps every table's schema but none of its rows, so the new database
            /// starts empty.
            /// </summary>
            public override bool SwitchDatabase(string DatabaseName) { Tables = Tables.Clone(); return true; }
            public override bool DoesTableExist(string tableName, string[] tableNames) { throw new NotSupportedException(); }
            public override void DropTable(string tablename) { throw new NotSupportedException(); }
            public override string GetConnectionString() { throw new NotSupportedException(); }
            public override string GetServerProperty(string propertyName) { throw new NotSupportedException(); }
            public override void ShrinkDatabase(out string errorMessage) { throw new NotSupportedException(); }
            public override bool RestoreDatabase(string backupFileName, BaseViewModel owner = null) { throw new NotSupportedException(); }
            public override void DropAllConstraintsOfColumn(TableNamesEnum tableNamesEnum, string columnName, DbConnection dbConnection = null, DbTransaction dbTransaction = null) { throw new NotSupportedException(); }
        }

        private class InMemoryConnection : DbConnection
        {
            private ConnectionState _state = ConnectionState.Closed;
            public override string ConnectionString { get; set; }
            public override string Database { get { return "InMemory"; } }
            public override string DataSource { get { return "InMemory"; } }
            public override string ServerVersion { get { return "1"; } }
            public override ConnectionState State { get { return _state; } }
            public override void Open() { _state = ConnectionState.Open; }
            public override void Close() { _state = ConnectionState.Closed; }
            public override void ChangeDatabase(string databaseName) { }
            protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return new InMemoryTransaction(this); }
            /// <summary>
            /// A command made through the connection carries no manager; only commands from
            /// GetDbCommand reach the tables.
            /// </summary>
            protected override DbCommand CreateDbCommand() { return new InMemoryCommand(null, null); }
        }

        /// <summary>
        /// Statements apply at once; commit and rollback have nothing to do.
        /// </summary>
        private class InMemoryTransaction : DbTransaction
        {
            private readonly DbConnection _connection;
            internal InMemoryTransaction(DbConnection connection) { _connection = connection; }
            public override IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }
            protected override DbConnection DbConnection { get { return _connection; } }
            public override void Commit() { }
            public override void Rollback() { }
        }

        private class InMemoryCommand : DbCommand
        {
            private readonly InMemoryDatabaseManager _db;
            /// <summary>
            /// A SqlParameterCollection has no public constructor, so it is taken from a new
            /// SqlCommand; it holds the SqlParameter objects the manager hands out.
            /// </summary>
            private readonly SqlParameterCollection _parameters = new SqlCommand().Parameters;

            internal InMemoryCommand(InMemoryDatabaseManager db, string sql)
            {
                _db = db;
                CommandText = sql;
            }

            public override string CommandText { get; set; }
            public override int CommandTimeout { get; set; }
            public override CommandType CommandType { get; set; }
            public override bool DesignTimeVisible { get; set; }
            public override UpdateRowSource UpdatedRowSource { get; set; }
            protected override DbConnection DbConnection { get; set; }
            protected override DbTransaction DbTransaction { get; set; }
            protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }
            /// <summary>
            /// Non-queries go to Update, so only UPDATE statements are served this way.
            /// </summary>
            public override int ExecuteNonQuery() { return _db.Update(CommandText, _parameters); }
            /// <summary>
            /// Queries are answered by Select, and the DataTable it returns is read through the
            /// table's own data reader.
            /// </summary>
            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return _db.Select(CommandText, _parameters).CreateDataReader(); }
            public override object ExecuteScalar() { throw new NotSupportedException(); }
            public override void Cancel() { }
            public override void Prepare() { }
            protected override DbParameter CreateDbParameter() { return new SqlParameter(); }
        }

        /// <summary>
        /// Fills through the SelectCommand given at construction and saves through its Update
        /// override rather than through generated commands.
        /// </summary>
        private class InMemoryAdapter : DbDataAdapter
        {
            private readonly InMemoryDatabaseManager _db;
            internal InMemoryAdapter(InMemoryDatabaseManager db, DbCommand selectCommand) { _db = db; SelectCommand = selectCommand; }
            public override int UpdateBatchSize { get; set; }

            /// <summary>
            /// Each row is matched by its first column (EntryID or SessionID) to a stored row of
            /// the table with the same name, and all of its values overwrite that row; the count
            /// returned is the number of rows passed in.
            /// </summary>
            protected override int Update(DataRow[] dataRows, DataTableMapping tableMapping)
            {
                foreach (DataRow row in dataRows)
                {
                    DataTable table = _db.Tables.Tables[row.Table.TableName];
                    // When no stored row has the key, an empty row is added first and then filled
                    // through ItemArray.
                    DataRow saved = table.Rows.Cast<DataRow>().FirstOrDefault(r => r[0].Equals(row[0])) ?? table.Rows.Add();
                    saved.ItemArray = row.ItemArray;
                }
                return dataRows.Length;
            }
        }
    }
}
