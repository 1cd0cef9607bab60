/*
 * Reads consignor policies and their rate lines. Each reader runs one parameterised SELECT on the
 * caller's connection and transaction. It names the returned DataTable after its source table,
 * either ConsignorPolicies or ConsignorPolicyRates. No reader catches exceptions.
 */
using System.Data;
using System.Data.Common;


namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        public DataTable GetAllConsignorPolicies(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string strSql = "SELECT * FROM " + TableNamesEnum.ConsignorPolicies.ToString() + " ORDER BY PolicyName";
            System.Data.Common.DbParameter[] dbParameters = null;

            DataTable dtConsignorPolicies = ExecuteSelectSQL(strSql, dbParameters, dbConnection, dbTransaction);
            // Naming the table lets callers tell which source table these rows came from.
            dtConsignorPolicies.TableName = TableNamesEnum.ConsignorPolicies.ToString();
            return dtConsignorPolicies;
        }

        /// <summary>
        /// The table can hold zero rows when no policy has the given ID.
        /// </summary>
        public DataTable GetConsignorPolicyByID(long ConsignorPolicyID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string strSql = "SELECT * FROM " + TableNamesEnum.ConsignorPolicies.ToString() + " WHERE ConsignorPolicyID = @p1";
            System.Data.Common.DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = ConsignorPolicyID;

            DataTable dtConsignorPolicies = ExecuteSelectSQL(strSql, dbParameters, dbConnection, dbTransaction);
            dtConsignorPolicies.TableName = TableNamesEnum.ConsignorPolicies.ToString();
            return dtConsignorPolicies;
        }

        public DataTable GetConsignorPolicyByName(string ConsignorPolicyName, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // The name must match PolicyName exactly as the database compares it. If several
            // policies share a name, all of them are returned.
            string strSql = "SELECT * FROM " + TableNamesEnum.ConsignorPolicies.ToString() + " WHERE PolicyName = @p1";
            System.Data.Common.DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = ConsignorPolicyName;

            DataTable dtConsignorPolicies = ExecuteSelectSQL(strSql, dbParameters, dbConnection, dbTransaction);
            dtConsignorPolicies.TableName = TableNamesEnum.ConsignorPolicies.ToString();
            return dtConsignorPolicies;
        }

        public DataTable GetConsignorPolicyRatesByID(long ConsignorPolicyID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Rate lines come from a separate table and share the policy's ConsignorPolicyID. They
            // are returned in LineID order, so callers can rely on that sequence.
            string strSql = "SELECT * FROM " + TableNamesEnum.ConsignorPolicyRates.ToString() + " WHERE ConsignorPolicyID = @p1 ORDER BY LineID";
            System.Data.Common.DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = ConsignorPolicyID;

            DataTable dtConsignorPolicyRates = ExecuteSelectSQL(strSql, dbParameters, dbConnection, dbTransaction);
            dtConsignorPolicyRates.TableName = TableNamesEnum.ConsignorPolicyRates.ToString();
            return dtConsignorPolicyRates;
        }
    }
}
