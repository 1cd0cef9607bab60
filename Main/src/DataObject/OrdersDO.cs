namespace Main.DataObject
{
    /// <summary>
    /// The Orders table (each row an order): the names of the columns queries join and filter on.
    /// </summary>
    public static class OrdersDO
    {
        public static class Columns
        {
            public const string OrderID = "OrderID";
            public const string SellerUserID = "SellerUserID";
            public const string SiteID = "SiteID";
            public const string IsArchived = "IsArchived";
        }
    }
}
