namespace eBayAPIManager.ebaySvc {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1586.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="eBayAPISoapBinding", Namespace="urn:ebay:apis:eBLBaseComponents")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractResponseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AbstractRequestType))]
    public partial class eBayAPIInterfaceService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private CustomSecurityHeaderType requesterCredentialsField;
        
        private System.Threading.SendOrPostCallback AddDisputeOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddDisputeResponseOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddFixedPriceItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddItemFromSellingManagerTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddMemberMessageAAQToPartnerOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddMemberMessageRTQOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddMemberMessagesAAQToBidderOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddSecondChanceItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddSellingManagerInventoryFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddSellingManagerProductOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddSellingManagerTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddToItemDescriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddToWatchListOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddTransactionConfirmationItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback CompleteSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConfirmIdentityOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteMyMessagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSellingManagerInventoryFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSellingManagerItemAutomationRuleOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSellingManagerProductOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSellingManagerTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSellingManagerTemplateAutomationRuleOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisableUnpaidItemAssistanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback EndFixedPriceItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback EndItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback EndItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExtendSiteHostedPicturesOperationCompleted;
        
        private System.Threading.SendOrPostCallback FetchTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAdFormatLeadsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllBiddersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetApiAccessRulesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBestOffersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBidderListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategoryFeaturesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategoryMappingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategorySpecificsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetChallengeTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCharitiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetClientAlertsAuthTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetContextualKeywordsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDescriptionTemplatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDisputeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFeedbackOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetItemShippingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetItemTransactionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetItemsAwaitingFeedbackOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMemberMessagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMessagePreferencesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMyMessagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMyeBayBuyingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMyeBayRemindersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMyeBaySellingOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNotificationPreferencesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNotificationsUsageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrderTransactionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOrdersOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPromotionalSaleDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSellerDashboardOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSellerEventsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSellerListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSellerPaymentsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSellerTransactionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSellingManagerAlertsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSellingManagerEmailLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSellingManagerInventoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSellingManagerInventoryFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSellingManagerItemAutomationRuleOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSellingManagerSaleRecordOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSellingManagerSoldListingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSellingManagerTemplateAutomationRuleOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSellingManagerTemplatesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSessionIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetShippingDiscountProfilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStoreCategoryUpdateStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStoreCustomPageOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStoreOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStorePreferencesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSuggestedCategoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTaxTableOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTokenStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserContactDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserDisputesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserPreferencesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVeROReasonCodeDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVeROReportStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback GeteBayDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GeteBayOfficialTimeOperationCompleted;
        
        private System.Threading.SendOrPostCallback IssueRefundOperationCompleted;
        
        private System.Threading.SendOrPostCallback LeaveFeedbackOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveSellingManagerInventoryFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback PlaceOfferOperationCompleted;
        
        private System.Threading.SendOrPostCallback RelistFixedPriceItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback RelistItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveFromWatchListOperationCompleted;
        
        private System.Threading.SendOrPostCallback RespondToBestOfferOperationCompleted;
        
        private System.Threading.SendOrPostCallback RespondToFeedbackOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReviseCheckoutStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReviseFixedPriceItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReviseInventoryStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReviseItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReviseMyMessagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReviseMyMessagesFoldersOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReviseSellingManagerInventoryFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReviseSellingManagerProductOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReviseSellingManagerSaleRecordOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReviseSellingManagerTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback RevokeTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveItemToSellingManagerTemplateOperationCompleted;
        
        private System.Threading.SendOrPostCallback SellerReverseDisputeOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendInvoiceOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetMessagePreferencesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetNotificationPreferencesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetPromotionalSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetPromotionalSaleListingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetSellingManagerFeedbackOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetSellingManagerItemAutomationRuleOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetSellingManagerTemplateAutomationRuleOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetShippingDiscountProfilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetStoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetStoreCategoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetStoreCustomPageOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetStorePreferencesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetTaxTableOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetUserNotesOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetUserPreferencesOperationCompleted;
        
        private System.Threading.SendOrPostCallback UploadSiteHostedPicturesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateChallengeInputOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateTestUserRegistrationOperationCompleted;
        
        private System.Threading.SendOrPostCallback VeROReportItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback VerifyAddFixedPriceItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback VerifyAddItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback VerifyAddSecondChanceItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback VerifyRelistItemOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public eBayAPIInterfaceService() {
            this.Url = global::eBayAPIManager.Properties.Settings.Default.eBayAPIManager_ebaySvc_eBayAPIInterfaceService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public CustomSecurityHeaderType RequesterCredentials {
            get {
                return this.requesterCredentialsField;
            }
            set {
                this.requesterCredentialsField = value;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event AddDisputeCompletedEventHandler AddDisputeCompleted;
        
        public event AddDisputeResponseCompletedEventHandler AddDisputeResponseCompleted;
        
        public event AddFixedPriceItemCompletedEventHandler AddFixedPriceItemCompleted;
        
        public event AddItemCompletedEventHandler AddItemCompleted;
        
        public event AddItemFromSellingManagerTemplateCompletedEventHandler AddItemFromSellingManagerTemplateCompleted;
        
        public event AddItemsCompletedEventHandler AddItemsCompleted;
        
        public event AddMemberMessageAAQToPartnerCompletedEventHandler AddMemberMessageAAQToPartnerCompleted;
        
        public event AddMemberMessageRTQCompletedEventHandler AddMemberMessageRTQCompleted;
        
        public event AddMemberMessagesAAQToBidderCompletedEventHandler AddMemberMessagesAAQToBidderCompleted;
        
        public event AddOrderCompletedEventHandler AddOrderCompleted;
        
        public event AddSecondChanceItemCompletedEventHandler AddSecondChanceItemCompleted;
        
        public event AddSellingManagerInventoryFolderCompletedEventHandler AddSellingManagerInventoryFolderCompleted;
        
        public event AddSellingManagerProductCompletedEventHandler AddSellingManagerProductCompleted;
        
        public event AddSellingManagerTemplateCompletedEventHandler AddSellingManagerTemplateCompleted;
        
        public event AddToItemDescriptionCompletedEventHandler AddToItemDescriptionCompleted;
        
        public event AddToWatchListCompletedEventHandler AddToWatchListCompleted;
        
        public event AddTransactionConfirmationItemCompletedEventHandler AddTransactionConfirmationItemCompleted;
        
        public event CompleteSaleCompletedEventHandler CompleteSaleCompleted;
        
        public event ConfirmIdentityCompletedEventHandler ConfirmIdentityCompleted;
        
        public event DeleteMyMessagesCompletedEventHandler DeleteMyMessagesCompleted;
        
        public event DeleteSellingManagerInventoryFolderCompletedEventHandler DeleteSellingManagerInventoryFolderCompleted;
        
        public event DeleteSellingManagerItemAutomationRuleCompletedEventHandler DeleteSellingManagerItemAutomationRuleCompleted;
        
        public event DeleteSellingManagerProductCompletedEventHandler DeleteSellingManagerProductCompleted;
        
        public event DeleteSellingManagerTemplateCompletedEventHandler DeleteSellingManagerTemplateCompleted;
        
        public event DeleteSellingManagerTemplateAutomationRuleCompletedEventHandler DeleteSellingManagerTemplateAutomationRuleCompleted;
        
        public event DisableUnpaidItemAssistanceCompletedEventHandler DisableUnpaidItemAssistanceCompleted;
        
        public event EndFixedPriceItemCompletedEventHandler EndFixedPriceItemCompleted;
        
        public event EndItemCompletedEventHandler EndItemCompleted;
        
        public event EndItemsCompletedEventHandler EndItemsCompleted;
        
        public event ExtendSiteHostedPicturesCompletedEventHandler ExtendSiteHostedPicturesCompleted;
        
        public event FetchTokenCompletedEventHandler FetchTokenCompleted;
        
        public event GetAccountCompletedEventHandler GetAccountCompleted;
        
        public event GetAdFormatLeadsCompletedEventHandler GetAdFormatLeadsCompleted;
        
        public event GetAllBiddersCompletedEventHandler GetAllBiddersCompleted;
        
        public event GetApiAccessRulesCompletedEventHandler GetApiAccessRulesCompleted;
        
        public event GetBestOffersCompletedEventHandler GetBestOffersCompleted;
        
        public event GetBidderListCompletedEventHandler GetBidderListCompleted;
        
        public event GetCategoriesCompletedEventHandler GetCategoriesCompleted;
        
        public event GetCategoryFeaturesCompletedEventHandler GetCategoryFeaturesCompleted;
        
        public event GetCategoryMappingsCompletedEventHandler GetCategoryMappingsCompleted;
        
        public event GetCategorySpecificsCompletedEventHandler GetCategorySpecificsCompleted;
        
        public event GetChallengeTokenCompletedEventHandler GetChallengeTokenCompleted;
        
        public event GetCharitiesCompletedEventHandler GetCharitiesCompleted;
        
        public event GetClientAlertsAuthTokenCompletedEventHandler GetClientAlertsAuthTokenCompleted;
        
        public event GetContextualKeywordsCompletedEventHandler GetContextualKeywordsCompleted;
        
        public event GetDescriptionTemplatesCompletedEventHandler GetDescriptionTemplatesCompleted;
        
        public event GetDisputeCompletedEventHandler GetDisputeCompleted;
        
        public event GetFeedbackCompletedEventHandler GetFeedbackCompleted;
        
        public event GetItemCompletedEventHandler GetItemCompleted;
        
        public event GetItemShippingCompletedEventHandler GetItemShippingCompleted;
        
        public event GetItemTransactionsCompletedEventHandler GetItemTransactionsCompleted;
        
        public event GetItemsAwaitingFeedbackCompletedEventHandler GetItemsAwaitingFeedbackCompleted;
        
        public event GetMemberMessagesCompletedEventHandler GetMemberMessagesCompleted;
        
        public event GetMessagePreferencesCompletedEventHandler GetMessagePreferencesCompleted;
        
        public event GetMyMessagesCompletedEventHandler GetMyMessagesCompleted;
        
        public event GetMyeBayBuyingCompletedEventHandler GetMyeBayBuyingCompleted;
        
        public event GetMyeBayRemindersCompletedEventHandler GetMyeBayRemindersCompleted;
        
        public event GetMyeBaySellingCompletedEventHandler GetMyeBaySellingCompleted;
        
        public event GetNotificationPreferencesCompletedEventHandler GetNotificationPreferencesCompleted;
        
        public event GetNotificationsUsageCompletedEventHandler GetNotificationsUsageCompleted;
        
        public event GetOrderTransactionsCompletedEventHandler GetOrderTransactionsCompleted;
        
        public event GetOrdersCompletedEventHandler GetOrdersCompleted;
        
        public event GetPromotionalSaleDetailsCompletedEventHandler GetPromotionalSaleDetailsCompleted;
        
        public event GetSellerDashboardCompletedEventHandler GetSellerDashboardCompleted;
        
        public event GetSellerEventsCompletedEventHandler GetSellerEventsCompleted;
        
        public event GetSellerListCompletedEventHandler GetSellerListCompleted;
        
        public event GetSellerPaymentsCompletedEventHandler GetSellerPaymentsCompleted;
        
        public event GetSellerTransactionsCompletedEventHandler GetSellerTransactionsCompleted;
        
        public event GetSellingManagerAlertsCompletedEventHandler GetSellingManagerAlertsCompleted;
        
        public event GetSellingManagerEmailLogCompletedEventHandler GetSellingManagerEmailLogCompleted;
        
        public event GetSellingManagerInventoryCompletedEventHandler GetSellingManagerInventoryCompleted;
        
        public event GetSellingManagerInventoryFolderCompletedEventHandler GetSellingManagerInventoryFolderCompleted;
        
        public event GetSellingManagerItemAutomationRuleCompletedEventHandler GetSellingManagerItemAutomationRuleCompleted;
        
        public event GetSellingManagerSaleRecordCompletedEventHandler GetSellingManagerSaleRecordCompleted;
        
        public event GetSellingManagerSoldListingsCompletedEventHandler GetSellingManagerSoldListingsCompleted;
        
        public event GetSellingManagerTemplateAutomationRuleCompletedEventHandler GetSellingManagerTemplateAutomationRuleCompleted;
        
        public event GetSellingManagerTemplatesCompletedEventHandler GetSellingManagerTemplatesCompleted;
        
        public event GetSessionIDCompletedEventHandler GetSessionIDCompleted;
        
        public event GetShippingDiscountProfilesCompletedEventHandler GetShippingDiscountProfilesCompleted;
        
        public event GetStoreCompletedEventHandler GetStoreCompleted;
        
        public event GetStoreCategoryUpdateStatusCompletedEventHandler GetStoreCategoryUpdateStatusCompleted;
        
        public event GetStoreCustomPageCompletedEventHandler GetStoreCustomPageCompleted;
        
        public event GetStoreOptionsCompletedEventHandler GetStoreOptionsCompleted;
        
        public event GetStorePreferencesCompletedEventHandler GetStorePreferencesCompleted;
        
        public event GetSuggestedCategoriesCompletedEventHandler GetSuggestedCategoriesCompleted;
        
        public event GetTaxTableCompletedEventHandler GetTaxTableCompleted;
        
        public event GetTokenStatusCompletedEventHandler GetTokenStatusCompleted;
        
        public event GetUserCompletedEventHandler GetUserCompleted;
        
        public event GetUserContactDetailsCompletedEventHandler GetUserContactDetailsCompleted;
        
        public event GetUserDisputesCompletedEventHandler GetUserDisputesCompleted;
        
        public event GetUserPreferencesCompletedEventHandler GetUserPreferencesCompleted;
        
        public event GetVeROReasonCodeDetailsCompletedEventHandler GetVeROReasonCodeDetailsCompleted;
        
        public event GetVeROReportStatusCompletedEventHandler GetVeROReportStatusCompleted;
        
        public event GeteBayDetailsCompletedEventHandler GeteBayDetailsCompleted;
        
        public event GeteBayOfficialTimeCompletedEventHandler GeteBayOfficialTimeCompleted;
        
        public event IssueRefundCompletedEventHandler IssueRefundCompleted;
        
        public event LeaveFeedbackCompletedEventHandler LeaveFeedbackCompleted;
        
        public event MoveSellingManagerInventoryFolderCompletedEventHandler MoveSellingManagerInventoryFolderCompleted;
        
        public event PlaceOfferCompletedEventHandler PlaceOfferCompleted;
        
        public event RelistFixedPriceItemCompletedEventHandler RelistFixedPriceItemCompleted;
        
        public event RelistItemCompletedEventHandler RelistItemCompleted;
        
        public event RemoveFromWatchListCompletedEventHandler RemoveFromWatchListCompleted;
        
        public event RespondToBestOfferCompletedEventHandler RespondToBestOfferCompleted;
        
        public event RespondToFeedbackCompletedEventHandler RespondToFeedbackCompleted;
        
        public event ReviseCheckoutStatusCompletedEventHandler ReviseCheckoutStatusCompleted;
        
        public event ReviseFixedPriceItemCompletedEventHandler ReviseFixedPriceItemCompleted;
        
        public event ReviseInventoryStatusCompletedEventHandler ReviseInventoryStatusCompleted;
        
        public event ReviseItemCompletedEventHandler ReviseItemCompleted;
        
        public event ReviseMyMessagesCompletedEventHandler ReviseMyMessagesCompleted;
        
        public event ReviseMyMessagesFoldersCompletedEventHandler ReviseMyMessagesFoldersCompleted;
        
        public event ReviseSellingManagerInventoryFolderCompletedEventHandler ReviseSellingManagerInventoryFolderCompleted;
        
        public event ReviseSellingManagerProductCompletedEventHandler ReviseSellingManagerProductCompleted;
        
        public event ReviseSellingManagerSaleRecordCompletedEventHandler ReviseSellingManagerSaleRecordCompleted;
        
        public event ReviseSellingManagerTemplateCompletedEventHandler ReviseSellingManagerTemplateCompleted;
        
        public event RevokeTokenCompletedEventHandler RevokeTokenCompleted;
        
        public event SaveItemToSellingManagerTemplateCompletedEventHandler SaveItemToSellingManagerTemplateCompleted;
        
        public event SellerReverseDisputeCompletedEventHandler SellerReverseDisputeCompleted;
        
        public event SendInvoiceCompletedEventHandler SendInvoiceCompleted;
        
        public event SetMessagePreferencesCompletedEventHandler SetMessagePreferencesCompleted;
        
        public event SetNotificationPreferencesCompletedEventHandler SetNotificationPreferencesCompleted;
        
        public event SetPromotionalSaleCompletedEventHandler SetPromotionalSaleCompleted;
        
        public event SetPromotionalSaleListingsCompletedEventHandler SetPromotionalSaleListingsCompleted;
        
        public event SetSellingManagerFeedbackOptionsCompletedEventHandler SetSellingManagerFeedbackOptionsCompleted;
        
        public event SetSellingManagerItemAutomationRuleCompletedEventHandler SetSellingManagerItemAutomationRuleCompleted;
        
        public event SetSellingManagerTemplateAutomationRuleCompletedEventHandler SetSellingManagerTemplateAutomationRuleCompleted;
        
        public event SetShippingDiscountProfilesCompletedEventHandler SetShippingDiscountProfilesCompleted;
        
        public event SetStoreCompletedEventHandler SetStoreCompleted;
        
        public event SetStoreCategoriesCompletedEventHandler SetStoreCategoriesCompleted;
        
        public event SetStoreCustomPageCompletedEventHandler SetStoreCustomPageCompleted;
        
        public event SetStorePreferencesCompletedEventHandler SetStorePreferencesCompleted;
        
        public event SetTaxTableCompletedEventHandler SetTaxTableCompleted;
        
        public event SetUserNotesCompletedEventHandler SetUserNotesCompleted;
        
        public event SetUserPreferencesCompletedEventHandler SetUserPreferencesCompleted;
        
        public event UploadSiteHostedPicturesCompletedEventHandler UploadSiteHostedPicturesCompleted;
        
        public event ValidateChallengeInputCompletedEventHandler ValidateChallengeInputCompleted;
        
        public event ValidateTestUserRegistrationCompletedEventHandler ValidateTestUserRegistrationCompleted;
        
        public event VeROReportItemsCompletedEventHandler VeROReportItemsCompleted;
        
        public event VerifyAddFixedPriceItemCompletedEventHandler VerifyAddFixedPriceItemCompleted;
        
        public event VerifyAddItemCompletedEventHandler VerifyAddItemCompleted;
        
        public event VerifyAddSecondChanceItemCompletedEventHandler VerifyAddSecondChanceItemCompleted;
        
        public event VerifyRelistItemCompletedEventHandler VerifyRelistItemCompleted;
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("AddDisputeResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public AddDisputeResponseType AddDispute([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] AddDisputeRequestType AddDisputeRequest) {
            object[] results = this.Invoke("AddDispute", new object[] {
                        AddDisputeRequest});
            return ((AddDisputeResponseType)(results[0]));
        }
        
        public void AddDisputeAsync(AddDisputeRequestType AddDisputeRequest) {
            this.AddDisputeAsync(AddDisputeRequest, null);
        }
        
        public void AddDisputeAsync(AddDisputeRequestType AddDisputeRequest, object userState) {
            if ((this.AddDisputeOperationCompleted == null)) {
                this.AddDisputeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddDisputeOperationCompleted);
            }
            this.InvokeAsync("AddDispute", new object[] {
                        AddDisputeRequest}, this.AddDisputeOperationCompleted, userState);
        }
        
        private void OnAddDisputeOperationCompleted(object arg) {
            if ((this.AddDisputeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddDisputeCompleted(this, new AddDisputeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("RequesterCredentials", Direction=System.Web.Services.Protocols.SoapHeaderDirection.InOut)]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
        [return: System.Xml.Serialization.XmlElementAttribute("AddDisputeResponseResponse", Namespace="urn:ebay:apis:eBLBaseComponents")]
        public AddDisputeResponseResponseType AddDisputeResponse([System.Xml.Serialization.XmlElementAttribute(Namespace="urn:ebay:apis:eBLBaseComponents")] AddDisputeResponseRequestType AddDisputeResponseRequest) {
            object[] results = this.Invoke("AddDisputeResponse", new object[] {
                        AddDisputeResponseRequest});
            return ((AddDisputeResponseResponseType)(results[0]));
        }
        
        public void AddDisputeResponseAsync(AddDisputeResponseRequestType AddDisputeResponseRequest) {
            this.AddDisputeResponseAsync(AddDisputeResponseRequest, null);
        }
        
        public void AddDisputeResponseAsync(AddDisputeResponseRequestType AddDisputeResponseRequest, object userState) {
            if ((this.AddDisputeResponseOperationCompleted == null)) {
                this.AddDisputeResponseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddDisputeResponseOperationCompleted);
            }
            this.InvokeAsync("AddDisputeResponse", new object[] {
                        AddDisputeResponseRequest}, this.AddDisputeResponseOperationCompleted, userState);
        }
        
        private void OnAddDisputeResponseOperationCompleted(object arg) {
            if ((this.AddDisputeResponseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddDisputeResponseCompleted(this, new AddDisputeResponseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
