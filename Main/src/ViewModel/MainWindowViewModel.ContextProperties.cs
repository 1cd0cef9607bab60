/*
 * Exposes this view model's menu and test actions as lazily built commands, and its feature and
 * layout state as bindable properties. Each command getter builds a RelayCommand on first read and
 * caches it, so every later read returns the same instance. Feature-gate properties ask
 * BLManager.IsFeatureAvailableToUser on each read, and several also depend on local toggles such
 * as ShowConsignor or ShowSalesOptions. Those toggles' setters raise change notifications for the
 * gates that depend on them and call CommandManager.InvalidateRequerySuggested, so WPF
 * re-evaluates command availability. Visibility properties return the names of Visibility enum
 * values as strings.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Common;
using eBayAPIManager;
using MahApps.Metro;
using MWSClientCsRuntime;
using Main.Helper;
using System.Configuration;
using System.Xml.Serialization;
using System.ServiceModel.Channels;
using System.ServiceModel;
using Newtonsoft.Json;
using Tweetinvi;
using Tweetinvi.Models;
using System.Windows.Threading;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Drive.v3;
using Google.Apis.Drive.v3.Data;
using Google.Apis.Services;
using Google.Apis.Util.Store;

using System.Windows.Forms;
using Microsoft.Win32;
using Amazon;
using System.Linq.Expressions;
using Microsoft.SqlServer.Management.Smo.Wmi;
using System.Diagnostics.PerformanceData;

namespace Main.ViewModel
{
    public partial class MainWindowViewModel : BaseViewModel
    {

		/// <summary>
		/// Built on first read and stored in its backing field, so every binding shares one
		/// instance. The lambda ignores the command parameter and calls UserGuide. The other
		/// command properties below follow this same pattern.
		/// </summary>
		public RelayCommand UserGuideCommand
		{
			get
			{
				if(_userGuideCommand == null)
					_userGuideCommand = new RelayCommand(param => UserGuide(), false);
				return _userGuideCommand;
			}
		}

		public RelayCommand DiscussionBoardsCommand
		{
			get
			{
				if(_discussionBoardsCommand == null)
					_discussionBoardsCommand = new RelayCommand(param => DiscussionBoards(), false);
				return _discussionBoardsCommand;
			}
		}

		/// <summary>
		/// Runs ContactUS. The command parameter passed by the UI is discarded.
		/// </summary>
		public RelayCommand ContactUSCommand
		{
			get
			{
				if (_contactUSCommand == null)
					_contactUSCommand = new RelayCommand(param => ContactUS(), false);
				return _contactUSCommand;
			}
		}

		/// <summary>
		/// Runs ShowSystemInfo through a command cached after its first read.
		/// </summary>
		public RelayCommand ShowSystemInfoCommand
		{
			get
			{
				if (_showSystemInfoCommand == null)
					_showSystemInfoCommand = new RelayCommand(param => ShowSystemInfo(), false);
				return _showSystemInfoCommand;
			}
		}

		/// <summary>
		/// Runs WLRegistration. LoginToWLAccountCommand and TestLoginToWLAccountCommand, further
		/// down, cover the account login step.
		/// </summary>
		public RelayCommand WLRegistrationCommand
		{
			get
			{
				if (_wlRegistrationCommand == null)
					_wlRegistrationCommand = new RelayCommand(param => WLRegistration(), false);
				return _wlRegistrationCommand;
			}
		}

        /// <summary>
        /// This group of eBay commands, through ExecuteGetCompatibilitySearchNamesCommand, calls
        /// methods prefixed with Test even though the property names lack that prefix.
        /// </summary>
        public RelayCommand SelectPaymentProfileCommand
        {
            get
            {
                if (_selectPaymentProfileCommand == null)
                    _selectPaymentProfileCommand = new RelayCommand(param => TestSelectPaymentProfile(), false);
                return _selectPaymentProfileCommand;
            }
        }

        public RelayCommand SelectReturnPolicyProfileCommand
        {
            get
            {
                if (_selectReturnPolicyProfileCommand == null)
                    _selectReturnPolicyProfileCommand = new RelayCommand(param => TestSelectReturnPolicyProfile(), false);
                return _selectReturnPolicyProfileCommand;
            }
        }

        public RelayCommand GetBuyerDetailsCommand
        {
            get
            {
                if (_getBuyerDetailsCommand == null)
                    _getBuyerDetailsCommand = new RelayCommand(param => TestGetBuyerDetails(), false);
                return _getBuyerDetailsCommand;
            }
        }

        public RelayCommand SelectDomesticShippingServicesCommand
        {
            get
            {
                if (_selectDomesticShippingServicesCommand == null)
                    _selectDomesticShippingServicesCommand = new RelayCommand(param => TestSelectDomesticShippingServices(), false);
                return _selectDomesticShippingServicesCommand;
            }
        }

        public RelayCommand SelectIntlShippingServicesCommand
        {
            get
            {
                if (_selectIntlShippingServicesCommand == null)
                    _selectIntlShippingServicesCommand = new RelayCommand(param => TestSelectIntlShippingServices(), false);
                return _selectIntlShippingServicesCommand;
            }
        }

        /// <summary>
        /// FindProductsCommand and FindProductsUsingShoppingCommand are separate commands that call
        /// different methods, TestFindProducts and TestFindProductsUsingShopping.
        /// </summary>
        public RelayCommand FindProductsCommand
        {
            get
            {
                if (_findProductsCommand == null)
                    _findProductsCommand = new RelayCommand(param => TestFindProducts(), false);
                return _findProductsCommand;
            }
        }

        public RelayCommand FindProductsUsingShoppingCommand
        {
            get
            {
                if (_findProductsUsingShoppingCommand == null)
                    _findProductsUsingShoppingCommand = new RelayCommand(param => TestFindProductsUsingShopping(), false);
                return _findProductsUsingShoppingCommand;
            }
        }

        public RelayCommand ExecuteGetFeedbackLeftByOthersForMeCommand
        {
            get
            {
                if (_executeGetFeedbackLeftByOthersForMeCommand == null)
                    _executeGetFeedbackLeftByOthersForMeCommand = new RelayCommand(param => TestExecuteGetFeedbackLeftByOthersForMe(), false);
                return _executeGetFeedbackLeftByOthersForMeCommand;
            }
        }

        public RelayCommand ExecuteGetFeedbackLeftByMeForOthersCommand
        {
            get
            {
                if (_executeGetFeedbackLeftByMeForOthersCommand == null)
                    _executeGetFeedbackLeftByMeForOthersCommand = new RelayCommand(param => TestExecuteGetFeedbackLeftByMeForOthers(), false);
                return _executeGetFeedbackLeftByMeForOthersCommand;
            }
        }

        public RelayCommand ExecuteGetSellerEventsCommand
        {
            get
            {
                if (_executeGetSellerEventsCommand == null)
                    _executeGetSellerEventsCommand = new RelayCommand(param => TestExecuteGetSellerEvents(), false);
                return _executeGetSellerEventsCommand;
            }
        }

        public RelayCommand ExecuteGetCompatibilitySearchNamesCommand
        {
            get
            {
                if (_executeGetCompatibilitySearchNamesCommand == null)
                    _executeGetCompatibilitySearchNamesCommand = new RelayCommand(param => TestExecuteGetCompatibilitySearchNames(), false);
                return _executeGetCompatibilitySearchNamesCommand;
            }
        }

		/// <summary>
		/// The report commands from here through ShowConsignorReportCommand each call a Show or
		/// Report method with no arguments.
		/// </summary>
		public RelayCommand ProductLedgerReportCommand
		{
			get
			{
				if (_productLedgerReportCommand == null)
					_productLedgerReportCommand = new RelayCommand(param => ProductLedgerReport(), false);
				return _productLedgerReportCommand;
			}
		}

		public RelayCommand ShowItemFeesLedgerCommand
		{
			get
			{
				if (_showItemFeesLedgerCommand == null)
					_showItemFeesLedgerCommand = new RelayCommand(param => ShowItemFeesLedger(), false);
				return _showItemFeesLedgerCommand;
			}
		}

		public RelayCommand ShowSalesTaxReportCommand
		{
			get
			{
				if (_showSalesTaxReportCommand == null)
					_showSalesTaxReportCommand = new RelayCommand(param => ShowSalesTaxReport(), false);
				return _showSalesTaxReportCommand;
			}
		}

		public RelayCommand ShowSalesReportCommand
		{
			get
			{
				if (_showSalesReportCommand == null)
					_showSalesReportCommand = new RelayCommand(param => ShowSalesReport(), false);
				return _showSalesReportCommand;
			}
		}
		/// <summary>
		/// Offers the consignor report command unconditionally. Whether the consignor module is
		/// usable is decided separately by IsConsignorModuleAvailableToUser.
		/// </summary>
		public RelayCommand ShowConsignorReportCommand
		{
			get
			{
				if (_showConsignorReportCommand == null)
					_showConsignorReportCommand = new RelayCommand(param => ShowConsignorReport(), false);
				return _showConsignorReportCommand;
			}
		}

        public RelayCommand GenerateHTMLHelpFilesCommand
        {
            get
            {
                if (_generateHTMLHelpFilesCommand == null)
                    _generateHTMLHelpFilesCommand = new RelayCommand(param => TestGenerateHTMLHelpFiles(), false);
                return _generateHTMLHelpFilesCommand;
            }
        }

        public RelayCommand RegisterTestAccountCommand
        {
            get
            {
                if (_registerTestAccountCommand == null)
                    _registerTestAccountCommand = new RelayCommand(param => TestRegisterTestAccount(), false);
                return _registerTestAccountCommand;
            }
        }

        /// <summary>
        /// Calls the same TestLoginToWLAccount method as TestLoginToWLAccountCommand, but caches
        /// its instance in a different field, so the two properties never return the same object.
        /// </summary>
        public RelayCommand LoginToWLAccountCommand
        {
            get
            {
                if (_loginToWLAccountCommand == null)
                    _loginToWLAccountCommand = new RelayCommand(param => TestLoginToWLAccount(), false);
                return _loginToWLAccountCommand;
            }
        }

        /// <summary>
        /// Runs SendDatabaseToCustomerSupport through a cached command.
        /// </summary>
        public RelayCommand SendDatabaseToCustomerSupportCommand
        {
            get
            {
                if (_sendDatabaseToCustomerSupportCommand == null)
                    _sendDatabaseToCustomerSupportCommand = new RelayCommand(param => SendDatabaseToCustomerSupport(), false);
                return _sendDatabaseToCustomerSupportCommand;
            }
        }

        /// <summary>
        /// Runs CheckForUpdates. The cached instance is reused for every later read.
        /// </summary>
        public RelayCommand CheckForUpdatesCommand
        {
            get
            {
                if (_checkForUpdatesCommand == null)
                    _checkForUpdatesCommand = new RelayCommand(param => CheckForUpdates(), false);
                return _checkForUpdatesCommand;
            }
        }
		
		/// <summary>
		/// The Test commands from here through TestGZIPCompressionCommand take no arguments and
		/// exist so test menu entries can bind to them.
		/// </summary>
		public RelayCommand TestGetTwitterAccessTokenCommand
		{
			get
			{
				if (_testGetTwitterAccessTokenCommand == null)
					_testGetTwitterAccessTokenCommand = new RelayCommand(param => TestGetTwitterAccessToken(), false);
				return _testGetTwitterAccessTokenCommand;
			}
		}

		public RelayCommand TestExtractAdTemplateProductDescriptionCommand
		{
			get
			{
				if (_testExtractAdTemplateProductDescriptionCommand == null)
					_testExtractAdTemplateProductDescriptionCommand = new RelayCommand(param => TestExtractAdTemplateProductDescription(), false);
				return _testExtractAdTemplateProductDescriptionCommand;
			}
		}
		
		public RelayCommand TestSendDataToCloudCommand
		{
			get
			{
				if (_testSendDataToCloudCommand == null)
					_testSendDataToCloudCommand = new RelayCommand(param => TestSendDataToCloud(), false);
				return _testSendDataToCloudCommand;
			}
		}

		public RelayCommand TestDynamoDbCreateTablesCommand
		{
			get
			{
				if (_testDynamoDbCreateTablesCommand == null)
					_testDynamoDbCreateTablesCommand = new RelayCommand(param => TestDynamoDbCreateTables(), false);
				return _testDynamoDbCreateTablesCommand;
			}
		}

		public RelayCommand TestSendDataToAzureCloudCommand
		{
			get
			{
				if (_testSendDataToAzureCloudCommand == null)
					_testSendDataToAzureCloudCommand = new RelayCommand(param => TestSendDataToAzureCloud(), false);
				return _testSendDataToAzureCloudCommand;
			}
		}

		public RelayCommand TestAddItemManagerCommand
		{
			get
			{
				if (_testAddItemManagerCommand == null)
					_testAddItemManagerCommand = new RelayCommand(param => TestAddItemManager(), false);
				return _testAddItemManagerCommand;
			}
		}

		public RelayCommand TestGZIPCompressionCommand
		{
			get
			{
				if (_testGZIPCompressionCommand == null)
					_testGZIPCompressionCommand = new RelayCommand(param => TestGZIPCompression(), false);
				return _testGZIPCompressionCommand;
			}
		}


		#region Amazon

		public RelayCommand TestAmazonProductEditorCommand
		{
			get
			{
				if (_testAmazonProductEditorCommand == null)
					_testAmazonProductEditorCommand = new RelayCommand(param => TestAmazonProductEditor(), false);
				return _testAmazonProductEditorCommand;
			}
		}

		/// <summary>
		/// The property name ends in APIsCommand, but it calls the singular
		/// TestAmazonListMarketPlaceParticipationsAPI method.
		/// </summary>
		public RelayCommand TestAmazonListMarketPlaceParticipationsAPIsCommand
		{
			get
			{
				if (_testAmazonListMarketPlaceParticipationsAPIsCommand == null)
					_testAmazonListMarketPlaceParticipationsAPIsCommand = new RelayCommand(param => TestAmazonListMarketPlaceParticipationsAPI(), false);
				return _testAmazonListMarketPlaceParticipationsAPIsCommand;
			}
		}

		public RelayCommand TestAmazonAPIsCommand
		{
			get
			{
				if (_testAmazonAPIsCommand == null)
					_testAmazonAPIsCommand = new RelayCommand(param => TestAmazonAPIs(), false);
				return _testAmazonAPIsCommand;
			}
		}

		public RelayCommand TestAmazonListOrdersAPICommand
		{
			get
			{
				if (_testAmazonListOrdersAPICommand == null)
					_testAmazonListOrdersAPICommand = new RelayCommand(param => TestAmazonListOrdersAPI(), false);
				return _testAmazonListOrdersAPICommand;
			}
		}

		public RelayCommand TestAmazonGetReportListAPICommand
		{
			get
			{
				if (_testAmazonGetReportListAPICommand == null)
					_testAmazonGetReportListAPICommand = new RelayCommand(param => TestAmazonGetReportListAPI(), false);
				return _testAmazonGetReportListAPICommand;
			}
		}

		public RelayCommand TestAmazonGetReportScheduleListAPICommand
		{
			get
			{
				if (_testAmazonGetReportScheduleListAPICommand == null)
					_testAmazonGetReportScheduleListAPICommand = new RelayCommand(param => TestAmazonGetReportScheduleListAPI(), false);
				return _testAmazonGetReportScheduleListAPICommand;
			}
		}

		public RelayCommand TestAmazonInventoryReportAPICommand
		{
			get
			{
				if (_testAmazonInventoryReportAPICommand == null)
					_testAmazonInventoryReportAPICommand = new RelayCommand(param => TestAmazonInventoryReportAPI(), false);
				return _testAmazonInventoryReportAPICommand;
			}
		}

		/// <summary>
		/// The property name says GetActiveListingsReport, but the command calls
		/// TestAmazonRequestReport_ActiveListingsReport.
		/// </summary>
		public RelayCommand TestAmazonGetActiveListingsReportAPICommand
		{
			get
			{
				if (_testAmazonGetActiveListingsReportAPICommand == null)
					_testAmazonGetActiveListingsReportAPICommand = new RelayCommand(param => TestAmazonRequestReport_ActiveListingsReport(), false);
				return _testAmazonGetActiveListingsReportAPICommand;
			}
		}

		public RelayCommand TestAmazonRequestReport_BTG_Command
		{
			get
			{
				if (_testAmazonRequestReport_BTG_Command == null)
					_testAmazonRequestReport_BTG_Command = new RelayCommand(param => TestAmazonRequestReport_BTG(), false);
				return _testAmazonRequestReport_BTG_Command;
			}
		}

		/// <summary>
		/// This command and the next two share TestAmazonGetReportById. They differ only in the
		/// ReportTypeEnum value captured in the lambda when the command is first built: browse tree
		/// data here, open listings for inventory, merchant listings for listings.
		/// </summary>
		public RelayCommand TestAmazonSaveBTGCommand
		{
			get
			{
				if (_testAmazonSaveBTGCommand == null)
					_testAmazonSaveBTGCommand = new RelayCommand(param => TestAmazonGetReportById(ReportTypeEnum._GET_XML_BROWSE_TREE_DATA_), false);
				return _testAmazonSaveBTGCommand;
			}
		}

		/// <summary>
		/// Fetches a report by ID, passing the open-listings flat-file report type.
		/// </summary>
		public RelayCommand TestAmazonSaveInventoryCommand
		{
			get
			{
				if (_testAmazonSaveInventoryCommand == null)
					_testAmazonSaveInventoryCommand = new RelayCommand(param => TestAmazonGetReportById(ReportTypeEnum._GET_FLAT_FILE_OPEN_LISTINGS_DATA_), false);
				return _testAmazonSaveInventoryCommand;
			}
		}

		/// <summary>
		/// Fetches a report by ID, passing the merchant-listings report type.
		/// </summary>
		public RelayCommand TestAmazonSaveListingsCommand
		{
			get
			{
				if (_testAmazonSaveListingsCommand == null)
					_testAmazonSaveListingsCommand = new RelayCommand(param => TestAmazonGetReportById(ReportTypeEnum._GET_MERCHANT_LISTINGS_DATA_), false);
				return _testAmazonSaveListingsCommand;
			}
		}

		public RelayCommand TestMAmazonGetMatchingProductForIdCommand
		{
			get
			{
				if (_testMAmazonGetMatchingProductForIdCommand == null)
					_testMAmazonGetMatchingProductForIdCommand = new RelayCommand(param => TestMAmazonGetMatchingProductForId(), false);
				return _testMAmazonGetMatchingProductForIdCommand;
			}
		}

		/// <summary>
		/// Runs TestManageAmazonReportRequests through a cached command.
		/// </summary>
		public RelayCommand TestManageAmazonReportRequestsCommand
		{
			get
			{
				if (_testManageAmazonReportRequestsCommand == null)
					_testManageAmazonReportRequestsCommand = new RelayCommand(param => TestManageAmazonReportRequests(), false);
				return _testManageAmazonReportRequestsCommand;
			}
		}

		#endregion Amazon
		
		public RelayCommand TestStampsDotComAuthenticateUserCommand
		{
			get
			{
				if (_testStampsDotComAuthenticateUserCommand == null)
					_testStampsDotComAuthenticateUserCommand = new RelayCommand(param => TestStampsDotComAuthenticateUser(), false);
				return _testStampsDotComAuthenticateUserCommand;
			}
		}

		
		/// <summary>
		/// Calls TestLoginToWLAccount, the same target as LoginToWLAccountCommand, through its own
		/// cached instance.
		/// </summary>
		public RelayCommand TestLoginToWLAccountCommand
		{
			get
			{
				if (_testLoginToWLAccountCommand == null)
					_testLoginToWLAccountCommand = new RelayCommand(param => TestLoginToWLAccount(), false);
				return _testLoginToWLAccountCommand;
			}
		}

		/// <summary>
		/// Runs DownloadMySQLInstaller through a cached command.
		/// </summary>
		public RelayCommand DownloadMySQLInstallerCommand
		{
			get
			{
				if (_downloadMySQLInstallerCommand == null)
					_downloadMySQLInstallerCommand = new RelayCommand(param => DownloadMySQLInstaller(), false);
				return _downloadMySQLInstallerCommand;
			}
		}

		public RelayCommand TestOpenCloseListingEditorCommand
		{
			get
			{
				if (_testOpenCloseListingEditorCommand == null)
					_testOpenCloseListingEditorCommand = new RelayCommand(param => TestOpenCloseListingEditor(), false);
				return _testOpenCloseListingEditorCommand;
			}
		}

		/// <summary>
		/// The property name mentions the GetItem API, but the command runs
		/// StressTestRefreshAllListings.
		/// </summary>
		public RelayCommand StressTestGetItemAPICommand
		{
			get
			{
				if (_stressTestGetItemAPICommand == null)
					_stressTestGetItemAPICommand = new RelayCommand(param => StressTestRefreshAllListings(), false);
				return _stressTestGetItemAPICommand;
			}
		}
		
		/// <summary>
		/// Offers ManageSalesPromotions as a command. Feature access is reported separately by
		/// IsSalesPromotionAvailableToUser.
		/// </summary>
		public RelayCommand ManageSalesPromotionsCommand
		{
			get
			{
				if (_manageSalesPromotionsCommand == null)
					_manageSalesPromotionsCommand = new RelayCommand(param => ManageSalesPromotions(), false);
				return _manageSalesPromotionsCommand;
			}
		}

		#region Application Context properties

		/// <summary>
		/// Raises OnPropertyChanged with a string literal on every assignment, even when the same
		/// instance is assigned again. Renaming the property means updating that string as well.
		/// </summary>
		public ControlPanelViewModel ControlPanelViewModelObj
		{
			get { return _controlPanelViewModelObj; }
			set
			{
				_controlPanelViewModelObj = value;
				OnPropertyChanged("ControlPanelViewModelObj");
			}
		}

		/// <summary>
		/// The setter is internal, so only code in this assembly can change it. The lambda passed
		/// to SetNotifyingProperty names the property in code rather than in a string literal.
		/// </summary>
		public bool ShowTitleBar
		{
			get { return _showTitleBar; }
			internal set { SetNotifyingProperty(() => ShowTitleBar, ref _showTitleBar, value); }
		}

		public bool ShowDescriptionHTML
		{
			get { return _showDescriptionHTML; }
			internal set { SetNotifyingProperty(() => ShowDescriptionHTML, ref _showDescriptionHTML, value); }
		}

		/// <summary>
		/// ShowDescriptionVisual is a separate flag from ShowDescriptionHTML. Nothing in these
		/// setters keeps the two in sync.
		/// </summary>
		public bool ShowDescriptionVisual
		{
			get { return _showDescriptionVisual; }
			internal set { SetNotifyingProperty(() => ShowDescriptionVisual, ref _showDescriptionVisual, value); }
		}

		/// <summary>
		/// Holds the Google Drive choice as a flag with an internal setter.
		/// </summary>
		public bool UseGoogleDrive
		{
			get { return _useGoogleDrive; }
			internal set { SetNotifyingProperty(() => UseGoogleDrive, ref _useGoogleDrive, value); }
		}

		/// <summary>
		/// Holds the option to delete an item after it is submitted successfully. Only code in this
		/// assembly may set it.
		/// </summary>
		public bool DeleteItemIfSuccessfullySubmitted
		{
			get { return _deleteItemIfSuccessfullySubmitted; }
			internal set { SetNotifyingProperty(() => DeleteItemIfSuccessfullySubmitted, ref _deleteItemIfSuccessfullySubmitted, value); }
		}

		/// <summary>
		/// Holds the flag for not updating the price on eBay. The setter is internal.
		/// </summary>
		public bool DoNotUpdatePriceOneBay
		{
			get { return _doNotUpdatePriceOneBay; }
			internal set { SetNotifyingProperty(() => DoNotUpdatePriceOneBay, ref _doNotUpdatePriceOneBay, value); }
		}
		
		/// <summary>
		/// The setter is private, so only this class decides whether the Blackthorne import option
		/// is shown.
		/// </summary>
		public bool IsImportFromBlackthorneOptionVisible
		{
			get { return _isImportFromBlackthorneOptionVisible; }
			private set
			{
				SetNotifyingProperty(() => IsImportFromBlackthorneOptionVisible,
					ref _isImportFromBlackthorneOptionVisible, value);
			}
		}
		
		/// <summary>
		/// The setter is private. The Shopify menu's visibility is decided inside this class only.
		/// </summary>
		public bool IsShopifyMenuVisible
		{
			get { return _isShopifyMenuVisible; }
			private set
			{
				SetNotifyingProperty(() => IsShopifyMenuVisible,
					ref _isShopifyMenuVisible, value);
			}
		}

		/// <summary>
		/// Has no backing field and queries BLManager on every read. Bindings therefore pick up a
		/// new value only when a change notification for this name is raised.
		/// </summary>
		public bool IsADTemplatesAvailableToUser
		{
			get
			{
				return ((BLManager.IsFeatureAvailableToUser(FeatureIDEnum.ADTemplates)));
			}
		}

		/// <summary>
		/// Asks BLManager about inventory labels on every read. No value is cached.
		/// </summary>
		public bool IsInventoryLabelsAvailableToUser
		{
			get
			{
				return ((BLManager.IsFeatureAvailableToUser(FeatureIDEnum.InventoryLabels)));
			}
		}

		/// <summary>
		/// The billing check runs before the feature check. For example, if the user is not granted
		/// free subscription for life and BillingStartDate is tomorrow, the result is false
		/// whatever BLManager says. If the user is granted free for life, only BLManager decides.
		/// BillingStartDate is compared with DateTime.UtcNow, so it is treated as a UTC time.
		/// </summary>
		public bool IsBulkOperationsAvailableToUser
		{
			get
			{
				// The condition is true only while the free period runs and the user lacks the
				// for-life grant.
				if(!IsGrantedFreeSubsForLife && (BillingStartDate > DateTime.UtcNow))
					return false; // disable access till free subscription period is going on
				return ((BLManager.IsFeatureAvailableToUser(FeatureIDEnum.BulkOperations)));
			}
		}

		/// <summary>
		/// Needs both the local ShowConsignor toggle and the licensed ConsignorModule feature. When
		/// ShowConsignor is false, BLManager is never called. The ShowConsignor setter raises the
		/// change notification for this property.
		/// </summary>
		public bool IsConsignorModuleAvailableToUser
		{
			get
			{
				if(!ShowConsignor) return false;
				return ((BLManager.IsFeatureAvailableToUser(FeatureIDEnum.ConsignorModule)));
			}
		}

		/// <summary>
		/// Asks BLManager on every read about exporting custom data as flat files for other sites.
		/// </summary>
		public bool IsCustomDataExportAsFlatFilesForOtherECommerceSitesAvailableToUser
		{
			get
			{
				return ((BLManager.IsFeatureAvailableToUser(FeatureIDEnum.CustomDataExportAsFlatFilesForOtherECommerceSites)));
			}
		}

		public bool IsCustomFieldsAvailableToUser
		{
			get
			{
				return ((BLManager.IsFeatureAvailableToUser(FeatureIDEnum.CustomFields)));
			}
		}

		/// <summary>
		/// Asks BLManager on every read about the automation rules feature for listings and
		/// feedback.
		/// </summary>
		public bool IsListingAndFeedbackAutomationRulesAvailableToUser
		{
			get
			{
				return ((BLManager.IsFeatureAvailableToUser(FeatureIDEnum.ListingAndFeedbackAutomationRules)));
			}
		}

		public bool IsListingTemplatesAvailableToUser
		{
			get
			{
				return ((BLManager.IsFeatureAvailableToUser(FeatureIDEnum.ListingTemplates)));
			}
		}

		/// <summary>
		/// The same ManageListingsUsingFlatFiles feature also gates
		/// IsUpdateProductsUsingFlatFileAvailableToUser.
		/// </summary>
		public bool IsManageListingsUsingFlatFilesAvailableToUser
		{
			get
			{
				return ((BLManager.IsFeatureAvailableToUser(FeatureIDEnum.ManageListingsUsingFlatFiles)));
			}
		}

		/// <summary>
		/// Two gates apply in order. First the ManageListingsUsingFlatFiles feature, then the
		/// stored flag. If the flag is set to true while the feature is unavailable, the getter
		/// still returns false.
		/// </summary>
		public bool IsUpdateProductsUsingFlatFileAvailableToUser
		{
			get
			{
				if(!BLManager.IsFeatureAvailableToUser(FeatureIDEnum.ManageListingsUsingFlatFiles)) return false; // if whole feature is not available return false
					
				return (_isUpdateProductsUsingFlatFileAvailableToUser);
			}
			// Private setter. It notifies under this property's name, but the value bindings read
			// also depends on BLManager at read time.
			private set
			{
				SetNotifyingProperty(() => IsUpdateProductsUsingFlatFileAvailableToUser,
					ref _isUpdateProductsUsingFlatFileAvailableToUser, value);
			}
		}

		/// <summary>
		/// Returns false as soon as ShowSalesOptions is off, without calling BLManager. The
		/// ShowSalesOptions setter raises the notification for this property.
		/// </summary>
		public bool IsSalesPromotionAvailableToUser
		{
			get
			{
				if(!ShowSalesOptions) return false;
				return ((BLManager.IsFeatureAvailableToUser(FeatureIDEnum.SalesPromotion)));
			}
		}

		/// <summary>
		/// Asks BLManager on every read about social media integration.
		/// </summary>
		public bool IsSocialMediaIntegrationAvailableToUser
		{
			get
			{
				return ((BLManager.IsFeatureAvailableToUser(FeatureIDEnum.SocialMediaIntegration)));
			}
		}

		public bool IsUserDefinedFoldersAvailableToUser
		{
			get
			{
				return ((BLManager.IsFeatureAvailableToUser(FeatureIDEnum.UserDefinedFolders)));
			}
		}

		/// <summary>
		/// Asks BLManager on every read about showing potential duplicate listings.
		/// </summary>
		public bool IsShowPotentialDuplicateListingsAvailableToUser
		{
			get
			{
				return ((BLManager.IsFeatureAvailableToUser(FeatureIDEnum.ShowPotentialDuplicateListings)));
			}
		}

		/// <summary>
		/// Asks BLManager on every read about WL scheduling.
		/// </summary>
		public bool IsWLSchedulingAvailableToUser
		{
			get
			{
				return ((BLManager.IsFeatureAvailableToUser(FeatureIDEnum.WLScheduling)));
			}
		}
		#endregion Application Context properties

		#region UI Context properties

		/// <summary>
		/// Unlike the application context flags above, the UI context setters are public.
		/// </summary>
		public bool ShowToolBar
		{
			get { return _showToolBar; }
			set { SetNotifyingProperty(() => ShowToolBar, ref _showToolBar, value); }
		}

		/// <summary>
		/// The setter runs its steps in order. It stores and notifies, notifies the dependent
		/// IsSalesPromotionAvailableToUser, closes the sales views when the value is false, then
		/// asks WPF to requery CanExecute. Everything after the first call runs unconditionally, so
		/// assigning false again calls CloseAllSalesRelatedViews again.
		/// </summary>
		public bool ShowSalesOptions
		{
			get { return _showSalesOptions; }
			set
			{
				SetNotifyingProperty(() => ShowSalesOptions, ref _showSalesOptions, value);
				OnPropertyChanged("IsSalesPromotionAvailableToUser");

				if(value == false)
				{
					// Close all Sales related views
					CloseAllSalesRelatedViews();
				}
				// Commands whose CanExecute depends on the sales toggle are re-evaluated only
				// after this requery.
				CommandManager.InvalidateRequerySuggested();
			}
		}

		/// <summary>
		/// Has no dependent gate property, but still forces a CanExecute requery so inventory
		/// commands update.
		/// </summary>
		public bool ShowInventoryOptions
		{
			get { return _showInventoryOptions; }
			set
			{
				SetNotifyingProperty(() => ShowInventoryOptions, ref _showInventoryOptions, value);
				CommandManager.InvalidateRequerySuggested();
			}
		}

		/// <summary>
		/// Notifies IsConsignorModuleAvailableToUser because that getter reads ShowConsignor.
		/// Without this call, bound menus would keep the old gate value.
		/// </summary>
		public bool ShowConsignor
		{
			get { return _showConsignor; }
			set
			{
				SetNotifyingProperty(() => ShowConsignor, ref _showConsignor, value);
				OnPropertyChanged("IsConsignorModuleAvailableToUser");
				CommandManager.InvalidateRequerySuggested();
			}
		}

		/// <summary>
		/// Holds the toggle for showing Amazon product details. Unlike the toggles above, it
		/// triggers no requery and no dependent notifications.
		/// </summary>
		public bool ShowAmznProductDetails
		{
			get { return _showAmznProductDetails; }
			set
			{
				SetNotifyingProperty(() => ShowAmznProductDetails, ref _showAmznProductDetails, value);
			}
		}

		/// <summary>
		/// Holds the toggle for scheduling options. Unlike ShowConsignor, it triggers no CanExecute
		/// requery.
		/// </summary>
		public bool ShowSchedulingOptions
		{
			get { return _showSchedulingOptions; }
			set
			{
				SetNotifyingProperty(() => ShowSchedulingOptions, ref _showSchedulingOptions, value);
			}
		}

		/// <summary>
		/// Holds the queue processor's status as a bindable string.
		/// </summary>
		public string QueueProcessorStatus
		{
			get { return _queueProcessorStatus; }
			set
			{
				SetNotifyingProperty(() => QueueProcessorStatus, ref _queueProcessorStatus, value);
			}
		}

		/// <summary>
		/// Holds the version text as a bindable string.
		/// </summary>
		public string AppVersionString
		{
			get { return _appVersionString; }
			set
			{
				SetNotifyingProperty(() => AppVersionString, ref _appVersionString, value);
			}
		}

		/// <summary>
		/// Changing this value also drives the splash screen and MainWindowVisibility. For example,
		/// assigning true sets SplashScreenVisibility to "Collapsed" and makes MainWindowVisibility
		/// read "Visible". Assigning false reverses both.
		/// </summary>
		public bool IsMainWindowVisible
		{
			get { return _isMainWindowVisible; }
			set
			{
				LogManagerType.LogDebug(LogManager, "Setting property IsMainWindowVisible: " + value.ToString());
				SetNotifyingProperty(() => IsMainWindowVisible, ref _isMainWindowVisible, value);
				// Reads the property back after it has been stored, so the splash screen takes the
				// inverse of the new value.
				SplashScreenVisibility = IsMainWindowVisible ? Visibility.Collapsed.ToString() : Visibility.Visible.ToString();
				// MainWindowVisibility has no setter, so this explicit notification is the only
				// way bindings learn it changed.
				OnPropertyChanged("MainWindowVisibility");
			}
		}

		/// <summary>
		/// Derived from IsMainWindowVisible and returned as the Visibility name, "Visible" or
		/// "Collapsed", rather than as the enum.
		/// </summary>
		public string MainWindowVisibility
		{
			get
			{
				if (IsMainWindowVisible)
					return Visibility.Visible.ToString();
				else
					return Visibility.Collapsed.ToString();
			}
		}

		/// <summary>
		/// Stored separately from MainWindowVisibility. The IsMainWindowVisible setter keeps the
		/// two opposite, but direct assignment here bypasses that.
		/// </summary>
		public string SplashScreenVisibility
		{
			get { return _splashScreenVisibility; }
			set
			{
				SetNotifyingProperty(() => SplashScreenVisibility, ref _splashScreenVisibility, value);
			}
		}
		
		/// <summary>
		/// SplashMessage, SplashMessage1 and SplashMessage2 are independent strings. None of them
		/// notifies the others.
		/// </summary>
		public string SplashMessage
		{
			get { return _splashMessage; }
			set
			{
				SetNotifyingProperty(() => SplashMessage, ref _splashMessage, value);
			}
		}

		public string SplashMessage1
		{
			get { return _splashMessage1; }
			set
			{
				SetNotifyingProperty(() => SplashMessage1, ref _splashMessage1, value);
			}
		}

		public string SplashMessage2
		{
			get { return _splashMessage2; }
			set
			{
				SetNotifyingProperty(() => SplashMessage2, ref _splashMessage2, value);
			}
		}

		/// <summary>
		/// Collapsed while IsInFirstTimeSetupMode is true. This getter raises no notification of
		/// its own when that mode changes.
		/// </summary>
		public string MainMenuVisibility
		{
			get
			{
				if (IsInFirstTimeSetupMode)
					return Visibility.Collapsed.ToString();
				else
					return Visibility.Visible.ToString();
			}
		}

		/// <summary>
		/// Visible only when both conditions hold: the app is not in first-time setup mode and
		/// debug mode is enabled. Either condition alone collapses it.
		/// </summary>
		public string TestMenuOptionVisibility
		{
			get
			{
				if (IsInFirstTimeSetupMode || (!IsDebugModeEnabled))
					return Visibility.Collapsed.ToString();
				else
					return Visibility.Visible.ToString();
			}
		}
		
		/// <summary>
		/// Raises the change event only when the new string differs from the current one. String !=
		/// compares by value, so assigning an equal string, or null over null, raises nothing.
		/// </summary>
		public string StatusBarMessage
		{
			get => _statusBarMessage;
			set {
				if(_statusBarMessage != value) {
					_statusBarMessage = value;
					OnPropertyChanged("StatusBarMessage");
				}
			}
		}

		/// <summary>
		/// Despite the Is prefix, this property is a string, not a bool.
		/// </summary>
		public string IsSystemSuccessfullyConfigured
		{
			get { return _isSystemSuccessfullyConfigured; }
			set
			{
				SetNotifyingProperty(() => IsSystemSuccessfullyConfigured, ref _isSystemSuccessfullyConfigured, value);
			}
		}


		#endregion UIContext properties
	}
}
