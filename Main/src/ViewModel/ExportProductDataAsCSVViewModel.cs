/*
 * Exports a chosen set of products to a CSV file. The file's columns come from a saved export
 * view, and a saved name mapper can optionally rename the headers. Every column is identified by a
 * "Table:Column" key, and the one ordered key list drives both the header and every data row, so
 * cell i of the string array always belongs to key i. For each product ID, the export loads the
 * product row, its description, pictures, folders, consignor, consignor policy and ad template
 * over a single connection. A chain of fill methods then writes only the cells whose key names
 * their source. BuildMapOfExportAsColumnName must run before WriteCSVHeader because the header
 * reads the map it fills, and the finished file is opened only when every row was written.
 */
using Common;
using Main.DatabaseManager;
using Main.DataObject;
using Main.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Main.ViewModel
{
    public class ExportProductDataAsCSVViewModel : BaseViewModel
    {
        private RelayCommand _manageExportViewsCommand;
        /// <summary>
        /// Each command property here creates its RelayCommand on the first read and returns that
        /// same instance afterwards, so bindings always see one command object per property.
        /// </summary>
        public RelayCommand ManageExportViewsCommand
        {
            get
            {
                if (_manageExportViewsCommand == null)
                {
                    // Opens the editor for export views; the view list in this dialog is not
                    // reloaded afterwards, RefreshListOfViewsCommand does that.
                    _manageExportViewsCommand = new RelayCommand((p) => ManageExportViews(), false);
                }
                return _manageExportViewsCommand;
            }
        }

        private RelayCommand _manageExportNamesMapperCommand;
        public RelayCommand ManageExportNamesMapperCommand
        {
            get
            {
                if (_manageExportNamesMapperCommand == null)
                {
                    _manageExportNamesMapperCommand = new RelayCommand((p) => ManageExportNamesMapper(), false);
                }
                return _manageExportNamesMapperCommand;
            }
        }

        private RelayCommand _refreshListOfViewsCommand;
        public RelayCommand RefreshListOfViewsCommand
        {
            get
            {
                if (_refreshListOfViewsCommand == null)
                {
                    // Re-queries the saved export views; replacing AvailableViewNames clears the
                    // selection, and BuildListOfAvailableViewNames then selects the first name
                    // again if there is one.
                    _refreshListOfViewsCommand = new RelayCommand((p) => BuildListOfAvailableViewNames(), false);
                }
                return _refreshListOfViewsCommand;
            }
        }

        private RelayCommand _refreshListOfNameMappersCommand;
        public RelayCommand RefreshListOfNameMappersCommand
        {
            get
            {
                if (_refreshListOfNameMappersCommand == null)
                {
                    // Re-queries the saved name mappers and puts the empty "no mapper" entry back
                    // at the top.
                    _refreshListOfNameMappersCommand = new RelayCommand((p) => BuildListOfAvailableNameMappers(), false);
                }
                return _refreshListOfNameMappersCommand;
            }
        }

        private RelayCommand _exportCommand;
        public RelayCommand ExportCommand
        {
            get
            {
                if (_exportCommand == null)
                {
                    _exportCommand = new RelayCommand((p) => ExportSelectedProducts(), false);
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
                if (_availableViewNames != value)
                {
                    // The inequality test compares references, so assigning a freshly built
                    // collection always passes it and raises the change notification.
                    SetNotifyingProperty<MyObservableCollection<string>>(() => AvailableViewNames, ref _availableViewNames, value);
                    // Clears the selection so a name from the previous list is not kept; if the
                    // new list is empty it stays null and ExportSelectedProducts refuses to run.
                    SelectedViewName = null;
                }
            }
        }

        private string _selectedViewName;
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
                    // Read by ExportSelectedProducts as the guard against a missing view and by
                    // BuildListOfColumnNamesToExportForSelectedView to pick which saved columns to
                    // load.
                    SetNotifyingProperty<string>(() => SelectedViewName, ref _selectedViewName, value);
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
                    SetNotifyingProperty<MyObservableCollection<string>>(() => AvailableNameMappers, ref _availableNameMappers, value);
                }
            }
        }

        private string _selectedNameMapper;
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
                    // An empty or whitespace value, including the blank first entry of
                    // AvailableNameMappers or the initial null, means no renaming is applied to
                    // the headers.
                    SetNotifyingProperty<string>(() => SelectedNameMapper, ref _selectedNameMapper, value);
                }
            }
        }

        private int _nbrOfSelectedProducts;
        public int NbrOfSelectedProducts
        {
            get
            {
                return _nbrOfSelectedProducts;
            }
            set
            {
                // Set once in the constructor from the count of IDs passed in; rows actually
                // written can be fewer because IDs with no product row are skipped.
                SetNotifyingProperty<int>(() => NbrOfSelectedProducts, ref _nbrOfSelectedProducts, value);
            }
        }

        private string _csvFileName;
        /// <summary>
        /// Product IDs in the order their rows are written; a repeated ID produces a repeated row.
        /// </summary>
        private List<Int64> _listOfProductIDs;

        /// <summary>
        /// Maps "Table:Column" keys to the header text chosen in the selected name mapper; rebuilt
        /// at the start of every export and read only by WriteCSVHeader.
        /// </summary>
        private Dictionary<string, string> _mapOfTableNameColumnNameToExportAsColumnName = new Dictionary<string, string>();

        /// <summary>
        /// listOfProductIDs must not be null because its Count is read here; both dropdown lists
        /// are filled immediately so the dialog opens with choices loaded.
        /// </summary>
        public ExportProductDataAsCSVViewModel(BaseViewModel owner, string csvFileName, List<Int64> listOfProductIDs) : base(owner)
        {
            Header = "Export data of selected products";
            _csvFileName = csvFileName;
            _listOfProductIDs = listOfProductIDs;
            NbrOfSelectedProducts = listOfProductIDs.Count;

            BuildListOfAvailableViewNames();
            BuildListOfAvailableNameMappers();
        }

        private void BuildListOfAvailableViewNames()
        {
            // After the setter clears SelectedViewName, the first view becomes the default
            // selection; with no saved views the selection stays null.
            AvailableViewNames = MyObservableCollection<string>.CreateObservableCollection(DbManager.GetListOfViewNamesForType(ViewTypeEnum.ExportProducts));
            if (AvailableViewNames.Count > 0)
            {
                SelectedViewName = AvailableViewNames[0];
            }
        }

        private void BuildListOfAvailableNameMappers()
        {
            AvailableNameMappers = MyObservableCollection<string>.CreateObservableCollection(DbManager.GetListOfViewNamesForType(ViewTypeEnum.ExportProductsNameMapper));
            // Index 0 is the blank choice meaning "no mapper", which BuildMapOfExportAsColumnName
            // treats as an empty map.
            AvailableNameMappers.Insert(0, "");
        }

        private void ManageExportViews()
        {
            // The child editor is told to work on export-products views before it is shown.
            CSVExportedColumnsSelectorViewModel vm = new CSVExportedColumnsSelectorViewModel(this);
            vm.SelectedViewType = ViewTypeEnum.ExportProducts.ToString();
            AddViewModel(vm);
        }

        private void ManageExportNamesMapper()
        {
            // Same pattern as ManageExportViews, but the editor works on name-mapper views.
            CSVExportColumnNamesMapperViewModel vm = new CSVExportColumnNamesMapperViewModel(this);
            vm.SelectedViewType = ViewTypeEnum.ExportProductsNameMapper.ToString();
            AddViewModel(vm);
        }

        private void ExportSelectedProducts()
        {
            // Without a view there is no column list, so the export stops here with an error
            // message and no file is created.
            if (SelectedViewName == null)
            {
                Message = new ErrorMessageType("Please select a view to use for export");
                return;
            }

            // Must precede WriteCSVHeader, which looks up renamed headers in this map; the map is
            // cleared first so a mapper from an earlier export does not carry over.
            BuildMapOfExportAsColumnName();

            // Declared outside the try block so the finally block can close whatever was opened,
            // even after a failure.
            StreamWriter swCSV = null;
            // One connection serves every lookup for every product; transEx is never assigned, so
            // all queries receive a null transaction.
            using (DbConnection connEx = DbManager.GetConnection(true))
            {
                DbTransaction transEx = null;
                // Becomes true only after the last product row is written; any exception leaves it
                // false, so the success message and file opening are skipped.
                bool exported = false;

                try
                {
                    // File.CreateText replaces any existing file at this path.
                    swCSV = File.CreateText(_csvFileName);

                    // This ordered key list fixes the column order for the header and all rows;
                    // csvRow is always sized to its count.
                    List<string> columnNamesToExport = BuildListOfColumnNamesToExportForSelectedView();

                    string[] csvRow = new string[columnNamesToExport.Count];
                    // For keys ["Products:SKU", "Folders:Folder IDs"] with no mapper, the header
                    // is the cache's exported name for SKU (or "SKU" if the cache has none)
                    // followed by "Folder IDs".
                    WriteCSVHeader(csvRow, columnNamesToExport);
                    string csvRowStr = UtilsType.StringArrayToCSV(csvRow);
                    swCSV.WriteLine(csvRowStr);

                    foreach (Int64 productID in _listOfProductIDs)
                    {
                        DataTable dtProducts = DbManager.GetProductByID(productID, connEx, transEx);
                        // A product ID that returns no row writes nothing and moves to the next
                        // ID.
                        if (dtProducts == null || dtProducts.Rows.Count == 0)
                        {
                            continue;
                        }

                        // A fresh array per product, so any cell a fill method leaves untouched
                        // stays null rather than holding the previous product's value.
                        csvRow = new string[columnNamesToExport.Count];
                        DataTable dtProdDesc = DbManager.GetProductDescription(productID, connEx, transEx);
                        // Stays null when the product has no description row;
                        // ExportDataFromSpecifiedTable then returns at once and the description
                        // cells stay empty.
                        DataRow rowProdDesc = null;
                        if (dtProdDesc.Rows.Count > 0)
                        {
                            rowProdDesc = dtProdDesc.Rows[0];
                        }
                        DataTable dtPictures = DbManager.GetAllPicturesForProduct(productID, connEx, transEx);

                        string folderIDs = string.Empty;
                        string folderNames = string.Empty;

                        // Collects every product-type folder that contains this product; ContentID
                        // is compared as text, so the numeric ID is converted to NVARCHAR in the
                        // query.
                        string sqlFolders = "SELECT * FROM " + TableNamesEnum.FolderContents + " fc" +
                            " INNER JOIN " + TableNamesEnum.Folders + " f ON f.FolderID = fc.FolderID" +
                            " WHERE fc.ContentID = CONVERT(NVARCHAR(50), " + productID + ")" +
                            " AND fc.ContentType = '" + ContentTypeEnum.PR.ToString() + "'" +
                            " AND f.FolderType = '" + FolderTypeEnum.Products.ToString() + "'";
                        DataTable dtFolderContents = DbManager.ExecuteSelectSQL(sqlFolders, null, connEx, transEx);
                        if (dtFolderContents != null && dtFolderContents.Rows.Count > 0)
                        {
                            foreach (DataRow row in dtFolderContents.Rows)
                            {
                                Int64 folderID = Convert.ToInt64(row["FolderID"]);
                                // Each folder ID is turned into its full path joined with "/", for
                                // example a folder nested under another gives "Parent/Child".
                                string folderName = DbManager.GetFolderPath(folderID, true, "/", connEx, transEx);
                                if (string.IsNullOrWhiteSpace(folderNames))
                                {
                                    folderNames = folderName;
                                }
                                else
                                {
                                    // Names are joined with a bare comma while IDs below use comma
                                    // plus space; folders 7 and 12 with paths "A/B" and "C" give
                                    // "A/B,C" and "7, 12".
                                    folderNames = folderNames + "," + folderName;
                                }

                                if (string.IsNullOrWhiteSpace(folderIDs))
                                {
                                    folderIDs = folderID.ToString();
                                }
                                else
                                {
                                    folderIDs = folderIDs + ", " + folderID;
                                }
                            }
                        }

                        DataRow rowConsignor = null;
                        // Each related record is fetched only when its foreign key column is not
                        // DBNull; a key that finds no row also leaves the related row null, and
                        // its cells stay empty.
                        if (dtProducts.Rows[0]["ConsignorID"] != DBNull.Value)
                        {
                            long consignorID = Convert.ToInt64(dtProducts.Rows[0]["ConsignorID"]);
                            DataTable dtConsignor = DbManager.GetConsignorByID(consignorID, connEx, transEx);
                            if (dtConsignor != null && dtConsignor.Rows.Count > 0)
                            {
                                rowConsignor = dtConsignor.Rows[0];
                            }
                        }

                        DataRow rowConsignorPolicy = null;
                        if (dtProducts.Rows[0]["ConsignorPolicyID"] != DBNull.Value)
                        {
                            long consignorPolicyID = Convert.ToInt64(dtProducts.Rows[0]["ConsignorPolicyID"]);
                            DataTable dtConsignorPolicy = DbManager.GetConsignorPolicyByID(consignorPolicyID, connEx, transEx);
                            if (dtConsignorPolicy != null && dtConsignorPolicy.Rows.Count > 0)
                            {
                                rowConsignorPolicy = dtConsignorPolicy.Rows[0];
                            }
                        }

                        DataRow rowAdTemplate = null;
                        if (dtProducts.Rows[0]["AdTemplateID"] != DBNull.Value)
                        {
                            long adTemplateID = Convert.ToInt64(dtProducts.Rows[0]["AdTemplateID"]);
                            DataTable dtAdTemplate = DbManager.GetAdTemplateByID(adTemplateID, connEx, transEx);
                            if (dtAdTemplate != null && dtAdTemplate.Rows.Count > 0)
                            {
                                rowAdTemplate = dtAdTemplate.Rows[0];
                            }
                        }

                        // Each fill call writes only cells whose key names its table, but any row
                        // whose table has a CFNamesAndValues column also fills the CustomFields
                        // cells, so a later call with a non-empty value there overwrites what an
                        // earlier call wrote.
                        ExportDataFromSpecifiedTable(csvRow, TableNamesEnum.Products, dtProducts.Rows[0], columnNamesToExport);
                        ExportDataFromSpecifiedTable(csvRow, TableNamesEnum.ProductsDescription, rowProdDesc, columnNamesToExport);
                        // Folder cells are filled from the two joined strings built above; with no
                        // folders both cells become empty strings.
                        SetFolderIDsAndPaths(csvRow, columnNamesToExport, folderIDs, folderNames);

                        if (rowConsignor != null)
                        {
                            ExportDataFromSpecifiedTable(csvRow, TableNamesEnum.Consignors, rowConsignor, columnNamesToExport);
                        }

                        if (rowConsignorPolicy != null)
                        {
                            ExportDataFromSpecifiedTable(csvRow, TableNamesEnum.ConsignorPolicies, rowConsignorPolicy, columnNamesToExport);
                        }

                        if (rowAdTemplate != null)
                        {
                            ExportDataFromSpecifiedTable(csvRow, TableNamesEnum.AdTemplates, rowAdTemplate, columnNamesToExport);
                        }

                        // Picture cells are numbered by the row order of dtPictures as returned:
                        // "Picture Loc1", "Picture URL1" and "Picture Name1" all come from its
                        // first row.
                        SetPictureLocalPaths(csvRow, dtPictures, columnNamesToExport);
                        SetPictureUploadedPaths(csvRow, dtPictures, columnNamesToExport);
                        SetPictureNames(csvRow, dtPictures, columnNamesToExport);

                        csvRowStr = UtilsType.StringArrayToCSV(csvRow);
                        swCSV.WriteLine(csvRowStr);
                    }
                    // Reached only when the loop finishes without an exception.
                    exported = true;
                }
                catch (Exception ex)
                {
                    // Any failure, including one thrown by a fill method, ends the export; the
                    // rows written so far remain in the file, which the finally block closes.
                    Message = new ErrorMessageType(ex.Message);
                }
                finally
                {
                    // This runs even when the try block throws. Whatever was written so far is
                    // closed; the info message is set and the file is opened only when the
                    // export completed.
                    if (swCSV != null)
                    {
                        // Closing flushes the buffered text, so the file is complete on disk
                        // before Process.Start opens it below.
                        swCSV.Close();
                    }
                    if (exported)
                    {
                        Message = new InfoMessageType(string.Format("CSV file created as {0}", _csvFileName));
                        try
                        {
                            // Hands the CSV path to Process.Start; if that throws, the error text
                            // replaces the success message.
                            Process.Start(_csvFileName);
                        }
                        catch (Exception ex)
                        {
                            Message = new ErrorMessageType(ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads the saved columns of the selected export view and turns each row into a
        /// "TableName:ColumnName" key, keeping the order the database returns.
        /// </summary>
        private List<string> BuildListOfColumnNamesToExportForSelectedView()
        {
            List<string> list = new List<string>();

            DataTable dtColumns = DbManager.GetViewColumns(ViewTypeEnum.ExportProducts, SelectedViewName, true);
            foreach (DataRow row in dtColumns.Rows)
            {
                string tableName = Convert.ToString(row["TableName"]);
                string columnName = Convert.ToString(row["ColumnName"]);
                list.Add(tableName + ":" + columnName);
            }

            return list;
        }

        /// <summary>
        /// Builds a fixed key list plus one key per product custom field, taking its custom-field
        /// lookup through the given connection and transaction.
        /// </summary>
        private List<string> BuildListOfColumnNamesToExport(DbConnection dbConnection, DbTransaction dbTransaction)
        {
            List<string> list = new List<string>();

            list.Add(TableNamesEnum.Products + ":Title");
            list.Add(TableNamesEnum.Products + ":SubTitle");
            list.Add(TableNamesEnum.AdTemplates + ":Title");
            list.Add(TableNamesEnum.AdTemplates + ":HTMLContent");
            list.Add(TableNamesEnum.ProductsDescription + ":Description");
            list.Add(TableNamesEnum.Products + ":ConditionDescription");
            list.Add(TableNamesEnum.Products + ":LotSize");
            list.Add(TableNamesEnum.Products + ":SKU");
            list.Add(TableNamesEnum.Products + ":UPC");
            list.Add(TableNamesEnum.Products + ":ISBN");
            list.Add(TableNamesEnum.Products + ":ISBN_13");
            list.Add(TableNamesEnum.Products + ":EAN");
            list.Add(TableNamesEnum.Products + ":Brand");
            list.Add(TableNamesEnum.Products + ":MPN");
            list.Add(TableNamesEnum.Products + ":MeasurementSystem");
            list.Add(TableNamesEnum.Products + ":PackageLength");
            list.Add(TableNamesEnum.Products + ":PackageWidth");
            list.Add(TableNamesEnum.Products + ":PackageHeight");
            list.Add(TableNamesEnum.Products + ":WeightMajor");
            list.Add(TableNamesEnum.Products + ":WeightMinor");
            list.Add(TableNamesEnum.Products + ":MetricPackageLength");
            list.Add(TableNamesEnum.Products + ":MetricPackageWidth");
            list.Add(TableNamesEnum.Products + ":MetricPackageHeight");
            list.Add(TableNamesEnum.Products + ":MetricWeightMajor");
            list.Add(TableNamesEnum.Products + ":MetricWeightMinor");
            list.Add(TableNamesEnum.Products + ":IsObsolete");
            list.Add(TableNamesEnum.Products + ":TrackInventory");
            list.Add(TableNamesEnum.Products + ":OpeningQty");
            list.Add(TableNamesEnum.Products + ":AverageUnitCost");
            list.Add(TableNamesEnum.Products + ":ConsignorID");
            list.Add(TableNamesEnum.Consignors + ":ConsignorName");
            list.Add(TableNamesEnum.Products + ":ConsignorPolicyID");
            list.Add(TableNamesEnum.ConsignorPolicies + ":PolicyName");
            list.Add(TableNamesEnum.Folders + ":Folder IDs");
            list.Add(TableNamesEnum.Folders + ":Folder Names");
            list.Add(TableNamesEnum.Products + ":AdTemplateID");
            list.Add(TableNamesEnum.AdTemplates + ":Title");
            list.Add(TableNamesEnum.Products + ":StorageLocationBin");
            list.Add(TableNamesEnum.Pictures + ":Picture Loc1");
            list.Add(TableNamesEnum.Pictures + ":Picture Loc2");
            list.Add(TableNamesEnum.Pictures + ":Picture Loc3");
            list.Add(TableNamesEnum.Pictures + ":Picture Loc4");
            list.Add(TableNamesEnum.Pictures + ":Picture Loc5");
            list.Add(TableNamesEnum.Pictures + ":Picture Loc6");
            list.Add(TableNamesEnum.Pictures + ":Picture Loc7");
            list.Add(TableNamesEnum.Pictures + ":Picture Loc8");
            list.Add(TableNamesEnum.Pictures + ":Picture Loc9");
            list.Add(TableNamesEnum.Pictures + ":Picture Loc10");
            list.Add(TableNamesEnum.Pictures + ":Picture Loc11");
            list.Add(TableNamesEnum.Pictures + ":Picture Loc12");
            list.Add(TableNamesEnum.Pictures + ":Picture URL1");
            list.Add(TableNamesEnum.Pictures + ":Picture URL2");
            list.Add(TableNamesEnum.Pictures + ":Picture URL3");
            list.Add(TableNamesEnum.Pictures + ":Picture URL4");
            list.Add(TableNamesEnum.Pictures + ":Picture URL5");
            list.Add(TableNamesEnum.Pictures + ":Picture URL6");
            list.Add(TableNamesEnum.Pictures + ":Picture URL7");
            list.Add(TableNamesEnum.Pictures + ":Picture URL8");
            list.Add(TableNamesEnum.Pictures + ":Picture URL9");
            list.Add(TableNamesEnum.Pictures + ":Picture URL10");
            list.Add(TableNamesEnum.Pictures + ":Picture URL11");
            list.Add(TableNamesEnum.Pictures + ":Picture URL12");
            list.Add(TableNamesEnum.Pictures + ":Picture Name1");
            list.Add(TableNamesEnum.Pictures + ":Picture Name2");
            list.Add(TableNamesEnum.Pictures + ":Picture Name3");
            list.Add(TableNamesEnum.Pictures + ":Picture Name4");
            list.Add(TableNamesEnum.Pictures + ":Picture Name5");
            list.Add(TableNamesEnum.Pictures + ":Picture Name6");
            list.Add(TableNamesEnum.Pictures + ":Picture Name7");
            list.Add(TableNamesEnum.Pictures + ":Picture Name8");
            list.Add(TableNamesEnum.Pictures + ":Picture Name9");
            list.Add(TableNamesEnum.Pictures + ":Picture Name10");
            list.Add(TableNamesEnum.Pictures + ":Picture Name11");
            list.Add(TableNamesEnum.Pictures + ":Picture Name12");

            DataTable dtCustomFields = DbManager.GetAllCustomFieldsOfType(CustomFieldTypeEnum.Products, dbConnection, dbTransaction);
            if (dtCustomFields != null && dtCustomFields.Rows.Count > 0)
            {
                foreach (DataRow row in dtCustomFields.Rows)
                {
                    // Custom-field keys have three parts, e.g. "CustomFields:Products:Color"; the
                    // code that splits at the first colon sees table "CustomFields" and column
                    // "Products:Color".
                    list.Add(TableNamesEnum.CustomFields + ":" + CustomFieldTypeEnum.Products + ":" + row["CFName"]);
                }
            }

            return list;
        }

        /// <summary>
        /// Writes one header cell per key: a mapped name is used as-is, a custom-field key uses the
        /// text after its first colon, and any other key uses the column cache's exported name when
        /// one exists, else the bare column name.
        /// </summary>
        private void WriteCSVHeader(string[] csvRow, List<string> columnNamesToExport)
        {
            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string column = columnNamesToExport[i];
                // Splits at the first colon only, so any later colons stay in the column part.
                int nPos = column.IndexOf(":");

                string columnNameWithoutTableName = column.Substring(nPos + 1);

                string csvColumnName = string.Empty;
                bool fromColMetaData = true;
                if (_mapOfTableNameColumnNameToExportAsColumnName.ContainsKey(column))
                {
                    // A mapper entry bypasses the column cache entirely, even for non-custom-field
                    // keys.
                    csvColumnName = _mapOfTableNameColumnNameToExportAsColumnName[column];
                    fromColMetaData = false;
                }
                else
                {
                    csvColumnName = columnNameWithoutTableName;
                }

                // The match is on the prefix without a colon, so any key whose table name starts
                // with "CustomFields" takes this branch.
                if (column.StartsWith(TableNamesEnum.CustomFields.ToString()))
                {
                    csvRow[i] = csvColumnName;
                }
                else
                {
                    if (fromColMetaData)
                    {
                        string tableName = column.Substring(0, nPos);
                        // Enum.Parse throws when the table part is not a TableNamesEnum member;
                        // the catch in ExportSelectedProducts then reports it and no rows are
                        // written.
                        TableNamesEnum tableNameEnum = (TableNamesEnum)Enum.Parse(typeof(TableNamesEnum), tableName);

                        ColumnProperyDO columnInfo = ColumnPropertiesCache.Instance.GetColumnProperty(tableNameEnum, csvColumnName);
                        string csvColumnName2 = csvColumnName;
                        if (columnInfo != null)
                        {
                            // The cache is queried with the bare column name, e.g. "SKU" for
                            // "Products:SKU", and its ExportedColumnName becomes the header.
                            csvColumnName2 = columnInfo.ExportedColumnName;
                        }
                        csvRow[i] = csvColumnName2;
                    }
                    else
                    {
                        csvRow[i] = csvColumnName;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the cells of csvRow whose key names dataOfTable, plus custom-field cells when the
        /// row carries CFNamesAndValues; a null row leaves csvRow untouched.
        /// </summary>
        private void ExportDataFromSpecifiedTable(string[] csvRow, TableNamesEnum dataOfTable, DataRow dataRow, List<string> columnNamesToExport)
        {
            if (dataRow == null)
            {
                return;
            }

            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string column = columnNamesToExport[i];
                int nPos = column.IndexOf(":");
                string tableName = column.Substring(0, nPos);
                string columnName = column.Substring(nPos + 1);

                if (tableName.Equals(dataOfTable.ToString()))
                {
                    TableNamesEnum tableNameEnum = (TableNamesEnum)Enum.Parse(typeof(TableNamesEnum), tableName);

                    // known exception
                    if (columnName.Equals("Payment Profile Name") ||
                        columnName.Equals("Shipping Profile Name") ||
                        columnName.Equals("Return Profile Name"))
                    {
                        // The display names of the three profile columns all read the single
                        // ProfileName column of the row, and the cache lookup below also uses
                        // ProfileName.
                        columnName = "ProfileName";
                    }
                    else if (columnName.Equals("Description Template Title") || columnName.Equals("DescriptionTemplateTitle"))
                    {
                        // Both spellings of the description-template title read the row's Title
                        // column.
                        columnName = "Title";
                    }

                    // The DataRow indexer throws ArgumentException when the row has no such
                    // column, which ends the whole export through the caller's catch; a DBNull
                    // value just leaves the cell empty.
                    if (dataRow[columnName] == DBNull.Value)
                    {
                        continue;
                    }

                    string strData = Convert.ToString(dataRow[columnName]);

                    ColumnProperyDO columnInfo = ColumnPropertiesCache.Instance.GetColumnProperty(tableNameEnum, columnName);
                    if (columnInfo != null)
                    {
                        if (columnInfo.IsUTCDateTime)
                        {
                            // Columns the cache marks as UTC are converted to local time and
                            // written with the current culture's default date format; other values
                            // use Convert.ToString as-is.
                            DateTime utcTime = Convert.ToDateTime(dataRow[columnName]);
                            DateTime localTime = utcTime.ToLocalTime();
                            csvRow[i] = localTime.ToString();
                        }
                        else
                        {
                            csvRow[i] = strData;
                        }
                    }
                    else
                    {
                        csvRow[i] = strData;
                    }
                }
                else if (tableName.Equals(TableNamesEnum.CustomFields.ToString()) && dataRow.Table.Columns.Contains("CFNamesAndValues"))
                {
                    string strCFNamesAndValues = string.Empty;
                    strCFNamesAndValues = dataRow["CFNamesAndValues"] as string;
                    if (!string.IsNullOrWhiteSpace(strCFNamesAndValues))
                    {
                        // The value is extracted by the column part of the key, e.g.
                        // "Products:Color" for key "CustomFields:Products:Color"; an empty or null
                        // CFNamesAndValues leaves the cell unset.
                        csvRow[i] = BLManager.ExtractCustomFieldValue(strCFNamesAndValues, columnName);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the prepared folder ID and folder path strings into the two Folders cells; any
        /// other Folders column name is left unset.
        /// </summary>
        private void SetFolderIDsAndPaths(string[] csvRow, List<string> columnNamesToExport, string folderIDs, string folderNames)
        {
            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string column = columnNamesToExport[i];
                int nPos = column.IndexOf(":");
                string tableName = column.Substring(0, nPos);
                string columnName = column.Substring(nPos + 1);

                if (tableName.Equals(TableNamesEnum.Folders.ToString()))
                {
                    if (columnName.Equals("Folder IDs"))
                    {
                        csvRow[i] = folderIDs;
                    }
                    else if (columnName.Equals("Folder Names"))
                    {
                        csvRow[i] = folderNames;
                    }
                }
            }
        }

        /// <summary>
        /// Fills "Picture LocN" cells with the LocalPath of picture row N; the number is 1-based,
        /// so "Picture Loc3" reads row index 2.
        /// </summary>
        private void SetPictureLocalPaths(string[] csvRow, DataTable dtPictures, List<string> columnNamesToExport)
        {
            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string column = columnNamesToExport[i];
                if (column.StartsWith(TableNamesEnum.Pictures.ToString() + ":"))
                {
                    int nPos = column.IndexOf(":");
                    string columnName = column.Substring(nPos + 1);

                    if (columnName.StartsWith("Picture Loc"))
                    {
                        nPos = "Picture Loc".Length;
                        // Convert.ToInt32 throws FormatException when the text after "Picture Loc"
                        // is not a number, which ends the export through the caller's catch.
                        int locIndex = Convert.ToInt32(columnName.Substring(nPos)) - 1;
                        // A product with fewer pictures than N leaves that cell empty; with 2
                        // pictures, "Picture Loc3" gives index 2, which equals the count and is
                        // skipped.
                        if (locIndex >= dtPictures.Rows.Count)
                        {
                            continue;
                        }

                        csvRow[i] = Convert.ToString(dtPictures.Rows[locIndex]["LocalPath"]);
                    }
                }
            }
        }

        /// <summary>
        /// Same numbering and bounds rule as SetPictureLocalPaths, but it reads the UploadedPath
        /// column for "Picture URLN" keys.
        /// </summary>
        private void SetPictureUploadedPaths(string[] csvRow, DataTable dtPictures, List<string> columnNamesToExport)
        {
            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string column = columnNamesToExport[i];
                if (column.StartsWith(TableNamesEnum.Pictures.ToString() + ":"))
                {
                    int nPos = column.IndexOf(":");
                    string columnName = column.Substring(nPos + 1);

                    if (columnName.StartsWith("Picture URL"))
                    {
                        nPos = "Picture URL".Length;
                        int locIndex = Convert.ToInt32(columnName.Substring(nPos)) - 1;
                        if (locIndex >= dtPictures.Rows.Count)
                        {
                            continue;
                        }

                        csvRow[i] = Convert.ToString(dtPictures.Rows[locIndex]["UploadedPath"]);
                    }
                }
            }
        }

        /// <summary>
        /// Fills "Picture NameN" cells with the file name taken from picture row N's LocalPath
        /// rather than from a separate name column.
        /// </summary>
        private void SetPictureNames(string[] csvRow, DataTable dtPictures, List<string> columnNamesToExport)
        {
            for (int i = 0; i < columnNamesToExport.Count; i++)
            {
                string column = columnNamesToExport[i];
                if (column.StartsWith(TableNamesEnum.Pictures.ToString() + ":"))
                {
                    int nPos = column.IndexOf(":");
                    string columnName = column.Substring(nPos + 1);

                    if (columnName.StartsWith("Picture Name"))
                    {
                        nPos = "Picture Name".Length;
                        int locIndex = Convert.ToInt32(columnName.Substring(nPos)) - 1;
                        if (locIndex >= dtPictures.Rows.Count)
                        {
                            continue;
                        }

                        string filePath = Convert.ToString(dtPictures.Rows[locIndex]["LocalPath"]);
                        // The last backslash is tried first, then the last forward slash;
                        // "C:\img\a.jpg" gives "a.jpg" and "img/b.png" gives "b.png".
                        int nPos2 = filePath.LastIndexOf("\\");
                        if (nPos2 < 0)
                        {
                            nPos2 = filePath.LastIndexOf("/");
                        }
                        // A path with neither separator leaves the cell empty instead of writing
                        // the whole path.
                        if (nPos2 < 0)
                        {
                            continue;
                        }

                        csvRow[i] = filePath.Substring(nPos2 + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the header-renaming map from the selected name mapper; with no mapper selected
        /// the map stays empty, so every header falls back to column metadata.
        /// </summary>
        private void BuildMapOfExportAsColumnName()
        {
            _mapOfTableNameColumnNameToExportAsColumnName.Clear();

            if (string.IsNullOrWhiteSpace(SelectedNameMapper))
            {
                return;
            }

            // The mapper's rows use the same TableName and ColumnName pair as the export view, so
            // their joined keys match the keys in the export column list.
            DataTable dtNameMapper = DbManager.GetViewColumns(ViewTypeEnum.ExportProductsNameMapper, SelectedNameMapper, true);
            foreach (DataRow row in dtNameMapper.Rows)
            {
                if (row["ExportAsColumnName"] == DBNull.Value)
                {
                    // Rows with no export name are skipped, so those columns keep their default
                    // header.
                    continue;
                }

                string tableName = Convert.ToString(row["TableName"]);
                string columnName = Convert.ToString(row["ColumnName"]);
                string exportAsColumnName = Convert.ToString(row["ExportAsColumnName"]);
                // A repeated Table:Column pair in the mapper makes Dictionary.Add throw
                // ArgumentException.
                _mapOfTableNameColumnNameToExportAsColumnName.Add(tableName + ":" + columnName, exportAsColumnName);
            }
        }
    }
}
