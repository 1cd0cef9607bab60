/*
 * Holds developer test routines for Google Drive, text encodings and Amazon MWS, plus the field
 * block that backs the main window view model's commands and its process-wide customer,
 * subscription and endpoint state. On the Drive path, TestGoogleOAuthAPI calls LoginToGoogleDrive,
 * then uploads one image, then lists files. Both the upload and the list build their own service
 * through GetDriveService, which authorizes, writes the token parts and folder id into the
 * settings store, and creates the Drive folder on first use. The upload and list guards read those
 * settings before any service is built, so they depend on an earlier GetDriveService run having
 * saved them. On the Amazon path, each test copies the same constants into a fresh manager;
 * marketplace pages are gathered and saved once, while report request pages are saved one page at
 * a time through a recursive overload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows;
using Main.Helper;
using Main.DataObject;
using Main.NormeVel;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    public partial class MainWindowViewModel : BaseViewModel
    {
        #region Test Code Commands
        /// <summary>
        /// Backing field for TestGoogleOAuthAPICommand; stays null until the property is first
        /// read.
        /// </summary>
        private RelayCommand _testGoogleOAuthAPICommand;
        public RelayCommand TestGoogleOAuthAPICommand
        {
            get
            {
                // The command is built on first read and the same instance is returned on every
                // later read, so every binding shares one command object.
                if (_testGoogleOAuthAPICommand == null)
                {
                    _testGoogleOAuthAPICommand = new RelayCommand(param => this.TestGoogleOAuthAPI(), false);
                }

                return _testGoogleOAuthAPICommand;
            }
        }

        /// <summary>
        /// Backing field for TestEnumerateEncodingsCommand, filled lazily by its getter in the same
        /// way.
        /// </summary>
        private RelayCommand _testEnumerateEncodingsCommand;
        public RelayCommand TestEnumerateEncodingsCommand
        {
            get
            {
                if (_testEnumerateEncodingsCommand == null)
                {
                    _testEnumerateEncodingsCommand = new RelayCommand(param => this.TestEnumerateEncodings(), false);
                }

                return _testEnumerateEncodingsCommand;
            }
        }

        /// <summary>
        /// Runs three steps in a fixed order. The upload reads a fixed local image path; if that
        /// file is absent, the upload returns without doing anything and the listing still runs.
        /// </summary>
        private void TestGoogleOAuthAPI()
        {
            LoginToGoogleDrive();
            UploadFileToGoogleDrive(@"F:\sampleimages\EX01.jpg");
            GetListOfFiles();
        }

        /// <summary>
        /// Builds an authorized Drive service on each call. It reads the client secrets from
        /// client_id.json in the working directory, authorizes against a token store under the
        /// user's Personal folder, saves the token parts to settings, and makes sure the Drive
        /// folder exists before returning. Upload and list each call it, so one test run authorizes
        /// and re-saves the tokens twice.
        /// </summary>
        private Google.Apis.Drive.v3.DriveService GetDriveService()
        {
            Google.Apis.Auth.OAuth2.UserCredential credential = null;
            using (var stream = new System.IO.FileStream("client_id.json", System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                // The store path is the Personal folder joined with .credentials/googledrive.json;
                // passing true to FileDataStore makes it use this as a full path rather than a
                // path under the application data folder.
                string folderPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                folderPath = System.IO.Path.Combine(folderPath, ".credentials/googledrive.json");
                // The token is stored under the key "user", so later calls reuse the stored token;
                // when the store holds none, the broker may start an interactive browser sign-in.
                // Reading .Result makes the calling thread wait until authorization finishes.
                credential = Google.Apis.Auth.OAuth2.GoogleWebAuthorizationBroker.AuthorizeAsync(
                    Google.Apis.Auth.OAuth2.GoogleClientSecrets.Load(stream).Secrets,
                    BLManager.Scopes,
                    "user",
                    System.Threading.CancellationToken.None,
                    new Google.Apis.Util.Store.FileDataStore(folderPath, true)).Result;
                // The message reports the token store path, not the secrets file that was read.
                Console.WriteLine("Credential file saved to: " + folderPath);
            }

            // The three token parts are read only after authorization has completed, so credential
            // is set here.
            var accessToken = credential.Token.AccessToken;
            var tokenType = credential.Token.TokenType;
            var refreshToken = credential.Token.RefreshToken;

            //Save Access Token Details to data table
            DbManager.SaveSettings(SettingNameEnum.WLGDAT.ToString(), accessToken);
            // Each part goes to its own setting; WLGDAT holds the access token that the upload and
            // list guards later check and attach to their requests.
            DbManager.SaveSettings(SettingNameEnum.WLGDTT.ToString(), tokenType);
            // The refresh token is saved alongside the access token and token type in the same
            // settings store.
            DbManager.SaveSettings(SettingNameEnum.WLGDRT.ToString(), refreshToken);

            // Create Drive API service.
            var service = new Google.Apis.Drive.v3.DriveService(new Google.Apis.Services.BaseClientService.Initializer()
            {
                HttpClientInitializer = credential,
                ApplicationName = ApplicationName,
            });

            // Runs before the return so that a caller reading WLGDFL afterwards finds a folder id
            // once a service has been built.
            CreateFolderOnGoogleDriveIfRequired(service);

            return service;
        }


        //https://developers.google.com/drive/v3/web/folder
        private void CreateFolderOnGoogleDriveIfRequired(Google.Apis.Drive.v3.DriveService driveService)
        {
            var folderWLGDFL = DbManager.GetSettingValue(SettingNameEnum.WLGDFL.ToString());
            if (!string.IsNullOrWhiteSpace(folderWLGDFL))
            {
                //don't create folder
            }
            else
            {
                // The folder is named CustomerUserId, an underscore, then CustomerId; for example,
                // "u1" and 42 give "u1_42". The folder MIME type makes Drive create a folder
                // rather than an ordinary file.
                Google.Apis.Drive.v3.Data.File driveFile = new Google.Apis.Drive.v3.Data.File { Name = String.Concat(CustomerUserId, "_", CustomerId), MimeType = "application/vnd.google-apps.folder" };

                var request = driveService.Files.Create(driveFile);
                // Asking only for "id" keeps the response to the single value that is saved below.
                request.Fields = "id";
                Google.Apis.Drive.v3.Data.File file = request.Execute();
                DbManager.SaveSettings(SettingNameEnum.WLGDFL.ToString(), file.Id);
                Console.WriteLine("Folder ID: " + file.Id);
            }

        }


        /// <summary>
        /// Uploads one local image into the stored Drive folder. Three guards return silently: a
        /// file that does not exist, a blank WLGDAT, and a blank WLGDFL. Both settings are written
        /// by GetDriveService and the folder method, so on an empty settings store the first upload
        /// returns before any service is built.
        /// </summary>
        private void UploadFileToGoogleDrive(string filename)
        {
            if (!System.IO.File.Exists(filename))
            {
                return;
            }

            var accessTokenWLGDAT = DbManager.GetSettingValue(SettingNameEnum.WLGDAT.ToString());
            if (string.IsNullOrWhiteSpace(accessTokenWLGDAT))
            {
                return;
            }

            var folderWLGDFL = DbManager.GetSettingValue(SettingNameEnum.WLGDFL.ToString());
            if (string.IsNullOrWhiteSpace(folderWLGDFL))
            {
                return;
            }

            //https://developers.google.com/drive/v3/web/mime-types
            var contentType = Path.GetExtension(filename);

            string mimeType = null;

            // The comparisons are case-sensitive, so ".PNG" does not match here. It falls through
            // to image/jpeg, as does any other extension and a name with no extension.
            if (contentType == ".bmp")
            {
                mimeType = "image/bmp";
            }
            else if (contentType == ".gif")
            {
                mimeType = "image/gif";
            }
            else if (contentType == ".png")
            {
                mimeType = "image/png";
            }
            else
            {
                mimeType = "image/jpeg";
            }
            
            // The service is built only after all three guards have passed.
            var driveService = GetDriveService();

            // Description stores the full local path, Name only the file name, and Parents puts
            // the new file inside the folder whose id is in WLGDFL.
            Google.Apis.Drive.v3.Data.File body = new Google.Apis.Drive.v3.Data.File
            {
                Name = System.IO.Path.GetFileName(filename),
                MimeType = mimeType,
                Description = filename,
                Parents = new List<string> { folderWLGDFL }
            };

            Google.Apis.Drive.v3.Data.File uploadedFile;

            // The stream is opened for reading the file and disposed when the block ends, whether
            // the upload succeeds or throws.
            using (var stream = new System.IO.FileStream(filename, System.IO.FileMode.Open))
            {
                var request = driveService.Files.Create(body, stream, mimeType);
                // The request carries the access token that was read before GetDriveService ran
                // and saved the token parts again.
                request.OauthToken = accessTokenWLGDAT;
                // Limits the returned metadata to these four fields; ResponseBody holds them after
                // Upload finishes.
                request.Fields = "id, name, webContentLink, webViewLink";

                request.Upload();
                uploadedFile = request.ResponseBody;
            }

        }

        /// <summary>
        /// Prints every file visible in the user's Drive, page by page. It returns silently when no
        /// access token is stored.
        /// </summary>
        private void GetListOfFiles()
        {
            //Get a list of all files in google drive
            var accessTokenWLGDAT = DbManager.GetSettingValue(SettingNameEnum.WLGDAT.ToString());
            if (string.IsNullOrWhiteSpace(accessTokenWLGDAT))
            {
                return;
            }

            var driveService = GetDriveService();

            //https://developers.google.com/drive/v3/reference/files/list
            String pageToken = null;
            // The first request has a null PageToken and gets the first page; each reply's
            // NextPageToken is fed into the next request, and a null token ends the loop.
            do
            {
                var request = driveService.Files.List();
                request.OauthToken = accessTokenWLGDAT;
                // A null query applies no filter, and Spaces "drive" limits the listing to the
                // user's Drive space.
                request.Q = null;
                request.Spaces = "drive";
                // nextPageToken has to be among the requested fields; without it the reply carries
                // no token and the loop would stop after the first page.
                request.Fields = "nextPageToken, files(id, name, webContentLink, webViewLink)";
                request.PageToken = pageToken;
                var result = request.Execute();
                // Each printed line shows the name, id and both links; a link not returned for a
                // file prints as empty.
                foreach (var file in result.Files)
                {
                    Console.WriteLine(String.Format("Found file: {0} ({1}) ({2}) ({3})",file.Name, file.Id, file.WebContentLink, file.WebViewLink));
                }
                pageToken = result.NextPageToken;
            } while (pageToken != null);

        }


        /// <summary>
        /// Prints one line per encoding the runtime reports, with its code page, display name and
        /// name.
        /// </summary>
        private void TestEnumerateEncodings()
        {
            var encodings = Encoding.GetEncodings();
            foreach (EncodingInfo encodingInfo in encodings)
            {
                Console.WriteLine(string.Format("Codepage:{0}, Display name:{1}, Name:{2}", encodingInfo.CodePage, encodingInfo.DisplayName, encodingInfo.Name));
            }
        }
        #endregion

        #region Test Code Commands
        /// <summary>
        /// Backing field for TestManageAmazonOrdersCommand, created lazily by its getter.
        /// </summary>
        private RelayCommand _testManageAmazonOrdersCommand;
        public RelayCommand TestManageAmazonOrdersCommand
        {
            get
            {
                if (_testManageAmazonOrdersCommand == null)
                {
                    _testManageAmazonOrdersCommand = new RelayCommand(param => this.TestManageAmazonOrders(), false);
                }

                return _testManageAmazonOrdersCommand;
            }
        }


        /// <summary>
        /// Backing field for DownloadAmznXSDsCommand, created lazily by its getter.
        /// </summary>
        private RelayCommand _downloadAmznXSDsCommand;
        public RelayCommand DownloadAmznXSDsCommand
        {
            get
            {
                if (_downloadAmznXSDsCommand == null)
                {
                    _downloadAmznXSDsCommand = new RelayCommand(param => this.DownloadAmznXSDs(), false);
                }

                return _downloadAmznXSDsCommand;
            }
        }


        #endregion


        #region Amazon Test API Credentials
        /// <summary>
        /// Every Amazon test method copies these constants into locals and passes them, in this
        /// order, to a new manager.
        /// </summary>
        private const string AMZN_TEST_ACCESS_KEY = "YOUR_AWS_ACCESS_KEY";
        private const string AMZN_TEST_SECRET_KEY = "YOUR_AWS_SECRET_KEY";
        private const string AMZN_TEST_APPNAME = "Wonder Lister";
        private const string AMZN_TEST_APP_VERSION = "04.00.000";
        private const string AMZN_TEST_SELLER_ID = "YOUR_SELLER_ID";
        /// <summary>
        /// Stored as an enum value; the report list test turns it into the marketplace id string
        /// with AmznUtils.GetMarketPlaceID.
        /// </summary>
        private const MWSClientCsRuntime.MarketplaceEnum AMZN_TEST_MWS_ENABLED_ON = MWSClientCsRuntime.MarketplaceEnum.US;

        #endregion

        #region Amazon Test Code
        /// <summary>
        /// Lists the seller's marketplace participations and stores the marketplaces. The manager
        /// is built before the try block, while errors from the list call or the save are caught
        /// and only their message is printed.
        /// </summary>
        private void TestAmazonListMarketPlaceParticipationsAPI()
        {
            var accessKeyID = AMZN_TEST_ACCESS_KEY;
            var secretAccessKEY = AMZN_TEST_SECRET_KEY;
            var appName = AMZN_TEST_APPNAME;
            var appVersion = AMZN_TEST_APP_VERSION;
            var sellerID = AMZN_TEST_SELLER_ID;
            var marketPlaceID = AMZN_TEST_MWS_ENABLED_ON;


            // LogManager is passed to the manager together with the credentials and the
            // marketplace.
            MarketplaceWebServiceSellers.MWSSellersAPIManager mwsSellersAPIManager = new MarketplaceWebServiceSellers.MWSSellersAPIManager(accessKeyID, secretAccessKEY, appName, appVersion, sellerID, marketPlaceID, LogManager);


            try
            {

                //Get list of all Amazon for this Seller Id
                MarketplaceWebServiceSellers.Model.ListMarketplaceParticipationsResponse response = mwsSellersAPIManager.ListMarketplaceParticipations();

                //Save the Market places in Settings table
                SaveAmznListMarketplaceParticipationsResponseInDb(sellerID, mwsSellersAPIManager, response);

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }


        /// <summary>
        /// Gathers marketplaces from the first response and every next-token page, then saves them
        /// in one call. It returns without saving when the first response has no result, or when
        /// that result has neither a marketplace list nor a participation list. Example: a first
        /// page with 2 marketplaces and token T1, then a second page with 3 and no token, leads to
        /// one save of 5.
        /// </summary>
        private void SaveAmznListMarketplaceParticipationsResponseInDb(string sellerId, MarketplaceWebServiceSellers.MWSSellersAPIManager mwsSellersAPIManager, MarketplaceWebServiceSellers.Model.ListMarketplaceParticipationsResponse response)
        {
            if (!response.IsSetListMarketplaceParticipationsResult())
            {
                return;
            }

            var theListMarketplaceParticipationsResult = response.ListMarketplaceParticipationsResult;

            if (!theListMarketplaceParticipationsResult.IsSetListMarketplaces() && !theListMarketplaceParticipationsResult.IsSetListParticipations())
            {
                return;
            }

            // Only the marketplaces are stored. Participations are checked for presence but never
            // saved. The marketplaces of every page are saved together at the end, as each save
            // removes the seller's marketplaces that its list does not hold.
            List<MarketplaceWebServiceSellers.Model.Marketplace> marketplaces = new List<MarketplaceWebServiceSellers.Model.Marketplace>();
            // Both checks are needed before reading the list; a result that holds only
            // participations adds nothing here.
            if (theListMarketplaceParticipationsResult.IsSetListMarketplaces() && theListMarketplaceParticipationsResult.ListMarketplaces.IsSetMarketplace())
            {
                marketplaces.AddRange(theListMarketplaceParticipationsResult.ListMarketplaces.Marketplace);
            }


            // Starts as empty, so when the first result carries no token the loop below is
            // skipped.
            string nextToken = string.Empty;

            if (theListMarketplaceParticipationsResult.IsSetNextToken())
            {
                nextToken = theListMarketplaceParticipationsResult.NextToken;
            }


            // Follows next tokens one page at a time, gathering each page's marketplaces.
            // A whitespace-only token also ends the loop.
            while (!string.IsNullOrWhiteSpace(nextToken))
            {
                // Each pass makes one call with the current token.
                MarketplaceWebServiceSellers.Model.ListMarketplaceParticipationsByNextTokenResponse nextTokenResponse = mwsSellersAPIManager.ListMarketplaceParticipationsByNextToken(nextToken); 

                // Any page without a result or without lists ends the walk. The pages already read
                // are saved.
                if (!nextTokenResponse.IsSetListMarketplaceParticipationsByNextTokenResult())
                {
                    break;
                }
                var theListMarketplaceParticipationsByNextTokenResult = nextTokenResponse.ListMarketplaceParticipationsByNextTokenResult;

                if (!theListMarketplaceParticipationsByNextTokenResult.IsSetListMarketplaces() && !theListMarketplaceParticipationsByNextTokenResult.IsSetListParticipations())
                {
                    break;
                }

                // The same two checks as on the first page guard reading this page's marketplaces.
                if (theListMarketplaceParticipationsByNextTokenResult.IsSetListMarketplaces() && theListMarketplaceParticipationsByNextTokenResult.ListMarketplaces.IsSetMarketplace())
                {
                    marketplaces.AddRange(theListMarketplaceParticipationsByNextTokenResult.ListMarketplaces.Marketplace);
                }


                // A page without a next token ends the loop; otherwise its token drives the next
                // pass.
                if (!theListMarketplaceParticipationsByNextTokenResult.IsSetNextToken())
                {
                    break;
                }
                nextToken = theListMarketplaceParticipationsByNextTokenResult.NextToken;

            }

            // With zero marketplaces gathered, no save is made, so the marketplaces already stored
            // for the seller stay as they are.
            if (marketplaces.Count > 0)
            {
                BaseViewModel.DbManager.SaveAmznSellerMarketPlaces(sellerId, marketplaces);
            }

        }

        /// <summary>
        /// Sends a report request with forceReportRequest false and no start time, and does not
        /// examine the response. Any exception, including one from building the manager, is caught
        /// and dropped.
        /// </summary>
        private void TestAmazonRequestReport_BTG()
        {
            var accessKeyID = AMZN_TEST_ACCESS_KEY;
            var secretAccessKEY = AMZN_TEST_SECRET_KEY;
            var appName = AMZN_TEST_APPNAME;
            var appVersion = AMZN_TEST_APP_VERSION;
            var sellerID = AMZN_TEST_SELLER_ID;
            var marketPlaceID = AMZN_TEST_MWS_ENABLED_ON;

            try
            {
                MarketplaceWebServiceReports.MWSReportsAPIManager mwsReportsAPIManager = new MarketplaceWebServiceReports.MWSReportsAPIManager(accessKeyID, secretAccessKEY, appName, appVersion, sellerID, marketPlaceID, LogManager);

                // These two values are passed straight into the browse tree report request.
                bool forceReportRequest = false;
                string startDateAndTimeString = null;

                MarketplaceWebServiceReports.Model.RequestReportResponse response = mwsReportsAPIManager.RequestReport_BrowseTreeGuideReport(forceReportRequest, startDateAndTimeString);

            }
            catch (Exception) {}
        }


        /// <summary>
        /// Sends a product inventory report request with the test credentials; the response is not
        /// read here, and any exception is caught and dropped.
        /// </summary>
        private void TestAmazonInventoryReportAPI()
        {
            var accessKeyID = AMZN_TEST_ACCESS_KEY;
            var secretAccessKEY = AMZN_TEST_SECRET_KEY;
            var appName = AMZN_TEST_APPNAME;
            var appVersion = AMZN_TEST_APP_VERSION;
            var sellerID = AMZN_TEST_SELLER_ID;
            var marketPlaceID = AMZN_TEST_MWS_ENABLED_ON;

            try
            {
                MarketplaceWebServiceReports.MWSReportsAPIManager mwsReportsAPIManager = new MarketplaceWebServiceReports.MWSReportsAPIManager(accessKeyID, secretAccessKEY, appName, appVersion, sellerID, marketPlaceID, LogManager);

                MarketplaceWebServiceReports.Model.RequestReportResponse response = mwsReportsAPIManager.RequestReport_ProductInventoryReport();

            }
            catch (Exception) { }
        }


        /// <summary>
        /// Sends an active listings report request; as in the other report tests, any exception is
        /// caught and dropped.
        /// </summary>
        private void TestAmazonRequestReport_ActiveListingsReport()
        {
            var accessKeyID = AMZN_TEST_ACCESS_KEY;
            var secretAccessKEY = AMZN_TEST_SECRET_KEY;
            var appName = AMZN_TEST_APPNAME;
            var appVersion = AMZN_TEST_APP_VERSION;
            var sellerID = AMZN_TEST_SELLER_ID;
            var marketPlaceID = AMZN_TEST_MWS_ENABLED_ON;

            try
            {
                MarketplaceWebServiceReports.MWSReportsAPIManager mwsReportsAPIManager = new MarketplaceWebServiceReports.MWSReportsAPIManager(accessKeyID, secretAccessKEY, appName, appVersion, sellerID, marketPlaceID, LogManager);

                MarketplaceWebServiceReports.Model.RequestReportResponse response = mwsReportsAPIManager.RequestReport_ActiveListingsReport();

            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reads the seller's report requests and saves each one under the seller id and the
        /// marketplace id string. A next token hands the rest of the pages to the overload below.
        /// The manager is built outside the try block.
        /// </summary>
        private void TestAmazonGetReportListAPI()
        {
            var accessKeyID = AMZN_TEST_ACCESS_KEY;
            var secretAccessKEY = AMZN_TEST_SECRET_KEY;
            var appName = AMZN_TEST_APPNAME;
            var appVersion = AMZN_TEST_APP_VERSION;
            var sellerID = AMZN_TEST_SELLER_ID;
            var marketPlaceID = AMZN_TEST_MWS_ENABLED_ON;

            MarketplaceWebServiceReports.MWSReportsAPIManager mwsReportsAPIManager = new MarketplaceWebServiceReports.MWSReportsAPIManager(accessKeyID, secretAccessKEY, appName, appVersion, sellerID, marketPlaceID, LogManager);


            try
            {

                //Get list of all Amazon Reports for this Seller Id

                MarketplaceWebServiceReports.Model.GetReportRequestListResponse response = mwsReportsAPIManager.GetReportRequestList(null,null,null);
                
                // Converted once here and passed on to every page, so every saved request carries
                // the same marketplace id.
                var mpId = MWSClientCsRuntime.AmznUtils.GetMarketPlaceID(marketPlaceID);

                if (response.IsSetGetReportRequestListResult())
                {
                    if (response.GetReportRequestListResult.IsSetReportRequestInfo())
                    {
                        foreach (MarketplaceWebServiceReports.Model.ReportRequestInfo info in response.GetReportRequestListResult.ReportRequestInfo)
                        {
                            BaseViewModel.DbManager.SaveReportRequest(sellerID, mpId, info);
                        }
                    }

                    if (response.GetReportRequestListResult.IsSetNextToken())
                    {
                        TestAmazonGetReportListAPI(mwsReportsAPIManager, sellerID, mpId, response.GetReportRequestListResult.NextToken);
                    }
                }
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Handles one next-token page per call and calls itself for the following page, so the
        /// recursion depth grows by one per page. Each level has its own try block: if page 3
        /// throws, pages 1 and 2 remain saved, and the callers return normally.
        /// </summary>
        private void TestAmazonGetReportListAPI(MarketplaceWebServiceReports.MWSReportsAPIManager mwsReportsAPIManager, string sellerId, string marketplaceId, string nextToken)
        {
            try
            {
                MarketplaceWebServiceReports.Model.GetReportRequestListByNextTokenResponse nextTokenResponse = mwsReportsAPIManager.GetReportRequestListByNextTokenRequest(nextToken);

                if (nextTokenResponse.IsSetGetReportRequestListByNextTokenResult())
                {
                    if (nextTokenResponse.GetReportRequestListByNextTokenResult.IsSetReportRequestInfo())
                    {
                        foreach (MarketplaceWebServiceReports.Model.ReportRequestInfo info in nextTokenResponse.GetReportRequestListByNextTokenResult.ReportRequestInfo)
                        {
                            BaseViewModel.DbManager.SaveReportRequest(sellerId, marketplaceId, info);
                        }
                    }

                    // A page without a next token ends the recursion.
                    if (nextTokenResponse.GetReportRequestListByNextTokenResult.IsSetNextToken())
                    {
                        TestAmazonGetReportListAPI(mwsReportsAPIManager, sellerId, marketplaceId, nextTokenResponse.GetReportRequestListByNextTokenResult.NextToken);
                    }
                }
            }

            catch (Exception)
            {

            }
        }
  
        #endregion

        #region Fields
        /// <summary>
        /// Backing fields for the view model's commands, option flags and status text.
        /// </summary>
        private RelayCommand _createShopifyProductsUsingExcelCommand;
        private RelayCommand _manageShopifyProductsCommand;
        private RelayCommand _testLoginToShopifyStoreCommand;
        private RelayCommand _testShopifyAddProductAPICommand;
        private RelayCommand _testShopifyImportUsingExcelCommand;
        private RelayCommand _testShopifyCreateProductsFromDbCommand;
        private RelayCommand _testShopifyGetAllProductsAPICommand;
        private RelayCommand _testShopifyUpdateVariantQuantityAPICommand;
        private RelayCommand _hideToolBarCommand;
        private RelayCommand _switchDatabaseCommand;
        private RelayCommand _closeAllTabsCommand;
        private RelayCommand _importFromBlackthorneCommand;
        private RelayCommand _showPicturesForProductCommand;
        private RelayCommand _testCategorySelectorCommand;
        private RelayCommand _bulkListerCommand;
        private RelayCommand _manageListingsCommand;
        private RelayCommand _manageListingTemplatesCommand;
        private RelayCommand _createListingTemplatesFromCSVFileCommand;
        private RelayCommand _createListingsFromCSVFileCommand;
        private RelayCommand _updateListingsFromCSVFileCommand;
        private RelayCommand _endListingsFromCSVFileCommand;
        private RelayCommand _reviseListingsAcrossSitesFromCSVFilesCommand;
        private RelayCommand _updateProductsFromCSVFileCommand;
        private RelayCommand _manageSalesCommand;
        private RelayCommand _manageAmznSalesCommand;
        private RelayCommand _manageOrdersCommand;
        private RelayCommand _addProductCommand;
        private RelayCommand _manageBestOffersCommand;
        private RelayCommand _manageListingAutomationRulesCommand;
        private RelayCommand _addOrderCommand;
        private RelayCommand _manageeBayAccountsCommand;
        private RelayCommand _manageSitesCommand;
        private RelayCommand _manageUsersCommand;
        private RelayCommand _refresheBayDetailsCommand;
        private RelayCommand _refreshCategoriesCommand;
        private RelayCommand _refreshCategorySpecificsCommand;
        private RelayCommand _refreshCharitiesCommand;
        private RelayCommand _refreshDescriptionTemplatesCommand;
        private RelayCommand _refreshUserPreferencesCommand;
        private RelayCommand _refreshStoreCommand;
        private RelayCommand _refreshCompatibilitiesCommand;
        private RelayCommand _refreshAccountCommand;
        private RelayCommand _importListingsFromeBayCommand;
        private RelayCommand _importOrdersFromeBayCommand;
        private RelayCommand _importBestOffersFromeBayCommand;
        private RelayCommand _refreshBusinessProfilesCommand;
        private RelayCommand _refreshFeedbackCommand;
        private RelayCommand _manageQueueEntriesCommand;
        private RelayCommand _getAllBiddersCommand;
        private RelayCommand _getMyMessagesCommand;
        private RelayCommand _executeGetUserDisputesCommand;
        private RelayCommand _testGetShippingDiscountProfilesAPICommand;
        private RelayCommand _testEvaluateCommand;
        private RelayCommand _removePoweredByWLLogoOnListingsCommand;
        private RelayCommand _runAllLMSTestsCommand;
        private RelayCommand _testImageSizeCommand;
        private RelayCommand _testCSVExportColumnNamesMapperCommand;
        private RelayCommand _testReConfigureProductsDescriptionTableCommand;
        private RelayCommand _testInitialImportOfListingsCommand;
        private RelayCommand _testAutoConfigureUICommand;
        private RelayCommand _recoverWronglyUpdatedVariationQuantitiesCommand;
        private RelayCommand _executeGetApiAccessRulesCommand;
        private RelayCommand _managePreferencesCommand;
        private RelayCommand _testConnectionToeBayCommand;
        private RelayCommand _toolsOptionsCommand;
        private RelayCommand _userGuideCommand;
        private RelayCommand _discussionBoardsCommand;
        private RelayCommand _contactUSCommand;
        private RelayCommand _showSystemInfoCommand;
        private RelayCommand _wlRegistrationCommand;
        private RelayCommand _selectPaymentProfileCommand;
        private RelayCommand _selectReturnPolicyProfileCommand;
        private RelayCommand _getBuyerDetailsCommand;
        private RelayCommand _selectDomesticShippingServicesCommand;
        private RelayCommand _selectIntlShippingServicesCommand;
        private RelayCommand _findProductsCommand;
        private RelayCommand _findProductsUsingShoppingCommand;
        private RelayCommand _executeGetFeedbackLeftByOthersForMeCommand;
        private RelayCommand _executeGetFeedbackLeftByMeForOthersCommand;
        private RelayCommand _executeGetSellerEventsCommand;
        private RelayCommand _executeGetCompatibilitySearchNamesCommand;
        private RelayCommand _productLedgerReportCommand;
        private RelayCommand _showItemFeesLedgerCommand;
        private RelayCommand _showSalesTaxReportCommand;
        private RelayCommand _showSalesReportCommand;
        private RelayCommand _showConsignorReportCommand;
        private RelayCommand _generateHTMLHelpFilesCommand;
        private RelayCommand _registerTestAccountCommand;
        private RelayCommand _loginToWLAccountCommand;
        private RelayCommand _sendDatabaseToCustomerSupportCommand;
        private RelayCommand _checkForUpdatesCommand;
        private RelayCommand _testGetTwitterAccessTokenCommand;
        private RelayCommand _testExtractAdTemplateProductDescriptionCommand;
        private RelayCommand _testSendDataToCloudCommand;
        private RelayCommand _testDynamoDbCreateTablesCommand;
        private RelayCommand _testSendDataToAzureCloudCommand;
        private RelayCommand _testAddItemManagerCommand;
        private RelayCommand _testGZIPCompressionCommand;
        private RelayCommand _testAmazonProductEditorCommand;
        private RelayCommand _testAmazonListMarketPlaceParticipationsAPIsCommand;
        private RelayCommand _testAmazonAPIsCommand;
        private RelayCommand _testAmazonListOrdersAPICommand;
        private RelayCommand _testAmazonGetReportListAPICommand;
        private RelayCommand _testAmazonGetReportScheduleListAPICommand;
        private RelayCommand _testAmazonInventoryReportAPICommand;
        private RelayCommand _testAmazonGetActiveListingsReportAPICommand;
        private RelayCommand _testAmazonRequestReport_BTG_Command;
        private RelayCommand _testAmazonSaveBTGCommand;
        private RelayCommand _testAmazonSaveInventoryCommand;
        private RelayCommand _testAmazonSaveListingsCommand;
        private RelayCommand _testMAmazonGetMatchingProductForIdCommand;
        private RelayCommand _testManageAmazonReportRequestsCommand;
        private RelayCommand _testStampsDotComAuthenticateUserCommand;
        private RelayCommand _testLoginToWLAccountCommand;
        private RelayCommand _downloadMySQLInstallerCommand;
        private RelayCommand _testOpenCloseListingEditorCommand;
        private RelayCommand _stressTestGetItemAPICommand;
        private RelayCommand _manageSalesPromotionsCommand;
        /// <summary>
        /// Holds the control panel view model object.
        /// </summary>
        private ControlPanelViewModel _controlPanelViewModelObj;
        private bool _showTitleBar;
        private bool _showDescriptionHTML;
        private bool _showDescriptionVisual;
        private bool _useGoogleDrive;
        private bool _deleteItemIfSuccessfullySubmitted;
        private bool _doNotUpdatePriceOneBay;
        private bool _isImportFromBlackthorneOptionVisible;
        private bool _isShopifyMenuVisible;
        private bool _isUpdateProductsUsingFlatFileAvailableToUser;
        private bool _showToolBar;
        private bool _showSchedulingOptions;
        private string _queueProcessorStatus;
        private string _appVersionString;
        private bool _isMainWindowVisible;
        private string _splashMessage;
        private string _splashMessage1;
        private string _splashMessage2;
        private string _statusBarMessage;
        private string _isSystemSuccessfullyConfigured;
        private string _databaseConnectedTo;
        private bool _showToolTips;
        private int _selectedFontSize;
        /// <summary>
        /// Public and static, so one queue processor reference is shared by every instance and
        /// every other class that can reach it.
        /// </summary>
        public static QueueProcessor _queueProcessor;
        /// <summary>
        /// From here on, the internal static fields hold process-wide settings that any code in the
        /// assembly can read or change.
        /// </summary>
        internal static bool IsDebugModeEnabled;
        internal static Common.SendErrorReportsToCSEnum SendErrorReportsTOCSOption;
        internal static bool AllowFolderSeparation;
        internal static bool ProcessQueueEntriesInDebug;
        internal static bool UseLocalWebSvc;
        internal static string SetupFileName;
        private static bool _setupCompletedSuccessfully;
        /// <summary>
        /// Together with CustomerUserId, this forms the Drive folder name in
        /// CreateFolderOnGoogleDriveIfRequired.
        /// </summary>
        internal static long CustomerId;
        internal static string FirstName;
        internal static string MiddleInitial;
        internal static string LastName;
        internal static string EmailAddress;
        internal static string CompanyName;
        internal static string TelephoneNumber;
        /// <summary>
        /// Used as the first part of the Drive folder name, before the underscore.
        /// </summary>
        internal static string CustomerUserId;
        internal static AccountStatusEnum Status;
        internal static int MaxNbrOfActiveListingsAllowed;
        internal static int MaxNbrOfListingsAllowed;
        internal static DateTime DateCreated;
        internal static DateTime BillingStartDate;
        internal static bool IgnoreTrial;
        internal static bool HasSubscribedForWLDesktopSolution;
        internal static bool HasSubscribedForFBIntegration;
        internal static bool HasSubscribedForTWIntegration;
        internal static bool HasSubscribedForDataExport;
        internal static bool HasSubscribedForNoLogo;
        /// <summary>
        /// Private and static; the subscription level is shared across instances.
        /// </summary>
        private static SubscriptionLevelEnum _subscriptionLevel;
        internal static BillingMethodEnum BillingMethod;
        internal static int BillingPlanID;
        internal static bool ShutdownInitiated;
        /// <summary>
        /// Nullable, so it can hold no date at all.
        /// </summary>
        internal static DateTime? SubscriptionStartDateForWLDE;
        /// <summary>
        /// Default theme, color scheme and font size, kept as constants beside the selected font
        /// size field.
        /// </summary>
        internal const string DEFAULT_THEME = "BaseLight";
        internal const string DEFAULT_COLOR_SCHEME = "Blue";
        internal const int DEFAULT_FONT_SIZE = 12;
        private static MainWindowViewModel _mainWindowViewModel;
        /// <summary>
        /// The limit is given in seconds; at 1000 ms per second, 10 seconds is 10000 ms.
        /// </summary>
        private const int MAX_WAIT_FOR_QUEUE_PROCESSOR_TO_STOP_IN_SECS = 10;
        private const int ONE_SECOND_IN_MS = 1000;
        internal static bool UploadPicturesImmediateEnabled;
        public static ReleaseTypeEnum ReleaseType;
        internal static string WindowsUserName;
        /// <summary>
        /// The eBay endpoint, id and URL fields are static, so every instance sees the same values.
        /// </summary>
        private static string _eBayEndPoint;
        private static string _eBayProductServiceEndPoint;
        private static string _eBayProductMetdadataServiceEndPoint;
        private static string _eBayShoppingServiceEndPoint;
        private static string _eBayAppId;
        private static string _eBayDevId;
        private static string _eBayCertId;
        private static string _ruName;
        private static string _eBayEPSURL;
        private static string _eBaySellerProfilesManagementServiceEndPoint;
        private static string _eBaySignInEndPoint;
        private static string _bulkDataExchangeServiceEndPoint;
        private static string _fileTransferServiceEndPoint;
        private static WLExceptionHandler _wlExceptionHandler;
        private const string IndividualToken = "INDIVIDUAL_TOKEN";
        private const string SmallBusinesToken = "SMALL_BUSINESS_TOKEN";
        private const string EnterpriseToken = "ENTERPRISE_TOKEN";
        /// <summary>
        /// Major, minor and build parts of the version are held as separate static integers.
        /// </summary>
        internal static int MajorVersion;
        internal static int MinorVersion;
        internal static int BuildVersion;
        private string _latestReleaseDownloadURL;
        /// <summary>
        /// A single static background worker that is shared across instances.
        /// </summary>
        private static System.ComponentModel.BackgroundWorker bwInitialize;
        /// <summary>
        /// Nullable, so it can hold no subscription level at all, unlike _subscriptionLevel.
        /// </summary>
        private static SubscriptionLevelEnum? OverrideSubscriptionLevel;
        #endregion

    }
}
