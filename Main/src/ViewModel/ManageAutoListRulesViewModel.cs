/*
 * Shows every auto list rule in a grid and applies delete, enable and disable to the rows the view
 * reports as selected. Each action turns the selected rows into RuleID values, passes them to one
 * DbManager call and then calls Initialize. Initialize rereads the rules and resets the selection
 * to an empty list, so any count for the result message has to be taken from the selection before
 * Initialize runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using Main.Helper;

namespace Main.ViewModel
{
    /// <summary>
    /// Lists the auto list rules; the selected ones can be deleted (with their links to listing
    /// templates), enabled or disabled. New and changed rules come from AutoListRuleEditorViewModel,
    /// after which the view calls Initialize to read the rules again.
    /// </summary>
    public class ManageAutoListRulesViewModel : BaseViewModel
    {
        private RelayCommand _enableSelectedRulesCommand;
        private RelayCommand _disableSelectedRulesCommand;

        private DataView _autoListRules;
        private List<DataRowView> _selectedRules;

        public ManageAutoListRulesViewModel(BaseViewModel owner = null)
            : base(owner)
        {
            this.Header = "Manage Auto List Rules";
            Initialize();
        }

        #region Properties

        public RelayCommand EnableSelectedRulesCommand
        {
            get
            {
                // Created on first use, so the view binds to one command instance.
                // EnableDisableSelectedRules takes a disable flag, so enabling passes false and
                // disabling passes true.
                if (_enableSelectedRulesCommand == null)
                {
                    _enableSelectedRulesCommand = new RelayCommand(p => EnableDisableSelectedRules(false), false);
                }
                return _enableSelectedRulesCommand;
            }
        }

        public RelayCommand DisableSelectedRulesCommand
        {
            get
            {
                if (_disableSelectedRulesCommand == null)
                {
                    _disableSelectedRulesCommand = new RelayCommand(p => EnableDisableSelectedRules(true), false);
                }
                return _disableSelectedRulesCommand;
            }
        }

        public DataView AutoListRules
        {
            get { return _autoListRules; }
            set { SetNotifyingProperty(() => AutoListRules, ref _autoListRules, value); }
        }

        public List<DataRowView> SelectedRules
        {
            get { return _selectedRules; }
            set { SetNotifyingProperty(() => SelectedRules, ref _selectedRules, value); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Reads all rules, disabled ones included, ordered by name.
        /// </summary>
        internal void Initialize()
        {
            DataTable dtRules = DbManager.GetAllAutoListRules(false);
            // A null table is how a failed read shows up here; the existing grid and selection are
            // left as they were.
            if (dtRules == null)
            {
                this.Message = new ErrorMessageType("An unexpected database error has occurred. Please try again after some time.");
                return;
            }
            // The selection is cleared before the new view is set, since the old row views belong
            // to the table being replaced.
            this.SelectedRules = new List<DataRowView>();
            this.AutoListRules = dtRules.AsDataView();
        }

        internal void DeleteSelectedRules()
        {
            DbManager.DeleteAutoListRulesByIDsIN(GetSelectedRuleIDs());
            // The count is read before Initialize below empties the selection; read afterwards, it
            // would always be zero.
            this.Message = new InfoMessageType(this.SelectedRules.Count + " rule(s) deleted.");
            Initialize();
        }

        private void EnableDisableSelectedRules(bool disableThem)
        {
            if (this.SelectedRules == null || this.SelectedRules.Count == 0)
            {
                this.Message = new ErrorMessageType("At least one rule must be selected");
                return;
            }
            // Kept aside because Initialize replaces SelectedRules with an empty list before the
            // message is built.
            int nbrOfRules = this.SelectedRules.Count;
            DbManager.EnableDisableAutoListRulesByIDsIN(GetSelectedRuleIDs(), disableThem);
            Initialize();
            this.Message = new InfoMessageType(nbrOfRules + " rule(s) " + (disableThem ? "disabled." : "enabled."));
        }

        private List<long> GetSelectedRuleIDs()
        {
            List<long> ruleIDs = new List<long>();
            foreach (DataRowView drv in this.SelectedRules)
            {
                // RuleID is read as a long for each selected row, in selection order.
                ruleIDs.Add(Convert.ToInt64(drv["RuleID"]));
            }
            return ruleIDs;
        }

        #endregion Methods
    }
}
