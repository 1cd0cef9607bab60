using System;
using System.Collections.Generic;
using System.Data;
using Common;
using eBayAPIManager.ebaySvc;
using Main.DataObject;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Adds a storage location (country, place, postal code and a name for it), or changes a
    /// stored one. Saving a location that is already stored under the same address reuses it.
    /// </summary>
    public class AddStorageLocationViewModel : BaseViewModel
    {
        #region Fields
        private long _locationID;
        private List<string> _availableCountries;
        private string _selectedCountry;
        private string _location;
        private string _postalCode;
        private string _locationName;
        private bool _closeDialog;
        private RelayCommand _saveCommand;
        #endregion

        #region Constructor
        public AddStorageLocationViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            Header = "Add Storage Location";
            ViewTitle = "Add Storage Location";
            List<string> countries = new List<string>();
            foreach (CountryCodeType country in Enum.GetValues(typeof(CountryCodeType)))
            {
                if (country != CountryCodeType.CustomCode)
                {
                    countries.Add(country.ToString());
                }
            }
            AvailableCountries = countries;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Close the dialog once the location has been saved.
        /// </summary>
        public bool AutoCloseOnSave { get; set; }

        /// <summary>
        /// Country codes (CountryCodeType names), the form listings send to eBay.
        /// </summary>
        public List<string> AvailableCountries
        {
            get { return _availableCountries; }
            private set { SetNotifyingProperty(() => AvailableCountries, ref _availableCountries, value); }
        }

        public string SelectedCountry
        {
            get { return _selectedCountry; }
            set { SetNotifyingProperty(() => SelectedCountry, ref _selectedCountry, value); }
        }

        public string Location
        {
            get { return _location; }
            set { SetNotifyingProperty(() => Location, ref _location, value); }
        }

        public string PostalCode
        {
            get { return _postalCode; }
            set { SetNotifyingProperty(() => PostalCode, ref _postalCode, value); }
        }

        public string LocationName
        {
            get { return _locationName; }
            set { SetNotifyingProperty(() => LocationName, ref _locationName, value); }
        }

        /// <summary>
        /// Set after a save when AutoCloseOnSave is on; the dialog closes on it.
        /// </summary>
        public bool CloseDialog
        {
            get { return _closeDialog; }
            private set { SetNotifyingProperty(() => CloseDialog, ref _closeDialog, value); }
        }
        #endregion

        #region Commands
        public RelayCommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    _saveCommand = new RelayCommand(param => SaveLocation());
                }
                return _saveCommand;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the stored location with this ID for changing; 0 starts a new one.
        /// </summary>
        internal void Initialize(long locationID = 0)
        {
            _locationID = 0;
            SelectedCountry = null;
            Location = null;
            PostalCode = null;
            LocationName = null;
            if (locationID <= 0)
            {
                return;
            }
            DataTable dt = DbManager.GetStorageLocationByID(locationID);
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }
            DataRow dr = dt.Rows[0];
            _locationID = locationID;
            SelectedCountry = dr["Country"] as string;
            Location = dr["Location"] as string;
            PostalCode = dr["PostalCode"] as string;
            LocationName = dr["LocationName"] as string;
        }

        /// <summary>
        /// Selects a country by its code, in any letter case; an unknown code selects none.
        /// </summary>
        internal void SelectCountry(string country)
        {
            CountryCodeType countryCode;
            if (!string.IsNullOrWhiteSpace(country) && Enum.TryParse(country.Trim(), true, out countryCode)
                && Enum.IsDefined(typeof(CountryCodeType), countryCode))
            {
                SelectedCountry = countryCode.ToString();
            }
            else
            {
                SelectedCountry = null;
            }
        }

        /// <summary>
        /// Saves the location and returns its ID; null when the country or place is missing.
        /// </summary>
        internal long? SaveLocation()
        {
            if (string.IsNullOrWhiteSpace(SelectedCountry))
            {
                Message = new ErrorMessageType("Country must be selected.");
                return null;
            }
            if (string.IsNullOrWhiteSpace(Location))
            {
                Message = new ErrorMessageType("Location must be entered.");
                return null;
            }

            StorageLocationDO storageLocationDO = new StorageLocationDO();
            storageLocationDO.LocationID = _locationID;
            storageLocationDO.Country = SelectedCountry;
            storageLocationDO.Location = Location.Trim();
            storageLocationDO.PostalCode = string.IsNullOrWhiteSpace(PostalCode) ? null : PostalCode.Trim();
            // An unnamed location is known by its address.
            storageLocationDO.LocationName = string.IsNullOrWhiteSpace(LocationName)
                ? storageLocationDO.Location + (storageLocationDO.PostalCode == null ? "" : " " + storageLocationDO.PostalCode) + ", " + storageLocationDO.Country
                : LocationName.Trim();
            DbManager.SaveStorageLocation(storageLocationDO);
            if (storageLocationDO.LocationID <= 0)
            {
                Message = new ErrorMessageType("The storage location could not be saved.");
                return null;
            }
            _locationID = storageLocationDO.LocationID;
            Message = new InfoMessageType("Storage location saved.");
            if (AutoCloseOnSave)
            {
                CloseDialog = true;
            }
            return _locationID;
        }
        #endregion
    }
}
