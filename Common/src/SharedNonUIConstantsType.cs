namespace Common
{
    /// <summary>
    /// Constants shared by the parts of the program that are not views. const values are copied
    /// into each use at compile time, so changing one needs a rebuild of every caller.
    /// </summary>
    public static class SharedNonUIConstantsType
    {
        /// <summary>
        /// Spaces on both sides, so it can be put between two parts of a statement as it is.
        /// </summary>
        public const string WHERE = " WHERE ";

        public const int MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_DURING_TRIAL = 1;
        public const string BULK_OPERATION_LIMITED_DURING_TRIAL = "During the trial period bulk operations are limited to one record at a time.";

        public const string SETTING_DIRECTORY_NAME_FOR_EXPORTED_CSVS = "DirectoryNameForExportedCSVs";
        public const string WL_CHAT_URL = "http://127.0.0.1/";
    }
}
