/*
 * Unit for a scheduling interval: seconds, minutes, hours or days.
 */
namespace Main.ViewModel
{
    public enum SchedulingIntervalOptionEnum { Seconds, Minutes, Hours, Days };
}
