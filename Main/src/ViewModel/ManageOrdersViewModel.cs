/*
 * Lets a user filter stored orders by payment state, shipping state and buyer, and shows one
 * OrdersForBuyerViewModel for each buyer matched. The constructor fills the three filter lists,
 * each starting with "All", and subscribes to three event buses. ShowOrders turns the selected
 * filters into nullable flags and rebuilds the child collection from scratch. Each bus message
 * re-imports the order it names and, when orders are on screen, reruns ShowOrders so they reflect
 * the change. Cleanup unsubscribes from the buses and closes the child view models.
 */
using System;
using eBayAPIManager.ebaySvc;
using eBayAPIManager;
using Common;
using System.Data;

namespace Main.ViewModel
{
    public class ManageOrdersViewModel : BaseViewModel
    {

        #region Commands

        /// <summary>
        /// Created on first read of ShowOrdersCommand and reused afterwards; running it rebuilds
        /// the order list from the current filter selections.
        /// </summary>
        Helper.RelayCommand _showOrdersCommand = null;
        public Helper.RelayCommand ShowOrdersCommand
        {
            get
            {
                if (_showOrdersCommand == null) _showOrdersCommand = new Helper.RelayCommand( p1 => ShowOrders(), false);
                return _showOrdersCommand;
            }
        }


        #endregion


        #region Public Properties


        /// <summary>
        /// PaymentStatus and ShippedStatus each hold "All" followed by two states; the Selected
        /// strings hold one of those entries, which ShowOrders compares with the constants below.
        /// </summary>
        public MyObservableCollection<string> PaymentStatus { get; private set; }
        public string SelectedPaymentStatus { get; set; }
        public MyObservableCollection<string> ShippedStatus { get; private set; }
        public string SelectedShippedStatus { get; set; }

        /// <summary>
        /// Buyer IDs from the database plus an extra "All" row at index 0; column 0 of every row is
        /// read as a buyer ID string.
        /// </summary>
        DataView _listOfUniqueBuyerIDs = null;
        public DataView ListOfUniqueBuyerIDs
        {
            get { return _listOfUniqueBuyerIDs; }
            set { _listOfUniqueBuyerIDs = value; OnPropertyChanged("ListOfUniqueBuyerIDs"); }
        }

        public DataRowView SelectedBuyerID { get; set; }
        public string eBayItemID { get; set; }
        public DateTime? TransactionStartDate { get; set; }
        public DateTime? TransactionEndDate { get; set; }

        /// <summary>
        /// Replaced by a new collection on each ShowOrders call; the setter raises a change only
        /// when a different instance is assigned.
        /// </summary>
        MyObservableCollection<OrdersForBuyerViewModel> _ordersForBuyerViewModels = null;

        public MyObservableCollection<OrdersForBuyerViewModel> OrdersForBuyerViewModels
        {
            get { return _ordersForBuyerViewModels; }
            set
            {
                if (_ordersForBuyerViewModels != value)
                {
                    _ordersForBuyerViewModels = value;
                    OnPropertyChanged("OrdersForBuyerViewModels");
                }
            }
        }
        #endregion

        private const string ALL = "All";
        private const string PAID = "Paid";
        private const string NOT_PAID = "Not Paid";
        private const string SHIPPED = "Shipped";
        private const string NOT_SHIPPED = "Not Shipped";


        public ManageOrdersViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Manage Orders";
            PaymentStatus = MyObservableCollection<string>.CreateObservableCollection();
            PaymentStatus.Add(ALL);
            PaymentStatus.Add(PAID);
            PaymentStatus.Add(NOT_PAID);
            // Index 0 is "All" in both status lists, so by default neither payment nor shipping is
            // filtered.
            SelectedPaymentStatus = PaymentStatus[0];

            ShippedStatus = MyObservableCollection<string>.CreateObservableCollection();
            ShippedStatus.Add(ALL);
            ShippedStatus.Add(SHIPPED);
            ShippedStatus.Add(NOT_SHIPPED);
            SelectedShippedStatus = PaymentStatus[0];

            // The "All" row is inserted first so it becomes the default selection; the field is
            // set directly, so no change notification is raised here.
            DataTable temp = DbManager.GetAllUniqueBuyerIDs(null, null);
            DataRow newRow = temp.NewRow();
            newRow[0] = ALL;
            temp.Rows.InsertAt(newRow, 0);
            _listOfUniqueBuyerIDs = temp.AsDataView();
            SelectedBuyerID = _listOfUniqueBuyerIDs[0];

            OrdersForBuyerViewModels = MyObservableCollection<OrdersForBuyerViewModel>.CreateObservableCollection();

            // Each handler re-imports the order named in the message; Cleanup removes these same
            // three handlers.
            EventBus<OrderPaymentStatusChangedEventObj>.Instance.MessageHandler += OnOrderPaymentStatusChangedEvent;
            EventBus<OrderShipmentStatusChangedEventObj>.Instance.MessageHandler += OnOrderShipmentStatusChangedEvent;
            EventBus<ShipmentTrackingInfoChangedEventObj>.Instance.MessageHandler += OnShipmentTrackingInfoChangedEvent;
        }

        public override void Cleanup()
        {
            EventBus<OrderPaymentStatusChangedEventObj>.Instance.MessageHandler -= OnOrderPaymentStatusChangedEvent;
            EventBus<OrderShipmentStatusChangedEventObj>.Instance.MessageHandler -= OnOrderShipmentStatusChangedEvent;
            EventBus<ShipmentTrackingInfoChangedEventObj>.Instance.MessageHandler -= OnShipmentTrackingInfoChangedEvent;
            if (_ordersForBuyerViewModels != null)
            {
                foreach (OrdersForBuyerViewModel ovm in _ordersForBuyerViewModels)
                {
                    // Each child view model is closed through its own close command.
                    ovm.CloseCommand.Execute(null);
                }
            }
        }

        private void ShowOrders()
        {
            // A filter becomes a nullable flag: "All" gives null, "Paid" gives true and "Not Paid"
            // gives false; the shipping filter is mapped the same way.
            bool? SelectedPaymentStatusValue = null;
            if (!SelectedPaymentStatus.Equals(ALL)) SelectedPaymentStatusValue = SelectedPaymentStatus.Equals(PAID);

            bool? SelectedShippedStatusValue = null;
            if (!SelectedShippedStatus.Equals(ALL)) SelectedShippedStatusValue = SelectedShippedStatus.Equals(SHIPPED);

            OrdersForBuyerViewModels = MyObservableCollection<OrdersForBuyerViewModel>.CreateObservableCollection();

            // Column 0 of the selected row is a buyer ID, or "All" for the inserted row.
            string selectedBuyerID = SelectedBuyerID[0] as string;

            // With "All" chosen, one child view model is made per buyer in the list; otherwise
            // only the chosen buyer gets one.
            if (selectedBuyerID.Equals(ALL))
            {
                foreach (DataRowView buyerIDRow in _listOfUniqueBuyerIDs)
                {
                    selectedBuyerID = buyerIDRow[0] as string;
                    if (selectedBuyerID.Equals(ALL)) continue; // skip the ALL row

                    OrdersForBuyerViewModel llvm = new OrdersForBuyerViewModel(this, selectedBuyerID, SelectedPaymentStatusValue, SelectedShippedStatusValue);
                    // Children shown in this list hide their instructions and their close button.
                    llvm.AreViewInstructionsVisible = false;
                    llvm.IsDisplayCloseButtonVisible = false;
                    OrdersForBuyerViewModels.Add(llvm);
                }
            }
            else
            {
                OrdersForBuyerViewModel llvm = new OrdersForBuyerViewModel(this, selectedBuyerID, SelectedPaymentStatusValue, SelectedShippedStatusValue);
                llvm.AreViewInstructionsVisible = false;
                llvm.IsDisplayCloseButtonVisible = false;
                OrdersForBuyerViewModels.Add(llvm);
            }

        }

        void OnOrderPaymentStatusChangedEvent(object sender, EventBusEventArgs<OrderPaymentStatusChangedEventObj> e)
        {
            RefreshOrderFromeBay(e.Message.OrderID);
        }

        void OnOrderShipmentStatusChangedEvent(object sender, EventBusEventArgs<OrderShipmentStatusChangedEventObj> e)
        {
            RefreshOrderFromeBay(e.Message.OrderID);
        }

        void OnShipmentTrackingInfoChangedEvent(object sender, EventBusEventArgs<ShipmentTrackingInfoChangedEventObj> e)
        {
            RefreshOrderFromeBay(e.Message.OrderID);
        }

        /// <summary>
        /// An order marked paid or shipped, or given tracking, on eBay is imported again, so the
        /// stored order and the orders shown have the change.
        /// </summary>
        private void RefreshOrderFromeBay(string orderID)
        {
            // The import runs for any order named by the three events; a failure is shown as an
            // error, but the list is still rebuilt below.
            UseCaseResponseType response = new UseCaseHandlers.ImportOrdersUseCaseHandler().ImportOrder(orderID, this);
            if (!response.IsSuccessful())
            {
                Message = new ErrorMessageType(response.GetFirstErrorMessage);
            }
            // Rebuilding happens only when the list already holds orders; an empty list stays
            // empty.
            if (OrdersForBuyerViewModels.Count > 0)
            {
                ShowOrders();
            }
        }

    }
}
