/*
 * How values are added: keeping existing ones, after clearing all of them, or by adding or
 * changing.
 */
namespace Main.ViewModel
{
    public enum CISValuesChangeMode { AddWithoutClearingAnyExistingValue, AddAfterClearingAllExistingValues, AddOrChangeAllValues };
}
