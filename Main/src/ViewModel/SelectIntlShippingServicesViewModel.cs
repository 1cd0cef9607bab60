/*
 * Holds the user's choice of up to five international shipping services and turns the chosen ones
 * into request options. Each choice is a row of the site's service table with a cost, an optional
 * cost per additional item and a collection of ship-to location rows. Initialize must run first to
 * load the service list for a site and, when one is stored, the location list; the screen then
 * fills the five slots and their location collections. Validate and
 * BuildIntlShippingServiceOptions both walk the slots through GetChosenSlots, so they skip unused
 * slots alike. Build expects Validate to have returned null: it reads each chosen slot's location
 * collection as it is and substitutes zero for a missing cost.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Common;
using Main.Helper;

using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    /// <summary>
    /// The international shipping services offered to the buyer on an invoice: up to 5 services of the
    /// site, each with its cost and the cost of each additional item, and the locations it ships to.
    /// </summary>
    public class SelectIntlShippingServicesViewModel : BaseViewModel
    {
        #region Constructors

        /// <summary>
        /// The service and location lists stay null until Initialize. Each slot's location
        /// collection is created here rather than left null, so the screen can add selected
        /// locations to it before any collection is assigned.
        /// </summary>
        public SelectIntlShippingServicesViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Select International Shipping Services";
            ShipToLocations1 = MyObservableCollection<DataRowView>.CreateObservableCollection();
            ShipToLocations2 = MyObservableCollection<DataRowView>.CreateObservableCollection();
            ShipToLocations3 = MyObservableCollection<DataRowView>.CreateObservableCollection();
            ShipToLocations4 = MyObservableCollection<DataRowView>.CreateObservableCollection();
            ShipToLocations5 = MyObservableCollection<DataRowView>.CreateObservableCollection();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Rows of the site's international service table. Each slot's service is expected to be
        /// one of these rows, and that row's ShippingService column gives the name sent. Null until
        /// Initialize finds a table.
        /// </summary>
        public DataView AvailableShippingServices
        {
            get { return _availableShippingServices; }
            private set { SetNotifyingProperty(() => AvailableShippingServices, ref _availableShippingServices, value); }
        }
        private DataView _availableShippingServices;

        /// <summary>
        /// Location rows whose ExtraInfo is not 'None'. The ExtraInfo value of each selected row is
        /// the text sent as a ship-to location. Stays null when the site has no stored location
        /// table, and no message is shown in that case.
        /// </summary>
        public DataView AvailableShipToLocations
        {
            get { return _availableShipToLocations; }
            private set { SetNotifyingProperty(() => AvailableShipToLocations, ref _availableShipToLocations, value); }
        }
        private DataView _availableShipToLocations;

        /// <summary>
        /// Slot 1 of 5. Null marks the slot unused, and its cost, additional cost and locations are
        /// then ignored.
        /// </summary>
        public DataRowView ShippingService1
        {
            get { return _shippingService1; }
            set { SetNotifyingProperty(() => ShippingService1, ref _shippingService1, value); }
        }
        private DataRowView _shippingService1;

        /// <summary>
        /// Needed whenever ShippingService1 is set; Validate rejects a chosen slot whose cost is
        /// null.
        /// </summary>
        public double? ShippingServiceCost1
        {
            get { return _shippingServiceCost1; }
            set { SetNotifyingProperty(() => ShippingServiceCost1, ref _shippingServiceCost1, value); }
        }
        private double? _shippingServiceCost1;

        /// <summary>
        /// Optional: when null, the built option carries no additional cost rather than a zero
        /// amount.
        /// </summary>
        public double? ShippingServiceAdditionalCost1
        {
            get { return _shippingServiceAdditionalCost1; }
            set { SetNotifyingProperty(() => ShippingServiceAdditionalCost1, ref _shippingServiceAdditionalCost1, value); }
        }
        private double? _shippingServiceAdditionalCost1;


        /// <summary>
        /// The setter raises a change only when a different collection object is assigned. Adding
        /// or removing rows inside the collection does not pass through this setter.
        /// </summary>
        public MyObservableCollection<DataRowView> ShipToLocations1
        {
            get { return _shipToLocations1; }
            set
            {
                if (_shipToLocations1 != value)
                {
                    _shipToLocations1 = value;
                    OnPropertyChanged("ShipToLocations1");
                }
            }
        }
        private MyObservableCollection<DataRowView> _shipToLocations1;

        public DataRowView ShippingService2
        {
            get { return _shippingService2; }
            set { SetNotifyingProperty(() => ShippingService2, ref _shippingService2, value); }
        }
        private DataRowView _shippingService2;

        public double? ShippingServiceCost2
        {
            get { return _shippingServiceCost2; }
            set { SetNotifyingProperty(() => ShippingServiceCost2, ref _shippingServiceCost2, value); }
        }
        private double? _shippingServiceCost2;

        public double? ShippingServiceAdditionalCost2
        {
            get { return _shippingServiceAdditionalCost2; }
            set { SetNotifyingProperty(() => ShippingServiceAdditionalCost2, ref _shippingServiceAdditionalCost2, value); }
        }
        private double? _shippingServiceAdditionalCost2;


        public MyObservableCollection<DataRowView> ShipToLocations2
        {
            get { return _shipToLocations2; }
            set
            {
                if (_shipToLocations2 != value)
                {
                    _shipToLocations2 = value;
                    OnPropertyChanged("ShipToLocations2");
                }
            }
        }
        private MyObservableCollection<DataRowView> _shipToLocations2;

        public DataRowView ShippingService3
        {
            get { return _shippingService3; }
            set { SetNotifyingProperty(() => ShippingService3, ref _shippingService3, value); }
        }
        private DataRowView _shippingService3;

        public double? ShippingServiceCost3
        {
            get { return _shippingServiceCost3; }
            set { SetNotifyingProperty(() => ShippingServiceCost3, ref _shippingServiceCost3, value); }
        }
        private double? _shippingServiceCost3;

        public double? ShippingServiceAdditionalCost3
        {
            get { return _shippingServiceAdditionalCost3; }
            set { SetNotifyingProperty(() => ShippingServiceAdditionalCost3, ref _shippingServiceAdditionalCost3, value); }
        }
        private double? _shippingServiceAdditionalCost3;


        public MyObservableCollection<DataRowView> ShipToLocations3
        {
            get { return _shipToLocations3; }
            set
            {
                if (_shipToLocations3 != value)
                {
                    _shipToLocations3 = value;
                    OnPropertyChanged("ShipToLocations3");
                }
            }
        }
        private MyObservableCollection<DataRowView> _shipToLocations3;

        public DataRowView ShippingService4
        {
            get { return _shippingService4; }
            set { SetNotifyingProperty(() => ShippingService4, ref _shippingService4, value); }
        }
        private DataRowView _shippingService4;

        public double? ShippingServiceCost4
        {
            get { return _shippingServiceCost4; }
            set { SetNotifyingProperty(() => ShippingServiceCost4, ref _shippingServiceCost4, value); }
        }
        private double? _shippingServiceCost4;

        public double? ShippingServiceAdditionalCost4
        {
            get { return _shippingServiceAdditionalCost4; }
            set { SetNotifyingProperty(() => ShippingServiceAdditionalCost4, ref _shippingServiceAdditionalCost4, value); }
        }
        private double? _shippingServiceAdditionalCost4;


        public MyObservableCollection<DataRowView> ShipToLocations4
        {
            get { return _shipToLocations4; }
            set
            {
                if (_shipToLocations4 != value)
                {
                    _shipToLocations4 = value;
                    OnPropertyChanged("ShipToLocations4");
                }
            }
        }
        private MyObservableCollection<DataRowView> _shipToLocations4;

        /// <summary>
        /// Last of the five slots; the same rules as slot 1 apply to its cost, additional cost and
        /// ShipToLocations5.
        /// </summary>
        public DataRowView ShippingService5
        {
            get { return _shippingService5; }
            set { SetNotifyingProperty(() => ShippingService5, ref _shippingService5, value); }
        }
        private DataRowView _shippingService5;

        public double? ShippingServiceCost5
        {
            get { return _shippingServiceCost5; }
            set { SetNotifyingProperty(() => ShippingServiceCost5, ref _shippingServiceCost5, value); }
        }
        private double? _shippingServiceCost5;

        public double? ShippingServiceAdditionalCost5
        {
            get { return _shippingServiceAdditionalCost5; }
            set { SetNotifyingProperty(() => ShippingServiceAdditionalCost5, ref _shippingServiceAdditionalCost5, value); }
        }
        private double? _shippingServiceAdditionalCost5;


        public MyObservableCollection<DataRowView> ShipToLocations5
        {
            get { return _shipToLocations5; }
            set
            {
                if (_shipToLocations5 != value)
                {
                    _shipToLocations5 = value;
                    OnPropertyChanged("ShipToLocations5");
                }
            }
        }
        private MyObservableCollection<DataRowView> _shipToLocations5;

        #endregion

        #region Methods

        /// <summary>
        /// Loads the international shipping services of the site and the locations they can ship to.
        /// </summary>
        internal void Initialize(SiteCodeType siteCode)
        {
            // A null table means the site's details are not stored yet. The message tells the user
            // how to get them, and the early return also skips loading the locations.
            DataTable dtShippingServices = DbManager.GetInternationalShippingServices(siteCode);
            if (dtShippingServices == null)
            {
                Message = new ErrorMessageType("You first need to 'Refresh eBay Details' from the main menu 'eBay Updates' and then relaunch this view.");
                return;
            }
            AvailableShippingServices = dtShippingServices.AsDataView();

            // Read only after the services are found. A null table leaves AvailableShipToLocations
            // unchanged and raises no error, so the screen may offer services with no locations to
            // pick.
            DataTable dtShipToLocations = DbManager.GetAvailableShipToLocations(siteCode);
            if (dtShipToLocations != null)
            {
                DataView shipToLocations = dtShipToLocations.AsDataView();
                // The row whose ExtraInfo is 'None' is no place to ship to.
                shipToLocations.RowFilter = "ExtraInfo <> 'None'";
                // The filter stays on the view, so every row the screen can select already
                // excludes the 'None' row.
                AvailableShipToLocations = shipToLocations;
            }
        }

        /// <summary>
        /// Null when the chosen services can be sent; otherwise what is missing.
        /// </summary>
        internal new String Validate()
        {
            // Only slots with a service are checked, so an unused slot with locations or costs
            // filled in does not block sending.
            List<Slot> chosen = GetChosenSlots();
            if (chosen.Count == 0)
            {
                return "Select at least one international shipping service.";
            }
            foreach (Slot slot in chosen)
            {
                // Within each slot the cost is checked before the locations, and the first problem
                // found ends the check. For example, if slot 1 has a cost but no locations and
                // slot 2 lacks a cost, the message names slot 1's locations.
                if (!slot.Cost.HasValue)
                {
                    return "Enter the shipping cost of " + (slot.Service["ShippingService"] as string) + ".";
                }
                // Null is tested as well as empty because the ShipToLocations setters accept any
                // collection, including null.
                if (slot.ShipToLocations == null || slot.ShipToLocations.Count == 0)
                {
                    return "Select at least one location to ship to for " + (slot.Service["ShippingService"] as string) + ".";
                }
            }
            return null;
        }

        /// <summary>
        /// The chosen services in the order of their slots; the priority follows that order.
        /// </summary>
        internal InternationalShippingServiceOptionsType[] BuildIntlShippingServiceOptions(CurrencyCodeType currencyCode)
        {
            List<InternationalShippingServiceOptionsType> options = new List<InternationalShippingServiceOptionsType>();
            // Priority counts chosen slots, not positions: with slots 2 and 5 chosen, they are
            // sent with priorities 1 and 2. Nothing here rejects the same service in two slots; it
            // would be sent twice with consecutive priorities.
            int priority = 1;
            foreach (Slot slot in GetChosenSlots())
            {
                InternationalShippingServiceOptionsType option = new InternationalShippingServiceOptionsType();
                option.ShippingService = slot.Service["ShippingService"] as string;
                // The zero fallback only comes into play when Validate was skipped; after Validate
                // returns null, every chosen slot has a cost.
                option.ShippingServiceCost = new AmountType { currencyID = currencyCode, Value = slot.Cost ?? 0 };
                if (slot.AdditionalCost.HasValue)
                {
                    option.ShippingServiceAdditionalCost = new AmountType { currencyID = currencyCode, Value = slot.AdditionalCost.Value };
                }
                option.ShippingServicePriority = priority++;
                // The priority is a value type, so whether it is present travels in this separate
                // flag; setting the value alone would leave it marked as unset.
                option.ShippingServicePrioritySpecified = true;
                // Locations keep the order of the slot's collection, and nothing removes repeats:
                // a row present twice is sent twice.
                List<string> shipToLocations = new List<string>();
                // Relies on Validate having passed. A null collection would make this loop throw,
                // and an empty one would produce an option with no locations.
                foreach (DataRowView location in slot.ShipToLocations)
                {
                    // The as-cast gives null for a non-string ExtraInfo, and that null then goes
                    // into the array as it is.
                    shipToLocations.Add(location["ExtraInfo"] as string);
                }
                option.ShipToLocation = shipToLocations.ToArray();
                options.Add(option);
            }
            return options.ToArray();
        }

        /// <summary>
        /// Builds one Slot per position, 1 to 5, from the current property values and keeps those
        /// whose service is set. The costs are read at the call; the locations are the slot's
        /// collection object itself.
        /// </summary>
        private List<Slot> GetChosenSlots()
        {
            List<Slot> chosen = new List<Slot>();
            foreach (Slot slot in new Slot[]
            {
                new Slot(ShippingService1, ShippingServiceCost1, ShippingServiceAdditionalCost1, ShipToLocations1),
                new Slot(ShippingService2, ShippingServiceCost2, ShippingServiceAdditionalCost2, ShipToLocations2),
                new Slot(ShippingService3, ShippingServiceCost3, ShippingServiceAdditionalCost3, ShipToLocations3),
                new Slot(ShippingService4, ShippingServiceCost4, ShippingServiceAdditionalCost4, ShipToLocations4),
                new Slot(ShippingService5, ShippingServiceCost5, ShippingServiceAdditionalCost5, ShipToLocations5)
            })
            {
                if (slot.Service != null)
                {
                    chosen.Add(slot);
                }
            }
            return chosen;
        }

        /// <summary>
        /// One service slot as chosen on the screen.
        /// </summary>
        private class Slot
        {
            internal readonly DataRowView Service;
            internal readonly double? Cost;
            internal readonly double? AdditionalCost;
            /// <summary>
            /// The same collection object as the matching ShipToLocations property, not a copy, so
            /// Build sees exactly the rows the screen holds.
            /// </summary>
            internal readonly MyObservableCollection<DataRowView> ShipToLocations;

            internal Slot(DataRowView service, double? cost, double? additionalCost, MyObservableCollection<DataRowView> shipToLocations)
            {
                Service = service;
                Cost = cost;
                AdditionalCost = additionalCost;
                ShipToLocations = shipToLocations;
            }
        }

        #endregion
    }
}
