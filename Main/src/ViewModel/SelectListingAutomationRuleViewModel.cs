using System;
using System.Collections.Generic;
using System.Data;
using Common;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Picks a listing automation rule: inside the listing editor for the listing being edited, or
    /// as a dialog of the listings screen that sets the rule of all selected listings.
    /// </summary>
    public class SelectListingAutomationRuleViewModel : BaseViewModel
    {
        #region Fields
        private DataView _availableRules;
        private DataRowView _selectedRule;
        private bool _closeDlg;
        private RelayCommand _applyRuleToSelectedListingsCommand;
        private RelayCommand _refreshRulesCommand;
        #endregion

        #region Constructor
        public SelectListingAutomationRuleViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            this.Header = "Listing Automation Rule";
            LoadRules();
        }
        #endregion

        #region Properties
        /// <summary>
        /// The rules that are not disabled, by name.
        /// </summary>
        public DataView AvailableRules
        {
            get { return _availableRules; }
            private set { SetNotifyingProperty(() => AvailableRules, ref _availableRules, value); }
        }

        /// <summary>
        /// The chosen rule; null means the listing has no rule.
        /// </summary>
        public DataRowView SelectedRule
        {
            get { return _selectedRule; }
            set { SetNotifyingProperty(() => SelectedRule, ref _selectedRule, value); }
        }

        /// <summary>
        /// Set once the rule has been applied; the dialog closes on it.
        /// </summary>
        public bool CloseDlg
        {
            get { return _closeDlg; }
            private set { SetNotifyingProperty(() => CloseDlg, ref _closeDlg, value); }
        }
        #endregion

        #region Commands
        public RelayCommand ApplyRuleToSelectedListingsCommand
        {
            get
            {
                if (_applyRuleToSelectedListingsCommand == null)
                {
                    _applyRuleToSelectedListingsCommand = new RelayCommand(param => ApplyRuleToSelectedListings());
                }
                return _applyRuleToSelectedListingsCommand;
            }
        }

        /// <summary>
        /// Reads the rules again, e.g. after a new rule was created from the dialog.
        /// </summary>
        public RelayCommand RefreshRulesCommand
        {
            get
            {
                if (_refreshRulesCommand == null)
                {
                    _refreshRulesCommand = new RelayCommand(param => LoadRules());
                }
                return _refreshRulesCommand;
            }
        }
        #endregion

        #region Methods
        private void LoadRules()
        {
            long? selectedRuleID = SelectedRule == null ? (long?)null : Convert.ToInt64(SelectedRule["RuleID"]);
            DataTable dt = DbManager.GetAllListingAutomationRules();
            AvailableRules = dt == null ? null : dt.AsDataView();
            if (selectedRuleID.HasValue)
            {
                SelectRuleID(selectedRuleID.Value);
            }
        }

        /// <summary>
        /// Selects the rule with the given ID; an ID of no rule (0 for none) clears the selection.
        /// </summary>
        internal void SelectRuleID(long ruleID)
        {
            DataRowView selected = null;
            if (AvailableRules != null)
            {
                foreach (DataRowView drv in AvailableRules)
                {
                    if (Convert.ToInt64(drv["RuleID"]) == ruleID)
                    {
                        selected = drv;
                        break;
                    }
                }
            }
            SelectedRule = selected;
        }

        /// <summary>
        /// Gives every listing selected on the owning listings screen the chosen rule.
        /// </summary>
        private void ApplyRuleToSelectedListings()
        {
            ShowListingsViewModel slvm = Owner as ShowListingsViewModel;
            if (slvm == null || slvm.SelectedListings == null || slvm.SelectedListings.Count == 0)
            {
                Message = new ErrorMessageType("At least one listing must be selected.");
                return;
            }
            if (SelectedRule == null)
            {
                Message = new ErrorMessageType("Please select a rule.");
                return;
            }
            long ruleID = Convert.ToInt64(SelectedRule["RuleID"]);
            List<long> listingIDs = new List<long>();
            foreach (DataRowView drv in slvm.SelectedListings)
            {
                listingIDs.Add(Convert.ToInt64(drv["ListingID"]));
            }
            foreach (long listingID in listingIDs)
            {
                DbManager.SaveListingRule(listingID, ruleID);
                slvm.RefreshSpecifiedListingFromDB(listingID);
            }
            slvm.RecomputeCounts();
            slvm.Owner.Message = new InfoMessageType("Rule '" + SelectedRule["RuleName"] + "' set for " + listingIDs.Count + " listings.");
            CloseDlg = true;
        }
        #endregion
    }
}
