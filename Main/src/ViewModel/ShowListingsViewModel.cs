/*
 * Implements the actions that the listings grid offers on its current selection: opening listings
 * in a browser, re-importing them and their best offers from eBay, tweeting them, showing or
 * refreshing fees, showing sales and best offers, archiving, submitting scheduled listings,
 * applying item specifics in bulk, and filling custom-field columns. Most actions follow one
 * pattern. They check SelectedListings and put an error into Owner.Message when it fails, set
 * IsUIEnabled to false, and collect eBayItemIDs or ListingIDs from the selected rows. They then
 * call a use-case handler, DbManager, BLManager or a child view model, and restore IsUIEnabled in
 * a finally block. Bulk revisions use a fresh CreateListingViewModel per listing that is
 * initialized, changed, submitted and closed. SaveChangesToRow hands a row to a BackgroundWorker
 * whose DoWork and RunWorkerCompleted overrides save it and re-enable the UI.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using eBayAPIManager.ebaySvc;
using Main.DatabaseManager;
using Main.DataObject;
using Main.Helper;
using Main.UseCaseHandlers;
using Common;

namespace Main.ViewModel
{
    public partial class ShowListingsViewModel : BaseViewModel
    {
        #region "View Selected Listings on eBay one by one" code

        /// <summary>
        /// Opens each selected listing's eBay page, at most MAX_VIEW_ITEMS_PER_ACTION per call. The
        /// URL stored in the database is preferred; when it is blank, one is built from the row's
        /// Site and eBay item ID. Rows without an eBayItemID, or with an invalid Site, are skipped
        /// without adding to count.
        /// </summary>
        private void ViewSelectedListingsOneBay()
        {
            if (SelectedListings == null || SelectedListings.Count == 0)
            {
                Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }
            // Checked before the loop so that nothing opens when the selection is too large,
            // instead of opening only part of it.
            if (SelectedListings.Count > MAX_VIEW_ITEMS_PER_ACTION)
            {
                Owner.Message = new ErrorMessageType("Only a maximum of " + MAX_VIEW_ITEMS_PER_ACTION + " listings can be selected for the selected action.");
                return;
            }
            int count = 0;
            foreach (DataRowView drvListing in SelectedListings)
            {
                if (count > MAX_VIEW_ITEMS_PER_ACTION)
                {
                    break;  /*break out in case the above IF doesnt capture - just an extra safety measure*/
                }
                // `as string` turns DBNull into null, so a row with no eBay ID falls into the
                // IsNullOrWhiteSpace skip below.
                string eBayItemIDToView = drvListing["eBayItemID"] as string;
                if (String.IsNullOrWhiteSpace(eBayItemIDToView))
                {
                    continue;
                }
                // An unboxing cast, so ListingID must be held in the row as a 64-bit integer; any
                // other stored type throws InvalidCastException.
                long listingID = (long)drvListing["ListingID"];
                // The grid row is not the source for ViewItemURL; the listing is read again from
                // the database by ListingID and its first row is used.
                System.Data.DataTable dt = DbManager.GetListingByListingID(listingID);
                System.Data.DataRow dr = dt.Rows[0];

                string viewItemUrl = dr["ViewItemURL"] as string;

                if (String.IsNullOrWhiteSpace(viewItemUrl))
                { 
                    // The Site text must match a SiteCodeType member name exactly, since
                    // Enum.IsDefined compares strings case-sensitively. A null or unknown site
                    // shows a message box and the loop moves on to the next listing instead of
                    // stopping.
                    if (drvListing["Site"] as string == null || !Enum.IsDefined(typeof(SiteCodeType), drvListing["Site"] as string))
                    {
                        System.Windows.MessageBox.Show("Invalid Site: " + drvListing["Site"] + " for eBayID: " + eBayItemIDToView,
                         "Unable to view listing on eBay", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                        continue;
                    }

                    var siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drvListing["Site"] as string);
                    viewItemUrl = BLManager.GenerateViewItemURL(siteCode, eBayItemIDToView);
                }

                try
                {
                    // Process.Start with a URL opens it with the system's default handler. A
                    // failure for one listing is shown in a message box, and the loop carries on
                    // with the next.
                    System.Diagnostics.Process.Start(viewItemUrl);
                }
                catch (Exception exp)
                {
                    System.Windows.MessageBox.Show(exp.Message, "An error occurred", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }

                // Only listings that reached the launch attempt are counted, whether or not the
                // launch succeeded.
                count++;
            }
        }
        #endregion

        #region "Refresh Selected Listings" code

        /// <summary>
        /// Reports false while a refresh is running, using the flag that RefreshSelectedListings
        /// sets and clears.
        /// </summary>
        private bool CanRefreshSelectedListings()
        {
            return !_inRefreshSelectedListings;
        }

        /// <summary>
        /// Re-imports the selected listings from eBay, including ended ones, and then redisplays
        /// the grid. Item IDs go into two maps keyed by eBayItemID: one maps to the seller user ID
        /// and the other to the ProductID, so each listing is imported under its own account and
        /// product. The flag, IsUIEnabled, the grid and the counts are reset in finally, so an
        /// exception from the import still leaves the screen usable.
        /// </summary>
        private void RefreshSelectedListings()
        {
            if (SelectedListings == null || SelectedListings.Count == 0)
            {
                Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }

            // A second guard beside CanRefreshSelectedListings: a call made while a refresh is in
            // progress returns without any message.
            if (_inRefreshSelectedListings)
            {
                return;
            }

            IsUIEnabled = false;

            try
            {
                _inRefreshSelectedListings = true;

                Owner.Message = new InfoMessageType("Refreshing Selected Listings. Please standby...");

                Dictionary<string, string> ebayItemIDsToUserIDMap = new Dictionary<string, string>();
                Dictionary<string, long> ebayIDvsProductIDMap = new Dictionary<string, long>();
               
                foreach (DataRowView drv in SelectedListings)
                {
                    string eBayItemID = drv["eBayItemID"] as string;
                    // Only the first occurrence of an eBayItemID is kept, because a second Add
                    // with the same key would throw. Both maps are filled in the same branch, so
                    // they always hold the same keys.
                    if (!String.IsNullOrWhiteSpace(eBayItemID) && !ebayItemIDsToUserIDMap.ContainsKey(eBayItemID))
                    {
                        ebayItemIDsToUserIDMap.Add(eBayItemID, drv["eBayUserID"] as string);
                        // Convert.ToInt64 throws on DBNull, so every selected row that has an
                        // eBayItemID must also carry a ProductID.
                        ebayIDvsProductIDMap.Add(eBayItemID, Convert.ToInt64(drv["ProductID"]));
                    }
                }

                long nbrOfRecordsUpdated;
                // An empty map would make the handler import from every seller account instead.
                if (ebayItemIDsToUserIDMap.Count > 0)
                {
                    // Account-entry and order refresh are switched off, but ended listings are
                    // included, so a listing that has ended on eBay is still updated.
                    var uch = new ImportListingsUseCaseHandler(refreshAccountEntries: false, refreshOrderAlso: false, importEndedListingsAlso: true);
                    uch.ImportListings(ebayItemIDsToUserIDMap, ebayIDvsProductIDMap, null, null, DateTime.UtcNow, DateTime.UtcNow, true,
                        false, out nbrOfRecordsUpdated, Owner);
                }
                // Reached only when the import returns normally; on an exception the info message
                // is not cleared here.
                Owner.Message = null;//clear the message that is currently diplayed in the status ribbon 
            }
            finally
            {
                _inRefreshSelectedListings = false;
                IsUIEnabled = true;
                // Runs whether or not the import threw, so the grid and counts are redisplayed
                // after every refresh attempt.
                ShowListings(true);
                RecomputeCounts();
            }
        }
        #endregion

        #region "Refresh Best Offers for Selected Listings" code

        /// <summary>
        /// Fetches best offers from eBay for the selected listings through a
        /// GetBestOffersViewModel, passing this view model both to its constructor and to
        /// GetOffers. Unlike the fee refresh, the map is passed on even when no selected row has an
        /// eBayItemID.
        /// </summary>
        private void RefreshBestOffers()
        {
            if (SelectedListings == null || SelectedListings.Count == 0)
            {
                Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }
            
            IsUIEnabled = false;

            try
            {
                Owner.Message = new InfoMessageType("Refreshing Best Offers. Please standby...");

                var bestOffersViewModel = new GetBestOffersViewModel(this);

                IDictionary<string, string> eBayItemIDAndUserIDMap = new Dictionary<string, string>();

                foreach (DataRowView dataRowView in SelectedListings)
                {
                    // Rows without an eBayItemID are passed over, and a listing selected twice is
                    // sent once.
                    string eBayItemID = dataRowView["eBayItemID"] as string;
                    if (!String.IsNullOrWhiteSpace(eBayItemID) && !eBayItemIDAndUserIDMap.ContainsKey(eBayItemID))
                    {
                        eBayItemIDAndUserIDMap.Add(eBayItemID, dataRowView["eBayUserID"] as string);
                    }
                }

                // The status message is cleared only after GetOffers returns normally; if it
                // throws, finally still restores IsUIEnabled but the message stays.
                bestOffersViewModel.GetOffers(eBayItemIDAndUserIDMap, this);

                Owner.Message = null;//clear the currently displayed message
            }
            finally
            {
                IsUIEnabled = true;
            }
        }
        #endregion


        #region "Send tweet for Selected Listings" code

        /// <summary>
        /// Sends the selected listings to Twitter through BLManager after two quota checks. The
        /// account's monthly tweet allowance must be positive, and the number of tweets sent in the
        /// last month must be below it. Every selected row's ListingID is sent, including rows
        /// without an eBayItemID.
        /// </summary>
        private void SendToTwitter()
        {
            if (SelectedListings == null || SelectedListings.Count <= 0)
            {
                Owner.Message = new ErrorMessageType("Please select at least one listing that is to be Tweeted.");
                return;
            }

            if (MainWindowViewModel.MaxNbrOfTweetsAllowedPerMonth <= 0)//check for zero must be first check done
            {
                Owner.Message = new InfoMessageType("Your DordaNix account is not enabled for Integration with Twitter. " +
                "Please login to your DordaNix account on http://www.dordanix.example, go to My Account page to Enable " +
                      "Integration with Twitter feature.");
                return;
            }
            // The check is made once for the whole selection, not per tweet. With an allowance of
            // 50 and 49 already sent, a selection of ten listings still goes through.
            if (DbManager.GetNumOfTweetsSentInLastOneMonth() >= MainWindowViewModel.MaxNbrOfTweetsAllowedPerMonth)
            {
                Owner.Message = new InfoMessageType("Your have reached the maximum number of tweets allowed for your DordaNix account. To" +
                    " increase your limit, Please login to your DordaNix account on http://www.dordanix.example, go to My Account page to " +
                    "increase your tweeting limit.");
                return;
            }

            List<long> listingsToSendTweet = new List<long>();
            foreach (DataRowView drv in SelectedListings)
            {
                // Convert.ToInt64 throws on DBNull, so each selected row needs a ListingID.
                listingsToSendTweet.Add(Convert.ToInt64(drv["ListingID"]));
            }
            
            AbstractMessageType listingDisplayMessage;
            // A null listingDisplayMessage is taken as full success. A non-null one, of whatever
            // message type, replaces the status message as it is.
            BLManager.SendToTwitter(listingsToSendTweet, out listingDisplayMessage);
            if (listingDisplayMessage != null)
            {
                Owner.Message = listingDisplayMessage;
            }
            else
            {
                Owner.Message = new InfoMessageType("All selected Listings successfully sent to Twitter.");
            }
        }
        #endregion

        #region "Show eBay Fees for Selected Listings" code

        /// <summary>
        /// Opens the fee view for exactly one listing. ShowFeesCommand is executed before the view
        /// model is added, so the fees are already requested when it is shown.
        /// </summary>
        private void ShoweBayFees()
        {
            if (SelectedListings == null || SelectedListings.Count != 1)
            {
                Owner.Message = new ErrorMessageType("Please select only one listing.");
                return;
            }
            string ebayItemID = SelectedListings[0]["eBayItemID"] as string;
            // A DBNull eBayItemID becomes null through `as string` and is reported as not yet
            // listed on eBay.
            if (string.IsNullOrEmpty(ebayItemID))
            {
                Owner.Message = new ErrorMessageType("The selected listing is not yet listed on eBay.");
                return;
            }
            var itemFeesViewModel = new ItemFeesViewModel(this);
            itemFeesViewModel.ebayItemID = ebayItemID;
            itemFeesViewModel.ShowFeesCommand.Execute(null);
            AddViewModel(itemFeesViewModel);
        }
        #endregion

        #region "Refresh eBay Fees for Selected Listings" code

        /// <summary>
        /// Refreshes eBay account (fee) entries for the selected listings through
        /// RefreshAccountEntriesForItemsUseCaseHandler. Each eBayItemID is sent with its seller
        /// user ID, duplicates and blank IDs removed. IsSuccessful on the response decides between
        /// the success message and the response's first error message.
        /// </summary>
        private void RefresheBayFees()
        {
            if (SelectedListings == null || SelectedListings.Count == 0)
            {
                Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }

            IsUIEnabled = false;

            try
            {
                Owner.Message = new InfoMessageType("Refreshing eBay Fees for selected Listings. Please stand by...");

                Dictionary<string, string> eBayItemIDAndUserIDMap = new Dictionary<string, string>();
                foreach (DataRowView dataRowView in SelectedListings)
                {
                    string eBayItemID = dataRowView["eBayItemID"] as string;
                    if (!String.IsNullOrWhiteSpace(eBayItemID) && !eBayItemIDAndUserIDMap.ContainsKey(eBayItemID))
                    {
                        eBayItemIDAndUserIDMap.Add(eBayItemID, dataRowView["eBayUserID"] as string);
                    }
                }

                // An empty map would make the handler refresh the fees of every listing instead.
                if (eBayItemIDAndUserIDMap.Count == 0)
                {
                    Owner.Message = new ErrorMessageType("The selected listings are not yet listed on eBay.");
                    // This return still passes through finally, so IsUIEnabled is restored on this
                    // path too.
                    return;
                }

                var uch = new RefreshAccountEntriesForItemsUseCaseHandler();
                UseCaseResponseType useCaseResponse = uch.RefreshAccountEntriesForItems(eBayItemIDAndUserIDMap, 0, null);

                if (useCaseResponse.IsSuccessful())
                {
                    Owner.Message = new InfoMessageType("eBay fees successfully refreshed for all selected Listings");
                }
                else
                {
                    // Only the first error reaches the status bar, even when several items failed.
                    Owner.Message = new ErrorMessageType(useCaseResponse.GetFirstErrorMessage);
                }
            }
            finally
            {
                IsUIEnabled = true;
            }
        }
        #endregion

        #region "Manage Views" code

        /// <summary>
        /// Opens the view manager already set to the listing view type and to the view currently
        /// selected in this grid.
        /// </summary>
        private void ManageViews()
        {
            var manageViewsViewModel = new ManageViewsViewModel(this);
            manageViewsViewModel.SelectedViewType = ViewTypeEnum.ListingView.ToString();
            manageViewsViewModel.SelectedViewName = SelectedViewName;
            AddViewModel(manageViewsViewModel);
        }
        #endregion

        #region "Show Sales for all selected Listings" code

        /// <summary>
        /// Shows the sales of the selected listings in a new ManageSalesViewModel by filtering
        /// transactions on ItemID. Scheduled listings, whose IDs start with "WL-", are left out
        /// together with blank ones. Convert.ToString turns DBNull into an empty string, so such
        /// rows are skipped rather than throwing.
        /// </summary>
        private void ShowSales()
        {
            if (SelectedListings == null || SelectedListings.Count <= 0)
            {
                Owner.Message = new ErrorMessageType("Please select at least one listing.");
                return;
            }

            Collection<string> listingIDs = new Collection<string>();
            foreach (DataRowView selectedListing in SelectedListings)
            {
                string ebayItemID = Convert.ToString(selectedListing["eBayItemID"]);
                if (String.IsNullOrWhiteSpace(ebayItemID) || ebayItemID.StartsWith("WL-"))
                {
                    continue;
                }
                else
                    listingIDs.Add(ebayItemID);
            }
            if (listingIDs.Count == 0)
            {
                Owner.Message = new InfoMessageType("None of the selected listings in currently active on eBay");
                return;
            }
            // The IDs are written into the SQL text of the filter itself; whereClauseParameters
            // stays null, so no parameters are bound for them.
            var listingIDsStr = UtilsType.CollectionToCSV(listingIDs, true);

            //create view model for the first time for 'Sales' functionality for this facade class                       
            var viewModelObj = new ManageSalesViewModel(this, false);

            // The prefix qualifies ItemID so that the filter refers to the Transactions table's
            // column, e.g. "<prefix>.ItemID IN (...)".
            String tablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(Main.DatabaseManager.TableNamesEnum.Transactions);

            string whereClause = tablePrefix + ".ItemID IN (" + listingIDsStr + ")";
            List<Object> whereClauseParameters = null;
            viewModelObj.ShowSalesViewModelObj.ViewTitle = "Sales for all selected Listings";
            viewModelObj.ShowSalesViewModelObj.Initialize(whereClause, whereClauseParameters, null, null);

            AddViewModel(viewModelObj);
        }

        /// <summary>
        /// Opens best offers for exactly one listing. It reads the row through the
        /// _selectedListings field, and a row without an eBayItemID passes null to Initialize.
        /// </summary>
        private void ShowBestOffers()
        {
            if (SelectedListings == null || SelectedListings.Count != 1)
            {
                Owner.Message = new ErrorMessageType("Please select only one listing.");
                return;
            }

            var bestOffersForItemViewModel = new BestOffersForItemViewModel(this);
            bestOffersForItemViewModel.Initialize(_selectedListings[0]["eBayItemID"] as string);
            AddViewModel(bestOffersForItemViewModel);
        }

        #endregion

        #region "Set Selected Listings as Archived / un-archived" code

        /// <summary>
        /// Sets or clears the archived flag on the selected listings with a single DbManager call.
        /// When IsBulkOperationsAvailableToUser is false, the selection is limited to
        /// MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_FOR_NON_SUBSCRIBER rows. Rows already in the target
        /// state are left out, so if all of them are, an empty list is passed to the update.
        /// </summary>
        private void ArchiveSelectedListings(bool toArchive)
        {
            if (SelectedListings == null || SelectedListings.Count == 0)
            {
                Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }

            if (IsBulkOperationsAvailableToUser == false)
            {
                if (SelectedListings.Count > MainNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_FOR_NON_SUBSCRIBER)
                {
                    Owner.Message = new ErrorMessageType(bulkOperationRestrictedMessage);
                    return;
                }
            }

            IsUIEnabled = false;

            try
            {
                Owner.Message = new InfoMessageType(string.Format("{0} all selected listings. Please stand by...",
                    toArchive ? "Archiving" : "Un-archiving"));

                List<long> listingsTobeArchived = new List<long>();
                foreach (DataRowView drv in SelectedListings)
                {
                    // Convert.ToBoolean throws on DBNull, so each selected row needs an IsArchived
                    // value. For example, with toArchive true, a row whose IsArchived is already
                    // true is left out of the update.
                    if (Convert.ToBoolean(drv["IsArchived"]) == toArchive)
                    {
                        continue; //ignore listings that are already in the required state
                    }
                    listingsTobeArchived.Add(Convert.ToInt64(drv["ListingID"]));
                }
                DbManager.UpdateArchivedStatusForListings(listingsTobeArchived, toArchive);
                Owner.Message = new InfoMessageType(string.Format("All selected not 'Active' listings successfully {0}.",
                    toArchive ? "archived" : "un-archived"));
            }
            finally
            {
                IsUIEnabled = true;
                // Runs after success or failure, redisplaying the grid and recomputing the counts
                // so the new archived state shows.
                ShowListings(false);
                RecomputeCounts();
            }
        }
        #endregion

        #region "Send Scheduled listings to eBay" code
        /// <summary>
        /// Submits the selected scheduled listings one after another, each through a fresh
        /// CreateListingViewModel that takes its scheduling options from clfsvm. After each
        /// successful submission, the scheduled time moves forward by SchedulingInterval in the
        /// chosen unit, so the listings are spaced out. For example, a start of 10:00 with interval
        /// 15 in Minutes gives three successes 10:00, 10:15 and 10:30. A failure does not advance
        /// the time. Failures are collected by ListingID, written to the listing's scheduling-error
        /// field, and shown together at the end.
        /// </summary>
        internal void SendScheduledToeBay(CreateListingForSchedulingViewModel clfsvm)
        {
            if (SelectedListings == null || SelectedListings.Count == 0)
            {
                Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }

            if (IsBulkOperationsAvailableToUser == false)
            {
                if (SelectedListings.Count > MainNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_FOR_NON_SUBSCRIBER)
                {
                    Owner.Message = new ErrorMessageType(bulkOperationRestrictedMessage);
                    return;
                }
            }

            string progressMsg = "Preparing to submit " + SelectedListings.Count + " listings. Please stand by...";

            
            IsUIEnabled = false;
            // ListingIDs are copied out of the selection first, and the loop below works from this
            // list. The UI is disabled only while the copy is made.
            List<long> selectedListingIDs = new List<long>();
            try
            {
                foreach (DataRowView selectedListing in SelectedListings)
                {
                    long listingID = Convert.ToInt64(selectedListing["ListingID"]);
                    selectedListingIDs.Add(listingID);
                }
            }
            finally
            {
                IsUIEnabled = true;
            }

            // {0} is later filled with the 1-based position, e.g. "Submitting 3/10 listings.
            // Please stand by...".
            progressMsg = "Submitting {0}/" + SelectedListings.Count + " listings. Please stand by...";
            int count = 0;
            var listingToError = new Dictionary<long, string>();
            DateTime scheduledDateTime = clfsvm.ScheduledDateTime;
            foreach (long listingID in selectedListingIDs)
            {
                count++;
                Owner.Message = new InfoMessageType(string.Format(progressMsg, count));
                // errorMsg stays empty unless a failure path sets it; the finally block below
                // writes it to the database only when it is not blank.
                String errorMsg = string.Empty;
                DataTable dt = DbManager.GetListingByListingID(listingID);
                // A missing listing and a listing that is not scheduled are recorded and skipped
                // before any CreateListingViewModel exists. The finally block with its database
                // write therefore does not run for them.
                if (dt == null || dt.Rows.Count == 0)
                {
                    errorMsg = "Database error or listing is no longer in database.";
                    listingToError.Add(listingID, errorMsg);
                    continue;
                }
                string ebayItemID = dt.Rows[0]["eBayItemID"] as string;
                // Only listings whose eBayItemID starts with "WL-" are DordaNix scheduled
                // listings. Anything else, including a missing ID, is recorded as an error and not
                // submitted.
                if (ebayItemID == null || !ebayItemID.StartsWith("WL-"))
                {
                    errorMsg = "Is not a DordaNix scheduled listing";
                    listingToError.Add(listingID, errorMsg);
                    continue;
                }
                long productID = Convert.ToInt64(dt.Rows[0]["ProductID"]);

                var createListingViewModel = new CreateListingViewModel(this);
                try
                {
                    // UseNoScheduling selects SubmitScheduled mode; any other choice loads the
                    // listing in Revise mode.
                    if (clfsvm.UseNoScheduling == true)
                    {
                        createListingViewModel.Initialize(ListingModesEnum.SubmitScheduled, isListingTemplate: false, itemID: listingID);
                    }
                    else
                    {
                        createListingViewModel.Initialize(ListingModesEnum.Revise, isListingTemplate: false, itemID: listingID);
                    }

                    createListingViewModel.CreateListingForSchedulingViewModelObj.UseWLScheduling = clfsvm.UseWLScheduling;
                    createListingViewModel.CreateListingForSchedulingViewModelObj.UseeBayScheduling = clfsvm.UseeBayScheduling;
                    createListingViewModel.CreateListingForSchedulingViewModelObj.UseNoScheduling = clfsvm.UseNoScheduling;
                    createListingViewModel.CreateListingForSchedulingViewModelObj.ScheduledDateTime = scheduledDateTime;
                    long ebayItemIDAfterSubmission;
                    // On a false result, the error is looked for first in the submission results'
                    // messages and then in the view model's own Message.
                    bool submitSucceeded = createListingViewModel.SubmitListingOrTemplate(out ebayItemIDAfterSubmission,
                        commitToDB: true);
                    if (submitSucceeded)
                    {
                        //SubmitListingOrTemplate does not close the model window
                        createListingViewModel.CloseCommand.ExecuteInCallingThread(null);

                        // An interval unit other than these four leaves the scheduled time
                        // unchanged for the next listing.
                        if (clfsvm.SelectedSchedulingIntervalOption == SchedulingIntervalOptionEnum.Seconds)
                        {
                            scheduledDateTime = scheduledDateTime.AddSeconds(clfsvm.SchedulingInterval);
                        }
                        else if (clfsvm.SelectedSchedulingIntervalOption == SchedulingIntervalOptionEnum.Minutes)
                        {
                            scheduledDateTime = scheduledDateTime.AddMinutes(clfsvm.SchedulingInterval);
                        }
                        else if (clfsvm.SelectedSchedulingIntervalOption == SchedulingIntervalOptionEnum.Hours)
                        {
                            scheduledDateTime = scheduledDateTime.AddHours(clfsvm.SchedulingInterval);
                        }
                        else if (clfsvm.SelectedSchedulingIntervalOption == SchedulingIntervalOptionEnum.Days)
                        {
                            scheduledDateTime = scheduledDateTime.AddDays(clfsvm.SchedulingInterval);
                        }
                        // continue still runs the finally block, which closes the view model
                        // again; errorMsg is empty here, so no error is written.
                        continue;
                    }
                    if (createListingViewModel.CreateListingSubmissionResultsViewModelObj.MessageCollection != null)
                    {
                        errorMsg = createListingViewModel.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
                    }
                    if (string.IsNullOrWhiteSpace(errorMsg))
                    {
                        /*When non-string stuff goes wrong, it is set in the top level of the CreateListingView model itself*/
                        if (createListingViewModel.Message != null)
                        {
                            // Only Error or Exception messages count. Other message types leave
                            // errorMsg blank, and the listing is not recorded as failed.
                            if (createListingViewModel.Message.MessageType == MessageTypeEnum.Error ||
                                createListingViewModel.Message.MessageType == MessageTypeEnum.Exception)
                            {
                                errorMsg = createListingViewModel.Message.Content;
                            }
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(errorMsg))
                    {
                        listingToError.Add(listingID, errorMsg);
                    }
                }
                finally
                {
                    // Runs on every path that created a CreateListingViewModel, exceptions
                    // included, so each per-listing view model is closed. The error is stored
                    // under the ListingID read from the database row.
                    createListingViewModel.CloseCommand.ExecuteInCallingThread(null);
                    if (!String.IsNullOrWhiteSpace(errorMsg))
                    {
                        DbManager.UpdateWLSchedulingErrorForListing(Convert.ToInt64(dt.Rows[0]["ListingID"]), errorMsg);
                    }
                }
            }
            // Called even when nothing failed, in which case the message reads "0 listings could
            // not be submitted."
            DisplayListingsInError(listingToError, listingToError.Count + " listings could not be submitted.");
        }
        #endregion

        #region "Apply an item specifics to ALL selected Listings" code

        /// <summary>
        /// Applies the chosen custom item specifics to each selected Active listing by revising it
        /// through ApplyCISToListing. The selected name/value rows are first grouped by CISName, so
        /// several values under one name become one list. Listings that are not Active, need no
        /// change or return an error are gathered with a reason and shown at the end. The loop
        /// stops early once MainWindowViewModel.ShutdownInitiated is set.
        /// </summary>
        internal void ApplyCIS(SelectCISViewModel selectCISViewModel)
        {
            Owner.Message = null;

            if (SelectedListings == null || SelectedListings.Count == 0)
            {
                Owner.Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }

            if (IsBulkOperationsAvailableToUser == false)
            {
                if (SelectedListings.Count > MainNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_FOR_NON_SUBSCRIBER)
                {
                    Owner.Message = new ErrorMessageType(bulkOperationRestrictedMessage);
                    return;
                }
            }

            IsUIEnabled = false;

            try
            {
                // Returning inside try still runs finally and re-enables the UI; no message is
                // shown when nothing was chosen.
                if (selectCISViewModel.SelectedCIS == null || selectCISViewModel.SelectedCIS.Count == 0)
                {
                    return;
                }

                var uniqueNamesAndValuesSelected = new Dictionary<string, List<string>>();
                foreach (DataRowView selectedCIS in selectCISViewModel.SelectedCIS)
                {
                    string selectedName = selectedCIS["CISName"] as string;
                    // For example, rows (Color, Red), (Color, Blue) and (Size, L) give Color→[Red,
                    // Blue] and Size→[L]. A null CISName throws here, since Dictionary rejects
                    // null keys.
                    if (!uniqueNamesAndValuesSelected.ContainsKey(selectedName))
                    {
                        uniqueNamesAndValuesSelected.Add(selectedName, new List<string>());
                    }
                    uniqueNamesAndValuesSelected[selectedName].Add(selectedCIS["CISValue"] as string);
                }

                string msg = "Applying selected Item Specifics to all selected Active Listings. Please stand by..." + 
                    "Processing: {0}/{1}, Skipped: {2}, In Error: {3}, Expected time remaining (in secs): {4}";

                int totalListingsProcessing = SelectedListings.Count;
                int listingsSuccessfullySkipped = 0;
                int listingsSuccessfullyUpdated = 0;
                int totalListingsProcessed = 0;
                var startTime = DateTime.UtcNow;
                double totalTimeInSecsForThosePlusOneProcessed = 0;
                double estimatedTimeInSecsForThosePlusOneProcessed = 0;

                var listingsWithMsgs = new Dictionary<long, String>();
                foreach(DataRowView selectedListing in SelectedListings)
                {
                    if (MainWindowViewModel.ShutdownInitiated)
                    {
                        break;//break out of loop if system shutting down
                    }

                    totalListingsProcessed++;
                    // Elapsed time since the loop began, rounded to whole seconds.
                    totalTimeInSecsForThosePlusOneProcessed = Math.Round((DateTime.UtcNow - startTime).TotalSeconds, 0);
                    if (totalListingsProcessed == 1)
                    {
                        Owner.Message = new InfoMessageType(string.Format(msg, totalListingsProcessed,
                            totalListingsProcessing, listingsSuccessfullySkipped,
                            listingsSuccessfullyUpdated, "Computing..."));
                    }
                    else
                    {
                        // Average seconds per completed listing, multiplied by the listings still
                        // to go, counting the current one. For example, 20 selected, on the 5th
                        // after 8 seconds: 8/4 = 2 s each, 2 × (20 − 4) = 32 seconds shown. The
                        // first listing shows "Computing..." because nothing has finished yet to
                        // average.
                        double timeInSecsToProcessOneByOne = totalTimeInSecsForThosePlusOneProcessed / (totalListingsProcessed-1);
                        estimatedTimeInSecsForThosePlusOneProcessed = Math.Round(timeInSecsToProcessOneByOne * (SelectedListings.Count - (totalListingsProcessed-1)));
                        Owner.Message = new InfoMessageType(string.Format(msg, totalListingsProcessed,
                            totalListingsProcessing, listingsSuccessfullySkipped,
                            listingsSuccessfullyUpdated, estimatedTimeInSecsForThosePlusOneProcessed));
                    }                  
                                       

                    // The status text is compared with the enum member name "Active"; any other
                    // status, or DBNull (null through `as`), is skipped.
                    if ((selectedListing["ListingStatus"] as string) !=
                        ListingStatusCodeType.Active.ToString())
                    {
                        listingsWithMsgs.Add(Convert.ToInt64(selectedListing["ListingID"]), 
                            "Skipped as listing is not an Active listing." );
                        listingsSuccessfullySkipped++;
                        continue;
                    }

                    bool skippedAsNoChangeNeeded = false;
                    string errorMessage = ApplyCISToListing(selectedListing, 
                        uniqueNamesAndValuesSelected,
                        CISNameChangeMode.AddOrChange,
                        CISValuesChangeMode.AddAfterClearingAllExistingValues,
                        out skippedAsNoChangeNeeded);
                    // ApplyCISToListing returns null whenever it sets skippedAsNoChangeNeeded, so
                    // a listing enters at most one of this branch and the one below.
                    if (!String.IsNullOrWhiteSpace(errorMessage))
                    {
                        listingsWithMsgs.Add(Convert.ToInt64(selectedListing["ListingID"]),
                             errorMessage);
                        // This counter is shown under "In Error" in the progress message and is
                        // added to the skipped count in the final message. It grows only when
                        // ApplyCISToListing returns an error text.
                        listingsSuccessfullyUpdated ++;
                    }
                    if (skippedAsNoChangeNeeded == true)
                    {
                        listingsWithMsgs.Add(Convert.ToInt64(selectedListing["ListingID"]),
                             "Skipped as listing has the same item specifics as the change being applied.");
                        listingsSuccessfullySkipped++;
                    }
                    // Marks the grid row as unchanged after each processed listing, whatever the
                    // outcome.
                    selectedListing.Row.AcceptChanges();
                }

                // The count is errors plus skipped rows of both kinds. For example, 10 selected
                // with 2 not Active, 1 unchanged and 1 error gives "could not be applied to 4
                // listings."
                DisplayListingsInError(listingsWithMsgs, "Item specifics could not be applied to " +
                    (listingsSuccessfullyUpdated + listingsSuccessfullySkipped) + " listings.");
            }
            finally
            {
                IsUIEnabled = true;
            }
        }

        /*uniqueNamesAndValuesSelected is a dictionary - where the key is the Item SPecifics Name and the
         * value is list of values to apply for it.
         */
        private string ApplyCISToListing(DataRowView selectedListing,
            Dictionary<string, List<string>> uniqueNamesAndValuesSelected, CISNameChangeMode cisNameChangeMode,
            CISValuesChangeMode cisValuesChangeMode, out bool skippedAsNoChangeNeeded)
        {
            // Loads the listing into a fresh CreateListingViewModel in Revise mode, applies each
            // name's values through AddCustomItemSpecifics, and submits only if at least one call
            // was not skipped. It returns null on success or when nothing changed (then
            // skippedAsNoChangeNeeded is true). Otherwise it returns the first submission error,
            // which is null when there is no MessageCollection. The view model is closed before
            // each return.
            skippedAsNoChangeNeeded = false;
            long productID = Convert.ToInt64(selectedListing["ProductID"]);
            var createListingViewModel = new CreateListingViewModel(this);
            createListingViewModel.Initialize(ListingModesEnum.Revise, isListingTemplate: false,
                itemID: Convert.ToInt64(selectedListing["ListingID"]));

            string errorMessage = null;
            bool noChangesInAnyFields = true;
            foreach (string cisName in uniqueNamesAndValuesSelected.Keys)
            {
                bool skipped = false;
                Boolean clearedAllValuesInUI = false;
                // Detects whether a CLEAR_ALL_VALUES marker appears anywhere in this name's list.
                // If it does, the first real value is applied in clear-all mode, so the listing
                // ends up with only the selected values.
                foreach (string cisValue in uniqueNamesAndValuesSelected[cisName])
                {
                    if (cisValue.Equals(MainNonUIConstantsType.CLEAR_ALL_VALUES))
                    {
                        clearedAllValuesInUI = true;
                        break;
                    }
                }
                bool isFirstValueToBeApplied = true;
                foreach (string cisValue in uniqueNamesAndValuesSelected[cisName])
                {
                    // When the marker comes first, the name is applied with an empty value in
                    // clear-all mode. This also marks the first value as used, so later real
                    // values are added without clearing. Example: [CLEAR, Red] clears the name,
                    // then adds Red alongside.
                    if (cisValue.Equals(MainNonUIConstantsType.CLEAR_ALL_VALUES))
                    {
                        if (isFirstValueToBeApplied == true)
                        {
                            isFirstValueToBeApplied = false;
                            createListingViewModel.ItemSpecificsViewModelObj.AddCustomItemSpecifics(cisName, string.Empty,
                                cisNameChangeMode, CISValuesChangeMode.AddAfterClearingAllExistingValues, out skipped);
                        }
                        if (skipped == false)
                        {
                            noChangesInAnyFields = false;
                        }

                    }
                    else
                    {
                        if (isFirstValueToBeApplied == true)
                        {
                            isFirstValueToBeApplied = false;
                            createListingViewModel.ItemSpecificsViewModelObj.AddCustomItemSpecifics(cisName, cisValue,
                                cisNameChangeMode, clearedAllValuesInUI?CISValuesChangeMode.AddAfterClearingAllExistingValues:
                                CISValuesChangeMode.AddOrChangeAllValues, out skipped);
                        }
                        else
                        {
                            // Values after the first are added next to what the first call left.
                            // For example, [Red, Blue] applies Red with AddOrChangeAllValues and
                            // then adds Blue without clearing.
                            createListingViewModel.ItemSpecificsViewModelObj.AddCustomItemSpecifics(cisName, cisValue,
                                cisNameChangeMode, CISValuesChangeMode.AddWithoutClearingAnyExistingValue, out skipped);
                        }
                        if (skipped == false)
                        {
                            noChangesInAnyFields = false;
                        }
                        
                    }
                }
                if (isFirstValueToBeApplied == true && clearedAllValuesInUI == true)
                {
                    DataObject.ItemSpecificsDOType item = createListingViewModel.ItemSpecificsViewModelObj.FindItemSpecificsDataObjectByName(cisName);
                    if (item != null)
                    {
                        createListingViewModel.ItemSpecificsViewModelObj.ClearItemSpecific(item);
                        noChangesInAnyFields = false;
                    }                    
                }
            }
            // Nothing is submitted to eBay in this case; the caller records the listing as
            // skipped.
            if (noChangesInAnyFields == true)
            {
                createListingViewModel.CloseCommand.ExecuteInCallingThread(null);
                skippedAsNoChangeNeeded = true;
                return null;
            }
            long ebayItemIDAfterSubmission;
            if (createListingViewModel.SubmitListingOrTemplate(out ebayItemIDAfterSubmission,
                commitToDB: true) == true)
            {
                createListingViewModel.CloseCommand.ExecuteInCallingThread(null);
                return null;
            }
            // A failed submission without a MessageCollection leaves errorMessage null, which the
            // caller counts neither as an error nor as a skip.
            if (createListingViewModel.CreateListingSubmissionResultsViewModelObj.MessageCollection != null)
            {
                errorMessage = createListingViewModel.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
            }

            createListingViewModel.CloseCommand.ExecuteInCallingThread(null);
            return errorMessage;
        }
        #endregion


        #region "Custom Fields" code
        /// <summary>
        /// Spreads each listing row's packed CFNamesAndValues text into the separate custom-field
        /// columns the table already has, then drops the packed column. Only product custom fields
        /// with a non-blank name whose column exists in the table are filled. A field missing from
        /// a row's map, or whose value is blank, gets DBNull.
        /// </summary>
        private void AddCustomFields(DataTable dtListingsDataTable)
        {
            if (dtListingsDataTable == null)
            {
                return;
            }
            DataTable dt = DbManager.GetAllCustomFieldsOfType(CustomFieldTypeEnum.Products);
            var userDefinedFieldsCurrentlyDefinedSet = new HashSet<String>();
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    string fieldName = row["CFName"] as string;
                    if (string.IsNullOrWhiteSpace(fieldName))
                    {
                        continue;
                    }
                    string dbColumnName = BLManager.GetDBColumnNameForCustomFieldName(fieldName);
                    if (!dtListingsDataTable.Columns.Contains(dbColumnName))
                    {
                        continue; //happens when the column name is deleted after view has been created?
                    }
                    userDefinedFieldsCurrentlyDefinedSet.Add(fieldName);//only need to add if the column was found
                }
            }

            if (userDefinedFieldsCurrentlyDefinedSet.Count > 0)
            {
                foreach (DataRow dr in dtListingsDataTable.Rows)
                {
                    string columnValueAsString = dr["CFNamesAndValues"] as string;
                    // Each row's packed text is parsed into a name-to-value map by BLManager; the
                    // lookup below then reads it once per defined field.
                    Dictionary<String, string> nameVsValueMap = BLManager.CreateMapOfCustomFieldValuesByName(
                        columnValueAsString);
                    foreach (string cfName in userDefinedFieldsCurrentlyDefinedSet)
                    {
                        string cfValue = nameVsValueMap.ContainsKey(cfName) ? nameVsValueMap[cfName] : null;
                        try
                        {
                            string dbColumnNameForCF = BLManager.GetDBColumnNameForCustomFieldName(cfName);
                            if (string.IsNullOrWhiteSpace(cfValue))
                            {
                                // Blank values are stored as DBNull rather than as empty strings.
                                dr[dbColumnNameForCF] = DBNull.Value;
                            }
                            else
                            {
                                dr[dbColumnNameForCF] = cfValue;
                            }
                        }
                        catch (Exception)
                        {
                            //squelch the exception - most likely column does not exist in current view 
                        }
                    }
                }
            }
            // Runs even when no field columns matched, so the table must contain CFNamesAndValues;
            // Columns.Remove throws ArgumentException when the column is absent.
            dtListingsDataTable.Columns.Remove("CFNamesAndValues");
        }

        /// <summary>
        /// Builds one "name=value" line per product custom field that has a non-blank value. The
        /// value comes from the grid row's column when the row has one, and otherwise from the
        /// packed CFNamesAndValues text of the listing read from the database. For example, field A
        /// with grid value "x" and field B stored as "y" give "A=x", a NewLine, then "B=y".
        /// </summary>
        private string ExtractCustomFieldValuesAsString(DataRowView dataRowView, DataRow drListingFromDb, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Parsed before the field list is fetched, so drListingFromDb must carry
            // CFNamesAndValues even when no custom fields are defined.
            Dictionary<String, string> nameVsValueMapFormDB = BLManager.CreateMapOfCustomFieldValuesByName(drListingFromDb["CFNamesAndValues"]
                as string);

            string extractedCustomFields = string.Empty;
            string[] listOfCFs = GetListOfCustomFields(dbConnection, dbTransaction);
            if (listOfCFs == null || listOfCFs.Length == 0)
            {
                return extractedCustomFields;
            }

            foreach (string cfName in listOfCFs)
            {
                string cfValue = null;
                string dbColumnNameForCF = BLManager.GetDBColumnNameForCustomFieldName(cfName);
                if (!dataRowView.Row.Table.Columns.Contains(dbColumnNameForCF))
                {
                    if (nameVsValueMapFormDB.ContainsKey(cfName))
                    {
                        cfValue = nameVsValueMapFormDB[cfName];
                    }
                }
                else
                {
                    // When the grid has the column, its value wins even if blank; a blank grid
                    // value drops the field rather than falling back to the stored one.
                    cfValue = dataRowView.Row[dbColumnNameForCF] as string;
                }
                if (string.IsNullOrWhiteSpace(cfValue))
                {
                    continue;
                }
                // Removes "\n" so each field stays on one line; "\r" characters are not removed.
                cfValue = cfValue.Replace("\n", "");
                extractedCustomFields += cfName + "=" + cfValue + Environment.NewLine;
            }
            // TrimEnd with the NewLine characters strips any trailing run of "\r" and "\n",
            // including any at the end of the last value itself.
            extractedCustomFields = extractedCustomFields.TrimEnd(Environment.NewLine.ToCharArray());
            return extractedCustomFields;
        }

        /// <summary>
        /// Returns the product custom-field names in the order of the table's rows, read through
        /// the caller's connection and transaction. It returns null, not an empty array, when none
        /// are defined. An entry is null when its CFName is DBNull.
        /// </summary>
        internal string[] GetListOfCustomFields(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            DataTable customFieldDt = DbManager.GetAllCustomFieldsOfType(CustomFieldTypeEnum.Products, dbConnection, dbTransaction);
            if (customFieldDt == null || customFieldDt.Rows.Count == 0)
            {
                return null;
            }
            var customFieldNames = new string[customFieldDt.Rows.Count];
            int count = 0;
            foreach (DataRow row in customFieldDt.Rows)
            {
                customFieldNames[count++] = row["CFName"] as string;
            }
            return customFieldNames;
        }

        #endregion

        /// <summary>
        /// Starts an asynchronous save of one edited grid row. The info message is set and the UI
        /// disabled here, then the row is passed as the worker argument and picked up in DoWork.
        /// RunWorkerCompleted re-enables the UI when the work ends.
        /// </summary>
        internal void SaveChangesToRow(DataRowView drvListing)
        {
            Owner.Message = new InfoMessageType("Submitting revisions to eBay. Please stand by...");

            IsUIEnabled = false;

            BackgroundWorker bw = CreateBackgroundWorker();
            bw.RunWorkerAsync(drvListing);
        }


        #region BackGround processing

        /// <summary>
        /// Runs on the BackgroundWorker's pool thread: the base handler runs first, then the row
        /// given to RunWorkerAsync is saved by SaveChangesToRowInBG. An argument of another type
        /// becomes null through `as`.
        /// </summary>
        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            base.DoWork(sender, e);

            var dataRowView = e.Argument as DataRowView;
            SaveChangesToRowInBG(dataRowView);
        }

        /// <summary>
        /// BackgroundWorker raises this even when DoWork threw, so IsUIEnabled is restored after
        /// any save attempt once the base completion handling has run.
        /// </summary>
        protected override void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            base.RunWorkerCompleted(sender, e);

            IsUIEnabled = true;
        }

        #endregion
    }

}
