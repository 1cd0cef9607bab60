namespace Main.ViewModel
{
    /// <summary>
    /// The screen of the help files generator.
    /// </summary>
    public class HTMLHelpFilesGeneratorViewModel : BaseViewModel
    {
        #region Constructor
        public HTMLHelpFilesGeneratorViewModel(BaseViewModel owner)
            : base(owner)
        {
            Header = "HTML Help Files";
        }
        #endregion
    }
}
