namespace MWSClientCsRuntime
{
    /// <summary>
    /// Processing states of an MWS report request. A member's name is the ReportProcessingStatus
    /// value the service gives and the database stores.
    /// </summary>
    public enum ReportProcessingStatusEnum
    {
        _CANCELLED_,
        _DONE_,
        _DONE_NO_DATA_,
    }
}
