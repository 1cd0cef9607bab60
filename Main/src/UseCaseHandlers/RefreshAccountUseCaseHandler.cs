/*
 * Pulls account entries from eBay for each selected seller over a date range, saves them, and then
 * recomputes derived fields for every item those entries mention. RefreshAccount validates the
 * range, loads the seller-accounts table once into a field, and calls RefreshAccountForSeller per
 * ID. RefreshAccountForSeller looks rows up in that cached table, so it depends on RefreshAccount
 * having set it first. Each seller gets its own response and performance record, and only failing
 * ones are merged into the overall response. A shutdown flag is checked before each seller and
 * before each page request to stop early.
 */
using Common;
using Common.DataObject;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Main.UseCaseHandlers
{
    public class RefreshAccountUseCaseHandler : BaseUseCaseHandler
    {
        List<string> _listOfSellerAccountsSelected;
        DateTime _startDate;
        DateTime _endDate;
        IProgressMessageHandler _progressMessageHandler;
        /// <summary>
        /// Loaded once per RefreshAccount call and read by RefreshAccountForSeller to find each
        /// ID's row.
        /// </summary>
        DataTable _dtSellerAccounts;
        UseCaseResponseType _useCaseResponse;

        public UseCaseResponseType RefreshAccount(List<string> listOfSellerAccountsSelected, DateTime startDate, DateTime endDate, 
                                                  IProgressMessageHandler progressMessageHandler)
        {
            _useCaseResponse = new UseCaseResponseType();
            _listOfSellerAccountsSelected = listOfSellerAccountsSelected;
            _startDate = startDate;
            _endDate = endDate;
            _progressMessageHandler = progressMessageHandler;

            // An invalid range returns the response holding the validation error before the
            // database or eBay is touched.
            if (!ValidateInputs())
            {
                return _useCaseResponse;
            }
            _dtSellerAccounts = DbManager.GetAllSellerAccounts();
            foreach (var eBayUserID in listOfSellerAccountsSelected)
            {
                if (ViewModel.MainWindowViewModel.ShutdownInitiated) break;

                var drForOldUserID = DbManager.GetSellerAccountDataRow(_dtSellerAccounts, eBayUserID);
                // RefreshAccountForSeller fetches under NewUserID, so when that new ID is also
                // selected the old ID is skipped to avoid pulling the same data twice; if the new
                // ID is not selected, the old ID is still refreshed under the new one.
                if (drForOldUserID != null && !String.IsNullOrWhiteSpace(Convert.ToString(drForOldUserID["NewUserID"])))
                {
                    string newUserID = Convert.ToString(drForOldUserID["NewUserID"]);
                    if (listOfSellerAccountsSelected.Contains(newUserID))
                    {
                        continue;
                    }
                }
                var result = RefreshAccountForSeller(eBayUserID, startDate, endDate, progressMessageHandler);
                // Successful sellers add nothing, so a response without errors means no processed
                // seller failed.
                if (!result.IsSuccessful())
                {
                    _useCaseResponse.MergeResponse(result);
                }
            }

            return _useCaseResponse;
        }

        private UseCaseResponseType RefreshAccountForSeller(string eBayUserID, DateTime startDate, DateTime endDate, 
                                                             IProgressMessageHandler progressMessageHandler)
        {
            UseCaseResponseType useCaseResponse = new UseCaseResponseType();
            useCaseResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.Account;
            useCaseResponse.PerformanceDataObject.AddInput("eBayUserID", eBayUserID);
            useCaseResponse.PerformanceDataObject.AddInput("Start date", startDate.ToString());
            useCaseResponse.PerformanceDataObject.AddInput("End date", endDate.ToString());

            // The using block disposes the connection; the transaction stays null and is passed as
            // null to every save and update below.
            var dbConnection = DbManager.GetConnection(true);
            DbTransaction dbTransaction = null;

            using (dbConnection)
            {
            try
            {

                // Get the seller account Data Row
                DataRow drSellerAcct = DbManager.GetSellerAccountDataRow(_dtSellerAccounts, eBayUserID);

                // Returning here still runs the finally block, so a performance record is saved
                // for an unknown ID too.
                if (drSellerAcct == null)
                {
                    useCaseResponse.AddErrorMessage("eBay ID: " + eBayUserID + " does not exist");
                    return useCaseResponse;
                }

                // The new ID replaces the one used for the API manager and progress messages,
                // while the site and auth token still come from the original row.
                if (!String.IsNullOrWhiteSpace(Convert.ToString(drSellerAcct["NewUserID"])))
                {
                    string newUserID = Convert.ToString(drSellerAcct["NewUserID"]);
                    eBayUserID = newUserID;
                }

                // Parse the site code
                SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drSellerAcct["Site"] as string);

                // Authentication token
                var authToken = drSellerAcct["eBayAuthToken"] as string;

                // Create instance of API Manager
                eBayAPIManagerType eBayAPIManager = ApiManager.CreateInstanceWithAuthToken(authToken, eBayUserID);

                // Continue while there are more page numbers
                var pageNumber = 0;
                // pageNumber is incremented before each request, so the first call asks for page
                // 1; totalPageNumbers is 1 only for the first progress message and is then taken
                // from PaginationResult while more entries remain.
                var totalPageNumbers = 1;

                // Collects distinct item IDs across all pages so each item is recomputed once,
                // e.g. the same ItemID on pages 1 and 3 yields one update.
                HashSet<string> hashSetOfitemIDs = new HashSet<string>();
                while (true)
                {
                    if (ViewModel.MainWindowViewModel.ShutdownInitiated) break;

                    pageNumber++;
                    if (progressMessageHandler != null) progressMessageHandler.ShowProgressMessage(new InfoMessageType("Reading account data for eBay account '" + eBayUserID + "', Page number: " + pageNumber + " of " + totalPageNumbers));
                    MyApiResponseType response = eBayAPIManager.GetAccount(siteCode, startDate, endDate, null, pageNumber);
                    // A failed page stops paging, but entries saved from earlier pages stay and
                    // their items are still recomputed below.
                    if (!response.IsSuccessful())
                    {
                        useCaseResponse.MergeResponse(response);
                        break;
                    }

                    GetAccountResponseType accountResponse = response.ApiResponse as GetAccountResponseType;

                    // Save the account details
                    if (progressMessageHandler != null) progressMessageHandler.ShowProgressMessage(new InfoMessageType("Saving account data for eBay account '" + eBayUserID + "'"));
                    if (accountResponse != null && accountResponse.AccountEntries != null)
                    {
                        // Save the account entries
                        DbManager.SaveAccountEntries(accountResponse.AccountEntries, dbConnection, dbTransaction);

                        // update ItemID with the ones in the Account
                        foreach (AccountEntryType entry in accountResponse.AccountEntries)
                        {
                            // Entries with a blank or "0" ItemID are saved but not queued for
                            // recomputation.
                            if (string.IsNullOrWhiteSpace(entry.ItemID) || entry.ItemID.Equals("0"))
                            {
                                continue;
                            }

                            if (!hashSetOfitemIDs.Contains(entry.ItemID))
                            {
                                hashSetOfitemIDs.Add(entry.ItemID);
                            }
                        }
                    }

                    // Done if no more account entries
                    if (accountResponse != null && accountResponse.HasMoreEntriesSpecified && accountResponse.HasMoreEntries)
                    {
                        // Paging continues only when HasMoreEntries is both specified and true; a
                        // null response, an unspecified flag or false ends the loop.
                        totalPageNumbers = accountResponse.PaginationResult.TotalNumberOfPages;
                        continue;
                    } else
                    {
                        break;
                    }
                }

                // Now update the computed fields for each item
                foreach (var id in hashSetOfitemIDs)
                {
                    // Runs once paging ends for any reason, including shutdown or a failed page.
                    DbManager.UpdateAllComputedFieldsForTransactionsOfItem(id, dbConnection, dbTransaction);
                }


            }
            finally
            {
                // Save the performance values
                DbManager.SavePerformanceData(useCaseResponse.PerformanceDataObject);
            }
            }


            return useCaseResponse;

        }

        /// <summary>
        /// An end date equal to the start passes, while one past the current UTC time fails; only
        /// the first failing check adds a message.
        /// </summary>
        private bool ValidateInputs()
        {
            if (_endDate < _startDate)
            {
                _useCaseResponse.AddErrorMessage("Start date must be earlier than End date.");
                return false;
            }

            if (_endDate > DateTime.UtcNow)
            {
                _useCaseResponse.AddErrorMessage("End date cannot be a date in the future.");
                return false;
            }


            return true;
        }
        
    }
}
