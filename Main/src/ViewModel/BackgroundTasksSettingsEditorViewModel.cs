/*
 * Defines a view model that only passes its owner to BaseViewModel and sets its header.
 */
namespace Main.ViewModel
{
    public class BackgroundTasksSettingsEditorViewModel : BaseViewModel
    {
        public BackgroundTasksSettingsEditorViewModel(BaseViewModel owner) : base(owner)
        {
            this.Header = "Background Tasks Settings Editor";
        }
    }
}
