/*
 * Holds static settings shared by every MainWindowViewModel instance, plus command handlers that
 * open child views, run test and stress routines, and save or restore the window layout. Window
 * geometry and the list of open child views are stored through DbManager as settings whose name is
 * a SettingNameEnum value followed by "_" and the Windows user name, so each user gets their own
 * layout. GetWindowState and GetViewModelsToOpen must parse exactly the formats SaveWindowState
 * writes. Most handlers build a child view model with this instance as parent and pass it to
 * AddViewModel, while the others call BLManager, use case handlers or the web service manager
 * directly.
 */
using Common;
using Main.DataObject;
using Main.DatabaseManager;
using Main.google;
using Main.Helper;
using Main.UseCaseHandlers;
using Main.ViewModel;
using Main.NormeVel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows;

namespace Main.ViewModel
{
    public partial class MainWindowViewModel : BaseViewModel
    {
        /// <summary>
        /// Static fields are shared by all instances and hold these values until something assigns
        /// them.
        /// </summary>
        internal static bool IsGrantedFreeSubsForLife = false;
        internal static bool IsReferralAccountOnly = false;

        internal static int MaxNbrOfPostsAllowedPerMonth = 0;

        internal static int MaxNbrOfTweetsAllowedPerMonth = 0;
        public static int MaxNbrOfSitesAllowed = 1;

        public static int MaxNbrOfeBayAccountsAllowed = 1;

        internal static bool StopFlagging = true;
        /// <summary>
        /// DateTime.MinValue means no flagging has happened yet, so any elapsed time measured from
        /// it is far above the minimum interval below.
        /// </summary>
        internal static DateTime lastFlaggedTime = DateTime.MinValue;

        /// <summary>
        /// The interval is in seconds, and 60 means one minute.
        /// </summary>
        internal static long MinElapseTimeBetweenFlaggingInSecs = 60;

        //Set this to true only during exe deployment, so that DB copied via FTP to server is for a valid/released set of subscriptions.
        internal static bool isDbUploadViaFTPEnabled = true;


        internal static bool IsInsertionOfWLLogoPermitted = false;//To insert a link to WL with a picture at the bottom of the products being listed

        internal static string MWSAccessKeyId = "YOUR_MWS_ACCESS_KEY_ID";
        internal static string MWSAccessSecret = "YOUR_MWS_ACCESS_SECRET";
        internal static string MWSSellerId = "YOUR_MWS_SELLER_ID";
        internal static string ApplicationName = "DordaNix";

        internal static long CUSTOMERID_SELTERA = 24097466;

        internal static long CUSTOMERID_GARVAVIK = 17145944;
        internal static long CUSTOMERID_TALROTEC = 49083404;

        internal static string WLSupportEmailID = "support@dordanix.example";

        internal static bool IsReviseListingsAcrossSitesFromCSVSetToRealTime = true;

        internal static bool UseWidthAndHeightForPicturesInTemplates = false;

        internal static bool ReComputeInventoryPostUpgrade = false;

        internal static bool RefreshSellerProfilesPostUpgrade = false;
        internal static bool RefreshNotPaidOrNotShippedSalesPostUpgrade = false;

        internal static bool RefreshCategoriesPostUpgrade = false;

        internal static bool IsEmailSyncEnabled = false;

        #region Command Implementation Methods
        /// <summary>
        /// Opens the Twitter login view as a child of this view model.
        /// </summary>
        private void TestGetTwitterAccessToken()
        {
            LoginToTwitterViewModel loginToTwitterViewModel = new LoginToTwitterViewModel(this);
            AddViewModel(loginToTwitterViewModel);
        }

        private void TestExtractAdTemplateProductDescription()
        {
            // Delegates the whole conversion test to BLManager and does not show a result here.
            BLManager.TestConvertDescriptionBackToUseAdTemplateTags();
        }       

        private void ManageSalesPromotions()
        {
            // When the feature is not available, the error message names the minimum subscription
            // level, and no view is opened.
            if (IsSalesPromotionAvailableToUser == false)
            {
                this.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.SalesPromotion);
                return;
            }

            ManageSalesPromotionsViewModel manageSalesPromotionsViewModel = new ManageSalesPromotionsViewModel(this);
            AddViewModel(manageSalesPromotionsViewModel);
        }        

        /// <summary>
        /// Saves the window geometry, and sometimes the list of open child views, under per-user
        /// setting names. Every exception is swallowed, so a failed save can't disturb closing or
        /// resizing.
        /// </summary>
        internal void SaveWindowState(double top, double left, double height, double width, WindowState windowState)
        {
            try
            {
                if (DbManager == null)
                {
                    //Dont log error, as its too verbose.
                    return;//Invalid configuration - so exit while saving context
                }

                // For example, this produces "WindowState_" followed by the user name.
                string settingName = SettingNameEnum.WindowState.ToString() + "_" + MainWindowViewModel.WindowsUserName;
                // For example, this produces "t=10,l=20,h=600,w=800,s=Normal". InvariantCulture
                // keeps "." as the decimal point, so no comma from a local number format can add
                // extra fields to the comma-separated value that GetWindowState splits.
                string settingValue = "t=" + top.ToString(CultureInfo.InvariantCulture) + ",l=" + left.ToString(CultureInfo.InvariantCulture) + ",h=" + height.ToString(CultureInfo.InvariantCulture) + ",w=" + width.ToString(CultureInfo.InvariantCulture) + ",s=" + windowState.ToString();
                DbManager.SaveSettings(settingName, settingValue);

                // The list of open views is written only when
                // GetSystemSuccessfullyConfiguredMessage returns null, empty or whitespace. In any
                // other case the list saved earlier is left as it is.
                if (String.IsNullOrWhiteSpace(GetSystemSuccessfullyConfiguredMessage()))
                {
                    string listOfViewModels = String.Empty;
                    if (ListOfViewModels != null && ListOfViewModels.Count > 0)
                    {
                        foreach (BaseViewModel childViewModel in ListOfViewModels)
                        {                            
                            // Each child view is written as one assembly-qualified type name per
                            // line. Types are recorded, not instance state.
                            listOfViewModels += childViewModel.GetType().AssemblyQualifiedName + Environment.NewLine;
                        }

                        // TrimEnd removes every trailing CR and LF character, so the stored list
                        // never ends in a blank line.
                        listOfViewModels = listOfViewModels.TrimEnd(Environment.NewLine.ToCharArray());//Remove the last newline char, before writing to file for easier parsing during extraction
                    }
                    else
                    {
                        // When there are no child views, the literal "None" is stored.
                        // GetViewModelsToOpen returns it as a single entry.
                        listOfViewModels = "None";
                    }                    

                    settingName = SettingNameEnum.ListOfOpenViews.ToString() + "_" + MainWindowViewModel.WindowsUserName;
                    DbManager.SaveSettings(settingName, listOfViewModels);
                }
            }
            catch (Exception)
            {
                //Dont log error, as its too verbose.
            }
        }

        /// <summary>
        /// Reads back the geometry written by SaveWindowState. When no valid value exists, the out
        /// values stay at 0,0,0,0 with Maximized.
        /// </summary>
        internal void GetWindowState(out double top, out double left, out double height, out double width, out WindowState windowState)
        {
            top = 0;
            left = 0;
            height = 0;
            width = 0;
            windowState = WindowState.Maximized;

            try
            {
                string settingName = SettingNameEnum.WindowState.ToString() + "_" + MainWindowViewModel.WindowsUserName;
                string settingValue = null;
                if (DbManager != null)
                {
                    // Passing null as the default makes a missing setting come back as null, which
                    // the whitespace check below treats as "nothing saved".
                    settingValue = DbManager.GetSettingValue(settingName, null);
                }

                if (String.IsNullOrWhiteSpace(settingValue))
                {
                    return;//There is no setting saved. Just return, using default values.
                }

                string[] settings = settingValue.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // Exactly five comma-separated fields are required. Any other count keeps the
                // defaults rather than risking misassigned values.
                if (settings == null || settings.Length != 5)
                {
                    return;
                }

                string[] tuple = null;

                //Top
                tuple = settings[0].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                // Each field is split on "=" and its second part is parsed, so "t=10.5" gives
                // 10.5. If a later field fails to parse, the catch leaves the earlier values
                // assigned and the rest at their defaults.
                top = Convert.ToDouble(tuple[1], CultureInfo.InvariantCulture);

                //Left
                tuple = settings[1].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                left = Convert.ToDouble(tuple[1], CultureInfo.InvariantCulture);

                //Height
                tuple = settings[2].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                height = Convert.ToDouble(tuple[1], CultureInfo.InvariantCulture);

                //Width
                tuple = settings[3].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                width = Convert.ToDouble(tuple[1], CultureInfo.InvariantCulture);

                //WindowState
                tuple = settings[4].Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                // This parses the enum name that windowState.ToString() wrote, such as "Maximized"
                // or "Normal".
                windowState = (WindowState)Enum.Parse(typeof(WindowState), tuple[1]);
            }
            catch (Exception)
            {
                //Dont log error, as its too verbose.
            }
        }

        /// <summary>
        /// Returns the type names saved as open views, or an empty list when nothing is saved or
        /// reading fails.
        /// </summary>
        private void GetViewModelsToOpen(out List<string> openViewModels)
        {
            openViewModels = new List<string>();
            #region Get list of view models to open
            try
            {
                string settingName = SettingNameEnum.ListOfOpenViews.ToString() + "_" + MainWindowViewModel.WindowsUserName;
                // DbManager is not checked for null here. A null DbManager throws, the catch
                // handles it, and the list is returned empty.
                string settingValue = DbManager.GetSettingValue(settingName, null);

                if (!String.IsNullOrWhiteSpace(settingValue))
                {
                    // Splitting on Environment.NewLine matches the separator SaveWindowState used,
                    // and RemoveEmptyEntries drops any blank lines.
                    string[] settings = settingValue.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string setting in settings)
                    {
                        openViewModels.Add(setting);
                    }
                }
            }
            catch (Exception)
            {
                //Dont log error, as its too verbose.
            }
            #endregion Get list of view models to open
        }

        /// <summary>
        /// Closes every open sales, sales-listing or sales-promotion child view.
        /// </summary>
        private void CloseAllSalesRelatedViews()
        {
            if (ListOfViewModels != null)
            {
                // The loop walks backwards so that indexes not yet visited stay valid if closing a
                // view removes it from ListOfViewModels.
                for (int i = ListOfViewModels.Count - 1; i >= 0; i--)
                {
                    BaseViewModel bVM = ListOfViewModels[i];
                    if (bVM is ManageSalesViewModel || bVM is ShowSalesViewModel || bVM is ManageSalesPromotionsViewModel)
                    {
                        bVM.CloseCommand.ExecuteInCallingThread(null);
                    }
                }
            }
        }

        private void TestSendDataToCloud()
        {
        }       

        private void TestDynamoDbCreateTables()
        {
        }

        private void TestSendDataToAzureCloud()
        {
            // Opens the cloud upload view as a child of this view model.
            SendDataToAzureCloudViewModel sndDataToAzureCloudVM = new SendDataToAzureCloudViewModel(this);
            AddViewModel(sndDataToAzureCloudVM);
        }

        private void TestAddItemManager()
        {
        }

        void TestGZIPCompression()
        {
            // Runs the compression of product descriptions through BLManager with no parameters.
            BLManager.CompressProductDescriptions();
        }

        private void TestStampsDotComAuthenticateUser()
        {
        }

        private void TestLoginToWLAccount()
        {
            NormeVelManager webSvcMgr = NormeVelManager.Instance;

            long customerId = 28270793;
            try
            {
                LoginResponse response = webSvcMgr.LoginToWLAccount(null, null, customerId);                
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
            }
        }

        private void DownloadMySQLInstaller()
        {
            // The installer view model is not passed to AddViewModel. It only starts the download.
            InstallMySQLCommunityServerViewModel installMySQLCommunityServerVM = new InstallMySQLCommunityServerViewModel(this);
            installMySQLCommunityServerVM.SQLServerSAPwd = "YOUR_SA_PASSWORD";
            // The confirmation field is set to the same value, so both password properties match
            // before the download starts.
            installMySQLCommunityServerVM.SQLServerSAPwd2 = installMySQLCommunityServerVM.SQLServerSAPwd;
            installMySQLCommunityServerVM.DownloadMySQLServerInstaller();
        }

        /// <summary>
        /// Times how long the listing editor takes to open and to step through every listing. It
        /// reports a running total and average after each step.
        /// </summary>
        private void TestOpenCloseListingEditor()
        {
            string query = DbManager.GetListingsViewSQL(null);
            DataView dataView = DbManager.ExecuteSelectSQL(query).AsDataView();
            string testResult = "Processing {0}/{1}, Total time (in ms): {2}, Avg time (in ms): {3}";
            int testCount = 0;
            // The loop runs once per row of the listings view. If there are no rows, nothing is
            // opened, timed or closed.
            int totalRecords = dataView.Count;
            double totalTime = 0;
            double avgTime = 0;
            
            #region Fake a selection of listings
            // A listings view model is built without being shown, and every row is marked as
            // selected, so the editor has a selection to step through.
            ShowListingsViewModel showListingsVM = new ShowListingsViewModel(this);
            showListingsVM.ListingsDataTable = dataView;
            showListingsVM.SelectedListings = new List<DataRowView>();
            foreach (DataRowView drv in showListingsVM.ListingsDataTable)
            {
                showListingsVM.SelectedListings.Add(drv);
            }
            #endregion Fake a selection of listings

            bool firstTime = true;
            CreateListingViewModel createListVM = null;
            while (testCount < totalRecords)
            {
                DateTime startTime = DateTime.UtcNow;

                #region Perform Operation
                //Open and close listing without performing any operation
                if (firstTime)
                {
                    firstTime = false;
                    createListVM = new CreateListingViewModel(showListingsVM);
                    // The first pass opens the editor in Revise mode on the first selected
                    // listing's ListingID. This index is only reached when there is at least one
                    // row.
                    createListVM.Initialize(ListingModesEnum.Revise, false, Convert.ToInt64(showListingsVM.SelectedListings[0]["ListingID"]));
                }
                else
                {
                    // Later passes reuse the same editor and advance it with NextCommand. Only the
                    // first timing includes construction.
                    createListVM.NextCommand.ExecuteInCallingThread(null);
                }
                #endregion Perform Operation

                DateTime endTime = DateTime.UtcNow;
                double diffInMs = (endTime - startTime).TotalMilliseconds;
                totalTime += diffInMs;
                testCount++;
                // For example, steps of 10, 20 and 30 ms give totalTime 60 and avgTime 60/3 = 20.
                avgTime = totalTime / testCount;

                this.Message = new InfoMessageType(String.Format(testResult, testCount, totalRecords, totalTime, avgTime));
            }

            if (createListVM != null)
            {                
                // The single editor is closed once after the last step.
                createListVM.CloseCommand.ExecuteInCallingThread(null);
            }
        }

        private void ManageAmznSales()
        {
            // Opens the product management view as a child of this view model.
            ManageShopifyProductsViewModel manageShopifyProductsVM = new ManageShopifyProductsViewModel(this);
            AddViewModel(manageShopifyProductsVM);
        }

        private void StressTestRefreshAllListings()
        {
            // The prefix follows the table name in the SQL and is used as its alias.
            string prefix = Main.DatabaseManager.BaseSQLServerDatabaseManagerType.GetTablePrefix(TableNamesEnum.Listing);
            // Selects every listing whose seller user ID appears in the seller accounts table.
            string sql = "SELECT eBayItemID, eBayUserID, ProductID FROM " +
                TableNamesEnum.Listing + " " + prefix +
               " " + SharedNonUIConstantsType.WHERE +
                " eBayUserID IN (" + "SELECT UserID FROM " + TableNamesEnum.eBaySellerAccounts + ")";

            DataTable listingInfos = DbManager.ExecuteSelectSQL(sql);
            Dictionary<string, string> eBayItemIDToUserIDMapping = new Dictionary<string, string>();
            Dictionary<string, long> eBayItemIDToProductID = new Dictionary<string, long>();
            foreach (DataRow dr in listingInfos.Rows)
            {
                string eBayItemId = dr["eBayItemID"] as string;
                string eBayUserId = dr["eBayUserID"] as string;
                long productId = Convert.ToInt64(dr["ProductID"]);
                
                //Modified this for performing Refresh on all records and not only the one with empty product ID
                
                if (eBayItemIDToUserIDMapping.ContainsKey(eBayItemId))
                {
                    continue;
                }
                
                // Only the first row for each item ID is kept. Both dictionaries are always added
                // to together, so they hold the same keys.
                eBayItemIDToUserIDMapping.Add(eBayItemId, eBayUserId);
                eBayItemIDToProductID.Add(eBayItemId, productId);
            }

            // The query above may take a long time, so a shutdown started meanwhile stops the test
            // before any import begins.
            if (ShutdownInitiated)
            {
                return;
            }

            if (eBayItemIDToUserIDMapping.Count > 0)
            {
                // The same item set is imported 500 times, with a new handler each time. The
                // console count is 1-based, from 1 to 500.
                for (int i = 0; i < 500; i++)
                {
                    System.Console.WriteLine("Iteration count: " + (i + 1));
                    long endItemTimeStamp;
                    ImportListingsUseCaseHandler importListingsUCH = new ImportListingsUseCaseHandler(false, false, false);                    
                    // Both date bounds are DateTime.MinValue and no main view model is passed. The
                    // returned end timestamp is discarded.
                    importListingsUCH.ImportListings(eBayItemIDToUserIDMapping, eBayItemIDToProductID, null, null, DateTime.MinValue, DateTime.MinValue
                        , true, true, out endItemTimeStamp, /*mainVM*/ null);
                }
            }
        }

        /// <summary>
        /// Gets Google tokens through AuthManager, stores them as settings, and then makes sure the
        /// Drive folder exists.
        /// </summary>
        private async void LoginToGoogleDrive()
        {
            Dictionary<string, string> tokenEndpointDecoded;
            try
            {
                AuthManager authManager = new AuthManager();
                // If token retrieval fails, the catch shows the error and returns before anything
                // is saved.
                tokenEndpointDecoded = await authManager.GetAccessToken();                
            }
            catch (Exception ex)
            {
                Message = new ErrorMessageType("Google authentication failed. Error: " + ex.Message);
                return;
            }

            // These values are read by key from the decoded token response.
            string accessToken = tokenEndpointDecoded["access_token"];
            string token_type = tokenEndpointDecoded["token_type"];
            string expires_in = tokenEndpointDecoded["expires_in"];
            string refresh_token = tokenEndpointDecoded["refresh_token"];
            

            #region Save tokens                    
            // Three values are saved under separate setting names: the access token, the token
            // type and the refresh token.
            DbManager.SaveSettings(DataObject.SettingNameEnum.WLGDAT.ToString(), accessToken);
            DbManager.SaveSettings(DataObject.SettingNameEnum.WLGDTT.ToString(), token_type);
            DbManager.SaveSettings(DataObject.SettingNameEnum.WLGDRT.ToString(), refresh_token);
            #endregion Save tokens

            // Folder creation runs only after the tokens are stored and uses the service returned
            // by GetDriveService.
            CreateFolderOnGoogleDriveIfRequired(GetDriveService());
        }      
        #endregion Command Implementation Methods
    }
}
