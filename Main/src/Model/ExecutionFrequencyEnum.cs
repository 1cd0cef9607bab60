/*
 * How often a scheduled item runs: daily, weekly, monthly, chosen weekdays, or every N days.
 */
namespace Main.Model
{
    enum ExecutionFrequencyEnum { Daily, Weekly, Monthly, SpecifiedDaysOfWeek, SpecifiedIntervalInDays };
}
