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
            GetBestOffersViewModel getBestOffersViewModel = new GetBestOffersViewModel(this);
            AddViewModel(getBestOffersViewModel);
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
                ListOfViewModels[i].CloseCommand.ExecuteInCallingThread(null);
            }
        }

        /// <summary>
        /// The choice is kept as the HideToolBar preference that ReadSystemPreferences reads.
        /// </summary>
        private void HideToolBar()
        {
            ShowToolBar = false;
            DbManager.SaveSettings(SettingNameEnum.HideToolBar.ToString(), true.ToString());
        }

        private void WLRegistration()
        {
            System.Diagnostics.Process.Start(MainNonUIConstantsType.WL_WEB_ROOT_ADDR + @"index.php?pid=register");
        }
        private void RecoverWronglyUpdatedVariationQuantities()
        {
            RecoverWronglyUpdatedVariationQuantitiesViewModel recoverVM = new RecoverWronglyUpdatedVariationQuantitiesViewModel(this);
            AddViewModel(recoverVM);
            recoverVM.StartRecovery();
        }

        private void RemovePoweredByWLLogoOnListings()
        {
            BLManager.RemovePoweredByWLLogoFromAllActiveListings();
        }

        private void RunAllLMSTests()
        {
            BLManager.RunAllLMSTests();
        }

        private void ContactUS()
        {
            System.Diagnostics.Process.Start("mailto:" + WLSupportEmailID);
        }

        private void ManageListings()
        {
            ManageListingsViewModel manageListingsViewModel = new ManageListingsViewModel(this);
            AddViewModel(manageListingsViewModel);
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

        #endregion Command Implementation Methods
    }
}
