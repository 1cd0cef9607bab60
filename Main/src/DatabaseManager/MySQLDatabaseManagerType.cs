/*
 * Opens a MySQL connection with a short retry loop. An empty or whitespace database name uses the
 * stored default connection string as it is; any other name uses a copy of that string pointed at
 * the named database. The caller gets an open connection, or null when every attempt fails.
 */
using System;
using System.Data;
using System.Threading;
using MySql.Data.MySqlClient;

namespace Main.DatabaseManager {
    public partial class MySQLDatabaseManagerType : BaseMySQLDatabaseManagerType {
        private string _connectionString;

        public IDbConnection GetConnection(string databaseName, bool retry = true) {
            string connString = string.IsNullOrWhiteSpace(databaseName) ? _connectionString : BuildConnectionString(databaseName);
            // With retry the loop runs while i goes 1 to 4, so up to four attempts with a 2-second
            // pause before each one after the first; without retry it makes one attempt.
            int iterations = 3;
            int i = 0;
            if(retry == false) {
                iterations = 0;
            }
            IDbConnection conn = null;
            while (i <= iterations && conn == null) {
                i++;
                if (i > 1) {
                    Thread.Sleep(2000);
                }
                try {
                    conn = new MySqlConnection(connString);
                    if (conn.State != ConnectionState.Open) {
                        conn.Open();
                    }
                } catch (Exception) {
                    // Any failure to create or open is swallowed and resets conn to null, which
                    // keeps the loop going and makes null the failure result.
                    conn = null;
                }
            }
            return conn;
        }

        /// <summary>
        /// The default connection string with databaseName as its database.
        /// </summary>
        private string BuildConnectionString(string databaseName) {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(_connectionString);
            builder.Database = databaseName;
            return builder.ConnectionString;
        }
    }
}
