/*
 * Fetches eBay account entries for items, stores them, and then recomputes the stored transaction
 * fields of each item whose fetch succeeded. RefreshAccountEntriesForItems decides which items to
 * refresh and loops over them on one shared database connection.
 * RefreshAccountEntriesForItemAndUser pages through GetAccount results for one item, starting
 * after the last stored entry. SaveDummyAccountEntry stores a placeholder entry when eBay returns
 * an error or no entries. _dtSellerAccounts is reloaded at the start of each refresh and read per
 * item for the auth token and site.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.ViewModel;

namespace Main.UseCaseHandlers
{
   public class RefreshAccountEntriesForItemsUseCaseHandler : BaseUseCaseHandler
   {
      private DataTable _dtSellerAccounts = null;

      /// <summary>
      /// A null or empty map is replaced by the database's list of item IDs without fees, with
      /// maxItemsToFetch passed to that query. In debug mode the list is not read, so nothing is
      /// refreshed.
      /// </summary>
      public UseCaseResponseType RefreshAccountEntriesForItems(Dictionary<string, string> mapOfeBayItemIDToeBayUserID = null, long maxItemsToFetch = 0, IProgressMessageHandler progressMessageHandler = null)
      {
         UseCaseResponseType finalResponse = new UseCaseResponseType();

         if (progressMessageHandler != null)
         {
            progressMessageHandler.ShowProgressMessage(new InfoMessageType("Refreshing eBay fees for Items..."));
         }

         DbConnection dbConnection = DbManager.GetConnection(true);
         // The transaction stays null, so every call below gets the shared connection and no
         // explicit transaction.
         DbTransaction dbTransaction = null; // For now , no need to start transaction from here
         using (dbConnection)
         {
            _dtSellerAccounts = DbManager.GetAllSellerAccounts(false, dbConnection, dbTransaction);

            if (mapOfeBayItemIDToeBayUserID == null || mapOfeBayItemIDToeBayUserID.Count == 0)
            {
               mapOfeBayItemIDToeBayUserID = new Dictionary<string, string>();

               DataTable dtListings = null;
               if (!MainWindowViewModel.IsDebugModeEnabled)
               {
                  dtListings = DbManager.GetAlleBayItemIDsWithouteBayFees(maxItemsToFetch, dbConnection, dbTransaction);
               }

               if (dtListings != null)
               {
                  foreach (DataRow dataRow in dtListings.Rows)
                  {
                     if (MainWindowViewModel.ShutdownInitiated) break; // Looks like application is about to exit, we dont need to proceed with this

                     string eBayItemID = dataRow["eBayItemID"] as string;
                     string eBayUserID = dataRow["eBayUserID"] as string;

                     // Sanity checks
                     if (string.IsNullOrWhiteSpace(eBayItemID) || eBayItemID.StartsWith("WL-")) { continue; }

                     // When an item appears in several rows, the first row's seller is kept.
                     if (!mapOfeBayItemIDToeBayUserID.ContainsKey(eBayItemID))
                     {
                        mapOfeBayItemIDToeBayUserID.Add(eBayItemID, eBayUserID);
                     }
                  }
               }
            }

            int itemProcessed = 0;
            foreach (string eBayItemID in mapOfeBayItemIDToeBayUserID.Keys)
            {
               if (MainWindowViewModel.ShutdownInitiated) break; // Looks like application is about to exit, we dont need to proceed with this

               if (progressMessageHandler != null)
               {
                  // The counter advances only when a handler is present, because it only serves
                  // the message. Example: with 12 items, the third pass shows "Refreshing eBay
                  // fees for Items...3/12".
                  itemProcessed++;
                  progressMessageHandler.ShowProgressMessage(new InfoMessageType(String.Format("Refreshing eBay fees for Items...{0}/{1}",itemProcessed , mapOfeBayItemIDToeBayUserID.Count)));
               }

               // Exceptions are caught per item, so a failing item is recorded and the loop moves
               // on to the next one.
               try
               {
                  string eBayUserID = mapOfeBayItemIDToeBayUserID[eBayItemID];

                  UseCaseResponseType response = RefreshAccountEntriesForItemAndUser(eBayItemID, eBayUserID, dbConnection, dbTransaction);
                  if (!response.IsSuccessful())
                  {
                     finalResponse.MergeResponse(response);
                  }
                  else
                  {
                     // Computed fields are recomputed only after a successful refresh.
                     DbManager.UpdateAllComputedFieldsForTransactionsOfItem(eBayItemID, dbConnection, dbTransaction);
                  }
               }
               catch (Exception ex)
               {
                  finalResponse.AddExceptionMessage(ex);
               }
            }
         }

         if (progressMessageHandler != null)
         {
            progressMessageHandler.ShowProgressMessage(new InfoMessageType("Completed updating eBay fees for Items..."));
         }

         return finalResponse;
      }

      /// <summary>
      /// Requests this item's entries newer than the last stored one, page by page, and saves each
      /// page. An unknown seller returns an error without calling eBay.
      /// </summary>
      private UseCaseResponseType RefreshAccountEntriesForItemAndUser(string eBayItemID, string eBayUserID, DbConnection dbConnection, DbTransaction dbTransaction)
      {
         UseCaseResponseType finalResponse = new UseCaseResponseType();

         DateTime? latestAccountEntryDateTime = DbManager.GetDateOfLastAccountEntry(eBayItemID, dbConnection, dbTransaction);
         if (latestAccountEntryDateTime.HasValue)
         {
            // Starting 10 ms later keeps the last stored entry from being fetched and saved again.
            // With no entry stored, the start stays null.
            latestAccountEntryDateTime = latestAccountEntryDateTime.Value.AddMilliseconds(10); // Go after last timestamp with 10 ms
         }


         DataRow dataRowSellerAccount = DbManager.GetSellerAccountDataRow(_dtSellerAccounts, eBayUserID);
         if (dataRowSellerAccount == null)
         {
            finalResponse.AddErrorMessage("Invalid eBay UserID: " + eBayUserID);
            return finalResponse;
         }

         string authToken = dataRowSellerAccount["eBayAuthToken"] as string;
         SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), dataRowSellerAccount["Site"] as string);
         eBayAPIManagerType apiManager = ApiManager.CreateInstanceWithAuthToken(authToken, eBayUserID);

         int pageNumber = 0;
         while (true)
         {
            pageNumber++;
            MyApiResponseType response = apiManager.GetAccount(siteCode, latestAccountEntryDateTime, null, eBayItemID, pageNumber);
            if (!response.IsSuccessful())
            {
               // Saved for any failure, before the error code is checked, and carries the first
               // error message as its memo.
               SaveDummyAccountEntry(eBayItemID, response.GetFirstErrorMessage, dbConnection, dbTransaction);

               // Get around IPN stupid issue where it tries to assign item which is not ours to random seller account!! then fails
               if (response.ApiResponse.Errors != null && response.ApiResponse.Errors.Length > 0 && response.ApiResponse.Errors[0].ErrorCode.Equals("1505"))
               {
                  // Error code 1505 ends paging without merging the error, so the item does not
                  // count as failed and its fields get recomputed.
                  break;
               }

               finalResponse.MergeResponse(response);
               break;
            }

            GetAccountResponseType accountResponse = response.ApiResponse as GetAccountResponseType;
            // A response of another type ends the loop with nothing saved and no error.
            if (accountResponse == null)
               break;

            if (accountResponse.AccountEntries == null)
            {
               SaveDummyAccountEntry(eBayItemID, "No entries returned by API", dbConnection, dbTransaction);
               break;
            }

            DbManager.SaveAccountEntries(accountResponse.AccountEntries, dbConnection, dbTransaction);

            if (accountResponse.PaginationResult == null)
               break;

            if (!accountResponse.PaginationResult.TotalNumberOfPagesSpecified)
               break;

            // Example: TotalNumberOfPages 3 fetches pages 1, 2 and 3, then stops because 3 > 3 is
            // false.
            if (!(accountResponse.PaginationResult.TotalNumberOfPages > pageNumber))
               break;
         }
         return finalResponse;
      }

      // This is used when we have eBay API errors but we still want to record this in DB account entries to avoid trying to process this time and again
      private void SaveDummyAccountEntry(string eBayItemID, string memo, DbConnection dbConnection, DbTransaction dbTransaction)
      {
         // Built as a one-element array so SaveAccountEntries takes it like API results. The entry
         // is dated now, typed InsertionFee, and uses the item ID as both ItemID and RefNumber.
         AccountEntryType[] dummyArray = new AccountEntryType[1];
         dummyArray[0] = new AccountEntryType();
         dummyArray[0].Date = DateTime.UtcNow;
         dummyArray[0].AccountDetailsEntryType = AccountDetailEntryCodeType.InsertionFee;
         dummyArray[0].ItemID = eBayItemID;
         dummyArray[0].RefNumber = eBayItemID;
         dummyArray[0].Memo = memo;
         DbManager.SaveAccountEntries(dummyArray, dbConnection, dbTransaction);
      }

   }
}
