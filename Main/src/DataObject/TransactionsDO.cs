namespace Main.DataObject
{
    /// <summary>
    /// The Transactions table (each row a sale (one line item of an order)): the names of the columns queries join and filter on.
    /// </summary>
    public static class TransactionsDO
    {
        public static class Columns
        {
            public const string OrderLineItemID = "OrderLineItemID";
            public const string OrderID = "OrderID";
        }
    }
}
