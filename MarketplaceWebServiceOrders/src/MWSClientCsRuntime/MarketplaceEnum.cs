namespace MWSClientCsRuntime
{
    /// <summary>
    /// The Amazon marketplaces a seller account can use MWS on. Stored and parsed by name (e.g. the
    /// MWSEnabledOn column); AmznUtils gives each one's marketplace id and service URL.
    /// </summary>
    public enum MarketplaceEnum
    {
        CA,
        CN,
        DE,
        ES,
        FR,
        IN,
        IT,
        JP,
        MX,
        UK,
        US,
    }
}
