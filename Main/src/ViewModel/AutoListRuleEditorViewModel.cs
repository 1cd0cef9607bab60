/*
 * Loads one auto list rule from the database in the constructor, lets the view edit it, and writes
 * it back through Save. Times are converted from UTC to local time when loaded and back to UTC
 * when saved. Save checks, in this order, the name, that the name is unique, the start time, that
 * the end time is later than the start, and the interval, and it stops at the first failure with
 * the reason in Message. The start time and the next run time kept from loading decide whether the
 * stored next run is kept or reset to the start time.
 */
using System;
using System.Data;
using Common;
using Main.DataObject;

namespace Main.ViewModel
{
    /// <summary>
    /// Edits one auto list rule (RuleID 0: a new one): its unique name, the time it starts, the
    /// optional time it ends, how many days lie between runs and whether it is disabled. The next
    /// run is the start time for a new rule and whenever the start time changes.
    /// </summary>
    public class AutoListRuleEditorViewModel : BaseViewModel
    {
        /// <summary>
        /// Zero marks a new rule; Save compares it with the RuleID of rows that have the same name.
        /// </summary>
        private readonly long _ruleID;
        /// <summary>
        /// The start time as loaded, in local time; Save compares StartTime with it.
        /// </summary>
        private DateTime? _storedStartTime;
        /// <summary>
        /// Kept exactly as read, still in UTC, so it can be written back unchanged.
        /// </summary>
        private DateTime? _storedNextExecutionTime;

        private string _ruleName;
        private DateTime? _startTime;
        private DateTime? _endTime;
        private int _executionIntervalInDays;
        private bool _isDisabled;

        public AutoListRuleEditorViewModel(uint ruleID)
        {
            _ruleID = ruleID;
            // Defaults for a new rule; for an existing rule they are replaced by the stored
            // values.
            this.ExecutionIntervalInDays = 1;
            this.StartTime = DateTime.Now;

            if (ruleID == 0)
            {
                this.Header = "New Auto List Rule";
                return;
            }

            this.Header = "Edit Auto List Rule";
            DataTable dtRule = DbManager.GetAutoListRuleByID(ruleID);
            // With no row, the defaults stay while _ruleID keeps the requested ID.
            if (dtRule.Rows.Count == 0)
            {
                this.Message = new ErrorMessageType("The rule is no longer in the database.");
                return;
            }
            DataRow drRule = dtRule.Rows[0];
            this.RuleName = drRule[AutoListRuleDO._.RuleName] as string;
            // Times are stored in UTC and edited in local time.
            this.StartTime = ToLocalTime(drRule[AutoListRuleDO._.StartTime]);
            this.EndTime = ToLocalTime(drRule[AutoListRuleDO._.EndTime]);
            // Convert.ToInt32 throws on DBNull, so this column is expected to be filled.
            this.ExecutionIntervalInDays = Convert.ToInt32(drRule[AutoListRuleDO._.ExecutionIntervalInDays]);
            // DBNull counts as not disabled.
            this.IsDisabled = drRule[AutoListRuleDO._.IsDisabled] != DBNull.Value && Convert.ToBoolean(drRule[AutoListRuleDO._.IsDisabled]);
            // Copied after conversion, so it can be compared with the local StartTime in Save.
            _storedStartTime = this.StartTime;
            // DBNull gives null here, and Save then resets the next run to the start time.
            _storedNextExecutionTime = drRule[AutoListRuleDO._.NextExecutionTime] as DateTime?;
        }

        #region Properties

        public string RuleName
        {
            get { return _ruleName; }
            set { SetNotifyingProperty(() => RuleName, ref _ruleName, value); }
        }

        public DateTime? StartTime
        {
            get { return _startTime; }
            set { SetNotifyingProperty(() => StartTime, ref _startTime, value); }
        }

        public DateTime? EndTime
        {
            get { return _endTime; }
            set { SetNotifyingProperty(() => EndTime, ref _endTime, value); }
        }

        public int ExecutionIntervalInDays
        {
            get { return _executionIntervalInDays; }
            set { SetNotifyingProperty(() => ExecutionIntervalInDays, ref _executionIntervalInDays, value); }
        }

        public bool IsDisabled
        {
            get { return _isDisabled; }
            set { SetNotifyingProperty(() => IsDisabled, ref _isDisabled, value); }
        }

        #endregion Properties

        /// <summary>
        /// Checks and stores the rule; false leaves the dialog open with the reason in Message.
        /// </summary>
        internal bool Save()
        {
            // Clears any earlier error, so a successful save leaves no old message behind.
            this.Message = null;
            if (string.IsNullOrWhiteSpace(this.RuleName))
            {
                this.Message = new ErrorMessageType("The rule name must be entered.");
                return false;
            }
            // The trimmed name is used both for the lookup and for storing: "  Daily " is checked
            // and stored as "Daily".
            string ruleName = this.RuleName.Trim();
            DataTable dtSameName = DbManager.GetAllAutoListRulesByName(ruleName);
            foreach (DataRow dr in dtSameName.Rows)
            {
                // A row with the same ID is this rule itself, so keeping its own name passes; a
                // new rule (ID 0) fails on any match.
                if (Convert.ToInt64(dr[AutoListRuleDO._.RuleID]) != _ruleID)
                {
                    this.Message = new ErrorMessageType("A rule named '" + ruleName + "' already exists.");
                    return false;
                }
            }
            if (!this.StartTime.HasValue)
            {
                this.Message = new ErrorMessageType("The start time must be entered.");
                return false;
            }
            // Equal times are rejected too: a start and an end both at 10:00 fail.
            if (this.EndTime.HasValue && this.EndTime.Value <= this.StartTime.Value)
            {
                this.Message = new ErrorMessageType("The end time must be later than the start time.");
                return false;
            }
            if (this.ExecutionIntervalInDays <= 0)
            {
                this.Message = new ErrorMessageType("The rule must run every one or more days.");
                return false;
            }

            AutoListRuleDO autoListRuleDO = new AutoListRuleDO();
            autoListRuleDO.RuleID = _ruleID;
            autoListRuleDO.RuleName = ruleName;
            // Converts back to UTC, the reverse of ToLocalTime on load.
            autoListRuleDO.StartTime = this.StartTime.Value.ToUniversalTime();
            autoListRuleDO.EndTime = this.EndTime.HasValue ? this.EndTime.Value.ToUniversalTime() : (DateTime?)null;
            autoListRuleDO.ExecutionIntervalInDays = this.ExecutionIntervalInDays;
            autoListRuleDO.IsDisabled = this.IsDisabled;
            // Example: if the stored start is 09:00 and is still 09:00, the stored next run is
            // kept; changing the start to 10:00 resets the next run to the new start in UTC. A
            // next run that was never set is also reset.
            autoListRuleDO.NextExecutionTime = (_ruleID == 0 || _storedStartTime != this.StartTime || !_storedNextExecutionTime.HasValue)
                ? autoListRuleDO.StartTime : _storedNextExecutionTime;

            if (!DbManager.SaveAutoListRule(autoListRuleDO))
            {
                this.Message = new ErrorMessageType("The rule could not be saved.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null for DBNull. Otherwise the stored value is marked as UTC whatever its Kind
        /// and then shifted, so 12:00 stored shows as 14:00 on a machine at UTC+2.
        /// </summary>
        private static DateTime? ToLocalTime(object storedTime)
        {
            if (storedTime == DBNull.Value)
            {
                return null;
            }
            return DateTime.SpecifyKind(Convert.ToDateTime(storedTime), DateTimeKind.Utc).ToLocalTime();
        }
    }
}
