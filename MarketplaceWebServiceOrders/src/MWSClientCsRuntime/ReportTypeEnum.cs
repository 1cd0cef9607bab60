namespace MWSClientCsRuntime
{
    /// <summary>
    /// MWS report types. A member's name is the ReportType value sent to the service.
    /// </summary>
    public enum ReportTypeEnum
    {
        _GET_XML_BROWSE_TREE_DATA_,
        _GET_FLAT_FILE_OPEN_LISTINGS_DATA_,
        _GET_MERCHANT_LISTINGS_DATA_,
        _GET_MERCHANT_LISTINGS_DATA_BACK_COMPAT_,
        _GET_AFN_INVENTORY_DATA_,
    }
}
