using System;
using System.Collections.Generic;
using System.Data;
using Common;
using Main.DatabaseManager;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// It has all the columns available,
    /// it has user defined view, set of columns the user wants to export
    /// it has columns that user doesn't want to export
    /// And user can switch between views
    /// It shows count of total columns and selected columns.
    /// </summary>
    public class CSVExportedColumnsSelectorViewModel : BaseViewModel
    {
        #region Fields

        private RelayCommand _saveViewCommand;
        private RelayCommand _deleteViewCommand;

        //All available View types.
        private MyObservableCollection<string> _availableViewTypes;

        //Selected View type
        private string _selectedViewType;

        //All available views for selected view type
        private MyObservableCollection<string> _availableViewNames;

        //Currently selected view
        private string _selectedViewName;

        //Available view columns
        private MyObservableCollection<ViewColumnDO> _availableViewColumns;
        public int _availableViewColumnsCount;

        //Selected view columns
        private MyObservableCollection<ViewColumnDO> _selectedViewColumns;
        public int _selectedViewColumnsCount;

        //Save view as View Name
        private string _saveAsViewName;
        #endregion

        #region Command Properties
        public RelayCommand SaveViewCommand
        {
            get
            {
                if (_saveViewCommand == null)
                {
                    _saveViewCommand = new RelayCommand((param) => SaveView());
                }
                return _saveViewCommand;
            }
        }

        public RelayCommand DeleteViewCommand
        {
            get
            {
                if (_deleteViewCommand == null)
                {
                    _deleteViewCommand = new RelayCommand((param) => DeleteView());
                }
                return _deleteViewCommand;
            }
        }
        #endregion

        #region Data Properties
        /// <summary>
        /// macro/Inventory/Listing/Sales etc.
        /// </summary>
        public MyObservableCollection<string> AvailableViewTypes
        {
            get
            {
                return _availableViewTypes;
            }
            set
            {
                if (this._availableViewTypes != value)
                {
                    // The field is set and the type cleared before notifying, so bindings see the
                    // new list with no selection left from the old one.
                    this._availableViewTypes = value;
                    this.SelectedViewType = null;
                    OnPropertyChanged("AvailableViewTypes");
                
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
                    this._selectedViewType = value;
                    OnPropertyChanged("SelectedViewType");
                    // Columns are rebuilt here and again on every view selection, because loading
                    // a view moves columns out of the available list.
                    BuildListOfAvailableColumnsForViewType();
                    BuildListOfAvailableViewNamesForSelectedViewType();
                }
            }
        }
        /// <summary>
        /// All available views for selected view type
        /// </summary>
        public MyObservableCollection<string> AvailableViewNames
        { 
            get 
            {
                return this._availableViewNames;
            }
            set
            {
                if (this._availableViewNames != value)
                {
                    this._availableViewNames = value;
                    // Resetting to null first makes the next assignment a change even when the new
                    // list starts with the old name, so the view's columns and the Save As name
                    // are reloaded.
                    this.SelectedViewName = null;
                    OnPropertyChanged("AvailableViewNames");

                }
            }
        }
        /// <summary>
        /// Name of selected view.
        /// </summary>
        public string SelectedViewName
        {
            get
            {
                return this._selectedViewName;
            }
            set
            {
                if (this._selectedViewName != value)
                {
                    this._selectedViewName = value;
                    OnPropertyChanged("SelectedViewName");
                    // With no name this leaves every column available and none selected, and the
                    // Save As name empty.
                    LoadListOfSelectedViewColumnsForSelectedView();
                    SetDefaultSaveAsViewName();
                }
            }
        }
        /// <summary>
        /// Available view columns
        /// </summary>
        public MyObservableCollection<ViewColumnDO> AvailableViewColumns
        {
            get
            {
                return this._availableViewColumns;
            }
            set
            {
                if (this._availableViewColumns != value)
                {
                    this._availableViewColumns = value;
                    OnPropertyChanged("AvailableViewColumns");
                    // Assigning null throws on Count.
                    this.AvailableViewColumnsCount = value.Count;
                }
            }
        }
        /// <summary>
        /// Total count of available columns for a view.
        /// </summary>
        public int AvailableViewColumnsCount
        {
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
        /// Selected columns within a view
        /// </summary>
        public MyObservableCollection<ViewColumnDO> SelectedViewColumns
        {
            get
            {
                return this._selectedViewColumns;
            }
            set
            {
                if (this._selectedViewColumns != value)
                {
                    this._selectedViewColumns = value;
                    OnPropertyChanged("SelectedViewColumns");
                    // Assigning null throws on Count.
                    this.SelectedViewColumnsCount = value.Count;
                }
            }
        }
        /// <summary>
        /// Total count of selected columns for a view.
        /// </summary>
        public int SelectedViewColumnsCount
        {
            get
            {
                return this._selectedViewColumnsCount;
            }
            private set
            {
                this.SetNotifyingProperty(() => this.SelectedViewColumnsCount, ref this._selectedViewColumnsCount, value);
            }
        }
        /// <summary>
        /// Name to save selected columns as this view name
        /// used for making a copy of view and save as new view name
        /// </summary>
        public string SaveAsViewName
        {
            get
            {
                return this._saveAsViewName;
            }
            set
            {
                if (this._saveAsViewName != value)
                {
                    this._saveAsViewName = value;
                    OnPropertyChanged("SaveAsViewName");
                }
            }
        }
        #endregion


        public CSVExportedColumnsSelectorViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            this.Header = "CSV Exported Columns Selector";
            // Both column lists must exist before a type is selected, since selecting a view name
            // clears SelectedViewColumns in place.
            this.AvailableViewColumns = MyObservableCollection<ViewColumnDO>.CreateObservableCollection();
            this.SelectedViewColumns = MyObservableCollection<ViewColumnDO>.CreateObservableCollection();

            this.AvailableViewTypes = MyObservableCollection<string>.CreateObservableCollection();
            this.AvailableViewTypes.Add(ViewTypeEnum.ExportListingTemplates.ToString());
            this.AvailableViewTypes.Add(ViewTypeEnum.ExportListings.ToString());
            // Builds the columns and view names for the default type and selects its first view.
            this.SelectedViewType = ViewTypeEnum.ExportListings.ToString();
            
        }

        /// <summary>
        /// Gets all available view names for selected view type.
        /// The listview names include built-in views and user defined view.
        /// </summary>
        private void BuildListOfAvailableViewNamesForSelectedViewType()
        {
            if (this.SelectedViewType == null)
            {
                return;
            }

            //Build listview names for current selected view type
            ViewTypeEnum viewType = (ViewTypeEnum)Enum.Parse(typeof(ViewTypeEnum), this.SelectedViewType);
            List<string> viewNames = DbManager.GetListOfViewNamesForType(viewType);
            this.AvailableViewNames = MyObservableCollection<string>.CreateObservableCollection(viewNames);

            if (this.AvailableViewNames.Count > 0)
            {
                this.SelectedViewName = this.AvailableViewNames[0];
            }
        }

        /// <summary>
        /// Gets list of all columns available for the selected view type.
        /// Puts them on the left panel.
        /// </summary>
        private void BuildListOfAvailableColumnsForViewType()
        {
            //first get all the columns for selected view type
            List<ViewColumnDO> columnNames = BLManager.BuildListOfAvailableColumnsForExportedViewType(this.SelectedViewType);

            // Replacing the collection goes through the setter, which refreshes
            // AvailableViewColumnsCount.
            this.AvailableViewColumns = MyObservableCollection<ViewColumnDO>.CreateObservableCollection(columnNames);            
        }

        /// <summary>
        /// Updates the lists of selected columns on the right panel.
        /// It checks which columns are part of saved db view and 
        /// puts them on right editable panel.
        /// </summary>
        private void LoadListOfSelectedViewColumnsForSelectedView()
        {
            //first get all the columns for selected view type
            this.BuildListOfAvailableColumnsForViewType();
            // Clear bypasses the setter, so the selected count is set by hand below and in
            // AddToSelectedColumns.
            this.SelectedViewColumns.Clear();

            if (string.IsNullOrWhiteSpace(this.SelectedViewName))
            {
                this.SelectedViewColumnsCount = this.SelectedViewColumns.Count;
                return;
            }

            //Get all columns in selected view, get table name, column name
            //search in available view columns, remove it from available and add to selected view
            ViewTypeEnum viewType = (ViewTypeEnum)Enum.Parse(typeof(ViewTypeEnum), this.SelectedViewType);
            DataTable dt = DbManager.GetViewColumns(viewType, this.SelectedViewName, true);
            List<ViewColumnDO> selectedColumns = new List<ViewColumnDO>();

            foreach (DataRow row in dt.Rows)
            {
                // TableName must hold a TableNamesEnum member name as text; anything else throws
                // in Enum.Parse.
                TableNamesEnum tableName = (TableNamesEnum)Enum.Parse(typeof(TableNamesEnum), row["TableName"] as string);
                string columnName = row["ColumnName"] as string;
                // DisplayIndex must be a boxed Int32; any other type or DBNull gives null here and
                // .Value throws.
                int displayIndex = (row["DisplayIndex"] as int?).Value;
                // Saved columns missing from the available list are skipped. Matches are collected
                // and moved afterwards, since removing from AvailableViewColumns inside this loop
                // would break its enumeration.
                foreach (ViewColumnDO availableViewColumn in this.AvailableViewColumns)
                {
                    if (availableViewColumn.TableName.Equals(tableName) && availableViewColumn.ColumnName.Equals(columnName))
                    {
                        availableViewColumn.DisplayIndex = displayIndex;
                        // The selected list follows the order of the returned rows, not
                        // DisplayIndex.
                        selectedColumns.Add(availableViewColumn);
                        break;
                    }
                }
            }

            AddToSelectedColumns(selectedColumns);
        }

        /// <summary>
        /// Saves selected columns into a db view.
        /// </summary>
        private void SaveView()
        {
            // An empty column list is rejected before the name is checked.
            if (this.SelectedViewColumns.Count == 0)
            {
                this.Message = new ErrorMessageType("At least one column must be selected.");
                return;
            }
            if (string.IsNullOrWhiteSpace(this.SaveAsViewName))
            {
                this.Message = new ErrorMessageType("View Name must be entered.");
                return;
            }
            ViewTypeEnum viewType = (ViewTypeEnum)Enum.Parse(typeof(ViewTypeEnum), this.SelectedViewType);

            //Since we have checked if the view to SaveAs can be overwriten, we can call SaveView
            //asking to overwrite the view
            DbManager.SaveView(viewType, this.SaveAsViewName, false, false, false, string.Empty, this.SelectedViewColumns.AsList());
            this.Message = new InfoMessageType("View successfully saved.");
            //Need to refresh available view names after saving a view
            //But then also we need to update the orig view columns. It is being selected inside.          
            string savedViewName = this.SaveAsViewName;
            this.BuildListOfAvailableViewNamesForSelectedViewType();
            this.SelectedViewName = savedViewName;
            // Sent after the selection is set, since the event carries SelectedViewName.
            this.FireViewSavedEvent();
        }

        /// <summary>
        /// Deletes user defined view saved within the db.
        /// It will also remove view from memory.
        /// </summary>
        private void DeleteView()
        {
            string errorMessage;
            ViewTypeEnum viewType = (ViewTypeEnum)Enum.Parse(typeof(ViewTypeEnum), this.SelectedViewType);
            // On success the event is sent before the list is rebuilt, so it still carries the
            // deleted view's name; the rebuild then selects the first remaining view. On failure
            // the lists stay as they are and DbManager's message is shown.
            if (DbManager.DeleteView(viewType, this.SelectedViewName, out errorMessage))
            {
                this.FireViewSavedEvent();
                this.BuildListOfAvailableViewNamesForSelectedViewType();
            }
            else
            {
                this.Message = new ErrorMessageType(errorMessage);
            }
        }

        /// <summary>
        /// To refresh tabs and the listing tab user view.
        /// all the tabs get the event and react.
        /// </summary>
        private void FireViewSavedEvent()
        {
            ViewSavedEventObj obj = new ViewSavedEventObj(this._selectedViewType, this.SelectedViewName);
            EventBus<ViewSavedEventObj>.Instance.SendMessage(this, obj);
        }

        /// <summary>
        /// Appends columns to SelectedViewColumns in the given order. The same instance is added
        /// and removed, so Remove finds it in the available list. Counts are set by hand because
        /// Add and Remove bypass the property setters.
        /// </summary>
        internal void AddToSelectedColumns(List<ViewColumnDO> selectedColumns)
        {
            foreach (ViewColumnDO columnDO in selectedColumns)
            {
                this.SelectedViewColumns.Add(columnDO);
                this.AvailableViewColumns.Remove(columnDO);
            }

            this.AvailableViewColumnsCount = this.AvailableViewColumns.Count;
            this.SelectedViewColumnsCount = this.SelectedViewColumns.Count;
        }

        /// <summary>
        /// Moves columns back and sorts the whole available list by ExportAsColumnName with
        /// culture-sensitive CompareTo; a null ExportAsColumnName can throw during the sort.
        /// </summary>
        internal void AddToAvailableColumns(List<ViewColumnDO> selectedColumns)
        {
            //remove it from selected
            //add it to Available
            //sort them
            foreach (ViewColumnDO columnDO in selectedColumns)
            {
                this.SelectedViewColumns.Remove(columnDO);
                this.AvailableViewColumns.Add(columnDO);
            }

            ViewColumnDO[] columns = new ViewColumnDO[this.AvailableViewColumns.Count];
            this.AvailableViewColumns.CopyTo(columns, 0);
            Array.Sort(columns, delegate(ViewColumnDO cp1, ViewColumnDO cp2) { return cp1.ExportAsColumnName.CompareTo(cp2.ExportAsColumnName); });
            // Clearing and refilling keeps the same collection instance, so bindings see the new
            // order without the setter running.
            this.AvailableViewColumns.Clear();
            foreach (ViewColumnDO column in columns)
            {
                this.AvailableViewColumns.Add(column);
            }
            this.AvailableViewColumnsCount = this.AvailableViewColumns.Count;
            this.SelectedViewColumnsCount = this.SelectedViewColumns.Count;
        }
        
        /// <summary>
        /// Indexes are sorted ascending and moved top-down, so adjacent selected rows shift up as a
        /// block: rows 2 and 3 move to 1 and 2. A row at index 0 stays, and a column not in the
        /// list has index -1 and is skipped.
        /// </summary>
        internal void MoveUpSelectedColumns(List<ViewColumnDO> selectedColumns)
        {
            int[] rowIndexes = new int[selectedColumns.Count];
            int index = 0;
            foreach (ViewColumnDO column in selectedColumns)
            {
                rowIndexes[index++] = this.SelectedViewColumns.IndexOf(column);
            }
            Array.Sort(rowIndexes);

            for (int i = 0; i <= rowIndexes.Length - 1; i++)
            {
                int rowIndex = rowIndexes[i];
                if (rowIndex > 0)
                {
                    ViewColumnDO cp = this.SelectedViewColumns[rowIndex];
                    this.SelectedViewColumns.RemoveAt(rowIndex);
                    this.SelectedViewColumns.Insert(rowIndex - 1, cp);
                }
            }
        }

        /// <summary>
        /// Indexes are moved bottom-up, so adjacent selected rows shift down as a block: with rows
        /// 1 and 2 of four selected, row 2 goes to 3, then row 1 to 2. The last row stays. Columns
        /// passed are expected to be in SelectedViewColumns.
        /// </summary>
        internal void MoveDownSelectedColumns(List<ViewColumnDO> selectedColumns)
        {
            int[] rowIndexes = new int[selectedColumns.Count];
            int index = 0;
            foreach (ViewColumnDO column in selectedColumns)
            {
                rowIndexes[index++] = this.SelectedViewColumns.IndexOf(column);
            }
            Array.Sort(rowIndexes);

            for (int i = rowIndexes.Length - 1; i >= 0; i--)
            {
                int rowIndex = rowIndexes[i];
                if (rowIndex < this.SelectedViewColumns.Count - 1)
                {
                    ViewColumnDO cp = this.SelectedViewColumns[rowIndex];
                    this.SelectedViewColumns.RemoveAt(rowIndex);
                    this.SelectedViewColumns.Insert(rowIndex + 1, cp);
                }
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
            if (string.IsNullOrWhiteSpace(this.SelectedViewName))
            {
                this.SaveAsViewName = string.Empty;
                return;
            }

            ViewTypeEnum viewType = (ViewTypeEnum) Enum.Parse(typeof(ViewTypeEnum), this.SelectedViewType);

            DataTable dt = DbManager.GetView(viewType, this.SelectedViewName);
            
            bool isSystemView = false;
            // A view not found counts as user-defined, so its own name is offered.
            if (dt != null && dt.Rows.Count > 0)
            {
                isSystemView = Convert.ToBoolean(dt.Rows[0]["IsSystem"]);
            }
            if (!isSystemView)
            {
                //We can overwrite selected view since it isn't system view
                this.SaveAsViewName = this.SelectedViewName;
            }
            else
            {
                // A system view named "Basic" is offered as "Basic - Copy".
                this.SaveAsViewName = this.SelectedViewName + " - Copy";
            }            
        }
    }
}
