/*
 * Backs an editor for the international part of a shipping profile. It holds a shipping type
 * (flat, calculated or buyer-to-contact), up to five ordered service slots with costs and ship-to
 * locations, a handling cost, a discount profile and a few flags, and writes them into a
 * ShippingPolicyInfo. Initialize loads an existing profile row and its stored services from
 * DbManager, and AddProfile resets everything for a new profile. Both call SetSite and
 * BuildAvailableShippingDiscountProfiles before setting the type flag, because the type setters
 * filter the views those two calls create. Clearing a slot while InitializationCompleted is true
 * shifts the later slots up through MoveShippingServicesUp, and slot n+1 is enabled only when slot
 * n holds a service. PopulateShippingProfile maps the current state onto the service request
 * objects, taking the flat or calculated path by type.
 */
using Main.Helper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Threading;
using Common;
using eBayAPIManager.SellerProfilesManagementService;
using Amount = eBayAPIManager.SellerProfilesManagementService.Amount;
using ShippingPolicyInfoService = eBayAPIManager.SellerProfilesManagementService.ShippingPolicyInfoService;
using SiteCodeType = eBayAPIManager.ebaySvc.SiteCodeType;
using ShippingTypeCodeType = eBayAPIManager.ebaySvc.ShippingTypeCodeType;

namespace Main.ViewModel
{
    /// <summary>
    /// Keeps four parallel sets of slot fields (service, cost, additional cost, ship-to locations)
    /// numbered 1 to 5; slot n in each set describes the same service, and MoveShippingServicesUp
    /// moves all four sets together.
    /// </summary>
    public class AddInternationalShippingProfileViewModel : BaseViewModel
    {
        #region Constructors

        /// <summary>
        /// The five ship-to collections are created empty here because SetSite reads them through
        /// AsList before it rebuilds them, so they must exist before the first SetSite call.
        /// </summary>
        public AddInternationalShippingProfileViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "International Shipping Profile Editor";
            ShipToLocations1 = MyObservableCollection<DataRowView>.CreateObservableCollection();
            ShipToLocations2 = MyObservableCollection<DataRowView>.CreateObservableCollection();
            ShipToLocations3 = MyObservableCollection<DataRowView>.CreateObservableCollection();
            ShipToLocations4 = MyObservableCollection<DataRowView>.CreateObservableCollection();
            ShipToLocations5 = MyObservableCollection<DataRowView>.CreateObservableCollection();
        }

        #endregion

        #region Fields
        /// <summary>
        /// Each command clears one slot through its ShippingService setter, so the later services
        /// move up only when InitializationCompleted is true; the command object is created on
        /// first read and reused after that.
        /// </summary>
        public RelayCommand RemoveShippingService1Command { get { return _removeShippingService1Command ?? (_removeShippingService1Command = new RelayCommand(p => RemoveShippingService1())); } }
        public RelayCommand RemoveShippingService2Command { get { return _removeShippingService2Command ?? (_removeShippingService2Command = new RelayCommand(p => RemoveShippingService2())); } }
        public RelayCommand RemoveShippingService3Command { get { return _removeShippingService3Command ?? (_removeShippingService3Command = new RelayCommand(p => RemoveShippingService3())); } }
        public RelayCommand RemoveShippingService4Command { get { return _removeShippingService4Command ?? (_removeShippingService4Command = new RelayCommand(p => RemoveShippingService4())); } }
        public RelayCommand RemoveShippingService5Command { get { return _removeShippingService5Command ?? (_removeShippingService5Command = new RelayCommand(p => RemoveShippingService5())); } }
        private RelayCommand _removeShippingService1Command;
        private RelayCommand _removeShippingService2Command;
        private RelayCommand _removeShippingService3Command;
        private RelayCommand _removeShippingService4Command;
        private RelayCommand _removeShippingService5Command;

        // Shipping Discounts
        public DataView AvailableShippingDiscountProfiles
        {
            // Built by BuildAvailableShippingDiscountProfiles and narrowed by
            // SetAvailableShippingDiscountProfiles to the rows that fit the current shipping type.
            get { return _availableShippingDiscountProfiles; }
            private set { SetNotifyingProperty(() => AvailableShippingDiscountProfiles, ref _availableShippingDiscountProfiles, value); }
        }
        private DataView _availableShippingDiscountProfiles;

        /// <summary>
        /// PopulateShippingProfile reads DiscountProfileID from this row; the empty ID of a None
        /// row means no discount ID is written.
        /// </summary>
        public DataRowView SelectedShippingDiscountProfile
        {
            get { return _selectedShippingDiscountProfile; }
            set { SetNotifyingProperty(() => SelectedShippingDiscountProfile, ref _selectedShippingDiscountProfile, value); }
        }
        private DataRowView _selectedShippingDiscountProfile;

        // Type of profile

        public bool InitializationCompleted { get; set; }

        /// <summary>
        /// Setting true makes flat the active type: it filters services, turns the other two types
        /// off, drops the handling cost and every selected service, and refilters discounts.
        /// AvailableShippingServices and AvailableShippingDiscountProfiles must already exist, so
        /// SetSite and BuildAvailableShippingDiscountProfiles have to run first. Setting false only
        /// stores the field and raises notifications; it does not pick another type.
        /// </summary>
        public bool IsFlat
        {
            get { return _isFlat; }
            set
            {
                _isFlat = value;
                if (value)
                {
                    // The LIKE pattern matches ServiceTypes values that begin with 'Flat,', so
                    // 'Flat,Calculated,' passes but 'Calculated,Flat,' does not.
                    AvailableShippingServices.RowFilter = "ServiceTypes LIKE 'Flat,%'";
                    IsCalculated = false;
                    IsBuyerToContact = false;
                    HandlingCost = null;
                    // Every slot is emptied on a type change, whether or not its service would
                    // pass the new filter.
                    RemoveAllShippingServices();
                    SetAvailableShippingDiscountProfiles();
                }
                OnPropertyChanged("IsFlat");
                OnPropertyChanged("AllowSelectionOfServices");
            }
        }
        private bool _isFlat;

        /// <summary>
        /// Works like IsFlat, but the filter accepts 'Calculated,' anywhere in ServiceTypes, so a
        /// value such as 'Flat,Calculated,' passes both filters. Unlike the other two types it
        /// leaves HandlingCost as is, which PopulateProfileForCalculatedServices sends.
        /// </summary>
        public bool IsCalculated
        {
            get { return _isCalculated; }
            set
            {
                _isCalculated = value;
                if (value)
                {
                    AvailableShippingServices.RowFilter = "ServiceTypes LIKE '%Calculated,%'";
                    IsFlat = false;
                    IsBuyerToContact = false;
                    RemoveAllShippingServices();
                    SetAvailableShippingDiscountProfiles();
                }
                OnPropertyChanged("IsCalculated");
                OnPropertyChanged("AllowSelectionOfServices");
            }
        }
        private bool _isCalculated;

        /// <summary>
        /// The IS NULL filter leaves only services with no ServiceTypes. GSP is turned off,
        /// handling cost and services are cleared, and SetAvailableShippingDiscountProfiles empties
        /// the discount list; AllowSelectionOfServices turns false in this mode.
        /// </summary>
        public bool IsBuyerToContact
        {
            get { return _isBuyerToContact; }
            set
            {
                _isBuyerToContact = value;
                if (value)
                {
                    AvailableShippingServices.RowFilter = "ServiceTypes IS NULL";
                    IsFlat = false;
                    IsCalculated = false;
                    UseGSP = false;
                    HandlingCost = null;
                    RemoveAllShippingServices();
                    SetAvailableShippingDiscountProfiles();
                }
                OnPropertyChanged("IsBuyerToContact");
                OnPropertyChanged("AllowSelectionOfServices");
            }
        }
        private bool _isBuyerToContact;

        /// <summary>
        /// Turning GSP on empties slot 5, which both populate paths leave out while GSP is on;
        /// IsNotUsingGSP is notified alongside because it is derived from the same field. Turning
        /// GSP off changes no slot.
        /// </summary>
        public bool UseGSP
        {
            get { return _useGSP; }
            set
            {
                _useGSP = value;
                if (value)
                {
                    // Goes through the setter, so with InitializationCompleted true this also runs
                    // MoveShippingServicesUp, which resets slot 5's costs and locations and closes
                    // the first empty slot among 1 to 4, if there is one.
                    ShippingService5 = null;
                }
                OnPropertyChanged("UseGSP");
                OnPropertyChanged("IsNotUsingGSP");
            }
        }
        private bool _useGSP;

        public bool IsNotUsingGSP
        {
            get { return !_useGSP; }
        }

        /// <summary>
        /// True for flat and calculated; false for buyer-to-contact or when no type has been set
        /// yet.
        /// </summary>
        public bool AllowSelectionOfServices
        {
            get { return (_isFlat || _isCalculated); }
        }

        // Shipping Services

        public DataView AvailableShippingServices
        {
            // Replaced per site by SetSite, and the type setters change its RowFilter.
            // SelectShippingService enumerates the view, so it sees only the rows that pass the
            // current filter.
            get { return _availableShippingServices; }
            set
            {
                _availableShippingServices = value;
                OnPropertyChanged("AvailableShippingServices");
            }
        }
        private DataView _availableShippingServices;


        /// <summary>
        /// When a slot is cleared while InitializationCompleted is true, MoveShippingServicesUp
        /// does the work and raises every slot notification, so this setter raises none itself.
        /// Otherwise it notifies its own slot and the controls that depend on it, including slot
        /// 2's enabled state.
        /// </summary>
        public DataRowView ShippingService1
        {
            get { return _shippingService1; }
            set
            {
                _shippingService1 = value;
                // SetSite and MoveShippingServicesUp set InitializationCompleted to false, so
                // loading and site changes can null slots without any shifting.
                if (value == null && InitializationCompleted)
                {
                    MoveShippingServicesUp();
                }
                else
                {
                    OnPropertyChanged("ShippingService1");
                    OnPropertyChanged("IsShippingService2Enabled");
                    OnPropertyChanged("IsShippingCost1Enabled");
                    OnPropertyChanged("IsAdditionalShippingCost1Enabled");
                    OnPropertyChanged("IsShipToLocations1Enabled");
                }
            }
        }
        private DataRowView _shippingService1;

        /// <summary>
        /// Same rule as ShippingService1, for slot 2; a value here enables slot 3.
        /// </summary>
        public DataRowView ShippingService2
        {
            get { return _shippingService2; }
            set
            {
                _shippingService2 = value;
                if (value == null && InitializationCompleted)
                {
                    MoveShippingServicesUp();
                }
                else
                {
                    OnPropertyChanged("ShippingService2");
                    OnPropertyChanged("IsShippingService3Enabled");
                    OnPropertyChanged("IsShippingCost2Enabled");
                    OnPropertyChanged("IsAdditionalShippingCost2Enabled");
                    OnPropertyChanged("IsShipToLocations2Enabled");
                }
            }
        }
        private DataRowView _shippingService2;

        /// <summary>
        /// Same rule as ShippingService1, for slot 3; a value here enables slot 4.
        /// </summary>
        public DataRowView ShippingService3
        {
            get { return _shippingService3; }
            set
            {
                _shippingService3 = value;
                if (value == null && InitializationCompleted)
                {
                    MoveShippingServicesUp();
                }
                else
                {
                    OnPropertyChanged("ShippingService3");
                    OnPropertyChanged("IsShippingService4Enabled");
                    OnPropertyChanged("IsShippingCost3Enabled");
                    OnPropertyChanged("IsAdditionalShippingCost3Enabled");
                    OnPropertyChanged("IsShipToLocations3Enabled");
                }
            }
        }
        private DataRowView _shippingService3;

        /// <summary>
        /// Same rule as ShippingService1, for slot 4; a value here enables slot 5.
        /// </summary>
        public DataRowView ShippingService4
        {
            get { return _shippingService4; }
            set
            {
                _shippingService4 = value;
                if (value == null && InitializationCompleted)
                {
                    MoveShippingServicesUp();
                }
                else
                {
                    OnPropertyChanged("ShippingService4");
                    OnPropertyChanged("IsShippingService5Enabled");
                    OnPropertyChanged("IsShippingCost4Enabled");
                    OnPropertyChanged("IsAdditionalShippingCost4Enabled");
                    OnPropertyChanged("IsShipToLocations4Enabled");
                }
            }
        }
        private DataRowView _shippingService4;

        /// <summary>
        /// Same rule as ShippingService1, but slot 5 has no next slot to enable; UseGSP also
        /// empties it when turned on.
        /// </summary>
        public DataRowView ShippingService5
        {
            get { return _shippingService5; }
            set
            {
                _shippingService5 = value;
                if (value == null && InitializationCompleted)
                {
                    MoveShippingServicesUp();
                }
                else
                {
                    OnPropertyChanged("ShippingService5");
                    OnPropertyChanged("IsShippingCost5Enabled");
                    OnPropertyChanged("IsAdditionalShippingCost5Enabled");
                    OnPropertyChanged("IsShipToLocations5Enabled");
                }
            }
        }
        private DataRowView _shippingService5;

        /// <summary>
        /// Slot n+1 is offered only when slot n holds a service; for example, with slot 1 empty,
        /// slot 2 is disabled.
        /// </summary>
        public bool IsShippingService2Enabled
        {
            get { return ShippingService1 != null; }
        }

        public bool IsShippingService3Enabled
        {
            get { return ShippingService2 != null; }
        }

        public bool IsShippingService4Enabled
        {
            get { return ShippingService3 != null; }
        }

        public bool IsShippingService5Enabled
        {
            get { return ShippingService4 != null; }
        }

        // Shipping Service Costs
        public double? ShippingCost1
        {
            // A null cost leaves shippingServiceCost out of the request; costs are sent only on
            // the flat path, in the entry for the matching slot.
            get { return _shippingCost1; }
            set
            {
                _shippingCost1 = value;
                OnPropertyChanged("ShippingCost1");
            }
        }
        private double? _shippingCost1;

        public double? ShippingCost2
        {
            get { return _shippingCost2; }
            set
            {
                _shippingCost2 = value;
                OnPropertyChanged("ShippingCost2");
            }
        }
        private double? _shippingCost2;

        public double? ShippingCost3
        {
            get { return _shippingCost3; }
            set
            {
                _shippingCost3 = value;
                OnPropertyChanged("ShippingCost3");
            }
        }
        private double? _shippingCost3;

        public double? ShippingCost4
        {
            get { return _shippingCost4; }
            set
            {
                _shippingCost4 = value;
                OnPropertyChanged("ShippingCost4");
            }
        }
        private double? _shippingCost4;

        public double? ShippingCost5
        {
            get { return _shippingCost5; }
            set
            {
                _shippingCost5 = value;
                OnPropertyChanged("ShippingCost5");
            }
        }
        private double? _shippingCost5;

        /// <summary>
        /// Cost inputs are enabled only for a filled slot in flat mode; calculated and
        /// buyer-to-contact keep them disabled, and the calculated path sends no costs.
        /// </summary>
        public bool IsShippingCost1Enabled { get { return (ShippingService1 != null) ? IsFlat : false; } }
        public bool IsShippingCost2Enabled { get { return (ShippingService2 != null && IsFlat); } }
        public bool IsShippingCost3Enabled { get { return (ShippingService3 != null && IsFlat); } }
        public bool IsShippingCost4Enabled { get { return (ShippingService4 != null && IsFlat); } }
        public bool IsShippingCost5Enabled { get { return (ShippingService5 != null && IsFlat); } }

        // Additional Shipping Service Costs
        public double? AdditionalShippingCost1
        {
            get { return _additionalShippingCost1; }
            set
            {
                // Notifies only when the value changes; != on double? treats null and a number as
                // different and two nulls as equal.
                if (_additionalShippingCost1 != value)
                {
                    _additionalShippingCost1 = value;
                    OnPropertyChanged("AdditionalShippingCost1");
                }
            }
        }
        private double? _additionalShippingCost1;

        public double? AdditionalShippingCost2
        {
            get { return _additionalShippingCost2; }
            set
            {
                if (_additionalShippingCost2 != value)
                {
                    _additionalShippingCost2 = value;
                    OnPropertyChanged("AdditionalShippingCost2");
                }
            }
        }
        private double? _additionalShippingCost2;

        public double? AdditionalShippingCost3
        {
            get { return _additionalShippingCost3; }
            set
            {
                if (_additionalShippingCost3 != value)
                {
                    _additionalShippingCost3 = value;
                    OnPropertyChanged("AdditionalShippingCost3");
                }
            }
        }
        private double? _additionalShippingCost3;

        public double? AdditionalShippingCost4
        {
            get { return _additionalShippingCost4; }
            set
            {
                if (_additionalShippingCost4 != value)
                {
                    _additionalShippingCost4 = value;
                    OnPropertyChanged("AdditionalShippingCost4");
                }
            }
        }
        private double? _additionalShippingCost4;

        public double? AdditionalShippingCost5
        {
            get { return _additionalShippingCost5; }
            set
            {
                if (_additionalShippingCost5 != value)
                {
                    _additionalShippingCost5 = value;
                    OnPropertyChanged("AdditionalShippingCost5");
                }
            }
        }
        private double? _additionalShippingCost5;

        /// <summary>
        /// Additional-cost inputs follow the same enable rule as the base cost in the same slot.
        /// </summary>
        public bool IsAdditionalShippingCost1Enabled { get { return IsShippingCost1Enabled; } }
        public bool IsAdditionalShippingCost2Enabled { get { return IsShippingCost2Enabled; } }
        public bool IsAdditionalShippingCost3Enabled { get { return IsShippingCost3Enabled; } }
        public bool IsAdditionalShippingCost4Enabled { get { return IsShippingCost4Enabled; } }
        public bool IsAdditionalShippingCost5Enabled { get { return IsShippingCost5Enabled; } }

        // Packaging and handling costs of shipping item internationally.
        public double? HandlingCost
        {
            // IsFlat and IsBuyerToContact clear this. Only PopulateProfileForCalculatedServices
            // writes it, as internationalPackagingHandlingCosts, and only when it has a value.
            get { return _handlingCost; }
            set
            {
                _handlingCost = value;
                OnPropertyChanged("HandlingCost");
            }
        }
        private double? _handlingCost;

        // ShipToLocations
        public DataView AvailableShipToLocations
        {
            // SetSite loads this with rows whose ExtraInfo is 'None' filtered out;
            // SelectShipToLocations matches names only against the rows left in this view.
            get { return _availableShipToLocations; }
            set
            {
                _availableShipToLocations = value;
                OnPropertyChanged("AvailableShipToLocations");
            }
        }
        private DataView _availableShipToLocations;

        /// <summary>
        /// Holds rows taken from AvailableShipToLocations, whose ExtraInfo values are what get
        /// saved and sent. The setter notifies only when a different collection instance is
        /// assigned.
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

        /// <summary>
        /// Location pickers depend on the slot's own service, not on the previous slot.
        /// </summary>
        public bool IsShipToLocations1Enabled { get { return ShippingService1 != null; } }
        public bool IsShipToLocations2Enabled { get { return ShippingService2 != null; } }
        public bool IsShipToLocations3Enabled { get { return ShippingService3 != null; } }
        public bool IsShipToLocations4Enabled { get { return ShippingService4 != null; } }
        public bool IsShipToLocations5Enabled { get { return ShippingService5 != null; } }

        // Price Extrapolation
        public bool UseInternationalRateTable
        {
            // PopulateShippingProfile sends this as the string 'Default' when true and 'None' when
            // false; Initialize sets it true only for an exact 'Default'.
            get { return _useInternationalRateTable; }
            set { SetNotifyingProperty(() => UseInternationalRateTable, ref _useInternationalRateTable, value); }
        }
        private bool _useInternationalRateTable;

        // Apply International Promo Shipping Profile
        public bool ApplyInternationalPromoShippingProfile
        {
            // When true, PopulateShippingProfile sets applyIntlPromoShippingProfile; when false
            // that field is left unset rather than written as false.
            get { return _applyInternationalPromoShippingProfile; }
            set { SetNotifyingProperty(() => ApplyInternationalPromoShippingProfile, ref _applyInternationalPromoShippingProfile, value); }
        }
        private bool _applyInternationalPromoShippingProfile;

        /// <summary>
        /// Set by Initialize or AddProfile. BuildAvailableShippingDiscountProfiles reads both to
        /// query and stamp the discount rows, so they must be set before it runs.
        /// </summary>
        private string _eBayUserID;
        private SiteCodeType _siteCode;
        #endregion

        #region Implementation

        /// <summary>
        /// Loads an existing profile row into the editor, and the order of steps matters. SetSite
        /// and the discount list come first because the type setters filter both. The type flag
        /// comes before HandlingCost and UseGSP because setting the type can clear them, and the
        /// services come last so the type change does not wipe them. SetSite leaves
        /// InitializationCompleted false, so nothing shifts while slots are assigned here.
        /// </summary>
        public void Initialize(DataRowView drShippingProfile)
        {
            _eBayUserID = drShippingProfile["eBayUserID"] as string;
            // SiteID is parsed into a SiteCodeType; text that Enum.Parse cannot map throws.
            _siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drShippingProfile["SiteID"] as string);

            // WLProfileID must be stored as a long; any other value, including DBNull, makes the
            // as-cast null and .Value throws.
            long profileId = (drShippingProfile["WLProfileID"] as long?).Value;

            SetSite(_siteCode);
            BuildAvailableShippingDiscountProfiles();

            // Compared with the enum member names; any other value, including an empty one, falls
            // through to buyer-to-contact.
            string shippingType = Convert.ToString(drShippingProfile["InternationalShippingType"]);
            if (shippingType == ShippingTypeCodeType.Flat.ToString())
            {
                IsFlat = true;
            }
            else if (shippingType == ShippingTypeCodeType.Calculated.ToString())
            {
                IsCalculated = true;
            }
            else
            {
                IsBuyerToContact = true;
            }
            // Read after the type flag, because IsFlat and IsBuyerToContact set HandlingCost to
            // null.
            if (drShippingProfile["InternationalPackagingHandlingCosts"] != DBNull.Value)
            {
                HandlingCost = Convert.ToDouble(drShippingProfile["InternationalPackagingHandlingCosts"]);
            }

            ApplyInternationalPromoShippingProfile = Convert.ToBoolean(drShippingProfile["ApplyInternationalPromoShippingProfile"]);
            // Runs after the type flag, so it searches the discount view already filtered for that
            // type; with no matching ID the selection is left unchanged.
            SelectProfileByID(drShippingProfile["InternationalShippingDiscountProfileID"] as string);                        

            // The column must hold a string; any value other than exactly 'Default' turns the rate
            // table off.
            UseInternationalRateTable = (drShippingProfile["InternationalRateTable"] as string).Equals("Default");

            // Set after the type flag because IsBuyerToContact forces UseGSP off. It comes before
            // the services, so the slot-5 clearing done by UseGSP cannot remove a slot-5 service
            // loaded below.
            if (drShippingProfile["GlobalShipping"] != DBNull.Value)
            {
                UseGSP = Convert.ToBoolean(drShippingProfile["GlobalShipping"]);
            }
                        

            // Each row describes one service slot and SortOrderId picks the slot; rows with a
            // SortOrderId outside 1 to 5 are skipped but still count toward maxSortOrderId.
            DataTable dtServices = DbManager.GetAllInternationalShippingPolicyInfoService(_eBayUserID, _siteCode, profileId);
            int maxSortOrderId = 0;
            foreach (DataRow row in dtServices.Rows)
            {
                // SortOrderId must be stored as an int, or .Value throws.
                int sortOrderId = (row["SortOrderId"] as int?).Value;
                maxSortOrderId = Math.Max(maxSortOrderId, sortOrderId);
                string shippingService = row["ShippingService"] as string;
                double shippingServiceCost = Convert.ToDouble(row["ShippingServiceCost"]);
                double additionalShippingCost = Convert.ToDouble(row["ShippingServiceAdditionalCost"]);
                string[] shipToLocationsArray = null;
                if (row["ShipToLocationsAsCSV"] != DBNull.Value)
                {
                    string shipToLocationsAsCSV = row["ShipToLocationsAsCSV"] as string;
                    // For example, 'A,,B' splits to ['A', 'B']; SelectShipToLocations then matches
                    // the names ignoring case and drops any that are not available.
                    shipToLocationsArray = shipToLocationsAsCSV.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                }

                if (sortOrderId == 1)
                {
                    // SelectShippingService returns null when the stored service does not pass the
                    // current type's filter; the slot is then left empty while its costs and
                    // locations are still filled.
                    ShippingService1 = SelectShippingService(shippingService);
                    ShippingCost1 = shippingServiceCost;
                    AdditionalShippingCost1 = additionalShippingCost;
                    // A fresh collection is built from the matched location rows; a null array
                    // gives an empty collection.
                    ShipToLocations1 = MyObservableCollection<DataRowView>.CreateObservableCollection(SelectShipToLocations(shipToLocationsArray));
                    OnPropertyChanged("ShipToLocations1");
                }
                else if (sortOrderId == 2)
                {
                    ShippingService2 = SelectShippingService(shippingService);
                    ShippingCost2 = shippingServiceCost;
                    AdditionalShippingCost2 = additionalShippingCost;
                    ShipToLocations2 = MyObservableCollection<DataRowView>.CreateObservableCollection(SelectShipToLocations(shipToLocationsArray));
                    OnPropertyChanged("ShipToLocations2");
                }
                else if (sortOrderId == 3)
                {
                    ShippingService3 = SelectShippingService(shippingService);
                    ShippingCost3 = shippingServiceCost;
                    AdditionalShippingCost3 = additionalShippingCost;
                    ShipToLocations3 = MyObservableCollection<DataRowView>.CreateObservableCollection(SelectShipToLocations(shipToLocationsArray));
                    OnPropertyChanged("ShipToLocations3");
                }
                else if (sortOrderId == 4)
                {
                    ShippingService4 = SelectShippingService(shippingService);
                    ShippingCost4 = shippingServiceCost;
                    AdditionalShippingCost4 = additionalShippingCost;
                    ShipToLocations4 = MyObservableCollection<DataRowView>.CreateObservableCollection(SelectShipToLocations(shipToLocationsArray));
                    OnPropertyChanged("ShipToLocations4");
                }
                else if (sortOrderId == 5)
                {
                    ShippingService5 = SelectShippingService(shippingService);
                    ShippingCost5 = shippingServiceCost;
                    AdditionalShippingCost5 = additionalShippingCost;
                    ShipToLocations5 = MyObservableCollection<DataRowView>.CreateObservableCollection(SelectShipToLocations(shipToLocationsArray));
                    OnPropertyChanged("ShipToLocations5");
                }
            }
            // Slots past the highest loaded sort order are cleared, from the last one backwards, to
            // match the order used in RemoveAllShippingServices.
            if (maxSortOrderId == 1)
            {
                // handle the scenario where SortOrderId of not 1 is returned
                ShippingService5 = null;
                ShippingService4 = null;
                ShippingService3 = null;
                ShippingService2 = null;
            }
            else if (maxSortOrderId == 2)
            {
                ShippingService5 = null;
                ShippingService4 = null;
                ShippingService3 = null;
            }
            else if (maxSortOrderId == 3)
            {
                ShippingService5 = null;
                ShippingService4 = null;
            }
            else if (maxSortOrderId == 4)
            {
                // A maximum of 4 clears only slot 5; a maximum of 0 (no rows) or of 5 and above
                // matches no branch, so nothing is cleared here.
                ShippingService5 = null;
            }
        }

        /// <summary>
        /// Resets the editor for a new profile on the given site and user: flat type, GSP off, all
        /// five slots empty with no costs and empty location lists, and no handling cost. The slots
        /// are cleared from 1 to 5 without shifting because SetSite has just left
        /// InitializationCompleted false.
        /// </summary>
        internal void AddProfile(SiteCodeType siteCode, string eBayUserID)
        {
            _siteCode = siteCode;
            _eBayUserID = eBayUserID;

            SetSite(siteCode);
            BuildAvailableShippingDiscountProfiles();

            IsFlat = true;      // this will blank out all Shipping Services
            // Set explicitly because IsFlat does not touch UseGSP.
            UseGSP = false;

            ShippingService1 = null;
            ShippingCost1 = null;
            AdditionalShippingCost1 = null;
            // New empty collections replace any that remain from earlier editing of this view
            // model.
            ShipToLocations1 = MyObservableCollection<DataRowView>.CreateObservableCollection();

            ShippingService2 = null;
            ShippingCost2 = null;
            AdditionalShippingCost2 = null;
            ShipToLocations2 = MyObservableCollection<DataRowView>.CreateObservableCollection();

            ShippingService3 = null;
            ShippingCost3 = null;
            AdditionalShippingCost3 = null;
            ShipToLocations3 = MyObservableCollection<DataRowView>.CreateObservableCollection();

            ShippingService4 = null;
            ShippingCost4 = null;
            AdditionalShippingCost4 = null;
            ShipToLocations4 = MyObservableCollection<DataRowView>.CreateObservableCollection();

            ShippingService5 = null;
            ShippingCost5 = null;
            AdditionalShippingCost5 = null;
            ShipToLocations5 = MyObservableCollection<DataRowView>.CreateObservableCollection();

            HandlingCost = null;
        }

        /// <summary>
        /// Writes the editor state into the given policy; every Amount created carries currencyId.
        /// Fields common to all types are written first, then the services by type. For
        /// buyer-to-contact nothing beyond the common fields is written: no intlShippingType and no
        /// services. Options that are off (GSP, promo, discount ID 0) are not written, so whatever
        /// the object already held for them stays.
        /// </summary>
        internal void PopulateShippingProfile(ShippingPolicyInfo shippingPolicyInfo, string currencyId)
        {
            if (UseInternationalRateTable)
            {
                shippingPolicyInfo.intlRateTable = "Default";
            }
            else
            {
                shippingPolicyInfo.intlRateTable = "None";
            }

            if (UseGSP)
            {
                // The Specified flags tell the XML serializer to include the matching value-type
                // field; without them the value is not sent.
                shippingPolicyInfo.GlobalShipping = true;
                shippingPolicyInfo.GlobalShippingSpecified = true;
            }

            // The None rows carry an empty DiscountProfileID, so they give 0 and no discount ID is
            // written; for example, "12345" gives 12345, and a non-numeric ID makes
            // Convert.ToInt64 throw.
            long discountProfileId = 0;
            if (SelectedShippingDiscountProfile != null && !String.IsNullOrWhiteSpace(SelectedShippingDiscountProfile["DiscountProfileID"] as string))
            {
                discountProfileId = Convert.ToInt64(SelectedShippingDiscountProfile["DiscountProfileID"] as string);
            }

            // Created on demand so the discount and promo assignments below have an object to
            // write to.
            if (shippingPolicyInfo.shippingProfileDiscountInfo == null)
            {
                shippingPolicyInfo.shippingProfileDiscountInfo = new ShippingProfileDiscountInfo();
            }

            if (discountProfileId > 0)
            {
                shippingPolicyInfo.shippingProfileDiscountInfo.intlFlatCalcDiscountProfileId = discountProfileId;
                shippingPolicyInfo.shippingProfileDiscountInfo.intlFlatCalcDiscountProfileIdSpecified = true;
            }

            if (ApplyInternationalPromoShippingProfile)
            {
                shippingPolicyInfo.shippingProfileDiscountInfo.applyIntlPromoShippingProfile = true;
                shippingPolicyInfo.shippingProfileDiscountInfo.applyIntlPromoShippingProfileSpecified = true;
            }            

            if (_isBuyerToContact)
            {
            }
            else if (_isFlat)
            {
                PopulateProfileForFlatServices(shippingPolicyInfo, currencyId);
            }
            else if (_isCalculated)
            {
                PopulateProfileForCalculatedServices(shippingPolicyInfo, currencyId);
            }
        }

        /// <summary>
        /// Scans only the rows that pass AvailableShippingServices' current filter and returns the
        /// first whose ShippingService equals the name exactly, case-sensitively; returns null when
        /// none match.
        /// </summary>
        private DataRowView SelectShippingService(string shippingService)
        {
            DataRowView shippingServiceRow = null;

            foreach (DataRowView rowView in _availableShippingServices)
            {

                if ((rowView["ShippingService"] as string).Equals(shippingService))
                {
                    shippingServiceRow = rowView;
                    break;
                }
            }
            return shippingServiceRow;
        }

        /// <summary>
        /// Maps a combined domestic/international ShippingType onto this editor's three types using
        /// its international half. Flat and CalculatedDomesticFlatInternational give flat,
        /// Calculated and FlatDomesticCalculatedInternational give calculated, and anything else
        /// gives buyer-to-contact. The text must parse as a ShippingTypeCodeType or Enum.Parse
        /// throws.
        /// </summary>
        private void SetShippingType(DataRow drShippingProfile)
        {
            string shippingType = drShippingProfile["ShippingType"] as string;
            ShippingTypeCodeType shippingTypeCode = (ShippingTypeCodeType)Enum.Parse(typeof(ShippingTypeCodeType), shippingType);
            if (shippingTypeCode == ShippingTypeCodeType.Flat || shippingTypeCode == ShippingTypeCodeType.CalculatedDomesticFlatInternational)
            {
                IsFlat = true;
            }
            else if (shippingTypeCode == ShippingTypeCodeType.Calculated || shippingTypeCode == ShippingTypeCodeType.FlatDomesticCalculatedInternational)
            {
                IsCalculated = true;
            }
            else
            {
                IsBuyerToContact = true;
            }
        }

        /// <summary>
        /// Reloads the service and ship-to location lists for a site while keeping the user's
        /// choices by name. It first records each slot's service name and location names, because
        /// the old DataRowView objects belong to the previous views; then it reloads, reapplies the
        /// type filter and reselects by name. A service or location not offered on the new site is
        /// dropped, and a slot that loses its service stays empty without later slots moving,
        /// because InitializationCompleted is set false at the start.
        /// </summary>
        public void SetSite(SiteCodeType siteCode)
        {
            InitializationCompleted = false;

            string shippingService1 = _shippingService1 != null ? _shippingService1["ShippingService"] as string : string.Empty;
            string shippingService2 = _shippingService2 != null ? _shippingService2["ShippingService"] as string : string.Empty;
            string shippingService3 = _shippingService3 != null ? _shippingService3["ShippingService"] as string : string.Empty;
            string shippingService4 = _shippingService4 != null ? _shippingService4["ShippingService"] as string : string.Empty;
            string shippingService5 = _shippingService5 != null ? _shippingService5["ShippingService"] as string : string.Empty;

            List<string> shipToLocations1 = GetSelectedShipToLocations(ShipToLocations1.AsList());
            List<string> shipToLocations2 = GetSelectedShipToLocations(ShipToLocations2.AsList());
            List<string> shipToLocations3 = GetSelectedShipToLocations(ShipToLocations3.AsList());
            List<string> shipToLocations4 = GetSelectedShipToLocations(ShipToLocations4.AsList());
            List<string> shipToLocations5 = GetSelectedShipToLocations(ShipToLocations5.AsList());

            AvailableShippingServices = DbManager.GetInternationalShippingServices(siteCode).AsDataView();
            // With no service list the user is told to refresh the site details first.
            if (AvailableShippingServices == null)
            {
                Message = new ErrorMessageType("You first need to 'Refresh eBay Details' from the main menu 'eBay Updates' and then relaunch this view.");
            }
            else
            {                
                if (_isFlat)
                {
                    AvailableShippingServices.RowFilter = "ServiceTypes LIKE 'Flat,%'";
                }
                else if (_isCalculated)
                {
                    AvailableShippingServices.RowFilter = "ServiceTypes LIKE '%Calculated,%'";
                }
                else // Buyer to Contact
                {
                    AvailableShippingServices.RowFilter = "ServiceTypes = NULL"; // returns empty data view
                }
            }
            OnPropertyChanged("AvailableShippingServices");

            // Each slot is looked up by its saved name in the freshly filtered view, so the slot
            // now references a row of the new site's list.
            ShippingService1 = SelectShippingService(shippingService1);
            ShippingService2 = SelectShippingService(shippingService2);
            ShippingService3 = SelectShippingService(shippingService3);
            ShippingService4 = SelectShippingService(shippingService4);
            ShippingService5 = SelectShippingService(shippingService5);

            _availableShipToLocations = DbManager.GetAvailableShipToLocations(siteCode).AsDataView();
            // Rows with ExtraInfo 'None' are hidden both from the picker and from
            // SelectShipToLocations.
            _availableShipToLocations.RowFilter = "ExtraInfo <> 'None'";
            OnPropertyChanged("AvailableShipToLocations");

            // The location names saved above are matched into the new view, so names the new site
            // lacks are dropped.
            ShipToLocations1 = MyObservableCollection<DataRowView>.CreateObservableCollection(SelectShipToLocations(shipToLocations1.ToArray()));
            ShipToLocations2 = MyObservableCollection<DataRowView>.CreateObservableCollection(SelectShipToLocations(shipToLocations2.ToArray()));
            ShipToLocations3 = MyObservableCollection<DataRowView>.CreateObservableCollection(SelectShipToLocations(shipToLocations3.ToArray()));
            ShipToLocations4 = MyObservableCollection<DataRowView>.CreateObservableCollection(SelectShipToLocations(shipToLocations4.ToArray()));
            ShipToLocations5 = MyObservableCollection<DataRowView>.CreateObservableCollection(SelectShipToLocations(shipToLocations5.ToArray()));
        }

        /// <summary>
        /// Turns selected location rows into their ExtraInfo names; a null list gives an empty
        /// list.
        /// </summary>
        private List<string> GetSelectedShipToLocations(List<DataRowView> shipToLocations)
        {
            List<string> snames = new List<string>();
            if (shipToLocations != null)
            {
                foreach (DataRowView rowView in shipToLocations)
                {
                    snames.Add(rowView["ExtraInfo"] as string);
                }
            }
            return snames;
        }

        /// <summary>
        /// For each name, in order, adds the first AvailableShipToLocations row whose ExtraInfo
        /// matches it ignoring case under the current culture; unmatched names are skipped, and a
        /// repeated name adds its row twice. For example, names ['a', 'X'] against a view holding A
        /// and B give just the A row. Null input gives an empty list.
        /// </summary>
        private List<DataRowView> SelectShipToLocations(string[] shipToLocations)
        {
            List<DataRowView> shipToLocationsList = new List<DataRowView>();

            if (shipToLocations == null)
            {
                return shipToLocationsList;
            }
            foreach (string shipToLocation in shipToLocations)
            {
                foreach (DataRowView rowView in AvailableShipToLocations)
                {
                    if ((rowView["ExtraInfo"] as string).Equals(shipToLocation, StringComparison.CurrentCultureIgnoreCase))
                    {
                        shipToLocationsList.Add(rowView);
                        break;
                    }
                }
            }

            return shipToLocationsList;
        }

        /// <summary>
        /// Writes the flat type and one service entry per filled slot, packed into an array without
        /// gaps, with slot 5 left out while GSP is on. For example, with slots 1 and 3 filled and
        /// GSP off, the array has 2 entries with sortOrderId 1 and 3, because the sort order comes
        /// from the slot, not the array position. With no filled slot it returns before assigning
        /// the array, so any array the policy already held stays.
        /// </summary>
        private void PopulateProfileForFlatServices(ShippingPolicyInfo shippingPolicyInfo, string currencyId)
        {
            shippingPolicyInfo.intlShippingType = ShippingTypeCodeType.Flat.ToString();

            // How many services were offered
            int numOfServicesOffered = DetermineNumOfServicesOffered();

            if (numOfServicesOffered == 0)
            {
                return;
            }

            // Sized from every filled slot, leaving out slot 5 when GSP is on.
            shippingPolicyInfo.intlShippingPolicyInfoService = new ShippingPolicyInfoService[(_shippingService5 != null && UseGSP) ? numOfServicesOffered - 1 : numOfServicesOffered];
            // x counts the entries written; it ends equal to the array length because the same
            // null checks, plus the GSP check on slot 5, decide both the size and the writes.
            int x = 0;
            if (_shippingService1 != null)
            {
                shippingPolicyInfo.intlShippingPolicyInfoService[x++] = PopulateProfileUsingFlatService(0, currencyId);
            }
            if (_shippingService2 != null)
            {
                shippingPolicyInfo.intlShippingPolicyInfoService[x++] = PopulateProfileUsingFlatService(1, currencyId);
            }
            if (_shippingService3 != null)
            {
                shippingPolicyInfo.intlShippingPolicyInfoService[x++] = PopulateProfileUsingFlatService(2, currencyId);
            }
            if (_shippingService4 != null)
            {
                shippingPolicyInfo.intlShippingPolicyInfoService[x++] = PopulateProfileUsingFlatService(3, currencyId);
            }

            if (_shippingService5 != null && !UseGSP)
            {
                shippingPolicyInfo.intlShippingPolicyInfoService[x++] = PopulateProfileUsingFlatService(4, currencyId);
            }

        }

        /// <summary>
        /// Counts non-null slots, 0 to 5, regardless of gaps or GSP.
        /// </summary>
        private int DetermineNumOfServicesOffered()
        {
            int numOfServicesOffered = 0;
            if (_shippingService1 != null)
            {
                numOfServicesOffered++;
            }
            if (_shippingService2 != null)
            {
                numOfServicesOffered++;
            }
            if (_shippingService3 != null)
            {
                numOfServicesOffered++;
            }
            if (_shippingService4 != null)
            {
                numOfServicesOffered++;
            }
            if (_shippingService5 != null)
            {
                numOfServicesOffered++;
            }
            return numOfServicesOffered;
        }

        /// <summary>
        /// Builds one flat service entry for slot index 0 to 4; the slot must hold a service, since
        /// its ShippingService column is read directly, and sortOrderId is index + 1. Costs become
        /// Amounts in currencyId only when set: cost 7.5 and no additional cost give
        /// shippingServiceCost 7.5 and no shippingServiceAdditionalCost. Ship-to locations are sent
        /// as their ExtraInfo names in collection order.
        /// </summary>
        private ShippingPolicyInfoService PopulateProfileUsingFlatService(int shippingServicesSpecifiedIdx, string currencyId)
        {
            string shippingService = string.Empty;
            double? shippingCost = 0;
            double? shippingCostAdditional = 0;
            Collection<DataRowView> shippingLocations = null;

            if (shippingServicesSpecifiedIdx == 0)
            {
                shippingService = _shippingService1["ShippingService"] as string;
                shippingCost = _shippingCost1;
                shippingCostAdditional = AdditionalShippingCost1;
                shippingLocations = ShipToLocations1;
            }
            else if (shippingServicesSpecifiedIdx == 1)
            {
                shippingService = _shippingService2["ShippingService"] as string;
                shippingCost = _shippingCost2;
                shippingCostAdditional = AdditionalShippingCost2;
                shippingLocations = ShipToLocations2;
            }
            else if (shippingServicesSpecifiedIdx == 2)
            {
                shippingService = _shippingService3["ShippingService"] as string;
                shippingCost = _shippingCost3;
                shippingCostAdditional = AdditionalShippingCost3;
                shippingLocations = ShipToLocations3;
            }
            else if (shippingServicesSpecifiedIdx == 3)
            {
                shippingService = _shippingService4["ShippingService"] as string;
                shippingCost = _shippingCost4;
                shippingCostAdditional = AdditionalShippingCost4;
                shippingLocations = ShipToLocations4;
            }
            else if (shippingServicesSpecifiedIdx == 4)
            {
                shippingService = _shippingService5["ShippingService"] as string;
                shippingCost = _shippingCost5;
                shippingCostAdditional = AdditionalShippingCost5;
                shippingLocations = ShipToLocations5;
            }

            ShippingPolicyInfoService info = new ShippingPolicyInfoService();
            info.sortOrderId = shippingServicesSpecifiedIdx + 1;
            info.sortOrderIdSpecified = true;
            info.shippingService = shippingService;
            if (shippingCost.HasValue)
            {
                info.shippingServiceCost = new Amount();
                info.shippingServiceCost.Value = shippingCost.Value;
                info.shippingServiceCost.currencyId = currencyId;
            }
            if (shippingCostAdditional.HasValue)
            {
                info.shippingServiceAdditionalCost = new Amount();
                info.shippingServiceAdditionalCost.Value = shippingCostAdditional.Value;
                info.shippingServiceAdditionalCost.currencyId = currencyId;
            }

            string[] slocs = new string[shippingLocations.Count];
            int j = 0;
            foreach (DataRowView rowView in shippingLocations)
            {
                slocs[j++] = rowView["ExtraInfo"] as string;
            }
            info.shipToLocation = slocs;

            return info;
        }

        /// <summary>
        /// Uses the same packing as the flat path, but writes the calculated type, the handling
        /// cost when set, and entries from PopulateProfileUsingCalculatedService. The handling cost
        /// is written before the zero-services check, so it is sent even when no slot is filled.
        /// </summary>
        private void PopulateProfileForCalculatedServices(ShippingPolicyInfo shippingPolicyInfo, string currencyId)
        {
            shippingPolicyInfo.intlShippingType = ShippingTypeCodeType.Calculated.ToString();
            
            if (HandlingCost.HasValue)
            {
                shippingPolicyInfo.internationalPackagingHandlingCosts = new Amount();
                shippingPolicyInfo.internationalPackagingHandlingCosts.Value = HandlingCost.Value;
                shippingPolicyInfo.internationalPackagingHandlingCosts.currencyId = currencyId;
            }

            // How many services were offered
            int numOfServicesOffered = DetermineNumOfServicesOffered();
            if (numOfServicesOffered == 0)
            {
                return;
            }

            // Sized like the flat path: the filled slots, less one when slot 5 is filled and GSP
            // is on.
            shippingPolicyInfo.intlShippingPolicyInfoService = new ShippingPolicyInfoService[(_shippingService5 != null && _useGSP) ? numOfServicesOffered - 1 : numOfServicesOffered];
            int x = 0;
            if (_shippingService1 != null)
            {
                shippingPolicyInfo.intlShippingPolicyInfoService[x++] = PopulateProfileUsingCalculatedService(0);
            }
            if (_shippingService2 != null)
            {
                shippingPolicyInfo.intlShippingPolicyInfoService[x++] = PopulateProfileUsingCalculatedService(1);
            }
            if (_shippingService3 != null)
            {
                shippingPolicyInfo.intlShippingPolicyInfoService[x++] = PopulateProfileUsingCalculatedService(2);
            }
            if (_shippingService4 != null)
            {
                shippingPolicyInfo.intlShippingPolicyInfoService[x++] = PopulateProfileUsingCalculatedService(3);
            }

            if (_shippingService5 != null && !_useGSP)
            {
                shippingPolicyInfo.intlShippingPolicyInfoService[x++] = PopulateProfileUsingCalculatedService(4);
            }
        }

        /// <summary>
        /// Builds a calculated entry that holds only the service name and the ship-to location
        /// names; unlike the flat entry it sets no sortOrderId and no costs. The index must be 0 to
        /// 4 and name a filled slot.
        /// </summary>
        private ShippingPolicyInfoService PopulateProfileUsingCalculatedService(int shippingServicesSpecifiedIdx)
        {
            string shippingService = string.Empty;
            Collection<DataRowView> shippingLocations = null;

            if (shippingServicesSpecifiedIdx == 0)
            {
                shippingService = _shippingService1["ShippingService"] as string;
                shippingLocations = ShipToLocations1;
            }
            else if (shippingServicesSpecifiedIdx == 1)
            {
                shippingService = _shippingService2["ShippingService"] as string;
                shippingLocations = ShipToLocations2;
            }
            else if (shippingServicesSpecifiedIdx == 2)
            {
                shippingService = _shippingService3["ShippingService"] as string;
                shippingLocations = ShipToLocations3;
            }
            else if (shippingServicesSpecifiedIdx == 3)
            {
                shippingService = _shippingService4["ShippingService"] as string;
                shippingLocations = ShipToLocations4;
            }
            else if (shippingServicesSpecifiedIdx == 4)
            {
                shippingService = _shippingService5["ShippingService"] as string;
                shippingLocations = ShipToLocations5;
            }

            ShippingPolicyInfoService info = new ShippingPolicyInfoService();
            info.shippingService = shippingService;

            string[] slocs = new string[shippingLocations.Count];
            int j = 0;
            foreach (DataRowView rowView in shippingLocations)
            {
                slocs[j++] = rowView["ExtraInfo"] as string;
            }
            info.shipToLocation = slocs;

            return info;
        }

        /// <summary>
        /// Closes the first empty slot among 1 to 4 by moving every later slot's service, costs and
        /// locations up one place, then empties slot 5. For example, with A, B and C in slots 1 to
        /// 3 and B removed, slot 2 gets C and slots 3 and 4 take the empty slots 4 and 5, leaving
        /// A, C. Only the first gap is closed per call. Backing fields are written directly, which
        /// bypasses the setters that call this method, and all slot properties are notified
        /// afterwards in one pass.
        /// </summary>
        private void MoveShippingServicesUp()
        {
            // need to handle this portion on the UI thread
            if (Application.Current != null)
            {
                // Invoke with Send priority runs the shift synchronously on the UI thread before
                // the notifications below; without an Application.Current nothing is shifted, but
                // the notifications are still raised.
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    // InitializationCompleted is left false when the shift ends, so a slot cleared
                    // later does not shift until it is set true again.
                    InitializationCompleted = false;

                    if (_shippingService1 == null)
                    {
                        _shippingService1 = _shippingService2;
                        _shippingService2 = _shippingService3;
                        _shippingService3 = _shippingService4;
                        _shippingService4 = _shippingService5;

                        _shippingCost1 = _shippingCost2;
                        _shippingCost2 = _shippingCost3;
                        _shippingCost3 = _shippingCost4;
                        _shippingCost4 = _shippingCost5;

                        _additionalShippingCost1 = _additionalShippingCost2;
                        _additionalShippingCost2 = _additionalShippingCost3;
                        _additionalShippingCost3 = _additionalShippingCost4;
                        _additionalShippingCost4 = _additionalShippingCost5;

                        _shipToLocations1 = _shipToLocations2;
                        _shipToLocations2 = _shipToLocations3;
                        _shipToLocations3 = _shipToLocations4;
                        _shipToLocations4 = _shipToLocations5;
                    }
                    else if (_shippingService2 == null)
                    {
                        _shippingService2 = _shippingService3;
                        _shippingService3 = _shippingService4;
                        _shippingService4 = _shippingService5;

                        _shippingCost2 = _shippingCost3;
                        _shippingCost3 = _shippingCost4;
                        _shippingCost4 = _shippingCost5;

                        _additionalShippingCost2 = _additionalShippingCost3;
                        _additionalShippingCost3 = _additionalShippingCost4;
                        _additionalShippingCost4 = _additionalShippingCost5;

                        _shipToLocations2 = _shipToLocations3;
                        _shipToLocations3 = _shipToLocations4;
                        _shipToLocations4 = _shipToLocations5;
                    }
                    else if (_shippingService3 == null)
                    {
                        _shippingService3 = _shippingService4;
                        _shippingService4 = _shippingService5;

                        _shippingCost3 = _shippingCost4;
                        _shippingCost4 = _shippingCost5;

                        _additionalShippingCost3 = _additionalShippingCost4;
                        _additionalShippingCost4 = _additionalShippingCost5;

                        _shipToLocations3 = _shipToLocations4;
                        _shipToLocations4 = _shipToLocations5;
                    }
                    else if (_shippingService4 == null)
                    {
                        _shippingService4 = _shippingService5;

                        _shippingCost4 = _shippingCost5;

                        _additionalShippingCost4 = _additionalShippingCost5;

                        _shipToLocations4 = _shipToLocations5;
                    }

                    // Slot 5 is reset in every case, including when no earlier slot was empty,
                    // which is the path taken when slot 5 itself was cleared.
                    _shippingService5 = null;

                    _shippingCost5 = null;

                    _additionalShippingCost5 = null;

                    // A new empty collection rather than null, because the populate methods read
                    // its Count and SetSite calls AsList on it.
                    _shipToLocations5 = MyObservableCollection<DataRowView>.CreateObservableCollection();

                }), DispatcherPriority.Send);
            }

            OnPropertyChanged("ShippingService1");
            OnPropertyChanged("ShippingService2");
            OnPropertyChanged("ShippingService3");
            OnPropertyChanged("ShippingService4");
            OnPropertyChanged("ShippingService5");

            OnPropertyChanged("ShippingCost1");
            OnPropertyChanged("ShippingCost2");
            OnPropertyChanged("ShippingCost3");
            OnPropertyChanged("ShippingCost4");
            OnPropertyChanged("ShippingCost5");

            OnPropertyChanged("AdditionalShippingCost1");
            OnPropertyChanged("AdditionalShippingCost2");
            OnPropertyChanged("AdditionalShippingCost3");
            OnPropertyChanged("AdditionalShippingCost4");
            OnPropertyChanged("AdditionalShippingCost5");

            OnPropertyChanged("ShipToLocations1");
            OnPropertyChanged("ShipToLocations2");
            OnPropertyChanged("ShipToLocations3");
            OnPropertyChanged("ShipToLocations4");
            OnPropertyChanged("ShipToLocations5");

            OnPropertyChanged("IsShippingService2Enabled");
            OnPropertyChanged("IsShippingService3Enabled");
            OnPropertyChanged("IsShippingService4Enabled");
            OnPropertyChanged("IsShippingService5Enabled");

            OnPropertyChanged("IsShippingCost1Enabled");
            OnPropertyChanged("IsShippingCost2Enabled");
            OnPropertyChanged("IsShippingCost3Enabled");
            OnPropertyChanged("IsShippingCost4Enabled");
            OnPropertyChanged("IsShippingCost5Enabled");

            OnPropertyChanged("IsAdditionalShippingCost1Enabled");
            OnPropertyChanged("IsAdditionalShippingCost2Enabled");
            OnPropertyChanged("IsAdditionalShippingCost3Enabled");
            OnPropertyChanged("IsAdditionalShippingCost4Enabled");
            OnPropertyChanged("IsAdditionalShippingCost5Enabled");

            OnPropertyChanged("IsShipToLocations1Enabled");
            OnPropertyChanged("IsShipToLocations2Enabled");
            OnPropertyChanged("IsShipToLocations3Enabled");
            OnPropertyChanged("IsShipToLocations4Enabled");
            OnPropertyChanged("IsShipToLocations5Enabled");
        }

        /// <summary>
        /// Goes through the setter, so with InitializationCompleted true the later slots move up
        /// into the freed place.
        /// </summary>
        private void RemoveShippingService1()
        {
            ShippingService1 = null;
        }

        private void RemoveShippingService2()
        {
            ShippingService2 = null;
        }

        private void RemoveShippingService3()
        {
            ShippingService3 = null;
        }

        private void RemoveShippingService4()
        {
            ShippingService4 = null;
        }

        private void RemoveShippingService5()
        {
            ShippingService5 = null;
        }

        /// <summary>
        /// Cleared from slot 5 down: when InitializationCompleted is true the first clear shifts,
        /// and clearing the last slot first leaves nothing to move up. Clearing slot 1 first would
        /// shift the slot 2 service into slot 1, where it would stay.
        /// </summary>
        private void RemoveAllShippingServices()
        {
            ShippingService5 = null;
            ShippingService4 = null;
            ShippingService3 = null;
            ShippingService2 = null;
            ShippingService1 = null;
        }

        /// <summary>
        /// Loads the user's discount profiles for the site and adds a Description column, using
        /// DiscountProfileName or, when that is blank, DiscountName. Two 'None' rows with an empty
        /// ID and an empty Description are added, one flat and one calculated, so each type's
        /// filter offers a None choice. Sorting by Description places them ahead of rows with a
        /// non-empty Description.
        /// </summary>
        private void BuildAvailableShippingDiscountProfiles()
        {
            DataTable availableShippingDiscountProfiles = DbManager.GetAllShippingDiscountProfilesForUser(_eBayUserID, _siteCode);

            DataColumn dcDescription = new DataColumn("Description", typeof(string));
            availableShippingDiscountProfiles.Columns.Add(dcDescription);

            foreach (DataRow row in availableShippingDiscountProfiles.Rows)
            {
                if (String.IsNullOrWhiteSpace(row["DiscountProfileName"] as string))
                {
                    row[dcDescription] = (row["DiscountName"] as string);
                }
                else
                {
                    row[dcDescription] = (row["DiscountProfileName"] as string);
                }
            }
            DataRow newProfile = availableShippingDiscountProfiles.NewRow();
            newProfile["eBayUserID"] = _eBayUserID;
            newProfile["SiteID"] = _siteCode.ToString();
            newProfile["DiscountProfileID"] = "";
            newProfile["DiscountProfileName"] = "None";
            newProfile["DiscountName"] = "None";
            newProfile["IsFlatShippingDiscount"] = true;
            newProfile[dcDescription] = "";
            // The insert position does not affect the view, which is sorted by Description below.
            availableShippingDiscountProfiles.Rows.InsertAt(newProfile, 0);
            newProfile = availableShippingDiscountProfiles.NewRow();
            newProfile["eBayUserID"] = _eBayUserID;
            newProfile["SiteID"] = _siteCode.ToString();
            newProfile["DiscountProfileID"] = "";
            newProfile["DiscountProfileName"] = "None";
            newProfile["DiscountName"] = "None";
            newProfile["IsFlatShippingDiscount"] = false;
            newProfile[dcDescription] = "";
            availableShippingDiscountProfiles.Rows.InsertAt(newProfile, 0);
            AvailableShippingDiscountProfiles = availableShippingDiscountProfiles.AsDataView();
            AvailableShippingDiscountProfiles.Sort = "Description";
        }

        /// <summary>
        /// Flat and calculated each see only the discount rows of their own kind, and the 1=2
        /// filter matches no row, leaving buyer-to-contact with an empty list. The current
        /// SelectedShippingDiscountProfile is not changed here.
        /// </summary>
        private void SetAvailableShippingDiscountProfiles()
        {
            if (IsFlat)
            {
                AvailableShippingDiscountProfiles.RowFilter = "IsFlatShippingDiscount = 'true'";
            }
            else if (IsCalculated)
            {
                AvailableShippingDiscountProfiles.RowFilter = "IsFlatShippingDiscount = 'false'";
            }
            else
            {
                AvailableShippingDiscountProfiles.RowFilter = "1=2";
            }
        }

        /// <summary>
        /// Searches the filtered view, so only profiles of the current type can be chosen. The
        /// first row whose DiscountProfileID equals the given ID is selected, and an empty ID picks
        /// that type's None row. With no match, including a null ID, the selection stays as it was.
        /// </summary>
        private void SelectProfileByID(string discountProfileID)
        {
            foreach (DataRowView rowView in AvailableShippingDiscountProfiles)
            {
                if ((rowView["DiscountProfileID"] as string).Equals(discountProfileID))
                {
                    SelectedShippingDiscountProfile = rowView;
                    break;
                }
            }
        }

        #endregion
    }

}
