namespace Main.ViewModel
{
    /// <summary>
    /// How the HTML editors of descriptions open. A zero-initialised value means Normal.
    /// </summary>
    public enum DescriptionEditorModesEnum
    {
        Normal,
        SourceCode,
        eBayEditor,
        FACEBOOKSTOREEDITOR,
    }
}
