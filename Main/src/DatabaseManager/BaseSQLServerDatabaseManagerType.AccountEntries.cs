/*
 * Keeps eBay account entries in the AccountEntries table without adding duplicate rows.
 * SaveAccountEntries checks each incoming entry against the stored rows using GetAccountEntry. A
 * match only gets a missing conversion rate filled in. Entries with no match are gathered and
 * passed to InsertAccountEntries, which writes them all with one SaveChanges call. Both methods
 * use the caller's connection and transaction throughout.
 */
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <summary>
        /// A match is a stored row with the same Date, entry type name, ItemID, RefNumber and Memo.
        /// A matched row is written back only when its stored ConversionRate is NULL and the
        /// incoming entry has one. Otherwise it is left unchanged.
        /// </summary>
        public void SaveAccountEntries(AccountEntryType[] accountEntries, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            List<AccountEntryType> accountEntriesToAdd = new List<AccountEntryType>();
            foreach (AccountEntryType accountEntry in accountEntries)
            {
                // Entries with a blank ItemID or an ItemID of "0" are dropped before any lookup,
                // so they are neither matched nor inserted.
                if (string.IsNullOrWhiteSpace(accountEntry.ItemID) || accountEntry.ItemID.Equals("0"))
                {
                    continue;
                }

                // The entry type enum is compared by its name text, which is the same form
                // InsertAccountEntries stores in EntryType.
                DataTable dtAccountEntryDetails = GetAccountEntry(accountEntry.Date, accountEntry.AccountDetailsEntryType.ToString(), accountEntry.ItemID, accountEntry.RefNumber, accountEntry.Memo, dbConnection, dbTransaction);
                if (dtAccountEntryDetails != null && dtAccountEntryDetails.Rows.Count > 0)
                {
                    //Update conversion rate
                    if (dtAccountEntryDetails.Rows[0]["ConversionRate"] == DBNull.Value)
                    {
                        if (accountEntry.ConversionRate != null)
                        {
                            dtAccountEntryDetails.Rows[0]["ConversionRate"] = accountEntry.ConversionRate.Value;
                            // Each filled-in conversion rate is saved at once, one row per
                            // SaveChanges call. New entries are instead saved together at the end.
                            SaveChanges(dtAccountEntryDetails, TableNamesEnum.AccountEntries.ToString(), dbConnection, dbTransaction, "");
                        }
                    }
                }
                else
                {
                    accountEntriesToAdd.Add(accountEntry);
                }
            }

            try
            {
                // This runs even when the list is empty, in which case SaveChanges receives a
                // table with no added rows.
                InsertAccountEntries(accountEntriesToAdd, dbConnection, dbTransaction);
            }
            catch (Exception)
            {
                //Null out.  This is an unimportant part in the shipping process and a single error (dup) when inserting does not warrant a global error handler
            }
        }

        /// <summary>
        /// Builds a fresh row for each entry in a table obtained from GetEmptyDataTable with a
        /// fixed ItemID filter. All rows are then handed to a single SaveChanges call, so a failure
        /// there covers the whole batch.
        /// </summary>
        private void InsertAccountEntries(List<AccountEntryType> accountEntries, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string whereConditionToGetOnlyOneBlankRow = "ItemID = '-1'";
            DataTable dtAccountEntryDetails = GetEmptyDataTable(TableNamesEnum.AccountEntries, whereConditionToGetOnlyOneBlankRow, dbConnection, dbTransaction);

            foreach (AccountEntryType accountEntry in accountEntries)
            {
                DataRow drAccountEntries = dtAccountEntryDetails.NewRow();

                drAccountEntries["Date"] = accountEntry.Date;
                drAccountEntries["EntryType"] = accountEntry.AccountDetailsEntryType.ToString();
                drAccountEntries["ItemID"] = accountEntry.ItemID;
                drAccountEntries["RefNumber"] = accountEntry.RefNumber;
                // A blank Memo is stored as an empty string, while the other optional text fields
                // below are stored as NULL.
                drAccountEntries["Memo"] = !string.IsNullOrWhiteSpace(accountEntry.Memo) ? accountEntry.Memo : string.Empty;
                drAccountEntries["TransactionID"] = string.IsNullOrWhiteSpace(accountEntry.TransactionID) ? (object)DBNull.Value : accountEntry.TransactionID;
                drAccountEntries["OrderLineItemID"] = string.IsNullOrWhiteSpace(accountEntry.OrderLineItemID) ? (object)DBNull.Value : accountEntry.OrderLineItemID;
                drAccountEntries["GrossDetailAmount"] = accountEntry.GrossDetailAmount != null ? accountEntry.GrossDetailAmount.Value : (object)DBNull.Value;
                drAccountEntries["NetDetailAmount"] = accountEntry.NetDetailAmount != null ? accountEntry.NetDetailAmount.Value : (object)DBNull.Value;
                // Fields that have a Specified flag get a default when the flag is false:
                // VATPercent becomes 0 and ReceivedTopRatedDiscount becomes false. Amount fields
                // without a value become NULL instead.
                drAccountEntries["VATPercent"] = accountEntry.VATPercentSpecified ? accountEntry.VATPercent : 0;
                drAccountEntries["Balance"] = accountEntry.Balance != null ? accountEntry.Balance.Value : (object)DBNull.Value;
                drAccountEntries["ConversionRate"] = accountEntry.ConversionRate != null ? accountEntry.ConversionRate.Value : (object)DBNull.Value;
                drAccountEntries["Description"] = string.IsNullOrWhiteSpace(accountEntry.Description) ? (object)DBNull.Value : accountEntry.Description;
                drAccountEntries["ReceivedTopRatedDiscount"] = accountEntry.ReceivedTopRatedDiscountSpecified ? accountEntry.ReceivedTopRatedDiscount : false;
                // Every inserted entry starts with Processed set to false.
                drAccountEntries["Processed"] = false;

                dtAccountEntryDetails.Rows.Add(drAccountEntries);
            }

            SaveChanges(dtAccountEntryDetails, TableNamesEnum.AccountEntries.ToString(), dbConnection, dbTransaction, "");
        }
    }
}
