/*
 * Reads the Consignors table, either all rows sorted by ConsignorName or filtered by ID or name.
 * It uses the caller's connection and transaction and names each returned DataTable Consignors.
 */
using System.Data;
using System.Data.Common;


namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        public DataTable GetAllConsignors(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string strSql = "SELECT * FROM " + TableNamesEnum.Consignors.ToString() + " ORDER BY ConsignorName";
            System.Data.Common.DbParameter[] dbParameters = null;

            DataTable dtConsignors = ExecuteSelectSQL(strSql, dbParameters, dbConnection, dbTransaction);
            dtConsignors.TableName = TableNamesEnum.Consignors.ToString();
            return dtConsignors;
        }

        /// <summary>
        /// Returns an empty table, not null, when no consignor has the given ID.
        /// </summary>
        public DataTable GetConsignorByID(long ConsignorID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string strSql = "SELECT * FROM " + TableNamesEnum.Consignors.ToString() + " WHERE ConsignorID = @p1";
            System.Data.Common.DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = ConsignorID;

            DataTable dtConsignors = ExecuteSelectSQL(strSql, dbParameters, dbConnection, dbTransaction);
            dtConsignors.TableName = TableNamesEnum.Consignors.ToString();
            return dtConsignors;
        }

        public DataTable GetConsignorByName(string ConsignorName, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // This is an exact match on ConsignorName and returns every row sharing that name.
            string strSql = "SELECT * FROM " + TableNamesEnum.Consignors.ToString() + " WHERE ConsignorName = @p1";
            System.Data.Common.DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = ConsignorName;

            DataTable dtConsignors = ExecuteSelectSQL(strSql, dbParameters, dbConnection, dbTransaction);
            dtConsignors.TableName = TableNamesEnum.Consignors.ToString();
            return dtConsignors;
        }
    }
}
