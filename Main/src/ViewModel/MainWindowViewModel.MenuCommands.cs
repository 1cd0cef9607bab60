/*
 * Implements the main window's menu commands and a set of developer test commands as private
 * methods of the main window view model. Most commands build a screen's view model with this
 * window as its owner and pass it to AddViewModel. Commands behind a paid feature first test the
 * matching availability flag; when it is false, they set Message to the subscription error from
 * BLManager and open nothing. A few commands call BLManager or DbManager directly or open a page
 * of the web site. The developer test commands report through ShowTestResult, and those that run
 * as a seller account go through ShowTestResultForSeller first, so their outcome lands in Message.
 */
using System;
using Common;
using Main.DataObject;
using Main.Helper;
using eBayAPIManager.ebaySvc;

namespace Main.ViewModel
{
    public partial class MainWindowViewModel : BaseViewModel
    {
        #region Command Implementation Methods
        /// <summary>
        /// Each command opens its screen as a new tab. Screens of paid features open only when the
        /// subscription includes the feature; otherwise the reason is shown.
        /// </summary>
        private void BulkLister()
        {
            // The flag is tested before the view model is constructed, so a user without the
            // feature never builds the bulk lister screen at all.
            if (IsBulkOperationsAvailableToUser == false)
            {
                this.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.BulkOperations);
                return;
            }

            BulkListerViewModel bulkListerViewModel = new BulkListerViewModel(this);
            AddViewModel(bulkListerViewModel);
        }

        private void CreateListingsFromCSVFile()
        {
            // This command and five others in this file (templates, update and end listings,
            // update products, revise across sites) each test the same
            // ManageListingsUsingFlatFiles flag in their own copy of the check. Changing the
            // feature one of them needs means editing only that method.
            if (IsManageListingsUsingFlatFilesAvailableToUser == false)
            {
                this.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.ManageListingsUsingFlatFiles);
                return;
            }

            CreateListingsFromCSVFileViewModel createListingsFromCSVFileViewModel = new CreateListingsFromCSVFileViewModel(this);
            AddViewModel(createListingsFromCSVFileViewModel);
        }

        private void CreateListingTemplatesFromCSVFile()
        {
            if (IsManageListingsUsingFlatFilesAvailableToUser == false)
            {
                this.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.ManageListingsUsingFlatFiles);
                return;
            }

            CreateListingTemplatesFromCSVFileViewModel createListingTemplatesFromCSVFileViewModel = new CreateListingTemplatesFromCSVFileViewModel(this);
            AddViewModel(createListingTemplatesFromCSVFileViewModel);
        }

        private void UpdateListingsFromCSVFile()
        {
            if (IsManageListingsUsingFlatFilesAvailableToUser == false)
            {
                this.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.ManageListingsUsingFlatFiles);
                return;
            }

            UpdateActiveListingsFromCSVFileViewModel updateActiveListingsFromCSVFileViewModel = new UpdateActiveListingsFromCSVFileViewModel(this);
            AddViewModel(updateActiveListingsFromCSVFileViewModel);
        }

        private void EndListingsFromCSVFile()
        {
            if (IsManageListingsUsingFlatFilesAvailableToUser == false)
            {
                this.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.ManageListingsUsingFlatFiles);
                return;
            }

            EndListingsFromCSVFileViewModel endListingsFromCSVFileViewModel = new EndListingsFromCSVFileViewModel(this);
            AddViewModel(endListingsFromCSVFileViewModel);
        }

        private void ManageListingAutomationRules()
        {
            // Listing automation rules are gated on the ListingAndFeedbackAutomationRules feature,
            // not the flat-file one used by the CSV commands.
            if (IsListingAndFeedbackAutomationRulesAvailableToUser == false)
            {
                this.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.ListingAndFeedbackAutomationRules);
                return;
            }

            ManageListingAutomationRulesViewModel manageListingAutomationRulesViewModel = new ManageListingAutomationRulesViewModel(this);
            AddViewModel(manageListingAutomationRulesViewModel);
        }

        /// <summary>
        /// Opens the manage-listings screen on the listings that are not archived.
        /// </summary>
        private void ManageListings()
        {
            ManageListingsViewModel manageListingsViewModel = new ManageListingsViewModel(this);
            AddViewModel(manageListingsViewModel);
            // The tab is added first, and the listing load then runs on a thread-pool task. As a
            // result, Initialize runs off the UI thread while the screen is already shown and
            // still empty. GetCountOfListingsWhereClause is called with false.
            System.Threading.Tasks.Task.Run(() => manageListingsViewModel.ShowListingsViewModelObj.Initialize(
                DbManager.GetCountOfListingsWhereClause(false), null, null, true));
        }

        private void ManageOrders()
        {
            ManageOrdersViewModel manageOrdersViewModel = new ManageOrdersViewModel(this);
            AddViewModel(manageOrdersViewModel);
        }

        private void ManageSites()
        {
            ManageSitesViewModel manageSitesViewModel = new ManageSitesViewModel(this);
            AddViewModel(manageSitesViewModel);
        }

        private void ManageUsers()
        {
            ManageUsersViewModel manageUsersViewModel = new ManageUsersViewModel(this);
            AddViewModel(manageUsersViewModel);
        }

        private void ManageeBayAccounts()
        {
            ManageeBayAccountsViewModel manageeBayAccountsViewModel = new ManageeBayAccountsViewModel(this);
            AddViewModel(manageeBayAccountsViewModel);
        }

        private void RefresheBayDetails()
        {
            RefresheBayDetailsViewModel refresheBayDetailsViewModel = new RefresheBayDetailsViewModel(this);
            AddViewModel(refresheBayDetailsViewModel);
        }

        private void RefreshCategories()
        {
            RefreshCategoriesViewModel refreshCategoriesViewModel = new RefreshCategoriesViewModel(this);
            AddViewModel(refreshCategoriesViewModel);
        }

        private void RefreshCategorySpecifics()
        {
            RefreshCategorySpecificsViewModel refreshCategorySpecificsViewModel = new RefreshCategorySpecificsViewModel(this);
            AddViewModel(refreshCategorySpecificsViewModel);
        }

        private void RefreshCharities()
        {
            RefreshCharitiesViewModel refreshCharitiesViewModel = new RefreshCharitiesViewModel(this);
            AddViewModel(refreshCharitiesViewModel);
        }

        private void RefreshDescriptionTemplates()
        {
            RefreshDescriptionTemplatesViewModel refreshDescriptionTemplatesViewModel = new RefreshDescriptionTemplatesViewModel(this);
            AddViewModel(refreshDescriptionTemplatesViewModel);
        }

        private void RefreshUserPreferences()
        {
            RefreshUserPreferencesViewModel refreshUserPreferencesViewModel = new RefreshUserPreferencesViewModel(this);
            AddViewModel(refreshUserPreferencesViewModel);
        }

        private void RefreshStore()
        {
            RefreshStoreViewModel refreshStoreViewModel = new RefreshStoreViewModel(this);
            AddViewModel(refreshStoreViewModel);
        }

        private void RefreshCompatibilities()
        {
            RefreshCompatibilitiesViewModel refreshCompatibilitiesViewModel = new RefreshCompatibilitiesViewModel(this);
            AddViewModel(refreshCompatibilitiesViewModel);
        }

        private void RefreshAccount()
        {
            RefreshAccountViewModel refreshAccountViewModel = new RefreshAccountViewModel(this);
            AddViewModel(refreshAccountViewModel);
        }

        private void RefreshBusinessProfiles()
        {
            RefreshBusinessProfilesViewModel refreshBusinessProfilesViewModel = new RefreshBusinessProfilesViewModel(this);
            AddViewModel(refreshBusinessProfilesViewModel);
        }

        private void RefreshFeedback()
        {
            RefreshFeedbackReceivedViewModel refreshFeedbackReceivedViewModel = new RefreshFeedbackReceivedViewModel(this);
            AddViewModel(refreshFeedbackReceivedViewModel);
        }

        private void ImportOrdersFromeBay()
        {
            ImportOrdersViewModel importOrdersViewModel = new ImportOrdersViewModel(this);
            AddViewModel(importOrdersViewModel);
        }

        private void ImportBestOffersFromeBay()
        {
            ImportBestOffersViewModel importBestOffersViewModel = new ImportBestOffersViewModel(this);
            AddViewModel(importBestOffersViewModel);
        }

        private void SendDatabaseToCustomerSupport()
        {
            SendDatabaseToCustomerSupportViewModel sendDatabaseToCustomerSupportViewModel = new SendDatabaseToCustomerSupportViewModel(this);
            AddViewModel(sendDatabaseToCustomerSupportViewModel);
        }

        private void TestCSVExportColumnNamesMapper()
        {
            CSVExportColumnNamesMapperViewModel cSVExportColumnNamesMapperViewModel = new CSVExportColumnNamesMapperViewModel(this);
            AddViewModel(cSVExportColumnNamesMapperViewModel);
        }

        private void TestCategorySelector()
        {
            CategorySelectorViewModel categorySelectorViewModel = new CategorySelectorViewModel(this, SiteCodeType.US);
            AddViewModel(categorySelectorViewModel);
        }

        private void TestFindProducts()
        {
            FindProductsViewModel findProductsViewModel = new FindProductsViewModel(this, SiteCodeType.US);
            AddViewModel(findProductsViewModel);
        }

        private void TestFindProductsUsingShopping()
        {
            FindProductsUsingShoppingViewModel findProductsUsingShoppingViewModel = new FindProductsUsingShoppingViewModel(this, SiteCodeType.US);
            AddViewModel(findProductsUsingShoppingViewModel);
        }

        private void CloseAllTabs()
        {
            // Backwards, as closing a screen takes it out of ListOfViewModels.
            for (int i = ListOfViewModels.Count - 1; i >= 0; i--)
            {
                // ExecuteInCallingThread closes each tab on this thread before the loop moves on.
                // With tabs at 0, 1 and 2, closing 2, then 1, then 0 never skips one, whereas a
                // forward loop would skip the tab that slides down into index 1.
                ListOfViewModels[i].CloseCommand.ExecuteInCallingThread(null);
            }
        }

        /// <summary>
        /// The choice is kept as the HideToolBar preference that ReadSystemPreferences reads.
        /// </summary>
        private void HideToolBar()
        {
            // The toolbar is hidden at once through the property, and the setting is written as
            // the text "True" from true.ToString().
            ShowToolBar = false;
            DbManager.SaveSettings(SettingNameEnum.HideToolBar.ToString(), true.ToString());
        }

        private void WLRegistration()
        {
            // Process.Start with a URL hands it to the system's default handler, as the help
            // commands do.
            System.Diagnostics.Process.Start(MainNonUIConstantsType.WL_WEB_ROOT_ADDR + @"index.php?pid=register");
        }
        private void RecoverWronglyUpdatedVariationQuantities()
        {
            // The recovery screen is added as a tab before StartRecovery is called, so the
            // recovery starts with its screen already in the window.
            RecoverWronglyUpdatedVariationQuantitiesViewModel recoverVM = new RecoverWronglyUpdatedVariationQuantitiesViewModel(this);
            AddViewModel(recoverVM);
            recoverVM.StartRecovery();
        }

        private void RemovePoweredByWLLogoOnListings()
        {
            // Acts on every active listing at once, with no screen opened and no Message set by
            // this method.
            BLManager.RemovePoweredByWLLogoFromAllActiveListings();
        }

        private void RunAllLMSTests()
        {
            BLManager.RunAllLMSTests();
        }

        private void ContactUS()
        {
            ContactUsViewModel contactUsViewModel = new ContactUsViewModel(this);
            AddViewModel(contactUsViewModel);
        }

        private void AddProduct()
        {
            ProductEditorViewModel productEditorViewModel = new ProductEditorViewModel(this, true);
            AddViewModel(productEditorViewModel);
        }

        private void ManageSales()
        {
            ManageSalesViewModel manageSalesViewModel = new ManageSalesViewModel(this);
            AddViewModel(manageSalesViewModel);
        }

        private void ManagePreferences()
        {
            ManagePreferencesViewModel managePreferencesViewModel = new ManagePreferencesViewModel(this);
            AddViewModel(managePreferencesViewModel);
        }

        private void ToolsOptions()
        {
            ToolsOptionsViewModel toolsOptionsViewModel = new ToolsOptionsViewModel(this);
            AddViewModel(toolsOptionsViewModel);
        }

        private void TestAutoConfigureUI()
        {
            BLManager.AutoConfigureUserInterface();
        }

        /// <summary>
        /// Opens the manage-listing-templates screen on the templates that are not archived.
        /// </summary>
        private void ManageListingTemplates()
        {
            ManageListingTemplatesViewModel viewModel = new ManageListingTemplatesViewModel(this);
            AddViewModel(viewModel);
            // Works like ManageListings: the tab is shown first, and the templates are loaded on a
            // thread-pool task. The where clause here takes no arguments.
            System.Threading.Tasks.Task.Run(() => viewModel.ShowListingTemplatesViewModelObj.Initialize(
                DbManager.GetCountOfUnArchivedListingTemplatesWhereClause(), null, null, true));
        }

        private void ManageQueueEntries()
        {
            ManageQueueEntriesViewModel viewModel = new ManageQueueEntriesViewModel(this);
            AddViewModel(viewModel);
        }

        private void ImportListingsFromeBay()
        {
            ImportListingsViewModel viewModel = new ImportListingsViewModel(this);
            AddViewModel(viewModel);
        }

        private void AddOrder()
        {
            AddOrderViewModel viewModel = new AddOrderViewModel(this);
            AddViewModel(viewModel);
        }

        private void UpdateProductsFromCSVFile()
        {
            if (IsManageListingsUsingFlatFilesAvailableToUser == false)
            {
                this.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.ManageListingsUsingFlatFiles);
                return;
            }

            UpdateProductsFromCSVFileViewModel viewModel = new UpdateProductsFromCSVFileViewModel(this);
            AddViewModel(viewModel);
        }

        private void ReviseListingsAcrossSitesFromCSVFiles()
        {
            if (IsManageListingsUsingFlatFilesAvailableToUser == false)
            {
                this.Message = BLManager.GetErrorMessageForMinimumSubscriptionLevelRequired(FeatureIDEnum.ManageListingsUsingFlatFiles);
                return;
            }

            ReviseListingsAcrossSitesFromCSVFilesViewModel viewModel = new ReviseListingsAcrossSitesFromCSVFilesViewModel(this);
            AddViewModel(viewModel);
        }

        private void ShowSalesReport()
        {
            SalesReportViewModel viewModel = new SalesReportViewModel(this);
            AddViewModel(viewModel);
        }

        private void ShowSalesTaxReport()
        {
            SalesTaxReportViewModel viewModel = new SalesTaxReportViewModel(this);
            AddViewModel(viewModel);
        }

        /// <summary>
        /// The program's version, the database it works on and the computer it runs on.
        /// </summary>
        private void ShowSystemInfo()
        {
            // InstanceName is appended after a backslash only when it has text. A computer MYPC
            // with instance INST shows as "MYPC\INST", while a blank instance shows just "MYPC".
            this.Message = new InfoMessageType("Version: " + AppVersionString
                + ", Database: " + DatabaseName + " on " + ComputerName + (String.IsNullOrWhiteSpace(InstanceName) ? "" : "\\" + InstanceName)
                + ", OS: " + Environment.OSVersion
                + ", .NET: " + Environment.Version);
        }

        #endregion Command Implementation Methods

        #region Developer test commands
        /// <summary>
        /// Each runs one eBay call with a seller account and shows whether it succeeded.
        /// </summary>
        private void ShowTestResult(string callName, MyAbstractResponseType response)
        {
            // Only the response's first error message is shown; any further errors in it are not
            // reported.
            if (response.IsSuccessful())
            {
                this.Message = new InfoMessageType(callName + " succeeded.");
            }
            else
            {
                this.Message = new ErrorMessageType(callName + " failed: " + response.GetFirstErrorMessage);
            }
        }

        /// <summary>
        /// Runs the call with the API manager (the account's token) and the site of the seller
        /// account given, or of the default account when none is given.
        /// </summary>
        private void ShowTestResultForSeller(string callName, string eBayUserID, Func<eBayAPIManager.eBayAPIManagerType, SiteCodeType, MyAbstractResponseType> call)
        {
            // A null or blank ID falls back to the default seller account. The second check stops
            // the test when there is no default account either, before any API manager is built.
            if (String.IsNullOrWhiteSpace(eBayUserID))
            {
                eBayUserID = GetDefaultSellerUserID();
            }
            if (String.IsNullOrWhiteSpace(eBayUserID))
            {
                this.Message = new ErrorMessageType("No eBay account is configured.");
                return;
            }

            SiteCodeType siteCode;
            // GetApiManager supplies both the manager for this account and, through siteCode, the
            // site the call runs on, so the test commands never choose a site themselves.
            eBayAPIManager.eBayAPIManagerType sellerApiManager = BLManager.GetApiManager(eBayUserID, out siteCode);
            // The delegate runs synchronously here, and its response goes straight to
            // ShowTestResult.
            ShowTestResult(callName, call(sellerApiManager, siteCode));
        }

        private void TestExecuteGetApiAccessRules()
        {
            // Null for the user makes this call, and each similar test below, run as the default
            // seller account.
            ShowTestResultForSeller("GetApiAccessRules", null, (api, site) => api.GetApiAccessRules(site));
        }

        private void TestExecuteGetFeedbackLeftByOthersForMe()
        {
            ShowTestResultForSeller("GetFeedback (received)", null, (api, site) => api.GetFeedbackLeftByOthersForMe(site));
        }

        private void TestExecuteGetFeedbackLeftByMeForOthers()
        {
            ShowTestResultForSeller("GetFeedback (left)", null, (api, site) => api.GetFeedbackLeftByMeForOthers(site));
        }

        private void TestExecuteGetSellerEvents()
        {
            System.Collections.ObjectModel.Collection<string> itemIDs;
            DateTime processedUpto;
            // itemIDs and processedUpto are filled by the call and then dropped; only success or
            // failure is reported. The window is the last day, ending now in UTC.
            ShowTestResultForSeller("GetSellerEvents", null, (api, site) => api.GetSellerEvents(out itemIDs, site, DateTime.UtcNow.AddDays(-1), DateTime.UtcNow, out processedUpto));
        }

        private void TestExecuteGetUserDisputes()
        {
            // The request covers the 30 days ending now, in UTC.
            ShowTestResultForSeller("GetUserDisputes", null, (api, site) => api.GetUserDisputes(site, DateTime.UtcNow.AddDays(-30), DateTime.UtcNow, true, 1));
        }

        private void TestGetMyMessages()
        {
            ShowTestResultForSeller("GetMyMessages", null, (api, site) => api.GetMyMessages(site));
        }

        private void TestGetShippingDiscountProfilesAPI()
        {
            ShowTestResultForSeller("GetShippingDiscountProfiles", null, (api, site) => api.GetShippingDiscountProfiles(site));
        }

        private void TestConnectionToeBay()
        {
            ShowTestResultForSeller("GeteBayOfficialTime", null, (api, site) => api.GeteBayOfficialTime(site));
        }

        /// <summary>
        /// Imports the last 30 days' listings of the first seller account.
        /// </summary>
        private void TestInitialImportOfListings()
        {
            // The first row returned is the account used. A null or empty table stops the test
            // before the handler is created.
            System.Data.DataTable dtSellerAccounts = DbManager.GetAllSellerAccounts();
            if (dtSellerAccounts == null || dtSellerAccounts.Rows.Count == 0)
            {
                this.Message = new ErrorMessageType("No eBay account is configured.");
                return;
            }

            long nbrImported;
            Main.UseCaseHandlers.ImportInitialListingsUseCaseHandler importInitialListingsUseCaseHandler = new Main.UseCaseHandlers.ImportInitialListingsUseCaseHandler();
            // The import covers the 30 days ending now, in UTC. nbrImported is filled by the
            // handler but never shown; only the response's success or first error is.
            ShowTestResult("Initial import of listings", importInitialListingsUseCaseHandler.ImportListings(dtSellerAccounts.Rows[0]["UserID"] as string,
                DateTime.UtcNow.AddDays(-30), DateTime.UtcNow, out nbrImported, this));
        }

        /// <summary>
        /// Reads the bidders of the first listing that is on eBay, with its seller account, and
        /// saves them as its offers.
        /// </summary>
        private void TestGetAllBidders()
        {
            // The query leaves out rows whose eBayItemID starts with WL- and rows with no site or
            // seller. The chosen listing therefore carries an item ID, a site and a seller for the
            // refresh below.
            System.Data.DataTable dtListing = DbManager.ExecuteSelectSQL("SELECT TOP 1 eBayItemID, Site, eBayUserID FROM " + Main.DatabaseManager.TableNamesEnum.Listing + " WHERE eBayItemID IS NOT NULL AND eBayItemID NOT LIKE 'WL-%' AND Site IS NOT NULL AND eBayUserID IS NOT NULL");
            if (dtListing == null || dtListing.Rows.Count == 0)
            {
                this.Message = new ErrorMessageType("No listing is on eBay.");
                return;
            }

            // Enum.Parse throws ArgumentException when the stored Site text is not a SiteCodeType
            // name; nothing in this method catches it.
            SiteCodeType siteCode = (SiteCodeType)Enum.Parse(typeof(SiteCodeType), dtListing.Rows[0]["Site"] as string);
            Main.UseCaseHandlers.RefreshBiddersForItemUseCaseHandler refreshBiddersForItemUseCaseHandler = new Main.UseCaseHandlers.RefreshBiddersForItemUseCaseHandler();
            // The listing's own seller account is passed, not the default one, together with its
            // item ID and parsed site.
            ShowTestResult("GetAllBidders", refreshBiddersForItemUseCaseHandler.RefreshBiddersForItem(dtListing.Rows[0]["eBayUserID"] as string,
                dtListing.Rows[0]["eBayItemID"] as string, siteCode, true, this));
        }

        #endregion Developer test commands
    }
}
