/*
 * Keeps a site's list of ship-to locations as a DataView, the rows picked from it, and two flags
 * for "worldwide" and "selected locations". SetSite loads the list from the database and drops any
 * earlier picks. SetShipToLocations turns a stored comma-separated string into the flags and the
 * matching rows, and GetShipToLocations turns them back into an array of codes. SetSite has to run
 * before SetShipToLocations, because codes are only matched against the list that is already
 * loaded. Codes are read from and matched on the ExtraInfo column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    /// <summary>
    /// The locations a shipping profile ships to besides its own country: worldwide, or the
    /// locations selected from the site's list.
    /// </summary>
    public class AddShipToLocationsViewModel : BaseViewModel
    {
        #region Fields
        /// <summary>
        /// Matched ignoring case when read, and sent in exactly this form when written.
        /// </summary>
        private const string WORLDWIDE = "Worldwide";
        private DataView _availableShipToLocations;
        /// <summary>
        /// This class only ever replaces the whole list and never adds to the current one.
        /// </summary>
        private List<DataRowView> _selectedShipToLocations = new List<DataRowView>();
        /// <summary>
        /// SetShipToLocations sets both flags so that at most one is true; the public setters do
        /// not enforce this.
        /// </summary>
        private bool _isWorldwide;
        private bool _isSelectedLocations;
        #endregion

        #region Constructor
        public AddShipToLocationsViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "Ship To Locations";
        }
        #endregion

        #region Properties
        public DataView AvailableShipToLocations
        {
            get { return _availableShipToLocations; }
            private set { SetNotifyingProperty(() => AvailableShipToLocations, ref _availableShipToLocations, value); }
        }

        public List<DataRowView> SelectedShipToLocations
        {
            get { return _selectedShipToLocations; }
            set { SetNotifyingProperty(() => SelectedShipToLocations, ref _selectedShipToLocations, value); }
        }

        public bool IsWorldwide
        {
            get { return _isWorldwide; }
            set { SetNotifyingProperty(() => IsWorldwide, ref _isWorldwide, value); }
        }

        public bool IsSelectedLocations
        {
            get { return _isSelectedLocations; }
            set { SetNotifyingProperty(() => IsSelectedLocations, ref _isSelectedLocations, value); }
        }
        #endregion

        #region Methods
        internal void SetSite(SiteCodeType siteCode)
        {
            DataTable dtShipToLocations = DbManager.GetAvailableShipToLocations(siteCode);
            // A null table gives a null view, and SetShipToLocations then selects no rows.
            AvailableShipToLocations = dtShipToLocations == null ? null : dtShipToLocations.AsDataView();
            // Earlier picks are rows of the previous list, so they are dropped.
            SelectedShipToLocations = new List<DataRowView>();
        }

        /// <summary>
        /// Takes the locations stored comma-separated with a profile.
        /// </summary>
        internal void SetShipToLocations(string shipToLocationsAsCSV)
        {
            // Empty entries are dropped but entries are not trimmed: "US,,CA" gives ["US","CA"],
            // while " CA" would keep its space and match no row.
            string[] shipToLocations = string.IsNullOrWhiteSpace(shipToLocationsAsCSV) ? new string[0] : shipToLocationsAsCSV.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Worldwide anywhere in the list wins: "US,Worldwide" sets IsWorldwide, and no rows
            // are selected.
            IsWorldwide = Array.Exists(shipToLocations, s => s.Equals(WORLDWIDE, StringComparison.CurrentCultureIgnoreCase));
            // A null or blank string leaves both flags false.
            IsSelectedLocations = !IsWorldwide && shipToLocations.Length > 0;

            List<DataRowView> selected = new List<DataRowView>();
            if (IsSelectedLocations && AvailableShipToLocations != null)
            {
                foreach (string shipToLocation in shipToLocations)
                {
                    // Each code takes the first row it matches; a code with no row is dropped, and
                    // a code given twice adds its row twice.
                    foreach (DataRowView rowView in AvailableShipToLocations)
                    {
                        // Each row is expected to hold a string in ExtraInfo, because a null there
                        // would make this call throw.
                        if ((rowView["ExtraInfo"] as string).Equals(shipToLocation, StringComparison.CurrentCultureIgnoreCase))
                        {
                            selected.Add(rowView);
                            break;
                        }
                    }
                }
            }
            // Assigned even when empty, so a previous selection is cleared.
            SelectedShipToLocations = selected;
        }

        /// <summary>
        /// The location codes to send with the profile; null when none are chosen.
        /// </summary>
        internal string[] GetShipToLocations()
        {
            // Worldwide takes precedence over any rows still selected.
            if (IsWorldwide) return new string[] { WORLDWIDE };
            // Returns null rather than an empty array when nothing is chosen.
            if (!IsSelectedLocations || SelectedShipToLocations == null || SelectedShipToLocations.Count == 0) return null;

            List<string> codes = new List<string>();
            // Uses the same column that SetShipToLocations matches on, so stored codes survive a
            // round trip.
            foreach (DataRowView rowView in SelectedShipToLocations) codes.Add(rowView["ExtraInfo"] as string);
            return codes.ToArray();
        }
        #endregion
    }
}
