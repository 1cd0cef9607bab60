namespace MWSClientCsRuntime
{
    /// <summary>
    /// States of an Amazon order. A member's name is the OrderStatus value the Orders service
    /// returns and the AmznOrder table stores.
    /// </summary>
    public enum AmznOrderStatusEnum
    {
        PendingAvailability,
        Pending,
        Unshipped,
        PartiallyShipped,
        Shipped,
        InvoiceUnconfirmed,
        Canceled,
        Unfulfillable,
    }
}
