/*
 * Saves the state of the listing editor (a CreateListingViewModel) to the local database and
 * submits it to eBay. Saving checks the editor's mode, finds or writes a product row, writes the
 * Listing or ListingTemplates row, then rewrites each child table against that row's ID. Most
 * child savers follow one pattern: load the stored rows, add a temporary flag column, reuse or add
 * one row per editor entry and clear its flag, call RemoveDeletedColumnFromTable, then
 * SaveChanges. Submitting builds an ItemType from the editor sections, picks Add, Relist or
 * Revise, calls the API and updates local rows from the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;

using Main.Helper;
using Main.DatabaseManager;
using Main.DataObject;
using MeasurementSystemCodeType = eBayAPIManager.ebaySvc.MeasurementSystemCodeType;

namespace Main.ViewModel
{
    /// <summary>
    /// View model whose instance methods save an editor's listing or template and whose static
    /// methods build and submit eBay items. All database access goes through the static
    /// BaseViewModel.DbManager, and the class declares no fields of its own. The instance itself is
    /// passed as owner to FindMatchingProduct.
    /// </summary>
    public class ListingManager : BaseViewModel
    {
        public ListingManager(BaseViewModel owner) : base(owner)
        {
        }

        /// <summary>
        /// Saves the editor as a listing or a template and returns the stored row's ID. It returns
        /// 0 when the title is blank or the main row's SaveChanges fails. Invalid combinations of
        /// mode and ID throw before anything is written. The product is written first because the
        /// listing row stores ProductID, and the child tables come after the main row because they
        /// key on its ID. mustCreateNewProduct skips the product match. The product is then written
        /// either as a new row or, in the Revise modes, over the editor's own product when no other
        /// row shares it.
        /// </summary>
        internal long SaveListingOrTemplateInDb(CreateListingViewModel clvm, bool mustCreateNewProduct)
        {
            if (clvm == null)
            {
                throw new ArgumentNullException("clvm");
            }
            // Cleared first so that a message from an earlier save does not stay on screen. After
            // this point, only the blank-title check and a successful save set a new message.
            clvm.Message = null;

            // Checked before any database work, so a blank or whitespace title returns 0 with
            // nothing written.
            if (string.IsNullOrWhiteSpace(clvm.ProductEditorViewModelObj.ProductTitle))
            {
                clvm.Message = new ErrorMessageType("Title must be entered");
                return 0;
            }

            long productIDToUse = 0;
            long listingIDToUse = 0;
            bool creatingNewListingOrTemplate = false;

            // Each mode decides two things: whether a new row is created (every mode except Revise
            // and ReviseTemplate), and which kind of source it may start from.
            // _initializedUsingIsTemplate tells whether the editor was opened from a template. The
            // messages call a template an inventory item or a preset.
            // _initializedUsingListingOrTemplateID is the ID of that source.
            if (clvm._initializedUsingListingMode == ListingModesEnum.Create)
            {
                // Create may start from a listing or from nothing. When the source is a template,
                // it must have a positive ID. A listing source with ID 0 passes.
                if (clvm._initializedUsingIsTemplate && clvm._initializedUsingListingOrTemplateID <= 0)
                {
                    throw new Exception("Cannot Create a new listing from a inventory item whose ID is zero");
                }
                creatingNewListingOrTemplate = true;
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.Duplicate)
            {
                // Duplicate, Relist and Revise must all start from a stored listing with a
                // positive ID. Starting any of them from a template throws.
                if (clvm._initializedUsingIsTemplate)
                {
                    throw new Exception("Cannot Duplicate a listing when the mode is specified as a preset");
                }
                if (clvm._initializedUsingListingOrTemplateID <= 0)
                {
                    throw new Exception("Cannot Duplicate a listing whose ID is zero");
                }
                creatingNewListingOrTemplate = true;
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.Relist)
            {
                if (clvm._initializedUsingIsTemplate)
                {
                    throw new Exception("Cannot Relist a listing when the mode is specified as a preset");
                }
                if (clvm._initializedUsingListingOrTemplateID <= 0)
                {
                    throw new Exception("Cannot Relist a listing whose ID is zero");
                }
                creatingNewListingOrTemplate = true;
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.Revise)
            {
                if (clvm._initializedUsingIsTemplate)
                {
                    throw new Exception("Cannot Revise a listing when the mode is specified as a preset");
                }
                if (clvm._initializedUsingListingOrTemplateID <= 0)
                {
                    throw new Exception("Cannot Revise a listing whose ID is zero");
                }
                // Revise is the only listing mode that updates the source row instead of adding a
                // new one.
                creatingNewListingOrTemplate = false;
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.CreateTemplate)
            {
                // CreateTemplate mirrors Create. A listing source needs a positive ID, while a
                // template source with ID 0 passes.
                if (!clvm._initializedUsingIsTemplate && clvm._initializedUsingListingOrTemplateID <= 0)
                {
                    throw new Exception("Cannot Create a new inventory item from a listing whose ID is zero");
                }
                creatingNewListingOrTemplate = true;
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.DuplicateTemplate)
            {
                // DuplicateTemplate and ReviseTemplate need a stored template with a positive ID.
                // Starting either from a listing throws.
                if (!clvm._initializedUsingIsTemplate)
                {
                    throw new Exception("Cannot Duplicate a inventory item when the mode is specified as a listing");
                }
                if (clvm._initializedUsingListingOrTemplateID <= 0)
                {
                    throw new Exception("Cannot Duplicate a inventory item whose ID is zero");
                }
                creatingNewListingOrTemplate = true;
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.ReviseTemplate)
            {
                if (!clvm._initializedUsingIsTemplate)
                {
                    throw new Exception("Cannot Revise a inventory item when the mode is specified as a listing");
                }
                if (clvm._initializedUsingListingOrTemplateID <= 0)
                {
                    throw new Exception("Cannot Revise a inventory item whose ID is zero");
                }
                creatingNewListingOrTemplate = false;
            }
            else
            {
                // Any other mode, such as SubmitScheduled, is rejected here. The submit path
                // handles SubmitScheduled on its own in
                // DetermineSubmissionModeForSubmittingToeBay.
                throw new Exception("Invalid mode specified: " + clvm._initializedUsingListingMode.ToString());
            }

            // The saved kind follows the source, except in the two create modes. Example: Create
            // from template 12 saves a listing. CreateTemplate from listing 42 saves a template.
            // Duplicate of listing 42 stays a listing, and DuplicateTemplate of template 12 stays
            // a template.
            bool objToSaveIsTemplate = clvm._initializedUsingIsTemplate;
            if (clvm._initializedUsingListingMode == ListingModesEnum.Create)
            {
                objToSaveIsTemplate = false;
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.CreateTemplate)
            {
                objToSaveIsTemplate = true;
            }


            productIDToUse = 0;
            // When a fresh product is demanded, the match is skipped and productIDToUse stays 0.
            if (mustCreateNewProduct == false)
            {
                // dont trust the ID that is passed in. where could the ID be 'wrongly' passed from: but I see a number of situations
                // 1: drag match icon from imported into pending: the ID of the imported listing is retained.
                // 2: You click duplicate. the ID is the same as the ID of the 'duplicated' item
                // 3: You click Create New Listing, the ID is the Id of the inventory item from which you create it.
                // so dont trust the Id that is passed in, but do consider the incoming ID to be a hint in the search to find a match,
                // if this hint turns out to be correct, use it.
                FindMatchingProduct fp = new FindMatchingProduct(this);
                // A positive result means an existing product already fits. SaveProductInDb is
                // then skipped entirely, so the product fields from the editor are not written to
                // that product here. Only the listing row's ProductID points at it.
                productIDToUse = fp.Find(clvm);
            }

            // No match was found. The product is written, reusing the editor's product ID only in
            // the Revise case below. Otherwise SaveProductInDb inserts a new product under ID 0.
            if (productIDToUse <= 0)
            {
                // When revising, the editor's own product may be overwritten in place, but only if
                // no other listing or template points at it. Example: product 7 is used only by
                // listing 42. Revising 42 counts 0 other listings and 0 templates, so 7 is reused.
                // If any template also uses 7, a new product is inserted instead, and listing 42
                // ends up pointing at the new one.
                if (clvm.ProductEditorViewModelObj.ProductID > 0
                 && (clvm._initializedUsingListingMode == ListingModesEnum.Revise || clvm._initializedUsingListingMode == ListingModesEnum.ReviseTemplate)
                    )
                {
                    bool isInUseByAnyOtherListingOrListingTemplate = IsInUseByAnyOtherListingOrListingTemplate(clvm, objToSaveIsTemplate);
                    if (isInUseByAnyOtherListingOrListingTemplate == false)
                    {
                        productIDToUse = clvm.ProductEditorViewModelObj.ProductID;
                    }
                }

                // Returns the ID actually stored. For a new product, this is the key generated on
                // insert.
                productIDToUse = SaveProductInDb(clvm, productIDToUse);
            }

            // Writes the main row and all child rows. If the main row's save fails, this returns 0
            // and no child table is touched.
            listingIDToUse = SaveListingOrTemplateInDb(clvm, productIDToUse, creatingNewListingOrTemplate, objToSaveIsTemplate);

            // Only a positive ID counts as success. On 0, the message cleared at the top stays
            // null.
            if (listingIDToUse > 0)
            {
                clvm.Message = new InfoMessageType("Saved successfully");
            }
            return listingIDToUse;

        }

        /// <summary>
        /// Loads the row to update, or a result for ID 0 when creating. It fills the row from the
        /// editor, saves it, and then saves each child table under the resulting ID. The table is
        /// chosen from the mode first and from objToSaveIsTemplate second. So Create always targets
        /// Listing, and CreateTemplate always targets ListingTemplates. Returns 0 when the main
        /// save fails, before any child table is written.
        /// </summary>
        private long SaveListingOrTemplateInDb(CreateListingViewModel clvm, long productIDToUse, bool creatingNewListingOrTemplate, bool objToSaveIsTemplate)
        {
            long listingIDToUse=0;
            long idToUse=0;

            // Only updates use the source ID. Every creating mode loads with ID 0, so the source's
            // own row is not the one loaded and filled below.
            if (!creatingNewListingOrTemplate)
            {
                idToUse = clvm._initializedUsingListingOrTemplateID.Value;
                listingIDToUse = idToUse;
            }

            DataTable dtListingOrTemplate = null;
            if (clvm._initializedUsingListingMode == ListingModesEnum.Create)
            {
                dtListingOrTemplate = BaseViewModel.DbManager.GetListingByListingID(idToUse, null, false);
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.CreateTemplate)
            {
                dtListingOrTemplate = BaseViewModel.DbManager.GetListingTemplateByListingTemplateID(idToUse, null, false);
            }
            else
            {
                if (objToSaveIsTemplate == false)
                {
                    dtListingOrTemplate = BaseViewModel.DbManager.GetListingByListingID(idToUse, null, false);
                }
                else
                {
                    dtListingOrTemplate = BaseViewModel.DbManager.GetListingTemplateByListingTemplateID(idToUse, null, false);
                }
            }

            DataRow drListingOrTemplate = null;
            bool isNew = false;
            // A returned row means an update. Otherwise a new row is appended, and isNew makes
            // UpdateListingOrTemplateData fill the default columns that an update leaves alone.
            // The loaded table must be non-null even when it is empty, since NewRow is called on
            // it.
            if (dtListingOrTemplate != null && dtListingOrTemplate.Rows.Count > 0)
            {
                drListingOrTemplate = dtListingOrTemplate.Rows[0];
            }
            else
            {
                isNew = true;
                drListingOrTemplate = dtListingOrTemplate.NewRow();
                dtListingOrTemplate.Rows.Add(drListingOrTemplate);
            }
            UpdateListingOrTemplateData(clvm, drListingOrTemplate, productIDToUse, isNew, objToSaveIsTemplate);

            // Passing the key column name on insert lets the code read the new ListingID from the
            // row right after the call. So SaveChanges must write the generated key back into the
            // row. A failed save returns 0 and skips every child table.
            if (clvm._initializedUsingListingMode == ListingModesEnum.Create)
            {
                bool savedSuccess=BaseViewModel.DbManager.SaveChanges(dtListingOrTemplate, TableNamesEnum.Listing.ToString(),  null, null, "ListingID");
                if (savedSuccess == false)
                {
                    return 0;
                }
                listingIDToUse = Convert.ToInt64(drListingOrTemplate["ListingID"]);
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.CreateTemplate)
            {
                bool savedSuccess = BaseViewModel.DbManager.SaveChanges(dtListingOrTemplate, TableNamesEnum.ListingTemplates.ToString(),  null, null, "ListingTemplateID");
                if (savedSuccess == false)
                {
                    return 0;
                }
                listingIDToUse = Convert.ToInt64(drListingOrTemplate["ListingTemplateID"]);
            }
            else
            {
                // In the other creating modes, the row is inserted into the table chosen by
                // objToSaveIsTemplate, and its generated key is read back just as in the two
                // create modes.
                if (creatingNewListingOrTemplate == true)
                {
                    if (objToSaveIsTemplate == false)
                    {
                        if (BaseViewModel.DbManager.SaveChanges(dtListingOrTemplate, TableNamesEnum.Listing.ToString(),  null, null, "ListingID") == false) return 0;
                        listingIDToUse = Convert.ToInt64(drListingOrTemplate["ListingID"]);
                    }
                    else
                    {
                        if (BaseViewModel.DbManager.SaveChanges(dtListingOrTemplate, TableNamesEnum.ListingTemplates.ToString(), null, null, "ListingTemplateID") == false) return 0;
                        listingIDToUse = Convert.ToInt64(drListingOrTemplate["ListingTemplateID"]);
                    }
                }
                else
                {
                    // Updates pass an empty key column name. listingIDToUse keeps the source ID
                    // set at the top.
                    if (objToSaveIsTemplate == false)
                    {
                        if (BaseViewModel.DbManager.SaveChanges(dtListingOrTemplate, TableNamesEnum.Listing.ToString(), null,null, "") == false) return 0;
                    }
                    else
                    {
                        if (BaseViewModel.DbManager.SaveChanges(dtListingOrTemplate, TableNamesEnum.ListingTemplates.ToString(),  null, null, "") == false) return 0;
                    }
                }
            }

            // The child savers run only after the main row has its ID, since every child row is
            // keyed by it. Each saver picks listing or template tables by the same mode-then-kind
            // rule. The folder link is written before the other children, and the automation rule
            // last.
            AddToFolder(clvm, listingIDToUse, objToSaveIsTemplate);

            SaveShippingCostOverrideInDb(clvm, listingIDToUse, objToSaveIsTemplate);
            SaveCompatibilitiesInDb(clvm, listingIDToUse, objToSaveIsTemplate);
            SaveItemSpecificsInDb(clvm, listingIDToUse, objToSaveIsTemplate);
            SaveVariationsInDb(clvm, listingIDToUse, objToSaveIsTemplate);
            SaveAutomationRule(clvm, listingIDToUse, objToSaveIsTemplate);
            return listingIDToUse;

        }

        /// <summary>
        /// Links the saved row to the folder chosen in the editor, as content type LI for a listing
        /// and LT for a template. Nothing happens when the folder picker is hidden.
        /// </summary>
        private void AddToFolder(CreateListingViewModel clvm, long listingIDToUse, bool objToSaveIsTemplate)
        {
            if (clvm.ProductEditorViewModelObj.IsSelectionOfUserManagedFolderVisible == false)
                return;

            // When the picker is visible but nothing is selected, folder 0 is used.
            long selectedFolderID = 0;
            if (clvm.ProductEditorViewModelObj.SelectedUserManagedFolder != null)
            {
                selectedFolderID = Convert.ToInt64(clvm.ProductEditorViewModelObj.SelectedUserManagedFolder["FolderID"]);
            }
            List<string> lstIDs = new List<string>();

            lstIDs.Add(listingIDToUse.ToString());
            // Create always links the row as a listing, and CreateTemplate as a template, whatever
            // kind the source was.
            if (clvm._initializedUsingListingMode == ListingModesEnum.Create)
            {
                BaseViewModel.DbManager.AddItemsToFolder(selectedFolderID, lstIDs, DataObject.ContentTypeEnum.LI);
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.CreateTemplate)
            {
                BaseViewModel.DbManager.AddItemsToFolder(selectedFolderID, lstIDs, DataObject.ContentTypeEnum.LT);
            }
            else
            {
                if (objToSaveIsTemplate == false)
                {
                    BaseViewModel.DbManager.AddItemsToFolder(selectedFolderID, lstIDs, DataObject.ContentTypeEnum.LI);
                }
                else
                {
                    BaseViewModel.DbManager.AddItemsToFolder(selectedFolderID, lstIDs, DataObject.ContentTypeEnum.LT);
                }
            }




        }

        /// <summary>
        /// Brings the stored compatibility rows for the ID in line with the editor's
        /// CompatibilitiesInUse table, matching on CompatibilityID. Each editor row becomes one
        /// stored row. Its CompatibilityNamesAndValues holds the non-blank columns as name=value
        /// pairs, and its notes go to CompatibilityNotes.
        /// </summary>
        private void SaveCompatibilitiesInDb(CreateListingViewModel clvm, long idToUse, bool objToSaveIsTemplate)
        {

            DataTable dtCompatibilities = null;
            if (clvm._initializedUsingListingMode == ListingModesEnum.Create)
            {
                dtCompatibilities = BaseViewModel.DbManager.GetListingCompatibilitiesByListingID(idToUse);
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.CreateTemplate)
            {
                dtCompatibilities = BaseViewModel.DbManager.GetListingTemplateCompatibilitiesByListingTemplateID(idToUse);
            }
            else
            {
                if (objToSaveIsTemplate == false)
                {
                    dtCompatibilities = BaseViewModel.DbManager.GetListingCompatibilitiesByListingID(idToUse);
                }
                else
                {
                    dtCompatibilities = BaseViewModel.DbManager.GetListingTemplateCompatibilitiesByListingTemplateID(idToUse);
                }
            }

            // Adds a temporary flag column. Every row reused or added below has the flag set to
            // false before RemoveDeletedColumnFromTable runs. Stored rows that match nothing in
            // the editor keep whatever value AddDeletedColumnToTable gave them.
            DataColumn drFlagForDelete = BaseSQLServerDatabaseManagerType.AddDeletedColumnToTable(dtCompatibilities);


            try
            {
                // Returning here still runs the finally block. So even with no compatibilities
                // section, the flag column is removed and SaveChanges is called on the loaded
                // rows, none of which had its flag cleared.
                if (clvm.ListingCompatibilitiesBaseViewModelObj == null || clvm.ListingCompatibilitiesBaseViewModelObj.CompatibilitiesInUse == null)
                {
                    return;
                }

                DataTable dtCompatibilitiesInView = clvm.ListingCompatibilitiesBaseViewModelObj.CompatibilitiesInUse.Table;

                foreach (DataRow drInView in dtCompatibilitiesInView.Rows)
                {
                    // Each editor row must hold a long in CompatibilityID. A DBNull or another
                    // type gives null from the cast, and .Value then throws, which jumps to the
                    // finally block.
                    long compatID = (drInView[CompatibilityDisplayNamesEnum.CompatibilityID.ToString()] as Nullable<long>).Value;
                    string compatnotes = drInView[ListingCompatibilitiesBaseViewModel.NOTES] as string;
                    StringBuilder sb = new StringBuilder();

                    // Builds the pairs in column order. It skips the ID and notes columns, and any
                    // column that has no property name or a blank value. Example: two columns that
                    // map to property names A and B, with values 1 and 2, give A=1||B=2|| with a
                    // trailing separator.
                    foreach (DataColumn col in dtCompatibilitiesInView.Columns)
                    {
                        if (col.ColumnName.Equals(ListingCompatibilitiesBaseViewModel.NOTES))
                            continue;
                        if (col.ColumnName.Equals(CompatibilityDisplayNamesEnum.CompatibilityID.ToString()))
                            continue;

                        string propName = clvm.ListingCompatibilitiesBaseViewModelObj.GetPropertyNameForDisplayName(col.ColumnName);
                        string val = drInView[col.ColumnName] as string;

                        if (string.IsNullOrWhiteSpace(propName) || string.IsNullOrWhiteSpace(val))
                            continue;

                        sb.Append(propName + "=" + val + "||");
                    }

                    // The filter uses only CompatibilityID, not the owner ID. Select also sees
                    // rows added earlier in this loop, so a compatibility listed twice in the
                    // editor reuses the row added for its first occurrence.
                    string searchSql = string.Format(CompatibilityDisplayNamesEnum.CompatibilityID + " = {0}", compatID);

                    DataRow[] drsMatching = dtCompatibilities.Select(searchSql);
                    DataRow drOfMatching = null;
                    if (drsMatching != null && drsMatching.Length > 0)
                    {
                        drOfMatching = drsMatching[0];

                    }
                    else
                    {
                        // A new row gets the owner ID in ListingID or ListingTemplateID, depending
                        // on the saved kind.
                        drOfMatching = dtCompatibilities.NewRow();
                        if (objToSaveIsTemplate == false)
                        {
                            drOfMatching["ListingID"] = idToUse;
                        }
                        else
                        {
                            drOfMatching["ListingTemplateID"] = idToUse;
                        }
                        dtCompatibilities.Rows.Add(drOfMatching);
                    }
                    // Overwritten on every save, so a reused row always takes the editor's current
                    // pairs.
                    drOfMatching["CompatibilityNamesAndValues"] = sb.ToString();

                    // Blank notes are stored as DBNull rather than as an empty string.
                    if (string.IsNullOrWhiteSpace(compatnotes))
                    {
                        drOfMatching["CompatibilityNotes"] = DBNull.Value;
                    }
                    else
                    {
                        drOfMatching["CompatibilityNotes"] = compatnotes;
                    }

                    drOfMatching[drFlagForDelete] = false;
                }
            }
            finally
            {
                // Runs on success, early return or exception. The flag column is removed and the
                // rows are saved to the compatibility table chosen by mode and kind. An exception
                // thrown here replaces any exception from the try block.
                Main.DatabaseManager.BaseSQLServerDatabaseManagerType.RemoveDeletedColumnFromTable(dtCompatibilities, drFlagForDelete);

                if (clvm._initializedUsingListingMode == ListingModesEnum.Create)
                {
                    BaseViewModel.DbManager.SaveChanges(dtCompatibilities, TableNamesEnum.ListingCompatibilities.ToString(), null, null, "");
                }
                else if (clvm._initializedUsingListingMode == ListingModesEnum.CreateTemplate)
                {
                    BaseViewModel.DbManager.SaveChanges(dtCompatibilities, TableNamesEnum.ListingTemplateCompatibilities.ToString(), null, null, "");
                }
                else
                {
                    if (objToSaveIsTemplate == false)
                    {
                        BaseViewModel.DbManager.SaveChanges(dtCompatibilities, TableNamesEnum.ListingCompatibilities.ToString(), null, null, "");
                    }
                    else
                    {
                        BaseViewModel.DbManager.SaveChanges(dtCompatibilities, TableNamesEnum.ListingTemplateCompatibilities.ToString(), null, null, "");
                    }
                }
            }


        }

        /// <summary>
        /// Stores the per-service cost overrides under the key (ID, ShippingServiceType,
        /// ShippingServicePriority). The priority is the 1-based position in each grid. For
        /// example, two domestic rows and one international row give Domestic 1 and 2 and
        /// International 1, the names the overrides are read back under.
        /// </summary>
        private void SaveShippingCostOverrideInDb(CreateListingViewModel clvm, long idToUse, bool objToSaveIsTemplate)
        {

            DataTable dtShippingCostOverride = null;
            // Starts as ListingID and switches to ListingTemplateID whenever a template's
            // overrides are loaded. The search filters and new rows then use the right key column.
            string idColumnName = "ListingID";
            if (clvm._initializedUsingListingMode == ListingModesEnum.Create)
            {
                dtShippingCostOverride = BaseViewModel.DbManager.GetListingShippingCostOverride(idToUse);
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.CreateTemplate)
            {
                idColumnName = "ListingTemplateID";
                dtShippingCostOverride = BaseViewModel.DbManager.GetListingTemplateShippingCostOverride(idToUse);
            }
            else
            {
                if (objToSaveIsTemplate == false)
                {
                    dtShippingCostOverride = BaseViewModel.DbManager.GetListingShippingCostOverride(idToUse);
                }
                else
                {
                    idColumnName = "ListingTemplateID";
                    dtShippingCostOverride = BaseViewModel.DbManager.GetListingTemplateShippingCostOverride(idToUse);
                }
            }
            // Same flag column pattern as the compatibilities: rows matched or added below get
            // false.
            DataColumn drFlagForDelete = BaseSQLServerDatabaseManagerType.AddDeletedColumnToTable(dtShippingCostOverride);
            try
            {
                // Returning here still runs the finally block, which saves the loaded rows
                // untouched apart from the flag handling.
                if (clvm.SelectShippingProfileViewModelObj == null || clvm.SelectShippingProfileViewModelObj.ShippingCostOverrideViewModelObj == null)
                {
                    return;
                }

                long priority = 0;
                // Domestic services are numbered first. A null domestic grid adds nothing and
                // leaves the counter at 0.
                if (clvm.SelectShippingProfileViewModelObj.ShippingCostOverrideViewModelObj.DomesticShippingPolicyInfoService != null)
                {
                    foreach (DataRowView drv in clvm.SelectShippingProfileViewModelObj.ShippingCostOverrideViewModelObj.DomesticShippingPolicyInfoService)
                    {
                        priority++;

                        string shippingServiceType = ShippingServiceType.Domestic.ToString();

                        // The filter combines owner ID, service type and priority. The stored row
                        // at the same position in the same grid is therefore reused, whatever
                        // service it held before.
                        string searchSql = string.Format(idColumnName + " = {0} AND ShippingServiceType = '{1}' AND ShippingServicePriority = {2}", idToUse, shippingServiceType, priority);

                        DataRow[] drsMatching = dtShippingCostOverride.Select(searchSql);
                        DataRow drOfMatching = null;
                        if (drsMatching != null && drsMatching.Length > 0)
                        {
                            drOfMatching = drsMatching[0];

                        }
                        else
                        {
                            // A new row gets the full key. The three cost fields are then filled
                            // the same way for new and reused rows.
                            drOfMatching = dtShippingCostOverride.NewRow();
                            drOfMatching[idColumnName] = idToUse;
                            drOfMatching["ShippingServiceType"] = shippingServiceType;
                            drOfMatching["ShippingServicePriority"] = priority;
                            dtShippingCostOverride.Rows.Add(drOfMatching);
                        }

                        // The cost, additional cost and surcharge are copied from the grid row
                        // exactly as they are, including empty values.
                        drOfMatching["ShippingServiceCost"] = drv["ShippingServiceCost"];
                        drOfMatching["ShippingServiceAdditionalCost"] = drv["ShippingServiceAdditionalCost"];
                        drOfMatching["ShippingSurcharge"] = drv["ShippingSurcharge"];
                        drOfMatching[drFlagForDelete] = false; 
                    }
                }

                // The counter restarts, so international services are numbered from 1 in their own
                // sequence.
                priority = 0;
                if (clvm.SelectShippingProfileViewModelObj.ShippingCostOverrideViewModelObj.IntlShippingPolicyInfoService != null)
                {
                    foreach (DataRowView drv in clvm.SelectShippingProfileViewModelObj.ShippingCostOverrideViewModelObj.IntlShippingPolicyInfoService)
                    {
                        priority++;

                        string shippingServiceType = ShippingServiceType.International.ToString();

                        string searchSql = string.Format(idColumnName + " = {0} AND ShippingServiceType = '{1}' AND ShippingServicePriority = {2}", idToUse, shippingServiceType, priority);

                        DataRow[] drsMatching = dtShippingCostOverride.Select(searchSql);
                        DataRow drOfMatching = null;
                        if (drsMatching != null && drsMatching.Length > 0)
                        {
                            drOfMatching = drsMatching[0];

                        }
                        else
                        {
                            drOfMatching = dtShippingCostOverride.NewRow();
                            drOfMatching[idColumnName] = idToUse;
                            drOfMatching["ShippingServiceType"] = shippingServiceType;
                            drOfMatching["ShippingServicePriority"] = priority;
                            dtShippingCostOverride.Rows.Add(drOfMatching);
                        }

                        drOfMatching["ShippingServiceCost"] = drv["ShippingServiceCost"];
                        drOfMatching["ShippingServiceAdditionalCost"] = drv["ShippingServiceAdditionalCost"];
                        drOfMatching["ShippingSurcharge"] = drv["ShippingSurcharge"];
                        drOfMatching[drFlagForDelete] = false; 
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Always runs, so the overrides table is saved even when the editor has no
                // shipping override section.
                Main.DatabaseManager.BaseSQLServerDatabaseManagerType.RemoveDeletedColumnFromTable(dtShippingCostOverride, drFlagForDelete);


                if (clvm._initializedUsingListingMode == ListingModesEnum.Create)
                {
                    BaseViewModel.DbManager.SaveChanges(dtShippingCostOverride, TableNamesEnum.ListingShippingCostOverride.ToString(), null, null, "");
                }
                else if (clvm._initializedUsingListingMode == ListingModesEnum.CreateTemplate)
                {
                    BaseViewModel.DbManager.SaveChanges(dtShippingCostOverride, TableNamesEnum.ListingTemplateShippingCostOverride.ToString(), null, null, "");
                }
                else
                {
                    if (objToSaveIsTemplate == false)
                    {
                        BaseViewModel.DbManager.SaveChanges(dtShippingCostOverride, TableNamesEnum.ListingShippingCostOverride.ToString(), null, null, "");
                    }
                    else
                    {
                        BaseViewModel.DbManager.SaveChanges(dtShippingCostOverride, TableNamesEnum.ListingTemplateShippingCostOverride.ToString(), null, null, "");
                    }
                }
            }


        }



        /// <summary>
        /// Brings the stored item-specific rows for the ID in line with the editor. Each non-blank
        /// value of each specific becomes one row keyed by owner ID, Name and Value.
        /// IsUsedByVariations is refreshed on every such row.
        /// </summary>
        private void SaveItemSpecificsInDb(CreateListingViewModel clvm, long idToUse, bool objToSaveIsTemplate)
        {

            DataTable dtItemSpecifics = null;
            if (clvm._initializedUsingListingMode == ListingModesEnum.Create)
            {
                dtItemSpecifics = BaseViewModel.DbManager.GetListingItemSpecifics(idToUse, null);
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.CreateTemplate)
            {
                dtItemSpecifics = BaseViewModel.DbManager.GetListingTemplateItemSpecifics(idToUse, null);
            }
            else
            {
                if (objToSaveIsTemplate == false)
                {
                    dtItemSpecifics = BaseViewModel.DbManager.GetListingItemSpecifics(idToUse, null);
                }
                else
                {
                    dtItemSpecifics = BaseViewModel.DbManager.GetListingTemplateItemSpecifics(idToUse, null);
                }
            }

            // Flag column as in the other savers. Only rows matched or added below get false.
            DataColumn drFlagForDelete = BaseSQLServerDatabaseManagerType.AddDeletedColumnToTable(dtItemSpecifics);

            // A null list means nothing is matched, but the column removal and the save below
            // still run. ItemSpecificsViewModelObj itself must not be null.
            if (clvm.ItemSpecificsViewModelObj._availableItemSpecifics != null)
            {
                foreach (ItemSpecificsDOType ispr in clvm.ItemSpecificsViewModelObj._availableItemSpecifics)
                {
                    // A specific whose IsInUseByVariations has no value is skipped, because that
                    // value is written with .Value below.
                    if (ispr.IsInUseByVariations == null)
                        continue;

                    if (ispr.CurrentValues == null || ispr.CurrentValues.Count == 0)
                        continue;

                    foreach (string val in ispr.CurrentValues)
                    {
                        // Blank entries in CurrentValues are skipped, so a specific whose values
                        // are all blank adds no row.
                        if (string.IsNullOrWhiteSpace(val))
                            continue;
                    
                    
                        // Quotes are doubled to fit the DataTable.Select expression syntax.
                        // Example: the value it's becomes it''s inside the filter. A new row
                        // stores the unescaped text.
                        string spn = ispr.Name.Replace("'", @"''");
                        string spv = val.Replace("'", @"''");
                        string searchSql = null;
                        if (objToSaveIsTemplate == false)
                        {
                            searchSql = string.Format("ListingID = {0} AND Name = '{1}' AND Value = '{2}'", idToUse, spn, spv);
                        }
                        else
                        {
                            searchSql = string.Format("ListingTemplateID = {0} AND Name = '{1}' AND Value = '{2}'", idToUse, spn, spv);
                        }

                        // Select also sees rows added earlier in this loop, so a value listed
                        // twice under the same name maps to one row.
                        DataRow[] drsMatching = dtItemSpecifics.Select(searchSql);
                        DataRow drOfMatching = null;
                        if (drsMatching != null && drsMatching.Length > 0)
                        {
                            drOfMatching = drsMatching[0];
                        }
                        else
                        {
                            drOfMatching = dtItemSpecifics.NewRow();
                            if (objToSaveIsTemplate == false)
                            {
                                drOfMatching["ListingID"] = idToUse;
                            }
                            else
                            {
                                drOfMatching["ListingTemplateID"] = idToUse;
                            }
                            drOfMatching["Name"] = ispr.Name;
                            drOfMatching["Value"] = val;
                            // New rows get a null Source. Reused rows keep theirs.
                            drOfMatching["Source"] = DBNull.Value;
                            dtItemSpecifics.Rows.Add(drOfMatching);
                        }
                        // Written on new and reused rows alike.
                        drOfMatching["IsUsedByVariations"] = ispr.IsInUseByVariations.Value;
                        drOfMatching[drFlagForDelete] = false;
                    }
                }
            }

            // No try/finally surrounds this saver. An exception in the loop therefore leaves the
            // flag column on the table and skips the save.
            Main.DatabaseManager.BaseSQLServerDatabaseManagerType.RemoveDeletedColumnFromTable(dtItemSpecifics, drFlagForDelete);


            // The table is chosen by the same mode-then-kind rule as the load above.
            if (clvm._initializedUsingListingMode == ListingModesEnum.Create)
            {
                BaseViewModel.DbManager.SaveChanges(dtItemSpecifics, TableNamesEnum.ListingItemSpecifics.ToString(), null, null, "");
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.CreateTemplate)
            {
                BaseViewModel.DbManager.SaveChanges(dtItemSpecifics, TableNamesEnum.ListingTemplateItemSpecifics.ToString(), null, null, "");
            }
            else
            {
                if (objToSaveIsTemplate == false)
                {
                    BaseViewModel.DbManager.SaveChanges(dtItemSpecifics, TableNamesEnum.ListingItemSpecifics.ToString(), null, null, "");
                }
                else
                {
                    BaseViewModel.DbManager.SaveChanges(dtItemSpecifics, TableNamesEnum.ListingTemplateItemSpecifics.ToString(), null, null, "");
                }
            }

        }
        /// <summary>
        /// Writes the editor's variations for the ID, then their pictures. Unlike the other savers,
        /// it never matches stored rows. Every editor variation is appended as a new row, and none
        /// of the loaded rows has its flag cleared.
        /// </summary>
        private void SaveVariationsInDb(CreateListingViewModel clvm, long idToUse, bool objToSaveIsTemplate)
        {

            DataTable dtVariations = null;
            if (clvm._initializedUsingListingMode == ListingModesEnum.Create)
            {
                dtVariations = BaseViewModel.DbManager.GetListingVariations(idToUse);
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.CreateTemplate)
            {
                dtVariations = BaseViewModel.DbManager.GetListingTemplateVariations(idToUse, null);
            }
            else
            {
                if (objToSaveIsTemplate == false)
                {
                    dtVariations = BaseViewModel.DbManager.GetListingVariations(idToUse);
                }
                else
                {
                    dtVariations = BaseViewModel.DbManager.GetListingTemplateVariations(idToUse, null);
                }
            }

            DataColumn drFlagForDelete = BaseSQLServerDatabaseManagerType.AddDeletedColumnToTable(dtVariations);

            // A null AvailableVariations adds nothing, but the column removal, the save and the
            // picture save still run. VariationsViewModelObj itself must not be null.
            if (clvm.VariationsViewModelObj.AvailableVariations != null)
            {
                foreach (DataRowView drvAv in clvm.VariationsViewModelObj.AvailableVariations)
                {

                    // Values are read with as-casts. A DBNull, or a value of another type, becomes
                    // null, and that column is left unset on the new row.
                    string vsku = drvAv["SKU"] as string;
                    Nullable<Int32> qty = drvAv["Quantity"] as Nullable<Int32>;
                    Nullable<Decimal> startPrice = drvAv["Price"] as Nullable<Decimal>;

                    Nullable<Decimal> unitcost = drvAv["UnitCost"] as Nullable<Decimal>;
                    Nullable<Int32> unitsavailable = drvAv["UnitsAvailable"] as Nullable<Int32>;

                    string ean = drvAv["EAN"] as string;
                    string isbn = drvAv["ISBN"] as string;
                    string upc = drvAv["UPC"] as string;


                    // An editor row is skipped only when its SKU is blank and neither quantity nor
                    // price is above zero. Example: blank SKU, quantity 0 and price 5 is kept.
                    // Blank SKU, quantity 0 and no price is skipped.
                    if (string.IsNullOrWhiteSpace(vsku))
                    {
                        if ((qty.HasValue && qty.Value > 0) == false)
                        {
                            if ((startPrice.HasValue && startPrice.Value > 0) == false)
                            {
                                continue;
                            }
                        }

                    }
                    // Builds VariationSpecifics from every picture-variation name, with || only
                    // between pairs. Example: names Color and Size with values Red and M give
                    // Color=Red||Size=M. A missing value leaves Color= with nothing after the
                    // equals sign.
                    StringBuilder sb = new StringBuilder();
                    foreach (string vsn in clvm.VariationsViewModelObj.AvailablePictureVariationNames)
                    {
                        string val = drvAv[vsn] as string;

                        if (sb.Length > 0)
                            sb.Append("||");
                        sb.Append(vsn + "=" + val);
                    }

                    // The owner ID goes to ListingID or ListingTemplateID, depending on the saved
                    // kind.
                    DataRow drInDt = dtVariations.NewRow();
                    if (objToSaveIsTemplate == false)
                    {
                        drInDt["ListingID"] = idToUse;
                    }
                    else
                    {
                        drInDt["ListingTemplateID"] = idToUse;
                    }


                    // Optional columns are set only when a value is present. The rest keep the new
                    // row's defaults.
                    if (string.IsNullOrWhiteSpace(vsku) == false)
                    {
                        drInDt["SKU"] = vsku;
                    }
                    // The grid's Price column is stored as StartPrice.
                    if (startPrice.HasValue)
                    {
                        drInDt["StartPrice"] = startPrice.Value;
                    }
                    if (qty.HasValue)
                    {
                        drInDt["Quantity"] = qty.Value;
                    }
                    if (unitcost.HasValue)
                    {
                        drInDt["UnitCost"] = unitcost.Value;
                    }
                    if (unitsavailable.HasValue)
                    {
                        drInDt["UnitsAvailable"] = unitsavailable.Value;
                    }
                    if (string.IsNullOrWhiteSpace(ean) == false)
                    {
                        drInDt["EAN"] = ean;
                    }
                    if (string.IsNullOrWhiteSpace(isbn) == false)
                    {
                        drInDt["ISBN"] = isbn;
                    }
                    if (string.IsNullOrWhiteSpace(upc) == false)
                    {
                        drInDt["UPC"] = upc;
                    }

                    drInDt["VariationSpecifics"] = sb.ToString();

                    // Set to false like the kept rows in the other savers, before the column is
                    // removed.
                    drInDt[drFlagForDelete] = false;

                    dtVariations.Rows.Add(drInDt);
                }
            }

            Main.DatabaseManager.BaseSQLServerDatabaseManagerType.RemoveDeletedColumnFromTable(dtVariations, drFlagForDelete);

            if (clvm._initializedUsingListingMode == ListingModesEnum.Create)
            {
                BaseViewModel.DbManager.SaveChanges(dtVariations, TableNamesEnum.ListingVariations.ToString(), null, null, "");
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.CreateTemplate)
            {
                BaseViewModel.DbManager.SaveChanges(dtVariations, TableNamesEnum.ListingTemplateVariations.ToString(), null, null, "");
            }
            else
            {
                if (objToSaveIsTemplate == false)
                {
                    BaseViewModel.DbManager.SaveChanges(dtVariations, TableNamesEnum.ListingVariations.ToString(), null, null, "");
                }
                else
                {
                    BaseViewModel.DbManager.SaveChanges(dtVariations, TableNamesEnum.ListingTemplateVariations.ToString(), null, null, "");
                }
            }

            // Pictures are saved after the variations, against the same owner ID.
            SaveListingVariationPicturesInDb(clvm, idToUse, objToSaveIsTemplate);
        }

        /// <summary>
        /// Links pictures to the values of the selected picture-variation name. For each value,
        /// each non-deleted picture in that value's picture view model gets a row keyed by owner
        /// ID, VariationSpecificValue and PictureID. An existing matching row is kept by clearing
        /// its flag. New combinations are appended.
        /// </summary>
        private void SaveListingVariationPicturesInDb(CreateListingViewModel clvm, long idToUse, bool objToSaveIsTemplate)
        {
            DataTable dtListingVariationPictures = null;

            if (clvm._initializedUsingListingMode == ListingModesEnum.Create)
            {
                dtListingVariationPictures = BaseViewModel.DbManager.GetAllVariationPicturesForListingID(idToUse);
            }
            else if (clvm._initializedUsingListingMode == ListingModesEnum.CreateTemplate)
            {
                dtListingVariationPictures = BaseViewModel.DbManager.GetAllVariationPicturesForListingTemplateID(idToUse);
            }
            else
            {
                if (objToSaveIsTemplate == false)
                {
                    dtListingVariationPictures = BaseViewModel.DbManager.GetAllVariationPicturesForListingID(idToUse);
                }
                else
                {
                    dtListingVariationPictures = BaseViewModel.DbManager.GetAllVariationPicturesForListingTemplateID(idToUse);
                }
            }

            DataColumn drFlagForDelete = BaseSQLServerDatabaseManagerType.AddDeletedColumnToTable(dtListingVariationPictures);
            try
            {
                // With no picture-variation name selected, the finally block still removes the
                // column and saves the loaded rows, with no flag cleared.
                if (string.IsNullOrWhiteSpace(clvm.VariationsViewModelObj.SelectedPictureVariationName))
                {
                    return;
                }
                // The selected name must match a specific known to the variations view model. An
                // unknown name, or one with no value list, returns the same way.
                ItemSpecificsDOType ispdobj = clvm.VariationsViewModelObj.FindItemSpecificsDataObjectByName(clvm.VariationsViewModelObj.SelectedPictureVariationName);
                if (ispdobj == null || ispdobj.CurrentValues == null)
                {
                    return;
                }

                foreach (string val in ispdobj.CurrentValues)
                {
                    // A value without its own picture view model, or whose picture table is null
                    // or empty, contributes no rows.
                    ProductPicturesViewModel ppvmObj = clvm.VariationsViewModelObj.GetProductPicturesViewModel(val);
                    if (ppvmObj == null)
                    {
                        continue;
                    }
                    DataTable dtpics = ppvmObj.GetPictures();
                    if (dtpics == null || dtpics.Rows.Count == 0)
                    {
                        continue;
                    }
                    foreach (DataRow drpic in dtpics.Rows)
                    {
                        // Rows marked deleted in the picture editor are skipped, since reading a
                        // deleted DataRow's current values throws.
                        if (drpic.RowState == DataRowState.Deleted)
                            continue;

                        long pictureID = Convert.ToInt64(drpic["PictureID"]);
                        // Quotes are doubled for the Select filter, as in the item specifics.
                        string valq = val.Replace("'", @"''");
                        
                        string sql = null;
                        if (objToSaveIsTemplate == false)
                        {
                            sql = string.Format("ListingID = {0} AND VariationSpecificValue = '{1}' AND PictureID = {2}", idToUse, valq, pictureID);
                        }
                        else
                        {
                            
                            sql = string.Format("ListingTemplateID = {0} AND VariationSpecificValue = '{1}' AND PictureID = {2}", idToUse, valq, pictureID);
                        }

                        // A stored link for the same value and picture is kept as it is. Only its
                        // flag is cleared.
                        DataRow[] exstRows = dtListingVariationPictures.Select(sql);
                        if (exstRows != null && exstRows.Length > 0)
                        {
                            exstRows[0][drFlagForDelete] = false;
                            continue;
                        }

                        // New link: the unescaped value is stored, with the owner ID in the column
                        // that matches the saved kind.
                        DataRow drLvp = dtListingVariationPictures.NewRow();
                        if (objToSaveIsTemplate == false)
                        {
                            drLvp["ListingID"] = idToUse;
                        }
                        else
                        {
                            drLvp["ListingTemplateID"] = idToUse;
                        }

                        drLvp["VariationSpecificValue"] = val;
                        drLvp["PictureID"] = pictureID;
                        drLvp[drFlagForDelete] = false;
                        dtListingVariationPictures.Rows.Add(drLvp);
                    }
                }
            }
            finally
            {
                // Runs even after an early return or an exception, saving the link table chosen by
                // mode and kind.
                Main.DatabaseManager.BaseSQLServerDatabaseManagerType.RemoveDeletedColumnFromTable(dtListingVariationPictures, drFlagForDelete);

                if (clvm._initializedUsingListingMode == ListingModesEnum.Create)
                {
                    BaseViewModel.DbManager.SaveChanges(dtListingVariationPictures, TableNamesEnum.ListingVariationPictures.ToString(), null, null, "");
                }
                else if (clvm._initializedUsingListingMode == ListingModesEnum.CreateTemplate)
                {
                    BaseViewModel.DbManager.SaveChanges(dtListingVariationPictures, TableNamesEnum.ListingTemplateVariationPictures.ToString(), null, null, "");
                }
                else
                {
                    if (objToSaveIsTemplate == false)
                    {
                        BaseViewModel.DbManager.SaveChanges(dtListingVariationPictures, TableNamesEnum.ListingVariationPictures.ToString(), null, null, "");
                    }
                    else
                    {
                        BaseViewModel.DbManager.SaveChanges(dtListingVariationPictures, TableNamesEnum.ListingTemplateVariationPictures.ToString(), null, null, "");
                    }
                }
            }
        }

        /// <summary>
        /// Copies the editor's fields into the Listing or ListingTemplates row. The columns fall
        /// into three groups. Some are set from the editor on every save. Some are set only when
        /// isNew: defaults for a fresh row that updates leave alone. Some are written only when
        /// objToSaveIsTemplate is false. Blank strings and missing values become DBNull, except
        /// where noted below.
        /// </summary>
        private void UpdateListingOrTemplateData(CreateListingViewModel clvm, DataRow drListingOrTemplate, long productIDToUse, bool isNew, bool objToSaveIsTemplate)
        {
            string generatedeBayItemID = null;
            // Only listings get an eBayItemID, and only when the row has none yet. An existing ID
            // is kept. CreateItem, SubmitToeBay and DetermineSubmissionModeForSubmittingToeBay
            // later call StartsWith on this column, so a listing row needs a value here.
            if (objToSaveIsTemplate == false)
            {
                if (drListingOrTemplate["eBayItemID"] == DBNull.Value)
                {
                    generatedeBayItemID = BLManager.GenerateUniqueWLEBayID();
                    drListingOrTemplate["eBayItemID"] = generatedeBayItemID;
                }
            }

            // Titles are cut to 80 characters, so a 95-character title keeps its first 80.
            // SaveProductInDb stores the full title on the product.
            string title = clvm.ProductEditorViewModelObj.ProductTitle;
            if (title.Length > 80)
            {
                title = clvm.ProductEditorViewModelObj.ProductTitle.Substring(0, 80);
            }
            drListingOrTemplate["Title"] = title;
            // The site enum is stored by name.
            drListingOrTemplate["Site"] = clvm.SelectSiteAndSellerAccountViewModelObj.SelectedSite.ToString();

            if (string.IsNullOrWhiteSpace(clvm.SelectCategoryViewModelObj.SelectedCategoryID))
            {
                drListingOrTemplate["PrimaryCategoryID"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["PrimaryCategoryID"] = clvm.SelectCategoryViewModelObj.SelectedCategoryID;
            }

            if (string.IsNullOrWhiteSpace(clvm.SelectCategoryViewModelObj.SelectedSecondaryCategoryID))
            {
                drListingOrTemplate["SecondaryCategory_CategoryID"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["SecondaryCategory_CategoryID"] = clvm.SelectCategoryViewModelObj.SelectedSecondaryCategoryID;
            }

            // Any format that is not an auction is stored as FixedPriceItem.
            if (clvm.SelectFormatAndPricingViewModelObj.IsAuction)
            {
                drListingOrTemplate["ListingType"] = ListingTypeCodeType.Auction.ToString();
            }
            else
            {
                drListingOrTemplate["ListingType"] = ListingTypeCodeType.FixedPriceItem.ToString();
            }

            // Durations other than GTC get a Days_ prefix: 7 becomes Days_7, and GTC stays GTC.
            if (string.IsNullOrWhiteSpace(clvm.SelectFormatAndPricingViewModelObj.Duration))
            {
                drListingOrTemplate["ListingDuration"] = DBNull.Value;
            }
            else
            {
                string duration = clvm.SelectFormatAndPricingViewModelObj.Duration;
                if (duration.Equals("GTC") == false)
                {
                    duration = "Days_" + duration;
                }
                drListingOrTemplate["ListingDuration"] = duration;
            }

            // A quantity of zero or less clears Quantity and leaves QuantityAvailable as it was.
            // Otherwise, a revised listing changes only QuantityAvailable, other listing saves set
            // both columns, and templates set only Quantity. Example: revising with quantity 5
            // sets QuantityAvailable to 5 and keeps the stored Quantity.
            if ((clvm.SelectFormatAndPricingViewModelObj.Quantity > 0) == false)
            {
                drListingOrTemplate["Quantity"] = DBNull.Value;
            }
            else
            {
                if (objToSaveIsTemplate == false)
                {
                    if (clvm._initializedUsingListingMode == ListingModesEnum.Revise)
                    {
                        drListingOrTemplate["QuantityAvailable"] = clvm.SelectFormatAndPricingViewModelObj.Quantity;
                    }
                    else
                    {
                        drListingOrTemplate["Quantity"] = clvm.SelectFormatAndPricingViewModelObj.Quantity;
                        drListingOrTemplate["QuantityAvailable"] = clvm.SelectFormatAndPricingViewModelObj.Quantity;
                    }
                }
                else
                {
                    drListingOrTemplate["Quantity"] = clvm.SelectFormatAndPricingViewModelObj.Quantity;
                }
            }

            // New listings start with nothing sold. Updates keep the stored count.
            if (isNew && objToSaveIsTemplate == false)
            {
                drListingOrTemplate["QuantitySold"] = 0;
            }

            // Country comes from the chosen storage location's row. With no location chosen, it is
            // cleared.
            if (clvm.SelectFormatAndPricingViewModelObj.SelectStorageLocationViewModelObj.SelectedStorageLocation == null)
            {
                drListingOrTemplate["Country"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["Country"] = clvm.SelectFormatAndPricingViewModelObj.SelectStorageLocationViewModelObj.SelectedStorageLocation["Country"];
            }

            if (string.IsNullOrWhiteSpace(clvm.SelectFormatAndPricingViewModelObj.SelectedCurrency))
            {
                drListingOrTemplate["Currency"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["Currency"] = clvm.SelectFormatAndPricingViewModelObj.SelectedCurrency;
            }

            // StartPrice comes from the fixed price for fixed-price formats and from the auction
            // start price otherwise. The other price is not stored in this column.
            if (clvm.SelectFormatAndPricingViewModelObj.IsFixedPrice)
            {
                if (clvm.SelectFormatAndPricingViewModelObj.FixedPrice.HasValue == false)
                {
                    drListingOrTemplate["StartPrice"] = DBNull.Value;
                }
                else
                {
                    drListingOrTemplate["StartPrice"] = clvm.SelectFormatAndPricingViewModelObj.FixedPrice.Value;
                }
            }
            else
            {
                if (clvm.SelectFormatAndPricingViewModelObj.StartPrice.HasValue == false)
                {
                    drListingOrTemplate["StartPrice"] = DBNull.Value;
                }
                else
                {
                    drListingOrTemplate["StartPrice"] = clvm.SelectFormatAndPricingViewModelObj.StartPrice.Value;
                }
            }

            // BINPrice and ReservePrice are written for every format. A missing value clears the
            // column.
            if (clvm.SelectFormatAndPricingViewModelObj.BINPrice.HasValue == false)
            {
                drListingOrTemplate["BuyItNowPrice"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["BuyItNowPrice"] = clvm.SelectFormatAndPricingViewModelObj.BINPrice.Value;
            }

            if (clvm.SelectFormatAndPricingViewModelObj.ReservePrice.HasValue == false)
            {
                drListingOrTemplate["ReservePrice"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["ReservePrice"] = clvm.SelectFormatAndPricingViewModelObj.ReservePrice.Value;
            }

            // The auto-accept and auto-decline prices are written only when best offer is selected
            // and that option is on. Otherwise the stored values are left untouched, not cleared.
            if (clvm.SelectFormatAndPricingViewModelObj.IsBestOfferSelected && clvm.SelectFormatAndPricingViewModelObj.IsBestOfferAutoAcceptEnabled)
            {
                if (clvm.SelectFormatAndPricingViewModelObj.BestOfferAutoAcceptAmount.HasValue == false)
                {
                    drListingOrTemplate["BestOfferAutoAcceptPrice"] = DBNull.Value;
                }
                else
                {
                    drListingOrTemplate["BestOfferAutoAcceptPrice"] = clvm.SelectFormatAndPricingViewModelObj.BestOfferAutoAcceptAmount.Value;
                }
            }

            if (clvm.SelectFormatAndPricingViewModelObj.IsBestOfferSelected && clvm.SelectFormatAndPricingViewModelObj.IsBestOfferAutoDeclineEnabled)
            {
                if (clvm.SelectFormatAndPricingViewModelObj.BestOfferAutoDeclineAmount.HasValue == false)
                {
                    drListingOrTemplate["MinimumBestOfferPrice"] = DBNull.Value;
                }
                else
                {
                    drListingOrTemplate["MinimumBestOfferPrice"] = clvm.SelectFormatAndPricingViewModelObj.BestOfferAutoDeclineAmount.Value;
                }
            }

            // Scheduling is stored only for listings. With scheduling on, ScheduleTime gets the
            // chosen time, and StartTime does too when eBay scheduling is chosen. With scheduling
            // off, ScheduleTime is cleared and StartTime is left as it was.
            if (objToSaveIsTemplate == false)
            {
                if (clvm.CreateListingForSchedulingViewModelObj.UseNoScheduling)
                {
                    drListingOrTemplate["ScheduleTime"] = DBNull.Value;
                }
                else
                {
                    drListingOrTemplate["ScheduleTime"] = clvm.CreateListingForSchedulingViewModelObj.ScheduledDateTime;
                    if (clvm.CreateListingForSchedulingViewModelObj.UseeBayScheduling)
                    {
                        drListingOrTemplate["StartTime"] = clvm.CreateListingForSchedulingViewModelObj.ScheduledDateTime;
                    }
                }
            }

            // Defaults for a fresh listing row. Later saves keep the stored values.
            if (isNew && objToSaveIsTemplate == false)
            {
                drListingOrTemplate["AdminEnded"] = false;
                drListingOrTemplate["ApplyShippingDiscount"] = false;
                drListingOrTemplate["AutoPay"] = false;
            }

            // Best offer is stored as enabled only when it is both allowed and selected. In every
            // other case it is stored as false.
            if (clvm.SelectFormatAndPricingViewModelObj.IsBestOfferEnabled && clvm.SelectFormatAndPricingViewModelObj.IsBestOfferSelected)
            {
                drListingOrTemplate["BestOfferEnabled"] = true;
            }
            else
            {
                drListingOrTemplate["BestOfferEnabled"] = false;
            }

            if (isNew && objToSaveIsTemplate == false)
            {
                drListingOrTemplate["BuyerResponsibleForShipping"] = false;
                drListingOrTemplate["CategoryBasedAttributesPrefill"] = false;
                drListingOrTemplate["CategoryMappingAllowed"] = false;
                drListingOrTemplate["DisableBuyerRequirements"] = false;
            }

            if (isNew && objToSaveIsTemplate == false)
            {
                drListingOrTemplate["GetItFast"] = false;
                drListingOrTemplate["IntegratedMerchantCreditCardEnabled"] = false;
                drListingOrTemplate["ListingDesigner_OptimalPictureSize"] = false;
            }

            // PrivateListing, Adult, BindingAuction and CheckoutEnabled follow the editor on every
            // save, for listings and templates alike.
            drListingOrTemplate["PrivateListing"] = clvm.SelectFormatAndPricingViewModelObj.IsPrivate;

            if (isNew && objToSaveIsTemplate == false)
            {
                drListingOrTemplate["ThirdPartyCheckoutIntegration"] = false;
            }

            drListingOrTemplate["Adult"] = clvm.SelectFormatAndPricingViewModelObj.IsAdultListing;
            drListingOrTemplate["BindingAuction"] = clvm.SelectFormatAndPricingViewModelObj.IsBindingAuction;
            drListingOrTemplate["CheckoutEnabled"] = clvm.SelectFormatAndPricingViewModelObj.IsCheckoutEnabled;

            if (isNew && objToSaveIsTemplate == false)
            {
                drListingOrTemplate["HasPublicMessages"] = false;
            }

            if (objToSaveIsTemplate == false)
            {
                // Derived rather than taken from a flag: true only for a reserve above zero. A
                // reserve of 0 gives false.
                drListingOrTemplate["HasReservePrice"] = clvm.SelectFormatAndPricingViewModelObj.ReservePrice.HasValue && clvm.SelectFormatAndPricingViewModelObj.ReservePrice.Value > 0;
            }

            if (isNew && objToSaveIsTemplate == false)
            {
                drListingOrTemplate["HasUnansweredQuestions"] = false;
                drListingOrTemplate["PayPerLeadEnabled"] = false;
                drListingOrTemplate["ReserveMet"] = false;
                drListingOrTemplate["SecondChanceEligible"] = false;
                drListingOrTemplate["DispatchTimeMax"] = DBNull.Value;
            }

            // Location and PostalCode come from the storage location editor and are written only
            // on listings.
            if (objToSaveIsTemplate == false)
            {
                if (string.IsNullOrWhiteSpace(clvm.SelectFormatAndPricingViewModelObj.SelectStorageLocationViewModelObj.Location))
                {
                    drListingOrTemplate["Location"] = DBNull.Value;
                }
                else
                {
                    drListingOrTemplate["Location"] = clvm.SelectFormatAndPricingViewModelObj.SelectStorageLocationViewModelObj.Location;
                }
            }

            if (isNew && objToSaveIsTemplate == false)
            {
                drListingOrTemplate["PaymentMethods"] = DBNull.Value;
                drListingOrTemplate["PayPalEmailAddress"] = DBNull.Value;
            }

            if (objToSaveIsTemplate == false)
            {
                if (string.IsNullOrWhiteSpace(clvm.SelectFormatAndPricingViewModelObj.SelectStorageLocationViewModelObj.PostalCode))
                {
                    drListingOrTemplate["PostalCode"] = DBNull.Value;
                }
                else
                {
                    drListingOrTemplate["PostalCode"] = clvm.SelectFormatAndPricingViewModelObj.SelectStorageLocationViewModelObj.PostalCode;
                }
            }

            if (isNew && objToSaveIsTemplate == false)
            {
                drListingOrTemplate["ShipToLocations"] = DBNull.Value;
            }

            if (isNew && objToSaveIsTemplate == false)
            {
                drListingOrTemplate["ExcludeShipToLocations"] = DBNull.Value;
            }

            // ConditionDisplayName is cleared only on a new row, templates included. ConditionID
            // follows the editor on every save.
            if (isNew)
            {
                drListingOrTemplate["ConditionDisplayName"] = DBNull.Value;
            }

            if (clvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectedConditionValue == null)
            {
                drListingOrTemplate["ConditionID"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["ConditionID"] = clvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectedConditionValue.Value;
            }

            // ApplicationData gets the eBayItemID generated above, but only on a new row. An
            // update that generated an ID leaves ApplicationData unchanged.
            if (isNew && objToSaveIsTemplate == false)
            {
                if (string.IsNullOrWhiteSpace(generatedeBayItemID))
                {
                    drListingOrTemplate["ApplicationData"] = DBNull.Value;
                }
                else
                {
                    drListingOrTemplate["ApplicationData"] = generatedeBayItemID;
                }
                drListingOrTemplate["GiftIcon"] = DBNull.Value;
                drListingOrTemplate["HitCount"] = DBNull.Value;
            }

            // The visitor counter choice is written on every save. A null selection clears it.
            if (clvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectedVisitorCounter == null)
            {
                drListingOrTemplate["HitCounter"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["HitCounter"] = clvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectedVisitorCounter.Value;
            }

            if (isNew && objToSaveIsTemplate == false)
            {
                drListingOrTemplate["ItemPolicyViolation_PolicyID"] = DBNull.Value;
                drListingOrTemplate["ItemPolicyViolation_PolicyText"] = DBNull.Value;
            }

            if (isNew)
            {
                drListingOrTemplate["ListingDesigner_LayoutID"] = DBNull.Value;
            }

            // The theme column stores the ID field of the selected design row.
            if (clvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectedDesign == null)
            {
                drListingOrTemplate["ListingDesigner_ThemeID"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["ListingDesigner_ThemeID"] = clvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectedDesign["ID"];
            }

            // GalleryType is written in both branches. The new-row branch also clears PhotoDisplay
            // and PictureSource, and on listings three more columns.
            if (isNew)
            {
                if (objToSaveIsTemplate == false)
                {
                    drListingOrTemplate["ListingEnhancement"] = DBNull.Value;
                    drListingOrTemplate["ListingSubtype2"] = DBNull.Value;
                    drListingOrTemplate["GalleryDuration"] = DBNull.Value;
                }
                if (clvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectedGalleryType == null)
                {
                    drListingOrTemplate["GalleryType"] = DBNull.Value;
                }
                else
                {
                    drListingOrTemplate["GalleryType"] = clvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectedGalleryType.Value;
                }
                drListingOrTemplate["PhotoDisplay"] = DBNull.Value;
                drListingOrTemplate["PictureSource"] = DBNull.Value;
            }
            else
            {
                if (clvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectedGalleryType == null)
                {
                    drListingOrTemplate["GalleryType"] = DBNull.Value;
                }
                else
                {
                    drListingOrTemplate["GalleryType"] = clvm.SelectCategorySpecificListingPropertiesViewModelObj.SelectedGalleryType.Value;
                }
            }

            // Each store category column stores the CategoryID field of its selected row.
            if (clvm.SelectCategoryViewModelObj.SelectedStoreCategory2 == null)
            {
                drListingOrTemplate["Storefront_StoreCategory2ID"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["Storefront_StoreCategory2ID"] = clvm.SelectCategoryViewModelObj.SelectedStoreCategory2["CategoryID"];
            }

            if (clvm.SelectCategoryViewModelObj.SelectedStoreCategory1 == null)
            {
                drListingOrTemplate["Storefront_StoreCategoryID"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["Storefront_StoreCategoryID"] = clvm.SelectCategoryViewModelObj.SelectedStoreCategory1["CategoryID"];
            }

            if (isNew && objToSaveIsTemplate == false)
            {
                drListingOrTemplate["Storefront_StoreURL"] = DBNull.Value;
            }

            // The same editor value decides which specific's values
            // SaveListingVariationPicturesInDb links pictures to.
            if (string.IsNullOrWhiteSpace(clvm.VariationsViewModelObj.SelectedPictureVariationName))
            {
                drListingOrTemplate["PictureVariationSpecificName"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["PictureVariationSpecificName"] = clvm.VariationsViewModelObj.SelectedPictureVariationName;
            }

            // Encodes each specific used by variations as its name, then ?|?, then its values
            // joined by ;|;, one specific per line. Example: Color with Red and Blue, and Size
            // with S, give Color?|?Red;|;Blue, a newline, then Size?|?S. Specifics not in use, or
            // with no values, are left out. If no line results, DBNull is stored.
            string selectedValuesForEachVariationName = string.Empty;
            if (clvm.VariationsViewModelObj._availableItemSpecifics != null)
            {
                bool isFirst = true;
                foreach (ItemSpecificsDOType isdo in clvm.VariationsViewModelObj._availableItemSpecifics)
                {
                    // CurrentValues must be non-null for every specific in this list, since Count
                    // is read without a check.
                    if (isdo.CurrentValues.Count == 0)
                        continue;

                    if (isdo.IsInUseByVariations == true)
                    {
                        StringBuilder sbValues = new StringBuilder();
                        foreach (string val in isdo.CurrentValues)
                        {
                            if (sbValues.Length > 0)
                                sbValues.Append(";|;");
                            sbValues.Append(val);
                        }
                        if (isFirst == false)
                        {
                            selectedValuesForEachVariationName += Environment.NewLine;
                        }
                        else
                        {
                            isFirst = false;
                        }
                        selectedValuesForEachVariationName = selectedValuesForEachVariationName + isdo.Name + "?|?" + sbValues.ToString();
                    }
                }
            }
            if (string.IsNullOrWhiteSpace(selectedValuesForEachVariationName))
            {
                drListingOrTemplate["SelectedValuesForEachVariationName"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["SelectedValuesForEachVariationName"] = selectedValuesForEachVariationName;
            }

            if (isNew && objToSaveIsTemplate == false)
            {
                drListingOrTemplate["PictureDetails_GalleryErrorInfo"] = DBNull.Value;
                drListingOrTemplate["PictureDetails_GalleryStatus"] = DBNull.Value;
                drListingOrTemplate["RelistedItemID"] = DBNull.Value;
                drListingOrTemplate["ViewItemURL"] = DBNull.Value;
                drListingOrTemplate["BidCount"] = DBNull.Value;
                drListingOrTemplate["LeadCount"] = DBNull.Value;
            }

            if (isNew)
            {
                if (objToSaveIsTemplate == false)
                {
                    drListingOrTemplate["MinimumToBid"] = DBNull.Value;
                    drListingOrTemplate["BTListingID"] = DBNull.Value;
                }
                else
                {
                    drListingOrTemplate["BTItemID"] = DBNull.Value;
                }
            }

            // The editor's eBayUserID is stored. SubmitToeBay uses the same editor value to pick
            // the seller account and its token.
            if (string.IsNullOrWhiteSpace(clvm.SelectSiteAndSellerAccountViewModelObj.eBayUserID))
            {
                drListingOrTemplate["eBayUserID"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["eBayUserID"] = clvm.SelectSiteAndSellerAccountViewModelObj.eBayUserID;
            }

            // Points the row at the product chosen or written before this call. On Revise, this
            // can move the listing to a newly inserted product.
            drListingOrTemplate["ProductID"] = productIDToUse;

            if (clvm.SelectCharityViewModelObj.SelectedCharity == null)
            {
                drListingOrTemplate["CharityID"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["CharityID"] = clvm.SelectCharityViewModelObj.SelectedCharity["CharityID"];
            }

            if (clvm.SelectCharityViewModelObj.DonationPercent.HasValue == false)
            {
                drListingOrTemplate["DonationPercent"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["DonationPercent"] = clvm.SelectCharityViewModelObj.DonationPercent.Value;
            }

            // For each business profile, ProfileID and WLProfileID are both copied from the
            // selected row. Both are cleared together when nothing is selected.
            if (clvm.SelectPaymentProfileViewModelObj.SelectedPaymentProfile == null)
            {
                drListingOrTemplate["PaymentProfileID"] = DBNull.Value;
                drListingOrTemplate["WLPaymentProfileID"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["PaymentProfileID"] = clvm.SelectPaymentProfileViewModelObj.SelectedPaymentProfile["ProfileID"];
                drListingOrTemplate["WLPaymentProfileID"] = clvm.SelectPaymentProfileViewModelObj.SelectedPaymentProfile["WLProfileID"];
            }

            if (clvm.SelectReturnPolicyProfileViewModelObj.SelectedReturnPolicyProfile == null)
            {
                drListingOrTemplate["ReturnProfileID"] = DBNull.Value;
                drListingOrTemplate["WLReturnProfileID"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["ReturnProfileID"] = clvm.SelectReturnPolicyProfileViewModelObj.SelectedReturnPolicyProfile["ProfileID"];
                drListingOrTemplate["WLReturnProfileID"] = clvm.SelectReturnPolicyProfileViewModelObj.SelectedReturnPolicyProfile["WLProfileID"];
            }

            if (clvm.SelectShippingProfileViewModelObj.SelectedShippingProfile == null)
            {
                drListingOrTemplate["ShippingProfileID"] = DBNull.Value;
                drListingOrTemplate["WLShippingProfileID"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["ShippingProfileID"] = clvm.SelectShippingProfileViewModelObj.SelectedShippingProfile["ProfileID"];
                drListingOrTemplate["WLShippingProfileID"] = clvm.SelectShippingProfileViewModelObj.SelectedShippingProfile["WLProfileID"];
            }

            // Listings and templates clear different error and timestamp columns on a new row.
            // Listings clear WLSchedulingError and WLScheduleProcessedOn. Templates clear
            // SubmissionError and DateLastListingCreated. SubmitToeBay writes these same columns
            // after a submission.
            if (isNew)
            {
                if (objToSaveIsTemplate == false)
                {
                    drListingOrTemplate["WLSchedulingError"] = DBNull.Value;
                }
                else
                {
                    drListingOrTemplate["SubmissionError"] = DBNull.Value;
                }
            }

            if (isNew)
            {
                if (objToSaveIsTemplate == false)
                {
                    drListingOrTemplate["WLScheduleProcessedOn"] = DBNull.Value;
                }
                else
                {
                    drListingOrTemplate["DateLastListingCreated"] = DBNull.Value;
                }
            }

            // Unlike most columns, a missing storage location stores 0 instead of DBNull.
            if (clvm.SelectFormatAndPricingViewModelObj.SelectStorageLocationViewModelObj.SelectedStorageLocation == null)
            {
                drListingOrTemplate["StorageLocationID"] = 0;
            }
            else
            {
                drListingOrTemplate["StorageLocationID"] = clvm.SelectFormatAndPricingViewModelObj.SelectStorageLocationViewModelObj.SelectedStorageLocation["LocationID"];
            }

            // The consignor and consignor policy are stored on the listing row as well as on the
            // product row.
            if (clvm.ProductEditorViewModelObj.SelectedConsignor == null)
            {
                drListingOrTemplate["ConsignorID"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["ConsignorID"] = clvm.ProductEditorViewModelObj.SelectedConsignor["ConsignorID"];
            }

            if (clvm.ProductEditorViewModelObj.SelectedConsignorPolicy == null)
            {
                drListingOrTemplate["ConsignorPolicyID"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["ConsignorPolicyID"] = clvm.ProductEditorViewModelObj.SelectedConsignorPolicy["ConsignorPolicyID"];
            }

            // A new row starts unarchived and with no FolderID. Folder membership is recorded
            // separately by AddToFolder through AddItemsToFolder.
            if (isNew)
            {
                if (objToSaveIsTemplate == false)
                {
                    drListingOrTemplate["SecondChanceOriginalItemID"] = DBNull.Value;
                    drListingOrTemplate["HideFromSearch"] = DBNull.Value;
                    drListingOrTemplate["ReasonHideFromSearch"] = DBNull.Value;
                }
                drListingOrTemplate["IsArchived"] = false;
                drListingOrTemplate["FolderID"] = DBNull.Value;
                if (objToSaveIsTemplate == false)
                {
                    drListingOrTemplate["FeeXML"] = DBNull.Value;
                }
            }

            // Custom fields are saved as one string taken from the custom field editor. An empty
            // string stores DBNull. ProcessListingPostSubmission writes the same string again
            // after a submit.
            string customFieldNamesAndValues = clvm.ProductEditorViewModelObj.CustomFieldValuesEditorViewModelObj.GetCustomFieldNamesAndTheirValuesAsString();
            if (string.IsNullOrWhiteSpace(customFieldNamesAndValues))
            {
                drListingOrTemplate["CFNamesAndValues"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["CFNamesAndValues"] = customFieldNamesAndValues;
            }

            if (string.IsNullOrWhiteSpace(clvm.SelectFormatAndPricingViewModelObj.Notes))
            {
                drListingOrTemplate["Notes"] = DBNull.Value;
            }
            else
            {
                drListingOrTemplate["Notes"] = clvm.SelectFormatAndPricingViewModelObj.Notes;
            }

            // A new listing made by Relist stores the source listing's eBayItemID, read from
            // _drListing. DetermineSubmissionModeForSubmittingToeBay uses it to choose Relist or
            // Revise instead of Create. Every other mode clears it on a new row.
            if (isNew && objToSaveIsTemplate == false)
            {
                drListingOrTemplate["eBayNotes"] = DBNull.Value;
                drListingOrTemplate["SentToTwitter"] = DBNull.Value;
                drListingOrTemplate["SentToFacebook"] = DBNull.Value;
                if (clvm._initializedUsingListingMode != ListingModesEnum.Relist)
                {
                    drListingOrTemplate["RelistFromeBayItemID"] = DBNull.Value;
                }
                else
                {
                    drListingOrTemplate["RelistFromeBayItemID"] = clvm._drListing["eBayItemID"];
                }
            }

            if (isNew)
            {
                if (objToSaveIsTemplate == false)
                {
                    drListingOrTemplate["IsFlagged"] = false;
                    drListingOrTemplate["OutOfStock"] = false;
                }
                drListingOrTemplate["IsInventoryTrackingMethodSKU"] = false;
            }

            // Listings and templates keep their last-modified time in different columns. The time
            // is stamped in UTC on every save.
            if (objToSaveIsTemplate == false)
            {
                drListingOrTemplate["DateLastModifiedByWL"] = DateTime.UtcNow;
            }
            else
            {
                drListingOrTemplate["DateLastModified"] = DateTime.UtcNow;
            }

            if (isNew && objToSaveIsTemplate == false)
            {
                drListingOrTemplate["DateLastRefreshed"] = DBNull.Value;
                drListingOrTemplate["DateCreated"] = DateTime.UtcNow;
                drListingOrTemplate["MadeForOutletComparisonPrice"] = DBNull.Value;
                drListingOrTemplate["MinimumAdvertisedPrice"] = DBNull.Value;
                drListingOrTemplate["MinimumAdvertisedPriceExposure"] = DBNull.Value;
                drListingOrTemplate["OriginalRetailPrice"] = DBNull.Value;
                drListingOrTemplate["PricingTreatment"] = DBNull.Value;
                drListingOrTemplate["SoldOffeBay"] = false;
                drListingOrTemplate["SoldOneBay"] = false;
            }

            // Joins the selected regions with commas, in AU, NA, GB order. The UK choice is stored
            // as GB. Example: NA and UK selected give NA,GB. No selection gives DBNull.
            string crossBorderTrade = string.Empty;
            if (clvm.SelectFormatAndPricingViewModelObj.CrossBorderTradeAUSelected)
            {
                if (crossBorderTrade.Length > 0)
                    crossBorderTrade += ",";
                crossBorderTrade += "AU";
            }
            if (clvm.SelectFormatAndPricingViewModelObj.CrossBorderTradeNASelected)
            {
                if (crossBorderTrade.Length > 0)
                    crossBorderTrade += ",";
                crossBorderTrade += "NA";
            }
            if (clvm.SelectFormatAndPricingViewModelObj.CrossBorderTradeUKSelected)
            {
                if (crossBorderTrade.Length > 0)
                    crossBorderTrade += ",";
                crossBorderTrade += "GB";
            }
            if (string.IsNullOrWhiteSpace(crossBorderTrade) == false)
            {
                drListingOrTemplate["CrossBorderTrade"] = crossBorderTrade;
            }
            else
            {
                drListingOrTemplate["CrossBorderTrade"] = DBNull.Value;
            }

            if (isNew && objToSaveIsTemplate == false)
            {
                drListingOrTemplate["OriginalPrice"] = DBNull.Value;
            }

            // VAT percent, the tax table flag and the shipping package are written as they are,
            // without the blank-to-DBNull step. ShippingIrregular is written only when the editor
            // has a value for it.
            drListingOrTemplate["VATDetails_VATPercent"] = clvm.SelectFormatAndPricingViewModelObj.VATPercent;
            drListingOrTemplate["UseTaxTable"] = clvm.SelectFormatAndPricingViewModelObj.UseTaxTable;
            drListingOrTemplate["ShippingPackage"] = clvm.SelectShippingProfileViewModelObj.SelectedShippingPackage;
            if (clvm.SelectShippingProfileViewModelObj.IsIregularPackage.HasValue)
            {
                drListingOrTemplate["ShippingIrregular"] = Convert.ToBoolean(clvm.SelectShippingProfileViewModelObj.IsIregularPackage.Value);
            }
        }

        /// <summary>
        /// Tells whether the editor's product is used by any listing or template other than the one
        /// being saved. A Revise may overwrite the product only when this is false. A product ID of
        /// 0 or less is never in use. The row being revised is excluded only from its own table, so
        /// when a template is revised, every listing using the product still counts.
        /// </summary>
        private bool IsInUseByAnyOtherListingOrListingTemplate(CreateListingViewModel clvm, bool objToSaveIsTemplate)
        {
            if (clvm.ProductEditorViewModelObj.ProductID <= 0)
            {
                return false;
            }
            long existingListingID = 0;
            long exstingListingTemplateID = 0;

            // Without a source ID, the excluded ID stays 0, so the count leaves out only a row
            // whose ID is 0.
            if (clvm._initializedUsingListingOrTemplateID.HasValue)
            {
                if (objToSaveIsTemplate == false)
                {
                    existingListingID = clvm._initializedUsingListingOrTemplateID.Value;
                }
                else
                {
                    exstingListingTemplateID = clvm._initializedUsingListingOrTemplateID.Value;
                }
            }

            if (objToSaveIsTemplate == false)
            {
                return IsInUseByAnyOtherListingOrListingTemplate(clvm.ProductEditorViewModelObj.ProductID, existingListingID);
            }
            else
            {
                return IsInUseByAnyOtherListingTemplateOrListing(clvm.ProductEditorViewModelObj.ProductID, exstingListingTemplateID);
            }
        }

        /// <summary>
        /// Counts listings with this product other than existingListingID, plus every template with
        /// it.
        /// </summary>
        private bool IsInUseByAnyOtherListingOrListingTemplate(long existingProductID, long existingListingID)
        {
            return (GetCountOfListingsUsingProduct(existingProductID, existingListingID) > 0
                 || GetCountOfListingTemplatesUsingProduct(existingProductID) > 0);
        }

        /// <summary>
        /// Counts templates with this product other than existingListingTemplateID, plus every
        /// listing with it.
        /// </summary>
        private bool IsInUseByAnyOtherListingTemplateOrListing(long existingProductID, long existingListingTemplateID)
        {
            return (GetCountOfListingTemplatesUsingProduct(existingProductID, existingListingTemplateID) > 0
                 || GetCountOfListingsUsingProduct(existingProductID) > 0);
        }

        private int GetCountOfListingsUsingProduct(long existingProductID, long existingListingID)
        {
            // The count query is built by concatenation. Example: product 7 and listing 42 give
            // SELECT COALESCE(COUNT(*),0) FROM Listing WHERE ProductID = 7 AND ListingID != 42.
            string sql = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.Listing + " WHERE ProductID = " + existingProductID + " AND ListingID != " + existingListingID;
            return BaseViewModel.DbManager.ExecuteCountSQL(sql);
        }

        private int GetCountOfListingsUsingProduct(long existingProductID)
        {
            // The same count with no row excluded, used for the table that is not being revised.
            string sql = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.Listing + " WHERE ProductID = " + existingProductID;
            return BaseViewModel.DbManager.ExecuteCountSQL(sql);
        }

        private int GetCountOfListingTemplatesUsingProduct(long existingProductID, long existingListingTemplateID)
        {
            string sql = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.ListingTemplates + " WHERE ProductID = " + existingProductID + " AND ListingTemplateID != " + existingListingTemplateID;

            return BaseViewModel.DbManager.ExecuteCountSQL(sql);
        }
        private int GetCountOfListingTemplatesUsingProduct(long existingProductID)
        {
            string sql = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.ListingTemplates + " WHERE ProductID = " + existingProductID;

            return BaseViewModel.DbManager.ExecuteCountSQL(sql);
        }
        
        

        

        /// <summary>
        /// Writes the product row, its description row and its picture links from the product
        /// editor, and returns the product's ID. An ID of 0 inserts a new product and returns the
        /// generated key. A positive ID updates that row, or appends one under that ID if the load
        /// finds none. eBay product references and TrackInventory are carried over from the stored
        /// row, and the stock counters are reset.
        /// </summary>
        private long SaveProductInDb(CreateListingViewModel clvm, long productIDToUse)
        {
            ProductEditorViewModel objProductEditor = clvm.ProductEditorViewModelObj;

            DataTable dtProducts = BaseViewModel.DbManager.GetProductByID(productIDToUse);

            DataRow drProduct = null;
            // The load must return a table even when it is empty, since a new row is created from
            // it.
            if (dtProducts != null && dtProducts.Rows.Count > 0)
            {
                drProduct = dtProducts.Rows[0];
            }
            else
            {
                drProduct = dtProducts.NewRow();
                dtProducts.Rows.Add(drProduct);
            }

            // Read before any column is written, so these stored values survive the rewrite below.
            // On a new row they come back null and are written as DBNull, with TrackInventory
            // false.
            string existingeBayProductReferenceID = drProduct["eBayProductReferenceID"] as string;
            string existingeBayProductID = drProduct["eBayProductID"] as string;
            string existingeBayProductDetailsURL = drProduct["eBayProductDetailsURL"] as string;
            bool existingTrackInventory = (drProduct["TrackInventory"] as Nullable<bool>).HasValue ? (bool)(drProduct["TrackInventory"] as Nullable<bool>) : false;


            drProduct["ProductID"] = productIDToUse;// existing value must get over-ridden by the incoming produtid
            drProduct["Title"] = objProductEditor.ProductTitle;
            if (string.IsNullOrWhiteSpace(objProductEditor.SubTitle) == false)
            {
                drProduct["SubTitle"] = objProductEditor.SubTitle;
            }
            else
            {
                drProduct["SubTitle"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.ConditionDescription) == false)
            {
                drProduct["ConditionDescription"] = objProductEditor.ConditionDescription;
            }
            else
            {
                drProduct["ConditionDescription"] = DBNull.Value;
            }

            // A lot size of 1 or less is stored as DBNull, so only lots of two or more are kept.
            if (objProductEditor.LotSize > 1)
            {
                drProduct["LotSize"] = objProductEditor.LotSize;
            }
            else
            {
                drProduct["LotSize"] = DBNull.Value;
            }

            // The editor's dimensions go to the English columns or to the Metric columns,
            // depending on the chosen system. The other set is left as stored. Example: switching
            // a product from English to Metric writes MetricPackageLength and keeps the old
            // PackageLength.
            drProduct["MeasurementSystem"] = objProductEditor.SelectedMeasurementSystem;
            if (objProductEditor.SelectedMeasurementSystem == MeasurementSystemCodeType.English.ToString())
            {
                if (objProductEditor.PackageLength.HasValue)
                {
                    drProduct["PackageLength"] = objProductEditor.PackageLength.Value;
                }
                else
                {
                    drProduct["PackageLength"] = DBNull.Value;
                }

                if (objProductEditor.PackageWidth.HasValue)
                {
                    drProduct["PackageWidth"] = objProductEditor.PackageWidth.Value;
                }
                else
                {
                    drProduct["PackageWidth"] = DBNull.Value;
                }

                if (objProductEditor.PackageHeight.HasValue)
                {
                    drProduct["PackageHeight"] = objProductEditor.PackageHeight.Value;
                }
                else
                {
                    drProduct["PackageHeight"] = DBNull.Value;
                }

                if (objProductEditor.WeightMajor.HasValue)
                {
                    drProduct["WeightMajor"] = objProductEditor.WeightMajor.Value;
                }
                else
                {
                    drProduct["WeightMajor"] = DBNull.Value;
                }

                if (objProductEditor.WeightMinor.HasValue)
                {
                    drProduct["WeightMinor"] = objProductEditor.WeightMinor.Value;
                }
                else
                {
                    drProduct["WeightMinor"] = DBNull.Value;
                }
            }
            else
            {
                if (objProductEditor.PackageLength.HasValue)
                {
                    drProduct["MetricPackageLength"] = objProductEditor.PackageLength.Value;
                }
                else
                {
                    drProduct["MetricPackageLength"] = DBNull.Value;
                }

                if (objProductEditor.PackageWidth.HasValue)
                {
                    drProduct["MetricPackageWidth"] = objProductEditor.PackageWidth.Value;
                }
                else
                {
                    drProduct["MetricPackageWidth"] = DBNull.Value;
                }

                if (objProductEditor.PackageHeight.HasValue)
                {
                    drProduct["MetricPackageHeight"] = objProductEditor.PackageHeight.Value;
                }
                else
                {
                    drProduct["MetricPackageHeight"] = DBNull.Value;
                }

                if (objProductEditor.WeightMajor.HasValue)
                {
                    drProduct["MetricWeightMajor"] = objProductEditor.WeightMajor.Value;
                }
                else
                {
                    drProduct["MetricWeightMajor"] = DBNull.Value;
                }

                if (objProductEditor.WeightMinor.HasValue)
                {
                    drProduct["MetricWeightMinor"] = objProductEditor.WeightMinor.Value;
                }
                else
                {
                    drProduct["MetricWeightMinor"] = DBNull.Value;
                }


            }

            if (string.IsNullOrWhiteSpace(objProductEditor.UPC) == false)
            {
                drProduct["UPC"] = objProductEditor.UPC;

            }
            else
            {
                drProduct["UPC"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.ISBN) == false)
            {
                drProduct["ISBN"] = objProductEditor.ISBN;

            }
            else
            {
                drProduct["ISBN"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.ISBN_13) == false)
            {
                drProduct["ISBN_13"] = objProductEditor.ISBN_13;

            }
            else
            {
                drProduct["ISBN_13"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.EAN) == false)
            {
                drProduct["EAN"] = objProductEditor.EAN;

            }
            else
            {
                drProduct["EAN"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.ASIN) == false)
            {
                drProduct["ASIN"] = objProductEditor.ASIN;

            }
            else
            {
                drProduct["ASIN"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Mfg) == false)
            {
                drProduct["Mfg"] = objProductEditor.Mfg;

            }
            else
            {
                drProduct["Mfg"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Brand) == false)
            {
                drProduct["Brand"] = objProductEditor.Brand;

            }
            else
            {
                drProduct["Brand"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.MPN) == false)
            {
                drProduct["MPN"] = objProductEditor.MPN;

            }
            else
            {
                drProduct["MPN"] = DBNull.Value;
            }

            // The carried-over eBay references are written back unchanged. Blank ones become
            // DBNull.
            if (string.IsNullOrWhiteSpace(existingeBayProductReferenceID) == false)
            {
                drProduct["eBayProductReferenceID"] = existingeBayProductReferenceID;
            }
            else
            {
                drProduct["eBayProductReferenceID"] = DBNull.Value;
            }
            if (string.IsNullOrWhiteSpace(existingeBayProductID) == false)
            {
                drProduct["eBayProductID"] = existingeBayProductID;
            }
            else
            {
                drProduct["eBayProductID"] = DBNull.Value;
            }
            if (string.IsNullOrWhiteSpace(existingeBayProductDetailsURL) == false)
            {
                drProduct["eBayProductDetailsURL"] = existingeBayProductDetailsURL;
            }
            else
            {
                drProduct["eBayProductDetailsURL"] = DBNull.Value;
            }

            drProduct["TrackInventory"] = existingTrackInventory;

            if (string.IsNullOrWhiteSpace(objProductEditor.SKU) == false)
            {
                drProduct["SKU"] = objProductEditor.SKU;
            }
            else
            {
                drProduct["SKU"] = DBNull.Value;
            }
            
            // OpeningQty is reset to 0 on every save, existing products included.
            drProduct["OpeningQty"] = 0;

            drProduct["AverageUnitCost"] = objProductEditor.AverageUnitCost;
            // these counts are calculated later.
            drProduct["TotalQtyInwards"] = 0;
            drProduct["TotalQtySold"] = 0;
            drProduct["TotalQtySoldAndShipped"] = 0;
            drProduct["TotalQtyShippedReturned"] = 0;
            drProduct["TotalQtyInStock"] = 0;
            drProduct["TotalQtyScheduled"] = 0;
            drProduct["TotalQtyActive"] = 0;
            drProduct["TotalQtyToShip"] = 0;
            drProduct["TotalQtyAvailableToList"] = 0;

            drProduct["NumListings"] = 0;// number of listings in which this product was listed in, zero when being created
            drProduct["InventoryCountsUpdatedOn"] = DBNull.Value;

            // The consignor and policy IDs are converted to long from the selected rows.
            drProduct["IsObsolete"] = objProductEditor.IsObsolete;
            if (objProductEditor.SelectedConsignor != null)
            {
                drProduct["ConsignorID"] = Convert.ToInt64(objProductEditor.SelectedConsignor["ConsignorID"]);
            }
            else
            {
                drProduct["ConsignorID"] = DBNull.Value;
            }

            if (objProductEditor.SelectedConsignorPolicy != null)
            {
                drProduct["ConsignorPolicyID"] = Convert.ToInt64(objProductEditor.SelectedConsignorPolicy["ConsignorPolicyID"]);
            }
            else
            {
                drProduct["ConsignorPolicyID"] = DBNull.Value;
            }

            // FolderID, CISNameValueGroupID and CFNamesAndValues are cleared on the product on
            // every save. The listing row keeps its own custom field string.
            drProduct["FolderID"] = DBNull.Value;

            if (objProductEditor.SelectedAdTemplate != null)
            {
                drProduct["AdTemplateID"] = Convert.ToInt64(objProductEditor.SelectedAdTemplate["TemplateID"]);
            }
            else
            {
                drProduct["AdTemplateID"] = DBNull.Value;
            }


            drProduct["CISNameValueGroupID"] = DBNull.Value;
            drProduct["CFNamesAndValues"] = DBNull.Value;

            if (string.IsNullOrWhiteSpace(objProductEditor.StorageLocationBin) == false)
            {
                drProduct["StorageLocationBin"] = objProductEditor.StorageLocationBin;
            }
            else
            {
                drProduct["StorageLocationBin"] = DBNull.Value;
            }

            // InventoryID is reset to 0 on every save.
            drProduct["InventoryID"] = 0;

            if (string.IsNullOrWhiteSpace(objProductEditor.AmznTitle) == false)
            {
                drProduct["AmznTitle"] = objProductEditor.AmznTitle;
            }
            else
            {
                drProduct["AmznTitle"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Bullet1) == false)
            {
                drProduct["Bullet1"] = objProductEditor.Bullet1;
            }
            else
            {
                drProduct["Bullet1"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Bullet2) == false)
            {
                drProduct["Bullet2"] = objProductEditor.Bullet2;
            }
            else
            {
                drProduct["Bullet2"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Bullet3) == false)
            {
                drProduct["Bullet3"] = objProductEditor.Bullet3;
            }
            else
            {
                drProduct["Bullet3"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Bullet4) == false)
            {
                drProduct["Bullet4"] = objProductEditor.Bullet4;
            }
            else
            {
                drProduct["Bullet4"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Bullet5) == false)
            {
                drProduct["Bullet5"] = objProductEditor.Bullet5;
            }
            else
            {
                drProduct["Bullet5"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Platinum1) == false)
            {
                drProduct["Platinum1"] = objProductEditor.Platinum1;
            }
            else
            {
                drProduct["Platinum1"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Platinum2) == false)
            {
                drProduct["Platinum2"] = objProductEditor.Platinum2;
            }
            else
            {
                drProduct["Platinum2"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Platinum3) == false)
            {
                drProduct["Platinum3"] = objProductEditor.Platinum3;
            }
            else
            {
                drProduct["Platinum3"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Platinum4) == false)
            {
                drProduct["Platinum4"] = objProductEditor.Platinum4;
            }
            else
            {
                drProduct["Platinum4"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Platinum5) == false)
            {
                drProduct["Platinum5"] = objProductEditor.Platinum5;
            }
            else
            {
                drProduct["Platinum5"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Keyword1) == false)
            {
                drProduct["Keyword1"] = objProductEditor.Keyword1;
            }
            else
            {
                drProduct["Keyword1"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Keyword2) == false)
            {
                drProduct["Keyword2"] = objProductEditor.Keyword2;
            }
            else
            {
                drProduct["Keyword2"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Keyword3) == false)
            {
                drProduct["Keyword3"] = objProductEditor.Keyword3;
            }
            else
            {
                drProduct["Keyword3"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Keyword4) == false)
            {
                drProduct["Keyword4"] = objProductEditor.Keyword4;
            }
            else
            {
                drProduct["Keyword4"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Keyword5) == false)
            {
                drProduct["Keyword5"] = objProductEditor.Keyword5;
            }
            else
            {
                drProduct["Keyword5"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.GenericKeywords) == false)
            {
                drProduct["GenericKeywords"] = objProductEditor.GenericKeywords;
            }
            else
            {
                drProduct["GenericKeywords"] = DBNull.Value;
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.AmznDescription) == false)
            {
                drProduct["AmznDescription"] = objProductEditor.AmznDescription;
            }
            else
            {
                drProduct["AmznDescription"] = DBNull.Value;
            }

            // Only an insert passes the key column and reads the generated ProductID back. Every
            // step after this one uses that ID.
            if (productIDToUse == 0)
            {
                BaseViewModel.DbManager.SaveChanges(dtProducts, TableNamesEnum.Products.ToString(),  null, null, "ProductID");
                productIDToUse = Convert.ToInt64(drProduct["ProductID"]);
            }
            else
            {
                BaseViewModel.DbManager.SaveChanges(dtProducts, TableNamesEnum.Products.ToString(),  null, null, "");
            }

            // The description lives in its own table keyed by ProductID. If no row exists for the
            // product, one is created.
            DataTable dtProductDescription = BaseViewModel.DbManager.GetProductDescription(productIDToUse);
            DataRow drProductDesc = null;
            if (dtProductDescription != null && dtProductDescription.Rows.Count > 0)
            {
                drProductDesc = dtProductDescription.Rows[0];
            }
            else
            {
                drProductDesc = dtProductDescription.NewRow();
                drProductDesc["ProductID"] = productIDToUse;
                dtProductDescription.Rows.Add(drProductDesc);
            }

            if (string.IsNullOrWhiteSpace(objProductEditor.Description) == false)
            {
                drProductDesc["Description"] = objProductEditor.Description;
            }
            else
            {
                drProductDesc["Description"] = DBNull.Value;
            }
            BaseViewModel.DbManager.SaveChanges(dtProductDescription, TableNamesEnum.ProductsDescription.ToString(),  null, null, "");

            // PRODUCT PICTURES

            BaseViewModel.DbManager.DeleteAllProductPicturesForProductID(productIDToUse);

            // The stored links are deleted before any new link is built, so afterwards the
            // product's links come only from the editor's pictures. The -1 filter is handed to
            // GetEmptyDataTable to get a ProductPictures table for the new links.
            string sqlprodPic = "ProductID = -1";
            DataTable dtprodPic = BaseViewModel.DbManager.GetEmptyDataTable(TableNamesEnum.ProductPictures, sqlprodPic);
            int x = 0;
            // Each non-deleted editor picture is saved as a new Pictures row and then linked.
            // Deleted rows are skipped and do not take up a position. Example: three pictures with
            // the second deleted get Sno 1 and 2.
            foreach (DataRow drPic in objProductEditor.ProductPicturesViewModelObj.GetPictures().Rows)
            {
                if (drPic.RowState == DataRowState.Deleted)
                    continue;
                sqlprodPic = "PictureID = -1";
                DataTable dtpic = BaseViewModel.DbManager.GetEmptyDataTable(TableNamesEnum.Pictures, sqlprodPic);

                DataRow drpicnew = dtpic.NewRow();
                // Copies by position, so the editor's picture rows must have at least as many
                // columns as the Pictures table, in the same order.
                for (int y = 0; y < drpicnew.ItemArray.Length; y++)
                {
                    drpicnew[y] = drPic[y];
                }

                // PictureID is reset to 0, so the copy is inserted as a new picture with its own
                // generated key. That key is read back right after the save.
                drpicnew["PictureID"] = 0;
                dtpic.Rows.Clear();//so that if there are previously some rows present they are removed neving get saved twice.
                dtpic.Rows.Add(drpicnew);

                BaseViewModel.DbManager.SaveChanges(dtpic, TableNamesEnum.Pictures.ToString(),  null, null, "PictureID");
                //convert from type object to long
                long pictureID = Convert.ToInt64(dtpic.Rows[0]["PictureID"]);


                x++;

                DataRow drProdPic = dtprodPic.NewRow();

                drProdPic["ProductID"] = productIDToUse;
                drProdPic["PictureID"] = pictureID;
                drProdPic["Sno"] = x;

                dtprodPic.Rows.Add(drProdPic);

            }

            // All links are saved in one call after the loop.
            BaseViewModel.DbManager.SaveChanges(dtprodPic, TableNamesEnum.ProductPictures.ToString(), null, null, "");

            return productIDToUse;

        }

        /// <summary>
        /// Rules apply only to listings. A selected rule is saved for the listing, and no selection
        /// calls DeleteUnExecutedListingRule for it. Templates skip both branches.
        /// </summary>
        private void SaveAutomationRule(CreateListingViewModel clvm, long idToUse, bool objToSaveIsTemplate)
        {
            if (clvm.SelectListingAutomationRuleViewModelObj.SelectedRule != null)
            {
                long ruleID = Convert.ToInt64(clvm.SelectListingAutomationRuleViewModelObj.SelectedRule["RuleID"]);
                if (objToSaveIsTemplate == false)
                {
                    BaseViewModel.DbManager.SaveListingRule(idToUse, ruleID);
                }
            }
            else
            {
                if (objToSaveIsTemplate == false)
                {
                    BaseViewModel.DbManager.DeleteUnExecutedListingRule(idToUse);
                }
            }
        }



        /// <summary>
        /// Builds the eBay ItemType for a submission by passing one item through each editor
        /// section's UpdateItem in a fixed order. The order is site and account, product, category,
        /// category properties, format and pricing, profiles, specifics, variations,
        /// compatibilities, charity and scheduling. Returns null, with errorMessage set, when the
        /// product or variations section reports an error. deletedFields is handed to the product
        /// and scheduling sections and later passed to RelistItem and ReviseItem.
        /// </summary>
        internal static eBayAPIManager.ebaySvc.ItemType CreateItem(CreateListingViewModel clvm, out AbstractMessageType errorMessage, bool noPicturesRequired, List<string> deletedFields)
        {
            // A null list is replaced only locally, so fields added to the new list are not seen
            // by the caller.
            if (deletedFields == null)
            {
                deletedFields = new List<string>();
            }
            errorMessage = null;
            // SubmitToeBay works out the same mode again, so both agree on Add, Relist or Revise.
            ListingModesEnum submissionMode = DetermineSubmissionModeForSubmittingToeBay(clvm);

            ItemType item = new ItemType();

            string eBayItemID = string.Empty;
            // Templates leave ItemID unset. For listings, an eBayItemID starting with WL- is sent
            // as ApplicationData, not as ItemID, and the item takes RelistFromeBayItemID as its
            // ItemID when one is stored. Any other eBayItemID is sent as the ItemID itself. The
            // listing row must hold a non-null eBayItemID, or StartsWith throws.
            if (clvm._initializedUsingIsTemplate == false)
            {
                eBayItemID = clvm._drListing["eBayItemID"] as string;
                if (eBayItemID.StartsWith("WL-"))
                {
                    item.ApplicationData = eBayItemID;
                    if (string.IsNullOrWhiteSpace(clvm._drListing["RelistFromeBayItemID"] as string) == false)
                    {
                        item.ItemID = clvm._drListing["RelistFromeBayItemID"] as string;
                    }

                }
                else
                {
                    item.ItemID = eBayItemID;
                }


            }

            LogManagerType.LogDebug(BaseViewModel.LogManager, "Calling SelectSiteAndSellerAccountViewModelObj.UpdateItem()");
            clvm.SelectSiteAndSellerAccountViewModelObj.UpdateItem(item, submissionMode);

            bool constructDescriptionFromListingTemplate = false;
            LogManagerType.LogDebug(BaseViewModel.LogManager, "Calling ProductEditorViewModelObj.UpdateItem()");
            if (submissionMode == ListingModesEnum.Revise)
            {
                clvm.ProductEditorViewModelObj.UpdateItem(item, ListingModesEnum.Create, out errorMessage, out constructDescriptionFromListingTemplate, deletedFields, noPicturesRequired);
            }
            else
            {
                clvm.ProductEditorViewModelObj.UpdateItem(item, ListingModesEnum.Create, out errorMessage, out constructDescriptionFromListingTemplate, deletedFields, noPicturesRequired);
            }

            // Stops before the remaining sections when the product section fails.
            if (errorMessage != null)
            {
                return null;
            }
            // On eBay Motors, when the category's SellerProvidedTitleSupported feature parses as
            // true, the title moves from Title to SellerProvidedTitle. A value that does not parse
            // as a boolean is ignored, and Title stays as set.
            if (clvm.SelectSiteAndSellerAccountViewModelObj.SelectedSite == SiteCodeType.eBayMotors)
            {
                string val = BaseViewModel.DbManager.GetFeatureValueAsString(clvm.SelectSiteAndSellerAccountViewModelObj.SelectedSite, clvm.SelectCategoryViewModelObj.SelectedCategoryID, "SellerProvidedTitleSupported");
                if (string.IsNullOrWhiteSpace(val) == false)
                {
                    try
                    {
                        bool allowed = Convert.ToBoolean(val);
                        if (allowed == true)
                        {
                            item.Title = null;
                            item.SellerProvidedTitle = clvm.ProductEditorViewModelObj.ProductTitle;
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }

            // When the product section asks for it, the description is built by expanding the
            // listing template over the editor. This replaces whatever description that section
            // set.
            if (constructDescriptionFromListingTemplate)
            {
                item.Description = BLManager.ExpandListingTemplate(clvm);
            }


            LogManagerType.LogDebug(BaseViewModel.LogManager, "SelectCategoryViewModelObj.UpdateItem()");
            clvm.SelectCategoryViewModelObj.UpdateItem(item, submissionMode);

            LogManagerType.LogDebug(BaseViewModel.LogManager, "SelectCategorySpecificListingPropertiesViewModelObj.UpdateItem()");
            clvm.SelectCategorySpecificListingPropertiesViewModelObj.UpdateItem(item, submissionMode);

            LogManagerType.LogDebug(BaseViewModel.LogManager, "SelectFormatAndPricingViewModelObj.UpdateItem()");
            clvm.SelectFormatAndPricingViewModelObj.UpdateItem(item, submissionMode);

            #region profiles
            if (submissionMode == ListingModesEnum.Revise)
            {
                LogManagerType.LogDebug(BaseViewModel.LogManager, "SelectPaymentProfileViewModelObj.UpdateItem()");
                clvm.SelectPaymentProfileViewModelObj.UpdateItem(item, ListingModesEnum.Revise);

                LogManagerType.LogDebug(BaseViewModel.LogManager, "SelectReturnPolicyProfileViewModelObj.UpdateItem()");
                clvm.SelectReturnPolicyProfileViewModelObj.UpdateItem(item, ListingModesEnum.Revise);

                LogManagerType.LogDebug(BaseViewModel.LogManager, "SelectShippingProfileViewModelObj.UpdateItem()");
                clvm.SelectShippingProfileViewModelObj.UpdateItem(item, ListingModesEnum.Revise);
            }
            else
            {
                LogManagerType.LogDebug(BaseViewModel.LogManager, "SelectPaymentProfileViewModelObj.UpdateItem()");
                clvm.SelectPaymentProfileViewModelObj.UpdateItem(item, submissionMode);

                LogManagerType.LogDebug(BaseViewModel.LogManager, "SelectReturnPolicyProfileViewModelObj.UpdateItem()");
                clvm.SelectReturnPolicyProfileViewModelObj.UpdateItem(item, submissionMode);

                LogManagerType.LogDebug(BaseViewModel.LogManager, "SelectShippingProfileViewModelObj.UpdateItem()");
                clvm.SelectShippingProfileViewModelObj.UpdateItem(item, submissionMode);
            }
            #endregion profiles

            LogManagerType.LogDebug(BaseViewModel.LogManager, "ItemSpecificsViewModelObj.UpdateItem()");
            clvm.ItemSpecificsViewModelObj.UpdateItem(item, submissionMode);

            LogManagerType.LogDebug(BaseViewModel.LogManager, "VariationsViewModelObj.UpdateItem()");
            // The variations section can report an error as well, and null is then returned before
            // compatibilities, charity and scheduling are applied.
            clvm.VariationsViewModelObj.UpdateItem(item, submissionMode, out errorMessage, noPicturesRequired);

            if (errorMessage != null)
            {
                return null;
            }

            #region compatibilities
            // Compatibilities and charity run only when those sections exist. Scheduling always
            // runs and also receives deletedFields.
            if (clvm.ListingCompatibilitiesBaseViewModelObj != null)
            {
                LogManagerType.LogDebug(BaseViewModel.LogManager, "ListingCompatibilitiesBaseViewModelObj.UpdateItem()");
                clvm.ListingCompatibilitiesBaseViewModelObj.UpdateItem(item, submissionMode);
            }
            #endregion compatibilities

            #region Charity
            if (clvm.SelectCharityViewModelObj != null)
            {
                LogManagerType.LogDebug(BaseViewModel.LogManager, "SelectCharityViewModelObj.UpdateItem()");
                clvm.SelectCharityViewModelObj.UpdateItem(item, submissionMode);
            }
            #endregion Charity

            #region Scheduling
            LogManagerType.LogDebug(BaseViewModel.LogManager, "CreateListingForSchedulingViewModelObj.UpdateItem()");
            clvm.CreateListingForSchedulingViewModelObj.UpdateItem(item, submissionMode, deletedFields);
            #endregion Scheduling

            return item;
        }

        /// <summary>
        /// The queue processor's timer: for subscribers to scheduling with this program, sends to
        /// eBay, as they are stored, the listings scheduled with this program whose time has come,
        /// as Send Scheduled to eBay does from the listings grid. SubmitToeBay marks each one
        /// processed; a failure is stored on the listing. Returns when the next one is due, or null.
        /// </summary>
        internal static DateTime? SendDueWLScheduledListings(BaseViewModel owner)
        {
            // Nothing is sent, and no next time is returned, unless the WLScheduling feature is
            // available to the user.
            if (!BLManager.IsFeatureAvailableToUser(FeatureIDEnum.WLScheduling))
            {
                return null;
            }

            DataTable dtListings = BaseViewModel.DbManager.GetAllWLUnprocessedScheduledListings();
            if (dtListings != null)
            {
                foreach (DataRow drListing in dtListings.Rows)
                {
                    long listingID = Convert.ToInt64(drListing["ListingID"]);
                    string errorMsg = null;
                    // Each due listing gets its own editor, initialized from the stored listing in
                    // SubmitScheduled mode. DetermineSubmissionModeForSubmittingToeBay always maps
                    // that mode to Create.
                    CreateListingViewModel clvm = new CreateListingViewModel(owner);
                    try
                    {
                        clvm.Initialize(ListingModesEnum.SubmitScheduled, isListingTemplate: false, itemID: listingID);
                        // Its time has come: it is sent now, not scheduled again.
                        clvm.CreateListingForSchedulingViewModelObj.UseNoScheduling = true;
                        long submittedListingID;
                        // A false result takes the editor's submission error, and an exception
                        // takes its message. Either way, one failing listing does not stop the
                        // loop.
                        if (!clvm.SubmitListingOrTemplate(out submittedListingID, commitToDB: true))
                        {
                            errorMsg = clvm.GetSubmissionErrorMessage();
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMsg = ex.Message;
                    }
                    finally
                    {
                        // The editor is closed whatever happened, and then any error is stored on
                        // the listing.
                        clvm.CloseCommand.ExecuteInCallingThread(null);
                        if (!string.IsNullOrWhiteSpace(errorMsg))
                        {
                            BaseViewModel.DbManager.UpdateWLSchedulingErrorForListing(listingID, errorMsg);
                        }
                    }
                }
            }

            // After the loop, the first row of the next-listing query decides the returned time.
            // No row, or a row without a ScheduleTime, gives null.
            DataTable dtNext = BaseViewModel.DbManager.GetNextAvailableWLUnprocessedScheduledListings();
            if (dtNext != null && dtNext.Rows.Count > 0 && dtNext.Rows[0]["ScheduleTime"] != DBNull.Value)
            {
                return Convert.ToDateTime(dtNext.Rows[0]["ScheduleTime"]);
            }
            return null;
        }

        /// <summary>
        /// Submits the editor's listing or template to eBay and updates local rows with the
        /// outcome. Returns true only when the API reports success. Before the call, it stamps a
        /// WL- listing as processed, checks plan limits for new listings and builds the item with
        /// CreateItem. After success, it reads the new eBay ID, reapplies a promotion on revise,
        /// runs post-submission updates and optionally re-imports the item. On failure, the first
        /// error is stored on the source row.
        /// </summary>
        internal static bool SubmitToeBay(CreateListingViewModel clvm, bool doGetItemAlso, bool mustSaveProductFirst)
        {
            // Shown while the call runs. It is replaced by the final success or failure message,
            // or by an earlier error.
            clvm.Message = new InfoMessageType("Submitting. Please stand by...");

            // A listing whose eBayItemID starts with WL- is stamped as processed before anything
            // else. So it stays stamped even if the limits, item building or API call fail
            // afterwards.
            if (clvm._initializedUsingIsTemplate == false && (clvm._drListing["eBayItemID"] as string).StartsWith("WL-"))
            {
                DataTable dtTemp = BaseViewModel.DbManager.GetListingByListingID(clvm._initializedUsingListingOrTemplateID.Value,  null, false);
                if (dtTemp != null && dtTemp.Rows.Count > 0)
                {
                    dtTemp.Rows[0]["WLScheduleProcessedOn"] = DateTime.UtcNow;
                    BaseViewModel.DbManager.SaveChanges(dtTemp, TableNamesEnum.Listing.ToString(),  null, null, "");
                }
            }

            ListingModesEnum submissionMode = DetermineSubmissionModeForSubmittingToeBay(clvm);

            bool submitResults = false;
            // Plan limits are checked only when a new eBay listing would result. A limit of 0 or
            // int.MaxValue skips its check.
            if (submissionMode == ListingModesEnum.Create || submissionMode == ListingModesEnum.Relist)
            {
                if (MainWindowViewModel.MaxNbrOfActiveListingsAllowed > 0 && MainWindowViewModel.MaxNbrOfActiveListingsAllowed != int.MaxValue)
                {
                    if (BLManager.AllowedToCreateNewListing(true) == false)
                    {
                        clvm.Message = new ErrorMessageType("Listing cannot be submitted as you have reached the maximum number of active listings for your subscription level. Please upgrade your subscription before proceeding. Contact customer support (support@vendor.example) for any help.");
                        return false;
                    }
                }
                if (MainWindowViewModel.MaxNbrOfListingsAllowed > 0 && MainWindowViewModel.MaxNbrOfListingsAllowed != int.MaxValue)
                {
                    if (BLManager.AllowedToCreateNewListing(false) == false)
                    {
                        clvm.Message = new ErrorMessageType("Listing cannot be submitted as you have reached the maximum number of listings for your subscription level. Please upgrade your subscription before proceeding. Contact customer support (support@vendor.example) for any help.");
                        return false;
                    }
                }
                if (BLManager.IsaPotentialDuplicate(clvm))
                {
                }
            }

            // The API manager uses the stored auth token of the seller account chosen in the
            // editor. An unknown account throws ArgumentException from CreateApiManagerForUser.
            eBayAPIManagerType currentApiManager = CreateApiManagerForUser(clvm.SelectSiteAndSellerAccountViewModelObj.eBayUserID);
            
            MyApiResponseType response = null;
            
            AbstractMessageType errorMessage;
            LogManagerType.LogDebug(BaseViewModel.LogManager, "Calling CreateItem()");
            List<string> deletedFields = new List<string>();
            
            // Pictures are required here (noPicturesRequired is false). A null item or an error
            // message ends the submit and shows that message.
            clvm.Item = CreateItem(clvm, out errorMessage, false, deletedFields);
            if (clvm.Item == null || errorMessage != null)
            {
                clvm.Message = errorMessage;
                return false;
            }

            // Optionally saves the product through the use case handler first and takes the
            // product ID it reports. The refresh below then attaches the item to that ID.
            if (mustSaveProductFirst == true)
            {
                Main.UseCaseHandlers.SaveListingUseCaseHandler useCase = new Main.UseCaseHandlers.SaveListingUseCaseHandler(
                    clvm.Item, DateTime.UtcNow, clvm.ProductEditorViewModelObj
                    );
                
                useCase.SaveProductDetails(null,  null);
                
                clvm.ProductEditorViewModelObj.ProductID = useCase._productID;
            }

            #region Submit listing to eBay Servers
            // Before the call, the item's ItemID is the existing eBay ID, the relist source, or
            // null for a new item. It stays as the result for Revise and is replaced for Create
            // and Relist on success.
            string newListingeBayItemID = clvm.Item.ItemID;
            string existingListingeBayItemID = newListingeBayItemID;
            DateTime timeBeforeApiCall = DateTime.UtcNow;
            
            if (submissionMode == ListingModesEnum.Create)
            {
                LogManagerType.LogDebug(BaseViewModel.LogManager, "Calling AddItem");
                response = currentApiManager.AddItem(clvm.Item, clvm.SelectSiteAndSellerAccountViewModelObj.SelectedSite);
            }
            else if (submissionMode == ListingModesEnum.Relist)
            {
                LogManagerType.LogDebug(BaseViewModel.LogManager, "Calling RelistItem");
                // Relisting uses the fixed-price call when the editor is set to fixed price. The
                // exception is when the stored listing under the existing eBay ID has a non-empty
                // type other than FixedPriceItem. Example: editor set to fixed price, but stored
                // type Auction, gives the plain relist call.
                bool useAddFixedPriceItemCallForRelisting = clvm.SelectFormatAndPricingViewModelObj.IsFixedPrice;
                

                if (useAddFixedPriceItemCallForRelisting == true)
                {
                    DataTable dtTmp = BaseViewModel.DbManager.GetListingByeBayItemID(existingListingeBayItemID);
                    if (dtTmp != null && dtTmp.Rows.Count > 0)
                    {
                        string listingType = dtTmp.Rows[0]["ListingType"] as string;
                        if (string.IsNullOrWhiteSpace(listingType) == false && listingType.Equals(ListingTypeCodeType.FixedPriceItem.ToString()) == false)
                        {
                            useAddFixedPriceItemCallForRelisting = false;
                        }
                    }
                }
                response = currentApiManager.RelistItem(clvm.Item, clvm.SelectSiteAndSellerAccountViewModelObj.SelectedSite, deletedFields, useAddFixedPriceItemCallForRelisting);
            }
            else if (submissionMode == ListingModesEnum.Revise)
            {
                LogManagerType.LogDebug(BaseViewModel.LogManager, "Calling ReviseItem");
                // Revise passes the deletedFields from CreateItem and the main window's
                // DoNotUpdatePriceOneBay setting.
                response = currentApiManager.ReviseItem(clvm.Item, clvm.SelectSiteAndSellerAccountViewModelObj.SelectedSite, deletedFields, true, MainWindowViewModel.Instance.DoNotUpdatePriceOneBay);
            }
            // The elapsed time of the API call is logged, rounded to whole seconds.
            DateTime timeAfterApiCall = DateTime.UtcNow;
            LogManagerType.LogDebug(BaseViewModel.LogManager, "Api Call for ListingMode: " + submissionMode.ToString() + " took " + Math.Round((timeAfterApiCall - timeBeforeApiCall).TotalSeconds, 0) + " secs");

            #endregion

            // A null response means no answer was received. Nothing is stored on the source row in
            // this case.
            if (response == null)
            {
                clvm.Message = new ErrorMessageType("An unexpected error occurred communicating with eBay. Please try again after some time.");
                return false;
            }
            
            // The API messages are shown in the results section whether or not the call succeeded.
            // The failure branch below reads the first error from them.
            clvm.CreateListingSubmissionResultsViewModelObj.MessageCollection.SetMessages(response.Messages);

            if (response.IsSuccessful())
            {
                // The new eBay ID is taken from whichever response type the add call returned.
                if (submissionMode == ListingModesEnum.Create)
                {
                    if (((eBayAPIManager.MyApiAbstractResponseType)response).ApiResponse is eBayAPIManager.ebaySvc.AddItemResponseType)
                    {
                        newListingeBayItemID = (((eBayAPIManager.MyApiAbstractResponseType)response).ApiResponse as eBayAPIManager.ebaySvc.AddItemResponseType).ItemID; 
                    }
                    else if (((eBayAPIManager.MyApiAbstractResponseType)response).ApiResponse is eBayAPIManager.ebaySvc.AddFixedPriceItemResponseType)
                    {
                        newListingeBayItemID = (((eBayAPIManager.MyApiAbstractResponseType)response).ApiResponse as eBayAPIManager.ebaySvc.AddFixedPriceItemResponseType).ItemID;
                    }
                }
                else if (submissionMode == ListingModesEnum.Relist)
                {
                    if (((eBayAPIManager.MyApiAbstractResponseType)response).ApiResponse is eBayAPIManager.ebaySvc.RelistItemResponseType)
                    {
                        newListingeBayItemID = (((eBayAPIManager.MyApiAbstractResponseType)response).ApiResponse as eBayAPIManager.ebaySvc.RelistItemResponseType).ItemID; 
                    }
                    else
                    {
                        // Any relist response that is not a plain relist response is cast as a
                        // fixed-price relist response.
                        newListingeBayItemID = (((eBayAPIManager.MyApiAbstractResponseType)response).ApiResponse as eBayAPIManager.ebaySvc.RelistFixedPriceItemResponseType).ItemID;
                    }
                }
                // From here on, clvm.Item.ItemID is the eBay ID returned by the call, and
                // ProcessListingPostSubmission looks the listing up by it.
                clvm.Item.ItemID = newListingeBayItemID;

                if (submissionMode == ListingModesEnum.Revise)
                {
                    // if promotion exists for listing - then re-apply the promotional sale to the listing.
                    DataTable dt = BaseViewModel.DbManager.GetPromotionalSaleForItemID(existingListingeBayItemID);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow psdr = dt.Rows[0];
                        long promotionalSalesID = Convert.ToInt64(psdr["PromotionalSaleID"]);
                        List<string> lstExistingIDs = new List<string>();
                        lstExistingIDs.Add(newListingeBayItemID);
                        currentApiManager.ApplyPromotionToListings(
                            clvm.Item.Site,
                            eBayAPIManager.ebaySvc.ModifyActionCodeType.Add,
                            promotionalSalesID,
                            lstExistingIDs);


                    }

                }
                // Runs before the optional refresh below, so it finds a local listing only if one
                // already carries this eBay ID.
                ProcessListingPostSubmission(clvm);

                // Re-imports the item for the submitting account, attaching it to the editor's
                // product ID.
                if (doGetItemAlso == true)
                {
                    Dictionary<string, string> dictItemIDs = new Dictionary<string, string>();
                    dictItemIDs.Add(newListingeBayItemID, currentApiManager.UserID);

                    Dictionary<string, Int64> dictProductIDs = new Dictionary<string, long>();
                    dictProductIDs.Add(newListingeBayItemID, clvm.ProductEditorViewModelObj.ProductID);

                    LogManagerType.LogDebug(BaseViewModel.LogManager, "Preparing to import listing just created, ItemID: " + newListingeBayItemID);
                    
                    Main.UseCaseHandlers.RefreshListingsHelper helper = new Main.UseCaseHandlers.RefreshListingsHelper(clvm);
                    helper.RefreshSpecifiedListings(
                        dictItemIDs,
                        dictProductIDs,
                        true,
                        null,
                        null);
                }
                
                // When the item has a promotion and no OriginalPrice yet, the price before the
                // promotion is recorded: the fixed price for fixed-price items, otherwise BINPrice
                // when set. A stored scheduling error is cleared. The row is saved only when one
                // of these changed.
                DataTable dtListingLatest = BaseViewModel.DbManager.GetListingByeBayItemID(newListingeBayItemID);
                if (dtListingLatest != null && dtListingLatest.Rows.Count > 0)
                {
                    bool savetheListing = false;
                    DataTable dtPnp = BaseViewModel.DbManager.GetPromotionalSaleForItemID(newListingeBayItemID);
                    if (dtPnp != null && dtPnp.Rows.Count > 0)
                    {
                        if (dtListingLatest.Rows[0]["OriginalPrice"] == DBNull.Value)
                        {
                            if (clvm.SelectFormatAndPricingViewModelObj.IsFixedPrice)
                            {
                                dtListingLatest.Rows[0]["OriginalPrice"] = clvm.SelectFormatAndPricingViewModelObj.FixedPrice;
                                savetheListing = true;
                            }
                            else
                            {
                                if (clvm.SelectFormatAndPricingViewModelObj.BINPrice.HasValue)
                                {
                                    dtListingLatest.Rows[0]["OriginalPrice"] = clvm.SelectFormatAndPricingViewModelObj.BINPrice.Value;
                                    savetheListing = true;
                                }
                            }
                        }
                    }
                    if (dtListingLatest.Rows[0]["WLSchedulingError"] != DBNull.Value)
                    {
                        dtListingLatest.Rows[0]["WLSchedulingError"] = DBNull.Value;
                        savetheListing = true;
                    }
                    if (savetheListing == true)
                    {
                        BaseViewModel.DbManager.SaveChanges(dtListingLatest, TableNamesEnum.Listing.ToString(),  null, null, "");
                    }

                }

                // A submit from a template stamps the template's DateLastListingCreated and clears
                // its SubmissionError.
                if (clvm._initializedUsingIsTemplate && clvm._drListing != null)
                {
                    long existingTemplateID = Convert.ToInt64(clvm._drListing["ListingTemplateID"]);
                    DataTable dtTemp = BaseViewModel.DbManager.GetListingTemplateByListingTemplateID(existingTemplateID, null, false);
                    if (dtTemp != null && dtTemp.Rows.Count > 0)
                    {
                        dtTemp.Rows[0]["DateLastListingCreated"] = DateTime.UtcNow;
                        dtTemp.Rows[0]["SubmissionError"] = DBNull.Value;
                        BaseViewModel.DbManager.SaveChanges(dtTemp, TableNamesEnum.ListingTemplates.ToString(),  null, null, "");
                    }
                }
                clvm.Message = new InfoMessageType("Submission was successful.");
                submitResults = true;
            }
            if (submitResults == false)
            {
                // A failure is recorded only when the editor came from a stored row with a
                // positive ID. Templates get SubmissionError on the editor's own row. Listings get
                // WLSchedulingError on a freshly loaded copy of their row.
                if (clvm._initializedUsingListingOrTemplateID != null && clvm._initializedUsingListingOrTemplateID.Value > 0)
                {
                    if (clvm._initializedUsingIsTemplate)
                    {
                        clvm._drListing["SubmissionError"] = clvm.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
                        BaseViewModel.DbManager.SaveChanges(clvm._drListing.Table, TableNamesEnum.ListingTemplates.ToString(), null, null, "");
                    }
                    else
                    {
                        DataTable dtTemp = BaseViewModel.DbManager.GetListingByListingID(clvm._initializedUsingListingOrTemplateID.Value,  null, false);
                        if (dtTemp != null && dtTemp.Rows.Count > 0)
                        {
                            dtTemp.Rows[0]["WLSchedulingError"] = clvm.CreateListingSubmissionResultsViewModelObj.MessageCollection.GetFirstErrorMessage;
                            BaseViewModel.DbManager.SaveChanges(dtTemp, TableNamesEnum.Listing.ToString(),  null, null, "");
                        }
                    }
                }
                clvm.Message = new ErrorMessageType("Submission was unsuccessful. For details, see Submission Results section.");
            }
            return submitResults;
        }

        /// <summary>
        /// Copies editor-only data to the local listing that holds the submitted eBay ID: custom
        /// fields, notes, the automation rule and the folder link. Every call shares the connection
        /// from GetConnection(true), disposed by the using block, and a null transaction. Nothing
        /// is done when no listing has that eBay ID.
        /// </summary>
        private static void ProcessListingPostSubmission(CreateListingViewModel clvm)
        {
            DbConnection conn = BaseViewModel.DbManager.GetConnection(true);
            DbTransaction tran = null;
            using (conn)
            {
                long listingID = 0;
                DataTable dt = BaseViewModel.DbManager.GetListingByeBayItemID(clvm.Item.ItemID, conn, tran);
                if (dt != null && dt.Rows.Count > 0)
                {
                    listingID = Convert.ToInt64(dt.Rows[0]["ListingID"]);
                }
                if (listingID <= 0)
                {
                    return;
                }

                BaseViewModel.DbManager.UpdateCustomFieldNamesAndValues(false, listingID, clvm.ProductEditorViewModelObj.CustomFieldValuesEditorViewModelObj.GetCustomFieldNamesAndTheirValuesAsString(), conn, tran);
                BaseViewModel.DbManager.UpdateNotes(false, listingID, clvm.SelectFormatAndPricingViewModelObj.Notes, conn, tran);
                if (clvm.SelectListingAutomationRuleViewModelObj.SelectedRule != null)
                {
                    long ruleID = Convert.ToInt64(clvm.SelectListingAutomationRuleViewModelObj.SelectedRule["RuleID"]);
                    BaseViewModel.DbManager.SaveListingRule(listingID, ruleID, conn, tran);
                }
                else
                {
                    BaseViewModel.DbManager.DeleteUnExecutedListingRule(listingID, conn, tran);
                }
                // Folder placement uses the editor's current folder, with a missing or negative ID
                // mapped to 0. Any exception here is swallowed, so a folder problem does not fail
                // the submit.
                if (clvm.ProductEditorViewModelObj.IsSelectionOfUserManagedFolderVisible)
                {
                    try
                    {
                        long? currentParentFolderID = clvm.ProductEditorViewModelObj.GetFolderID();
                        List<string> lstIDs = new List<string>();
                        lstIDs.Add(listingID.ToString());
                        if (currentParentFolderID.HasValue == false || currentParentFolderID.Value < 0)
                        {
                            currentParentFolderID = 0;
                        }
                        BaseViewModel.DbManager.AddItemsToFolder(currentParentFolderID.Value, lstIDs, DataObject.ContentTypeEnum.LI, conn, tran);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Decides which eBay call a submit needs. Templates and SubmitScheduled always create. A
        /// listing without a relist source creates when its eBayItemID starts with WL- and revises
        /// otherwise. A listing with a relist source revises when ListingStatus is Active and
        /// relists in every other case, a blank status included. Example: a WL- listing relisted
        /// from an ended item gives Relist.
        /// </summary>
        private static ListingModesEnum DetermineSubmissionModeForSubmittingToeBay(CreateListingViewModel clvm)
        {
            if (clvm._initializedUsingIsTemplate || clvm._initializedUsingListingMode == ListingModesEnum.SubmitScheduled)
            {
                return ListingModesEnum.Create;
            }

            // For listings, _drListing must be set and its eBayItemID must be non-null, or the
            // StartsWith call below throws.
            if (string.IsNullOrWhiteSpace(clvm._drListing["RelistFromeBayItemID"] as string))
            {
                if ((clvm._drListing["eBayItemID"] as string).StartsWith("WL-"))
                {
                    return ListingModesEnum.Create;
                }
                return ListingModesEnum.Revise;
            }
            string listingStatus = clvm._drListing["ListingStatus"] as string;
            if (string.IsNullOrWhiteSpace(listingStatus) == false)
            {
                if (listingStatus == ListingStatusCodeType.Active.ToString())
                {
                    return ListingModesEnum.Revise;
                }
            }

            return ListingModesEnum.Relist;
        }

        /// <summary>
        /// Looks up the seller account by user ID and returns an API manager built with that
        /// account's stored token and user ID. Throws ArgumentException when no account row is
        /// found.
        /// </summary>
        private static eBayAPIManagerType CreateApiManagerForUser(string userID)
        {
            DataTable dtSelectedSA = BaseViewModel.DbManager.GetSellerAccountByUserID(userID);
            if (dtSelectedSA == null || dtSelectedSA.Rows.Count == 0)
            {
                throw new ArgumentException("Could not create ApiManager instance because the supplied UserId '" + userID + "' was invalid.");
            }
            DataRow drSelectedSA = dtSelectedSA.Rows[0];

            return BaseViewModel.ApiManager.CreateInstanceWithAuthToken(drSelectedSA["eBayAuthToken"] as string, drSelectedSA["UserID"] as string);
        }

    }
}
