namespace Main.DataObject
{
    /// <summary>
    /// Names of the built-in listing views.
    /// </summary>
    public enum ListingViewNameEnum
    {
        Overview,
    }

    /// <summary>
    /// Names of the built-in product views.
    /// </summary>
    public enum ProductViewNameEnum
    {
        Overview,
    }

    /// <summary>
    /// Names of the built-in sales (transaction) views.
    /// </summary>
    public enum TransactionViewNameEnum
    {
        Overview,
    }
}
