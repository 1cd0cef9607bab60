/*
 * Lets the user create, edit, rename or delete a folder, and build the filter of a rule-based
 * folder as a list of SQL conditions. The constructor picks a query view model from the owner's
 * type. For an edit, it decodes the stored SQL back into grid rows by splitting on ") OR " and ")
 * AND " and reading each condition's operator. Each condition is kept twice: as a row in
 * AvailableConditions for display and as text in listOfSearchSqls at the same index, and
 * RemoveCondition depends on that pairing. Saving joins the texts into one statement, writes it
 * through DbManager and then refreshes the owner's folder tree whatever the outcome.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Threading;
using Common;
using Main.DataObject;
using Main.DatabaseManager;
using Main.Helper;

namespace Main.ViewModel
{
    public class FolderEditorViewModel : BaseViewModel
    {
        #region Variable Declarations

        private RelayCommand _addConditionCommand;
        private RelayCommand _removeConditionCommand;
        private RelayCommand _saveFolderCommand;
        private bool _setAsDefaultButton;
        private DataView _availableConditions;
        /// <summary>
        /// Rows the view reports as selected; RemoveCondition finds them among the rows of
        /// AvailableConditions with List.Contains.
        /// </summary>
        private List<DataRowView> _selectedConditions;
        private FolderDO _currentFolder;
        private string _parentPaths;
        private AbstractMessageType _operationMessage;
        private SearchViewModel _searchViewModelObj;
        /// <summary>
        /// True joins the conditions with AND when saving, false joins them with OR.
        /// </summary>
        private bool _matchAllConditions;
        /// <summary>
        /// Mirrors listOfSearchSqls.Count; it is refreshed after each add or remove and at the end
        /// of construction.
        /// </summary>
        private int _numConditions;
        private CommandNameEnum _commandName;
        #endregion

        #region Constructor

        /// <summary>
        /// Condition texts without their outer parentheses, one per grid row and in the same order;
        /// SaveFolderInternal wraps each one again and joins them into the folder's SQL.
        /// </summary>
        private List<string> listOfSearchSqls = new List<string>();

        /// <summary>
        /// Columns of the condition grid; their ColumnName values are the keys used when each new
        /// row is filled.
        /// </summary>
        private DataColumn dcFieldName = new DataColumn("Field name", typeof(string));
        private DataColumn dcOperator = new DataColumn("Operator", typeof(string));
        private DataColumn dcValue1 = new DataColumn("Starting Value", typeof(string));
        private DataColumn dcValue2 = new DataColumn("Ending Value", typeof(string));

        /// <summary>
        /// For CreateSubFolder, folderDO is only a template: a positive FolderID makes it the
        /// parent, and its type and rule flag are copied. For every other command, folderDO itself
        /// becomes the folder being changed.
        /// </summary>
        public FolderEditorViewModel(BaseViewModel owner, CommandNameEnum commandName, FolderDO folderDO)
            : base(owner)
        {
            Header = "Folder Editor";

            // Set first because the message choice below reads _commandName, and so do the
            // visibility properties this setter announces.
            CommandName = commandName;

            // Owner must be one of the three manager view models handled in
            // InitializeSearchViewModelObj.
            InitializeSearchViewModelObj();

            // A FolderID of 0 or less on the template means there is no parent, so the new folder
            // is a root folder.
            if (_commandName == CommandNameEnum.CreateSubFolder)
            {
                if (folderDO.FolderID > 0)
                {
                    OperationMessage = new InfoMessageType("You are creating a new sub folder");
                }
                else
                {
                    OperationMessage = new InfoMessageType("You are creating a new root folder");
                }
            }
            else if (_commandName == CommandNameEnum.EditFolder)
            {
                OperationMessage = new InfoMessageType("You are editing a folder");
            }
            else if (_commandName == CommandNameEnum.RenameFolder)
            {
                OperationMessage = new InfoMessageType("You are renaming a folder");
            }
            else if (_commandName == CommandNameEnum.DeleteFolder)
            {
                OperationMessage = new ErrorMessageType("Deleting a folder will also delete all its children, grand children etc.");
            }

            if (_commandName == CommandNameEnum.CreateSubFolder)
            {
                CurrentFolder = new FolderDO(Owner);
                if (folderDO.FolderID > 0)
                {
                    CurrentFolder.ParentFolderID = folderDO.FolderID;
                }
                CurrentFolder.FolderType = folderDO.FolderType;
                CurrentFolder.IsRuleBased = folderDO.IsRuleBased;
            }
            else
            {
                // The object the caller passed in is the one changed and saved, so edits are also
                // visible through the caller's reference.
                CurrentFolder = folderDO;
            }

            // Default before decoding; DecodeSQL overrides it for an edited folder whose SQL
            // contains ") OR (".
            MatchAllConditions = true;

            // The grid table has four text columns: field, operator, starting value and ending
            // value; decoding fills the ending value only for Between.
            DataTable dtAvailableConditions = new DataTable();
            dtAvailableConditions.Columns.Add(dcFieldName);
            dtAvailableConditions.Columns.Add(dcOperator);
            dtAvailableConditions.Columns.Add(dcValue1);
            dtAvailableConditions.Columns.Add(dcValue2);
            AvailableConditions = dtAvailableConditions.AsDataView();
            // AllowNew must be true, or DataView.AddNew, which every row insertion here uses,
            // throws.
            AvailableConditions.AllowNew = true;

            // Only an edit loads existing conditions; rename and delete leave the SQL untouched,
            // and a new folder starts with none.
            if (_commandName == CommandNameEnum.EditFolder && !String.IsNullOrWhiteSpace(CurrentFolder.SQLStatement))
            {
                try
                {
                    DecodeSQL(CurrentFolder.SQLStatement);
                }
                catch (Exception ex)
                {
                    // On a parse failure the constructor returns early, so NumConditions keeps its
                    // default while any rows decoded before the failure stay in the grid.
                    this.Message = new ErrorMessageType("An error has been detected in the definition of this folder. Try deleting and re-creating this folder again.");
                    return;
                }
            }

            // For a decoded edit this is the number of conditions found, for example 2 for "(a.X =
            // 1) OR (a.Y = 2)".
            NumConditions = listOfSearchSqls.Count;

        }

        #endregion

        #region Properties

        /// <summary>
        /// Each command is created on first read and cached, so bindings get the same instance on
        /// every later read.
        /// </summary>
        public RelayCommand AddConditionCommand
        {
            get
            {
                if (_addConditionCommand == null)
                {
                    _addConditionCommand = new RelayCommand(p => this.AddCondition());
                }
                return _addConditionCommand;
            }
        }
        public RelayCommand RemoveConditionCommand
        {
            get
            {
                if (_removeConditionCommand == null)
                {
                    _removeConditionCommand = new RelayCommand(p => this.RemoveCondition());
                }
                return _removeConditionCommand;
            }
        }
        public RelayCommand SaveFolderCommand
        {
            get
            {
                if (_saveFolderCommand == null)
                {
                    _saveFolderCommand = new RelayCommand(p => this.SaveFolder());
                }
                return _saveFolderCommand;
            }
        }
        public bool SetAsDefaultButton
        {
            get { return _setAsDefaultButton; }
            set
            {
                SetNotifyingProperty(() => this.SetAsDefaultButton, ref _setAsDefaultButton, value);
            }
        }
        /// <summary>
        /// Replaced, not just refreshed, after rows are added or removed, so the property-changed
        /// notice makes bound grids re-read the table.
        /// </summary>
        public DataView AvailableConditions
        {
            get { return _availableConditions; }
            private set
            {
                SetNotifyingProperty(() => this.AvailableConditions, ref _availableConditions, value);
            }
        }

        /// <summary>
        /// Filled by the view; RemoveCondition reads it to find the rows to delete.
        /// </summary>
        public List<DataRowView> SelectedConditions
        {
            get
            {
                return _selectedConditions;
            }
            set
            {
                SetNotifyingProperty(() => this.SelectedConditions, ref _selectedConditions, value);
            }
        }

        public CommandNameEnum CommandName
        {
            get
            {
                return _commandName;
            }
            private set
            {
                SetNotifyingProperty(() => this.CommandName, ref _commandName, value);
                // The three computed properties depend on the command, so their change is
                // announced together with it.
                OnPropertyChanged("IsTitleReadOnly");
                OnPropertyChanged("FolderQueryPanelVisibility");
                OnPropertyChanged("DragAndDropTextMessageVisibility");
            }
        }

        public FolderDO CurrentFolder
        {
            get
            {
                return _currentFolder;
            }
            private set
            {
                SetNotifyingProperty(() => this.CurrentFolder, ref _currentFolder, value);
                // Each assignment, including the fresh folder set after a sub folder is created,
                // recomputes the path of parent titles.
                DisplayParentsPath();
            }
        }

        /// <summary>
        /// Parent titles from the root down to the direct parent, joined by " -&gt; ".
        /// </summary>
        public string ParentPaths
        {
            get
            {
                return _parentPaths;
            }
            set
            {
                SetNotifyingProperty(() => this.ParentPaths, ref _parentPaths, value);
            }
        }

        /// <summary>
        /// The title is locked only when deleting.
        /// </summary>
        public bool IsTitleReadOnly
        {
            get
            {
                if (_commandName == CommandNameEnum.DeleteFolder)
                {
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns a Visibility name as text: "Visible" for a rule-based folder unless the command
        /// is delete or rename, "Collapsed" otherwise.
        /// </summary>
        public string FolderQueryPanelVisibility
        {
            get
            {
                if (!CurrentFolder.IsRuleBased)
                {
                    return Visibility.Collapsed.ToString();
                }
                else if (_commandName == CommandNameEnum.DeleteFolder || _commandName == CommandNameEnum.RenameFolder)
                {
                    return Visibility.Collapsed.ToString();
                }
                else
                    return Visibility.Visible.ToString();
            }
        }
        public AbstractMessageType OperationMessage
        {
            get
            {
                return _operationMessage;
            }
            set
            {
                SetNotifyingProperty(() => this.OperationMessage, ref _operationMessage, value);
            }
        }
        /// <summary>
        /// The query panel the user fills in to build one condition at a time; AddCondition and
        /// GenerateSQL read its current selection.
        /// </summary>
        public SearchViewModel SearchViewModelObj
        {
            get
            {
                return _searchViewModelObj;
            }
            set
            {
                SetNotifyingProperty(() => this.SearchViewModelObj, ref _searchViewModelObj, value);
            }
        }

        public bool MatchAllConditions
        {
            get
            {
                return _matchAllConditions;
            }
            set
            {
                SetNotifyingProperty(() => this.MatchAllConditions, ref _matchAllConditions, value);
            }
        }

        public int NumConditions
        {
            get { return _numConditions; }
            set { SetNotifyingProperty(() => this.NumConditions, ref _numConditions, value); }
        }

        /// <summary>
        /// The inverse of the rule panel: "Visible" only for folders that are not rule-based.
        /// </summary>
        public string DragAndDropTextMessageVisibility
        {
            get
            {
                if (CurrentFolder.IsRuleBased)
                {
                    return Visibility.Collapsed.ToString();
                }
                else
                    return Visibility.Visible.ToString();
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// The query view model must match the owner's type, because AddCondition and GenerateSQL
        /// cast SearchViewModelObj back to that same type.
        /// </summary>
        private void InitializeSearchViewModelObj()
        {
            if (Owner is ManageListingTemplatesViewModel)
            {
                SearchViewModelObj = new ListingTemplatesQueryViewModel(this);
            }
            else if (Owner is ManageListingsViewModel)
            {
                SearchViewModelObj = new ListingQueryViewModel(this);
            }
            else if (Owner is ManageSalesViewModel)
            {
                SearchViewModelObj = new SalesQueryViewModel(this);
            }
            // Hides the search controls, leaving the panel to pick a field, an operator and
            // values. If Owner matched none of the types above, SearchViewModelObj is still null
            // at this point.
            SearchViewModelObj.ShowAdvancedSearchLink = false;
            SearchViewModelObj.IsSearchButtonVisible = false;
            SearchViewModelObj.SearchWithinSelectedSiteAndSellerVisible = false;
        }

        /// <summary>
        /// Walks up the parent chain with one database lookup per level and writes the result into
        /// ParentPaths.
        /// </summary>
        private void DisplayParentsPath()
        {
            // Cleared first so that a null folder or a root folder shows an empty path.
            ParentPaths = String.Empty;

            if (CurrentFolder == null)
            {
                return;
            }
            else if (CurrentFolder.ParentFolderID != null)
            {
                long? parentFolderID = CurrentFolder.ParentFolderID;
                List<string> titles = new List<string>();
                // The walk ends when a row's ParentFolderID does not read as a long or when a
                // lookup returns no row.
                while (parentFolderID != null)
                {
                    DataTable dtParent = DbManager.GetFolderByID(parentFolderID.Value);
                    if (dtParent != null && dtParent.Rows.Count > 0)
                    {
                        titles.Add(dtParent.Rows[0]["Title"] as string);
                        // The as long? cast yields null for DBNull, which ends the walk at the
                        // root.
                        parentFolderID = dtParent.Rows[0]["ParentFolderID"] as long?;
                    }
                    else break;
                }
                // Titles were collected nearest first; reversing gives root first, so a parent
                // "Boots" under "Shoes" becomes "Shoes -> Boots".
                titles.Reverse();

                foreach (var title in titles)
                {
                    // A separator goes before every title except the first.
                    if (ParentPaths.Length > 0)
                    {
                        ParentPaths += " -> ";
                    }

                    ParentPaths = ParentPaths + title;
                }
            }
        }

        /// <summary>
        /// Validates the panel's current selection, then adds it both as a grid row and as
        /// condition text, so the two stay at the same index.
        /// </summary>
        private void AddCondition()
        {
            this.Message = null;
            // GenerateSQL sets its own error message and returns empty on invalid input, and then
            // nothing is added.
            string searchSqlCondition = GenerateSQL();
            if (String.IsNullOrWhiteSpace(searchSqlCondition))
            {
                return;
            }
            string tmpSqlCondition = searchSqlCondition.Trim();

            // Strips one outer pair of parentheses, so "(l.Qty = 5)" becomes "l.Qty = 5"; the save
            // wraps each stored condition again.
            if (tmpSqlCondition.StartsWith("("))
            {
                tmpSqlCondition = tmpSqlCondition.Remove(0, 1);
                tmpSqlCondition = tmpSqlCondition.Remove(tmpSqlCondition.Length - 1);
            }

            QueryFieldDO queryField = null;
            QueryOperator queryOperator = null;
            object srchValue1 = null;
            object srchValue2 = null;

            // Reads the same selection that GenerateSQL has just validated, cast to the
            // owner-specific query view model.
            if (Owner is ManageListingTemplatesViewModel)
            {
                ListingTemplatesQueryViewModel listingTemplatesQueryViewModel = SearchViewModelObj as ListingTemplatesQueryViewModel;
                queryField = listingTemplatesQueryViewModel.SelectedQueryField;
                queryOperator = listingTemplatesQueryViewModel.SelectedOperator;
                srchValue1 = listingTemplatesQueryViewModel.Value1ToSearch;
                srchValue2 = listingTemplatesQueryViewModel.Value2ToSearch;
            }
            else if (Owner is ManageListingsViewModel)
            {
                ListingQueryViewModel listingQueryViewModel = SearchViewModelObj as ListingQueryViewModel;
                queryField = listingQueryViewModel.SelectedQueryField;
                queryOperator = listingQueryViewModel.SelectedOperator;
                srchValue1 = listingQueryViewModel.Value1ToSearch;
                srchValue2 = listingQueryViewModel.Value2ToSearch;
            }
            else if (Owner is ManageSalesViewModel)
            {
                SalesQueryViewModel salesQueryViewModel = SearchViewModelObj as SalesQueryViewModel;
                queryField = salesQueryViewModel.SelectedQueryField;
                queryOperator = salesQueryViewModel.SelectedOperator;
                srchValue1 = salesQueryViewModel.Value1ToSearch;
                srchValue2 = salesQueryViewModel.Value2ToSearch;
            }
            DataRowView drAvailableCondition = null;

            // Without a current Application no row is added, but the text below still is.
            if (Application.Current != null)
            {
                //Since there are more tracking handlers subscribing to the NotifyCollectionChanged event
                //the action needs to be executed in the UI thread, otherwise there will be exception
                Application.Current.Dispatcher.Invoke(() =>
                {
                    drAvailableCondition = AvailableConditions.AddNew();
                    drAvailableCondition[dcFieldName.ColumnName] = queryField.ColumnName;
                    drAvailableCondition[dcOperator.ColumnName] = queryOperator.Operation.ToString();
                    drAvailableCondition[dcValue1.ColumnName] = srchValue1;
                    drAvailableCondition[dcValue2.ColumnName] = srchValue2;
                    drAvailableCondition.EndEdit();
                }
                , DispatcherPriority.Send); // The Send priority here is the key, it avoids this action being aborted
            }

            // Appended after the row so that both collections grow together.
            this.listOfSearchSqls.Add(tmpSqlCondition);
            this.NumConditions = listOfSearchSqls.Count;
            this.Message = new InfoMessageType("Condition successfully added, you can add more conditions");
        }

        /// <summary>
        /// Deletes the selected rows, and the texts at the same table indices.
        /// </summary>
        private void RemoveCondition()
        {
            if (SelectedConditions == null || SelectedConditions.Count == 0)
            {
                this.Message = new ErrorMessageType("Select at least one condition that is to be removed.");
                return;
            }
            // Table row indices of the selected rows, found by walking the view.
            List<int> indExisting = new List<int>();

            foreach (DataRowView drView in AvailableConditions)
            {
                if (SelectedConditions.Contains(drView))
                {
                    indExisting.Add(AvailableConditions.Table.Rows.IndexOf(drView.Row));
                }
            }
            // Removing from the highest index down keeps the lower indices valid: for indices 1
            // and 3, row 3 goes first and row 1 is still row 1.
            indExisting.Sort();
            indExisting.Reverse();
            foreach (var item in indExisting)
            {
                AvailableConditions.Table.Rows.RemoveAt(item);
                // Same index in the text list, which matches the row only while rows and texts
                // were added in the same order.
                this.listOfSearchSqls.RemoveAt(item);
            }

            this.NumConditions = listOfSearchSqls.Count;

            //Rebind the view
            AvailableConditions = AvailableConditions.Table.AsDataView();
        }

        /// <summary>
        /// Rebuilds grid rows and condition texts from a saved statement of the form "(c1) OR (c2)"
        /// or "(c1) AND (c2)". It works in three passes: the OR separators, then the AND
        /// separators, then the remainder.
        /// </summary>
        private void DecodeSQL(String sqlStatement)
        {
            string sqlStatementStr = sqlStatement;
            int pos1 = 0;
            int pos2 = 0;
            string withinCondition = String.Empty;
            // The save joins "(condition)" by " AND " or " OR "; an OR inside one condition, e.g.
            // "(l.Title IS NULL OR l.Title != N'x')", doesn't make the folder match any condition.
            MatchAllConditions = sqlStatementStr.IndexOf(") OR (") == -1;
            // Each pass takes the text between the first "(" and the first ") OR ". For "(a.X = 1)
            // OR (a.Y = 2)", pos1 is 0 and pos2 is 8, so the condition is "a.X = 1" and the
            // remainder from index 13 is "(a.Y = 2)".
            do
            {
                pos1 = sqlStatementStr.IndexOf("(");
                pos2 = sqlStatementStr.IndexOf(") OR ");
                withinCondition = String.Empty;
                if (pos1 == -1 || pos2 == -1)
                {
                    break;
                }
                else
                {
                    // Excludes both parentheses, so ParseSqlAndAddToDataTable sees text without a
                    // leading "(".
                    withinCondition = sqlStatementStr.Substring(pos1 + 1, pos2 - 1 - (pos1 + 1) + 1);
                    ParseSqlAndAddToDataTable(withinCondition);
                    // Skips the five characters of ") OR ".
                    sqlStatementStr = sqlStatementStr.Substring(pos2 + 5);
                }

            } while (pos1 != -1 && pos2 != -1);

            // The AND pass keeps the parentheses on each condition, and ParseSqlAndAddToDataTable
            // strips them.
            do
            {
                pos1 = sqlStatementStr.IndexOf("(");
                pos2 = sqlStatementStr.IndexOf(") AND ");
                withinCondition = String.Empty;
                if (pos1 == -1 || pos2 == -1)
                {
                    break;
                }
                else
                {
                    // Runs from "(" through ")" inclusive, taking "(a.X = 1)" out of "(a.X = 1)
                    // AND (a.Y = 2)".
                    withinCondition = sqlStatementStr.Substring(pos1, pos2 - pos1 + 1);
                    ParseSqlAndAddToDataTable(withinCondition);
                    sqlStatement.TrimStart("(".ToCharArray());
                    sqlStatement.TrimEnd(")".ToCharArray());
                    // Skips the six characters of ") AND ".
                    sqlStatementStr = sqlStatementStr.Substring(pos2 + 6);
                }

            } while (pos1 != -1 && pos2 != -1);
            // The last condition has no separator after it, so it is parsed here; a statement with
            // a single condition comes straight to this line.
            ParseSqlAndAddToDataTable(sqlStatementStr);
        }

        /// <summary>
        /// Turns one saved condition into grid rows and texts and then rebinds the view. A
        /// parenthesised condition is unwrapped and read either as one Between or as one
        /// single-operator condition.
        /// </summary>
        private void ParseSqlAndAddToDataTable(string sqlCondition)
        {
            string tmpSqlCondition = sqlCondition.Trim();

            if (tmpSqlCondition.StartsWith("("))
            {
                tmpSqlCondition = tmpSqlCondition.Remove(0, 1);
                tmpSqlCondition = tmpSqlCondition.Remove(tmpSqlCondition.Length - 1);

                // Between is ">= AND <="; other conditions may hold an AND of their own, e.g.
                // "l.Title IS NOT NULL AND l.Title != ''", and are read as one condition.
                if (tmpSqlCondition.Contains(" AND ") && tmpSqlCondition.Contains(">=") && tmpSqlCondition.Contains("<="))
                {
                    // Example "l.Price >= 10 AND l.Price <= 20": point is 1, ">=" is at 8, "AND"
                    // at 14 and "<=" at 26, giving field "Price", starting value "10" and ending
                    // value "20".
                    int point = tmpSqlCondition.IndexOf(".");
                    int greaterThanEqualto = tmpSqlCondition.IndexOf(">=");
                    int and = tmpSqlCondition.IndexOf("AND");
                    int lessThanEqualto = tmpSqlCondition.IndexOf("<=");
                    DataRowView drAvailableCondition = null;

                    if (Application.Current != null)
                    {
                        //Since there are more tracking handlers subscribing to the NotifyCollectionChanged event
                        //the action needs to be executed in the UI thread, otherwise there will be exception
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            drAvailableCondition = AvailableConditions.AddNew();
                            drAvailableCondition[dcOperator.ColumnName] = OperationEnum.Between.ToString();

                            // The field name is taken from after the first "." up to the ">=", so
                            // only the left side's column name is used.
                            drAvailableCondition[dcFieldName.ColumnName] = tmpSqlCondition.Substring(point + 1, greaterThanEqualto - 1 - (point + 1) + 1).Trim();
                            drAvailableCondition[dcValue1.ColumnName] = tmpSqlCondition.Substring(greaterThanEqualto + 2, and - 1 - (greaterThanEqualto + 2) + 1).Trim();
                            drAvailableCondition[dcValue2.ColumnName] = tmpSqlCondition.Substring(lessThanEqualto + 2).Trim();
                            drAvailableCondition.EndEdit();
                        }
                        , DispatcherPriority.Send); // The Send priority here is the key, it avoids this action being aborted
                    }
                    // One text for the whole Between, so that one grid row and one text stay
                    // paired.
                    this.listOfSearchSqls.Add(tmpSqlCondition);
                }
                else
                {
                    ExtractUranarySql(tmpSqlCondition);
                }
            }
            else
            {
                // Without a leading parenthesis, as with conditions from the OR pass, the text is
                // split at its first " AND " into two single-operator conditions, each with its
                // own row and text.
                if (tmpSqlCondition.Contains(" AND "))
                {
                    int and = tmpSqlCondition.IndexOf(" AND ");
                    string leftExpr = tmpSqlCondition.Substring(0, and);
                    string rightExpr = tmpSqlCondition.Substring(and + 5);

                    ExtractUranarySql(leftExpr);
                    ExtractUranarySql(rightExpr);
                }
                else
                {
                    ExtractUranarySql(tmpSqlCondition);
                }
            }

            //Rebind the view
            AvailableConditions = AvailableConditions.Table.AsDataView();
        }

        /// <summary>
        /// Parses "alias.Field operator value" into one grid row: the field name after the first
        /// ".", the operator by pattern, and the value with quotes and percent signs removed. The
        /// unchanged text is appended to listOfSearchSqls.
        /// </summary>
        private void ExtractUranarySql(string sqlCondition)
        {
            DataRowView drAvailableCondition = null;
            if (Application.Current != null)
            {
                //Since there are more tracking handlers subscribing to the NotifyCollectionChanged event
                //the action needs to be executed in the UI thread, otherwise there will be exception
                Application.Current.Dispatcher.Invoke(() =>
                {
                    drAvailableCondition = AvailableConditions.AddNew();

                    int point = 0;
                    int operatorPoint = 0;
                    // Length of the operator text, used to skip past it to the value; it stays 1
                    // for "=", ">" and "<".
                    int numOperatorChar = 1;
                    point = sqlCondition.IndexOf(".");
                    // Two-character operators are checked before "=", ">" and "<", and "NOT LIKE"
                    // before "LIKE", because each shorter pattern also occurs inside the longer
                    // one.
                    if (sqlCondition.Contains(">="))
                    {
                        numOperatorChar = 2;
                        operatorPoint = sqlCondition.IndexOf(">=");
                        drAvailableCondition[dcOperator.ColumnName] = OperationEnum.GreaterThanEqualTo.ToString();
                    }
                    else if (sqlCondition.Contains("<="))
                    {
                        numOperatorChar = 2;
                        operatorPoint = sqlCondition.IndexOf("<=");
                        drAvailableCondition[dcOperator.ColumnName] = OperationEnum.LessThanEqualTo.ToString();
                    }
                    else if (sqlCondition.Contains("!="))
                    {
                        numOperatorChar = 2;
                        operatorPoint = sqlCondition.IndexOf("!=");
                        drAvailableCondition[dcOperator.ColumnName] = OperationEnum.NotEqualTo.ToString();
                    }
                    else if (sqlCondition.Contains("="))
                    {
                        operatorPoint = sqlCondition.IndexOf("=");
                        drAvailableCondition[dcOperator.ColumnName] = OperationEnum.EqualTo.ToString();
                    }
                    else if (sqlCondition.Contains(">"))
                    {
                        operatorPoint = sqlCondition.IndexOf(">");
                        drAvailableCondition[dcOperator.ColumnName] = OperationEnum.GreaterThan.ToString();
                    }
                    else if (sqlCondition.Contains("<"))
                    {
                        operatorPoint = sqlCondition.IndexOf("<");
                        drAvailableCondition[dcOperator.ColumnName] = OperationEnum.LessThan.ToString();
                    }
                    else if (sqlCondition.Contains("IS NULL"))
                    {
                        numOperatorChar = 7;
                        operatorPoint = sqlCondition.IndexOf("IS NULL");
                        drAvailableCondition[dcOperator.ColumnName] = OperationEnum.IsNull.ToString();
                    }
                    else if (sqlCondition.Contains("IS NOT NULL"))
                    {
                        numOperatorChar = 11;
                        operatorPoint = sqlCondition.IndexOf("IS NOT NULL");
                        drAvailableCondition[dcOperator.ColumnName] = OperationEnum.IsNotNull.ToString();
                    }
                    else if (sqlCondition.Contains("NOT LIKE"))
                    {
                        numOperatorChar = 8;
                        operatorPoint = sqlCondition.IndexOf("NOT LIKE");
                        // The '% and %' positions show where the wildcards sit. Both present gives
                        // the contains form, only a leading one gives the ending-with form, and
                        // only a trailing one gives the starting-with form; with neither, the
                        // operator cell stays empty.
                        int percentPointBefore = sqlCondition.IndexOf("'%");
                        // When '% is absent (-1), the search for %' starts at index 1.
                        int percentPointAfter = sqlCondition.IndexOf("%'", percentPointBefore + 2);
                        if (percentPointBefore != -1 && percentPointAfter != -1)
                        {
                            drAvailableCondition[dcOperator.ColumnName] = OperationEnum.DoesNotContain.ToString();
                        }
                        else if (percentPointBefore != -1)
                        {
                            drAvailableCondition[dcOperator.ColumnName] = OperationEnum.NotEndingWith.ToString();
                        }
                        else if (percentPointAfter != -1)
                        {
                            drAvailableCondition[dcOperator.ColumnName] = OperationEnum.NotStartingWith.ToString();
                        }
                    }
                    else if (sqlCondition.Contains("LIKE"))
                    {
                        numOperatorChar = 4;
                        operatorPoint = sqlCondition.IndexOf("LIKE");
                        // Same wildcard reading as in the NOT LIKE branch, mapped to the positive
                        // operators.
                        int percentPointBefore = sqlCondition.IndexOf("'%");
                        int percentPointAfter = sqlCondition.IndexOf("%'", percentPointBefore + 2);
                        if (percentPointBefore != -1 && percentPointAfter != -1)
                        {
                            drAvailableCondition[dcOperator.ColumnName] = OperationEnum.Contains.ToString();
                        }
                        else if (percentPointBefore != -1)
                        {
                            drAvailableCondition[dcOperator.ColumnName] = OperationEnum.EndingWith.ToString();
                        }
                        else if (percentPointAfter != -1)
                        {
                            drAvailableCondition[dcOperator.ColumnName] = OperationEnum.StartingWith.ToString();
                        }

                    }
                    // Example "l.Title LIKE N'%abc%'": point is 1 and LIKE is at 8, so the field
                    // is "Title", and the value text "N'%abc%'" becomes "abc" once the N, the
                    // quotes and the percent signs are removed.
                    drAvailableCondition[dcFieldName.ColumnName] = sqlCondition.Substring(point + 1, operatorPoint - 1 - (point + 1) + 1).Trim();
                    // For IS NULL and IS NOT NULL nothing follows the operator, so the value ends
                    // up empty.
                    string srchValue1 = sqlCondition.Substring(operatorPoint + numOperatorChar).Trim();
                    // Text is written as N'...' (SearchViewModel.GenerateSearchSqlCondition).
                    srchValue1 = srchValue1.StartsWith("N'") ? srchValue1.Substring(1) : srchValue1;
                    // All quotes and percent signs are removed, including any inside the value
                    // itself.
                    srchValue1 = srchValue1.Replace("'", "");
                    srchValue1 = srchValue1.Replace("%", "");
                    drAvailableCondition[dcValue1.ColumnName] = srchValue1;
                    drAvailableCondition.EndEdit();

                }
                , DispatcherPriority.Send); // The Send priority here is the key, it avoids this action being aborted
            }
            sqlCondition.TrimStart("(".ToCharArray());
            sqlCondition.TrimEnd(")".ToCharArray());
            // The text is stored as received, once per call, matching the single row added above.
            this.listOfSearchSqls.Add(sqlCondition);
        }

        /// <summary>
        /// Runs the delete or the save, and in either case re-initializes the owner's folder list
        /// through the finally block, even after a validation message or an exception.
        /// </summary>
        private void SaveFolder()
        {
            try
            {
                // A delete skips the title and condition checks of a save.
                if (_commandName == CommandNameEnum.DeleteFolder)
                {
                    DeleteFolder();
                    return;
                }
                else
                {
                    SaveFolderInternal();
                }
            }
            finally
            {
                InitializeOwnersFoldersViewModel();
            }
        }

        /// <summary>
        /// Checks the title and conditions, builds the SQL, saves, and then either prepares a blank
        /// folder for another create or closes the editor.
        /// </summary>
        private void SaveFolderInternal()
        {
            this.Message = new InfoMessageType("Saving folder. Please stand by...");

            if (String.IsNullOrWhiteSpace(CurrentFolder.Title))
            {
                this.Message = new ErrorMessageType("Folder title must be entered.");
                return;
            }

            DbConnection conn = DbManager.GetConnection(true);
            DbTransaction trans = null;
            using (conn)
            {
                // The title lookup is per folder type; a null table means the query itself failed.
                DataTable dt = DbManager.GetFolderByTitle(CurrentFolder.FolderType, CurrentFolder.Title);
                if (dt == null)
                {
                    this.Message = new ErrorMessageType("An error occurred while accessing the database. Please ensure that this computer can access the computer hosting the database.");
                    return;
                }
                DataRow row = null;
                // A row with the same title is accepted only when it is this folder itself, as
                // when editing without changing the title.
                if (dt.Rows.Count > 0)
                {
                    row = dt.Rows[0];
                    long folderID = Convert.ToInt64(row["FolderID"]);
                    if (CurrentFolder.FolderID != folderID)
                    {
                        this.Message = new ErrorMessageType("There is already a folder by this title.");
                        return;
                    }
                }

                // Renaming keeps the stored SQL, so only the other commands on rule-based folders
                // need at least one condition.
                if (CurrentFolder.IsRuleBased && CommandName != CommandNameEnum.RenameFolder && listOfSearchSqls.Count == 0)
                {
                    this.Message = new ErrorMessageType("At least one condition must be added");
                    return;
                }

                // The prefix is used only for new folders without rules; a folder type other than
                // these four leaves it empty.
                string tablePrefix = String.Empty;
                if (CurrentFolder.FolderType == FolderTypeEnum.Products)
                {
                    tablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.Products);
                }
                else if (CurrentFolder.FolderType == FolderTypeEnum.ListingTemplates)
                {
                    tablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.ListingTemplates);
                }
                else if (CurrentFolder.FolderType == FolderTypeEnum.Listings)
                {
                    tablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.Listing);
                }
                else if (CurrentFolder.FolderType == FolderTypeEnum.Sales)
                {
                    tablePrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.Transactions);
                }

                // A new folder has FolderID 0 until its first successful save.
                if (CurrentFolder.FolderID == 0)
                {
                    CurrentFolder.IsSystem = false;
                    CurrentFolder.DisplayOrder = 0;
                }

                // Texts "l.Qty = 5" and "l.Price > 2" give "(l.Qty = 5) AND (l.Price > 2)", or the
                // same joined with " OR " when MatchAllConditions is false; DecodeSQL reads this
                // form back, and the count statement gets the same text.
                if (CurrentFolder.IsRuleBased && CommandName != CommandNameEnum.RenameFolder)
                {
                    string sqlCondition = String.Empty;
                    foreach (var sql in this.listOfSearchSqls)
                    {
                        if (!String.IsNullOrWhiteSpace(sqlCondition))
                        {
                            if (MatchAllConditions)
                            {
                                sqlCondition += " AND ";
                            }
                            else
                            {
                                sqlCondition += " OR ";
                            }
                        }
                        sqlCondition += ("(" + sql + ")");
                    }
                    CurrentFolder.SQLStatement = sqlCondition;
                    CurrentFolder.CountSQLStatement = sqlCondition;
                }

                // Decided before the first save, since FolderID stays 0 only until a save
                // succeeds.
                bool newFolder = false;
                if (!CurrentFolder.IsRuleBased && CurrentFolder.FolderID == 0)
                {
                    newFolder = true;
                }
                // For a new folder this first save assigns FolderID, which the statement below
                // needs.
                DbManager.SaveFolder(CurrentFolder);

                if (CurrentFolder.FolderID == 0)//The folder has not successfully been saved
                {
                    this.Message = new ErrorMessageType("An error occurred while saving the folder. Please try again after some time. If the error persists, please contact support.");
                    return;
                }
                else
                {
                    if (newFolder)
                    {
                        // A folder without rules selects items by their FolderID column, so prefix
                        // p and new ID 42 give "p.FolderID = 42".
                        CurrentFolder.SQLStatement = tablePrefix + ".FolderID = " + CurrentFolder.FolderID;
                        CurrentFolder.CountSQLStatement = tablePrefix + ".FolderID = " + CurrentFolder.FolderID;
                    }
                    // The second save stores that statement; for other folders it repeats the save
                    // with the same values.
                    DbManager.SaveFolder(CurrentFolder);
                    // Runs only when a sub folder with a positive parent ID was created;
                    // MoveFolderItems gets the parent ID and the new folder ID.
                    if (_commandName == CommandNameEnum.CreateSubFolder && CurrentFolder.ParentFolderID != null && CurrentFolder.ParentFolderID.Value > 0)
                    {
                        DbManager.MoveFolderItems(CurrentFolder.ParentFolderID.Value, CurrentFolder.FolderID
                            , conn, trans);
                    }
                    this.Message = new InfoMessageType("Folder details successfully saved.");
                }

                // After a create, the editor stays open with a fresh folder that has the same
                // parent, type and rule flag, so another one can be created.
                if (_commandName == CommandNameEnum.CreateSubFolder)
                {
                    FolderDO nextFolder = new FolderDO(Owner);
                    nextFolder.FolderType = CurrentFolder.FolderType;
                    nextFolder.ParentFolderID = CurrentFolder.ParentFolderID;
                    nextFolder.IsRuleBased = CurrentFolder.IsRuleBased;
                    CurrentFolder = nextFolder;
                }
                else
                {
                    // The other commands close the editor once the save succeeds.
                    CloseCommand.ExecuteInCallingThread(true);
                }
            }
        }

        /// <summary>
        /// Refreshes the folder view model only for the three manager owner types; other owners are
        /// left alone.
        /// </summary>
        private void InitializeOwnersFoldersViewModel()
        {
            if (this.Owner is ManageListingTemplatesViewModel)
            {
                (this.Owner as ManageListingTemplatesViewModel).NewFoldersViewModelObj.Initialize();
            }
            else if (this.Owner is ManageListingsViewModel)
            {
                (this.Owner as ManageListingsViewModel).NewFoldersViewModelObj.Initialize();
            }
            else if (this.Owner is ManageSalesViewModel)
            {
                (this.Owner as ManageSalesViewModel).NewFoldersViewModelObj.Initialize();
            }
        }

        /// <summary>
        /// Collects the folder and all its descendants, then deletes each one and calls
        /// MoveFolderItems with a null target for it.
        /// </summary>
        private void DeleteFolder()
        {
            this.Message = new InfoMessageType("Deleting folder. Please stand by...");

            List<long> folderIDs = new List<long>();
            folderIDs.Add(CurrentFolder.FolderID);

            DbConnection conn = DbManager.GetConnection(true);
            DbTransaction trans = null;
            using (conn)
            {
                // The list grows while it is walked, and the loop rechecks Count, so it reaches
                // every level: for A with children B and C, and B with child D, the list becomes
                // A, B, C, D.
                for (int i = 0; i < folderIDs.Count; i++)
                {
                    DataTable dtSubFolders = DbManager.GetAllSubFoldersByParentFolderID(folderIDs[i], conn, trans);
                    if (dtSubFolders == null || dtSubFolders.Rows.Count == 0)
                    {
                        continue;
                    }

                    foreach (DataRow subfolderRow in dtSubFolders.Rows)
                    {
                        folderIDs.Add(Convert.ToInt64(subfolderRow["FolderID"]));
                    }
                }

                // Parents come before their children in this order.
                foreach (var folderID in folderIDs)
                {
                    DbManager.DeleteFolder(folderID, conn, trans);
                    DbManager.MoveFolderItems(folderID, null, conn, trans);
                }
            }

            this.Message = new InfoMessageType("Folder successfully deleted.");
            CloseCommand.ExecuteInCallingThread(true);
        }

        /// <summary>
        /// Builds one condition from the panel's selection and tries it as a count query. It
        /// returns the untransformed condition, or empty after setting an error message.
        /// </summary>
        private string GenerateSQL()
        {
            string tmpSqlAndValidationConditionForSrch = String.Empty;
            QueryFieldDO queryField = null;
            QueryOperator queryOperator = null;
            object srchValue1 = null;
            object srchValue2 = null;
            if (Owner is ManageListingTemplatesViewModel)
            {
                ListingTemplatesQueryViewModel listingTemplatesQueryViewModel = SearchViewModelObj as ListingTemplatesQueryViewModel;
                queryField = listingTemplatesQueryViewModel.SelectedQueryField;
                queryOperator = listingTemplatesQueryViewModel.SelectedOperator;
                srchValue1 = listingTemplatesQueryViewModel.Value1ToSearch;
                srchValue2 = listingTemplatesQueryViewModel.Value2ToSearch;
            }
            else if (Owner is ManageListingsViewModel)
            {
                ListingQueryViewModel listingQueryViewModel = SearchViewModelObj as ListingQueryViewModel;
                queryField = listingQueryViewModel.SelectedQueryField;
                queryOperator = listingQueryViewModel.SelectedOperator;
                srchValue1 = listingQueryViewModel.Value1ToSearch;
                srchValue2 = listingQueryViewModel.Value2ToSearch;
            }
            else if (Owner is ManageSalesViewModel)
            {
                SalesQueryViewModel salesQueryViewModel = SearchViewModelObj as SalesQueryViewModel;
                queryField = salesQueryViewModel.SelectedQueryField;
                queryOperator = salesQueryViewModel.SelectedOperator;
                srchValue1 = salesQueryViewModel.Value1ToSearch;
                srchValue2 = salesQueryViewModel.Value2ToSearch;
            }

            // A non-empty return is a validation error; the condition text arrives through the out
            // parameter.
            string errMsg = SearchViewModel.GenerateSearchSqlCondition(queryField, queryOperator, srchValue1, srchValue2, out tmpSqlAndValidationConditionForSrch);
            if (!String.IsNullOrWhiteSpace(errMsg))
            {
                Message = new ErrorMessageType(errMsg);
                return String.Empty;
            }
            string tmpSql = String.Empty;

            // The condition is rewritten per owner type only for the trial query; the caller gets
            // and stores the untransformed form.
            if (Owner is ManageListingTemplatesViewModel)
            {
                tmpSql = BLManager.TransformSqlConditionForListingTemplates(tmpSqlAndValidationConditionForSrch, null, null, null, true);
            }
            else if (Owner is ManageListingsViewModel)
            {
                tmpSql = BLManager.TransformSqlConditionForListings(tmpSqlAndValidationConditionForSrch, null, null, null, true);
            }
            else if (Owner is ManageSalesViewModel)
            {
                tmpSql = BLManager.TransformSqlConditionForSales(tmpSqlAndValidationConditionForSrch, null, null, null, true);
            }

            // Any exception from the trial count is reported as invalid values, and the caller
            // then adds nothing.
            try
            {
                DbManager.ExecuteCountSQL(tmpSql);
            }
            catch (Exception ex)
            {
                Message = new ErrorMessageType("Invalid search value(s).");
                return String.Empty;
            }
            return tmpSqlAndValidationConditionForSrch;
        }
        #endregion
    }
}
