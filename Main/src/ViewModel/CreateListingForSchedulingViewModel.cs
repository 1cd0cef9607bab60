using System;
using System.Collections.Generic;
using System.Data;
using Main.Helper;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    /// <summary>
    /// When a listing goes to eBay: at once (no scheduling), at ScheduledDateTime by this program
    /// (the listing is saved and submitted later by the scheduler), or at ScheduledDateTime by
    /// eBay (the item carries ScheduleTime). Submitting several listings spaces their start times
    /// by SchedulingInterval in the unit SelectedSchedulingIntervalOption.
    /// </summary>
    public class CreateListingForSchedulingViewModel : BaseViewModel
    {
        #region Fields
        private bool _useNoScheduling = true;
        private bool _useWLScheduling;
        private bool _useeBayScheduling;
        private bool _useWLSchedulingEnabled;
        private DateTime _scheduledDateTime = DateTime.UtcNow;
        private int _schedulingInterval;
        private SchedulingIntervalOptionEnum _selectedSchedulingIntervalOption = SchedulingIntervalOptionEnum.Minutes;
        #endregion

        #region Constructors
        /// <summary>
        /// For the scheduling dialog, which has no owner.
        /// </summary>
        public CreateListingForSchedulingViewModel(bool allowUseWLScheduling)
            : this(null, allowUseWLScheduling)
        {
        }

        public CreateListingForSchedulingViewModel(BaseViewModel owner, bool allowUseWLScheduling)
            : base(owner)
        {
            this.Header = "Scheduling";
            this.UseWLSchedulingEnabled = allowUseWLScheduling;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The three options are exclusive: choosing one clears the other two.
        /// </summary>
        public bool UseNoScheduling
        {
            get { return _useNoScheduling; }
            set
            {
                SetNotifyingProperty(() => UseNoScheduling, ref _useNoScheduling, value);
                if (value)
                {
                    this.UseWLScheduling = false;
                    this.UseeBayScheduling = false;
                }
            }
        }

        public bool UseWLScheduling
        {
            get { return _useWLScheduling; }
            set
            {
                SetNotifyingProperty(() => UseWLScheduling, ref _useWLScheduling, value);
                if (value)
                {
                    this.UseNoScheduling = false;
                    this.UseeBayScheduling = false;
                }
            }
        }

        public bool UseeBayScheduling
        {
            get { return _useeBayScheduling; }
            set
            {
                SetNotifyingProperty(() => UseeBayScheduling, ref _useeBayScheduling, value);
                if (value)
                {
                    this.UseNoScheduling = false;
                    this.UseWLScheduling = false;
                }
            }
        }

        /// <summary>
        /// Whether scheduling by this program may be chosen.
        /// </summary>
        public bool UseWLSchedulingEnabled
        {
            get { return _useWLSchedulingEnabled; }
            set { SetNotifyingProperty(() => UseWLSchedulingEnabled, ref _useWLSchedulingEnabled, value); }
        }

        /// <summary>
        /// The start time, in UTC.
        /// </summary>
        public DateTime ScheduledDateTime
        {
            get { return _scheduledDateTime; }
            set { SetNotifyingProperty(() => ScheduledDateTime, ref _scheduledDateTime, value); }
        }

        public int SchedulingInterval
        {
            get { return _schedulingInterval; }
            set { SetNotifyingProperty(() => SchedulingInterval, ref _schedulingInterval, value); }
        }

        public SchedulingIntervalOptionEnum SelectedSchedulingIntervalOption
        {
            get { return _selectedSchedulingIntervalOption; }
            set { SetNotifyingProperty(() => SelectedSchedulingIntervalOption, ref _selectedSchedulingIntervalOption, value); }
        }

        public Array SchedulingIntervalOptions
        {
            get { return Enum.GetValues(typeof(SchedulingIntervalOptionEnum)); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// A listing saved with a ScheduleTime is scheduled: by eBay when its StartTime is that
        /// same time, else by this program. Templates and new listings start unscheduled.
        /// </summary>
        public void Initialize(ListingModesEnum listingMode, bool isTemplate, DataRow drListing)
        {
            this.UseNoScheduling = true;
            if (isTemplate || drListing == null || !drListing.Table.Columns.Contains("ScheduleTime") || drListing["ScheduleTime"] == DBNull.Value)
            {
                return;
            }

            this.ScheduledDateTime = Convert.ToDateTime(drListing["ScheduleTime"]);
            if (drListing.Table.Columns.Contains("StartTime") && drListing["StartTime"] != DBNull.Value
                && Convert.ToDateTime(drListing["StartTime"]) == this.ScheduledDateTime)
            {
                this.UseeBayScheduling = true;
            }
            else
            {
                this.UseWLScheduling = true;
            }
        }

        /// <summary>
        /// Only eBay scheduling puts a start time on the item, and only on a new item: a listing
        /// already on eBay keeps its start.
        /// </summary>
        internal void UpdateItem(ItemType item, ListingModesEnum listingMode, List<string> deletedFields)
        {
            if (!this.UseeBayScheduling || listingMode == ListingModesEnum.Revise)
            {
                return;
            }

            // ScheduledDateTime is UTC already (typed in or read back unmarked): only a local time
            // is converted.
            item.ScheduleTime = this.ScheduledDateTime.Kind == DateTimeKind.Local ? this.ScheduledDateTime.ToUniversalTime() : DateTime.SpecifyKind(this.ScheduledDateTime, DateTimeKind.Utc);
            item.ScheduleTimeSpecified = true;
        }
        #endregion
    }
}
