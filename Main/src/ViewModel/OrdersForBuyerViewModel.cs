/*
 * Lists one buyer's orders as OrderViewModel children, keeping only rows that match the optional
 * paid and shipped filters. Assigning BuyerUserID reloads the list, so the constructor stores both
 * filters before it assigns the buyer. ViewVisibility is derived from the size of the collection
 * and re-announced whenever the collection is replaced. The expand and collapse commands only
 * toggle IsExpanded. The order action commands forward to the selected child and do nothing when
 * no order is selected. Cleanup executes the close command of every child.
 */
using Common;
using System;
using System.Data;
using System.Windows;

namespace Main.ViewModel
{
    public class OrdersForBuyerViewModel : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// All six commands follow the same pattern: created on first read, reused afterwards, and
        /// the parameter is ignored.
        /// </summary>
        private Main.Helper.RelayCommand _expandAllCommand = null;
        public Main.Helper.RelayCommand ExpandAllCommand
        {
            get
            {
                if (this._expandAllCommand == null)
                {
                    this._expandAllCommand = new Main.Helper.RelayCommand(p1 => this.ExpandAll());
                }

                return this._expandAllCommand;
            }
        }
        private Main.Helper.RelayCommand _collapseAllCommand = null;
        public Main.Helper.RelayCommand CollapseAllCommand
        {
            get
            {
                if (this._collapseAllCommand == null)
                {
                    this._collapseAllCommand = new Main.Helper.RelayCommand(p1 => this.CollapseAll());
                }

                return this._collapseAllCommand;
            }
        }

        private Main.Helper.RelayCommand _markAsPaymentReceivedCommand = null;
        public Main.Helper.RelayCommand MarkAsPaymentReceivedCommand
        {
            get
            {
                if (this._markAsPaymentReceivedCommand == null)
                {
                    this._markAsPaymentReceivedCommand = new Main.Helper.RelayCommand(p1 => this.MarkAsPaymentReceived());
                }

                return this._markAsPaymentReceivedCommand;
            }
        }

        private Main.Helper.RelayCommand _markShippedCommand = null;
        public Main.Helper.RelayCommand MarkShippedCommand
        {
            get
            {
                if (this._markShippedCommand == null)
                {
                    this._markShippedCommand = new Main.Helper.RelayCommand(p1 => this.MarkShipped());
                }

                return this._markShippedCommand;
            }
        }

        private Main.Helper.RelayCommand _leaveFeedbackCommand = null;
        public Main.Helper.RelayCommand LeaveFeedbackCommand
        {
            get
            {
                if (this._leaveFeedbackCommand == null)
                {
                    this._leaveFeedbackCommand = new Main.Helper.RelayCommand(p1 => this.LeaveFeedback());
                }

                return this._leaveFeedbackCommand;
            }
        }

        private Main.Helper.RelayCommand _shipmentTrackingCommand = null;
        public Main.Helper.RelayCommand ShipmentTrackingCommand
        {
            get
            {
                if (this._shipmentTrackingCommand == null)
                {
                    this._shipmentTrackingCommand = new Main.Helper.RelayCommand(p1 => this.ShipmentTracking());
                }

                return this._shipmentTrackingCommand;
            }
        }

        /// <summary>
        /// Returns the Visibility enum name as a string, "Visible" when there is at least one order
        /// and "Collapsed" otherwise. Its change notice is raised only from the OrderViewModels
        /// setter.
        /// </summary>
        public String ViewVisibility
        {
            get
            {
                if (this.OrderViewModels != null && this.OrderViewModels.Count > 0)
                {
                    return Visibility.Visible.ToString();
                }
                else
                    return Visibility.Collapsed.ToString();
            }
        }

        private String _buyerUserID = null;
        public String BuyerUserID
        {
            get
            {
                return this._buyerUserID;
            }
            set
            {
                // Assigning the current value again is ignored, so it does not reload the orders.
                // A new value, including null, rebuilds the list right away.
                if (this._buyerUserID != value)
                {
                    this._buyerUserID = value;
                    this.OnPropertyChanged("BuyerUserID");
                    this.GetOrdersForBuyer();
                }
            }
        }

        private MyObservableCollection<OrderViewModel> _orderViewModels = null;
        public MyObservableCollection<OrderViewModel> OrderViewModels
        {
            get
            {
                return this._orderViewModels;
            }
            set
            {
                if (this._orderViewModels != value)
                {
                    this._orderViewModels = value;
                    this.OnPropertyChanged("OrderViewModels");
                    // ViewVisibility depends on this collection, so it is announced together with
                    // it.
                    this.OnPropertyChanged("ViewVisibility");
                }
            }
        }

        private OrderViewModel _selectedOrder = null;
        public OrderViewModel SelectedOrder
        {
            get
            {
                return this._selectedOrder;
            }
            set
            {
                if (this._selectedOrder != value)
                {
                    this._selectedOrder = value;
                    this.OnPropertyChanged("SelectedOrder");
                }
            }
        }

        private Boolean _isExpanded = false;
        public Boolean IsExpanded
        {
            get
            {
                return this._isExpanded;
            }
            set
            {
                if (this._isExpanded != value)
                {
                    this._isExpanded = value;
                    this.OnPropertyChanged("IsExpanded");
                }
            }
        }

        /// <summary>
        /// null means that field is not filtered. true keeps only rows whose timestamp is set, and
        /// false keeps only rows whose timestamp is missing.
        /// </summary>
        private Boolean? _isPaid = null;
        private Boolean? _isShipped = null;
        #endregion Properties

        #region Constructors

        /// <summary>
        /// Uses no buyer, so the list starts empty. The filters are paid = true and shipped =
        /// false, which keeps paid but unshipped orders.
        /// </summary>
        public OrdersForBuyerViewModel(BaseViewModel owner) : this(owner, null, true, false)
        {

        }

        public OrdersForBuyerViewModel(BaseViewModel owner, String buyerUserID, Boolean? isPaid, Boolean? isShipped) : base(owner)
        {
            this.Header = "Orders for Buyer";

            // Must run before BuyerUserID is assigned, because the setter calls GetOrdersForBuyer,
            // which reads these fields.
            this._isPaid = isPaid;
            this._isShipped = isShipped;

            this.BuyerUserID = buyerUserID;

            // Built after the assignment, so a null buyer gives a title ending in "Orders for
            // Buyer - ".
            this.ViewTitle = "Orders for Buyer - " + this.BuyerUserID;
        }
        #endregion Constructors

        #region Privates

        public override void Cleanup()
        {
            if (this._orderViewModels != null)
            {
                foreach (OrderViewModel orderViewModel in this._orderViewModels)
                {
                    // Each child is closed through its own command, so the children run their
                    // close logic when this view is cleaned up.
                    orderViewModel.CloseCommand.Execute(null);
                }
            }
        }

        private void GetOrdersForBuyer()
        {
            // A new empty collection is assigned before the guard, so earlier orders are dropped
            // even when the buyer is blank.
            this.OrderViewModels = MyObservableCollection<OrderViewModel>.CreateObservableCollection();

            if (String.IsNullOrWhiteSpace(this.BuyerUserID))
            {
                return;
            }

            DataTable ordersAndCompletedItemsTable = BaseViewModel.DbManager.GetOrdersForBuyer(this.BuyerUserID);
            foreach (DataRow orderRow in ordersAndCompletedItemsTable.Rows)
            {
                // Paid
                if (this._isPaid.HasValue && this._isPaid.Value == true && (orderRow["PaidTime"] as DateTime?) == null)
                {
                    // A DBNull PaidTime becomes null through the as-cast, so a missing timestamp
                    // counts as unpaid. For example, with the paid filter set to true and PaidTime
                    // DBNull, the row is skipped here.
                    continue;
                }
                else if (this._isPaid.HasValue && this._isPaid.Value == false && (orderRow["PaidTime"] as DateTime?) != null)
                {
                    continue;
                }

                // Shipped
                if (this._isShipped.HasValue && this._isShipped.Value == true && (orderRow["ShippedTime"] as DateTime?) == null)
                {
                    // Same rule as the paid filter, applied to ShippedTime. A row must pass both
                    // filters to be kept.
                    continue;
                }
                else if (this._isShipped.HasValue && this._isShipped.Value == false && (orderRow["ShippedTime"] as DateTime?) != null)
                {
                    continue;
                }

                // Each remaining row is wrapped with this view model as owner, in the row order
                // returned by the database.
                this.OrderViewModels.Add(new OrderViewModel(this, orderRow));
            }
        }

        private void ExpandAll()
        {
            // IsExpanded is one shared flag, so expanding or collapsing affects all orders at
            // once.
            this.IsExpanded = true;
        }

        private void CollapseAll()
        {
            this.IsExpanded = false;
        }

        private void MarkAsPaymentReceived()
        {
            // With no order selected, the action is silently skipped.
            if (this._selectedOrder == null)
            {
                return;
            }

            this._selectedOrder.MarkAsPaymentReceived();
        }

        private void MarkShipped()
        {
            if (this._selectedOrder == null)
            {
                return;
            }

            this._selectedOrder.MarkShipped();
        }

        private void LeaveFeedback()
        {
            if (this._selectedOrder == null)
            {
                return;
            }

            this._selectedOrder.LeaveFeedback();
        }

        private void ShipmentTracking()
        {
            // Same guard as the other order actions: nothing happens unless an order is selected.
            if (this._selectedOrder == null)
            {
                return;
            }

            this._selectedOrder.ShipmentTracking();
        }
        #endregion Privates

    }
}
