/*
 * Provides data access for auto-list rules linked to listing templates, picture lookups for
 * listings and listing templates, and schema upkeep through the SQL Server catalog views.
 * Underneath sit the shared execution routines: ExecuteSelectSQL, ExecuteSelectSQLAsync,
 * ExecuteCountSQL and ExecuteSQL. Each one uses the caller's open connection or opens and closes a
 * local one, logs the statement and its parameters through SaveMessage, and rethrows any failure
 * after logging. SaveChanges writes DataTable edits back through a data adapter and the command
 * builder obtained for it. When an identity column is named, it registers the table in
 * mapOfIdentityColumnNameByDataTable so that OnRowUpdated can copy each new identity value into
 * the inserted row. CreateDO and CreateDOsAsList map rows onto objects by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;

using Common;
using Common.DataObject;
using eBayAPIManager.ebaySvc;
using Main.Helper;
using Main.ViewModel;

namespace Main.DatabaseManager
{
    /// <summary>
    /// Implementations of this class are respnsible for managing the lifecycle of 
    /// the database connections. Every database handled by the application is managed
    /// by a specific implementation of this class.
    /// </summary>
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        #region Instance Related methods


        internal DataTable GetAllAutoListRulesByName(string ruleName)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.AutoListRule + " WHERE RuleName = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = ruleName;
            return ExecuteSelectSQL(sql, parameters);
        }

        /// <summary>
        /// Handles each template id separately. If the template has no link row, a new one is
        /// created. If its row already points at ruleID, the template is skipped. Otherwise the row
        /// is retargeted to ruleID and its last-run tracking columns are cleared. Every changed
        /// template is saved by its own SaveChanges call, so earlier templates stay saved even if a
        /// later one fails.
        /// </summary>
        internal void SetAutoListRuleOnListingTemplates(long ruleID, List<long> listingTemplateIDs)
        {
            // The statement is built once; only the bound template id changes on each pass of the
            // loop.
            string sql = "SELECT * FROM " + TableNamesEnum.ListingTemplatesWithAutoListRule + " WHERE ListingTemplateID = @p1";
            foreach (long listingTemplateID in listingTemplateIDs)
            {
                // A fresh parameter array is made on each pass, so every command gets its own
                // parameter objects.
                DbParameter[] parameters = GetDbParameters(1);
                parameters[0].Value = listingTemplateID;
                DataTable dataTable = ExecuteSelectSQL(sql, parameters);

                DataRow autoListRuleOnListingTemplate = null;
                bool isNew = false;
                // A null table means no connection or no result set; the loop stops here and the
                // remaining ids are not processed.
                if (dataTable == null)
                {
                    break;
                }
                else if (dataTable.Rows.Count == 0)
                {
                    autoListRuleOnListingTemplate = dataTable.NewRow();
                    isNew = true;
                    autoListRuleOnListingTemplate["ListingTemplateID"] = listingTemplateID;
                    autoListRuleOnListingTemplate["DateCreated"] = DateTime.UtcNow;
                }
                else
                {
                    autoListRuleOnListingTemplate = dataTable.Rows[0];
                    // Example: the link row has RuleID 7 and ruleID is 7, so the template is
                    // skipped and its last listing, dates and last error stay as they were.
                    if (Convert.ToInt64(autoListRuleOnListingTemplate["RuleID"]) == ruleID)
                    {
                        continue;
                    }
                }
                // Reached for new rows and for rows moving to a different rule. The tracking
                // columns are reset to DBNull because they described runs of the previous rule.
                autoListRuleOnListingTemplate["RuleID"] = ruleID;
                autoListRuleOnListingTemplate["LastSuccessfulListingIDCreated"] = DBNull.Value;
                autoListRuleOnListingTemplate["LastSuccessfulListingIDCreatedOn"] = DBNull.Value;
                autoListRuleOnListingTemplate["LastDateOfExecution"] = DBNull.Value;
                autoListRuleOnListingTemplate["LastSubmissionError"] = DBNull.Value;

                // Existing rows already belong to dataTable, so only the new row is added; adding
                // a row that is already in the table would throw.
                if (isNew)
                {
                    dataTable.Rows.Add(autoListRuleOnListingTemplate);
                }
                // No identity column is passed. The adapter therefore sends an INSERT for an added
                // row and an UPDATE for a modified row.
                SaveChanges(dataTable, TableNamesEnum.ListingTemplatesWithAutoListRule.ToString());
            }
        }

        /// <summary>
        /// Deletes the link rows of all given templates in one statement. A null or empty list
        /// returns early, so an empty IN list is never sent.
        /// </summary>
        internal void RemoveAutoListRuleOnListingTemplates(List<long> listingTemplateIDs)
        {
            if (listingTemplateIDs == null || listingTemplateIDs.Count == 0)
                return;
            // The ids are written into the SQL text through String.Format's {0} placeholder rather
            // than bound as parameters.
            string listingTemplateIDsCommaSeparated = UtilsType.CollectionToCSV<long>(listingTemplateIDs, false);
            string sql = "DELETE FROM " + TableNamesEnum.ListingTemplatesWithAutoListRule + " WHERE ListingTemplateID IN ({0})";
            sql = String.Format(sql, listingTemplateIDsCommaSeparated);

            ExecuteSQL(sql);
        }

        /// <summary>
        /// Returns every link row currently pointing at ruleID, or null when no connection or
        /// result set is available.
        /// </summary>
        internal DataTable GetAllListingTemplatesWithRuleID(Int64 ruleID)
        {
            string sql = "SELECT * FROM " + TableNamesEnum.ListingTemplatesWithAutoListRule + " WHERE RuleID = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = ruleID;
            return ExecuteSelectSQL(sql, parameters);
        }

        /// <summary>
        /// Records one execution of ruleID against a template. A null or whitespace errorMessage
        /// counts as success: it stores listingID, uses currentTime as both the success time and
        /// the execution time, and clears the error. A failure writes only the error and the
        /// execution time, so the last successful listing survives. Both statements match on
        /// template and rule together, so a template now linked to another rule is not touched.
        /// </summary>
        internal void UpdateListingTemplatesRuleExecutionStatus(long listingTemplateID, long ruleID, long listingID, string errorMessage, DateTime currentTime)
        {
            string sql; 
            DbParameter[] parameters;
            if (String.IsNullOrWhiteSpace(errorMessage))
            {
                sql = "UPDATE " + TableNamesEnum.ListingTemplatesWithAutoListRule + " SET " +
                    "LastSuccessfulListingIDCreated = @p1," +
                    "LastSuccessfulListingIDCreatedOn = @p2," +
                    "LastDateOfExecution = @p3," +
                    "LastSubmissionError = null " +
                    "WHERE ListingTemplateID = @p4 AND RuleID = @p5";
                // The parameters are positional: index 0 fills @p1 and so on, up to index 4
                // filling @p5.
                parameters = GetDbParameters(5);
                parameters[0].Value = listingID;
                parameters[1].Value = currentTime;
                parameters[2].Value = currentTime;
                parameters[3].Value = listingTemplateID;
                parameters[4].Value = ruleID;
            }
            else
            {
                sql = "UPDATE " + TableNamesEnum.ListingTemplatesWithAutoListRule + " SET " +
                    "LastSubmissionError = @p1," +
                    "LastDateOfExecution = @p2 " +
                    "WHERE ListingTemplateID = @p3 AND RuleID = @p4";
                parameters = GetDbParameters(4);
                parameters[0].Value = errorMessage;
                parameters[1].Value = currentTime;
                parameters[2].Value = listingTemplateID;
                parameters[3].Value = ruleID;
            }
            ExecuteSQL(sql, parameters);
        }

        /// <summary>
        /// Finds pictures through ProductPictures by joining on the listing's ProductID. There is
        /// no DISTINCT, so a picture appears once for each matching listing that shares its
        /// product.
        /// </summary>
        internal DataTable GetAllPicturesUsedInSpecifiedListings(List<Int64> listingIDs)
        {
            string commaSeparatedListingIDs = UtilsType.CollectionToCSV<Int64>(listingIDs, false);

            // The GetTablePrefix results serve as the aliases written after each table name and in
            // front of every column reference.
            string tbl_Pictures = GetTablePrefix(TableNamesEnum.Pictures);
            string tbl_ProductPictures = GetTablePrefix(TableNamesEnum.ProductPictures);
            string tbl_Listings = GetTablePrefix(TableNamesEnum.Listing);

            string sql = "SELECT " + tbl_Pictures + ".* FROM " +
                "Pictures " + tbl_Pictures +
                " INNER JOIN ProductPictures " + tbl_ProductPictures +
                " ON " + tbl_ProductPictures + ".PictureID = " + tbl_Pictures + ".PictureID" +
                " INNER JOIN Listing " + tbl_Listings +
                " ON " + tbl_Listings + ".ProductID = " + tbl_ProductPictures + ".ProductID" +
                " WHERE " + tbl_Listings + ".ListingID IN (" + commaSeparatedListingIDs + ")";

            // The returned table is named Pictures whatever the query's source, so callers can
            // find or save it under that name.
            DataTable dt = ExecuteSelectSQL(sql);
            dt.TableName = TableNamesEnum.Pictures.ToString();
            return dt;
        }

        /// <summary>
        /// Same join as GetAllPicturesUsedInSpecifiedListings, but it reaches products through
        /// ListingTemplates.ProductID instead of Listing.ProductID.
        /// </summary>
        internal DataTable GetAllPicturesUsedInSpecifiedListingTemplates(List<Int64> listingTemplateIDs)
        {
            string commaSeparatedListingTemplateIDs = UtilsType.CollectionToCSV<Int64>(listingTemplateIDs, false);

            string tbl_Pictures = GetTablePrefix(TableNamesEnum.Pictures);
            string tbl_ProductPictures = GetTablePrefix(TableNamesEnum.ProductPictures);
            string tbl_ListingTemplates = GetTablePrefix(TableNamesEnum.ListingTemplates);

            string sql = "SELECT " + tbl_Pictures + ".* FROM " +
                "Pictures " + tbl_Pictures +
                " INNER JOIN ProductPictures " + tbl_ProductPictures +
                " ON " + tbl_ProductPictures + ".PictureID = " + tbl_Pictures + ".PictureID" +
                " INNER JOIN ListingTemplates " + tbl_ListingTemplates +
                " ON " + tbl_ListingTemplates + ".ProductID = " + tbl_ProductPictures + ".ProductID" +
                " WHERE " + tbl_ListingTemplates + ".ListingTemplateID IN (" + commaSeparatedListingTemplateIDs + ")";

            DataTable dt = ExecuteSelectSQL(sql);
            dt.TableName = TableNamesEnum.Pictures.ToString();
            return dt;
        }

        /// <summary>
        /// Sets MarkedAsSoldOffeBay only on the listed ids whose status is Ended or Completed and
        /// whose QuantitySold is 0. Any other ids in the list are left unchanged. A null or empty
        /// list returns early.
        /// </summary>
        internal void MarkAsSoldOffeBay(List<long> listOfListingIDs)
        {
            if (listOfListingIDs == null || listOfListingIDs.Count == 0)
                return;

            string commaSeparatedListingIDs = UtilsType.CollectionToCSV(listOfListingIDs, false);
            String sql = "UPDATE " + TableNamesEnum.Listing + " SET MarkedAsSoldOffeBay = 'true' WHERE ListingID IN (" + commaSeparatedListingIDs + ")";

            // The enum values are written by name inside quoted literals. For example, Ended
            // becomes 'Ended', which must match the text stored in ListingStatus.
            sql += " AND (ListingStatus = '" + ListingStatusCodeType.Ended + "' OR ListingStatus = '" + ListingStatusCodeType.Completed.ToString() + "') AND QuantitySold = 0";

            ExecuteSQL(sql);
        }

        #endregion Instance Related methods

        #region Metadata access methods

        /// <summary>
        /// Reads sys.indexes, sys.index_columns, sys.columns and sys.tables and returns one row per
        /// column of each index on the table named tne.ToString(). Rows are ordered by index and
        /// then by column position, so a three-column index gives three rows with the same
        /// INDEX_NAME. A non-blank columnName keeps only the rows for that column.
        /// </summary>
        public DataTable GetIndexesOnTable(TableNamesEnum tne, String columnName = null)
        {
            String sql = "SELECT ind.name as INDEX_NAME, ind.IS_UNIQUE, ind.IS_PRIMARY_KEY, col.name as COLUMN_NAME " +
                        "FROM sys.indexes ind " +
                        "INNER JOIN sys.index_columns ic " +
                        "ON ind.object_id = ic.object_id and ind.index_id = ic.index_id " +
                        "INNER JOIN sys.columns col " +
                        "ON ic.object_id = col.object_id and ic.column_id = col.column_id " +
                        "INNER JOIN sys.tables t " +
                        "ON ind.object_id = t.object_id " +
                        "WHERE t.Name = @p1 " + (String.IsNullOrWhiteSpace(columnName) ? "" : "AND col.name = @p2 ") + "ORDER BY ind.index_id, ic.index_column_id";
            DbParameter[] parameters;

            // The parameter count must match the placeholders in sql, and both are decided by the
            // same IsNullOrWhiteSpace test on columnName.
            if (String.IsNullOrWhiteSpace(columnName))
            {
                parameters = GetDbParameters(1);
            }
            else
            {
                parameters = GetDbParameters(2);
            }
            parameters[0].Value = tne.ToString();
            if (!String.IsNullOrWhiteSpace(columnName))
            {
                parameters[1].Value = columnName;
            }
            return ExecuteSelectSQL(sql, parameters);
        }

        /// <summary>
        /// SQL Server refuses to drop a column that an index or key depends on, so every index on
        /// the column is dropped first. The ALTER TABLE then ignores "does not exist" errors, so
        /// dropping an already missing column raises nothing. Only objects listed in sys.indexes
        /// are handled here; default constraints are listed separately by
        /// GetDefaultConstraintsOnTable.
        /// </summary>
        public void DropColumn(TableNamesEnum tne, string columnName)
        {
            DataTable dt = GetIndexesOnTable(tne, columnName);

            foreach (DataRow dr in dt.Rows)
            {
                // Because the lookup is filtered by columnName, each index containing the column
                // appears once here.
                DropIndexOrConstraint(dr["INDEX_NAME"] as string, tne);
            }

            String sql = "ALTER TABLE " + tne.ToString() + " DROP COLUMN " + columnName;

            ExecuteSQL(sql, ignoreExceptionContainingString: "does not exist");

        }


        /// <summary>
        /// Returns one row per default constraint on the table, giving its column, its constraint
        /// name and its definition text.
        /// </summary>
        public DataTable GetDefaultConstraintsOnTable(TableNamesEnum tne)
        {
            String sql = "SELECT " +
                       "TABLE_NAME = t.Name, " +
                       "COLUMN_NAME = c.Name, " +
                       "CONSTRAINT_NAME = dc.Name, " +
                       "dc.definition " +
                    "FROM " +
                    "sys.tables t " +
                    "INNER JOIN sys.default_constraints dc " +
                    "ON t.object_id = dc.parent_object_id " +
                    "INNER JOIN sys.columns c " +
                    "ON dc.parent_object_id = c.object_id " +
                    "AND c.column_id = dc.parent_column_id " +
                    "WHERE t.Name = @p1";
            DbParameter[] parameters = GetDbParameters(1);
            parameters[0].Value = tne.ToString();
            return ExecuteSelectSQL(sql, parameters);
        }

        // Primary Key Constraints are dropped in this method
        public void DropIndexOrConstraint(string indexName, TableNamesEnum tne)
        {
            // DROP INDEX is rejected for an index that backs a PRIMARY KEY or UNIQUE constraint.
            // The catch therefore retries with DropConstraint, which is how primary keys get
            // removed. ExecuteSQL logs the first failure before rethrowing it.
            String sql = "DROP INDEX " + indexName + " ON " + tne.ToString();
            try
            {
                ExecuteSQL(sql);
            }

            catch (Exception)
            {
                DropConstraint(indexName, tne);
            }
        }

        public void DropConstraint(String constraintName, TableNamesEnum tne)
        {
            // Any failure is swallowed, for example when the name is neither a constraint nor
            // present at all.
            String sql = "ALTER TABLE " + tne.ToString() + " DROP CONSTRAINT " + constraintName;
            try
            {
                ExecuteSQL(sql);
            }
            catch (Exception)
            {
            }
        }

        public void AddPrimaryKey(TableNamesEnum tne, List<string> pkColumnNames)
        {
            String commaSeparatedPkColumns = UtilsType.CollectionToCSV(pkColumnNames, true);
            // The key is named PK_ followed by the table name, so Listing gets PK_Listing.
            // Failures are ignored, for example when the table already has a primary key.
            String sql = "ALTER TABLE " + tne.ToString() + " ADD CONSTRAINT PK_" + tne.ToString() + " PRIMARY KEY (" + commaSeparatedPkColumns + ")";
            try
            {
                ExecuteSQL(sql);
            }
            catch (Exception)
            {
            }
        }

        public void AddIndex(TableNamesEnum tne, string indexName, List<string> listOfColumnNamesInIndex, bool isUnique)
        {
            String commaSeparatedColumns = UtilsType.CollectionToCSV(listOfColumnNamesInIndex, true);
            // When isUnique is false the text reads "CREATE  INDEX" with two spaces, which SQL
            // Server accepts.
            String sql = "CREATE " + (isUnique ? "UNIQUE" : "") + " INDEX " + indexName + " ON " + tne.ToString() + " (" + commaSeparatedColumns + ")";
            try
            {
                ExecuteSQL(sql);
            }
            catch (Exception)
            {
            }
        }

        public void AddDefaultConstraint(TableNamesEnum tne, String columnName, String constraintName, String defaultValue)
        {
            // defaultValue is inserted verbatim, so it must already be valid SQL text: a number as
            // 0, or a string in its own quotes as 'N'.
            String sql = "ALTER TABLE " + tne.ToString() + " ADD CONSTRAINT " + constraintName + " DEFAULT " + defaultValue + " FOR " + columnName;
            try
            {
                ExecuteSQL(sql);
            }
            catch (Exception)
            {
                //No need to throw an exception in this case
            }
        }

        /// <summary>
        /// Handle the exceptions returned by the data adapter.
        /// Marshall it back to the caller as MarshallableException so client can handle the
        /// spcific errors right.
        /// </summary>
        /// <param name="ex"></param>
        private void HandleException(Exception ex)
        {
            // During shutdown the exception is neither logged nor rethrown. SaveChangesNoLock then
            // simply returns false. Otherwise the exception is tagged with this manager's message
            // source, passed to WLExceptionHandler and rethrown to the caller.
            if (MainWindowViewModel.ShutdownInitiated)
            {
                return;
            }
            ex.Source = MessageSource.SQLServerDatabaseManager.ToString();
            WLExceptionHandler.HandleException(ex, null, null);
            throw ex;
        }

        /// <summary>
        /// Execute the SQL with an IN operator using parameter
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameterValues"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        public DataTable ExecuteSelectSQLWithParameterValues(String sql, List<Object> parameterValues, DbConnection dbConnection = null, DbTransaction dbTransaction = null, bool logSQL = true)
        {
            // Values are bound in list order, so the first value fills parameters[0]. A null or
            // empty list sends the statement without any parameters.
            DbParameter[] parameters = null;
            if (parameterValues != null && parameterValues.Count > 0)
            {
                parameters = GetDbParameters(parameterValues.Count);
                int i = 0;
                foreach (Object parameterValue in parameterValues)
                {
                    parameters[i++].Value = parameterValue;
                }
            }
            return ExecuteSelectSQL(sql, parameters, dbConnection, dbTransaction, logSQL);
        }

        /// <summary>
        /// Simple wrapper method that just accepts the SQL to be executed.
        /// Useful for firing simpler SQL that does not have parameters.
        /// Assumes that sql is a valid statement SELECT statement and returns
        /// a valid result set. If the statement is not valid then the error is logged
        /// and re-thrown to the caller.
        /// </summary>
        /// <param name="sql">SQL statment to be executed.</param>
        /// <returns>DataTable object containing the resultset</returns>
        public DataTable ExecuteSelectSQL(String sql)
        {
            // Delegates to the full overload with no parameters, connection or transaction, so it
            // always runs on a local connection.
            return ExecuteSelectSQL(sql, null, null, null);
        }

        /// <summary>
        /// Wrapper method to accept both SQL and parameters.
        /// Assumes that sql is a valid statement SELECT statement and returns
        /// a valid result set. If the statement is not valid then the error is logged
        /// and re-thrown to the caller.
        /// </summary>
        /// <param name="sql">SQL statment to be executed.</param>
        /// <param name="parameters">Parameter collection to be used.</param>
        /// <returns>DataTable object containing the resultset</returns>
        public DataTable ExecuteSelectSQL(String sql, DbParameter[] parameters = null)
        {
            // Delegates to the full overload without a connection or transaction, so the query
            // runs on a local connection.
            return ExecuteSelectSQL(sql, parameters, null, null);
        }

        /// <summary>
        /// Wrapper method to accept the SQL, the parameters, the connection and transaction, if any.
        /// Also accepts the switch logSQL that determines whether or not to log the SQL.
        /// Useful for firing DB commands as part of an existing transaction
        /// </summary>
        /// <param name="sql">SQL statment to be executed.
        /// </param>
        /// <param name="parameters">Parameter collection to be used.</param>
        /// <param name="dbConnection">An optional Database connection to be supplied as part of a transaction. 
        /// When a method is being called as part of an existing transaction, the caller can supply the connection to use</param>
        /// <param name="dbTransaction">An optional Database Transaction used when command with the specified connection is fired.
        /// </param>
        /// <param name="logSQL">optional switch to specifiy whether the SQL should be logged or not.</param>
        /// <returns>DataTable representing the resultset. If the query returns multiple resultsets, only the first one is returned.
        /// </returns>
        public DataTable ExecuteSelectSQL(String sql, DbParameter[] parameters = null, DbConnection dbConnection = null, DbTransaction dbTransaction = null, bool logSQL = true, String initialCatalog = null)
        {
            // A closed caller connection is discarded along with its transaction, so the query
            // runs on a fresh local connection outside that transaction.
            if (dbConnection != null && dbConnection.State == ConnectionState.Closed)
            {
                dbConnection = null;
                dbTransaction = null;
            }
            DateTime startTime = DateTime.UtcNow;
            DataSet dataSet = new DataSet();
            // isLocalConn decides ownership: only a connection obtained here is closed in the
            // finally block, and a caller's connection is left open.
            bool isLocalConn = dbConnection == null;
            DbConnection conn = null;
            MessageDOType message = new MessageDOType();
            message.MessageType = MessageType.Info;
            message.MessageText = "SQL: " + sql;
            message.MessageSource = MessageSource.SQLServerDatabaseManager;
            // The message is prepared before execution so the statement and parameters are logged
            // even if the query fails; TechMessage is filled in afterwards.
            message.InputData = SerializeDbParameters(parameters);
            Exception exception = null;
            try
            {
                conn = isLocalConn ? GetConnection(initialCatalog) : dbConnection;
                // When no connection is available the method returns null. The finally block still
                // runs and, with logSQL set, saves the message without any TechMessage.
                if (conn == null)
                {
                    return null;
                }
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                DbCommand cmd = GetDbCommand(sql, conn);
                cmd.Transaction = dbTransaction;
                if (parameters != null && parameters.Length > 0)
                {
                    cmd.Parameters.AddRange(parameters);
                }
                DbDataAdapter dataAdapter = GetDbDataAdapter(cmd);
                dataAdapter.Fill(dataSet);
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (isLocalConn && conn != null)
                {
                    conn.Close();
                }
                if (logSQL || exception != null)// log only exceptions even if logSQL is false
                {
                    try
                    {
                        if (exception != null)
                        {
                            message.MessageType = MessageType.Error;
                            message.TechMessage = exception.Message;
                            message.TechMessage += Environment.NewLine + exception.StackTrace;
                        }
                        else
                        {
                            if (dataSet.Tables.Count > 0 && dataSet.Tables[0] != null)
                            {
                                message.TechMessage = "Number of recs retrieved = " + dataSet.Tables[0].Rows.Count + " in " + DateTime.UtcNow.Subtract(startTime).TotalMilliseconds + " ms";
                            }
                        }
                        // SaveMessage gets the caller's connection and transaction, which are null
                        // when the connection is local, not the local conn.
                        SaveMessage(message, dbConnection, dbTransaction);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        if (exception != null)
                        {
                            // Throwing from the inner finally rethrows the original query
                            // exception after logging has been attempted.
                            throw exception;
                        }
                    }
                }
            }
            // Example: a statement that produces no result set, such as an UPDATE passed here by
            // mistake, returns null.
            if (dataSet.Tables.Count > 0)
            {
                return dataSet.Tables[0];
            }
            return null;
        }

        /// <summary>
        /// Mirrors ExecuteSelectSQL, except that a local connection comes from GetConnectionAsync.
        /// Open and Fill are still synchronous, so the remaining work blocks the thread that
        /// continues after the await.
        /// </summary>
        public async Task<DataTable> ExecuteSelectSQLAsync(String sql, DbParameter[] parameters = null, DbConnection dbConnection = null, DbTransaction dbTransaction = null, bool logSQL = true, String initialCatalog = null)
        {
            if (dbConnection != null && dbConnection.State == ConnectionState.Closed)
            {
                dbConnection = null;
                dbTransaction = null;
            }
            DateTime startTime = DateTime.UtcNow;
            DataSet dataSet = new DataSet();
            bool isLocalConn = dbConnection == null;
            DbConnection conn = null;
            MessageDOType message = new MessageDOType();
            message.MessageType = MessageType.Info;
            message.MessageText = "SQL: " + sql;
            message.MessageSource = MessageSource.SQLServerDatabaseManager;
            message.InputData = SerializeDbParameters(parameters);
            Exception exception = null;
            try
            {
                conn = isLocalConn ? (await GetConnectionAsync(initialCatalog)) : dbConnection;
                if (conn == null)
                {
                    return null;
                }
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                DbCommand cmd = GetDbCommand(sql, conn);
                cmd.Transaction = dbTransaction;
                if (parameters != null && parameters.Length > 0)
                {
                    cmd.Parameters.AddRange(parameters);
                }
                DbDataAdapter dataAdapter = GetDbDataAdapter(cmd);
                dataAdapter.Fill(dataSet);
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (isLocalConn && conn != null)
                {
                    conn.Close();
                }
                if (logSQL || exception != null)// log only exceptions even if logSQL is false
                {
                    try
                    {
                        if (exception != null)
                        {
                            message.MessageType = MessageType.Error;
                            message.TechMessage = exception.Message;
                            message.TechMessage += Environment.NewLine + exception.StackTrace;
                        }
                        else
                        {
                            if (dataSet.Tables.Count > 0 && dataSet.Tables[0] != null)
                            {
                                message.TechMessage = "Number of recs retrieved = " + dataSet.Tables[0].Rows.Count + " in " + DateTime.UtcNow.Subtract(startTime).TotalMilliseconds + " ms";
                            }
                        }
                        SaveMessage(message, dbConnection, dbTransaction);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        if (exception != null)
                        {
                            throw exception;
                        }
                    }
                }
            }
            if (dataSet.Tables.Count > 0)
            {
                return dataSet.Tables[0];
            }
            return null;
        }
        public async Task<int> ExecuteCountSQLAsync(String sql, DbParameter[] parameters = null, DbConnection dbConnection = null, DbTransaction dbTransaction = null, bool logSQL = true)
        {
            // Runs ExecuteCountSQL on a thread-pool task with the same arguments, so the result
            // and exception rules are identical.
            return await Task<int>.Factory.StartNew(() =>
            {
                return ExecuteCountSQL(sql, parameters, dbConnection, dbTransaction, logSQL);
            });
        }

        /// <summary>
        /// Returns the first column of the first row of the first result set as an int. Example:
        /// SELECT COUNT(*) giving 42 returns 42. A result set with no rows or a value that cannot
        /// be converted returns 0. No result set at all returns int.MinValue.
        /// </summary>
        public int ExecuteCountSQL(String sql, DbParameter[] parameters = null, DbConnection dbConnection = null, DbTransaction dbTransaction = null, bool logSQL = true)
        {
            if (dbConnection != null && dbConnection.State == ConnectionState.Closed)
            {
                dbConnection = null;
                dbTransaction = null;
            }
            DateTime startTime = DateTime.UtcNow;
            DataSet dataSet = new DataSet();
            bool isLocalConn = dbConnection == null;
            DbConnection conn = null;
            MessageDOType message = new MessageDOType();
            message.MessageType = MessageType.Info;
            message.MessageText = "SQL: " + sql;
            message.MessageSource = MessageSource.SQLServerDatabaseManager;
            message.InputData = SerializeDbParameters(parameters);
            Exception exception = null;
            try
            {
                // Unlike the select methods, this one uses GetConnection without a catalog and
                // never opens the connection itself. Fill opens a closed connection for the
                // duration and closes it again afterwards.
                conn = isLocalConn ? GetConnection() : dbConnection;
                DbCommand cmd = GetDbCommand(sql, conn);
                cmd.Transaction = dbTransaction;
                if (parameters != null && parameters.Length > 0)
                {
                    cmd.Parameters.AddRange(parameters);
                }
                DbDataAdapter dataAdapter = GetDbDataAdapter(cmd);
                dataAdapter.Fill(dataSet);
            }
            catch (Exception ex)
            {
                exception = ex;
            }
            finally
            {
                if (isLocalConn && conn != null)
                {
                    conn.Close();
                }
                if (logSQL || exception != null)// log only exceptions even if logSQL is false
                {
                    try
                    {
                        if (exception != null)
                        {
                            message.MessageType = MessageType.Error;
                            message.TechMessage = exception.Message;
                            message.TechMessage += Environment.NewLine + exception.StackTrace;
                        }
                        else
                        {
                            if (dataSet.Tables.Count > 0 && dataSet.Tables[0] != null)
                            {
                                message.TechMessage = "Number of recs retrieved = " + dataSet.Tables[0].Rows.Count + " in " + DateTime.UtcNow.Subtract(startTime).TotalMilliseconds + " ms";
                            }
                        }
                        SaveMessage(message, dbConnection, dbTransaction);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        if (exception != null)
                        {
                            throw exception;
                        }
                    }
                }
            }
            if (dataSet.Tables.Count > 0)
            {
                try
                {
                    // Rows[0] throws on an empty result and Convert.ToInt32 throws on DBNull. Both
                    // land in the catch, so SUM over no rows, which yields NULL, returns 0.
                    return Convert.ToInt32(dataSet.Tables[0].Rows[0][0]);
                }
                catch (Exception)
                {
                    return 0;
                }
            }
            return int.MinValue;
        }

        /// <summary>
        /// Executes the SQl against the database. Returns an exception in case
        /// the data adapter has been running into errors when executing the
        /// command.
        /// </summary>
        /// <param name="sql"></param>
        public int ExecuteSQL(String sql, DbParameter[] parameters = null, DbConnection dbConnection = null, DbTransaction dbTransaction = null, bool logSQL = true, string ignoreExceptionContainingString = null, int commandTimeout = -1, String initialCatalog = null)
        {
            // A closed caller connection is dropped with its transaction, as in ExecuteSelectSQL.
            if (dbConnection != null && dbConnection.State == ConnectionState.Closed)
            {
                dbConnection = null;
                dbTransaction = null;
            }
            DateTime startTime = DateTime.UtcNow;
            // Holds the ExecuteNonQuery count. It stays 0 when the statement fails with an ignored
            // message.
            int recordsUpdated = 0;
            bool isLocalConn = dbConnection == null;
            DbConnection conn = null;
            MessageDOType message = new MessageDOType();
            message.MessageType = MessageType.Info;
            message.MessageText = "SQL: " + sql;
            message.MessageSource = MessageSource.SQLServerDatabaseManager;
            message.InputData = SerializeDbParameters(parameters);

            Exception exception = null;
            try
            {
                conn = isLocalConn ? GetConnection(initialCatalog) : dbConnection;
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                DbCommand cmd = GetDbCommand(sql, conn);
                // -1 means "use the default", which is five times DEFAULT_COMMAND_TIMEOUT_IN_SECS;
                // if that constant were 30, the limit would be 150 seconds. Any other value,
                // including 0, is used as given.
                if (commandTimeout == -1)
                {
                    cmd.CommandTimeout = DEFAULT_COMMAND_TIMEOUT_IN_SECS * 5;
                }
                else
                {
                    cmd.CommandTimeout = commandTimeout;
                }

                cmd.Transaction = dbTransaction;
                if (parameters != null && parameters.Length > 0)
                {
                    cmd.Parameters.AddRange(parameters);
                }
                recordsUpdated = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // An error is suppressed only when ignoreExceptionContainingString is non-blank
                // and occurs in its message, matched case-sensitively. Example: DropColumn passes
                // "does not exist". A missing column then leaves exception null, nothing is
                // thrown, and the log records 0 records updated.
                if (String.IsNullOrWhiteSpace(ignoreExceptionContainingString) || ex.Message.IndexOf(ignoreExceptionContainingString) < 0)
                {
                    exception = ex;
                }
            }
            finally
            {
                if (isLocalConn && conn != null)
                {
                    conn.Close();
                }
                // Entered when logging is on or a real error occurred, so a suppressed error is
                // logged only when logSQL is true.
                if (logSQL || exception != null)
                {
                    try
                    {
                        if (exception != null)
                        {
                            message.MessageType = MessageType.Error;
                            message.TechMessage = exception.Message;
                            message.TechMessage += Environment.NewLine + exception.StackTrace;
                        }
                        else
                        {
                            message.TechMessage = "Number of recs updated = " + recordsUpdated +
                                " in " + DateTime.UtcNow.Subtract(startTime).TotalMilliseconds + " ms";
                        }
                        SaveMessage(message, dbConnection, dbTransaction);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        if (exception != null)
                        {
                            // Rethrows the unsuppressed failure after logging has been attempted
                            // and any local connection has been closed.
                            throw exception;
                        }
                    }
                }
            }
            return recordsUpdated;
        }

        private string SerializeDbParameters(DbParameter[] parameters)
        {
            if (parameters == null || parameters.Length == 0)
            {
                return String.Empty;
            }
            StringBuilder sb = new StringBuilder();
            foreach (DbParameter parameter in parameters)
            {
                // Each parameter is written independently, so one whose value throws from ToString
                // is left out without losing the others.
                try
                {
                    sb.Append(parameter.ParameterName + " = " + (parameter.Value != null ? parameter.Value.ToString() : String.Empty) + "||");
                }
                catch (Exception)
                {
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Simple method to cast DataRow to the specified DO type.
        /// Uses Reflection to perform genericss
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="record"></param>
        /// <returns></returns>
        public virtual T CreateDO<T>(DataRow dataRow)
        {
            Type type = typeof(T);
            // Creates T by its full name from T's own assembly, which needs a public parameterless
            // constructor.
            T retVal = (T)System.Reflection.Assembly.GetAssembly(type).CreateInstance(type.FullName);
            System.Reflection.PropertyInfo[] properties = retVal.GetType().GetProperties();
            foreach (System.Reflection.PropertyInfo field in properties)
            {
                try
                {
                    // Public properties are matched to columns by name; a property without a
                    // matching column keeps its default value.
                    if (!dataRow.Table.Columns.Contains(field.Name))
                    {
                        continue;
                    }
                    object value = dataRow[field.Name];
                    // DBNull values are skipped, so the member keeps whatever value its
                    // constructor set.
                    if (value == DBNull.Value)
                    {
                        continue;
                    }
                    if (field.CanWrite)
                    {
                        // For an enum property, the column value is read as a string and parsed by
                        // member name, so "Ended" becomes the Ended member. A non-string value
                        // gives null to Enum.Parse, which throws. For other type mismatches the
                        // raw value is tried directly, and if it cannot be assigned the exception
                        // is swallowed and the property keeps its default.
                        if (field.PropertyType != value.GetType())
                        {
                            Type enumType = field.PropertyType;
                            if (enumType.IsEnum)
                            {
                                field.SetValue(retVal, Enum.Parse(enumType, value as string), null);
                            }
                            else
                            {
                                field.SetValue(retVal, value, null);
                            }
                        }
                        else
                        {
                            field.SetValue(retVal, value, null);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // Public fields follow the same mapping rules as properties, so a member present as
            // both is filled in both passes.
            System.Reflection.FieldInfo[] fields = retVal.GetType().GetFields();
            foreach (System.Reflection.FieldInfo field in fields)
            {
                try
                {
                    if (!dataRow.Table.Columns.Contains(field.Name))
                    {
                        continue;
                    }
                    object value = dataRow[field.Name];
                    if (value == DBNull.Value)
                    {
                        continue;
                    }
                    if (field.FieldType != value.GetType())
                    {
                        Type enumType = field.FieldType;
                        if (enumType.IsEnum)
                        {
                            field.SetValue(retVal, Enum.Parse(enumType, value as string));
                        }
                        else
                        {
                            field.SetValue(retVal, value);
                        }
                    }
                    else
                    {
                        field.SetValue(retVal, value);
                    }
                }
                catch (Exception)
                {
                }
            }
            return retVal;
        }

        /// <summary>
        /// Simple method to cast DataTable to the specified DO type
        /// in a List and return it to the caller
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public virtual List<T> CreateDOsAsList<T>(DataTable dataTable)
        {
            // Creates one object per row, in row order; an empty table gives an empty list.
            List<T> retVal = new List<T>();
            foreach (DataRow dr in dataTable.Rows)
            {
                retVal.Add(CreateDO<T>(dr));
            }
            return retVal;
        }

        /// <summary>
        /// Saves the data table into the location specified by the database manager.
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="tableName"></param>
        /// <param name="identityColumnName"></param>
        /// <returns></returns>
        public bool SaveChanges(DataTable dataTable, String tableName, DbConnection dbConnection = null, DbTransaction dbTransaction = null, String identityColumnName = "")
        {
            // Without an identity column the save goes straight through. With one, the
            // table-to-column entry exists only for the duration of this call, so OnRowUpdated can
            // find it, and the finally block removes it even when the save throws.
            if (String.IsNullOrWhiteSpace(identityColumnName))
            {
                return SaveChangesNoLock(dataTable, tableName, false, dbConnection, dbTransaction);
            }
            else
            {
                bool retVal = false;
                try
                {
                    mapOfIdentityColumnNameByDataTable.Add(dataTable, identityColumnName);
                    retVal = SaveChangesNoLock(dataTable, tableName, true, dbConnection, dbTransaction);
                }
                finally
                {
                    mapOfIdentityColumnNameByDataTable.Remove(dataTable);
                }
                return retVal;
            }
        }

        /// <summary>
        /// Batches the updates to the tables. 
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="tableName"></param>
        /// <param name="retrieveIdentityValue"></param>
        /// <param name="dbConnection"></param>
        /// <param name="dbTransaction"></param>
        /// <returns></returns>
        private bool SaveChangesNoLock(DataTable dataTable, String tableName, bool retrieveIdentityValue, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Writes the table's pending changes through a data adapter. Rows that fail are
            // flagged rather than stopping the save, so the result is true only when no row ends
            // up in error. Other exceptions roll back the transaction; unique key violations then
            // return false, and the rest go to HandleException.
            bool retVal = false;
            DbDataAdapter da = null;
            bool isLocal = dbConnection == null;
            try
            {
                if (dbConnection == null)
                {
                    dbConnection = GetConnection();
                    isLocal = true;
                }
                if (dbConnection.State != ConnectionState.Open)
                {
                    try
                    {
                        dbConnection.Open();
                    }
                    catch (Exception)
                    {
                        dbConnection = GetConnection();
                        isLocal = true;
                    }
                }
                if (isLocal)
                {
                    dbTransaction = dbConnection.BeginTransaction();
                }

                //select first and always get fresh data for update. This way the date is not quite stale.
                String retrieveSql = "SELECT * FROM " + tableName;
                // This SELECT is the adapter's select command, and the command builder derives its
                // INSERT, UPDATE and DELETE statements from its schema. Generated UPDATE and
                // DELETE statements need a primary key or unique column on the table.
                DbCommand retrieveCmd = dbConnection.CreateCommand();
                retrieveCmd.CommandTimeout = DEFAULT_COMMAND_TIMEOUT_IN_SECS;
                retrieveCmd.CommandText = retrieveSql;
                retrieveCmd.CommandType = CommandType.Text;
                retrieveCmd.Transaction = dbTransaction;

                da = GetDbDataAdapter(retrieveCmd);

                if (retrieveIdentityValue)
                {
                    // The handler is attached only when identity values must be read back, and the
                    // finally block detaches it again.
                    SetRowUpdatedEventHandler(da, OnRowUpdated);
                }
                // With ContinueUpdateOnError, a failing row gets its RowError set and the
                // remaining rows are still sent, instead of Update throwing.
                da.ContinueUpdateOnError = true;
                da.UpdateBatchSize = BATCH_SIZE_FOR_UPDATES;
                // No insert, update or delete commands are assigned to da directly; Update relies
                // on the ones supplied by the builder obtained for it.
                var cmdbldr = GetCommandBuilder(da);

                // The caller's table is renamed to tableName and keeps that name after the call.
                dataTable.TableName = tableName;
                int nrecs = da.Update(dataTable);
                LogManagerType.LogDebug(LogManager, "DbManager SaveChangesNoLock(): TableName: " + tableName + ", NumRecs: " + dataTable.Rows.Count + ", NumSaved: " + nrecs);
                // The commit happens before row errors are checked, so rows that succeeded stay
                // saved even when the method returns false.
                if (isLocal && dbTransaction != null)
                {
                    dbTransaction.Commit();
                }

                // Errors are collected before AcceptChanges. AcceptChanges then marks every row
                // unchanged, including failed ones, so a later save will not resend them.
                DataRow[] recsInError = dataTable.GetErrors();
                dataTable.AcceptChanges();
                if (recsInError != null && recsInError.Length > 0)
                {
                    retVal = false;
                }
                else
                {
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                // The rollback also applies to a caller's transaction, so the caller's earlier
                // work in that transaction is undone as well.
                if (dbTransaction != null)
                {
                    dbTransaction.Rollback();
                }
                //Ignore unique key violations
                if (ex.Message.Contains("Violation of UNIQUE KEY constraint"))
                {
                }
                else
                {
                    HandleException(ex);
                }
            }
            finally
            {
                // Detaching the handler keeps identity retrieval limited to saves that asked for
                // it when the same adapter is used.
                if (retrieveIdentityValue && da != null)
                {
                    RemoveRowUpdatedEventHandler(da, OnRowUpdated);
                }
                if (isLocal && dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            return retVal;
        }

        private void OnRowUpdated(Object sender, RowUpdatedEventArgs e)
        {
            // Acts only on inserts that succeeded, and only for tables registered by SaveChanges
            // with a non-blank identity column name.
            if (e.StatementType == StatementType.Insert && e.Status == UpdateStatus.Continue && mapOfIdentityColumnNameByDataTable.ContainsKey(e.Row.Table))
            {
                if (!String.IsNullOrWhiteSpace(mapOfIdentityColumnNameByDataTable[e.Row.Table]))
                {
                    //Select the current identity value from the insert.
                    String identitySql = "SELECT @@IDENTITY";
                    // SELECT @@IDENTITY runs on the insert's own connection and transaction, so it
                    // reads the last identity value generated on that connection.
                    IDbCommand identityRetrieveCmd = e.Command.Connection.CreateCommand();
                    identityRetrieveCmd.CommandText = identitySql;
                    identityRetrieveCmd.CommandType = CommandType.Text;
                    identityRetrieveCmd.Transaction = e.Command.Transaction;
                    long identityValue = Convert.ToInt64(identityRetrieveCmd.ExecuteScalar());
                    Console.WriteLine("Table name: " + e.Row.Table.TableName + ", ID Column name: " + mapOfIdentityColumnNameByDataTable[e.Row.Table] + ", ID Column Value: " + identityValue);
                    // Example: an insert that received identity 1042 writes 1042 into the
                    // registered identity column of that row, so the caller sees the
                    // database-assigned key without re-querying.
                    e.Row[mapOfIdentityColumnNameByDataTable[e.Row.Table]] = identityValue;
                }
            }
        }

        #endregion Metadata access methods
    }
}
