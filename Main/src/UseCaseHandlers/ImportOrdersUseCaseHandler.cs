/*
 * Pulls eBay orders into the local database, either a single order by ID or every order of the
 * chosen seller accounts, and notes listings those orders point at that the database lacks.
 * ImportOrder tries each stored seller account in turn through GetSpecificOrder. ImportOrders
 * stores its arguments in fields and runs ImportForAllSpecifiedSellerAccounts, which calls
 * GetOrdersForSpecifiedSeller once per selected account and imports any missing listings for it.
 * The fields hold state for one run: each public call overwrites them, and the private methods
 * read them instead of taking parameters, so they only hold meaningful values after a public entry
 * point has set them. Each level saves its own performance data in a finally block, even when an
 * exception escapes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Main.DatabaseManager;
using Main.ViewModel;
using Common;
using System.Data.Common;


namespace Main.UseCaseHandlers
{
   public class ImportOrdersUseCaseHandler : BaseUseCaseHandler
   {
      /// <summary>
      /// Gets a new handler each time a seller's orders reference listings that are not in the
      /// database, and only that import uses it.
      /// </summary>
      private ImportListingsUseCaseHandler importListingsUseCaseHandler = null;

      // Getting orders for which user is taking action (selecting) from a screen
      private List<string> _listOfSellerAccountsSelected = null;
      private bool _isUsingDateRange = false;
      /// <summary>
      /// Both dates stay null unless a date range was chosen; GetOrdersForSpecifiedSeller then
      /// passes null bounds to GetOrders and logs "Not specified".
      /// </summary>
      private DateTime? _startDate = null;
      private DateTime? _endDate = null;
      /// <summary>
      /// _forceRefresh only appears in the performance inputs, while _inRefreshMode is passed to
      /// every bulk GetOrders call.
      /// </summary>
      private bool _forceRefresh = false;
      private bool _inRefreshMode = false;

      /// <summary>
      /// Every progress message in this class is guarded by a null check, so a null handler runs
      /// the import silently; the handler is also passed on to the listing import.
      /// </summary>
      IProgressMessageHandler _progressMessageHandler = null;

      /// <summary>
      /// Both public entry points fill this from DbManager.GetAllSellerAccounts(false), and the
      /// private methods look up each account's site and auth token in it.
      /// </summary>
      private DataTable _dtSellerAccounts = null;
      /// <summary>
      /// Holds the overall result of the current run and is replaced at the start of each public
      /// call, so nothing carries over from an earlier run.
      /// </summary>
      private UseCaseResponseType _useCaseResponse = null;

      /// <summary>
      /// Asks eBay for the order through each stored account in table order and stops at the first
      /// successful response, which is the only one merged. Responses from accounts that fail are
      /// not merged. An exception that GetSpecificOrder rethrows is not caught here and leaves this
      /// method.
      /// </summary>
      public UseCaseResponseType ImportOrder(string orderID, IProgressMessageHandler progressMessageHandler = null)
      {
         _progressMessageHandler = progressMessageHandler;

         _useCaseResponse = new UseCaseResponseType();

         _dtSellerAccounts = DbManager.GetAllSellerAccounts(false);
         foreach (DataRow dataRowSellerAccount in _dtSellerAccounts.Rows)
         {
            string eBayUserID = dataRowSellerAccount["UserID"] as string;
            // The Site column must hold a SiteCodeType member name, or Enum.Parse throws and ends
            // the whole search.
            SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), dataRowSellerAccount["Site"] as string);

            UseCaseResponseType response = GetSpecificOrder(siteCode, eBayUserID, orderID);
            if (response.IsSuccessful())
            {
               _useCaseResponse.MergeResponse(response);
               break;
            }
         }
         return _useCaseResponse;
      }

      /// <summary>
      /// Runs the bulk import for the given accounts and returns the overall response. The
      /// aggregate performance record gets the date range only when one is used, plus the
      /// ForceRefresh flag.
      /// </summary>
      public UseCaseResponseType ImportOrders(List<string> ListOfSellerAccountsSelected, bool IsUsingDateRange, DateTime? StartDate, DateTime? EndDate, bool ForceRefresh, bool inRefreshMode = false, IProgressMessageHandler progressMessageHandler = null)
      {
         _listOfSellerAccountsSelected = ListOfSellerAccountsSelected;
         _isUsingDateRange = IsUsingDateRange;
         // The dates bound the orders only when a date range is chosen.
         _startDate = IsUsingDateRange ? StartDate : null;
         _endDate = IsUsingDateRange ? EndDate : null;
         _forceRefresh = ForceRefresh;
         _inRefreshMode = inRefreshMode;
         _progressMessageHandler = progressMessageHandler;

         if (_progressMessageHandler != null)
         {
            _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Determining number of Orders to import from eBay. Please stand by..."));
         }

         _useCaseResponse = new UseCaseResponseType();
         _useCaseResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.ImportOrders_AIO;
         if (IsUsingDateRange)
         {
            _useCaseResponse.PerformanceDataObject.AddInput("Start date from", StartDate.ToString());
            _useCaseResponse.PerformanceDataObject.AddInput("Start date till", EndDate.ToString());
         }
         _useCaseResponse.PerformanceDataObject.AddInput("ForceRefresh", ForceRefresh.ToString());

         try
         {
            ImportForAllSpecifiedSellerAccounts();
         }
         finally
         {
            // Saving in finally stores the run's performance record even if an account's import
            // throws; the exception still reaches the caller.
            DbManager.SavePerformanceData(_useCaseResponse.PerformanceDataObject);
         }

         return _useCaseResponse;
      }

      // This is invoked when we setting import for a specific account
      private void ImportForAllSpecifiedSellerAccounts()
      {
         // Get all sellers
         _dtSellerAccounts = DbManager.GetAllSellerAccounts(false);

         // Accounts are handled one after another in list order, and the list must not be null,
         // because foreach over a null list throws.
         foreach (string eBayUserID in _listOfSellerAccountsSelected)
         {
            if (MainWindowViewModel.ShutdownInitiated) break; // Looks like application is about to exit, we dont need to proceed with this

            UseCaseResponseType response = GetOrdersForSpecifiedSeller(eBayUserID);
            // Only failed account responses are merged into the overall response, so an account
            // that succeeds adds nothing to it.
            if (!response.IsSuccessful())
            {
               _useCaseResponse.MergeResponse(response);
            }
         }
      }

      // Each seller associated to system , User selects to create import for
      private UseCaseResponseType GetOrdersForSpecifiedSeller(string eBayUserID)
      {
         // Imports every order of one account from eBay page by page, saving each page. For each
         // order line it queues an automatic-feedback check and notes item IDs that have no local
         // listing, then imports those listings for this account. Errors are merged into
         // finalResponse, and its performance record is saved in finally.
         UseCaseResponseType finalResponse = new UseCaseResponseType();

         finalResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.ImportOrders;
         finalResponse.PerformanceDataObject.AddInput("Seller Account", eBayUserID);
         finalResponse.PerformanceDataObject.AddInput("Modified from", _startDate.HasValue ? _startDate.ToString() : "Not specified");
         finalResponse.PerformanceDataObject.AddInput("Modified till", _endDate.HasValue ? _endDate.ToString() : "Not specified");
         finalResponse.PerformanceDataObject.AddInput("ForceRefresh", _forceRefresh.ToString());
         finalResponse.PerformanceDataObject.AddInput("In Refresh Mode", _inRefreshMode.ToString());

         // Maps item ID to the seller account. An item is added the first time it is seen with no
         // listing row, and later lines for it skip the lookup. Items that are found in the
         // database are not recorded, so each line naming them is looked up again.
         IDictionary<string, string> eBayItemsWhichMightNotExistInDatabase = new Dictionary<string, string>();

         try
         {
            DataRow dataRowSellerAccount = DbManager.GetSellerAccountDataRow(_dtSellerAccounts, eBayUserID);
            // A Site value that is not a SiteCodeType name makes Enum.Parse throw; the exception
            // leaves this method after the performance data is saved.
            SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), dataRowSellerAccount["Site"] as string);
            string authToken = dataRowSellerAccount["eBayAuthToken"] as string;
            eBayAPIManagerType apiManager = ApiManager.CreateInstanceWithAuthToken(authToken, eBayUserID);

            Dictionary<string, string> batchOfOrderIDtoProcessListingAccountCharges = new Dictionary<string, string>();

            // pageNumber only advances after a good page. numberOfErrorsFetchingOrders counts
            // consecutive failures and is reset by each success. totalNumberOfOrdersToImport only
            // feeds the progress messages.
            bool hasMoreOrders = true;
            int? totalNumberOfOrdersToImport = 0;
            int totalNumberOfOrdersImported = 0;
            int pageNumber = 1;
            int numberOfErrorsFetchingOrders = 0;

            // One connection from DbManager serves all the per-line feedback and listing lookups
            // below and is disposed by the using block. With transaction left null, those calls
            // are passed no transaction.
            DbConnection con = DbManager.GetConnection(true);
            DbTransaction transaction = null; // For now , no need to start transaction from here

            using (con)
            {
               // Stops when a page reports no more orders, when shutdown starts, or after five
               // failures in a row. Example: page 2 fails twice and then succeeds, so the counter
               // goes 1, 2 and back to 0, and the next pass asks for page 3.
               while (hasMoreOrders && !MainWindowViewModel.ShutdownInitiated && numberOfErrorsFetchingOrders < 5)
               {
                  if (_progressMessageHandler != null)
                  {
                     // The first message carries no totals, because the totals only come from the
                     // first page's response.
                     if (pageNumber == 1)
                     {
                        _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Determining total number of Orders to Import for account '" + eBayUserID + "'"));
                     }
                     else
                     {
                        _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Processing page number: " +pageNumber + ", Total number of Orders to Import: " + totalNumberOfOrdersToImport + ", Number saved so far: " + totalNumberOfOrdersImported + " for account '" + eBayUserID + "'"));
                     }
                  }

                  // Cleared before each request, so the loop ends unless an error asks for a retry
                  // or eBay reports more orders.
                  hasMoreOrders = false;

                  MyApiResponseType response = null;
                  try
                  {
                     // Here the order ID list is null and the date fields give the bounds, the
                     // reverse of the call in GetSpecificOrder.
                     response = apiManager.GetOrders(siteCode, null, _startDate, _endDate, true, _inRefreshMode, pageNumber);
                  }
                  catch (Exception ex)
                  {
                     finalResponse.MergeResponse(response);
                     hasMoreOrders = true;

                     numberOfErrorsFetchingOrders++;
                     // The exception text is recorded only on the fifth consecutive failure, the
                     // one that ends the loop; earlier throws are retried without a message.
                     if (numberOfErrorsFetchingOrders >= 5) finalResponse.AddExceptionMessage(ex);
                     continue;
                  }

                  // A failed or empty API result retries the same page and counts toward the
                  // five-failure limit. Unlike a thrown exception, its messages are merged on
                  // every attempt.
                  if (!response.IsSuccessful() || response.ApiResponse == null)
                  {
                     finalResponse.MergeResponse(response);
                     hasMoreOrders = true; // In this case try again, don't proceed to next data page

                     numberOfErrorsFetchingOrders++;
                     continue;
                  }
                  // pageNumber is advanced before the page is processed, so the next pass asks for
                  // the following page.
                  numberOfErrorsFetchingOrders = 0;
                  pageNumber++;

                  GetOrdersResponseType apiResponse = response.ApiResponse as GetOrdersResponseType;
                  // HasMoreOrders counts only when its Specified flag is set; otherwise this page
                  // is treated as the last one.
                  if (apiResponse.HasMoreOrdersSpecified && apiResponse.HasMoreOrders)
                  {
                     hasMoreOrders = true;
                     totalNumberOfOrdersToImport = apiResponse.PaginationResult.TotalNumberOfEntries;
                  }
                  else
                  {
                     if (apiResponse.OrderArray != null) { totalNumberOfOrdersToImport += apiResponse.OrderArray.Length; }
                  }


                  if (apiResponse.OrderArray != null)
                  {
                     MySqlResponseType resp;

                     // All orders of the page are saved in one call before their lines are
                     // inspected. A failed save is merged, but the lines are still processed.
                     DbManager.SaveOrders(out resp, apiResponse.OrderArray, apiResponse.Timestamp, siteCode, eBayUserID);

                     if (!resp.IsSuccessful())
                        finalResponse.MergeResponse(resp);

                     foreach (OrderType order in apiResponse.OrderArray)
                     {
                        foreach (TransactionType transaction1 in order.TransactionArray)
                        {
                           // Order lines without an item or an item ID get neither a
                           // feedback-queue check nor a listing lookup.
                           if (transaction1.Item != null && !string.IsNullOrWhiteSpace(transaction1.Item.ItemID))
                           {
                              // Runs for every qualifying order line on every page, on the shared
                              // connection; whether an entry is actually added is decided inside
                              // DbManager.
                              DbManager.InsertAutomaticFeedbackQueueEntryIfNecessary(transaction1.OrderLineItemID, con, transaction);

                              if (!batchOfOrderIDtoProcessListingAccountCharges.ContainsKey(transaction1.Item.ItemID))
                              {
                                 batchOfOrderIDtoProcessListingAccountCharges.Add(transaction1.Item.ItemID, eBayUserID);
                              }

                              // Check if this item is also ID present in our database
                              // This is done because only details APIs like GetItme or GetOrder give us ItemID , so that if Item is not present in DB, we might have to import it
                              if (!eBayItemsWhichMightNotExistInDatabase.ContainsKey(transaction1.Item.ItemID))
                              {
                                 DataTable listingDataTable = DbManager.GetListingByeBayItemID(transaction1.Item.ItemID, con, transaction);
                                 if (listingDataTable == null || listingDataTable.Rows.Count == 0)
                                 {
                                    eBayItemsWhichMightNotExistInDatabase.Add(transaction1.Item.ItemID, eBayUserID);
                                 }
                              }

                           }
                        }
                     }
                     // Counts orders rather than order lines, and is used only in the progress
                     // message.
                     totalNumberOfOrdersImported += apiResponse.OrderArray.Length;
                  }
               }

               if (_progressMessageHandler != null)
               {
                  // Shown even when the loop stopped because of shutdown or repeated failures.
                  _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Orders Imported for account '" + eBayUserID + "'"));
               }

               // Check if some Items that are related to orders are missing and import them from eBay
               if (eBayItemsWhichMightNotExistInDatabase.Count > 0)
               {
                  if (_progressMessageHandler != null)
                  {
                     _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Preparing to import " + eBayItemsWhichMightNotExistInDatabase.Count + " missing listings for orders imported for account '" + eBayUserID + "'"));
                  }
                  // Make sure account is added to the list
                  List<string> selectedSellerAccounts = new List<string>();
                  selectedSellerAccounts.Add(eBayUserID);

                  // The missing items are imported through ImportListingsUseCaseHandler for this
                  // one account only, passing the item-to-seller map and the same progress
                  // handler.
                  importListingsUseCaseHandler = new ImportListingsUseCaseHandler(true, true, false);
                  long importRequestId;
                  UseCaseResponseType response1 = importListingsUseCaseHandler.ImportListings(eBayItemsWhichMightNotExistInDatabase, null, selectedSellerAccounts, null, DateTime.MinValue, DateTime.MinValue, true, true, out importRequestId, _progressMessageHandler);
               }
            }
         }
         finally
         {
            // Each account's performance record is saved on its own, even when the import for that
            // account throws.
            DbManager.SavePerformanceData(finalResponse.PerformanceDataObject);
         }

         return finalResponse;
      }


      /*
       * This is synchronous, meaning that it will get updated order from eBay against database sequantially in synchronous fashion
       */
      private UseCaseResponseType GetSpecificOrder(SiteCodeType siteCode, string eBayUserID, string orderID) // Each seller we are checking first
      {
         // Asks eBay for orderID through one seller account, saves whatever comes back and notes
         // items in it that have no local listing. Unlike the bulk path, it neither queues
         // feedback checks nor imports the missing listings.
         UseCaseResponseType finalResponse = new UseCaseResponseType();

         finalResponse.PerformanceDataObject.EntityName = Common.DataObject.EntityNameEnum.ImportOrder;
         finalResponse.PerformanceDataObject.AddInput("SiteId", siteCode.ToString());
         finalResponse.PerformanceDataObject.AddInput("Seller Account", eBayUserID);
         finalResponse.PerformanceDataObject.AddInput("OrderID", orderID);

         IDictionary<string, string> eBayItemsWhichMightNotExistInDatabase = new Dictionary<string, string>();

         try
         {
            if (_progressMessageHandler != null)
            {
               _progressMessageHandler.ShowProgressMessage(new InfoMessageType("Reading Order from eBay for account '" + eBayUserID + "'"));
            }

            DataRow dataRowSellerAccount = DbManager.GetSellerAccountDataRow(_dtSellerAccounts, eBayUserID);
            string authToken = dataRowSellerAccount["eBayAuthToken"] as string;
            eBayAPIManagerType apiManager = ApiManager.CreateInstanceWithAuthToken(authToken, eBayUserID);

            Dictionary<string, string> batchOfOrderIDtoProcessListingAccountCharges = new Dictionary<string, string>();

            bool hasMoreOrders = true;
            // Only a throwing GetOrders is retried, up to four calls in all. The first three
            // throws increment numberOfTries, and the fourth, found with numberOfTries at 3, is
            // rethrown.
            int numberOfTries = 0;
            while (hasMoreOrders)
            {
               // A reply that does not throw, successful or not, ends the loop after one pass.
               hasMoreOrders = false;

               MyApiResponseType response = null;

               // Read from eBay
               try
               {
                  // Asks for the order by ID with no date bounds, page 1 only.
                  response = apiManager.GetOrders(siteCode, new[] { orderID }, null, null, true, false, 1);
               }
               catch (Exception)
               {
                  if (numberOfTries >= 3)
                  {
                     finalResponse.MergeResponse(response);
                     throw;
                  }
                  else
                  {
                     numberOfTries++;
                     hasMoreOrders = true;
                  }
                  continue;
               }

               // Merged whatever the outcome, so an API error from this account decides the
               // success check in ImportOrder.
               finalResponse.MergeResponse(response);

               GetOrdersResponseType apiResponse = response.ApiResponse as GetOrdersResponseType;
               // eBay answers another seller's order ID without an order, so ImportOrder goes on to
               // the next account.
               if (response.IsSuccessful() && (apiResponse == null || apiResponse.OrderArray == null || apiResponse.OrderArray.Length == 0))
               {
                  finalResponse.AddErrorMessage("Order '" + orderID + "' was not found for eBay account '" + eBayUserID + "'");
               }

               // A reply without an ApiResponse of the expected type skips the save.
               if (apiResponse != null && apiResponse.OrderArray != null)
               {
                  MySqlResponseType resp;

                  DbManager.SaveOrders(out resp, apiResponse.OrderArray, apiResponse.Timestamp, siteCode, eBayUserID);

                  // Unlike the bulk path, the save result is merged even when it succeeds.
                  finalResponse.MergeResponse(resp);


                  foreach (OrderType order in apiResponse.OrderArray)
                  {
                     foreach (TransactionType transaction in order.TransactionArray)
                     {
                        if (transaction.Item != null && !string.IsNullOrWhiteSpace(transaction.Item.ItemID))
                        {
                           if (!batchOfOrderIDtoProcessListingAccountCharges.ContainsKey(transaction.Item.ItemID))
                           {
                              batchOfOrderIDtoProcessListingAccountCharges.Add(transaction.Item.ItemID, eBayUserID);
                           }

                           // Check if this item is also ID present in our database
                           // This is done because only details APIs like GetItme or GetOrder give us ItemID , so that if Item is not present in DB, we might have to import it
                           if (!eBayItemsWhichMightNotExistInDatabase.ContainsKey(transaction.Item.ItemID))
                           {
                              // Uses the overload without a connection argument, since no shared
                              // connection is opened here.
                              DataTable listingDataTable = DbManager.GetListingByeBayItemID(transaction.Item.ItemID);
                              if (listingDataTable == null || listingDataTable.Rows.Count == 0)
                              {
                                 eBayItemsWhichMightNotExistInDatabase.Add(transaction.Item.ItemID, eBayUserID);
                              }
                           }

                        }
                     }
                  }
               }
            }

         }
         finally
         {
            // The performance record is saved per account tried, including accounts that did not
            // own the order.
            DbManager.SavePerformanceData(finalResponse.PerformanceDataObject);
         }

         return finalResponse;
      }

   }
}
