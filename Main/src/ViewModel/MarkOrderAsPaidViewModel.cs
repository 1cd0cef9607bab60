/*
 * Lets a user mark one order row as paid. The constructor reads the order's site code and total,
 * and the user then picks a payment method. MarkAsPaymentReceivedCommand runs
 * MarkAsPaymentReceived, which looks up the seller's stored auth token, builds an API manager for
 * that seller, and sends the order, amount and method in one call. On success it publishes an
 * OrderPaymentStatusChangedEventObj carrying the order ID and asks the owner to close this view
 * with a true result. On any failure it only sets Message and leaves the view open.
 */
using System;
using System.Collections.Generic;
using System.Data;

using eBayAPIManager;
using Common;
using Main.DataObject;
using Main.Helper;

using ebaySvc = eBayAPIManager.ebaySvc;
using DatabaseManager = Main.DatabaseManager;

namespace Main.ViewModel {
    public class MarkOrderAsPaidViewModel : BaseViewModel {

        /// <summary>
        /// Created lazily on first read, so every binding gets the same command instance.
        /// </summary>
        private RelayCommand _markAsPaymentReceivedCommand;

        public RelayCommand MarkAsPaymentReceivedCommand {
            get {
                if (_markAsPaymentReceivedCommand == null) {
                    _markAsPaymentReceivedCommand = new RelayCommand(param => this.MarkAsPaymentReceived());
                }
                return _markAsPaymentReceivedCommand;
            }
        }

        private List<NameValueDOType> _availablePaymentMethods;
        public List<NameValueDOType> AvailablePaymentMethods {
            get { return _availablePaymentMethods; }
            set {
                // The guard skips SetNotifyingProperty when the same value is assigned again; for
                // a list this is a reference check, so a new list with equal items still counts as
                // a change.
                if (_availablePaymentMethods != value) {
                    SetNotifyingProperty(() => this.AvailablePaymentMethods, ref this._availablePaymentMethods, value);
                }
            }
        }

        private NameValueDOType _selectedPaymentMethod;
        public NameValueDOType SelectedPaymentMethod {
            get { return _selectedPaymentMethod; }
            set {
                if (_selectedPaymentMethod != value) {
                    SetNotifyingProperty(() => this.SelectedPaymentMethod, ref this._selectedPaymentMethod, value);
                }
            }
        }

        private decimal? _amountPaid;
        public decimal? AmountPaid {
            get { return _amountPaid; }
            set {
                if (_amountPaid != value) {
                    SetNotifyingProperty(() => this.AmountPaid, ref this._amountPaid, value);
                }
            }
        }

        /// <summary>
        /// The order row passed in; SiteID, Total, SellerUserID and OrderID are read from it, and
        /// the whole row is handed to the API call.
        /// </summary>
        private DataRow _drOrder;

        // SiteCodeType.US, SiteCodeType.AU etc
        private ebaySvc.SiteCodeType _siteCode;

        public MarkOrderAsPaidViewModel(BaseViewModel owner, DataRow drOrder) : base(owner) {
            this.Header = "Mark Orders As Paid";

            this._drOrder = drOrder;

            // Enum.Parse throws if SiteID is null or is not a SiteCodeType member name, so a row
            // with an unknown site aborts construction.
            this._siteCode = (ebaySvc.SiteCodeType) Enum.Parse(typeof(ebaySvc.SiteCodeType), _drOrder["SiteID"] as string);

            this.AvailablePaymentMethods = GetAvailablePaymentMethods(this._siteCode);

            // Written to the field rather than the property, so no change notification is raised
            // here; the as-cast yields null when Total is DBNull or not stored as a decimal, and
            // that null is later sent as the amount.
            this._amountPaid = _drOrder["Total"] as decimal?;
        }

        public override void Cleanup() {
        }

        private void MarkAsPaymentReceived() {
            if (this._selectedPaymentMethod == null) {
                this.Message = new ErrorMessageType("A Payment method must be selected.");
                return;
            }

            Message = new InfoMessageType("Marking Order as Paid. Please stand by...");

            // Convert string to enum
            ebaySvc.BuyerPaymentMethodCodeType paymentMethodCode = (ebaySvc.BuyerPaymentMethodCodeType) Enum.Parse(typeof(ebaySvc.BuyerPaymentMethodCodeType), _selectedPaymentMethod.Value);

            string eBayUserID = this._drOrder["SellerUserID"] as string;
            DataTable dtSellerAccount = DbManager.GetSellerAccountByUserID(eBayUserID);

            // A null table marks a failed lookup and an empty one a missing account; if several
            // rows match, only the first row's token is used.
            if (dtSellerAccount == null) {
                Message = new ErrorMessageType("An unexpected database error has occurred. Please try again after some time.");

            } else if (dtSellerAccount.Rows.Count == 0) {
                this.Message = new ErrorMessageType("The seller account '" + eBayUserID + "' is not in the database.");

            } else {

                string eBayAuthToken = dtSellerAccount.Rows[0]["eBayAuthToken"] as string;
                eBayAPIManagerType eBayApi = ApiManager.CreateInstanceWithAuthToken(eBayAuthToken, eBayUserID);

                MyApiResponseType response = eBayApi.MarkOrderAsPaid(this._siteCode, this._drOrder, this._amountPaid, paymentMethodCode);

                if (response.IsSuccessful() == false) {
                    this.Message = new ErrorMessageType(response.GetFirstErrorMessage);
                    return;

                } else {
                    // The order is event first, then success message, then close request, and all
                    // three run only after a successful response.
                    FireMarkAsPaymentReceivedEvent();
                    Message = new InfoMessageType("Order successfully marked as Paid.");

                    OnRequestClose(true);
                }
            }
        }

        private void FireMarkAsPaymentReceivedEvent() {
            OrderPaymentStatusChangedEventObj eventObj = new OrderPaymentStatusChangedEventObj(this._drOrder["OrderID"] as string);
            EventBus<OrderPaymentStatusChangedEventObj>.Instance.SendMessage(this, eventObj);
        }
    }

}
