using eBayAPIManager.ebaySvc;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Common;
using Main.DataObject;
using MeasurementSystemCodeType = eBayAPIManager.ebaySvc.MeasurementSystemCodeType;

namespace Main.ViewModel
{
    /// <summary>
    /// ViewModel to manage the bulk change page.
    /// </summary>
    public class BulkChangeViewModel : BaseViewModel
    {
        #region Private members

        /// <summary>
        /// Boolean variable that tells the ViewModel if bulk editing of picture paths is allowed.
        /// </summary>
        private bool _allowBulkEditingOfPictures;

        /// <summary>
        /// Stores an instance of the ViewModel that manages bulk editing of picture paths.
        /// </summary>
        private BulkEditPicturePathsViewModel _bulkEditPicturePathsViewModelObj;

        private bool _isBulkChangeOptionsAvailableForEndedListings;

        private List<string> _availableBulkChangeOptionsForEndedListings;

        private string _selectedBulkChangeOptionsForEndedListings;

        private bool _changeSite;

        private string[] _availableSites;

        private string _selectedSite;

        private static string[] _availableChangeAmountOptions;

        private static string[] _availableChangeQtyOptions;

        private bool _changeListingType;

        private string[] _availableListingTypes;

        private string _selectedListingType;

        private bool _changeSellerAccount;

        private DataView _availableSellerAccounts;

        private DataRowView _selectedSellerAccount;

        private bool _changeFixedPrice;

        private double _fixedPrice;

        private bool _changeStartPrice;

        private double _startPrice;

        private bool _changeBINPrice;

        private double _binPrice;

        private bool _changeReservePrice;

        private double _reservePrice;

        private bool _changeVATPercent;

        private double _vatPercent;

        private bool _changeDuration;

        private string[] _availableDurations;

        private string _selectedDuration;

        private bool _changeQuantity;

        private int _quantity;

        private bool _changeCategory;

        private string _category;

        private bool _changeSecondaryCategory;

        private string _secondarycategory;

        private bool _changeStoreCategory1;

        private DataView _availableStoreCategories;

        private DataRowView _selectedStoreCategory1;

        private bool _changeStoreCategory2;

        private DataRowView _selectedStoreCategory2;

        private bool _changeAdTemplate;

        private DataView _availableAdTemplates;

        private DataRowView _selectedAdTemplate;

        private bool _changeMeasurementSystem;

        private string[] _availableMeasurementSystems;

        private string _selectedMeasurementSystem;

        private bool _changeWeight;

        private decimal? _weightMajor;

        private decimal? _weightMinor;

        private bool _changeDimensions;

        private decimal? _packageLength;

        private decimal? _packageWidth;

        private decimal? _packageHeight;

        private bool _changeBrand;

        private string _brand;

        private bool _changeMPN;

        private string _mpn;

        private bool _changePaymentProfile;

        private DataView _availablePaymentProfiles;

        private DataRowView _selectedPaymentProfile;

        private bool _changeShippingProfile;

        private DataView _availableShippingProfiles;

        private DataRowView _selectedShippingProfile;

        private bool _changeReturnPolicyProfile;

        private DataView _availableReturnPolicyProfiles;

        private DataRowView _selectedReturnPolicyProfile;

        private bool _changeStorageLocation;

        private DataView _availableStorageLocations;

        private DataRowView _selectedStorageLocation;

        private bool _changePrivateListing;

        private bool _isPrivateListing;

        private bool _changeUseTaxTable;

        private bool _useTaxTable;

        private bool _changeRemoveShippingCostOverrides;

        private bool _isRemoveShippingCostOverrides;

        private bool _changeBestOffer;

        private bool _isBestOffer;

        private bool _changeInventoryTrackingMethodToSKU;

        private bool _isInventoryTrackingMethodToSKU;

        private bool _showSchedulingOptions;

        private bool _changeScheduledDateAndTime;
        public DateTime _selectedScheduledDateAndTime;

        public int _schedulingInterval;

        private SchedulingIntervalOptionEnum _selectedSchedulingIntervalOption;

        private List<TextFieldDO> _availableTextFields;

        private bool _changeConsignor;

        private DataView _availableConsignors;

        private DataRowView _selectedConsignor;

        private bool _changeConsignorPolicy;

        private DataView _availableConsignorPolicies;

        private DataRowView _selectedConsignorPolicy;

        private bool _changeConditionID;

        private string _conditionID;

        private bool _changeVisitorCounter;

        private MyObservableCollection<NameValueDOType> _availableVisitorCounters;

        private NameValueDOType _selectedVisitorCounter;

        private bool _changeGalleryType;

        private MyObservableCollection<NameValueDOType> _availableGalleryTypes;

        private NameValueDOType _selectedGalleryType;

        private bool _ChangeTheme;

        private DataView _availableThemes;

        private DataRowView _selectedTheme;

        private bool _changeShippingPackage;

        private DataView _availableShippingPackages;

        private DataRowView _selectedShippingPackage;

        private bool _changeShippingIrregular;

        private bool _isShippingIrregular;

        #endregion

        #region Public members

        /// <summary>
        /// Gets or sets a boolean variable that tells the ViewModel if bulk editing of picture paths is allowed.
        /// </summary>
        public bool AllowBulkEditingOfPictures
        {
            get
            {
                return _allowBulkEditingOfPictures;
            }

            set
            {
                SetNotifyingProperty(() => AllowBulkEditingOfPictures, ref _allowBulkEditingOfPictures, value);
            }
        }

        /// <summary>
        /// Gets an instance of the ViewModel that manages bulk editing of picture paths.
        /// </summary>
        public BulkEditPicturePathsViewModel BulkEditPicturePathsViewModelObj
        {
            get
            {
                return _bulkEditPicturePathsViewModelObj;
            }

            private set
            {
                _bulkEditPicturePathsViewModelObj = value;
                SetNotifyingProperty(() => BulkEditPicturePathsViewModelObj, ref _bulkEditPicturePathsViewModelObj, value);
            }
        }

        public bool IsBulkChangeOptionsAvailableForEndedListings
        {
            get
            {
                return _isBulkChangeOptionsAvailableForEndedListings;
            }

            set
            {
                SetNotifyingProperty(() => IsBulkChangeOptionsAvailableForEndedListings, ref _isBulkChangeOptionsAvailableForEndedListings, value);
            }
        }

        public List<string> AvailableBulkChangeOptionsForEndedListings
        {
            get
            {
                return _availableBulkChangeOptionsForEndedListings;
            }

            private set
            {
                SetNotifyingProperty(() => AvailableBulkChangeOptionsForEndedListings, ref _availableBulkChangeOptionsForEndedListings, value);
            }
        }

        public string SelectedBulkChangeOptionsForEndedListings
        {
            get
            {
                return _selectedBulkChangeOptionsForEndedListings;
            }

            set
            {
                SetNotifyingProperty(() => SelectedBulkChangeOptionsForEndedListings, ref _selectedBulkChangeOptionsForEndedListings, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating if editing templates in bulk.
        /// </summary>
        public bool BulkEditingTemplates
        {
            // Set only in the constructor, from the owner's type.
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets a boolean indicating if the changes are to be saved (true) or submitted to eBay (false).
        /// </summary>
        public bool IsSavingChanges
        {
            // Set by the bulk change dialog from the button that closed it.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Site needs to be changed or not.
        /// </summary>
        public bool ChangeSite
        {
            get
            {
                return _changeSite;
            }

            set
            {
                SetNotifyingProperty(() => ChangeSite, ref _changeSite, value);
            }
        }

        /// <summary>
        /// Gets List of Sites configured for given User.
        /// </summary>
        public string[] AvailableSites
        {
            get
            {
                return _availableSites;
            }

            private set
            {
                if (_availableSites != value)
                {
                    _availableSites = value;
                    // The property name is passed as a string literal here, not as a lambda. A
                    // rename must update this string as well, or bindings stop receiving the
                    // change.
                    OnPropertyChanged("AvailableSites");
                }
            }
        }

        /// <summary>
        /// Gets or sets the currently selected Site coming from the View.
        /// </summary>
        public string SelectedSite
        {
            get
            {
                return _selectedSite;
            }

            set
            {
                SetNotifyingProperty(() => SelectedSite, ref _selectedSite, value);
            }
        }

        public static string[] AvailableChangeAmountOptions
        {
            get
            {
                // Built once on first read and shared by every instance. The option text is
                // compared elsewhere, so changing a string changes behaviour, not just display.
                if (_availableChangeAmountOptions == null)
                {
                    _availableChangeAmountOptions = new string[] { "+/- by fixed amount", "+/- by fixed percentage", "Set to fixed amount" };
                }

                return _availableChangeAmountOptions;
            }
        }

        public string SelectedChangeAmountOptionForFixedPrice
        {
            get;
            set;
        }

        public string SelectedChangeAmountOptionForStartPrice
        {
            get;
            set;
        }

        public string SelectedChangeAmountOptionForBINPrice
        {
            get;
            set;
        }

        public string SelectedChangeAmountOptionForReservePrice
        {
            get;
            set;
        }

        public static string[] AvailableChangeQtyOptions
        {
            get
            {
                if (_availableChangeQtyOptions == null)
                {
                    // Built once on first read and shared by every instance. Validate relies on
                    // index 1 being "Set to fixed value", so the order of these entries matters.
                    _availableChangeQtyOptions = new string[] { "+/- by fixed value", "Set to fixed value" };
                }

                return _availableChangeQtyOptions;
            }
        }

        public string SelectedChangeQtyOption
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether  Listing Type needs to be changed or not.
        /// </summary>
        public bool ChangeListingType
        {
            get
            {
                return _changeListingType;
            }

            set
            {
                SetNotifyingProperty(() => ChangeListingType, ref _changeListingType, value);
            }
        }

        /// <summary>
        /// Gets List of Available Listing Types.
        /// </summary>
        public string[] AvailableListingTypes
        {
            get
            {
                return _availableListingTypes;
            }

            private set
            {
                if (_availableListingTypes != value)
                {
                    _availableListingTypes = value;
                    // The property name is passed as a string literal, so a rename must update it
                    // as well.
                    OnPropertyChanged("AvailableListingTypes");
                }
            }
        }

        /// <summary>
        /// Gets or sets the currently selected Listing Type coming from the View.
        /// </summary>
        public string SelectedListingType
        {
            get
            {
                return _selectedListingType;
            }

            set
            {
                SetNotifyingProperty(() => SelectedListingType, ref _selectedListingType, value);
                // Picking an auction type (Auction, or Chinese) forces Quantity to 1 and raises
                // Quantity's change notification. Picking any other type leaves Quantity as it
                // was.
                if (value != null && (value.Equals(ListingTypeCodeType.Auction.ToString()) || value.Equals(ListingTypeCodeType.Chinese.ToString())))
                {
                    Quantity = 1;
                }
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Seller account needs to be changed or not.
        /// </summary>
        public bool ChangeSellerAccount
        {
            get
            {
                return _changeSellerAccount;
            }

            set
            {
                SetNotifyingProperty(() => ChangeSellerAccount, ref _changeSellerAccount, value);
            }
        }

        /// <summary>
        /// Gets List of seller account configured for given User.
        /// </summary>
        public DataView AvailableSellerAccounts
        {
            get
            {
                return _availableSellerAccounts;
            }

            private set
            {
                SetNotifyingProperty(() => AvailableSellerAccounts, ref _availableSellerAccounts, value);
            }
        }

        /// <summary>
        /// Gets or sets the currently selected Seller account coming from the View.
        /// </summary>
        public DataRowView SelectedSellerAccount
        {
            get
            {
                return _selectedSellerAccount;
            }

            set
            {
                SetNotifyingProperty(() => SelectedSellerAccount, ref _selectedSellerAccount, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Fixed price needs to be changed or not.
        /// </summary>
        public bool ChangeFixedPrice
        {
            get
            {
                return _changeFixedPrice;
            }

            set
            {
                SetNotifyingProperty(() => ChangeFixedPrice, ref _changeFixedPrice, value);
            }
        }

        /// <summary>
        /// Gets or sets the Fixed price for the listing.
        /// </summary>
        public double FixedPrice
        {
            get
            {
                return _fixedPrice;
            }

            set
            {
                SetNotifyingProperty(() => FixedPrice, ref _fixedPrice, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Start price needs to be changed or not.
        /// </summary>
        public bool ChangeStartPrice
        {
            get
            {
                return _changeStartPrice;
            }

            set
            {
                SetNotifyingProperty(() => ChangeStartPrice, ref _changeStartPrice, value);
            }
        }

        /// <summary>
        /// Gets or sets the Start price for the listing.
        /// </summary>
        public double StartPrice
        {
            get
            {
                return _startPrice;
            }

            set
            {
                SetNotifyingProperty(() => StartPrice, ref _startPrice, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether BIN price needs to be changed or not.
        /// </summary>
        public bool ChangeBINPrice
        {
            get
            {
                return _changeBINPrice;
            }

            set
            {
                SetNotifyingProperty(() => ChangeBINPrice, ref _changeBINPrice, value);
            }
        }

        /// <summary>
        /// Gets or sets the BIN price for the listing.
        /// </summary>
        public double BINPrice
        {
            get
            {
                return _binPrice;
            }

            set
            {
                SetNotifyingProperty(() => BINPrice, ref _binPrice, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Reserve price needs to be changed or not.
        /// </summary>
        public bool ChangeReservePrice
        {
            get
            {
                return _changeReservePrice;
            }

            set
            {
                SetNotifyingProperty(() => ChangeReservePrice, ref _changeReservePrice, value);
            }
        }

        /// <summary>
        /// Gets or sets the Reserve price for the listing.
        /// </summary>
        public double ReservePrice
        {
            get
            {
                return _reservePrice;
            }

            set
            {
                SetNotifyingProperty(() => ReservePrice, ref _reservePrice, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether VAT percent needs to be changed or not.
        /// </summary>
        public bool ChangeVATPercent
        {
            get
            {
                return _changeVATPercent;
            }

            set
            {
                SetNotifyingProperty(() => ChangeVATPercent, ref _changeVATPercent, value);
            }
        }

        /// <summary>
        /// Gets or sets the VAT percent for the listing.
        /// </summary>
        public double VATPercent
        {
            get
            {
                return _vatPercent;
            }

            set
            {
                SetNotifyingProperty(() => VATPercent, ref _vatPercent, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Duration needs to be changed or not.
        /// </summary>
        public bool ChangeDuration
        {
            get
            {
                return _changeDuration;
            }

            set
            {
                SetNotifyingProperty(() => ChangeDuration, ref _changeDuration, value);
            }
        }

        /// <summary>
        /// Gets List of Available Durations.
        /// </summary>
        public string[] AvailableDurations
        {
            get
            {
                return _availableDurations;
            }

            set
            {
                SetNotifyingProperty(() => AvailableDurations, ref _availableDurations, value);
            }
        }

        /// <summary>
        /// Gets or sets the currently selected Listing Duration coming from the View.
        /// </summary>
        public string SelectedDuration
        {
            get
            {
                return _selectedDuration;
            }

            set
            {
                SetNotifyingProperty(() => SelectedDuration, ref _selectedDuration, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Quantity to list needs to be changed or not.
        /// </summary>
        public bool ChangeQuantity
        {
            get
            {
                return _changeQuantity;
            }

            set
            {
                SetNotifyingProperty(() => ChangeQuantity, ref _changeQuantity, value);
            }
        }

        /// <summary>
        /// Gets or sets the Quantity to list.
        /// </summary>
        public int Quantity
        {
            get
            {
                return _quantity;
            }

            set
            {
                SetNotifyingProperty(() => Quantity, ref _quantity, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Category needs to be changed or not.
        /// </summary>
        public bool ChangeCategory
        {
            get
            {
                return _changeCategory;
            }

            set
            {
                SetNotifyingProperty(() => ChangeCategory, ref _changeCategory, value);
            }
        }

        /// <summary>
        /// Gets or sets the category for the listing.
        /// </summary>
        public string Category
        {
            get
            {
                return _category;
            }

            set
            {
                SetNotifyingProperty(() => Category, ref _category, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Secondary Category needs to be changed or not.
        /// </summary>
        public bool ChangeSecondaryCategory
        {
            get
            {
                return _changeSecondaryCategory;
            }

            set
            {
                SetNotifyingProperty(() => ChangeSecondaryCategory, ref _changeSecondaryCategory, value);
            }
        }

        /// <summary>
        /// Gets or sets the Secondary category for the listing.
        /// </summary>
        public string SecondaryCategory
        {
            get
            {
                return _secondarycategory;
            }

            set
            {
                SetNotifyingProperty(() => SecondaryCategory, ref _secondarycategory, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Store Category1 needs to be changed or not.
        /// </summary>
        public bool ChangeStoreCategory1
        {
            get
            {
                return _changeStoreCategory1;
            }

            set
            {
                SetNotifyingProperty(() => ChangeStoreCategory1, ref _changeStoreCategory1, value);
            }
        }

        /// <summary>
        /// Gets or sets the Available store categories.
        /// </summary>
        public DataView AvailableStoreCategories
        {
            get
            {
                return _availableStoreCategories;
            }

            set
            {
                SetNotifyingProperty(() => AvailableStoreCategories, ref _availableStoreCategories, value);
            }
        }

        /// <summary>
        /// Gets or sets the Selected Store category.
        /// </summary>
        public DataRowView SelectedStoreCategory1
        {
            get
            {
                return _selectedStoreCategory1;
            }

            set
            {
                SetNotifyingProperty(() => SelectedStoreCategory1, ref _selectedStoreCategory1, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Store Category2 needs to be changed or not.
        /// </summary>
        public bool ChangeStoreCategory2
        {
            get
            {
                return _changeStoreCategory2;
            }

            set
            {
                SetNotifyingProperty(() => ChangeStoreCategory2, ref _changeStoreCategory2, value);
            }
        }

        /// <summary>
        /// Gets or sets the Selected Store category.
        /// </summary>
        public DataRowView SelectedStoreCategory2
        {
            get
            {
                return _selectedStoreCategory2;
            }

            set
            {
                SetNotifyingProperty(() => SelectedStoreCategory2, ref _selectedStoreCategory2, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether AdTemplate needs to be changed or not.
        /// </summary>
        public bool ChangeAdTemplate
        {
            get
            {
                return _changeAdTemplate;
            }

            set
            {
                SetNotifyingProperty(() => ChangeAdTemplate, ref _changeAdTemplate, value);
            }
        }

        /// <summary>
        /// Gets or sets the Available Description Templates.
        /// </summary>
        public DataView AvailableAdTemplates
        {
            get
            {
                return _availableAdTemplates;
            }

            set
            {
                SetNotifyingProperty(() => AvailableAdTemplates, ref _availableAdTemplates, value);
            }
        }

        /// <summary>
        /// Gets or sets the selected Description Template.
        /// </summary>
        public DataRowView SelectedAdTemplate
        {
            get
            {
                return _selectedAdTemplate;
            }

            set
            {
                SetNotifyingProperty(() => SelectedAdTemplate, ref _selectedAdTemplate, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Measurement System needs to be changed or not.
        /// </summary>
        public bool ChangeMeasurementSystem
        {
            get
            {
                return _changeMeasurementSystem;
            }

            set
            {
                SetNotifyingProperty(() => ChangeMeasurementSystem, ref _changeMeasurementSystem, value);
            }
        }

        /// <summary>
        /// Gets list of Measurement Systems from which user has to select one.
        /// </summary>
        public string[] AvailableMeasurementSystems
        {
            get
            {
                return _availableMeasurementSystems;
            }

            set
            {
                SetNotifyingProperty(() => AvailableMeasurementSystems, ref _availableMeasurementSystems, value);
            }
        }

        /// <summary>
        /// Gets or sets the currently selected Measurement System.
        /// </summary>
        public string SelectedMeasurementSystem
        {
            get
            {
                return _selectedMeasurementSystem;
            }

            set
            {
                SetNotifyingProperty(() => SelectedMeasurementSystem, ref _selectedMeasurementSystem, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Weight needs to be changed or not.
        /// </summary>
        public bool ChangeWeight
        {
            get
            {
                return _changeWeight;
            }

            set
            {
                SetNotifyingProperty(() => ChangeWeight, ref _changeWeight, value);
            }
        }

        /// <summary>
        /// Gets or sets the weight in pounds for the item being listed.
        /// </summary>
        public decimal? WeightMajor
        {
            get
            {
                return _weightMajor;
            }

            set
            {
                SetNotifyingProperty(() => WeightMajor, ref _weightMajor, value);
            }
        }

        /// <summary>
        /// Gets or sets the weight in ounces for the item being listed.
        /// </summary>
        public decimal? WeightMinor
        {
            get
            {
                return _weightMinor;
            }

            set
            {
                SetNotifyingProperty(() => WeightMinor, ref _weightMinor, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Dimensions need to be changed or not.
        /// </summary>
        public bool ChangeDimensions
        {
            get
            {
                return _changeDimensions;
            }

            set
            {
                SetNotifyingProperty(() => ChangeDimensions, ref _changeDimensions, value);
            }
        }

        /// <summary>
        /// Gets or sets the length.
        /// </summary>
        public decimal? PackageLength
        {
            get
            {
                return _packageLength;
            }

            set
            {
                SetNotifyingProperty(() => PackageLength, ref _packageLength, value);
            }
        }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        public decimal? PackageWidth
        {
            get
            {
                return _packageWidth;
            }

            set
            {
                SetNotifyingProperty(() => PackageWidth, ref _packageWidth, value);
            }
        }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        public decimal? PackageHeight
        {
            get
            {
                return _packageHeight;
            }

            set
            {
                SetNotifyingProperty(() => PackageHeight, ref _packageHeight, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Brand needs to be changed or not.
        /// </summary>
        public bool ChangeBrand
        {
            get
            {
                return _changeBrand;
            }

            set
            {
                SetNotifyingProperty(() => ChangeBrand, ref _changeBrand, value);
            }
        }

        /// <summary>
        /// Gets or sets the Brand that is the name or descriptor that the manufacturer or distributor gives to the item.
        /// </summary>
        public string Brand
        {
            get
            {
                return _brand;
            }

            set
            {
                SetNotifyingProperty(() => Brand, ref _brand, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether MPN needs to be changed or not.
        /// </summary>
        public bool ChangeMPN
        {
            get
            {
                return _changeMPN;
            }

            set
            {
                SetNotifyingProperty(() => ChangeMPN, ref _changeMPN, value);
            }
        }

        /// <summary>
        /// Gets or sets the MPN that is the manufacturer part number.
        /// </summary>
        public string MPN
        {
            get
            {
                return _mpn;
            }

            set
            {
                SetNotifyingProperty(() => MPN, ref _mpn, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Payment profile needs to be changed or not.
        /// </summary>
        public bool ChangePaymentProfile
        {
            get
            {
                return _changePaymentProfile;
            }

            set
            {
                SetNotifyingProperty(() => ChangePaymentProfile, ref _changePaymentProfile, value);
            }
        }

        /// <summary>
        /// Gets List of payment profiles.
        /// </summary>
        public DataView AvailablePaymentProfiles
        {
            get
            {
                return _availablePaymentProfiles;
            }

            set
            {
                SetNotifyingProperty(() => AvailablePaymentProfiles, ref _availablePaymentProfiles, value);
            }
        }

        /// <summary>
        /// Gets or sets the currently selected Payment profile.
        /// </summary>
        public DataRowView SelectedPaymentProfile
        {
            get
            {
                return _selectedPaymentProfile;
            }

            set
            {
                SetNotifyingProperty(() => SelectedPaymentProfile, ref _selectedPaymentProfile, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Shipping profile needs to be changed or not.
        /// </summary>
        public bool ChangeShippingProfile
        {
            get
            {
                return _changeShippingProfile;
            }

            set
            {
                SetNotifyingProperty(() => ChangeShippingProfile, ref _changeShippingProfile, value);
            }
        }

        /// <summary>
        /// Gets List of Shipping profiles.
        /// </summary>
        public DataView AvailableShippingProfiles
        {
            get
            {
                return _availableShippingProfiles;
            }

            set
            {
                SetNotifyingProperty(() => AvailableShippingProfiles, ref _availableShippingProfiles, value);
            }
        }

        /// <summary>
        /// Gets or sets the currently selected Shipping profile.
        /// </summary>
        public DataRowView SelectedShippingProfile
        {
            get
            {
                return _selectedShippingProfile;
            }

            set
            {
                SetNotifyingProperty(() => SelectedShippingProfile, ref _selectedShippingProfile, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Return policy profile needs to be changed or not.
        /// </summary>
        public bool ChangeReturnPolicyProfile
        {
            get
            {
                return _changeReturnPolicyProfile;
            }

            set
            {
                SetNotifyingProperty(() => ChangeReturnPolicyProfile, ref _changeReturnPolicyProfile, value);
            }
        }

        /// <summary>
        /// Gets List of Return policy profiles.
        /// </summary>
        public DataView AvailableReturnPolicyProfiles
        {
            get
            {
                return _availableReturnPolicyProfiles;
            }

            set
            {
                SetNotifyingProperty(() => AvailableReturnPolicyProfiles, ref _availableReturnPolicyProfiles, value);
            }
        }

        /// <summary>
        /// Gets or sets the currently selected Return policy profile.
        /// </summary>
        public DataRowView SelectedReturnPolicyProfile
        {
            get
            {
                return _selectedReturnPolicyProfile;
            }

            set
            {
                SetNotifyingProperty(() => SelectedReturnPolicyProfile, ref _selectedReturnPolicyProfile, value);
            }
        }

        /// <summary>
        /// Gets the PaymentProfileNameEx.
        /// </summary>
        public string PaymentProfileNameEx
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the ShippingProfileNameEx.
        /// </summary>
        public string ShippingProfileNameEx
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the ReturnPolicyProfileNameEx.
        /// </summary>
        public string ReturnPolicyProfileNameEx
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Storage Location needs to be changed or not.
        /// </summary>
        public bool ChangeStorageLocation
        {
            get
            {
                return _changeStorageLocation;
            }

            set
            {
                SetNotifyingProperty(() => ChangeStorageLocation, ref _changeStorageLocation, value);
            }
        }

        /// <summary>
        /// Gets List of available Storage Location.
        /// </summary>
        public DataView AvailableStorageLocations
        {
            get
            {
                return _availableStorageLocations;
            }

            set
            {
                SetNotifyingProperty(() => AvailableStorageLocations, ref _availableStorageLocations, value);
            }
        }

        /// <summary>
        /// Gets or sets the currently selected Storage location.
        /// </summary>
        public DataRowView SelectedStorageLocation
        {
            get
            {
                return _selectedStorageLocation;
            }

            set
            {
                SetNotifyingProperty(() => SelectedStorageLocation, ref _selectedStorageLocation, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Private listing needs to be changed or not.
        /// </summary>
        public bool ChangePrivateListing
        {
            get
            {
                return _changePrivateListing;
            }

            set
            {
                SetNotifyingProperty(() => ChangePrivateListing, ref _changePrivateListing, value);
            }
        }

        /// <summary>
        /// Gets or sets the listing as to Private or public.
        /// </summary>
        public bool IsPrivateListing
        {
            get
            {
                return _isPrivateListing;
            }

            set
            {
                SetNotifyingProperty(() => IsPrivateListing, ref _isPrivateListing, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Use tax table needs to be changed or not.
        /// </summary>
        public bool ChangeUseTaxTable
        {
            get
            {
                return _changeUseTaxTable;
            }

            set
            {
                SetNotifyingProperty(() => ChangeUseTaxTable, ref _changeUseTaxTable, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating to use the Tax table.
        /// </summary>
        public bool UseTaxTable
        {
            get
            {
                return _useTaxTable;
            }

            set
            {
                SetNotifyingProperty(() => UseTaxTable, ref _useTaxTable, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Remove shipping cost overrides needs to be changed or not.
        /// </summary>
        public bool ChangeRemoveShippingCostOverrides
        {
            get
            {
                return _changeRemoveShippingCostOverrides;
            }

            set
            {
                SetNotifyingProperty(() => ChangeRemoveShippingCostOverrides, ref _changeRemoveShippingCostOverrides, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating to remove shipping cost overrides.
        /// </summary>
        public bool IsRemoveShippingCostOverrides
        {
            get
            {
                return _isRemoveShippingCostOverrides;
            }

            set
            {
                SetNotifyingProperty(() => IsRemoveShippingCostOverrides, ref _isRemoveShippingCostOverrides, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Best offer needs to be changed or not.
        /// </summary>
        public bool ChangeBestOffer
        {
            get
            {
                return _changeBestOffer;
            }

            set
            {
                SetNotifyingProperty(() => ChangeBestOffer, ref _changeBestOffer, value);
            }
        }

        /// <summary>
        /// Gets or sets the Best Offer.
        /// </summary>
        public bool IsBestOffer
        {
            get
            {
                return _isBestOffer;
            }

            set
            {
                SetNotifyingProperty(() => IsBestOffer, ref _isBestOffer, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether the inventory tracking method needs to be changed or not.
        /// </summary>
        public bool ChangeInventoryTrackingMethodToSKU
        {
            get
            {
                return _changeInventoryTrackingMethodToSKU;
            }

            set
            {
                SetNotifyingProperty(() => ChangeInventoryTrackingMethodToSKU, ref _changeInventoryTrackingMethodToSKU, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating to track inventory by SKU.
        /// </summary>
        public bool IsInventoryTrackingMethodToSKU
        {
            get
            {
                return _isInventoryTrackingMethodToSKU;
            }

            set
            {
                SetNotifyingProperty(() => IsInventoryTrackingMethodToSKU, ref _isInventoryTrackingMethodToSKU, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating if the Scheduling Options should be displayed.
        /// </summary>
        public bool ShowSchedulingOptions
        {
            get
            {
                return _showSchedulingOptions;
            }

            set
            {
                SetNotifyingProperty(() => ShowSchedulingOptions, ref _showSchedulingOptions, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether scheduled start date needs to be changed or not.
        /// </summary>
        public bool ChangeScheduledDateAndTime
        {
            get
            {
                return _changeScheduledDateAndTime;
            }

            set
            {
                SetNotifyingProperty(() => ChangeScheduledDateAndTime, ref _changeScheduledDateAndTime, value);
            }
        }

        public DateTime SelectedScheduledDateAndTime
        {
            get
            {
                return _selectedScheduledDateAndTime;
            }

            set
            {
                SetNotifyingProperty(() => SelectedScheduledDateAndTime, ref _selectedScheduledDateAndTime, value);
            }
        }

        public int SchedulingInterval
        {
            get
            {
                return _schedulingInterval;
            }

            set
            {
                SetNotifyingProperty(() => SchedulingInterval, ref _schedulingInterval, value);
            }
        }

        public MyObservableCollection<SchedulingIntervalOptionEnum> AvailableSchedulingIntervalOptions
        {
            get;
            private set;
        }

        public SchedulingIntervalOptionEnum SelectedSchedulingIntervalOption
        {
            get
            {
                return _selectedSchedulingIntervalOption;
            }

            set
            {
                SetNotifyingProperty(() => SelectedSchedulingIntervalOption, ref _selectedSchedulingIntervalOption, value);
            }
        }

        /// <summary>
        /// Gets or sets the text fields collection.
        /// </summary>
        public List<TextFieldDO> AvailableTextFields
        {
            get
            {
                return _availableTextFields;
            }

            set
            {
                SetNotifyingProperty(() => AvailableTextFields, ref _availableTextFields, value);
            }
        }

        /// <summary>
        /// Gets whether current user has access to the Consignor module.
        /// </summary>
        public bool IsConsignorModuleAvailableToUser
        {
            get
            {
                // Evaluated on every read, not cached. The constructor reads the same feature flag
                // only once. If this returns true while the constructor saw false, the consignor
                // lists are still null.
                return BLManager.IsFeatureAvailableToUser(FeatureIDEnum.ConsignorModule);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether consignor needs to be changed or not.
        /// </summary>
        public bool ChangeConsignor
        {
            get
            {
                return _changeConsignor;
            }

            set
            {
                SetNotifyingProperty(() => ChangeConsignor, ref _changeConsignor, value);
            }
        }

        /// <summary>
        /// Gets or sets List of available consignors for given User.
        /// </summary>
        public DataView AvailableConsignors
        {
            get
            {
                return _availableConsignors;
            }

            set
            {
                SetNotifyingProperty(() => AvailableConsignors, ref _availableConsignors, value);
            }
        }

        /// <summary>
        /// Gets or sets the currently selected consignor.
        /// </summary>
        public DataRowView SelectedConsignor
        {
            get
            {
                return _selectedConsignor;
            }

            set
            {
                SetNotifyingProperty(() => SelectedConsignor, ref _selectedConsignor, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether consignor policy needs to be changed or not.
        /// </summary>
        public bool ChangeConsignorPolicy
        {
            get
            {
                return _changeConsignorPolicy;
            }

            set
            {
                SetNotifyingProperty(() => ChangeConsignorPolicy, ref _changeConsignorPolicy, value);
            }
        }

        /// <summary>
        /// Gets or sets List of available consignor policies for given User.
        /// </summary>
        public DataView AvailableConsignorPolicies
        {
            get
            {
                return _availableConsignorPolicies;
            }

            set
            {
                SetNotifyingProperty(() => AvailableConsignorPolicies, ref _availableConsignorPolicies, value);
            }
        }

        /// <summary>
        /// Gets or sets the currently selected consignor policy.
        /// </summary>
        public DataRowView SelectedConsignorPolicy
        {
            get
            {
                return _selectedConsignorPolicy;
            }

            set
            {
                SetNotifyingProperty(() => SelectedConsignorPolicy, ref _selectedConsignorPolicy, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether condition ID needs to be changed or not.
        /// </summary>
        public bool ChangeConditionID
        {
            get
            {
                return _changeConditionID;
            }

            set
            {
                SetNotifyingProperty(() => ChangeConditionID, ref _changeConditionID, value);
            }
        }

        /// <summary>
        /// Gets or sets Condition ID.
        /// </summary>
        public string ConditionID
        {
            get
            {
                return _conditionID;
            }

            set
            {
                SetNotifyingProperty(() => ConditionID, ref _conditionID, value);
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether visitor counter needs to be changed or not.
        /// </summary>
        public bool ChangeVisitorCounter
        {
            get
            {
                return _changeVisitorCounter;
            }

            set
            {
                SetNotifyingProperty(() => ChangeVisitorCounter, ref _changeVisitorCounter, value);
            }
        }

        /// <summary>
        /// Gets list of available Visitor counter.
        /// </summary>
        public MyObservableCollection<NameValueDOType> AvailableVisitorCounters
        {
            get
            {
                return _availableVisitorCounters;
            }

            private set
            {
                if (_availableVisitorCounters != value)
                {
                    SetNotifyingProperty(() => AvailableVisitorCounters, ref _availableVisitorCounters, value);
                    // Replacing the list drops the current selection, so a selection can never
                    // point into an old collection. The selection is cleared only after the new
                    // list is stored.
                    SelectedVisitorCounter = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the currently selected Visitor counter.
        /// </summary>
        public NameValueDOType SelectedVisitorCounter
        {
            get
            {
                return _selectedVisitorCounter;
            }

            set
            {
                // A notification is raised only when the reference changes.
                if (_selectedVisitorCounter != value)
                {
                    SetNotifyingProperty(() => SelectedVisitorCounter, ref _selectedVisitorCounter, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether gallery type needs to be changed or not.
        /// </summary>
        public bool ChangeGalleryType
        {
            get
            {
                return _changeGalleryType;
            }

            set
            {
                SetNotifyingProperty(() => ChangeGalleryType, ref _changeGalleryType, value);
            }
        }

        /// <summary>
        /// Gets list of available Gallery types.
        /// </summary>
        public MyObservableCollection<NameValueDOType> AvailableGalleryTypes
        {
            get
            {
                return _availableGalleryTypes;
            }

            private set
            {
                if (_availableGalleryTypes != value)
                {
                    SetNotifyingProperty(() => AvailableGalleryTypes, ref _availableGalleryTypes, value);
                    // Replacing the list drops the current selection, so a selection can never
                    // point into an old collection. The selection is cleared only after the new
                    // list is stored.
                    SelectedGalleryType = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the currently selected Gallery type.
        /// </summary>
        public NameValueDOType SelectedGalleryType
        {
            get
            {
                return _selectedGalleryType;
            }

            set
            {
                // A notification is raised only when the reference changes.
                if (_selectedGalleryType != value)
                {
                    SetNotifyingProperty(() => SelectedGalleryType, ref _selectedGalleryType, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether Theme needs to be changed or not.
        /// </summary>
        public bool ChangeTheme
        {
            get
            {
                return _ChangeTheme;
            }

            set
            {
                SetNotifyingProperty(() => ChangeTheme, ref _ChangeTheme, value);
            }
        }

        /// <summary>
        /// Gets List of Description themes.
        /// </summary>
        public DataView AvailableThemes
        {
            get
            {
                return _availableThemes;
            }

            private set
            {
                if (_availableThemes != value)
                {
                    SetNotifyingProperty(() => AvailableThemes, ref _availableThemes, value);
                    // Replacing the list drops the current selection, so a selection can never
                    // point into an old row set. The selection is cleared only after the new view
                    // is stored.
                    SelectedTheme = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the currently selected Description Theme.
        /// </summary>
        public DataRowView SelectedTheme
        {
            get
            {
                return _selectedTheme;
            }

            set
            {
                // A notification is raised only when the reference changes.
                if (_selectedTheme != value)
                {
                    SetNotifyingProperty(() => SelectedTheme, ref _selectedTheme, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a boolean indicating as to whether shipping package needs to be changed or not.
        /// </summary>
        public bool ChangeShippingPackage
        {
            get
            {
                return _changeShippingPackage;
            }

            set
            {
                SetNotifyingProperty(() => ChangeShippingPackage, ref _changeShippingPackage, value);
            }
        }

        /// <summary>
        /// Gets list of available shipping packages
        /// </summary>
        public DataView AvailableShippingPackages
        {
            get
            {
                return _availableShippingPackages;
            }

            private set
            {
                if (_availableShippingPackages != value)
                {
                    SetNotifyingProperty(() => AvailableShippingPackages, ref _availableShippingPackages, value);
                    // Replacing the list drops the current selection, so a selection can never
                    // point into an old row set. The selection is cleared only after the new view
                    // is stored.
                    SelectedShippingPackage = null;
                }
            }
        }

        /// <summary>
        /// Gets or sets the currently selected Shipping Package.
        /// </summary>
        public DataRowView SelectedShippingPackage
        {
            get
            {
                return _selectedShippingPackage;
            }

            set
            {
                // A notification is raised only when the reference changes.
                if (_selectedShippingPackage != value)
                {
                    SetNotifyingProperty(() => SelectedShippingPackage, ref _selectedShippingPackage, value);
                }
            }
        }

        public bool ChangeShippingIrregular
        {
            get
            {
                return _changeShippingIrregular;
            }

            set
            {
                SetNotifyingProperty(() => ChangeShippingIrregular, ref _changeShippingIrregular, value);
            }
        }

        public bool IsShippingIrregular
        {
            get
            {
                return _isShippingIrregular;
            }

            set
            {
                SetNotifyingProperty(() => IsShippingIrregular, ref _isShippingIrregular, value);
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the BulkChangeViewModel class.
        /// </summary>
        public BulkChangeViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            // Header text of the bulk edit page.
            Header = "Bulk Edit";

            AvailableBulkChangeOptionsForEndedListings = new List<string>();
            // The options are stored as enum names. Any code that reads the selection back has to
            // parse these exact strings.
            AvailableBulkChangeOptionsForEndedListings.Add(BulkChangeModeForEndedListingsEnum.DoNoProcessEndedListings.ToString());
            AvailableBulkChangeOptionsForEndedListings.Add(BulkChangeModeForEndedListingsEnum.DuplicateAndSave.ToString());
            AvailableBulkChangeOptionsForEndedListings.Add(BulkChangeModeForEndedListingsEnum.DuplicateAndSubmitToeBay.ToString());
            AvailableBulkChangeOptionsForEndedListings.Add(BulkChangeModeForEndedListingsEnum.Relist.ToString());
            // Defaults to the first option, DoNoProcessEndedListings, until the user picks another.
            SelectedBulkChangeOptionsForEndedListings = AvailableBulkChangeOptionsForEndedListings[0];

            // The site list is loaded once here. ChangeSite and SelectedSite are not part of
            // Validate.
            AvailableSites = DbManager.GetSitesConfigured(false, null, null);
            // The "is" test also matches any class derived from ShowListingTemplatesViewModel. In
            // template mode the ended-listing options are hidden, although the list and its
            // default are still filled above.
            if (owner is ShowListingTemplatesViewModel)
            {
                this.BulkEditingTemplates = true;
                this.IsBulkChangeOptionsAvailableForEndedListings = false;
            }
            else
            {
                this.BulkEditingTemplates = false;
                this.IsBulkChangeOptionsAvailableForEndedListings = true;
            }
            // Only Auction and FixedPriceItem are offered, though the SelectedListingType setter
            // also treats Chinese as an auction.
            AvailableListingTypes = new string[] { ListingTypeCodeType.Auction.ToString(), ListingTypeCodeType.FixedPriceItem.ToString() };
            // Seller accounts are loaded once, when the model is constructed.
            AvailableSellerAccounts = DbManager.GetAllSellerAccounts(false, null, null).AsDataView();
            // The day counts and "GTC" are kept as strings, so whatever applies the change has to
            // parse them.
            AvailableDurations = new string[] { "1", "3", "5", "7", "10", "30", "GTC" };

            DataTable dtStoreCategories = DbManager.GetStoreCategories(null, true, null, null);
            // A blank row with CategoryID 0 is put into the store category list so it can be
            // picked like any other category. Every column shown is given a value, not just the
            // name and ID.
            DataRow drNone = dtStoreCategories.NewRow();
            drNone["eBayUserID"] = string.Empty;
            drNone["CategoryID"] = 0;
            drNone["Name"] = "";
            drNone["Order"] = 0;
            drNone["ParentCategoryID"] = 0;
            dtStoreCategories.Rows.InsertAt(drNone, 0);
            AvailableStoreCategories = dtStoreCategories.AsDataView();
            // The view is sorted by Name, so the row's display position comes from the sort and
            // not from InsertAt. The blank row's empty Name sorts ahead of any non-empty name,
            // which keeps it at the top.
            AvailableStoreCategories.Sort = "Name";

            DataTable dtADTemplates = DbManager.GetAllAdTemplates(null, null);
            // Unlike the store categories, this view is not sorted, so the "None" row stays first
            // because it is inserted at index 0.
            DataRow drNoneAdTemplate = dtADTemplates.NewRow();
            drNoneAdTemplate["TemplateID"] = 0;
            drNoneAdTemplate["Title"] = "None";
            dtADTemplates.Rows.InsertAt(drNoneAdTemplate, 0);
            AvailableAdTemplates = dtADTemplates.AsDataView();
            AvailableMeasurementSystems = new string[] { MeasurementSystemCodeType.English.ToString(), MeasurementSystemCodeType.Metric.ToString() };
            // Payment, shipping and return policy profiles are loaded once when the model is
            // constructed and are not refreshed afterwards.
            AvailablePaymentProfiles = DbManager.GetAllPaymentProfiles(null, null, false, true, null, null).AsDataView();
            AvailableShippingProfiles = DbManager.GetAllShippingProfiles(null, null, null, false, true, null, null).AsDataView();
            AvailableReturnPolicyProfiles = DbManager.GetAllReturnPolicyProfiles(null, null, false, true, null, null).AsDataView();
            AvailableStorageLocations = DbManager.GetAllStorageLocations(null, null).AsDataView();
            // The default start time is in UTC and one minute ahead of construction time. It is
            // not refreshed afterwards, so a dialog left open for a while holds a time that is
            // already past.
            SelectedScheduledDateAndTime = DateTime.UtcNow.AddMinutes(1);
            AvailableSchedulingIntervalOptions = MyObservableCollection<SchedulingIntervalOptionEnum>.CreateObservableCollection();
            AvailableSchedulingIntervalOptions.Add(SchedulingIntervalOptionEnum.Minutes);
            AvailableSchedulingIntervalOptions.Add(SchedulingIntervalOptionEnum.Hours);
            AvailableSchedulingIntervalOptions.Add(SchedulingIntervalOptionEnum.Days);
            // A zero interval, with Minutes as the default unit below.
            SchedulingInterval = 0;
            // Minutes is the first option added, so this selects Minutes.
            SelectedSchedulingIntervalOption = AvailableSchedulingIntervalOptions[0];
            // Taken from CachedDataType as is. Unlike the other lookup lists, no "None" row is
            // added. The setter also clears SelectedShippingPackage.
            AvailableShippingPackages = CachedDataType.AvailablePackageTypes;

            // Validate walks this list in the same order, so the position of a field decides which
            // error is reported first.
            AvailableTextFields = new List<TextFieldDO>();
            // MaxLength caps the text length for fields that set it. Example: Title 80, Sub Title
            // 55, SKU 50.
            TextFieldDO txtTitleObj = new TextFieldDO("Title", false, false);
            txtTitleObj.MaxLength = 80;
            TextFieldDO txtSubTitleObj = new TextFieldDO("Sub Title", false, false);
            txtSubTitleObj.MaxLength = 55;
            // Fields with no MaxLength set, such as this one, keep whatever default TextFieldDO
            // has.
            TextFieldDO txtDescriptionObj = new TextFieldDO("Description", true, false);
            TextFieldDO txtConditionDescriptionObj = new TextFieldDO("Condition Description", true, false);
            TextFieldDO txtNotesObj = new TextFieldDO("Notes", true, false);
            TextFieldDO txtSKUObj = new TextFieldDO("SKU", false, false);
            txtSKUObj.MaxLength = 50;
            TextFieldDO txtStorageLocationBinObj = new TextFieldDO("Storage Location Bin", false, false);
            txtStorageLocationBinObj.MaxLength = 25;
            TextFieldDO txtMfgObj = new TextFieldDO("Mfg", false, false);
            txtMfgObj.MaxLength = 100;

            TextFieldDO txtAmazonTitleObj = new TextFieldDO("Amazon Title", false, false);
            txtAmazonTitleObj.MaxLength = 200;
            TextFieldDO txtAmazonBullet1 = new TextFieldDO("Amazon Bullet1", false, false);
            txtAmazonBullet1.MaxLength = 100;
            TextFieldDO txtAmazonBullet2 = new TextFieldDO("Amazon Bullet2", false, false);
            txtAmazonBullet2.MaxLength = 100;
            TextFieldDO txtAmazonBullet3 = new TextFieldDO("Amazon Bullet3", false, false);
            txtAmazonBullet3.MaxLength = 100;
            TextFieldDO txtAmazonBullet4 = new TextFieldDO("Amazon Bullet4", false, false);
            txtAmazonBullet4.MaxLength = 100;
            TextFieldDO txtAmazonBullet5 = new TextFieldDO("Amazon Bullet5", false, false);
            txtAmazonBullet5.MaxLength = 100;
            TextFieldDO txtAmazonPlatinum1 = new TextFieldDO("Amazon Platinum1", false, false);
            txtAmazonPlatinum1.MaxLength = 100;
            TextFieldDO txtAmazonPlatinum2 = new TextFieldDO("Amazon Platinum2", false, false);
            txtAmazonPlatinum2.MaxLength = 100;
            TextFieldDO txtAmazonPlatinum3 = new TextFieldDO("Amazon Platinum3", false, false);
            txtAmazonPlatinum3.MaxLength = 100;
            TextFieldDO txtAmazonPlatinum4 = new TextFieldDO("Amazon Platinum4", false, false);
            txtAmazonPlatinum4.MaxLength = 100;
            TextFieldDO txtAmazonPlatinum5 = new TextFieldDO("Amazon Platinum5", false, false);
            txtAmazonPlatinum5.MaxLength = 100;
            TextFieldDO txtAmazonKeyword1 = new TextFieldDO("Amazon Keyword1", false, false);
            txtAmazonKeyword1.MaxLength = 100;
            TextFieldDO txtAmazonKeyword2 = new TextFieldDO("Amazon Keyword2", false, false);
            txtAmazonKeyword2.MaxLength = 100;
            TextFieldDO txtAmazonKeyword3 = new TextFieldDO("Amazon Keyword3", false, false);
            txtAmazonKeyword3.MaxLength = 100;
            TextFieldDO txtAmazonKeyword4 = new TextFieldDO("Amazon Keyword4", false, false);
            txtAmazonKeyword4.MaxLength = 100;
            TextFieldDO txtAmazonKeyword5 = new TextFieldDO("Amazon Keyword5", false, false);
            txtAmazonKeyword5.MaxLength = 100;
            TextFieldDO txtAmazonGeneric = new TextFieldDO("Amazon Generic Keywords", true, false);
            txtAmazonGeneric.MaxLength = 1000;
            TextFieldDO txtAmazonDescription = new TextFieldDO("Amazon Description", true, false);
            txtAmazonDescription.MaxLength = 2000;

            AvailableTextFields.Add(txtTitleObj);
            AvailableTextFields.Add(txtSubTitleObj);
            AvailableTextFields.Add(txtDescriptionObj);
            AvailableTextFields.Add(txtConditionDescriptionObj);
            AvailableTextFields.Add(txtNotesObj);
            AvailableTextFields.Add(txtSKUObj);
            AvailableTextFields.Add(txtStorageLocationBinObj);
            AvailableTextFields.Add(txtMfgObj);

            //Amazon Fields
            AvailableTextFields.Add(txtAmazonTitleObj);
            AvailableTextFields.Add(txtAmazonBullet1);
            AvailableTextFields.Add(txtAmazonBullet2);
            AvailableTextFields.Add(txtAmazonBullet3);
            AvailableTextFields.Add(txtAmazonBullet4);
            AvailableTextFields.Add(txtAmazonBullet5);
            AvailableTextFields.Add(txtAmazonPlatinum1);
            AvailableTextFields.Add(txtAmazonPlatinum2);
            AvailableTextFields.Add(txtAmazonPlatinum3);
            AvailableTextFields.Add(txtAmazonPlatinum4);
            AvailableTextFields.Add(txtAmazonPlatinum5);
            AvailableTextFields.Add(txtAmazonKeyword1);
            AvailableTextFields.Add(txtAmazonKeyword2);
            AvailableTextFields.Add(txtAmazonKeyword3);
            AvailableTextFields.Add(txtAmazonKeyword4);
            AvailableTextFields.Add(txtAmazonKeyword5);
            AvailableTextFields.Add(txtAmazonGeneric);
            AvailableTextFields.Add(txtAmazonDescription);

            DataTable dtCustomFields = DbManager.GetAllCustomFieldsOfType(CustomFieldTypeEnum.Products, null, null);
            // A null or empty result adds no custom fields.
            if (dtCustomFields != null && dtCustomFields.Rows.Count > 0)
            {
                foreach (DataRow drCustomField in dtCustomFields.Rows)
                {
                    // "as string" gives null when CFName is DBNull or not a string, so the field
                    // is then created with a null name.
                    string customFieldName = drCustomField["CFName"] as string;
                    // Custom product fields are appended after the fixed fields, with no MaxLength
                    // set.
                    TextFieldDO textObj = new TextFieldDO(customFieldName, true, true);
                    AvailableTextFields.Add(textObj);
                }
            }

            // Consignor and consignor policy lists are loaded only when the feature is available
            // at construction. Otherwise AvailableConsignors and AvailableConsignorPolicies stay
            // null for the life of this instance.
            if (BLManager.IsFeatureAvailableToUser(FeatureIDEnum.ConsignorModule))
            {
                DataTable dtConsignors = DbManager.GetAllConsignors(null, null);
                // The "None" row uses ID 0 and is inserted at index 0, so it comes first in the
                // unsorted view.
                DataRow drConsignorNone = dtConsignors.NewRow();
                drConsignorNone["ConsignorID"] = 0;
                drConsignorNone["ConsignorName"] = "None";
                dtConsignors.Rows.InsertAt(drConsignorNone, 0);
                AvailableConsignors = dtConsignors.AsDataView();

                DataTable dtConsignorPolicies = DbManager.GetAllConsignorPolicies(null, null);
                DataRow drConsignorPoliciesNone = dtConsignorPolicies.NewRow();
                drConsignorPoliciesNone["ConsignorPolicyID"] = 0;
                drConsignorPoliciesNone["PolicyName"] = "None";
                dtConsignorPolicies.Rows.InsertAt(drConsignorPoliciesNone, 0);
                AvailableConsignorPolicies = dtConsignorPolicies.AsDataView();
            }

            NameValueDOType noneVisitorCounter = new NameValueDOType();
            noneVisitorCounter.Name = "None";
            // Name is the display text. Value holds the HitCounterCodeType enum name for the same
            // choice.
            noneVisitorCounter.Value = HitCounterCodeType.NoHitCounter.ToString();

            NameValueDOType basicVisitorCounter = new NameValueDOType();
            basicVisitorCounter.Name = "Basic Style";
            basicVisitorCounter.Value = HitCounterCodeType.BasicStyle.ToString();

            NameValueDOType retroVisitorCounter = new NameValueDOType();
            retroVisitorCounter.Name = "Retro Style";
            retroVisitorCounter.Value = HitCounterCodeType.RetroStyle.ToString();

            NameValueDOType hiddenVisitorCounter = new NameValueDOType();
            hiddenVisitorCounter.Name = "Hidden";
            hiddenVisitorCounter.Value = HitCounterCodeType.Hidden.ToString();

            // Assigning through the private setter also sets SelectedVisitorCounter to null, so
            // nothing starts selected.
            AvailableVisitorCounters = MyObservableCollection<NameValueDOType>.CreateObservableCollection();
            AvailableVisitorCounters.Add(noneVisitorCounter);
            AvailableVisitorCounters.Add(basicVisitorCounter);
            AvailableVisitorCounters.Add(retroVisitorCounter);
            AvailableVisitorCounters.Add(hiddenVisitorCounter);

            NameValueDOType noneGalleryType = new NameValueDOType();
            // For gallery types the display text and the value are both the GalleryTypeCodeType
            // name.
            noneGalleryType.Name = GalleryTypeCodeType.None.ToString();
            noneGalleryType.Value = GalleryTypeCodeType.None.ToString();

            NameValueDOType gallery = new NameValueDOType();
            gallery.Name = GalleryTypeCodeType.Gallery.ToString();
            gallery.Value = GalleryTypeCodeType.Gallery.ToString();

            NameValueDOType plusGalleryType = new NameValueDOType();
            plusGalleryType.Name = GalleryTypeCodeType.Plus.ToString();
            plusGalleryType.Value = GalleryTypeCodeType.Plus.ToString();

            NameValueDOType featuredGalleryType = new NameValueDOType();
            featuredGalleryType.Name = GalleryTypeCodeType.Featured.ToString();
            featuredGalleryType.Value = GalleryTypeCodeType.Featured.ToString();

            // Assigning through the private setter also sets SelectedGalleryType to null, so
            // nothing starts selected.
            AvailableGalleryTypes = MyObservableCollection<NameValueDOType>.CreateObservableCollection();
            AvailableGalleryTypes.Add(noneGalleryType);
            AvailableGalleryTypes.Add(gallery);
            AvailableGalleryTypes.Add(plusGalleryType);
            AvailableGalleryTypes.Add(featuredGalleryType);

            DataTable dtDescriptionThemes = DbManager.GetAllDescTemplatesSummary();
            // The "None" theme row uses an empty-string ID, not 0, unlike the other "None" rows in
            // this constructor.
            DataRow drNoneTheme = dtDescriptionThemes.NewRow();
            // Whatever value is put in the ID column here has to be accepted by that column's type
            // in the returned table.
            drNoneTheme["ID"] = string.Empty;
            drNoneTheme["Name"] = "None";
            dtDescriptionThemes.Rows.InsertAt(drNoneTheme, 0);
            // Assigning through the private setter also sets SelectedTheme to null, so nothing
            // starts selected.
            AvailableThemes = dtDescriptionThemes.AsDataView();

            // Picture editing starts off until the view turns it on. Validate still checks picture
            // paths for duplicates whether or not it is on.
            AllowBulkEditingOfPictures = false;
            // Created last, after every list is loaded, and given this view model as its owner.
            // Anything it reads from its owner during construction is therefore already populated.
            BulkEditPicturePathsViewModelObj = new BulkEditPicturePathsViewModel(this);
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Validates the Bulk change modifiers
        /// </summary>
        /// <returns></returns>
        internal bool Validate()
        {
            // Checks run in a fixed order and stop at the first failure: Message is set to that
            // one error and false is returned. A change flag that is off skips its check entirely.
            // A passing run returns true and leaves Message as it was, so any earlier error text
            // is not cleared here.
            if (ChangeListingType)
            {
                if (SelectedListingType == null)
                {
                    this.Message = new ErrorMessageType("Please select Listing Type");
                    return false;
                }
            }

            if (ChangeSellerAccount)
            {
                if (SelectedSellerAccount == null)
                {
                    this.Message = new ErrorMessageType("Please select Seller account");
                    return false;
                }
            }
            // Only the choice of option is checked here. The value in FixedPrice is not
            // range-checked by Validate.
            if (ChangeFixedPrice)
            {
                if (SelectedChangeAmountOptionForFixedPrice == null)
                {
                    this.Message = new ErrorMessageType("Please select Fixed price change option");
                    return false;
                }
            }

            if (ChangeStartPrice)
            {
                if (SelectedChangeAmountOptionForStartPrice == null)
                {
                    this.Message = new ErrorMessageType("Please select Start price change option");
                    return false;
                }
            }

            if (ChangeBINPrice)
            {
                if (SelectedChangeAmountOptionForBINPrice == null)
                {
                    this.Message = new ErrorMessageType("Please select BIN price change option");
                    return false;
                }
            }

            if (ChangeReservePrice)
            {
                if (SelectedChangeAmountOptionForReservePrice == null)
                {
                    this.Message = new ErrorMessageType("Please select Reserve price change option");
                    return false;
                }
            }

            if (ChangeVATPercent)
            {
                // Zero is allowed, so VAT can be cleared to 0%. Only negative values are rejected.
                if (VATPercent < 0)
                {
                    this.Message = new ErrorMessageType("VAT % must be zero or positive");
                    return false;
                }
            }

            if (ChangeDuration)
            {
                // Durations come from a fixed list that includes "GTC", so only a null selection
                // is possible.
                if (SelectedDuration == null)
                {
                    this.Message = new ErrorMessageType("Please select Listing duration");
                    return false;
                }
            }

            if (ChangeQuantity)
            {
                // Blank or whitespace counts as no option, unlike the price options, which are
                // checked only for null.
                if (string.IsNullOrWhiteSpace(SelectedChangeQtyOption))
                {
                    this.Message = new ErrorMessageType("Please select the option as to how to change the Quantity");
                    return false;
                }
                // Index 1 of AvailableChangeQtyOptions is "Set to fixed value", so negative
                // Quantity is rejected only when the quantity is set outright. In "+/- by fixed
                // value" mode a negative Quantity passes. Reordering that array changes which mode
                // this check guards. The == compares string contents, so matching the same text
                // from another array would also work.
                if (SelectedChangeQtyOption == AvailableChangeQtyOptions[1])
                {
                    if (Quantity < 0)
                    {
                        this.Message = new ErrorMessageType("Quantity to List cannot be negative");
                        return false;
                    }
                }
            }

            if (ChangeCategory)
            {
                // Only blank or whitespace is rejected. The text is not checked for format here.
                if (string.IsNullOrWhiteSpace(Category))
                {
                    this.Message = new ErrorMessageType("Please enter Category");
                    return false;
                }
            }

            if (this.ChangeStoreCategory1)
            {
                // The blank row with CategoryID 0 is a real row in AvailableStoreCategories, so
                // selecting it passes this check.
                if (SelectedStoreCategory1 == null)
                {
                    this.Message = new ErrorMessageType("Please select Store category 1");
                    return false;
                }
            }

            if (this.ChangeStoreCategory2)
            {
                if (SelectedStoreCategory2 == null)
                {
                    this.Message = new ErrorMessageType("Please select Store category 2");
                    return false;
                }
            }

            if (ChangeAdTemplate)
            {
                // The "None" row with TemplateID 0 is a real row in AvailableAdTemplates, so
                // selecting it passes this check.
                if (SelectedAdTemplate == null)
                {
                    this.Message = new ErrorMessageType("Please select a Description Template");
                    return false;
                }
            }

            if (ChangeMeasurementSystem)
            {
                if (this.SelectedMeasurementSystem == null)
                {
                    this.Message = new ErrorMessageType("Please select Measurement System");
                    return false;
                }
            }

            if (ChangeWeight)
            {
                // Zero is treated the same as blank, so at least one of the two parts must be
                // non-zero. Examples: major null with minor 8 passes; major 0 with minor 0 fails;
                // major -1 with minor 0 gets past this check and is then rejected by the negative
                // check below.
                if ((!WeightMajor.HasValue || WeightMajor.Value == 0)
                    && (!WeightMinor.HasValue || WeightMinor.Value == 0))
                {
                    this.Message = new ErrorMessageType("Please enter at least one of Weight major or minor.");
                    return false;
                }
                // Runs only after the non-zero check, so a weight that is entirely zero or blank
                // reports the "at least one" message rather than this one. Either part being
                // negative fails the whole weight, even when the other part is valid.
                if ((ChangeWeight && WeightMajor.HasValue && WeightMajor.Value < 0)
                    || (WeightMinor.HasValue && WeightMinor.Value < 0))
                {
                    this.Message = new ErrorMessageType("Weight major or minor can not be negative.");
                    return false;
                }
            }

            if (ChangeDimensions)
            {
                // All three dimensions blank or zero fails. Any single non-zero value is enough to
                // pass this check. Example: length 10 with width and height left blank passes; 0,
                // 0, 0 fails.
                if ((!PackageLength.HasValue || PackageLength.Value == 0)
                    && (!PackageWidth.HasValue || PackageWidth.Value == 0)
                    && (!PackageHeight.HasValue || PackageHeight.Value == 0))
                {
                    this.Message = new ErrorMessageType("Please enter at least one of Length, Width or Height.");
                    return false;
                }
                // A negative value in any of the three dimensions fails, even if the others are
                // valid. Example: length 10, width -2, height blank is rejected here.
                if ((ChangeDimensions && PackageLength.HasValue && PackageLength.Value < 0)
                    || (PackageWidth.HasValue && PackageWidth.Value < 0)
                    || (PackageHeight.HasValue && PackageHeight.Value < 0))
                {
                    this.Message = new ErrorMessageType("Length, Width or Height can not be negative.");
                    return false;
                }
            }

            if (ChangePaymentProfile)
            {
                if (SelectedPaymentProfile == null)
                {
                    this.Message = new ErrorMessageType("Please select Payment profile");
                    return false;
                }
            }

            if (ChangeShippingProfile)
            {
                if (SelectedShippingProfile == null)
                {
                    this.Message = new ErrorMessageType("Please select Shipping profile");
                    return false;
                }
            }

            if (ChangeReturnPolicyProfile)
            {
                if (SelectedReturnPolicyProfile == null)
                {
                    this.Message = new ErrorMessageType("Please select Return policy profile");
                    return false;
                }
            }

            if (ChangeConsignor)
            {
                // Only null is rejected. The "None" row inserted in the constructor is a real row,
                // so choosing it counts as a selection.
                if (SelectedConsignor == null)
                {
                    this.Message = new ErrorMessageType("Please select a consignor");
                    return false;
                }
            }

            if (ChangeConsignorPolicy)
            {
                if (SelectedConsignorPolicy == null)
                {
                    this.Message = new ErrorMessageType("Please select a consignor policy");
                    return false;
                }
            }

            if (ChangeVisitorCounter)
            {
                if (this.SelectedVisitorCounter == null)
                {
                    this.Message = new ErrorMessageType("Please select a visitor counter");
                    return false;
                }
            }

            if (ChangeGalleryType)
            {
                if (this.SelectedGalleryType == null)
                {
                    this.Message = new ErrorMessageType("Please select a Gallery type");
                    return false;
                }
            }

            if (ChangeTheme)
            {
                // The "None" theme row, whose ID is an empty string, is a real row and passes this
                // null check.
                if (SelectedTheme == null)
                {
                    this.Message = new ErrorMessageType("Please select a theme");
                    return false;
                }
            }

            // Each checked field needs a change option. The three search modes also need a search
            // text and a replacement mode; every other option needs nothing more. Fields are
            // checked in list order, so the first incomplete field in that order is the one
            // reported.
            foreach (TextFieldDO textObj in AvailableTextFields)
            {
                if (textObj.IsChecked)
                {
                    if (string.IsNullOrWhiteSpace(textObj.SelectedTextChangeOption))
                    {
                        this.Message = new ErrorMessageType("Please select Change option for field: " + textObj.Name);
                        return false;
                    }
                    else if (textObj.SelectedTextChangeOption.Equals("Search starting with")
                                    || textObj.SelectedTextChangeOption.Equals("Search ending with")
                                    || textObj.SelectedTextChangeOption.Equals("Search containing"))
                    {
                        // The mode names above are compared exactly and case-sensitively. Option
                        // text that differs in spelling or case is treated as a non-search mode,
                        // and this block is skipped for it.
                        if (string.IsNullOrWhiteSpace(textObj.SearchFor))
                        {
                            this.Message = new ErrorMessageType("Please enter Search for for field: " + textObj.Name);
                            return false;
                        }
                        else if (string.IsNullOrWhiteSpace(textObj.SelectedTextReplacementModeOption))
                        {
                            this.Message = new ErrorMessageType("Please select Replacement mode for field: " + textObj.Name);
                            return false;
                        }
                    }
                }
            }

            // Only exact duplicates are caught. The HashSet uses the default ordinal string
            // comparer, so "a.jpg" and "A.JPG", or two spellings of the same path, count as
            // different. The first repeat found is reported. An empty picture list passes.
            HashSet<string> pictureSourceHashSet = new HashSet<string>();
            // Iterates the picture view model built at the end of the constructor.
            foreach (string picturePath in BulkEditPicturePathsViewModelObj.PictureSource)
            {
                if (pictureSourceHashSet.Contains(picturePath))
                {
                    Message = new ErrorMessageType("Picture path: " + picturePath + " is duplicated, please ensure all pictures are unique");
                    return false;
                }

                pictureSourceHashSet.Add(picturePath);
            }

            return true;
        }

        /// <summary>
        /// Applies the listing choices of the dialog to a listing opened in the editor, by the
        /// rules the bulk lister and bulk relist apply them to their rows: site and seller account
        /// where the editor lets them change, categories, listing type, prices, VAT, quantity,
        /// duration, store categories of the listing's account, the profiles the editor offers
        /// the listing, options, condition, product details and pictures. The text fields are
        /// applied by BLManager.ProcessBulkEditsForTextFields. True when any choice was applied.
        /// </summary>
        internal bool ApplyToListing(CreateListingViewModel clvm)
        {
            bool changed = false;
            SelectSiteAndSellerAccountViewModel siteAndSeller = clvm.SelectSiteAndSellerAccountViewModelObj;
            SelectFormatAndPricingViewModel pricing = clvm.SelectFormatAndPricingViewModelObj;
            SelectCategorySpecificListingPropertiesViewModel properties = clvm.SelectCategorySpecificListingPropertiesViewModelObj;
            ProductEditorViewModel product = clvm.ProductEditorViewModelObj;

            // Site, account and category come first: the editor then reads again what depends on
            // them (profiles, durations, conditions), and the choices below apply to those.
            if (ChangeSite && !string.IsNullOrWhiteSpace(SelectedSite) && siteAndSeller.IsSiteSelectable)
            {
                siteAndSeller.SetSite(SelectedSite);
                changed = true;
            }
            if (ChangeSellerAccount && SelectedSellerAccount != null && siteAndSeller.IsAccountSelectable)
            {
                siteAndSeller.SetSellerAccount(SelectedSellerAccount["UserID"] as string);
                changed = true;
            }
            if (ChangeCategory && !string.IsNullOrWhiteSpace(Category))
            {
                clvm.SelectCategoryViewModelObj.SelectedCategoryID = Category;
                changed = true;
            }
            if (ChangeSecondaryCategory)
            {
                clvm.SelectCategoryViewModelObj.SelectedSecondaryCategoryID = SecondaryCategory;
                changed = true;
            }
            while (!clvm.IsSetSiteAndCategoryCompleted())
            {
                UtilsType.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            SiteCodeType site = siteAndSeller.SelectedSite;
            string eBayUserID = siteAndSeller.eBayUserID;

            if (ChangeListingType && SelectedListingType != null)
            {
                // The price of the new format takes the other one when it has none.
                if (SelectedListingType == ListingTypeCodeType.FixedPriceItem.ToString())
                {
                    pricing.IsFixedPrice = true;
                    if (pricing.FixedPrice.GetValueOrDefault() <= 0)
                    {
                        pricing.FixedPrice = pricing.StartPrice;
                    }
                }
                else
                {
                    pricing.IsAuction = true;
                    if (pricing.StartPrice.GetValueOrDefault() <= 0)
                    {
                        pricing.StartPrice = pricing.FixedPrice;
                    }
                }
                changed = true;
            }
            if (ChangeFixedPrice)
            {
                pricing.FixedPrice = BulkRelistViewModel.ApplyAmountChangeOption(pricing.FixedPrice.GetValueOrDefault(), FixedPrice, SelectedChangeAmountOptionForFixedPrice);
                changed = true;
            }
            if (ChangeStartPrice)
            {
                pricing.StartPrice = BulkRelistViewModel.ApplyAmountChangeOption(pricing.StartPrice.GetValueOrDefault(), StartPrice, SelectedChangeAmountOptionForStartPrice);
                changed = true;
            }
            if (ChangeBINPrice)
            {
                pricing.BINPrice = BulkRelistViewModel.ApplyAmountChangeOption(pricing.BINPrice.GetValueOrDefault(), BINPrice, SelectedChangeAmountOptionForBINPrice);
                changed = true;
            }
            if (ChangeReservePrice)
            {
                pricing.ReservePrice = BulkRelistViewModel.ApplyAmountChangeOption(pricing.ReservePrice.GetValueOrDefault(), ReservePrice, SelectedChangeAmountOptionForReservePrice);
                changed = true;
            }
            if (ChangeVATPercent)
            {
                pricing.VATPercent = Convert.ToDecimal(VATPercent);
                changed = true;
            }
            // [0] adds to the quantity, [1] replaces it.
            if (ChangeQuantity && SelectedChangeQtyOption == AvailableChangeQtyOptions[0])
            {
                pricing.Quantity = pricing.Quantity + Quantity;
                changed = true;
            }
            else if (ChangeQuantity && SelectedChangeQtyOption == AvailableChangeQtyOptions[1])
            {
                pricing.Quantity = Quantity;
                changed = true;
            }
            if (ChangeDuration && SelectedDuration != null)
            {
                pricing.Duration = SelectedDuration;
                changed = true;
            }

            // A store category belongs to one account: one of another account clears it. A
            // profile is applied where the editor offers it (the seller's profiles for the
            // listing's site, category and currency); otherwise the listing keeps its own.
            if (ChangeStoreCategory1 && SelectedStoreCategory1 != null)
            {
                clvm.SelectCategoryViewModelObj.SetStoreCategory1ByID(eBayUserID != null && eBayUserID.Equals(SelectedStoreCategory1["eBayUserID"] as string) ? Convert.ToInt64(SelectedStoreCategory1["CategoryID"]) : 0);
                changed = true;
            }
            if (ChangeStoreCategory2 && SelectedStoreCategory2 != null)
            {
                clvm.SelectCategoryViewModelObj.SetStoreCategory2ByID(eBayUserID != null && eBayUserID.Equals(SelectedStoreCategory2["eBayUserID"] as string) ? Convert.ToInt64(SelectedStoreCategory2["CategoryID"]) : 0);
                changed = true;
            }
            if (ChangePaymentProfile && SelectedPaymentProfile != null && FindRow(clvm.SelectPaymentProfileViewModelObj.AvailablePaymentProfiles, "WLProfileID", SelectedPaymentProfile["WLProfileID"]) != null)
            {
                changed |= clvm.SelectPaymentProfileViewModelObj.SetProfileByWLID(Convert.ToInt64(SelectedPaymentProfile["WLProfileID"]));
            }
            if (ChangeShippingProfile && SelectedShippingProfile != null && FindRow(clvm.SelectShippingProfileViewModelObj.AvailableShippingProfiles, "WLProfileID", SelectedShippingProfile["WLProfileID"]) != null)
            {
                changed |= clvm.SelectShippingProfileViewModelObj.SetProfileByWLID(Convert.ToInt64(SelectedShippingProfile["WLProfileID"]));
            }
            if (ChangeReturnPolicyProfile && SelectedReturnPolicyProfile != null && FindRow(clvm.SelectReturnPolicyProfileViewModelObj.AvailableReturnPolicyProfiles, "WLProfileID", SelectedReturnPolicyProfile["WLProfileID"]) != null)
            {
                changed |= clvm.SelectReturnPolicyProfileViewModelObj.SetProfileByWLID(Convert.ToInt64(SelectedReturnPolicyProfile["WLProfileID"]));
            }
            if (ChangeRemoveShippingCostOverrides && IsRemoveShippingCostOverrides)
            {
                clvm.SelectShippingProfileViewModelObj.GetShippingCostOverrideViewModel().ResetCostsToProfileValues();
                changed = true;
            }

            if (ChangePrivateListing)
            {
                pricing.IsPrivate = IsPrivateListing;
                changed = true;
            }
            if (ChangeBestOffer)
            {
                pricing.IsBestOfferSelected = IsBestOffer;
                changed = true;
            }
            if (ChangeUseTaxTable)
            {
                pricing.UseTaxTable = UseTaxTable;
                changed = true;
            }
            if (ChangeInventoryTrackingMethodToSKU)
            {
                pricing.IsInventoryTrackingMethodSetToSKU = IsInventoryTrackingMethodToSKU;
                changed = true;
            }
            if (ChangeStorageLocation && SelectedStorageLocation != null)
            {
                pricing.SelectStorageLocationViewModelObj.SetStorageLocationByID(Convert.ToInt64(SelectedStorageLocation["LocationID"]));
                changed = true;
            }
            if (ChangeConditionID && !string.IsNullOrWhiteSpace(ConditionID))
            {
                changed |= properties.SelectConditionValue(ConditionID);
            }
            if (ChangeVisitorCounter && SelectedVisitorCounter != null)
            {
                changed |= properties.SetVisitorCounter(SelectedVisitorCounter.Value);
            }
            if (ChangeGalleryType && SelectedGalleryType != null)
            {
                changed |= properties.SetGalleryType(SelectedGalleryType.Value);
            }
            if (ChangeTheme && SelectedTheme != null)
            {
                // Theme IDs read "site:themeID"; a theme of another site is not applied, the blank
                // one clears the theme.
                string[] themeParts = Convert.ToString(SelectedTheme["ID"]).Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (themeParts.Length == 0 || (themeParts.Length == 2 && themeParts[0] == site.ToString()))
                {
                    properties.SetThemeByID(themeParts.Length == 0 ? null : themeParts[1]);
                    changed = true;
                }
            }
            if (ChangeShippingPackage && SelectedShippingPackage != null)
            {
                clvm.SelectShippingProfileViewModelObj.SelectShippingPackage(SelectedShippingPackage["ShippingPackage"] as string);
                changed = true;
            }
            if (ChangeShippingIrregular)
            {
                clvm.SelectShippingProfileViewModelObj.IsIregularPackage = IsShippingIrregular;
                changed = true;
            }

            // The product's details go with the listing's product when it is saved.
            if (ChangeAdTemplate && SelectedAdTemplate != null)
            {
                product.SelectedAdTemplate = FindRow(product.AvailableAdTemplates, "TemplateID", SelectedAdTemplate["TemplateID"]);
                changed = true;
            }
            if (ChangeMeasurementSystem && SelectedMeasurementSystem != null)
            {
                product.SelectedMeasurementSystem = SelectedMeasurementSystem;
                changed = true;
            }
            if (ChangeWeight)
            {
                product.WeightMajor = WeightMajor ?? product.WeightMajor;
                product.WeightMinor = WeightMinor ?? product.WeightMinor;
                changed = true;
            }
            if (ChangeDimensions)
            {
                product.PackageLength = PackageLength ?? product.PackageLength;
                product.PackageWidth = PackageWidth ?? product.PackageWidth;
                product.PackageHeight = PackageHeight ?? product.PackageHeight;
                changed = true;
            }
            if (ChangeBrand)
            {
                product.Brand = Brand;
                changed = true;
            }
            if (ChangeMPN)
            {
                product.MPN = MPN;
                changed = true;
            }
            if (ChangeConsignor && SelectedConsignor != null)
            {
                product.SelectedConsignor = FindRow(product.AvailableConsignors, "ConsignorID", SelectedConsignor["ConsignorID"]);
                changed = true;
            }
            if (ChangeConsignorPolicy && SelectedConsignorPolicy != null)
            {
                product.SelectedConsignorPolicy = FindRow(product.AvailableConsignorPolicies, "ConsignorPolicyID", SelectedConsignorPolicy["ConsignorPolicyID"]);
                changed = true;
            }

            // The pictures chosen replace the product's pictures, in their order.
            if (AllowBulkEditingOfPictures && BulkEditPicturePathsViewModelObj.PictureSource.Count > 0)
            {
                product.ProductPicturesViewModelObj.RemoveAllPictures();
                product.ProductPicturesViewModelObj.AddImages(BulkEditPicturePathsViewModelObj.PictureSource.ToArray(), false);
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// The row of the view whose column holds the ID; null for an ID the view lacks, such as
        /// the 0 of a "None" row.
        /// </summary>
        private static DataRowView FindRow(DataView view, string idColumnName, object id)
        {
            if (view != null && id != null && id != DBNull.Value)
            {
                foreach (DataRowView drv in view)
                {
                    if (drv[idColumnName] != DBNull.Value && Convert.ToInt64(drv[idColumnName]) == Convert.ToInt64(id))
                    {
                        return drv;
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
