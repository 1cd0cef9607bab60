namespace Main.DatabaseManager
{
    /// <summary>
    /// Names of the inputs recorded with a use case's performance data.
    /// </summary>
    public enum PerformanceHeader
    {
        Sites,
        ForceRefresh,
    }
}
