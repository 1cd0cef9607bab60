/*
 * Converts saved listings into listing templates (inventory items) by copying each listing row and
 * its child rows (shipping cost overrides, compatibilities, item specifics, variation pictures and
 * variations) into the matching ListingTemplate tables, pointing every copy at the new template's
 * ID, and then deleting the source listings. It also stores and restores window placement as a
 * comma-separated setting string per Windows user, and detaches folders whose parent folder no
 * longer exists. A test routine drives the Bulk Data Exchange job flow for a fixed user: it lists
 * jobs, records them, fetches results of completed ones, then submits an AddFixedPriceItem upload
 * job built from a fixed sample item and records its status. The rest is shared string constants,
 * static lookup fields and a small view model with a change-notifying title-prefix property.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using eBayAPIManager.BDX;
using eBayAPIManager.ebaySvc;
using System.Windows;
using eBayAPIManager;
using Common.Converters;
using Common;
using Google.Apis.Drive.v3;
using Google.Apis.Drive.v3.Data;
using Google.Apis.Services;
using Google.Apis.Auth.OAuth2;
using Tweetinvi;
using Tweetinvi.Models;
using Main.Helper;
using System.Data.Common;
using Main.DatabaseManager;
using Main.NormeVel;
using System.Net.Mail;
using System.Diagnostics.CodeAnalysis;

namespace Main.ViewModel
{
    public partial class BLManager : BaseViewModel
    {
        #region InventoryItems

        /// <summary>
        /// Turns every listing that matches the saved-listings filter into a listing template and
        /// then removes those listings. The order matters: CreateListingTemplatesFromListings
        /// reloads each listing and its child rows by ID, so deleting first would leave nothing to
        /// copy. When the select returns null or no rows, the method returns before the delete, so
        /// nothing is removed.
        /// </summary>
        internal static void CreateInventoryItemsForAllSavedListings()
        {
            // The same alias is used in both the SELECT and the DELETE, so the shared where clause
            // from GetCountOfSavedListingsWhereClause applies to both statements in the same way.
            string prefix = DatabaseManager.BaseSQLServerDatabaseManagerType.GetTablePrefix(DatabaseManager.TableNamesEnum.Listing);
            string sqlQuery = @"SELECT * FROM " + DatabaseManager.TableNamesEnum.Listing + " " + prefix + " WHERE " + DbManager.GetCountOfSavedListingsWhereClause();
            DataTable tbl = DbManager.ExecuteSelectSQL(sqlQuery);
            if (tbl == null || tbl.Rows.Count == 0)
            {
                return;
            }
            var listingIDs = new List<long>();
            foreach(DataRow row in tbl.Rows)
            {
                // Only the IDs are collected; the full rows are not passed on, because the
                // template builder reloads each listing by its ID.
                listingIDs.Add(Convert.ToInt64(row["ListingID"]));
            }
            CreateListingTemplatesFromListings(listingIDs);

            // Delete the listing from the InventoryManager that was saved using the listing form
            sqlQuery = @"DELETE " + prefix + " FROM " + DatabaseManager.TableNamesEnum.Listing + " " + prefix + " WHERE " + DbManager.GetCountOfSavedListingsWhereClause();
            // The DELETE reuses the WHERE clause rather than the collected IDs, so it removes
            // whichever rows match the filter at the moment it runs. The "DELETE alias FROM table
            // alias" form makes the aliased table the delete target.
            DbManager.ExecuteSQL(sqlQuery);
        }

        /// <summary>
        /// For each listing ID, builds one ListingTemplates row from the listing and saves it to
        /// get its ListingTemplateID. It then adds that template to every folder the listing
        /// belongs to and copies the five kinds of child rows under the new ID. IDs whose listing
        /// cannot be loaded are skipped without a message. messageHandler is optional; when given,
        /// it gets one progress message per ID plus a final count.
        /// </summary>
        internal static void CreateListingTemplatesFromListings(List<long> listOfListingIDs, IProgressMessageHandler messageHandler = null)
        {
            // The connection opened here is passed, with a null transaction, only to the folder
            // lookup and folder insert calls; the template save and the child copies are called
            // without it.
            using (DbConnection conn = DbManager.GetConnection(true))
            {
                DbTransaction trans = null;

                string whereClause = "ListingTemplateID = -1";
                // This table collects every new template row for the whole loop. Rows are only
                // created with NewRow and added, never loaded from it, and its final row count is
                // reported as the number of items created.
                DataTable dtListingTemplates = DbManager.GetEmptyDataTable(DatabaseManager.TableNamesEnum.ListingTemplates, whereClause);

                // Starting at -1 and incrementing before the message makes the shown number the
                // count of IDs already handled: with three IDs the messages read 0/3, 1/3 and 2/3.
                int counter = -1;
                foreach (long listingID in listOfListingIDs)
                {
                    counter++;

                    if(messageHandler != null)
                        messageHandler.ShowProgressMessage(new InfoMessageType(string.Format("Creating inventory items from selected listings. {0}/{1}", counter, listOfListingIDs.Count)));

                    DataTable dtListing = DbManager.GetListingByListingID(listingID);
                    if (dtListing == null || dtListing.Rows.Count == 0)
                    {
                        continue;
                    }

                    // Only the first row is used, so a listing ID is taken to identify a single
                    // listing.
                    DataRow drListing = dtListing.Rows[0];

                    // The new row comes from the shared table, so it has that table's columns,
                    // which every assignment in InitListingTemplateFromListing relies on.
                    DataRow drListingTemplate = dtListingTemplates.NewRow();

                    InitListingTemplateFromListing(drListing, drListingTemplate);

                    // The row must be in the table before SaveChanges runs, or it would not be
                    // part of the save.
                    dtListingTemplates.Rows.Add(drListingTemplate);
                    // The whole table is handed to SaveChanges on every pass, including rows added
                    // in earlier passes, with ListingTemplateID named as the key column.
                    DbManager.SaveChanges(dtListingTemplates, DatabaseManager.TableNamesEnum.ListingTemplates.ToString(), null, null, "ListingTemplateID");
                    // The ID read back here becomes the parent key for folder membership and for
                    // every child copy below, so this line has to come after the save.
                    long listingTemplateID = Convert.ToInt64(drListingTemplate["ListingTemplateID"]);

                    // save folders the listing is in
                    var listOfListingIDsToFindFoldersFor = new List<long>();
                    listOfListingIDsToFindFoldersFor.Add(listingID);
                    // A one-element list is passed, so the returned map covers just this listing;
                    // when the map is null or empty the template is added to no folder.
                    Dictionary<long, List<long>> dictOfListingIDsToFolderIDs = DbManager.GetFolderIDsForListingIDs(listOfListingIDsToFindFoldersFor, conn, trans);
                    List<long> listOfFolders = null;
                    if(dictOfListingIDsToFolderIDs != null && dictOfListingIDsToFolderIDs.Count > 0)
                        listOfFolders = dictOfListingIDsToFolderIDs[listingID];
                    List<string> listOfListingTemplateIDToAddToFoldersAsString = new List<string>();
                    // The template ID is passed as a string in a one-item list, and it is added to
                    // each folder in turn, tagged as LT content.
                    listOfListingTemplateIDToAddToFoldersAsString.Add(listingTemplateID.ToString());
                    if (listOfFolders != null)
                    {
                        foreach (long folderID in listOfFolders)
                        {
                            DbManager.AddItemsToFolder(folderID, listOfListingTemplateIDToAddToFoldersAsString, DataObject.ContentTypeEnum.LT, conn, trans);
                        }
                    }

                    // copy shipping cost overrides
                    CopyListingShippingCostOverride(listingID, listingTemplateID);

                    // copy ListingCompatibility records
                    CopyListingCompatibilities(listingID, listingTemplateID);

                    // copy item specifics
                    CopyListingItemSpecifics(listingID, listingTemplateID);

                    // copy variation pictures
                    CopyListingVariationPictures(listingID, listingTemplateID);

                    // copy Listing Variations
                    CopyListingVariations(listingID, listingTemplateID);
                }
                // Only listings that were found add a row, so skipped IDs are not counted: five
                // IDs with one missing listing report 4 items created.
                if (messageHandler != null)
                    messageHandler.ShowProgressMessage(new InfoMessageType(dtListingTemplates.Rows.Count + " inventory items created."));
            }
        }

        /// <summary>
        /// Initialize data in the ListingTemplate db table
        /// based on data from the Listing db table
        /// </summary>
        /// <param name="drListing"></param>
        /// <param name="drListingTemplate"></param>
        private static
        void
        InitListingTemplateFromListing(
        DataRow drListing,
        DataRow drListingTemplate
        )
        {
            // Both rows are required. Every assignment below indexes by column name, so each named
            // column must exist in both tables or the DataRow indexer throws.
            if (drListing == null)
            {
                throw new ArgumentNullException("Null argument: Listing Data can not be null");
            }

            if (drListingTemplate == null)
            {
                throw new ArgumentNullException("Null argument: ListingTemplate Data can not be null");
            }

            drListingTemplate["Title"] = drListing["Title"];
            drListingTemplate["Site"] = drListing["Site"];
            drListingTemplate["PrimaryCategoryID"] = drListing["PrimaryCategoryID"];
            drListingTemplate["SecondaryCategory_CategoryID"] = drListing["SecondaryCategory_CategoryID"];
            drListingTemplate["ListingType"] = drListing["ListingType"];
            drListingTemplate["ListingDuration"] = drListing["ListingDuration"];
            // The template's Quantity is filled from the listing's QuantityAvailable column, not
            // from a column with the same name.
            drListingTemplate["Quantity"] = drListing["QuantityAvailable"];
            drListingTemplate["Country"] = drListing["Country"];
            drListingTemplate["Currency"] = drListing["Currency"];
            drListingTemplate["StartPrice"] = drListing["StartPrice"];
            drListingTemplate["BuyItNowPrice"] = drListing["BuyItNowPrice"];
            drListingTemplate["ReservePrice"] = drListing["ReservePrice"];
            drListingTemplate["BestOfferAutoAcceptPrice"] = drListing["BestOfferAutoAcceptPrice"];
            drListingTemplate["MinimumBestOfferPrice"] = drListing["MinimumBestOfferPrice"];
            drListingTemplate["BestOfferEnabled"] = drListing["BestOfferEnabled"];
            drListingTemplate["PrivateListing"] = drListing["PrivateListing"];
            drListingTemplate["Adult"] = drListing["Adult"];
            drListingTemplate["BindingAuction"] = drListing["BindingAuction"];
            drListingTemplate["CheckoutEnabled"] = drListing["CheckoutEnabled"];
            drListingTemplate["ConditionDisplayName"] = drListing["ConditionDisplayName"];
            drListingTemplate["ConditionID"] = drListing["ConditionID"];
            drListingTemplate["HitCounter"] = drListing["HitCounter"];
            drListingTemplate["ListingDesigner_LayoutID"] = drListing["ListingDesigner_LayoutID"];
            drListingTemplate["ListingDesigner_ThemeID"] = drListing["ListingDesigner_ThemeID"];
            drListingTemplate["PhotoDisplay"] = drListing["PhotoDisplay"];
            drListingTemplate["PictureSource"] = drListing["PictureSource"];
            drListingTemplate["Storefront_StoreCategory2ID"] = drListing["Storefront_StoreCategory2ID"];
            drListingTemplate["Storefront_StoreCategoryID"] = drListing["Storefront_StoreCategoryID"];
            drListingTemplate["PictureVariationSpecificName"] = drListing["PictureVariationSpecificName"];
            drListingTemplate["eBayUserID"] = drListing["eBayUserID"];
            drListingTemplate["ProductID"] = drListing["ProductID"];
            drListingTemplate["CharityID"] = drListing["CharityID"];
            drListingTemplate["DonationPercent"] = drListing["DonationPercent"];
            drListingTemplate["PaymentProfileID"] = drListing["PaymentProfileID"];
            drListingTemplate["ReturnProfileID"] = drListing["ReturnProfileID"];
            drListingTemplate["ShippingProfileID"] = drListing["ShippingProfileID"];
            drListingTemplate["StorageLocationID"] = drListing["StorageLocationID"];
            drListingTemplate["ConsignorID"] = drListing["ConsignorID"];
            drListingTemplate["ConsignorPolicyID"] = drListing["ConsignorPolicyID"];
            // FolderID is copied as a plain column value; folder membership rows for the template
            // are added separately by the caller.
            drListingTemplate["FolderID"] = drListing["FolderID"];
            drListingTemplate["CFNamesAndValues"] = drListing["CFNamesAndValues"];
            drListingTemplate["Notes"] = drListing["Notes"];
            drListingTemplate["IsInventoryTrackingMethodSKU"] = drListing["IsInventoryTrackingMethodSKU"];
            // DateLastModified, DateLastListingCreated and SubmissionError are cleared rather than
            // copied, so a new template starts with no modification date, no record of a listing
            // made from it and no submission error.
            drListingTemplate["DateLastModified"] = DBNull.Value;
            drListingTemplate["DateLastListingCreated"] = DBNull.Value;
            drListingTemplate["CrossBorderTrade"] = drListing["CrossBorderTrade"];
            drListingTemplate["SubmissionError"] = DBNull.Value;
            drListingTemplate["SelectedValuesForEachVariationName"] = drListing["SelectedValuesForEachVariationName"];
            drListingTemplate["GalleryType"] = drListing["GalleryType"];
            drListingTemplate["VATDetails_BusinessSeller"] = drListing["VATDetails_BusinessSeller"];
            drListingTemplate["VATDetails_RestrictedToBusiness"] = drListing["VATDetails_RestrictedToBusiness"];
            drListingTemplate["VATDetails_VATID"] = drListing["VATDetails_VATID"];
            drListingTemplate["VATDetails_VATPercent"] = drListing["VATDetails_VATPercent"];
            drListingTemplate["VATDetails_VATSite"] = drListing["VATDetails_VATSite"];
            drListingTemplate["UseTaxTable"] = drListing["UseTaxTable"];
            drListingTemplate["ShippingPackage"] = drListing["ShippingPackage"];
            drListingTemplate["ShippingIrregular"] = drListing["ShippingIrregular"];
            drListingTemplate["WLPaymentProfileID"] = drListing["WLPaymentProfileID"];
            drListingTemplate["WLReturnProfileID"] = drListing["WLReturnProfileID"];
            drListingTemplate["WLShippingProfileID"] = drListing["WLShippingProfileID"];
        }

        /// <summary>
        /// Copy shippinng cost override data from the Listing to a new ListingTemplate
        /// </summary>
        /// <param name="listingID"></param>
        /// <param name="listingTemplateID"></param>
        private static
        void
        CopyListingShippingCostOverride(
                long listingID,
                long listingTemplateID
                )
        {
            // Reads the listing's override rows. Null or no rows means there is nothing to copy,
            // and no save is made.
            DataTable dtListingShippingCostOverride = DbManager.GetListingShippingCostOverride(listingID);
            if (dtListingShippingCostOverride == null
                || dtListingShippingCostOverride.Rows.Count == 0)
            {
                return;
            }
            string whereClause = "ListingTemplateID = -1";
            // The table holds only the new rows; all of them go to the database in one SaveChanges
            // call after the loop.
            DataTable dtListingTemplateShippingCostOverride = DbManager.GetEmptyDataTable(DatabaseManager.TableNamesEnum.ListingTemplateShippingCostOverride, whereClause);

            foreach (DataRow drListingShippingCostOverride in dtListingShippingCostOverride.Rows)
            {
                DataRow drListingTemplateShippingCostOverride = dtListingTemplateShippingCostOverride.NewRow();

                // Each source row produces exactly one new row. Only the named columns are copied,
                // and ListingTemplateID comes from the argument, so each copy belongs to the
                // template rather than the listing.
                InitListingTemplateShippingCostOverrideFromListing(listingTemplateID, drListingShippingCostOverride, drListingTemplateShippingCostOverride);

                dtListingTemplateShippingCostOverride.Rows.Add(drListingTemplateShippingCostOverride);
            }

            DbManager.SaveChanges(dtListingTemplateShippingCostOverride, DatabaseManager.TableNamesEnum.ListingTemplateShippingCostOverride.ToString());
        }

        /// <summary>
        /// Copy data from the Listing to a new ListingTemplate
        /// </summary>
        /// <param name="listingID"></param>
        /// <param name="listingTemplateID"></param>
        private static
        void
        CopyListingCompatibilities(
                long listingID,
                long listingTemplateID
                )
        {
            // Same pattern as the shipping overrides: load the child rows by listing ID, stop if
            // there are none, build one template row per source row, then save once.
            DataTable dtListingCompatibility = DbManager.GetListingCompatibilitiesByListingID(listingID);
            if (dtListingCompatibility == null
                || dtListingCompatibility.Rows.Count == 0)
            {
                return;
            }
            string whereClause = "ListingTemplateID = -1";
            DataTable dtListingTemplateCompatibility = DbManager.GetEmptyDataTable(DatabaseManager.TableNamesEnum.ListingTemplateCompatibilities, whereClause);

            foreach(DataRow drListingCompatibility in dtListingCompatibility.Rows)
            {
                DataRow drListingTemplateCompatibility = dtListingTemplateCompatibility.NewRow();

                InitListingTemplateCompatibilitiesFromListing(listingTemplateID, drListingCompatibility, drListingTemplateCompatibility);

                dtListingTemplateCompatibility.Rows.Add(drListingTemplateCompatibility);
            }

            // Unlike the template row itself, these rows are saved without a key column name,
            // because no generated ID is read back from them.
            DbManager.SaveChanges(dtListingTemplateCompatibility, DatabaseManager.TableNamesEnum.ListingTemplateCompatibilities.ToString());
        }

        /// <summary>
        /// Copy item specifics from the Listing to a new ListingTemplate
        /// </summary>
        /// <param name="listingID"></param>
        /// <param name="listingTemplateID"></param>
        private static
        void
        CopyListingItemSpecifics(
                long listingID,
                long listingTemplateID
                )
        {
            // Item specifics are copied one-for-one, so a listing with four specifics gives the
            // template four rows with the same Name, Value, Source and IsUsedByVariations values.
            DataTable dtListingItemSpecific = DbManager.GetListingItemSpecifics(listingID);
            if (dtListingItemSpecific == null
                || dtListingItemSpecific.Rows.Count == 0)
            {
                return;
            }
            string whereClause = "ListingTemplateID = -1";
            DataTable dtListingTemplateItemSpecific = DbManager.GetEmptyDataTable(DatabaseManager.TableNamesEnum.ListingTemplateItemSpecifics, whereClause);

            foreach (DataRow drListingItemSpecific in dtListingItemSpecific.Rows)
            {
                DataRow drListingTemplateItemSpecific = dtListingTemplateItemSpecific.NewRow();

                InitListingTemplateItemSpecificsFromListing(listingTemplateID, drListingItemSpecific, drListingTemplateItemSpecific);

                dtListingTemplateItemSpecific.Rows.Add(drListingTemplateItemSpecific);
            }

            // A single save writes all copied specifics; an exception in the loop above means none
            // of them are saved.
            DbManager.SaveChanges(dtListingTemplateItemSpecific, DatabaseManager.TableNamesEnum.ListingTemplateItemSpecifics.ToString());
        }

        /// <summary>
        /// Copy variation pictures from the Listing to a new ListingTemplate
        /// </summary>
        /// <param name="listingID"></param>
        /// <param name="listingTemplateID"></param>
        private static
        void
        CopyListingVariationPictures(
                long listingID,
                long listingTemplateID
                )
        {
            // Variation pictures are copied before the variations themselves; each call only reads
            // by listing ID and writes under the template ID, so neither depends on the other's
            // result.
            DataTable dtListingVariationPicture = DbManager.GetListingVariationPictures(listingID);
            if (dtListingVariationPicture == null
                || dtListingVariationPicture.Rows.Count == 0)
            {
                return;
            }
            string whereClause = "ListingTemplateID = -1";
            DataTable dtListingTemplateVariationPicture = DbManager.GetEmptyDataTable(DatabaseManager.TableNamesEnum.ListingTemplateVariationPictures, whereClause);

            foreach (DataRow drListingVariationPicture in dtListingVariationPicture.Rows)
            {
                DataRow drListingTemplateVariationPicture = dtListingTemplateVariationPicture.NewRow();

                InitListingTemplateVariationPicturesFromListing(listingTemplateID, drListingVariationPicture, drListingTemplateVariationPicture);

                dtListingTemplateVariationPicture.Rows.Add(drListingTemplateVariationPicture);
            }

            // All picture rows for the template are written together here.
            DbManager.SaveChanges(dtListingTemplateVariationPicture, DatabaseManager.TableNamesEnum.ListingTemplateVariationPictures.ToString());
        }

        /// <summary>
        /// Copy variations from the Listing to a new ListingTemplate
        /// </summary>
        /// <param name="listingID"></param>
        /// <param name="listingTemplateID"></param>
        private static
        void
        CopyListingVariations(
                        long listingID,
                        long listingTemplateID
                        )
        {
            // Loads every variation of the listing; when there are none, the template gets no
            // variation rows.
            DataTable dtListingVariation = DbManager.GetListingVariations(listingID);
            if (dtListingVariation == null
                || dtListingVariation.Rows.Count == 0)
            {
                return;
            }
            string whereClause = "ListingTemplateID = -1";
            DataTable dtListingTemplateVariation = DbManager.GetEmptyDataTable(DatabaseManager.TableNamesEnum.ListingTemplateVariations, whereClause);

            foreach (DataRow drListingVariation in dtListingVariation.Rows)
            {
                DataRow drListingTemplateVariation = dtListingTemplateVariation.NewRow();

                InitListingTemplateVariationsFromListing(listingTemplateID, drListingVariation, drListingTemplateVariation);

                dtListingTemplateVariation.Rows.Add(drListingTemplateVariation);
            }

            // One save for all copied variations of this listing.
            DbManager.SaveChanges(dtListingTemplateVariation, DatabaseManager.TableNamesEnum.ListingTemplateVariations.ToString());
        }

        /// <summary>
        /// Initialize data in the ListingTemplateShippingCostOverride db table
        /// based on data from the ListingShippingCostOverride db table
        /// </summary>
        /// <param name="listingTemplateID"></param>
        /// <param name="drListingShippingCostOverride"></param>
        /// <param name="drListingTemplateShippingCostOverride"></param>
        private static
        void
        InitListingTemplateShippingCostOverrideFromListing(
        long listingTemplateID,
        DataRow drListingShippingCostOverride,
        DataRow drListingTemplateShippingCostOverride
        )
        {
            // Both rows must be non-null; a null argument stops the copy before any column is
            // written.
            if (drListingShippingCostOverride == null)
            {
                throw new ArgumentNullException("Null argument: Listing shipping cost override Data can not be null");
            }

            if (drListingTemplateShippingCostOverride == null)
            {
                throw new ArgumentNullException("Null argument: ListingTemplate shipping cost override Data can not be null");
            }

            // The new row is tied to the template by ID. The five shipping columns are copied
            // unchanged, so service type, priority, costs and surcharge match the listing's
            // values.
            drListingTemplateShippingCostOverride["ListingTemplateID"] = listingTemplateID;
            drListingTemplateShippingCostOverride["ShippingServiceType"] = drListingShippingCostOverride["ShippingServiceType"];
            drListingTemplateShippingCostOverride["ShippingServicePriority"] = drListingShippingCostOverride["ShippingServicePriority"];
            drListingTemplateShippingCostOverride["ShippingServiceCost"] = drListingShippingCostOverride["ShippingServiceCost"];
            drListingTemplateShippingCostOverride["ShippingServiceAdditionalCost"] = drListingShippingCostOverride["ShippingServiceAdditionalCost"];
            drListingTemplateShippingCostOverride["ShippingSurcharge"] = drListingShippingCostOverride["ShippingSurcharge"];
        }

        /// <summary>
        /// Copies one compatibility row's CompatibilityNamesAndValues text and notes under the
        /// given template ID; both rows must be non-null.
        /// </summary>
        private static
        void
        InitListingTemplateCompatibilitiesFromListing(
        long listingTemplateID,
        DataRow drListingCompatibility,
        DataRow drListingTemplateCompatibility
        )
        {
            if (drListingCompatibility == null)
            {
                throw new ArgumentNullException("Null argument: Listing Compatibility Data can not be null");
            }

            if (drListingTemplateCompatibility == null)
            {
                throw new ArgumentNullException("Null argument: ListingTemplate Compatibility Data can not be null");
            }

            drListingTemplateCompatibility["ListingTemplateID"] = listingTemplateID;
            drListingTemplateCompatibility["CompatibilityNamesAndValues"] = drListingCompatibility["CompatibilityNamesAndValues"];
            drListingTemplateCompatibility["CompatibilityNotes"] = drListingCompatibility["CompatibilityNotes"];
        }
        /// <summary>
        /// Copies one item specific (name, value, source and the variation-use flag) under the
        /// given template ID; both rows must be non-null.
        /// </summary>
        private static
        void
        InitListingTemplateItemSpecificsFromListing(
        long listingTemplateID,
        DataRow drListingItemSpecific,
        DataRow drListingTemplateItemSpecific
        )
        {
            if (drListingItemSpecific == null)
            {
                throw new ArgumentNullException("Null argument: Listing item specific Data can not be null");
            }

            if (drListingTemplateItemSpecific == null)
            {
                throw new ArgumentNullException("Null argument: ListingTemplate item specific Data can not be null");
            }

            drListingTemplateItemSpecific["ListingTemplateID"] = listingTemplateID;
            drListingTemplateItemSpecific["Name"] = drListingItemSpecific["Name"];
            drListingTemplateItemSpecific["Value"] = drListingItemSpecific["Value"];
            drListingTemplateItemSpecific["Source"] = drListingItemSpecific["Source"];
            drListingTemplateItemSpecific["IsUsedByVariations"] = drListingItemSpecific["IsUsedByVariations"];
        }
        /// <summary>
        /// Copies one variation picture link (the variation value and its PictureID) under the
        /// given template ID; both rows must be non-null.
        /// </summary>
        private static
        void
        InitListingTemplateVariationPicturesFromListing(
        long listingTemplateID,
        DataRow drListingVariationPicture,
        DataRow drListingTemplateVariationPicture
        )
        {
            if (drListingVariationPicture == null)
            {
                throw new ArgumentNullException("Null argument: Listing variation picture Data can not be null");
            }

            if (drListingTemplateVariationPicture == null)
            {
                throw new ArgumentNullException("Null argument: ListingTemplate variation picture Data can not be null");
            }

            drListingTemplateVariationPicture["ListingTemplateID"] = listingTemplateID;
            drListingTemplateVariationPicture["VariationSpecificValue"] = drListingVariationPicture["VariationSpecificValue"];
            drListingTemplateVariationPicture["PictureID"] = drListingVariationPicture["PictureID"];
        }
        /// <summary>
        /// Copies one variation row under the given template ID; both rows must be non-null.
        /// </summary>
        private static
        void
        InitListingTemplateVariationsFromListing(
        long listingTemplateID,
        DataRow drListingVariation,
        DataRow drListingTemplateVariation
        )
        {
            if (drListingVariation == null)
            {
                throw new ArgumentNullException("Null argument: Listing variation Data can not be null");
            }

            if (drListingTemplateVariation == null)
            {
                throw new ArgumentNullException("Null argument: ListingTemplate variation Data can not be null");
            }

            drListingTemplateVariation["ListingTemplateID"] = listingTemplateID;
            drListingTemplateVariation["SKU"] = drListingVariation["SKU"];
            drListingTemplateVariation["StartPrice"] = drListingVariation["StartPrice"];
            drListingTemplateVariation["Quantity"] = drListingVariation["Quantity"];
            drListingTemplateVariation["VariationSpecifics"] = drListingVariation["VariationSpecifics"];
            // Cost, stock and the EAN, ISBN and UPC codes are copied with the variation, so each
            // template variation keeps the same SKU-level data as its listing variation.
            drListingTemplateVariation["UnitCost"] = drListingVariation["UnitCost"];
            drListingTemplateVariation["UnitsAvailable"] = drListingVariation["UnitsAvailable"];
            drListingTemplateVariation["EAN"] = drListingVariation["EAN"];
            drListingTemplateVariation["ISBN"] = drListingVariation["ISBN"];
            drListingTemplateVariation["UPC"] = drListingVariation["UPC"];
        }

        #endregion InventoryItems

        #region Others

        /// <summary>
        /// Stores a window's position, size and state as one setting, keyed by the setting name
        /// plus the current Windows user name, so each user gets a separate placement. It does
        /// nothing when DbManager is null, and every exception is swallowed, so a failed save never
        /// reaches the caller.
        /// </summary>
        internal static void SaveWindowState(DataObject.SettingNameEnum settingNameEnum, double top, double left, double height, double width, WindowState windowState)
        {
            try
            {
                if (DbManager == null)
                    return;

                string settingName = settingNameEnum.ToString() + "_" + MainWindowViewModel.WindowsUserName;
                // The fixed order is t, l, h, w, s. For example, top 100, left 50, height 600,
                // width 800 and Normal give "t=100,l=50,h=600,w=800,s=Normal". GetWindowState
                // reads the parts by position, so the order here and there must match.
                string settingValue = "t=" + top + ",l=" + left + ",h=" + height + ",w=" + width + ",s=" + windowState.ToString();
                DbManager.SaveSettings(settingName, settingValue);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads back what SaveWindowState stored. The outputs start as 0, 0, 0, 0 and Maximized,
        /// and they keep those values when DbManager is null, when no setting exists or is blank,
        /// or when the value does not split into exactly five comma-separated parts.
        /// </summary>
        internal static void GetWindowState(DataObject.SettingNameEnum settingNameEnum, out double top, out double left, out double height, out double width, out WindowState windowState)
        {
            top = 0;
            left = 0;
            height = 0;
            width = 0;
            windowState = WindowState.Maximized;
            try
            {
                string settingName = settingNameEnum.ToString() + "_" + MainWindowViewModel.WindowsUserName;
                string settingValue = null;
                if (DbManager != null)
                    settingValue = DbManager.GetSettingValue(settingName);
                if (string.IsNullOrWhiteSpace(settingValue))
                    return;
                string[] mainComponentsOfSettingValue = settingValue.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                if (mainComponentsOfSettingValue == null)
                    return;
                // Exactly five parts are required. Each part is then split on "=" and its second
                // piece is used; the key letters are never checked, so position alone decides
                // which value is which.
                if (mainComponentsOfSettingValue.Length != 5)
                    return;
                string[] subComponentsOfMainComponentsOfSettingValue = null;
                subComponentsOfMainComponentsOfSettingValue = mainComponentsOfSettingValue[0].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                // Values are assigned one at a time inside the try, so a parse failure keeps the
                // ones already set. If height fails to parse, top and left hold parsed values,
                // height and width stay 0, and the state stays Maximized.
                top = Convert.ToDouble(subComponentsOfMainComponentsOfSettingValue[1]);
                subComponentsOfMainComponentsOfSettingValue = mainComponentsOfSettingValue[1].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                left = Convert.ToDouble(subComponentsOfMainComponentsOfSettingValue[1]);
                subComponentsOfMainComponentsOfSettingValue = mainComponentsOfSettingValue[2].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                height = Convert.ToDouble(subComponentsOfMainComponentsOfSettingValue[1]);
                subComponentsOfMainComponentsOfSettingValue = mainComponentsOfSettingValue[3].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                width = Convert.ToDouble(subComponentsOfMainComponentsOfSettingValue[1]);
                subComponentsOfMainComponentsOfSettingValue = mainComponentsOfSettingValue[4].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                // Enum.Parse expects a WindowState name such as Normal, Minimized or Maximized,
                // which is the form windowState.ToString() wrote.
                windowState = (WindowState)Enum.Parse(typeof(WindowState), subComponentsOfMainComponentsOfSettingValue[1]);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Makes any folder whose ParentFolderID points at a FolderID that no longer exists in
        /// Folders a top-level folder by setting its parent to NULL. Folders with a valid parent,
        /// or whose parent is already NULL, are left as they are.
        /// </summary>
        internal static void RepairOrphanedFoldersIfMissingParentFolder()
        {
            string sqlCommand = "UPDATE Folders SET ParentFolderID = NULL WHERE ParentFolderID NOT IN (SELECT FolderID FROM Folders)";
            DbManager.ExecuteSQL(sqlCommand);
        }

        #endregion Others

        #region BulkDataExchangeTests

        /// <summary>
        /// Exercises the Bulk Data Exchange flow for one fixed test user: lists existing jobs,
        /// records them, fetches results of completed ones, then submits a new AddFixedPriceItem
        /// upload job and records its status. A failed GetJobs call skips only the first part; a
        /// failed submit or status call ends the method before anything is recorded for the new
        /// job.
        /// </summary>
        public static void RunAllLMSTests()
        {
            string eBayUserID = "testuser_sample01";
            SiteCodeType siteID;
            // GetApiManager also sets siteID, which is passed to the job calls made here.
            eBayAPIManagerType apiManager = GetApiManager(eBayUserID, out siteID);
            BulkDataExchangeServiceResponseType response = apiManager.GetJobs(siteID);
            if(response.IsSuccessful())
            {
                var getJobsResponse = response.ApiResponse as GetJobsResponse;
                if (getJobsResponse.jobProfile != null && getJobsResponse.jobProfile.Length > 0)
                {
                    foreach (var jobProfile in getJobsResponse.jobProfile)
                    {
                        // Add or update job in db
                        SaveJobInDb(eBayUserID, jobProfile);

                        // Created, Invalid and Aborted jobs get no further handling. Only
                        // Completed ones have their response file fetched; any other status is
                        // just saved.
                        if (jobProfile.jobStatus == JobStatus.Created || jobProfile.jobStatus == JobStatus.Invalid || jobProfile.jobStatus == JobStatus.Aborted)
                        {
                            continue;
                        }
                        if(jobProfile.jobStatus == JobStatus.Completed)
                        {
                            DownloadResponseFileIfNeeded(eBayUserID, jobProfile);
                        }
                    }
                }
            }

            response = SubmitAddFixedPriceItemsTestJob(eBayUserID);
            if(!response.IsSuccessful())
            {
                return;
            }

            // The UUID comes from the request object and maxFileSize from the create response;
            // both are handed to AddJobInDb along with the job profile.
            string uploadJobUUID = (response.ApiRequest as CreateUploadJobRequest).UUID;
            string maxFileSize = (response.ApiResponse as CreateUploadJobResponse).maxFileSize;

            // The new job's status is looked up with the jobId from the create response, and only
            // the first profile returned is stored.
            response = GetJobStatus(eBayUserID, (response.ApiResponse as CreateUploadJobResponse).jobId);
            if (!response.IsSuccessful())
            {
                return;
            }

            GetJobStatusResponse getJobStatusResponse = response.ApiResponse as GetJobStatusResponse;
            if(getJobStatusResponse.jobProfile != null && getJobStatusResponse.jobProfile.Length > 0)
            {
                AddJobInDb(eBayUserID, (response.ApiResponse as GetJobStatusResponse).jobProfile[0],
                    uploadJobUUID, maxFileSize, null);
            }
        }

        /// <summary>
        /// Builds one AddFixedPriceItem request around the sample item and submits it as an upload
        /// job for the user's site. The response is returned unchanged, so the caller can check
        /// success and read the request and create-job data from it.
        /// </summary>
        private static BulkDataExchangeServiceResponseType SubmitAddFixedPriceItemsTestJob(string eBayUserID)
        {
            SiteCodeType siteID;
            eBayAPIManagerType apiManager = GetApiManager(eBayUserID, out siteID);
            AddFixedPriceItemRequestType addFixedPriceItemRequest = null;
            addFixedPriceItemRequest = new AddFixedPriceItemRequestType();
            addFixedPriceItemRequest.Version = ApiManager.eBayAPIVersion;
            addFixedPriceItemRequest.DetailLevel = new DetailLevelCodeType[] { DetailLevelCodeType.ReturnAll };

            // create the new item to be added
            addFixedPriceItemRequest.Item = PrepareFixedPriceItem1ForUSSite(eBayUserID);

            var objectsToConvertToXMLString = new List<object>();
            // SubmitJob takes a list of objects to turn into XML, so the single request is wrapped
            // in a one-item list.
            objectsToConvertToXMLString.Add(addFixedPriceItemRequest);

            var response = apiManager.SubmitJob(
                siteID,
                eBayAPIManager.UploadJobTypeEnum.AddFixedPriceItem,
                objectsToConvertToXMLString);

            return response;
        }

        private static ItemType PrepareFixedPriceItem1ForUSSite(string eBayUserID)
        {
            // Builds a fixed sample US fixed-price item for the given seller. Each value-type
            // field is paired with its Specified flag set to true; XmlSerializer leaves out a
            // field whose Specified flag is false, so dropping a flag would drop that field from
            // the request.
            ItemType itemType = new ItemType();

            // the seller of the item
            itemType.Seller = new UserType();
            itemType.Seller.UserID = eBayUserID;

            // the selling site;
            itemType.Site = SiteCodeType.US;
            itemType.SiteSpecified = true;

            // the title of the item
            itemType.Title = "Created via LMS - 001";

            // the condition of the item
            itemType.ConditionID = 1000;
            itemType.ConditionIDSpecified = true;

            // the primary category of the item
            itemType.PrimaryCategory = new CategoryType();
            itemType.PrimaryCategory.CategoryID = "29792";

            // the currency for the amounts
            itemType.Currency = CurrencyCodeType.USD;
            itemType.CurrencySpecified = true;

            // the listing type of the item
            itemType.ListingType = ListingTypeCodeType.FixedPriceItem;
            itemType.ListingTypeSpecified = true;

            // the price of the item
            itemType.StartPrice = new AmountType();
            itemType.StartPrice.Value = 24.99;
            // The price reuses the item's currency, so the item and its start price are both in
            // USD.
            itemType.StartPrice.currencyID = itemType.Currency;

            // the quantity of the item
            itemType.Quantity = 25;
            itemType.QuantitySpecified = true;

            // the listing duration of the item
            itemType.ListingDuration = "GTC";

            // the location of the item
            itemType.Location = "San Jose, California";

            // the postal code associated with the location
            itemType.PostalCode = "95125";

            // the country of the location
            itemType.Country = CountryCodeType.US;
            itemType.CountrySpecified = true;

            // the profiles used
            itemType.SellerProfiles = new SellerProfilesType();

            // Payment Profiles
            itemType.SellerProfiles.SellerPaymentProfile = new SellerPaymentProfileType();
            // Payment, shipping and return terms are given only as profile IDs, each with its
            // Specified flag set so the ID is serialized.
            itemType.SellerProfiles.SellerPaymentProfile.PaymentProfileID = 5002874000;
            itemType.SellerProfiles.SellerPaymentProfile.PaymentProfileIDSpecified = true;

            // Shipping Profile
            itemType.SellerProfiles.SellerShippingProfile = new SellerShippingProfileType();
            itemType.SellerProfiles.SellerShippingProfile.ShippingProfileID = 5002876000;
            itemType.SellerProfiles.SellerShippingProfile.ShippingProfileIDSpecified = true;

            // Return Policy
            itemType.SellerProfiles.SellerReturnProfile = new SellerReturnProfileType();
            itemType.SellerProfiles.SellerReturnProfile.ReturnProfileID = 5002875000;
            itemType.SellerProfiles.SellerReturnProfile.ReturnProfileIDSpecified = true;

            return itemType;
        }
        #endregion BulkDataExchangeTests

        #region Static Constants
        /// <summary>
        /// OAuth scope list for the Google Drive API; DriveService.Scope.Drive requests full read
        /// and write access to the user's Drive files.
        /// </summary>
        internal static string[] Scopes =
        {
            DriveService.Scope.Drive
        };
        /// <summary>
        /// Several of these key strings equal column names copied in
        /// InitListingTemplateFromListing, for example ListingType, HitCounter, ShippingPackage,
        /// ConsignorID and the WL profile IDs.
        /// </summary>
        internal static string MEASUREMENT_SYSTEM = "MeasurementSystem";
        internal static string AD_TEMPLATE_ID = "AdTemplateID";
        internal static string LISTING_TYPE = "ListingType";
        internal static string LISTING_DURATION = "ListingDuration";
        internal static string EBAY_USERID_STORE_CATEGORY_ID = "eBayUserIDAndStorefront_StoreCategoryID";
        internal static string EBAY_USERID_STORE_CATEGORY2_ID = "eBayUserIDAndStorefront_StoreCategory2ID";
        internal static string SITEID_AND_LISTING_DESIGNER_THEME_ID = "SiteIDAndListingDesignerThemeID";
        internal static string WL_PAYMENT_PROFILE_ID = "WLPaymentProfileID";
        internal static string WL_SHIPPING_PROFILE_ID = "WLShippingProfileID";
        internal static string WL_RETURN_PROFILE_ID = "WLReturnProfileID";
        internal static string CONSIGNOR_ID = "ConsignorID";
        internal static string CONSIGNOR_POLICY_ID = "ConsignorPolicyID";
        internal static string SITE = "Site";
        internal static string EBAY_USER_ID = "eBayUserID";
        internal static string STORAGE_LOCATION_ID = "StorageLocationID";
        internal static string RULE_ID = "RuleID";
        internal static string HIT_COUNTER = "HitCounter";
        internal static string SHIPPING_PACKAGE = "ShippingPackage";
        internal static string TOTALS = "T O T A L S . . .";
        #endregion Static Constants

        #region Private Static Fields
        /// <summary>
        /// These fields are static, so one instance of each is shared by every caller of BLManager
        /// for the life of the process; both dictionaries start empty.
        /// </summary>
        private static Dictionary<string, string> mapOfIDColumnNameToItsTitle = new Dictionary<string, string>();
        private static UtcToLocalDateTimeConverter utcToLocalDateTimeConverter = new UtcToLocalDateTimeConverter();
        private static Dictionary<FeatureIDEnum, SubscriptionLevelEnum> mapOfMinSubscriptionLevelNeededByFeatureID = new Dictionary<FeatureIDEnum, SubscriptionLevelEnum>();
        #endregion Private Static Fields
    }

    #region Other Classess

    /// <summary>
    /// View model for a bulk title change; it holds the text to put in front of titles and sets its
    /// own header.
    /// </summary>
    public class BulkChangeTitleViewModel : BaseViewModel
    {
        private string _prefixTitleWith;
        public string PrefixTitleWith
        {
            get
            {
                return _prefixTitleWith;
            }
            set
            {
                // The setter goes through SetNotifyingProperty, which takes the property
                // expression to name the property being changed, so bound views can be told of the
                // new value.
                SetNotifyingProperty(() => PrefixTitleWith, ref _prefixTitleWith, value);
            }
        }      

        /// <summary>
        /// owner is optional and is passed on to BaseViewModel; the header text is set once here.
        /// </summary>
        public BulkChangeTitleViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Bulk Change Title";
        }
    }

    internal class BulkChangeConditionDescriptionViewModel
    {
    }
    #endregion Other Classess
}
