namespace MWSClientCsRuntime
{
    /// <summary>
    /// Processing states of an MWS report request. A member's name is the ReportProcessingStatus
    /// value the service returns.
    /// </summary>
    public enum ReportProcessingStatusEnum
    {
        _CANCELLED_,
        _DONE_,
        _DONE_NO_DATA_,
    }
}
