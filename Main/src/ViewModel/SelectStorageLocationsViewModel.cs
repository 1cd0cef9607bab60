using System;
using System.Data;

namespace Main.ViewModel
{
    /// <summary>
    /// The item location part of a listing: one of the stored locations (country, postal code,
    /// place), from which the listing takes its country, location and postal code.
    /// </summary>
    public class SelectStorageLocationsViewModel : BaseViewModel
    {
        #region Fields
        private DataView _availableStorageLocations;
        private DataRowView _selectedStorageLocation;
        #endregion

        #region Constructor
        public SelectStorageLocationsViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Item Location";
            RefreshStorageLocations();
        }
        #endregion

        #region Properties
        public DataView AvailableStorageLocations
        {
            get { return _availableStorageLocations; }
            private set { SetNotifyingProperty(() => AvailableStorageLocations, ref _availableStorageLocations, value); }
        }

        public DataRowView SelectedStorageLocation
        {
            get { return _selectedStorageLocation; }
            set
            {
                SetNotifyingProperty(() => SelectedStorageLocation, ref _selectedStorageLocation, value);
                OnPropertyChanged("Location");
                OnPropertyChanged("PostalCode");
            }
        }

        /// <summary>
        /// The place of the selected location; null when none is selected.
        /// </summary>
        public string Location
        {
            get { return SelectedStorageLocation == null ? null : SelectedStorageLocation["Location"] as string; }
        }

        /// <summary>
        /// The postal code of the selected location; null when none is selected.
        /// </summary>
        public string PostalCode
        {
            get { return SelectedStorageLocation == null ? null : SelectedStorageLocation["PostalCode"] as string; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Reads the stored locations again, keeping the selected one.
        /// </summary>
        internal void RefreshStorageLocations()
        {
            long? selectedID = SelectedStorageLocation == null ? (long?)null : Convert.ToInt64(SelectedStorageLocation["LocationID"]);
            DataTable dt = DbManager.GetAllStorageLocations();
            AvailableStorageLocations = dt == null ? null : dt.AsDataView();
            if (selectedID.HasValue)
            {
                SetStorageLocationByID(selectedID.Value);
            }
        }

        /// <summary>
        /// Selects the stored location with this ID, reading the locations again if it was added
        /// since they were read; no match clears the selection. True when the selection changed.
        /// </summary>
        internal bool SetStorageLocationByID(long storageLocationID)
        {
            DataRowView selected = FindStorageLocation(storageLocationID);
            if (selected == null && storageLocationID > 0)
            {
                DataTable dt = DbManager.GetAllStorageLocations();
                AvailableStorageLocations = dt == null ? null : dt.AsDataView();
                selected = FindStorageLocation(storageLocationID);
            }
            long? previousID = SelectedStorageLocation == null ? (long?)null : Convert.ToInt64(SelectedStorageLocation["LocationID"]);
            long? newID = selected == null ? (long?)null : Convert.ToInt64(selected["LocationID"]);
            SelectedStorageLocation = selected;
            return previousID != newID;
        }

        private DataRowView FindStorageLocation(long storageLocationID)
        {
            if (AvailableStorageLocations == null)
            {
                return null;
            }
            foreach (DataRowView drv in AvailableStorageLocations)
            {
                if (Convert.ToInt64(drv["LocationID"]) == storageLocationID)
                {
                    return drv;
                }
            }
            return null;
        }
        #endregion
    }
}
