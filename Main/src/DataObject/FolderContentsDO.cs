namespace Main.DataObject
{
    /// <summary>
    /// The FolderContents table (each row an item placed in a folder): the names of the columns queries join and filter on.
    /// </summary>
    public static class FolderContentsDO
    {
        public static class Columns
        {
            public const string FolderID = "FolderID";
            public const string ContentID = "ContentID";
            public const string ContentType = "ContentType";
        }
    }
}
