using Common.DataObject;

namespace Main.DataObject
{
    /// <summary>
    /// A text field offered for bulk change, with the change chosen for it: what to search for,
    /// what to put in its place and how.
    /// </summary>
    public class TextFieldDO : BaseDOType
    {
        public string Name { get; set; }
        public bool IsMultiLine { get; set; }
        public bool IsCustom { get; set; }
        public bool IsChecked { get; set; }
        public int MaxLength { get; set; }
        public string SelectedTextChangeOption { get; set; }
        public string SelectedTextReplacementModeOption { get; set; }
        public string SearchFor { get; set; }
        public string ReplaceWith { get; set; }
        public bool MatchCase { get; set; }

        public TextFieldDO(string name, bool isMultiLine, bool isCustom)
        {
            this.Name = name;
            this.IsMultiLine = isMultiLine;
            this.IsCustom = isCustom;
        }
    }
}
