using System.Windows.Controls;

namespace Main.ViewModel
{
    /// <summary>
    /// The label of a custom item specific, with how many values it takes at least and at most.
    /// </summary>
    public class CISLabel : Label
    {
        public int MinValues { get; set; }
        public int MaxValues { get; set; }
    }
}
