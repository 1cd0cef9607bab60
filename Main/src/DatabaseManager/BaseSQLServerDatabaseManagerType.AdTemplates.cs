/*
 * Reads every ad template row, sorted by Title, on the caller's connection and transaction when
 * these are given. The returned DataTable is named AdTemplates.
 */
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using System.Data;
using System.Data.Common;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        public DataTable GetAllAdTemplates(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string strSql = "SELECT * FROM " + TableNamesEnum.AdTemplates.ToString() + " ORDER BY Title";
            System.Data.Common.DbParameter[] dbParameters = null;

            DataTable dtAdTemplates = ExecuteSelectSQL(strSql, dbParameters, dbConnection, dbTransaction);
            dtAdTemplates.TableName = TableNamesEnum.AdTemplates.ToString();
            return dtAdTemplates;
        }
    }
}
