/*
 * Holds the log, database and eBay API managers as static fields that every use-case handler
 * deriving from this class shares.
 */
using Common;
using Main.DatabaseManager;
using Main.ViewModel;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;

namespace Main.UseCaseHandlers
{
    public class BaseUseCaseHandler
    {
        public static LogManagerType LogManager;
        public static BaseSQLServerDatabaseManagerType DbManager;
        public static eBayAPIManagerType ApiManager;
    }
}
