/*
 * Implements the SQL Server side of the database manager. It builds connection strings and opens
 * connections with retries, creates, lists, backs up, restores and drops databases, and creates
 * the product-related tables with their indexes. Most operations start from GetConnection, which
 * uses the stored _connectionString unless a database name is passed, so SwitchDatabase changes
 * where later calls run. Server-level work such as creating, dropping and restoring databases
 * connects to the MASTER database instead. The table creators take a list of existing table names
 * and do nothing when their table is already in it, and a dispatcher picks the creator by enum
 * value.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using Main.DataObject;
using eBayAPIManager.ebaySvc;
using Main.ViewModel;

namespace Main.DatabaseManager
{
    public partial class SQLServerDatabaseManagerType : BaseSQLServerDatabaseManagerType
    {
        #region Methods

        /// <summary>
        /// Creates the product variant table with the identity key VariantId and indexes on
        /// SP_SysId, Id, ProductId and SKU. It returns true without touching the database when the
        /// name is already in tableNames, compared case-insensitively. Any SQL error from the
        /// statements propagates to the caller.
        /// </summary>
        private bool CreateTable_Shopify_ProductVariant(string[] tableNames)
        {
            if (DoesTableExist(ShopifyTableNamesEnum.ShopifyProductVariant.ToString(), tableNames))
            {
                return true;
            }

            string sql = "CREATE TABLE " + ShopifyTableNamesEnum.ShopifyProductVariant + "(";
            sql += "VariantId BIGINT NOT NULL IDENTITY,";
            sql += "SP_SysId BIGINT NOT NULL,";
            sql += "Id BIGINT NULL,";
            sql += "ProductId BIGINT NULL,";
            sql += "Barcode NVARCHAR(50) NULL,";
            sql += "CompareAtPrice DECIMAL(15,2) NULL,";
            sql += "CreatedAt DATETIME NULL,";
            sql += "FulfillmentService NVARCHAR(100) NULL,";
            sql += "Grams DECIMAL(15,2) NULL,";
            sql += "InventoryManagement NVARCHAR(20) NULL,";
            sql += "InventoryPolicy NVARCHAR(20) NULL,";
            sql += "InventoryQuantity BIGINT NULL,";
            sql += "OldInventoryQuantity BIGINT NULL,";
            sql += "Option1 NVARCHAR(100) NULL,";
            sql += "Option2 NVARCHAR(100) NULL,";
            sql += "Option3 NVARCHAR(100) NULL,";
            sql += "Position BIGINT NULL,";
            sql += "Price DECIMAL(15,2) NULL,";
            // SQL Server converts the string 'false' to bit 0, so rows inserted without a value
            // for this column get 0.
            sql += "RequiresShipping BIT NOT NULL DEFAULT 'false',";
            sql += "SKU NVARCHAR(50) NULL,";
            sql += "Taxable BIT NOT NULL DEFAULT 'false',";
            sql += "TaxCode NVARCHAR(50) NULL,";
            sql += "Title NVARCHAR(255) NULL,";
            sql += "UpdatedAt DATETIME NULL,";
            sql += "Weight DECIMAL(15,2) NULL,";
            sql += "WeightUnit NVARCHAR(2) NULL,";
            sql += "DateCreated DATETIME NOT NULL,";
            sql += "DateLastUpdated DATETIME NOT NULL,";
            sql += "CONSTRAINT PK_Shopify_ProductVariant PRIMARY KEY (VariantId)";
            sql += ")";

            // The table and its indexes are created on one connection to the current database, and
            // the indexes must follow the table because they reference it. If an index fails, the
            // table stays created and is skipped once its name appears in tableNames.
            using (SqlConnection conn = (SqlConnection)GetConnection())
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();

                sql = "CREATE INDEX IDX_Shopify_ProductVariant_SP_SysId ON " + ShopifyTableNamesEnum.ShopifyProductVariant + " (SP_SysId)";
                cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();

                sql = "CREATE INDEX IDX_Shopify_ProductVariant_Id ON " + ShopifyTableNamesEnum.ShopifyProductVariant + " (Id)";
                cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();

                sql = "CREATE INDEX IDX_Shopify_ProductVariant_ProductId ON " + ShopifyTableNamesEnum.ShopifyProductVariant + " (ProductId)";
                cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();

                sql = "CREATE INDEX IDX_Shopify_ProductVariant_SKU ON " + ShopifyTableNamesEnum.ShopifyProductVariant + " (SKU)";
                cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates the product image table keyed by the identity ImageId, following the variant
        /// table's pattern: skip if listed, otherwise create the table and then its indexes on one
        /// connection.
        /// </summary>
        private bool CreateTable_Shopify_ProductImage(string[] tableNames)
        {
            if (DoesTableExist(ShopifyTableNamesEnum.ShopifyProductImage.ToString(), tableNames))
            {
                return true;
            }

            string sql = "CREATE TABLE " + ShopifyTableNamesEnum.ShopifyProductImage + "(";
            sql += "ImageId BIGINT NOT NULL IDENTITY,";
            sql += "SP_SysId BIGINT NOT NULL,";
            sql += "Position BIGINT NOT NULL,";
            sql += "Id BIGINT NULL,";
            sql += "ProductId BIGINT NULL,";
            sql += "AltText VARCHAR(2000) NULL,";
            sql += "CreatedAt DATETIME NULL,";
            sql += "Src VARCHAR(2000) NULL,";
            sql += "UpdatedAt DATETIME NULL,";
            sql += "VariantIds VARCHAR(2000) NULL,";
            sql += "DateCreated DATETIME NOT NULL,";
            sql += "DateLastUpdated DATETIME NOT NULL,";
            sql += "CONSTRAINT PK_Shopify_ProductImage PRIMARY KEY (ImageId)";
            sql += ")";

            using (SqlConnection conn = (SqlConnection)GetConnection())
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();

                // The unique index allows at most one image row per SP_SysId and Position pair, so
                // a second image at the same position for the same SP_SysId is rejected.
                sql = "CREATE UNIQUE INDEX UIDX_Shopify_ProductImage_SP_SysId_Position ON " + ShopifyTableNamesEnum.ShopifyProductImage + " (SP_SysId, Position)";
                cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();

                sql = "CREATE INDEX IDX_Shopify_ProductImage_Id ON " + ShopifyTableNamesEnum.ShopifyProductImage + " (Id)";
                cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();

                sql = "CREATE INDEX IDX_Shopify_ProductImage_ProductId ON " + ShopifyTableNamesEnum.ShopifyProductImage + " (ProductId)";
                cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Creates the metafield table, where SP_SysType sits next to SP_SysId so the same numeric
        /// id can appear under different types.
        /// </summary>
        private bool CreateTable_ShopifyMetafield(string[] tableNames)
        {
            if (DoesTableExist(ShopifyTableNamesEnum.ShopifyMetafield.ToString(), tableNames))
            {
                return true;
            }

            string sql = "CREATE TABLE " + ShopifyTableNamesEnum.ShopifyMetafield + "(";
            sql += "MetafieldId BIGINT NOT NULL IDENTITY,";
            sql += "SP_SysId BIGINT NOT NULL,";
            sql += "SP_SysType NVARCHAR(20) NOT NULL,";
            sql += "Id BIGINT NULL,";
            sql += "CreatedAt DATETIME NULL,";
            sql += "Description NVARCHAR(4000) NULL,";
            // Key is a reserved word in T-SQL, hence the brackets.
            sql += "[Key] VARCHAR(30) NOT NULL,";
            sql += "Namespace VARCHAR(20) NULL,";
            sql += "OwnerId BIGINT NULL,";
            sql += "OwnerResource VARCHAR(50) NULL,";
            sql += "UpdatedAt DATETIME NULL,";
            sql += "Value VARCHAR(100) NOT NULL,";
            sql += "ValueType VARCHAR(15) NOT NULL,";
            sql += "DateCreated DATETIME NOT NULL,";
            sql += "DateLastUpdated DATETIME NOT NULL,";
            sql += "CONSTRAINT PK_Shopify_Metafield PRIMARY KEY (MetafieldId)";
            sql += ")";

            using (SqlConnection conn = (SqlConnection)GetConnection())
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();

                // Unique on the pair, so each SP_SysId and SP_SysType combination holds a single
                // metafield row; a second row for, say, id 5 with the same type is rejected.
                sql = "CREATE UNIQUE INDEX IDX_Shopify_Metafield_SysId_SysType ON " + ShopifyTableNamesEnum.ShopifyMetafield + " (SP_SysId, SP_SysType)";
                cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();

                sql = "CREATE INDEX IDX_Shopify_Metafield_Id ON " + ShopifyTableNamesEnum.ShopifyMetafield + " (Id)";
                cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();

                sql = "CREATE INDEX IDX_Shopify_Metafield_OwnerId ON " + ShopifyTableNamesEnum.ShopifyMetafield + " (OwnerId)";
                cmd = new SqlCommand(sql, conn);
                cmd.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Dispatches to the creator for the given table; any enum value not listed in the switch
        /// leaves saveResult false and creates nothing.
        /// </summary>
        private bool CreateShopifyTable(ShopifyTableNamesEnum tableNameEnum, string[] tableNames)
        {
            bool saveResult = false;

            switch (tableNameEnum)
            {
                case (ShopifyTableNamesEnum.ShopifyMetafield):
                    saveResult = CreateTable_ShopifyMetafield(tableNames);
                    break;
                case (ShopifyTableNamesEnum.ShopifyProduct):
                    saveResult = CreateTable_ShopifyProduct(tableNames);
                    break;
                case (ShopifyTableNamesEnum.ShopifyProductImage):
                    saveResult = CreateTable_Shopify_ProductImage(tableNames);
                    break;
                case (ShopifyTableNamesEnum.ShopifyProductOption):
                    saveResult = CreateTable_Shopify_ProductOption(tableNames);
                    break;
                case (ShopifyTableNamesEnum.ShopifyProductVariant):
                    saveResult = CreateTable_Shopify_ProductVariant(tableNames);
                    break;
            }

            return saveResult;
        }

        /// <summary>
        /// Stores the server settings and builds the default connection string for databaseName. It
        /// also assigns the log manager to the static field on the base class, so every instance
        /// shares whichever log manager was set last.
        /// </summary>
        public SQLServerDatabaseManagerType(string serverName, string instanceName, string databaseName = null, bool isNTAuthentication = true, string userName = null, string password = null)
        {
            this._serverName = serverName;
            this._instanceName = instanceName;
            this._databaseName = databaseName;
            this._isNTAuthentication = isNTAuthentication;
            this._userName = userName;
            this._password = password;
            this._connectionString = BuildConnectionString(this._databaseName);

            BaseSQLServerDatabaseManagerType.LogManager = BaseViewModel.LogManager;
        }

        /// <summary>
        /// Combines the server and the trimmed instance into the data source, so server "srv" and
        /// instance " inst " give "srv\inst", while an empty or whitespace instance leaves just
        /// "srv". Windows authentication sets IntegratedSecurity and omits the user and password;
        /// otherwise the stored credentials are added.
        /// </summary>
        private string BuildConnectionString(string dbName = null)
        {
            string datasource = _serverName;
            if (!String.IsNullOrWhiteSpace(_instanceName))
            {
                datasource += "\\" + _instanceName.Trim();
            }

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = datasource;
            builder.InitialCatalog = dbName;
            builder.IntegratedSecurity = _isNTAuthentication;
            if (!_isNTAuthentication)
            {
                builder.UserID = _userName;
                builder.Password = _password;
            }

            return builder.ConnectionString;
        }

        /// <summary>
        /// Makes a name usable inside square brackets by doubling each closing bracket, so "a]b"
        /// becomes "a]]b"; null stays null.
        /// </summary>
        private static string EscapeIdentifier(string name)
        {
            return name == null ? null : name.Replace("]", "]]");
        }

        /// <summary>
        /// Makes text usable inside a single-quoted SQL literal by doubling each quote, so "it's"
        /// becomes "it''s"; null stays null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Runs CREATE DATABASE against MASTER and returns true on success. A SqlException whose
        /// message mentions permission denied yields false with an errorMessage matched to the
        /// authentication mode. One mentioning already exists triggers an attach attempt, and any
        /// other SqlException is rethrown.
        /// </summary>
        public override bool CreateDatabase(string databaseName, out string errorMessage)
        {
            bool result = false;

            errorMessage = null;
            string sql = "CREATE DATABASE [" + EscapeIdentifier(databaseName) + "]";
            using (SqlConnection conn = (SqlConnection)GetConnection(MASTER))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                try
                {
                    cmd.ExecuteNonQuery();
                    result = true;
                }
                catch (SqlException e)
                {
                    Common.LogManagerType.LogDebug(LogManager, "Create database caused exception: " + e.Message);
                    if (e.Message.Contains("permission denied"))
                    {
                        if (_isNTAuthentication)
                        {
                            errorMessage = "Current Windows account does not have permission to CREATE Database. Either GRANT PERMISSION to the account or use SQL Server Authentication with an account that has permission to CREATE DATABASE.";
                        }
                        else
                        {
                            errorMessage = "The SQL Server account '" + _userName + "' does not have permission to CREATE DATABASE. Either GRANT PERMISSION to the account or use a different account.";
                        }
                    }
                    else if (e.Message.Contains("already exists"))
                    {
                        // The attach path looks for the database's files in the instance's default
                        // data and log folders under fixed file names; a trailing backslash is
                        // added so the file name can be appended directly.
                        string defaultDatabasePath = GetDefaultDatabasePath();
                        string defaultLogPath = GetDefaultLogPath();
                        if (!defaultDatabasePath.EndsWith("\\"))
                        {
                            defaultDatabasePath += "\\";
                        }
                        if (!defaultLogPath.EndsWith("\\"))
                        {
                            defaultLogPath += "\\";
                        }

                        var mdfFile = defaultDatabasePath + "WonderLister.mdf";
                        var ldfFile = defaultLogPath + "WonderLister_Log.ldf";

                        // Appending to the original statement turns it into CREATE DATABASE [name]
                        // ON (FILENAME = N'...mdf'), (FILENAME = N'...ldf') FOR ATTACH.
                        sql += " ON (FILENAME = N'" + EscapeLiteral(mdfFile) + "'), ";
                        sql += " (FILENAME = N'" + EscapeLiteral(ldfFile) + "') FOR ATTACH";

                        try
                        {
                            Common.LogManagerType.LogDebug(LogManager, "Trying attach database command: " + sql);
                            cmd = new SqlCommand(sql, conn);
                            cmd.ExecuteNonQuery();
                            result = true;
                        }
                        catch (Exception e1)
                        {
                            // An attach failure is only logged, and the method then returns false
                            // with errorMessage still null.
                            Common.LogManagerType.LogDebug(LogManager, "Attach database caused exception: " + e1.Message);
                        }
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Asks the server for its default data folder through SERVERPROPERTY on a MASTER
        /// connection; returns null when the query raises a SqlException.
        /// </summary>
        private string GetDefaultDatabasePath()
        {
            string result = null;

            string sql = "SELECT [Default Data Path] = SERVERPROPERTY('InstanceDefaultDataPath')";
            using (SqlConnection conn = (SqlConnection)GetConnection(MASTER))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                try
                {
                    result = (string)cmd.ExecuteScalar();
                }
                catch (SqlException)
                {
                    return null;
                }
            }
            return result;
        }

        /// <summary>
        /// Works like the data path lookup, but for the default transaction log folder.
        /// </summary>
        private string GetDefaultLogPath()
        {
            string result = null;

            string sql = "SELECT [Default Log Path] = SERVERPROPERTY('InstanceDefaultLogPath')";
            using (SqlConnection conn = (SqlConnection)GetConnection(MASTER))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                try
                {
                    result = (string)cmd.ExecuteScalar();
                }
                catch (SqlException)
                {
                    return null;
                }
            }
            return result;
        }

        /// <summary>
        /// Drops the named database from a MASTER connection. A SqlException whose message contains
        /// already exists is swallowed, all others propagate, and the method returns true whenever
        /// it returns.
        /// </summary>
        public bool DropDatabase(string databaseName)
        {
            string sql = "DROP DATABASE [" + EscapeIdentifier(databaseName) + "]";
            using (SqlConnection conn = (SqlConnection)GetConnection(MASTER))
            {
                SqlCommand cmd = new SqlCommand(sql, conn);
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (SqlException e)
                {
                    if (!e.Message.Contains("already exists"))
                    {
                        throw;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Reads the server's database list through the ADO.NET schema collection "Databases" and
        /// skips tempdb, msdb, model and the database named by MASTER, lowercasing each name before
        /// comparing. Returns an empty array when no other database remains.
        /// </summary>
        public string[] GetListOfDatabaseNames()
        {
            List<string> databaseNames = new List<string>();

            DataTable dataTable = null;
            using (SqlConnection conn = (SqlConnection)GetConnection(MASTER))
            {
                // No connection: null, not an empty list, so that callers can tell the two apart.
                if (conn == null)
                {
                    return null;
                }
                dataTable = conn.GetSchema("Databases");
            }

            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    string db = (string)row["database_name"];
                    if (db.ToLowerInvariant().Equals(MASTER) || db.ToLowerInvariant().Equals("tempdb") || db.ToLowerInvariant().Equals("msdb") || db.ToLowerInvariant().Equals("model"))
                    {
                        continue;
                    }
                    databaseNames.Add(db);
                }
            }

            return databaseNames.ToArray();
        }

        public string[] GetListOfTableNames()
        {
            string[] tableNames = null;

            DataTable dataTable = null;
            using (SqlConnection conn = (SqlConnection)GetConnection())
            {
                if (conn == null)
                {
                    return null;
                }
                // The restrictions are catalog, schema, table name and table type; only the first
                // two are set, so every table and view in the dbo schema of the current database
                // is returned.
                dataTable = conn.GetSchema("Tables", new string[] { _databaseName, "dbo", null, null });
            }

            // With no rows, tableNames stays null rather than an empty array; DoesTableExist
            // treats null as an empty list.
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                int tblNameIndx = 0;
                tableNames = new string[dataTable.Rows.Count];
                foreach (DataRow row in dataTable.Rows)
                {
                    tableNames[tblNameIndx++] = (string)row["TABLE_NAME"];
                }
            }

            return tableNames;
        }

        /// <summary>
        /// Matches the name case-insensitively, using the current culture, against the databases
        /// from GetListOfDatabaseNames, so the skipped system databases are never reported as
        /// existing.
        /// </summary>
        public override bool DoesDatabaseExist(string databaseName)
        {
            bool result = false;

            // No list when the server does not answer: the database is then not found.
            string[] dbNames = GetListOfDatabaseNames() ?? new string[0];
            foreach (string db in dbNames)
            {
                if (databaseName.Equals(db, StringComparison.CurrentCultureIgnoreCase))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Runs a linear, case-insensitive (current culture) search; a null or empty list always
        /// gives false.
        /// </summary>
        public override bool DoesTableExist(string tableName, string[] tableNames)
        {
            bool result = false;

            if (tableNames != null && tableNames.Length > 0)
            {
                foreach (String t in tableNames)
                {
                    if (tableName.Equals(t, StringComparison.CurrentCultureIgnoreCase))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only the stored name and connection string change and no connection is opened, so a
        /// database that does not exist is noticed only when a later connection attempt fails. The
        /// password is removed from the logged copy of the connection string.
        /// </summary>
        public override bool SwitchDatabase(string databaseName)
        {
            _databaseName = databaseName;

            _connectionString = BuildConnectionString(databaseName);
            SqlConnectionStringBuilder logBuilder = new SqlConnectionStringBuilder(_connectionString);
            logBuilder.Remove("Password");
            Common.LogManagerType.LogDebug(LogManager, "Switching database to: " + databaseName + ", Conn string: " + logBuilder.ConnectionString);

            return true;
        }

        public override int TruncateTable(String tableName)
        {
            // The name goes into the statement unchanged and without brackets.
            string sql = "TRUNCATE TABLE " + tableName;
            return ExecuteSQL(sql);
        }

        /// <summary>
        /// The SELECT gives the adapter its select command. The command builder created from it
        /// generates the insert, update and delete commands that Update uses for the added,
        /// modified and deleted rows in dataTable. Returns the number of rows the adapter reports
        /// as updated.
        /// </summary>
        public int UpdateUsingDataTable(String tableName, DataTable dataTable)
        {
            int result = 0;

            string sql = "SELECT * FROM " + tableName;
            using (SqlConnection conn = (SqlConnection)GetConnection())
            {
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
                // The builder is never referenced again, but constructing it attaches it to the
                // adapter, which is what supplies the generated commands.
                var cmdBuilder = GetCommandBuilder(adapter);
                result = adapter.Update(dataTable);
            }

            return result;
        }

        /// <summary>
        /// Opens a connection on the current connection string through the overload below.
        /// </summary>
        public override DbConnection GetConnection(bool retry = true)
        {
            return GetConnection(null, retry);
        }

        /// <summary>
        /// Returns an open connection owned by the caller, which must dispose it, or null when
        /// every attempt fails or shutdown has begun. With retry true the loop runs while retryCnt
        /// is 0 to 3, which allows up to four attempts; with retry false it makes one. Each failed
        /// attempt logs the exception unless first-time setup mode is on, then blocks for 2
        /// seconds, so four failures add 8 seconds on top of the open timeouts.
        /// </summary>
        public override DbConnection GetConnection(string databaseName, bool retry = true)
        {
            string connectionStringToUse = String.IsNullOrWhiteSpace(databaseName) ? _connectionString : BuildConnectionString(databaseName);
            int maxRetryCnt = 3;
            int retryCnt = 0;

            if (!retry)
            {
                maxRetryCnt = 0;
            }

            SqlConnection conn = null;
            while (retryCnt <= maxRetryCnt && conn == null)
            {
                // Checked before each attempt, so once shutdown starts the retries stop and the
                // method returns null.
                if (MainWindowViewModel.ShutdownInitiated)
                {
                    break;
                }
                retryCnt++;

                try
                {
                    conn = new SqlConnection(connectionStringToUse);
                    if (conn.State != ConnectionState.Open)
                    {
                        conn.Open();
                    }
                }
                catch (Exception e)
                {
                    // Resetting to null keeps the loop going, and a connection that failed to open
                    // is never returned.
                    conn = null;
                    if (!BaseViewModel.IsInFirstTimeSetupMode)
                    {
                        Common.LogManagerType.LogException(LogManager, e);
                    }
                    System.Threading.Thread.Sleep(2000);
                }
            }

            return conn;
        }

        /// <summary>
        /// Async counterpart of GetConnection with the same four-attempt limit and 2-second pause,
        /// but without the shutdown check; the pause uses Thread.Sleep, which blocks the calling
        /// thread.
        /// </summary>
        public override async Task<DbConnection> GetConnectionAsync(string databaseName, bool retry = true)
        {
            string connectionStringToUse = String.IsNullOrWhiteSpace(databaseName) ? _connectionString : BuildConnectionString(databaseName);
            int maxRetryCnt = 3;
            int retryCnt = 0;

            if (!retry)
            {
                maxRetryCnt = 0;
            }

            SqlConnection conn = null;
            while (retryCnt <= maxRetryCnt && conn == null)
            {
                retryCnt++;

                try
                {
                    conn = new SqlConnection(connectionStringToUse);
                    if (conn.State != ConnectionState.Open)
                    {
                        await conn.OpenAsync();
                    }
                }
                catch (Exception ex)
                {
                    conn = null;
                    if (!BaseViewModel.IsInFirstTimeSetupMode)
                    {
                        Common.LogManagerType.LogException(LogManager, ex);
                    }
                    System.Threading.Thread.Sleep(2000);
                }
            }

            return conn;
        }

        /// <summary>
        /// Commands created here get a 300-second timeout instead of SqlCommand's 30-second
        /// default.
        /// </summary>
        public override DbCommand GetDbCommand(string sql, DbConnection conn)
        {
            SqlCommand command = new SqlCommand(sql, (SqlConnection)conn);
            command.CommandTimeout = 300;
            return command;
        }

        /// <summary>
        /// The command must be a SqlCommand; the adapter uses it as its select command.
        /// </summary>
        public override DbDataAdapter GetDbDataAdapter(DbCommand cmd)
        {
            var cmdToUse = (SqlCommand)cmd;
            var adapter = new SqlDataAdapter(cmdToUse);
            return adapter;
        }

        public override DbCommandBuilder GetCommandBuilder(DbDataAdapter adapter)
        {
            SqlDataAdapter sqlDataAdapter = (SqlDataAdapter)adapter;
            SqlCommandBuilder cmdBuilder = new SqlCommandBuilder(sqlDataAdapter);

            return cmdBuilder;
        }

        /// <summary>
        /// The Action is wrapped in a SqlRowUpdatedEventHandler bound to its Invoke method, and the
        /// adapter must be a SqlDataAdapter.
        /// </summary>
        public override void SetRowUpdatedEventHandler(DbDataAdapter adapter, Action<object, RowUpdatedEventArgs> OnRowUpdated)
        {
            SqlDataAdapter sqlDataAdapter = adapter as SqlDataAdapter;
            sqlDataAdapter.RowUpdated += new SqlRowUpdatedEventHandler(OnRowUpdated);
        }

        public override void RemoveRowUpdatedEventHandler(DbDataAdapter adapter, Action<object, RowUpdatedEventArgs> OnRowUpdated)
        {
            SqlDataAdapter sqlDataAdapter = adapter as SqlDataAdapter;
            // The new wrapper equals the one added only when it wraps the same Action instance, so
            // callers must pass the same delegate object they subscribed with.
            sqlDataAdapter.RowUpdated -= new SqlRowUpdatedEventHandler(OnRowUpdated);
        }

        public override DbParameter[] GetDbParameters(int numParameters)
        {
            SqlParameter[] parameters = new SqlParameter[numParameters];
            for (int i = 0; i < numParameters; i++)
            {
                parameters[i] = new SqlParameter();
                parameters[i].ParameterName = "@p" + (i + 1);

                parameters[i].IsNullable = true;
                parameters[i].Value = DBNull.Value;
            }

            return parameters;
        }

        /// <summary>
        /// Drops the table and ignores errors whose message contains does not exist, so dropping a
        /// missing table is not an error; other failures propagate.
        /// </summary>
        public override void DropTable(string tableName)
        {
            string sql = "DROP TABLE " + tableName;

            try
            {
                ExecuteSQL(sql);
            }
            catch (Exception e)
            {
                if (!e.Message.Contains("does not exist"))
                {
                    throw;
                }
            }
        }

        public override long GetIdentityValue(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string sql = "SELECT @@IDENTITY";

            DataTable dt = ExecuteSelectSQL(sql, null, dbConnection, dbTransaction);
            return Convert.ToInt64(dt.Rows[0][0]);
        }

        /// <summary>
        /// Does not throw: any failure is reported through errorMessage, which stays empty on
        /// success. actualBackupFileFullPath tells the caller which file the backup was directed
        /// to, including when the path was generated here.
        /// </summary>
        public override void BackupDatabase(string backupFileFullPath, out string errorMessage, out string actualBackupFileFullPath)
        {
            errorMessage = string.Empty;
            actualBackupFileFullPath = string.Empty;

            try
            {
                // Without a path, the file goes into the BackupDirectory setting, or into a folder
                // under the common application data directory when that setting is blank. The
                // folder is created if missing, and the file is named Backup_ followed by the
                // local time as year_month_day_hour_minute_second and .bak.
                if (String.IsNullOrWhiteSpace(backupFileFullPath))
                {
                    string backupDir = GetSettingValue(SettingNameEnum.BackupDirectory);
                    if (String.IsNullOrWhiteSpace(backupDir))
                    {
                        var appDataDir = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                        backupDir = Path.Combine(appDataDir, @"WonderLister\DbBackups\");
                    }
                    if (!System.IO.Directory.Exists(backupDir))
                    {
                        System.IO.Directory.CreateDirectory(backupDir);
                    }

                    var backupFileNme = "Backup_" + string.Format("{0:yyyy_MM_dd_HH_mm_ss}", DateTime.Now) + ".bak";
                    backupFileFullPath = Path.Combine(backupDir, backupFileNme);
                }

                actualBackupFileFullPath = backupFileFullPath;

                // WITH FORMAT writes a new media header, overwriting any existing backups in the
                // target file, so the file holds only this backup.
                string sql = "BACKUP DATABASE [" + EscapeIdentifier(_databaseName) + "] TO DISK='" + EscapeLiteral(backupFileFullPath) + "' WITH FORMAT";
                ExecuteSQL(sql, null, null, null, true, null, 0);
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }
        }

        /// <summary>
        /// Restores the current database from a backup file in steps: force single-user mode, pick
        /// the newest backup set, map every file in it to a physical path, run RESTORE with REPLACE
        /// and MOVE clauses, and finally return the database to multi-user mode. Returns true on
        /// success; any exception is caught, shown through owner when one is given, and yields
        /// false.
        /// </summary>
        public override bool RestoreDatabase(string backupFileName, BaseViewModel owner= null)
        {
            if (owner != null)
            {
                owner.Message = new Common.InfoMessageType("Preparing to restoring database. Please stand by...");
            }
            // Names are escaped twice: once for string literals such as db_id('...'), and once in
            // brackets for statements that take an identifier.
            var dbNameToUse = EscapeLiteral(_databaseName);
            var fullyQualDbNameToUse = "[" + EscapeIdentifier(_databaseName) + "]";
            var backupFileLiteral = EscapeLiteral(backupFileName);

            Thread whoIsActive = null;
            string masterDb = MASTER;
            Exception restoreException = null;

            try
            {
                #region Set database in single user mode

                // Errors here are ignored, so a failure to switch to single-user mode does not
                // stop the restore attempt.
                try
                {
                    if (owner != null)
                    {
                        owner.Message = new Common.InfoMessageType("Putting database in Single User mode. Please stand by...");
                    }
                    string killDbSql = "ALTER DATABASE " + fullyQualDbNameToUse + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE;";
                    ExecuteSQL(killDbSql, null, null, null, true, null, -1, masterDb);
                }
                catch (Exception) { }
                #endregion

                #region Get filelist from backup file

                if (owner != null)
                {
                    owner.Message = new Common.InfoMessageType("Restoring headers from backup file. Please stand by...");
                }

                string sql = "RESTORE HEADERONLY FROM DISK = '" + backupFileLiteral + "'";
                DataTable headerDataTable = ExecuteSelectSQL(sql, null, null, null, true, masterDb);
                // The highest Position in the header list is the last backup set in the file, so
                // with sets at positions 1, 2 and 3, fileNum becomes 3; it stays 1 if no row is
                // higher.
                int fileNum = 1;
                foreach (DataRow dr in headerDataTable.Rows)
                {
                    int pos = Convert.ToInt32(dr["Position"]);
                    if (pos > fileNum)
                    {
                        fileNum = pos;
                    }
                }

                if (owner != null)
                {
                    owner.Message = new Common.InfoMessageType("Retrieving file list from backup file. Please stand by...");
                }
                sql = "RESTORE FILELISTONLY FROM DISK = '" + backupFileLiteral + "' WITH FILE = " + fileNum;
                DataTable dataTable = ExecuteSelectSQL(sql, null, null, null, true, masterDb);
                // Files are keyed by their UniqueId so each can be matched to the same file of the
                // existing database through file_guid.
                var dicFiles = new Dictionary<string, DataRow>();

                foreach(DataRow dr in dataTable.Rows)
                {
                    dicFiles.Add(Convert.ToString(dr["UniqueId"]), dr);
                }

                #endregion
                #region Move restored database physical files to existing database location
                var fetchPhysFileSql = "";
                string physFilenameSql = "RESTORE DATABASE " + fullyQualDbNameToUse + " FROM DISK='" + backupFileLiteral + "' WITH REPLACE, ";
                var idx = 0;
                string defaultDataDirInCaseNewInstall = string.Empty;
                if (owner != null)
                {
                    owner.Message = new Common.InfoMessageType("Determining physical file names to restore from backup file. Please stand by...");
                }

                // Each file gets a MOVE clause, and idx only decides whether a comma precedes it;
                // two files give "WITH REPLACE, MOVE 'a' TO 'p1', MOVE 'b' TO 'p2'".
                foreach (var fileGuid in dicFiles.Keys)
                {
                    var fileRow = dicFiles[fileGuid];
                    var logicalName = Convert.ToString(fileRow["LogicalName"]);
                    var fileType = Convert.ToString(fileRow["Type"]);

                    fetchPhysFileSql = "SELECT NAME, PHYSICAL_NAME FROM sys.master_files where database_id = db_id('" + dbNameToUse + "') and file_guid = '" + EscapeLiteral(fileGuid) + "'";
                    dataTable = ExecuteSelectSQL(fetchPhysFileSql, null, null, null, true, masterDb);
                    // The existing database already has this exact file, so the backup file is
                    // restored over its current physical path.
                    if (dataTable.Rows.Count > 0)
                    {
                        if (idx == 0)
                        {
                            physFilenameSql += "MOVE ";
                        }
                        else
                        {
                            physFilenameSql += ", MOVE ";
                        }
                        physFilenameSql += "'" + EscapeLiteral(logicalName) + "' TO '" + EscapeLiteral(Convert.ToString(dataTable.Rows[0]["PHYSICAL_NAME"])) + "'";
                    }
                    else
                    {
                        // With no matching file, the backup's file type letter is mapped to the
                        // type_desc used in sys.master_files; any other letter leaves an empty
                        // type that matches no row.
                        var fileTypeToQuery = string.Empty;
                        if (fileType == "D")
                        {
                            fileTypeToQuery = "ROWS";
                        }
                        else if (fileType == "L")
                        {
                            fileTypeToQuery = "LOG";
                        }
                        else if (fileType == "F")
                        {
                            fileTypeToQuery = "FULLTEXT";
                        }

                        // The directory of the database's first data file is fetched once and kept
                        // as the fallback location for files with no counterpart.
                        if (string.IsNullOrEmpty(defaultDataDirInCaseNewInstall))
                        {
                            fetchPhysFileSql = "SELECT NAME, PHYSICAL_NAME FROM sys.master_files where database_id = db_id('" + dbNameToUse + "') and type_desc = 'ROWS'";
                            dataTable = ExecuteSelectSQL(fetchPhysFileSql, null, null, null, true, masterDb);
                            defaultDataDirInCaseNewInstall = Path.GetDirectoryName(Convert.ToString(dataTable.Rows[0]["PHYSICAL_NAME"]));
                        }

                        fetchPhysFileSql = "SELECT NAME, PHYSICAL_NAME FROM sys.master_files where database_id = db_id('" + dbNameToUse + "') and type_desc = '" + fileTypeToQuery + "'";
                        dataTable = ExecuteSelectSQL(fetchPhysFileSql, null, null, null, true, masterDb);
                        // A file of the same type exists, so this file takes that file's path.
                        if (dataTable.Rows.Count > 0)
                        {
                            if (idx == 0)
                            {
                                physFilenameSql += "MOVE ";
                            }
                            else
                            {
                                physFilenameSql += ", MOVE ";
                            }
                            physFilenameSql += "'" + EscapeLiteral(logicalName) + "' TO '" + EscapeLiteral(Convert.ToString(dataTable.Rows[0]["PHYSICAL_NAME"])) + "'";
                            if (string.IsNullOrEmpty(defaultDataDirInCaseNewInstall))
                            {
                                defaultDataDirInCaseNewInstall = Path.GetDirectoryName(Convert.ToString(dataTable.Rows[0]["PHYSICAL_NAME"]));
                            }
                        }
                        else
                        {
                            // No file of this type exists, so the file goes into the fallback
                            // directory under its logical name.
                            if (idx == 0)
                            {
                                physFilenameSql += "MOVE ";
                            }
                            else
                            {
                                physFilenameSql += ", MOVE ";
                            }
                            physFilenameSql += @"'" + EscapeLiteral(logicalName) + @"' TO '" + EscapeLiteral(Path.Combine(defaultDataDirInCaseNewInstall, logicalName)) + @"'";
                        }
                    }
                    idx++;
                }

                var fullyQualRestoreSql = physFilenameSql;

                #endregion

                #region Restore the database
                var restoreBkupObj = new SQLStatementType(fullyQualRestoreSql);
                restoreBkupObj.Owner = owner;

                // A separate STA thread receives the statement object and runs GetProgress
                // alongside the restore; it is aborted in the finally block.
                ParameterizedThreadStart pardelegate = new ParameterizedThreadStart(GetProgress);
                whoIsActive = new Thread(pardelegate);
                whoIsActive.SetApartmentState(ApartmentState.STA);
                whoIsActive.Start(restoreBkupObj);

                if (owner != null)
                {
                    owner.Message = new Common.InfoMessageType("Restoring database. Please stand by...");
                }
                using (var conn = GetConnection(masterDb))
                {
                    // The session id of the connection that runs the restore is stored on the
                    // statement object before execution, so the thread holding that object can
                    // refer to the same session.
                    restoreBkupObj.SessionId = GetSessionId(conn);
                    ExecuteSQL(restoreBkupObj.Sql, null, conn, null, true, null, 0, masterDb);
                }

                // Returning here still runs the finally block, so multi-user mode is restored
                // after success too.
                return true;
                #endregion
            }
            catch (Exception ex)
            {
                restoreException = ex;
            }
            finally
            {
                #region Set database to multi user access
                // Runs after both success and failure, and reports the outcome through owner
                // depending on whether an exception was captured.
                if (owner != null)
                {
                    owner.Message = new Common.InfoMessageType("Setting database in Multi User mode. Please stand by...");
                }

                string sql2 = "ALTER DATABASE " + fullyQualDbNameToUse + " SET MULTI_USER;";
                ExecuteSQL(sql2, null, null, null, true, null, 0, masterDb);

                if (whoIsActive != null)
                {
                    whoIsActive.Abort();
                }

                if (owner != null)
                {
                    if (restoreException == null)
                    {
                        owner.Message = new Common.InfoMessageType("Database restore completed successfully.");
                    }
                    else
                    {
                        owner.Message = new Common.ErrorMessageType("Database restore failed, Error message: " + restoreException.Message);
                    }
                }
                #endregion
            }

            // Reached only when the try block threw, because success returns from inside it.
            return false;
        }

        #endregion Methods
    }
}
