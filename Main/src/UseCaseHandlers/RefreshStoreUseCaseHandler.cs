/*
 * Refreshes the eBay store categories of seller accounts. For each chosen account it finds the
 * account row, calls GetStore with the row's auth token and site, and saves the store's custom
 * categories under that account. Both the eBay response and the database response are merged into
 * one use case response, which decides the final progress message and is returned to the caller.
 * Performance data tagged RefreshStore is saved in the finally block, so it is kept even when an
 * exception stops the run.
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
    /// Reads each seller account's eBay store from eBay and keeps its store categories.
    /// </summary>
    public class RefreshStoreUseCaseHandler : BaseUseCaseHandler
    {
        /// <param name="listOfSellerAccountsSelected">Null or empty: every seller account.</param>
        public UseCaseResponseType RefreshStore(List<string> listOfSellerAccountsSelected, IProgressMessageHandler progressMessageHandler)
        {
            UseCaseResponseType useCaseResponse = new UseCaseResponseType();
            useCaseResponse.PerformanceDataObject.EntityName = EntityNameEnum.RefreshStore;

            try
            {
                // Accounts are read once and reused both for the default list and for each lookup.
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
                    // An unknown account name is skipped without adding an error.
                    if (drSellerAccount == null)
                    {
                        continue;
                    }

                    if (progressMessageHandler != null)
                    {
                        progressMessageHandler.ShowProgressMessage(new InfoMessageType("Reading the eBay store of account '" + eBayUserID + "'"));
                    }

                    // A null or unrecognised Site value makes Enum.Parse throw, which ends the
                    // whole refresh.
                    SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drSellerAccount["Site"] as string);
                    eBayAPIManagerType eBayAPIManager = ApiManager.CreateInstanceWithAuthToken(drSellerAccount["eBayAuthToken"] as string, eBayUserID);
                    MyApiResponseType myApiResponse = eBayAPIManager.GetStore(siteCode);
                    useCaseResponse.MergeResponse(myApiResponse);
                    // An account whose store could not be read adds its error and is then passed
                    // over, and the rest still run.
                    if (!myApiResponse.IsSuccessful())
                    {
                        LogManagerType.LogError(LogManager, "The eBay store could not be read for account '" + eBayUserID + "': " + myApiResponse.GetFirstErrorMessage);
                        continue;
                    }

                    GetStoreResponseType getStoreResponse = myApiResponse.ApiResponse as GetStoreResponseType;
                    // Categories are saved only when the response holds a store with custom
                    // categories; otherwise the account changes nothing.
                    if (getStoreResponse != null && getStoreResponse.Store != null && getStoreResponse.Store.CustomCategories != null)
                    {
                        MySqlResponseType mySqlResponse;
                        bool saved = DbManager.SaveStoreCategories(out mySqlResponse, eBayUserID, getStoreResponse.Store.CustomCategories);
                        useCaseResponse.MergeResponse(mySqlResponse);
                        // A false result whose database response carries no error of its own gets
                        // a generic message, so the failed save still shows in the response.
                        if (!saved && mySqlResponse.IsSuccessful())
                        {
                            useCaseResponse.AddErrorMessage("The store categories of eBay account '" + eBayUserID + "' could not be saved.");
                        }
                    }
                }

                if (progressMessageHandler != null)
                {
                    // Success here means that no merged response from any account reported an
                    // error.
                    if (useCaseResponse.IsSuccessful())
                    {
                        progressMessageHandler.ShowProgressMessage(new InfoMessageType("Stores refreshed."));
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
