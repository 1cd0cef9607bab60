/*
 * Holds fixed user-interface strings: a shutdown notice shown when versions differ across
 * computers, placeholder prompts, field labels, bulk-edit replacement choices and a
 * subscription-level message.
 */
namespace Main
{
    /// <summary>
    /// Because the class is internal, these constants are visible only inside this assembly.
    /// </summary>
    internal static class MainUIConstantsType
    {
        public const string LOWER_VERSION_SHUTDOWN_MESSAGE = "This version of Wonder Lister is not the same as the version being run on your other computer(s). Since running different versions may result in loss or corrupt data, you must first upgrade this computer to the latest available version. Press OK to shutdown Wonder Lister.";

        public const string ENTER_DETAILS_BELOW_TO_CREATE_NEW_PRODUCT = "<Enter details below to create new product>";

        public const string NONE = "<None>";

        public const string SUCCESSFUL = "Successful";

        public const string TITLE = "Title";
        public const string SUBTITLE = "Sub Title";
        public const string DESCRIPTION = "Description";
        public const string CONDITION_DESCRIPTION = "Condition Description";
        public const string SKU = "SKU";

        /// <summary>
        /// These labels parallel ReplacementModeEnum: each of the three search labels combined with
        /// one of the two replace labels names one of its six search members.
        /// </summary>
        public const string APPEND = "Append";
        public const string PREPEND = "Prepend";
        public const string REPLACE = "Replace";
        public const string SEARCH_STARTING_WITH = "Search starting with";
        public const string SEARCH_ENDING_WITH = "Search ending with";
        public const string SEARCH_CONTAINING = "Search containing";
        public const string REPLACE_ONLY_WHAT_MATCHES = "Replace only what matches";
        public const string REPLACE_ENTIRE_VALUE = "Replace entire value";

        /// <summary>
        /// This is a composite format string whose only placeholder, {0}, is filled with the
        /// required subscription level name.
        /// </summary>
        public const string MINIMUM_SUBSCRIPTION_LEVEL_REQUIRED_MSG = "To use this feature, you must have at least {0} subscription level. To upgrade, please login to your account on http://www.sellerportal.example";
    }
}
