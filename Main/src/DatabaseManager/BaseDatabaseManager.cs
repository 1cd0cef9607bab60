namespace Main.DatabaseManager
{
    /// <summary>
    /// The root of the database managers: BaseSQLServerDatabaseManagerType derives from it.
    /// </summary>
    public abstract class BaseDatabaseManager
    {
        /// <summary>
        /// The constructor is protected, so instances come only through derived types.
        /// </summary>
        protected BaseDatabaseManager()
        {
        }
    }
}
