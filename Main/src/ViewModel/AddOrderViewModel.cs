/*
 * Lists the unpaid transactions from the database and sends a chosen set of them to eBay as one
 * combined order. The constructor fixes the column list, creates the domestic and international
 * shipping sub-view models and loads the grid. Selecting transactions sets the site from the first
 * row, which reloads the payment methods and initializes both sub-view models for that site.
 * AddOrder checks the selection, the payment methods and the visible shipping panel, fetches the
 * seller's auth token, builds the payment and shipping arrays and calls the API, reporting every
 * outcome through Message.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Text;
using System.Windows;

using Common;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Main.DatabaseManager;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Combines unpaid transactions of one seller on one site into a single order on eBay (AddOrder),
    /// with the payment methods and the domestic or international shipping services the buyer may
    /// choose from.
    /// </summary>
    public class AddOrderViewModel : BaseViewModel
    {
        #region fields

        private RelayCommand _addOrderCommand;

        /// <summary>
        /// The grid's rows, one per unpaid transaction, with the columns listed in _columns.
        /// </summary>
        private DataView _transactions;
        private Collection<DataRowView> _selectedTransactions;
        private List<NameValueDOType> _availablePaymentMethods;
        private Collection<NameValueDOType> _selectedPaymentMethods;
        private bool _isDomestic;
        /// <summary>
        /// Null until a first selection, so the first SetSite call always loads; afterwards it is
        /// the site whose payment methods and shipping services are loaded.
        /// </summary>
        private SiteCodeType? _siteCode;

        /// <summary>
        /// The columns of the transactions query in the order it selects them; the hidden ones are
        /// read by AddOrder but not shown.
        /// </summary>
        private readonly List<ViewColumnDO> _columns;

        #endregion fields

        public AddOrderViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Add Order";

            // The running index gives each column its position in the SELECT list, which is also
            // the index the grid generates for it: Title is 0, SellerUserID 8, ItemID 9 and
            // TransactionID 10, eleven columns in all.
            int i = 0;
            _columns = new List<ViewColumnDO>();
            _columns.Add(new ViewColumnDO(TableNamesEnum.Listing, "Title", i++));
            _columns.Add(new ViewColumnDO(TableNamesEnum.Products, "SKU", i++));
            _columns.Add(new ViewColumnDO(TableNamesEnum.Orders, "BuyerUserID", i++));
            _columns.Add(new ViewColumnDO(TableNamesEnum.Transactions, "CreatedDate", i++));
            _columns.Add(new ViewColumnDO(TableNamesEnum.Transactions, "QuantityPurchased", i++));
            _columns.Add(new ViewColumnDO(TableNamesEnum.Orders, "SubTotal", i++));
            _columns.Add(new ViewColumnDO(TableNamesEnum.Orders, "Currency", i++));
            _columns.Add(new ViewColumnDO(TableNamesEnum.Orders, "SiteID", i++));
            _columns.Add(new ViewColumnDO(TableNamesEnum.Orders, "SellerUserID", i++));
            // ItemID and TransactionID stay in the query because AddOrder passes the selected rows
            // on, but GetColumnProperty hides them from the grid.
            _columns.Add(new ViewColumnDO(TableNamesEnum.Transactions, "ItemID", i++) { IsHidden = true });
            _columns.Add(new ViewColumnDO(TableNamesEnum.Transactions, "TransactionID", i++) { IsHidden = true });

            // Both shipping sub-view models must exist before any selection, because SetSite
            // initializes them as soon as a first row is chosen.
            this.SelectDomesticShippingServicesViewModelObj = new SelectDomesticShippingServicesViewModel(this);
            this.SelectIntlShippingServicesViewModelObj = new SelectIntlShippingServicesViewModel(this);
            // _isDomestic starts false, so this assignment is a real change and raises the
            // notifications for both panels' visibility.
            this.IsDomestic = true;

            // Loading last means the grid is filled only once the columns and sub-view models are
            // ready.
            LoadTransactions();
        }

        #region Properties

        public RelayCommand AddOrderCommand
        {
            get
            {
                if (_addOrderCommand == null)
                {
                    // Created on first read and reused afterwards, so every binding gets the same
                    // command object.
                    _addOrderCommand = new RelayCommand(p => AddOrder(), false);
                }
                return _addOrderCommand;
            }
        }

        /// <summary>
        /// The unpaid transactions that may be combined.
        /// </summary>
        public DataView Transactions
        {
            get { return _transactions; }
            set { SetNotifyingProperty(() => Transactions, ref _transactions, value); }
        }

        /// <summary>
        /// The transactions to combine; the site of the first one gives the payment methods and
        /// shipping services to choose from.
        /// </summary>
        public Collection<DataRowView> SelectedTransactions
        {
            get { return _selectedTransactions; }
            set
            {
                SetNotifyingProperty(() => SelectedTransactions, ref _selectedTransactions, value);
                // Only the first row's SiteID is read here, parsed by name into SiteCodeType; the
                // other rows are checked against it in AddOrder.
                if (value != null && value.Count > 0)
                {
                    SetSite((SiteCodeType)Enum.Parse(typeof(SiteCodeType), value[0]["SiteID"] as string));
                }
            }
        }

        public List<NameValueDOType> AvailablePaymentMethods
        {
            get { return _availablePaymentMethods; }
            set { SetNotifyingProperty(() => AvailablePaymentMethods, ref _availablePaymentMethods, value); }
        }

        public Collection<NameValueDOType> SelectedPaymentMethods
        {
            get { return _selectedPaymentMethods; }
            set { SetNotifyingProperty(() => SelectedPaymentMethods, ref _selectedPaymentMethods, value); }
        }

        public SelectDomesticShippingServicesViewModel SelectDomesticShippingServicesViewModelObj
        {
            get;
            set;
        }

        public SelectIntlShippingServicesViewModel SelectIntlShippingServicesViewModelObj
        {
            get;
            set;
        }

        public bool IsDomestic
        {
            get { return _isDomestic; }
            set
            {
                // Notifies only on a real change, and also for IsInternational and the two
                // visibility strings, because all of them are derived from _isDomestic.
                if (_isDomestic != value)
                {
                    _isDomestic = value;
                    OnPropertyChanged("IsDomestic");
                    OnPropertyChanged("IsInternational");
                    OnPropertyChanged("SelectDomesticShippingServicesViewModelObjVisibility");
                    OnPropertyChanged("SelectIntlShippingServicesViewModelObjVisibility");
                }
            }
        }

        public bool IsInternational
        {
            // The inverse of IsDomestic, so binding either radio button flips the one shared flag.
            get { return !IsDomestic; }
            set { IsDomestic = !value; }
        }

        public String SelectDomesticShippingServicesViewModelObjVisibility
        {
            // The Visibility name as text for the domestic panel: "Visible" while domestic,
            // otherwise "Collapsed".
            get { return IsDomestic ? Visibility.Visible.ToString() : Visibility.Collapsed.ToString(); }
        }

        public String SelectIntlShippingServicesViewModelObjVisibility
        {
            get { return IsDomestic ? Visibility.Collapsed.ToString() : Visibility.Visible.ToString(); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The column the transactions grid generated at a position, with the position it is shown
        /// at; null for a column that is not shown.
        /// </summary>
        public ViewColumnDO GetColumnProperty(int generatedIndex)
        {
            // Examples: index 0 gives the Title column; 9 is ItemID, which is hidden, so null; 11
            // is past the eleven columns, so null.
            if (generatedIndex < 0 || generatedIndex >= _columns.Count || _columns[generatedIndex].IsHidden)
            {
                return null;
            }
            return _columns[generatedIndex];
        }

        /// <summary>
        /// Builds "SELECT prefix.Title, prefix.SKU, ..." from _columns in list order, so the
        /// result's column positions match the indexes that GetColumnProperty uses.
        /// </summary>
        private void LoadTransactions()
        {
            StringBuilder sql = new StringBuilder("SELECT ");
            for (int i = 0; i < _columns.Count; i++)
            {
                if (i > 0)
                {
                    sql.Append(", ");
                }
                sql.Append(BaseSQLServerDatabaseManagerType.GetTablePrefix(_columns[i].TableName) + "." + _columns[i].ColumnName);
            }
            sql.Append(" " + BaseSQLServerDatabaseManagerType.GetTransactionsViewSQLFromClause());
            // Joined with AND, so the SQL is only valid if the FROM clause text already ends in a
            // WHERE condition.
            sql.Append(" AND " + BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.Orders) + ".IsPaid = @p1");

            List<object> parameterValues = new List<object>();
            // Binds @p1 to false, so only transactions of unpaid orders are returned.
            parameterValues.Add(false);
            DataTable dtTransactions = DbManager.ExecuteSelectSQLWithParameterValues(sql.ToString(), parameterValues);
            // A null table is treated as a database error; the grid keeps its previous contents.
            if (dtTransactions == null)
            {
                this.Message = new ErrorMessageType("An unexpected database error has occurred. Please try again after some time.");
                return;
            }

            // The empty selection has no first row, so SetSite is not called and the previously
            // loaded site stays in _siteCode.
            SelectedTransactions = new Collection<DataRowView>();
            Transactions = dtTransactions.AsDataView();
        }

        /// <summary>
        /// Returns early for the same site, so adding more rows of one site keeps the payment
        /// methods and shipping entries already chosen; a new site clears the chosen payment
        /// methods and reinitializes both sub-view models.
        /// </summary>
        private void SetSite(SiteCodeType siteCode)
        {
            if (_siteCode == siteCode)
            {
                return;
            }
            _siteCode = siteCode;
            this.AvailablePaymentMethods = GetAvailablePaymentMethods(siteCode);
            this.SelectedPaymentMethods = new Collection<NameValueDOType>();
            this.SelectDomesticShippingServicesViewModelObj.Initialize(siteCode);
            this.SelectIntlShippingServicesViewModelObj.Initialize(siteCode);
        }

        private void AddOrder()
        {
            // Clears the previous outcome so only this attempt's message is shown.
            this.Message = null;

            // A combined order needs at least two transactions; zero, one or a null selection
            // stops here.
            if (this.SelectedTransactions == null || this.SelectedTransactions.Count < 2)
            {
                this.Message = new ErrorMessageType("At least two transactions must be selected.");
                return;
            }

            // The first row gives the reference site, seller and currency; the currency is taken
            // from this row only.
            string siteID = this.SelectedTransactions[0]["SiteID"] as string;
            string sellerUserID = this.SelectedTransactions[0]["SellerUserID"] as string;
            string currency = this.SelectedTransactions[0]["Currency"] as string;
            foreach (DataRowView drvTransaction in this.SelectedTransactions)
            {
                // Every row, including the first, is compared on site and seller; one mismatch
                // stops the order.
                if (siteID != drvTransaction["SiteID"] as string || sellerUserID != drvTransaction["SellerUserID"] as string)
                {
                    this.Message = new ErrorMessageType("The selected transactions must be of one seller on one site.");
                    return;
                }
            }

            if (this.SelectedPaymentMethods == null || this.SelectedPaymentMethods.Count == 0)
            {
                this.Message = new ErrorMessageType("At least one payment method must be selected.");
                return;
            }

            // Only the panel that is shown is validated, matching the single set of options built
            // below; an empty or whitespace result means valid.
            String errorMessage = this.IsDomestic ? this.SelectDomesticShippingServicesViewModelObj.Validate() : this.SelectIntlShippingServicesViewModelObj.Validate();
            if (!String.IsNullOrWhiteSpace(errorMessage))
            {
                this.Message = new ErrorMessageType(errorMessage);
                return;
            }

            // A null table means a database error, while zero rows means the seller is unknown;
            // both stop before any API call.
            DataTable dtSellerAccount = DbManager.GetSellerAccountByUserID(sellerUserID);
            if (dtSellerAccount == null)
            {
                this.Message = new ErrorMessageType("An unexpected database error has occurred. Please try again after some time.");
                return;
            }
            if (dtSellerAccount.Rows.Count == 0)
            {
                this.Message = new ErrorMessageType("The seller account '" + sellerUserID + "' is not in the database.");
                return;
            }

            this.Message = new InfoMessageType("Sending the order to eBay. Please stand by...");

            // The auth token comes from the first matching seller row.
            string sellerAuthToken = dtSellerAccount.Rows[0]["eBayAuthToken"] as string;
            eBayAPIManagerType eBayAPIManager = ApiManager.CreateInstanceWithAuthToken(sellerAuthToken, sellerUserID);

            BuyerPaymentMethodCodeType[] paymentMethods = new BuyerPaymentMethodCodeType[this.SelectedPaymentMethods.Count];
            int i = 0;
            foreach (NameValueDOType nameValue in this.SelectedPaymentMethods)
            {
                // Each selected Value is parsed by name into BuyerPaymentMethodCodeType, keeping
                // the order of the selection.
                paymentMethods[i++] = (BuyerPaymentMethodCodeType)Enum.Parse(typeof(BuyerPaymentMethodCodeType), nameValue.Value);
            }

            ShippingServiceOptionsType[] domesticShippingServiceOptions = null;
            InternationalShippingServiceOptionsType[] intlShippingServiceOptions = null;
            // The first row's currency is parsed by name and used for the shipping costs; exactly
            // one of the two option arrays is built and the other stays null.
            CurrencyCodeType currencyCode = (CurrencyCodeType)Enum.Parse(typeof(CurrencyCodeType), currency);
            if (this.IsDomestic)
            {
                domesticShippingServiceOptions = this.SelectDomesticShippingServicesViewModelObj.BuildDomesticShippingServiceOptions(currencyCode);
            }
            else
            {
                intlShippingServiceOptions = this.SelectIntlShippingServicesViewModelObj.BuildIntlShippingServiceOptions(currencyCode);
            }

            SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), siteID);
            // The selected rows themselves are passed to the API, which is why the hidden ItemID
            // and TransactionID columns are queried.
            MyApiResponseType myApiResponse = eBayAPIManager.AddOrder(siteCode, this.SelectedTransactions, paymentMethods,
                domesticShippingServiceOptions, intlShippingServiceOptions);
            // On errors only the first error message is shown.
            if (myApiResponse.HasErrors())
            {
                this.Message = new ErrorMessageType(myApiResponse.GetFirstErrorMessage);
                return;
            }

            this.Message = new InfoMessageType("The order was successfully added on eBay.");
        }

        #endregion Methods
    }
}
