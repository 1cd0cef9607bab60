using System;
using System.Data;
using Common;
using Main.DataObject;
using eBayAPIManager;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    public partial class MainWindowViewModel : BaseViewModel
    {
        /// <summary>
        /// The mode the description editors open in; views read it when they are built.
        /// </summary>
        public DescriptionEditorModesEnum DescriptionEditorMode { get; set; }

        #region Command Implementation Methods
        /// <summary>
        /// The help pages are on the web site, beside the registration page.
        /// </summary>
        private void UserGuide()
        {
            System.Diagnostics.Process.Start(MainNonUIConstantsType.WL_WEB_ROOT_ADDR + @"index.php?pid=userguide");
        }

        private void DiscussionBoards()
        {
            System.Diagnostics.Process.Start(MainNonUIConstantsType.WL_WEB_ROOT_ADDR + @"index.php?pid=forum");
        }

        /// <summary>
        /// The latest version is downloaded from the web site.
        /// </summary>
        private void CheckForUpdates()
        {
            System.Diagnostics.Process.Start(MainNonUIConstantsType.WL_WEB_ROOT_ADDR + @"index.php?pid=download");
        }

        private void SwitchDatabase()
        {
            GetDatabaseNameViewModel viewModel = new GetDatabaseNameViewModel(this);
            AddViewModel(viewModel);
        }

        private void ManageBestOffers()
        {
            ManageBestOffersViewModel viewModel = new ManageBestOffersViewModel(this);
            AddViewModel(viewModel);
        }

        /// <summary>
        /// Listings imported from eBay that Blackthorne wrote keep only the text between its
        /// description markers.
        /// </summary>
        private void ImportFromBlackthorne()
        {
            BLManager.FixBlackthorneDescriptions();
            this.Message = new InfoMessageType("Descriptions written by Blackthorne now hold only their own text.");
        }

        /// <summary>
        /// The product ledger is the sales report: each sale with its cost and the seller's costs.
        /// </summary>
        private void ProductLedgerReport()
        {
            SalesReportViewModel viewModel = new SalesReportViewModel(this);
            AddViewModel(viewModel);
        }

        private void ShowConsignorReport()
        {
            // The report is part of the consignor module, checked as its other features are.
            if (IsConsignorModuleAvailableToUser == false)
            {
                this.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.ConsignorModule);
                return;
            }

            ConsignorReportViewModel viewModel = new ConsignorReportViewModel(this);
            AddViewModel(viewModel);
        }

        /// <summary>
        /// The ledger of one item's eBay fees; the item's ID is entered on the screen.
        /// </summary>
        private void ShowItemFeesLedger()
        {
            ItemFeesViewModel viewModel = new ItemFeesViewModel(this);
            AddViewModel(viewModel);
        }

        private void TestGenerateHTMLHelpFiles()
        {
            HTMLHelpFilesGeneratorViewModel viewModel = new HTMLHelpFilesGeneratorViewModel(this);
            AddViewModel(viewModel);
        }
        #endregion Command Implementation Methods

        #region Developer test commands
        private void TestEvaluate()
        {
            this.Message = new InfoMessageType("1 + 2 * 3 = " + Expression.Evaluate("1 + 2 * 3"));
        }

        /// <summary>
        /// Reads the size of the first picture that is on this computer.
        /// </summary>
        private void TestImageSize()
        {
            DataTable dtPicture = DbManager.ExecuteSelectSQL("SELECT TOP 1 LocalPath FROM " + Main.DatabaseManager.TableNamesEnum.Pictures + " WHERE LocalPath IS NOT NULL");
            if (dtPicture == null || dtPicture.Rows.Count == 0)
            {
                this.Message = new ErrorMessageType("No picture is on this computer.");
                return;
            }

            string localPath = dtPicture.Rows[0]["LocalPath"] as string;
            int height;
            int width;
            if (BLManager.GetImageDimensions(localPath, out height, out width))
            {
                this.Message = new InfoMessageType(localPath + ": " + width + " x " + height);
            }
            else
            {
                this.Message = new ErrorMessageType("The size of " + localPath + " could not be read.");
            }
        }

        private void TestReConfigureProductsDescriptionTable()
        {
            BLManager.ReconfigureProductsDescriptionTable();
            this.Message = new InfoMessageType("ProductsDescription table reconfigured.");
        }

        /// <summary>
        /// Shows the pictures of the first product that has any.
        /// </summary>
        private void TestShowPicturesForProduct()
        {
            DataTable dtPicture = DbManager.GetFirstProductWithPictures();
            if (dtPicture == null || dtPicture.Rows.Count == 0)
            {
                this.Message = new ErrorMessageType("No product has pictures.");
                return;
            }

            ShowProductPicturesViewModel viewModel = new ShowProductPicturesViewModel(this);
            viewModel.Initialize(Convert.ToInt64(dtPicture.Rows[0]["ProductID"]));
            AddViewModel(viewModel);
        }

        /// <summary>
        /// Adds the test account of the environment the program runs in to the eBay accounts,
        /// as an account added through eBay's sign-in is, within the number of accounts the
        /// subscription allows.
        /// </summary>
        private void TestRegisterTestAccount()
        {
            if (DbManager.GetAllSellerAccounts(false).Rows.Count >= MaxNbrOfeBayAccountsAllowed)
            {
                this.Message = new ErrorMessageType(string.Format("Your subscription level permits a maximum of {0} accounts. Please upgrade your subscription before proceeding.", MaxNbrOfeBayAccountsAllowed));
                return;
            }

            bool isProduction = BaseViewModel.RunTimeEnvironment == RunTimeEnvironmentEnum.Production;
            string userID = isProduction ? ApiNonUIConstants.ProdUserID : ApiNonUIConstants.SboxUserID;
            string token = isProduction ? ApiNonUIConstants.ProdTestAccountToken : ApiNonUIConstants.SboxTestAccountToken;

            eBayAPIManagerType testApiManager = ApiManager.CreateInstanceWithAuthToken(token, userID);
            MyApiResponseType userResponse = testApiManager.GetUser(SiteCodeType.US);
            if (!userResponse.IsSuccessful())
            {
                ShowTestResult("GetUser", userResponse);
                return;
            }

            Main.DatabaseManager.MySqlResponseType sqlResponse;
            // A save that writes no row returns false without an error in sqlResponse.
            bool saved = DbManager.SaveSellerAccount(out sqlResponse, userID, token, null, (GetUserResponseType)userResponse.ApiResponse);
            if (saved && sqlResponse.IsSuccessful())
            {
                this.Message = new InfoMessageType("Test account " + userID + " registered.");
            }
            else
            {
                this.Message = new ErrorMessageType("Test account " + userID + " could not be saved.");
            }
        }

        /// <summary>
        /// Reads the buyer of the first sale, with the seller account that made it.
        /// </summary>
        private void TestGetBuyerDetails()
        {
            DataTable dtSale = DbManager.ExecuteSelectSQL("SELECT TOP 1 t.ItemID, o.BuyerUserID, o.SellerUserID FROM " + Main.DatabaseManager.TableNamesEnum.Transactions
                + " t INNER JOIN " + Main.DatabaseManager.TableNamesEnum.Orders + " o ON o.OrderID = t.OrderID");
            if (dtSale == null || dtSale.Rows.Count == 0)
            {
                this.Message = new ErrorMessageType("No sale is imported.");
                return;
            }

            ShowTestResultForSeller("GetBuyerDetails", dtSale.Rows[0]["SellerUserID"] as string,
                (api, site) => api.GetBuyerDetails(site, dtSale.Rows[0]["ItemID"] as string, dtSale.Rows[0]["BuyerUserID"] as string));
        }

        /// <summary>
        /// Reads the compatibility search names of the first listing's category, on its site.
        /// </summary>
        private void TestExecuteGetCompatibilitySearchNames()
        {
            DataTable dtListing = DbManager.ExecuteSelectSQL("SELECT TOP 1 PrimaryCategoryID, Site FROM " + Main.DatabaseManager.TableNamesEnum.Listing + " WHERE PrimaryCategoryID IS NOT NULL AND Site IS NOT NULL");
            if (dtListing == null || dtListing.Rows.Count == 0)
            {
                this.Message = new ErrorMessageType("No listing has a category.");
                return;
            }

            SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), dtListing.Rows[0]["Site"] as string);
            ShowTestResult("GetCompatibilitySearchNames", ApiManager.GetCompatibilitySearchNames(siteCode, dtListing.Rows[0]["PrimaryCategoryID"] as string));
        }

        /// <summary>
        /// Opens the profile pickers of the listing editor on their own, with the default
        /// account's profiles for its site.
        /// </summary>
        private void TestSelectPaymentProfile()
        {
            SiteCodeType siteCode;
            string eBayUserID = GetDefaultSellerUserID(out siteCode);
            SelectPaymentProfileViewModel viewModel = new SelectPaymentProfileViewModel(this);
            viewModel.SetSiteAndUser(siteCode, eBayUserID, null);
            AddViewModel(viewModel);
        }

        private void TestSelectReturnPolicyProfile()
        {
            SiteCodeType siteCode;
            string eBayUserID = GetDefaultSellerUserID(out siteCode);
            SelectReturnPolicyProfileViewModel viewModel = new SelectReturnPolicyProfileViewModel(this);
            viewModel.SetSiteAndUser(siteCode, eBayUserID, null);
            AddViewModel(viewModel);
        }

        private string GetDefaultSellerUserID()
        {
            SiteCodeType siteCode;
            return GetDefaultSellerUserID(out siteCode);
        }

        /// <summary>
        /// The default account and its site; the US site when no account is configured.
        /// </summary>
        private string GetDefaultSellerUserID(out SiteCodeType siteCode)
        {
            siteCode = SiteCodeType.US;
            DataTable dtSeller = DbManager.GetDefaultSellerAccount();
            if (dtSeller == null || dtSeller.Rows.Count == 0)
            {
                return null;
            }
            siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), dtSeller.Rows[0]["Site"] as string);
            return dtSeller.Rows[0]["UserID"] as string;
        }

        /// <summary>
        /// Opens the shipping service pickers of the invoice screen on their own, for the default
        /// account's site.
        /// </summary>
        private void TestSelectDomesticShippingServices()
        {
            SiteCodeType siteCode;
            GetDefaultSellerUserID(out siteCode);
            SelectDomesticShippingServicesViewModel viewModel = new SelectDomesticShippingServicesViewModel(this);
            viewModel.Initialize(siteCode);
            AddViewModel(viewModel);
        }

        private void TestSelectIntlShippingServices()
        {
            SiteCodeType siteCode;
            GetDefaultSellerUserID(out siteCode);
            SelectIntlShippingServicesViewModel viewModel = new SelectIntlShippingServicesViewModel(this);
            viewModel.Initialize(siteCode);
            AddViewModel(viewModel);
        }
        #endregion Developer test commands
    }
}
