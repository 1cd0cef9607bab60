/*
 * Builds a compound search condition for one of four views by letting the user add conditions one
 * at a time and then joining them. The constructor picks an embedded query view model from
 * ViewType. AddCondition reads the field, operator and values from that view model, turns them
 * into an SQL condition and checks it by running a count query. On success it appends the text to
 * listOfSearchSqls and a display row to the AvailableConditions table. RemoveCondition deletes
 * selected rows together with the texts at the same positions, so row i and text i must stay
 * aligned, and GetFinalSQL joins the stored texts with AND or OR once ExecuteAdvancedSearch has
 * passed validation.
 */
using Common;
using Main.DatabaseManager;
using Main.DataObject;
using Main.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows;

namespace Main.ViewModel
{
    public class AdvancedSearchViewModel : BaseViewModel
    {
        private RelayCommand _addConditionCommand = null;
        /// <summary>
        /// Created on first read and cached, so every binding shares one command; it runs
        /// AddCondition and ignores the command parameter.
        /// </summary>
        public RelayCommand AddConditionCommand
        {
            get
            {
                if (_addConditionCommand == null)
                {
                    _addConditionCommand = new RelayCommand((p1) => AddCondition());
                }
                return _addConditionCommand;
            }
        }

        private RelayCommand _removeConditionCommand = null;
        /// <summary>
        /// Same lazy pattern; RemoveCondition works from SelectedConditions, not from the command
        /// parameter.
        /// </summary>
        public RelayCommand RemoveConditionCommand
        {
            get
            {
                if (_removeConditionCommand == null)
                {
                    _removeConditionCommand = new RelayCommand((p1) => RemoveCondition());
                }
                return _removeConditionCommand;
            }
        }

        /// <summary>
        /// One SQL condition text per added condition, kept in the same order as the rows of the
        /// AvailableConditions table; NumConditions mirrors its count.
        /// </summary>
        private List<string> listOfSearchSqls = new List<string>();

        private RelayCommand _executeAdvancedSearchCommand = null;
        /// <summary>
        /// Runs ExecuteAdvancedSearch, which only goes on when at least one condition has been
        /// added.
        /// </summary>
        public RelayCommand ExecuteAdvancedSearchCommand
        {
            get
            {
                if (_executeAdvancedSearchCommand == null)
                {
                    _executeAdvancedSearchCommand = new RelayCommand((p1) => ExecuteAdvancedSearch());
                }
                return _executeAdvancedSearchCommand;
            }
        }

        /// <summary>
        /// The four display columns are kept as fields so GenerateSQL can fill a new row by their
        /// column names.
        /// </summary>
        private DataColumn dcFieldName = new DataColumn("Field name", typeof(string));
        private DataColumn dcOperator = new DataColumn("Operator", typeof(string));
        private DataColumn dcValue1 = new DataColumn("Starting Value", typeof(string));
        private DataColumn dcValue2 = new DataColumn("Ending Value", typeof(string));

        private DataView _availableConditions;
        /// <summary>
        /// A view over the table of display rows, one per added condition; the setter is private
        /// and RemoveCondition reassigns it to hand the UI a new view.
        /// </summary>
        public DataView AvailableConditions
        {
            get
            {
                return _availableConditions;
            }
            private set
            {
                SetNotifyingProperty(() => this.AvailableConditions, ref _availableConditions, value);
            }
        }

        List<DataRowView> _selectedConditions;
        /// <summary>
        /// Filled by the UI with the rows chosen for removal; RemoveCondition matches them against
        /// the rows of AvailableConditions with List.Contains.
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

        #region ViewType
        private ViewTypeEnum _viewType;
        /// <summary>
        /// Fixed by the constructor; it chooses both the embedded query view model and the count
        /// SQL used to test each condition.
        /// </summary>
        public ViewTypeEnum ViewType
        {
            get
            {
                return _viewType;
            }
            private set
            {
                SetNotifyingProperty(() => this.ViewType, ref _viewType, value);
            }
        }
        #endregion

        #region SearchViewModelObj

        private SearchViewModel _searchViewModelObj = null;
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

        #endregion

        #region MatchAllConditions

        private bool _matchAllConditions;
        /// <summary>
        /// True joins the conditions with AND in GetFinalSQL, false joins them with OR; the
        /// constructor starts it at true.
        /// </summary>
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

        #endregion

        #region NumConditions

        private int _numConditions;
        /// <summary>
        /// Reassigned after every add or remove so bound views see the current number of stored
        /// conditions.
        /// </summary>
        public int NumConditions
        {
            get
            {
                return _numConditions;
            }
            set
            {
                SetNotifyingProperty(() => this.NumConditions, ref _numConditions, value);
            }
        }

        #endregion

        public AdvancedSearchViewModel(BaseViewModel owner, ViewTypeEnum viewType) : base(owner)
        {
            this.Header = "Advanced Search";
            // ViewType must be set before InitializeSearchViewModelObj, which reads the backing
            // field to pick the query view model.
            this.ViewType = viewType;
            this.InitializeSearchViewModelObj();
            this.MatchAllConditions = true;
            this.IsIncludeArchivedVisible = true;

            #region DataTable
            DataTable dt = new DataTable();
            dt.Columns.Add(this.dcFieldName);
            dt.Columns.Add(this.dcOperator);
            dt.Columns.Add(this.dcValue1);
            dt.Columns.Add(this.dcValue2);
            #endregion

            this.AvailableConditions = dt.AsDataView();
            // AddNew in GenerateSQL relies on AllowNew being true on this view.
            this.AvailableConditions.AllowNew = true;
            // The list is still empty at this point, so the count starts at 0.
            this.NumConditions = this.listOfSearchSqls.Count;
        }

        /// <summary>
        /// Creates the query view model for the current view type with this instance as its owner
        /// and sets its ShowAdvancedSearchLink to false. A view type other than these four leaves
        /// SearchViewModelObj unchanged.
        /// </summary>
        private void InitializeSearchViewModelObj()
        {
            if (this._viewType == ViewTypeEnum.ProductView)
            {
                this.SearchViewModelObj = new ProductQueryViewModel(this);
                (this.SearchViewModelObj as ProductQueryViewModel).ShowAdvancedSearchLink = false;
            }
            else if (this._viewType == ViewTypeEnum.ListingTemplateView)
            {
                this.SearchViewModelObj = new ListingTemplatesQueryViewModel(this);
                (this.SearchViewModelObj as ListingTemplatesQueryViewModel).ShowAdvancedSearchLink = false;
            }
            else if (this._viewType == ViewTypeEnum.ListingView)
            {
                this.SearchViewModelObj = new ListingQueryViewModel(this);
                (this.SearchViewModelObj as ListingQueryViewModel).ShowAdvancedSearchLink = false;
            }
            else if (this._viewType == ViewTypeEnum.TransactionView)
            {
                this.SearchViewModelObj = new SalesQueryViewModel(this);
                (this.SearchViewModelObj as SalesQueryViewModel).ShowAdvancedSearchLink = false;
            }
        }

        private void AddCondition()
        {
            // Clears any earlier message first, so any message left after this call comes from
            // GenerateSQL.
            this.Message = null;

            string sqlCondition = this.GenerateSQL();
            // A blank result means GenerateSQL rejected the condition and has already set Message,
            // so nothing is stored.
            if (string.IsNullOrWhiteSpace(sqlCondition))
            {
                return;
            }
            this.listOfSearchSqls.Add(sqlCondition);

            this.NumConditions = this.listOfSearchSqls.Count;
        }

        private void RemoveCondition()
        {
            // With nothing selected only an error message is set and both the table and the list
            // stay unchanged.
            if (this.SelectedConditions == null || this.SelectedConditions.Count == 0)
            {
                this.Message = new ErrorMessageType("Select at least one condition that is to be removed.");
                return;
            }

            // Collects the table positions of the selected rows; since each table row was added
            // together with its text, the same index removes both.
            List<int> indicesToDelete = new List<int>();
            foreach (DataRowView drv in this.AvailableConditions)
            {
                if (this.SelectedConditions.Contains(drv))
                {
                    indicesToDelete.Add(this.AvailableConditions.Table.Rows.IndexOf(drv.Row));
                }
            }
            // Deleting from the highest index down keeps the lower indices valid. For selected
            // rows 1 and 3, removing 3 then 1 works, whereas removing 1 first would shift the old
            // row 3 to position 2.
            indicesToDelete.Sort();
            indicesToDelete.Reverse();
            foreach (int i in indicesToDelete)
            {
                this.AvailableConditions.Table.Rows.RemoveAt(i);
                this.listOfSearchSqls.RemoveAt(i);
            }

            this.NumConditions = this.listOfSearchSqls.Count;

            //refresh all rows so that the row numbers get updated
            this.AvailableConditions = this.AvailableConditions.Table.AsDataView();
        }

        /// <summary>
        /// Reads the current field, operator and values from the embedded query view model and
        /// builds an SQL condition from them. The condition is returned only after a count query
        /// using it runs without an exception, and on that path a display row is also added. Any
        /// rejection sets an error Message and returns an empty string.
        /// </summary>
        private string GenerateSQL()
        {
            SearchViewModel svm = null;

            if (this.ViewType == ViewTypeEnum.ProductView)
            {
                svm = this.SearchViewModelObj as ProductQueryViewModel;
            }
            else if (this.ViewType == ViewTypeEnum.ListingTemplateView)
            {
                svm = this.SearchViewModelObj as ListingTemplatesQueryViewModel;
            }
            else if (this.ViewType == ViewTypeEnum.ListingView)
            {
                svm = this.SearchViewModelObj as ListingQueryViewModel;
            }
            else if (this.ViewType == ViewTypeEnum.TransactionView)
            {
                svm = this.SearchViewModelObj as SalesQueryViewModel;
            }

            QueryFieldDO queryField = svm.SelectedQueryField;
            QueryOperator queryOperator = svm.SelectedOperator;
            object srchValue1 = svm.Value1ToSearch;
            object srchValue2 = svm.Value2ToSearch;
            string errorMsg = "";
            // The return value of GenerateSearchSqlCondition is handled as an error text and its
            // out parameter as the SQL condition: a non-blank return is shown as the error and
            // ends the method.
            string searchCondition = SearchViewModel.GenerateSearchSqlCondition(queryField, queryOperator, srchValue1, srchValue2, out errorMsg);
            if (!string.IsNullOrWhiteSpace(searchCondition))
            {
                this.Message = new ErrorMessageType(searchCondition);
                return string.Empty;
            }

            string testSQL = string.Empty;

            if (this.ViewType == ViewTypeEnum.ProductView)
            {
                // For products, a condition that mentions the ProductsDescription table prefix
                // followed by a dot needs the count SQL of the products view with descriptions;
                // otherwise the plain products view is used. Either way the condition is appended
                // after AND.
                string descriptionPrefix = BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.ProductsDescription);
                bool useProductsViewWithDescription = false;
                if (errorMsg.Contains(descriptionPrefix + "."))
                {
                    useProductsViewWithDescription = true;
                }

                if (useProductsViewWithDescription)
                {
                    testSQL = DbManager.GetProductsViewWithDescriptionCountSQL() + " AND " + errorMsg;
                }
                else
                {
                    testSQL = DbManager.GetProductsViewCountSQL() + " AND " + errorMsg;
                }
            }
            else if (this.ViewType == ViewTypeEnum.ListingTemplateView)
            {
                // The other view types pass the condition through a BLManager transform; any view
                // type other than product, listing template or listing falls through to the sales
                // transform.
                testSQL = BLManager.TransformSqlConditionForListingTemplates(errorMsg, null, null, null, true);
            }
            else if (this.ViewType == ViewTypeEnum.ListingView)
            {
                testSQL = BLManager.TransformSqlConditionForListings(errorMsg, null, null, null, true);
            }
            else
            {
                testSQL = BLManager.TransformSqlConditionForSales(errorMsg, null, null, null, true);
            }

            // Running the count query is the validation: any exception marks the values invalid,
            // and the count itself is not used.
            try
            {
                this.Message = new InfoMessageType("Validating. Please stand by...");
                DbManager.ExecuteCountSQL(testSQL, null, null, null, true);
                this.Message = null;
            }
            catch (Exception)
            {
                this.Message = new ErrorMessageType("Invalid search value(s).");
                return string.Empty;
            }

            // The display row is only added when a WPF Application exists; Dispatcher.Invoke runs
            // the addition on the UI thread and waits for it to finish.
            if (Application.Current != null)
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    // AddNew starts a pending row in the view, and EndEdit commits it to the table
                    // after the existing rows.
                    DataRowView drvNew = this.AvailableConditions.AddNew();
                    drvNew[this.dcOperator.ColumnName] = queryOperator.Title;
                    drvNew[this.dcFieldName.ColumnName] = queryField.ColumnName;
                    drvNew[this.dcValue1.ColumnName] = srchValue1;
                    drvNew[this.dcValue2.ColumnName] = srchValue2;

                    drvNew.EndEdit();
                });
            }

            // This condition text is what AddCondition stores in listOfSearchSqls.
            return errorMsg;
        }

        private void ExecuteAdvancedSearch()
        {
            // CloseCommand runs with true only when ValidateSearch succeeds; otherwise its error
            // message stays visible.
            if (this.ValidateSearch())
            {
                this.CloseCommand.Execute(true);
            }
        }

        /// <summary>
        /// Fails with an error message when no condition has been added; on success it clears
        /// Message.
        /// </summary>
        internal bool ValidateSearch()
        {
            if (this.listOfSearchSqls.Count == 0)
            {
                this.Message = new ErrorMessageType("At least one condition must be added in order to search");
                return false;
            }

            this.Message = null;
            return true;
        }

        /// <summary>
        /// With one condition the text is returned unchanged, and with none the result is an empty
        /// string. Otherwise AND goes between the texts when MatchAllConditions is true and OR when
        /// it is false, e.g. texts A, B and C with MatchAllConditions false give "A OR B OR C".
        /// </summary>
        public string GetFinalSQL()
        {
            string finalSql = string.Empty;

            if (this.listOfSearchSqls.Count == 1)
            {
                return this.listOfSearchSqls[0];
            }

            foreach (string sql in this.listOfSearchSqls)
            {
                // The separator goes only before the second and later texts, because finalSql is
                // blank until the first one is appended.
                if (!string.IsNullOrWhiteSpace(finalSql))
                {
                    if (this.MatchAllConditions)
                    {
                        finalSql += " AND ";
                    }
                    else
                    {
                        finalSql += " OR ";
                    }
                }
                finalSql += sql;
            }

            return finalSql;
        }

        #region IncludeArchived
        private bool _includeArchived;
        public bool IncludeArchived
        {
            get
            {
                return _includeArchived;
            }
            set
            {
                SetNotifyingProperty(() => this.IncludeArchived, ref _includeArchived, value);
            }
        }
        #endregion

        #region IsIncludeArchivedVisible

        private bool _isIncludeArchivedVisible;
        public bool IsIncludeArchivedVisible
        {
            get
            {
                return _isIncludeArchivedVisible;
            }
            set
            {
                SetNotifyingProperty(() => this.IsIncludeArchivedVisible, ref _isIncludeArchivedVisible, value);
            }
        }

        #endregion
    }
}
