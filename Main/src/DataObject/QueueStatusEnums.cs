namespace Main.DataObject
{
    /// <summary>
    /// The priority of a queue entry; it is stored by name.
    /// </summary>
    public enum PriorityCodeType
    {
        Low,
    }

    /// <summary>
    /// Where a queue entry stands; it is stored by name.
    /// </summary>
    public enum CurrentStatusCodeType
    {
        Ready,
        InProgress,
        Completed,
    }

    /// <summary>
    /// How a completed queue entry ended; it is stored by name.
    /// </summary>
    public enum CompletionStatusCodeType
    {
        Success,
    }
}
