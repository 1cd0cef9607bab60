namespace Main.ViewModel
{
    /// <summary>
    /// A control the values of a custom item specific are chosen in (CISListBox, CISComboBox).
    /// </summary>
    public interface CISEditControl
    {
        bool IsEnabled { get; set; }
    }
}
