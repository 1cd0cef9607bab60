/*
 * Ways a policy amount is computed: fixed amount or percentage, optionally plus expenses, or
 * standard.
 */
namespace Main.DataObject
{
    public enum PolicyTypeEnum
    {
        FixedAmount,
        FixedAmountPlusExpenses,
        FixedPercentage,
        FixedPercentagePlusExpenses,
        FixedPercentageOfTotalSaleValePlusExpenses,
        Standard
    }
}
