/*
 * Lets a user mark one order as shipped on a chosen date. Initialize must be called with the order
 * row before the command runs, because it sets the row, site code and default date that
 * MarkAsShipped reads. MarkAsShipped checks the date, moves it to the last second of that day,
 * fetches the seller's auth token and calls the API. On success it publishes an
 * OrderShipmentStatusChangedEventObj with the order ID and requests a close with a true result;
 * otherwise it only sets Message.
 */
using System;
using System.Data;
using eBayAPIManager;
using Common;
using Main.Helper;

using ebaySvc = eBayAPIManager.ebaySvc;

namespace Main.ViewModel {

    public class MarkOrderAsShippedViewModel : BaseViewModel {


        private RelayCommand _markAsShippedCommand;

        public RelayCommand MarkAsShippedCommand {
            get {
                if (_markAsShippedCommand == null) {
                    _markAsShippedCommand = new RelayCommand(param => this.MarkAsShipped());
                }
                return _markAsShippedCommand;
            }
        }


        /// <summary>
        /// The setter raises the ShippedOn notification itself, and only when the value actually
        /// differs.
        /// </summary>
        private DateTime? _shippedOn;
        public DateTime? ShippedOn {
            get {
                return this._shippedOn;
            }
            set {
                if (_shippedOn != value) {
                    this._shippedOn = value;
                    this.OnPropertyChanged("ShippedOn");
                }
            }
        }




        private DataRow _drOrder = null;
        private ebaySvc.SiteCodeType siteCode;

        public MarkOrderAsShippedViewModel(BaseViewModel owner) : base(owner) {
            this.Header = "Manage Orders As Shipped";
        }

        public override void Cleanup() {
        }

        internal void Initialize(DataRow drOrder) {
            this._drOrder = drOrder;
            this.siteCode = (ebaySvc.SiteCodeType) Enum.Parse(typeof(ebaySvc.SiteCodeType), _drOrder["SiteID"] as string);
            // The as-cast gives null for DBNull, so an order with no recorded ship time falls back
            // to the current UTC time.
            this._shippedOn = _drOrder["ShippedTime"] as DateTime?;

            if (this._shippedOn == null) {
                this._shippedOn = DateTime.UtcNow;
            }
        }

        private void MarkAsShipped() {
            if (this._shippedOn == null) {
                this.Message = new ErrorMessageType("Date shipped must be entered.");
                return;
            }

            // Keeps only the date and sets the time to 23:59:59; for example, a value at 09:30
            // becomes 23:59:59 on the same day. The new DateTime has Kind Unspecified and is
            // written to the field without a change notification.
            this._shippedOn = new DateTime(this._shippedOn.Value.Year, this._shippedOn.Value.Month, this._shippedOn.Value.Day, 23, 59, 59);

            Message = new InfoMessageType("Marking Order as Shipped. Please stand by...");

            string eBayUserID = this._drOrder["SellerUserID"] as string;
            DataTable dtSellerAccount = DbManager.GetSellerAccountByUserID(eBayUserID);

            // A null table means the lookup failed, and an empty one means the seller is unknown;
            // each path sets an error and returns without calling the API.
            if (dtSellerAccount == null) {
                Message = new ErrorMessageType("An unexpected database error has occurred. Please try again after some time.");
                return;
            
            } else if (dtSellerAccount.Rows.Count == 0) {
                this.Message = new ErrorMessageType("The seller account '" + eBayUserID + "' is not in the database.");
                return;
            
            } else {
                string eBayAuthToken = dtSellerAccount.Rows[0]["eBayAuthToken"] as string;

                eBayAPIManagerType eBayApi = ApiManager.CreateInstanceWithAuthToken(eBayAuthToken, eBayUserID);

                MyApiResponseType response = eBayApi.MarkOrderAsShipped(this.siteCode, this._drOrder, (DateTime) this._shippedOn);

                if (response.IsSuccessful() == false) {
                    this.Message = new ErrorMessageType(response.GetFirstErrorMessage);
                    return;

                } else {
                    FireOrderShippedStatusChangedEvent();
                    Message = new InfoMessageType("Order successfully marked as Shipped.");

                    OnRequestClose(true);
                }
            }
            
        }

        private void FireOrderShippedStatusChangedEvent() {
            OrderShipmentStatusChangedEventObj eventObj = new OrderShipmentStatusChangedEventObj(this._drOrder["OrderID"] as string);
            EventBus<OrderShipmentStatusChangedEventObj>.Instance.SendMessage(this, eventObj);
        }

        /// <summary>
        /// Returns the row set by Initialize, or null if Initialize has not been called.
        /// </summary>
        internal DataRow GetOrder() {
            return this._drOrder;
        }
    }

}
