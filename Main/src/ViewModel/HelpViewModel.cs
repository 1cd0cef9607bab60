namespace Main.ViewModel
{
    /// <summary>
    /// A page of the help files, shown by HelpView. HelpPath is relative to the program's working
    /// folder, e.g. "Help/a.htm".
    /// </summary>
    public class HelpViewModel : BaseViewModel
    {
        public HelpViewModel(BaseViewModel owner)
            : base(owner)
        {
            this.Header = "Help";
        }

        public string HelpPath { get; set; }
    }
}
