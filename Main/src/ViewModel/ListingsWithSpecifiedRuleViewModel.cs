/*
 * Shows the listings that carry one automation rule and removes that rule from the chosen
 * listings. Initialize stores the rule ID and loads the matching listings into a DataView. The
 * delete command gathers the ListingID of each selected row, deletes the rule from those listings
 * through DbManager, reports progress on the owner's message and reloads with the same rule ID.
 */
using System;
using System.Data;
using System.Collections.ObjectModel;
using Common;
using Main.Helper;

namespace Main.ViewModel
{
    public class ListingsWithSpecifiedRuleViewModel : BaseViewModel
    {
        RelayCommand _deleteRuleFromSelectedListingsCommand;

        DataView _availableListings;
        /// <summary>
        /// Set by the view through SelectedListings; the delete reads ListingID from each row.
        /// </summary>
        Collection<DataRowView> _selectedListings;
        long _ruleID;

        public ListingsWithSpecifiedRuleViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Listings with Specified Rule";
        }

        #region Public interface

        public RelayCommand DeleteRuleFromSelectedListingsCommand
        {
            get
            {
                if (_deleteRuleFromSelectedListingsCommand == null)
                {
                    _deleteRuleFromSelectedListingsCommand = new RelayCommand((p1) => this.DeleteRuleFromSelectedListings());
                }

                return _deleteRuleFromSelectedListingsCommand;
            }
            set { }
        }

        public DataView AvailableListings
        {
            get { return _availableListings; }
            set
            {
                if (_availableListings != value)
                {
                    _availableListings = value;
                    this.OnPropertyChanged("AvailableListings");
                    this.OnPropertyChanged("NumListings");
                }
            }
        }

        public Collection<DataRowView> SelectedListings
        {
            get { return _selectedListings; }
            set
            {
                if (_selectedListings != value)
                {
                    _selectedListings = value;
                    this.OnPropertyChanged("SelectedListings");
                }
            }
        }

        /// <summary>
        /// Has no field of its own; the AvailableListings setter raises its change notification. A
        /// null view counts as 0.
        /// </summary>
        public int NumListings
        {
            get { return _availableListings == null ? 0 : _availableListings.Count; }
        }

        public void Initialize(long ruleID)
        {
            _ruleID = ruleID;

            this.AvailableListings = DbManager.GetAllListingsHavingSpecifiedRule(ruleID).AsDataView();
        }

        #endregion

        void DeleteRuleFromSelectedListings()
        {
            // A missing or empty selection does nothing and sets no message.
            if (_selectedListings == null || _selectedListings.Count == 0)
                return;

            if (this.Owner != null)
            {
                this.Owner.Message = new InfoMessageType("Deleting rule from " + _selectedListings.Count + " listings");
            }

            Collection<long> selectedListingIDs = new Collection<long>();
            foreach (DataRowView drv in _selectedListings)
            {
                // Each row must hold a ListingID value that converts to a 64-bit integer.
                selectedListingIDs.Add(Convert.ToInt64(drv["ListingID"]));
            }

            DbManager.DeleteRuleFromSelectedListings(_ruleID, selectedListingIDs);

            if (this.Owner != null)
            {
                // The count still refers to the selection made before the delete, since only the
                // listings view is reloaded below.
                this.Owner.Message = new InfoMessageType("Rule successfully deleted from " + _selectedListings.Count + " listings");
            }

            // Reloads with the same rule ID so the view reflects the delete.
            Initialize(_ruleID);
        }
    }
}
