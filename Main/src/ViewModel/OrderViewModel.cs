/*
 * Wraps one order row and a DataView of that order's transactions, read by OrderID when the view
 * model is built. The action methods open the order's payment, shipping and tracking screens as
 * new view models owned by this one, through BaseViewModel.AddViewModel. LeaveFeedback runs a use
 * case handler for each transaction and merges the responses into a single message.
 */
using System;
using System.Data;

using Common;
using Main.UseCaseHandlers;

namespace Main.ViewModel
{
    /// <summary>
    /// One order with its transactions, as shown in a buyer's list of orders and on the invoice
    /// screen. The actions on the order open their screens for it.
    /// </summary>
    public class OrderViewModel : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Set only in the constructor; Order has no setter, so the row stays the same for the view
        /// model's life.
        /// </summary>
        private DataRow _order;
        public DataRow Order
        {
            get
            {
                return this._order;
            }
        }

        private DataView _transactions;
        public DataView Transactions
        {
            get
            {
                return this._transactions;
            }
            set
            {
                // A reference comparison: assigning the same DataView again raises no change
                // notification.
                if (this._transactions != value)
                {
                    this._transactions = value;
                    this.OnPropertyChanged("Transactions");
                }
            }
        }
        #endregion Properties

        #region Constructors

        public OrderViewModel(BaseViewModel owner, DataRow drOrder) : base(owner)
        {
            this.Header = "Order";
            this._order = drOrder;
            // The "as String" cast gives null for a non-string OrderID, and the title then reads
            // "Order - ".
            this.ViewTitle = "Order - " + (drOrder["OrderID"] as String);

            DataTable dtTransactions = BaseViewModel.DbManager.GetAllTransactionsForOrder(drOrder["OrderID"] as String, null, null);
            if (dtTransactions != null)
            {
                // When no table comes back, Transactions stays null, and ShipmentTracking and
                // LeaveFeedback then return without doing anything.
                this.Transactions = dtTransactions.DefaultView;
            }
        }
        #endregion Constructors

        #region Actions

        internal void MarkAsPaymentReceived()
        {
            BaseViewModel.AddViewModel(new MarkOrderAsPaidViewModel(this, this._order));
        }

        internal void MarkShipped()
        {
            MarkOrderAsShippedViewModel markOrderAsShippedViewModel = new MarkOrderAsShippedViewModel(this);
            // Unlike the payment screen, which takes the row in its constructor, the shipping
            // screen gets the row through Initialize, before it is added.
            markOrderAsShippedViewModel.Initialize(this._order);
            BaseViewModel.AddViewModel(markOrderAsShippedViewModel);
        }

        internal void ShipmentTracking()
        {
            if (this._transactions == null)
            {
                return;
            }

            // The tracking screen gets both the order row and the transactions view, which is why
            // it is not opened while there are none.
            ShipmentTrackingViewModel shipmentTrackingViewModel = new ShipmentTrackingViewModel(this);
            shipmentTrackingViewModel.Initialize(this._order, this._transactions);
            BaseViewModel.AddViewModel(shipmentTrackingViewModel);
        }

        /// <summary>
        /// Leaves positive feedback for the buyer on each line of the order; the first error, if
        /// any, is shown.
        /// </summary>
        internal void LeaveFeedback()
        {
            if (this._transactions == null)
            {
                return;
            }

            LeaveAutomaticFeedbackUseCaseHandler handler = new LeaveAutomaticFeedbackUseCaseHandler();
            UseCaseResponseType response = new UseCaseResponseType();
            // Enumerating the DataView follows its current sort and row filter, so only the rows
            // the view shows get feedback.
            foreach (DataRowView transaction in this._transactions)
            {
                String orderLineItemID = transaction["OrderLineItemID"] as String;
                if (String.IsNullOrWhiteSpace(orderLineItemID))
                {
                    continue;
                }
                // Each line's response is merged into one; a failing line does not stop the loop,
                // so the remaining lines are still tried.
                response.MergeResponse(handler.LeaveFeedback(orderLineItemID, true, this));
            }

            // The single message is chosen only after every line has been tried.
            if (response.IsSuccessful())
            {
                this.Message = new InfoMessageType("Feedback left for the buyer.");
            }
            else
            {
                this.Message = new ErrorMessageType(response.GetFirstErrorMessage);
            }
        }
        #endregion Actions
    }
}
