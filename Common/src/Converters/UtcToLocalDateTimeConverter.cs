namespace Common.Converters
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// Shows a date and time stored in UTC as the local time of this computer, and turns the local time
    /// entered back into UTC. Values that are no DateTime pass through unchanged.
    /// </summary>
    public class UtcToLocalDateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime)
            {
                return DateTime.SpecifyKind((DateTime)value, DateTimeKind.Utc).ToLocalTime();
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime)
            {
                return DateTime.SpecifyKind((DateTime)value, DateTimeKind.Local).ToUniversalTime();
            }
            return value;
        }
    }
}
