namespace MWSClientCsRuntime
{
    /// <summary>
    /// States of an Amazon order, by the OrderStatus value the orders service gives and the
    /// AmznOrder table stores. Only the order filter takes it and no code names a state, so it
    /// holds none.
    /// </summary>
    public enum AmznOrderStatusEnum
    {
    }
}
