/*
 * Counts the content held in a folder and all of its descendant folders, lists the columns offered
 * for each export view, and applies the text find-and-replace used by bulk edits; it also aborts
 * an eBay bulk job and writes file attachments to disk. Every folder count first calls
 * GetAllChildrenFolders, which walks the folder tree one level at a time through
 * GetAllFirstLevelChildrenFolders. The count then either sums a per-folder map supplied by the
 * caller or runs one COUNT query through DbManager over the whole subtree. Bulk text edits go
 * through ProcessBulkEditsForTextFields, which turns the two option strings of each selected field
 * into a mode with GetReplacementMode, applies it with ReplaceString, and finally hands custom
 * fields to ProcessBulkEditsForCustomFields.
 */
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Main.DatabaseManager;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;

namespace Main.ViewModel
{
    public partial class BLManager : BaseViewModel
    {
        /// <summary>
        /// Use AbortJob only if the job status is Created or Aborted; otherwise use CancelJob.
        /// </summary>
        /// <returns></returns>
        public static eBayAPIManager.BulkDataExchangeServiceResponseType AbortJob(string eBayUserID, string jobID)
        {
            // The US value is only an initial value: GetApiManager assigns siteCode through its
            // out parameter, so the abort request uses the site that GetApiManager resolves for
            // this eBay user.
            eBayAPIManager.ebaySvc.SiteCodeType siteCode = SiteCodeType.US;
            eBayAPIManager.eBayAPIManagerType api = GetApiManager(eBayUserID, out siteCode);
            // The service response is returned as received, without checking it here, so callers
            // must inspect it to learn whether the abort succeeded.
            BulkDataExchangeServiceResponseType abortJobResult = api.AbortJob(siteCode, jobID);
            return abortJobResult;
        }

        /// <summary>
        /// Writes every byte of the attachment's Data to the given path; File.Create makes a new
        /// file or truncates one that already exists, so any earlier file with that name is
        /// overwritten.
        /// </summary>
        private static void saveFileAttachment(eBayAPIManager.FT.FileAttachment attachment, string fileName)
        {
            // The stream is opened for writing before the writer wraps it; closing the
            // BinaryWriter below also closes this stream, so the later FileStream.Close has
            // nothing left to release.
            FileStream fileStream = System.IO.File.Create(fileName);
            BinaryWriter writer = new BinaryWriter(fileStream);

            //Start writing to the file at index 0
            writer.Write(attachment.Data);

            //Close the BinaryWriter
            writer.Close();

            //Close the file
            fileStream.Close();
        }

        /// <summary>
        /// Returns the given folder followed by all of its descendants in breadth-first order; for
        /// example, if folder 1 has children 2 and 3 and folder 2 has child 4, the result is [1, 2,
        /// 3, 4].
        /// </summary>
        internal static List<long> GetAllChildrenFolders(long folderID)
        {
            List<long> listOfChildrenFolders = new List<long>();
            listOfChildrenFolders.Add(folderID);
            // The bound is re-read on each pass, so children appended during the loop are visited
            // in turn, and the walk ends once a pass adds no more children; this relies on the
            // parent links forming a tree.
            for (int i = 0; i < listOfChildrenFolders.Count; ++i)
            {
                // Each visited folder costs one SELECT, so a subtree of n folders runs n queries
                // before any counting starts.
                List<long> tmpListOfChildrenFolders = GetAllFirstLevelChildrenFolders(listOfChildrenFolders[i]);
                listOfChildrenFolders.AddRange(tmpListOfChildrenFolders);
            }
            return listOfChildrenFolders;
        }

        //All children level 1 (not level 0 or top-level, not even the passed-in folder itself but only its children (that are at level 2)), using an sql query
        internal static List<long> GetAllFirstLevelChildrenFolders(long folderID)
        {
            List<long> firstLevelChildrenFolderIDs = new List<long>();
            // Matches only rows whose ParentFolderID equals the given ID, so the result holds
            // direct children and never the folder itself; a folder with no children yields an
            // empty list.
            string selectSql = "SELECT FolderID FROM " + TableNamesEnum.Folders + " WHERE ParentFolderID = " + folderID;
            DataTable firstLevelChildrenFolders = DbManager.ExecuteSelectSQL(selectSql);
            foreach (DataRow firstLevelChildrenFolder in firstLevelChildrenFolders.Rows)
            {
                // Convert.ToInt64 accepts whatever numeric type the provider returns for FolderID
                // and widens it to long.
                firstLevelChildrenFolderIDs.Add(Convert.ToInt64(firstLevelChildrenFolder["FolderID"]));
            }
            return firstLevelChildrenFolderIDs;
        }

        /// <summary>
        /// Returns the number of items across the folder and all of its descendants; SL content
        /// goes to the order-line-item count, while other types are either summed from the map or
        /// counted from FolderContents joined to the listing or template table.
        /// </summary>
        internal static int GetCountOfItemsInUserDefinedFolderAndAllItsChildren(long folderID, Main.DataObject.ContentTypeEnum contentType, SiteCodeType? siteCode,
            string eBayUserID, Dictionary<long, int> mapOfFolderCountsByFolderID)
        {
            // SL content is counted against order line items, with or without a site or seller filter.
            if (contentType == Main.DataObject.ContentTypeEnum.SL)
            {
                return GetCountOfTransactionsInUserDefinedFolderAndAllItsChildren(folderID, siteCode, eBayUserID, mapOfFolderCountsByFolderID);
            }
            int count = 0;
            // The subtree always includes folderID itself, so a folder without children still
            // counts its own contents.
            List<long> listOfFolderIDs = GetAllChildrenFolders(folderID);
            
            //This is the faster version; avoids an sql query inside a for-loop, but is less accurate as to what sites the items could be located on
            if (mapOfFolderCountsByFolderID != null)
            {
                // Folders missing from the map add nothing, so for a subtree [1, 2, 3] and a map
                // {1: 5, 3: 2} the total is 7; in this branch siteCode and eBayUserID are ignored.
                foreach (long tmpFolderID in listOfFolderIDs)
                {
                    if (mapOfFolderCountsByFolderID.ContainsKey(tmpFolderID))
                    {
                        count += mapOfFolderCountsByFolderID[tmpFolderID];
                    }
                }
                return count;
            }

            //This is the slower and more accurate version; it queries the folder
            //(and site listing tables) specifically for a given site, so that it factors in the intl sites separately from 
            //the US site, so for example even if an intl site has 10 products with locations on the Hawaii folder, those shouldn't 
            //show up when the US site is checked
            string cslistOfFolderIDs = UtilsType.CollectionToCSV(listOfFolderIDs, false);
            // Listing and ListingID are the default join target, and only LT switches to the
            // template table and key; every other non-SL content type joins against Listing.
            string tableName = TableNamesEnum.Listing.ToString();
            string primaryKeyCol = "ListingID";
            if (contentType == Main.DataObject.ContentTypeEnum.LT)
            {
                tableName = TableNamesEnum.ListingTemplates.ToString();
                primaryKeyCol = "ListingTemplateID";
            }
            // This base query filters only on folder, content type and the not-archived flag, and
            // it stays in use whenever neither a site nor a seller is given or the content type is
            // neither LI nor LT.
            string selectSql = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN "
                                + tableName + " l ON l." + primaryKeyCol + " = fc.ContentID WHERE fc.FolderID IN (" + cslistOfFolderIDs + ") AND fc.ContentType = @p1" +
                                " AND l.IsArchived = 'false'";
            // The single parameter @p1 carries the content type name as text, so it must match the
            // ContentType values stored in FolderContents.
            DbParameter[] dbParameters = DbManager.GetDbParameters(1);
            dbParameters[0].Value = (object)contentType.ToString();
            // The site and seller filters apply only to LI and LT; other content types keep the
            // base query even when a site or seller is supplied.
            if (siteCode != null || !String.IsNullOrWhiteSpace(eBayUserID))
            {
                if (contentType == DataObject.ContentTypeEnum.LI || contentType == DataObject.ContentTypeEnum.LT)
                {
                    if (siteCode != null)
                    {
                        if (!String.IsNullOrWhiteSpace(eBayUserID))
                        {
                            // Site and seller together: @p1 is the content type, @p2 the site code
                            // name and @p3 the eBay user ID, so the parameter array is rebuilt
                            // with three slots.
                            selectSql = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN "
                        + tableName + " l ON l." + primaryKeyCol + " = fc.ContentID WHERE fc.FolderID IN (" + cslistOfFolderIDs + ") AND fc.ContentType = @p1" +
                        " AND l.Site = @p2 AND l.eBayUserID = @p3 AND l.IsArchived = 'false'";
                            dbParameters = DbManager.GetDbParameters(3);
                            dbParameters[0].Value = (object)contentType.ToString();
                            // The site code reaches the query as its enum name, for example "US",
                            // compared against the Site column of the joined listing or template
                            // row.
                            dbParameters[1].Value = (object)siteCode.ToString();
                            dbParameters[2].Value = (object)eBayUserID;
                        }
                        else
                        {
                            // Site only: the seller condition is dropped and two parameters are
                            // enough.
                            selectSql = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN "
                                    + tableName + " l ON l." + primaryKeyCol + " = fc.ContentID WHERE fc.FolderID IN (" + cslistOfFolderIDs + ") AND fc.ContentType = @p1" +
                                    " AND l.Site = @p2 AND l.IsArchived = 'false'";
                            dbParameters = DbManager.GetDbParameters(2);
                            dbParameters[0].Value = (object)contentType.ToString();
                            dbParameters[1].Value = (object)siteCode.ToString();
                        }
                    }
                    else
                    {
                        // Seller only: with no site given, @p2 carries the eBay user ID rather
                        // than a site code.
                        selectSql = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN "
                                    + tableName + " l ON l." + primaryKeyCol + " = fc.ContentID WHERE fc.FolderID IN (" + cslistOfFolderIDs + 
                                    ") AND fc.ContentType = @p1 AND l.eBayUserID = @p2 AND l.IsArchived = 'false'";
                        dbParameters = DbManager.GetDbParameters(2);
                        dbParameters[0].Value = (object)contentType.ToString();
                        dbParameters[1].Value = (object)eBayUserID;
                    }
                }
            }
            // COALESCE(COUNT(*),0) makes an empty join give 0, so the result is a number even when
            // no rows match.
            count = DbManager.ExecuteCountSQL(selectSql, dbParameters);
            return count;
        }

        //Using the passed-in folder ID, recursively get all of its descendents and add the results from the select folder-contents sql, 
        //for the listings on all of the folders, and return the total count
        private static int GetCountOfTransactionsInUserDefinedFolderAndAllItsChildren(long folderID, SiteCodeType? siteCode,
            string eBayUserID, Dictionary<long, int> mapOfFolderCountsByFolderID)
        {
            // Order line items are stored in FolderContents with content type SL, and this method
            // is reached only for that type.
            ContentTypeEnum contentType = ContentTypeEnum.SL;
            int count = 0;
            // As with listings, the subtree includes the starting folder, so its own line items
            // are counted along with those of its descendants.
            List<long> listOfFolderIDs = GetAllChildrenFolders(folderID);
            // With a map, the total is the sum of the map entries for the subtree folders; site
            // and seller filters are not applied in this branch.
            if (mapOfFolderCountsByFolderID != null)
            {
                foreach (long tmpFolderID in listOfFolderIDs)
                {
                    if (mapOfFolderCountsByFolderID.ContainsKey(tmpFolderID))
                    {
                        count += mapOfFolderCountsByFolderID[tmpFolderID];
                    }
                }
                return count;
            }
            string cslistOfFolderIDs = UtilsType.CollectionToCSV(listOfFolderIDs, false);
            // Each FolderContents row is matched to a transaction by its order line item ID, and
            // then to the transaction's order, so the archive flag, site and seller that are
            // checked belong to the order rather than to the line item.
            string selectSql = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.FolderContents + 
                " fc INNER JOIN "
                + TableNamesEnum.Transactions + " t ON t." + TransactionsDO.Columns.OrderLineItemID 
                + " = fc." + FolderContentsDO.Columns.ContentID 
                + " INNER JOIN "
                + TableNamesEnum.Orders + " o ON o." + OrdersDO.Columns.OrderID + " = t." + TransactionsDO.Columns.OrderID 
                + " WHERE fc." + FolderContentsDO.Columns.FolderID 
                + " IN (" + cslistOfFolderIDs + ") AND fc." + FolderContentsDO.Columns.ContentType 
                + " = @p1" + " AND o." + OrdersDO.Columns.IsArchived + " = 'false'";
            DbParameter[] dbParameters = null;
            // The default single parameter is the content type; the branches below replace this
            // array whenever they add conditions.
            dbParameters = DbManager.GetDbParameters(1);
            dbParameters[0].Value = (object)contentType.ToString();
            if (siteCode != null)
            {
                if (!String.IsNullOrWhiteSpace(eBayUserID))
                {
                    // The filter covers every seller account returned for this user, not only the
                    // given ID; a null result is treated as an empty list.
                    List<string> allSellerAccountsList = GetAllSellerAccountsOldOrNew(eBayUserID) ?? new List<string>();
                    // Two fixed slots for content type and site come first, followed by one slot
                    // per seller account, so two accounts give an array of four.
                    dbParameters = DbManager.GetDbParameters(2 + allSellerAccountsList.Count);
                    // Seller names start after the two fixed slots, so with two accounts the IN
                    // list reads "@p3, @p4" and fills array slots 2 and 3.
                    string allSellerAccountsCSV = BuildSellerAccountParameters(allSellerAccountsList, dbParameters, 2);
                    selectSql = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN "
                    + TableNamesEnum.Transactions + " t ON t." + TransactionsDO.Columns.OrderLineItemID + " = fc." + FolderContentsDO.Columns.ContentID + " INNER JOIN "
                    + TableNamesEnum.Orders + " o ON o." + OrdersDO.Columns.OrderID + " = t." + TransactionsDO.Columns.OrderID + " WHERE fc." + FolderContentsDO.Columns.FolderID +
                    " IN (" + cslistOfFolderIDs + ") AND fc." + FolderContentsDO.Columns.ContentType + " = @p1" +
                    " AND o." + OrdersDO.Columns.SiteID + " = @p2" + " AND o." + OrdersDO.Columns.SellerUserID + " IN (" + allSellerAccountsCSV + ")" +
                    " AND o." + OrdersDO.Columns.IsArchived + " = 'false'";
                    // The fixed slots are set after BuildSellerAccountParameters has filled the
                    // later ones; the order does not matter because they use separate indexes.
                    dbParameters[0].Value = (object)contentType.ToString();
                    dbParameters[1].Value = (object)siteCode.ToString();
                }
                else
                {
                    selectSql = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN "
                    + TableNamesEnum.Transactions + " t ON t." + TransactionsDO.Columns.OrderLineItemID + " = fc." + FolderContentsDO.Columns.ContentID + " INNER JOIN "
                    + TableNamesEnum.Orders + " o ON o." + OrdersDO.Columns.OrderID + " = t." + TransactionsDO.Columns.OrderID + " WHERE fc." + FolderContentsDO.Columns.FolderID +
                    " IN (" + cslistOfFolderIDs + ") AND fc." + FolderContentsDO.Columns.ContentType + " = @p1" +
                    " AND o." + OrdersDO.Columns.SiteID + " = @p2" + " AND o." + OrdersDO.Columns.IsArchived + " = 'false'";
                    // Site only: the seller condition is dropped, and @p2 carries the site code
                    // name compared against the order's SiteID.
                    dbParameters = DbManager.GetDbParameters(2);
                    dbParameters[0].Value = (object)contentType.ToString();
                    dbParameters[1].Value = (object)siteCode.ToString();
                }
            }
            else
            {
                if (!String.IsNullOrWhiteSpace(eBayUserID))
                {
                    List<string> allSellerAccountsList = GetAllSellerAccountsOldOrNew(eBayUserID) ?? new List<string>();
                    // Without a site, seller account names follow straight after @p1, so they
                    // begin at @p2 and array slot 1.
                    dbParameters = DbManager.GetDbParameters(1 + allSellerAccountsList.Count);
                    string allSellerAccountsCSV = BuildSellerAccountParameters(allSellerAccountsList, dbParameters, 1);
                    selectSql = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.FolderContents + " fc INNER JOIN "
                    + TableNamesEnum.Transactions + " t ON t." + TransactionsDO.Columns.OrderLineItemID + " = fc." + FolderContentsDO.Columns.ContentID + " INNER JOIN "
                    + TableNamesEnum.Orders + " o ON o." + OrdersDO.Columns.OrderID + " = t." + TransactionsDO.Columns.OrderID + " WHERE fc." + FolderContentsDO.Columns.FolderID +
                    " IN (" + cslistOfFolderIDs + ") AND fc." + FolderContentsDO.Columns.ContentType + " = @p1" +
                    " AND o." + OrdersDO.Columns.SellerUserID + " IN (" + allSellerAccountsCSV + ")" + " AND o." + OrdersDO.Columns.IsArchived + " = 'false'";
                    dbParameters[0].Value = (object)contentType.ToString();
                }
                else
                {
                    // With neither filter the base query built above is kept, and only the
                    // content-type parameter is needed.
                    dbParameters = DbManager.GetDbParameters(1);
                    dbParameters[0].Value = (object)contentType.ToString();
                }
            }
            // The same COUNT query form is used in every branch, so a subtree with no matching
            // line items returns 0.
            count = DbManager.ExecuteCountSQL(selectSql, dbParameters);
            return count;
        }

        //Fills the parameters from the given index onwards with the seller accounts and returns their names as a comma-separated list
        private static string BuildSellerAccountParameters(List<string> sellerAccounts, DbParameter[] dbParameters, int firstIndex)
        {
            // Parameter names are 1-based while array slots are 0-based, so slot firstIndex + i is
            // named @p(firstIndex + i + 1); for example, firstIndex 1 with accounts ["a", "b"]
            // sets slots 1 and 2 and returns "@p2, @p3".
            List<string> parameterNames = new List<string>();
            for (int i = 0; i < sellerAccounts.Count; ++i)
            {
                parameterNames.Add("@p" + (firstIndex + i + 1));
                // The caller must size the array to at least firstIndex plus the number of
                // accounts, because this loop only writes slots and never grows the array.
                dbParameters[firstIndex + i].Value = (object)sellerAccounts[i];
            }
            // The names are joined with ", " so the result can be placed directly inside an SQL IN
            // (...) list.
            return String.Join(", ", parameterNames);
        }

        /// <summary>
        /// Using the passed-in folder ID, recursively get all of its descendents and add the counts
        /// for the listings on all of the folders, and return the total count
        /// </summary>
        /// <param name="folderID"></param>
        /// <returns></returns>
        internal static int GetCountOfAmznTransactionsInUserDefinedFolderAndAllItsChildren(long folderID, Dictionary<long, int> mapOfFolderCountsByFolderID)
        {
            // Amazon line items have no query path here, so the count comes only from the caller's
            // per-folder map.
            int count = 0;            
            List<long> listOfFolderIDs = GetAllChildrenFolders(folderID);
            // The map is summed over the whole subtree exactly as in the eBay counts, with absent
            // folders contributing nothing.
            if (mapOfFolderCountsByFolderID != null)
            {
                foreach (long tmpFolderID in listOfFolderIDs)
                {
                    if (mapOfFolderCountsByFolderID.ContainsKey(tmpFolderID))
                    {
                        count += mapOfFolderCountsByFolderID[tmpFolderID];
                    }
                }
                return count;
            }
            return count;
        }

        //Given an array of ids (for folders), 
        //execute an sql query on the folder contents table to count the number of items for each of those selected 
        //folders
        internal static int GetCountOfItemsInUserDefinedFolders(List<long> folderIDs)
        {
            // Only the listed folders are counted, without walking their descendants, and every
            // FolderContents row is included whatever its content type or archive state.
            string cslistOfFolderIDs = UtilsType.CollectionToCSV(folderIDs, false);
            string selectSql = "SELECT COALESCE(COUNT(*),0) FROM " + TableNamesEnum.FolderContents + " WHERE FolderID IN (" + cslistOfFolderIDs + ")";
            int rowCount = DbManager.ExecuteCountSQL(selectSql);
            return rowCount;
        }
        
        /// <summary>
        /// Builds the visible export columns for one export view type, sorted by the name they are
        /// exported under; any other view type yields an empty list.
        /// </summary>
        internal static List<ViewColumnDO> BuildListOfAvailableColumnsForExportedViewType(string viewType)
        {
            // Enum.Parse throws an ArgumentException when the text is not the name of a
            // ViewTypeEnum member, so callers must pass an exact enum name.
            ViewTypeEnum viewTypeEnum = (ViewTypeEnum)Enum.Parse(typeof(ViewTypeEnum), viewType);
            List<ViewColumnDO> viewColumns = new List<ViewColumnDO>();
            // Each export type and its NameMapper variant share the same column source.
            if (viewTypeEnum == ViewTypeEnum.ExportProducts || viewTypeEnum == ViewTypeEnum.ExportProductsNameMapper)
            {
                //Add all hidden columns since they still need to be exported too, albeit not visible on the grid; or else it will be hard to troubleshoot any
                //data-related issues afterwards
                viewColumns = DbManager.GetListOfAvailableColumnsForExportOfProducts();
            }
            else if (viewTypeEnum == ViewTypeEnum.ExportListingTemplates || viewTypeEnum == ViewTypeEnum.ExportListingTemplatesNameMapper)
            {
                //Add all hidden columns since they still need to be exported too, albeit not visible on the grid; or else it will be hard to troubleshoot any
                //data-related issues afterwards
                viewColumns = DbManager.GetListOfAvailableColumnsForExportOfListingTemplates();
            }
            else if (viewTypeEnum == ViewTypeEnum.ExportListings || viewTypeEnum == ViewTypeEnum.ExportListingsNameMapper)
            {
                //Add all hidden columns since they still need to be exported too, albeit not visible on the grid; or else it will be hard to troubleshoot any
                //data-related issues afterwards
                viewColumns = DbManager.GetListOfAvailableColumnsForExportOfListings();
            }
            else if (viewTypeEnum == ViewTypeEnum.ExportSales || viewTypeEnum == ViewTypeEnum.ExportSalesNameMapper)
            {
                //Add hidden columns that are not among the visible columns, since they still need to be exported too, albeit not visible on the grid; 
                //or else it will be hard to troubleshoot any data-related issues afterwards
                viewColumns = DbManager.GetListOfAvailableColumnsForExportOfSales();
            }
            else
            {
                // Non-export view types return at once with the empty list, skipping the title
                // lookup and sorting below.
                return viewColumns;
            }
            // The columns are copied into an array so they can be sorted in place with Array.Sort
            // and a comparison delegate.
            ViewColumnDO[] cols = new ViewColumnDO[viewColumns.Count];
            viewColumns.CopyTo(cols, 0);
            foreach (ViewColumnDO viewcolDO in cols)
            {
                // The cache lookup is keyed by table and column name; when it finds a property,
                // its title and export name overwrite those already on the column.
                var columnProperty = ColumnPropertiesCache.Instance.GetColumnProperty(viewcolDO.TableName, viewcolDO.ColumnName);
                if (columnProperty != null)
                {
                    viewcolDO.ColumnTitle = columnProperty.ColumnTitle;
                    viewcolDO.ExportAsColumnName = columnProperty.ExportedColumnName;
                }
                // When no title or export name is available, the raw column name is used, so every
                // column ends up with a label and an export name.
                if (String.IsNullOrWhiteSpace(viewcolDO.ColumnTitle))
                {
                    viewcolDO.ColumnTitle = viewcolDO.ColumnName;
                }
                if (String.IsNullOrWhiteSpace(viewcolDO.ExportAsColumnName))
                {
                    viewcolDO.ExportAsColumnName = viewcolDO.ColumnName;
                }
            }
            // Sorting by the export name groups the columns in the order a user sees them in the
            // export; the fallbacks above supply a name wherever the cache had none.
            Array.Sort(cols, (viewColumnDO1, viewColumnDO2) => viewColumnDO1.ExportAsColumnName.CompareTo(viewColumnDO2.ExportAsColumnName));
            var newlist = new List<ViewColumnDO>();
            foreach (ViewColumnDO col in cols)
            {
                // Only columns not flagged hidden end up in the returned list, and they keep their
                // sorted order.
                if (!col.IsHidden)
                {
                    newlist.Add(col);
                }
            }
            return newlist;
        }

        /// <summary>
        /// Applies one replacement mode to a value and returns the trimmed result; blank input or a
        /// blank replacement is treated as empty, so for example Prepend "X " to an empty value
        /// gives "X ".
        /// </summary>
        internal static string ReplaceString(string valueToReplace, ReplacementModeEnum replacementMode,
            string replacementValue, string valueToSearch, bool caseSensitiveSearch = true)
        {
            //Ensure null strings are converted to empty string
            if (String.IsNullOrWhiteSpace(valueToReplace))
            {
                valueToReplace = String.Empty;
            }
            //Ensure null strings are converted to empty string
            if (String.IsNullOrWhiteSpace(replacementValue))
            {
                replacementValue = String.Empty;
            }
            // Modes that are not matched below, and search modes whose search text is not found,
            // return the original value, though it is still trimmed on return.
            string valueToReturn = valueToReplace;
            // Append, Prepend and Replace ignore valueToSearch and caseSensitiveSearch; for
            // example, Append "-B" to "Shirt" gives "Shirt-B".
            if (replacementMode == ReplacementModeEnum.Append)
            {
                valueToReturn = valueToReplace + replacementValue;
            }
            else if (replacementMode == ReplacementModeEnum.Prepend)
            {
                valueToReturn = replacementValue + valueToReplace;
            }
            else if (replacementMode == ReplacementModeEnum.Replace)
            {
                // Because a whitespace-only replacement was turned into empty above, Replace with
                // "   " clears the value.
                valueToReturn = replacementValue;
            }
            else if (replacementMode == ReplacementModeEnum.SearchStartingWithAndReplaceSearchedValue)
            {
                // The case-sensitive checks call StartsWith, EndsWith and Contains without a
                // comparison type, while the case-insensitive ones pass the comparison shown in
                // each branch.
                if (caseSensitiveSearch == true)
                {
                    if (valueToReplace.StartsWith(valueToSearch) == true)
                    {
                        // Only the matched prefix is cut; for example, search "Old " and
                        // replacement "New " turn "Old Lamp" into "New Lamp".
                        valueToReturn = replacementValue + valueToReplace.Substring(valueToSearch.Length);
                    }
                }
                else
                {
                    // Case-insensitive prefix matching uses the current culture's comparison.
                    if (valueToReplace.StartsWith(valueToSearch, StringComparison.CurrentCultureIgnoreCase) == true)
                    {
                        int searchStringSize = valueToSearch.Length;
                        valueToReturn = replacementValue + valueToReplace.Substring(searchStringSize);
                    }
                }
            }
            else if (replacementMode == ReplacementModeEnum.SearchEndingWithAndReplaceSearchedValue)
            {
                if (caseSensitiveSearch == true)
                {
                    if (valueToReplace.EndsWith(valueToSearch) == true)
                    {
                        // The suffix is cut by the search text's length; for example, "Blue Shirt"
                        // with search "Shirt" and replacement "Tee" keeps the first 10 - 5 = 5
                        // characters, "Blue ", and gives "Blue Tee".
                        valueToReturn = valueToReplace.Substring(0, valueToReplace.Length - valueToSearch.Length) + replacementValue;
                    }
                }
                else
                {
                    if (valueToReplace.EndsWith(valueToSearch, StringComparison.CurrentCultureIgnoreCase) == true)
                    {
                        // Cutting by the search text's length assumes the matched suffix has that
                        // same length under the current culture's case-insensitive comparison.
                        int substringToFrom = valueToReplace.Length - valueToSearch.Length;
                        valueToReturn = valueToReplace.Substring(0, substringToFrom) + replacementValue;
                    }
                }
            }
            else if (replacementMode == ReplacementModeEnum.SearchContainingAndReplaceSearchedValue)
            {
                if (caseSensitiveSearch == true)
                {
                    if (valueToReplace.Contains(valueToSearch) == true)
                    {
                        // String.Replace swaps every ordinal, case-sensitive occurrence, not only
                        // the first.
                        valueToReturn = valueToReplace.Replace(valueToSearch, replacementValue);
                    }
                }
                else
                {
                    //Do it the old-fashioned way, e.g. https://stackoverflow.com/a/244933; otherwise if using
                    //valueToReplace.ToLower().Contains(valueToSearch.ToLower()) above, 
                    //the result is that searchstring "EM" replaced with "z" in value "Stout Measure 100 EM2" will result in "Stout Measure 100 zz2"
                    //instead of "Stout Measure 100 z2"
                    valueToReturn = valueToReplace;
                    // After each replacement the search resumes just past the inserted text, so
                    // the replacement itself is never searched again; with an empty replacement
                    // the search resumes where the removed match began.
                    for (int offset = 0; ; offset += replacementValue.Length)
                    {
                        // This loop compares with the invariant culture ignoring case, unlike the
                        // current-culture comparisons in the prefix and suffix modes.
                        offset = valueToReturn.IndexOf(valueToSearch, offset, StringComparison.InvariantCultureIgnoreCase);
                        if (offset < 0)
                        {
                            break;
                        }
                        // Worked example: in "aXbxc", search "x" and replacement "yy" give
                        // "ayybxc" at offset 1; the next search starts at 3, finds the match at 4,
                        // and gives "ayybyyc".
                        valueToReturn = valueToReturn.Substring(0, offset) + replacementValue + valueToReturn.Substring(offset + valueToSearch.Length);
                    }
                }
            }
            else if (replacementMode == ReplacementModeEnum.SearchStartingWithAndReplaceEntireValue)
            {
                if (caseSensitiveSearch == true)
                {
                    // In the entire-value modes a match replaces the whole value, so "Old Lamp"
                    // with prefix "Old" and replacement "Vintage Lamp" becomes "Vintage Lamp".
                    if (valueToReplace.StartsWith(valueToSearch) == true)
                    {
                        valueToReturn = replacementValue;
                    }
                }
                else
                {
                    if (valueToReplace.StartsWith(valueToSearch, StringComparison.CurrentCultureIgnoreCase) == true)
                    {
                        valueToReturn = replacementValue;
                    }
                }
            }
            else if (replacementMode == ReplacementModeEnum.SearchEndingWithAndReplaceEntireValue)
            {
                if (caseSensitiveSearch == true)
                {
                    if (valueToReplace.EndsWith(valueToSearch) == true)
                    {
                        valueToReturn = replacementValue;
                    }
                }
                else
                {
                    if (valueToReplace.EndsWith(valueToSearch, StringComparison.CurrentCultureIgnoreCase) == true)
                    {
                        valueToReturn = replacementValue;
                    }
                }
            }
            else if (replacementMode == ReplacementModeEnum.SearchContainingAndReplaceEntireValue)
            {
                if (caseSensitiveSearch == true)
                {
                    if (valueToReplace.Contains(valueToSearch) == true)
                    {
                        valueToReturn = replacementValue;
                    }
                }
                else
                {
                    // Here case is ignored by lowering both strings with the current culture
                    // rather than by passing a comparison type.
                    if (valueToReplace.ToLower().Contains(valueToSearch.ToLower()) == true)
                    {
                        valueToReturn = replacementValue;
                    }
                }
            }
            // Trimming applies to every mode, so leading and trailing spaces are removed even when
            // nothing else changed; callers that compare old and new values will see such a value
            // as changed.
            return valueToReturn.Trim();
        }
        
        /// <summary>
        /// Marks every site used by existing listings as selected and saves the site selection once
        /// with the given progress handler.
        /// </summary>
        internal static void SaveSitesInUseByListings(IProgressMessageHandler progressMessageHandler, DbConnection dbConnection = null, DbTransaction dbTransaction = null)
        {
            // The optional connection and transaction are passed only to this site query, not to
            // the save below.
            SiteCodeType[] sitesInUse = DbManager.GetSitesInUseByExistingListings(dbConnection, dbTransaction);
            // The site view model is built with a null argument and used only as a means to select
            // and save sites.
            var manageSitesViewModel = new ManageSitesViewModel(null);
            foreach (SiteCodeType siteCode in sitesInUse)
            {
                // Sites are selected by their enum name, for example "US".
                manageSitesViewModel.SelectSite(siteCode.ToString());
            }
            // Save runs once, after all sites have been selected, and reports through the progress
            // handler.
            manageSitesViewModel.Save(progressMessageHandler);
        }

        /// <summary>
        /// Maps the two option strings from the bulk-change UI to a replacement mode; the
        /// comparison is exact and case-sensitive, and any other combination throws an
        /// ArgumentException.
        /// </summary>
        internal static ReplacementModeEnum GetReplacementMode(string selectedTextChangeOption, string selectedTextReplacementModeOption)
        {
            // Append, Prepend and Replace decide on the first string alone, so the second string
            // is read only for the search options.
            if (selectedTextChangeOption.Equals("Append"))
            {
                return ReplacementModeEnum.Append;
            }
            else if (selectedTextChangeOption.Equals("Prepend"))
            {
                return ReplacementModeEnum.Prepend;
            }
            else if (selectedTextChangeOption.Equals("Replace"))
            {
                return ReplacementModeEnum.Replace;
            }
            else if (selectedTextChangeOption.Equals("Search starting with") && selectedTextReplacementModeOption.Equals("Replace only what matches"))
            {
                // Each search option pairs with either "Replace only what matches" or "Replace
                // entire value", giving six search modes.
                return ReplacementModeEnum.SearchStartingWithAndReplaceSearchedValue;
            }
            else if (selectedTextChangeOption.Equals("Search ending with") && selectedTextReplacementModeOption.Equals("Replace only what matches"))
            {
                return ReplacementModeEnum.SearchEndingWithAndReplaceSearchedValue;
            }
            else if (selectedTextChangeOption.Equals("Search containing") && selectedTextReplacementModeOption.Equals("Replace only what matches"))
            {
                return ReplacementModeEnum.SearchContainingAndReplaceSearchedValue;
            }
            else if (selectedTextChangeOption.Equals("Search starting with") && selectedTextReplacementModeOption.Equals("Replace entire value"))
            {
                return ReplacementModeEnum.SearchStartingWithAndReplaceEntireValue;
            }
            else if (selectedTextChangeOption.Equals("Search ending with") && selectedTextReplacementModeOption.Equals("Replace entire value"))
            {
                return ReplacementModeEnum.SearchEndingWithAndReplaceEntireValue;
            }
            else if (selectedTextChangeOption.Equals("Search containing") && selectedTextReplacementModeOption.Equals("Replace entire value"))
            {
                return ReplacementModeEnum.SearchContainingAndReplaceEntireValue;
            }
            else throw new ArgumentException(
                String.Format(
                "Invalid arguments for GetReplacementMode(string {0}, string {1})"
                , selectedTextChangeOption, selectedTextReplacementModeOption));
        }

        /// <summary>
        /// Applies the selected text edits to one listing's view models and returns true if any
        /// field value changed, including changes made by the custom-field pass at the end.
        /// </summary>
        internal static bool ProcessBulkEditsForTextFields(CreateListingViewModel clvm, BulkChangeViewModel BulkChangeViewModelObj)
        {
            // The flag only ever turns on, so one changed field among many is enough for a true
            // result.
            bool changesMade = false;
            // Fields are processed in the order of AvailableTextFields, and each handles at most
            // one matching name branch below.
            foreach (TextFieldDO textField in BulkChangeViewModelObj.AvailableTextFields)
            {
                //If not selected, skip this record
                if (textField.IsChecked == false)
                {
                    continue;
                }
                //If it is selected but a custom mapping, skip it and let it be handled further below as a custom mapping
                if (textField.IsCustom == true)
                {
                    continue;
                }
                // The mode is resolved before the name is checked, so an invalid option pair
                // throws even for a field whose name matches no branch; names that match no branch
                // are otherwise ignored.
                ReplacementModeEnum replacementMode = GetReplacementMode(textField.SelectedTextChangeOption, textField.SelectedTextReplacementModeOption);
                // Names are matched exactly and case-sensitively against the labels below.
                if (textField.Name.Equals("Title"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.ProductTitle;
                    // A blank current value is normalised to empty, so a null field and an empty
                    // result compare equal and do not count as a change.
                    if (String.IsNullOrWhiteSpace(valueToReplace))
                    {
                        valueToReplace = String.Empty;
                    }
                    // MatchCase decides case sensitivity, and SearchFor is only read by the search
                    // modes.
                    string newValue = ReplaceString(valueToReplace, replacementMode, textField.ReplaceWith, textField.SearchFor, textField.MatchCase);
                    // Ordinal string inequality decides whether to write; since ReplaceString
                    // trims, " Red " with no match becomes "Red" and is written back as a change.
                    if (valueToReplace != newValue)
                    {
                        // A blank result is stored as null rather than an empty string, so
                        // clearing a field leaves it null.
                        clvm.ProductEditorViewModelObj.ProductTitle = String.IsNullOrWhiteSpace(newValue) ? null : newValue;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Sub Title"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.SubTitle;
                    if (String.IsNullOrWhiteSpace(valueToReplace))
                    {
                        valueToReplace = String.Empty;
                    }
                    string newValue = ReplaceString(valueToReplace, replacementMode, textField.ReplaceWith, textField.SearchFor, textField.MatchCase);
                    if (valueToReplace != newValue)
                    {
                        clvm.ProductEditorViewModelObj.SubTitle = String.IsNullOrWhiteSpace(newValue) ? null : newValue;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Description"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Description;
                    if (String.IsNullOrWhiteSpace(valueToReplace))
                    {
                        valueToReplace = String.Empty;
                    }
                    string newValue = ReplaceString(valueToReplace, replacementMode, textField.ReplaceWith, textField.SearchFor, textField.MatchCase);
                    if (valueToReplace != newValue)
                    {
                        clvm.ProductEditorViewModelObj.Description = String.IsNullOrWhiteSpace(newValue) ? null : newValue;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Condition Description"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.ConditionDescription;
                    if (String.IsNullOrWhiteSpace(valueToReplace))
                    {
                        valueToReplace = String.Empty;
                    }
                    string newValue = ReplaceString(valueToReplace, replacementMode, textField.ReplaceWith, textField.SearchFor, textField.MatchCase);
                    if (valueToReplace != newValue)
                    {
                        clvm.ProductEditorViewModelObj.ConditionDescription = String.IsNullOrWhiteSpace(newValue) ? null : newValue;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Notes"))
                {
                    // Notes is the one field here read from and written to the format-and-pricing
                    // view model rather than the product editor.
                    string valueToReplace = clvm.SelectFormatAndPricingViewModelObj.Notes;
                    if (String.IsNullOrWhiteSpace(valueToReplace))
                    {
                        valueToReplace = String.Empty;
                    }
                    string newValue = ReplaceString(valueToReplace, replacementMode, textField.ReplaceWith, textField.SearchFor, textField.MatchCase);
                    if (valueToReplace != newValue)
                    {
                        clvm.SelectFormatAndPricingViewModelObj.Notes = String.IsNullOrWhiteSpace(newValue) ? null : newValue;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("SKU"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.SKU;
                    if (String.IsNullOrWhiteSpace(valueToReplace))
                    {
                        valueToReplace = String.Empty;
                    }
                    string newValue = ReplaceString(valueToReplace, replacementMode, textField.ReplaceWith, textField.SearchFor, textField.MatchCase);
                    if (valueToReplace != newValue)
                    {
                        clvm.ProductEditorViewModelObj.SKU = String.IsNullOrWhiteSpace(newValue) ? null : newValue;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Storage Location Bin"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.StorageLocationBin;
                    if (String.IsNullOrWhiteSpace(valueToReplace))
                    {
                        valueToReplace = String.Empty;
                    }
                    string newValue = ReplaceString(valueToReplace, replacementMode, textField.ReplaceWith, textField.SearchFor, textField.MatchCase);
                    if (valueToReplace != newValue)
                    {
                        clvm.ProductEditorViewModelObj.StorageLocationBin = String.IsNullOrWhiteSpace(newValue) ? null : newValue;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Mfg"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Mfg;
                    if (String.IsNullOrWhiteSpace(valueToReplace))
                    {
                        valueToReplace = String.Empty;
                    }
                    string newValue = ReplaceString(valueToReplace, replacementMode, textField.ReplaceWith, textField.SearchFor, textField.MatchCase);
                    if (valueToReplace != newValue)
                    {
                        clvm.ProductEditorViewModelObj.Mfg = String.IsNullOrWhiteSpace(newValue) ? null : newValue;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Title"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.AmznTitle;
                    if (String.IsNullOrWhiteSpace(valueToReplace))
                    {
                        valueToReplace = String.Empty;
                    }
                    string newValue = ReplaceString(valueToReplace, replacementMode, textField.ReplaceWith, textField.SearchFor, textField.MatchCase);
                    if (valueToReplace != newValue)
                    {
                        clvm.ProductEditorViewModelObj.AmznTitle = String.IsNullOrWhiteSpace(newValue) ? null : newValue;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Bullet1"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Bullet1;
                    // For the Amazon fields ProcessField receives the value by reference, and when
                    // it returns true the value it left in the variable is written back.
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        // The write-back and flag happen only on a true result, so a false return
                        // leaves the field untouched.
                        clvm.ProductEditorViewModelObj.Bullet1 = valueToReplace;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Bullet2"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Bullet2;
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        clvm.ProductEditorViewModelObj.Bullet2 = valueToReplace;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Bullet3"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Bullet3;
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        clvm.ProductEditorViewModelObj.Bullet3 = valueToReplace;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Bullet4"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Bullet4;
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        clvm.ProductEditorViewModelObj.Bullet4 = valueToReplace;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Bullet5"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Bullet5;
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        clvm.ProductEditorViewModelObj.Bullet5 = valueToReplace;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Platinum1"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Platinum1;
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        clvm.ProductEditorViewModelObj.Platinum1 = valueToReplace;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Platinum2"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Platinum2;
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        clvm.ProductEditorViewModelObj.Platinum2 = valueToReplace;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Platinum3"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Platinum3;
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        clvm.ProductEditorViewModelObj.Platinum3 = valueToReplace;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Platinum4"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Platinum4;
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        clvm.ProductEditorViewModelObj.Platinum4 = valueToReplace;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Platinum5"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Platinum5;
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        clvm.ProductEditorViewModelObj.Platinum5 = valueToReplace;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Keyword1"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Keyword1;
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        clvm.ProductEditorViewModelObj.Keyword1 = valueToReplace;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Keyword2"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Keyword2;
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        clvm.ProductEditorViewModelObj.Keyword2 = valueToReplace;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Keyword3"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Keyword3;
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        clvm.ProductEditorViewModelObj.Keyword3 = valueToReplace;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Keyword4"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Keyword4;
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        clvm.ProductEditorViewModelObj.Keyword4 = valueToReplace;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Keyword5"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.Keyword5;
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        clvm.ProductEditorViewModelObj.Keyword5 = valueToReplace;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Generic Keywords"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.GenericKeywords;
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        clvm.ProductEditorViewModelObj.GenericKeywords = valueToReplace;
                        changesMade = true;
                    }
                }
                else if (textField.Name.Equals("Amazon Description"))
                {
                    string valueToReplace = clvm.ProductEditorViewModelObj.AmznDescription;
                    if (ProcessField(ref valueToReplace, replacementMode, textField))
                    {
                        clvm.ProductEditorViewModelObj.AmznDescription = valueToReplace;
                        changesMade = true;
                    }
                }
            }
            // Custom fields were skipped in the loop above and are handled here; this runs even
            // when no built-in field was selected.
            bool customFieldChangesMade = ProcessBulkEditsForCustomFields(clvm, BulkChangeViewModelObj);
            if (customFieldChangesMade == true)
            {
                changesMade = true;
            }
            // The result is true when either the built-in pass or the custom pass changed
            // something.
            return changesMade;
        }
    }
}
