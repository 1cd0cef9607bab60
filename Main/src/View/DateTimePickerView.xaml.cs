/*
 * A date-and-time picker control that exposes one two-way bindable SelectedDateTime to its parent.
 * For its own XAML, it offers separate date, hour, minute and second properties plus lists of
 * choices, and raises PropertyChanged for them. Editing a part rebuilds the full DateTime from the
 * cached fields and writes it to SelectedDateTimeProperty. Any change to that property, whether
 * from a binding or from those setters, splits the value back into the four fields and announces
 * each of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Main.View
{
    /// <summary>
    /// Interaction logic for DateTimePickerView.xaml
    /// </summary>
    public partial class DateTimePickerView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Cached parts of SelectedDateTime: _selectedDate holds only the day with its time zeroed,
        /// and the time parts are held separately.
        /// </summary>
        private DateTime _selectedDate;
        private int _selectedHour;
        private int _selectedMinute;
        private int _selectedSecond;

        public DateTimePickerView()
        {
            InitializeComponent();
            // Choice lists are filled once at construction: hours 0 to 23, and minutes and seconds
            // 0 to 59.
            this.AvailableHours = new List<int>();
            for (int hour = 0; hour < 24; hour++)
            {
                this.AvailableHours.Add(hour);
            }
            this.AvailableMinutes = new List<int>();
            this.AvailableSeconds = new List<int>();
            for (int minSec = 0; minSec < 60; minSec++)
            {
                this.AvailableMinutes.Add(minSec);
                this.AvailableSeconds.Add(minSec);
            }

            // This control is set as the DataContext of RootElement, not of the control itself, so
            // a DataContext given by the parent still feeds outside bindings of SelectedDateTime.
            RootElement.DataContext = this;
        }

        /// <summary>
        /// The default is new DateTime(), year 1 at midnight, and the property binds two-way by
        /// default, so a plain XAML binding writes picks back to its source.
        /// </summary>
        public static readonly DependencyProperty SelectedDateTimeProperty =
            DependencyProperty.Register("SelectedDateTime", typeof(DateTime?), typeof(DateTimePickerView), new FrameworkPropertyMetadata(new DateTime(), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedDateTimePropertyChanged));

        public DateTime? SelectedDateTime
        {
            get { return (DateTime?)GetValue(SelectedDateTimeProperty); }
            set { SetValue(SelectedDateTimeProperty, value); }
        }

        public DateTime SelectedDate
        {
            get { return this._selectedDate; }
            set
            {
                // The equality check keeps a repeated set from rebuilding and reassigning
                // SelectedDateTime.
                if (this._selectedDate != value)
                {
                    this._selectedDate = value;
                    this.OnPropertyChanged("SelectedDate");
                    // Example: a day with hour 14 and minute 30 yields that day at 14:30:00.
                    // SetValue then re-enters OnSelectedDateTimePropertyChanged, which splits the
                    // value back into the fields.
                    DateTime value2 = new DateTime(_selectedDate.Year, _selectedDate.Month, _selectedDate.Day, _selectedHour, _selectedMinute, 0);
                    SetValue(SelectedDateTimeProperty, value2);
                }
            }
        }

        public int SelectedHour
        {
            get { return this._selectedHour; }
            set
            {
                if (this._selectedHour != value)
                {
                    this._selectedHour = value;
                    this.OnPropertyChanged("SelectedHour");
                    DateTime value2 = new DateTime(_selectedDate.Year, _selectedDate.Month, _selectedDate.Day, _selectedHour, _selectedMinute, 0);
                    SetValue(SelectedDateTimeProperty, value2);
                }
            }
        }

        public int SelectedMinute
        {
            get { return this._selectedMinute; }
            set
            {
                if (this._selectedMinute != value)
                {
                    this._selectedMinute = value;
                    this.OnPropertyChanged("SelectedMinute");
                    DateTime value2 = new DateTime(_selectedDate.Year, _selectedDate.Month, _selectedDate.Day, _selectedHour, _selectedMinute, 0);
                    SetValue(SelectedDateTimeProperty, value2);
                }
            }
        }

        public int SelectedSecond
        {
            get { return this._selectedSecond; }
            set
            {
                if (this._selectedSecond != value)
                {
                    this._selectedSecond = value;
                    this.OnPropertyChanged("SelectedSecond");
                    DateTime value2 = new DateTime(_selectedDate.Year, _selectedDate.Month, _selectedDate.Day, _selectedHour, _selectedMinute, _selectedSecond);
                    SetValue(SelectedDateTimeProperty, value2);
                }
            }
        }

        public List<int> AvailableHours { get; set; }

        public List<int> AvailableMinutes { get; set; }

        public List<int> AvailableSeconds { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private static void OnSelectedDateTimePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            (dependencyObject as DateTimePickerView).OnSelectedDateTimePropertyChanged(e);
        }

        private void OnSelectedDateTimePropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // A null new value becomes DateTime's default, year 1 at midnight, through
            // GetValueOrDefault.
            DateTime newDate = ((DateTime?)e.NewValue).GetValueOrDefault();
            // Fields are written directly rather than through the setters, so splitting does not
            // trigger another rebuild and SetValue round trip.
            this._selectedDate = new DateTime(newDate.Year, newDate.Month, newDate.Day);
            this._selectedHour = newDate.Hour;
            this._selectedMinute = newDate.Minute;
            this._selectedSecond = newDate.Second;
            // All five notifications fire on every change so that the date selector and the hour,
            // minute and second selectors refresh together.
            this.OnPropertyChanged("SelectedDate");
            this.OnPropertyChanged("SelectedHour");
            this.OnPropertyChanged("SelectedMinute");
            this.OnPropertyChanged("SelectedSecond");
            this.OnPropertyChanged("SelectedDateTime");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // UnregisterName throws when the name is not registered, so any exception here is
                // swallowed.
                this.UnregisterName("RootElement");
            }
            catch (System.Exception)
            { }
        }
    }
}
