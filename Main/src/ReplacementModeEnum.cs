/*
 * Ways to change a text value: append, prepend, replace outright, or search by start, end or
 * containment, then replace either the match or the whole value.
 */
namespace Main
{
    public enum ReplacementModeEnum
    {
        Append,
        Prepend,
        Replace,
        SearchStartingWithAndReplaceSearchedValue,
        SearchStartingWithAndReplaceEntireValue,
        SearchEndingWithAndReplaceSearchedValue,
        SearchEndingWithAndReplaceEntireValue,
        SearchContainingAndReplaceSearchedValue,
        SearchContainingAndReplaceEntireValue
    }
}
