/*
 * Shows every listing automation rule, disabled ones included, with totals of enabled and disabled
 * rules. The selected rule's ID is passed to an embedded ListingsWithSpecifiedRuleViewModel, which
 * lists the listings that use it. The enable and disable commands update the rule in the database,
 * reload the list and select the same rule again by RuleID. A ListingAutomationRuleSavedEventObj
 * causes the same reload, but only when its sender is owned by this view model; Cleanup removes
 * that subscription.
 */
using System;
using System.Data;
using System.Windows;
using Common;
using Main.Helper;

namespace Main.ViewModel
{
    public class ManageListingAutomationRulesViewModel : BaseViewModel
    {
        RelayCommand _disableSelectedRuleCommand, _enableSelectedRuleCommand;
        DataView _availableAutomationRules;
        DataRowView _selectedAutomationRule;
        ListingsWithSpecifiedRuleViewModel _listingsWithSpecifiedRuleViewModelObj;

        public ManageListingAutomationRulesViewModel(BaseViewModel owner) : base(owner)
        {
            this.Header = "Manage Automation Rules";

            // The child is created before Initialize, since selecting a rule calls the child's
            // Initialize.
            this.ListingsWithSpecifiedRuleViewModelObj = new ListingsWithSpecifiedRuleViewModel(this);
            this.ListingsWithSpecifiedRuleViewModelObj.IsDisplayCloseButtonVisible = false;
            this.ListingsWithSpecifiedRuleViewModelObj.AreViewInstructionsVisible = false;

            EventBus<ListingAutomationRuleSavedEventObj>.Instance.MessageHandler += new EventHandler<EventBusEventArgs<ListingAutomationRuleSavedEventObj>>(OnListingAutomationRuleSavedEvent);
            // Null means there is no rule to select again, so the first rule is chosen if there is
            // one.
            this.Initialize(null);
        }

        public override void Cleanup()
        {
            EventBus<ListingAutomationRuleSavedEventObj>.Instance.MessageHandler -= new EventHandler<EventBusEventArgs<ListingAutomationRuleSavedEventObj>>(OnListingAutomationRuleSavedEvent);
        }

        #region Public interface

        public RelayCommand DisableSelectedRuleCommand
        {
            get
            {
                if (_disableSelectedRuleCommand == null)
                {
                    _disableSelectedRuleCommand = new RelayCommand((param) => DisableSelectedRule());
                }

                return _disableSelectedRuleCommand;
            }

        }

        public RelayCommand EnableSelectedRuleCommand
        {
            get
            {
                if (_enableSelectedRuleCommand == null)
                {
                    _enableSelectedRuleCommand = new RelayCommand((param) => EnableSelectedRule());
                }

                return _enableSelectedRuleCommand;
            }
            
        }

        /// <summary>
        /// Computed from the view; the AvailableAutomationRules setter raises its change
        /// notification.
        /// </summary>
        public int TotalNbrOfRules
        {
            get {
                if (AvailableAutomationRules == null)
                { return 0; }
                else
                    return AvailableAutomationRules.Count;
            }
        }

        /// <summary>
        /// The private setters raise nothing, so the counts are announced by hand in
        /// AvailableAutomationRules.
        /// </summary>
        public int TotalNbrOfRulesDisabled
        {
            get;
            private set;
        }

        public int TotalNbrOfRulesEnabled
        {
            get;
            private set;
        }

        public DataView AvailableAutomationRules
        {
            get { return _availableAutomationRules; }
            set
            {
                if (_availableAutomationRules != value)
                {
                    _availableAutomationRules = value;
                    this.OnPropertyChanged("AvailableAutomationRules");
                    this.OnPropertyChanged("TotalNbrOfRules");

                    // A rule counts as disabled only when IsDisabled holds true; false, DBNull and
                    // null count as enabled. For rows holding true, false and DBNull, the totals
                    // are 1 disabled and 2 enabled.
                    int nbrDisabled = 0;
                    int nbrEnabled = 0;
                    foreach (DataRowView drv in _availableAutomationRules)
                    {
                        bool? isDisabled = drv["IsDisabled"] as bool?;
                        if ((isDisabled != null) && (isDisabled == true))
                        {
                            nbrDisabled++;
                        }
                        else
                        {
                            nbrEnabled++;
                        }
                    }

                    this.TotalNbrOfRulesDisabled = nbrDisabled;
                    this.TotalNbrOfRulesEnabled = nbrEnabled;
                    this.OnPropertyChanged("TotalNbrOfRulesDisabled");
                    this.OnPropertyChanged("TotalNbrOfRulesEnabled");
                }
            }
        }

        public DataRowView SelectedAutomationRule
        {
            get { return _selectedAutomationRule; }
            set
            {
                if (_selectedAutomationRule != value)
                {
                    _selectedAutomationRule = value;
                    this.OnPropertyChanged("SelectedAutomationRule");
                    this.OnPropertyChanged("ListingsWithSpecifiedRuleVisibility");
                    // With no rule selected, the child is loaded with rule ID 0.
                    this.ListingsWithSpecifiedRuleViewModelObj.Initialize((_selectedAutomationRule == null) ? 0 : Convert.ToInt64(_selectedAutomationRule["RuleID"]));
                }
            }
        }

        public string ListingsWithSpecifiedRuleVisibility
        {
            get {
                if (this.SelectedAutomationRule == null)
                    return Visibility.Collapsed.ToString();
                else
                    return Visibility.Visible.ToString();
            }
        }

        public ListingsWithSpecifiedRuleViewModel ListingsWithSpecifiedRuleViewModelObj
        {
            get { return _listingsWithSpecifiedRuleViewModelObj; }
            set
            {
                if (_listingsWithSpecifiedRuleViewModelObj != value)
                {
                    _listingsWithSpecifiedRuleViewModelObj = value;
                    this.OnPropertyChanged("ListingsWithSpecifiedRuleViewModelObj");
                }
            }
        }
                
        #endregion

        void OnListingAutomationRuleSavedEvent(object sender, EventBusEventArgs<ListingAutomationRuleSavedEventObj> e)
        {
            // Only saves made by this view model's own children reload the list; all others are
            // ignored.
            if (((BaseViewModel)sender).Owner != this)
                return;

            // Passing the current row keeps the same rule selected after the reload.
            this.Initialize(_selectedAutomationRule);
        }

        void Initialize(DataRowView ruleToSelect)
        {
            // With excludeDisabledRules false, disabled rules stay in the list, so
            // EnableSelectedRule can act on them.
            AvailableAutomationRules = BaseViewModel.DbManager.GetAllListingAutomationRules(excludeDisabledRules: false).AsDataView();

            bool found = false;
            if (ruleToSelect != null)
            {
                // The old row belongs to the previous view, so the match is made on the RuleID
                // value rather than the row object.
                foreach (DataRowView drv in AvailableAutomationRules)
                {                    
                    if ((drv["RuleID"] as Int64?).Value == (ruleToSelect["RuleID"] as Int64?).Value)
                    {
                        found = true;
                        SelectedAutomationRule = drv;
                        break;
                    }
                }
            }

            // If the rule is no longer present or none was given, the first rule is selected when
            // the list has any.
            if (!found)
            {
                if (AvailableAutomationRules != null && AvailableAutomationRules.Count > 0)
                {
                    SelectedAutomationRule = AvailableAutomationRules[0];
                }
            }
        }

        void DisableSelectedRule()
        {
            // Clears any earlier message so only this action's result shows.
            Message = null;

            if (this.SelectedAutomationRule == null)
            {
                Message = new ErrorMessageType("Pleae select a rule first");
                return;
            }

            // The ID is read before the reload replaces the selected row.
            long ruleID = Convert.ToInt64(SelectedAutomationRule["RuleID"]);
            BaseViewModel.DbManager.DisableListingAutomationRule(ruleID, toDisable: true);
            // Reloads so IsDisabled and the totals reflect the change, then selects the same rule
            // again.
            Initialize(SelectedAutomationRule);
            // Set after the reload, so this is the message left showing.
            Message = new InfoMessageType("Selected rule disabled");
        }

        void EnableSelectedRule()
        {
            Message = null;

            if (this.SelectedAutomationRule == null)
            {
                Message = new ErrorMessageType("Pleae select a rule first");
                return;
            }

            long ruleID = Convert.ToInt64(SelectedAutomationRule["RuleID"]);
            // The same database call as for disabling, with toDisable set to false.
            BaseViewModel.DbManager.DisableListingAutomationRule(ruleID, toDisable: false);
            Initialize(SelectedAutomationRule);
            Message = new InfoMessageType("Selected rule enabled");
        }
    }
}
