using Main.ViewModel;

namespace Main.DatabaseManager {
    /// <summary>
    /// Represents a SQL command, that may come back in Batch results
    /// To keep track of which SQL command is read from each recordset
    /// </summary>
    public class SQLStatementType {
        public string Sql;
        /// <summary>
        /// Session ID if import is running in SESSIONIZED mode
        /// </summary>
        public long SessionId;
        public double PercentCompleted;
        /// <summary>
        /// In SESSION mode the owner of a SQLStatementType is always a 'Listing'
        /// </summary>
        public BaseViewModel Owner;

        /// <summary>
        /// Only Sql is set here. SessionId and PercentCompleted start at zero, and Owner stays null
        /// until assigned.
        /// </summary>
        public SQLStatementType(string sql) {
            this.Sql = sql;
        }
    }
}
