namespace Main.DataObject
{
    /// <summary>
    /// The kind of release this build of the program is.
    /// </summary>
    public enum ReleaseTypeEnum
    {
        Production,
    }
}
