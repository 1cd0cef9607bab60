/*
 * Provides data access for a SQL-backed store as one part of a partial database manager class. It
 * seeds system invoice template tags, saves user ad template tags, ad templates, custom fields and
 * CIS name/value pairs, reads views, folders, pick lists and buyer emails, and bulk-updates
 * archive, obsolete and inventory-tracking flags. Most reads build a SQL string, fill the numbered
 * @p parameters from GetDbParameters, and pass both to ExecuteSelectSQL. Most writes either run a
 * single ExecuteSQL statement, or load a DataTable, edit or add a row, and hand the table to
 * SaveChanges with the table name. Optional connection and transaction arguments are passed
 * straight through, so callers can run several of these calls inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Common;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        #region InvoiceTemplateTags

        /// <summary>
        /// Seeds the built-in invoice template tags: 42 entries, each with empty HTMLContent and
        /// IsSystem set to true. They are handed to SaveSystemInvoiceTemplateTags, which matches
        /// stored system rows by TagName, so calling this again updates those rows instead of
        /// adding a second copy.
        /// </summary>
        internal void InsertDefaultInvoiceTemplateTags()
        {
            List<AdTemplateTagDOType> listOfSystemDefinedInvoiceTemplateTags = new List<AdTemplateTagDOType>();
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("BuyerName", "Buyer name", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("BuyerStreet", "Buyer street", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("BuyerStreet1", "Buyer street1", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("BuyerStreet2", "Buyer street2", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("BuyerCity", "Buyer city", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("BuyerStateOrProvince", "Buyer state/province", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("BuyerPostalCode", "Buyer zip/postal code", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("BuyerCountryName", "Buyer country name", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("BuyerPhone", "Buyer phone", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("SellerName", "Seller name", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("SellerStreet", "Seller street", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("SellerStreet1", "Seller street1", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("SellerStreet2", "Seller street2", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("SellerCity", "Seller city", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("SellerStateOrProvince", "Seller state/province", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("SellerPostalCode", "Seller zip/postal code", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("SellerCountryName", "Seller country name", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("SaleDate", "Date of sale", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("ItemID", "eBay Item ID", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("ItemTitle", "Item title", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("Quantity", "Quantity sold", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("UnitPrice", "Unit price", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("SubTotal", "SubTotal = Quantity times Unit price", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("ShippingServiceDescription", "Shipping service used for shipping", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("ShippingCharged", "Shipping amount charged for the order", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("SalesTaxAmount", "Sales tax amount charged for the order", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("AdjustmentAmount", "Adjustment amount for the order", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("TotalQuantity", "Total Quantity", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("OrderTotal", "Order Total", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("Currency", "Currency for the order", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("Picture1", "First Picture of the listing", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("Picture2", "Second Picture of the listing", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("Picture3", "Third Picture of the listing", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("Picture4", "Fourth Picture of the listing", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("Picture5", "Fifth Picture of the listing", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("Picture6", "Sixth Picture of the listing", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("Picture7", "Seventh Picture of the listing", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("Picture8", "Eighth Picture of the listing", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("Picture9", "Ninth Picture of the listing", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("Picture10", "Tenth Picture of the listing", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("Picture11", "Eleventh Picture of the listing", string.Empty, true));
            listOfSystemDefinedInvoiceTemplateTags.Add(new AdTemplateTagDOType("Picture12", "Twelveth Picture of the listing", string.Empty, true));

            // Everything that touches the database happens in this call; building the list above
            // only creates objects in memory.
            this.SaveSystemInvoiceTemplateTags(listOfSystemDefinedInvoiceTemplateTags);
        }

        /// <summary>
        /// Upserts system tags in one batch. It loads every stored system tag, adds a temporary
        /// Deleted column, then finds or creates one row per tag in the list. After that it drops
        /// the temporary column through RemoveDeletedColumnFromTable and saves the whole table with
        /// one SaveChanges call.
        /// </summary>
        private void SaveSystemInvoiceTemplateTags(List<AdTemplateTagDOType> listOfSystemDefinedInvoiceTemplateTags)
        {
            // Only rows with IsSystem true are loaded. A user tag that shares a name with a system
            // tag is therefore never matched here, and a separate new row is built for the system
            // tag.
            string strSQL = "SELECT * FROM " + TableNamesEnum.InvoiceTemplateTags + " WHERE IsSystem = 'true'";
            DataTable dtInvoiceTemplateTags = this.ExecuteSelectSQL(strSQL);
            //Add "Deleted" column to the table
            DataColumn deletedColumn = AddDeletedColumnToTable(dtInvoiceTemplateTags);
            //Process all the invoice template tags in the list
            foreach (AdTemplateTagDOType t in listOfSystemDefinedInvoiceTemplateTags)
            {
                // This is a DataTable.Select filter expression that runs in memory. For example,
                // the tag BuyerName produces the filter TagName = 'BuyerName'. If several rows
                // match, only the first one is used below.
                DataRow[] foundRows = dtInvoiceTemplateTags.Select(string.Format("TagName = '{0}'", t.TagName));
                DataRow dr = null;
                bool isNewRow = false;
                // DataTable.Select returns an empty array when nothing matches. The Length test is
                // what sends a missing tag to the NewRow branch.
                if (foundRows != null && foundRows.Length > 0)
                {
                    dr = foundRows[0];
                }
                else
                {
                    dr = dtInvoiceTemplateTags.NewRow();
                    isNewRow = true;
                }
                //Mark dr as 'not deleted'
                dr[deletedColumn] = false;
                //If dr is not new (that is, it was fetched from the database), call AcceptChanges() on it
                //This will mark it RowState = "Unchanged" so that it will not trigger the re-upload event
                if (!isNewRow)
                {
                    // AcceptChanges runs after the Deleted mark and before the field writes.
                    // Because of this order, only the SetFieldValue calls below can move an
                    // existing row out of Unchanged; the bookkeeping mark alone leaves it
                    // untouched.
                    dr.AcceptChanges();
                }
                this.SetFieldValue(dr, "TagName", t.TagName);
                this.SetFieldValue(dr, "Description", t.Description);
                // Trimming makes the stored HTML free of leading and trailing whitespace. Every
                // default tag passes string.Empty, so these rows store an empty string.
                this.SetFieldValue(dr, "HTMLContent", t.HTMLContent.Trim());
                this.SetFieldValue(dr, "IsSystem", t.IsSystem);
                if (isNewRow)
                {
                    // A new row is added only after its fields are set. The table then holds it in
                    // the Added state, and SaveChanges receives it as an insert.
                    dtInvoiceTemplateTags.Rows.Add(dr);
                }
            }

            // The temporary column is removed before saving, so the table passed to SaveChanges
            // has only the columns loaded from the database.
            RemoveDeletedColumnFromTable(dtInvoiceTemplateTags, deletedColumn);
            this.SaveChanges(dtInvoiceTemplateTags, TableNamesEnum.InvoiceTemplateTags.ToString());
        }

        #endregion

        #region InvoiceTemplates

        /// <summary>
        /// Returns every invoice template row, sorted alphabetically by Title, with no filter.
        /// </summary>
        public DataTable GetAllInvoiceTemplates()
        {
            string strSQL = "SELECT * FROM " + TableNamesEnum.InvoiceTemplates + " ORDER BY Title";
            return this.ExecuteSelectSQL(strSQL);
        }

        #endregion

        #region AdTemplateTags

        /// <summary>
        /// Returns a list of tags for use in ad templates; includes both system and user defined tags; First list system tags and then user tags
        /// </summary>
        /// <returns>List of ad template tag DO which can be used in creating ad templates</returns>
        public DataTable GetAllTagsUsableInListingTemplate()
        {
            // Builds one column of names. Every ad template tag name, system or user, is combined
            // with the name of each custom field of type Products plus a " (Custom Field)" suffix;
            // for example, the custom field Color appears as "Color (Custom Field)". UNION removes
            // duplicate names. ORDER BY sorts the combined result as a single alphabetical list
            // under the first column's name, TagName.
            string strSQL = "SELECT TagName FROM " + TableNamesEnum.AdTemplateTags + " UNION SELECT (CFName + ' (Custom Field)') FROM " +
                TableNamesEnum.CustomFields + " WHERE CFType = 'Products' ORDER BY TagName";
            return this.ExecuteSelectSQL(strSQL);
        }

        public DataTable GetAllUserDefinedAdTemplateTags()
        {
            // Returns full rows for user tags only, ordered by name. System tags are filtered out
            // by the IsSystem test.
            string strSQL = "SELECT * FROM " + TableNamesEnum.AdTemplateTags + " WHERE IsSystem = 'false' ORDER BY TagName";
            return this.ExecuteSelectSQL(strSQL);
        }

        /// <summary>
        /// Saves the user defined AdTemplateTags passed as input. This function cannot save the system tags.
        /// </summary>
        /// <param name="adTemplateTagDO">
        /// The ad template to be saved.
        /// </param>
        /// <param name="errorMessage">
        /// This is an out variable that will return any meaningful error messages which the caller can display on the UI.
        /// </param>
        /// <returns>A success/failure indicator</returns>
        public bool SaveUserDefinedAdTemplateTag(AdTemplateTagDOType adTemplateTagDO, out string errorMessage)
        {
            // The message starts empty so that a successful save hands an empty string back to the
            // caller.
            errorMessage = string.Empty;
            //If trying to save system defined template tag, return error
            if (adTemplateTagDO.IsSystem == true)
            {
                // Rejects the request before any query runs when the input object itself is
                // flagged as a system tag.
                errorMessage = "Saving of a System tag is not supported";
                return false;
            }

            // The lookup is by name alone, with no IsSystem filter. This lets it find a system tag
            // with the same name and block the save further down.
            string strSQL = "SELECT * FROM " + TableNamesEnum.AdTemplateTags + " WHERE TagName = @p1";
            DbParameter[] parameters = this.GetDbParameters(1);
            parameters[0].Value = adTemplateTagDO.TagName;

            DataTable dtTemplateTags = this.ExecuteSelectSQL(strSQL, parameters);
            DataRow adTemplateTagRow = null;
            if (dtTemplateTags == null || dtTemplateTags.Rows.Count == 0)
            {
                //Create a new template
                adTemplateTagRow = dtTemplateTags.NewRow();
                // TagName and IsSystem are written only when the row is created. An existing user
                // row keeps its stored name and flag, and only Description and HTMLContent change.
                adTemplateTagRow["TagName"] = adTemplateTagDO.TagName;
                adTemplateTagRow["IsSystem"] = false;
                dtTemplateTags.Rows.Add(adTemplateTagRow);
            }
            else
            {
                //Saving an existing template
                adTemplateTagRow = dtTemplateTags.Rows[0];
                // Protects system tags from being overwritten under a user name. For example,
                // after InsertDefaultInvoiceTemplateTags has run, saving a user tag named
                // BuyerName finds that row, reads IsSystem as true, and returns false with the
                // message below.
                bool isExistingTagSystemDefined = Convert.ToBoolean(adTemplateTagRow["IsSystem"]);
                //If the existing row is a system defined template tag, return error
                if (isExistingTagSystemDefined == true)
                {
                    errorMessage = "There is a system defined tag of the same name. Please use a different name.";
                    return false;
                }
            }

            // These two fields are written for both new and existing rows, so an edit replaces the
            // description and the trimmed HTML in one save.
            this.SetFieldValue(adTemplateTagRow, "Description", adTemplateTagDO.Description);
            this.SetFieldValue(adTemplateTagRow, "HTMLContent", adTemplateTagDO.HTMLContent.Trim());

            // The method's result is the SaveChanges result, so a failed write reports false while
            // errorMessage stays empty.
            return this.SaveChanges(dtTemplateTags, TableNamesEnum.AdTemplateTags.ToString());
        }

        #endregion

        #region Views

        /// <summary>
        /// Packs the loose arguments into a ViewDO and passes it, with the same connection and
        /// transaction, to the SaveView overload that takes a ViewDO. numOfFrozenColumns defaults
        /// to 0 when the caller leaves it out.
        /// </summary>
        public void SaveView(ViewTypeEnum viewType, string viewName, bool isSystem, bool isDefault, bool isPublic, string createdBy,
            List<ViewColumnDO> selectedColumns, int numOfFrozenColumns = 0, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            ViewDO viewDO = new ViewDO();
            viewDO.ViewType = viewType;
            viewDO.ViewName = viewName;
            viewDO.IsSystem = isSystem;
            viewDO.IsPublic = isPublic;
            viewDO.CreatedBy = createdBy;
            viewDO.ViewColumns = selectedColumns;
            viewDO.NumOfFrozenColumns = numOfFrozenColumns;

            this.SaveView(viewDO, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Returns each view name stored for the type once, in alphabetical order. The type is
        /// matched by its enum name as text; for example, ViewTypeEnum.ListingsList is matched as
        /// "ListingsList".
        /// </summary>
        public List<string> GetListOfViewNamesForType(ViewTypeEnum viewType, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string strSQL = "SELECT DISTINCT ViewName FROM " + TableNamesEnum.Views + " WHERE ViewType = @p1 ORDER BY ViewName";
            DbParameter[] parameters = this.GetDbParameters(1);
            parameters[0].Value = viewType.ToString();
            DataTable dtViewNames = this.ExecuteSelectSQL(strSQL, parameters, dbConnection, dbTransaction);
            List<string> listOfViewNames = new List<string>();
            foreach (DataRow r in dtViewNames.Rows)
            {
                // The 'as string' cast yields null for a DBNull value instead of throwing, so a
                // row with no name becomes a null entry in the list.
                listOfViewNames.Add(r["ViewName"] as string);
            }

            return listOfViewNames;
        }

        /// <summary>
        /// Retrieves a view object corresponding to the passed viewType and viewName from the database
        /// </summary>
        /// <param name="viewType">
        /// The ViewTypeEnum corresponding to the view UI on which the view will be applied (for example, ViewTypeEnum.ListingsList for showing views in the Listings the list
        /// </param>
        /// <param name="viewName">
        /// The name of the view object that will be retrieved from the Database
        /// </param>
        /// <returns>
        /// View DataTable object corresponding to the passed parameters
        /// </returns>
        public DataTable GetView(ViewTypeEnum viewType, string viewName, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Matches on both the type name and the view name. The result can be an empty table
            // when no view matches, and can hold several rows when several rows share the pair.
            string strSQL = "SELECT * FROM " + TableNamesEnum.Views + " WHERE ViewType = @p1 AND ViewName = @p2";
            DbParameter[] parameters = this.GetDbParameters(2);
            parameters[0].Value = viewType.ToString();
            parameters[1].Value = viewName;
            DataTable dtView = this.ExecuteSelectSQL(strSQL, parameters, dbConnection, dbTransaction);
            dtView.TableName = TableNamesEnum.Views.ToString();
            return dtView;
        }

        #endregion

        #region Pictures

        /// <summary>
        /// A single UPDATE sets the new LocalPath and sets ReUploadNeeded to true together, so a
        /// picture whose local file changed is flagged for re-upload in the same statement. If no
        /// row has that PictureID, nothing changes.
        /// </summary>
        internal void UpdateLocalPathOfPicture(PictureDOType pictureDO, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            //Update LocalPath in Pictures
            string strSQL = "UPDATE " + TableNamesEnum.Pictures + " SET LocalPath = @p1, ReUploadNeeded = 'true' WHERE PictureID = @p2";
            DbParameter[] parameters = this.GetDbParameters(2);
            parameters[0].Value = pictureDO.LocalPath;
            parameters[1].Value = pictureDO.PictureID;
            this.ExecuteSQL(strSQL, parameters, dbConnection, dbTransaction); 
        }

        #endregion

        #region Folders

        /// <summary>
        /// Returns DataTable of folders for a given folderType
        /// </summary>
        internal DataTable GetFoldersView(FolderTypeEnum folderType)
        {
            // The ItemCount column is the constant 0 for every folder; this query does not count
            // anything. Folders of the given type are matched by the enum name as text and ordered
            // by Title.
            string strSQL = "SELECT f.*, 0 AS ItemCount FROM Folders f WHERE f.FolderType = @p1 ORDER BY f.Title";
            DbParameter[] parameters = this.GetDbParameters(1);
            parameters[0].Value = folderType.ToString();
            return this.ExecuteSelectSQL(strSQL, parameters);
        }


        #endregion


        #region AdTemplates

        /// <summary>
        /// Returns the rows whose TemplateID equals the given ID, using the caller's connection and
        /// transaction. The result is an empty table when none match.
        /// </summary>
        internal DataTable GetAdTemplateByID(long adTemplateID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string strSQL = "SELECT * FROM " + TableNamesEnum.AdTemplates + " WHERE TemplateID = @p1";

            DbParameter[] parameters = this.GetDbParameters(1);
            parameters[0].Value = adTemplateID;

            return this.ExecuteSelectSQL(strSQL, parameters, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Titles are matched exactly, and every row with that title is returned. This runs on its
        /// own connection, because no connection or transaction is passed on.
        /// </summary>
        internal DataTable GetAdTemplateByTitle(string adTemplateTitle)
        {
            string strSQL = "SELECT * FROM " + TableNamesEnum.AdTemplates + " WHERE Title = @p1";

            DbParameter[] parameters = this.GetDbParameters(1);
            parameters[0].Value = adTemplateTitle;

            return this.ExecuteSelectSQL(strSQL, parameters);
        }

        /// <summary>
        /// Upserts one ad template by ID. An ID with no stored row, for example 0, makes the code
        /// add a new row. On that path only Title and HTMLContent are set here, and TemplateID is
        /// left to the table.
        /// </summary>
        internal bool SaveAdTemplate(long templateID, string title, string htmlContent)
        {
            //Select the ad template where templateID = which is passed as a paramter
            string strSQL = "SELECT * FROM " + TableNamesEnum.AdTemplates + " WHERE TemplateID = @p1";

            DbParameter[] parameters = this.GetDbParameters(1);
            parameters[0].Value = templateID;

            DataTable dtAdTemplates = this.ExecuteSelectSQL(strSQL, parameters);

            // adTemplateRow points either at the freshly added row or at the first loaded row, so
            // the two SetFieldValue calls below serve both the insert and the update.
            DataRow adTemplateRow = null;
            //If the query did not return any results or the query failed to execute, create a new row in the table
            if (dtAdTemplates == null || dtAdTemplates.Rows.Count == 0)
            {
                //Create a new ad template
                adTemplateRow = dtAdTemplates.NewRow();
                dtAdTemplates.Rows.Add(adTemplateRow);
            }
            else
            {
                //update the existing ad template
                adTemplateRow = dtAdTemplates.Rows[0];
            }

            this.SetFieldValue(adTemplateRow, "Title", title);
            this.SetFieldValue(adTemplateRow, "HTMLContent", htmlContent.Trim());

            // Saves the one-row table. The true or false from SaveChanges becomes the method's
            // result.
            return this.SaveChanges(dtAdTemplates, TableNamesEnum.AdTemplates.ToString());
        }

        #endregion

        #region Transactions

        /// <summary>
        /// Returns a DataTable with transactions
        /// </summary>
        /// <param name="dbConnection">The dbConnection to use for executing this command. If null a new connection is created automatically.</param>
        /// <returns>A DataTable containing all the sale statuses in the transactions table</returns>
        internal DataTable GetListOfUniqueSaleStatuses(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Returns each non-null SaleStatus value once. null is passed as the parameter array
            // because the query has no placeholders.
            string strSQL = "SELECT DISTINCT SaleStatus FROM " + TableNamesEnum.Transactions + " WHERE SaleStatus IS NOT NULL";
            return this.ExecuteSelectSQL(strSQL, null, dbConnection, dbTransaction);
        }

        #endregion

        #region Orders

        /// <summary>
        /// Recomputes the IsPaid and IsShipped flags of every order from its timestamps. The order
        /// matters: first every order is reset to false, then IsPaid is set where PaidTime exists
        /// and IsShipped where ShippedTime exists. Without the reset, an order whose time was
        /// cleared would keep a stale true. The three statements get no shared transaction, so a
        /// reader between them can briefly see all flags false.
        /// </summary>
        public void RollupTransactionDataIntoItsOrder()
        {
            string strSQL = string.Empty;
            try
            {
                strSQL = "UPDATE " + TableNamesEnum.Orders + " SET IsPaid = 'false', IsShipped = 'false'";
                this.ExecuteSQL(strSQL, null, null, null, true, "must be unique");

                strSQL = "UPDATE " + TableNamesEnum.Orders + " SET IsPaid = 'true' WHERE PaidTime IS NOT NULL";
                this.ExecuteSQL(strSQL, null, null, null, true, "must be unique");

                strSQL = "UPDATE " + TableNamesEnum.Orders + " SET IsShipped = 'true' WHERE ShippedTime IS NOT NULL";
                this.ExecuteSQL(strSQL, null, null, null, true, "must be unique");
            }
            catch (Exception exc)
            {
                // Any exception from the three statements goes to HandleException instead of
                // reaching the caller. A failure stops the remaining updates, so the flags can be
                // left partly recomputed.
                this.HandleException(exc);
            }
        }

        #endregion

        #region Pick List

        /// <summary>
        /// Builds pick-list rows for the given order line items. It follows the chain transaction,
        /// listing (eBayItemID = ItemID), product, product picture, picture, and returns the
        /// picture paths, product Title, StorageLocationBin, SKU and QuantityPurchased. Every join
        /// is LEFT OUTER, so a sold line with no listing, product or picture still yields a row
        /// with nulls in those columns.
        /// </summary>
        internal DataTable GetPickListReport(List<string> orderLineItemIDs)
        {
            // Each GetTablePrefix result is placed right after its table name and is used as the
            // alias that qualifies every column reference in the query.
            string transactionsTableNameWithPrefix = GetTablePrefix(TableNamesEnum.Transactions);
            string listingTableNameWithPrefix = GetTablePrefix(TableNamesEnum.Listing);
            string productTableNameWithPrefix = GetTablePrefix(TableNamesEnum.Products);
            string productPicturesTableNameWithPrefix = GetTablePrefix(TableNamesEnum.ProductPictures);
            string picturesTableNameWithPrefix = GetTablePrefix(TableNamesEnum.Pictures);

            string strSQL = "SELECT " + picturesTableNameWithPrefix + ".LocalPath, " + picturesTableNameWithPrefix + ".UploadedPath, " + productTableNameWithPrefix + ".Title, " + productTableNameWithPrefix + ".StorageLocationBin, " + productTableNameWithPrefix + ".SKU, " +
                transactionsTableNameWithPrefix + ".QuantityPurchased " +
                "FROM " + TableNamesEnum.Transactions + " " + transactionsTableNameWithPrefix +
                " LEFT OUTER JOIN " + TableNamesEnum.Listing + " " + listingTableNameWithPrefix + " ON " + listingTableNameWithPrefix + ".eBayItemID = " + transactionsTableNameWithPrefix + ".ItemID " +
                "LEFT OUTER JOIN " + TableNamesEnum.Products + " " + productTableNameWithPrefix + " ON " + productTableNameWithPrefix + ".ProductID = " + listingTableNameWithPrefix + ".ProductID " +
                "LEFT OUTER JOIN " + TableNamesEnum.ProductPictures + " " + productPicturesTableNameWithPrefix + " ON " + productPicturesTableNameWithPrefix + ".ProductID = " + productTableNameWithPrefix + ".ProductID " + 
                "LEFT OUTER JOIN " + TableNamesEnum.Pictures + " " + picturesTableNameWithPrefix + " ON " + picturesTableNameWithPrefix + ".PictureID = " + productPicturesTableNameWithPrefix + ".PictureID ";
            
            // The string IDs are joined by CollectionToCSV and inserted directly into the IN list
            // below, not bound as parameters.
            string strItemIDs = UtilsType.CollectionToCSV<string>(orderLineItemIDs, true);

            strSQL += SharedNonUIConstantsType.WHERE + transactionsTableNameWithPrefix + ".OrderLineItemID IN (" + strItemIDs + ")";

            //We have to get only one picture, irrespective of how many pictures there are to the product
            strSQL += " AND (" + productPicturesTableNameWithPrefix + ".PictureID = (SELECT MIN(pp2.PictureID) FROM ProductPictures pp2 WHERE pp2.ProductID = " + productTableNameWithPrefix + ".ProductID) OR " + productPicturesTableNameWithPrefix + ".PictureID IS NULL)";


            // The MIN(PictureID) condition keeps one row per sold line whose product has pictures;
            // for example, a product with pictures 7 and 12 contributes only the row for picture
            // 7. The IS NULL branch keeps lines whose product has no picture row at all.
            return this.ExecuteSelectSQL(strSQL);
        }       

        #endregion

        #region Folders

        /// <summary>
        /// Moves or drops every membership of one folder in a single statement. With a target ID,
        /// all FolderContents rows of the source are re-pointed to the target. With a null target,
        /// they are deleted. The method returns true once ExecuteSQL returns, without checking how
        /// many rows changed.
        /// </summary>
        internal bool MoveFolderItems(long fromFolderID, long? toFolderID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            //Execute SQLs
            string strSQL = string.Empty;
            DbParameter[] parameters = null;
            if (toFolderID.HasValue)
            {
                strSQL = strSQL + "UPDATE " + TableNamesEnum.FolderContents + " SET FolderID = @p1 WHERE FolderID = @p2";
                parameters = this.GetDbParameters(2);
                parameters[0].Value = toFolderID;
                parameters[1].Value = fromFolderID;
            }
            else
            {
                strSQL = strSQL + "DELETE FROM " + TableNamesEnum.FolderContents + " WHERE FolderID = @p1";
                parameters = this.GetDbParameters(1);
                parameters[0].Value = fromFolderID;
            }

            this.ExecuteSQL(strSQL, parameters, dbConnection, dbTransaction);

            return true;
        }
        #endregion

        #region Products

        /// <summary>
        /// Sets IsObsolete to the same value for every listed product in one UPDATE. The numeric
        /// IDs go inline into the IN list through CollectionToCSV with false, and only the flag is
        /// a bound parameter.
        /// </summary>
        internal void MarkObsoleteStatus(List<long> productIDsToUpdate, bool markObsolete)
        {
           string productIDs = UtilsType.CollectionToCSV(productIDsToUpdate, false);

            string strSQL = string.Format("UPDATE {0}", TableNamesEnum.Products) + " SET IsObsolete = @p1 WHERE ProductID IN (" + productIDs + ")";
            DbParameter[] parameters = this.GetDbParameters(1);
            parameters[0].Value = markObsolete;
            this.ExecuteSQL(strSQL, parameters);
        }

        /// <summary>
        /// Works the same way as MarkObsoleteStatus, but writes TrackInventory. For example,
        /// products 3 and 8 with setTrackingOn true get TrackInventory set to true in one
        /// statement.
        /// </summary>
        internal void SetInventoryTrackingStatus(List<long> productIDsToUpdate, bool setTrackingOn)
        {
            string productIDs = UtilsType.CollectionToCSV(productIDsToUpdate, false);

            string strSQL = string.Format("UPDATE {0}", TableNamesEnum.Products) + " SET TrackInventory = @p1 WHERE ProductID IN (" + productIDs + ")";
            DbParameter[] parameters = this.GetDbParameters(1);
            parameters[0].Value = setTrackingOn;
            this.ExecuteSQL(strSQL, parameters);
        }

        #endregion

        #region ListingTemplates

        internal void UpdateArchivedStatusForListingTemplates(List<long> listOfListingTemplateIDs, bool toArchive)
        {
            // A null or empty list returns before any SQL is built, so no statement with an empty
            // IN list is ever sent.
            if (listOfListingTemplateIDs == null || listOfListingTemplateIDs.Count == 0)
            {
                //Nothing to do
                return;
            }

            // The IDs are numeric, so CollectionToCSV gets false; the flag value itself is bound
            // as @p1.
            string strListingTemplateIDs = UtilsType.CollectionToCSV(listOfListingTemplateIDs, false);

            //Create mark archived SQL
            string strSQL = "UPDATE " + TableNamesEnum.ListingTemplates + " SET IsArchived = @p1 WHERE ListingTemplateID IN (" + strListingTemplateIDs + ")";

            DbParameter[] parameters = this.GetDbParameters(1);
            parameters[0].Value = toArchive;
            this.ExecuteSQL(strSQL, parameters);
        }

        #endregion

        #region Listings

        internal void UpdateArchivedStatusForListings(List<long> listOfListingIDs, bool toArchive)
        {
            // The early return mirrors the listing-template method: with no IDs there is nothing
            // to update.
            if (listOfListingIDs == null || listOfListingIDs.Count == 0)
            {
                //Nothing to do
                return;
            }

            string strListingIDs = UtilsType.CollectionToCSV(listOfListingIDs, false);

            //Create mark archived SQL
            string strSQL = "UPDATE " + TableNamesEnum.Listing + " SET IsArchived = @p1 WHERE ListingID IN (" + strListingIDs + ")";

            // When archiving, listings whose status is Active are skipped, and only ended or
            // unknown ones are archived. The explicit IS NULL test is needed because, in SQL, NULL
            // != 'Active' is not true, so listings with no status would otherwise be left out.
            // Unarchiving applies to every listed ID, whatever its status.
            if (toArchive == true)
            {
                strSQL += " AND (ListingStatus IS NULL OR ListingStatus != '" + ListingStatusCodeType.Active.ToString() + "')";
            }

            DbParameter[] parameters = this.GetDbParameters(1);
            parameters[0].Value = toArchive;
            this.ExecuteSQL(strSQL, parameters);
        }

        #endregion

        #region Orders

        /// <summary>
        /// Sets IsArchived for the given orders. Order IDs are strings and go through
        /// CollectionToCSV with true, the same flag used for the string IDs in GetPickListReport,
        /// while the numeric ID lists in this class use false.
        /// </summary>
        internal void UpdateArchivedStatusForOrders(List<string> listOfOrderIDs, bool toArchive)
        {
            //Create mark archived SQL
            string orderIDs = UtilsType.CollectionToCSV(listOfOrderIDs, true);
            string strSQL = "UPDATE " + TableNamesEnum.Orders + " SET IsArchived = @p1 WHERE OrderID IN (" + orderIDs + ")";

            DbParameter[] parameters = this.GetDbParameters(1);
            parameters[0].Value = toArchive;
            this.ExecuteSQL(strSQL,parameters);
        }

        #endregion

        #region Addresses

        /// <summary>
        /// Returns buyer email addresses together with the shipping address columns of the order
        /// they came from. DISTINCT applies to the email and all address columns together, so one
        /// email used with two different addresses yields two rows.
        /// </summary>
        internal DataTable GetAllUniqueBuyerEmails(DateTime dateLastSynced)
        {
            string strSQL = "SELECT DISTINCT t.BuyerEmailAddress, a.* FROM Transactions t LEFT OUTER JOIN Orders o ON o.OrderID = t.OrderID LEFT OUTER JOIN Addresses a ON a.AddressID = o.ShippingAddressID WHERE t.BuyerEmailAddress IS NOT NULL";
            DbParameter[] parameters = null;
            // DateTime.MinValue means that no sync has happened yet, and every email is returned.
            // Any later date adds a CreatedTime filter. Under that filter, transactions with no
            // matching order drop out, because their CreatedTime is NULL and fails the comparison.
            if (dateLastSynced > DateTime.MinValue)
            {
                strSQL += " AND o.CreatedTime > @p1";
                parameters = this.GetDbParameters(1);
                parameters[0].Value = dateLastSynced;
            }

            return this.ExecuteSelectSQL(strSQL, parameters);
        }

        #endregion

        #region CISNamesAndValues

        /// <summary>
        /// Returns a datatable with all the CIS catalog for auto-populating purpose
        /// </summary>
        internal DataTable GetAllCISNamesAndValues()
        {
            // Returns the whole CIS catalog, sorted first by name and then by value within each
            // name.
            string strSQL = "SELECT * FROM " + TableNamesEnum.CISNamesAndValues + " ORDER BY CISName, CISValue";
            return this.ExecuteSelectSQL(strSQL);
        }

        /// <summary>
        /// Inserts a name/value pair only when that exact pair is missing. Saving the same pair
        /// twice leaves one row and returns true both times.
        /// </summary>
        internal bool SaveCIS(string cisName, string cisValue)
        {
            string strSQL = "SELECT * FROM " + TableNamesEnum.CISNamesAndValues + " WHERE CISName = @p1 AND CISValue = @p2";
            DbParameter[] parameters = this.GetDbParameters(2);
            parameters[0].Value = cisName;
            parameters[1].Value = cisValue;

            DataTable dtCIS = this.ExecuteSelectSQL(strSQL, parameters);

            if (dtCIS != null && dtCIS.Rows.Count > 0)
            {
                //This CIS already exists, nothing further to do
                return true;
            }

            // The new row is built from the empty result of the lookup, so it already has the
            // table's columns and only needs the name and value filled in.
            DataRow cisRow = dtCIS.NewRow();
            cisRow["CISName"] = cisName;
            cisRow["CISValue"] = cisValue;

            dtCIS.Rows.Add(cisRow);
            
            // Only a newly added pair reaches this save, and its result becomes the method's
            // result.
            return this.SaveChanges(dtCIS, TableNamesEnum.CISNamesAndValues.ToString());
        }

        #endregion

        #region CustomFields

        /// <summary>
        /// Returns every custom field, grouped by type and then ordered by name within each type.
        /// </summary>
        internal DataTable GetAllCustomFields()
        {
            string strSQL = "SELECT * FROM " + TableNamesEnum.CustomFields + " ORDER BY CFType, CFName";
            return this.ExecuteSelectSQL(strSQL);
        }

        /// <summary>
        /// Upserts a custom field keyed by its type and name. A new row gets CFType, CFName and
        /// DateCreated before DefaultValue. An existing row has only DefaultValue rewritten, and
        /// DateLastUpdated is stamped when the row ends up Modified.
        /// </summary>
        internal bool SaveCustomField(string cfName, CustomFieldTypeEnum cfType, string defaultValue, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string strSQL = "SELECT * FROM " + TableNamesEnum.CustomFields + " WHERE CFType = @p1 AND CFName = @p2";
            DbParameter[] parameters = this.GetDbParameters(2);
            parameters[0].Value = cfType.ToString();
            parameters[1].Value = cfName;
            DataTable dtCustomFields = this.ExecuteSelectSQL(strSQL, parameters, dbConnection, dbTransaction);

            DataRow customFieldRow = null;
            if (dtCustomFields == null || dtCustomFields.Rows.Count == 0)
            {
                //Create a new row
                customFieldRow = dtCustomFields.NewRow();
                // The row is added to the table before its key columns are filled. The inline
                // comments below explain why both keys must be set before the save.
                dtCustomFields.Rows.Add(customFieldRow);

                customFieldRow["CFType"] = cfType; //CFType foreign key cannot be NULL; so, this must be set before commiting the change
                customFieldRow["CFName"] = cfName; //CFName Primary key cannot be NULL; so, this must be set before commiting the change
                // Times are stored in UTC.
                customFieldRow["DateCreated"] = DateTime.UtcNow;
            }
            else
            {
                //Must be an edited Row
                customFieldRow = dtCustomFields.Rows[0];
            }

            this.SetFieldValue(customFieldRow, "DefaultValue", defaultValue);
            // A new row stays in the Added state, so this branch only runs for an existing row.
            // For example, the first save of a field sets DateCreated only, and a later edit adds
            // DateLastUpdated.
            if (customFieldRow.RowState == DataRowState.Modified)
            {
                this.SetFieldValue(customFieldRow, "DateLastUpdated", DateTime.UtcNow);
            }

            // Unlike the other save methods here, this one passes the connection and transaction
            // to SaveChanges, so the write joins the caller's transaction.
            return this.SaveChanges(dtCustomFields, TableNamesEnum.CustomFields.ToString(), dbConnection, dbTransaction);
        }

        /// <summary>
        /// Returns all custom fields of one type, ordered by name; the type is matched by its enum
        /// name as text.
        /// </summary>
        internal DataTable GetAllCustomFieldsOfType(CustomFieldTypeEnum customFieldType, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string strSQL = "SELECT * FROM " + TableNamesEnum.CustomFields + " WHERE CFType = @p1 ORDER BY CFName";
            DbParameter[] parameters = this.GetDbParameters(1);
            parameters[0].Value = customFieldType.ToString();
            return this.ExecuteSelectSQL(strSQL, parameters, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Returns the rows for one type and name pair, using a separate connection because none is
        /// passed on.
        /// </summary>
        internal DataTable GetCustomFieldDetails(CustomFieldTypeEnum customFieldType, string customFieldName)
        {
            string strSQL = "SELECT * FROM " + TableNamesEnum.CustomFields + " WHERE CFType = @p1 AND CFName = @p2";
            DbParameter[] parameters = this.GetDbParameters(2);
            parameters[0].Value = customFieldType.ToString();
            parameters[1].Value = customFieldName;
            return this.ExecuteSelectSQL(strSQL, parameters);
        }

        #endregion

        #region FolderContents
        
        //Returns the count of items added to the folder
        internal int AddItemsToFolder(long folderID, List<string> contentIDs, ContentTypeEnum contentType, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            //Check if dragged destination folder has sub folders
            List<long> subFolderIDs = null;
            // A folder that GetAllChildrenFolders reports as having any sub-folders is refused
            // with -1, before anything is read or written. Items are therefore only added to
            // folders that have no children.
            this.GetAllChildrenFolders(out subFolderIDs, folderID, false, dbConnection, dbTransaction);
            if (subFolderIDs != null && subFolderIDs.Count > 0)
            {
                //Cannot drag an item over to a parent folder. This is an invalid operation.
                return -1;
            }

            // The policy setting is stored as text. Null, empty or whitespace counts as false;
            // otherwise Convert.ToBoolean reads it, accepting "true" or "false" in any letter case
            // and throwing a FormatException for any other text.
            string strEnforceOneItemOneFolderPolicy = GetSettingValue(SettingNameEnum.EnforceOneItemOneFolderPolicy, null, dbConnection, dbTransaction);
            bool enforceOneItemOneFolderPolicy = false;
            if (!string.IsNullOrWhiteSpace(strEnforceOneItemOneFolderPolicy))
            {
                enforceOneItemOneFolderPolicy = Convert.ToBoolean(strEnforceOneItemOneFolderPolicy);
            }

            if (enforceOneItemOneFolderPolicy)
            {
                //Use the code which moves the item from one folder to the other
                return this.MoveItemsToFolder(folderID, contentIDs, contentType, dbConnection, dbTransaction);
            }
            else
            {
                // In add mode, a non-positive folder ID returns 0 without touching any data, so
                // adding to the root does nothing here.
                if (folderID <= 0)
                {
                    //The special folderID=0 which means root also results in this condition being satisfied
                    return 0;
                }
                else
                {
                    //else just ADD the items to the folder (do not remove from other folders)
                    string strSQL = "SELECT * FROM " + TableNamesEnum.FolderContents + " WHERE FolderID = @p1 AND ContentID = @p2 AND ContentType = @p3";
                    // Counts only the rows whose SaveChanges call reported success. Skipped items
                    // and failed saves are not counted.
                    int totalAddCount = 0;

                    //Add all passed IDs into the selecteditemsIDs
                    foreach (string contentID in contentIDs)
                    {
                        // A new parameter array is made for each item because the same query runs
                        // once per content ID.
                        DbParameter[] parameters = this.GetDbParameters(3);
                        parameters[0].Value = folderID;
                        parameters[1].Value = contentID;
                        parameters[2].Value = contentType.ToString();

                        DataTable dtFolderContent = this.ExecuteSelectSQL(strSQL, parameters, dbConnection, dbTransaction);
                        if (dtFolderContent == null)
                        {
                            // A null lookup result ends the loop, and the method returns the count
                            // reached so far. Items after that point are not processed.
                            break;
                        }

                        // This check makes repeated adds harmless. For example, an ID that appears
                        // twice in contentIDs is inserted on its first turn and skipped on its
                        // second, because the lookup then finds the new row.
                        if (dtFolderContent.Rows.Count > 0)
                        {
                            //Item is already present in this folder
                            continue;
                        }

                        //insert into selecteditemIDs
                        DataRow newRow = dtFolderContent.NewRow();
                        newRow["FolderID"] = folderID;
                        newRow["ContentID"] = contentID;
                        newRow["ContentType"] = contentType.ToString();
                        dtFolderContent.Rows.Add(newRow);
                        if (this.SaveChanges(dtFolderContent, TableNamesEnum.FolderContents.ToString(), dbConnection, dbTransaction))
                        {
                            totalAddCount++;
                        }

                    }
                    return totalAddCount;
                }
            }
        }

        /// <summary>
        /// Move semantics: every listed item is first taken out of all folders through
        /// RemoveItemsFromAllFolders, and is then placed in the target. A non-positive folder ID
        /// stops after the removal, so moving to the root leaves the items in no folder.
        /// </summary>
        private int MoveItemsToFolder(long folderID, List<string> contentIDs, ContentTypeEnum contentType, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {

            //Remove the items from all folders
            this.RemoveItemsFromAllFolders(contentIDs, contentType, dbConnection, dbTransaction);

            if (folderID <= 0)
            {
                //The special folderID=0 which means root also results in this condition being satisfied
                return 0;
            }
            else
            {
                //else just ADD the selected items to this folder
                string strSQL = "SELECT * FROM " + TableNamesEnum.FolderContents + " WHERE ContentID = @p1 AND ContentType = @p2";

                int successCount = 0;
                //Add all passed IDs into the selecteditemsIDs
                foreach (string contentID in contentIDs)
                {
                    DbParameter[] parameters = this.GetDbParameters(2);
                    parameters[0].Value = contentID;
                    parameters[1].Value = contentType.ToString();

                    DataTable dtFolderContent = this.ExecuteSelectSQL(strSQL, parameters, dbConnection, dbTransaction);
                    if (dtFolderContent == null)
                    {
                        // A null lookup result stops the loop. The items already handled stay
                        // moved, and the count so far is returned.
                        break;
                    }

                    if (dtFolderContent.Rows.Count > 0)
                    {
                        //Item is already present in a folder
                        continue;
                    }

                    //insert into selecteditemIDs
                    DataRow newRow = dtFolderContent.NewRow();
                    newRow["FolderID"] = folderID;
                    newRow["ContentID"] = contentID;
                    newRow["ContentType"] = contentType.ToString();
                    dtFolderContent.Rows.Add(newRow);
                    // Each insert is saved on its own, so one failed save lowers the count without
                    // undoing the earlier inserts.
                    if (this.SaveChanges(dtFolderContent, TableNamesEnum.FolderContents.ToString(), dbConnection, dbTransaction))
                    {
                        successCount++;
                    }

                }
                return successCount;
            }
        }

        #endregion

        #region Folders

        /// <summary>
        /// Builds a folder's path by walking up its ParentFolderID chain, one query per level. For
        /// example, with A (id 1, no parent), B (id 2, parent 1) and C (id 3, parent 2), calling
        /// GetFolderPath(3, true, "/") gives C, then B/C, then A/B/C; with topDownFolderPath false
        /// it gives C/B/A. A folder ID of 0 or less returns an empty string.
        /// </summary>
        internal string GetFolderPath(long folderID, bool topDownFolderPath, string pathSeparator, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            string strSQL = "SELECT * FROM " + TableNamesEnum.Folders + " WHERE FolderID = @p1";
            string folderPath = string.Empty;
            //start from current folder
            long currentFolderID = folderID;
            while (currentFolderID > 0)
            {
                DbParameter[] parameters = this.GetDbParameters(1);
                parameters[0].Value = currentFolderID;
                DataTable dtFolder = this.ExecuteSelectSQL(strSQL, parameters, dbConnection, dbTransaction);
                if (dtFolder == null || dtFolder.Rows.Count == 0)
                {
                    // A missing folder ends the walk, and the path gathered so far is returned.
                    break;
                }

                string folderTitle = Convert.ToString(dtFolder.Rows[0]["Title"]);
                
                // The test is on the path built so far, so a first title that is empty or
                // whitespace is replaced by the next title instead of being joined to it with a
                // separator.
                if (string.IsNullOrWhiteSpace(folderPath))
                {
                    folderPath = folderTitle;
                }
                else
                {
                    if (topDownFolderPath)
                    {
                        folderPath = folderTitle + pathSeparator + folderPath;
                    }
                    else
                    {
                        folderPath = folderPath + pathSeparator + folderTitle;
                    }
                }

                //Move to next folder
                currentFolderID = 0;
                // A DBNull parent leaves currentFolderID at 0, which ends the loop at the
                // top-level folder. A stored parent ID of 0 or less ends it the same way.
                if (dtFolder.Rows[0]["ParentFolderID"] != DBNull.Value)
                {
                    currentFolderID = Convert.ToInt64(dtFolder.Rows[0]["ParentFolderID"]);
                }
            }

            return folderPath;
        }

        #endregion
    }
}
