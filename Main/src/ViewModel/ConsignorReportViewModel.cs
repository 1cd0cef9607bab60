using System.Collections.Generic;
using System.Data;
using Main.DataObject;

namespace Main.ViewModel
{
    /// <summary>
    /// The sales of consignors' items between two dates, of one consignor or all, by whether the
    /// consignor is paid, with the commission and the amount payable to the consignor.
    /// </summary>
    public class ConsignorReportViewModel : BaseSalesReportViewModel
    {
        #region Fields
        private DataView _consignors;
        private DataRowView _selectedConsignor;
        private bool? _consignorPaidStatus;
        #endregion

        #region Constructor
        public ConsignorReportViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Consignor Report";
            DataTable dtConsignors = DbManager.GetAllConsignors();
            Consignors = dtConsignors == null ? null : dtConsignors.DefaultView;
        }
        #endregion

        #region Properties
        public DataView Consignors
        {
            get { return _consignors; }
            private set { SetNotifyingProperty(() => Consignors, ref _consignors, value); }
        }

        /// <summary>
        /// None selected means all consignors.
        /// </summary>
        public DataRowView SelectedConsignor
        {
            get { return _selectedConsignor; }
            set { SetNotifyingProperty(() => SelectedConsignor, ref _selectedConsignor, value); }
        }

        /// <summary>
        /// Null means paid and unpaid sales.
        /// </summary>
        public bool? ConsignorPaidStatus
        {
            get { return _consignorPaidStatus; }
            set { SetNotifyingProperty(() => ConsignorPaidStatus, ref _consignorPaidStatus, value); }
        }
        #endregion

        #region Methods
        protected override List<SaleReportItemDO> ReadSales()
        {
            return BLManager.GetSalesReport(StartDate, EndDate, true, SelectedConsignor, ConsignorPaidStatus, null, null);
        }
        #endregion
    }
}
