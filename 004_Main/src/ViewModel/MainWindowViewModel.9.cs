namespace Main.ViewModel
{
    public partial class MainWindowViewModel : BaseViewModel
    {
        /// <summary>
        /// The mode the description editors open in; views read it when they are built.
        /// </summary>
        public DescriptionEditorModesEnum DescriptionEditorMode { get; set; }
    }
}
