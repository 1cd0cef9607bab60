/*
 * Controls a SQL Server instance and queries server and session state for the database manager.
 * The static methods build the Windows service name from MainWindowViewModel's instance name and
 * use SMO WMI to read, start or stop that service; start and stop poll once a second for up to 15
 * seconds. GetSessionId reads a connection's session id. GetProgress runs on another thread, waits
 * until the statement's SessionId is set, then polls sys.dm_exec_requests for that session and
 * publishes restore percentages to the statement's owner. The remaining methods run single queries
 * or DDL through this class's ExecuteSelectSQL and ExecuteSQL helpers.
 */
using Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.Wmi;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Threading;
using Main.ViewModel;

namespace Main.DatabaseManager
{
    public partial class SQLServerDatabaseManagerType : BaseSQLServerDatabaseManagerType
    {
        private Int64 GetSessionId(DbConnection conn)
        {
            Int64 sessionId = -1;

            string sqlSessionId = @"SELECT @@SPID";
            DbCommand command = conn.CreateCommand();
            // A timeout of 0 lets the command wait without limit.
            command.CommandTimeout = 0;
            command.CommandText = sqlSessionId;
            command.CommandType = CommandType.Text;

            DbDataReader reader = command.ExecuteReader();
            DataTable dt = new DataTable();

            dt.BeginLoadData();
            dt.Load(reader);
            dt.EndLoadData();
            // The reader is closed here so the same connection can run further commands.
            reader.Close();

            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first column of the first row is read.
                sessionId = Convert.ToInt64(dt.Rows[0].ItemArray[0]);
            }

            return sessionId;
        }

        /// <summary>
        /// Takes an object and casts it to SQLStatementType, so any other argument type throws
        /// InvalidCastException. It blocks until polling ends, updating PercentCompleted and the
        /// owner's message on each pass.
        /// </summary>
        private void GetProgress(Object objSqlStatementToReportProgressOn)
        {
            SQLStatementType objSqlStatement = (SQLStatementType)objSqlStatementToReportProgressOn;

            // extract the dbname from the SQL statement which is ALWAYS in the form of RESTORE DATABASE name                        
            string dbName = string.Empty;
            string keyWord = "RESTORE DATABASE";
            int first = objSqlStatement.Sql.IndexOf(keyWord);

            if (first != -1)
            {
                string dbName1 = objSqlStatement.Sql.Substring(keyWord.Length).Trim();
                first = dbName1.IndexOf(" ");
                dbName = dbName1.Substring(0, first).Trim();
            }

            // as this function executes on a separate thread, wait till SPID of the parent is set
            while (objSqlStatement.SessionId == -1)
            {
                UtilsType.DoEvents();
                Thread.Sleep(1000);
            }

            // sql to run to get the progress            
            string progressSql = "SELECT * FROM sys.dm_exec_requests WHERE session_id = " + objSqlStatement.SessionId;

            // message to display on backup info label
            string message = "Restoring database. % completed: {0}";
            DataTable dtProgress;
            while (true)
            {
                UtilsType.DoEvents();
                Thread.Sleep(1000);
                dtProgress = this.ExecuteSelectSQL(progressSql, null, null, null, true, MASTER);
                // The query runs against MASTER. A missing row means the session has no active
                // request, because the restore finished or failed, and that ends the loop.
                if (dtProgress == null || dtProgress.Rows.Count == 0)
                {
                    return;
                }

                // PERCENT_COMPLETE is read from the first row; for example 42.6 is stored as is
                // and shown as 43, because Convert.ToInt64 rounds to the nearest whole number.
                objSqlStatement.PercentCompleted = Convert.ToDouble(dtProgress.Rows[0]["PERCENT_COMPLETE"]);

                // Polling stops once 100 is reached, even if the request row is still present.
                if (objSqlStatement.PercentCompleted >= 100)
                {
                    return;
                }

                // update the message
                if (objSqlStatement.Owner != null)
                {
                    // Without an owner the percentage is still tracked on the statement, but no
                    // message is shown.
                    objSqlStatement.Owner.Message = new InfoMessageType(
                                            string.Format(message, Convert.ToInt64(objSqlStatement.PercentCompleted)));
                }
            } // while            
        }

        /// <summary>
        /// Counts rows in the seller accounts table with one scalar query on a connection opened
        /// and disposed here; any count above zero returns true.
        /// </summary>
        public bool DoesAtLeastOneSellerAccountExist()
        {
            string sql = "SELECT COUNT(*) FROM " + TableNamesEnum.eBaySellerAccounts;
            int i = 0;

            using (var connection = GetConnection(true))
            {
                var command = GetDbCommand(sql, connection);
                command.CommandType = CommandType.Text;
                i = Convert.ToInt32(command.ExecuteScalar());
            }

            return i > 0;
        }

        /// <summary>
        /// Finds every default constraint bound to the column and drops each by name. When a
        /// connection and transaction are given, all of this runs on them, so the drops commit or
        /// roll back with the caller's other changes. The table name is inserted as text from the
        /// enum, while the column name is a parameter; a null column name becomes DBNull, matches
        /// no column and drops nothing.
        /// </summary>
        public override void DropAllConstraintsOfColumn(TableNamesEnum tableNamesEnum, string columnName
                                                , DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string sql = "SELECT Name FROM sys.default_constraints WHERE parent_object_id = OBJECT_ID('"
                        + tableNamesEnum.ToString() + "') AND object_id = (SELECT default_object_id from sys.columns WHERE name = @columnName AND object_id = OBJECT_ID('"
                        + tableNamesEnum.ToString() + "'))";
            DbParameter[] parameters = new DbParameter[] { new SqlParameter("@columnName", (object)columnName ?? DBNull.Value) };
            DataTable dataTable = this.ExecuteSelectSQL(sql, parameters, dbConnection, dbTransaction);
            if (dataTable == null)
            {
                return;
            }


            // Each ALTER TABLE statement is run through ExecuteSelectSQL with the same connection
            // and transaction.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                sql = "ALTER TABLE " + tableNamesEnum.ToString() + " DROP CONSTRAINT " + dataRow["Name"];
                this.ExecuteSelectSQL(sql, null, dbConnection, dbTransaction);
            } // foreach            
        }

        public override string GetConnectionString()
        {
            return _connectionString;
        }

        /// <summary>
        /// Returns the SERVERPROPERTY value as text, or null when the query returns no row; a NULL
        /// result for an unknown property name converts to an empty string.
        /// </summary>
        public override string GetServerProperty(string propertyName)
        {
            string sql = @"SELECT SERVERPROPERTY(@propertyName)";
            DbParameter[] parameters = new DbParameter[] { new SqlParameter("@propertyName", (object)propertyName ?? DBNull.Value) };
            DataTable dataTable = this.ExecuteSelectSQL(sql, parameters);

            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }

            return Convert.ToString(dataTable.Rows[0][0]);
        }

        /// <summary>
        /// Looks up the instance's Windows service through WMI on MainWindowViewModel.ComputerName
        /// and reports whether it is Running; any other state, such as StartPending, returns false.
        /// </summary>
        public static bool IsServerRunning()
        {
            ManagedComputer mc = new ManagedComputer(MainWindowViewModel.ComputerName);

            // build the name of the server                        
            string fullSQLName = string.Empty;

            // if this is a default instance
            if (string.IsNullOrWhiteSpace(MainWindowViewModel.InstanceName))
            {
                // A blank instance name selects the default instance's service.
                fullSQLName = "MSSQLSERVER";
            }
            else // this is NOT a default instance
            {
                // Named instances run as MSSQL$ plus the name, e.g. instance SQLEXPRESS gives
                // MSSQL$SQLEXPRESS.
                fullSQLName = "MSSQL$" + MainWindowViewModel.InstanceName;
            }

            Service svc = mc.Services[fullSQLName];
            return svc.ServiceState == ServiceState.Running;
        }

        // starts a stopped server
        public static bool StartServer()
        {
            ManagedComputer mc = new ManagedComputer(MainWindowViewModel.ComputerName);

            // build the name of the server                        
            string fullSQLName = string.Empty;

            // if this is a default instance
            if (string.IsNullOrWhiteSpace(MainWindowViewModel.InstanceName))
            {
                fullSQLName = "MSSQLSERVER";
            }
            else // this is NOT a default instance
            {
                fullSQLName = "MSSQL$" + MainWindowViewModel.InstanceName;
            }

            Service svc = mc.Services[fullSQLName];
            // Start is only requested from Stopped; in any other state the method just waits and
            // reports.
            if (svc.ServiceState == ServiceState.Stopped)
            {
                svc.Start();
            }

            // wait till server has started
            int iTimeOutSeconds = 15;

            int i = 0;

            // Each IsServerRunning call queries the service afresh. The loop allows at most 15
            // one-second waits, so the call returns after about 15 seconds at worst.
            while (!SQLServerDatabaseManagerType.IsServerRunning() && i < iTimeOutSeconds)
            {
                svc.Refresh();
                i++;
                Thread.Sleep(1000);
            } // while                    

            // The result comes from a final check, so a start that completes just after the last
            // wait still returns true.
            return SQLServerDatabaseManagerType.IsServerRunning();
        }

        // stops a running server
        public static bool StopServer()
        {
            ManagedComputer mc = new ManagedComputer(MainWindowViewModel.ComputerName);

            // build the name of the server                        
            string fullSQLName = string.Empty;

            // if this is a default instance
            if (string.IsNullOrWhiteSpace(MainWindowViewModel.InstanceName))
            {
                fullSQLName = "MSSQLSERVER";
            }
            else // this is NOT a default instance
            {
                fullSQLName = "MSSQL$" + MainWindowViewModel.InstanceName;
            }

            Service svc = mc.Services[fullSQLName];
            // Stop is only sent to a Running service.
            if (svc.ServiceState == ServiceState.Running)
            {
                svc.Stop();
            }

            // If the state already reads Stopped after Stop, the wait is skipped.
            if (svc.ServiceState == ServiceState.Stopped)
            {
                return true;    // an intermittent bug on Win 10 where get an error if server is stopped
            }

            // wait till server has stopped
            int iTimeOutSeconds = 15;

            int i = 0;

            // Waits up to 15 one-second intervals for the service to leave Running; a service
            // still in StopPending counts as not running, so it ends the wait.
            while (SQLServerDatabaseManagerType.IsServerRunning() && i < iTimeOutSeconds)
            {
                svc.Refresh();
                i++;
                Thread.Sleep(1000);
            } // while

            return !IsServerRunning();
        }

        // use to release unused space after a large delete
        public override void ShrinkDatabase(out string errorMessage)
        {
            errorMessage = null;

            try
            {
                // Closing brackets in the name are doubled so the name stays one bracketed
                // identifier; the 10 asks DBCC to leave 10 percent free space in the files.
                string sqlShrinkDb = "DBCC SHRINKDATABASE ([" + _databaseName.Replace("]", "]]") + "], 10)";

                this.ExecuteSQL(sqlShrinkDb);
            }
            catch (Exception ex)
            {
                // Failures are reported through errorMessage instead of thrown, so callers must
                // check it for null.
                errorMessage = "An error occurred while shrinking the database. Error: " + ex.Message;
            }
        }
    }
}
