using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Common;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// What the sales, sales tax and consignor reports share: the sales between two dates with
    /// their amounts, fees and the seller's costs, ending with a totals row. The item cost and the
    /// seller's handling and shipping costs are edited in the grid and saved to the sale.
    /// </summary>
    public abstract class BaseSalesReportViewModel : BaseViewModel
    {
        #region Fields
        private RelayCommand _showReportCommand;
        private RelayCommand _showOrderDetailsCommand;
        private DateTime? _startDate;
        private DateTime? _endDate;
        private List<SaleReportItemDO> _salesReport;
        private List<SaleReportItemDO> _selectedSales = new List<SaleReportItemDO>();
        #endregion

        #region Constructor
        protected BaseSalesReportViewModel(BaseViewModel owner)
            : base(owner)
        {
            // The current month up to today.
            _startDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            _endDate = DateTime.Today;
        }
        #endregion

        #region Commands
        public RelayCommand ShowReportCommand
        {
            get
            {
                if (_showReportCommand == null)
                {
                    _showReportCommand = new RelayCommand(param => ShowReport(), false);
                }
                return _showReportCommand;
            }
        }

        public RelayCommand ShowOrderDetailsCommand
        {
            get
            {
                if (_showOrderDetailsCommand == null)
                {
                    _showOrderDetailsCommand = new RelayCommand(param => ShowOrderDetails(), false);
                }
                return _showOrderDetailsCommand;
            }
        }
        #endregion

        #region Properties
        public DateTime? StartDate
        {
            get { return _startDate; }
            set { SetNotifyingProperty(() => StartDate, ref _startDate, value); }
        }

        public DateTime? EndDate
        {
            get { return _endDate; }
            set { SetNotifyingProperty(() => EndDate, ref _endDate, value); }
        }

        public List<SaleReportItemDO> SalesReport
        {
            get { return _salesReport; }
            private set { SetNotifyingProperty(() => SalesReport, ref _salesReport, value); }
        }

        /// <summary>
        /// The rows selected in the grid; the view hands over a new list on each change.
        /// </summary>
        public List<SaleReportItemDO> SelectedSales
        {
            get { return _selectedSales; }
            set { _selectedSales = value ?? new List<SaleReportItemDO>(); }
        }
        #endregion

        #region Methods
        private void ShowReport()
        {
            Message = new InfoMessageType("Reading sales. Please stand by...");
            CreateBackgroundWorker().RunWorkerAsync();
        }

        protected override void DoWork(object sender, DoWorkEventArgs e)
        {
            base.DoWork(sender, e);
            List<SaleReportItemDO> salesReport = ReadSales();
            BLManager.AddTotalsRow(salesReport);
            SalesReport = salesReport;
            Message = new InfoMessageType((salesReport.Count - 1) + " sales found.");
        }

        /// <summary>
        /// All sales between the dates.
        /// </summary>
        protected virtual List<SaleReportItemDO> ReadSales()
        {
            return BLManager.GetSalesReport(StartDate, EndDate, false, null, null, null, null);
        }

        /// <summary>
        /// Opens the order of the first selected sale; the totals row has none.
        /// </summary>
        private void ShowOrderDetails()
        {
            if (SelectedSales.Count == 0 || SelectedSales[0] == null || SelectedSales[0].ListingSiteID == BLManager.TOTALS)
            {
                return;
            }

            DataTable dtOrder = DbManager.GetOrderByID(SelectedSales[0].OrderID);
            if (dtOrder == null || dtOrder.Rows.Count == 0)
            {
                Message = new ErrorMessageType("Order " + SelectedSales[0].OrderID + " is not in the database.");
                return;
            }

            AddViewModel(new OrderViewModel(this, dtOrder.Rows[0]));
        }

        /// <summary>
        /// Saves the edited rows among the selected ones.
        /// </summary>
        internal void SaveChanges()
        {
            foreach (SaleReportItemDO saleReportItemDO in SelectedSales)
            {
                if (saleReportItemDO != null && saleReportItemDO.IsDirty)
                {
                    SaveChangesToRow(saleReportItemDO);
                    saleReportItemDO.IsDirty = false;
                }
            }
        }

        internal void SaveChangesToRow(SaleReportItemDO saleReportItemDO)
        {
            if (saleReportItemDO == null || saleReportItemDO.ListingSiteID == BLManager.TOTALS)
            {
                return;
            }

            AbstractMessageType message;
            BLManager.SaveChangesToTransactionRow(saleReportItemDO, out message);
            if (message != null)
            {
                Message = message;
            }
        }
        #endregion
    }
}
