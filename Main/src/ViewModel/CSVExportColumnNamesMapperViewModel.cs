using Common;
using Main.DataObject;
using Main.DatabaseManager;
using Main.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;

namespace Main.ViewModel
{
    /// <summary>
    /// Lets the user give exported columns their own header names and save them as a named mapper
    /// per view type. Rows live in a DataTable so each user-defined name can be edited in place.
    /// </summary>
    public class CSVExportColumnNamesMapperViewModel : BaseViewModel
    {
        private RelayCommand _saveViewCommand;

        //All available View types.
        private MyObservableCollection<string> _availableViewTypes;

        //Selected View type
        private string _selectedViewType;

        //All available views for selected view type
        private MyObservableCollection<string> _availableViewNames;

        //Currently selected view
        private string _selectedViewName;

        //Available view columns
        private DataView _availableViewColumns;
        public int _availableViewColumnsCount;

        //Save view as View Name
        private string _saveAsViewName;

        #region Command Properties
        public RelayCommand SaveMapperCommand
        {
            get
            {
                if (_saveViewCommand == null)
                {
                    _saveViewCommand = new RelayCommand((param) => SaveMapper());
                }
                return _saveViewCommand;
            }
        }

        /// <summary>
        /// macro/Inventory/Listing/Sales etc.
        /// </summary>
        public MyObservableCollection<string> AvailableViewTypes {
            get
            {
                return this._availableViewTypes;
            }
            set
            {
                if (this._availableViewTypes != value)
                {
                    // Clearing the type keeps a type from the old list from staying selected
                    // against the new one.
                    this.SetNotifyingProperty(() => this.AvailableViewTypes, ref this._availableViewTypes, value);
                    SelectedViewType = null;
                }
            }
        }

        public string SelectedViewType
        {
            get
            {
                return this._selectedViewType;
            }
            set
            {
                if (this._selectedViewType != value)
                {
                    this.SetNotifyingProperty(() => this.SelectedViewType, ref this._selectedViewType, value);
                    // Columns are rebuilt before names because selecting the first mapper writes
                    // user-defined names into AvailableViewColumns, which must already hold the
                    // rows for the new type.
                    BuildListOfAvailableColumnsForViewType();
                    BuildListOfAvailableViewNamesForSelectedViewType();
                }
            }
        }
        /// <summary>
        /// All available names for selected view type
        /// </summary>
        public MyObservableCollection<string> AvailableNameMappers
        {
            get
            {
                return this._availableViewNames;
            }
            set
            {
                if (this._availableViewNames != value)
                {
                    this.SetNotifyingProperty(() => this.AvailableNameMappers, ref this._availableViewNames, value);
                    // Resetting to null first makes the next assignment a change even when the new
                    // list starts with the old name, so the names and the Save As name are
                    // reloaded.
                    SelectedNameMappers = null;
                }
            }
        }
        /// <summary>
        /// Name of selected view.
        /// </summary>
        public string SelectedNameMappers
        {
            get
            {
                return this._selectedViewName;
            }
            set
            {
                if (this._selectedViewName != value)
                {
                    this.SetNotifyingProperty(() => this.SelectedNameMappers, ref this._selectedViewName, value);
                    SetDefaultSaveAsViewName();
                    // All user-defined names are cleared first, then only rows listed in the
                    // mapper are written.
                    UpdateUserDefinedColumnNames();
                }
            }
        }
        /// <summary>
        /// Available view columns
        /// </summary>
        public DataView AvailableViewColumns
        {
            get
            {
                return this._availableViewColumns;
            }
            set
            {
                if (this._availableViewColumns != value)
                {
                    this.SetNotifyingProperty(() => this.AvailableViewColumns, ref this._availableViewColumns, value);
                    // Assigning null throws on Count.
                    this.AvailableViewColumnsCount = value.Count;
                }
            }
        }
        /// <summary>
        /// Total count of available columns for a view.
        /// </summary>
        public int AvailableViewColumnsCount {
            get
            {
                return this._availableViewColumnsCount;
            }
            private set
            {
                this.SetNotifyingProperty(() => this.AvailableViewColumnsCount, ref this._availableViewColumnsCount, value);
            }
        }
        /// <summary>
        /// Name to save selected columns as this view name
        /// used for making a copy of view and save as new view name
        /// </summary>
        public string SaveAsMapperName
        {
            get
            {
                return this._saveAsViewName;
            }
            set
            {
                this.SetNotifyingProperty(() => this.SaveAsMapperName, ref this._saveAsViewName, value );
            }
        }
        #endregion

        public CSVExportColumnNamesMapperViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "CSV Export Column Names Mapper";
            // Items are added after the collection is assigned, so the setter runs once while it
            // is still empty and nothing is built until the default type is selected below.
            this.AvailableViewTypes = MyObservableCollection<string>.CreateObservableCollection();
            this.AvailableViewTypes.Add(ViewTypeEnum.ExportListingTemplatesNameMapper.ToString());
            this.AvailableViewTypes.Add( ViewTypeEnum.ExportListingsNameMapper.ToString());
            this.SelectedViewType = ViewTypeEnum.ExportListingsNameMapper.ToString();

        }

        /// <summary>
        /// Gets list of all columns available for the selected view type.
        /// Puts them on the left panel.
        /// </summary>
        private void BuildListOfAvailableColumnsForViewType()
        {
            //first get all the columns for selected view type
            List<ViewColumnDO> columnNames = BLManager.BuildListOfAvailableColumnsForExportedViewType(this.SelectedViewType);

            // Keep this column order: rows are read by position elsewhere, with 0 as table name, 1
            // as column name and 3 as the user-defined name.
            DataTable dt = new DataTable();

            DataColumn dcTableName = new DataColumn("SystemDefinedTableName", typeof(string));
            DataColumn dcColumnName = new DataColumn("SystemDefinedColumnName", typeof(string));
            DataColumn dcColumnTitle = new DataColumn("SystemDefinedColumnTitle", typeof(string));
            DataColumn dcExportedColumnTitle = new DataColumn("UserDefinedColumnName", typeof(string));

            dt.Columns.Add(dcTableName);
            dt.Columns.Add(dcColumnName);
            dt.Columns.Add(dcColumnTitle);
            dt.Columns.Add(dcExportedColumnTitle);

            foreach (ViewColumnDO vc in columnNames)
            {
                DataRow row = dt.NewRow();
                // Stored as the enum name so it matches the TableName text of saved mapper rows
                // and parses back to TableNamesEnum on save.
                row[dcTableName] = vc.TableName.ToString();
                row[dcColumnName] = vc.ColumnName;

                ColumnProperyDO cp = ColumnPropertiesCache.Instance.GetColumnProperty(vc.TableName, vc.ColumnName);
                // The title is the cached exported name when it is not blank, otherwise the cached
                // column title; columns with no cached properties show their raw column name.
                if (cp != null)
                {
                    if (string.IsNullOrWhiteSpace(cp.ExportedColumnName))
                    {
                        row[dcColumnTitle] = cp.ColumnTitle;
                    }
                    else
                    {
                        row[dcColumnTitle] = cp.ExportedColumnName;
                    }
                }
                else
                {
                    row[dcColumnTitle] = vc.ColumnName;
                }
                // UserDefinedColumnName stays DBNull, which Convert.ToString reads as an empty
                // string, so the row counts as blank until a mapper or the user fills it.
                dt.Rows.Add(row);
            }
            this.AvailableViewColumns = dt.AsDataView();
        }

        /// <summary>
        /// Gets all available view names for selected view type.
        /// The listview names include built-in views and user defined view.
        /// </summary>
        private void BuildListOfAvailableViewNamesForSelectedViewType()
        {
            // With no type there is nothing to parse, and the previous name list is kept.
            if (this.SelectedViewType == null)
            {
                return;
            }

            //Build listview names for current selected view type
            ViewTypeEnum viewType = (ViewTypeEnum)Enum.Parse(typeof(ViewTypeEnum), this.SelectedViewType);
            List<string> viewNames = DbManager.GetListOfViewNamesForType(viewType);
            this.AvailableNameMappers = MyObservableCollection<string>.CreateObservableCollection(viewNames);

            if (this.AvailableNameMappers.Count > 0)
            {
                // An empty list leaves the selection null, so the Save As name becomes empty.
                this.SelectedNameMappers = this.AvailableNameMappers[0];
            }
        }


        /// <summary>
        /// Generates a new name for the view to be saved.
        /// It checks if there is already stored a view with the same name
        /// and if such view is a system view it add suffix ' - Copy' at the end
        /// since system views can not be updated.
        /// </summary>
        private void SetDefaultSaveAsViewName()
        {
            //If no view was selected then Save As name is blank
            if (string.IsNullOrWhiteSpace(this.SelectedNameMappers))
            {
                this.SaveAsMapperName = string.Empty;
                return;
            }

            // SelectedViewType must be a ViewTypeEnum member name, or Enum.Parse throws.
            ViewTypeEnum viewType = (ViewTypeEnum)Enum.Parse(typeof(ViewTypeEnum), this.SelectedViewType);

            DataTable dt = DbManager.GetView(viewType, this.SelectedNameMappers);

            bool isSystemView = false;
            // A view not found counts as user-defined, so its own name is offered.
            if (dt != null && dt.Rows.Count > 0)
            {
                isSystemView = Convert.ToBoolean(dt.Rows[0]["IsSystem"]);
            }
            if (!isSystemView)
            {
                //We can overwrite selected view since it isn't system view
                this.SaveAsMapperName = this.SelectedNameMappers;
            }
            else
            {
                // A system view named "Basic" is offered as "Basic - Copy".
                this.SaveAsMapperName = this.SelectedNameMappers + " - Copy";
            }
        }

        /// <summary>
        /// Resets the 'User Defined Column Names'
        /// It goes and retrieves the user defined column names and updates the view columns
        /// and their user defined name.
        /// </summary>
        private void UpdateUserDefinedColumnNames()
        {
            if (string.IsNullOrWhiteSpace(this.SelectedNameMappers))
            {
                return;
            }

            ViewTypeEnum viewType = (ViewTypeEnum)Enum.Parse(typeof(ViewTypeEnum), this.SelectedViewType);

            DataTable dt = DbManager.GetViewColumns(viewType, this.SelectedNameMappers, true);

            foreach (DataRowView drv in this.AvailableViewColumns)
            {
                drv[3] = DBNull.Value;
            }

            foreach (DataRow row in dt.Rows)
            {
                string tableName = Convert.ToString(row["TableName"]);
                string columnName = Convert.ToString(row["ColumnName"]);

                foreach (DataRowView drv in this.AvailableViewColumns)
                {
                    // Matching is exact and case-sensitive on table and column name; the first
                    // match wins.
                    if (Convert.ToString(drv[0]).Equals(tableName) && Convert.ToString(drv[1]).Equals(columnName))
                    {
                        // A DBNull export name becomes an empty string, which leaves the column
                        // unmapped.
                        drv[3] = Convert.ToString(row["ExportAsColumnName"]);
                        break;
                    }
                }
            }            
        }

        private void SaveMapper()
        {
            if (string.IsNullOrWhiteSpace(this.SaveAsMapperName))
            {
                this.Message = new ErrorMessageType("View Name must be entered.");
                return;
            }

            ViewTypeEnum viewType = (ViewTypeEnum)Enum.Parse(typeof(ViewTypeEnum), this.SelectedViewType);

            List<ViewColumnDO> selectedColumns = new List<ViewColumnDO>();
            int displayIndex = 0;

            foreach (DataRowView drv in this.AvailableViewColumns)
            {
                //dont save blank User Defined Column Names
                if (string.IsNullOrWhiteSpace(Convert.ToString(drv[3])))
                    continue;

                ViewColumnDO column = new ViewColumnDO();
                // The text came from TableNamesEnum.ToString when the table was built, so it
                // parses back to the same member.
                column.TableName = (TableNamesEnum)Enum.Parse(typeof(TableNamesEnum), drv[0] as string);
                column.ColumnName = drv[1] as string;
                column.DisplayIndex = displayIndex++;
                column.ExportAsColumnName = drv[3] as string;

                selectedColumns.Add(column);
            }

            //Since we have checked if the view to SaveAs can be overwriten, we can call SaveView
            //asking to overwrite the view
            DbManager.SaveView(viewType, this.SaveAsMapperName, false,  false, false, string.Empty, selectedColumns);
            this.Message = new InfoMessageType("View successfully saved.");

            // Reselecting reloads the Save As name and the user-defined names; if the saved name
            // equals the current selection, the setter sees no change and nothing reloads.
            this.SelectedNameMappers = this.SaveAsMapperName;
        }
    }
}
