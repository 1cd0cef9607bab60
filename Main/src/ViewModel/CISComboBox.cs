using System.Windows.Controls;

namespace Main.ViewModel
{
    /// <summary>
    /// One value of a custom item specific chosen from a drop-down list.
    /// </summary>
    public class CISComboBox : ComboBox, CISEditControl
    {
    }
}
