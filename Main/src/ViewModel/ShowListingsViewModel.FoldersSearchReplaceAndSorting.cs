/*
 * Runs the bulk actions a user can apply to the listings selected in the grid: CSV export,
 * template creation, adding to or removing from user folders, search/replace, custom field edits,
 * deletion, ad template reapplication, per-view sort persistence and loading the first selection
 * into the quick lister. Most actions read SelectedListings, report through Owner.Message and set
 * IsUIEnabled false while they work. Folder changes happen in two steps: AddToFolder or
 * RemoveFromFolder opens a folder picker, and SelectFolder acts later on the folder and mode the
 * picker holds. Search/replace and custom field edits run on a BackgroundWorker and revise each
 * listing through its own CreateListingViewModel, writing per-row status into the SYSTEM_MESSAGE
 * column.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Common;
using Main.DataObject;
using eBayAPIManager.ebaySvc;
using Main.Helper;

namespace Main.ViewModel
{
	public partial class ShowListingsViewModel : BaseViewModel
	{
		#region Methods

		#region ExportSelectedListings

		/// <summary>
		/// Checks the selection and the non-subscriber cap, then collects the selected ListingIDs
		/// and passes them, with the target file name, to a new ExportListingDataAsCSVViewModel
		/// added as a child view model; no file is written by this method itself.
		/// </summary>
		internal void ExportSelectedListings(string csvFileName)
		{
			//Clear existing messages first
			this.Owner.Message = null;

			//Check whether listings selected by user
			if(this.SelectedListings == null || this.SelectedListings.Count == 0)
			{
				// Only the message is set here; no child view model is created and the selection
				// is left as it is.
				this.Owner.Message = new ErrorMessageType("At least one listing must be selected.");
			}
			else
			{
				//Check if user is subscriber
				if(!IsCustomDataExportAsFlatFilesForOtherECommerceSitesAvailableToUser)
				{	//user is not a subscriber
					//check if user has selected more records than is allowed
					if(this.SelectedListings.Count > MainNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_FOR_NON_SUBSCRIBER)
					{	//Show error
						// The cap applies only when the export feature is unavailable, and the
						// comparison is strict, so a selection exactly equal to the cap is still
						// exported; the return keeps this error as the visible message.
						this.Owner.Message = new ErrorMessageType("Since your subscription level does not allow you to use this feature, you are restricted to export a maximum of " + MainNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_FOR_NON_SUBSCRIBER + " listings.");
						return;
					}
				}

				//Show export message
				this.Owner.Message = new InfoMessageType("Preparing to export selected listings. Please stand by...");

				//List to hold ids of listings to be exported
				List<long> listingIDs = new List<long>();
				// Each selected row must hold a ListingID that Convert.ToInt64 accepts, or the
				// loop throws; IDs are collected in selection order.
				foreach(DataRowView drv in this.SelectedListings)
				{
					// Both this method and SaveAsTemplate build long IDs, while the folder methods
					// below build string IDs from the same column.
					listingIDs.Add(Convert.ToInt64(drv["ListingID"]));
				}

				//Create view model object
				ExportListingDataAsCSVViewModel vm = 
					new ExportListingDataAsCSVViewModel(this, csvFileName, listingIDs);

				//Add new view model
				AddViewModel(vm);

				// The message is cleared as soon as the child view model has been added, so the
				// "Preparing" text is visible only while the export view model is built.
				this.Owner.Message = null;
			}
		}

		#endregion ExportSelectedListings

		#region SaveAsTemplate

		/// <summary>
		/// Same validation and non-subscriber cap as the export, but gated on listing template
		/// availability; the templates are then created synchronously by BLManager, which receives
		/// the owner view model so it can report its own results.
		/// </summary>
		private void SaveAsTemplate()
		{
			//Check whether listings selected by user
			if(this.SelectedListings == null || this.SelectedListings.Count == 0)
			{
				// Unlike the export, this method does not clear an earlier message first, so this
				// error simply replaces whatever was shown.
				this.Owner.Message = new ErrorMessageType("At least one listing must be selected.");
			}
			else
			{
				//Check if user is subscriber
				if(!IsListingTemplatesAvailableToUser)
				{	//user is not a subscriber
					//check if user has selected more records than is allowed
					if(this.SelectedListings.Count > MainNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_FOR_NON_SUBSCRIBER)
					{	//Show error
						// Returning here skips the UI disable, so IsUIEnabled is never touched on
						// this path.
						this.Owner.Message = new ErrorMessageType("Since your subscription level does not allow you to use this feature, you are restricted to select a maximum of " + MainNonUIConstantsType.MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_FOR_NON_SUBSCRIBER + " listings");
						return;
					}
				}

				//Turn the UI off
				this.IsUIEnabled = false;

				// The list is declared before the try so the finally block does not depend on how
				// far the loop got.
				List<long> listingIDs = new List<long>();
				// The finally re-enables the UI even when an ID conversion or the template
				// creation throws; the exception itself still propagates to the caller.
				try
				{					
					//Show message
					this.Owner.Message = new InfoMessageType("Preparing to create inventory items from selected listings. Please stand by...");

					//Build list of listingIDs from selected items
					foreach(DataRowView drv in this.SelectedListings)
					{
						// A row whose ListingID cannot be converted aborts the whole batch before
						// any template is created.
						listingIDs.Add(Convert.ToInt64(drv["ListingID"]));
					}

					//Create listing templates
					BLManager.CreateListingTemplatesFromListings(listingIDs, this.Owner);
				}
				finally
				{
					//Turn UI on
					this.IsUIEnabled = true;
				}
			}
		}

		#endregion SaveAsTemplate

		#region AddToFolder

		/// <summary>
		/// Does not change any folder; it only validates and then opens the folder picker in Add
		/// mode, and the real work happens in SelectFolder once the user confirms a folder.
		/// </summary>
		private void AddToFolder()
		{
			//Check whether listings selected by user
			if(this.SelectedListings == null || this.SelectedListings.Count == 0)
			{
				this.Owner.Message = new ErrorMessageType("At least one listing must be selected.");
			}
			else
			{
				//Check if user has access to this subscription level required
				if(!IsUserDefinedFoldersAvailableToUser)
				{
					// The error text for the missing subscription level comes from BLManager
					// rather than from a literal here.
					this.Owner.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.UserDefinedFolders);					
				}	
				else
				{
					//Get list of user managed folders so user can store to it
					DataTable dt = DbManager.GetAllUserManagedUserFolders(_folderType);
					
					//Check if user has created any folders
					if(dt == null || dt.Rows.Count == 0)
					{
						// The picker is not opened when there are no user managed folders of the
						// current _folderType, because there would be nothing to choose.
						this.Owner.Message = new ErrorMessageType("You haven't created any User Managed folders as yet.");
					}
					else
					{
						// The picker keeps a reference back to this view model and remembers the
						// Add mode, which SelectFolder reads back to decide what to do.
						SelectUserManagedUserFolderViewModelObj = new SelectUserManagedUserFolderViewModel(this, _folderType, FolderSelectionModeEnum.Add);
						// Visibility is stored as the enum's string name, so the bound view sees
						// "Visible"; SelectUserManagedUserFolderViewModelObjClose sets it back to
						// "Collapsed".
						SelectUserManagedUserFolderViewModelObjVisibility = Visibility.Visible.ToString();
					}
                }
			}
		}

		#endregion AddToFolder

		#region RemoveFromFolder

		/// <summary>
		/// Mirror of AddToFolder that opens the same picker in Remove mode; the removal itself is
		/// performed by SelectFolder.
		/// </summary>
		private void RemoveFromFolder()
		{
			//Check whether listings selected by user
			if(this.SelectedListings == null || this.SelectedListings.Count == 0)
			{
				// Same selection check as AddToFolder, so the picker never opens with an empty
				// selection.
				this.Owner.Message = new ErrorMessageType("At least one listing must be selected.");
			}
			else
			{
				//Check if user has access to this subscription level required
				if(!IsUserDefinedFoldersAvailableToUser)
				{
					// Folder removal needs the same UserDefinedFolders feature as adding.
					this.Owner.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.UserDefinedFolders);					
				}	
				else
				{
					//Get list of user managed folders so user can store to it
					DataTable dt = DbManager.GetAllUserManagedUserFolders(_folderType);					
					//Check if user has created any folders
					if(dt == null || dt.Rows.Count == 0)
					{
						// Even for removal the picker is offered only when at least one user
						// managed folder of this type exists.
						this.Owner.Message = new ErrorMessageType("You haven't created any User Managed folders as yet.");
					}
					else
					{
						// The Remove mode stored in the picker is what later routes SelectFolder
						// to RemoveListingsFromFolder.
						SelectUserManagedUserFolderViewModelObj = new SelectUserManagedUserFolderViewModel(this, _folderType, FolderSelectionModeEnum.Remove);
						// Showing the picker is only a property change; the method returns at once
						// without waiting for a choice.
						SelectUserManagedUserFolderViewModelObjVisibility = Visibility.Visible.ToString();
                    }
				}
			}
		}

		#endregion Remove From Folder

		#region SelectFolder

		/// <summary>
		/// Called after the user confirms a folder in the picker; it reads the folder and the
		/// Add/Remove mode from the picker, applies that action to the current selection, closes
		/// the picker and refreshes user folder counts on a ManageListingsViewModel owner.
		/// </summary>
		private void SelectFolder()
		{
			//Clear existing messages first
			this.Owner.Message = null;
			
			//Validate
			if(this.SelectUserManagedUserFolderViewModelObj == null)
			{
				// With no picker open there is nothing to act on, so this returns with the message
				// already cleared.
				return;
			}
			
			//Check if user selected a folder
			if(this.SelectUserManagedUserFolderViewModelObj.SelectedFolder == null)
			{
				// Returning here leaves the picker open so the user can still choose a folder.
				return;
			}

			//Check whether user has selected listings
			if(this.SelectedListings == null || this.SelectedListings.Count == 0)
			{
				// On this path the picker also stays open, because the close call below is reached
				// only when listings are selected.
				this.Owner.Message = new ErrorMessageType("At least one listing must be selected.");
			}
			else
			{
				//Get the selected folderID
				long folderID = Convert.ToInt64(this.SelectUserManagedUserFolderViewModelObj.SelectedFolder["FolderID"]);
				// The picker's selected folder row must contain a FolderID column; a mode other
				// than Add or Remove changes nothing, but the picker is still closed below.
				if (this.SelectUserManagedUserFolderViewModelObj.FolderSelectionMode == FolderSelectionModeEnum.Add)
				{
					// Adding reports its own result message and, unlike removal, does not reload
					// the grid.
					AddListingsToFolder(folderID, this.SelectedListings);
				}
				else if (this.SelectUserManagedUserFolderViewModelObj.FolderSelectionMode == FolderSelectionModeEnum.Remove)
				{
					// Removal reloads the grid and recomputes counts itself before control returns
					// here.
					RemoveListingsFromFolder(folderID, this.SelectedListings);
				}	

                // Closed only after the add or remove call has returned, so the picker's selected
                // folder is still available while that call runs.
                SelectUserManagedUserFolderViewModelObjClose();

                // Only a ManageListingsViewModel owner has its user defined folder counts
                // recomputed; other owners get no count refresh from here.
                if (this.Owner is ManageListingsViewModel)
                {
                    (this.Owner as ManageListingsViewModel).RecomputeCountsForUDF();
                }
            }
        }
		#endregion SelectFolder

		#region SelectUserManagedUserFolderViewModelObjClose

		/// <summary>
		/// Hides the picker, runs its CloseCommand on the calling thread and drops the reference;
		/// when the field is already null only the visibility changes.
		/// </summary>
		private void SelectUserManagedUserFolderViewModelObjClose()
		{
			//Collapse the object
			SelectUserManagedUserFolderViewModelObjVisibility = Visibility.Collapsed.ToString();
			
			//Raise close event
			if(SelectUserManagedUserFolderViewModelObj != null)
			{
			    // The command runs before the field is cleared, because the command is reached
			    // through that field.
			    this.SelectUserManagedUserFolderViewModelObj.CloseCommand.ExecuteInCallingThread(null);
				SelectUserManagedUserFolderViewModelObj = null;
			}			
		}

        #endregion SelectUserManagedUserFolderViewModelObjClose

        #region AddListingsToFolder
        /// <summary>
        /// Converts the selected rows to ListingID strings and asks DbManager to add them to the
        /// folder as listing (LI) content, then turns the returned count into a result message.
        /// </summary>
        private void AddListingsToFolder(long folderID, List<DataRowView> selectedListings)
		{
			//Validate
			if(selectedListings == null || selectedListings.Count == 0)
			{
				// An empty or null selection returns without any message and without touching
				// IsUIEnabled.
				return;
			}
			
			//Turn the UI off
			this.IsUIEnabled = false;
			
			//List containing listingIDs to be added
			List<string> listingIDs = new List<string>();
			// The try/finally covers only the ID collection, so the UI is enabled again before the
			// database call below runs.
			try
			{
				//Build list of listingIDs from selected items
				foreach(DataRowView drv in selectedListings)
				{
					// Convert.ToString turns a DBNull ListingID into an empty string instead of
					// throwing, so such a row still adds an entry to the list.
					listingIDs.Add(Convert.ToString(drv["ListingID"]));
				}
			}
			finally
			{
				//Turn UI on
				this.IsUIEnabled = true;
			}
			
			//Add to folder
			int folderSize = 0;
			// The return value is read as the number of listings actually added; for example, with
			// 5 selected and 2 already in the folder a return of 3 produces "Out of 5 listings
			// selected, 3 listings were actually added".
			folderSize = DbManager.AddItemsToFolder(folderID, listingIDs, ContentTypeEnum.LI, null, null);
			// -1: the folder has sub folders, which AddItemsToFolder refuses.
			if(folderSize < 0)
			{
				this.Owner.Message = new ErrorMessageType("Listings can only be put into a folder that has no sub folders.");
			}
			else if(folderSize < listingIDs.Count)
			{
				// Any non-negative count below the number selected is attributed to listings that
				// were already present in the folder.
				this.Owner.Message = new InfoMessageType("Out of " + listingIDs.Count + " listings selected, " + folderSize + " listings were actually added. The remaining were already present.");
			}
			else
			{
				// A count equal to or above the number selected reports the number selected, not
				// the returned count.
				this.Owner.Message = new InfoMessageType(listingIDs.Count + " listings added");
			}
		}
		#endregion AddListingsToFolder

		#region RemoveListingsFromFolder
		/// <summary>
		/// Removes the selected ListingIDs from the folder as LI content, reports how many were
		/// actually removed, then reloads the grid and recomputes counts so removed rows disappear
		/// from a folder view.
		/// </summary>
		private void RemoveListingsFromFolder(long folderID, List<DataRowView> selectedListings)
		{
			//Validate
			if(selectedListings == null || selectedListings.Count == 0)
			{
				// Nothing is reloaded and no message is set when there is no selection.
				return;
			}
			
			//List containing listingIDs to be removed
			List<string> listingIDs = new List<string>();

			//Turn the UI off
			this.IsUIEnabled = false;
			try
			{
				//Build list of listingIDs from selected items
				foreach(DataRowView drv in selectedListings)
				{
					// IDs are strings here as well, matching the form passed to AddItemsToFolder.
					listingIDs.Add(Convert.ToString(drv["ListingID"]));
				}
			}
			finally
			{
				//Turn UI on
				this.IsUIEnabled = true;
			}
			
			//Remove from folder
			int nbrOfItemsRemoved = 0;
			// The returned count is how many of the given IDs were found and removed from that
			// folder.
			nbrOfItemsRemoved = DbManager.RemoveItemsFromFolder(folderID, listingIDs, ContentTypeEnum.LI);
			// For example, 4 selected with only 1 present in the folder returns 1, giving "Out of
			// 4 listings selected, 1 listings were actually removed".
			if(nbrOfItemsRemoved < listingIDs.Count)
			{
				this.Owner.Message = new InfoMessageType("Out of " + listingIDs.Count + " listings selected, " + nbrOfItemsRemoved + " listings were actually removed. The remaining were ignored as they were not there in this folder.");
			}
			else
			{
				// Reached whenever the count is not below the number selected, in which case the
				// selected count is reported.
				this.Owner.Message = new InfoMessageType(listingIDs.Count + " listings removed");
			}

			//Re-Show
			this.ShowListings(false);

			//Recompute counts
			this.RecomputeCounts();
		}
        #endregion RemoveListingsFromFolder

        #region DoSearchReplace
        /// <summary>
        /// Starts the search/replace on a background worker and returns immediately; the table of
        /// Where/For/With rows travels to the worker as its argument.
        /// </summary>
        internal void DoSearchReplace(DataTable dtSearchReplace)
        {
            BackgroundWorker bw = this.CreateBackgroundWorker();
            // The handler is attached before RunWorkerAsync so the DoWork event has a subscriber
            // when the worker starts.
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            // RunWorkerAsync raises DoWork on a thread pool thread, so everything in
            // DoSearchReplaceInBG runs off the UI thread.
            bw.RunWorkerAsync(dtSearchReplace);
        }
        /// <summary>
        /// Unwraps the DataTable from DoWorkEventArgs.Argument; a non-DataTable argument arrives as
        /// null through the as cast.
        /// </summary>
        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            DataTable dtSearchReplace = e.Argument as DataTable;
            DoSearchReplaceInBG(dtSearchReplace);
        }
        /// <summary>
        /// For every selected Active or WL scheduled listing, loads it in Revise mode, applies each
        /// search/replace row to the named field and resubmits only if something changed; skips and
        /// errors are collected per ListingID and shown together at the end.
        /// </summary>
        private void DoSearchReplaceInBG(DataTable dtSearchReplace)
        {
            //Init counters
            int nbrOfListingsToBeRevised = this.SelectedListings.Count;
            // Counts listings started, including the one in progress; the time estimate below
            // therefore divides by this minus one.
            int nbrOfListingsProcessed = 0;
            int nbrOfListingsSkipped = 0;
            int nbrOfListingsInError = 0;

            // Start time for the remaining-time estimate, taken in UTC so the elapsed-time
            // subtraction is not affected by local clock changes.
            DateTime bulkCLBeginTimeLocal = DateTime.UtcNow;
            double totalTimeSpentSoFar = 0.0;
            double expectedNbrOfSecondsToFinishCurrentActiveListingsForRelisting = 0.0;
            // Placeholders are processed, total, skipped, in error and estimated seconds
            // remaining, in that order.
            string progressMessage = "Applying search / replace to all selected Active or WL Scheduled Listings. Please stand by...Processing: {0}/{1}, Skipped: {2}, In Error: {3}, Expected time remaining (in Secs): {4}";

            //Turn UI off
            this.IsUIEnabled = false;
            try
            {
                //Error collection object
                Dictionary<long, string> errorMessagesDictionary = new Dictionary<long, string>();

                //Loop thru each selected listing
                foreach (DataRowView drv in this.SelectedListings)
                {
                    //Exit for loop if exit event flag was set
                    if (MainWindowViewModel.ShutdownInitiated)
                    {
                        // A shutdown stops the loop but still falls through to the summary, so
                        // unprocessed listings are neither counted nor given a message.
                        break;
                    }
                    
                    // Counted before any skip check, so skipped listings also advance the
                    // "Processing" number.
                    nbrOfListingsProcessed++;

                    // Elapsed time is rounded to whole seconds before it is used in the estimate.
                    totalTimeSpentSoFar = Math.Round((DateTime.UtcNow - bulkCLBeginTimeLocal).TotalSeconds, 0);

                    //show message
                    if (nbrOfListingsProcessed == 1)
                    {
                        // The first listing has no completed listing to average over, so a
                        // placeholder text is shown instead of a number.
                        this.Owner.Message = new InfoMessageType(String.Format(progressMessage, nbrOfListingsProcessed, nbrOfListingsToBeRevised, nbrOfListingsSkipped, nbrOfListingsInError, "Calculating..."));
                    }
                    else
                    {
                        // Average seconds per completed listing; for example, at the 3rd listing
                        // after 10 seconds, 10 / 2 gives 5 seconds each.
                        double timePerListingCompleted = totalTimeSpentSoFar / (nbrOfListingsProcessed - 1);
                        // Remaining listings times the average: with 10 selected and 2 completed,
                        // 5 * (10 - 2) gives an estimate of 40 seconds.
                        expectedNbrOfSecondsToFinishCurrentActiveListingsForRelisting = Math.Round(timePerListingCompleted * (this.SelectedListings.Count - (nbrOfListingsProcessed - 1)));
                        this.Owner.Message = new InfoMessageType(String.Format(progressMessage, nbrOfListingsProcessed, nbrOfListingsToBeRevised, nbrOfListingsSkipped, nbrOfListingsInError, expectedNbrOfSecondsToFinishCurrentActiveListingsForRelisting));
                    }

                    // Written into the grid row so the user can see which listing is being
                    // revised.
                    drv[SYSTEM_MESSAGE] = "Revising listing";

                    //Declare vm outside for the sake of the finally block
                    CreateListingViewModel vmCreateListing = null;

                    // The finally commits this row's changes and closes any revise view model, and
                    // it runs for every continue below as well.
                    try
                    {
                        //Check if the listing is an active listing
                        string listingStatus = null;
                        // A DBNull status is left as null so the blank-status branch below handles
                        // it.
                        if (drv["ListingStatus"] != DBNull.Value)
                        {
                            listingStatus = drv["ListingStatus"] as string;
                        }

                        // A blank status is treated as a listing not yet on eBay, which qualifies
                        // only when its eBayItemID starts with "WL-".
                        if (string.IsNullOrWhiteSpace(listingStatus))
                        {
                            string itemID = drv["eBayItemID"] as string;
                            // StartsWith here uses the current culture and is case-sensitive, so a
                            // lowercase "wl-" prefix does not match.
                            if (itemID == null || itemID.StartsWith("WL-") == false)
                            {
                                //only process WL scheduled listings and Active Listings. 
                                nbrOfListingsSkipped++;
                                drv[SYSTEM_MESSAGE] = "Skipped as this is not a WL scheduled listing";
                                // This continue still runs the finally, which commits the row;
                                // vmCreateListing is still null, so nothing needs closing.
                                continue;
                            }
                        }
                        else
                        {
                            // A listing with any status text other than Active is skipped,
                            // whatever its item ID.
                            if (listingStatus != ListingStatusCodeType.Active.ToString())
                            {
                                //only process WL scheduled listings and Active Listings. 
                                nbrOfListingsSkipped++;
                                drv[SYSTEM_MESSAGE] = "Skipped as this is not an Active Listing";
                                // Skips of this kind are written only to the row, not into
                                // errorMessagesDictionary.
                                continue;
                            }
                        }

                        long productID = Convert.ToInt64(drv["ProductID"]);
                        long listingID = Convert.ToInt64(drv["ListingID"]);
                        // A fresh revise view model is created for every listing and closed in the
                        // finally, so no field edits carry over between listings.
                        vmCreateListing = new CreateListingViewModel(this);
                        vmCreateListing.Initialize(ListingModesEnum.Revise, false, listingID);

                        /*---Begin search / replace ---*/
                        bool atLeastOneChangeMade = false;
                        // Rows are applied in table order, each to the output of the previous
                        // ones: "red" to "blue" followed by "blue" to "green" turns "red" into
                        // "green".
                        foreach (DataRow dr in dtSearchReplace.Rows)
                        {
                            // Columns are read by position: 0 is the field to search, 1 the text
                            // to find and 2 the replacement.
                            string searchWhere = dr[0] as string;
                            string searchFor = dr[1] as string;
                            string replaceWith = dr[2] as string;

                            // A blank search text would not match anything useful, so that row is
                            // ignored.
                            if (string.IsNullOrWhiteSpace(searchFor))
                            {
                                continue;
                            }

                            if (string.IsNullOrWhiteSpace(replaceWith))
                            {
                                // A blank replacement becomes an empty string, which deletes each
                                // occurrence of the search text.
                                replaceWith = string.Empty;
                            }

                            //Convert any \r\n\ chars in search / replace strings
                            //to \n only because eBay's controls don't seem to handle
                            //\r\n in a multiline text box. A \r is spit out but not in the right 
                            //positions. 
                            searchFor = searchFor.Replace(Environment.NewLine, "\n");
                            replaceWith = replaceWith.Replace(Environment.NewLine, "\n");

                            // Field names are matched exactly and case-sensitively; any name other
                            // than these five is taken as a custom field name.
                            if (searchWhere.Equals("Title"))
                            {
                                if (ReplaceTitle(vmCreateListing, searchFor, replaceWith))
                                {
                                    atLeastOneChangeMade = true;
                                }
                            }
                            else if (searchWhere.Equals("Sub Title"))
                            {
                                if (ReplaceSubTitle(vmCreateListing, searchFor, replaceWith))
                                {
                                    atLeastOneChangeMade = true;
                                }
                            }
                            else if (searchWhere.Equals("Description"))
                            {
                                if (ReplaceDescription(vmCreateListing, searchFor, replaceWith))
                                {
                                    atLeastOneChangeMade = true;
                                }
                            }
                            else if (searchWhere.Equals("Condition Description"))
                            {
                                if (ReplaceConditionDescription(vmCreateListing, searchFor, replaceWith))
                                {
                                    atLeastOneChangeMade = true;
                                }
                            }
                            else if (searchWhere.Equals("SKU"))
                            {
                                if (ReplaceSKU(vmCreateListing, searchFor, replaceWith))
                                {
                                    atLeastOneChangeMade = true;
                                }
                            }
                            else
                            {
                                //Must be custom field, so replace those
                                if (ReplaceCustomField(vmCreateListing, searchWhere, searchFor, replaceWith))
                                {
                                    atLeastOneChangeMade = true;
                                }
                            }
                        }

                        // Only listings where at least one row actually altered a value are
                        // submitted to eBay.
                        if (!atLeastOneChangeMade)
                        {
                            nbrOfListingsSkipped++;
                            // A no-change skip is recorded in the dictionary under the ListingID
                            // instead of the row's message column.
                            errorMessagesDictionary.Add(listingID, "Skipped as no change was necessary");
                            continue;
                        }

                        /*---End search / replace ---*/

                        long newListingID;
                        // Submits the edited revise view model; the view model closes in the
                        // finally whatever the outcome.
                        if (vmCreateListing.SubmitListingOrTemplate(out newListingID, true, true))
                        {
                            drv[SYSTEM_MESSAGE] = "Revised successfully";
                        }
                        else
                        {
                            nbrOfListingsInError++;
                            // Error text is taken from the view model's own message first, then
                            // from the first error of the submission results, and otherwise a
                            // generic text is used.
                            if (vmCreateListing.Message != null && !string.IsNullOrWhiteSpace(vmCreateListing.Message.Content))
                            {
                                errorMessagesDictionary.Add(listingID, vmCreateListing.Message.Content);
                            }
                            else if (vmCreateListing.CreateListingSubmissionResultsViewModelObj != null && !string.IsNullOrWhiteSpace(vmCreateListing.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage))
                            {
                                errorMessagesDictionary.Add(listingID, vmCreateListing.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage);
                            }
                            else
                            {
                                errorMessagesDictionary.Add(listingID, "An unknown error occurred during Revise");
                            }
                        }
                    }
                    finally
                    {
                        // DataRow.AcceptChanges commits the SYSTEM_MESSAGE edits so the row no
                        // longer counts as modified.
                        drv.Row.AcceptChanges();
                        if (vmCreateListing != null)
                        {
                            //Close the view model
                            vmCreateListing.CloseCommand.ExecuteInCallingThread(null);
                        }
                    }
                }

                // Any skip, including the status skips that never entered the dictionary, sends
                // the run to the error display instead of a grid reload.
                if (nbrOfListingsInError > 0 || nbrOfListingsSkipped > 0)
                {
                    // Only the dictionary entries carry reasons here; status skips appear only in
                    // the rows' SYSTEM_MESSAGE values.
                    DisplayListingsInError(errorMessagesDictionary, null);
                }
                else
                {
                    // With no skips or errors the message is cleared and the grid is filled again
                    // so it shows the revised data.
                    this.Owner.Message = null;

                    //Repopulate the grid
                    this.ShowListingsInternal(false);
                }
            }
            finally
            {
                //Turn UI back on
                this.IsUIEnabled = true;
            }

        }
        /// <summary>
        /// Applies one search/replace to the product title and reports whether the title changed; a
        /// null or blank title is treated as empty first.
        /// </summary>
        private bool ReplaceTitle(CreateListingViewModel vm, string searchFor, string replaceWith)
        {
            string title = vm.ProductEditorViewModelObj.ProductTitle;
            if (string.IsNullOrWhiteSpace(title))
            {
                title = string.Empty;
            }

            // A search text of "%" (surrounding spaces ignored) replaces the whole title with
            // replaceWith instead of searching inside it.
            if (searchFor.Trim().Equals("%"))
            {
                vm.ProductEditorViewModelObj.ProductTitle = replaceWith;
            }
            else
            {
                // String.Replace is ordinal and case-sensitive and replaces every occurrence: "Red
                // Shoe Red" with "Red" to "Blue" becomes "Blue Shoe Blue".
                vm.ProductEditorViewModelObj.ProductTitle = title.Replace(searchFor, replaceWith);
            }

            // Compares the new title with the normalized old value, so "%" applied to an empty
            // title with an empty replacement counts as no change.
            if (title.Equals(vm.ProductEditorViewModelObj.ProductTitle))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same rules as ReplaceTitle, applied to the product subtitle.
        /// </summary>
        private bool ReplaceSubTitle(CreateListingViewModel vm, string searchFor, string replaceWith)
        {
            string subTitle = vm.ProductEditorViewModelObj.SubTitle;
            if (string.IsNullOrWhiteSpace(subTitle))
            {
                subTitle = string.Empty;
            }

            // "%" after trimming replaces the whole subtitle.
            if (searchFor.Trim().Equals("%"))
            {
                vm.ProductEditorViewModelObj.SubTitle = replaceWith;
            }
            else
            {
                vm.ProductEditorViewModelObj.SubTitle = subTitle.Replace(searchFor, replaceWith);
            }

            if (subTitle.Equals(vm.ProductEditorViewModelObj.SubTitle))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same rules as ReplaceTitle, applied to the product description.
        /// </summary>
        private bool ReplaceDescription(CreateListingViewModel vm, string searchFor, string replaceWith)
        {
            string description = vm.ProductEditorViewModelObj.Description;
            if (string.IsNullOrWhiteSpace(description))
            {
                description = string.Empty;
            }

            // A "%" search replaces the whole description, so one row can overwrite it completely.
            if (searchFor.Trim().Equals("%"))
            {
                vm.ProductEditorViewModelObj.Description = replaceWith;
            }
            else
            {
                vm.ProductEditorViewModelObj.Description = description.Replace(searchFor, replaceWith);
            }

            if (description.Equals(vm.ProductEditorViewModelObj.Description))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same rules as ReplaceTitle, applied to the condition description.
        /// </summary>
        private bool ReplaceConditionDescription(CreateListingViewModel vm, string searchFor, string replaceWith)
        {
            string conDescr = vm.ProductEditorViewModelObj.ConditionDescription;
            if (string.IsNullOrWhiteSpace(conDescr))
            {
                conDescr = string.Empty;
            }

            // "%" after trimming replaces the whole condition description.
            if (searchFor.Trim().Equals("%"))
            {
                vm.ProductEditorViewModelObj.ConditionDescription = replaceWith;
            }
            else
            {
                vm.ProductEditorViewModelObj.ConditionDescription = conDescr.Replace(searchFor, replaceWith);
            }

            if (conDescr.Equals(vm.ProductEditorViewModelObj.ConditionDescription))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same rules as ReplaceTitle, applied to the SKU, except for how "%" is matched.
        /// </summary>
        private bool ReplaceSKU(CreateListingViewModel vm, string searchFor, string replaceWith)
        {
            string sku = vm.ProductEditorViewModelObj.SKU;
            if (string.IsNullOrWhiteSpace(sku))
            {
                sku = string.Empty;
            }

            // Here the search text is not trimmed, so only an exact "%" replaces the whole SKU,
            // while " % " is searched for as literal text.
            if (searchFor.Equals("%"))
            {
                vm.ProductEditorViewModelObj.SKU = replaceWith;
            }
            else
            {
                vm.ProductEditorViewModelObj.SKU = sku.Replace(searchFor, replaceWith);
            }

            if (sku.Equals(vm.ProductEditorViewModelObj.SKU))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies the search/replace to the value of the first custom field whose name equals
        /// cfName; returns false when the product has no custom field list or no field of that
        /// name.
        /// </summary>
        private bool ReplaceCustomField(CreateListingViewModel vm, string cfName, string searchFor, string replaceWith)
        {
            if (vm.ProductEditorViewModelObj.CustomFieldValuesEditorViewModelObj.CustomFieldsAndValues == null)
            {
                return false;
            }

            bool atLeastOneChangeMade = false;
            // Each row holds the field name in column 0 and its value in column 1.
            foreach (DataRowView drv in vm.ProductEditorViewModelObj.CustomFieldValuesEditorViewModelObj.CustomFieldsAndValues)
            {
                // The name match is exact and case-sensitive.
                if ((drv[0] as string).Equals(cfName))
                {
                    //1. Check if the product has the custom field. If so, apply the search/replace
                    string value = drv[1] as string;
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        value = string.Empty;
                    }

                    // "%" after trimming sets the field's value to replaceWith regardless of its
                    // current content.
                    if (searchFor.Trim().Equals("%"))
                    {
                        drv[1] = replaceWith;
                    }
                    else
                    {
                        drv[1] = value.Replace(searchFor, replaceWith);
                    }

                    // The change check compares with the normalized old value, as in ReplaceTitle.
                    if (!value.Equals(drv[1] as string))
                    {
                        atLeastOneChangeMade = true;
                    }
                    // Only the first field with this name is edited.
                    break;
                }
            }
            return atLeastOneChangeMade;
        }
        #endregion DoSearchReplace

        #region DoBulkEditCustomFields
        /// <summary>
        /// Starts the custom field bulk edit on a background worker, passing the table of
        /// name/value rows, and returns immediately.
        /// </summary>
        internal void DoBulkEditCustomFields(DataTable dtCustomFields)
        {
            BackgroundWorker bw = this.CreateBackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bw_DoBulkEditCustomFieldsWork);
            bw.RunWorkerAsync(dtCustomFields);
        }
        /// <summary>
        /// Unwraps the name/value table from the event arguments and runs the edit on the worker
        /// thread.
        /// </summary>
        private void bw_DoBulkEditCustomFieldsWork(object sender, DoWorkEventArgs e)
        {
            DataTable dtCustomFields = e.Argument as DataTable;
            DoBulkEditCustomFieldsinBG(dtCustomFields);
        }
        /// <summary>
        /// For each selected Active listing, sets the listed custom field values through a revise
        /// view model, submits when a value changed and refreshes that listing from the database on
        /// success; results are written into each row's SYSTEM_MESSAGE.
        /// </summary>
        private void DoBulkEditCustomFieldsinBG(DataTable dtCustomFields)
        {
            //Init message
            this.Owner.Message = null;

            //Validate
            if (dtCustomFields == null || dtCustomFields.Rows.Count == 0)
            {
                // An empty or null table returns before the UI is disabled, leaving only the
                // cleared message.
                return;
            }

            //Init counters
            int nbrOfListingsToBeRevised = this.SelectedListings.Count;
            int nbrOfListingsProcessed = 0;
            int nbrOfListingsSkipped = 0;
            int nbrOfListingsInError = 0;

            DateTime bulkCLBeginTimeLocal = DateTime.UtcNow;
            double totalTimeSpentSoFar = 0.0;
            double expectedNbrOfSecondsToFinishCurrentActiveListingsForRelisting = 0.0;
            // The placeholders are the same as in the search/replace progress message.
            string progressMessage = "Applying values for custom fields to all selected Active Listings. Please stand by...Processing: {0}/{1}, Skipped: {2}, In Error: {3}, Expected time remaining (in Secs): {4}";

            //Turn UI off
            this.IsUIEnabled = false;
            try
            {
                //Loop thru each selected listing
                foreach (DataRowView drv in this.SelectedListings)
                {
                    //Exit for loop if exit event flag was set
                    if (MainWindowViewModel.ShutdownInitiated)
                    {
                        break;
                    }

                    nbrOfListingsProcessed++;
                    totalTimeSpentSoFar = Math.Round((DateTime.UtcNow - bulkCLBeginTimeLocal).TotalSeconds, 0);
                    if (nbrOfListingsProcessed == 1)
                    {
                        this.Owner.Message = new InfoMessageType(String.Format(progressMessage, nbrOfListingsProcessed, nbrOfListingsToBeRevised, nbrOfListingsSkipped, nbrOfListingsInError, "Computing..."));
                    }
                    else
                    {
                        double timePerListingCompleted = totalTimeSpentSoFar / (nbrOfListingsProcessed - 1);
                        expectedNbrOfSecondsToFinishCurrentActiveListingsForRelisting = Math.Round(timePerListingCompleted * (this.SelectedListings.Count - (nbrOfListingsProcessed - 1)));
                        this.Owner.Message = new InfoMessageType(String.Format(progressMessage, nbrOfListingsProcessed, nbrOfListingsToBeRevised, nbrOfListingsSkipped, nbrOfListingsInError, expectedNbrOfSecondsToFinishCurrentActiveListingsForRelisting));
                    }

                    //Check if the listing is an active listing
                    string listingStatus = drv["ListingStatus"] as string;
                    // A null status also fails this check, so WL scheduled listings are skipped
                    // here, and these skips get no row message.
                    if (listingStatus != ListingStatusCodeType.Active.ToString())
                    {
                        //only process Active Listings.
                        nbrOfListingsSkipped++;
                        continue;
                    }

                    drv[SYSTEM_MESSAGE] = "Revising listing";

                    long listingID = Convert.ToInt64(drv["ListingID"]);
                    long productID = Convert.ToInt64(drv["ProductID"]);
                    // One revise view model per listing; it is closed at the end of each
                    // iteration.
                    CreateListingViewModel vmCreateListing = new CreateListingViewModel(this);
                    vmCreateListing.Initialize(ListingModesEnum.Revise, false, listingID);

                    /*---Begin setting custom field values ---*/
                    bool atLeastOneChangeMade = false;
                    // Rows with a blank value are ignored, so this bulk edit cannot clear a custom
                    // field.
                    foreach (DataRow dr in dtCustomFields.Rows)
                    {
                        string cfName = dr[0] as string;
                        string cfValue = dr[1] as string;

                        if (string.IsNullOrWhiteSpace(cfValue))
                        {
                            continue;
                        }

                        if (SetCustomField(vmCreateListing, cfName, cfValue))
                        {
                            atLeastOneChangeMade = true;
                        }
                    }

                    // When no value differed from what the listing already had, nothing is
                    // submitted.
                    if (!atLeastOneChangeMade)
                    {
                        nbrOfListingsSkipped++;
                        drv[SYSTEM_MESSAGE] = "Skipped as no change was necessary";
                    }
                    else
                    {
                        /*---End setting custom field values ---*/

                        long newListingID;
                        if (vmCreateListing.SubmitListingOrTemplate(out newListingID, true, true))
                        {
                            drv[SYSTEM_MESSAGE] = "Revised successfully";
                            // Only successfully revised listings are refreshed from the database.
                            this.RefreshSpecifiedListingFromDB(listingID);
                        }
                        else
                        {
                            nbrOfListingsInError++;
                            // When submission fails without a readable first error, the generic
                            // text is written to the row.
                            if (vmCreateListing.CreateListingSubmissionResultsViewModelObj != null && !string.IsNullOrWhiteSpace(vmCreateListing.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage))
                            {
                                drv[SYSTEM_MESSAGE] = vmCreateListing.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
                            }
                            else
                            {
                                drv[SYSTEM_MESSAGE] = "An unknown error occurred during Revise";
                            }
                        }
                    }

                    // Commits the row's SYSTEM_MESSAGE edit, but only for listings that got past
                    // the status check.
                    drv.Row.AcceptChanges();

                    //Close the view model
                    vmCreateListing.CloseCommand.ExecuteInCallingThread(null);
                }

                if (nbrOfListingsInError > 0 || nbrOfListingsSkipped > 0)
                {
                    // The reported count adds errors and skips, status skips included.
                    this.Owner.Message = new ErrorMessageType("Value(s) of Custom field(s) could not be applied to " + (nbrOfListingsInError + nbrOfListingsSkipped) + " listings. Please see the System this.Owner.Message column of the grid for the error.");
                }
                else
                {
                    this.Owner.Message = null;
                }
            }
            finally
            {
                //Turn UI back on
                this.IsUIEnabled = true;
            }
        }
        /// <summary>
        /// Sets the first custom field named cfName to replaceWith and reports whether its value
        /// was different.
        /// </summary>
        private bool SetCustomField(CreateListingViewModel vm, string cfName, string replaceWith)
        {
            if (vm.ProductEditorViewModelObj.CustomFieldValuesEditorViewModelObj.CustomFieldsAndValues == null)
            {
                return false;
            }

            bool atLeastOneChangeMade = false;
            foreach (DataRowView drv in vm.ProductEditorViewModelObj.CustomFieldValuesEditorViewModelObj.CustomFieldsAndValues)
            {
                if ((drv[0] as string).Equals(cfName))
                {
                    // The static string.Equals handles a null current value, so a missing value
                    // followed by a new value counts as a change.
                    if (!string.Equals(drv[1] as string, replaceWith))
                    {
                        drv[1] = replaceWith;
                        atLeastOneChangeMade = true;
                    }
                    break;
                }
            }
            return atLeastOneChangeMade;
        }
        #endregion DoBulkEditCustomFields

        #region DeleteListings
        /// <summary>
        /// Tries to delete every selected listing that passes the checks in DeleteListingByID,
        /// counts the ones that do not, then reloads the grid and recomputes counts.
        /// </summary>
        internal void DeleteListings(int deleteOlderThanHowManyDays, bool deleteEvenIfQuantitySoldIsGTZero)
        {
            //Validate
            if (this.SelectedListings == null || this.SelectedListings.Count == 0)
            {
                // An empty selection returns quietly, with no message and no reload.
                return;
            }

            // The loop and the totals in the messages read the selection through drvList.
            ReadOnlyCollection<DataRowView> drvList = new ReadOnlyCollection<DataRowView>(this.SelectedListings);
            
            string progressMessage = "Deleting {0}/{1} listings. Skipped: {2}, Please stand by...";
            
            int nbrOfListingsProcessed = 0;
            int nbrOfListingsSkipped = 0;
            foreach (DataRowView drv in drvList)
            {
                //Keep reporting progress
                nbrOfListingsProcessed++;
                // The message is updated before each delete, so it shows the listing currently
                // being attempted.
                this.Owner.Message = new InfoMessageType(String.Format(progressMessage, nbrOfListingsProcessed, drvList.Count, nbrOfListingsSkipped));

                // A false return means the listing did not qualify and was left in place.
                if (!DeleteListingByID(Convert.ToInt64(drv["ListingID"]), deleteOlderThanHowManyDays, deleteEvenIfQuantitySoldIsGTZero))
                {
                    nbrOfListingsSkipped++;
                }
            }

            if (nbrOfListingsSkipped > 0)
            {
                this.Owner.Message = new InfoMessageType(nbrOfListingsSkipped + " selected listings were not deleted because they did not qualify for deletion.");
            }
            else
            {
                // With no skips the message reports the size of the selection as deleted.
                this.Owner.Message = new InfoMessageType(drvList.Count + " selected listings successfully deleted.");
            }


            ShowListings(false);

            RecomputeCounts();
        }
        /// <summary>
        /// Deletes one listing and its related data only when it qualifies: it must exist in the
        /// database, have a blank, Ended or Completed status, have ended at least the given number
        /// of days ago and, unless allowed, have sold nothing.
        /// </summary>
        private bool DeleteListingByID(long listingID, int deleteOlderThanHowManyDays, bool deleteEvenIfQuantitySoldIsGTZero)
        {
            //Get the listing
            DataTable dtListing = DbManager.GetListingByListingID(listingID, null, false, null, null);
            
            //Validate
            if (dtListing == null || dtListing.Rows.Count == 0)
            {
                // A listing that cannot be loaded counts as not qualifying.
                return false;
            }

            DataRow listingDataRow = dtListing.Rows[0];
            
            //Status
            string listingStatus = Convert.ToString(listingDataRow["ListingStatus"]);
            // A blank status passes this check, so listings without a status can still be deleted.
            if (!string.IsNullOrWhiteSpace(listingStatus))
            {
                // Any non-blank status other than Ended or Completed keeps the listing.
                if (!listingStatus.Equals(ListingStatusCodeType.Ended.ToString()) && !listingStatus.Equals(ListingStatusCodeType.Completed.ToString()))
                {
                    return false;
                }
            }

            //EndTime and DeleteOlderThan
            //1. If End Time is null, then no need to check this
            //2. If we've an end date, then end date must be >= deleteOlderThanHowManyDays from this instant in time
            if (listingDataRow["EndTime"] != DBNull.Value)
            {
                DateTime endTime = Convert.ToDateTime(listingDataRow["EndTime"]);
                DateTime.SpecifyKind(endTime, DateTimeKind.Utc);
                // The cutoff is now minus the given days: with 30 days, a listing that ended 10
                // days ago has an end time after the cutoff and is kept, while one that ended 40
                // days ago qualifies.
                if (DateTime.UtcNow.AddDays(0 - deleteOlderThanHowManyDays) < endTime)
                {
                    return false;
                }
            }

            //Quantity Sold
            if (!deleteEvenIfQuantitySoldIsGTZero)
            {
                // A DBNull QuantitySold is treated as nothing sold.
                if (listingDataRow["QuantitySold"] != DBNull.Value && Convert.ToInt32(listingDataRow["QuantitySold"]) > 0)
                {
                    return false;
                }
            }

            //All conditions are met, so delete this listing
            DbManager.DeleteAllListingRelatedDataForItemID(listingID, listingDataRow["eBayItemID"] as string);
            // True tells DeleteListings the listing was deleted and is not counted as skipped.
            return true;
        }
        #endregion DeleteListings

        #region Sorting

        #region GetSortSettingNameForCurrentView

        /// <summary>
        /// Builds the setting name under which a view's sort is saved, for example
        /// "ListingsViewSortColumns_&lt;Windows user&gt;_&lt;view name&gt;", so each user and view
        /// keep their own sort.
        /// </summary>
        private string GetSortSettingNameForCurrentView()
        {
            if (string.IsNullOrWhiteSpace(SelectedViewName))
            {
                // No selected view means no setting name, which SaveCurrentSortColumns treats as
                // nothing to save and ApplyCurrentSortColumns as the default sort.
                return string.Empty;
            }
            return SettingNameEnum.ListingsViewSortColumns.ToString() + "_" + MainWindowViewModel.WindowsUserName + "_" + this.SelectedViewName;
        }
        #endregion

        #region SaveCurrentSortColumns

        /// <summary>
        /// Saves the current DataView sort expression under the setting name of the current view.
        /// </summary>
        private void SaveCurrentSortColumns()
        {
            string sortSettingName = GetSortSettingNameForCurrentView();
            if (string.IsNullOrWhiteSpace(sortSettingName))
            {
                return;
            }
            string sortValue = this.ListingsDataTable.Sort;
            // The custom sort suffix is stripped before saving, so the saved value holds only the
            // plain sort expression.
            sortValue = sortValue.Replace(MainNonUIConstantsType.STRING_TO_APPEND_FOR_CUSTOM_SORT, "");

            DbManager.SaveSettings(sortSettingName, sortValue, null);
        }

        #endregion

        #region ApplyCurrentSortColumns

        /// <summary>
        /// Restores the saved sort for the current view onto the given view, falling back to
        /// "ListingID DESC", newest ID first, when no view is selected or nothing is saved.
        /// </summary>
        private void ApplyCurrentSortColumns(DataView listingsDataTable)
        {
            const string DEFAULTSORT = "ListingID DESC";
            string sort = string.Empty;
            string settingName = GetSortSettingNameForCurrentView();
            if (!string.IsNullOrWhiteSpace(settingName))
            {
                sort = DbManager.GetSettingValue(settingName, null, null, null);
                if (string.IsNullOrWhiteSpace(sort))
                {
                    sort = DEFAULTSORT;
                }
            }
            else
            {
                sort = DEFAULTSORT;
            }

            try
            {
                // DataView.Sort throws for an expression it cannot apply, for example one naming a
                // column no longer in the table.
                listingsDataTable.Sort = sort;
            }
            catch (Exception)
            {
                // On any such failure the default sort is applied instead, so a bad saved value
                // does not stop the view from loading.
                listingsDataTable.Sort = DEFAULTSORT;
            }
        }

        #endregion

        #region Updating Active Listings By Reapplying Ad Template

        /// <summary>
        /// Resubmits every selected Active listing whose product has a positive AdTemplateID
        /// through a revise view model, writing any failure text into the row's SYSTEM_MESSAGE and
        /// showing progress with a time estimate after each listing.
        /// </summary>
        private void UpdateSelectedActiveListingsByReapplyingAdTemplate()
        {
            //Validate
            if (this.SelectedListings == null || this.SelectedListings.Count == 0)
            {
                this.Owner.Message = new ErrorMessageType("At least one listing must be selected.");
            }
            else
            {
                //Check if user has access
                if (!IsADTemplatesAvailableToUser)
                {
                    this.Owner.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.ADTemplates);
                }
                else
                {
                    //Turn UI off
                    this.IsUIEnabled = false;

                    try
                    {
                        string errorMessage = null;
                        int nbrOfListingsProcessed = 0;
                        DateTime bulkCLBeginTimeLocal = DateTime.UtcNow;

                        // The first progress message is shown before the loop, as "Updating 1/N".
                        this.Owner.Message = new InfoMessageType("Updating " + (nbrOfListingsProcessed + 1) + "/" + this.SelectedListings.Count);

                        // This loop runs on the calling thread; the UI flag stays off until the
                        // loop ends or breaks.
                        foreach (DataRowView drv in this.SelectedListings)
                        {
                            //Exit for loop if the app shutdown flag was set
                            if (MainWindowViewModel.ShutdownInitiated)
                            {
                                break;
                            }

                            errorMessage = null;

                            // Declared outside the try so the finally can close the view model
                            // whatever path is taken.
                            CreateListingViewModel vm = null;
                            try
                            {
                                //Check if the listing is an active listing
                                if (drv["ListingStatus"] as string != ListingStatusCodeType.Active.ToString())
                                {
                                    // A continue inside the try still runs the finally, so skipped
                                    // listings are also counted as processed in the progress
                                    // figures.
                                    continue;
                                }

                                //Get the product id for this listing
                                long productID = Convert.ToInt64(drv["ProductID"]);

                                //Get the product
                                DataTable dtProd = DbManager.GetProductByID(productID, null, null);
                                if (dtProd == null || dtProd.Rows.Count == 0)
                                {
                                    // A listing whose product cannot be found is passed over
                                    // without any row message.
                                    continue;
                                }

                                //If there is no adTemplate for this product skip
                                if (dtProd.Rows[0]["AdTemplateID"] == DBNull.Value)
                                {
                                    // Products without an ad template are left untouched.
                                    continue;
                                }

                                long adTemplateID = Convert.ToInt64(dtProd.Rows[0]["AdTemplateID"]);
                                // Zero or negative template IDs are treated the same as no
                                // template.
                                if (adTemplateID <= 0)
                                {
                                    continue;
                                }

                                long listingID = Convert.ToInt64(drv["ListingID"]);
                                vm = new CreateListingViewModel(this);
                                // The listing is loaded in Revise mode and submitted without any
                                // field being changed here.
                                vm.Initialize(ListingModesEnum.Revise, false, listingID);
                                long newListingID;
                                if (vm.SubmitListingOrTemplate(out newListingID, true, true))
                                {
                                    // On success no error text is set, so the row's SYSTEM_MESSAGE
                                    // is left as it was.
                                    continue;
                                }

                                if (vm.CreateListingSubmissionResultsViewModelObj != null && !string.IsNullOrWhiteSpace(vm.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage))
                                {
                                    // This is an an error in which SubmitListingOrTemplate() returned false
                                    // This type of error other than validation errors can also happen when listing is not found on eBay
                                    errorMessage = vm.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;

                                }   // still need this check because it's possible we take this branch when (1) SubmitListingOrTemplate() == false and (2) vm.CreateListingSubmissionResultsViewModelObj is null
                                else if (vm.Message != null && (vm.Message.MessageType == MessageTypeEnum.Error || vm.Message.MessageType == MessageTypeEnum.Success))
                                {
                                    // This is, for example, when AddFixedPriceItemCall returns success on eBay but Database update fails.
                                    errorMessage = vm.Message.Content;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception from this listing is recorded on its row and the
                                // loop moves on to the next listing.
                                errorMessage = ex.Message;
                            }
                            finally
                            {
                                // Only non-blank error text is written, so earlier row messages
                                // survive for listings that succeeded or were skipped.
                                if (!string.IsNullOrWhiteSpace(errorMessage))
                                {
                                    drv[SYSTEM_MESSAGE] = errorMessage;
                                }

                                //Close the view model
                                if (vm != null)
                                {
                                    vm.CloseCommand.ExecuteInCallingThread(null);
                                }

                                //Counters
                                nbrOfListingsProcessed++;
                                // Elapsed time in whole seconds since the run began.
                                double totalTimeSpentSoFar = Math.Round((DateTime.UtcNow - bulkCLBeginTimeLocal).TotalSeconds, 0);
                                // Here the counter is incremented after each listing, so the
                                // average uses completed listings directly: 4 done in 20 seconds
                                // gives 5 seconds each.
                                double timePerListingCompleted = totalTimeSpentSoFar / nbrOfListingsProcessed;
                                // With 10 selected and 4 done, 5 * (10 - 4) gives an estimate of
                                // 30 seconds remaining.
                                double expectedNbrOfSecondsToFinishCurrentActiveListingsForRelisting = Math.Round(timePerListingCompleted * (this.SelectedListings.Count - nbrOfListingsProcessed));
                                // This progress text remains as the final message once the loop
                                // ends.
                                this.Owner.Message = new InfoMessageType("Updated " + nbrOfListingsProcessed + "/" + this.SelectedListings.Count + ", Time taken so far (in secs): " + totalTimeSpentSoFar + ", Expected time remaining (in secs): " + expectedNbrOfSecondsToFinishCurrentActiveListingsForRelisting);
                            }
                        }
                    }
                    finally
                    {
                        //Turn UI back on
                        this.IsUIEnabled = true;
                    }
                }
            }
        }

        #endregion Updating Active Listings By Reapplying Ad Template

        #endregion Sorting

        #region Show current listing in Quick Lister

        /// <summary>
        /// Loads the first selected listing, or ID 0 when nothing is selected, into the quick
        /// lister on a thread pool task, cancelling any earlier load that has not run to
        /// completion.
        /// </summary>
        private void ShowCurrentListingInQuickListingEditor()
        {
            // Any status other than RanToCompletion triggers Cancel, including tasks that have
            // already faulted or been cancelled.
            if (cts != null && qlInitTask != null && qlInitTask.Status != TaskStatus.RanToCompletion)
            {
                cts.Cancel();
            }
            // A new source is created for every call, so each load has its own cancellation.
            cts = new CancellationTokenSource();
            // The task captures this local copy, so it keeps using its own source even after a
            // later call replaces the cts field.
            var localCts = cts;
            var token = cts.Token;
            // The token passed to Task.Run stops the delegate from starting at all when this load
            // is cancelled before it is scheduled.
            qlInitTask = Task.Run(() =>
            {
                // _selectedListings is read when the task runs, not when it is queued, so it
                // reflects the selection at that moment.
                if (_selectedListings == null || _selectedListings.Count == 0)
                {
                    // ID 0 is passed when there is no selection.
                    QuickListerViewModelObj.Initialize(0, localCts);
                }
                else
                {
                    QuickListerViewModelObj.Initialize(Convert.ToInt64(_selectedListings[0]["ListingID"]), localCts);
                }
            }, token);
        }

        #endregion
        #endregion Methods
    }    
}
