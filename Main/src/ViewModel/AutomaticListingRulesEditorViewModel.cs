/*
 * Edits one listing automation rule. Initialize either fills the properties with new-rule defaults
 * or reloads an existing rule by its RuleID, and SaveRule validates the properties, writes them
 * into a DataRow and saves it through DbManager. Four pairs of boolean properties act like radio
 * buttons, each setter setting its partner to the opposite value, and the Visibility properties
 * are derived from them. _ruleID links the steps: 0 makes SaveRule insert a new row, a positive
 * value makes it update that rule, and a successful insert stores the new ID. Each successful save
 * publishes the saved row on the EventBus.
 */
using Common;
using Main.DatabaseManager;
using Main.DataObject;
using Main.Helper;
using System;
using System.Data;
using System.Windows;

namespace Main.ViewModel
{
    public class AutomaticListingRulesEditorViewModel : BaseViewModel
    {
        private RelayCommand _saveRuleCommand;
        /// <summary>
        /// Created on first read; CanSaveRule always allows execution, so every check happens
        /// inside SaveRule.
        /// </summary>
        public RelayCommand SaveRuleCommand
        {
            get
            {
                if (_saveRuleCommand == null)
                {
                    _saveRuleCommand = new RelayCommand((p1) => SaveRule(), (p2) => CanSaveRule());
                }
                return _saveRuleCommand;
            }
        }

        private bool _executeOnlyIfUnsold;
        /// <summary>
        /// ExecuteOnlyIfUnsold and ExecuteAlways form a complementary pair. The inequality guard
        /// ends the mutual calls: setting this to true while ExecuteAlways is true sets
        /// ExecuteAlways to false, whose setter sets this to true again, finds no change and
        /// returns. Both fields start false, so the pair only becomes complementary once one side
        /// is set, which Initialize does.
        /// </summary>
        public bool ExecuteOnlyIfUnsold
        {
            get
            {
                return _executeOnlyIfUnsold;
            }
            set
            {
                if (_executeOnlyIfUnsold != value)
                {
                    _executeOnlyIfUnsold = value;
                    // The partner is updated before this property raises its own change
                    // notification.
                    this.ExecuteAlways = !value;

                    this.OnPropertyChanged("ExecuteOnlyIfUnsold");
                }
            }
        }

        private bool _executeAlways;
        public bool ExecuteAlways
        {
            get
            {
                return _executeAlways;
            }
            set
            {
                if (_executeAlways != value)
                {
                    _executeAlways = value;
                    this.ExecuteOnlyIfUnsold = !value;

                    this.OnPropertyChanged("ExecuteAlways");
                    // QuantityVisibility is computed, so its change has to be raised here; changes
                    // made through ExecuteOnlyIfUnsold also reach this setter.
                    this.OnPropertyChanged("QuantityVisibility");
                }
            }
        }

        /// <summary>
        /// Returns a Visibility enum name as a string: "Collapsed" when ExecuteAlways is true,
        /// "Visible" otherwise.
        /// </summary>
        public string QuantityVisibility
        {
            get
            {
                if (this._executeAlways)
                    return Visibility.Collapsed.ToString();
                else
                    return Visibility.Visible.ToString();
            }
        }

        private bool _originalQuantity;
        /// <summary>
        /// OriginalQuantity and QuantityUnsold are a second pair guarded the same way; SaveRule
        /// stores OriginalQuantity as entered only when ExecuteOnlyIfUnsold is true.
        /// </summary>
        public bool OriginalQuantity
        {
            get
            {
                return _originalQuantity;
            }
            set
            {
                if (_originalQuantity != value)
                {
                    _originalQuantity = value;
                    this.QuantityUnsold = !value;

                    this.OnPropertyChanged("OriginalQuantity");
                }
            }
        }

        private bool _quantityUnsold;
        public bool QuantityUnsold
        {
            get
            {
                return _quantityUnsold;
            }
            set
            {
                if (_quantityUnsold != value)
                {
                    _quantityUnsold = value;
                    this.OriginalQuantity = !value;

                    this.OnPropertyChanged("QuantityUnsold");
                }
            }
        }

        private bool _originalPrice;
        /// <summary>
        /// OriginalPrice and NewPrice form a third pair; when OriginalPrice is false, SaveRule
        /// requires NewPricePercentage.
        /// </summary>
        public bool OriginalPrice
        {
            get
            {
                return _originalPrice;
            }
            set
            {
                if (_originalPrice != value)
                {
                    _originalPrice = value;
                    this.NewPrice = !value;

                    this.OnPropertyChanged("OriginalPrice");
                }
            }
        }

        private bool _newPrice;
        public bool NewPrice
        {
            get
            {
                return _newPrice;
            }
            set
            {
                if (_newPrice != value)
                {
                    _newPrice = value;
                    this.OriginalPrice = !value;

                    this.OnPropertyChanged("NewPrice");
                    // NewPriceVisibility is computed from NewPrice, so its change is raised here.
                    this.OnPropertyChanged("NewPriceVisibility");
                }
            }
        }

        /// <summary>
        /// Returns "Visible" when NewPrice is true and "Collapsed" otherwise, as a Visibility enum
        /// name.
        /// </summary>
        public string NewPriceVisibility
        {
            get
            {
                if (this.NewPrice)
                    return Visibility.Visible.ToString();
                else
                    return Visibility.Collapsed.ToString();
            }
        }

        private decimal? _newPricePercentage;
        /// <summary>
        /// Null means nothing entered; SaveRule rejects null only when the original price is not
        /// kept.
        /// </summary>
        public decimal? NewPricePercentage
        {
            get
            {
                return _newPricePercentage;
            }
            set
            {
                if (_newPricePercentage != value)
                {
                    _newPricePercentage = value;
                    this.OnPropertyChanged("NewPricePercentage");
                }
            }
        }

        #region MaxPrice

        private decimal _maxPrice;
        /// <summary>
        /// Zero is allowed; SaveRule rejects negative values and compares it with MinPrice only
        /// when both are above zero.
        /// </summary>
        public decimal MaxPrice
        {
            get
            {
                return _maxPrice;
            }
            set
            {
                if (_maxPrice != value)
                {
                    SetNotifyingProperty(() => this.MaxPrice, ref _maxPrice, value);
                }
            }
        }

        #endregion

        #region MinPrice

        private decimal _minPrice;
        public decimal MinPrice
        {
            get
            {
                return _minPrice;
            }
            set
            {
                if (_minPrice != value)
                {
                    SetNotifyingProperty(() => this.MinPrice, ref _minPrice, value);
                }
            }
        }

        #endregion

        private bool _immediately;
        /// <summary>
        /// Immediately and AfterSpecifiedHoursAndMinutes are the fourth pair; when Immediately is
        /// false, SaveRule requires both Hours and Minutes.
        /// </summary>
        public bool Immediately
        {
            get
            {
                return _immediately;
            }
            set
            {
                if (_immediately != value)
                {
                    _immediately = value;
                    this.AfterSpecifiedHoursAndMinutes = !value;

                    this.OnPropertyChanged("Immediately");
                }
            }
        }

        private bool _afterSpecifiedHoursAndMinutes;
        public bool AfterSpecifiedHoursAndMinutes
        {
            get
            {
                return _afterSpecifiedHoursAndMinutes;
            }
            set
            {
                if (_afterSpecifiedHoursAndMinutes != value)
                {
                    _afterSpecifiedHoursAndMinutes = value;
                    this.Immediately = !value;

                    this.OnPropertyChanged("AfterSpecifiedHoursAndMinutes");
                    // The computed visibility of the delay fields depends on this value, so its
                    // change is raised here too.
                    this.OnPropertyChanged("AfterSpecifiedHoursAndMinutesVisibility");
                }
            }
        }

        public string AfterSpecifiedHoursAndMinutesVisibility
        {
            get
            {
                if (this._afterSpecifiedHoursAndMinutes)
                    return Visibility.Visible.ToString();
                else
                    return Visibility.Collapsed.ToString();
            }
        }

        private int? _hours;
        /// <summary>
        /// Null until entered; Initialize loads a stored value only for rules that do not run
        /// immediately, using 0 when the column holds no int.
        /// </summary>
        public int? Hours
        {
            get
            {
                return _hours;
            }
            set
            {
                if (_hours != value)
                {
                    _hours = value;
                    this.OnPropertyChanged("Hours");
                }
            }
        }

        private int? _minutes;
        public int? Minutes
        {
            get
            {
                return _minutes;
            }
            set
            {
                if (_minutes != value)
                {
                    _minutes = value;
                    this.OnPropertyChanged("Minutes");
                }
            }
        }

        private bool _willBorrow;

        public bool WillBorrow
        {
            get
            {
                return _willBorrow;
            }

            set
            {
                if (_willBorrow != value)
                {
                    _willBorrow = value;
                    this.OnPropertyChanged("WillBorrow");
                }
            }
        }

        private string _ruleName;
        public string RuleName
        {
            get
            {
                return _ruleName;
            }
            set
            {
                if (_ruleName != value)
                {
                    _ruleName = value;
                    this.OnPropertyChanged("RuleName");
                }
            }
        }

        /// <summary>
        /// 0 for a rule not yet saved; a positive value is the RuleID that SaveRule updates.
        /// </summary>
        private long _ruleID;

        /// <summary>
        /// Calls Initialize(null) so a new editor starts with new-rule defaults and every pair set
        /// to one side.
        /// </summary>
        public AutomaticListingRulesEditorViewModel(BaseViewModel owner = null) : base(owner)
        {
            this.Header = "Listing Rules Editor";

            this.Initialize(null);
        }

        public void Initialize(DataRow selectedAutomationRule)
        {
            this.Message = null;
            if (selectedAutomationRule == null)
            {
                // New-rule defaults: run only if unsold, use the unsold quantity, keep the
                // original price, run immediately, WillBorrow on, and both price limits at zero.
                this._ruleID = 0;
                this.RuleName = string.Empty;
                this.ExecuteOnlyIfUnsold = true;
                this.QuantityUnsold = true;
                this.OriginalPrice = true;
                this.NewPricePercentage = null;
                this.MaxPrice = decimal.Zero;
                this.MinPrice = decimal.Zero;
                this.Immediately = true;
                this.Hours = null;
                this.Minutes = null;
                this.WillBorrow = true;
            }
            else
            {
                // The passed row only supplies RuleID; the rule's current values are reloaded from
                // the database.
                this._ruleID = Convert.ToInt64(selectedAutomationRule["RuleID"]);

                DataTable rulesTable = DbManager.GetListingAutomationRuleByID(this._ruleID, null, null);
                DataRow drRule = null;
                if (rulesTable != null
                    && rulesTable.Rows.Count > 0)
                {
                    drRule = rulesTable.Rows[0];
                }
                else
                {
                    // If no row comes back, the remaining properties keep their previous values.
                    return;
                }

                this.RuleName = drRule["RuleName"] as string;
                // 'as bool?' turns DBNull or a non-bool value into null, and comparing with true
                // maps that to false.
                this.ExecuteOnlyIfUnsold = (drRule["ExecuteOnlyIfUnsold"] as bool?) == true;
                this.OriginalQuantity = (drRule["OriginalQuantity"] as bool?) == true;
                this.OriginalPrice = (drRule["OriginalPrice"] as bool?) == true;
                // NewPricePercentage, Hours and Minutes are only read when their option is active;
                // otherwise they keep earlier values, and SaveRule writes DBNull for them.
                if (!this.OriginalPrice)
                {
                    this.NewPricePercentage = drRule["NewPricePercentage"] as decimal? ?? 0;
                }
                this.Immediately = (drRule["Immediately"] as bool?) == true;
                if (!this.Immediately)
                {
                    this.Hours = drRule["Hours"] as int? ?? 0;
                    this.Minutes = drRule["Minutes"] as int? ?? 0;
                }
                this.WillBorrow = (drRule["WillBorrow"] as bool?) == true;

                this.MaxPrice = Convert.ToDecimal(drRule["MaxPrice"]);
                this.MinPrice = Convert.ToDecimal(drRule["MinPrice"]);
            }
        }

        private bool CanSaveRule()
        {
            return true;
        }

        private void SaveRule()
        {
            // Checks run in a fixed order and the first failure sets its message and stops: name,
            // price percentage, delay, negative minimum, negative maximum, then minimum above
            // maximum.
            if (string.IsNullOrWhiteSpace(this.RuleName))
            {
                this.Message = new ErrorMessageType("Rule name must be entered.");
                return;
            }

            if (!this.OriginalPrice
                && this.NewPricePercentage == null)
            {
                this.Message = new ErrorMessageType("New price % must be entered.");
                return;
            }

            if (!this.Immediately)
            {
                if (this.Hours == null || this.Minutes == null)
                {
                    this.Message = new ErrorMessageType("Both hours and minutes must be entered.");
                    return;
                }
            }

            if (this.MinPrice < decimal.Zero)
            {
                this.Message = new ErrorMessageType("Minimum price cannot be negative.");
                return;
            }
            if (this.MaxPrice < decimal.Zero)
            {
                this.Message = new ErrorMessageType("Maximum price cannot be negative.");
                return;
            }

            // A zero on either side skips the comparison: Min 10 with Max 0 passes, Min 10 with
            // Max 5 is rejected.
            if (this.MinPrice > decimal.Zero
                && this.MaxPrice > decimal.Zero)
            {
                if (this.MinPrice > this.MaxPrice)
                {
                    this.Message = new ErrorMessageType("Minimum price cannot be more than Maximum price.");
                    return;
                }
            }

            DataTable tblRules = null;
            DataRow drRule = null;
            bool newRow = false;
            // A positive _ruleID means an existing rule, and its row must still be found.
            // Otherwise a new row is built from an empty table that supplies the column layout.
            if (this._ruleID > 0)
            {
                tblRules = DbManager.GetListingAutomationRuleByID(this._ruleID, null, null);
                if (tblRules == null || tblRules.Rows.Count == 0)
                {
                    this.Message = new ErrorMessageType("The rule could not be found.");
                    return;
                }
                drRule = tblRules.Rows[0];
            }
            else
            {
                string where = "RuleID = -1";
                tblRules = DbManager.GetEmptyDataTable(TableNamesEnum.ListingAutomationRules, where, null, null);
                drRule = tblRules.NewRow();

                newRow = true;
            }

            drRule["RuleName"] = this.RuleName;
            drRule["ExecuteOnlyIfUnsold"] = this.ExecuteOnlyIfUnsold;
            // OriginalQuantity is stored as entered only for rules that run only if unsold; other
            // rules always store true.
            if (this.ExecuteOnlyIfUnsold)
            {
                drRule["OriginalQuantity"] = this.OriginalQuantity;
            }
            else
            {
                drRule["OriginalQuantity"] = true;
            }
            drRule["OriginalPrice"] = this.OriginalPrice;
            // The percentage and the delay columns get DBNull when their option is off, so
            // leftover values in the properties are not saved.
            if (this.OriginalPrice)
            {
                drRule["NewPricePercentage"] = DBNull.Value;
            }
            else
            {
                drRule["NewPricePercentage"] = this.NewPricePercentage;
            }
            drRule["Immediately"] = this.Immediately;
            if (this.Immediately)
            {
                drRule["Hours"] = DBNull.Value;
                drRule["Minutes"] = DBNull.Value;
            }
            else
            {
                drRule["Hours"] = this.Hours;
                drRule["Minutes"] = this.Minutes;
            }
            drRule["WillBorrow"] = this.WillBorrow;

            drRule["MaxPrice"] = this.MaxPrice;
            drRule["MinPrice"] = this.MinPrice;

            // Only a new row is added to the table and gets a UTC CreatedOn time; an existing row
            // already belongs to tblRules.
            if (newRow)
            {
                drRule["CreatedOn"] = DateTime.UtcNow;
                tblRules.Rows.Add(drRule);
            }
            // SaveChanges receives the table name and RuleID as the key column name; only a result
            // of exactly true counts as success.
            if (DbManager.SaveChanges(tblRules, TableNamesEnum.ListingAutomationRules.ToString(), null, null, "RuleID")
                    == true)
            {
                this.Message = new InfoMessageType("Rule successfully saved.");
                // Copying the generated RuleID back makes a second save from the same editor
                // update this rule instead of inserting another; it is skipped while the column is
                // still DBNull.
                if (newRow && drRule["RuleID"] != DBNull.Value)
                {
                    this._ruleID = Convert.ToInt64(drRule["RuleID"]);
                }
                this.FireListingAutomationRuleSavedEvent(drRule);
            }
            else
            {
                this.Message = new ErrorMessageType("An error occurred while saving the rule. Please try again later.");
            }
        }

        /// <summary>
        /// Wraps the saved row in a ListingAutomationRuleSavedEventObj and sends it through the
        /// shared EventBus instance with this editor as the sender.
        /// </summary>
        private void FireListingAutomationRuleSavedEvent(DataRow drRule)
        {
            ListingAutomationRuleSavedEventObj eventObj = new ListingAutomationRuleSavedEventObj(drRule);
            EventBus<ListingAutomationRuleSavedEventObj>.Instance.SendMessage(this, eventObj);
        }
    }
}
