/*
 * Exports a fixed list of listing template IDs to a comma- or tab-delimited text file or to an XML
 * file. A saved view chooses the columns, and an optional saved name mapper renames their headers.
 * The constructor loads the view and mapper lists and offers three formats. The export command
 * then checks the selections and builds the column list as "TableName^ColumnName" keys. It writes
 * a header row, then loads each template and its related rows over one database connection. Every
 * fill helper writes into one shared string array, touching only cells whose key starts with its
 * own table name. The row is written to the stream or turned into XML only after every helper has
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Windows;
using Common;
using System.Xml;
using System.IO;

namespace Main.ViewModel
{
    public class ExportListingTemplatesDataAsCSVViewModel : BaseViewModel
    {
        #region Output properties bound to UI

        /// <summary>
        /// Each command below is created on first read and then reused, so a bound control always
        /// gets the same instance. The command parameter is ignored.
        /// </summary>
        private Helper.RelayCommand _manageExportViewsCommand;
        public Helper.RelayCommand ManageExportViewsCommand
        {
            get
            {
                if (_manageExportViewsCommand == null)
                {
                    // Opens the child screen where export views (column sets) are edited.
                    _manageExportViewsCommand = new Helper.RelayCommand((p1) => this.ManageExportViews());
                }
                return _manageExportViewsCommand;
            }
        }

        private Helper.RelayCommand _manageExportNamesMapperCommand;
        public Helper.RelayCommand ManageExportNamesMapperCommand
        {
            get
            {
                if (_manageExportNamesMapperCommand == null)
                {
                    // Opens the child screen where header renaming maps are edited.
                    _manageExportNamesMapperCommand = new Helper.RelayCommand((p1) => this.ManageExportNamesMapper());
                }
                return _manageExportNamesMapperCommand;
            }
        }

        private Helper.RelayCommand _refreshListOfViewsCommand;
        public Helper.RelayCommand RefreshListOfViewsCommand
        {
            get
            {
                if (_refreshListOfViewsCommand == null)
                {
                    // Reloads the view names from the database. Assigning the new collection
                    // clears the selection, and the builder then picks the first name again.
                    _refreshListOfViewsCommand = new Helper.RelayCommand((p1) => this.BuildListOfAvailableViewNames());
                }
                return _refreshListOfViewsCommand;
            }
        }

        private Helper.RelayCommand _refreshListOfNameMappersCommand;
        public Helper.RelayCommand RefreshListOfNameMappersCommand
        {
            get
            {
                if (_refreshListOfNameMappersCommand == null)
                {
                    // Reloads the mapper names. This setter does not touch SelectedNameMapper, so
                    // a previous choice keeps its text even if the new list no longer holds it.
                    _refreshListOfNameMappersCommand = new Helper.RelayCommand((p1) => this.BuildListOfAvailableNameMappers());
                }
                return _refreshListOfNameMappersCommand;
            }
        }

        private Helper.RelayCommand _exportCommand;
        public Helper.RelayCommand ExportCommand
        {
            get
            {
                if (_exportCommand == null)
                {
                    // Runs the whole export on the calling thread. Progress and errors are
                    // reported only through the Message property.
                    _exportCommand = new Helper.RelayCommand((p1) => this.ExportSelectedListingTemplates());
                }
                return _exportCommand;
            }
        }

        private MyObservableCollection<string> _availableViewNames;
        public MyObservableCollection<string> AvailableViewNames
        {
            get
            {
                return _availableViewNames;
            }
            set
            {
                // A reference comparison: reassigning the same collection instance does nothing,
                // and any new instance resets the selection.
                if (_availableViewNames != value)
                {
                    this.SetNotifyingProperty(() => this.AvailableViewNames, ref _availableViewNames, value);
                    // Clears the selection whenever a new list arrives, so a name that is no
                    // longer present can't stay selected. BuildListOfAvailableViewNames picks the
                    // first entry right after this.
                    this.SelectedViewName = null;
                }
            }
        }

        /// <summary>
        /// Null means no view is chosen, and the export refuses to start in that state.
        /// </summary>
        private string _selectedViewName = null;
        public string SelectedViewName
        {
            get
            {
                return _selectedViewName;
            }
            set
            {
                if (_selectedViewName != value)
                {
                    this.SetNotifyingProperty(() => this.SelectedViewName, ref _selectedViewName, value);
                }
            }
        }

        private MyObservableCollection<string> _availableNameMappers;
        public MyObservableCollection<string> AvailableNameMappers
        {
            get
            {
                return _availableNameMappers;
            }
            set
            {
                if (_availableNameMappers != value)
                {
                    this.SetNotifyingProperty(() => this.AvailableNameMappers, ref _availableNameMappers, value);
                }
            }
        }

        /// <summary>
        /// An empty or whitespace value means no renaming. BuildMapOfExportAsColumnName then leaves
        /// the header map empty, and the headers come from the column properties or the raw column
        /// names.
        /// </summary>
        private string _selectedNameMapper = null;
        public string SelectedNameMapper
        {
            get
            {
                return _selectedNameMapper;
            }
            set
            {
                if (_selectedNameMapper != value)
                {
                    this.SetNotifyingProperty(() => this.SelectedNameMapper, ref _selectedNameMapper, value);
                }
            }
        }

        /// <summary>
        /// Shown to the user only. It is set once from the ID list's count in the constructor and
        /// never changed by the export.
        /// </summary>
        private int _nbrOfSelectedListingTemplates;
        public int NbrOfSelectedListingTemplates
        {
            get
            {
                return _nbrOfSelectedListingTemplates;
            }
            set
            {
                this.SetNotifyingProperty(() => this.NbrOfSelectedListingTemplates, ref _nbrOfSelectedListingTemplates, value);
            }
        }

        /// <summary>
        /// Holds the target path for every format, XML included. The file must not exist yet when
        /// the export starts. After a successful export, its directory is saved as a setting and
        /// the file is opened.
        /// </summary>
        private string _csvFileName;
        public string CSVFileName
        {
            get
            {
                return _csvFileName;
            }
            set
            {
                this.SetNotifyingProperty(() => this.CSVFileName, ref _csvFileName, value);
            }
        }

        /// <summary>
        /// Holds the ToString names of three ExportFormatsEnum values. The export compares
        /// SelectedExportFormat against those same strings, not against enum values.
        /// </summary>
        private List<string> _availableExportFormats;
        public List<string> AvailableExportFormats
        {
            get
            {
                return _availableExportFormats;
            }
            set
            {
                this.SetNotifyingProperty(() => this.AvailableExportFormats, ref _availableExportFormats, value);
            }
        }

        //Default value ensures backward compatibility
        private bool _exportItemSpecificsAsIndividualColumns = true;
        /// <summary>
        /// When true, a view column "Item Specifics" expands into one column per item specific
        /// name. The names are gathered from all selected templates. When false, all specifics go
        /// into that single cell as name=value lines. The backing field is read directly by the
        /// column builder and by SetItemSpecifics.
        /// </summary>
        public bool ExportItemSpecificsAsIndividualColumns
        {
            get
            {
                return _exportItemSpecificsAsIndividualColumns;
            }
            set
            {
                this.SetNotifyingProperty(() => this.ExportItemSpecificsAsIndividualColumns, ref _exportItemSpecificsAsIndividualColumns, value);
            }
        }

        /// <summary>
        /// Any value other than the XML name takes the text path. Only the comma and tab names set
        /// a field separator.
        /// </summary>
        private string _selectedExportFormat = null;
        public string SelectedExportFormat
        {
            get
            {
                return _selectedExportFormat;
            }
            set
            {
                this.SetNotifyingProperty(() => this.SelectedExportFormat, ref _selectedExportFormat, value);
            }
        }

        #endregion

        #region Private members

        /// <summary>
        /// Keys are "TableName^ColumnName" exactly as stored in the chosen mapper, and values are
        /// the header texts to print. The map is refilled at the start of every export. An expanded
        /// item specific column such as "ListingTemplateItemSpecifics^IS:Brand" is renamed only if
        /// the mapper holds that exact key.
        /// </summary>
        Dictionary<string, string> _mapOfTableNameColumnNameToExportAsColumnName = new Dictionary<string, string>();
        /// <summary>
        /// IDs come from the caller and are exported in list order. A duplicated ID produces a
        /// duplicated row.
        /// </summary>
        List<long> _listOfListingTemplateIDs;

        #endregion

        #region Constructors
        /// <summary>
        /// Reads listOfListingTemplateIDs.Count at once, so the list must not be null. Building the
        /// object queries the database twice to fill the view and mapper lists.
        /// </summary>
        public ExportListingTemplatesDataAsCSVViewModel(BaseViewModel owner, string csvFileName, List<long> listOfListingTemplateIDs)
            : base(owner)
        {
            this.Header = "Export data of selected inventory items";

            this.CSVFileName = csvFileName;
            _listOfListingTemplateIDs = listOfListingTemplateIDs;

            this.ExportItemSpecificsAsIndividualColumns = true;
            this.NbrOfSelectedListingTemplates = listOfListingTemplateIDs.Count;
            BuildListOfAvailableViewNames();
            BuildListOfAvailableNameMappers();

            // The order here is the order shown to the user. Index 0, the comma format, becomes
            // the default selection.
            this.AvailableExportFormats = new List<string>();
            this.AvailableExportFormats.Add(ExportFormatsEnum.Comma_Delimited.ToString());
            this.AvailableExportFormats.Add(ExportFormatsEnum.Tab_Delimited.ToString());
            this.AvailableExportFormats.Add(ExportFormatsEnum.XML.ToString());
            this.SelectedExportFormat = this.AvailableExportFormats[0];
        }
        #endregion

        #region UI methods

        /// <summary>
        /// The setter first clears SelectedViewName, then the first saved view is selected. With no
        /// saved views the selection stays null, and the export reports that a view must be chosen.
        /// </summary>
        private void BuildListOfAvailableViewNames()
        {
            this.AvailableViewNames = MyObservableCollection<string>.CreateObservableCollection(DbManager.GetListOfViewNamesForType(DataObject.ViewTypeEnum.ExportListingTemplates));
            if (this.AvailableViewNames.Count > 0)
            {
                this.SelectedViewName = this.AvailableViewNames[0];
            }
        }

        private void BuildListOfAvailableNameMappers()
        {
            // The setter runs before the blank entry is added. The insert then changes the same
            // bound collection in place.
            this.AvailableNameMappers = MyObservableCollection<string>.CreateObservableCollection(DbManager.GetListOfViewNamesForType(DataObject.ViewTypeEnum.ExportListingTemplatesNameMapper));
            // A blank entry at index 0 lets the user pick no mapper. An empty SelectedNameMapper
            // makes BuildMapOfExportAsColumnName return with an empty map.
            this.AvailableNameMappers.Insert(0, "");            
        }

        /// <summary>
        /// Opens the column selector as a child view model, preset to the export view type. Nothing
        /// here reloads AvailableViewNames afterwards; RefreshListOfViewsCommand does that.
        /// </summary>
        private void ManageExportViews()
        {
            CSVExportedColumnsSelectorViewModel viewModel = new CSVExportedColumnsSelectorViewModel(this);
            viewModel.SelectedViewType = DataObject.ViewTypeEnum.ExportListingTemplates.ToString();
            AddViewModel(viewModel);
        }

        /// <summary>
        /// Same pattern for the header name mapper editor. AvailableNameMappers is reloaded only
        /// through RefreshListOfNameMappersCommand.
        /// </summary>
        private void ManageExportNamesMapper()
        {
            CSVExportColumnNamesMapperViewModel viewModel = new CSVExportColumnNamesMapperViewModel(this);
            viewModel.SelectedViewType = DataObject.ViewTypeEnum.ExportListingTemplatesNameMapper.ToString();
            AddViewModel(viewModel);
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: a view must be selected, a
        /// file name given, and the file must not exist. Each failure only sets an error message
        /// and returns, so nothing is created on disk.
        /// </summary>
        private void ExportSelectedListingTemplates()
        {
            if (this.SelectedViewName == null)
            {
                this.Message = new ErrorMessageType("Please select a view to use for export");
                return;
            }
            if (string.IsNullOrWhiteSpace(this.CSVFileName))
            {
                this.Message = new ErrorMessageType("Please enter the name for the file to be exported");
                return;
            }            
            
            // Refusing an existing path keeps File.CreateText and XmlDocument.Save from
            // overwriting it. A file left behind by a failed run also blocks a retry under the
            // same name.
            if (File.Exists(this.CSVFileName))
            {
                this.Message = new ErrorMessageType("The file name you entered already exists. Please enter another name.");
                return;
            }

            this.Message = new InfoMessageType("Exporting selected inventory items. Please stand by...");

            bool isErrorOccured = false;

            // Comma gives ",", tab gives "\t". The XML path never reads the separator, so it stays
            // empty there.
            string fieldSeparator = string.Empty;
            if (this.SelectedExportFormat == ExportFormatsEnum.Comma_Delimited.ToString())
            {
                fieldSeparator = ",";
            }
            else if (this.SelectedExportFormat == ExportFormatsEnum.Tab_Delimited.ToString())
            {
                fieldSeparator = "\t";
            }

            // Only one output is used per run. The text path sets sw; the XML path sets doc and
            // eleRoot.
            StreamWriter sw = null;
            XmlDocument doc = null;
            XmlElement eleRoot = null;

            // The connection is disposed at the end of the using block. dbTransaction is never
            // assigned, so every call that takes it gets null.
            var dbConnection = DbManager.GetConnection(true);
            DbTransaction dbTransaction = null;
            using (dbConnection)
            {
                try
                {
                    if (this.SelectedExportFormat != ExportFormatsEnum.XML.ToString())
                    {
                        // The text file is created before any data is read. If a later step
                        // throws, the finally block still closes it and a partial file stays on
                        // disk.
                        sw = File.CreateText(this.CSVFileName);
                    }
                    else
                    {
                        // The XML tree is built in memory and saved only after the last template.
                        // A failure partway therefore writes no XML file.
                        doc = new XmlDocument();
                        eleRoot = doc.CreateElement("ListingTemplates");
                        doc.AppendChild(eleRoot);
                    }

                    // Must run before WriteCSVHeader, because the header lookup reads the map this
                    // fills.
                    this.BuildMapOfExportAsColumnName();

                    List<string> columnNamesToExport = BuildListOfColumnNamesToExportForSelectedView();
                    // Filled with header texts and kept for the whole loop. In XML mode the same
                    // array supplies the Name attribute of every Column element.
                    string[] csvRow = new string[columnNamesToExport.Count];
                    WriteCSVHeader(csvRow, columnNamesToExport);
                    // Only text formats get a header line. XML carries the names per value
                    // instead.
                    if (this.SelectedExportFormat != ExportFormatsEnum.XML.ToString())
                    {
                        string csvRowText = UtilsType.StringArrayToCSV(csvRow, true, false, fieldSeparator);
                        sw.WriteLine(csvRowText);
                    }

                    // nbr counts every ID, including skipped ones. With ten IDs, the third shows
                    // "Exporting 3/10 inventory items selected".
                    int nbr = 0;
                    foreach (long listingTemplateID in _listOfListingTemplateIDs)
                    {
                        nbr++;
                        this.Message = new InfoMessageType(string.Format("Exporting {0}/{1} inventory items selected. Please stand by...", nbr, _listOfListingTemplateIDs.Count));

                        // A template that can't be found is skipped silently, so the output can
                        // have fewer rows than IDs.
                        DataTable dt = DbManager.GetListingTemplateByListingTemplateID(listingTemplateID, null, false, dbConnection, dbTransaction);
                        if(dt == null || dt.Rows.Count == 0)
                        {
                            continue;
                        }

                        // A fresh array per template. Columns that no helper fills stay null.
                        string[] dataRow = new string[columnNamesToExport.Count];

                        // ProductID links the template to its product, description and pictures,
                        // which are loaded below.
                        long productID = Convert.ToInt64(dt.Rows[0]["ProductID"]);

                        string siteStr = Convert.ToString(dt.Rows[0]["Site"]);
                        // The Site column text is parsed by enum name. An unknown name throws, and
                        // the catch ends the whole export.
                        eBayAPIManager.ebaySvc.SiteCodeType site = (eBayAPIManager.ebaySvc.SiteCodeType)Enum.Parse(typeof(eBayAPIManager.ebaySvc.SiteCodeType), siteStr);
                        string eBayUserID = Convert.ToString(dt.Rows[0]["eBayUserID"]);

                        string primaryCategoryID = Convert.ToString(dt.Rows[0]["PrimaryCategoryID"]);
                        string secondaryCategoryID = Convert.ToString(dt.Rows[0]["SecondaryCategory_CategoryID"]);
                        // Store category IDs stay 0 when the column is DBNull. Zero means the name
                        // walk below is skipped.
                        long storefront_StoreCategoryID = 0;
                        long storefront_StoreCategory2ID = 0;

                        if (dt.Rows[0]["Storefront_StoreCategoryID"] != DBNull.Value)
                        {
                            storefront_StoreCategoryID = Convert.ToInt64(dt.Rows[0]["Storefront_StoreCategoryID"]);
                        }
                        if (dt.Rows[0]["Storefront_StoreCategory2ID"] != DBNull.Value)
                        {
                            storefront_StoreCategory2ID = Convert.ToInt64(dt.Rows[0]["Storefront_StoreCategory2ID"]);
                        }

                        // Product, description and pictures are read by the same ProductID. A
                        // missing description row leaves drProductDescription null, and its
                        // columns are then left empty.
                        DataTable dtProduct = DbManager.GetProductByID(productID, dbConnection, dbTransaction);
                        DataTable dtProductDescription = DbManager.GetProductDescription(productID, dbConnection, dbTransaction);

                        DataRow drProductDescription = null;
                        if (dtProductDescription.Rows.Count > 0)
                        {
                            drProductDescription = dtProductDescription.Rows[0];
                        }

                        DataTable dtPictures = DbManager.GetAllPicturesForProduct(productID, dbConnection, dbTransaction);

                        // Builds the full category path by walking from the template's category up
                        // through CategoryParentID, putting each parent's name in front. For
                        // example, leaf 20 "Shirts" with parent 10 "Clothing", whose parent is
                        // empty, gives "Clothing/Shirts". The walk ends on an empty parent, on a
                        // parent equal to the current ID, or on a failed lookup.
                        string primaryCategoryName = string.Empty;
                        if (!string.IsNullOrWhiteSpace(primaryCategoryID))
                        {
                            string tempCategoryID = primaryCategoryID;
                            while (!string.IsNullOrWhiteSpace(tempCategoryID))
                            {
                                DataTable dtTempCategory = DbManager.GetCategoryDetailsForSite(site, tempCategoryID, false, dbConnection, dbTransaction);
                                if (dtTempCategory != null && dtTempCategory.Rows.Count > 0)
                                {
                                    if (string.IsNullOrWhiteSpace(primaryCategoryName))
                                    {
                                        primaryCategoryName = Convert.ToString(dtTempCategory.Rows[0]["CategoryName"]);
                                    }
                                    else
                                    {
                                        primaryCategoryName = Convert.ToString(dtTempCategory.Rows[0]["CategoryName"]) + "/" + primaryCategoryName;
                                    }
                                    string parentCategoryID = Convert.ToString(dtTempCategory.Rows[0]["CategoryParentID"]);
                                    if (string.IsNullOrWhiteSpace(parentCategoryID) || parentCategoryID.Equals(tempCategoryID))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        tempCategoryID = parentCategoryID;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }

                        // Same upward walk for the secondary category. It keeps an empty name when
                        // the ID is blank or the first lookup finds nothing.
                        string secondaryCategoryName = string.Empty;
                        if (!string.IsNullOrWhiteSpace(secondaryCategoryID))
                        {
                            string tempCategoryID = secondaryCategoryID;
                            while (!string.IsNullOrWhiteSpace(tempCategoryID))
                            {
                                DataTable dtTempCategory = DbManager.GetCategoryDetailsForSite(site, tempCategoryID, false, dbConnection, dbTransaction);
                                if (dtTempCategory != null && dtTempCategory.Rows.Count > 0)
                                {
                                    if (string.IsNullOrWhiteSpace(secondaryCategoryName))
                                    {
                                        secondaryCategoryName = Convert.ToString(dtTempCategory.Rows[0]["CategoryName"]);
                                    }
                                    else
                                    {
                                        secondaryCategoryName = Convert.ToString(dtTempCategory.Rows[0]["CategoryName"]) + "/" + secondaryCategoryName;
                                    }
                                    string parentCategoryID = Convert.ToString(dtTempCategory.Rows[0]["CategoryParentID"]);
                                    if (string.IsNullOrWhiteSpace(parentCategoryID) || parentCategoryID.Equals(tempCategoryID))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        tempCategoryID = parentCategoryID;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }

                        // Store categories use numeric IDs and are looked up together with
                        // eBayUserID. A parent of DBNull or 0, or a parent equal to the current
                        // ID, ends the walk. For example, 5 "Tools" under 2 "Garage", whose parent
                        // is 0, gives "Garage/Tools".
                        string stroreCategory1FullName = string.Empty;
                        string stroreCategory2FullName = string.Empty;
                        if(storefront_StoreCategoryID > 0)
                        {
                            long tempStoreCategoryID = storefront_StoreCategoryID;
                            while (tempStoreCategoryID > 0)
                            {
                                DataTable dtTempStoreCategory = DbManager.GetStoreCategoryByID(eBayUserID, tempStoreCategoryID, dbConnection, dbTransaction);
                                if (dtTempStoreCategory != null && dtTempStoreCategory.Rows.Count > 0)
                                {
                                    if (string.IsNullOrWhiteSpace(stroreCategory1FullName))
                                    {
                                        stroreCategory1FullName = Convert.ToString(dtTempStoreCategory.Rows[0]["Name"]);
                                    }
                                    else
                                    {
                                        stroreCategory1FullName = Convert.ToString(dtTempStoreCategory.Rows[0]["Name"]) + "/" + stroreCategory1FullName;
                                    }
                                    long parentCategoryID = 0;
                                    if (dtTempStoreCategory.Rows[0]["ParentCategoryID"] != DBNull.Value)
                                    {
                                        parentCategoryID = Convert.ToInt64(dtTempStoreCategory.Rows[0]["ParentCategoryID"]);
                                    }
                                    if (parentCategoryID == 0 || parentCategoryID.Equals(tempStoreCategoryID))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        tempStoreCategoryID = parentCategoryID;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }

                        // Same walk for the second store category. Its result goes to the
                        // StoreCategory2Name column.
                        if (storefront_StoreCategory2ID > 0)
                        {
                            long tempStoreCategoryID = storefront_StoreCategory2ID;
                            while (tempStoreCategoryID > 0)
                            {
                                DataTable dtTempStoreCategory = DbManager.GetStoreCategoryByID(eBayUserID, tempStoreCategoryID, dbConnection, dbTransaction);
                                if (dtTempStoreCategory != null && dtTempStoreCategory.Rows.Count > 0)
                                {
                                    if (string.IsNullOrWhiteSpace(stroreCategory2FullName))
                                    {
                                        stroreCategory2FullName = Convert.ToString(dtTempStoreCategory.Rows[0]["Name"]);
                                    }
                                    else
                                    {
                                        stroreCategory2FullName = Convert.ToString(dtTempStoreCategory.Rows[0]["Name"]) + "/" + stroreCategory2FullName;
                                    }
                                    long parentCategoryID = 0;
                                    if (dtTempStoreCategory.Rows[0]["ParentCategoryID"] != DBNull.Value)
                                    {
                                        parentCategoryID = Convert.ToInt64(dtTempStoreCategory.Rows[0]["ParentCategoryID"]);
                                    }
                                    if (parentCategoryID == 0 || parentCategoryID.Equals(tempStoreCategoryID))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        tempStoreCategoryID = parentCategoryID;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }

                        // One pass collects all folders that hold this template. IDs are joined
                        // with ", " while names and paths are joined with "," alone. For example,
                        // folders 7 and 9 give "7, 9".
                        string folderIDs = string.Empty;
                        string folderNames = string.Empty;
                        string folderPaths = string.Empty;
                        DataObject.FolderTypeEnum folderType;
                        // With folder separation on, only ListingTemplates folders are searched,
                        // with no content type filter. Otherwise Products folders are searched,
                        // limited to content of type LT. ContentID is compared as text, so the
                        // numeric ID is converted with CONVERT(NVARCHAR(50), ...).
                        if (MainWindowViewModel.AllowFolderSeparation)
                        {
                            folderType = DataObject.FolderTypeEnum.ListingTemplates;
                            string sqlQueryFolders = "SELECT * FROM " + DatabaseManager.TableNamesEnum.FolderContents +
                                                   " fc INNER JOIN " + DatabaseManager.TableNamesEnum.Folders + " f ON f.FolderID = fc.FolderID" +
                                                   " WHERE fc.ContentID = CONVERT(NVARCHAR(50), " + listingTemplateID + ") AND f.FolderType = '" + folderType.ToString() + "'";

                            DataTable dtFoldersForListingTemplate = DbManager.ExecuteSelectSQL(sqlQueryFolders, null, dbConnection, dbTransaction, true);
                            if(dtFoldersForListingTemplate != null && dtFoldersForListingTemplate.Rows.Count > 0)
                            {
                                foreach(DataRow drFolderForListingTemplate in dtFoldersForListingTemplate.Rows)
                                {
                                    long folderID = Convert.ToInt64(drFolderForListingTemplate["FolderID"]);
                                    string folderName = Convert.ToString(drFolderForListingTemplate["Title"]);
                                    // Each folder's full path is built with "/" between levels.
                                    // With several folders, the paths are then joined with ",".
                                    string folderPath = DbManager.GetFolderPath(folderID, true, "/", dbConnection, dbTransaction);

                                    if (string.IsNullOrWhiteSpace(folderIDs))
                                    {
                                        folderIDs = folderID.ToString();
                                    }
                                    else
                                    {
                                        folderIDs = folderIDs + ", " + folderID;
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
                            folderType = DataObject.FolderTypeEnum.Products;
                            string sqlQueryFolders = "SELECT * FROM " + DatabaseManager.TableNamesEnum.FolderContents +
                                                   " fc INNER JOIN " + DatabaseManager.TableNamesEnum.Folders + " f ON f.FolderID = fc.FolderID" +
                                                   " WHERE fc.ContentID = CONVERT(NVARCHAR(50), " + listingTemplateID +
                                                   ") AND fc.ContentType = '" + DataObject.ContentTypeEnum.LT.ToString() + "' AND f.FolderType = '" + folderType.ToString() + "'";

                            DataTable dtFoldersForListingTemplate = DbManager.ExecuteSelectSQL(sqlQueryFolders, null, dbConnection, dbTransaction, true);
                            if (dtFoldersForListingTemplate != null && dtFoldersForListingTemplate.Rows.Count > 0)
                            {
                                foreach (DataRow drFolderForListingTemplate in dtFoldersForListingTemplate.Rows)
                                {
                                    long folderID = Convert.ToInt64(drFolderForListingTemplate["FolderID"]);
                                    string folderName = Convert.ToString(drFolderForListingTemplate["Title"]);
                                    string folderPath = DbManager.GetFolderPath(folderID, true, "/", dbConnection, dbTransaction);

                                    if (string.IsNullOrWhiteSpace(folderIDs))
                                    {
                                        folderIDs = folderID.ToString();
                                    }
                                    else
                                    {
                                        folderIDs = folderIDs + ", " + folderID;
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


                        // Each optional related row is loaded only when the template's foreign key
                        // column is not DBNull. A null or missing row leaves its DataRow null, and
                        // its columns are then skipped.
                        DataRow drConsignor = null;
                        if(dt.Rows[0]["ConsignorID"] != DBNull.Value)
                        {
                            long consignorID = Convert.ToInt64(dt.Rows[0]["ConsignorID"]);
                            DataTable dtConsignor = DbManager.GetConsignorByID(consignorID, dbConnection, dbTransaction);
                            if(dtConsignor != null && dtConsignor.Rows.Count > 0)
                            {
                                drConsignor = dtConsignor.Rows[0];
                            }
                        }

                        DataRow drConsignorPolicy = null;
                        if (dt.Rows[0]["ConsignorPolicyID"] != DBNull.Value)
                        {
                            long consignorPolicyID = Convert.ToInt64(dt.Rows[0]["ConsignorPolicyID"]);
                            DataTable dtConsignorPolicy = DbManager.GetConsignorPolicyByID(consignorPolicyID, dbConnection, dbTransaction);
                            if (dtConsignorPolicy != null && dtConsignorPolicy.Rows.Count > 0)
                            {
                                drConsignorPolicy = dtConsignorPolicy.Rows[0];
                            }
                        }

                        DataRow drAdTemplate = null;
                        if (dt.Rows[0]["AdTemplateID"] != DBNull.Value)
                        {
                            long adTemplateID = Convert.ToInt64(dt.Rows[0]["AdTemplateID"]);
                            DataTable dtAdTemplate = DbManager.GetAdTemplateByID(adTemplateID, dbConnection, dbTransaction);
                            if (dtAdTemplate != null && dtAdTemplate.Rows.Count > 0)
                            {
                                drAdTemplate = dtAdTemplate.Rows[0];
                            }
                        }

                        DataRow drWLPaymentProfile = null;
                        if (dt.Rows[0]["WLPaymentProfileID"] != DBNull.Value)
                        {
                            long wlPaymentProfileID = Convert.ToInt64(dt.Rows[0]["WLPaymentProfileID"]);
                            // The payment, return and shipping profiles are looked up by site, the
                            // stored ID and eBayUserID together.
                            DataTable dtWLPaymentProfile = DbManager.GetPaymentProfileByWLID(site, wlPaymentProfileID, eBayUserID, dbConnection, dbTransaction);
                            if (dtWLPaymentProfile != null && dtWLPaymentProfile.Rows.Count > 0)
                            {
                                drWLPaymentProfile = dtWLPaymentProfile.Rows[0];
                            }
                        }

                        DataRow drWLReturnProfile = null;
                        if (dt.Rows[0]["WLReturnProfileID"] != DBNull.Value)
                        {
                            long wlReturnProfileID = Convert.ToInt64(dt.Rows[0]["WLReturnProfileID"]);
                            DataTable dtWLReturnProfile = DbManager.GetReturnPolicyProfileByWLID(site, wlReturnProfileID, eBayUserID, dbConnection, dbTransaction);
                            if (dtWLReturnProfile != null && dtWLReturnProfile.Rows.Count > 0)
                            {
                                drWLReturnProfile = dtWLReturnProfile.Rows[0];
                            }
                        }

                        DataRow drWLShippingProfile = null;
                        if (dt.Rows[0]["WLShippingProfileID"] != DBNull.Value)
                        {
                            long wlShippingProfileID = Convert.ToInt64(dt.Rows[0]["WLShippingProfileID"]);
                            DataTable dtWLShippingProfile = DbManager.GetShippingProfileByWLID(site, wlShippingProfileID, eBayUserID, dbConnection, dbTransaction);
                            if (dtWLShippingProfile != null && dtWLShippingProfile.Rows.Count > 0)
                            {
                                drWLShippingProfile = dtWLShippingProfile.Rows[0];
                            }
                        }

                        // Both DBNull and 0 in StorageLocationID mean no storage location.
                        long storageLocationID = 0;
                        DataRow drStorageLocation = null;
                        if (dt.Rows[0]["StorageLocationID"] != DBNull.Value)
                        {
                            storageLocationID = Convert.ToInt64(dt.Rows[0]["StorageLocationID"]);
                        }
                        if (storageLocationID > 0)
                        {
                            DataTable dtStorageLocation = DbManager.GetStorageLocationByID(storageLocationID, dbConnection, dbTransaction);
                            if (dtStorageLocation != null && dtStorageLocation.Rows.Count > 0)
                            {
                                drStorageLocation = dtStorageLocation.Rows[0];
                            }
                        }

                        // Each fill call writes only the cells whose key begins with its own table
                        // name. The order matters only where keys overlap.
                        ExportDataFromSpecifiedTable(dataRow, DatabaseManager.TableNamesEnum.ListingTemplates, dt.Rows[0], columnNamesToExport);
                        ExportDataFromSpecifiedTable(dataRow, DatabaseManager.TableNamesEnum.Products, dtProduct.Rows[0], columnNamesToExport);
                        ExportDataFromSpecifiedTable(dataRow, DatabaseManager.TableNamesEnum.ProductsDescription, drProductDescription, columnNamesToExport);
                        this.SetCategoryNames(dataRow, columnNamesToExport, primaryCategoryName, secondaryCategoryName);
                        this.SetStoreCategoryNames(dataRow, columnNamesToExport, stroreCategory1FullName, stroreCategory2FullName);
                        this.SetFolderIDsAndPaths(dataRow, columnNamesToExport, folderIDs, folderNames, folderPaths);
                        if(drConsignor != null)
                        {
                            ExportDataFromSpecifiedTable(dataRow, DatabaseManager.TableNamesEnum.Consignors, drConsignor, columnNamesToExport);
                        }
                        if(drConsignorPolicy != null)
                        {
                            ExportDataFromSpecifiedTable(dataRow, DatabaseManager.TableNamesEnum.ConsignorPolicies, drConsignorPolicy, columnNamesToExport);
                        }
                        if(drAdTemplate != null)
                        {
                            ExportDataFromSpecifiedTable(dataRow, DatabaseManager.TableNamesEnum.AdTemplates, drAdTemplate, columnNamesToExport);
                        }
                        if(drWLPaymentProfile != null)
                        {
                            ExportDataFromSpecifiedTable(dataRow, DatabaseManager.TableNamesEnum.eBayPaymentProfiles, drWLPaymentProfile, columnNamesToExport);
                        }
                        if(drWLReturnProfile != null)
                        {
                            ExportDataFromSpecifiedTable(dataRow, DatabaseManager.TableNamesEnum.eBayReturnPolicyProfiles, drWLReturnProfile, columnNamesToExport);
                        }
                        if(drWLShippingProfile != null)
                        {
                            ExportDataFromSpecifiedTable(dataRow, DatabaseManager.TableNamesEnum.eBayShippingProfiles, drWLShippingProfile, columnNamesToExport);
                        }
                        if(drStorageLocation != null)
                        {
                            ExportDataFromSpecifiedTable(dataRow, DatabaseManager.TableNamesEnum.StorageLocations, drStorageLocation, columnNamesToExport);
                        }
                        // All three picture helpers read the same picture table. A column numbered
                        // N takes row N-1 in the order the table was returned.
                        this.SetPicturePaths(dataRow, dtPictures, columnNamesToExport);
                        this.SetPictureURLs(dataRow, dtPictures, columnNamesToExport);
                        this.SetPictureNames(dataRow, dtPictures, columnNamesToExport);

                        // Item specifics, variations and variation pictures are read without the
                        // connection and transaction arguments that the earlier lookups receive.
                        DataTable dtListingTemplateItemSpecifics = DbManager.GetListingTemplateItemSpecifics(listingTemplateID);
                        this.SetItemSpecifics(dataRow, dtListingTemplateItemSpecifics, columnNamesToExport);

                        DataTable dtListingTemplateVariations = DbManager.GetListingTemplateVariations(listingTemplateID);
                        this.SetVariations(dataRow, dtListingTemplateVariations, columnNamesToExport);

                        DataTable dtVariationPictures = DbManager.GetAllVariationPicturesForListingTemplateID(listingTemplateID);
                        Dictionary<string, List<DataRow>> mapOfVariationPicturesByPictureSpecificValue = BuildMapOfVariationPicturesByPictureSpecificValue(dtVariationPictures);
                        // Variation picture columns are filled only when at least one variation
                        // picture exists; otherwise those cells stay null.
                        if (mapOfVariationPicturesByPictureSpecificValue.Count > 0)
                        {
                            this.SetVariationPictureColumns(dataRow, mapOfVariationPicturesByPictureSpecificValue, columnNamesToExport);
                        }

                        if (this.SelectedExportFormat != ExportFormatsEnum.XML.ToString())
                        {
                            // One WriteLine per template. Multi-line values from the variation or
                            // item specific cells go in exactly as StringArrayToCSV renders them.
                            string csvRowText = UtilsType.StringArrayToCSV(dataRow, true, false, fieldSeparator);
                            sw.WriteLine(csvRowText);
                        }
                        else
                        {
                            // Header texts go as the first argument and the values as the second.
                            BuildXML(csvRow, dataRow, eleRoot);
                        }
                    }

                    if (this.SelectedExportFormat == ExportFormatsEnum.XML.ToString())
                    {
                        // Saved once, after every template has been appended.
                        doc.Save(this.CSVFileName);
                    }
                }
                catch (Exception exc)
                {
                    // Any exception, such as a bad Site value or a missing column, stops the
                    // remaining templates. The error text replaces the progress message, and the
                    // flag skips the success steps below.
                    isErrorOccured = true;
                    this.Message = new ErrorMessageType(exc.Message);
                }
                finally
                {
                    // Runs on both success and failure. Only the text path holds an open stream
                    // that must be closed.
                    if (this.SelectedExportFormat != ExportFormatsEnum.XML.ToString())
                    {
                        if (sw != null)
                        {
                            sw.Close();
                        }
                    }

                    if (!isErrorOccured)
                    {
                        // Runs only when no exception occurred, so a failed export leaves the
                        // saved directory setting unchanged.
                        SaveSettingForDirectoryOfExportedCSV(dbConnection, dbTransaction);

                        this.Message = new InfoMessageType(string.Format("Exported file created at {0}", this.CSVFileName));

                        //Open the exported file
                        try
                        {
                            // Starting a file path opens it with the program associated with its
                            // extension. A failure here only changes the message; the exported
                            // file stays.
                            System.Diagnostics.Process.Start(this.CSVFileName);
                        }
                        catch (Exception exc)
                        {
                            this.Message = new ErrorMessageType(exc.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the folder of the exported file as a setting. A relative CSVFileName is resolved
        /// against the current directory by FileInfo.
        /// </summary>
        private void SaveSettingForDirectoryOfExportedCSV(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            FileInfo fileInfo = new FileInfo(this.CSVFileName);

            DbManager.SaveSettings(MainNonUIConstantsType.SETTING_DIRECTORY_NAME_FOR_EXPORTED_CSVS, fileInfo.DirectoryName, null, dbConnection, dbTransaction);
        }

        /// <summary>
        /// Turns the selected view's rows into "TableName^ColumnName" keys in view order. For
        /// example, rows (Products, Title) and (ListingTemplateItemSpecifics, Item Specifics), with
        /// specifics Brand and Color and expansion on, give "Products^Title",
        /// "ListingTemplateItemSpecifics^IS:Brand" and "ListingTemplateItemSpecifics^IS:Color".
        /// With expansion off, the second row stays "ListingTemplateItemSpecifics^Item Specifics".
        /// </summary>
        private List<string> BuildListOfColumnNamesToExportForSelectedView()
        {
            List<string> columnNamesToExport = new List<string>();

            DataTable dtViewColumns = DbManager.GetViewColumns(DataObject.ViewTypeEnum.ExportListingTemplates, this.SelectedViewName, true);
            foreach (DataRow drViewColumn in dtViewColumns.Rows)
            {
                string tableName = Convert.ToString(drViewColumn["TableName"]);
                string columnName = Convert.ToString(drViewColumn["ColumnName"]);
                if (_exportItemSpecificsAsIndividualColumns)
                {
                    //Export each item specific as a separate column
                    if (tableName.Equals(DatabaseManager.TableNamesEnum.ListingTemplateItemSpecifics.ToString()))
                    {
                        if (columnName.Equals("Item Specifics"))
                        {
                            // Names come from all selected templates together, so every template
                            // gets the same set of columns. A template without a given specific
                            // gets an empty cell.
                            List<string> itemSpecificsNames = DbManager.GetListOfISNamesForListingTemplateIDs(_listOfListingTemplateIDs);
                            foreach (string itemSpecific in itemSpecificsNames)
                            {
                                columnNamesToExport.Add(tableName + "^IS:" + itemSpecific);
                            }
                            continue;
                        }
                    }
                }

                // Every key holds a '^', so later code that splits on the first '^' always finds
                // one.
                columnNamesToExport.Add(tableName + "^" + columnName);                
            }

            return columnNamesToExport;
        }

        /// <summary>
        /// Fills csvRow with one header per key. A mapper entry wins. Otherwise custom field tables
        /// print the raw column name, and other tables use the cached ExportedColumnName when a
        /// column property exists, or else the raw name. An expanded item specific therefore prints
        /// as "IS:Brand" unless mapped.
        /// </summary>
        private void WriteCSVHeader(string[] csvRow, List<string> columnNamesToExport)
        {
            int i = 0;
            for (i = 0; i < columnNamesToExport.Count; i++)
            {
                string strColumnNameToExport = columnNamesToExport[i];

                //Find if the "^" marker is present in input. This would be the 
                //case when the input contains information about data type as well
                int startPos = strColumnNameToExport.IndexOf("^");
                // Splits at the first '^'. Everything after it, including any further '^', is the
                // column name.
                string tableName = strColumnNameToExport.Substring(0, startPos);
                string columnName = strColumnNameToExport.Substring(startPos + 1);
                string exportAsColumnName = string.Empty;
                bool isUsedExportAsColumnNameFromMap = false;
                if (_mapOfTableNameColumnNameToExportAsColumnName.ContainsKey(strColumnNameToExport))
                {
                    exportAsColumnName = _mapOfTableNameColumnNameToExportAsColumnName[strColumnNameToExport];
                    isUsedExportAsColumnNameFromMap = true;
                }
                else
                {
                    exportAsColumnName = columnName;
                }

                // A prefix test, so any table name starting with "CustomFields" takes this branch
                // and skips the enum parse.
                if (tableName.StartsWith(DatabaseManager.TableNamesEnum.CustomFields.ToString()))
                {
                    //Export all CFs as 1 column
                    csvRow[i] = exportAsColumnName;
                }
                else
                {
                    string resultExportAsColumnName = exportAsColumnName;

                    if (!isUsedExportAsColumnNameFromMap)
                    {
                        // A table name that is not an enum member throws here and ends the export.
                        DatabaseManager.TableNamesEnum tableNameEnum = (DatabaseManager.TableNamesEnum)Enum.Parse(typeof(DatabaseManager.TableNamesEnum), tableName);
                        DataObject.ColumnProperyDO columnProperty = DataObject.ColumnPropertiesCache.Instance.GetColumnProperty(tableNameEnum, columnName);
                        if (columnProperty != null)
                        {
                            resultExportAsColumnName = columnProperty.ExportedColumnName;
                        }
                    }

                    csvRow[i] = resultExportAsColumnName;
                }
            }
        }

        /// <summary>
        /// Copies values from one row into the cells whose key names dataOfTable. A DBNull value
        /// leaves the cell untouched. A column name missing from the row makes the DataRow indexer
        /// throw, which ends the export.
        /// </summary>
        private void ExportDataFromSpecifiedTable(string[] csvRow, DatabaseManager.TableNamesEnum dataOfTable, DataRow dataRow, List<string> columnNamesToExport)
        {
            if (dataRow == null)
            {
                //If row is null, it means there was no data found in the table for the row. Just leave the cell empty.
                return;
            }

            int i = 0;
            for (i = 0; i < columnNamesToExport.Count; i++)
            {
                string strColumnNameToExport = columnNamesToExport[i];

                //Find if the "^" marker is present in input. This would be the 
                //case when the input contains information about data type as well
                int startPos = strColumnNameToExport.IndexOf("^");
                string tableName = strColumnNameToExport.Substring(0, startPos);
                string columnName = strColumnNameToExport.Substring(startPos + 1);

                if (tableName.Equals(dataOfTable.ToString()))
                {
                    DatabaseManager.TableNamesEnum tableNameEnum = (DatabaseManager.TableNamesEnum)Enum.Parse(typeof(DatabaseManager.TableNamesEnum), tableName);

                    // Some view labels don't match a database column. The three profile labels
                    // read ProfileName, and the description template label reads Title. The
                    // renamed column is also used for the property lookup below.
                    if (columnName.Equals("Payment Profile Name") || columnName.Equals("Shipping Profile Name") || columnName.Equals("Return Profile Name"))
                    {
                        columnName = "ProfileName";
                    }
                    if (columnName.Equals("Description Template Title"))
                    {
                        columnName = "Title";
                    }

                    if (dataRow[columnName] == DBNull.Value)
                    {
                        continue;
                    }

                    string strCellValueForColumn = Convert.ToString(dataRow[columnName]);
                    if(string.IsNullOrWhiteSpace(strCellValueForColumn))
                    {
                        strCellValueForColumn = string.Empty;                        
                    }

                    // For that table's ListingDuration, the "Days_" text is removed. For example,
                    // "Days_7" becomes "7".
                    if (tableNameEnum == DatabaseManager.TableNamesEnum.Listing)
                    {
                        if (columnName.Equals("ListingDuration"))
                        {
                            strCellValueForColumn = strCellValueForColumn.Replace("Days_", "");
                        }
                    }

                    //Remove extra line feed and carriage return.
                    strCellValueForColumn = strCellValueForColumn.Replace('\r', ' ');
                    // Carriage returns and line feeds become spaces so one value stays on one
                    // line. For example, "a\r\nb" becomes "a  b".
                    strCellValueForColumn = strCellValueForColumn.Replace('\n', ' ');

                    DataObject.ColumnProperyDO columnProperty = DataObject.ColumnPropertiesCache.Instance.GetColumnProperty(tableNameEnum, columnName);
                    if (columnProperty != null)
                    {
                        // A column flagged as UTC is read again from the raw cell, converted with
                        // ToLocalTime and printed in the current culture's default format.
                        if (columnProperty.IsUTCDateTime)
                        {
                            DateTime utcDateTime = Convert.ToDateTime(dataRow[columnName]);
                            DateTime dtPacific = utcDateTime.ToLocalTime();
                            csvRow[i] = dtPacific.ToString();
                        }
                        else
                        {
                            csvRow[i] = strCellValueForColumn;
                        }
                    }
                    else
                    {
                        csvRow[i] = strCellValueForColumn;
                    }
                }
                else if (tableName.Equals(DatabaseManager.TableNamesEnum.CustomFields.ToString()) && dataRow.Table.Columns.Contains("CFNamesAndValues"))
                {
                    string strCFNamesAndValues = string.Empty;
                    strCFNamesAndValues = dataRow["CFNamesAndValues"] as string;
                    if (!string.IsNullOrWhiteSpace(strCFNamesAndValues))
                    {
                        csvRow[i] = BLManager.ExtractCustomFieldValue(strCFNamesAndValues, columnName);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the category paths built in the export loop into the eBayCategories columns. An
        /// empty path writes an empty string, not null.
        /// </summary>
        private void SetCategoryNames(string[] csvRow, List<string> columnNamesToExport, string primaryCategoryName, string secondryCategoryName)
        {
            int i = 0;
            for (i = 0; i < columnNamesToExport.Count; i++)
            {
                string strColumnNameToExport = columnNamesToExport[i];

                //Find if the "^" marker is present in input. This would be the 
                //case when the input contains information about data type as well
                int startPos = strColumnNameToExport.IndexOf("^");
                string tableName = strColumnNameToExport.Substring(0, startPos);
                string columnName = strColumnNameToExport.Substring(startPos + 1);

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
        /// Writes the store category paths into the StoreCategories columns, overwriting whatever
        /// those cells held.
        /// </summary>
        private void SetStoreCategoryNames(string[] csvRow, List<string> columnNamesToExport, string stroreCategory1Name, string stroreCategory2Name)
        {
            int i = 0;
            for (i = 0; i < columnNamesToExport.Count; i++)
            {
                string strColumnNameToExport = columnNamesToExport[i];

                //Find if the "^" marker is present in input. This would be the 
                //case when the input contains information about data type as well
                int startPos = strColumnNameToExport.IndexOf("^");
                string tableName = strColumnNameToExport.Substring(0, startPos);
                string columnName = strColumnNameToExport.Substring(startPos + 1);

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
        /// Copies the joined folder IDs, names and paths into the matching Folders columns. An
        /// empty join writes an empty string.
        /// </summary>
        private void SetFolderIDsAndPaths(string[] csvRow, List<string> columnNamesToExport, string folderIDs, string folderNames, string folderPaths)
        {
            int i = 0;
            for (i = 0; i < columnNamesToExport.Count; i++)
            {
                string strColumnNameToExport = columnNamesToExport[i];

                //Find if the "^" marker is present in input. This would be the 
                //case when the input contains information about data type as well
                int startPos = strColumnNameToExport.IndexOf("^");
                string tableName = strColumnNameToExport.Substring(0, startPos);
                string columnName = strColumnNameToExport.Substring(startPos + 1);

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
        /// A column such as "Picture Loc3" maps to picture row index 2 and gets its LocalPath. The
        /// text after the prefix must parse as an integer, or the conversion throws and the export
        /// ends.
        /// </summary>
        private void SetPicturePaths(string[] csvRow, DataTable dtPictures, List<string> columnNamesToExport)
        {
            int i = 0;
            for (i = 0; i < columnNamesToExport.Count; i++)
            {
                string strColumnNameToExport = columnNamesToExport[i];

                if (!strColumnNameToExport.StartsWith(DatabaseManager.TableNamesEnum.Pictures.ToString() + "^"))
                {
                    continue;
                }

                int startPos = strColumnNameToExport.IndexOf("^");
                string columnName = strColumnNameToExport.Substring(startPos + 1);

                if (!columnName.StartsWith("Picture Loc"))
                {
                    continue;
                }

                startPos = "Picture Loc".Length;
                if (startPos < 0)
                {
                    continue;
                }

                int picNbr = Convert.ToInt32(columnName.Substring(startPos)) - 1;
                // When there are more picture columns than pictures, the extra cells stay null.
                if (picNbr >= dtPictures.Rows.Count)
                {
                    continue;
                }

                csvRow[i] = Convert.ToString(dtPictures.Rows[picNbr]["LocalPath"]);
            }
        }

        /// <summary>
        /// Same numbering as the local paths, but it copies UploadedPath. For example, "Picture
        /// URL1" takes row 0.
        /// </summary>
        private void SetPictureURLs(string[] csvRow, DataTable dtPictures, List<string> columnNamesToExport)
        {
            int i = 0;
            for (i = 0; i < columnNamesToExport.Count; i++)
            {
                string strColumnNameToExport = columnNamesToExport[i];

                if (!strColumnNameToExport.StartsWith(DatabaseManager.TableNamesEnum.Pictures.ToString() + "^"))
                {
                    continue;
                }

                int startPos = strColumnNameToExport.IndexOf("^");
                string columnName = strColumnNameToExport.Substring(startPos + 1);

                if (!columnName.StartsWith("Picture URL"))
                {
                    continue;
                }

                startPos = "Picture URL".Length;
                if (startPos < 0)
                {
                    continue;
                }

                int picNbr = Convert.ToInt32(columnName.Substring(startPos)) - 1;
                if (picNbr >= dtPictures.Rows.Count)
                {
                    continue;
                }

                csvRow[i] = Convert.ToString(dtPictures.Rows[picNbr]["UploadedPath"]);
            }
        }

        /// <summary>
        /// Same numbering, writing only the file name. Text after the last backslash is used, or
        /// after the last slash when there is no backslash. For example, "C:\pics\a.jpg" gives
        /// "a.jpg". A path with neither separator leaves the cell empty.
        /// </summary>
        private void SetPictureNames(string[] csvRow, DataTable dtPictures, List<string> columnNamesToExport)
        {
            int i = 0;
            for (i = 0; i < columnNamesToExport.Count; i++)
            {
                string strColumnNameToExport = columnNamesToExport[i];

                if (!strColumnNameToExport.StartsWith(DatabaseManager.TableNamesEnum.Pictures.ToString() + "^"))
                {
                    continue;
                }

                int startPos = strColumnNameToExport.IndexOf("^");
                string columnName = strColumnNameToExport.Substring(startPos + 1);

                if (!columnName.StartsWith("Picture Name"))
                {
                    continue;
                }

                startPos = "Picture Name".Length;
                if (startPos < 0)
                {
                    continue;
                }

                int picNbr = Convert.ToInt32(columnName.Substring(startPos)) - 1;
                if (picNbr >= dtPictures.Rows.Count)
                {
                    continue;
                }

                string localFilePath = Convert.ToString(dtPictures.Rows[picNbr]["LocalPath"]);
                int lastPos = localFilePath.LastIndexOf("\\");
                if(lastPos < 0)
                {
                    lastPos = localFilePath.LastIndexOf("/");
                }
                if (lastPos < 0)
                {
                    continue;
                }

                csvRow[i] = localFilePath.Substring(lastPos + 1);
            }
        }

        /// <summary>
        /// Does nothing for a null or empty table. In individual mode, a column "IS:Brand" collects
        /// the value of every row named Brand, joined with ",", and blank values are skipped. For
        /// example, two Brand rows "Acme" and "Best" give "Acme,Best".
        /// </summary>
        private void SetItemSpecifics(string[] csvRow, DataTable dtListingTemplatesItemSpecifics, List<string> columnNamesToExport)
        {
            //Item specifics
            if (dtListingTemplatesItemSpecifics == null || dtListingTemplatesItemSpecifics.Rows.Count == 0)
            {
                //If there are no item specifics no further action is needed
            }
            else
            {
                int i = 0;
                for (i = 0; i < columnNamesToExport.Count; i++)
                {
                    string strColumnNameToExport = columnNamesToExport[i];

                    if (!strColumnNameToExport.StartsWith(DatabaseManager.TableNamesEnum.ListingTemplateItemSpecifics.ToString() + "^"))
                    {
                        continue;
                    }

                    int startPos = strColumnNameToExport.IndexOf("^");
                    string columnName = strColumnNameToExport.Substring(startPos + 1);

                    if (this._exportItemSpecificsAsIndividualColumns)
                    {
                            string itemSpecificName = null;
                            foreach (DataRow drIS in dtListingTemplatesItemSpecifics.Rows)
                            {
                                itemSpecificName = drIS["Name"] as string;
                                if (!columnName.Equals("IS:" + itemSpecificName))
                                {
                                    continue;
                                }

                                string itemSpecificValue = drIS["Value"] as string;
                                if (!string.IsNullOrWhiteSpace(itemSpecificValue))
                                {
                                    if (!string.IsNullOrWhiteSpace(csvRow[i]))
                                    {
                                        csvRow[i] = csvRow[i] + ",";
                                    }
                                
                                csvRow[i] += itemSpecificValue;
                                }
                            }
                    }
                    else
                    {
                        // In combined mode only a key whose column starts with "Item Specifics" is
                        // filled. Other keys of this table are skipped.
                        if (!columnName.StartsWith("Item Specifics"))
                        {
                            continue;
                        }

                        //Item specifics are written as name=value pairs, one per line.
                        StringBuilder sb = new StringBuilder();
                        string strVal = null;
                        foreach (DataRow drIS in dtListingTemplatesItemSpecifics.Rows)
                        {
                            strVal = drIS["Value"] as string;
                            if (!string.IsNullOrWhiteSpace(strVal))
                            {
                                // Only line feeds are removed from a value, so a carriage return
                                // inside it stays.
                                strVal = strVal.Replace("\n", "");
                            }
                            sb.AppendLine(drIS["Name"] as string + "=" + strVal);
                        }

                        // TrimEnd removes every trailing carriage return and line feed. The return
                        // after it means only the first matching column is ever filled.
                        csvRow[i] = sb.ToString().TrimEnd(Environment.NewLine.ToCharArray());

                        //No further action needed this value will show in CSV in ebay app the way it needs as expected
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Each of the five variation columns gets one line per variation row, in table order. For
        /// example, SKUs "A1" and "A2" become "A1" and "A2" on separate lines. The final trim
        /// removes all trailing line breaks, so trailing empty values disappear too: "A1" followed
        /// by an empty SKU gives just "A1".
        /// </summary>
        private void SetVariations(string[] csvRow, DataTable dtListingTemplateVariations, List<string> columnNamesToExport)
        {
            if (dtListingTemplateVariations == null || dtListingTemplateVariations.Rows.Count == 0)
            {
                //If there are no variations no further action is needed
            }
            else
            {
                int i = 0;
                for (i = 0; i < columnNamesToExport.Count; i++)
                {
                    string strColumnNameToExport = columnNamesToExport[i];

                    if (!strColumnNameToExport.StartsWith(DatabaseManager.TableNamesEnum.ListingTemplateVariations.ToString() + "^"))
                    {
                        continue;
                    }

                    int startPos = strColumnNameToExport.IndexOf("^");
                    string columnName = strColumnNameToExport.Substring(startPos + 1);

                    // Any other column of this table is left untouched.
                    if (!columnName.Equals("Variation ID") && !columnName.Equals("Variation SKU") && !columnName.Equals("Variation Price") 
                        && !columnName.Equals("Variation Quantity") && !columnName.Equals("Variation Specifics"))
                    {
                        continue;
                    }

                    StringBuilder sb = new StringBuilder();
                    if (columnName.Equals("Variation ID"))
                    {
                        foreach (DataRow dr in dtListingTemplateVariations.Rows)
                        {
                            sb.AppendLine(Convert.ToString(dr["VariationID"]));
                        }
                    }
                    else if (columnName.Equals("Variation SKU"))
                    {
                        foreach (DataRow dr in dtListingTemplateVariations.Rows)
                        {
                            sb.AppendLine(Convert.ToString(dr["SKU"]));
                        }
                    }
                    else if (columnName.Equals("Variation Price"))
                    {
                        foreach (DataRow dr in dtListingTemplateVariations.Rows)
                        {
                            sb.AppendLine(Convert.ToString(dr["StartPrice"]));
                        }
                    }
                    else if (columnName.Equals("Variation Quantity"))
                    {
                        foreach (DataRow dr in dtListingTemplateVariations.Rows)
                        {
                            sb.AppendLine(Convert.ToString(dr["Quantity"]));
                        }
                    }
                    else if (columnName.Equals("Variation Specifics"))
                    {
                        foreach (DataRow dr in dtListingTemplateVariations.Rows)
                        {
                            // TrimEnd with a character array removes every trailing '|', however
                            // many there are. For example, "x|||" becomes "x".
                            string varSpecificsVal = Convert.ToString(dr["VariationSpecifics"]).TrimEnd("||".ToCharArray());
                            sb.AppendLine(varSpecificsVal);
                        }
                    }

                    csvRow[i] = sb.ToString().TrimEnd(Environment.NewLine.ToCharArray());
                }
            }
        }

        /// <summary>
        /// Fills the variation picture columns with one line per specific value, written as
        /// "value=item1,item2". The items are local paths, uploaded URLs or file names, by column.
        /// Unlike SetVariations, the final line break is kept.
        /// </summary>
        private void SetVariationPictureColumns(string[] csvRow, Dictionary<string, List<DataRow>> mapOfVariationPicturesByPictureSpecificValue, List<string> columnNamesToExport)
        {
            int i = 0;
            for (i = 0; i < columnNamesToExport.Count; i++)
            {
                string strColumnNameToExport = columnNamesToExport[i];

                if (!strColumnNameToExport.StartsWith(DatabaseManager.TableNamesEnum.ListingTemplateVariationPictures.ToString() + "^"))
                {
                    continue;
                }

                int startPos = strColumnNameToExport.IndexOf("^");
                string columnName = strColumnNameToExport.Substring(startPos + 1);

                if (!columnName.Equals("Variation Picture Locs") && !columnName.Equals("Variation Picture URLs") && !columnName.Equals("Variation Picture Name"))
                {
                    continue;
                }

                StringBuilder sb = new StringBuilder();
                foreach (string pictureSpecificValue in mapOfVariationPicturesByPictureSpecificValue.Keys)
                {
                    List<DataRow> variationPicturesOfSpecificValue = mapOfVariationPicturesByPictureSpecificValue[pictureSpecificValue];
                    StringBuilder sbLocs = new StringBuilder();
                    foreach (DataRow dr in variationPicturesOfSpecificValue)
                    {
                        if (sbLocs.Length != 0)
                        {
                            sbLocs.Append(",");
                        }

                        if (columnName.Equals("Variation Picture Locs"))
                        {
                            sbLocs.Append(Convert.ToString(dr["LocalPath"]));
                        }
                        else if (columnName.Equals("Variation Picture URLs"))
                        {
                            sbLocs.Append(Convert.ToString(dr["UploadedPath"]));
                        }
                        else if (columnName.Equals("Variation Picture Name"))
                        {
                            string localFilePath = Convert.ToString(dr["LocalPath"]);
                            int lastPos = localFilePath.LastIndexOf("\\");
                            if (lastPos < 0)
                            {
                                lastPos = localFilePath.LastIndexOf("/");
                            }
                            if (lastPos < 0)
                            {
                                continue;
                            }

                            sbLocs.Append(localFilePath.Substring(lastPos + 1));
                        }
                    }

                    // The value and its joined items are written on a single line, and that line
                    // ends with a line break.
                    sb.AppendLine(pictureSpecificValue + "=" + sbLocs.ToString());
                }

                csvRow[i] = sb.ToString();
            }
        }

        /// <summary>
        /// Clearing first makes a change of mapper between two exports take effect. Rows with no
        /// ExportAsColumnName are ignored. A repeated table and column pair makes Dictionary.Add
        /// throw, which ends the export.
        /// </summary>
        private void BuildMapOfExportAsColumnName()
        {
            _mapOfTableNameColumnNameToExportAsColumnName.Clear();
            if (string.IsNullOrWhiteSpace(this.SelectedNameMapper))
            {
                return;
            }

            DataTable dtViewColumns = DbManager.GetViewColumns(DataObject.ViewTypeEnum.ExportListingTemplatesNameMapper, this.SelectedNameMapper, true);
            foreach (DataRow drViewColumn in dtViewColumns.Rows)
            {
                if(drViewColumn["ExportAsColumnName"] == DBNull.Value)
                {
                    continue;
                }

                string tableName = Convert.ToString(drViewColumn["TableName"]);
                string columnName = Convert.ToString(drViewColumn["ColumnName"]);
                string exportAsColumnName = Convert.ToString(drViewColumn["ExportAsColumnName"]);

                _mapOfTableNameColumnNameToExportAsColumnName.Add(tableName + "^" + columnName, exportAsColumnName);
            }
        }

        /// <summary>
        /// Groups variation picture rows by VariationSpecificValue, keeping their table order
        /// inside each group. A DBNull value converts to "" and forms its own group. A null or
        /// empty table gives an empty map, which makes the caller skip the variation picture
        /// columns.
        /// </summary>
        private Dictionary<string, List<DataRow>> BuildMapOfVariationPicturesByPictureSpecificValue(DataTable dtVariationPictures)
        {
            Dictionary<string, List<DataRow>> mapOfVariationPicturesByPictureSpecificValue = new Dictionary<string, List<DataRow>>();

            if(dtVariationPictures == null || dtVariationPictures.Rows.Count == 0)
            {
                return mapOfVariationPicturesByPictureSpecificValue;
            }

            foreach(DataRow dr in dtVariationPictures.Rows)
            {
                string pictureSpecificValue = Convert.ToString(dr["VariationSpecificValue"]);
                if(mapOfVariationPicturesByPictureSpecificValue.ContainsKey(pictureSpecificValue))
                {
                    mapOfVariationPicturesByPictureSpecificValue[pictureSpecificValue].Add(dr);
                }
                else
                {
                    List<DataRow> drListOfVariationPicturesForPictureSpecificValue = new List<DataRow>();
                    drListOfVariationPicturesForPictureSpecificValue.Add(dr);
                    mapOfVariationPicturesByPictureSpecificValue.Add(pictureSpecificValue, drListOfVariationPicturesForPictureSpecificValue);
                }
            }

            return mapOfVariationPicturesByPictureSpecificValue;
        }

        /// <summary>
        /// Appends one ListingTemplate element holding a Column element per position. The Name
        /// attribute comes from the first array and the CDATA text from the second. Both arrays are
        /// expected to have the same length. Two columns with the same header both appear.
        /// </summary>
        private void BuildXML(string[] columnNamesToExport, string[] csvRow, XmlElement rootElement)
        {
            XmlElement eleListingTemplate = rootElement.OwnerDocument.CreateElement("ListingTemplate");

            rootElement.AppendChild(eleListingTemplate);

            for (int i = 0; i < columnNamesToExport.Length; i++)
            {
                string columnName = columnNamesToExport[i];
                string columnValue = csvRow[i];

                XmlElement eleColumn = eleListingTemplate.OwnerDocument.CreateElement("Column");

                XmlAttribute xAttrName = eleColumn.OwnerDocument.CreateAttribute("Name");
                xAttrName.Value = columnName;

                eleColumn.Attributes.Append(xAttrName);

                // CDATA keeps values with markup characters or line breaks as literal text inside
                // the element.
                eleColumn.AppendChild(rootElement.OwnerDocument.CreateCDataSection(columnValue));

                eleListingTemplate.AppendChild(eleColumn);
            }
        }

        #endregion
    }
}
