using System;

namespace Main.ViewModel
{
    /// <summary>
    /// The interval between listings scheduled one after the other.
    /// </summary>
    public static class SchedulingIntervalType
    {
        /// <summary>
        /// The start time that follows startTime by interval units of the option; an option not matched leaves it unchanged.
        /// </summary>
        public static DateTime Add(DateTime startTime, SchedulingIntervalOptionEnum option, int interval)
        {
            switch (option)
            {
                case SchedulingIntervalOptionEnum.Seconds:
                    return startTime.AddSeconds(interval);
                case SchedulingIntervalOptionEnum.Minutes:
                    return startTime.AddMinutes(interval);
                case SchedulingIntervalOptionEnum.Hours:
                    return startTime.AddHours(interval);
                case SchedulingIntervalOptionEnum.Days:
                    return startTime.AddDays(interval);
                default:
                    return startTime;
            }
        }
    }
}
