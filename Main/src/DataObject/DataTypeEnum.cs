namespace Main.DataObject
{
    /// <summary>
    /// The kind of value a query field holds; it decides how a search condition is written.
    /// </summary>
    public enum DataTypeEnum
    {
        String,
        Number,
        Amount,
        Date,
        Bool,
    }
}
