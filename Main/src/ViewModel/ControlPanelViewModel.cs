namespace Main.ViewModel
{
    /// <summary>
    /// View model of the control panel (ControlPanelView), held by the main window view model.
    /// </summary>
    public class ControlPanelViewModel : BaseViewModel
    {
        public ControlPanelViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Control Panel";
        }
    }
}
