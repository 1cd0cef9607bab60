/*
 * Output formats for export: comma-delimited text, tab-delimited text, or XML.
 */
namespace Main
{
    public enum ExportFormatsEnum
    {
        Comma_Delimited,
        Tab_Delimited,
        XML
    }
}
