/*
 * Refreshes the feedback that buyers left for seller accounts. For each chosen account it finds
 * the account row, reads that account's received feedback from eBay using the row's auth token and
 * site, and hands the feedback details to the database to update the matching transactions. Every
 * eBay response is merged into one use case response, which sets the closing progress message and
 * is returned. Performance data tagged GetFeedback is saved in the finally block, so it is written
 * even when an exception ends the run.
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
    /// Reads the feedback buyers left for each seller account and records it on the sales it is for.
    /// </summary>
    public class RefreshFeedbackReceivedUseCaseHandler : BaseUseCaseHandler
    {
        /// <param name="listOfSellerAccountsSelected">Null or empty: every seller account.</param>
        /// <param name="forceRefresh">The feedback eBay keeps is read in full on every run, forced or not.</param>
        public UseCaseResponseType RefreshFeedbackReceived(List<string> listOfSellerAccountsSelected, bool forceRefresh, IProgressMessageHandler progressMessageHandler)
        {
            UseCaseResponseType useCaseResponse = new UseCaseResponseType();
            useCaseResponse.PerformanceDataObject.EntityName = EntityNameEnum.GetFeedback;

            try
            {
                // All accounts are loaded once, and this one table serves both the default list
                // and the per-account lookup below.
                DataTable dtSellerAccounts = DbManager.GetAllSellerAccounts();
                List<string> listOfSellerAccounts = listOfSellerAccountsSelected;
                if (listOfSellerAccounts == null || listOfSellerAccounts.Count == 0)
                {
                    listOfSellerAccounts = new List<string>();
                    foreach (DataRow dr in dtSellerAccounts.Rows)
                    {
                        // A DBNull UserID becomes null through the as cast.
                        listOfSellerAccounts.Add(dr["UserID"] as string);
                    }
                }

                foreach (string eBayUserID in listOfSellerAccounts)
                {
                    DataRow drSellerAccount = DbManager.GetSellerAccountDataRow(dtSellerAccounts, eBayUserID);
                    // A name with no matching account row is skipped silently, and no error is
                    // added to the response.
                    if (drSellerAccount == null)
                    {
                        continue;
                    }

                    if (progressMessageHandler != null)
                    {
                        progressMessageHandler.ShowProgressMessage(new InfoMessageType("Reading the feedback received by account '" + eBayUserID + "'"));
                    }

                    // Enum.Parse throws when Site is null or is not a SiteCodeType name, and the
                    // exception leaves the method after the finally block runs.
                    SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drSellerAccount["Site"] as string);
                    eBayAPIManagerType eBayAPIManager = ApiManager.CreateInstanceWithAuthToken(drSellerAccount["eBayAuthToken"] as string, eBayUserID);
                    MyApiResponseType myApiResponse = eBayAPIManager.GetFeedbackLeftByOthersForMe(siteCode);
                    useCaseResponse.MergeResponse(myApiResponse);
                    // A failed read is both merged and logged, and the loop moves on to the next
                    // account.
                    if (!myApiResponse.IsSuccessful())
                    {
                        LogManagerType.LogError(LogManager, "The feedback received could not be read for account '" + eBayUserID + "': " + myApiResponse.GetFirstErrorMessage);
                        continue;
                    }

                    GetFeedbackResponseType getFeedbackResponse = myApiResponse.ApiResponse as GetFeedbackResponseType;
                    // A successful call that returns no feedback array leaves the database
                    // untouched.
                    if (getFeedbackResponse != null && getFeedbackResponse.FeedbackDetailArray != null)
                    {
                        DbManager.UpdateFeedbackForTransactions(getFeedbackResponse.FeedbackDetailArray);
                    }
                }

                if (progressMessageHandler != null)
                {
                    // The message reflects every response merged so far, so a single failed
                    // account makes it show the first error message.
                    if (useCaseResponse.IsSuccessful())
                    {
                        progressMessageHandler.ShowProgressMessage(new InfoMessageType("Feedback received refreshed."));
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
