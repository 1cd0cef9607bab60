/*
 * Exports a chosen set of listings to a comma-delimited, tab-delimited or XML file whose columns
 * come from a saved export view, with header names optionally replaced by a saved name mapper.
 * ExportSelectedListings validates the inputs and builds the ordered column list as "Table^Column"
 * keys. It writes the header, then for each listing ID loads the listing and its related rows over
 * one shared connection. A chain of Set and Export helpers then fills the cells whose table prefix
 * they own. Every helper walks the same key list, so position i in the header, each row array and
 * each XML Column element always refers to the same column. The name-mapper dictionary must be
 * rebuilt before the header is written, and only a run without an exception saves the output
 * directory as a setting and opens the file.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Xml;
using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Main.Helper;
 
#endregion  // Using Directives

namespace Main.ViewModel
{
    /// <summary>
    /// Dialog view model that keeps the listing IDs handed to its constructor and turns them into
    /// one output row each when ExportCommand runs. The selection properties below are the only
    /// inputs the export reads besides that ID list.
    /// </summary>
    public class ExportListingDataAsCSVViewModel : BaseViewModel
    {
        #region Private Members

        /// <summary>
        /// When true, a single "Item Specifics" column of ListingItemSpecifics in the view is
        /// expanded into one "IS:&lt;name&gt;" column per specific name. When false, every specific
        /// of a listing goes into one cell as Name=Value lines.
        /// BuildListOfColumnNamesToExportForSelectedView and SetItemSpecifics both read this field,
        /// so the header and the row cells only line up if it stays unchanged while an export runs.
        /// </summary>
        private bool _exportItemSpecificsAsIndividualColumns = true;

        #endregion Private Members

        #region Public Members

        #region Commands

        RelayCommand _manageExportViewsCommand;
        /// <summary>
        /// Created on first access and cached, so every binding gets the same command instance. It
        /// opens the editor for export views, and the list here is not refreshed by this call.
        /// </summary>
        public RelayCommand ManageExportViewsCommand
        {
            get
            {
                if (_manageExportViewsCommand == null)
                    _manageExportViewsCommand = new RelayCommand(new Action<object>(p => ManageExportViews()), false);
                
                return _manageExportViewsCommand;
            }
        }

        RelayCommand _manageExportNamesMapperCommand;
        /// <summary>
        /// Cached on first access like the other commands. It opens the editor for name mappers,
        /// the saved sets of alternative header names.
        /// </summary>
        public RelayCommand ManageExportNamesMapperCommand
        {
            get
            {
                if (_manageExportNamesMapperCommand == null)
                    _manageExportNamesMapperCommand = new RelayCommand(new Action<object>(p => ManageExportNamesMapper()), false);

                return _manageExportNamesMapperCommand;
            }
        }

        RelayCommand _refreshListOfViewsCommand;
        /// <summary>
        /// Re-reads the export view names from the database, for example after views were edited in
        /// the dialog opened by ManageExportViewsCommand. Because it assigns a new collection, the
        /// current selection is cleared and then set to the first view.
        /// </summary>
        public RelayCommand RefreshListOfViewsCommand
        {
            get
            {
                if (_refreshListOfViewsCommand == null)
                    _refreshListOfViewsCommand = new RelayCommand(new Action<object>(p => BuildListOfAvailableViewNames()), false);

                return _refreshListOfViewsCommand;
            }
        }

        RelayCommand _refreshListOfNameMappersCommand;
        /// <summary>
        /// Re-reads the name mapper list. The leading empty entry for "no mapper" is inserted again
        /// each time, and SelectedNameMapper is left as it was.
        /// </summary>
        public RelayCommand RefreshListOfNameMappersCommand
        {
            get
            {
                if (_refreshListOfNameMappersCommand == null)
                    _refreshListOfNameMappersCommand = new RelayCommand(new Action<object>(p => BuildListOfAvailableNameMappers()), false);

                return _refreshListOfNameMappersCommand;
            }
        }

        RelayCommand _exportCommand;
        /// <summary>
        /// Runs the whole export inside the command's action. Progress and errors are reported only
        /// through base.Message.
        /// </summary>
        public RelayCommand ExportCommand
        {
            get
            {
                if (_exportCommand == null)
                    _exportCommand = new RelayCommand(new Action<object>(p => ExportSelectedListings()), false);

                return _exportCommand;
            }
        }

        #endregion  // Commands

        /// <summary>
        /// Backing list of export views. It is replaced, not edited, by
        /// BuildListOfAvailableViewNames.
        /// </summary>
        MyObservableCollection<string> _availableViewNames;
        public MyObservableCollection<string> AvailableViewNames
        {
            get
            {
                return _availableViewNames;
            }
            set
            {
                // Assigning the same instance returns early, which skips both the change
                // notification and the reset of the selection.
                if (_availableViewNames == value)
                    return;

                SetNotifyingProperty(() => AvailableViewNames, ref _availableViewNames, value);

                // A new list invalidates the old choice, so the selection is cleared after the
                // notification. Callers that want a default must set it afterwards, as
                // BuildListOfAvailableViewNames does.
                SelectedViewName = null;
            }
        }

        string _selectedViewName;
        /// <summary>
        /// Name of the export view whose columns define the output. Null means no view is chosen,
        /// and ExportSelectedListings then stops with an error before touching any file.
        /// </summary>
        public string SelectedViewName
        {
            get
            {
                return _selectedViewName;
            }
            set
            {
                if (_selectedViewName == value)
                    return;

                SetNotifyingProperty(() => SelectedViewName, ref _selectedViewName, value);
            }
        }

        MyObservableCollection<string> _availableNameMappers;
        /// <summary>
        /// Name mappers offered to the user, with an empty string at index 0 that stands for
        /// exporting without a mapper.
        /// </summary>
        public MyObservableCollection<string> AvailableNameMappers
        {
            get
            {
                return _availableNameMappers;
            }
            set
            {
                if (_availableNameMappers == value)
                    return;

                SetNotifyingProperty(() => AvailableNameMappers, ref _availableNameMappers, value);
            }
        }

        string _selectedNameMapper;
        /// <summary>
        /// Null, empty or whitespace means no mapper. In that case BuildMapOfExportAsColumnName
        /// leaves the map empty and header names come from the column properties cache or the raw
        /// column names.
        /// </summary>
        public string SelectedNameMapper
        {
            get
            {
                return _selectedNameMapper;
            }
            set
            {
                if (_selectedNameMapper == value)
                    return;

                SetNotifyingProperty(() => SelectedNameMapper, ref _selectedNameMapper, value);
            }
        }

        int _nbrOfSelectedListings;
        /// <summary>
        /// Count of listing IDs given to the constructor, set once for display. It does not follow
        /// later changes to the list.
        /// </summary>
        public int NbrOfSelectedListings
        {
            get
            {
                return _nbrOfSelectedListings;
            }
            set
            {
                SetNotifyingProperty(() => NbrOfSelectedListings, ref _nbrOfSelectedListings, value);
            }
        }

        string _csvFileName;
        /// <summary>
        /// Target path for all three formats, XML included. The export refuses a path that already
        /// exists, and after success the directory part is saved as a setting.
        /// </summary>
        public string CSVFileName
        {
            get
            {
                return _csvFileName;
            }
            set
            {
                SetNotifyingProperty(() => CSVFileName, ref _csvFileName, value);
            }
        }

        /// <summary>
        /// Exposes _exportItemSpecificsAsIndividualColumns for binding. Changing it only takes
        /// effect at the next export, when the column list is rebuilt.
        /// </summary>
        public bool ExportItemSpecificsAsIndividualColumns
        {
            get
            {
                return _exportItemSpecificsAsIndividualColumns;
            }
            set
            {
                SetNotifyingProperty(() => ExportItemSpecificsAsIndividualColumns, ref _exportItemSpecificsAsIndividualColumns, value);
            }
        }

        List<string> _availableExportFormats;
        /// <summary>
        /// Holds ExportFormatsEnum member names as strings. All format checks in this class compare
        /// SelectedExportFormat against those ToString values.
        /// </summary>
        public List<string> AvailableExportFormats
        {
            get
            {
                return _availableExportFormats;
            }
            set
            {
                SetNotifyingProperty(() => AvailableExportFormats, ref _availableExportFormats, value);
            }
        }

        string _selectedExportFormat;
        /// <summary>
        /// Any value other than the XML name is treated as delimited text. Only the Comma_Delimited
        /// and Tab_Delimited names choose a delimiter, so any other value would leave the delimiter
        /// empty.
        /// </summary>
        public string SelectedExportFormat
        {
            get
            {
                return _selectedExportFormat;
            }
            set
            {
                SetNotifyingProperty(() => SelectedExportFormat, ref _selectedExportFormat, value);
            }
        }

        #endregion  // Public Members

        #region Constructor

        /// <summary>
        /// The ID list is stored by reference, so a later change to it by the caller changes what
        /// the next export writes. A null list throws when Count is read. View names and mappers
        /// are loaded from the database here, so building this object already queries it.
        /// </summary>
        public ExportListingDataAsCSVViewModel(BaseViewModel owner, string csvFileName, 
            List<long> listOfListingIDs)
            : base(owner)
        {
            this.Header = "Export data of selected listings";
            this.CSVFileName = csvFileName;
            _listOfListingIDs = listOfListingIDs;
            this.ExportItemSpecificsAsIndividualColumns = true;
            this.NbrOfSelectedListings = listOfListingIDs.Count;

            // Loading the views also selects the first one, so the dialog opens ready to export
            // whenever at least one export view exists.
            this.BuildListOfAvailableViewNames();
            this.BuildListOfAvailableNameMappers();

            // The list order here is the order shown to the user. Index 0, the comma-delimited
            // format, becomes the default.
            this.AvailableExportFormats = new List<string>();
            this.AvailableExportFormats.Add(ExportFormatsEnum.Comma_Delimited.ToString());
            this.AvailableExportFormats.Add(ExportFormatsEnum.Tab_Delimited.ToString());
            this.AvailableExportFormats.Add(ExportFormatsEnum.XML.ToString());
            this.SelectedExportFormat = this.AvailableExportFormats[0];

        }

        #endregion  // Constructor

        #region Private Members

        /// <summary>
        /// Maps a "Table^Column" key to the header text chosen in the selected name mapper.
        /// BuildMapOfExportAsColumnName refills it at the start of every export, and WriteCSVHeader
        /// reads it.
        /// </summary>
        Dictionary<string, string> _mapOfTableNameColumnNameToExportAsColumnName = new Dictionary<string, string>();

        #endregion Private Members

        #region Private Methods

        /// <summary>
        /// Replaces the view list, which clears the selection through the setter, then picks the
        /// first view. With no views the selection stays null, and Export reports that a view must
        /// be selected.
        /// </summary>
        void BuildListOfAvailableViewNames()
        {
            AvailableViewNames = MyObservableCollection<string>.CreateObservableCollection(
                    DbManager.GetListOfViewNamesForType(ViewTypeEnum.ExportListings, null, null));

            if (AvailableViewNames.Count > 0)
            {                
                this.SelectedViewName = AvailableViewNames[0];
            }
        }

        /// <summary>
        /// The empty first entry lets the user pick no mapper. A new collection is assigned, but
        /// the mapper selection is not reset here.
        /// </summary>
        void BuildListOfAvailableNameMappers()
        {
            AvailableNameMappers = MyObservableCollection<string>.CreateObservableCollection(
                DbManager.GetListOfViewNamesForType(ViewTypeEnum.ExportListingsNameMapper, null, null));

            AvailableNameMappers.Insert(0, "");
        }

        /// <summary>
        /// Opens the export view editor with this view model as owner, preset to the ExportListings
        /// view type.
        /// </summary>
        void ManageExportViews()
        {
            var csvExportedColumnsSelectorViewModel = new CSVExportedColumnsSelectorViewModel(this);
            csvExportedColumnsSelectorViewModel.SelectedViewType = ViewTypeEnum.ExportListings.ToString();
            BaseViewModel.AddViewModel(csvExportedColumnsSelectorViewModel);
        }

        /// <summary>
        /// Opens the name mapper editor in the same way, preset to the ExportListingsNameMapper
        /// view type.
        /// </summary>
        void ManageExportNamesMapper()
        {
            var csvExportColumnNamesMapperViewModel = new CSVExportColumnNamesMapperViewModel(this);
            csvExportColumnNamesMapperViewModel.SelectedViewType = ViewTypeEnum.ExportListingsNameMapper.ToString();
            BaseViewModel.AddViewModel(csvExportColumnNamesMapperViewModel);
        }

        /// <summary>
        /// Listing IDs in the order their rows are written. The same list also drives the set of
        /// "IS:" columns in BuildListOfColumnNamesToExportForSelectedView.
        /// </summary>
        List<long> _listOfListingIDs;
        /// <summary>
        /// Main export routine. It runs the checks, opens one connection, and builds each listing's
        /// row by letting helpers fill cells by column key. It then writes the row as delimited
        /// text or appends it to an in-memory XML document. Failures set an error message rather
        /// than propagating to the command.
        /// </summary>
        void ExportSelectedListings()
        {
            // Checks run in order and each one returns before any file is created or any
            // connection is opened. Only the first failing check is reported.
            if (this.SelectedViewName == null)
            {
                base.Message = new ErrorMessageType("Please select a view to use for export");
                return;
            }

            if (string.IsNullOrWhiteSpace(CSVFileName))
            {
                base.Message = new ErrorMessageType("Please enter the name for the file to be exported");
                return;
            }

            // An existing file is never overwritten. File.CreateText would otherwise truncate it,
            // and XmlDocument.Save would replace it.
            if (File.Exists(CSVFileName))
            {
                base.Message = new ErrorMessageType("The file name you entered already exists. Please enter another name.");
                return;                
            }

            base.Message = new InfoMessageType("Exporting selected listings. Please stand by...");

            // Read in the finally block to decide whether the directory setting is saved and the
            // file opened.
            bool encounteredException = false;

            // For XML the delimiter stays empty and is never used.
            string delimiter = string.Empty;
            if (this.SelectedExportFormat == ExportFormatsEnum.Comma_Delimited.ToString())
            {
                delimiter = ",";
            }
            else if (this.SelectedExportFormat == ExportFormatsEnum.Tab_Delimited.ToString())
            {
                delimiter = "\t";
            }

            // Declared outside the try block so the finally block can close the writer whether or
            // not the export fails.
            StreamWriter streamWriter = null;
            XmlDocument xdoc = null;
            XmlElement rootElement = null;

            // One connection serves every lookup in the loop and is disposed by the using block.
            // dbTransaction is never assigned anything but null, so all these calls get a null
            // transaction.
            DbConnection dbConnection = DbManager.GetConnection(true);
            DbTransaction dbTransaction = null;

            using (dbConnection)
            {
                try
                {
                    // Delimited output is streamed line by line as rows are built. XML is
                    // assembled in memory under a "Listings" root and written only after the loop.
                    if (this.SelectedExportFormat != ExportFormatsEnum.XML.ToString())
                    {
                        streamWriter = File.CreateText(CSVFileName);
                    }
                    else
                    {
                        xdoc = new XmlDocument();
                        rootElement = xdoc.CreateElement("Listings");
                        xdoc.AppendChild(rootElement);
                    }

                    // Must run before WriteCSVHeader, which reads the map. Because it clears the
                    // map first, a mapper chosen in a previous run cannot leak into this one.
                    this.BuildMapOfExportAsColumnName();
                    
                    // The order of this list fixes the column order of the header, of every row
                    // and of the XML Column elements.
                    List<string> columnNamesToExport = this.BuildListOfColumnNamesToExportForSelectedView();
                    string[] csvHeader = new string[columnNamesToExport.Count];
                    
                    // The header array is always filled. For delimited formats it becomes the
                    // first line, and for XML its entries become the Name attributes passed to
                    // BuildXML.
                    this.WriteCSVHeader(csvHeader, columnNamesToExport);
                    if (this.SelectedExportFormat != ExportFormatsEnum.XML.ToString())
                    {
                        string headerRow = UtilsType.StringArrayToCSV(csvHeader, true, false, delimiter);
                        streamWriter.WriteLine(headerRow);
                    }

                    // One-based counter for the progress text. With 10 IDs, the third pass shows
                    // "Exporting 3/10".
                    int i = 0;
                    
                    foreach (var listingID in _listOfListingIDs)
                    {
                        ++i;
                        base.Message = new InfoMessageType(string.Format("Exporting {0}/{1} listings selected. Please stand by...", i, _listOfListingIDs.Count));
                        
                        // A listing that is missing or returns no rows is skipped without writing
                        // a row, although the progress counter still advances.
                        DataTable dtListing = DbManager.GetListingByListingID(listingID, null, false, dbConnection, dbTransaction);
                        if (dtListing == null || dtListing.Rows.Count == 0)
                        {
                            continue;
                        }

                        // Fresh array per listing. Cells that no helper fills stay null and are
                        // written as whatever StringArrayToCSV or BuildXML makes of null.
                        string[] csvRow = new string[columnNamesToExport.Count];
                        
                        // Site must be the exact name of a SiteCodeType member. Any other value
                        // throws, which ends the whole export through the catch block.
                        long productId = Convert.ToInt64(dtListing.Rows[0]["ProductID"]);
                        string siteName = Convert.ToString(dtListing.Rows[0]["Site"]);
                        SiteCodeType siteCodeType = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), siteName);

                        string eBayUserId = Convert.ToString(dtListing.Rows[0]["eBayUserID"]);
                        string primaryCategoryId = Convert.ToString(dtListing.Rows[0]["PrimaryCategoryID"]);
                        string secondryCategoryId = Convert.ToString(dtListing.Rows[0]["SecondaryCategory_CategoryID"]);

                        // Zero stands for no store category. The DBNull checks keep
                        // Convert.ToInt64 from being called on a null database value.
                        long storeCategoryId = 0;
                        long storeCategory2Id = 0;

                        if (dtListing.Rows[0]["Storefront_StoreCategoryID"] != DBNull.Value)
                        {
                            storeCategoryId = Convert.ToInt64(dtListing.Rows[0]["Storefront_StoreCategoryID"]);
                        }

                        if (dtListing.Rows[0]["Storefront_StoreCategory2ID"] != DBNull.Value)
                        {
                            storeCategory2Id = Convert.ToInt64(dtListing.Rows[0]["Storefront_StoreCategory2ID"]);
                        }

                        // The description table may have no rows. drProductDescription then stays
                        // null, and its columns are skipped by ExportDataFromSpecifiedTable.
                        DataTable dtProduct = DbManager.GetProductByID(productId, dbConnection, dbTransaction);
                        DataTable dtProductDescription = DbManager.GetProductDescription(productId, dbConnection, dbTransaction);

                        DataRow drProductDescription = null;
                        if (dtProductDescription.Rows.Count > 0)
                        {
                            drProductDescription = dtProductDescription.Rows[0];
                        }

                        //Get the category names
                        DataTable dtCategoryDetails;

                        // Builds the full category path by starting at the leaf and prepending
                        // each parent's name. For example, leaf "Phones" whose parent
                        // "Electronics" has an empty parent ID yields "Electronics/Phones". The
                        // walk stops at an empty parent ID, at a category that names itself as
                        // parent, or when a lookup returns no row.
                        string primaryCategoryName = string.Empty;
                        if (!string.IsNullOrWhiteSpace(primaryCategoryId))
                        {
                            string tmpCategoryID = primaryCategoryId;

                            while (!string.IsNullOrWhiteSpace(tmpCategoryID))
                            {
                                dtCategoryDetails = DbManager.GetCategoryDetailsForSite(siteCodeType, tmpCategoryID, false, dbConnection, dbTransaction);
                                if (dtCategoryDetails != null && dtCategoryDetails.Rows.Count > 0)
                                {
                                    if (string.IsNullOrWhiteSpace(primaryCategoryName))
                                    {
                                        primaryCategoryName = Convert.ToString(dtCategoryDetails.Rows[0]["CategoryName"]);
                                    }
                                    else
                                    {
                                        primaryCategoryName = Convert.ToString(dtCategoryDetails.Rows[0]["CategoryName"]) + "/" + primaryCategoryName;
                                    }

                                    string parentCategoryId = Convert.ToString(dtCategoryDetails.Rows[0]["CategoryParentID"]);
                                    if (string.IsNullOrWhiteSpace(parentCategoryId) || parentCategoryId.Equals(tmpCategoryID))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        tmpCategoryID = parentCategoryId;
                                    }
                                }
                                else
                                    break;
                            }
                        }

                        // Same upward walk for the secondary category. An empty
                        // SecondaryCategory_CategoryID leaves the name empty.
                        string secondryCategoryName = string.Empty;
                        if (!string.IsNullOrWhiteSpace(secondryCategoryId))
                        {
                            string tmpCategoryID = secondryCategoryId;

                            while (!string.IsNullOrWhiteSpace(tmpCategoryID))
                            {
                                dtCategoryDetails = DbManager.GetCategoryDetailsForSite(siteCodeType, tmpCategoryID, false, dbConnection, dbTransaction);
                                if (dtCategoryDetails != null && dtCategoryDetails.Rows.Count > 0)
                                {
                                    if (string.IsNullOrWhiteSpace(secondryCategoryName))
                                    {
                                        secondryCategoryName = Convert.ToString(dtCategoryDetails.Rows[0]["CategoryName"]);
                                    }
                                    else
                                    {
                                        secondryCategoryName = Convert.ToString(dtCategoryDetails.Rows[0]["CategoryName"]) + "/" + secondryCategoryName;
                                    }

                                    string parentCategoryId = Convert.ToString(dtCategoryDetails.Rows[0]["CategoryParentID"]);
                                    if (string.IsNullOrWhiteSpace(parentCategoryId) || parentCategoryId.Equals(tmpCategoryID))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        tmpCategoryID = parentCategoryId;
                                    }
                                }
                                else
                                    break;
                            }
                        }

                        //Get the store category names
                        DataTable dtStoreCategoryDetails;

                        // Store category path, built the same way from numeric IDs. A parent ID
                        // that is DBNull or 0 ends the walk, as does a category whose parent is
                        // itself. For example, category 12 under 5, where 5 has parent 0, gives
                        // "Name5/Name12".
                        string storeCategory1Name = string.Empty;
                        if (storeCategoryId > 0)
                        {
                            long tmpStoreCategoryId = storeCategoryId;

                            while (tmpStoreCategoryId > 0)
                            {
                                dtStoreCategoryDetails = DbManager.GetStoreCategoryByID(eBayUserId, tmpStoreCategoryId, dbConnection, dbTransaction);
                                if (dtStoreCategoryDetails != null && dtStoreCategoryDetails.Rows.Count > 0)
                                {
                                    if (string.IsNullOrWhiteSpace(storeCategory1Name))
                                    {
                                        storeCategory1Name = Convert.ToString(dtStoreCategoryDetails.Rows[0]["Name"]);
                                    }
                                    else
                                    {
                                        storeCategory1Name = Convert.ToString(dtStoreCategoryDetails.Rows[0]["Name"]) + "/" + storeCategory1Name;
                                    }

                                    long parentCategoryId = 0;
                                    if (dtStoreCategoryDetails.Rows[0]["ParentCategoryID"] != DBNull.Value)
                                    {
                                        parentCategoryId = Convert.ToInt64(dtStoreCategoryDetails.Rows[0]["ParentCategoryID"]);
                                    }

                                    if (parentCategoryId == 0 || parentCategoryId.Equals(tmpStoreCategoryId))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        tmpStoreCategoryId = parentCategoryId;
                                    }
                                }
                                else
                                    break;
                            }
                        }

                        // Same walk for the second store category, looked up under the same
                        // eBayUserID as the first.
                        string storeCategory2Name = string.Empty;
                        if (storeCategory2Id > 0)
                        {
                            long tmpStoreCategoryId = storeCategory2Id;

                            while (tmpStoreCategoryId > 0)
                            {
                                dtStoreCategoryDetails = DbManager.GetStoreCategoryByID(eBayUserId, tmpStoreCategoryId, dbConnection, dbTransaction);
                                if (dtStoreCategoryDetails != null && dtStoreCategoryDetails.Rows.Count > 0)
                                {
                                    if (string.IsNullOrWhiteSpace(storeCategory2Name))
                                    {
                                        storeCategory2Name = Convert.ToString(dtStoreCategoryDetails.Rows[0]["Name"]);
                                    }
                                    else
                                    {
                                        storeCategory2Name = Convert.ToString(dtStoreCategoryDetails.Rows[0]["Name"]) + "/" + storeCategory2Name;
                                    }

                                    long parentCategoryId = 0;
                                    if (dtStoreCategoryDetails.Rows[0]["ParentCategoryID"] != DBNull.Value)
                                    {
                                        parentCategoryId = Convert.ToInt64(dtStoreCategoryDetails.Rows[0]["ParentCategoryID"]);
                                    }

                                    if (parentCategoryId == 0 || parentCategoryId.Equals(tmpStoreCategoryId))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        tmpStoreCategoryId = parentCategoryId;
                                    }
                                }
                                else
                                    break;
                            }
                        }

                        //folder info
                        string folderIds;
                        string folderNames;
                        string folderPaths;

                        folderIds = string.Empty;
                        folderNames = string.Empty;
                        folderPaths = string.Empty;
                        // With folder separation on, only folders of type Listings are matched, by
                        // ContentID alone. Otherwise folders of type Products are matched, and the
                        // content type must also be LI.
                        if (MainWindowViewModel.AllowFolderSeparation)
                        {
                            FolderTypeEnum folderType = FolderTypeEnum.Listings;
                            // listingID is a long, so it is written into the SQL text as digits
                            // and compared with ContentID as NVARCHAR text.
                            string folderSQL = "SELECT * FROM " +
                                DatabaseManager.TableNamesEnum.FolderContents + " fc INNER JOIN " +
                                DatabaseManager.TableNamesEnum.Folders + " f ON f.FolderID = fc.FolderID WHERE " +
                                "fc.ContentID = CONVERT(NVARCHAR(50), " + listingID + ") AND " +
                                "f.FolderType = '" + folderType.ToString() + "'";

                            DataTable dtFoldersOfItemID = DbManager.ExecuteSelectSQL(folderSQL, null, dbConnection, dbTransaction, true, null);
                            if (dtFoldersOfItemID != null && dtFoldersOfItemID.Rows.Count > 0)
                            {
                                foreach (DataRow drFolder in dtFoldersOfItemID.Rows)
                                {
                                    long folderId = Convert.ToInt64(drFolder["FolderID"]);
                                    string folderName = Convert.ToString(drFolder["Title"]);
                                    // Each folder's full path is built with "/" as separator, over
                                    // the shared connection.
                                    string folderPath = DbManager.GetFolderPath(folderId, true, "/", dbConnection, dbTransaction);

                                    if (string.IsNullOrWhiteSpace(folderIds))
                                    {
                                        folderIds = folderId.ToString();
                                    }
                                    else
                                    {
                                        folderIds = folderIds + ", " + folderId;
                                    }

                                    if (string.IsNullOrWhiteSpace(folderNames))
                                    {
                                        folderNames = folderName;
                                    }
                                    else
                                    {
                                        folderNames = folderNames + "," + folderName;
                                    }

                                    if (string.IsNullOrWhiteSpace(folderPaths))
                                    {
                                        folderPaths = folderPath;
                                    }
                                    else
                                    {
                                        folderPaths = folderPaths + "," + folderPath;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Same joining as the branch above, applied to Products folders that
                            // hold this listing as content type LI.
                            FolderTypeEnum folderType = FolderTypeEnum.Products;
                            string folderSQL = "SELECT * FROM " +
                                DatabaseManager.TableNamesEnum.FolderContents + " fc INNER JOIN " +
                                DatabaseManager.TableNamesEnum.Folders + " f ON f.FolderID = fc.FolderID WHERE " +
                                "fc.ContentID = CONVERT(NVARCHAR(50), " + listingID + ") AND " +
                                "fc.ContentType = '" + ContentTypeEnum.LI.ToString() + "' AND " +
                                "f.FolderType = '" + folderType.ToString() + "'";

                            DataTable dtFoldersOfItemID = DbManager.ExecuteSelectSQL(folderSQL, null, dbConnection, dbTransaction, true, null);
                            if (dtFoldersOfItemID != null && dtFoldersOfItemID.Rows.Count > 0)
                            {
                                foreach (DataRow drFolder in dtFoldersOfItemID.Rows)
                                {
                                    long folderId = Convert.ToInt64(drFolder["FolderID"]);
                                    string folderName = Convert.ToString(drFolder["Title"]);
                                    string folderPath = DbManager.GetFolderPath(folderId, true, "/", dbConnection, dbTransaction);

                                    if (string.IsNullOrWhiteSpace(folderIds))
                                    {
                                        folderIds = folderId.ToString();
                                    }
                                    else
                                    {
                                        folderIds = folderIds + ", " + folderId;
                                    }

                                    if (string.IsNullOrWhiteSpace(folderNames))
                                    {
                                        folderNames = folderName;
                                    }
                                    else
                                    {
                                        folderNames = folderNames + "," + folderName;
                                    }

                                    if (string.IsNullOrWhiteSpace(folderPaths))
                                    {
                                        folderPaths = folderPath;
                                    }
                                    else
                                    {
                                        folderPaths = folderPaths + "," + folderPath;
                                    }
                                }
                            }
                        }

                        //Related Consignment Data
                        DataRow drConsignor = null;
                        // Each related row below stays null when its foreign key is DBNull or the
                        // lookup returns no rows. A null row makes ExportDataFromSpecifiedTable
                        // return at once, so those columns stay empty.
                        if (dtListing.Rows[0]["ConsignorID"] != DBNull.Value)
                        {
                            long consignorId = Convert.ToInt64(dtListing.Rows[0]["ConsignorID"]);
                            DataTable dtConsignor = DbManager.GetConsignorByID(consignorId, dbConnection, dbTransaction);
                            if (dtConsignor != null && dtConsignor.Rows.Count > 0)
                            {
                                drConsignor = dtConsignor.Rows[0];
                            }
                        }

                        DataRow drConsignerPolicy = null;
                        if (dtListing.Rows[0]["ConsignorPolicyID"] != DBNull.Value)
                        {
                            long consignorPolicyId = Convert.ToInt64(dtListing.Rows[0]["ConsignorPolicyID"]);
                            DataTable dtConsignorPolicy = DbManager.GetConsignorPolicyByID(consignorPolicyId, dbConnection, dbTransaction);
                            if (dtConsignorPolicy != null && dtConsignorPolicy.Rows.Count > 0)
                            {
                                drConsignerPolicy = dtConsignorPolicy.Rows[0];
                            }
                        }

                        //Related Ebay Data
                        DataRow drAdTemplate = null;
                        // Ad template row for the listing's AdTemplateID.
                        if (dtListing.Rows[0]["AdTemplateID"] != DBNull.Value)
                        {
                            long adTemplateId = Convert.ToInt64(dtListing.Rows[0]["AdTemplateID"]);
                            DataTable dtAdTemplate = DbManager.GetAdTemplateByID(adTemplateId, dbConnection, dbTransaction);
                            if (dtAdTemplate != null && dtAdTemplate.Rows.Count > 0)
                            {
                                drAdTemplate = dtAdTemplate.Rows[0];
                            }
                        }

                        DataRow drPaymentProfile = null;
                        // The payment, return and shipping profiles are looked up by site, profile
                        // ID and seller user ID, so the same profile ID on another site or account
                        // resolves to a different row or to none.
                        if (dtListing.Rows[0]["WLPaymentProfileID"] != DBNull.Value)
                        {
                            long paymentProfileId = Convert.ToInt64(dtListing.Rows[0]["WLPaymentProfileID"]);
                            DataTable dtPaymentProfile = DbManager.GetPaymentProfileByWLID(siteCodeType, paymentProfileId, eBayUserId, dbConnection, dbTransaction);
                            if (dtPaymentProfile != null && dtPaymentProfile.Rows.Count > 0)
                            {
                                drPaymentProfile = dtPaymentProfile.Rows[0];
                            }
                        }

                        DataRow drReturnProfile = null;
                        if (dtListing.Rows[0]["WLReturnProfileID"] != DBNull.Value)
                        {
                            long returnProfileId = Convert.ToInt64(dtListing.Rows[0]["WLReturnProfileID"]);
                            DataTable dtReturnProfile = DbManager.GetReturnPolicyProfileByWLID(siteCodeType, returnProfileId, eBayUserId, dbConnection, dbTransaction);
                            if (dtReturnProfile != null && dtReturnProfile.Rows.Count > 0)
                            {
                                drReturnProfile = dtReturnProfile.Rows[0];
                            }
                        }

                        DataRow drShippingProfile = null;
                        if (dtListing.Rows[0]["WLShippingProfileID"] != DBNull.Value)
                        {
                            long shippingProfileId = Convert.ToInt64(dtListing.Rows[0]["WLShippingProfileID"]);
                            DataTable dtShippingProfile = DbManager.GetShippingProfileByWLID(siteCodeType, shippingProfileId, eBayUserId, dbConnection, dbTransaction);
                            if (dtShippingProfile != null && dtShippingProfile.Rows.Count > 0)
                            {
                                drShippingProfile = dtShippingProfile.Rows[0];
                            }
                        }

                        //Related sellHub Data
                        long storageLocationID = 0;
                        DataRow drStorageLocation = null;
                        // A storage location ID of DBNull or 0 means none, and then no lookup is
                        // made.
                        if (dtListing.Rows[0]["StorageLocationID"] != DBNull.Value)
                        {
                            storageLocationID = Convert.ToInt64(dtListing.Rows[0]["StorageLocationID"]);
                        }

                        if (storageLocationID > 0)
                        {
                            DataTable dtStorageLocation = DbManager.GetStorageLocationByID(storageLocationID, dbConnection, dbTransaction);
                            if (dtStorageLocation != null && dtStorageLocation.Rows.Count > 0)
                            {
                                drStorageLocation = dtStorageLocation.Rows[0];
                            }
                        }

                        //Export data of all primary tables way before exporting other data. That
                        //way (1) We build a DataRow per ItemID and (2) Thereafter simply export the columns
                        //that are also opearting on the DataRow to build the DataRow to be exported to CSV file.
                        this.ExportDataFromSpecifiedTable(csvRow, DatabaseManager.TableNamesEnum.Listing, dtListing.Rows[0], columnNamesToExport);
                        // The product row is read at index 0 without a row-count check, unlike the
                        // description and related rows.
                        this.ExportDataFromSpecifiedTable(csvRow, DatabaseManager.TableNamesEnum.Products, dtProduct.Rows[0], columnNamesToExport);
                        this.ExportDataFromSpecifiedTable(csvRow, DatabaseManager.TableNamesEnum.ProductsDescription, drProductDescription, columnNamesToExport);

                        // Each helper writes only cells whose key carries its own table prefix, so
                        // their relative order does not change the result. The exception is the
                        // CustomFields cells, which any ExportDataFromSpecifiedTable call whose
                        // row has CFNamesAndValues may write again.
                        this.SetCategoryNames(csvRow, columnNamesToExport, primaryCategoryName, secondryCategoryName);
                        this.SetStoreCategoryNames(csvRow, columnNamesToExport, storeCategory1Name, storeCategory2Name);
                        this.SetFolderIDsAndPaths(csvRow, columnNamesToExport, folderIds, folderNames, folderPaths);

                        // Consignor and consignor policy columns come from the rows found above,
                        // or stay empty when those rows are null.
                        this.ExportDataFromSpecifiedTable(csvRow, DatabaseManager.TableNamesEnum.Consignors, drConsignor, columnNamesToExport);
                        this.ExportDataFromSpecifiedTable(csvRow, DatabaseManager.TableNamesEnum.ConsignorPolicies, drConsignerPolicy, columnNamesToExport);

                        // The profile and template rows feed columns whose display names
                        // ExportDataFromSpecifiedTable maps onto ProfileName or Title.
                        this.ExportDataFromSpecifiedTable(csvRow, DatabaseManager.TableNamesEnum.AdTemplates, drAdTemplate, columnNamesToExport);
                        this.ExportDataFromSpecifiedTable(csvRow, DatabaseManager.TableNamesEnum.eBayPaymentProfiles, drPaymentProfile, columnNamesToExport);
                        this.ExportDataFromSpecifiedTable(csvRow, DatabaseManager.TableNamesEnum.eBayReturnPolicyProfiles, drReturnProfile, columnNamesToExport);
                        this.ExportDataFromSpecifiedTable(csvRow, DatabaseManager.TableNamesEnum.eBayShippingProfiles, drShippingProfile, columnNamesToExport);

                        this.ExportDataFromSpecifiedTable(csvRow, DatabaseManager.TableNamesEnum.StorageLocations, drStorageLocation, columnNamesToExport);

                        // The row order of dtPictures decides which picture is "1", "2" and so on
                        // in the Picture Loc, Picture URL and Picture Name columns.
                        DataTable dtPictures = DbManager.GetAllPicturesForProduct(productId, dbConnection, dbTransaction);
                        this.SetPictureLocalPaths(csvRow, dtPictures, columnNamesToExport);
                        this.SetPictureUploadedPaths(csvRow, dtPictures, columnNamesToExport);
                        this.SetPictureNames(csvRow, dtPictures, columnNamesToExport);

                        //Item Specifics
                        DataTable dtListingItemSpecifics = DbManager.GetListingItemSpecifics(listingID, null, null);
                        // The item specifics, variations and variation pictures are fetched
                        // without the shared connection, unlike the lookups above.
                        this.SetItemSpecifics(csvRow, dtListingItemSpecifics, columnNamesToExport);

                        //Listing Variations
                        DataTable dtListingVariations = DbManager.GetListingVariations(listingID, null, null);
                        this.SetVariations(csvRow, dtListingVariations, columnNamesToExport);

                        //Listing Variation Pictures
                        DataTable dtListingVariationPictures = DbManager.GetAllVariationPicturesForListingID(listingID);
                        // Only called when at least one variation picture exists, so with none the
                        // variation picture columns stay null.
                        Dictionary<string, List<DataRow>> mapOfVariationPicturesByPictureSpecificValue = this.BuildMapOfVariationPicturesByPictureSpecificValue(dtListingVariationPictures);
                        if (mapOfVariationPicturesByPictureSpecificValue.Count > 0)
                        {
                            this.SetVariationPictureColumns(csvRow, mapOfVariationPicturesByPictureSpecificValue, columnNamesToExport);
                        }

                        // Each row is either written out at once or added as a Listing element,
                        // depending on the format.
                        if (this.SelectedExportFormat != ExportFormatsEnum.XML.ToString())
                        {
                            string row = UtilsType.StringArrayToCSV(csvRow, true, false, delimiter);
                            streamWriter.WriteLine(row);
                        }
                        else
                        {
                            this.BuildXML(csvHeader, csvRow, rootElement);
                        }
                    }

                    if (this.SelectedExportFormat == ExportFormatsEnum.XML.ToString())
                    {
                        // Written only after every listing is processed. An exception mid-loop
                        // therefore leaves no XML file, while a delimited file keeps the lines
                        // written before the failure.
                        xdoc.Save(CSVFileName);
                    }
                }
                catch (Exception ex)
                {
                    // The error text replaces the progress message. The connection is still
                    // disposed by the using block.
                    encounteredException = true;
                    base.Message = new ErrorMessageType(ex.Message);
                }
                finally
                {
                    // Closing the writer here flushes and releases the file on both success and
                    // failure.
                    if (this.SelectedExportFormat != ExportFormatsEnum.XML.ToString())
                    {
                        if (streamWriter != null)
                        {
                            streamWriter.Close();
                        }
                    }

                    if (encounteredException == false)
                    {
                        // Only a run that finished without an exception records the directory and
                        // reports the path. Saving the setting reuses the still-open connection.
                        this.SaveSettingForDirectoryOfExportedCSV(dbConnection, dbTransaction);
                        base.Message = new InfoMessageType(string.Format("Exported file created at {0}", CSVFileName));

                        try
                        {
                            // Process.Start is given the file path so the associated program opens
                            // it. A failure here only changes the message, and the exported file
                            // stays in place.
                            Process.Start(CSVFileName);
                        }
                        catch (Exception ex)
                        {
                            base.Message = new ErrorMessageType(ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the directory part of CSVFileName, so "C:\out\a.csv" saves "C:\out". FileInfo
        /// resolves a relative name against the current directory first.
        /// </summary>
        void SaveSettingForDirectoryOfExportedCSV(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            FileInfo fileInfo = new FileInfo(CSVFileName);
            DbManager.SaveSettings(MainNonUIConstantsType.SETTING_DIRECTORY_NAME_FOR_EXPORTED_CSVS, fileInfo.DirectoryName, null, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Turns every column of the selected view into a "Table^Column" key in view order. The
        /// caret is the separator every other helper splits on.
        /// </summary>
        List<string> BuildListOfColumnNamesToExportForSelectedView()
        {
            List<string> listOfColumnNamesToExport = new List<string>();

            DataTable dtColumns = DbManager.GetViewColumns(ViewTypeEnum.ExportListings, this.SelectedViewName, true, null, null);
            foreach (DataRow drColumn in dtColumns.Rows)
            {
                string tableName = Convert.ToString(drColumn["TableName"]);
                string columnName = Convert.ToString(drColumn["ColumnName"]);

                // In individual-column mode, a view column "Item Specifics" is replaced in place
                // by one key per specific name. With names Brand and Color this gives
                // "ListingItemSpecifics^IS:Brand" and "ListingItemSpecifics^IS:Color". With no
                // names the column disappears from the output.
                if (_exportItemSpecificsAsIndividualColumns)
                {
                    if (tableName.Equals(DatabaseManager.TableNamesEnum.ListingItemSpecifics.ToString()))
                    {
                        if (columnName.Equals("Item Specifics"))
                        {
                            // The names are collected over all selected listings, so every row has
                            // the same columns. A listing without a given specific leaves that
                            // cell empty.
                            List<string> listOfISNames = DbManager.GetListOfISNamesForListingIDs(_listOfListingIDs);
                            foreach (string isName in listOfISNames)
                            {
                                listOfColumnNamesToExport.Add(tableName + "^" + "IS:" + isName);
                            }

                            continue;
                        }
                    }
                }

                listOfColumnNamesToExport.Add(tableName + "^" + columnName);
            }

            return listOfColumnNamesToExport;
        }

        /// <summary>
        /// Fills the header array passed in as csvRow with one display name per key. A mapper entry
        /// wins. Otherwise CustomFields keys use the raw column name, and every other key uses the
        /// cache's ExportedColumnName or, when the cache has none, the raw column name such as
        /// "IS:Brand".
        /// </summary>
        void WriteCSVHeader(string[] csvRow, List<string> columnNamesToExport)
        {
            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string colNameToExport = columnNamesToExport[i];

                // Splits at the first caret, so a column name may itself contain carets, but a
                // table name may not.
                int startPos = colNameToExport.IndexOf("^");
                string tableName = colNameToExport.Substring(0, startPos);
                string columnName = colNameToExport.Substring(startPos + 1);

                string colExportName = string.Empty;

                bool lookupPropertiesCache = true;
                if (_mapOfTableNameColumnNameToExportAsColumnName.ContainsKey(colNameToExport))
                {
                    colExportName = _mapOfTableNameColumnNameToExportAsColumnName[colNameToExport];
                    lookupPropertiesCache = false;
                }
                else
                {
                    colExportName = columnName;
                }

                //Custom Fields
                if (tableName.StartsWith(DatabaseManager.TableNamesEnum.CustomFields.ToString()))
                {
                    csvRow[i] = colExportName;
                    continue;
                }

                if (lookupPropertiesCache)
                {
                    // For keys not in the mapper and not custom fields, the table part must be a
                    // TableNamesEnum member name, or Enum.Parse throws and ends the export.
                    DatabaseManager.TableNamesEnum tableNameEnum = (DatabaseManager.TableNamesEnum)Enum.Parse(typeof(DatabaseManager.TableNamesEnum), tableName);
                    ColumnProperyDO colProperty = ColumnPropertiesCache.Instance.GetColumnProperty(tableNameEnum, columnName);
                    string exportName = columnName;
                    if (colProperty != null)
                    {
                        exportName = colProperty.ExportedColumnName;
                    }

                    csvRow[i] = exportName;
                }
                else
                {
                    csvRow[i] = colExportName;
                }
            }
        }

        /// <summary>
        /// Fills the cells whose table prefix equals dataOfTable with values from dataRow. When
        /// dataRow has a CFNamesAndValues column, it also fills the CustomFields cells. A null row
        /// returns without touching any cell.
        /// </summary>
        void ExportDataFromSpecifiedTable(string[] csvRow, DatabaseManager.TableNamesEnum dataOfTable, 
            DataRow dataRow, List<string> columnNamesToExport)
        {
            if (dataRow == null)
            {
                return;
            }

            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string colNameToExport = columnNamesToExport[i];

                int startPos = colNameToExport.IndexOf("^");
                string tableName = colNameToExport.Substring(0, startPos);
                string columnName = colNameToExport.Substring(startPos + 1);

                if (tableName.Equals(dataOfTable.ToString()))
                {
                    DatabaseManager.TableNamesEnum tableNameEnum = (DatabaseManager.TableNamesEnum)Enum.Parse(typeof(DatabaseManager.TableNamesEnum), tableName);

                    // Some view columns carry display names that do not exist in the row. Payment,
                    // shipping and return profile names are read from ProfileName, and description
                    // template titles from Title. Any other name missing from the row makes
                    // dataRow[columnName] throw.
                    if (columnName.Equals("Payment Profile Name") || columnName.Equals("Shipping Profile Name") || columnName.Equals("Return Profile Name"))
                    {
                        columnName = "ProfileName";
                    }
                    else if (columnName.Equals("Description Template Title") || columnName.Equals("DescriptionTemplateTitle"))
                    {
                        columnName = "Title";
                    }
                    
                    // A DBNull value leaves the cell as it was, normally null.
                    if (dataRow[columnName] == DBNull.Value)
                    {
                        continue;
                    }

                    string s = Convert.ToString(dataRow[columnName]);
                    // Whitespace-only text is exported as an empty string.
                    if (string.IsNullOrWhiteSpace(s))
                        s = string.Empty;

                    // ListingDuration values lose the "Days_" prefix, so "Days_7" is written as
                    // "7".
                    if (tableNameEnum == DatabaseManager.TableNamesEnum.Listing)
                    {
                        if (columnName.Equals("ListingDuration"))
                        {
                            s = s.Replace("Days_", "");
                        }
                    }

                    //When openning in MS-Excel or loaded on Access DB
                    //CSV, or saved as CSV in Excel, having \n within a cell breaks
                    //the data into proper rows since they are inserted for all cells!
                    //I was using \n within double quotes (*ex if cell = Mark"\n"Lloyd then
                    //the CSV file would have "Mark\nLLoyd"). But does not help 
                    //when importing CSV in Excel or loading into DB/Access.
                    //Thus skip \n and replace with space
                    s = s.Replace('\r', ' ');
                    // Both carriage returns and line feeds become spaces, so "a\r\nb" becomes "a
                    // b" with two spaces.
                    s = s.Replace('\n', ' ');

                    // Columns flagged as UTC dates in the cache are re-read from the raw value,
                    // converted to local time and formatted with DateTime.ToString in the current
                    // culture. The cleaned string s is not used for them.
                    ColumnProperyDO colProperty = ColumnPropertiesCache.Instance.GetColumnProperty(tableNameEnum, columnName);
                    if (colProperty != null)
                    {
                        if (colProperty.IsUTCDateTime)
                        {
                            DateTime date = Convert.ToDateTime(dataRow[columnName]).ToLocalTime();
                            csvRow[i] = date.ToString();
                        }
                        else
                        {
                            csvRow[i] = s;
                        }
                    }
                    else
                    {
                        csvRow[i] = s;
                    }
                }
                //All the dynamic custom fields
                else if (tableName.Equals(DatabaseManager.TableNamesEnum.CustomFields.ToString()) && dataRow.Table.Columns.Contains("CFNamesAndValues"))
                {
                    // This branch needs the key's table to be exactly CustomFields. The value is
                    // pulled out of the row's CFNamesAndValues by column name through
                    // BLManager.ExtractCustomFieldValue.
                    string cfNamesAndValues = string.Empty;
                    // The "as string" cast yields null for DBNull or any non-string value, and
                    // then the cell is left unchanged.
                    cfNamesAndValues = dataRow["CFNamesAndValues"] as string;

                    if (!string.IsNullOrWhiteSpace(cfNamesAndValues))
                    {
                        csvRow[i] = BLManager.ExtractCustomFieldValue(cfNamesAndValues, columnName);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the category paths built in ExportSelectedListings into the two fixed columns of
        /// the eBayCategories table name. Other columns under that table name are left untouched.
        /// </summary>
        void SetCategoryNames(string[] csvRow, List<string> columnNamesToExport, string primaryCategoryName, string secondryCategoryName)
        {
            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string colNameToExport = columnNamesToExport[i];

                int startPos = colNameToExport.IndexOf("^");
                string tableName = colNameToExport.Substring(0, startPos);
                string columnName = colNameToExport.Substring(startPos + 1);

                if (tableName.Equals(DatabaseManager.TableNamesEnum.eBayCategories.ToString()))
                {
                    if (columnName.Equals("PrimaryCategoryName"))
                    {
                        csvRow[i] = primaryCategoryName;
                    }
                    else if (columnName.Equals("SecondaryCategoryName"))
                    {
                        csvRow[i] = secondryCategoryName;
                    }
                }
            }
        }

        /// <summary>
        /// Same as SetCategoryNames for the StoreCategories table name and its two fixed column
        /// names.
        /// </summary>
        void SetStoreCategoryNames(string[] csvRow, List<string> columnNamesToExport, string stroreCategory1Name, string stroreCategory2Name)
        {
            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string colNameToExport = columnNamesToExport[i];

                int startPos = colNameToExport.IndexOf("^");
                string tableName = colNameToExport.Substring(0, startPos);
                string columnName = colNameToExport.Substring(startPos + 1);

                if (tableName.Equals(DatabaseManager.TableNamesEnum.StoreCategories.ToString()))
                {
                    if (columnName.Equals("StoreCategory1Name"))
                    {
                        csvRow[i] = stroreCategory1Name;
                    }
                    else if (columnName.Equals("StoreCategory2Name"))
                    {
                        csvRow[i] = stroreCategory2Name;
                    }
                }
            }
        }

        /// <summary>
        /// Fills "Folder IDs", "Folder Names" and "Folder Paths".
        /// </summary>
        void SetFolderIDsAndPaths(string[] csvRow, List<string> columnNamesToExport, string folderIDs, string folderNames, string folderPaths)
        {
            // Only the three exact column names are recognized, and any other column under the
            // Folders table name stays empty.
            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string colNameToExport = columnNamesToExport[i];

                int startPos = colNameToExport.IndexOf("^");
                string tableName = colNameToExport.Substring(0, startPos);
                string columnName = colNameToExport.Substring(startPos + 1);

                if (tableName.Equals(DatabaseManager.TableNamesEnum.Folders.ToString()))
                {
                    if (columnName.Equals("Folder IDs"))
                    {
                        csvRow[i] = folderIDs;
                    }
                    else if (columnName.Equals("Folder Names"))
                    {
                        csvRow[i] = folderNames;
                    }
                    else if (columnName.Equals("Folder Paths"))
                    {
                        csvRow[i] = folderPaths;
                    }
                }
            }
        }

        /// <summary>
        /// A column named "Picture Loc&lt;n&gt;" takes the LocalPath of the n-th picture row, so
        /// "Picture Loc3" reads row index 2. When the product has fewer pictures the cell stays
        /// empty. The text after the prefix must parse as an integer, or Convert.ToInt32 throws.
        /// </summary>
        void SetPictureLocalPaths(string[] csvRow, DataTable dtPictures, List<string> columnNamesToExport)
        {
            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string colNameToExport = columnNamesToExport[i];
                if (colNameToExport.StartsWith(DatabaseManager.TableNamesEnum.Pictures.ToString() + "^"))
                {
                    int startPos = colNameToExport.IndexOf("^");
                    string colName = colNameToExport.Substring(startPos + 1);

                    if (!colName.StartsWith("Picture Loc"))
                    {
                        continue;
                    }

                    startPos = "Picture Loc".Length;
                    int pictureIndex = Convert.ToInt32(colName.Substring(startPos)) -1;
                    if (pictureIndex >= dtPictures.Rows.Count)
                    {
                        continue;
                    }

                    csvRow[i] = Convert.ToString(dtPictures.Rows[pictureIndex]["LocalPath"]);
                }
            }
        }

        /// <summary>
        /// Same numbering as SetPictureLocalPaths, reading UploadedPath for "Picture URL&lt;n&gt;"
        /// columns.
        /// </summary>
        void SetPictureUploadedPaths(string[] csvRow, DataTable dtPictures, List<string> columnNamesToExport)
        {
            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string colNameToExport = columnNamesToExport[i];
                if (colNameToExport.StartsWith(DatabaseManager.TableNamesEnum.Pictures.ToString() + "^"))
                {
                    int startPos = colNameToExport.IndexOf("^");
                    string colName = colNameToExport.Substring(startPos + 1);

                    if (!colName.StartsWith("Picture URL"))
                    {
                        continue;
                    }

                    startPos = "Picture URL".Length;
                    int pictureIndex = Convert.ToInt32(colName.Substring(startPos)) - 1;
                    if (pictureIndex >= dtPictures.Rows.Count)
                    {
                        continue;
                    }

                    csvRow[i] = Convert.ToString(dtPictures.Rows[pictureIndex]["UploadedPath"]);
                }
            }
        }

        /// <summary>
        /// "Picture Name&lt;n&gt;" takes the file name of the n-th picture's LocalPath after the
        /// last backslash, or the last slash if there is no backslash. "C:\img\a.jpg" gives
        /// "a.jpg". A path with neither separator leaves the cell empty.
        /// </summary>
        void SetPictureNames(string[] csvRow, DataTable dtPictures, List<string> columnNamesToExport)
        {
            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string colNameToExport = columnNamesToExport[i];
                if (colNameToExport.StartsWith(DatabaseManager.TableNamesEnum.Pictures.ToString() + "^"))
                {
                    int startPos = colNameToExport.IndexOf("^");
                    string colName = colNameToExport.Substring(startPos + 1);

                    if (!colName.StartsWith("Picture Name"))
                    {
                        continue;
                    }

                    startPos = "Picture Name".Length;
                    int pictureIndex = Convert.ToInt32(colName.Substring(startPos)) - 1;
                    if (pictureIndex >= dtPictures.Rows.Count)
                    {
                        continue;
                    }

                    string path = Convert.ToString(dtPictures.Rows[pictureIndex]["LocalPath"]);
                    
                    int lastSlashIndex = path.LastIndexOf("\\");
                    if (lastSlashIndex < 0)
                    {
                        lastSlashIndex = path.LastIndexOf("/");
                    }

                    if (lastSlashIndex < 0)
                    {
                        continue;
                    }
                    
                    csvRow[i] = path.Substring(lastSlashIndex + 1);
                }
            }
        }

        /// <summary>
        /// Fills item specific cells in one of two layouts, chosen by the same flag used when the
        /// column list was built. An empty or null specifics table leaves every such cell empty.
        /// </summary>
        void SetItemSpecifics(string[] csvRow, DataTable dtListingItemSpecifics, List<string> columnNamesToExport)
        {
            if (dtListingItemSpecifics == null || dtListingItemSpecifics.Rows.Count == 0)
            {
                return;
            }

            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string colNameToExport = columnNamesToExport[i];
                if (colNameToExport.StartsWith(DatabaseManager.TableNamesEnum.ListingItemSpecifics.ToString() + "^"))
                {
                    int startPos = colNameToExport.IndexOf("^");
                    string colName = colNameToExport.Substring(startPos + 1);

                    if (_exportItemSpecificsAsIndividualColumns)
                    {
                        string itemSpecificValue = null;
                        // Every row whose Name matches is appended, so a specific listed twice
                        // with Red and Blue gives "Red,Blue". Blank values are skipped.
                        foreach (DataRow dr in dtListingItemSpecifics.Rows)
                        {
                            string itemSpecificName = dr["Name"] as string;
                            if (!colName.Equals("IS:" + itemSpecificName))
                                continue;

                            itemSpecificValue = dr["Value"] as string;
                            if (!string.IsNullOrWhiteSpace(itemSpecificValue))
                            {
                                // The cell starts out null, and string += on null yields just the
                                // appended value, so the first value gets no leading comma.
                                if (!string.IsNullOrWhiteSpace(csvRow[i]))
                                {
                                    csvRow[i] += ",";
                                }

                                csvRow[i] += itemSpecificValue;
                            }
                        }
                    }
                    else
                    {
                        if (!colName.Equals("Item Specifics"))
                            continue;

                        // Combined mode writes one "Name=Value" line per specific, with line feeds
                        // removed from values. A null or blank value still produces a "Name="
                        // line.
                        StringBuilder sb = new StringBuilder();
                        foreach (DataRow dr in dtListingItemSpecifics.Rows)
                        {
                            string value = dr["Value"] as string;
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                //Had to do this since the MyEbayPlugin.process.js.tt file was
                                //replacing double white lines and making the rest of the content
                                //as a string for Name = "ItemSpecific",                                
                                value = value.Replace("\n", "");
                            }
                            sb.AppendLine((dr["Name"] as string) + "=" + value);
                        }
                        // Trims every trailing carriage return and line feed, dropping the final
                        // line break that AppendLine added. The loop then stops, because only one
                        // combined column is expected.
                        csvRow[i] = sb.ToString().TrimEnd(System.Environment.NewLine.ToCharArray());

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Each recognized variation column gets one line per variation row in table order, and
        /// other column names are skipped. "Variation Quantity" shows the remaining stock: Quantity
        /// 10 with QuantitySold 3 writes 7.
        /// </summary>
        void SetVariations(string[] csvRow, DataTable dtListingVariations, List<string> columnNamesToExport)
        {
            if (dtListingVariations == null || dtListingVariations.Rows.Count == 0)
            {
                return;
            }

            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string colNameToExport = columnNamesToExport[i];
                if (colNameToExport.StartsWith(DatabaseManager.TableNamesEnum.ListingVariations.ToString() + "^"))
                {
                    int startPos = colNameToExport.IndexOf("^");
                    string colName = colNameToExport.Substring(startPos + 1);

                    if (!colName.Equals("Variation ID") && 
                        !colName.Equals("Variation SKU") && 
                        !colName.Equals("Variation Price") && 
                        !colName.Equals("Variation Quantity") &&
                        !colName.Equals("Variation Quantity Sold") &&
                        !colName.Equals("Variation Specifics"))
                        continue;
    
                    StringBuilder sb = new StringBuilder();
                    if (colName.Equals("Variation ID"))
                    {
                        foreach (DataRow dr in dtListingVariations.Rows)
                        {
                            sb.AppendLine(Convert.ToString(dr["VariationID"]));
                        }
                    }
                    else if (colName.Equals("Variation SKU"))
                    {
                        foreach (DataRow dr in dtListingVariations.Rows)
                        {
                            sb.AppendLine(Convert.ToString(dr["SKU"]));
                        }
                    }
                    else if (colName.Equals("Variation Price"))
                    {
                        foreach (DataRow dr in dtListingVariations.Rows)
                        {
                            sb.AppendLine(Convert.ToString(dr["StartPrice"]));
                        }
                    }
                    else if (colName.Equals("Variation Quantity"))
                    {
                        foreach (DataRow dr in dtListingVariations.Rows)
                        {
                            int quantity = Convert.ToInt32(dr["Quantity"]);
                            int soldQuantity = Convert.ToInt32(dr["QuantitySold"]);
                            sb.AppendLine(Convert.ToString(quantity - soldQuantity));                            
                        }
                    }
                    else if (colName.Equals("Variation Quantity Sold"))
                    {
                        foreach (DataRow dr in dtListingVariations.Rows)
                        {
                            sb.AppendLine(Convert.ToString(dr["QuantitySold"]));
                        }                        
                    }
                    else if (colName.Equals("Variation Specifics"))
                    {
                        foreach (DataRow dr in dtListingVariations.Rows)
                        {
                            string variationSpecifics = Convert.ToString(dr["VariationSpecifics"]);
                            // TrimEnd with these characters removes every trailing '|', not just a
                            // pair, so "Color=Red|||" becomes "Color=Red".
                            variationSpecifics = variationSpecifics.TrimEnd("||".ToCharArray());
                            
                            sb.AppendLine(variationSpecifics);
                        }
                    }

                    // As in SetItemSpecifics, all trailing line-break characters are trimmed so
                    // the cell does not end with an empty line.
                    csvRow[i] = sb.ToString().TrimEnd(System.Environment.NewLine.ToCharArray());
                }
            }
        }

        /// <summary>
        /// Writes one line per variation specific value, such as "Black=a.jpg,b.jpg", listing local
        /// paths, uploaded URLs or file names of that value's pictures. Nothing trims the final
        /// line break here, so the cell keeps it.
        /// </summary>
        void SetVariationPictureColumns(string[] csvRow, Dictionary<string, List<DataRow>> mapOfVariationPicturesByPictureSpecificValue, List<string> columnNamesToExport)
        {
            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string colNameToExport = columnNamesToExport[i];
                if (colNameToExport.StartsWith(DatabaseManager.TableNamesEnum.ListingVariationPictures.ToString() + "^"))
                {
                    int startPos = colNameToExport.IndexOf("^");
                    string colName = colNameToExport.Substring(startPos + 1);

                    if (!colName.Equals("Variation Picture Locs") && 
                        !colName.Equals("Variation Picture URLs") && 
                        !colName.Equals("Variation Picture Name"))
                        continue;

                    StringBuilder sb = new StringBuilder();
                    foreach (string variationSpecificsValue in mapOfVariationPicturesByPictureSpecificValue.Keys)
                    {
                        List<DataRow> variationPictureFiles = mapOfVariationPicturesByPictureSpecificValue[variationSpecificsValue];

                        StringBuilder allFilesAsCommaDelimited = new StringBuilder();                        
                        foreach (DataRow dr in variationPictureFiles)
                        {
                            if (allFilesAsCommaDelimited.Length != 0)
                            {
                                allFilesAsCommaDelimited.Append(",");
                            }

                            if (colName.Equals("Variation Picture Locs"))
                            {
                                allFilesAsCommaDelimited.Append(Convert.ToString(dr["LocalPath"]));                                
                            }
                            else if (colName.Equals("Variation Picture URLs"))
                            {
                                allFilesAsCommaDelimited.Append(Convert.ToString(dr["UploadedPath"]));
                            }
                            else if (colName.Equals("Variation Picture Name"))
                            {
                                // The file name is cut after the last backslash, or after the last
                                // slash when there is no backslash, as in SetPictureNames.
                                string path = Convert.ToString(dr["LocalPath"]);
                                int lastSlashIndex = path.LastIndexOf("\\");
                                if (lastSlashIndex < 0)
                                {
                                    lastSlashIndex = path.LastIndexOf("/");
                                }

                                if (lastSlashIndex < 0)
                                {
                                    continue;
                                }

                                allFilesAsCommaDelimited.Append(path.Substring(lastSlashIndex + 1));
                            }
                        }
                        sb.AppendLine(variationSpecificsValue + "=" + allFilesAsCommaDelimited.ToString());
                    }
                    csvRow[i] = sb.ToString();
                }
            }
        }

        /// <summary>
        /// Rebuilds the header-name map from the selected mapper on every export. No mapper leaves
        /// it empty. Rows whose ExportAsColumnName is DBNull are skipped. Dictionary.Add throws on
        /// a repeated "Table^Column" key, which ends the export through the catch block.
        /// </summary>
        void BuildMapOfExportAsColumnName()
        {
            _mapOfTableNameColumnNameToExportAsColumnName.Clear();

            if (string.IsNullOrWhiteSpace(this.SelectedNameMapper))
            {
                return;
            }

            DataTable dtColumns = DbManager.GetViewColumns(ViewTypeEnum.ExportListingsNameMapper, this.SelectedNameMapper, true, null, null);
            foreach (DataRow drColumn in dtColumns.Rows)
            {
                if (drColumn["ExportAsColumnName"] is DBNull)
                    continue;

                string tableName = Convert.ToString(drColumn["TableName"]);
                string columnName = Convert.ToString(drColumn["ColumnName"]);
                string exportAsColumnName = Convert.ToString(drColumn["ExportAsColumnName"]);

                _mapOfTableNameColumnNameToExportAsColumnName.Add(tableName + "^" + columnName, exportAsColumnName);
            }            
        }

        /// <summary>
        /// This method builds a map/dictionary of variation pictures organized by their 
        /// respective variation specfic value (ex. Black, White, 32, 23 etc.). Assumption
        /// is that dtVariationPictures will have dataRows organized by VariationSpecificValue).
        /// </summary>        
        Dictionary<string, List<DataRow>> BuildMapOfVariationPicturesByPictureSpecificValue(DataTable dtVariationPictures)
        {
            // Groups the rows by VariationSpecificValue and keeps the table order within each
            // group. Since the dictionary merges rows by key, rows with the same value are grouped
            // even when they are not adjacent. A DBNull value becomes the empty-string key.
            Dictionary<string, List<DataRow>> mapOfVariationPicturesByPictureSpecificValue = new Dictionary<string, List<DataRow>>();
            if (dtVariationPictures == null || dtVariationPictures.Rows.Count == 0)
            {
                return mapOfVariationPicturesByPictureSpecificValue;
            }

            foreach (DataRow dr in dtVariationPictures.Rows)
            {
                string variationSpecificsValue = Convert.ToString(dr["VariationSpecificValue"]);
                if (mapOfVariationPicturesByPictureSpecificValue.ContainsKey(variationSpecificsValue))
                {
                    //Existing list
                    mapOfVariationPicturesByPictureSpecificValue[variationSpecificsValue].Add(dr);
                }
                else
                {
                    //Create a list
                    var list = new List<DataRow>();
                    list.Add(dr);
                    mapOfVariationPicturesByPictureSpecificValue.Add(variationSpecificsValue, list);
                }
            }

            return mapOfVariationPicturesByPictureSpecificValue;
        }

        /// <summary>
        /// Appends one Listing element holding one Column element per cell. The Name attribute gets
        /// the header text, not the "Table^Column" key, because ExportSelectedListings passes
        /// csvHeader here. Each value goes into a CDATA section, so characters such as '&lt;' are
        /// kept as they are.
        /// </summary>
        void BuildXML(string[] columnNamesToExport, string[] csvRow, XmlElement rootElement)
        {
            var listingElement = rootElement.OwnerDocument.CreateElement("Listing");
            rootElement.AppendChild(listingElement);

            for (int i = 0; i < columnNamesToExport.Length; i++)
            {
                string name = columnNamesToExport[i];
                string value = csvRow[i];

                XmlElement columnElement = listingElement.OwnerDocument.CreateElement("Column");
                XmlAttribute xa = columnElement.OwnerDocument.CreateAttribute("Name");
                xa.Value = name;
                columnElement.Attributes.Append(xa);

                columnElement.AppendChild(rootElement.OwnerDocument.CreateCDataSection(value));

                listingElement.AppendChild(columnElement);
            }          
        }
        #endregion  // Private Menthods
    }
}
