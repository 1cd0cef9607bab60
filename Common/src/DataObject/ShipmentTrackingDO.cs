/*
 * Turns a transaction row's packed tracking string into an editable list of tracking number and
 * carrier pairs for one order line. ShipmentTrackingDO parses the ShipmentTrackingDetails column
 * into TrackingData entries, and each entry keeps a reference back to it. Whenever an entry's
 * number or carrier changes, the entry calls AddNewTrackingDataIfNeeded, so the list keeps a blank
 * entry available for the next input. DecodeTrackingString parses the same format into entries
 * that have no owner.
 */
using System;
using System.Data;

namespace Common.DataObject
{
    public class TrackingData : BaseDOType
    {
        private ShipmentTrackingDO _shipmentTrackingDO;
        private string _trackingNumber;
        private string _shippingCarrier;

        /// <summary>
        /// The owner is called back on each change of TrackingNumber or ShippingCarrier, so it must
        /// be non-null wherever those properties are set. The constructor itself stores the values
        /// without raising events or calling back.
        /// </summary>
        public TrackingData(ShipmentTrackingDO shipmentTrackingDO, string trackingNumber, string shippingCarrier)
        {
            _shipmentTrackingDO = shipmentTrackingDO;
            _trackingNumber = trackingNumber;
            _shippingCarrier = shippingCarrier;
        }

        public string TrackingNumber
        {
            get
            {
                return _trackingNumber;
            }
            set
            {
                if (_trackingNumber != value)
                {
                    _trackingNumber = value;
                    this.OnPropertyChanged("TrackingNumber");

                    _shipmentTrackingDO.AddNewTrackingDataIfNeeded();
                }
            }
        }

        public string ShippingCarrier
        {
            get
            {
                return _shippingCarrier;
            }
            set
            {
                if (_shippingCarrier != value)
                {
                    _shippingCarrier = value;
                    this.OnPropertyChanged("ShippingCarrier");

                    _shipmentTrackingDO.AddNewTrackingDataIfNeeded();
                }
            }
        }
    }

    public class ShipmentTrackingDO : BaseDOType
    {
        private const int MAX_TRACKING_NUMS_ALLOWED = 5;
        private MyObservableCollection<TrackingData> _listOfTrackingData;

        public DataRowView Transaction;

        public string ItemTitle
        {
            get;
            set;
        }

        public string OrderLineItemID
        {
            get;
            set;
        }

        public MyObservableCollection<TrackingData> ListOfTrackingData
        {
            get
            {
                return _listOfTrackingData;
            }
            set
            {
                if (_listOfTrackingData != value)
                {
                    _listOfTrackingData = value;
                    this.OnPropertyChanged("ListOfTrackingData");
                }
            }
        }

        /// <summary>
        /// Reads the Title, OrderLineItemID and ShipmentTrackingDetails columns of the row view; a
        /// non-string value such as DBNull becomes null.
        /// </summary>
        public ShipmentTrackingDO(DataRowView drvTransaction)
        {
            Transaction = drvTransaction;

            ItemTitle = Transaction["Title"] as string;
            OrderLineItemID = Transaction["OrderLineItemID"] as string;

            MyObservableCollection<TrackingData> listOfTrackingData = MyObservableCollection<TrackingData>.CreateObservableCollection();
            string shipmentTrackingDetails = Transaction["ShipmentTrackingDetails"] as string;
            if (!string.IsNullOrWhiteSpace(shipmentTrackingDetails))
            {
                // Entries are separated by ?|? and fields by ;|;, and each field contributes the
                // second piece after splitting on =. So "N=123;|;C=abc?|?N=456" yields (123, abc)
                // and (456, empty carrier). A field with nothing after = makes the [1] index throw
                // IndexOutOfRangeException.
                string[] listOfTrackingInfo = shipmentTrackingDetails.Split(new string[] { "?|?" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string trackingInfo in listOfTrackingInfo)
                {
                    string[] listOfProperties = trackingInfo.Split(new string[] { ";|;" }, StringSplitOptions.RemoveEmptyEntries);
                    string trackingNumber = listOfProperties[0].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries)[1];
                    string shippingCarrier = listOfProperties.Length > 1 ? listOfProperties[1].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries)[1] : string.Empty;

                    TrackingData newTrackingData = new TrackingData(this, trackingNumber, shippingCarrier);
                    listOfTrackingData.Add(newTrackingData);
                }
            }

            // The list must be assigned before AddNewTrackingData, which appends to
            // ListOfTrackingData. The constructor adds this blank entry unconditionally, even when
            // parsed entries exist.
            ListOfTrackingData = listOfTrackingData;
            this.AddNewTrackingData();
        }

        /// <summary>
        /// Appends a blank entry only when no entry has both number and carrier empty or
        /// whitespace. For example, typing a number into the trailing blank entry leaves no blank
        /// one, so another is appended; editing a filled entry while a blank one exists adds
        /// nothing.
        /// </summary>
        internal void AddNewTrackingDataIfNeeded()
        {
            bool addNewTrackingData = true;

            foreach (TrackingData trackingData in ListOfTrackingData)
            {
                if (string.IsNullOrWhiteSpace(trackingData.TrackingNumber) && string.IsNullOrWhiteSpace(trackingData.ShippingCarrier))
                {
                    addNewTrackingData = false;
                    break;
                }
            }

            if (addNewTrackingData)
            {
                this.AddNewTrackingData();
            }
        }

        private void AddNewTrackingData()
        {
            TrackingData newTrackingData = new TrackingData(this, string.Empty, string.Empty);
            ListOfTrackingData.Add(newTrackingData);
        }

        /// <summary>
        /// Parses the same format as the constructor but gives each entry a null owner and appends
        /// no blank entry, so an empty or whitespace string yields an empty collection.
        /// </summary>
        public static MyObservableCollection<TrackingData> DecodeTrackingString(string shipmentTrackingDetails)
        {
            MyObservableCollection<TrackingData> listOfTrackingData = MyObservableCollection<TrackingData>.CreateObservableCollection();

            if (!string.IsNullOrWhiteSpace(shipmentTrackingDetails))
            {
                string[] listOfTrackingInfo = shipmentTrackingDetails.Split(new string[] { "?|?" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string trackingInfo in listOfTrackingInfo)
                {
                    string[] listOfProperties = trackingInfo.Split(new string[] { ";|;" }, StringSplitOptions.RemoveEmptyEntries);
                    string trackingNumber = listOfProperties[0].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries)[1];
                    string shippingCarrier = listOfProperties.Length > 1 ? listOfProperties[1].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries)[1] : string.Empty;

                    TrackingData newTrackingData = new TrackingData(null, trackingNumber, shippingCarrier);
                    listOfTrackingData.Add(newTrackingData);
                }
            }

            return listOfTrackingData;
        }
    }
}
