/*
 * Stores eBay addresses in the Addresses table, keyed by the eBay address ID, and reads them back
 * by the table's own AddressID. SaveAddress either loads the matching row or creates a new one.
 * UpdateAddressData then copies every field onto that row, and SaveChanges writes it, returning
 * the database AddressID to the caller. GetAddressByAddressID is a plain lookup on that internal
 * key.
 */
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using System;
using System.Data;
using System.Data.Common;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// This is an upsert. If a row with the same eBayAddressID exists, all its fields are
        /// overwritten; otherwise a new row is added. The return value is the AddressID read from
        /// the row after SaveChanges, which is given "AddressID" as its last argument.
        /// </summary>
        public long SaveAddress(AddressType address, long btAddressID = 0, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            try
            {
                string strSql = "SELECT * FROM " + TableNamesEnum.Addresses.ToString() + " WHERE eBayAddressID = @p1";
                System.Data.Common.DbParameter[] dbParameters = GetDbParameters(1);
                // The lookup uses the eBay-side AddressID, not the database key that this method
                // returns.
                dbParameters[0].Value = address.AddressID;

                DataTable dtAddresses = ExecuteSelectSQL(strSql, dbParameters, dbConnection, dbTransaction);

                dtAddresses.TableName = TableNamesEnum.Addresses.ToString();

                DataRow drAddress;
                bool addingRow = false;
                if (dtAddresses != null && dtAddresses.Rows.Count > 0)
                {
                    drAddress = dtAddresses.Rows[0];
                }
                else
                {
                    // The new row is added to the table only after UpdateAddressData has filled
                    // it, so it enters the table already populated.
                    drAddress = dtAddresses.NewRow();
                    addingRow = true;
                }

                UpdateAddressData(drAddress, address, btAddressID);

                if (addingRow)
                {
                    dtAddresses.Rows.Add(drAddress);
                }

                // A false result from SaveChanges falls through to the final return of 0.
                if (SaveChanges(dtAddresses, TableNamesEnum.Addresses.ToString(), dbConnection, dbTransaction, "AddressID"))
                {
                    long? addressID = drAddress["AddressID"] as long?;
                    return addressID.Value;
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            // Zero means nothing was saved, either because SaveChanges returned false or because
            // an exception was passed to HandleException.
            return 0;
        }

        private void UpdateAddressData(DataRow drAddress, AddressType address, long btAddressID)
        {
            this.SetFieldValue(drAddress, "eBayAddressID", address.AddressID);
            // Enum fields are stored as their name text only when their Specified flag is true;
            // otherwise they are stored as an empty string. Plain string fields are passed through
            // as they are.
            this.SetFieldValue(drAddress, "AddressOwner", address.AddressOwnerSpecified ? address.AddressOwner.ToString() : string.Empty);
            this.SetFieldValue(drAddress, "AddressUsage", address.AddressUsageSpecified ? address.AddressUsage.ToString() : string.Empty);
            this.SetFieldValue(drAddress, "CityName", address.CityName);
            this.SetFieldValue(drAddress, "CompanyName", address.CompanyName);
            this.SetFieldValue(drAddress, "Country", address.CountrySpecified ? address.Country.ToString() : string.Empty);
            this.SetFieldValue(drAddress, "CountryName", address.CountryName);
            this.SetFieldValue(drAddress, "County", address.County);
            this.SetFieldValue(drAddress, "ExternalAddressID", address.ExternalAddressID);
            this.SetFieldValue(drAddress, "FirstName", address.FirstName);
            this.SetFieldValue(drAddress, "LastName", address.LastName);
            this.SetFieldValue(drAddress, "Name", address.Name);
            this.SetFieldValue(drAddress, "InternationalName", address.InternationalName);
            this.SetFieldValue(drAddress, "InternationalStateAndCity", address.InternationalStateAndCity);
            this.SetFieldValue(drAddress, "InternationalStreet", address.InternationalStreet);
            this.SetFieldValue(drAddress, "Phone", address.Phone);
            this.SetFieldValue(drAddress, "PhoneAreaOrCityCode", address.PhoneAreaOrCityCode);
            this.SetFieldValue(drAddress, "PhoneCountryCode", address.PhoneCountryCodeSpecified ? address.PhoneCountryCode.ToString() : string.Empty);
            this.SetFieldValue(drAddress, "PhoneCountryPrefix", address.PhoneCountryPrefix);
            this.SetFieldValue(drAddress, "PhoneLocalNumber", address.PhoneLocalNumber);
            this.SetFieldValue(drAddress, "Phone2", address.Phone2);
            this.SetFieldValue(drAddress, "Phone2AreaOrCityCode", address.Phone2AreaOrCityCode);
            this.SetFieldValue(drAddress, "Phone2CountryCode", address.Phone2CountryCodeSpecified ? address.Phone2CountryCode.ToString() : string.Empty);
            this.SetFieldValue(drAddress, "Phone2CountryPrefix", address.Phone2CountryPrefix);
            this.SetFieldValue(drAddress, "Phone2LocalNumber", address.Phone2LocalNumber);
            this.SetFieldValue(drAddress, "PostalCode", address.PostalCode);
            this.SetFieldValue(drAddress, "ReferenceID", address.ReferenceID);
            this.SetFieldValue(drAddress, "StateOrProvince", address.StateOrProvince);
            this.SetFieldValue(drAddress, "Street", address.Street);
            this.SetFieldValue(drAddress, "Street1", address.Street1);
            this.SetFieldValue(drAddress, "Street2", address.Street2);
            // Any btAddressID of zero or less is stored as NULL. For example, the default 0 gives
            // NULL, while 42 stores 42.
            this.SetFieldValue(drAddress, "BTAddressID", btAddressID <= 0 ? (long?)null : btAddressID);
        }


        /// <summary>
        /// Looks up the internal AddressID. Unlike SaveAddress, it has no exception handling and
        /// does not set the table name.
        /// </summary>
        public DataTable GetAddressByAddressID(long addressID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string strSql = "SELECT * FROM " + TableNamesEnum.Addresses.ToString() + " WHERE AddressID = @p1";
            DbParameter[] dbParameters = GetDbParameters(1);
            dbParameters[0].Value = addressID;

            return ExecuteSelectSQL(strSql, dbParameters, dbConnection, dbTransaction);
        }
    }
}
