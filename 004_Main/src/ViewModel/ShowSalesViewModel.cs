using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Common;
using eBayAPIManager.ebaySvc;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// The sales grid: the transactions the transactions view returns for a condition, the rows the
    /// user selected, and a refresh that runs the same query again.
    /// </summary>
    public class ShowSalesViewModel : BaseViewModel
    {
        #region fields

        private RelayCommand _refreshViewCommand;

        private DataView _transactions;
        private List<DataRowView> _selectedTransactions;

        private string _whereClause;
        private List<object> _whereClauseParameters;
        private string _viewName;
        private SiteCodeType? _siteCode;

        #endregion fields

        public ShowSalesViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Sales";
        }

        #region Properties

        /// <summary>
        /// Bulk operations on the selected sales need the subscription level BLManager names for
        /// the feature.
        /// </summary>
        public static bool IsBulkOperationsAvailableToUser
        {
            get { return BLManager.IsFeatureAvailableToUser(FeatureIDEnum.BulkOperations); }
        }

        public DataView Transactions
        {
            get { return _transactions; }
            set { SetNotifyingProperty(() => Transactions, ref _transactions, value); }
        }

        public List<DataRowView> SelectedTransactions
        {
            get { return _selectedTransactions; }
            set { SetNotifyingProperty(() => SelectedTransactions, ref _selectedTransactions, value); }
        }

        public RelayCommand RefreshViewCommand
        {
            get
            {
                if (_refreshViewCommand == null)
                {
                    _refreshViewCommand = new RelayCommand(p => this.RefreshView(), false);
                }
                return _refreshViewCommand;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Shows the transactions that meet whereClause (blank: all), whose values @p1, @p2, ...
        /// are whereClauseParameters in order, with the columns of the named view (null: the
        /// default view) and, when given, only those of one site.
        /// </summary>
        public void Initialize(string whereClause, List<object> whereClauseParameters, string viewName, SiteCodeType? siteCode)
        {
            _whereClause = whereClause;
            _whereClauseParameters = whereClauseParameters;
            _viewName = viewName;
            _siteCode = siteCode;
            RefreshView();
        }

        private void RefreshView()
        {
            string sql = DbManager.GetTransactionsViewSQL(_viewName, _siteCode);
            if (!String.IsNullOrWhiteSpace(_whereClause))
            {
                sql += " AND " + _whereClause;
            }

            DbParameter[] parameters = null;
            if (_whereClauseParameters != null && _whereClauseParameters.Count > 0)
            {
                parameters = DbManager.GetDbParameters(_whereClauseParameters.Count);
                for (int i = 0; i < _whereClauseParameters.Count; i++)
                {
                    parameters[i].Value = _whereClauseParameters[i] ?? DBNull.Value;
                }
            }

            SelectedTransactions = new List<DataRowView>();
            Transactions = DbManager.ExecuteSelectSQL(sql, parameters).AsDataView();
        }

        #endregion Methods
    }
}
