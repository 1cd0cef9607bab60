/*
 * Holds the bindable state of a date picker with separate hour and minute choices: the selected
 * date, the lists of offered hours and minutes, and the chosen hour and minute. Each setter passes
 * through SetNotifyingProperty. Nothing here checks that SelectedHour or SelectedMinute is one of
 * the offered values.
 */
using System;
using System.Collections.Generic;

namespace Main.ViewModel
{
    public class DateTimePickerViewModel : BaseViewModel
    {
        #region Private Declarations
        private DateTime _selectedDate;
        private List<long> _availableHours;
        private long _selectedHour;
        private List<long> _availableMinutes;
        private long _selectedMinute;
        #endregion
        #region Public Declarations
        public DateTime SelectedDate
        {
            get { return _selectedDate; }
            set
            {
                SetNotifyingProperty(() => SelectedDate, ref _selectedDate, value);
            }
        }

        public List<long> AvailableHours
        {
            get { return _availableHours; }
            set
            {
                SetNotifyingProperty(() => AvailableHours, ref _availableHours, value);
            }
        }

        public long SelectedHour
        {
            get { return _selectedHour; }
            set
            {
                SetNotifyingProperty(() => SelectedHour, ref _selectedHour, value);
            }
        }        
        
        public List<long> AvailableMinutes
        {
            get { return _availableMinutes; }
            set
            {
                SetNotifyingProperty(() => AvailableMinutes, ref _availableMinutes, value);
            }
        }

        public long SelectedMinute
        {
            get { return _selectedMinute; }
            set
            {
                SetNotifyingProperty(() => SelectedMinute, ref _selectedMinute, value);
            }
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Assigns nothing, so SelectedDate stays DateTime.MinValue, both lists stay null and the
        /// hour and minute stay 0 until the owner sets them.
        /// </summary>
        public DateTimePickerViewModel(BaseViewModel owner)
            : base(owner)
        {
        }
        #endregion
    }
}
