/*
 * Holds the user's choice of up to four domestic shipping services and turns the chosen ones into
 * request options. Each choice is a row of the site's service table, with a cost and an optional
 * cost per additional item. Initialize must run first, so that AvailableShippingServices is filled
 * from the database for one site; the screen then sets the four slot properties. Validate and
 * BuildDomesticShippingServiceOptions both read the slots through GetChosenSlots, so they skip an
 * empty slot the same way. Build expects Validate to have returned null, because it fills a
 * missing cost with zero instead of rejecting it.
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
    /// The domestic shipping services offered to the buyer on an invoice: up to 4 services of the
    /// site, each with its cost and the cost of each additional item.
    /// </summary>
    public class SelectDomesticShippingServicesViewModel : BaseViewModel
    {
        #region Constructors

        /// <summary>
        /// Sets only the header; AvailableShippingServices stays null until Initialize is called
        /// with a site.
        /// </summary>
        public SelectDomesticShippingServicesViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Select Domestic Shipping Services";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Rows of the site's domestic service table. Each ShippingService slot is expected to hold
        /// one of these rows, and that row's ShippingService column gives the name sent in the
        /// request. Null until Initialize finds a table.
        /// </summary>
        public DataView AvailableShippingServices
        {
            get { return _availableShippingServices; }
            private set { SetNotifyingProperty(() => AvailableShippingServices, ref _availableShippingServices, value); }
        }
        private DataView _availableShippingServices;

        /// <summary>
        /// Slot 1 of 4. Null means the slot is unused, and GetChosenSlots then skips it together
        /// with its two costs.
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
        /// Optional: when null, the built option carries no additional cost at all rather than a
        /// zero amount.
        /// </summary>
        public double? ShippingServiceAdditionalCost1
        {
            get { return _shippingServiceAdditionalCost1; }
            set { SetNotifyingProperty(() => ShippingServiceAdditionalCost1, ref _shippingServiceAdditionalCost1, value); }
        }
        private double? _shippingServiceAdditionalCost1;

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

        #endregion

        #region Methods

        /// <summary>
        /// Loads the domestic shipping services of the site.
        /// </summary>
        internal void Initialize(SiteCodeType siteCode)
        {
            // A null table means the site's details are not stored yet. The message tells the user
            // how to get them, and AvailableShippingServices keeps whatever value it had before.
            DataTable dtShippingServices = DbManager.GetDomesticShippingServices(siteCode);
            if (dtShippingServices == null)
            {
                Message = new ErrorMessageType("You first need to 'Refresh eBay Details' from the main menu 'eBay Updates' and then relaunch this view.");
                return;
            }
            AvailableShippingServices = dtShippingServices.AsDataView();
        }

        /// <summary>
        /// Null when the chosen services can be sent; otherwise what is missing.
        /// </summary>
        internal new String Validate()
        {
            // Only slots with a service count, so costs typed into an unused slot are ignored here
            // and again when building.
            List<Slot> chosen = GetChosenSlots();
            if (chosen.Count == 0)
            {
                return "Select at least one domestic shipping service.";
            }
            foreach (Slot slot in chosen)
            {
                // Slots are checked in order and the first one without a cost ends the check. For
                // example, with slots 2 and 4 chosen and both costs empty, only slot 2's service
                // is named.
                if (!slot.Cost.HasValue)
                {
                    // The as-cast gives null when the column value is not a string, and the
                    // concatenation then shows an empty name.
                    return "Enter the shipping cost of " + (slot.Service["ShippingService"] as string) + ".";
                }
            }
            return null;
        }

        /// <summary>
        /// The chosen services in the order of their slots; the priority follows that order.
        /// </summary>
        internal ShippingServiceOptionsType[] BuildDomesticShippingServiceOptions(CurrencyCodeType currencyCode)
        {
            List<ShippingServiceOptionsType> options = new List<ShippingServiceOptionsType>();
            // Priority counts chosen slots, not slot positions: with slots 1 and 3 chosen, slot 3
            // is sent with priority 2. Nothing here rejects the same service in two slots; it
            // would be sent twice with consecutive priorities.
            int priority = 1;
            foreach (Slot slot in GetChosenSlots())
            {
                ShippingServiceOptionsType option = new ShippingServiceOptionsType();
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
                options.Add(option);
            }
            return options.ToArray();
        }

        /// <summary>
        /// Builds one Slot per position, 1 to 4, from the current property values and keeps those
        /// whose service is set. The cost values are read at the moment of the call, so each caller
        /// sees what the screen holds right then.
        /// </summary>
        private List<Slot> GetChosenSlots()
        {
            List<Slot> chosen = new List<Slot>();
            foreach (Slot slot in new Slot[]
            {
                new Slot(ShippingService1, ShippingServiceCost1, ShippingServiceAdditionalCost1),
                new Slot(ShippingService2, ShippingServiceCost2, ShippingServiceAdditionalCost2),
                new Slot(ShippingService3, ShippingServiceCost3, ShippingServiceAdditionalCost3),
                new Slot(ShippingService4, ShippingServiceCost4, ShippingServiceAdditionalCost4)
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
            /// <summary>
            /// The selected row; it is never null in a Slot returned by GetChosenSlots.
            /// </summary>
            internal readonly DataRowView Service;
            internal readonly double? Cost;
            internal readonly double? AdditionalCost;

            internal Slot(DataRowView service, double? cost, double? additionalCost)
            {
                Service = service;
                Cost = cost;
                AdditionalCost = additionalCost;
            }
        }

        #endregion
    }
}
