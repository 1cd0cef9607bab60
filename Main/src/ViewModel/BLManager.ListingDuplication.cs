/*
 * Copies a listing and its dependent records, reorders and copies saved views, and handles
 * auto-list, custom fields, seller accounts, sort columns and profile IDs. DuplicateListing must
 * run first because it returns the new ListingID, which each Duplicate* helper takes as listingID.
 * Each of those helpers reads the original's child rows and a schema-only table fetched with id
 * -1. It copies each child row into that table with DuplicateRow, repoints ListingID and saves the
 * table. The other methods are independent and share only the static BaseViewModel.DbManager for
 * database access.
 */
namespace Main.ViewModel
{
    using Main.DatabaseManager;
    using Main.DataObject;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using Common;
    using eBayAPIManager.ebaySvc;
    using System.Data.Common;

    /// <summary>
    /// To abstract all business logic and make it available for both web + windows
    /// </summary>
    public partial class BLManager : BaseViewModel
    {
        /// <summary>
        /// Duplicate specified listing. If newProductID is specified, the duplicate is assigned to that product and takes its title.
        /// If setScheduleTimeBasedOnAutoList is set to TRUE, the schedule time is moved forward by the listing duration until it is in the future.
        /// </summary>
        /// <param name="drOriginalListing"></param>
        /// <param name="newProductID"></param>
        /// <param name="setScheduleTimeBasedOnAutoList"></param>
        /// <returns></returns>
        internal static long DuplicateListing(System.Data.DataRow drOriginalListing,
            long? newProductID, bool setScheduleTimeBasedOnAutoList)
        {
            // Asking for ListingID -1 yields a table with the Listing columns. The copy is built
            // in it, and this same table is later passed to SaveChanges, so only the new row is
            // written.
            DataTable emptyListingTable = DbManager.GetListingByListingID(-1);
            DataRow dataRowListing = DuplicateRow(drOriginalListing, emptyListingTable);

            // This stays the schedule time unless the auto-list branch below computes a date. That
            // happens when auto-list scheduling is off, when the duration is blank or GTC, or when
            // anything in the try block throws.
            DateTime newScheduleTime = MainNonUIConstantsType.END_OF_CENTURY;
            if (setScheduleTimeBasedOnAutoList)
            {
                // Any failure is swallowed here and leaves END_OF_CENTURY in place. Failures
                // include both ScheduleTime and StartTime being DBNull, which makes
                // Convert.ToDateTime throw, and a duration that does not parse as an integer.
                try
                {
                    DateTime oldDate = DateTime.MinValue;
                    DateTime? scheduleTime = null, startTime = null;
                    // The base date is the earlier of ScheduleTime and StartTime when both exist,
                    // otherwise whichever one is set. TurnAutoListOnOrOffForListing picks its date
                    // with the same rule.
                    if (drOriginalListing["ScheduleTime"] != System.DBNull.Value)
                    {
                        scheduleTime = Convert.ToDateTime(drOriginalListing["ScheduleTime"]);
                        if (drOriginalListing["StartTime"] != System.DBNull.Value)
                        {
                            startTime = Convert.ToDateTime(drOriginalListing["StartTime"]);
                            if (startTime < scheduleTime)
                            { oldDate = startTime.Value; }
                            else { oldDate = scheduleTime.Value; }
                        }
                        else
                        { oldDate = scheduleTime.Value; }
                    }
                    else
                    {
                        // Reached only when ScheduleTime is DBNull. If StartTime is DBNull as
                        // well, this conversion throws and the catch below takes over.
                        startTime = Convert.ToDateTime(drOriginalListing["StartTime"]);
                        oldDate = startTime.Value;
                    }

                    // Durations are stored as "Days_<n>". The prefix is stripped and n is parsed
                    // as a day count, while GTC has no fixed length and keeps the default.
                    string strDuration = Convert.ToString(drOriginalListing["ListingDuration"]);
                    if (!string.IsNullOrWhiteSpace(strDuration) && strDuration != "GTC")
                    {
                        strDuration = strDuration.Replace("Days_", "");
                        int nDurationInDays = Convert.ToInt32(strDuration);
                        newScheduleTime = oldDate;
                        // The date steps forward whole durations until it is no longer in the
                        // past. For example, a base date 10 days ago with Days_7 gives 3 days ago
                        // after one step, then 4 days ahead. A base date already in the future is
                        // used unchanged.
                        while (newScheduleTime < DateTime.UtcNow)
                        {
                            newScheduleTime = newScheduleTime.AddDays(nDurationInDays);
                        }
                    }
                }
                catch (Exception)
                { }
            }

            // Clears the original's key so the copy does not carry it; the value returned at the
            // end is read back from this row after SaveChanges.
            dataRowListing["ListingID"] = 0;
            // The copy gets its own eBayItemID from GenerateUniqueWLEBayID instead of sharing the
            // original's.
            dataRowListing["eBayItemID"] = GenerateUniqueWLEBayID();
            dataRowListing["ListingStatus"] = DBNull.Value;
            dataRowListing["QuantitySold"] = 0;
            // Available stock restarts at the original's full Quantity, since QuantitySold is
            // reset to 0 just above.
            dataRowListing["QuantityAvailable"] = drOriginalListing["Quantity"];
            // A zero quantity is raised to 1 in both Quantity and QuantityAvailable. For example,
            // an original Quantity of 0 gives 1 and 1, while Quantity 5 keeps 5 and 5. A DBNull
            // quantity is left as DBNull.
            if (dataRowListing["QuantityAvailable"] != DBNull.Value && Convert.ToInt32(dataRowListing["QuantityAvailable"]) == 0)
            { dataRowListing["Quantity"] = 1; dataRowListing["QuantityAvailable"] = 1; }
            // From here on, sale, bid, offer, question, watcher, policy and marketplace fields are
            // cleared, so the copy starts without the original's activity.
            dataRowListing["TotaleBayFees"] = DBNull.Value;
            dataRowListing["MaxBid"] = DBNull.Value;
            dataRowListing["BestOfferCount"] = DBNull.Value;
            dataRowListing["BestOfferStatus"] = DBNull.Value;
            dataRowListing["TotalQuestionCount"] = DBNull.Value;
            dataRowListing["WatchCount"] = DBNull.Value;
            // Either END_OF_CENTURY or the future date computed above.
            dataRowListing["ScheduleTime"] = newScheduleTime;
            // Start and end times are cleared because the copy has not been listed yet.
            dataRowListing["StartTime"] = DBNull.Value;
            dataRowListing["EndTime"] = DBNull.Value;
            dataRowListing["AdminEnded"] = false;
            dataRowListing["HasPublicMessages"] = false;
            dataRowListing["HasUnansweredQuestions"] = false;
            dataRowListing["ReserveMet"] = false;
            dataRowListing["SecondChanceEligible"] = false;
            dataRowListing["ApplicationData"] = DBNull.Value;
            dataRowListing["HitCount"] = DBNull.Value;
            dataRowListing["ItemPolicyViolation_PolicyID"] = DBNull.Value;
            dataRowListing["ItemPolicyViolation_PolicyText"] = DBNull.Value;
            dataRowListing["Storefront_StoreURL"] = DBNull.Value;
            dataRowListing["PictureDetails_GalleryErrorInfo"] = DBNull.Value;
            dataRowListing["PictureDetails_GalleryStatus"] = DBNull.Value;
            dataRowListing["RelistedItemID"] = DBNull.Value;
            dataRowListing["ViewItemURL"] = DBNull.Value;
            dataRowListing["BidCount"] = DBNull.Value;
            dataRowListing["LeadCount"] = DBNull.Value;
            dataRowListing["BTListingID"] = DBNull.Value;
            dataRowListing["WLSchedulingError"] = DBNull.Value;
            dataRowListing["WLScheduleProcessedOn"] = DBNull.Value;
            dataRowListing["SecondChanceOriginalItemID"] = DBNull.Value;
            dataRowListing["HideFromSearch"] = DBNull.Value;
            dataRowListing["ReasonHideFromSearch"] = DBNull.Value;
            dataRowListing["IsArchived"] = DBNull.Value;
            dataRowListing["FolderID"] = DBNull.Value;
            dataRowListing["FeeXML"] = DBNull.Value;
            dataRowListing["SentToTwitter"] = DBNull.Value;
            dataRowListing["SentToFacebook"] = DBNull.Value;
            dataRowListing["RelistFromeBayItemID"] = DBNull.Value;
            dataRowListing["IsFlagged"] = false;
            dataRowListing["IsInventoryTrackingMethodSKU"] = false;
            dataRowListing["DateLastModifiedByWL"] = DBNull.Value;
            dataRowListing["DateLastRefreshed"] = DBNull.Value;
            // DateCreated is set to the copy's creation time, not the original's.
            dataRowListing["DateCreated"] = DateTime.UtcNow;
            dataRowListing["OriginalPrice"] = DBNull.Value;   //Do not carry this in duplicate
            // Only a copy made for auto-list scheduling records when auto-list was turned on for
            // it.
            if (setScheduleTimeBasedOnAutoList)
            { dataRowListing["DateAutoListTurnedOn"] = DateTime.UtcNow; }
            else
            { dataRowListing["DateAutoListTurnedOn"] = DBNull.Value; }
            // Cleared so the copy does not appear to have already produced an auto-listed item.
            // TurnAutoListOnOrOffForListing refuses to turn auto-list off when this value is above
            // 0.
            dataRowListing["AutoListedID"] = DBNull.Value;

            // With a new product, the copy is moved to it and takes that product's Title. If the
            // product row is not found, the original's Title stays.
            if (newProductID.HasValue)
            {
                dataRowListing["ProductID"] = newProductID.Value;

                //Get the ProductRow, reconcile Title
                DataTable dtPropduct = DbManager.GetProductByID(newProductID.Value);
                if (dtPropduct != null && dtPropduct.Rows.Count > 0)
                {
                    dataRowListing["Title"] = dtPropduct.Rows[0]["Title"];
                }
            }
            // "ListingID" is passed to SaveChanges as the key column of the Listing table. Before
            // this call the row holds 0, and the next line returns whatever ListingID the row
            // holds afterwards.
            DbManager.SaveChanges(emptyListingTable, TableNamesEnum.Listing.ToString(), null, null, "ListingID");
            return Convert.ToInt64(dataRowListing["ListingID"]);
        }

        /// <summary>
        /// Duplicate listing shipping costs override
        /// </summary>
        /// <param name="originalListingID"></param>
        /// <param name="listingID"></param>
        internal static void DuplicateListingShippingCostsOverride(long originalListingID, long listingID)
        {
            // The original's override rows are read first, and an id of -1 gives an empty table of
            // the same shape for the copies. With no overrides, an empty table is still passed to
            // SaveChanges.
            DataTable originalTable = DbManager.GetListingShippingCostOverride(originalListingID);
            DataTable newTable = DbManager.GetListingShippingCostOverride(-1);
            foreach (DataRow row in originalTable.Rows)
            {
                DataRow newRow = DuplicateRow(row, newTable);
                // Only ListingID is changed here; every other column, including any key column of
                // this table, is copied from the original row.
                newRow["ListingID"] = listingID;
            }
            DbManager.SaveChanges(newTable, TableNamesEnum.ListingShippingCostOverride.ToString());
        }

        /// <summary>
        /// Duplicate listing compatibilities
        /// </summary>
        /// <param name="originalListingID"></param>
        /// <param name="listingID"></param>
        internal static void DuplicateListingCompatibilities(long originalListingID, long listingID)
        {
            // Same pattern as the shipping overrides, except that each copy's CompatibilityID is
            // cleared.
            DataTable originalTable = DbManager.GetListingCompatibilitiesByListingID(originalListingID);
            DataTable newTable = DbManager.GetListingCompatibilitiesByListingID(-1);
            foreach (DataRow row in originalTable.Rows)
            {
                DataRow newRow = DuplicateRow(row, newTable);
                //Setting CompatibilityID to DBNull to make sure a new record is created
                newRow["CompatibilityID"] = DBNull.Value;
                newRow["ListingID"] = listingID;
            }
            DbManager.SaveChanges(newTable, TableNamesEnum.ListingCompatibilities.ToString());
        }

        /// <summary>
        /// Duplicate listing item specifics
        /// </summary>
        /// <param name="originalListingID"></param>
        /// <param name="listingID"></param>
        internal static void DuplicateListingItemSpecifics(long originalListingID, long listingID)
        {
            // Item specifics are copied unchanged apart from ListingID, which is set to the new
            // listing.
            DataTable originalTable = DbManager.GetListingItemSpecifics(originalListingID);
            DataTable newTable = DbManager.GetListingItemSpecifics(-1);
            foreach (DataRow row in originalTable.Rows)
            {
                DataRow newRow = DuplicateRow(row, newTable);
                newRow["ListingID"] = listingID;
            }
            DbManager.SaveChanges(newTable, TableNamesEnum.ListingItemSpecifics.ToString());
        }

        /// <summary>
        /// Duplicate listing variations
        /// </summary>
        /// <param name="originalListingID"></param>
        /// <param name="listingID"></param>
        internal static void DuplicateListingVariations(long originalListingID, long listingID)
        {
            // Same pattern, except that VariationID is cleared on each copy as well as ListingID
            // being repointed.
            DataTable originalTable = DbManager.GetListingVariations(originalListingID);
            DataTable newTable = DbManager.GetListingVariations(-1);
            foreach (DataRow row in originalTable.Rows)
            {
                DataRow newRow = DuplicateRow(row, newTable);
                //Setting VariationID to DBNull to make sure a new record is created
                newRow["VariationID"] = DBNull.Value;
                newRow["ListingID"] = listingID;
            }
            DbManager.SaveChanges(newTable, TableNamesEnum.ListingVariations.ToString());
        }

        /// <summary>
        /// Duplicate listing variation pictures
        /// </summary>
        /// <param name="originalListingID"></param>
        /// <param name="listingID"></param>
        internal static void DuplicateListingVariationPictures(long originalListingID, long listingID)
        {
            // Variation pictures are copied unchanged apart from ListingID, which is set to the
            // new listing.
            DataTable originalTable = DbManager.GetListingVariationPictures(originalListingID);
            DataTable newTable = DbManager.GetListingVariationPictures(-1);
            foreach (DataRow row in originalTable.Rows)
            {
                DataRow newRow = DuplicateRow(row, newTable);
                newRow["ListingID"] = listingID;
            }
            DbManager.SaveChanges(newTable, TableNamesEnum.ListingVariationPictures.ToString());
        }

        /// <summary>
        /// Duplicate listing rules
        /// </summary>
        /// <param name="originalListingID"></param>
        /// <param name="listingID"></param>
        internal static void DuplicateListingRules(long originalListingID, long listingID)
        {
            // Rule rows are copied with their settings, but their execution results are cleared
            // below.
            DataTable originalTable = DbManager.GetListingRuleByListingID(originalListingID);
            DataTable newTable = DbManager.GetListingRuleByListingID(-1);
            foreach (DataRow row in originalTable.Rows)
            {
                DataRow newRow = DuplicateRow(row, newTable);
                newRow["ListingID"] = listingID;
                //While duplicating consider ExecutionStatus as nothing executed.
                newRow["ExecutionTime"] = DBNull.Value;
                // The eBay item a rule last ran against belongs to the original listing, so it is
                // cleared along with the execution fields.
                newRow["eBayItemID"] = DBNull.Value;
                newRow["ExecutionStatus"] = DBNull.Value;
            }
            DbManager.SaveChanges(newTable, TableNamesEnum.ListingRules.ToString());
        }

        /// <summary>
        /// Duplicate listing folders
        /// </summary>
        /// <param name="originalListingID"></param>
        /// <param name="listingID"></param>
        internal static void DuplicateListingFolders(long originalListingID, long listingID)
        {
            // One connection is used for the lookup and the save and is disposed by the using
            // block, including on the early return. transactionObj stays null, so neither call
            // runs inside a transaction.
            DbConnection connObj = DbManager.GetConnection(true);
            DbTransaction transactionObj = null;
            using (connObj)
            {
                Dictionary<long, List<long>> mapOfListingIdsAndFolderIDs = DbManager.GetFolderIDsForListingIDs(new List<long>() { originalListingID }, connObj, transactionObj);
                // If the original listing is in no folder, nothing is written.
                if (mapOfListingIdsAndFolderIDs == null || mapOfListingIdsAndFolderIDs.Count == 0)
                {
                    return;
                }

                // The filter "FolderID = -1" gives an empty FolderContents table to add the new
                // membership rows to.
                DataTable folderContents = DbManager.GetEmptyDataTable(TableNamesEnum.FolderContents, "FolderID = -1", connObj, transactionObj);
                // Only originalListingID was requested, so a non-empty map is indexed by that key.
                // The copy joins every folder the original is in.
                foreach (long folderID in mapOfListingIdsAndFolderIDs[originalListingID])
                {
                    DataRow dataRow = folderContents.NewRow();
                    dataRow["FolderID"] = folderID;
                    // Folder contents store the listing id as a string, tagged with content type
                    // LI.
                    dataRow["ContentID"] = listingID.ToString();
                    dataRow["ContentType"] = ContentTypeEnum.LI.ToString();
                    folderContents.Rows.Add(dataRow);
                }
                DbManager.SaveChanges(folderContents, TableNamesEnum.FolderContents.ToString(),
                    connObj, transactionObj);
            }
        }

        /// <summary>
        /// Set display index of column in ViewColumn table, and adjust all other columns accordingly
        /// </summary>
        /// <param name="viewType"></param>
        /// <param name="viewName"></param>
        /// <param name="columnName"></param>
        /// <param name="newDisplayIndex"></param>
        /// <param name="owner"></param>
        internal static void SetColumnDisplayIndex(ViewTypeEnum viewType, string viewName, string columnName,
            int newDisplayIndex, IProgressMessageHandler owner, out string newViewName)
        {
            // Stays null unless a system view has to be copied. Callers read it to learn the name
            // of the view that now holds the change.
            newViewName = null;
            // A blank view name is a no-op and reports nothing.
            if (string.IsNullOrWhiteSpace(viewName)) { return; }
            DataTable dtView = DbManager.GetView(viewType, viewName);
            DataTable dtViewColumns = DbManager.GetViewColumns(viewType, viewName, false);
            int nDisplayIndex = -1;

            // The column's current position is looked up by exact, case-sensitive name. If several
            // rows match, the last one wins.
            foreach (DataRow viewColumn in dtViewColumns.Rows)
            {
                if ((viewColumn["ColumnName"] as string).Equals(columnName))
                { nDisplayIndex = Convert.ToInt32(viewColumn["DisplayIndex"]); }
            }
            // A column that is not stored among the view's columns cannot be moved. The owner,
            // when given, is told why, and nothing is saved.
            if (nDisplayIndex == -1)
            {
                if (owner != null)
                {owner.ShowProgressMessage(new InfoMessageType(columnName + " is a system managed column and hence will not be saved as part of your view."));}
                return;
            }

            // A system view is never edited in place. The user's change goes into a new
            // non-system, non-public copy whose name is returned through newViewName.
            if (Convert.ToBoolean(dtView.Rows[0]["IsSystem"]))
            {
                newViewName = GenerateNewViewName(viewType, viewName);
                //Need to create a new View, add ViewColumns, and carry on
                DataRow newViewRow = dtView.NewRow();
                newViewRow["ViewType"] = viewType.ToString();
                newViewRow["ViewName"] = newViewName;
                newViewRow["IsSystem"] = false;
                newViewRow["IsPublic"] = false;
                newViewRow["CreatedBy"] = DBNull.Value;
                dtView.Rows.Add(newViewRow);
                // Copies are collected first and added afterwards, because adding rows to
                // dtViewColumns.Rows while the foreach enumerates it would throw.
                List<DataRow> newViewColumns = new List<DataRow>();
                foreach (DataRow dataRow in dtViewColumns.Rows)
                {
                    DataRow dataRowView = dtViewColumns.NewRow();
                    // The copy takes every value of the source column row and is then renamed to
                    // the new view.
                    dataRowView.ItemArray = dataRow.ItemArray;
                    dataRowView["ViewName"] = newViewName;                    
                    newViewColumns.Add(dataRowView);
                }
                foreach (DataRow row in newViewColumns)
                {
                    dtViewColumns.Rows.Add(row);
                }
                // Column rows are saved before the view row.
                DbManager.SaveChanges(dtViewColumns, TableNamesEnum.ViewColumns.ToString());
                DbManager.SaveChanges(dtView, TableNamesEnum.Views.ToString());

                // The table is reloaded for the new view only. Otherwise it would still hold both
                // the originals and the copies, and the duplicate DisplayIndex values would make
                // the dictionary Add below throw.
                dtViewColumns = DbManager.GetViewColumns(viewType, newViewName, false);
            }

            // Rows are keyed by DisplayIndex, which assumes each index appears once. Every index
            // between the old and new positions must exist, or the lookups below throw.
            Dictionary<int, DataRow> newDictionary = new Dictionary<int, DataRow>();
            foreach (DataRow dr in dtViewColumns.Rows)
            {
                newDictionary.Add(Convert.ToInt32(dr["DisplayIndex"]), dr);
            }

            // A move to the same position saves nothing, although a system-view copy may already
            // have been written above.
            if (nDisplayIndex == newDisplayIndex) { return; }
            // Moving left shifts the columns between the new and old positions one place right.
            // For example, moving from 5 to 2 turns indices 4, 3 and 2 into 5, 4 and 3.
            if (newDisplayIndex < nDisplayIndex)
            {
                for (int i = nDisplayIndex - 1; i >= newDisplayIndex; i--)
                {
                    newDictionary[i]["DisplayIndex"] = i + 1;
                }
            }
            else
            {
                // Moving right shifts the columns after the old position one place left. For
                // example, moving from 2 to 5 turns indices 3, 4 and 5 into 2, 3 and 4.
                for (int i = nDisplayIndex + 1; i <= newDisplayIndex; i++)
                {
                    newDictionary[i]["DisplayIndex"] = i - 1;
                }
            }
            // The dictionary keys are not updated by the loops, so this key still points to the
            // moved column's row, which then takes the freed index.
            newDictionary[nDisplayIndex]["DisplayIndex"] = newDisplayIndex;
            DbManager.SaveChanges(dtViewColumns, TableNamesEnum.ViewColumns.ToString());
        }

        /// <summary>
        /// Tries "&lt;name&gt; - Copy", then "&lt;name&gt; - Copy(1)", "&lt;name&gt; - Copy(2)" and
        /// so on, querying once per try until no view of this type has the name.
        /// </summary>
        private static string GenerateNewViewName(ViewTypeEnum viewType, string SelectedViewName)
        {
            string xy = SelectedViewName + " - Copy";
            string newViewName = xy;
            int index = 0;
            while (true)
            {
                DataTable dtView = DbManager.GetView(viewType, newViewName);
                if (dtView.Rows.Count == 0) { break; }
                index++;
                newViewName = xy + "(" + index + ")";
            }
            return newViewName;
        }

        /// <summary>
        /// Converts the specified dictionary to a string that is ready to be stored in the database
        /// </summary>
        /// <param name="mapOfCFNamesAndValues"></param>
        /// <returns></returns>
        internal static string GetCustomFieldsAsString(IDictionary<string, string> mapOfCFNamesAndValues, out string errorMessage)
        {
            // Each non-blank value becomes a "key=value" line ending in Environment.NewLine. An
            // empty map returns an empty string.
            errorMessage = null;
            string customFields = string.Empty;
            foreach (string strKey in mapOfCFNamesAndValues.Keys)
            {
                string strValue = mapOfCFNamesAndValues[strKey];
                // Blank or whitespace-only values are left out entirely rather than stored as
                // empty.
                if (string.IsNullOrWhiteSpace(strValue)) { continue; }
                // An = in a value would make the stored line ambiguous, so processing stops. The
                // fields built before this one are still returned, alongside errorMessage. Keys
                // are not checked.
                if (strValue.Contains("="))
                {
                    errorMessage = "Value of custom field '" + strKey + "' contains an = sign, which is not permitted";
                    break;
                }
                // Line feeds are removed so a value cannot span lines; carriage returns are kept.
                // For example, {A:"1", B:"", C:"x\ny"} gives "A=1" and "C=xy" lines.
                strValue = strValue.Replace("\n", "");
                customFields = customFields + strKey + "=" + strValue + Environment.NewLine;
            }
            return customFields;
        }

        /// <summary>
        /// Results come back through errorMessage, which stays null when the call succeeds or when
        /// the listing is already in the requested state.
        /// </summary>
        internal static void TurnAutoListOnOrOffForListing(long listingId, bool turnon, out string errorMessage)
        {
            errorMessage = null;
            DataTable dtListing = BaseViewModel.DbManager.GetListingByListingID(listingId);
            if (dtListing == null || dtListing.Rows.Count == 0)
            {
                errorMessage = "Listing is no longer in database";
            }
            else
            {
                DataRow drListing = dtListing.Rows[0];
                if (turnon)
                {
                    // Turning on an already auto-listed listing changes nothing and reports no
                    // error.
                    if (Convert.ToBoolean(drListing["AutoList"]))
                    {
                        //nothing to be done
                        return;
                    }
                    else
                    {
                        // Auto-list needs a fixed duration, so a blank or GTC duration is refused
                        // before anything is saved.
                        string strDuration = Convert.ToString(drListing["ListingDuration"]);
                        if (string.IsNullOrWhiteSpace(strDuration))
                        {
                            errorMessage = "Auto List cannot be turned ON because Duration is not specified";
                        }
                        else if (strDuration == "GTC")
                        {
                            errorMessage = "Auto List cannot be turned ON because Duration is GTC";
                        }
                        else
                        {
                            // Uses the earlier of ScheduleTime and StartTime, the same rule
                            // DuplicateListing uses to compute its next schedule date.
                            DateTime dtScheduleTime = DateTime.MinValue;
                            DateTime? schedTime = null, startTime = null;
                            if (drListing["ScheduleTime"] != System.DBNull.Value)
                            {
                                schedTime = Convert.ToDateTime(drListing["ScheduleTime"]);
                                if (drListing["StartTime"] != System.DBNull.Value)
                                {
                                    startTime = Convert.ToDateTime(drListing["StartTime"]);
                                    if (startTime < schedTime)
                                    { dtScheduleTime = startTime.Value; }
                                    else { dtScheduleTime = schedTime.Value; }
                                }
                                else
                                { dtScheduleTime = schedTime.Value; }
                            }
                            else if (drListing["StartTime"] != System.DBNull.Value)
                            {
                                startTime = Convert.ToDateTime(drListing["StartTime"]);
                                dtScheduleTime = startTime.Value;
                            }
                            else
                            {
                                errorMessage = "Auto List cannot be turned ON because neither Schedule Time nor Start Time is specified";
                                return;
                            }

                            // The flag and the time it was turned on are saved before any
                            // duplication. If duplication then fails, auto-list stays on and the
                            // exception message is returned in errorMessage.
                            drListing["AutoList"] = turnon;
                            drListing["DateAutoListTurnedOn"] = DateTime.UtcNow;
                            BaseViewModel.DbManager.SaveChanges(dtListing, TableNamesEnum.Listing.ToString());

                            // When the base date is already past, a duplicate is created at once
                            // through DuplicateSpecifiedListingForAutoList.
                            if (dtScheduleTime < DateTime.UtcNow)
                            {
                                try
                                {
                                    DuplicateSpecifiedListingForAutoList(listingId);
                                }
                                catch (Exception ex)
                                {
                                    errorMessage = ex.Message;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Turning off a listing that is not auto-listed changes nothing and reports no
                    // error.
                    if (!Convert.ToBoolean(drListing["AutoList"]))
                    {
                        //nothing to be done
                        return;
                    }
                    else
                    {
                        // Once an auto-listed copy exists, recorded as AutoListedID above 0,
                        // auto-list can no longer be turned off here.
                        if (drListing["AutoListedID"] != System.DBNull.Value && Convert.ToInt64(drListing["AutoListedID"]) > 0)
                        {
                            errorMessage = "Auto List cannot be turned OFF because a listing has already been created";
                        }
                        else
                        {
                            // turnon is false on this path, so this clears the flag;
                            // DateAutoListTurnedOn is left as it was.
                            drListing["AutoList"] = turnon;
                            BaseViewModel.DbManager.SaveChanges(dtListing, TableNamesEnum.Listing.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when a HEAD request gets a response without a WebException.
        /// HttpWebRequest raises WebException for error status codes such as 404 and for connection
        /// failures, so those return false. A malformed URL throws from WebRequest.Create, which is
        /// outside the try, so that exception reaches the caller.
        /// </summary>
        internal static bool DoesURLExist(string url)
        {
            bool doesURLExist = false;
            //Creating the HttpWebRequest
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);

            //Setting the Request method HEAD, you can also use GET too.
            request.Method = "HEAD";

            System.Net.HttpWebResponse response =null;
            try
            {
                //Getting the Web Response.
                response = (System.Net.HttpWebResponse)request.GetResponse();
                //URL exists
                doesURLExist = true;
            }
            catch (System.Net.WebException)
            {
                //Any web exception returns false.
            }
            finally
            {
                //Closing the response.
                if (response != null)
                { response.Close(); }                
            }
            // The response is closed in the finally block, so a successful check does not hold its
            // connection open.
            return doesURLExist;
        }

        /// <summary>
        /// Get all new seller accounts. whether the user specifies new or old account, we always retrieve all
        /// </summary>
        /// <returns></returns>
        internal static List<string> GetAllSellerAccountsOldOrNew(string selectedSeller)
        {
            // The result always starts with the selected seller and then gains every account
            // linked to it through UserID and NewUserID pairs.
            List<string> selectedSellersList = new List<string>();
            selectedSellersList.Add(selectedSeller);
            DataTable allSellerAccounts = BaseViewModel.DbManager.GetAllSellerAccounts(true);

            Dictionary<string, string> oldToNewSellerMap = new Dictionary<string, string>();
            Dictionary<string, string> newToOldSellerMap = new Dictionary<string, string>();

            // Only accounts with a NewUserID form a pair. A UserID or NewUserID that appears in
            // two pairs makes the Add calls throw.
            foreach (DataRow drAccount in allSellerAccounts.Rows)
            {
                if (drAccount["NewUserID"] == System.DBNull.Value) { continue; }
                string oldUserID = drAccount["UserID"] as string;
                string newUserID = drAccount["NewUserID"] as string;
                oldToNewSellerMap.Add(oldUserID, newUserID);
                newToOldSellerMap.Add(newUserID, oldUserID);
            }

            // The loop bound is re-read on each pass, so accounts added during the loop are
            // expanded too and chains are followed. For example, selecting A with pairs A→B and
            // B→C gives A, then B, then C. The Contains checks stop repeats, so the loop ends.
            for(int i=0;i<selectedSellersList.Count;i++)
            {
                string seller = selectedSellersList[i];
                if (oldToNewSellerMap.ContainsKey(seller))
                {
                    if (!selectedSellersList.Contains(oldToNewSellerMap[seller]))
                    {
                        selectedSellersList.Add(oldToNewSellerMap[seller]);
                    }
                }
                if (newToOldSellerMap.ContainsKey(seller))
                {
                    if (!selectedSellersList.Contains(newToOldSellerMap[seller]))
                    {
                        selectedSellersList.Add(newToOldSellerMap[seller]);
                    }
                }
            }
            return selectedSellersList;
        }

        /// <summary>
        /// For each recognised id column present, a parallel string column holding that id's
        /// display name is added, so rows can be sorted by name instead of by raw id. A table
        /// should go through this once, since adding an existing column name throws.
        /// </summary>
        internal static void AddAllDummyColumnsToSupportSorting(DataTable dataTable, ViewTypeEnum viewType)
        {
            if (dataTable.Columns.Contains(BLManager.AD_TEMPLATE_ID))
            {
                AddDummySortColumn(dataTable, BLManager.AD_TEMPLATE_ID, CachedDataType.AvailableAdTemplates, "TemplateID", "Title");
            }
            if (dataTable.Columns.Contains(BLManager.LISTING_DURATION))
            {
                AddDummySortColumn(dataTable, BLManager.LISTING_DURATION, CachedDataType.AvailableDurationsDataView, "Days_Duration", "Duration");
            }
            if (dataTable.Columns.Contains(BLManager.EBAY_USERID_STORE_CATEGORY_ID))
            {
                AddDummySortColumn(dataTable, BLManager.EBAY_USERID_STORE_CATEGORY_ID, CachedDataType.AvailableStoreCategories, "ID", "Name");
            }
            if (dataTable.Columns.Contains(BLManager.EBAY_USERID_STORE_CATEGORY2_ID))
            {
                AddDummySortColumn(dataTable, BLManager.EBAY_USERID_STORE_CATEGORY2_ID, CachedDataType.AvailableStoreCategories, "ID", "Name");
            }
            if (dataTable.Columns.Contains(BLManager.SITEID_AND_LISTING_DESIGNER_THEME_ID))
            {
                AddDummySortColumn(dataTable, BLManager.SITEID_AND_LISTING_DESIGNER_THEME_ID, CachedDataType.AvailableThemes, "ID", "Name");
            }
            if (dataTable.Columns.Contains(BLManager.WL_PAYMENT_PROFILE_ID))
            {
                AddDummySortColumn(dataTable, BLManager.WL_PAYMENT_PROFILE_ID, CachedDataType.AvailablePaymentProfiles, "WLProfileID", "ProfileNameEx");
            }
            if (dataTable.Columns.Contains(BLManager.WL_SHIPPING_PROFILE_ID))
            {
                AddDummySortColumn(dataTable, BLManager.WL_SHIPPING_PROFILE_ID, CachedDataType.AvailableShippingProfiles, "WLProfileID", "ProfileNameEx");
            }
            if (dataTable.Columns.Contains(BLManager.WL_RETURN_PROFILE_ID))
            {
                AddDummySortColumn(dataTable, BLManager.WL_RETURN_PROFILE_ID, CachedDataType.AvailableReturnPolicyProfiles, "WLProfileID", "ProfileNameEx");
            }
            if (dataTable.Columns.Contains(BLManager.CONSIGNOR_ID))
            {
                AddDummySortColumn(dataTable, BLManager.CONSIGNOR_ID, CachedDataType.AvailableConsignors, "ConsignorID", "ConsignorName");
            }
            if (dataTable.Columns.Contains(BLManager.CONSIGNOR_POLICY_ID))
            {
                AddDummySortColumn(dataTable, BLManager.CONSIGNOR_POLICY_ID, CachedDataType.AvailableConsignorPolicies, "ConsignorPolicyID", "PolicyName");
            }
            if (dataTable.Columns.Contains(BLManager.STORAGE_LOCATION_ID))
            {
                AddDummySortColumn(dataTable, BLManager.STORAGE_LOCATION_ID, CachedDataType.AvailableStorageLocations, "LocationID", "LocationName");
            }
            // Rule names come from a different cached list depending on whether the table backs a
            // listing view.
            if (dataTable.Columns.Contains(BLManager.RULE_ID))
            {
                if (viewType == ViewTypeEnum.ListingView)
                {
                    AddDummySortColumn(dataTable, BLManager.RULE_ID, CachedDataType.AvailableRules, "RuleID", "RuleName");
                }
                else
                {
                    AddDummySortColumn(dataTable, BLManager.RULE_ID, CachedDataType.AvailableAutoListRules, "RuleID", "RuleName");
                }
            }
            if (dataTable.Columns.Contains(BLManager.HIT_COUNTER))
            {
                AddDummySortColumn(dataTable, BLManager.HIT_COUNTER, CachedDataType.AvailableVisitorCounters, "Value", "Name");
            }
        }

        private static void AddDummySortColumn(DataTable dataTable, string columnName, System.Data.DataView usingDataView, string idColumnName, string valueColumnName)
        {
            // The sort column's name is the id column's name followed by
            // STRING_TO_APPEND_FOR_CUSTOM_SORT.
            DataColumn dcSort = new DataColumn(columnName + MainNonUIConstantsType.STRING_TO_APPEND_FOR_CUSTOM_SORT, typeof(string));
            dataTable.Columns.Add(dcSort);
            // Maps each id, as a string, to its display text. On a duplicate id the first entry is
            // kept and the duplicate is written to the console.
            IDictionary<string, string> dicTemplates = new Dictionary<string, string>();
            foreach (DataRowView tem in usingDataView)
            {
                string key = Convert.ToString(tem[idColumnName]);
                if (!dicTemplates.ContainsKey(key))
                {
                    dicTemplates.Add(Convert.ToString(tem[idColumnName]), Convert.ToString(tem[valueColumnName]));
                }
                else
                { System.Console.WriteLine("Columnname: " + columnName + " has duplicate key: " + key); }
            }
            foreach (DataRow dr in dataTable.Rows)
            {
                string value;
                // Ids are compared as strings. Rows whose id has no entry in the lookup keep
                // DBNull in the sort column.
                if (dicTemplates.TryGetValue(Convert.ToString(dr[columnName]), out value))
                {
                    dr[dcSort] = value;
                }
            }
        }

        /// <summary>
        /// Copies each listing's and template's eBay payment, shipping and return profile ids into
        /// the matching WL profile id columns. It joins on site, eBay user and profile id, then
        /// repoints saved view columns to the WL columns. Rows with no matching profile keep their
        /// current WL value. Running it again writes the same values, and the renames find nothing
        /// further to change.
        /// </summary>
        internal static void UpdateWLProfileIDsForListings()
        {
            //First update WLProfileIDs in Listings and ListingTemplates
            string sql = @"UPDATE l SET l.WLPaymentProfileID = esp.WLProfileID 
                    FROM Listing l
                    INNER JOIN eBayPaymentProfiles esp
                    ON esp.SiteID = l.Site AND esp.eBayUserID = l.eBayUserID AND l.PaymentProfileID = esp.ProfileID";
            BaseViewModel.DbManager.ExecuteSQL(sql);

            // This second pass lets eBayMotors listings take their profile from the same user's
            // US-site profile, since the first pass matches only an identical site.
            sql = @"UPDATE l SET l.WLPaymentProfileID = esp.WLProfileID 
                    FROM Listing l
                    INNER JOIN eBayPaymentProfiles esp
                    ON esp.eBayUserID = l.eBayUserID AND l.PaymentProfileID = esp.ProfileID
                    WHERE l.Site = 'eBayMotors' AND esp.SiteID = 'US' AND esp.eBayUserID = l.eBayUserID AND l.PaymentProfileID = esp.ProfileID";
            BaseViewModel.DbManager.ExecuteSQL(sql);

            sql = @"UPDATE l SET l.WLShippingProfileID = esp.WLProfileID 
                    FROM Listing l
                    INNER JOIN eBayShippingProfiles esp
                    ON esp.SiteID = l.Site AND esp.eBayUserID = l.eBayUserID AND l.ShippingProfileID = esp.ProfileID";
            BaseViewModel.DbManager.ExecuteSQL(sql);

            sql = @"UPDATE l SET l.WLShippingProfileID = esp.WLProfileID 
                    FROM Listing l
                    INNER JOIN eBayShippingProfiles esp
                    ON esp.eBayUserID = l.eBayUserID AND l.ShippingProfileID = esp.ProfileID
                    WHERE l.Site = 'eBayMotors' AND esp.SiteID = 'US' AND esp.eBayUserID = l.eBayUserID AND l.ShippingProfileID = esp.ProfileID";
            BaseViewModel.DbManager.ExecuteSQL(sql);

            sql = @"UPDATE l SET l.WLReturnProfileID = esp.WLProfileID 
                    FROM Listing l
                    INNER JOIN eBayReturnPolicyProfiles esp
                    ON esp.SiteID = l.Site AND esp.eBayUserID = l.eBayUserID AND l.ReturnProfileID = esp.ProfileID";
            BaseViewModel.DbManager.ExecuteSQL(sql);

            sql = @"UPDATE l SET l.WLReturnProfileID = esp.WLProfileID 
                    FROM Listing l
                    INNER JOIN eBayReturnPolicyProfiles esp
                    ON esp.eBayUserID = l.eBayUserID AND l.ReturnProfileID = esp.ProfileID
                    WHERE l.Site = 'eBayMotors' AND esp.SiteID = 'US' AND esp.eBayUserID = l.eBayUserID AND l.ReturnProfileID = esp.ProfileID";
            BaseViewModel.DbManager.ExecuteSQL(sql);
            
            // For ListingTemplates, only shipping profiles get a US-site pass for eBayMotors
            // templates. That pass is limited to profiles whose CategoryGroupNamesAsCSV is exactly
            // 'MOTORS_VEHICLE'.
            sql = @"UPDATE l SET l.WLPaymentProfileID = esp.WLProfileID 
                    FROM ListingTemplates l
                    INNER JOIN eBayPaymentProfiles esp
                    ON esp.SiteID = l.Site AND esp.eBayUserID = l.eBayUserID AND l.PaymentProfileID = esp.ProfileID";
            BaseViewModel.DbManager.ExecuteSQL(sql);

            sql = @"UPDATE l SET l.WLShippingProfileID = esp.WLProfileID 
                    FROM ListingTemplates l
                    INNER JOIN eBayShippingProfiles esp
                    ON esp.SiteID = l.Site AND esp.eBayUserID = l.eBayUserID AND l.ShippingProfileID = esp.ProfileID";
            BaseViewModel.DbManager.ExecuteSQL(sql);

            sql = @"UPDATE l SET l.WLShippingProfileID = esp.WLProfileID 
                    FROM ListingTemplates l
                    INNER JOIN eBayShippingProfiles esp
                    ON esp.eBayUserID = l.eBayUserID AND l.ShippingProfileID = esp.ProfileID
                    WHERE l.Site = 'eBayMotors' AND esp.SiteID = 'US' AND esp.eBayUserID = l.eBayUserID AND l.ShippingProfileID = esp.ProfileID AND esp.CategoryGroupNamesAsCSV = 'MOTORS_VEHICLE'";
            BaseViewModel.DbManager.ExecuteSQL(sql);

            sql = @"UPDATE l SET l.WLReturnProfileID = esp.WLProfileID 
                    FROM ListingTemplates l
                    INNER JOIN eBayReturnPolicyProfiles esp
                    ON esp.SiteID = l.Site AND esp.eBayUserID = l.eBayUserID AND l.ReturnProfileID = esp.ProfileID";
            BaseViewModel.DbManager.ExecuteSQL(sql);

            //Need to rename ProfileID columns in views to WLProfileID
            sql = @"UPDATE ViewColumns SET ColumnName = 'WLPaymentProfileID' WHERE ColumnName = 'PaymentProfileID' AND TableName IN ('Listing', 'ListingTemplates')";
            // Saved views that showed the old profile id columns on Listing or ListingTemplates
            // are switched to the WL columns.
            BaseViewModel.DbManager.ExecuteSQL(sql);

            sql = @"UPDATE ViewColumns SET ColumnName = 'WLShippingProfileID' WHERE ColumnName = 'ShippingProfileID' AND TableName IN ('Listing', 'ListingTemplates')";
            BaseViewModel.DbManager.ExecuteSQL(sql);

            sql = @"UPDATE ViewColumns SET ColumnName = 'WLReturnProfileID' WHERE ColumnName = 'ReturnProfileID' AND TableName IN ('Listing', 'ListingTemplates')";
            BaseViewModel.DbManager.ExecuteSQL(sql);

        }

        /// <summary>
        /// A profile fits a listing when their site names match exactly, or when a US profile is
        /// used for an eBayMotors listing. This is the same pairing the Motors passes in
        /// UpdateWLProfileIDsForListings apply, so a US profile with an eBayMotors listing returns
        /// true and the reverse returns false.
        /// </summary>
        internal static bool CheckSiteOfProfileWithListing(SiteCodeType listingSite, string profileSite)
        {
            if (profileSite == listingSite.ToString())
            { return true; }
            else if (profileSite == SiteCodeType.US.ToString() && listingSite == SiteCodeType.eBayMotors)
            { return true; }
            else
            { return false; }
        }
    }
}
