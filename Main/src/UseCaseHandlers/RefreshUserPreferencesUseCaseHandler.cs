/*
 * Refreshes the stored preferences of seller accounts. For each chosen account it finds the
 * account row, calls GetUserPreferences with the row's auth token and site, and writes the result
 * onto the account row through UpdateSellerAccount. eBay and database responses are merged into
 * one use case response. When stopOnFirstError is set, that merged response is checked after each
 * account to decide whether the loop goes on. Performance data tagged GetUserPreferences is saved
 * in the finally block whether the run ends normally or by an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using Common.DataObject;
using Main.DatabaseManager;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;

namespace Main.UseCaseHandlers
{
    /// <summary>
    /// Reads each seller account's preferences from eBay (seller profiles opt-in, shipping
    /// preferences, ...) and stores them on the account.
    /// </summary>
    public class RefreshUserPreferencesUseCaseHandler : BaseUseCaseHandler
    {
        /// <param name="listOfSellerAccountsSelected">Null or empty: every seller account.</param>
        /// <param name="stopOnFirstError">True ends the refresh at the first account that fails.</param>
        public UseCaseResponseType ExecuteRefreshUserPreferences(List<string> listOfSellerAccountsSelected, bool stopOnFirstError,
                                                                 IProgressMessageHandler progressMessageHandler)
        {
            UseCaseResponseType useCaseResponse = new UseCaseResponseType();
            useCaseResponse.PerformanceDataObject.EntityName = EntityNameEnum.GetUserPreferences;

            try
            {
                // The account table is read once and used both to build the default list and to
                // look up each account.
                DataTable dtSellerAccounts = DbManager.GetAllSellerAccounts();
                List<string> listOfSellerAccounts = listOfSellerAccountsSelected;
                if (listOfSellerAccounts == null || listOfSellerAccounts.Count == 0)
                {
                    listOfSellerAccounts = new List<string>();
                    foreach (DataRow dr in dtSellerAccounts.Rows)
                    {
                        listOfSellerAccounts.Add(dr["UserID"] as string);
                    }
                }

                foreach (string eBayUserID in listOfSellerAccounts)
                {
                    DataRow drSellerAccount = DbManager.GetSellerAccountDataRow(dtSellerAccounts, eBayUserID);
                    // A name with no account row is skipped before the stop check, so it never
                    // ends the loop.
                    if (drSellerAccount == null)
                    {
                        continue;
                    }

                    if (progressMessageHandler != null)
                    {
                        progressMessageHandler.ShowProgressMessage(new InfoMessageType("Reading preferences of eBay account '" + eBayUserID + "'"));
                    }

                    // Enum.Parse throws on a null or unknown Site, which aborts the refresh after
                    // the finally block.
                    SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drSellerAccount["Site"] as string);
                    eBayAPIManagerType eBayAPIManager = ApiManager.CreateInstanceWithAuthToken(drSellerAccount["eBayAuthToken"] as string, eBayUserID);
                    MyApiResponseType myApiResponse = eBayAPIManager.GetUserPreferences(siteCode);
                    useCaseResponse.MergeResponse(myApiResponse);
                    // A failed read is logged and then falls through to the stop check below
                    // rather than skipping ahead with continue.
                    if (myApiResponse.IsSuccessful())
                    {
                        MySqlResponseType mySqlResponse;
                        // If ApiResponse is not a GetUserPreferencesResponseType, the as cast
                        // passes null.
                        bool saved = DbManager.UpdateSellerAccount(out mySqlResponse, eBayUserID, myApiResponse.ApiResponse as GetUserPreferencesResponseType);
                        useCaseResponse.MergeResponse(mySqlResponse);
                        // A generic error is added only when the save returned false and its
                        // database response holds no error, so the failure is always recorded
                        // once.
                        if (!saved && mySqlResponse.IsSuccessful())
                        {
                            useCaseResponse.AddErrorMessage("The preferences of eBay account '" + eBayUserID + "' could not be saved.");
                        }
                    }
                    else
                    {
                        LogManagerType.LogError(LogManager, "Preferences of eBay account '" + eBayUserID + "' could not be read: " + myApiResponse.GetFirstErrorMessage);
                    }

                    // The check is made on the merged response, so the loop ends after the first
                    // account whose read or save failed. The closing message and the performance
                    // save still run.
                    if (stopOnFirstError && !useCaseResponse.IsSuccessful())
                    {
                        break;
                    }
                }

                if (progressMessageHandler != null)
                {
                    if (useCaseResponse.IsSuccessful())
                    {
                        progressMessageHandler.ShowProgressMessage(new InfoMessageType("Preferences refreshed."));
                    }
                    else
                    {
                        progressMessageHandler.ShowProgressMessage(new ErrorMessageType(useCaseResponse.GetFirstErrorMessage));
                    }
                }
            }
            finally
            {
                DbManager.SavePerformanceData(useCaseResponse.PerformanceDataObject);
            }

            return useCaseResponse;
        }
    }
}
