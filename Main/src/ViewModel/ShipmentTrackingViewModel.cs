/*
 * Lets the user enter tracking numbers and carriers for each line item of an order and uploads
 * them to eBay. Initialize wraps each transaction row that has an OrderLineItemID in a
 * ShipmentTrackingDO for binding. SaveTrackingInfo first checks all tracking entries, then makes
 * one AddShipmentTrackingDetails call per line item with the seller's auth token, stopping at the
 * first failure. Only when every call succeeds does it post the tracking data on the event bus and
 * ask to close the view.
 */
using System;
using System.Linq.Expressions;
using System.Data;

using Main.Helper;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;
using Common;
using Common.DataObject;

namespace Main.ViewModel
{
    public class ShipmentTrackingViewModel : BaseViewModel
    {
        private RelayCommand _saveTrackingInfoCommand;
        public RelayCommand SaveTrackingInfoCommand
        {
            get
            {
                if (_saveTrackingInfoCommand == null)
                {
                    _saveTrackingInfoCommand = new RelayCommand(p => SaveTrackingInfo(), false);
                }

                return _saveTrackingInfoCommand;
            }
        }

        private MyObservableCollection<ShipmentTrackingDO> _shipmentTrackingDOs;
        public MyObservableCollection<ShipmentTrackingDO> ShipmentTrackingDOs
        {
            get
            {
                return _shipmentTrackingDOs;
            }

            set
            {
                // Compares references, so only a different collection instance raises a
                // notification.
                if (_shipmentTrackingDOs != value)
                {
                    _shipmentTrackingDOs = value;
                    OnPropertyChanged("ShipmentTrackingDOs");
                }
            }
        }
        

        public ShipmentTrackingViewModel(BaseViewModel owner) : base(owner)
        {
            this.Header = "Shipment Tracking";
        }

        private DataRow _drOrder;
        private DataView _dvTransactions;
        /// <summary>
        /// Must run before SaveTrackingInfo, which reads the seller, site and OrderID from
        /// _drOrder.
        /// </summary>
        internal void Initialize(DataRow drOrder, DataView dvTransactions)
        {
            _drOrder = drOrder;
            _dvTransactions = dvTransactions;

            // Build up the shipment tracking object for databinding
            this.ShipmentTrackingDOs = MyObservableCollection<ShipmentTrackingDO>.CreateObservableCollection();
            foreach (DataRowView transaction in _dvTransactions)
            {
                // Rows without a line item ID are left out, so no tracking can be entered or sent
                // for them.
                if (String.IsNullOrWhiteSpace(transaction["OrderLineItemID"] as String))
                {
                    continue;
                }

                ShipmentTrackingDO shipmentTrackingDO = new ShipmentTrackingDO(transaction);

                this.ShipmentTrackingDOs.Add(shipmentTrackingDO);
            }
        }

        private void SaveTrackingInfo()
        {
            // Perform some basic validations
            Boolean validationErrorsFound = false;
            foreach (ShipmentTrackingDO shipmentTrackingDO in this.ShipmentTrackingDOs)
            {
                foreach (TrackingData trackingData in shipmentTrackingDO.ListOfTrackingData)
                {
                    // A pair with both fields blank is an unused slot and is skipped, both here
                    // and when sending.
                    if (String.IsNullOrWhiteSpace(trackingData.TrackingNumber) && String.IsNullOrWhiteSpace(trackingData.ShippingCarrier))
                    {
                        // acceptable and is basically a signal that there is no additional tracking data
                        continue;
                    }

                    // Exactly one filled field, such as a tracking number without a carrier, is an
                    // error; both loops stop, so only the first problem is reported.
                    if (String.IsNullOrWhiteSpace(trackingData.TrackingNumber) || String.IsNullOrWhiteSpace(trackingData.ShippingCarrier))
                    {
                        this.Message = new ErrorMessageType("Both the tracking number and the carrier must be entered.");
                        validationErrorsFound = true;
                        break;
                    }
                }

                if (validationErrorsFound)
                {
                    break;
                }
            }

            if (validationErrorsFound)
            {
                return;
            }

            String sellerUserID = _drOrder["SellerUserID"] as String;
            SiteCodeType siteCodeType = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), _drOrder["SiteID"] as String);
            DataTable dtSellerAccount = BaseViewModel.DbManager.GetSellerAccountByUserID(sellerUserID, null, null);
            // The auth token comes from the account of the order's seller.
            DataRow drSellerAccount = dtSellerAccount.Rows[0];
            String sellerAuthToken = drSellerAccount["eBayAuthToken"] as String;
            Boolean errorFound = false;
            foreach (ShipmentTrackingDO shipmentTrackingDO in this.ShipmentTrackingDOs)
            {
                String orderLineItemID = shipmentTrackingDO.OrderLineItemID;
                MyObservableCollection<String> listOfTrackingNumber = MyObservableCollection<String>.CreateObservableCollection();
                MyObservableCollection<String> listOfShippingCarriers = MyObservableCollection<String>.CreateObservableCollection();

                // The two lists are built in parallel, so the tracking number at index i belongs
                // with the carrier at index i.
                foreach (TrackingData trackingData in shipmentTrackingDO.ListOfTrackingData)
                {
                    if (String.IsNullOrWhiteSpace(trackingData.TrackingNumber) && String.IsNullOrWhiteSpace(trackingData.ShippingCarrier))
                    {
                        // none to send so move to the next one
                        continue;
                    }

                    listOfTrackingNumber.Add(trackingData.TrackingNumber);
                    listOfShippingCarriers.Add(trackingData.ShippingCarrier);
                }

                // A new API manager is created for every line item, each with the same token.
                eBayAPIManagerType eBayAPIManager = BaseViewModel.ApiManager.CreateInstanceWithAuthToken(sellerAuthToken, sellerUserID);

                // A line item whose entries are all blank is still sent, with empty lists.
                MyApiResponseType myApiResponse = eBayAPIManager.AddShipmentTrackingDetails(siteCodeType, orderLineItemID, listOfTrackingNumber, listOfShippingCarriers);

                // The first failed call stops the loop; calls already made for earlier line items
                // are not undone here.
                if (!myApiResponse.IsSuccessful()) 
                {
                    errorFound = true;
                    this.Message = new ErrorMessageType(myApiResponse.GetFirstErrorMessage);
                    break;
                }
            }

            if (errorFound)
            {
                return;
            }

            // Runs only after every line item was sent successfully; OnRequestClose(true) then
            // closes the view.
            FireShipmentTrackingInfoChangedEvent();
            this.OnRequestClose(true);
        }

        private void FireShipmentTrackingInfoChangedEvent()
        {
            // The message carries the bound collection itself, keyed by the order's OrderID.
            ShipmentTrackingInfoChangedEventObj e = new ShipmentTrackingInfoChangedEventObj(_drOrder["OrderID"] as String, this.ShipmentTrackingDOs);
            EventBus<ShipmentTrackingInfoChangedEventObj>.Instance.SendMessage(this, e);
        }

  
    }


}
