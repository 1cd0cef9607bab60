/*
 * Comparison operators for filter conditions, covering equality, ordering, text matching, ranges,
 * null checks and word matching in any order.
 */
namespace Main.ViewModel
{
    public enum OperationEnum
    {
        EqualTo,
        NotEqualTo,
        LessThan,
        LessThanEqualTo,
        GreaterThan,
        GreaterThanEqualTo,
        Contains,
        DoesNotContain,
        StartingWith,
        NotStartingWith,
        EndingWith,
        NotEndingWith,
        Between,
        IsNull,
        IsNotNull,

        AnyWordAnyOrder,
        AllWordsAnyOrder
    }
}
