/*
 * Lets the user pick a kind of grid, then one of that kind's stored views, shows the view's
 * columns, and saves those columns again under a chosen name. The setters cascade in order.
 * Setting SelectedViewType reloads AvailableViewNames and clears SelectedViewName. Clearing or
 * setting SelectedViewName reloads ViewColumns and copies the name into SaveAsViewName. SaveView
 * does not use the shown ViewColumns: it reads the view row and its columns from DbManager again,
 * rebuilds them as ViewColumnDO objects, passes them to DbManager.SaveView and reloads the names.
 * Every outcome is reported through Message.
 */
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
    /// The grids' views (the columns each grid shows): pick a kind of grid and one of its views,
    /// see its columns, and save it, or a copy of it under another name.
    /// </summary>
    public class ManageViewsViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Holds a ViewTypeEnum member name as text; ParseViewType turns it back into the enum
        /// whenever DbManager is called.
        /// </summary>
        private string _selectedViewType;
        private List<string> _availableViewNames;
        private string _selectedViewName;
        /// <summary>
        /// Null when no view is selected or when DbManager returns no table for the chosen view.
        /// </summary>
        private DataView _viewColumns;
        private string _saveAsViewName;
        private RelayCommand _saveViewCommand;
        #endregion

        #region Constructor
        public ManageViewsViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Manage Views";
            // The list holds the enum names as strings, so any entry the user picks parses back in
            // ParseViewType without error.
            AvailableViewTypes = new List<string>
            {
                ViewTypeEnum.ProductView.ToString(),
                ViewTypeEnum.ListingTemplateView.ToString(),
                ViewTypeEnum.ListingView.ToString(),
                ViewTypeEnum.TransactionView.ToString(),
                ViewTypeEnum.AmznTransactionView.ToString(),
                ViewTypeEnum.ShopifyProductsView.ToString(),
            };
        }
        #endregion

        #region Properties
        /// <summary>
        /// The kinds of grid that have views (ViewTypeEnum names).
        /// </summary>
        public List<string> AvailableViewTypes { get; private set; }

        public string SelectedViewType
        {
            get { return _selectedViewType; }
            set
            {
                SetNotifyingProperty(() => SelectedViewType, ref _selectedViewType, value);
                // A blank type gives an empty list rather than null, so the name picker always has
                // a list to bind to.
                AvailableViewNames = string.IsNullOrWhiteSpace(value)
                    ? new List<string>()
                    : DbManager.GetListOfViewNamesForType(ParseViewType(value));
                // Clearing the name runs SelectedViewName's setter, which also clears ViewColumns
                // and SaveAsViewName, so nothing from the previous type stays shown.
                SelectedViewName = null;
            }
        }

        public List<string> AvailableViewNames
        {
            get { return _availableViewNames; }
            private set { SetNotifyingProperty(() => AvailableViewNames, ref _availableViewNames, value); }
        }

        /// <summary>
        /// Choosing a view shows its columns and offers its name to save under.
        /// </summary>
        public string SelectedViewName
        {
            get { return _selectedViewName; }
            set
            {
                SetNotifyingProperty(() => SelectedViewName, ref _selectedViewName, value);
                // Copied before the checks below, so clearing the view also clears the save-as
                // name; the user edits this copy to save under another name.
                SaveAsViewName = value;
                if (string.IsNullOrWhiteSpace(value) || string.IsNullOrWhiteSpace(SelectedViewType))
                {
                    ViewColumns = null;
                    return;
                }
                // View names are looked up together with their type, so the same name under two
                // types gives two different column sets.
                DataTable dt = DbManager.GetViewColumns(ParseViewType(SelectedViewType), value, false);
                ViewColumns = dt == null ? null : dt.AsDataView();
            }
        }

        public DataView ViewColumns
        {
            get { return _viewColumns; }
            private set { SetNotifyingProperty(() => ViewColumns, ref _viewColumns, value); }
        }

        public string SaveAsViewName
        {
            get { return _saveAsViewName; }
            set { SetNotifyingProperty(() => SaveAsViewName, ref _saveAsViewName, value); }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Saves the selected view's columns under SaveAsViewName. Saved under its own name a view
        /// keeps whether it is a system view; a copy under a new name is the user's own view.
        /// </summary>
        public RelayCommand SaveViewCommand
        {
            get
            {
                if (_saveViewCommand == null)
                {
                    _saveViewCommand = new RelayCommand(param => SaveView());
                }
                return _saveViewCommand;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Enum.Parse throws an ArgumentException for text that is not a member name; the inputs
        /// here come from AvailableViewTypes.
        /// </summary>
        private static ViewTypeEnum ParseViewType(string viewType)
        {
            return (ViewTypeEnum)Enum.Parse(typeof(ViewTypeEnum), viewType);
        }

        private void SaveView()
        {
            if (string.IsNullOrWhiteSpace(SelectedViewType) || string.IsNullOrWhiteSpace(SelectedViewName))
            {
                Message = new ErrorMessageType("Please select the view to save.");
                return;
            }
            if (string.IsNullOrWhiteSpace(SaveAsViewName))
            {
                Message = new ErrorMessageType("Please enter the name to save the view under.");
                return;
            }
            ViewTypeEnum viewType = ParseViewType(SelectedViewType);
            // The view row is read again at save time, so a view removed since it was chosen is
            // reported instead of saved.
            DataTable dtView = DbManager.GetView(viewType, SelectedViewName);
            if (dtView == null || dtView.Rows.Count == 0)
            {
                Message = new ErrorMessageType("The view no longer exists.");
                return;
            }
            DataRow drView = dtView.Rows[0];
            string saveAsViewName = SaveAsViewName.Trim();
            // Compared after trimming and case-sensitively: for a view "Default", the input
            // "Default " counts as the same view, but "default" is saved as a copy.
            bool sameView = saveAsViewName.Equals(SelectedViewName);

            List<ViewColumnDO> columns = new List<ViewColumnDO>();
            // The columns are re-read from the database rather than taken from ViewColumns, so the
            // stored column set is what gets copied.
            DataTable dtColumns = DbManager.GetViewColumns(viewType, SelectedViewName, false);
            foreach (DataRow drColumn in dtColumns.Rows)
            {
                ViewColumnDO column = new ViewColumnDO();
                // Enum.Parse throws when the stored TableName is not a TableNamesEnum member.
                column.TableName = (TableNamesEnum)Enum.Parse(typeof(TableNamesEnum), drColumn["TableName"] as string);
                column.ColumnName = drColumn["ColumnName"] as string;
                column.DisplayIndex = Convert.ToInt32(drColumn["DisplayIndex"]);
                column.ExportAsColumnName = drColumn["ExportAsColumnName"] as string;
                // A DBNull flag is read as false here and in the next two flags.
                column.IsHidden = drColumn["IsHidden"] != DBNull.Value && Convert.ToBoolean(drColumn["IsHidden"]);
                column.IsEditableInGrid = drColumn["IsEditableInGrid"] != DBNull.Value && Convert.ToBoolean(drColumn["IsEditableInGrid"]);
                column.IsCustomField = drColumn["IsCustomField"] != DBNull.Value && Convert.ToBoolean(drColumn["IsCustomField"]);
                columns.Add(column);
            }

            // Saving the system view "Default" as "Default" keeps IsSystem true and its CreatedBy;
            // saving it as "My Default" gives IsSystem false with the Windows user as creator.
            // IsPublic and the frozen columns are copied either way.
            bool isSystem = sameView && Convert.ToBoolean(drView["IsSystem"]);
            bool isPublic = drView["IsPublic"] != DBNull.Value && Convert.ToBoolean(drView["IsPublic"]);
            // A DBNull count becomes 0 frozen columns.
            int numOfFrozenColumns = drView["NumOfFrozenColumns"] == DBNull.Value ? 0 : Convert.ToInt32(drView["NumOfFrozenColumns"]);
            string createdBy = sameView ? drView["CreatedBy"] as string : MainWindowViewModel.WindowsUserName;
            DbManager.SaveView(viewType, saveAsViewName, isSystem, false, isPublic, createdBy, columns, numOfFrozenColumns);

            // The names are reloaded so a new copy shows in the picker; the current selection is
            // not changed.
            AvailableViewNames = DbManager.GetListOfViewNamesForType(viewType);
            Message = new InfoMessageType("View '" + saveAsViewName + "' saved.");
        }
        #endregion
    }
}
