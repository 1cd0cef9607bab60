/*
 * Backs an editor for a domestic shipping profile: four ordered service slots, each with a cost,
 * an additional cost and a surcharge, plus handling time, package, discount profile and rate-table
 * and promo flags. Initialize loads an existing profile row and its stored services, and
 * AddProfile resets the editor for a new profile; both first call SetSite and
 * BuildAvailableShippingDiscountProfiles, so the lookup views exist before a shipping type is
 * chosen. The three shipping-type flags exclude one another, and each one filters the service and
 * discount-profile views. Clearing a slot after initialization shifts the later slots up to close
 * the gap. PopulateShippingProfile copies the resulting state into a ShippingPolicyInfo.
 */
namespace Main.ViewModel
{
    using eBayAPIManager.SellerProfilesManagementService;
    using eBayAPIManager.ebaySvc;
    using Main.DatabaseManager;
    using Main.Helper;
    using System;
    using System.Data;

    public class AddDomesticShippingProfileViewModel : BaseViewModel
    {
        /// <summary>
        /// Each command field is created on first read of its property and then reused, so a
        /// binding always sees the same command instance.
        /// </summary>
        private RelayCommand _removeAllShippingServicesCommand;
        private RelayCommand _removeShippingService1Command;
        private RelayCommand _removeShippingService2Command;
        private RelayCommand _removeShippingService3Command;
        private RelayCommand _removeShippingService4Command;
        /// <summary>
        /// Discount profiles for the user and site, plus two inserted "None" rows; its RowFilter
        /// follows the selected shipping type.
        /// </summary>
        private DataView _availableShippingDiscountProfiles;
        private DataRowView _selectedShippingDiscountProfile;
        private bool _isFlat;
        private bool _isCalculated;
        private bool _isFreight;
        /// <summary>
        /// Domestic services for the current site; SetSite replaces it and the type setters change
        /// its RowFilter, so the slot lookups only see services of the current type.
        /// </summary>
        private DataView _availableShippingServices;
        /// <summary>
        /// The four slots are kept in order: a later slot is only enabled once the one before it is
        /// set, and clearing one after initialization moves the later ones up.
        /// </summary>
        private DataRowView _shippingService1;
        private DataRowView _shippingService2;
        private DataRowView _shippingService3;
        private DataRowView _shippingService4;
        /// <summary>
        /// When true, slot 1's cost and additional cost are cleared and their inputs disabled.
        /// </summary>
        private bool _isFirstServiceFree;
        private bool _useDomesticRateTable;
        /// <summary>
        /// Per-slot prices; null means no value was entered, and
        /// PopulateProfileUsingDomesticFlatService sends 0.0 for a null cost.
        /// </summary>
        private double? _shippingCost1;
        private double? _shippingCost2;
        private double? _shippingCost3;
        private double? _shippingCost4;
        private double? _additionalShippingCost1;
        private double? _additionalShippingCost2;
        private double? _additionalShippingCost3;
        private double? _additionalShippingCost4;
        /// <summary>
        /// Per-slot surcharges; IsSurchargeNApplicable clears the matching value when the slot's
        /// service has no applicable surcharge, and a null surcharge is left out of the built
        /// request.
        /// </summary>
        private double? _surcharge1;
        private double? _surcharge2;
        private double? _surcharge3;
        private double? _surcharge4;
        /// <summary>
        /// Handling times for the site; rows are matched and sent by their ExtraInfo column.
        /// </summary>
        private DataView _availableHandlingTimes;
        private DataRowView _handlingTime;
        private double? _handlingCost;
        private bool _getItFast;
        /// <summary>
        /// Package types for the site; the selected row is matched again by ExtraInfo whenever
        /// SetSite reloads the list.
        /// </summary>
        private DataView _availableShippingPackages;
        private DataRowView _selectedShippingPackage;
        private bool _applyDomesticPromoShippingProfile;

        /// <summary>
        /// False while SetSite reloads the lists, so a slot that cannot be matched is set to null
        /// without triggering MoveShippingServicesUp; the finally block in SetSite sets it back to
        /// true.
        /// </summary>
        private bool _initializationCompleted = false;
        /// <summary>
        /// Key used for the discount-profile and stored-service database queries; set by Initialize
        /// or AddProfile.
        /// </summary>
        private string _eBayUserID;
        private SiteCodeType _siteCode;

        /// <summary>
        /// Clears every slot; see RemoveAllShippingServices for why the slots are cleared from last
        /// to first.
        /// </summary>
        public RelayCommand RemoveAllShippingServicesCommand
        {
            get
            {
                if (_removeAllShippingServicesCommand == null)
                {
                    // The command ignores its parameter and always runs RemoveAllShippingServices.
                    _removeAllShippingServicesCommand = new RelayCommand((p1) => RemoveAllShippingServices(), false);
                }
                return _removeAllShippingServicesCommand;
            }
        }
        /// <summary>
        /// Clears slot 1; the ShippingService1 setter then shifts slots 2 to 4 up by one.
        /// </summary>
        public RelayCommand RemoveShippingService1Command
        {
            get
            {
                if (_removeShippingService1Command == null)
                {
                    _removeShippingService1Command = new RelayCommand((p1) => RemoveShippingService1(), false);
                }
                return _removeShippingService1Command;
            }
        }
        public RelayCommand RemoveShippingService2Command
        {
            get
            {
                if (_removeShippingService2Command == null)
                {
                    _removeShippingService2Command = new RelayCommand((p1) => RemoveShippingService2(), false);
                }
                return _removeShippingService2Command;
            }
        }
        public RelayCommand RemoveShippingService3Command
        {
            get
            {
                if (_removeShippingService3Command == null)
                {
                    _removeShippingService3Command = new RelayCommand((p1) => RemoveShippingService3(), false);
                }
                return _removeShippingService3Command;
            }
        }
        public RelayCommand RemoveShippingService4Command
        {
            get
            {
                if (_removeShippingService4Command == null)
                {
                    _removeShippingService4Command = new RelayCommand((p1) => RemoveShippingService4(), false);
                }
                return _removeShippingService4Command;
            }
        }
        /// <summary>
        /// Only set by BuildAvailableShippingDiscountProfiles; the view must exist before any
        /// shipping type is set to true, because the type setters change its RowFilter.
        /// </summary>
        public DataView AvailableShippingDiscountProfiles
        {
            get { return _availableShippingDiscountProfiles; }
            private set { this.SetNotifyingProperty(() => this.AvailableShippingDiscountProfiles, ref _availableShippingDiscountProfiles, value); }
        }
        /// <summary>
        /// Holds a row from the filtered discount view; PopulateShippingProfile reads its
        /// DiscountProfileID string and sends it only when it parses to a positive number.
        /// </summary>
        public DataRowView SelectedShippingDiscountProfile
        {
            get { return _selectedShippingDiscountProfile; }
            set { this.SetNotifyingProperty(() => this.SelectedShippingDiscountProfile, ref _selectedShippingDiscountProfile, value); }
        }
        /// <summary>
        /// Setting true makes the type Flat, clears the other two types and refilters both lookup
        /// views; setting false only clears this flag, which can leave no type chosen.
        /// </summary>
        public bool IsFlat
        {
            get { return _isFlat; }
            set 
            {
                // Setting the same value again does nothing, so no filters are reapplied and no
                // notifications are raised.
                if (!_isFlat.Equals(value))
                {
                    // The field is written before the other types are cleared, so
                    // SetAvailableShippingDiscountProfiles already sees IsFlat as true.
                    _isFlat = value;
                    if (value)
                    {
                        // The other setters are called with false, which only clears their flag
                        // and raises their notifications, so this never recurses back into this
                        // setter.
                        IsCalculated = !value;
                        IsFreight = !value;
                        // Keeps only services whose ServiceTypes text starts with "Flat,"; this
                        // throws if SetSite has not yet created AvailableShippingServices.
                        AvailableShippingServices.RowFilter = "ServiceTypes LIKE 'Flat,%'";
                        // Requires BuildAvailableShippingDiscountProfiles to have run, since this
                        // sets a RowFilter on that view.
                        SetAvailableShippingDiscountProfiles();
                    }
                    OnPropertyChanged("IsFlat");
                    // AllowSelectionOfServices is computed from the three flags, so it must be
                    // re-notified on every change to any of them.
                    OnPropertyChanged("AllowSelectionOfServices");
                }               
            }
        }
        /// <summary>
        /// Same pattern as IsFlat, for calculated shipping.
        /// </summary>
        public bool IsCalculated
        {
            get { return _isCalculated; }
            set
            {
                if (!_isCalculated.Equals(value))
                {
                    _isCalculated = value;
                    if (value)
                    {
                        IsFlat = !value;
                        IsFreight = !value;
                        // Matches "Calculated," anywhere in ServiceTypes, not only at the start,
                        // so a service whose list contains more than one type also appears here.
                        AvailableShippingServices.RowFilter = "ServiceTypes LIKE '%Calculated,%'";
                        SetAvailableShippingDiscountProfiles();
                    }
                    OnPropertyChanged("IsCalculated");
                    OnPropertyChanged("AllowSelectionOfServices");
                }
            }
        }
        /// <summary>
        /// Same pattern as IsFlat; Initialize also chooses this type for any stored type other than
        /// Flat or Calculated.
        /// </summary>
        public bool IsFreight
        {
            get { return _isFreight; }
            set
            {
                if (!_isFreight.Equals(value))
                {
                    _isFreight = value;
                    if (value)
                    {
                        IsCalculated = !value;
                        IsFlat = !value;
                        // Services with no ServiceTypes value at all are offered for freight,
                        // together with those whose list starts with "Freight,".
                        AvailableShippingServices.RowFilter = "ServiceTypes IS NULL OR ServiceTypes = '' OR ServiceTypes LIKE 'Freight,%'";
                        SetAvailableShippingDiscountProfiles();
                    }
                    OnPropertyChanged("IsFreight");
                    OnPropertyChanged("AllowSelectionOfServices");
                }
            }
        }
        /// <summary>
        /// Services can only be picked after one of the three shipping types has been chosen.
        /// </summary>
        public bool AllowSelectionOfServices
        {
            get
            {
                return _isFlat || _isCalculated || _isFreight;
            }
        }
        /// <summary>
        /// Replacing the view does not reapply the type filter; SetSite sets RowFilter right after
        /// assigning a new view.
        /// </summary>
        public DataView AvailableShippingServices
        {
            get { return _availableShippingServices; }
            set
            {
                _availableShippingServices = value;
                OnPropertyChanged("AvailableShippingServices");
            }
        }
        /// <summary>
        /// Assigning null after initialization hands every notification to MoveShippingServicesUp,
        /// which raises them for all slots once the gap is closed. Otherwise only this slot's
        /// dependent properties are notified.
        /// </summary>
        public DataRowView ShippingService1
        {
            get { return _shippingService1; }
            set
            {
                _shippingService1 = value;
                // During SetSite the flag is false, so a slot whose service is missing on the new
                // site simply becomes null and no later slots are moved.
                if ((value == null) && (_initializationCompleted))
                {
                    MoveShippingServicesUp();
                }
                else
                {
                    OnPropertyChanged("ShippingService1");
                    // Slot 2 is enabled exactly when slot 1 is set, so it must be re-notified
                    // here.
                    OnPropertyChanged("IsShippingService2Enabled");
                    OnPropertyChanged("IsShippingCost1Enabled");
                    OnPropertyChanged("IsAdditionalShippingCost1Enabled");
                    // Reading IsSurcharge1Applicable after this notification can also clear
                    // Surcharge1 if the new service has no surcharge.
                    OnPropertyChanged("IsSurcharge1Applicable");
                }
            }
        }
        /// <summary>
        /// Same behaviour as ShippingService1, for slot 2.
        /// </summary>
        public DataRowView ShippingService2
        {
            get { return _shippingService2; }
            set
            {
                _shippingService2 = value;
                if ((value == null) && (_initializationCompleted))
                {
                    MoveShippingServicesUp();
                }
                else
                {
                    OnPropertyChanged("ShippingService2");
                    OnPropertyChanged("IsShippingService3Enabled");
                    OnPropertyChanged("IsShippingCost2Enabled");
                    OnPropertyChanged("IsAdditionalShippingCost2Enabled");
                    OnPropertyChanged("IsSurcharge2Applicable");
                }
            }
        }
        public DataRowView ShippingService3
        {
            get { return _shippingService3; }
            set
            {
                _shippingService3 = value;
                if ((value == null) && (_initializationCompleted))
                {
                    MoveShippingServicesUp();
                }
                else
                {
                    OnPropertyChanged("ShippingService3");
                    OnPropertyChanged("IsShippingService4Enabled");
                    OnPropertyChanged("IsShippingCost3Enabled");
                    OnPropertyChanged("IsAdditionalShippingCost3Enabled");
                    OnPropertyChanged("IsSurcharge3Applicable");
                }
            }
        }
        /// <summary>
        /// Same as the other slots, except that no later slot exists whose enabled state would need
        /// notifying.
        /// </summary>
        public DataRowView ShippingService4
        {
            get { return _shippingService4; }
            set
            {
                _shippingService4 = value;
                if ((value == null) && (_initializationCompleted))
                {
                    MoveShippingServicesUp();
                }
                else
                {
                    OnPropertyChanged("ShippingService4");
                    OnPropertyChanged("IsShippingCost4Enabled");
                    OnPropertyChanged("IsAdditionalShippingCost4Enabled"); 
                    OnPropertyChanged("IsSurcharge4Applicable");
                }
            }
        }
        /// <summary>
        /// Enables slot 2 only once slot 1 is filled, so services are chosen in order.
        /// </summary>
        public bool IsShippingService2Enabled
        {
            get
            {
                return (ShippingService1 != null);
            }
        }
        public bool IsShippingService3Enabled
        {
            get
            {
                return (ShippingService2 != null);
            }
        }
        public bool IsShippingService4Enabled
        {
            get
            {
                return (ShippingService3 != null);
            }
        }
        /// <summary>
        /// The setter has no equality check, so it raises notifications on every assignment, even
        /// an unchanged one.
        /// </summary>
        public bool IsFirstServiceFree
        {
            get { return _isFirstServiceFree; }
            set
            {
                _isFirstServiceFree = value;
                // Free first service: slot 1's cost and additional cost are cleared. Initialize
                // sets this after loading those costs, so a stored free flag wins over stored
                // costs.
                if (_isFirstServiceFree)
                {
                    ShippingCost1 = null;
                    AdditionalShippingCost1 = null;
                    OnPropertyChanged("ShippingCost1");
                    OnPropertyChanged("AdditionalShippingCost1");
                }
                OnPropertyChanged("IsFirstServiceFree");
                // IsShippingCost1Enabled depends on this flag, so both cost inputs for slot 1 are
                // re-evaluated.
                OnPropertyChanged("IsShippingCost1Enabled");
                OnPropertyChanged("IsAdditionalShippingCost1Enabled");
            }
        }
        public bool UseDomesticRateTable
        {
            get { return _useDomesticRateTable; }
            set { this.SetNotifyingProperty(() => this.UseDomesticRateTable, ref _useDomesticRateTable, value); }
        }





        /// <summary>
        /// Slot 1's cost can only be entered for Flat shipping, with a service chosen and the
        /// service not marked free; calculated and freight costs are never entered here.
        /// </summary>
        public bool IsShippingCost1Enabled
        {
            get
            {
                if (ShippingService1 == null)
                {
                    return false;
                }
                // Example: Flat with slot 1 set and IsFirstServiceFree true gives false, so the
                // cost input stays disabled.
                if ((!IsFlat) || (_isFirstServiceFree))
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Slots 2 to 4 only need a chosen service and Flat shipping; the free flag only applies to
        /// slot 1.
        /// </summary>
        public bool IsShippingCost2Enabled
        {
            get
            {
                if ((ShippingService2 == null) || (!IsFlat))
                {
                    return false;
                }
                return true;
            }
        }
        public bool IsShippingCost3Enabled
        {
            get
            {
                if ((ShippingService3 == null) || (!IsFlat))
                {
                    return false;
                }
                return true;
            }
        }
        public bool IsShippingCost4Enabled
        {
            get
            {
                if ((ShippingService4 == null) || (!IsFlat))
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Additional cost inputs follow exactly the same enabled rules as the matching cost
        /// inputs.
        /// </summary>
        public bool IsAdditionalShippingCost1Enabled
        {
            get
            {
                return this.IsShippingCost1Enabled;
            }
        }
        public bool IsAdditionalShippingCost2Enabled
        {
            get
            {
                return this.IsShippingCost2Enabled;
            }
        }
        public bool IsAdditionalShippingCost3Enabled
        {
            get
            {
                return this.IsShippingCost3Enabled;
            }
        }
        public bool IsAdditionalShippingCost4Enabled
        {
            get
            {
                return this.IsShippingCost4Enabled;
            }
        }
        /// <summary>
        /// The cost setters store and notify without validation; negative values are not rejected
        /// here.
        /// </summary>
        public double? ShippingCost1
        {
            get { return _shippingCost1; }
            set
            {
                _shippingCost1 = value;
                OnPropertyChanged("ShippingCost1");
            }
        }
        public double? ShippingCost2
        {
            get { return _shippingCost2; }
            set
            {
                _shippingCost2 = value;
                OnPropertyChanged("ShippingCost2");
            }
        }
        public double? ShippingCost3
        {
            get { return _shippingCost3; }
            set
            {
                _shippingCost3 = value;
                OnPropertyChanged("ShippingCost3");
            }
        }
        public double? ShippingCost4
        {
            get { return _shippingCost4; }
            set
            {
                _shippingCost4 = value;
                OnPropertyChanged("ShippingCost4");
            }
        }
        public double? AdditionalShippingCost1
        {
            get { return _additionalShippingCost1; }
            set
            {
                _additionalShippingCost1 = value;
                OnPropertyChanged("AdditionalShippingCost1");
            }
        }
        public double? AdditionalShippingCost2
        {
            get { return _additionalShippingCost2; }
            set
            {
                _additionalShippingCost2 = value;
                OnPropertyChanged("AdditionalShippingCost2");
            }
        }
        public double? AdditionalShippingCost3
        {
            get { return _additionalShippingCost3; }
            set
            {
                _additionalShippingCost3 = value;
                OnPropertyChanged("AdditionalShippingCost3");
            }
        }
        public double? AdditionalShippingCost4
        {
            get { return _additionalShippingCost4; }
            set
            {
                _additionalShippingCost4 = value;
                OnPropertyChanged("AdditionalShippingCost4");
            }
        }
        /// <summary>
        /// The getter has a side effect: when the chosen service does not allow a surcharge,
        /// Surcharge1 is cleared, so any stale value is dropped as soon as a binding reads this
        /// property.
        /// </summary>
        public bool IsSurcharge1Applicable
        {
            get 
            {
                if (_shippingService1 == null)
                {
                    return false;
                }
                else
                {
                    // A DBNull or missing SurchargeApplicable value makes "as bool?" return null,
                    // which counts as not applicable.
                    bool isApplicable = ((_shippingService1["SurchargeApplicable"] as bool?) == true);
                    if (!isApplicable)
                    {
                        // Writing through the setter raises a Surcharge1 notification from inside
                        // this getter.
                        Surcharge1 = null;
                    }
                    return isApplicable;
                }
            }
        }
        /// <summary>
        /// Same rule and side effect as IsSurcharge1Applicable, for slot 2.
        /// </summary>
        public bool IsSurcharge2Applicable
        {
            get
            {
                if (_shippingService2 == null)
                {
                    return false;
                }
                else
                {
                    bool isApplicable = ((_shippingService2["SurchargeApplicable"] as bool?) == true);
                    if (!isApplicable)
                    {
                        Surcharge2 = null;
                    }
                    return isApplicable;
                }
            }
        }
        /// <summary>
        /// Same rule and side effect as IsSurcharge1Applicable, for slot 3.
        /// </summary>
        public bool IsSurcharge3Applicable
        {
            get
            {
                if (_shippingService3 == null)
                {
                    return false;
                }
                else
                {
                    bool isApplicable = ((_shippingService3["SurchargeApplicable"] as bool?) == true);
                    if (!isApplicable)
                    {
                        Surcharge3 = null;
                    }
                    return isApplicable;
                }
            }
        }
        /// <summary>
        /// Same rule and side effect as IsSurcharge1Applicable, for slot 4.
        /// </summary>
        public bool IsSurcharge4Applicable
        {
            get
            {
                if (_shippingService4 == null)
                {
                    return false;
                }
                else
                {
                    bool isApplicable = ((_shippingService4["SurchargeApplicable"] as bool?) == true);
                    if (!isApplicable)
                    {
                        Surcharge4 = null;
                    }
                    return isApplicable;
                }
            }
        }
        /// <summary>
        /// Only the flat-shipping builder sends surcharges; calculated and freight ignore them.
        /// </summary>
        public double? Surcharge1
        {
            get { return _surcharge1; }
            set
            {
                _surcharge1 = value;
                OnPropertyChanged("Surcharge1");
            }
        }
        public double? Surcharge2
        {
            get { return _surcharge2; }
            set
            {
                _surcharge2 = value;
                OnPropertyChanged("Surcharge2");
            }
        }
        public double? Surcharge3
        {
            get { return _surcharge3; }
            set
            {
                _surcharge3 = value;
                OnPropertyChanged("Surcharge3");
            }
        }
        public double? Surcharge4
        {
            get { return _surcharge4; }
            set
            {
                _surcharge4 = value;
                OnPropertyChanged("Surcharge4");
            }
        }
        /// <summary>
        /// Replaced by SetSite, which then re-matches the handling time through
        /// SelectDomesticHandlingTime.
        /// </summary>
        public DataView AvailableHandlingTimes
        {
            get { return _availableHandlingTimes; }
            set
            {
                _availableHandlingTimes = value;
                OnPropertyChanged("AvailableHandlingTimes");
            }
        }
        /// <summary>
        /// SelectDomesticHandlingTime writes the field directly and raises one notification, so
        /// that path never runs this setter.
        /// </summary>
        public DataRowView HandlingTime
        {
            get { return _handlingTime; }
            set
            {
                _handlingTime = value;
                OnPropertyChanged("HandlingTime");
            }
        }        
        /// <summary>
        /// Sent only for calculated and freight shipping; the flat builder does not read it.
        /// </summary>
        public double? HandlingCost
        {
            get { return _handlingCost; }
            set
            {
                _handlingCost = value;
                OnPropertyChanged("HandlingCost");
            }
        }
        /// <summary>
        /// Stored once for the whole profile; Initialize overwrites it with every stored service
        /// row, so the last row read decides.
        /// </summary>
        public bool GetItFast
        {
            get { return _getItFast; }
            set
            {
                _getItFast = value;
                OnPropertyChanged("GetItFast");
            }
        }
        /// <summary>
        /// Replaced by SetSite, which then re-matches the selection through SelectShippingPackage.
        /// </summary>
        public DataView AvailableShippingPackages
        {
            get { return _availableShippingPackages; }
            set
            {
                _availableShippingPackages = value;
                OnPropertyChanged("AvailableShippingPackages");
            }
        }
        public DataRowView SelectedShippingPackage
        {
            get { return _selectedShippingPackage; }
            set
            {
                _selectedShippingPackage = value;
                OnPropertyChanged("SelectedShippingPackage");
            }
        }
        /// <summary>
        /// When true, PopulateShippingProfile marks the promo flag as specified; when false it
        /// writes nothing for it.
        /// </summary>
        public bool ApplyDomesticPromoShippingProfile
        {
            get { return _applyDomesticPromoShippingProfile; }
            set { this.SetNotifyingProperty(() => this.ApplyDomesticPromoShippingProfile, ref _applyDomesticPromoShippingProfile, value); }
        }


        /// <summary>
        /// The lookup views are still null after construction; Initialize or AddProfile must run
        /// before any shipping type is set.
        /// </summary>
        public AddDomesticShippingProfileViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Domestic Shipping Profile Editor";
        }
        //-----------------------------------------------------------
        public void Initialize(DataRowView drShippingProfile)
        {
            // The user and site read here key every database lookup that follows, so they must be
            // set before SetSite and the discount-profile build.
            _eBayUserID = drShippingProfile["eBayUserID"] as string;
            // Enum.Parse throws if SiteID is null or not a SiteCodeType name.
            _siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), drShippingProfile["SiteID"] as string);
            // Casting the nullable result throws when WLProfileID is DBNull or not a long.
            long wlShippingProfileID = (long)(drShippingProfile["WLProfileID"] as long?);

            // Loads the site's services, handling times and packages before anything is selected,
            // because every later lookup searches these views.
            SetSite(_siteCode);

            // Must come before the shipping type is set, because the type setters filter this
            // view.
            BuildAvailableShippingDiscountProfiles();
            string dispatchTimeMax = System.Convert.ToString(drShippingProfile["DispatchTimeMax"]);
            // Matched against the freshly loaded handling times by ExtraInfo, ignoring case.
            SelectDomesticHandlingTime(dispatchTimeMax);

            string shippingType = System.Convert.ToString(drShippingProfile["DomesticShippingType"]);
            // The stored type is compared as text; anything other than Flat or Calculated,
            // including an empty value, opens the editor as Freight.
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
                IsFreight = true;
            }

            // Handling cost stays at its current value when the column is DBNull.
            if (drShippingProfile["DomesticPackagingHandlingCosts"] != DBNull.Value)
            {
                HandlingCost = System.Convert.ToDouble(drShippingProfile["DomesticPackagingHandlingCosts"]);
            }
            
            ApplyDomesticPromoShippingProfile = System.Convert.ToBoolean(drShippingProfile["ApplyDomesticPromoShippingProfile"]);
            // Runs after the type is set because it searches the type-filtered view; an empty ID
            // matches the "None" row for that type, and an ID not found leaves the selection
            // unchanged.
            SelectProfileByID(drShippingProfile["DomesticShippingDiscountProfileID"] as string);
            // The rate table counts as used only when the stored text is exactly "Default".
            UseDomesticRateTable = (((drShippingProfile["DomesticRateTable"] as string).Equals("Default")));
            

            // Fetches the profile's stored service rows by user, site and profile ID.
            DataTable dtPolicyInfoService = DbManager.GetAllDomesticShippingPolicyInfoService(_eBayUserID, _siteCode, wlShippingProfileID, null, null);
            foreach (DataRow drPolicyInfoService in dtPolicyInfoService.Rows)
            {
                // The sort order (1 to 4) decides the slot; rows with any other sort order are
                // skipped.
                int sortOrder = (int)(drPolicyInfoService["SortOrderId"] as int?);
                string shippingService = drPolicyInfoService["ShippingService"] as string;
                double shippingServiceCost = System.Convert.ToDouble(drPolicyInfoService["ShippingServiceCost"]);
                double shippingServiceAdditionalCost = System.Convert.ToDouble(drPolicyInfoService["ShippingServiceAdditionalCost"]);
                double shippingSurcharge = System.Convert.ToDouble(drPolicyInfoService["ShippingSurcharge"]);
                bool freeShipping = System.Convert.ToBoolean(drPolicyInfoService["FreeShipping"]);
                bool fastShipping = System.Convert.ToBoolean(drPolicyInfoService["FastShipping"]);

                // SelectShippingService searches the already-filtered view, so a stored service of
                // another type gives null, and because initialization is complete that null
                // compacts the slots.
                if (sortOrder == 1)
                {
                    ShippingService1 = SelectShippingService(shippingService);
                    ShippingCost1 = shippingServiceCost;
                    AdditionalShippingCost1 = shippingServiceAdditionalCost;
                    Surcharge1 = shippingSurcharge;
                    // Set after cost 1 is loaded, so a free first service clears the costs just
                    // read.
                    IsFirstServiceFree = freeShipping;
                    // GetItFast is written for every row, so its final value comes from the last
                    // row processed.
                    GetItFast = fastShipping;
                }
                else if (sortOrder == 2)
                {
                    ShippingService2 = SelectShippingService(shippingService);
                    ShippingCost2 = shippingServiceCost;
                    AdditionalShippingCost2 = shippingServiceAdditionalCost;
                    Surcharge2 = shippingSurcharge;
                    GetItFast = fastShipping;
                }
                else if (sortOrder == 3)
                {
                    ShippingService3 = SelectShippingService(shippingService);
                    ShippingCost3 = shippingServiceCost;
                    AdditionalShippingCost3 = shippingServiceAdditionalCost;
                    Surcharge3 = shippingSurcharge;
                    GetItFast = fastShipping;
                }
                else if (sortOrder == 4)
                {
                    ShippingService4 = SelectShippingService(shippingService);
                    ShippingCost4 = shippingServiceCost;
                    AdditionalShippingCost4 = shippingServiceAdditionalCost;
                    Surcharge4 = shippingSurcharge;
                    GetItFast = fastShipping;
                }
            }


            // Clears slots beyond the number of stored rows, from the last slot backwards, so each
            // clearing compacts nothing that is still in use; with zero or four or more rows
            // nothing is cleared here.
            if (dtPolicyInfoService.Rows.Count == 1)
            {
                ShippingService4 = null;
                ShippingService3 = null;
                ShippingService2 = null;
            }
            else if (dtPolicyInfoService.Rows.Count == 2)
            {
                ShippingService4 = null;
                ShippingService3 = null;
            }
            else if (dtPolicyInfoService.Rows.Count == 3)
            {
                ShippingService4 = null;
            }
        }
        //-----------------------------------------------------------
        internal void AddProfile(SiteCodeType siteCode, string eBayUserID)
        {
            // Records the user and site before SetSite and the discount build, which both depend
            // on them.
            _siteCode = siteCode;
            _eBayUserID = eBayUserID;

            // Loads the site lists; slots that were already filled are matched again against the
            // new site before being cleared below.
            SetSite(siteCode);

            // The discount view must exist before IsFlat is set, since setting IsFlat filters it.
            BuildAvailableShippingDiscountProfiles();

            // New profiles start as Flat with a first service that is not free.
            IsFlat = true;
            IsFirstServiceFree = false;

            // Initialization is complete by now, so clearing a slot runs MoveShippingServicesUp
            // and may shift later slots forward before they are cleared.
            ShippingService1 = null;
            ShippingCost1 = null;
            AdditionalShippingCost1 = null;
            Surcharge1 = null;
            ShippingService2 = null;
            ShippingCost2 = null;
            AdditionalShippingCost2 = null;
            Surcharge2 = null;
            ShippingService3 = null;
            ShippingCost3 = null;
            AdditionalShippingCost3 = null;
            Surcharge3 = null;
            ShippingService4 = null;
            ShippingCost4 = null;
            AdditionalShippingCost4 = null;
            Surcharge4 = null;

            // Handling time, handling cost and fast shipping go back to their empty or false
            // defaults.
            HandlingTime = null;
            HandlingCost = null;
            GetItFast = false;


        }
        //-----------------------------------------------------------
        internal void PopulateShippingProfile(ShippingPolicyInfo shippingPolicyInfo, string currencyId)
        {
            // Use Domestic Rate Table
            if (UseDomesticRateTable)
            {
                // The rate table value is always written, either "Default" or "None".
                shippingPolicyInfo.domesticRateTable = "Default";
            }
            else
            {
                shippingPolicyInfo.domesticRateTable = "None";
            }


            // Zero stands for "no discount profile"; the "None" rows carry an empty
            // DiscountProfileID, so they leave this at zero.
            long domesticShippingDiscountProfileId = 0;
            if ((SelectedShippingDiscountProfile != null) && (!string.IsNullOrWhiteSpace(SelectedShippingDiscountProfile["DiscountProfileID"] as string)))
            {
                // Convert.ToInt64 throws if the selected row's ID text is not a number.
                domesticShippingDiscountProfileId = System.Convert.ToInt64(SelectedShippingDiscountProfile["DiscountProfileID"] as string);
            }

            // The discount info object is created when missing so the flags below can be set on
            // it.
            if (shippingPolicyInfo.shippingProfileDiscountInfo == null)
            {
                shippingPolicyInfo.shippingProfileDiscountInfo = new ShippingProfileDiscountInfo();
            }
            // Only a positive ID is written; its Specified flag tells the XML serializer to
            // include the value.
            if (domesticShippingDiscountProfileId > 0)
            {
                shippingPolicyInfo.shippingProfileDiscountInfo.domesticFlatCalcDiscountProfileId = domesticShippingDiscountProfileId;
                shippingPolicyInfo.shippingProfileDiscountInfo.domesticFlatCalcDiscountProfileIdSpecified = true;
            }

            // When the promo option is off, nothing is written, so any value already on the object
            // stays as it was.
            if (ApplyDomesticPromoShippingProfile)
            {
                shippingPolicyInfo.shippingProfileDiscountInfo.applyDomesticPromoShippingProfile = true;
                shippingPolicyInfo.shippingProfileDiscountInfo.applyDomesticPromoShippingProfileSpecified = true;
            }

            // The handling time is applied for every shipping type before the type-specific
            // services are filled in.
            SetDomesticHandlingTime(shippingPolicyInfo);
            // Only one branch runs; with no type chosen, the services, the shipping type and the
            // handling cost are not written.
            if (IsFlat)
            {
                PopulateProfileForDomesticFlatServices(shippingPolicyInfo, currencyId);
            }
            else if (IsCalculated)
            {
                PopulateProfileForDomesticCalculatedServices(shippingPolicyInfo, currencyId);
            }
            else if (IsFreight)
            {
                PopulateProfileForDomesticFreightServices(shippingPolicyInfo, currencyId);
            }
        }
        //-----------------------------------------------------------
        public void SetSite(SiteCodeType siteCode)
        {
            // The gate is cleared first so that slots which cannot be matched on the new site are
            // set to null without compaction.
            _initializationCompleted = false;
            // The finally block restores the gate even when a database call throws.
            try
            {
                // The current selections are saved by key because the old DataRowViews belong to
                // the views about to be replaced.
                string currentlySelectedShippingService1 = _shippingService1 != null ? _shippingService1["ShippingService"] as string : string.Empty;
                string currentlySelectedShippingService2 = _shippingService2 != null ? _shippingService2["ShippingService"] as string : string.Empty;
                string currentlySelectedShippingService3 = _shippingService3 != null ? _shippingService3["ShippingService"] as string : string.Empty;
                string currentlySelectedShippingService4 = _shippingService4 != null ? _shippingService4["ShippingService"] as string : string.Empty;

                // The new site's services arrive unfiltered, so the current type's filter is
                // applied right after.
                AvailableShippingServices = DbManager.GetDomesticShippingServices(siteCode, null, null).AsDataView();
                // Same filters as the type setters; when no type is chosen the freight filter is
                // used.
                if (_isFlat)
                {
                    AvailableShippingServices.RowFilter = "ServiceTypes LIKE 'Flat,%'";
                }
                else if (_isCalculated)
                {
                    AvailableShippingServices.RowFilter = "ServiceTypes LIKE '%Calculated,%'";
                }
                else
                {
                    AvailableShippingServices.RowFilter = "ServiceTypes IS NULL OR ServiceTypes = '' OR ServiceTypes LIKE 'Freight,%'";
                }
                // Each slot is matched against the new filtered list; a service missing on the new
                // site leaves that slot null and may leave a gap before a later filled slot.
                ShippingService1 = SelectShippingService(currentlySelectedShippingService1);
                ShippingService2 = SelectShippingService(currentlySelectedShippingService2);
                ShippingService3 = SelectShippingService(currentlySelectedShippingService3);
                ShippingService4 = SelectShippingService(currentlySelectedShippingService4);

                // The handling time is saved by its ExtraInfo key before the list is reloaded.
                string currentlySelectedhandlingTime = string.Empty;
                if (_handlingTime != null)
                {
                    currentlySelectedhandlingTime = _handlingTime["ExtraInfo"] as string;
                }
                MySqlResponseType response;
                // The response output of this call is not read here.
                AvailableHandlingTimes = DbManager.GeteBayDetailsForSite(out response, siteCode, eBayDetailsDetailTypeEnum.DispatchTimeMaxDetails, null, null).AsDataView();
                SelectDomesticHandlingTime(currentlySelectedhandlingTime);

                // The package is saved by ExtraInfo and matched again after the site's package
                // list is loaded.
                string currentlySelectedShippingPackage = _selectedShippingPackage != null ? _selectedShippingPackage["ExtraInfo"] as string : string.Empty;
                AvailableShippingPackages = DbManager.GeteBayDetailsForSite(out response, siteCode, eBayDetailsDetailTypeEnum.ShippingPackageDetails, null, null).AsDataView();
                SelectShippingPackage(currentlySelectedShippingPackage);
            }
            finally
            {
                // From here on, setting a slot to null compacts the slots.
                _initializationCompleted = true;
            }
        }
        //-----------------------------------------------------------
        private DataRowView SelectShippingService(string shippingService)
        {
            // Returns the first row of the filtered view whose ShippingService equals the key
            // (ordinal, case-sensitive), or null when none does.
            DataRowView drShippingService = null;
            foreach (DataRowView drv in AvailableShippingServices)
            {
                // Rows hidden by the current RowFilter are not enumerated, so a service of another
                // shipping type is never returned.
                if ((drv["ShippingService"] as string).Equals(shippingService))
                {
                    drShippingService = drv;
                    break;
                }
            }
            return drShippingService;
        }
        //-----------------------------------------------------------
        private void SelectDomesticHandlingTime(string dispatchTimeMax)
        {
            // The field is written directly so that only the single notification below is raised,
            // whether or not a match is found.
            _handlingTime = null;  // Set to null and if it finds it it'll overwrite it below
            if ((AvailableHandlingTimes != null) && (!string.IsNullOrWhiteSpace(dispatchTimeMax)))
            {
                foreach (DataRowView drv in AvailableHandlingTimes)
                {
                    // Compares ignoring case under the current culture, unlike the service lookup,
                    // which is exact.
                    if ((drv["ExtraInfo"] as string).Equals(dispatchTimeMax, StringComparison.CurrentCultureIgnoreCase))
                    {
                        _handlingTime = drv;
                        break;
                    }
                }
            }
            // Raised even when no match was found, so bindings see the cleared value.
            OnPropertyChanged("HandlingTime");
        }
        //-----------------------------------------------------------
        private void SetShippingType(DataRow drShippingProfile)
        {
            // Maps a combined shipping-type name onto one of the three domestic flags; Enum.Parse
            // throws on a null or unknown name.
            string shippingType = drShippingProfile["ShippingType"] as string;
            ShippingTypeCodeType enumType = (ShippingTypeCodeType)Enum.Parse(typeof(ShippingTypeCodeType), shippingType);

            if (enumType == ShippingTypeCodeType.Flat)
            {
                IsFlat = true;
            }
            else if (enumType == ShippingTypeCodeType.FlatDomesticCalculatedInternational)
            {
                IsFlat = true;
            }
            else if (enumType == ShippingTypeCodeType.Calculated)
            {
                IsCalculated = true;
            }
            else if (enumType == ShippingTypeCodeType.CalculatedDomesticFlatInternational)
            {
                IsCalculated = true;
            }
            else if (enumType == ShippingTypeCodeType.Freight)
            {
                IsFreight = true;
            }
            else if (enumType == ShippingTypeCodeType.FreightFlat)
            {
                IsFreight = true;
            }
        }
        //-----------------------------------------------------------
        private void SelectShippingPackage(string currentlySelectedShippingPackage)
        {
            // The old selection is dropped first; it stays null when the list is missing, the key
            // is blank or nothing matches.
            _selectedShippingPackage = null;
            if ((_availableShippingPackages != null) && (!string.IsNullOrWhiteSpace(currentlySelectedShippingPackage)))
            {
                foreach (DataRowView drv in _availableShippingPackages)
                {
                    // Uses Contains rather than equality, so the first row whose ExtraInfo merely
                    // includes the saved key is chosen.
                    if ((drv["ExtraInfo"] as string).Contains(currentlySelectedShippingPackage))
                    {
                        _selectedShippingPackage = drv;
                        break;
                    }
                }
            }
            OnPropertyChanged("SelectedShippingPackage");
        }
        //-----------------------------------------------------------
        private void PopulateProfileForDomesticFlatServices(ShippingPolicyInfo shippingPolicyInfo, string currencyId)
        {
            // Flat Shipping
            shippingPolicyInfo.domesticShippingType = ShippingTypeCodeType.Flat.ToString();
            // With no services chosen, only the shipping type is written and the service array is
            // left as it was.
            int numServicesOffered = DetermineNumOfServicesOffered();
            if (numServicesOffered == 0)
            {
                return;
            }
            // The array holds only the filled slots, packed together in slot order.
            shippingPolicyInfo.domesticShippingPolicyInfoService = new ShippingPolicyInfoService[numServicesOffered];
            int shippingServicesSpecifiedIdx = 0;
            if (_shippingService1 != null)
            {
                // The slot index (0 to 3) is passed rather than the packed position, so
                // sortOrderId follows the slot; example: with slots 1 and 3 filled, the array has
                // 2 entries with sort orders 1 and 3.
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx++] = PopulateProfileUsingDomesticFlatService(0, currencyId);
            }
            if (_shippingService2 != null)
            {
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx++] = PopulateProfileUsingDomesticFlatService(1, currencyId);
            }
            if (_shippingService3 != null)
            {
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx++] = PopulateProfileUsingDomesticFlatService(2, currencyId);
            }
            if (_shippingService4 != null)
            {
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx++] = PopulateProfileUsingDomesticFlatService(3, currencyId);
            }
        }
        //-----------------------------------------------------------
        private ShippingPolicyInfoService PopulateProfileUsingDomesticFlatService(int shippingServicesSpecifiedIdx, string currencyId)
        {
            // These defaults are only used if the index is outside 0 to 3, which the callers here
            // never pass.
            string shippingService = string.Empty;
            double? shippingCost = 0.0;
            double? additionalShippingCost = 0.0;
            double? surcharge = 0.0;

            // Picks the slot's service key and amounts; the slot is known to be non-null because
            // the caller checked it first.
            if (shippingServicesSpecifiedIdx == 0)
            {
                shippingService = _shippingService1["ShippingService"] as string;
                shippingCost = _shippingCost1;
                additionalShippingCost = _additionalShippingCost1;
                surcharge = _surcharge1;
            }
            else if (shippingServicesSpecifiedIdx == 1)
            {
                shippingService = _shippingService2["ShippingService"] as string;
                shippingCost = _shippingCost2;
                additionalShippingCost = _additionalShippingCost2;
                surcharge = _surcharge2;
            }
            else if (shippingServicesSpecifiedIdx == 2)
            {
                shippingService = _shippingService3["ShippingService"] as string;
                shippingCost = _shippingCost3;
                additionalShippingCost = _additionalShippingCost3;
                surcharge = _surcharge3;
            }
            else if (shippingServicesSpecifiedIdx == 3)
            {
                shippingService = _shippingService4["ShippingService"] as string;
                shippingCost = _shippingCost4;
                additionalShippingCost = _additionalShippingCost4;
                surcharge = _surcharge4;
            }

            ShippingPolicyInfoService shippingServiceInfo = new ShippingPolicyInfoService();
            // Sort order is the slot number starting at 1, e.g. index 2 becomes 3.
            shippingServiceInfo.sortOrderId = shippingServicesSpecifiedIdx + 1;
            shippingServiceInfo.sortOrderIdSpecified = true;
            shippingServiceInfo.shippingService = shippingService;
            // Only the first slot carries the free-shipping flag, and it is always marked
            // specified, even when false.
            if (shippingServicesSpecifiedIdx == 0)
            {
                shippingServiceInfo.freeShipping = IsFirstServiceFree;
                shippingServiceInfo.freeShippingSpecified = true;
            }
            // Fast shipping is written on every flat service entry when on, and left unset when
            // off.
            if (GetItFast)
            {
                shippingServiceInfo.fastShipping = true;
                shippingServiceInfo.fastShippingSpecified = true;
            }
            shippingServiceInfo.shippingServiceCost = new Amount();
            // A null cost, such as on a free first service, is sent as 0.0.
            shippingServiceInfo.shippingServiceCost.Value = shippingCost.HasValue ? shippingCost.Value : 0.0;
            shippingServiceInfo.shippingServiceCost.currencyId = currencyId;
            shippingServiceInfo.shippingServiceAdditionalCost = new Amount();
            if (additionalShippingCost.HasValue)
            {
                shippingServiceInfo.shippingServiceAdditionalCost.Value = additionalShippingCost.Value;
            }
            else
            {
                shippingServiceInfo.shippingServiceAdditionalCost.Value = 0.0;
            }
            shippingServiceInfo.shippingServiceAdditionalCost.currencyId = currencyId;
            // Unlike the costs, a null surcharge is left out entirely instead of being sent as
            // zero.
            if (surcharge.HasValue)
            {
                shippingServiceInfo.shippingSurcharge = new Amount();
                shippingServiceInfo.shippingSurcharge.Value = surcharge.Value;
                shippingServiceInfo.shippingSurcharge.currencyId = currencyId;
            }

            return shippingServiceInfo;
        }
        //-----------------------------------------------------------
        private void PopulateProfileForDomesticCalculatedServices(ShippingPolicyInfo shippingPolicyInfo, string currencyId)
        {
            // Calculated services carry only a name, plus the free flag on the first entry; costs,
            // surcharges, sort order and fast shipping are not sent.
            shippingPolicyInfo.domesticShippingType = ShippingTypeCodeType.Calculated.ToString();

            int numServicesOffered = DetermineNumOfServicesOffered();
            if (numServicesOffered == 0)
            {
                return;
            }
            shippingPolicyInfo.domesticShippingPolicyInfoService = new ShippingPolicyInfoService[numServicesOffered];
            int shippingServicesSpecifiedIdx = 0;
            if (_shippingService1 != null)
            {
                // The free flag is set only when slot 1 is filled, and it lands on array entry 0.
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx] = new ShippingPolicyInfoService();
                // The index is only advanced on the last assignment of each block, so all writes
                // in a block go to the same entry.
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx].freeShipping = IsFirstServiceFree;
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx].freeShippingSpecified = true;
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx++].shippingService = _shippingService1["ShippingService"] as string;
            }
            if (_shippingService2 != null)
            {
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx] = new ShippingPolicyInfoService();
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx++].shippingService = _shippingService2["ShippingService"] as string;
            }
            if (_shippingService3 != null)
            {
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx] = new ShippingPolicyInfoService();
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx++].shippingService = _shippingService3["ShippingService"] as string;
            }
            if (_shippingService4 != null)
            {
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx] = new ShippingPolicyInfoService();
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx++].shippingService = _shippingService4["ShippingService"] as string;
            }


            // Handling cost is sent only when a value was entered, in the given currency.
            if (_handlingCost.HasValue)
            {
                shippingPolicyInfo.packagingHandlingCosts = new Amount();
                shippingPolicyInfo.packagingHandlingCosts.Value = _handlingCost.Value;
                shippingPolicyInfo.packagingHandlingCosts.currencyId = currencyId;
            }
        }
        //-----------------------------------------------------------
        private void PopulateProfileForDomesticFreightServices(ShippingPolicyInfo shippingPolicyInfo, string currencyId)
        {
            // Same steps as the calculated builder, with only the shipping type differing.
            shippingPolicyInfo.domesticShippingType = ShippingTypeCodeType.Freight.ToString();

            int numServicesOffered = DetermineNumOfServicesOffered();
            if (numServicesOffered == 0)
            {
                return;
            }
            shippingPolicyInfo.domesticShippingPolicyInfoService = new ShippingPolicyInfoService[numServicesOffered];
            int shippingServicesSpecifiedIdx = 0;
            if (_shippingService1 != null)
            {
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx] = new ShippingPolicyInfoService();
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx].freeShipping = IsFirstServiceFree;
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx].freeShippingSpecified = true;
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx++].shippingService = _shippingService1["ShippingService"] as string;
            }
            if (_shippingService2 != null)
            {
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx] = new ShippingPolicyInfoService();
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx++].shippingService = _shippingService2["ShippingService"] as string;
            }
            if (_shippingService3 != null)
            {
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx] = new ShippingPolicyInfoService();
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx++].shippingService = _shippingService3["ShippingService"] as string;
            }
            if (_shippingService4 != null)
            {
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx] = new ShippingPolicyInfoService();
                shippingPolicyInfo.domesticShippingPolicyInfoService[shippingServicesSpecifiedIdx++].shippingService = _shippingService4["ShippingService"] as string;
            }

            if (_handlingCost.HasValue)
            {
                shippingPolicyInfo.packagingHandlingCosts = new Amount();
                shippingPolicyInfo.packagingHandlingCosts.Value = _handlingCost.Value;
                shippingPolicyInfo.packagingHandlingCosts.currencyId = currencyId;
            }
        }
        //-----------------------------------------------------------
        private int DetermineNumOfServicesOffered()
        {
            // Counts the filled slots, 0 to 4; the builders size their arrays with it, so it must
            // count exactly the slots they fill.
            int numServicesOffered = 0;
            if (_shippingService1 != null)
            {
                numServicesOffered++;
            }
            if (_shippingService2 != null)
            {
                numServicesOffered++;
            }
            if (_shippingService3 != null)
            {
                numServicesOffered++;
            }
            if (_shippingService4 != null)
            {
                numServicesOffered++;
            }

            return numServicesOffered;
        }
        //-----------------------------------------------------------
        private void SetDomesticHandlingTime(ShippingPolicyInfo shippingPolicyInfo)
        {
            // With no handling time chosen, dispatchTimeMax and its Specified flag are left
            // unchanged.
            if (_handlingTime != null)
            {
                string handlingTimeValue = _handlingTime["ExtraInfo"] as string;
                // Convert.ToInt32 throws if the ExtraInfo text is not an integer.
                shippingPolicyInfo.dispatchTimeMax = Convert.ToInt32(handlingTimeValue);
                shippingPolicyInfo.dispatchTimeMaxSpecified = true;
            }
        }
        //-----------------------------------------------------------
        private void MoveShippingServicesUp()
        {
            // Closes the first gap among slots 1 to 3 by moving every later slot up one place;
            // example: A, empty, C, D becomes A, C, D, empty. One call closes one gap, matching
            // the one slot that the setter just cleared.
            if (_shippingService1 == null)
            {
                // Fields are written directly so the slot setters, which would call this method
                // again, are bypassed.
                _shippingService1 = _shippingService2;
                _shippingService2 = _shippingService3;
                _shippingService3 = _shippingService4;

                _shippingCost1 = _shippingCost2;
                _shippingCost2 = _shippingCost3;
                _shippingCost3 = _shippingCost4;

                _additionalShippingCost1 = _additionalShippingCost2;
                _additionalShippingCost2 = _additionalShippingCost3;
                _additionalShippingCost3 = _additionalShippingCost4;

                _surcharge1 = _surcharge2;
                _surcharge2 = _surcharge3;
                _surcharge3 = _surcharge4;

                // The service moved into slot 1 takes over that slot's free-shipping flag, so its
                // shipping cost and additional cost are dropped to match what IsFirstServiceFree
                // enforces.
                if (IsFirstServiceFree)
                {
                    _shippingCost1 = null;
                    _additionalShippingCost1 = null;
                }
            }
            else if (_shippingService2 == null)
            {
                // Slot 2 is empty: slots 3 and 4 move up, and slot 1 is not touched.
                _shippingService2 = _shippingService3;
                _shippingService3 = _shippingService4;

                _shippingCost2 = _shippingCost3;
                _shippingCost3 = _shippingCost4;

                _additionalShippingCost2 = _additionalShippingCost3;
                _additionalShippingCost3 = _additionalShippingCost4;

                _surcharge2 = _surcharge3;
                _surcharge3 = _surcharge4;
            }
            else if (_shippingService3 == null)
            {
                // Slot 3 is empty: only slot 4 moves up.
                _shippingService3 = _shippingService4;

                _shippingCost3 = _shippingCost4;

                _additionalShippingCost3 = _additionalShippingCost4;

                _surcharge3 = _surcharge4;
            }
            // Slot 4 is always empty after a shift; if no earlier gap existed, this just clears
            // slot 4's values.
            _shippingService4 = null;
            _shippingCost4 = null;

            _additionalShippingCost4 = null;

            _surcharge4 = null;

            // Any slot may have changed, so every slot value is re-notified.
            OnPropertyChanged("ShippingService1");
            OnPropertyChanged("ShippingService2");
            OnPropertyChanged("ShippingService3");
            OnPropertyChanged("ShippingService4");
            OnPropertyChanged("ShippingCost1");
            OnPropertyChanged("ShippingCost2");
            OnPropertyChanged("ShippingCost3");
            OnPropertyChanged("ShippingCost4");
            OnPropertyChanged("AdditionalShippingCost1");
            OnPropertyChanged("AdditionalShippingCost2");
            OnPropertyChanged("AdditionalShippingCost3");
            OnPropertyChanged("AdditionalShippingCost4");
            OnPropertyChanged("Surcharge1");
            OnPropertyChanged("Surcharge2");
            OnPropertyChanged("Surcharge3");
            OnPropertyChanged("Surcharge4");

            // The enabled states depend on which slots are filled, so they are refreshed as well.
            OnPropertyChanged("IsShippingService2Enabled");
            OnPropertyChanged("IsShippingService3Enabled");
            OnPropertyChanged("IsShippingService4Enabled");

            OnPropertyChanged("IsShippingCost1Enabled");
            OnPropertyChanged("IsShippingCost2Enabled");
            OnPropertyChanged("IsShippingCost3Enabled");
            OnPropertyChanged("IsShippingCost4Enabled");

            OnPropertyChanged("IsAdditionalShippingCost1Enabled");
            OnPropertyChanged("IsAdditionalShippingCost2Enabled");
            OnPropertyChanged("IsAdditionalShippingCost3Enabled");
            OnPropertyChanged("IsAdditionalShippingCost4Enabled");

            // Refreshing these makes bindings re-read the surcharge rules, which clears a
            // surcharge that no longer applies to the service now in that slot.
            OnPropertyChanged("IsSurcharge1Applicable");
            OnPropertyChanged("IsSurcharge2Applicable");
            OnPropertyChanged("IsSurcharge3Applicable");
            OnPropertyChanged("IsSurcharge4Applicable");
        }
        //-----------------------------------------------------------
        private void RemoveShippingService1()
        {
            // Goes through the setter so that the later slots move up.
            ShippingService1 = null;
        }
        //-----------------------------------------------------------
        private void RemoveShippingService2()
        {
            ShippingService2 = null;
        }
        //-----------------------------------------------------------
        private void RemoveShippingService3()
        {
            ShippingService3 = null;
        }
        //-----------------------------------------------------------
        private void RemoveShippingService4()
        {
            ShippingService4 = null;
        }
        //-----------------------------------------------------------
        private void RemoveAllShippingServices()
        {
            // Clears from the last slot back: each cleared slot is then the last filled one, so
            // compaction never moves a service into a slot that is about to be cleared.
            ShippingService4 = null;
            ShippingService3 = null;
            ShippingService2 = null;
            ShippingService1 = null;
        }
        //-----------------------------------------------------------
        private void BuildAvailableShippingDiscountProfiles()
        {
            // Returns the user's discount profiles for the site; a Description column is added to
            // it for display and sorting.
            var dt = DbManager.GetAllShippingDiscountProfilesForUser(_eBayUserID, _siteCode);
            // Adding the column again to a table that already has it would throw, so this expects
            // a freshly fetched table.
            DataColumn dc = new DataColumn("Description", typeof(string));
            dt.Columns.Add(dc);
            foreach (DataRow dr in dt.Rows)
            {
                // Description falls back to DiscountName when the profile name is blank.
                if (string.IsNullOrWhiteSpace(dr["DiscountProfileName"] as string))
                {
                    dr[dc] = dr["DiscountName"] as string;
                }
                else
                {
                    dr[dc] = dr["DiscountProfileName"] as string;
                }
            }
            // Two "None" rows are added, one flagged flat and one not, so each shipping type's
            // filtered view offers a way to choose no discount.
            DataRow drNoneFlat = dt.NewRow();
            drNoneFlat["eBayUserID"] = _eBayUserID;
            drNoneFlat["SiteID"] = _siteCode.ToString();
            drNoneFlat["DiscountProfileID"] = "";
            drNoneFlat["DiscountProfileName"] = "None";
            drNoneFlat["DiscountName"] = "None";
            drNoneFlat["IsFlatShippingDiscount"] = true;
            drNoneFlat[dc] = "";
            // Row position does not matter here because the view is sorted by Description.
            dt.Rows.InsertAt(drNoneFlat, 0);
            DataRow drNoneCalc = dt.NewRow();
            drNoneCalc["eBayUserID"] = _eBayUserID;
            drNoneCalc["SiteID"] = _siteCode.ToString();
            drNoneCalc["DiscountProfileID"] = "";
            drNoneCalc["DiscountProfileName"] = "None";
            drNoneCalc["DiscountName"] = "None";
            drNoneCalc["IsFlatShippingDiscount"] = false;
            drNoneCalc[dc] = "";
            // Both rows have an empty DiscountProfileID, which PopulateShippingProfile treats as
            // "no discount" because it only sends a positive ID.
            dt.Rows.InsertAt(drNoneCalc, 0);


            AvailableShippingDiscountProfiles = dt.AsDataView();
            // Sorting by Description puts the "None" rows, whose Description is empty, ahead of
            // the named profiles.
            AvailableShippingDiscountProfiles.Sort = "Description";
        }
        //-----------------------------------------------------------
        private void SetAvailableShippingDiscountProfiles()
        {
            // Flat shows flat discount profiles, Calculated shows the others, and Freight or no
            // type shows none.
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
                // "1=2" is never true, so every row is hidden.
                AvailableShippingDiscountProfiles.RowFilter = "1=2"; 
            }
        }
        //-----------------------------------------------------------
        private void SelectProfileByID(string discountProfileID)
        {
            // Searches only the rows visible through the current filter, so the shipping type must
            // be set before this is called.
            foreach(DataRowView drv in AvailableShippingDiscountProfiles)
            {
                // A null ID never matches, so the current selection stays unchanged.
                if((drv["DiscountProfileID"] as string).Equals(discountProfileID))
                {
                    SelectedShippingDiscountProfile = drv;
                    break;
                }
            }
        }
    }
}
