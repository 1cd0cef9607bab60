/*
 * Reads and writes Folders rows, looks up Listing and ListingTemplates rows with parameterized
 * SQL, and builds the column catalogue for a listing-template grid. Each query builds its SQL text
 * from TableNamesEnum names and fills the positional parameters @p1, @p2 from GetDbParameters in
 * order. Connection and transaction are passed through unchanged, so a caller can run several of
 * these calls in one transaction by passing the same pair. SaveFolder combines GetFolderByID or
 * GetEmptyDataTable with SaveChanges to insert or update, then writes the new key back into the
 * FolderDO. The column-catalogue method chains several schema reads and one custom-field query,
 * and numbers every column with one shared counter.
 */
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;

namespace Main.DatabaseManager
{
    public abstract partial class BaseSQLServerDatabaseManagerType
    {
        /// <param name="dbConnection">pass null if not applicable</param>
        /// <param name="dbTransaction">pass null if not applicable</param>
        public System.Data.DataTable GetFolderByTitle(Main.DataObject.FolderTypeEnum folderType, string folderTitle, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // FolderType is matched as the enum's name text, the same form SaveFolder writes, so
            // folders saved there are found here. Every row that matches both type and title is
            // returned.
            string SQL = "SELECT * FROM " + Main.DatabaseManager.TableNamesEnum.Folders + " WHERE FolderType = @p1 AND Title = @p2";
            // Values are set by position: index 0 fills @p1 and index 1 fills @p2, so the array
            // order must follow the placeholders in the SQL text.
            var parameters = GetDbParameters(2);
            parameters[0].Value = folderType.ToString();
            parameters[1].Value = folderTitle;

            DataTable dtFolders = ExecuteSelectSQL(SQL, parameters, dbConnection, dbTransaction);
            // The result is renamed to the Folders table name, so callers that key on TableName
            // see a fixed name.
            dtFolders.TableName = Main.DatabaseManager.TableNamesEnum.Folders.ToString();

            return dtFolders;
        }

        /// <summary>
        /// This function returns all layers of subfolders under the given parentfolder. Just query by starting with the top parent folderid.
        /// </summary>
        public System.Data.DataTable GetAllSubFoldersByParentFolderID(long parentFolderID, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Only rows whose ParentFolderID equals the argument are selected, which gives the
            // immediate children. A caller that wants deeper levels must repeat the call for each
            // child's FolderID. Children come back sorted by DisplayOrder.
            string SQL = "SELECT * FROM " + Main.DatabaseManager.TableNamesEnum.Folders + " WHERE ParentFolderID = @p1 ORDER BY DisplayOrder";
            var parameters = GetDbParameters(1);
            parameters[0].Value = parentFolderID;
            DataTable dtFolders = ExecuteSelectSQL(SQL, parameters, dbConnection, dbTransaction);
            dtFolders.TableName = Main.DatabaseManager.TableNamesEnum.Folders.ToString();
            return dtFolders;
        }

        public bool SaveFolder(FolderDO folder, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            DataTable dtFolders = null;
            // A FolderID of zero or below marks a folder not yet stored, and a positive ID loads
            // the existing row. If a positive ID matches no row, the empty table falls through to
            // the new-row branch below. The folder is then inserted and its FolderID is replaced
            // by the generated key.
            if (folder.FolderID > 0)
            {
                dtFolders = GetFolderByID(folder.FolderID, dbConnection, dbTransaction);
            }
            else
            {
                // The filter FolderID = -1 is passed to get the Folders column layout for a fresh
                // row. A row is created below only when the returned table has no rows.
                string emptyTableFilter = "FolderID = -1";
                dtFolders = GetEmptyDataTable(TableNamesEnum.Folders, emptyTableFilter, dbConnection, dbTransaction);
            }
            bool newRow = false;
            DataRow dataRow = null;
            // When rows exist, only the first row is edited.
            if (dtFolders.Rows.Count == 0)
            {
                dataRow = dtFolders.NewRow();
                newRow = true;
            }
            else
            {
                dataRow = dtFolders.Rows[0];
            }
            // Accepting changes on a loaded row before the fields are assigned leaves the
            // assignments below as the only pending edits that SaveChanges sees for the update.
            if (!newRow)
                dataRow.AcceptChanges();

            SetFieldValue(dataRow, "Title", folder.Title);

            // Stored as the enum name text, the form that GetFolderByTitle queries against.
            SetFieldValue(dataRow, "FolderType", folder.FolderType.ToString());

            SetFieldValue(dataRow, "ParentFolderID", folder.ParentFolderID);

            SetFieldValue(dataRow, "IsSystem", folder.IsSystem);

            SetFieldValue(dataRow, "IsRuleBased", folder.IsRuleBased);

            SetFieldValue(dataRow, "DisplayOrder", folder.DisplayOrder);

            SetFieldValue(dataRow, "SQLStatement", folder.SQLStatement);

            SetFieldValue(dataRow, "CountSQLStatement", folder.CountSQLStatement);

            // DateCreated is written only on insert, so saving an existing folder keeps its
            // creation time.
            if (newRow)
                SetFieldValue(dataRow, "DateCreated", DateTime.UtcNow);

            // The new row is attached only after all its fields are set.
            if (newRow)
                dtFolders.Rows.Add(dataRow);

            bool ret = false;
            if (newRow)
            {
                // On insert, SaveChanges gets the key column name FolderID. After success the key
                // is read from the same DataRow and copied into folder, so the caller's object
                // saves as an update next time. Updates pass an empty key name.
                ret = SaveChanges(dtFolders, TableNamesEnum.Folders.ToString(), dbConnection, dbTransaction, "FolderID");
                if (ret)
                {
                    folder.FolderID = (long)(dataRow["FolderID"] as long?);
                }
            }
            else
                ret = SaveChanges(dtFolders, TableNamesEnum.Folders.ToString(), dbConnection, dbTransaction, "");

            // Returns SaveChanges' result. After a failed insert, folder.FolderID keeps the value
            // it had before the call.
            return ret;
        }

        public int DeleteFolder(long folderID, DbConnection dbConnection, DbTransaction dbTransaction)
        {
            // Only the row with that FolderID is deleted; rows whose ParentFolderID points to it
            // are not touched by this statement. Returns the affected-row count, which is 0 for an
            // unknown ID. Connection and transaction have no defaults here and must be passed,
            // even as null.
            string SQL = "DELETE FROM " + Main.DatabaseManager.TableNamesEnum.Folders + " WHERE FolderID = @p1";
            var parameters = GetDbParameters(1);
            parameters[0].Value = folderID;
            return ExecuteSQL(SQL, parameters, dbConnection, dbTransaction);
        }

        /// <param name="generateColumnListOnlyForPrimaryTable">Use this flag if you need only the primary table columns but nothing from the join tables.
        /// However, other join tables are still performed but only necessary to drive the primary table.</param>
        /// <param name="dbConnection">pass null if not applicable</param>
        /// <param name="dbTransaction">pass null if not applicable</param>
        public System.Data.DataTable GetListingTemplateByListingTemplateID(long listingTemplateID, string viewName = null, bool generateColumnListOnlyForPrimaryTable = false, DbConnection dbConnection = null, global::System.Data.Common.DbTransaction dbTransaction = null)
        {
            // The ID condition is joined with AND and qualified by the ListingTemplates prefix, so
            // the SQL from GetListingTemplatesViewSQL must already end inside a WHERE clause that
            // uses that prefix. The result table is not renamed here.
            string SQL = GetListingTemplatesViewSQL(viewName, generateColumnListOnlyForPrimaryTable) + " AND " + GetTablePrefix(TableNamesEnum.ListingTemplates) + ".ListingTemplateID = @p1";
            var parameters = GetDbParameters(1);
            parameters[0].Value = listingTemplateID;
            DataTable dtListingTemplates = ExecuteSelectSQL(SQL, parameters, dbConnection, dbTransaction);
            return dtListingTemplates;
        }

        /// <param name="generateColumnListOnlyForPrimaryTable">Use this flag if you need only the primary table columns but nothing from the join tables.
        /// However, other join tables are still performed but only necessary to drive the primary table.</param>
        /// <param name="dbConnection">pass null if not applicable</param>
        /// <param name="dbTransaction">pass null if not applicable</param>
        public System.Data.DataTable GetListingByListingID(long listingID, string viewName = null, bool generateColumnListOnlyForPrimaryTable = false, DbConnection dbConnection = null, global::System.Data.Common.DbTransaction dbTransaction = null)
        {
            // Uses the same view-plus-AND pattern as the template lookup, qualified by the Listing
            // prefix. The result is renamed to the Listing table name.
            string SQL = GetListingsViewSQL(viewName, generateColumnListOnlyForPrimaryTable) + " AND " + GetTablePrefix(TableNamesEnum.Listing) + ".ListingID = @p1";
            var parameters = GetDbParameters(1);
            parameters[0].Value = listingID;
            DataTable dtListings = ExecuteSelectSQL(SQL, parameters, dbConnection, dbTransaction);
            dtListings.TableName = TableNamesEnum.Listing.ToString();
            return dtListings;
        }

        /// <summary>
        /// Async twin of GetListingByListingID with the same SQL. Here viewName has no default and
        /// the result table is not renamed.
        /// </summary>
        public async Task<DataTable> GetListingByListingIDAsync(long listingID, string viewName, bool generateColumnListOnlyForPrimaryTable = false, DbConnection dbConnection = null, global::System.Data.Common.DbTransaction dbTransaction = null)
        {
            string SQL = GetListingsViewSQL(viewName, generateColumnListOnlyForPrimaryTable) + " AND " + GetTablePrefix(TableNamesEnum.Listing) + ".ListingID = @p1";
            var parameters = GetDbParameters(1);
            parameters[0].Value = listingID;
            DataTable dtListings = await ExecuteSelectSQLAsync(SQL, parameters, dbConnection, dbTransaction);
            return dtListings;
        }

        public DataTable GetListingByeBayItemID(string eBayItemID, DbConnection dbConnection = null, global::System.Data.Common.DbTransaction dbTransaction = null)
        {
            // Queries the Listing table directly rather than the view, so only its own columns
            // come back. Every listing with that eBayItemID is returned.
            string SQL = "SELECT * FROM " + Main.DatabaseManager.TableNamesEnum.Listing + " WHERE eBayItemID = @p1";
            var parameters = GetDbParameters(1);
            parameters[0].Value = eBayItemID;
            DataTable dtListings = ExecuteSelectSQL(SQL, parameters, dbConnection, dbTransaction);
            // The rename is skipped when no table comes back, and the null is returned as is.
            if (dtListings != null)
                dtListings.TableName = TableNamesEnum.Listing.ToString();
            return dtListings;
        }

        public bool UpdateWLSchedulingErrorForListing(long listingID, string errorMessage, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            string SQL = "UPDATE " + Main.DatabaseManager.TableNamesEnum.Listing + " SET WLSchedulingError = @p1 WHERE ListingID = @p2";
            var parameters = GetDbParameters(2);
            parameters[0].Value = errorMessage;
            parameters[1].Value = listingID;

            // True only when exactly one row changed. An unknown ListingID affects 0 rows and
            // gives false.
            return ExecuteSQL(SQL, parameters, dbConnection, dbTransaction) == 1;
        }

        public SiteCodeType[] GetSitesInUseByExistingListings(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // DISTINCT leaves one row per stored Site text.
            string SQL = "SELECT DISTINCT Site FROM " + Main.DatabaseManager.TableNamesEnum.Listing;
            var dtSites = ExecuteSelectSQL(SQL, null, dbConnection, dbTransaction);

            List<SiteCodeType> lstSiteCodeTypes = new List<SiteCodeType>();

            foreach (DataRow row in dtSites.Rows)
            {
                try
                {
                    // A Site value is kept only when it exactly matches a SiteCodeType member
                    // name; Enum.IsDefined with a string is case-sensitive, so other text is
                    // skipped. A null Site makes IsDefined throw, and the empty catch skips that
                    // row. The array therefore holds only recognized sites and may be empty.
                    if (Enum.IsDefined(typeof(SiteCodeType), row["Site"] as string))
                    {
                        lstSiteCodeTypes.Add((SiteCodeType) Enum.Parse(typeof(SiteCodeType), row["Site"] as string));
                    }
                }
                catch (Exception)
                {
                }
            }
            return lstSiteCodeTypes.ToArray();
        }

        public DataTable GetAllWLUnprocessedScheduledListings(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // add a few seconds into the future, so if the listing was connected to outside the timer thread, it gets ignored by the timer thread for scheduling.
            string SQL = "SELECT * FROM " + Main.DatabaseManager.TableNamesEnum.Listing + " WHERE ScheduleTime <= @p1 AND WLScheduleProcessedOn IS NULL AND eBayItemID LIKE 'WL-%' ORDER BY ScheduleTime";
            var parameters = GetDbParameters(1);
            // The cutoff is client UTC now plus five seconds: with now at T, a listing scheduled
            // at T+4s is returned and one at T+6s is not. Only unprocessed rows
            // (WLScheduleProcessedOn null) whose eBayItemID starts with WL- qualify, oldest
            // schedule first.
            parameters[0].Value = DateTime.UtcNow.AddSeconds(5);
            return ExecuteSelectSQL(SQL, parameters, dbConnection, dbTransaction);
        }

        public DataTable GetNextAvailableWLUnprocessedScheduledListings(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // Compares against the database server's UTC clock (GetUTCDate) rather than the
            // client's, and keeps only future schedules, so the first row is the next one due. A
            // row scheduled within the next five seconds can also match
            // GetAllWLUnprocessedScheduledListings, whose cutoff is five seconds ahead.
            string SQL = "SELECT * FROM " + Main.DatabaseManager.TableNamesEnum.Listing + " WHERE ScheduleTime > GetUTCDate() AND WLScheduleProcessedOn IS NULL AND eBayItemID LIKE 'WL-%' ORDER BY ScheduleTime";
            return ExecuteSelectSQL(SQL, null, dbConnection, dbTransaction);
        }

        public DataTable GetAllListingsHavingSpecifiedRule(long ruleID, DbConnection dbConnection = null, global::System.Data.Common.DbTransaction dbTransaction = null)
        {
            // The comma join pairs each ListingRules row for the given RuleID with its listing,
            // and SELECT * returns the columns of both tables. A listing linked to the rule more
            // than once appears once per link. Rows are ordered by title, with ties broken by
            // ListingID.
            string SQL = "SELECT * FROM " + Main.DatabaseManager.TableNamesEnum.Listing + " l, " + Main.DatabaseManager.TableNamesEnum.ListingRules + " lr WHERE l.ListingID = lr.ListingID AND lr.RuleID = @p1 ORDER BY l.Title, l.ListingID";
            var parameters = GetDbParameters(1);
            parameters[0].Value = ruleID;
            DataTable dtListings = ExecuteSelectSQL(SQL, parameters, dbConnection, dbTransaction);
            return dtListings;
        }

        /// <summary>
        /// Lists every column a listing-template grid may offer. These are the schema columns of
        /// ListingTemplates, Products, ListingTemplatesWithAutoListRule and AutoListRule, the fixed
        /// extra columns added by name, and one column per Products custom field. Each entry gets
        /// the next DisplayIndex, so list order and DisplayIndex agree.
        /// </summary>
        public List<ViewColumnDO> GetListOfAvailableColumnsForListingTemplatesView(DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            List<ViewColumnDO> columns = new List<ViewColumnDO>();
            ViewColumnDO viewColumn = null;

            // One counter is shared by every section. If ListingTemplates has N columns, they take
            // 0 to N-1, the six fixed template columns take N to N+5, and the first Products
            // column gets N+6.
            int displayIndex = 0;

            string emptyTableFilter = "ListingTemplateID = -1";
            // Only the column layout of this table is used; its rows are never read.
            DataTable dtListingTemplates = GetEmptyDataTable(TableNamesEnum.ListingTemplates, emptyTableFilter, dbConnection, dbTransaction);
            string prefix = GetTablePrefix(TableNamesEnum.ListingTemplates);
            // Both lists hold lowercase names and are compared with lowercased column names, so
            // matching ignores case.
            List<string> hideColumns = new List<string>();
            hideColumns.Add("BTItemID".ToLower());
            hideColumns.Add("CFNamesAndValues".ToLower());
            hideColumns.Add("FolderID".ToLower());
            hideColumns.Add("ListingDesigner_LayoutID".ToLower());
            hideColumns.Add("ListingDesigner_ThemeID".ToLower());
            hideColumns.Add("OutOfStock".ToLower());
            hideColumns.Add("PhotoDisplay".ToLower());
            hideColumns.Add("PictureSource".ToLower());
            hideColumns.Add("PictureVariationSpecificName".ToLower());
            hideColumns.Add("ProductID".ToLower());
            hideColumns.Add("VATDetails_BusinessSeller".ToLower());
            hideColumns.Add("VATDetails_RestrictedToBusiness".ToLower());
            hideColumns.Add("VATDetails_VATID".ToLower());
            hideColumns.Add("VATDetails_VATSite".ToLower());
            hideColumns.Add("SelectedValuesForEachVariationName".ToLower());
            hideColumns.Add("PaymentProfileID".ToLower());
            hideColumns.Add("ShippingProfileID".ToLower());
            hideColumns.Add("ReturnProfileID".ToLower());
            hideColumns.Add("Storefront_StoreCategoryID".ToLower());
            hideColumns.Add("Storefront_StoreCategory2ID".ToLower());

            List<string> readOnlyColumns = new List<string>();
            readOnlyColumns.Add("Adult".ToLower());
            readOnlyColumns.Add("CharityID".ToLower());
            readOnlyColumns.Add("ConditionDisplayName".ToLower());
            readOnlyColumns.Add("Country".ToLower()); // allowing it to be null when you insert a listing template row.
            readOnlyColumns.Add("DateLastListingCreated".ToLower());
            readOnlyColumns.Add("FolderIDs".ToLower());
            readOnlyColumns.Add("FolderNames".ToLower());
            readOnlyColumns.Add("InventoryID".ToLower());
            readOnlyColumns.Add("ListingTemplateID".ToLower());
            readOnlyColumns.Add("PictureVariationName".ToLower());
            readOnlyColumns.Add("PrimaryCategoryID".ToLower());
            readOnlyColumns.Add("ProductID".ToLower());
            readOnlyColumns.Add("SecondaryCategory_CategoryID".ToLower());
            readOnlyColumns.Add("Thumbnail".ToLower());
            readOnlyColumns.Add("Thumbnail_From_LocalPath".ToLower());
            readOnlyColumns.Add("SubmissionError".ToLower());
            readOnlyColumns.Add("GalleryType".ToLower());

            foreach (DataColumn dtColumn in dtListingTemplates.Columns)
            {
                viewColumn = new ViewColumnDO();
                viewColumn.TableName = TableNamesEnum.ListingTemplates;
                viewColumn.ColumnName = dtColumn.ColumnName;
                viewColumn.DisplayIndex = displayIndex++;
                columns.Add(viewColumn);

                string templateColumn = dtColumn.ColumnName.ToLower();
                // Hidden takes precedence over read-only. A name on both lists, such as ProductID
                // in this section, is marked hidden and its IsEditableInGrid is left untouched.
                if (hideColumns.Contains(templateColumn.ToLower()))
                    viewColumn.IsHidden = true;
                else if (readOnlyColumns.Contains(templateColumn.ToLower()))
                    viewColumn.IsEditableInGrid = false;
            }
            // readOnlyColumns is cleared after each section so its names do not carry into the
            // next table. hideColumns is instead cleared just before each new hide list is filled.
            readOnlyColumns.Clear();

            // These fixed columns are not part of the ListingTemplates schema read above, so each
            // is added by name with an explicit ColumnTitle.
            viewColumn = new ViewColumnDO();
            viewColumn.TableName = TableNamesEnum.ListingTemplates;
            viewColumn.ColumnName = "InternationalSiteVisibilityNA";
            viewColumn.ColumnTitle = "International Site Visibility - North America";
            viewColumn.DisplayIndex = displayIndex++;
            columns.Add(viewColumn);

            viewColumn = new ViewColumnDO();
            viewColumn.TableName = TableNamesEnum.ListingTemplates;
            viewColumn.ColumnName = "InternationalSiteVisibilityUK";
            viewColumn.ColumnTitle = "International Site Visibility - UK";
            viewColumn.DisplayIndex = displayIndex++;
            columns.Add(viewColumn);

            viewColumn = new ViewColumnDO();
            viewColumn.TableName = TableNamesEnum.ListingTemplates;
            viewColumn.ColumnName = "InternationalSiteVisibilityAU";
            viewColumn.ColumnTitle = "International Site Visibility - AU";
            viewColumn.DisplayIndex = displayIndex++;
            columns.Add(viewColumn);

            viewColumn = new ViewColumnDO();
            viewColumn.TableName = TableNamesEnum.ListingTemplates;
            // since combination field not in actual datatable as its defined in the view, hence custom field
            viewColumn.ColumnName = "SiteIDAndListingDesignerThemeID";
            viewColumn.ColumnTitle = "Theme";
            viewColumn.DisplayIndex = displayIndex++;
            columns.Add(viewColumn);

            viewColumn = new ViewColumnDO();
            viewColumn.TableName = TableNamesEnum.ListingTemplates;
            // since combination field not in actual datatable as its defined in the view, hence custom field
            viewColumn.ColumnName = "eBayUserIDAndStorefront_StoreCategoryID";
            viewColumn.ColumnTitle = "Store Category (Primary)";
            viewColumn.DisplayIndex = displayIndex++;
            columns.Add(viewColumn);

            viewColumn = new ViewColumnDO();
            viewColumn.TableName = TableNamesEnum.ListingTemplates;
            // since combination field not in actual datatable as its defined in the view, hence custom field
            viewColumn.ColumnName = "eBayUserIDAndStorefront_StoreCategory2ID";
            viewColumn.ColumnTitle = "Store Category (Secondary)";
            viewColumn.DisplayIndex = displayIndex++;
            columns.Add(viewColumn);

            // Products table
            emptyTableFilter = "ProductID = -1";
            // The Products section follows the same pattern with its own hide list. InventoryID is
            // the only read-only name, and Title is hidden here.
            DataTable dtProducts = GetEmptyDataTable(TableNamesEnum.Products, emptyTableFilter, dbConnection, dbTransaction);
            string productsPrefix = GetTablePrefix(TableNamesEnum.Products);

            hideColumns.Clear();
            hideColumns.Add("CFNamesAndValues".ToLower());
            hideColumns.Add("CISNameValueGroupID".ToLower());
            hideColumns.Add("ConsignorID".ToLower());
            hideColumns.Add("ConsignorPolicyID".ToLower());
            hideColumns.Add("eBayProductDetailsURL".ToLower());
            hideColumns.Add("eBayProductID".ToLower());
            hideColumns.Add("eBayProductReferenceID".ToLower());
            hideColumns.Add("FolderID".ToLower());
            hideColumns.Add("InventoryCountsUpdatedOn".ToLower());
            hideColumns.Add("InventoryID".ToLower());
            hideColumns.Add("IsObsolete".ToLower());
            hideColumns.Add("MergedIntoProductID".ToLower());
            hideColumns.Add("MetricPackageHeight".ToLower());
            hideColumns.Add("MetricPackageLength".ToLower());
            hideColumns.Add("MetricPackageWidth".ToLower());
            hideColumns.Add("MetricWeightMajor".ToLower());
            hideColumns.Add("MetricWeightMinor".ToLower());
            hideColumns.Add("NumListings".ToLower());
            hideColumns.Add("OpeningQty".ToLower());
            hideColumns.Add("PackageHeight".ToLower());
            hideColumns.Add("PackageLength".ToLower());
            hideColumns.Add("PackageWidth".ToLower());
            hideColumns.Add("ProductID".ToLower());
            hideColumns.Add("RevisedFromProductID".ToLower());
            hideColumns.Add("RevisedIntoProductID".ToLower());
            hideColumns.Add("Title".ToLower());
            hideColumns.Add("TotalQtyActive".ToLower());
            hideColumns.Add("TotalQtyAvailableToList".ToLower());
            hideColumns.Add("TotalQtyInStock".ToLower());
            hideColumns.Add("TotalQtyInwards".ToLower());
            hideColumns.Add("TotalQtyScheduled".ToLower());
            hideColumns.Add("TotalQtyShippedReturned".ToLower());
            hideColumns.Add("TotalQtySold".ToLower());
            hideColumns.Add("TotalQtySoldAndShipped".ToLower());
            hideColumns.Add("TotalQtyToShip".ToLower());
            hideColumns.Add("TrackInventory".ToLower());
            hideColumns.Add("AmznDescription".ToLower());

            readOnlyColumns.Add("InventoryID".ToLower());

            foreach (DataColumn dtColumn in dtProducts.Columns)
            {
                viewColumn = new ViewColumnDO();
                viewColumn.TableName = TableNamesEnum.Products;
                viewColumn.ColumnName = dtColumn.ColumnName;
                viewColumn.DisplayIndex = displayIndex++;
                columns.Add(viewColumn);

                string productColumn = dtColumn.ColumnName.ToLower();
                if (hideColumns.Contains(productColumn.ToLower()))
                    viewColumn.IsHidden = true;
                else if (readOnlyColumns.Contains(productColumn.ToLower()))
                    viewColumn.IsEditableInGrid = false;
            }
            readOnlyColumns.Clear();

            // Height, Width and Length are appended by name, without titles, after the Products
            // schema columns.
            viewColumn = new ViewColumnDO();
            viewColumn.TableName = TableNamesEnum.Products;
            viewColumn.ColumnName = "Height";
            viewColumn.DisplayIndex = displayIndex++;
            columns.Add(viewColumn);

            viewColumn = new ViewColumnDO();
            viewColumn.TableName = TableNamesEnum.Products;
            viewColumn.ColumnName = "Width";
            viewColumn.DisplayIndex = displayIndex++;
            columns.Add(viewColumn);

            viewColumn = new ViewColumnDO();
            viewColumn.TableName = TableNamesEnum.Products;
            viewColumn.ColumnName = "Length";
            viewColumn.DisplayIndex = displayIndex++;
            columns.Add(viewColumn);

            // Pictures
            viewColumn = new ViewColumnDO();
            viewColumn.TableName = TableNamesEnum.Pictures;
            viewColumn.ColumnName = "Thumbnail";
            viewColumn.DisplayIndex = displayIndex++;
            viewColumn.IsEditableInGrid = false; // saving a null value up (and  hence crashing the program) has been observed when Thumbnail_From_LocalPath is editable, hence making both these columns read only.
            columns.Add(viewColumn);

            viewColumn = new ViewColumnDO();
            viewColumn.TableName = TableNamesEnum.Pictures;
            viewColumn.ColumnName = "Thumbnail_From_LocalPath";
            viewColumn.DisplayIndex = displayIndex++;
            viewColumn.IsEditableInGrid = false; // saving a null value up (and  hence crashing the program) has been observed when Thumbnail_From_LocalPath is editable, hence making both these columns read only.
            columns.Add(viewColumn);

            // folders
            viewColumn = new ViewColumnDO();
            viewColumn.TableName = TableNamesEnum.ListingTemplates;
            viewColumn.ColumnName = "Folder IDs";
            viewColumn.DisplayIndex = displayIndex++;
            viewColumn.IsEditableInGrid = false; // becomes a new variable, so not editable.
            columns.Add(viewColumn);

            viewColumn = new ViewColumnDO();
            viewColumn.TableName = TableNamesEnum.ListingTemplates;
            viewColumn.ColumnName = "Folder Names";
            viewColumn.DisplayIndex = displayIndex++;
            viewColumn.IsEditableInGrid = false; // becomes a new variable, so not editable.
            columns.Add(viewColumn);

            // Pictures
            for (int x = 0; x < 12; x++)
            {
                // x runs from 0 to 11 and the name uses x + 1, giving PictureLoc1 through
                // PictureLoc12.
                viewColumn = new ViewColumnDO();
                viewColumn.TableName = TableNamesEnum.Pictures;
                viewColumn.ColumnName = "PictureLoc" + (x + 1);
                viewColumn.DisplayIndex = displayIndex++;
                columns.Add(viewColumn);
            }

            emptyTableFilter = "ListingTemplateID = -1";
            // The auto-list rule link table is filtered on ListingTemplateID, like the templates.
            // Its ListingTemplateID and DateCreated are hidden, and the last-run tracking columns
            // are shown read-only.
            DataTable dtListingTemplatesWithAutoListRule = GetEmptyDataTable(TableNamesEnum.ListingTemplatesWithAutoListRule, emptyTableFilter, dbConnection, dbTransaction);
            string atlrPrefix = GetTablePrefix(TableNamesEnum.ListingTemplatesWithAutoListRule);

            hideColumns.Clear();
            hideColumns.Add("ListingTemplateID".ToLower());
            hideColumns.Add("DateCreated".ToLower());

            readOnlyColumns.Add("LastSuccessfulListingIDCreated".ToLower());
            readOnlyColumns.Add("LastSuccessfulListingIDCreatedOn".ToLower());
            readOnlyColumns.Add("LastDateOfExecution".ToLower());
            readOnlyColumns.Add("LastSubmissionError".ToLower());

            foreach (DataColumn dtColumn in dtListingTemplatesWithAutoListRule.Columns)
            {
                viewColumn = new ViewColumnDO();
                viewColumn.TableName = TableNamesEnum.ListingTemplatesWithAutoListRule;
                viewColumn.ColumnName = dtColumn.ColumnName;
                viewColumn.DisplayIndex = displayIndex++;
                columns.Add(viewColumn);

                string colName = dtColumn.ColumnName.ToLower();
                if (hideColumns.Contains(colName.ToLower()))
                    viewColumn.IsHidden = true;
                else if (readOnlyColumns.Contains(colName.ToLower()))
                    viewColumn.IsEditableInGrid = false;
            }
            readOnlyColumns.Clear();

            emptyTableFilter = "RuleID = -1";
            // AutoListRule's key and timestamps are hidden, and its schedule settings are shown
            // but read-only.
            DataTable dtAutoListRules = GetEmptyDataTable(TableNamesEnum.AutoListRule, emptyTableFilter, dbConnection, dbTransaction);
            string alrPrefix = GetTablePrefix(TableNamesEnum.AutoListRule);

            hideColumns.Clear();
            hideColumns.Add("RuleID".ToLower());
            hideColumns.Add("DateCreated".ToLower());
            hideColumns.Add("DateLastUpdated".ToLower());

            readOnlyColumns.Add("RuleName".ToLower());
            readOnlyColumns.Add("StartTime".ToLower());
            readOnlyColumns.Add("EndTime".ToLower());
            readOnlyColumns.Add("ExecutionIntervalInDays".ToLower());
            readOnlyColumns.Add("IsDisabled".ToLower());
            readOnlyColumns.Add("NextExecutionTime".ToLower());

            foreach (DataColumn dtColumn in dtAutoListRules.Columns)
            {
                viewColumn = new ViewColumnDO();
                viewColumn.TableName = TableNamesEnum.AutoListRule;
                viewColumn.ColumnName = dtColumn.ColumnName;
                viewColumn.DisplayIndex = displayIndex++;
                columns.Add(viewColumn);

                string colName = dtColumn.ColumnName.ToLower();
                if (hideColumns.Contains(colName.ToLower()))
                    viewColumn.IsHidden = true;
                else if (readOnlyColumns.Contains(colName.ToLower()))
                    viewColumn.IsEditableInGrid = false;
            }
            readOnlyColumns.Clear();

            // Custom Fields
            DataTable dtCustomFields = GetAllCustomFieldsOfType(CustomFieldTypeEnum.Products, dbConnection, dbTransaction);
            // Adds one column per Products custom field, named by its CFName and flagged
            // IsCustomField. These take the highest DisplayIndex values, after all the fixed
            // columns.
            foreach (DataRow dtRow in dtCustomFields.Rows)
            {
                viewColumn = new ViewColumnDO();
                viewColumn.TableName = TableNamesEnum.CustomFields;
                viewColumn.ColumnName = dtRow["CFName"] as string;
                viewColumn.DisplayIndex = displayIndex++;
                viewColumn.IsCustomField = true;
                columns.Add(viewColumn);
            }

            // Hidden columns stay in the list with IsHidden set, so the caller decides what to
            // show.
            return columns;
        }
    }
}
