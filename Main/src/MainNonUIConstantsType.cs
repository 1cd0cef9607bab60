using System;

namespace Main
{
    /// <summary>
    /// Constants of the layer below the views. const values are copied into each use at compile
    /// time, so changing one needs a rebuild of every caller.
    /// </summary>
    internal static class MainNonUIConstantsType
    {
        public const string ENCODED_VALUE_1 = "g2ueECLwk3rZ1k1V50CnYfnVlNSjhf3eBMQCelkTQQKpEsmq9e9gl3yk31nQaer5akLY2jzT7IAVkWS4Xh6U";
        public const string ENCODED_VALUE_2 = "g48NIKe9QNOQRZEEqlE13HAbWC5KnNprjEDIBhf2n5nHW5bwsFEuZPStHWp3E3dV51LSPC7GBw8AC5k8LDtT";
        public const string ENCODED_VALUE_3 = "NLBUng9QGG8QsACYWj2Drv26j8lhJ5l1vi6qXThBfRg1um6JUxEUCnNJoXsjTwp40f9whCRBEYcsmZpZvV1l";
        public const string ENCODED_VALUE_4 = "Uiki1oNiFRDeRBA1DiULvMVLrfsQNl27Ot7NFEAFdWYkF8nPOnKb5SLw2dYGaFsL95zuuTZRcKotyaN76iYp";
        public const string ENCODED_VALUE_5 = "ZlRT1g5jYg31wutADs1Nvk4wA7Tc8dirf01unVe2ucVb59zmONVxM7PariaFe2kc0GHWg1PEMNAKYKp76LBv";
        public const string ENCODED_VALUE_10 = "1jWwRPip63gAgrjEXR3W2At3RzpFwn0QQxYNk5nJhTpFL0vFmoRRagc9C610BwFJvJieDghV2HiCrnatQu4F";
        public const string ENCODED_VALUE_11 = "SiCsLWkehXdfzbpMylhrspIKYMCxIYqPnk8sTImCEVVN4t1deF1jAqrvNVe0fnaXx8PwFSPbgaaV4GB1laGi";
        public const string ENCODED_VALUE_UNLIMITED = "BKNiFiueiVs9ceBFzFErNl11kFzZSBquCUkmwUUqMPp71WQ7ily09YVDlmqdWzyPulVtxGx776qp5pnOGuJD";

        public const string BILLING_METHOD_BASED_ON_ACTIVE_LISTINGS = "BasedOnActiveListings";
        public const string BILLING_METHOD_BASED_ON_SUBSCRIPTION_LEVEL = "BasedOnSubscriptionLevel";

        /// <summary>
        /// Each marker is a single character: the code that strips them skips exactly one
        /// character after the start marker.
        /// </summary>
        public const string CUSTOM_FIELD_START_MARKER = "{";
        public const string CUSTOM_FIELD_END_MARKER = "}";
        public const string CF_DB_COL_NM_PREFIX = "CF_";
        public const string STRING_TO_APPEND_FOR_CUSTOM_SORT = "_CustomSort";
        public const string CLEAR_ALL_VALUES = "<Clear all values>";
        public const string MOTORS_VEHICLE = "MOTORS_VEHICLE";
        public const string SETTING_DIRECTORY_NAME_FOR_EXPORTED_CSVS = "DirectoryNameForExportedCSVs";

        /// <summary>
        /// Pounds to kilograms and ounces to grams, for the products' metric weight columns.
        /// </summary>
        public const double KILOGRAMS_PER_POUND = 0.45359237;
        public const double GRAMS_PER_OUNCE = 28.349523125;

        public const int MAX_UPLOADER_TASKS = 5;
        public const int MAX_NBR_OF_SELECTED_RECORDS_ALLOWED_FOR_NON_SUBSCRIBER = 1;

        public const string WL_WEB_ROOT_ADDR = "http://127.0.0.1/";
        public const string WLWebRoot2Addr = "http://127.0.0.1/";
        public const string GOOGLE_DRIVE_BASE_PATH_FOR_UPLOADED_PICTURES = "https://drive.google.com/uc?export=view&id=";

        public static readonly DateTime END_OF_CENTURY = new DateTime(2099, 12, 31, 23, 59, 59, DateTimeKind.Utc);

        public static readonly string JOBS_DIRECTORY = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WonderLister", "Jobs");
        public static readonly string REPORTS_DIRECTORY = System.IO.Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "WonderLister", "Reports");

        /// <summary>
        /// The views read the reports directory under this name; it is created when missing, as
        /// the views save their exports straight into it.
        /// </summary>
        public static string ReportsDirectory
        {
            get { System.IO.Directory.CreateDirectory(REPORTS_DIRECTORY); return REPORTS_DIRECTORY; }
        }
    }
}
