using System;
using System.Collections.Generic;

namespace Main.ViewModel
{
    /// <summary>
    /// Orders listing durations as eBay's duration lists show them: the durations in days ("1",
    /// "3", "30", ...) by their number, then the others (such as "GTC") by name.
    /// </summary>
    public class DurationSorter : IComparer<string>
    {
        public int Compare(string x, string y)
        {
            int daysX, daysY;
            bool isDaysX = Int32.TryParse(x, out daysX);
            bool isDaysY = Int32.TryParse(y, out daysY);

            if (isDaysX && isDaysY)
            {
                return daysX.CompareTo(daysY);
            }
            if (isDaysX != isDaysY)
            {
                return isDaysX ? -1 : 1;
            }
            return String.Compare(x, y, StringComparison.Ordinal);
        }
    }
}
